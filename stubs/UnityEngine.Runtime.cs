// Engine stand-in: the Unity engine's (UnityEngine) time, application, saved prefs, input, logging,
// plain 2D physics, audio and rendering components, as far as the game's scripts call them. It is
// not Unity: nothing is drawn or heard, and physics only moves bodies by their velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float time { get { return (float)Host.clock; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isPlaying { get { return true; } }

		/// <summary>The load happens at the end of the frame: scene objects not kept by DontDestroyOnLoad are destroyed.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit() { Host.QuitRequested = true; }
	}

	/// <summary>Kept in memory for the run. A key read as another type than it was stored reads as the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>Keys, buttons and axes are set by the host for the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void PressButton(string buttonName) { buttonsDown.Add(buttonName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Clear()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			axes.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	/// <summary>The engine's built-in layer names, and the game's own names numbered from 8 on first use.</summary>
	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!layers.TryGetValue(layerName, out layer))
				layers[layerName] = layer = layers.Count + 3;
			return layer;
		}

		internal static void Reset()
		{
			layers.Clear();
			layers["Default"] = 0;
			layers["TransparentFX"] = 1;
			layers["Ignore Raycast"] = 2;
			layers["Water"] = 4;
			layers["UI"] = 5;
		}

		static LayerMask() { Reset(); }
	}

	public class Rigidbody2D : Component
	{
		Vector2 bodyVelocity;
		public float rotation;
		public float angularVelocity;
		public bool isKinematic;
		public bool fixedAngle;

		/// <summary>As in the engine, a velocity that is not a finite number is refused with an error and the old one kept.</summary>
		public Vector2 velocity
		{
			get { return bodyVelocity; }
			set
			{
				if (float.IsFinite(value.x) && float.IsFinite(value.y))
					bodyVelocity = value;
				else
					Debug.LogError("Rigidbody2D.velocity assign attempt for '" + name + "' is not valid. Input velocity is { " + value.x + ", " + value.y + " }.");
			}
		}

		/// <summary>A body of mass 1 takes one physics step of the torque or force.</summary>
		public void AddTorque(float torque) { angularVelocity += torque * Time.fixedDeltaTime; }
		public void AddForceAtPosition(Vector2 force, Vector2 position) { velocity = velocity + force * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Box(out Vector2 min, out Vector2 max)
		{
			min = max = new Vector2();
			return false;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override bool Box(out Vector2 min, out Vector2 max)
		{
			Vector2 center = (Vector2)transform.position + offset;
			min = center - size * 0.5f;
			max = center + size * 0.5f;
			return true;
		}
	}

	public class PolygonCollider2D : Collider2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	/// <summary>Queries over the enabled box colliders of active scene objects on the mask's layers.</summary>
	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask)
		{
			return Boxes(layerMask, (min, max) => point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y);
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Boxes(layerMask, (min, max) =>
			{
				float dx = Math.Max(min.x - point.x, Math.Max(0, point.x - max.x));
				float dy = Math.Max(min.y - point.y, Math.Max(0, point.y - max.y));
				return dx * dx + dy * dy <= radius * radius;
			});
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			Collider2D[] hits = Boxes(layerMask, (min, max) =>
			{
				float enter = 0, exit = 1;
				return Slab(start.x, end.x - start.x, min.x, max.x, ref enter, ref exit)
					&& Slab(start.y, end.y - start.y, min.y, max.y, ref enter, ref exit);
			});
			return new RaycastHit2D { collider = hits.Length > 0 ? hits[0] : null };
		}

		static bool Slab(float from, float delta, float min, float max, ref float enter, ref float exit)
		{
			if (delta == 0)
				return from >= min && from <= max;
			float t1 = (min - from) / delta, t2 = (max - from) / delta;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static Collider2D[] Boxes(int layerMask, Func<Vector2, Vector2, bool> touches)
		{
			var found = new List<Collider2D>();
			foreach (GameObject go in Host.objects)
				if (go.ActiveInScene && (layerMask & 1 << go.layer) != 0)
					foreach (Component c in go.components)
					{
						Vector2 min, max;
						if (c is Collider2D && ((Collider2D)c).enabled && ((Collider2D)c).Box(out min, out max) && touches(min, max))
							found.Add((Collider2D)c);
					}
			return found.ToArray();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer { }

	public class Camera : Behaviour { }

	/// <summary>Keeps the triggers that were set, in order.</summary>
	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class ParticleSystem : Component { }

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool loop;
		public AudioClip clip;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0; }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}
}
