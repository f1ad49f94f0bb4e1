// Stand-in for the engine's frame loop (UnityEngine.SceneManagement): the one host entry that runs
// frames at a fixed step and clears the scene between runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement {

	// runs frames and clears the scene
	public static class SceneManager {

		// an Invoke by name or a coroutine's steps, waiting for its frame and time
		internal class waiting {

			// the behaviour it belongs to
			internal MonoBehaviour owner;

			// the method an Invoke calls
			internal string invoke_name;

			// the coroutine's steps
			internal IEnumerator steps;

			// the frame it was queued in; it runs in a later one
			internal int frame;

			// the time it runs at
			internal float time;
		}

		// every game object, prefabs too, in the order they were made
		internal static List<GameObject> objects = new List<GameObject>();

		// pending invokes and coroutines
		internal static List<waiting> waits = new List<waiting>();

		// objects to remove at the end of the frame
		internal static List<GameObject> doomed = new List<GameObject>();

		// frames run since the scene was cleared
		internal static int frame;

		// runs that many frames: Start, Update, agents and bodies, invokes, coroutines, destroys
		public static void Step(int frames) {
			for (int n = 0; n < frames; n++) {
				frame++;
				Time.time = (float)(frame * 0.02);
				// Start once before a behaviour's first Update
				foreach (MonoBehaviour behaviour in behaviours()) {
					if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
						behaviour.started = true;
						behaviour.call("Start", null, out _);
					}
				}
				// Update on each started behaviour still active
				foreach (MonoBehaviour behaviour in behaviours()) {
					if (behaviour.started && behaviour.gameObject.activeInHierarchy) behaviour.call("Update", null, out _);
				}
				// agents and bodies move
				foreach (GameObject target in objects.ToArray()) {
					if (target.activeInHierarchy) target.components.ForEach(component => component.engine_step());
				}
				// invokes and coroutines whose time has come, but not those of destroyed objects
				foreach (waiting wait in waits.ToArray()) {
					if (wait.frame >= frame || wait.time > Time.time) continue;
					waits.Remove(wait);
					if (wait.owner.gameObject.is_destroyed) continue;
					if (wait.steps == null) wait.owner.call(wait.invoke_name, null, out _);
					else resume(wait);
				}
				// the frame's destroys
				while (doomed.Count > 0) {
					GameObject target = doomed[0];
					doomed.RemoveAt(0);
					remove(target);
				}
			}
		}

		// the behaviours of active objects
		static List<MonoBehaviour> behaviours() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject target in objects.ToArray()) {
				if (target.activeInHierarchy) found.AddRange(target.components.OfType<MonoBehaviour>());
			}
			return found;
		}

		// runs a coroutine to its next yield and queues the rest
		internal static void resume(waiting wait) {
			if (wait.steps == null || !wait.steps.MoveNext()) return;
			wait.frame = frame;
			wait.time = wait.steps.Current is WaitForSeconds seconds ? Time.time + seconds.seconds : Time.time;
			waits.Add(wait);
		}

		// OnDestroy, the children, then the object leaves the scene
		static void remove(GameObject target) {
			if (target.is_destroyed) return;
			foreach (Component component in target.components.ToArray()) {
				if (component is MonoBehaviour behaviour && behaviour.awoken) behaviour.call("OnDestroy", null, out _);
			}
			foreach (Transform child in target.transform.children.ToArray()) {
				remove(child.gameObject);
			}
			target.is_destroyed = true;
			objects.Remove(target);
		}

		// empties the scene, PlayerPrefs and time
		public static void Clear() {
			objects.Clear();
			waits.Clear();
			doomed.Clear();
			frame = 0;
			Time.time = 0;
			PlayerPrefs.DeleteAll();
			Application.platform = RuntimePlatform.Android;
			Application.last_url = null;
			Application.quit_called = false;
		}
	}
}
