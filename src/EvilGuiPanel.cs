using UnityEngine;

/// <summary>
/// This component represents a generic panel.
/// Panels are designed to be scalable on both of its axes without having borders
/// get distorted.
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
public class EvilGuiPanel : EvilGuiComponent {
   #region Fields

   public Texture2D guiSkin;
   public Material guiMaterial;
   public int borderSize = 64;
   protected int texture_size_x;
   protected int texture_size_y;
   Color newColor;
   bool firstTime = true;
   #endregion
   #region Constructors

   #endregion
   #region EvilGuiPanel methods

   /// <summary>
   /// Create an EvilGui plane panel on the top left corner.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The width</param>
   /// <param name="h">The height</param>
   public static EvilGuiPanel create(string name, float x, float y, float w, float h) {
      return create(name, x, y, w, h, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// Create an EvilGui plane panel as a child of another component.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The width</param>
   /// <param name="h">The height</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>
   public static EvilGuiPanel create(string name, float x, float y, float w, float h, EvilGuiComponent parentComponent) {
      return create(name, x, y, w, h, parentComponent, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
   }

   /// <summary>
   /// Create an EvilGui plane panel as a child of another component or not,
   /// with vertical and horizontal alignment.
   /// </summary>
   /// <remarks>
   /// This methods takes absolute values only, and is called <b>create</b>.
   /// </remarks>
   /// <param name="name">The name of the panel and of the gameobject.</param>
   /// <param name="x">The x offset</param>
   /// <param name="y">The y offset</param>
   /// <param name="w">The width</param>
   /// <param name="h">The height</param>
   /// <param name="parentComponent">The parent component, where all coordinates will be relative to.</param>
   /// <param name="verticalAlign">The type of Vertical alignment.</param>
   /// <param name="horizontalAlign">The type of horizontal alignment.</param>
   public static EvilGuiPanel create(string name, float x, float y, float w, float h, EvilGuiComponent parentComponent, EvilGuiComponent.Align verticalAlign, EvilGuiComponent.Align horizontalAlign) {
      EvilGui evilgui = EvilGui.instance();

      GameObject planeObj = new GameObject();

      planeObj.AddComponent("MeshFilter");
      planeObj.AddComponent("MeshRenderer");
      EvilGuiPanel planeScript = planeObj.AddComponent("EvilGuiPanel") as EvilGuiPanel;
      planeScript.setName(name);

      planeScript.setSkin("Generic");

      planeScript.InitGui(x, y, w, h, verticalAlign, horizontalAlign);

      planeScript.evilgui = evilgui;
      planeScript.attachTransform = planeScript.transform;
      planeScript.register(parentComponent);

      return planeScript;
   }

   /// <summary>
   /// Reloads background texture, material, colour and border size from the new state and forces
   /// the material to be set again.
   /// </summary>
   public override void onStateChange(GuiState state) {
      guiSkin = actualState.backGroundTexture;
      guiMaterial = actualState.backGroundMaterial;
      newColor = actualState.backGroundColor;
      borderSize = actualState.backGroundBorderSize;

      // Texture size is kept only when the state has a texture; otherwise the previous size is
      // used.
      if (guiSkin != null) {
         texture_size_x = guiSkin.width;
         texture_size_y = guiSkin.height;
      }
      base.onStateChange(state);
      firstTime = true;
      this.refresh();
   }

   public override void onSkinChange(string skinName) {
      guiSkin = actualState.backGroundTexture;
      guiMaterial = actualState.backGroundMaterial;
      newColor = actualState.backGroundColor;
      borderSize = actualState.backGroundBorderSize;
      if (guiSkin) {
         texture_size_x = guiSkin.width;
         texture_size_y = guiSkin.height;
      }
      firstTime = true;
      refresh();
   }

   void Start() {
   }

   // this method produces a "3 by 3" rectangle in space, including several modifications
   // in the vertex arrays: adding as much vertices as much are needed to form
   // a "2 by 2" quad grid, say that this grid is too small for our necessities, we
   // addd more vertices in some places so that, when the grid is scaled up, the
   // borders are still visible, and the corners of the rectangle are not distorted
   public void drawPlane(int _x, int _y, int _w, int _h) {
      // The camera size is raised slightly while mapping and set back to 100 at the end, so Map2D
      // runs with the slightly larger size.
      guiCamera.orthographicSize = 100.1f;

      // The panel is at least two borders wide and high, so the borders never overlap.
      _w = Mathf.Max(_w, actualState.backGroundBorderSize * 2);
      _h = Mathf.Max(_h, actualState.backGroundBorderSize * 2);

      Vector3[] vertex;
      Vector2[] uvs;
      int[] triangles;

      // mapped units, pixel units
      Vector3 p0 = Map2D(0, 0);
      Vector3 p1 = Map2D(_w, _h);
      // Size of the inner area between the borders on screen, in mapped units.
      Vector3 p2 = Map2D(_w - borderSize * 2, _h - borderSize * 2);
      // Size of the texture's centre area, the part between its borders, mapped the same way.
      Vector3 p3 = Map2D(texture_size_x - borderSize * 2, texture_size_y - borderSize * 2);

      // factors and weights, pixel units
      Vector3 mapfactor = p1 - p0;
      Vector3 borderfactor = p2 - p0;
      Vector3 centerfactor = p3 - p0;

      // horizontal, vertical sizes factors, mapped units
      float xborderweight = mapfactor.x * borderSize / _w;
      float yborderweight = mapfactor.z * borderSize / _h;

      // Border thickness in texture space; a 64 pixel border on a 256 pixel texture gives 0.25.
      float xuvborderweight = (float)borderSize / texture_size_x; // uv units
      float yuvborderweight = (float)borderSize / texture_size_y;

      // How many texture centres fit across the panel's centre; 2.5 gives three columns with the
      // last one half filled.
      float divx = borderfactor.x / centerfactor.x;
      int divxCeil = (int)Mathf.Ceil(divx);
      float divxFloor = Mathf.Floor(divx);
      float divxDec = divx - divxFloor;

      float divy = borderfactor.z / centerfactor.z;
      int divyCeil = (int)Mathf.Ceil(divy);
      float divyFloor = Mathf.Floor(divy);
      float divyDec = divy - divyFloor;

      // 16 is the minimum number of points
      // 8 is the incremental number of points per horizontal extra quad
      // 8 is the incremental number of points per vertical extra quad
      // 4 is the number of points per extra 2d quad (x, y)
      vertex = new Vector3[16 + 8 * divxCeil + 8 * divyCeil + 4 * divxCeil * divyCeil]; // at least 16 points
      uvs = new Vector2[16 + 8 * divxCeil + 8 * divyCeil + 4 * divxCeil * divyCeil]; // at least 16 points

      // initial quad
      // first row
      vertex[0] = new Vector3(0, 0, 0.0f);
      // Base grid columns are: left edge, inner edge of left border, inner edge of right border,
      // right edge.
      vertex[1] = new Vector3(0 + xborderweight, 0, 0.0f);
      vertex[2] = new Vector3(mapfactor.x - xborderweight, 0, 0.0f);
      vertex[3] = new Vector3(mapfactor.x, 0, 0f);

      // second row
      vertex[4] = new Vector3(0.0f, 0, 0 + yborderweight);
      vertex[5] = new Vector3(0 + xborderweight, 0, 0 + yborderweight);
      vertex[6] = new Vector3(mapfactor.x - xborderweight, 0, 0 + yborderweight);
      vertex[7] = new Vector3(mapfactor.x, 0, 0 + yborderweight);

      // third row
      vertex[8] = new Vector3(0.0f, 0, mapfactor.z - yborderweight);
      vertex[9] = new Vector3(0 + xborderweight, 0, mapfactor.z - yborderweight);
      vertex[10] = new Vector3(mapfactor.x - xborderweight, 0, mapfactor.z - yborderweight);
      vertex[11] = new Vector3(mapfactor.x, 0, mapfactor.z - yborderweight);

      // fourth row
      vertex[12] = new Vector3(0.0f, 0, mapfactor.z);
      vertex[13] = new Vector3(0 + xborderweight, 0, mapfactor.z);
      vertex[14] = new Vector3(mapfactor.x - xborderweight, 0, mapfactor.z);
      vertex[15] = new Vector3(mapfactor.x, 0, mapfactor.z);

      // uv coordinates are always "constant" ie. relative to the texture size,
      // you cant control them, only thing you can control is the number of quads
      // starting from 0,0 to 1,1, this can be done by controlling the number of
      // quads in each axis and by controlling the texture size and border size
      // an example of quad composition (the quad is divided into 9 subquads)
      // --------- 4 --------- 5
      // |           |         |    first subquad-->( p0 p1 p5 p4 )
      // |           |         |   second subquad-->( p1 p2 p6 p5 )
      // 7 --------- 8 --------6
      // |           |         |    
      // |           |         |    
      // 2 ---------1--------- 3

      // first row'
      uvs[0] = new Vector2(0.0f, 0.0f);
      uvs[1] = new Vector2(xuvborderweight, 0.0f);
      uvs[2] = new Vector2(1.0f - xuvborderweight, 0.0f);
      uvs[3] = new Vector2(1.0f, 0.0f);

      // second row'
      uvs[4] = new Vector2(0.0f, yuvborderweight);
      uvs[5] = new Vector2(xuvborderweight, yuvborderweight);
      uvs[6] = new Vector2(1.0f - xuvborderweight, yuvborderweight);
      uvs[7] = new Vector2(1.0f, yuvborderweight);

      // third row'
      uvs[8] = new Vector2(0.0f, 1f - yuvborderweight);
      uvs[9] = new Vector2(xuvborderweight, 1f - yuvborderweight);
      uvs[10] = new Vector2(1.0f - xuvborderweight, 1f - yuvborderweight);
      uvs[11] = new Vector2(1.0f, 1f - yuvborderweight);

      // fourth row
      uvs[12] = new Vector2(0.0f, 1f);
      uvs[13] = new Vector2(xuvborderweight, 1f);
      uvs[14] = new Vector2(1f - xuvborderweight, 1f);
      uvs[15] = new Vector2(1f, 1f);

      // 24 is the minimum number of faces (2 2d quads)
      // 12 is the incremental number of faces of each extra horizontal quad
      // 12 is the incremental number of faces of each extra vertical quad
      // 6 is the number of faces per 2dquad (xy)
      triangles = new int[24 + 12 * divxCeil + 12 * divyCeil + 6 * divxCeil * divyCeil]; // 24 is the minimum number

      // first quad points
      triangles[0] = 0;
      triangles[1] = 1;
      triangles[2] = 5;

      triangles[3] = 0;
      triangles[4] = 5;
      triangles[5] = 4;

      triangles[6] = 2;
      triangles[7] = 3;
      triangles[8] = 7;

      triangles[9] = 2;
      triangles[10] = 7;
      triangles[11] = 6;

      // center quad points
      triangles[12] = 8;
      triangles[13] = 9;
      triangles[14] = 13;

      triangles[15] = 8;
      triangles[16] = 13;
      triangles[17] = 12;

      triangles[18] = 10;
      triangles[19] = 11;
      triangles[20] = 15;

      triangles[21] = 10;
      triangles[22] = 15;
      triangles[23] = 14;

      // vertex array indices
      for (int i = 0; i < divxCeil; i++) {
         int omid = 16 + i * 8;
         int offset = 24 + i * 12;
         float newfrac = divxDec;
         // Only the last piece may be partial, and only when the division leaves a remainder.
         if ((i < divxCeil - 1) || (i == divxCeil - 1 && divxDec == 0)) {
            newfrac = 1;
         }
         // row 1
         vertex[omid] = new Vector3(xborderweight + (centerfactor.x) * i, 0f, 0f);
         vertex[omid + 1] = new Vector3(xborderweight + (centerfactor.x) * i + (centerfactor.x * newfrac), 0f, 0f);
         // row 2
         vertex[omid + 2] = new Vector3(xborderweight + (centerfactor.x) * i, 0f, yborderweight);
         vertex[omid + 3] = new Vector3(xborderweight + (centerfactor.x) * i + (centerfactor.x * newfrac), 0f, yborderweight);
         // row 3
         vertex[omid + 4] = new Vector3(xborderweight + (centerfactor.x) * i, 0, mapfactor.z - yborderweight);
         vertex[omid + 5] = new Vector3(xborderweight + (centerfactor.x) * i + (centerfactor.x * newfrac), 0f, mapfactor.z - yborderweight);
         // row 4
         vertex[omid + 6] = new Vector3(xborderweight + (centerfactor.x) * i, 0, mapfactor.z);
         vertex[omid + 7] = new Vector3(xborderweight + (centerfactor.x) * i + (centerfactor.x * newfrac), 0f, mapfactor.z);

         // Width of the texture centre in uv units; a partial piece samples only its share of it.
         float uvmin = 1 - 2f * xuvborderweight;
         // uv array points, same as above, but involves only 2 points x 4 = 8 new points
         // row 1
         uvs[omid] = new Vector2(xuvborderweight, 0f);
         uvs[omid + 1] = new Vector2(xuvborderweight + uvmin * newfrac, 0.0f);
         // row 2
         uvs[omid + 2] = new Vector2(xuvborderweight, yuvborderweight);
         uvs[omid + 3] = new Vector2(xuvborderweight + uvmin * newfrac, yuvborderweight);
         // row 3
         uvs[omid + 4] = new Vector2(xuvborderweight, 1f - yuvborderweight);
         uvs[omid + 5] = new Vector2(xuvborderweight + uvmin * newfrac, 1f - yuvborderweight);
         // row 4
         uvs[omid + 6] = new Vector2(xuvborderweight, 1f);
         uvs[omid + 7] = new Vector2(xuvborderweight + uvmin * newfrac, 1f);

         triangles[offset] = omid;
         triangles[offset + 1] = omid + 1;
         triangles[offset + 2] = omid + 3;

         triangles[offset + 3] = omid;
         triangles[offset + 4] = omid + 3;
         triangles[offset + 5] = omid + 2;

         triangles[offset + 6] = omid + 4;
         triangles[offset + 7] = omid + 5;
         triangles[offset + 8] = omid + 7;

         triangles[offset + 9] = omid + 4;
         triangles[offset + 10] = omid + 7;
         triangles[offset + 11] = omid + 6;
      }
      // do the same for the columns of the middle
      for (int i = 0; i < divyCeil; i++) {
         int omid = 16 + divxCeil * 8 + i * 8;
         int offset = 24 + divxCeil * 12 + i * 12;
         float frac = divyDec;
         if (omid >= vertex.Length) {
            continue;
         }

         // sets the increment in one axis in case it needs a partial quad
         // to be constructed
         if ((i < divyCeil - 1) || (i == divyCeil - 1 && divyDec == 0)) {
            frac = 1;
         }

         // generate the new 2d quad vertices
         vertex[omid] = new Vector3(0f, 0, yborderweight + centerfactor.z * i);
         vertex[omid + 1] = new Vector3(xborderweight, 0, yborderweight + centerfactor.z * i);
         vertex[omid + 2] = new Vector3(0f, 0f, yborderweight + centerfactor.z * i + centerfactor.z * frac);
         vertex[omid + 3] = new Vector3(xborderweight, 0.0f, yborderweight + centerfactor.z * i + centerfactor.z * frac);
         vertex[omid + 4] = new Vector3(mapfactor.x - xborderweight, 0, yborderweight + centerfactor.z * i);
         vertex[omid + 5] = new Vector3(mapfactor.x, 0, yborderweight + centerfactor.z * i);
         vertex[omid + 6] = new Vector3(mapfactor.x - xborderweight, 0.0f, yborderweight + centerfactor.z * i + centerfactor.z * frac);
         vertex[omid + 7] = new Vector3(mapfactor.x, 0f, yborderweight + centerfactor.z * i + centerfactor.z * frac);

         // same number as above, but now done for y axes
         float uvmin = 1 - 2f * yuvborderweight;

         // generate (same as above) the new uv points
         uvs[omid] = new Vector2(0f, yuvborderweight);
         uvs[omid + 1] = new Vector2(xuvborderweight, yuvborderweight);
         uvs[omid + 2] = new Vector2(0.0f, yuvborderweight + uvmin * frac);
         uvs[omid + 3] = new Vector2(xuvborderweight, yuvborderweight + uvmin * frac);
         uvs[omid + 4] = new Vector2(1f - xuvborderweight, yuvborderweight);
         uvs[omid + 5] = new Vector2(1f, yuvborderweight);
         uvs[omid + 6] = new Vector2(1f - xuvborderweight, yuvborderweight + uvmin * frac);
         uvs[omid + 7] = new Vector2(1f, yuvborderweight + uvmin * frac);

         // generate the new triangle indices
         triangles[offset] = omid;
         triangles[offset + 1] = omid + 1;
         triangles[offset + 2] = omid + 3;

         triangles[offset + 3] = omid;
         triangles[offset + 4] = omid + 3;
         triangles[offset + 5] = omid + 2;

         triangles[offset + 6] = omid + 4;
         triangles[offset + 7] = omid + 5;
         triangles[offset + 8] = omid + 7;

         triangles[offset + 9] = omid + 4;
         triangles[offset + 10] = omid + 7;
         triangles[offset + 11] = omid + 6;
      }
      // generate the 2d inner quads of the control mesh,
      // if needed

      // combine via comparisons
      for (int i = 0; i < divxCeil; i++) {
         for (int j = 0; j < divyCeil; j++) {
            // Inner tiles are stored after all border pieces, four vertices and six indices each.
            int newMeshVertexOffset = 16 + divxCeil * 8 + divyCeil * 8 + i * divyCeil * 4 + j * 4;
            int newMeshPolyOffset = 24 + divxCeil * 12 + divyCeil * 12 + i * divyCeil * 6 + j * 6;

            float fracy = divyDec;
            float fracx = divxDec;

            if ((j < divyCeil - 1) || (j == divyCeil - 1 && divyDec == 0)) {
               fracy = 1;
            }
            if ((i < divxCeil - 1) || (i == divxCeil - 1 && divxDec == 0)) {
               fracx = 1;
            }

            vertex[newMeshVertexOffset] = new Vector3(xborderweight + centerfactor.x * i, 0f, yborderweight + centerfactor.z * j);
            vertex[newMeshVertexOffset + 1] = new Vector3(xborderweight + centerfactor.x * i + centerfactor.x * fracx, 0f, yborderweight + centerfactor.z * j);
            vertex[newMeshVertexOffset + 2] = new Vector3(xborderweight + centerfactor.x * i, 0f, yborderweight + centerfactor.z * j
            + centerfactor.z * fracy);
            vertex[newMeshVertexOffset + 3] = new Vector3(xborderweight + centerfactor.x * i + centerfactor.x * fracx, 0f, yborderweight + centerfactor.z * j
            + centerfactor.z * fracy);

            float uvminx = 1 - 2f * xuvborderweight;
            float uvminy = 1 - 2f * yuvborderweight;

            // generate (same as above) the new uv points
            uvs[newMeshVertexOffset] = new Vector2(xuvborderweight, yuvborderweight);
            uvs[newMeshVertexOffset + 1] = new Vector2(xuvborderweight + uvminx * fracx, yuvborderweight);
            uvs[newMeshVertexOffset + 2] = new Vector2(xuvborderweight, yuvborderweight + uvminy * fracy);
            uvs[newMeshVertexOffset + 3] = new Vector2(xuvborderweight + uvminx * fracx, yuvborderweight + uvminy * fracy);

            triangles[newMeshPolyOffset] = newMeshVertexOffset;
            triangles[newMeshPolyOffset + 1] = newMeshVertexOffset + 1;
            triangles[newMeshPolyOffset + 2] = newMeshVertexOffset + 3;

            triangles[newMeshPolyOffset + 3] = newMeshVertexOffset;
            triangles[newMeshPolyOffset + 4] = newMeshVertexOffset + 3;
            triangles[newMeshPolyOffset + 5] = newMeshVertexOffset + 2;
         }
      }

      // The mesh is cleared before assigning so old triangles never point at missing vertices.
      Mesh mesh = GetComponent<MeshFilter>().mesh;
      mesh.Clear();
      mesh.vertices = vertex;
      mesh.uv = uvs;
      mesh.triangles = triangles;

      // The material is assigned only after a state or skin change, keeping setColor's colour
      // between redraws.
      if (firstTime) {
         renderer.material = guiMaterial;
         renderer.material.SetTexture("_Diffuse", guiSkin);
         renderer.material.SetColor("_Color", newColor);
         firstTime = false;
      }
      guiCamera.orthographicSize = 100.0f;
   }

   public override void onComponentChange() {
      drawPlane(rx, ry, rw, rh);
   }

   public override void setColor(Color _color) {
      // The colour is kept so it can be applied again when the material is next assigned.
      newColor = _color;
      renderer.material.SetColor("_Color", newColor);
   }

   public override Color getColor() {
      // Yellow is returned when there is no renderer or material to read.
      if (renderer == null || renderer.material == null)
         return Color.yellow;
      return renderer.material.GetColor("_Color");
   }

   #endregion
}
