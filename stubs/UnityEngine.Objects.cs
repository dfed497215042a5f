// Engine stand-in: the object model of the Unity engine (UnityEngine) that the game's scripts use:
// objects, components, the hierarchy, prefab copies, destroys and coroutines. It is not Unity;
// only the called members are here, and Host.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return aNull && bNull;
			return ReferenceEquals(a, b) && !aNull;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies the object's whole hierarchy into the scene as "&lt;name&gt;(Clone)"; references inside
		/// the copied hierarchy point at the copy. A component original returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Host.Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in map.Values)
				if (made is Component)
					Host.Remap(made, map);
			Host.AwakeHierarchy(copy);
			return map[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Host.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
				obj.DestroyNow();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.Root.persistent = true;
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset, persistent;
		bool active = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.owner = this;
			components.Add(t);
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }
		internal bool ActiveInScene { get { return !destroyed && !Root.isAsset && activeInHierarchy; } }

		/// <summary>Activating an object wakes the components that have not had Awake yet.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Host.AwakeHierarchy(this);
		}

		internal void SetActiveQuietly(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.owner = this;
			components.Add(component);
			var behaviour = component as MonoBehaviour;
			if (behaviour != null && ActiveInScene)
				Host.Awake(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = activeInHierarchy ? GetComponent<T>() : null;
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T GetComponentInParent<T>() where T : Component
		{
			T found = GetComponent<T>();
			if (found == null && transform.parent != null)
				return transform.parent.gameObject.GetComponentInParent<T>();
			return found;
		}

		/// <summary>Calls the named method, private ones too, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Host.Call((MonoBehaviour)c, methodName, value);
		}

		/// <summary>The first active scene object with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Host.FindActive(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.FindActive(go => go.tag == tag);
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			foreach (Component c in components)
				c.DestroyNow();
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() where T : Component { return owner.GetComponentInParent<T>(); }

		internal Component CloneFor(GameObject copy)
		{
			var clone = (Component)MemberwiseClone();
			clone.owner = copy;
			if (clone is MonoBehaviour)
				((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
			return clone;
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			if (!owner.destroyed)
				owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield at once; Host resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { routine = routine, owner = this };
			Host.coroutines.Add(coroutine);
			Host.Resume(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines)
				if (c.owner == this)
					c.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitingOn;
		internal double resumeAt;
		internal int yieldFrame;
		internal bool done, resumed;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>Position is kept local to the parent and scaled by the parents' scale; rotation is kept as set.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		internal void SetParentQuietly(Transform value)
		{
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null)
					return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				Vector3 s = parentTransform.lossyScale;
				return parentTransform.position + new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 d = value - parentTransform.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		/// <summary>The direct child with this name, or null.</summary>
		public Transform Find(string name)
		{
			return children.Find(t => t.name == name);
		}
	}
}
