using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The GUI in the scene: its orthographic camera, the skins and fonts by name, and the live
/// components, to which it hands the taps.
/// </summary>
public class EvilGui : MonoBehaviour {
   protected static EvilGui _self;

   public static EvilGui Self {
      get {
         if (_self == null) {
            _self = FindObjectOfType(typeof(EvilGui)) as EvilGui;
         }
         return _self;
      }
   }

   public static EvilGui instance() {
      return Self;
   }

   public Camera guiCamera;
   public List<EvilGuiComponent> components = new List<EvilGuiComponent>();
   private Dictionary<string, EvilGuiSkin> skins = new Dictionary<string, EvilGuiSkin>();
   private Dictionary<string, EvilGuiFont> fonts = new Dictionary<string, EvilGuiFont>();

   public EvilGuiSkin getSkin(string skinName) {
      EvilGuiSkin skin;
      if (!skins.TryGetValue(skinName, out skin)) {
         skin = EvilGuiSkin.load(skinName);
         skins[skinName] = skin;
      }
      return skin;
   }

   public EvilGuiFont getFont(string fontName) {
      EvilGuiFont font;
      if (!fonts.TryGetValue(fontName, out font)) {
         font = EvilGuiFont.load(fontName);
         fonts[fontName] = font;
      }
      return font;
   }

   public void addComponent(EvilGuiComponent component) {
      if (!components.Contains(component)) {
         components.Add(component);
      }
   }

   public void destroyGui(string group) {
      foreach (EvilGuiComponent component in components.ToArray()) {
         if (component != null && component.group == group) {
            Destroy(component.gameObject);
         }
      }
      components.RemoveAll(component => component == null);
   }

   void Update() {
      if (Input.GetMouseButtonUp(0)) {
         mouseUp(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f));
      }
   }

   /// <summary>
   /// The components under the point, from the front back: the higher zorder summed along the
   /// parents, then the child before its parent. Each takes the tap, through its masterComponent
   /// where one is set, until one that gathers clicks; disabled and hidden ones are passed over.
   /// Who takes it is settled before any handler runs, so a handler that destroys components does
   /// not pass the tap on.
   /// </summary>
   private void mouseUp(Vector3 point) {
      IEnumerable<EvilGuiComponent> hits = components
         .Where(c => c != null && c.enabled && !c.hidden && c.contains(point))
         .OrderByDescending(c => zorderAlongParents(c))
         .ThenByDescending(c => parentCount(c));
      List<EvilGuiComponent> receivers = new List<EvilGuiComponent>();
      foreach (EvilGuiComponent c in hits) {
         EvilGuiComponent receiver = c.masterComponent != null ? c.masterComponent : c;
         if (!receivers.Contains(receiver)) {
            receivers.Add(receiver);
         }
         if (c.gatherClicks) {
            break;
         }
      }
      foreach (EvilGuiComponent receiver in receivers) {
         receiver.callDelegate(EvilGuiComponent.DEL_MOUSE_UP, point);
      }
   }

   private static int zorderAlongParents(EvilGuiComponent c) {
      int sum = 0;
      for (; c != null; c = c.parentComponent) {
         sum += c.zorder;
      }
      return sum;
   }

   private static int parentCount(EvilGuiComponent c) {
      int count = 0;
      for (c = c.parentComponent; c != null; c = c.parentComponent) {
         count++;
      }
      return count;
   }
}
