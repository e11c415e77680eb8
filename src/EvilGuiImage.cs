using UnityEngine;

/// <summary>
/// This represents an EvilGui Image component.
/// Images in evilgui follow the same rules as panels, except they have
/// no background and their colour can be set.
/// </summary>
/// <remarks>
/// All components in EvilGUI share most methods and fields.
/// <p/>
/// They all have an x, y, w and h, which represent the horizontal
/// and vertical offset, width and height.
/// <p/>
/// You can change the colour with <i>setColor</i>, or read the actual
/// colour value with <i>getColor</i>.
/// <p/>
/// The components can inherit component states, visible or hidden, and pass them
/// on to their children, all other components.
///
/// </remarks>
public class EvilGuiImage : EvilGuiComponent {
   #region Fields

   public Material guiMaterial;
   public Texture guiImage;
   protected Vector3[] vertex;
   protected Vector2[] uv;
   protected Vector3[] normals;
   protected int[] faces;
   protected float sfactor;
   #endregion
   #region Constructors

   #endregion
   #region EvilGuiImage methods

   /// <summary>
   /// Create an Evilgui Image component on the top left corner,
   /// with a relative width and height.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values for an x and y position, and
   /// relative values for width and height. The rest is the same as the absolute <b>create</b> method.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The relative width</param>
   /// <param name="h">The relative height</param>
   public static EvilGuiImage create(string name, Texture image, float x, float y, float w,float h) {
      return create(name, image, x, y, w, h, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// Create an Evilgui Image component as a child of another component,
   /// with a relative width and height.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values for an x and y position, and
   /// relative values for width and height. The rest is the same as the absolute <b>create</b> method.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The relative width</param>
   /// <param name="h">The relative height</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>
   public static EvilGuiImage create(string name, Texture image, float x, float y, float w, float h, EvilGuiComponent parentComponent) {
      return create(name, image, x, y, w, h, parentComponent, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// Create an Evilgui Image component on the top left corner
   /// with a relative width and height and vertical and horizontal alignment.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values for an x and y position, and
   /// relative values for width and height. The rest is the same as the absolute <b>create</b> method.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The relative width</param>
   /// <param name="h">The relative height</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>
   /// <param name="verticalAlign">The type of Vertical alignment.</param>
   /// <param name="horizontalAlign">The type of horizontal alignment.</param>
   public static EvilGuiImage create(string name, Texture image, float x, float y, float w, float h, EvilGuiComponent parentComponent, EvilGuiComponent.Align verticalAlign, EvilGuiComponent.Align horizontalAlign) {
      EvilGui evilgui = EvilGui.instance();

      GameObject imageObj = new GameObject();
      // The component is added by name, so the class name here must match this class exactly.
      EvilGuiImage imageScript = imageObj.AddComponent("EvilGuiImage") as EvilGuiImage;
      imageScript.guiImage = image;

      imageScript.setName(name);
      imageScript.attachTransform = imageScript.transform;
      // Registration happens before the skin is set and InitGui runs, so the parent is known when
      // sizes are resolved.
      imageScript.register(parentComponent);

      imageObj.AddComponent("MeshFilter");
      imageObj.AddComponent("MeshRenderer");

      // Setting the skin calls onSkinChange, which reads guiImage, so the image must be assigned
      // first.
      imageScript.setSkin("Generic");

      imageScript.InitGui(x, y, w, h, verticalAlign, horizontalAlign);

      imageScript.evilgui = evilgui;

      // Images do not take clicks themselves; input goes to whatever component gathers them.
      imageScript.gatherClicks = false;

      imageScript.transform.Rotate(0, 0, 0);
      return imageScript;
   }

   public override void onSkinChange(string skinName) {
      // The material comes from the current state of the skin; the image texture is then bound on
      // the "_Diffuse" slot of that material.
      guiMaterial = actualState.imageMaterial;
      renderer.material = guiMaterial;
      renderer.material.SetTexture("_Diffuse", guiImage);
      refresh();
   }

   void Start() {
   }

   /// <summary>
   /// Before positioning change the proportion of the image to the actual
   /// aspect ratio of the image.
   /// </summary>
   public override void beforePositioning() {
      // Aspect is width over height of the texture; a 200x100 image gives 2.0, so a negative h
      // with rw 300 yields rh 150.
      float aspect = (float)guiImage.width/guiImage.height;
      // A negative height means "derive from width", keeping the picture's proportions instead of
      // stretching it.
      if (h < 0) {
         rh = Mathf.RoundToInt(rw/aspect);
      }
      // Checked after the height step, so if both w and h are negative rw is computed from the rh
      // just derived from the old rw.
      if (w < 0) {
         rw = Mathf.RoundToInt(rh * aspect);
      }
   }

   public override void beforeComponentChange() {
      // The mesh is cleared before new arrays are set so old triangle indices never refer past the
      // new vertex count.
      Mesh mesh = GetComponent<MeshFilter>().mesh;
      mesh.Clear();

      vertex = new Vector3[4];
      faces = new int[6];
      uv = new Vector2[4];
      normals = new Vector3[4];

      // Size of the quad in mapped units, taken as the difference of two mapped corners so the
      // component's own offset cancels out.
      Vector3 mapfactor = Map2D(rx + rw, ry + rh) - Map2D(rx, ry);

      // The quad lies in the XZ plane with y always 0; x grows with width and z with height.
      vertex[0] = new Vector3(0.0f, 0, 0.0f);
      vertex[1] = new Vector3(0.0f, 0, mapfactor.z);
      vertex[2] = new Vector3(mapfactor.x, 0, mapfactor.z);
      vertex[3] = new Vector3(mapfactor.x, 0, 0.0f);

      // All normals point up along y to match the flat XZ quad.
      normals[0] = new Vector3(0, 1f, 0);
      normals[1] = new Vector3(0, 1f, 0);
      normals[2] = new Vector3(0, 1f, 0);
      normals[3] = new Vector3(0, 1f, 0);

      // Two triangles 0-1-2 and 0-2-3 cover the quad; the winding decides which side faces the
      // camera.
      faces[0] = 0;
      faces[1] = 1;
      faces[2] = 2;
      faces[3] = 0;
      faces[4] = 2;
      faces[5] = 3;

      // UVs span the whole texture once, so the image is drawn unscaled in texture space and only
      // the quad size changes.
      uv[0] = new Vector2(0.0f, 0.0f);
      uv[1] = new Vector2(0.0f, 1.0f);
      uv[2] = new Vector2(1.0f, 1.0f);
      uv[3] = new Vector2(1.0f, 0.0f);

      mesh.vertices = vertex;
      mesh.uv = uv;
      mesh.uv1 = uv;
      mesh.uv2 = uv;
      mesh.triangles = faces;
      mesh.normals = normals;
      mesh.RecalculateBounds();
   }

   public override void onComponentChange() {
   }

   /// <summary>
   /// Change the image of the object to something else.
   /// </summary>
   /// <param name="image">The new use for the Gui</param>
   public void setImage(Texture2D image) {
      guiImage = image;
      // Binds the new texture at once and then refreshes, so a different aspect ratio is applied
      // to a derived size.
      renderer.material.SetTexture("_Diffuse", guiImage);
      refresh();
   }

   public override void setColor(Color _color) {
      // Tints through the material's main colour, so the texture colour is multiplied rather than
      // replaced.
      renderer.material.color = _color;
   }

   public override Color getColor() {
      return renderer.material.color;
   }

   public void OnDestroy() {
      guiImage = null;
   }
   #endregion
}
