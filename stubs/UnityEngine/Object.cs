// A plain stand-in for the Unity engine: objects, components and their lifecycle messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Nothing is kept in this stub, unlike Unity, which carries the object into the next
		/// scene; Host.Clear destroys it with all the rest.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Works at once: a component gets OnDisable and OnDestroy, a GameObject takes its components and children along.</summary>
		public static void Destroy(Object obj)
		{
			if (!Alive(obj))
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (Component c in go.comps.ToArray())
					Destroy(c);
				go.transform.parent = null;
				Host.objects.Remove(go);
			}
			else if (comp != null)
			{
				comp.gameObject.comps.Remove(comp);
				Host.routines.RemoveAll(r => r.owner == comp);
				Behaviour b = comp as Behaviour;
				if (b != null && b.awake)
				{
					b.Refresh();
					Host.Call(b, "OnDestroy");
				}
			}
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		bool active = true;
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (!value)
				Host.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (Behaviour b in GetComponents<Behaviour>())
			{
				if (b.awake)
					b.Refresh();
				else
					b.Wake();
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T comp = new T();
			comp.gameObject = this;
			comp.name = name;
			// What Unity's serializer gives a new component.
			foreach (var f in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (f.GetValue(comp) != null)
					continue;
				if (t.IsArray)
					f.SetValue(comp, Array.CreateInstance(t.GetElementType(), 0));
				else if (t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t))
					f.SetValue(comp, Activator.CreateInstance(t));
			}
			comps.Add(comp);
			Behaviour b = comp as Behaviour;
			if (b != null && active)
				b.Wake();
			return comp;
		}

		public T GetComponent<T>()
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in comps)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Inactive objects are searched too in this stub, unlike Unity, whose parameterless
			// call skips components on inactive objects.
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in comps.ToArray())
				Host.Call(c, methodName);
		}

		public static GameObject Find(string name)
		{
			// Only the object's own active flag and exact name are checked here, unlike Unity,
			// which skips objects under an inactive parent and also resolves a path with slashes.
			return Host.objects.Find(o => o.active && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		internal bool awake, on, started;

		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; if (awake) Refresh(); }
		}

		internal void Wake()
		{
			awake = true;
			Host.Call(this, "Awake");
			Refresh();
		}

		/// <summary>Sends OnEnable or OnDisable when the component's on state changes.</summary>
		internal void Refresh()
		{
			// Only the component's own object is checked in this stub, unlike Unity, where an
			// inactive parent also turns off the components of its children.
			bool want = enabledSelf && gameObject.activeSelf && gameObject.comps.Contains(this);
			if (want == on)
				return;
			on = want;
			Host.Call(this, want ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the method to its first yield; an int argument serves a float parameter.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			var m = Host.Find(GetType(), methodName);
			object arg = Convert.ChangeType(value, m.GetParameters()[0].ParameterType);
			Host.Resume(new Host.Routine { owner = this, it = (System.Collections.IEnumerator)Host.Invoke(m, this, arg) });
		}
	}

	public class Transform : Component
	{
		Transform parentSelf;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentSelf; }
			set
			{
				if (parentSelf != null)
					parentSelf.children.Remove(this);
				parentSelf = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentSelf == null ? localPosition : parentSelf.rotation * Vector3.Scale(parentSelf.lossyScale, localPosition) + parentSelf.position; }
			set
			{
				if (parentSelf == null)
					localPosition = value;
				else
				{
					Vector3 s = parentSelf.lossyScale, v = Quaternion.Inverse(parentSelf.rotation) * (value - parentSelf.position);
					localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
				}
			}
		}

		public Quaternion rotation
		{
			get { return parentSelf == null ? localRotation : parentSelf.rotation * localRotation; }
			set { localRotation = parentSelf == null ? value : Quaternion.Inverse(parentSelf.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parentSelf == null ? localScale : Vector3.Scale(parentSelf.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
