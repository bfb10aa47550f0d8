// Stand-in for UnityEngine rendering (Unity engine): Renderer, MeshRenderer, SkinnedMeshRenderer, TrailRenderer, Material, Shader, Texture, Texture2D, Mesh, MeshFilter, Camera. They hold their values and draw nothing; Camera projects points for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] mats = new Material[0];

		public bool enabled { get; set; } = true;

		// The first material; a renderer from missing content gets a blank one, as the content would have held.
		public Material material
		{
			get { if (mats.Length == 0) mats = new[] { new Material() }; return mats[0]; }
			set { if (mats.Length == 0) mats = new[] { value }; else mats[0] = value; }
		}
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return (Material[])mats.Clone(); } set { mats = value ?? new Material[0]; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		internal Material() { }

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	public class Shader : Object
	{
		internal Shader() { }

		// Any name answers a shader of that name: shaders only exist as names here.
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		internal Texture() { }

		public int width { get; set; }
		public int height { get; set; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		internal Texture2D() { pixels = new Color[0]; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
		}

		public TextureFormat format { get; private set; }

		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		Color[] cols = new Color[0];
		Vector2[] uvs = new Vector2[0];
		int[] indices = new int[0];

		public Mesh() { }

		// Like Unity, the arrays are copied in and out.
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = Copy(value); } }
		public Vector3[] normals { get { return (Vector3[])norms.Clone(); } set { norms = Copy(value); } }
		public Color[] colors { get { return (Color[])cols.Clone(); } set { cols = Copy(value); } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = Copy(value); } }
		public int[] triangles { get { return (int[])indices.Clone(); } set { indices = Copy(value); topology = MeshTopology.Triangles; } }
		internal MeshTopology topology { get; private set; }
		public Bounds bounds { get; set; }

		static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

		public void SetIndices(int[] indices, MeshTopology topology, int submesh) { this.indices = Copy(indices); this.topology = topology; }

		public void Clear()
		{
			verts = new Vector3[0]; norms = new Vector3[0]; cols = new Color[0]; uvs = new Vector2[0]; indices = new int[0];
			bounds = default(Bounds);
		}

		public void RecalculateBounds()
		{
			if (verts.Length == 0) { bounds = default(Bounds); return; }
			var b = new Bounds(verts[0], Vector3.zero);
			foreach (var v in verts) b.Encapsulate(v);
			bounds = b;
		}
	}

	public class MeshFilter : Component
	{
		Mesh current;

		// Asking for the mesh of a filter that has none gives it a new, empty one.
		public Mesh mesh { get { if (current == null) current = new Mesh(); return current; } set { current = value; } }
		public Mesh sharedMesh { get { return current; } set { current = value; } }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

		// Enabled cameras on active objects, lowest depth first.
		public static Camera[] allCameras
		{
			get
			{
				var list = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					var c = o as Camera;
					if (c != null && c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
				}
				list.Sort((a, b) => a.depth.CompareTo(b.depth));
				return list.ToArray();
			}
		}

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var c in allCameras)
					if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		// Half the view's height and width at distance 1 (perspective) or in world units (orthographic).
		void HalfExtents(float distance, out float hw, out float hh)
		{
			hh = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
			hw = hh * aspect;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hw, hh;
			HalfExtents(p.z, out hw, out hh);
			return new Vector3(p.x / hw * 0.5f + 0.5f, p.y / hh * 0.5f + 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hw, hh;
			HalfExtents(position.z, out hw, out hh);
			var p = new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z);
			return transform.position + transform.rotation * p;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}
}
