using UnityEngine;

/// <summary>
/// A button in Evilgui that consists only of an Image.
/// </summary>
/// <remarks>
/// An overlayed transparent panel and an inneer image object. The panel is the
/// masterComponent of the button, so onClick and all below refer to it.
/// </remarks>
public class EvilGuiImageButton : EvilGuiComponent {
   #region Instance Variables

   /// <summary>
   /// The inner panel script. You should use the masterComponent field to refer to it instead
   /// of this field, becuase it has the same effect but it is a more general coding.
   /// </summary>
   public EvilGuiPanel panelScript;

   /// <summary>
   /// The inner image script.
   /// </summary>
   public EvilGuiImage imageScript;

   #endregion
   #region Constructors

   #endregion
   #region EvilGuiImageButton methods

   public static EvilGuiImageButton create(string name, Texture2D image, float x, float y, float w, float h, float imgw, float imgh) {
      return create(name, image, x, y, w, h, imgw, imgh, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   public static EvilGuiImageButton create(string name, Texture2D image, float x, float y, float w, float h, float imgw, float imgh, EvilGuiComponent parentComponent) {
      return create(name, image, x, y, w, h, imgw, imgh, parentComponent, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// The button is an invisible frame panel with an image child placed by the "ImageButton" skin's
   /// padding and alignment.
   /// </summary>
   public static EvilGuiImageButton create(string name, Texture2D image, float x, float y, float w, float h, float imgw, float imgh, EvilGuiComponent parentComponent, EvilGuiComponent.Align verticalAlign, EvilGuiComponent.Align horizontalAlign) {

      GameObject imageButtonObj = new GameObject();
      EvilGui evilgui = EvilGui.instance();
      EvilGuiImageButton imageButtonScript = imageButtonObj.AddComponent("EvilGuiImageButton") as EvilGuiImageButton;

      imageButtonScript.setName(name);
      imageButtonScript.attachTransform = imageButtonScript.transform;
      imageButtonScript.register(parentComponent);

      EvilGuiSkin skin = evilgui.getSkin("ImageButton");

      // The frame sits at 0,0 inside the button and takes the full w and h; the button itself
      // holds the real position.
      imageButtonScript.panelScript = EvilGuiPanel.create(name + "_frame", 0, 0, w, h, imageButtonScript, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
      // The image is a child of the frame, so its padding and alignment are measured inside the
      // frame.
      imageButtonScript.imageScript = EvilGuiImage.create(name + "_label", image, skin.normal.imageHorizontalPadding, skin.normal.imageVerticalPadding, imgw, imgh, imageButtonScript.panelScript, skin.normal.imageVerticalAlign, skin.normal.imageHorizontalAlign);

      // Size, position and alignment are set by field here rather than through InitGui.
      imageButtonScript.w = w;
      imageButtonScript.h = h;
      imageButtonScript.x = x;
      imageButtonScript.y = y;
      imageButtonScript.verticalAlign = verticalAlign;
      imageButtonScript.horizontalAlign = horizontalAlign;

      imageButtonScript.setSkin("Generic");

      // The frame does not gather clicks itself; making it masterComponent routes the button's
      // click handling to it.
      imageButtonScript.panelScript.gatherClicks = false;
      imageButtonScript.masterComponent = imageButtonScript.panelScript;
      imageButtonScript.evilgui = evilgui;

      return imageButtonScript;
   }

   /// <summary>
   /// A skin change is passed on to both parts so the frame and the image stay on the same skin.
   /// </summary>
   public override void onSkinChange(string skinName) {
      imageScript.setSkin(skinName);
      panelScript.setSkin(skinName);
   }
   #endregion
}
