// A stand-in for the Unity engine: objects, game objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// As in the engine, a destroyed object and its components compare equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = Gone(a), bGone = Gone(b);
			if (aGone || bGone)
				return aGone && bGone;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool Gone(Object o)
		{
			if (o is Component)
				o = ((Component)o).gameObject;
			return ReferenceEquals(o, null) || (o is GameObject && ((GameObject)o).destroyed);
		}

		/// <summary>
		/// Copies the original's whole object with all its components and their field values, and
		/// returns the copy of what was passed. Fields that point at the original's own object or
		/// components point at the copy's.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			for (int i = 1; i < source.components.Count; i++)
				copy.Add(source.components[i].GetType());
			for (int i = 0; i < source.components.Count; i++)
				for (Type type = source.components[i].GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(source.components[i]);
						if (ReferenceEquals(value, source))
							value = copy;
						else if (value is Component && ReferenceEquals(((Component)value).gameObject, source))
							value = copy.components[source.components.IndexOf((Component)value)];
						field.SetValue(copy.components[i], value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject)
				return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).marked = true;
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		// Marked by Destroy; destroyed once it has left the scene.
		internal bool marked;
		internal bool destroyed;

		/// <summary>
		/// The new object joins the current scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			Add(typeof(Transform));
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Add(typeof(T));
		}

		internal Component Add(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component component in components)
				if (component.GetType().Name == type)
					return component;
			return null;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && !go.marked)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		/// <summary>
		/// Turns about the object's own axes, in Euler degrees.
		/// </summary>
		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
	}
}
