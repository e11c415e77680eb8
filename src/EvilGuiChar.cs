using UnityEngine;

/// <summary>
/// One glyph: its size in font pixels and its corners in the font texture, uv1 and uv2 on top,
/// uv3 and uv4 below, left then right.
/// </summary>
public class EvilGuiChar {
   public int width;
   public int height;
   public int yoffset;
   public Vector2 uv1, uv2, uv3, uv4;
}
