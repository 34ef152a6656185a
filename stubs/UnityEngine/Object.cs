// Stand-in for the Unity engine (UnityEngine), the host program the game's scripts run in. It is no engine:
// no renderer and no physics. It keeps objects and their components, sends them Unity's lifecycle messages
// (Awake, OnEnable, Start, Update, OnTriggerEnter) and runs frames, timers and scenes through Engine, which
// the host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False for null and for an object destroyed with its scene, as in Unity.</summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			Engine.kept.Add (go);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awakeCalled, startCalled, enabledNow;

		public void Invoke (string methodName, float time)
		{
			Engine.timers.Add (new Engine.Timer { owner = this, left = time, method = methodName });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		/// <summary>Runs the routine to its first yield now; WaitForSeconds counts scaled time, anything else waits a frame.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Timer t = new Engine.Timer { owner = this, routine = routine };
			if (Engine.Step (t))
				Engine.timers.Add (t);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object is a root of the scene being built; given typeof(RectTransform) it is a UI object.</summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf (components, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			this.components.Add (transform);
			Engine.roots.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy && !was)
				Engine.Wake (this);
			if (was && !activeInHierarchy)
				Engine.Sleep (this);
		}

		/// <summary>On an object active in the hierarchy the new script wakes at once, unless its scene is still being built.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && activeInHierarchy && c is MonoBehaviour)
				Engine.Wake ((MonoBehaviour)(object)c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}
	}

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get { return parentT; }
			set {
				if (parentT != null)
					parentT.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				parentT = value;
				if (value != null)
					value.children.Add (this);
				else
					Engine.roots.Add (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string n)
		{
			return children.Find (c => c.name == n);
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Collider : Component
	{
	}
}
