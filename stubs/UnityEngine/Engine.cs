// A stand-in for the Unity engine: the scene, prefabs and the frame that calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own: what the start calls in the engine's place.
	/// </summary>
	public static class Engine
	{
		// The live objects of the current scene, in the order they were made.
		public static List<GameObject> objects = new List<GameObject>();
		public static int frameCount;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// An object that exists only to be copied: it is not updated, drawn, found by tag or
		/// touched.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			objects.Remove(go);
			return go;
		}

		/// <summary>
		/// A pending level load, Start, Update, trigger contacts, OnGUI, then destroyed objects
		/// leave.
		/// </summary>
		public static void Frame()
		{
			Application.LoadPending();
			Input.BeginFrame();
			Each("Start");
			Each("Update");
			Contacts();
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (GameObject go in objects)
				go.destroyed = go.marked;
			objects.RemoveAll(go => go.destroyed);
			Input.EndFrame();
			frameCount++;
		}

		// Start goes to each script not yet started, including those made by another's Start;
		// the other messages go to the started ones.
		static void Each(string message)
		{
			for (int i = 0; i < objects.Count; i++)
				foreach (MonoBehaviour script in Scripts(objects[i]))
					if (!objects[i].marked && script.started != (message == "Start"))
					{
						script.started = true;
						Send(script, message, null);
					}
		}

		static MonoBehaviour[] Scripts(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToArray();
		}

		/// <summary>
		/// When the colliders of two live objects start to overlap, every script of both gets
		/// OnTriggerEnter with the other's collider.
		/// </summary>
		static void Contacts()
		{
			List<Collider> colliders = objects.SelectMany(go => go.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject.marked || b.gameObject.marked || Vector3.Distance(a.transform.position, b.transform.position) >= a.reach + b.reach)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour script in Scripts(a.gameObject))
						Send(script, "OnTriggerEnter", b);
					foreach (MonoBehaviour script in Scripts(b.gameObject))
						Send(script, "OnTriggerEnter", a);
				}
			touching = now;
		}

		// Messages are found by name, private ones too; an exception is logged on one line and
		// the frame goes on.
		static void Send(MonoBehaviour script, string message, Collider other)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, other == null ? null : new object[] { other });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}
}
