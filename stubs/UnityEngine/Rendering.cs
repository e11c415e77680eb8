// Stands in for Unity's camera, meshes and renderers: they hold their data and draw nothing.

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public float aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>
		/// For an orthographic camera looking along z: viewport 0..1 spans the view, z is the
		/// distance in front of the camera.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 viewport) {
			Vector3 p = transform.position;
			return new Vector3(
				p.x + (viewport.x - 0.5f) * 2f * orthographicSize * aspect,
				p.y + (viewport.y - 0.5f) * 2f * orthographicSize,
				p.z + viewport.z);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv1 = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear() {
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			uv1 = new Vector2[0];
			uv2 = new Vector2[0];
			triangles = new int[0];
		}

		public void RecalculateNormals() {
		}

		public void RecalculateBounds() {
		}
	}

	public class MeshFilter : Component
	{
		private Mesh _mesh;

		public Mesh mesh {
			get {
				if (_mesh == null)
					_mesh = new Mesh();
				return _mesh;
			}
			set { _mesh = value; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows;
		public bool receiveShadows;
		private Material _material;
		private bool ownMaterial;

		/// <summary>
		/// Reading gives this renderer's own copy of the material it was given, or a new default one,
		/// so changing it changes no other renderer.
		/// </summary>
		public Material material {
			get {
				if (!ownMaterial) {
					_material = _material != null ? new Material(_material) : new Material();
					ownMaterial = true;
				}
				return _material;
			}
			set {
				_material = value;
				ownMaterial = false;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}
