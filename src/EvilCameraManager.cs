/*
 * Fades the GUI camera's view to or from a solid color. It does this by drawing a screen-covering
 * quad in front of that camera and animating its material alpha through Easing callbacks. Setup is
 * lazy: Start and every public fade method call Initialize, and Initialize builds the plane only
 * once. Setup needs a camera from EvilGui and a material in Resources. If the material is missing,
 * the error flag is set and every later fade does nothing.
 */
using UnityEngine;

public class EvilCameraManager : MonoBehaviour {
    protected static EvilCameraManager _self;
    public static EvilCameraManager Self {
        get {
            if (_self == null) {
                _self = FindObjectOfType(typeof(EvilCameraManager)) as EvilCameraManager;
            }
            return _self;
        }
    }
    private GameObject myPlane;
    private Material myPlaneMat;
    private Renderer myPlaneRenderer;
    private bool planeVisible;


    private Color curFadeColor;

    /// <summary>
    /// These are trigger flags meant to be ticked by hand. Update runs a two-second sample effect
    /// for each one that is set, then clears it so it runs once.
    /// </summary>
    public bool fadein;
    public bool fadeout;
    public bool setcolor;
    /// <summary>
    /// Set when the fade material cannot be loaded. FadeOutColor, SetColor and FadeIn all check it
    /// before touching the material.
    /// </summary>
    public bool error;


    private Camera myCam;

    void Start(){
        Initialize();
    }

    void Update(){
        if (fadeout){
            FadeOutColor(Color.blue, 2f, EasingType.Linear);
            fadeout = false;
        }

        if (fadein){
            FadeIn(2f, EasingType.Linear);
            fadein = false;
        }

        if (setcolor){
            SetColor(Color.red);
            setcolor = false;
        }
    }

    /// <summary>
    /// Runs lazily, so a fade requested before Start still works. It requires
    /// EvilGui.Self.guiCamera to exist when it is first called.
    /// </summary>
    public void Initialize(){
        if (myCam == null){
            myCam = EvilGui.Self.guiCamera;
            CreateMyPlane();
        }
    }

    private void CreateMyPlane(){
        if (myPlane != null){       //gia` inizializzato
            return;
        }

        myPlane = new GameObject("EvilGuiCameraFadePlane");
        myPlane.layer = LayerMask.NameToLayer("EvilGui");
        int meshVertices = 3;

        Vector3[] newVertices = new Vector3[4 * meshVertices];
        Vector2[] newUV = new Vector2[4 * meshVertices];
        int[] newTriangles = new int[6 * meshVertices];

        Mesh newMesh = new Mesh();
        
        // The viewport corners at -0.1 and 1.1 push the quad 10% past every screen edge, at the
        // near clip plane. This leaves no uncovered border when the screen fades.
        Vector3 BLScreen = myCam.ViewportToWorldPoint(new Vector3(-0.1f, -0.1f, myCam.nearClipPlane));
        Vector3 BRScreen = myCam.ViewportToWorldPoint(new Vector3(1.1f, -0.1f, myCam.nearClipPlane));
        Vector3 TLScreen = myCam.ViewportToWorldPoint(new Vector3(-0.1f, 1.1f, myCam.nearClipPlane));
        Vector3 TRScreen = myCam.ViewportToWorldPoint(new Vector3(1.1f, 1.1f, myCam.nearClipPlane));

        AddPlane(newVertices, newTriangles, newUV, BLScreen, BRScreen, TLScreen, TRScreen);
        
        newMesh.vertices = newVertices;
        newMesh.uv = newUV;
        newMesh.triangles = newTriangles;
        newMesh.RecalculateNormals();

        // Parenting to the camera makes the plane follow the camera.
        myPlane.transform.parent = myCam.transform;

        myPlane.AddComponent ("MeshFilter");
        MeshFilter newMeshFilter = myPlane.GetComponent<MeshFilter>();
        newMeshFilter.mesh = newMesh;

        myPlaneRenderer = myPlane.AddComponent ("MeshRenderer") as Renderer;
        
        myPlaneRenderer.castShadows = false;
        myPlaneRenderer.receiveShadows = false;


        Material mat = Resources.Load("CameraFadePlane_Mat", typeof(Material)) as Material;
        if (mat == null){
            error = true;
            Debug.Log("EvilCameraManager error (mat)");
            return;
        }
        // Works on a copy so alpha changes do not alter the shared material asset. The plane
        // starts white, fully transparent and hidden.
        myPlaneMat = Instantiate(mat) as Material;
        myPlaneMat.SetColor("_Color", new Color(1f, 1f, 1f, 0f));

        myPlaneRenderer.enabled = false;
        myPlane.GetComponent<MeshRenderer>().material = myPlaneMat;
    }
    
    private void AddPlane(Vector3[] newVertices, int[] newTriangles, Vector2[] newUV, Vector3 _BL, Vector3 _BR, Vector3 _TL, Vector3 _TR){
    
        int verticesOffset = 0;
        int trianglesOffset = 0;
        int uvOffset = 0;

        // Vertex indices used by the triangles below are TL 0, BL 1, TR 2, BR 3.
        newVertices[verticesOffset+0] = _TL;    //top left vertex
        verticesOffset++;
        newVertices[verticesOffset+0] = _BL;    //bottom left vertex
        verticesOffset++;
        newVertices[verticesOffset+0] = _TR;    //top right vertex
        verticesOffset++;
        newVertices[verticesOffset+0] = _BR;    //bottom right vertex
        verticesOffset++;
        
        // The two triangles TL-TR-BR and TL-BR-BL together cover the whole quad.
        newTriangles[trianglesOffset+0] = 0;
        trianglesOffset++;
        newTriangles[trianglesOffset+0] = 2;
        trianglesOffset++;
        newTriangles[trianglesOffset+0] = 3;
        trianglesOffset++;
        
        newTriangles[trianglesOffset+0] = 0;
        trianglesOffset++;
        newTriangles[trianglesOffset+0] = 3;
        trianglesOffset++;
        newTriangles[trianglesOffset+0] = 1;
        trianglesOffset++;
        
        newUV[uvOffset+0] = new Vector2(0f, 0f);
        uvOffset++;
        newUV[uvOffset+0] = new Vector2(1f, 0f);
        uvOffset++;
        newUV[uvOffset+0] = new Vector2(0f, 1f);
        uvOffset++;
        newUV[uvOffset+0] = new Vector2(1f, 1f);
        uvOffset++;
    }

    //fading camera
    public Easing FadeOutColor(Color _col, float _time, EasingType _easingType = EasingType.Linear){
        // Animates alpha from 0 to 1 over _time. The color is captured only when the easing
        // starts, so the progress callback keeps using that color. The plane is left visible and
        // opaque at the end. The Easing is returned even when error is set, but its callbacks then
        // do nothing.
        Initialize();
        return Easing.easeFloat(0f, 1f, _time, _easingType)
            .setOnEasingProgressFloat( (Easing es, float val) => {
                if (!error)
                    myPlaneMat.SetColor("_Color", new Color(curFadeColor.r, curFadeColor.g, curFadeColor.b, val));
            })
            .setOnEasingStart( delegate() { 
                if (error)
                    return;
                curFadeColor = new Color(_col.r, _col.g, _col.b, 0f);
                myPlaneRenderer.enabled = true;
                myPlaneMat.SetColor("_Color", curFadeColor);
            });
    }

    //set plane color
    public void SetColor(Color _col){
        // Shows the plane at once, fully opaque, without animation.
        Initialize();
        if (error)
            return;
        curFadeColor = new Color(_col.r, _col.g, _col.b, 1f);
        myPlaneMat.SetColor("_Color", curFadeColor);
        myPlaneRenderer.enabled = true;
    }

    /// <summary>
    /// Fades from alpha 1 to 0 in the last color used, then hides the renderer when done. It
    /// returns null on error, so callers that chain on the result must check for that.
    /// </summary>
    public Easing FadeIn(float _time, EasingType _easingType = EasingType.Linear){
        Initialize();
        if (error)
            return null;
        myPlaneRenderer.enabled = true;
        return Easing.easeFloat(1f, 0f, _time, _easingType)
            .setOnEasingProgressFloat( (Easing es, float val) => {
                myPlaneMat.SetColor("_Color", new Color(curFadeColor.r, curFadeColor.g, curFadeColor.b, val));
            })
            .setOnEasingComplete( delegate () {
                myPlaneRenderer.enabled = false;
            });
    }
    
}
