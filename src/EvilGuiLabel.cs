using UnityEngine;

/// <summary>
/// This is a text label to be shown to the screen in 2D mode.
/// </summary>
/// <remarks>
/// It shows text on the screen. Note that all of the coordinates and sizes
/// you specified in this component do not correspond to actual screen pixels,
/// owing to the nature of the component in use which is a 3D plane scaled
/// to look 2D to the name, plus rendering in a separate camera.
/// <p/>
/// The methods and fields below are provided for manual changes to the parameters,
/// but you can also change everything from the unity editor.
/// </remarks>
public class EvilGuiLabel : EvilGuiComponent {
   #region Fields

   public Material guiMaterial;
   public string text;
   public int fontSize;
   protected int oldFontSize;
   public EvilGuiFont font;
   protected Vector3[] vertex;
   protected Vector2[] uv;
   protected int[] faces;
   protected float sfactor;
   private Mesh mesh;

   // former labelgui variables
   private string oldText;

   public float _fontScale = 1f;
   #endregion
   #region Properties

   /// <summary>
   /// Setting the scale goes through setFontScale so the font size is recomputed and the label
   /// rebuilt.
   /// </summary>
   public float fontScale {
      get {
         return _fontScale;
      }
      set {
         setFontScale(value);
      }
   }
   #endregion
   #region Constructors

   #endregion
   #region EvilGuiLabel methods

   /// <summary>
   /// Create an Evilgui Label component on the top left corner.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="text">The text of the label</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>

   public static EvilGuiLabel create(string name, string text, float x, float y) {
      return create(name, text, x, y, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }
   /// <summary>
   /// Create an Evilgui Label component as a child of another component.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="text">The text of the label</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>

   public static EvilGuiLabel create(string name, string text, float x, float y, EvilGuiComponent parentComponent) {
      return create(name, text, x, y, parentComponent, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// Create an Evilgui Label component on the top left corner
   /// with vertical and horizontal alignment.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="text">The text of the label</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>
   /// <param name="verticalAlign">The type of Vertical alignment.</param>
   /// <param name="horizontalAlign">The type of horizontal alignment.</param>

   public static EvilGuiLabel create(string name, string text, float x, float y, EvilGuiComponent parentComponent, EvilGuiComponent.Align verticalAlign, EvilGuiComponent.Align horizontalAlign) {
      EvilGui evilgui = EvilGui.instance();
      GameObject labelObj = new GameObject();
      EvilGuiLabel labelScript = labelObj.AddComponent("EvilGuiLabel") as EvilGuiLabel;

      labelScript.setName(name);

      labelObj.AddComponent("MeshFilter");
      labelObj.AddComponent("MeshRenderer");

      // The skin must be set before the text, since it supplies the font and font size the mesh is
      // built from.
      labelScript.setSkin("Generic");
      labelScript.setText(text);

      // Width and height start at 0; the label's real size is measured from its text when the mesh
      // is built.
      labelScript.InitGui(x, y, 0, 0, verticalAlign, horizontalAlign);

      labelScript.evilgui = evilgui;

      labelScript.gatherClicks = false;

      labelScript.attachTransform = labelScript.transform;
      labelScript.register(parentComponent);

      labelScript.attachTransform.Rotate(0, 0, 0);
      // Update is run once at once and changed is set so the first refresh rebuilds the text mesh.
      labelScript.Update();
      labelScript.changed = true;

      return labelScript;
   }

   public override void onSkinChange(string skinName) {


      guiMaterial = actualState.textMaterial;
      // Font size is the skin size scaled and floored; a skin size of 20 with scale 1.5 gives 30.
      fontSize = Mathf.FloorToInt(actualState.textFontSize * _fontScale);
      font = EvilGui.instance().getFont(actualState.textFont);
      renderer.material = guiMaterial;
      renderer.material.SetTexture("_Diffuse", font.fontTexture);
      renderer.material.SetColor("_Color", actualState.textColor);
      // The skin's text alignment overrides the component alignment passed to create.
      verticalAlign = actualState.textVerticalAlign;
      horizontalAlign = actualState.textHorizontalAlign;
      refresh();
   }

   /// <summary>
   /// Set the vertical and horizontal alignments of the Label's text, independently from the position of
   /// the general component.
   /// </summary>
   public void setAlignment(Align _valign, Align _halign) {
      verticalAlign = _valign;
      horizontalAlign = _halign;
      refresh();
   }

   void Start() {
   }

   public void setFontScale(float scale) {
      _fontScale = scale;
      fontSize = Mathf.FloorToInt(actualState.textFontSize * _fontScale);
      refresh();
   }

   /// <summary>
   /// Before updating, sets the type of coordinates to Absolute only.
   /// </summary>
   public override void beforeUpdate() {
      // A label is always sized in absolute units, because its size is measured from its text, not
      // from its parent.
      coordsType_W = CoordsType.Absolute;
      coordsType_H = CoordsType.Absolute;
   }

   public override void beforeComponentChange() {
      // Skips the rebuild when text, size and the changed flag are all unchanged.
      if ((text == oldText && fontSize == oldFontSize && !changed)) {
         return;
      }

      // now calculate size of the implied quad (plane)
      oldFontSize = fontSize;
      oldText = text;
      int vertices;
      if (text != null) {
         vertices = text.Length;
      } else {
         vertices = 0;
      }

      mesh = GetComponent<MeshFilter>().mesh;
      mesh.Clear();

      int curx = 0, cury = 0, maxy = 0, maxWidth;



      // Both operands feed an integer-looking ratio; with a base size of 32 and font size 16 the
      // scale factor is 0.5.
      sfactor = fontSize / font.getBaseSize();

      int lineCount = (text ?? "").Split('\n').Length;

      // Drawing starts at the top: with base 32, factor 0.5, two lines and spacing 4, cury starts
      // at 40 and each line goes down.
      cury = Mathf.RoundToInt(font.getBaseSize() * sfactor * lineCount) + actualState.textLineSpacing * lineCount;

      vertex = new Vector3[vertices * 4]; // 4 vertices per character
      faces = new int[vertices * 6]; // 2 triangles = 6 vertices per character
      uv = new Vector2[vertices * 4]; // 4 uv points per character
      maxWidth = 0;
      EvilGuiChar ch;
      for (int i = 0; i < vertices; i++) {
         // first get character info
         ch = font.getChar(text[i].ToString());
         if (text[i] == '\n') {
            // we must move to next line
            curx = 0;
            // A newline moves down one line height plus spacing and returns to the left edge.
            cury -= Mathf.RoundToInt(font.getBaseSize() * sfactor) + actualState.textLineSpacing;
            maxy = 0;
         } else if (text[i] == ' ') {
            // A space is 0.3 of the base size wide; it builds no quad, so its four vertices stay
            // at the origin.
            curx += Mathf.RoundToInt(font.getBaseSize() * 0.3f * sfactor) + actualState.textKerning;
         } else {
            buildCharQuad(curx, cury, ch, i);
            curx += Mathf.RoundToInt(ch.width * sfactor) + actualState.textKerning;
         }
         // The tallest item on the line, at least the font size itself.
         maxy = Mathf.Max(new int[] {maxy, Mathf.RoundToInt(ch.height * sfactor) + Mathf.RoundToInt(ch.yoffset * sfactor), fontSize});

         // Width reached so far on the current line; maxWidth keeps the widest line.
         rw = Mathf.Max(curx, Mathf.RoundToInt(ch.width * sfactor));

         maxWidth = Mathf.Max(rw, maxWidth);
      }

      // Height is lines times the scaled line height plus spacing, the same value cury started
      // from.
      rh = Mathf.RoundToInt(font.getBaseSize() * sfactor * lineCount) + actualState.textLineSpacing * lineCount;
      w = maxWidth;
      h = rh;

      mesh.vertices = vertex;
      mesh.uv = uv;
      mesh.triangles = faces;
      mesh.name = this.name;
   }

   //build a square quad -4- 1 -2-
   //               (x,0)   2        3
   //                       -4-   -1-
   //                       (x,y)  (w, y)
   //                       4________3
   //               (0,y)   |   /   |       (w,y)
   //                2      | /     |         
   //               (0,0) 1 |_______|  (w,0)
   //                           
   //---------------------------------------------
   // cree un cuadrado para la letra ch en la posicion pos en el texto
   int tripos;
   int facpos;
   Vector3 posZero, startPos, size;
   private void buildCharQuad(int x, int y, EvilGuiChar ch, int pos) {
      // Each character owns 4 vertices and 6 indices, by its position in the text, so skipped
      // characters leave zeroed slots.
      tripos = 4 * pos;
      facpos = 6 * pos;

      posZero = Map2D(0, 0);
      // Subtracting the mapped origin turns screen coordinates into offsets; the quad is lowered
      // by the glyph height and y offset.
      startPos = Map2D(x, (y - Mathf.RoundToInt(ch.height * sfactor) - Mathf.RoundToInt(ch.yoffset * sfactor))) - posZero;
      size = Map2D(Mathf.RoundToInt(ch.width * sfactor), Mathf.RoundToInt(ch.height * sfactor)) - posZero;

      vertex[tripos] = new Vector3(startPos.x, 0, startPos.z);
      vertex[tripos + 1] = new Vector3(startPos.x + size.x, 0, startPos.z);
      vertex[tripos + 2] = new Vector3(startPos.x, 0, startPos.z + size.z);
      vertex[tripos + 3] = new Vector3(startPos.x + size.x, 0, startPos.z + size.z);

      // Triangles 0-1-3 and 0-3-2 cover the glyph quad.
      faces[facpos] = tripos;
      faces[facpos + 1] = tripos + 1;
      faces[facpos + 2] = tripos + 3;
      faces[facpos + 3] = tripos;
      faces[facpos + 4] = tripos + 3;
      faces[facpos + 5] = tripos + 2;

      // Bottom vertices take uv3 and uv4, top vertices uv1 and uv2.
      uv[tripos] = ch.uv3;
      uv[tripos + 1] = ch.uv4;
      uv[tripos + 2] = ch.uv1;
      uv[tripos + 3] = ch.uv2;
   }

   /// <summary>
   /// Change the text of the label dynamically.
   /// </summary>
   /// <param name="_text">The new text.</param>
   public void setText(string _text) {
      text = _text;
      changed = true;
   }

   /// <summary>
   /// Change the font size of the Label to something else.
   /// </summary>
   public void setFontSize(float size) {
      // With absolute height the size is scaled by the font scale, and the unscaled size is
      // written back into the state.
      if (_coordsType_H == CoordsType.Absolute) {
         fontSize = Mathf.RoundToInt(size * _fontScale);
         actualState.textFontSize = Mathf.RoundToInt(size);
      } else {
         // With relative height the size is a fraction of the parent height, or of the screen
         // height with no parent; 0.05 on a 600 pixel screen gives 30.
         if (parentComponent == null) {
            fontSize = Mathf.RoundToInt(size * Screen.height);
         } else {
            fontSize = Mathf.RoundToInt(size * parentComponent.rh);
         }
      }

      refresh();
   }

   public override void setColor(Color _color) {
      renderer.material.color = _color;
   }

   public override Color getColor() {
      return renderer.material.color;
   }
   #endregion
}
