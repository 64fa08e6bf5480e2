// Stand-in for Unity's rendering side: renderers, materials, textures, fonts, cameras, lights, lens flares, particles,
// GUITexture and the quality settings. Nothing is drawn; each holds the state the game sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal Material() { }
		public Material(Material source) { name = source.name; props = new Dictionary<string, object>(source.props); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string prop, Color c) { props[prop] = c; }
		public Color GetColor(string prop) { return Get(prop, Color.white); }
		public void SetTexture(string prop, Texture t) { props[prop] = t; }
		public void SetTextureOffset(string prop, Vector2 o) { props[prop + "_ST"] = o; }
		T Get<T>(string prop, T fallback) { object v; return props.TryGetValue(prop, out v) && v is T ? (T)v : fallback; }
	}

	public class Font : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		bool instanced;
		public Material sharedMaterial { get { return mats.FirstOrDefault(); } set { mats = new[] { value }; instanced = false; } }
		// material(s) gives this renderer's own copies, made on first use, as Unity does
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
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main { get { return Engine.Find(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }
		// a pinhole camera of fieldOfView over the screen; z is the distance in front of the camera
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height * 0.5f / (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return l.z == 0 ? new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0)
				: new Vector3(Screen.width * 0.5f + l.x / l.z * f, Screen.height * 0.5f + l.y / l.z * f, l.z);
		}
	}

	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour
	{
		public LightShadows shadows;
		public Color color = Color.white;
		public float intensity = 1, range = 10;
	}
	public class LensFlare : Behaviour { public float brightness = 1; }

	public class ParticleSystem : Component
	{
		bool playing = true;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
	public class ParticleEmitter : Component
	{
		public bool enabled = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3, maxEnergy = 3, minEmission = 50, maxEmission = 50;
		public Vector3 worldVelocity, localVelocity;
		public void Emit() { }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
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
		internal static void Reset() { level = 3; }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}
}
