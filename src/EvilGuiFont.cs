using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// A bitmap font laid out as a fixed grid, read from Resources/Gui/Fonts/&lt;name&gt;: its texture,
/// base size, cell size, columns, first character and count, and the width of a glyph in its cell.
/// </summary>
public class EvilGuiFont {
   public Texture2D fontTexture;
   private float baseSize;
   private Dictionary<char, EvilGuiChar> chars = new Dictionary<char, EvilGuiChar>();
   private EvilGuiChar blank;

   public static EvilGuiFont load(string fontName) {
      TextAsset data = Resources.Load("Gui/Fonts/" + fontName, typeof(TextAsset)) as TextAsset;
      if (data == null) {
         EvilLogger.log("EvilGui: font not found: " + fontName, LogMode.error);
         return null;
      }
      JsonData json = JsonMapper.ToObject(data.text);
      EvilGuiFont font = new EvilGuiFont();
      font.fontTexture = Resources.Load((string)json["texture"], typeof(Texture2D)) as Texture2D;
      font.baseSize = EvilGuiSkin.number(json["baseSize"]);
      int cellWidth = (int)json["cellWidth"], cellHeight = (int)json["cellHeight"];
      int columns = (int)json["columns"], firstChar = (int)json["firstChar"], glyphWidth = (int)json["glyphWidth"];
      float texW = font.fontTexture.width, texH = font.fontTexture.height;

      font.blank = new EvilGuiChar();
      font.blank.width = glyphWidth;
      font.blank.height = cellHeight;
      for (int i = 0; i < (int)json["charCount"]; i++) {
         EvilGuiChar ch = new EvilGuiChar();
         ch.width = glyphWidth;
         ch.height = cellHeight;
         float left = (i % columns) * cellWidth / texW;
         float right = left + glyphWidth / texW;
         float top = 1f - (i / columns) * cellHeight / texH;
         float bottom = top - cellHeight / texH;
         ch.uv1 = new Vector2(left, top);
         ch.uv2 = new Vector2(right, top);
         ch.uv3 = new Vector2(left, bottom);
         ch.uv4 = new Vector2(right, bottom);
         font.chars[(char)(firstChar + i)] = ch;
      }
      return font;
   }

   public float getBaseSize() {
      return baseSize;
   }

   /// <summary>
   /// A character the font lacks gets a blank glyph of the same size.
   /// </summary>
   public EvilGuiChar getChar(string c) {
      EvilGuiChar ch;
      if (c.Length == 1 && chars.TryGetValue(c[0], out ch)) {
         return ch;
      }
      return blank;
   }
}
