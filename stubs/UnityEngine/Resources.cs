// Stand-in for Unity's Resources (and TextAsset): assets are read from the game's Resources folder copied beside the
// program (AppContext.BaseDirectory + "Resources/").
//   NAME.prefab  a GameObject asset (not in the scene, never awakened; Instantiate makes live copies), JSON:
//     { "tag": "Untagged", "layer": 0, "active": true, "position": [0,0,0], "rotation": [0,0,0], "scale": [1,1,1],
//       "components": { "TypeName": { "field": value, ... }, "BoxCollider": { "size": [1,1,1], "isTrigger": true } },
//       "children": { "ChildName": { ...same shape... } } }
//     Every key may be left out. Component types are found by simple name in the loaded assemblies (UnityEngine,
//     Plugins, Assembly-CSharp); "enabled": false disables one. A value is converted by the type of the field or
//     settable property it names: numbers, bools, strings, enums by name, Vector2/Vector3/Color/Rect as arrays,
//     Quaternion as euler angles [x,y,z], arrays as arrays, other structs and classes as objects of their fields;
//     a GameObject/Transform/Component field takes the path of a child from the prefab root ("" is the root), and
//     gets that object or its component of the field's type (a path that names no child is loaded as a Resources
//     name instead); an asset field (AudioClip, Material, Texture ...) takes a name, loaded with Resources.Load.
//   NAME.mat / .wav / .ogg / .png / .txt / .anim (any content): a blank Material, AudioClip, Texture2D, TextAsset
//     (its text is the file's text) or AnimationClip named NAME.
//   no file: a blank GameObject asset named NAME (art: meshes, effects), or a blank asset of the type asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> kinds = new Dictionary<string, Type>
		{
			{ ".mat", typeof(Material) }, { ".wav", typeof(AudioClip) }, { ".ogg", typeof(AudioClip) },
			{ ".png", typeof(Texture2D) }, { ".txt", typeof(TextAsset) }, { ".anim", typeof(AnimationClip) }
		};
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static Object Load(string name) { return Load(name, typeof(Object)); }
		public static T Load<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
		public static Object Load(string name, Type type)
		{
			bool general = type == typeof(Object) || type == typeof(GameObject);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = Load(name, typeof(GameObject)) as GameObject;
				return g != null ? g.GetComponent(type) : null;
			}
			string key = name + "|" + (general ? "" : type.FullName);
			Object found;
			if (cache.TryGetValue(key, out found))
				return type.IsInstanceOfType(found) ? found : null;
			string folder = Path.GetDirectoryName(AppContext.BaseDirectory + "Resources/" + name);
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(name) + ".*") : new string[0];
			string prefab = files.FirstOrDefault(f => f.EndsWith(".prefab")), file = files.FirstOrDefault(f => kinds.ContainsKey(Path.GetExtension(f)));
			Type kind = file != null ? kinds[Path.GetExtension(file)] : null;
			if (prefab != null && general)
				found = Prefab(name, File.ReadAllText(prefab));
			else if (kind != null && (type == typeof(Object) || type.IsAssignableFrom(kind)))
				found = Blank(kind, name, file);
			else if (general)
				found = Asset(() => new GameObject(Path.GetFileName(name)));
			else
				found = Blank(type, name, null);
			cache[key] = found;
			return type.IsInstanceOfType(found) ? found : null;
		}

		static Object Blank(Type type, string name, string file)
		{
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = Path.GetFileName(name);
			if (o is TextAsset && file != null)
				((TextAsset)o).text = File.ReadAllText(file);
			return o;
		}

		static GameObject Asset(Func<GameObject> make)
		{
			bool was = Engine.loadingAsset;
			Engine.loadingAsset = true;
			try
			{
				return make();
			}
			finally
			{
				Engine.loadingAsset = was;
			}
		}

		// ---- prefabs
		static GameObject Prefab(string name, string json)
		{
			List<KeyValuePair<object, JsonElement>> values = new List<KeyValuePair<object, JsonElement>>();
			using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				GameObject root = Asset(() => Build(Path.GetFileName(name), doc.RootElement, null, values));
				foreach (KeyValuePair<object, JsonElement> v in values)
					SetMembers(v.Key, v.Value, root, name);
				return root;
			}
		}

		static GameObject Build(string name, JsonElement e, Transform parent, List<KeyValuePair<object, JsonElement>> values)
		{
			GameObject g = new GameObject(name);
			JsonElement v;
			if (e.TryGetProperty("tag", out v)) g.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) g.layer = v.GetInt32();
			if (e.TryGetProperty("active", out v)) g.activeFlag = v.GetBoolean();
			if (parent != null) g.transform.SetParent(parent, false);
			if (e.TryGetProperty("position", out v)) g.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null, name);
			if (e.TryGetProperty("rotation", out v)) g.transform.localRotation = (Quaternion)Convert(v, typeof(Quaternion), null, name);
			if (e.TryGetProperty("scale", out v)) g.transform.localScale = (Vector3)Convert(v, typeof(Vector3), null, name);
			if (e.TryGetProperty("components", out v))
				foreach (JsonProperty c in v.EnumerateObject())
				{
					Type t = FindType(c.Name);
					if (t == null)
					{
						Debug.LogError("Prefab " + name + ": no component type " + c.Name);
						continue;
					}
					values.Add(new KeyValuePair<object, JsonElement>(t == typeof(Transform) ? g.transform : g.AddComponent(t), c.Value));
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonProperty c in v.EnumerateObject())
					Build(c.Name, c.Value, g.transform, values);
			return g;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t))
				return t;
			foreach (string a in new[] { "Assembly-CSharp", "Plugins" })
				try { Assembly.Load(a); } catch (Exception) { }
			t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(y => y != null).ToArray(); } })
				.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			return types[name] = t;
		}

		static void SetMembers(object target, JsonElement e, GameObject root, string prefab)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				bool set = false;
				for (Type t = target.GetType(); t != null && !set; t = t.BaseType)
				{
					FieldInfo f = t.GetField(p.Name, Inst);
					PropertyInfo pi = f == null ? t.GetProperty(p.Name, Inst) : null;
					if (f != null)
						f.SetValue(target, Convert(p.Value, f.FieldType, root, prefab));
					else if (pi != null && pi.CanWrite)
						pi.SetValue(target, Convert(p.Value, pi.PropertyType, root, prefab));
					set = f != null || pi != null && pi.CanWrite;
				}
				if (!set)
					Debug.LogError("Prefab " + prefab + ": " + target.GetType().Name + " has no field " + p.Name);
			}
		}

		static object Convert(JsonElement v, Type t, GameObject root, string prefab)
		{
			if (v.ValueKind == JsonValueKind.Null)
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t == typeof(bool))
				return v.GetBoolean();
			if (t.IsEnum)
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
			if (t.IsPrimitive)
				return System.Convert.ChangeType(v.GetDouble(), t);
			if (t == typeof(LayerMask))
				return (LayerMask)v.GetInt32();
			if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color) || t == typeof(Rect))
			{
				float[] f = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
				if (t == typeof(Vector2)) return new Vector2(f[0], f[1]);
				if (t == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
				if (t == typeof(Quaternion)) return Quaternion.Euler(f[0], f[1], f[2]);
				if (t == typeof(Color)) return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
				return new Rect(f[0], f[1], f[2], f[3]);
			}
			if (t.IsArray)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(t.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
					a.SetValue(Convert(items[i], t.GetElementType(), root, prefab), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in v.EnumerateArray())
					l.Add(Convert(x, t.GetGenericArguments()[0], root, prefab));
				return l;
			}
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				string path = v.GetString();
				Transform c = root == null ? null : path == "" ? root.transform : root.transform.Find(path);
				if (c == null)
					return Load(path, t);
				return t == typeof(GameObject) ? (object)c.gameObject : t == typeof(Transform) ? c : c.GetComponent(t);
			}
			if (typeof(Object).IsAssignableFrom(t))
				return Load(v.GetString(), t);
			object o = Activator.CreateInstance(t, true);
			SetMembers(o, v, root, prefab);
			return o;
		}
	}
}
