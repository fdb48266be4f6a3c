// A stand-in for the Unity engine, not the engine: the scene objects the game's scripts use
// (Object, GameObject, Component, Transform, MonoBehaviour, Collider, Renderer, Material).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a game object with all its children at the given world position. References that
		/// point inside the original point at the copy's own part; lists and materials are copied.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = ((GameObject)original).Copy(copies);
			foreach (KeyValuePair<object, object> pair in copies)
				if (pair.Key is Component c && !(c is Transform))
					((Component)pair.Value).CopyFields(c, copies);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>Takes the game object and its children out of the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		/// <summary>A live, active object with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Copy(Dictionary<object, object> copies)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				var made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copies).transform.Attach(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Copies the public fields, as the engine copies a script's serialized fields.
		internal void CopyFields(Component original, Dictionary<object, object> copies)
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				field.SetValue(this, CopyValue(field.GetValue(original), copies));
		}

		static object CopyValue(object value, Dictionary<object, object> copies)
		{
			if (value != null && copies.TryGetValue(value, out object copy))
				return copy;
			if (value is Material material)
				return new Material { color = material.color };
			if (value is IList list && !(value is Array))
			{
				var items = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					items.Add(CopyValue(item, copies));
				return items;
			}
			return value;
		}
	}

	/// <summary>World position is the parent's position plus localPosition; no rotation or scale.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>An axis-aligned box around the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		internal HashSet<Collider> touching = new HashSet<Collider>();
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color;
	}
}
