// Stand-in for the Unity engine: Application, and the engine's loop that the host drives
// (scenes registered by name, frames run one at a time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		//the scene is built at the end of the frame
		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}
	}

	public static class Engine
	{
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static List<Object> doomed = new List<Object>();
		internal static string next;

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		//the first scene, on an empty world
		public static void Start(string name)
		{
			GameObject.scene.ForEach(g => g.kept = false);
			doomed.Clear();
			Input.Clear();
			Load(name);
		}

		//new behaviours' Start, then Updates, then the destroys and the scene load asked for
		public static void Frame()
		{
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Live())
			{
				if (b.started) Call(b, "Update");
			}
			doomed.ForEach(Remove);
			doomed.Clear();
			Input.Clear();
			if (next != null) Load(next);
		}

		internal static void Destroy(Object obj)
		{
			doomed.Add(obj);
		}

		private static void Load(string name)
		{
			next = null;
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				if (go.transform.parent == null && !go.kept) Remove(go);
			}
			Application.loadedLevelName = name;
			scenes[name]();
		}

		private static void Remove(Object obj)
		{
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
			go.transform.parent = null;
			GameObject.scene.Remove(go);
		}

		private static IEnumerable<MonoBehaviour> Live()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		private static void Call(MonoBehaviour b, string method)
		{
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);
		}
	}
}
