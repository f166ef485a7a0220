// Stand-in for the Unity engine: the play loop that Unity runs, and the few calls by which a host
// (the example, the tests) does what Unity's player does: load scenes, run frames, click, press keys, touch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, (string name, Action build)> scenes = new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
		static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
		static readonly List<(MonoBehaviour script, string method, float time, float repeat)> repeats = new List<(MonoBehaviour, string, float, float)>();
		internal static string sceneName = "";
		internal static string nextScene;

		//true once the game has called Application.Quit
		public static bool quit { get; internal set; }

		//the live objects of the active scene, in the order made, as the coming frame's input finds them:
		//once the scripts that start in that frame have started
		public static IReadOnlyList<GameObject> Objects
		{
			get
			{
				StartScripts();
				return objects;
			}
		}

		public static void RegisterScene(string name, Action build) => scenes[name] = (name, build);

		public static void LoadScene(string name)
		{
			nextScene = null;
			if (!scenes.TryGetValue(name, out var scene))
			{
				Debug.Log("Error: Scene '" + name + "' couldn't be loaded: there is no such scene");
				return;
			}
			objects.Clear();
			contacts.Clear();
			doomed.Clear();
			repeats.Clear();
			sceneName = scene.name;
			scene.build();
			foreach (var c in objects.ToArray().SelectMany(o => o.components.ToArray())) if (Live(c)) Send(c, "Awake");
		}

		public static void Frame()
		{
			Time.time += Time.fixedDeltaTime;
			Input.keyUp = Input.keyReleased;
			Input.keyReleased = null;
			foreach (var d in doomed.ToArray()) if (Time.time >= d.time) { doomed.Remove(d); Object.Destroy(d.obj); }
			var scripts = StartScripts();
			foreach (var (a, b) in contacts.ToArray()) Contact(a, b, "Stay");
			foreach (var c in scripts) if (Ready(c)) Send(c, "Update");
			for (int i = 0; i < repeats.Count; i++)
			{
				var r = repeats[i];
				if (Time.time < r.time || !Live(r.script)) continue;
				repeats[i] = (r.script, r.method, r.time + r.repeat, r.repeat);
				Send(r.script, r.method);
			}
			foreach (var c in scripts) if (Ready(c)) Send(c, "LateUpdate");
			Input.keyUp = null;
			if (nextScene != null) LoadScene(nextScene);
		}

		//Start runs first in a frame: before its Update, its clicks and its contacts
		static Component[] StartScripts()
		{
			var scripts = objects.SelectMany(o => o.components).ToArray();
			foreach (var c in scripts) if (!c.started && Live(c)) { c.started = true; Send(c, "Start"); }
			return scripts;
		}

		//the mouse is released over obj at the world point x, y, in the coming frame
		public static void Click(GameObject obj, float x, float y)
		{
			StartScripts();
			Input.mousePosition = new Vector3(x, y, 0);
			foreach (var c in obj.components.ToArray()) if (Ready(c)) Send(c, "OnMouseDown");
		}

		//the key is released: Input.GetKeyUp sees it in the next frame
		public static void ReleaseKey(KeyCode key) => Input.keyReleased = key;

		public static void Touch(GameObject a, GameObject b)
		{
			StartScripts();
			contacts.Add((a, b));
			Contact(a, b, "Enter");
		}

		public static void Leave(GameObject a, GameObject b)
		{
			if (contacts.RemoveAll(t => (t.a == a && t.b == b) || (t.a == b && t.b == a)) > 0) Contact(a, b, "Exit");
		}

		//the trigger family when either collider is a trigger, else the collision family, to both sides
		static void Contact(GameObject a, GameObject b, string phase)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
			foreach (var (self, other, collider) in new[] { (a, b, cb), (b, a, ca) })
			{
				if (!objects.Contains(self) || !objects.Contains(other)) { contacts.Remove((a, b)); return; }
				object arg = trigger ? collider : new Collision2D(other);
				foreach (var c in self.components.ToArray())
					if (Ready(c)) Send(c, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
			}
		}

		//clicks and contacts, like frames, reach only the scripts that have started
		static bool Ready(Component c) => c.started && Live(c);
		static bool Live(Component c) => c.gameObject.activeSelf && objects.Contains(c.gameObject);

		internal static void Remove(GameObject obj) => objects.Remove(obj);
		internal static void Doom(Object obj, float time) => doomed.Add((obj, time));
		internal static void Repeat(MonoBehaviour script, string method, float time, float repeat) => repeats.Add((script, method, time, repeat));

		//a message found by name, public or not, as Unity finds it
		internal static bool Send(Component c, string message, object arg = null)
		{
			var method = c.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return false;
			var args = method.GetParameters().Length == 0 ? null : new[] { arg };
			method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}
}
