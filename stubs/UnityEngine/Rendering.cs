// Stand-in for Unity's rendering side: renderers, materials, textures, fonts, cameras, lights, lens flares, particles,
// GUITexture and the quality settings. Nothing is drawn; each holds the state the game sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetColor(string prop, Color c) { props[prop] = c; }
		public Color GetColor(string prop) { object v; return props.TryGetValue(prop, out v) ? (Color)v : Color.white; }
		public void SetTexture(string prop, Texture t) { props[prop] = t; }
		public Texture GetTexture(string prop) { object v; return props.TryGetValue(prop, out v) ? (Texture)v : null; }
		public void SetTextureOffset(string prop, Vector2 o) { props[prop + "_ST"] = o; }
		public Vector2 GetTextureOffset(string prop) { object v; return props.TryGetValue(prop + "_ST", out v) ? (Vector2)v : Vector2.zero; }
		public void SetFloat(string prop, float f) { props[prop] = f; }
		public float GetFloat(string prop) { object v; return props.TryGetValue(prop, out v) ? (float)v : 0; }
	}

	public class Font : Object { }

	public class Renderer : Component
	{
		public bool enabled = true, castShadows = true, receiveShadows = true;
		Material[] mats = new Material[0];
		bool instanced;
		public Material sharedMaterial { get { return mats.FirstOrDefault(); } set { mats = new[] { value }; instanced = false; } }
		public Material[] sharedMaterials { get { return mats.ToArray(); } set { mats = value.ToArray(); instanced = false; } }
		// material(s) gives this renderer's own copies, as Unity does on first access
		public Material material { get { return materials.FirstOrDefault(); } set { mats = new[] { value }; instanced = true; } }
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					mats = mats.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
					instanced = true;
				}
				return mats.ToArray();
			}
			set { mats = value.ToArray(); instanced = true; }
		}
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth, aspect = 16f / 9;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main { get { return Engine.Find(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return l.z == 0 ? new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0)
				: new Vector3(Screen.width * 0.5f + l.x / l.z * f, Screen.height * 0.5f + l.y / l.z * f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(transform.position, transform.TransformDirection(new Vector3(p.x - Screen.width * 0.5f, p.y - Screen.height * 0.5f, f)));
		}
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public LightShadows shadows;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30;
	}
	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		bool playing = true;
		public bool loop = true, playOnAwake = true;
		public float startSize = 1, startSpeed = 5, startLifetime = 5, emissionRate = 10;
		public Color startColor = Color.white;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Emit(int count) { }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3, maxEnergy = 3, minEmission = 50, maxEmission = 50;
		public Vector3 worldVelocity, localVelocity;
		public int particleCount;
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { particleCount++; }
		public void ClearParticles() { particleCount = 0; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}
}
