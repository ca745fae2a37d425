// Stand-in for Unity's engine: the scene, the frame loop and coroutines, run by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Component> components = new List<Component>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static float time;
		internal static string nextLevel;
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static void Clear() {
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			touching.Clear();
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			var scripts = components.OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			Send(scripts, "Update");
			var boxes = components.OfType<BoxCollider>().ToList();
			foreach (var trigger in boxes.Where(b => b.isTrigger)) {
				foreach (var other in boxes.Where(b => b != trigger)) {
					if (!trigger.Overlaps(other)) {
						touching.Remove((trigger, other));
					} else if (touching.Add((trigger, other))) {
						Send(trigger.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter", other);
					}
				}
			}
			foreach (var coroutine in coroutines.ToList()) {
				if (coroutines.Contains(coroutine) && coroutine.resumeAt <= time) {
					coroutine.Step();
				}
			}
			Send(scripts, "LateUpdate");
			GUI.labels.Clear();
			Send(scripts, "OnGUI");
			Input.touchCount = 0;
			Input.down.Clear();
			GUI.click = null;
			if (nextLevel != null) {
				levels[nextLevel]();
				nextLevel = null;
			}
		}

		static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args) {
			foreach (var script in scripts) {
				Send(script, message, args);
			}
		}

		static void Send(MonoBehaviour script, string message, params object[] args) {
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	class Coroutine {
		public MonoBehaviour owner;
		public string name;
		public IEnumerator steps;
		public float resumeAt;

		public void Step() {
			try {
				if (steps.MoveNext()) {
					var wait = steps.Current as WaitForSeconds;
					resumeAt = Engine.time + (wait != null ? wait.seconds : 0f);
					return;
				}
			} catch (Exception e) {
				Debug.Log(e);
			}
			Engine.coroutines.Remove(this);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray in the editor's Scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) {
		}
	}

	public static class Application {
		public static string openedURL;
		public static bool quit;

		public static void LoadLevel(string name) {
			Engine.nextLevel = name;
		}

		/// <summary>
		/// Only records the address for the host to print; Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) {
			openedURL = url;
		}

		/// <summary>
		/// Only sets a flag that ends the host's loop; Unity closes the built player.
		/// </summary>
		public static void Quit() {
			quit = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}

	public class HideInInspector : Attribute {
	}
}
