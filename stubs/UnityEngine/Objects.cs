// Stand-in for the Unity engine, which is a host and not rebuilt: scene objects, components,
// behaviours and coroutines, with only the members that the game's scripts call, and the few that
// the host (example/) needs to build a scene and run its frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;

		public static void Destroy (Object obj) {
			var gameObject = obj as GameObject;
			var components = gameObject != null ? gameObject.components.ToArray() : new[] { (Component)obj };
			if (gameObject != null)
				GameObject.scene.Remove(gameObject);
			else
				components[0].gameObject.components.Remove(components[0]);
			foreach (var component in components) {
				Coroutine.running.RemoveAll(routine => routine.owner == component);
				component.SendMessage("OnDestroy");
			}
		}

		public static void Destroy (Object obj, float t) {
			new Coroutine(null, DestroyLater(obj, t));
		}

		static IEnumerator DestroyLater (Object obj, float t) {
			yield return new WaitForSeconds(t);
			Destroy(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class Transform {
		public Vector3 localPosition;
	}

	public class GameObject : Object {

		// The loaded scene, in the order its objects were made.
		public static List<GameObject> scene = new List<GameObject>();

		public List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public bool activeSelf = true;
		public bool kept;

		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find (string name) {
			return scene.Find(gameObject => gameObject.activeSelf && gameObject.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = Attach<T>();
			component.SendMessage("Awake");
			return component;
		}

		// How the host builds a scene: the component is attached, and its Awake waits for the scene's start.
		public T Attach<T> () where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		// Calls the named message (Awake, Start, Update, OnDestroy, OnMouseOver) if the script has it.
		public object SendMessage (string methodName) {
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component {

		public bool enabled = true;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return new Coroutine(this, routine);
		}
	}

	public class Coroutine {

		public static List<Coroutine> running = new List<Coroutine>();
		// Seconds since the scene started, moved on by the host's frames.
		public static float time;

		public MonoBehaviour owner;
		IEnumerator routine;
		object waitFor;
		float resumeAt;

		public Coroutine (MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
			running.Add(this);
			Resume();
		}

		void Resume () {
			if (!routine.MoveNext()) {
				running.Remove(this);
				return;
			}
			waitFor = routine.Current;
			var seconds = waitFor as WaitForSeconds;
			resumeAt = time + (seconds != null ? seconds.seconds : 0);
		}

		// Resumes each coroutine whose WaitForSeconds has passed or whose AsyncOperation is done.
		public static void Step () {
			foreach (var coroutine in running.ToArray()) {
				var operation = coroutine.waitFor as AsyncOperation;
				if (running.Contains(coroutine) && (operation != null ? operation.isDone : time + 0.0001f >= coroutine.resumeAt))
					coroutine.Resume();
			}
		}
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public bool isDone;
	}
}
