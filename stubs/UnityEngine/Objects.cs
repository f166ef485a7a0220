// Stand-in for the Unity engine: objects, components and scripts, kept in the active scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A component passed alone stays on its object here, since only a GameObject is removed, and
	/// it leaves the scene at once, unlike Unity, which also destroys a component and does so at
	/// the end of the frame.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Host.Remove(go);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.Doom(obj, Time.time + t);
		}

		//a clone of the original's object: the same component types, their serialized (public) fields copied
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.transform.position = position;
			foreach (var part in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(part.GetType());
				// Only public fields are copied here, unlike Unity, which also copies private
				// fields marked SerializeField.
				foreach (var field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (!field.IsDefined(typeof(NonSerializedAttribute), false)) field.SetValue(copy, field.GetValue(part));
				if (copy is Renderer r) r.material = new Material();
				clone.Add(copy);
			}
			foreach (var c in clone.components.ToArray()) Host.Send(c, "Awake");
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Host.objects.Add(this);
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Unity also sends OnEnable or OnDisable on the change; this stub only sets the flag.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() => Add(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var c in components.ToArray()) received |= Host.Send(c, methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component[] GetComponents(Type type) => gameObject.components.Where(type.IsInstanceOfType).ToArray();
		public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
		//no hierarchy here: the children are the object itself
		public T GetComponentInChildren<T>() => GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Repeat(this, methodName, Time.time + time, repeatRate);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles { get; set; }
	}
}
