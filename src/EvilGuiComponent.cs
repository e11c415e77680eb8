using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every EvilGui component: where it sits and how large it is, its skin state, its event
/// handlers and the easings that animate it.
/// </summary>
/// <remarks>
/// x, y, w and h are read by their coordinate type: Absolute is pixels, Relative a fraction of the
/// parent (the screen where there is none), RelativePosition a relative position with a size in
/// pixels. Top and Left measure from the top and left edges, Bottom and Right from the bottom and
/// right edges inward, Middle from the centre; y grows downward. rx, ry, rw and rh are the result
/// in pixels, worked out again every frame.
/// </remarks>
public class EvilGuiComponent : MonoBehaviour {
   #region Fields

   public enum Align { Top, Middle, Bottom, Left, Right }

   public enum CoordsType { Absolute, Relative, RelativePosition }

   public delegate void EvilGuiEvent(Vector3 coords, EvilGuiComponent sender);

   public const string DEL_MOUSE_UP = "onMouseUp";

   public float x, y, w, h;
   public int rx, ry, rw, rh;
   public int zorder;
   public Align verticalAlign = Align.Top;
   public Align horizontalAlign = Align.Left;
   public CoordsType _coordsType_X, _coordsType_Y, _coordsType_W, _coordsType_H;
   public EvilGuiComponent parentComponent;
   public EvilGuiComponent masterComponent;
   public bool gatherClicks = true;
   public bool gatherMoves = true;
   public bool hidden;
   public Transform attachTransform;
   public EvilGui evilgui;
   public Camera guiCamera;
   public bool changed = true;
   public GuiState actualState;
   public string group;

   private Dictionary<string, EvilGuiEvent> delegates = new Dictionary<string, EvilGuiEvent>();
   // The size the mesh was last built for; a new size builds it again.
   private int builtW = -1, builtH = -1;
   #endregion
   #region Properties

   public CoordsType coordsType_X {
      get { return _coordsType_X; }
      set { _coordsType_X = value; }
   }

   public CoordsType coordsType_Y {
      get { return _coordsType_Y; }
      set { _coordsType_Y = value; }
   }

   public CoordsType coordsType_W {
      get { return _coordsType_W; }
      set { _coordsType_W = value; }
   }

   public CoordsType coordsType_H {
      get { return _coordsType_H; }
      set { _coordsType_H = value; }
   }
   #endregion
   #region EvilGuiComponent methods

   void Awake() {
      guiCamera = EvilGui.instance().guiCamera;
   }

   /// <summary>
   /// The group, which destroyGui removes at once, is the text before the first '.'.
   /// </summary>
   public void setName(string _name) {
      name = _name;
      int dot = _name.IndexOf('.');
      group = dot < 0 ? _name : _name.Substring(0, dot);
   }

   /// <summary>
   /// The component works on its own copy of the skin's normal state.
   /// </summary>
   public void setSkin(string skinName) {
      actualState = EvilGui.instance().getSkin(skinName).normal.copy();
      onSkinChange(skinName);
   }

   public void InitGui(float _x, float _y, float _w, float _h, Align _verticalAlign, Align _horizontalAlign) {
      x = _x;
      y = _y;
      w = _w;
      h = _h;
      verticalAlign = _verticalAlign;
      horizontalAlign = _horizontalAlign;
      evilgui = EvilGui.instance();
      recalcSizeAndPos();
   }

   public void register(EvilGuiComponent parent) {
      parentComponent = parent;
      if (parent != null) {
         transform.parent = parent.transform;
      }
      EvilGui.instance().addComponent(this);
   }

   public void setCoordsType(CoordsType type) {
      _coordsType_X = type;
      _coordsType_Y = type;
      _coordsType_W = type;
      _coordsType_H = type;
      recalcSizeAndPos();
   }

   public void registerDelegate(string eventName, EvilGuiEvent handler) {
      EvilGuiEvent handlers;
      delegates.TryGetValue(eventName, out handlers);
      delegates[eventName] = handlers + handler;
   }

   public void callDelegate(string eventName, Vector3 coords) {
      EvilGuiEvent handlers;
      if (delegates.TryGetValue(eventName, out handlers)) {
         handlers(coords, this);
      }
   }

   public void refresh() {
      changed = true;
   }

   public void recalcSizeAndPos() {
      float px = 0, py = 0, pw = Screen.width, ph = Screen.height;
      if (parentComponent != null) {
         px = parentComponent.rx;
         py = parentComponent.ry;
         pw = parentComponent.rw;
         ph = parentComponent.rh;
      }
      rw = Mathf.RoundToInt(_coordsType_W == CoordsType.Relative ? w * pw : w);
      rh = Mathf.RoundToInt(_coordsType_H == CoordsType.Relative ? h * ph : h);
      beforePositioning();
      rx = Mathf.RoundToInt(place(horizontalAlign, px, pw, rw, _coordsType_X == CoordsType.Absolute ? x : x * pw));
      ry = Mathf.RoundToInt(place(verticalAlign, py, ph, rh, _coordsType_Y == CoordsType.Absolute ? y : y * ph));
   }

   private static float place(Align align, float start, float size, int own, float offset) {
      switch (align) {
      case Align.Right:
      case Align.Bottom:
         return start + size - own - offset;
      case Align.Middle:
         return start + (size - own) / 2f + offset;
      default:
         return start + offset;
      }
   }

   /// <summary>
   /// Size and position are worked out every frame; the mesh is built again when the component
   /// changed or its size did.
   /// </summary>
   public virtual void Update() {
      beforeUpdate();
      recalcSizeAndPos();
      if (changed || rw != builtW || rh != builtH) {
         beforeComponentChange();
         recalcSizeAndPos();
         onComponentChange();
         builtW = rw;
         builtH = rh;
         changed = false;
      }
      Vector3 corner = Map2D(rx, Screen.height - ry - rh);
      (attachTransform != null ? attachTransform : transform).position = new Vector3(corner.x, -zorder, corner.z);
      if (renderer != null) {
         renderer.enabled = !hidden;
      }
   }

   /// <summary>
   /// Pixels to the GUI camera's world, where the screen height spans twice its orthographic size.
   /// </summary>
   public Vector3 Map2D(float px, float py) {
      float unit = 2f * guiCamera.orthographicSize / Screen.height;
      return new Vector3((px - Screen.width / 2f) * unit, 0f, (py - Screen.height / 2f) * unit);
   }

   public bool contains(Vector3 point) {
      return point.x >= rx && point.x < rx + rw && point.y >= ry && point.y < ry + rh;
   }

   public void setAlpha(float alpha) {
      Color c = getColor();
      c.a = alpha;
      setColor(c);
   }

   public virtual void setColor(Color _color) {
   }

   public virtual Color getColor() {
      return Color.white;
   }

   public Easing appear(float time) {
      return fadeTo(1f, time);
   }

   public Easing disappear(float time) {
      return fadeTo(0f, time);
   }

   private Easing fadeTo(float alpha, float time) {
      return Easing.easeFloat(getColor().a, alpha, time, EasingType.Linear).setOnEasingProgressFloat((Easing es, float val) => {
         if (this) {
            setAlpha(val);
         }
      });
   }

   public Easing slideTo(Vector2 to, float time, EasingType easingType) {
      float fromX = x, fromY = y;
      return Easing.easeFloat(0f, 1f, time, easingType).setOnEasingProgressFloat((Easing es, float val) => {
         x = fromX + (to.x - fromX) * val;
         y = fromY + (to.y - fromY) * val;
      });
   }

   public virtual void onStateChange(GuiState state) {
   }

   public virtual void onSkinChange(string skinName) {
   }

   public virtual void beforeUpdate() {
   }

   public virtual void beforePositioning() {
   }

   public virtual void beforeComponentChange() {
   }

   public virtual void onComponentChange() {
   }
   #endregion
}
