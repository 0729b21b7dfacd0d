// Stand-in for the Unity engine's parts (headless: nothing is drawn, played or rendered): cameras and
// rays, renderers and texts, input, time, screen, application, player prefs, GUI, debug, resources.
// Only what the game's scripts call; it is not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get { return Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
		/// <summary>
		/// Unlike Unity, which uses the camera's rotation and projection, this maps screen to world
		/// as if every camera were orthographic, unrotated and facing +z: on the 480×800 screen
		/// with size 5, pixel (240, 400) maps to the camera's own x and y.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1) * Screen.width / 2, ((p.y - c.y) / orthographicSize + 1) * Screen.height / 2, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1)); }
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit); }
		/// <summary>
		/// Unlike Unity, which tests every collider along the ray's direction, this checks only
		/// BoxColliders and ignores the direction. It treats the ray as pointing +z from its origin
		/// and picks the box whose front face is nearest.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 o = ray.origin;
			foreach (GameObject g in Host.objects)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (!box || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, half = box.size * 0.5f;
				if (Math.Abs(o.x - p.x) > half.x || Math.Abs(o.y - p.y) > half.y || p.z + half.z < o.z) continue;
				float distance = Math.Max(0, p.z - half.z - o.z);
				if (distance < nearest) { nearest = distance; hit.transform = g.transform; }
			}
			return hit.transform != null;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string property, float value) { values[property] = value; }
		public void SetColor(string property, Color value) { values[property] = value; }
		public void SetTextureScale(string property, Vector2 value) { values[property] = value; }
		public float GetFloat(string property) { object v; return values.TryGetValue(property, out v) ? (float)v : 0; }
		public Color GetColor(string property) { object v; return values.TryGetValue(property, out v) ? (Color)v : new Color(); }
		public Vector2 GetTextureScale(string property) { object v; return values.TryGetValue(property, out v) ? (Vector2)v : new Vector2(1, 1); }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Unity returns null for a shader it cannot find; this stub always returns a new Shader
		/// with the given name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Only logs the trigger; unlike Unity, no animator state changes.
		/// </summary>
		public void SetTrigger(string triggerName) { Debug.Log("Animator " + name + ": trigger " + triggerName); }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double playedAt = double.NegativeInfinity;
		public void Play() { playedAt = Host.clock; }
		public bool isPlaying { get { return clip && Host.clock - playedAt < clip.length - 1e-6; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.clock; } }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Input
	{
		internal static Vector3 pointer, last;
		internal static bool held, wasHeld;
		static bool down, up;
		static Vector3 delta;
		public static Vector3 mousePosition { get { return pointer; } }
		/// <summary>
		/// Always reports no touches, unlike Unity on a touch device, so only mouse button 0
		/// carries input here.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? delta.x * 0.1f : axisName == "Mouse Y" ? delta.y * 0.1f : 0; }
		internal static void Begin() { down = held && !wasHeld; up = !held && wasHeld; delta = held && wasHeld ? pointer - last : Vector3.zero; }
		internal static void End() { wasHeld = held; last = pointer; }
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { if (Host.Known(name)) Host.nextLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { level = name };
			if (Host.Known(name)) Host.operations.Add(op);
			return op;
		}
		public static void Quit() { PlayerPrefs.Save(); Host.quit = true; }
		/// <summary>
		/// Writes an empty file, where Unity writes a PNG image of the screen.
		/// </summary>
		public static void CaptureScreenshot(string fileName) { File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new byte[0]); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '\t' }, 3)).Where(p => p.Length == 3))
				{
					values[p[1]] = p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[0] == "i" ? (object)int.Parse(p[2]) : p[2];
				}
				return values;
			}
		}
		static T Get<T>(string key, T empty) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : empty; }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is float ? "f" : p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0:R}", p.Value)));
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Host.buttons.Add(new KeyValuePair<Rect, string>(position, text));
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; Host.resources.TryGetValue(path, out o); return o; }
	}
}
