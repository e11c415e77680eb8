using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds other components: it can stack them top-down, scroll them, and hide the ones outside a
/// clip area. It draws nothing itself.
/// </summary>
public class EvilGuiContainer : EvilGuiComponent {
   #region Fields

   public enum ContainerLayout { None, VerticalStacked }

   public ContainerLayout layout = ContainerLayout.None;
   public bool scrolling;
   private Vector2 sliderPos;
   private bool clipping;
   private float clipX, clipY, clipW, clipH;
   #endregion
   #region EvilGuiContainer methods

   public static EvilGuiContainer create(string name, float x, float y, float w, float h) {
      GameObject containerObj = new GameObject();
      EvilGuiContainer containerScript = containerObj.AddComponent("EvilGuiContainer") as EvilGuiContainer;
      containerScript.setName(name);
      containerScript.InitGui(x, y, w, h, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
      containerScript.evilgui = EvilGui.instance();
      containerScript.attachTransform = containerScript.transform;
      containerScript.register(null);
      return containerScript;
   }

   public void setLayout(ContainerLayout _layout, EvilGuiComponent.Align align) {
      layout = _layout;
      arrange();
   }

   public void enableScrolling(bool enable) {
      scrolling = enable;
   }

   public Vector2 getSliderPos() {
      return sliderPos;
   }

   /// <summary>
   /// In pixels; the content moves up as y grows. Ignored while scrolling is off.
   /// </summary>
   public void setSliderPos(float sx, float sy) {
      if (scrolling) {
         sliderPos = new Vector2(sx, sy);
      }
   }

   /// <summary>
   /// In pixels from the container's top-left corner; children wholly outside it are hidden.
   /// </summary>
   public void setClipArea(float cx, float cy, float cw, float ch) {
      clipping = true;
      clipX = cx;
      clipY = cy;
      clipW = cw;
      clipH = ch;
      arrange();
   }

   public override void Update() {
      base.Update();
      arrange();
   }

   private void arrange() {
      float offset = 0f;
      foreach (EvilGuiComponent child in children()) {
         if (layout == ContainerLayout.VerticalStacked) {
            float top = offset - sliderPos.y;
            child.y = child.coordsType_Y == CoordsType.Absolute ? top : top / rh;
            offset += child.rh;
         }
         child.recalcSizeAndPos();
         child.hidden = clipping && !(child.rx < rx + clipX + clipW && child.rx + child.rw > rx + clipX
            && child.ry < ry + clipY + clipH && child.ry + child.rh > ry + clipY);
      }
   }

   private List<EvilGuiComponent> children() {
      return EvilGui.instance().components.FindAll(c => c != null && c.parentComponent == this);
   }
   #endregion
}
