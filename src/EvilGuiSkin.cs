using System;
using System.Globalization;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// A named look for components, read from Resources/Gui/Skins/&lt;name&gt;: a JSON object whose
/// "normal" object gives the GuiState fields. Textures and materials are resource paths, colours
/// [r, g, b, a] and alignments their names.
/// </summary>
public class EvilGuiSkin {
   public string name;
   public GuiState normal;

   public static EvilGuiSkin load(string skinName) {
      TextAsset data = Resources.Load("Gui/Skins/" + skinName, typeof(TextAsset)) as TextAsset;
      if (data == null) {
         EvilLogger.log("EvilGui: skin not found: " + skinName, LogMode.error);
         return null;
      }
      EvilGuiSkin skin = new EvilGuiSkin();
      skin.name = skinName;
      skin.normal = new GuiState();
      JsonData state = JsonMapper.ToObject(data.text)["normal"];
      foreach (string key in state.Keys) {
         FieldInfo field = typeof(GuiState).GetField(key);
         field.SetValue(skin.normal, convert(state[key], field.FieldType));
      }
      return skin;
   }

   private static object convert(JsonData value, Type type) {
      if (type == typeof(Texture2D) || type == typeof(Material)) {
         return Resources.Load((string)value, type);
      }
      if (type == typeof(Color)) {
         return new Color(number(value[0]), number(value[1]), number(value[2]), number(value[3]));
      }
      if (type.IsEnum) {
         return Enum.Parse(type, (string)value);
      }
      if (type == typeof(string)) {
         return (string)value;
      }
      return Convert.ChangeType(number(value), type, CultureInfo.InvariantCulture);
   }

   public static float number(JsonData value) {
      return value.IsDouble ? (float)(double)value : (int)value;
   }
}
