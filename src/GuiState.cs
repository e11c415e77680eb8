/*
 * Holds one skin state's look: EvilGuiSkin.load sets these fields from the skin's JSON by name,
 * and setSkin gives each component its own copy.
 */
using UnityEngine;

/// <summary>
/// How a component looks in one state of its skin: background, image and text.
/// </summary>
public class GuiState {
   /// <summary>
   /// JSON keys are matched to these field names exactly, so renaming a field breaks skins that set
   /// it.
   /// </summary>
   public Texture2D backGroundTexture;
   public Material backGroundMaterial;
   public Color backGroundColor = Color.white;
   public int backGroundBorderSize;

   public Material imageMaterial;
   public int imageHorizontalPadding;
   public int imageVerticalPadding;
   public EvilGuiComponent.Align imageHorizontalAlign;
   public EvilGuiComponent.Align imageVerticalAlign;

   public Material textMaterial;
   public string textFont;
   public int textFontSize;
   public Color textColor = Color.white;
   public EvilGuiComponent.Align textHorizontalAlign;
   public EvilGuiComponent.Align textVerticalAlign;
   public int textLineSpacing;
   public int textKerning;

   public GuiState copy() {
      // The copy is shallow, so colours and numbers are its own, while textures and materials stay
      // shared with the cached skin.
      return (GuiState)MemberwiseClone();
   }
}
