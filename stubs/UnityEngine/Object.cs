// Stand-in for the Unity engine: Object, GameObject and the components that every object has.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		//a copy of a GameObject with (shallow) copies of its components, in the scene
		public static Object Instantiate(Object original)
		{
			GameObject go = (GameObject)original;
			GameObject copy = new GameObject(go.name + "(Clone)") { tag = go.tag };
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localScale = go.transform.localScale;
			foreach (Component c in go.components)
			{
				if (!(c is Transform)) copy.Add(c.Copy());
			}
			return copy;
		}

		//takes effect at the end of the frame
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		//active objects of the scene, and their components, of that type
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		//an active object of that name, the oldest first
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	//the engine calls its own Start once before its first Update, and Update once a frame
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	//positions without rotation or scale
	public class Transform : Component, IEnumerable
	{
		private Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				parentT?.children.Remove(this);
				parentT = value;
				parentT?.children.Add(this);
				position = p;
			}
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
