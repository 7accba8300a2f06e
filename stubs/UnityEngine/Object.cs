/*
 * Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
 * RectTransform, Behaviour, MonoBehaviour): a plain tree of objects that renders nothing. Engine
 * runs their lifecycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj) obj.Release();
		}

		internal virtual void Release()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool _active = true;

		public Transform transform { get; private set; }

		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy
		{
			get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			// Every object carries a RectTransform, so UI components and plain objects mix freely.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			if (typeof(Transform).IsAssignableFrom(typeof(T))) return transform as T;
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Engine.behaviours.Add(behaviour);
				if (activeInHierarchy) Engine.Awake(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T && component) return component as T;
			}
			return null;
		}

		/// <summary>Activating runs Awake on the components of this object and its children that
		/// have not had it yet.</summary>
		public void SetActive(bool value)
		{
			_active = value;
			if (activeInHierarchy) AwakeAll(transform);
		}

		private static void AwakeAll(Transform t)
		{
			foreach (Component component in t.gameObject.components.ToArray())
			{
				if (component is MonoBehaviour) Engine.Awake((MonoBehaviour)component);
			}
			for (int i = 0; i < t.childCount; i++)
			{
				if (t.GetChild(i).gameObject.activeSelf) AwakeAll(t.GetChild(i));
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject obj in Engine.objects)
			{
				if (obj && obj.activeInHierarchy && obj.name == name) return obj;
			}
			return null;
		}

		/// <summary>Calls the method of that name, private ones too, on every component that has
		/// one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = Engine.Method(component.GetType(), methodName);
				if (method != null && component)
				{
					Engine.Invoke(component, method, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}

		internal override void Release()
		{
			base.Release();
			foreach (Component component in components) component.destroyed = true;
			while (transform.childCount > 0) transform.GetChild(0).gameObject.Release();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal override void Release()
		{
			base.Release();
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			Vector3 scale = lossyScale;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays && parent != null)
			{
				Vector3 s = parent.lossyScale;
				localPosition = new Vector3((world.x - parent.position.x) / s.x, (world.y - parent.position.y) / s.y, (world.z - parent.position.z) / s.z);
				localScale = new Vector3(scale.x / s.x, scale.y / s.y, scale.z / s.z);
			}
		}

		public void SetAsLastSibling()
		{
			if (parent == null) return;
			parent.children.Remove(this);
			parent.children.Add(this);
		}

		internal override void Release()
		{
			gameObject.Release();
		}
	}

	/// <summary>The rect is centred on the object: offsetMin and offsetMax are its corners.</summary>
	public class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; } = new Vector2(-50, -50);
		public Vector2 offsetMax { get; set; } = new Vector2(50, 50);

		public Rect rect
		{
			get
			{
				float width = offsetMax.x - offsetMin.x;
				float height = offsetMax.y - offsetMin.y;
				return new Rect(-width / 2, -height / 2, width, height);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}
	}
}
