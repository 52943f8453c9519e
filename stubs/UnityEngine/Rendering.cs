// Engine stand-in (rendering): no renderer. Textures, materials, cameras, lights, skyboxes,
// particles and text meshes only hold their values.
namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1 }
	public enum LightType { Spot, Directional, Point }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 4;
		public virtual int height { get; set; } = 4;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>A blank placeholder named after what it stands for, seite pixels square.</summary>
		public static Texture2D Blank(string name, int seite = 4) { return new Texture2D(seite, seite) { name = name }; }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}
	public class Font : Object { }
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader that carries that name, whereas Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Material() { }
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;
		public int renderQueue = 2000;
		/// <summary>
		/// The body is empty, so the value is dropped; Unity stores it in the material's shader
		/// property.
		/// </summary>
		public void SetFloat(string property, float v) { }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled = true;
		public bool castShadows = true;
		/// <summary>True while enabled and active: nothing is culled here.</summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// The box is centred on the position and sized by the lossy scale, whereas Unity derives
		/// renderer bounds from the rendered geometry.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class MeshFilter : Component { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

		/// <summary>Every camera added, so main need not look through all objects.</summary>
		internal static readonly System.Collections.Generic.List<Camera> s_All = new System.Collections.Generic.List<Camera>();

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				s_All.RemoveAll(c => IsNull(c));
				foreach (Camera c in s_All)
					if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		/// <summary>A perspective ray from the camera through a screen point (origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = (p.x / pixelWidth * 2f - 1f) * h * aspect, ny = (p.y / pixelHeight * 2f - 1f) * h;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(nx, ny, 1f)));
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public LightType type = LightType.Point;
	}
	public class Skybox : Behaviour { public Material material; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; public int fontSize; }

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	public class ParticleSystem : Component
	{
		bool m_Playing;
		public bool enableEmission = true;
		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
	}
	public class ParticleEmitter : Component
	{
		public bool enabled = true;
	}
}
