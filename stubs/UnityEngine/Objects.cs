// Stand-in for the Unity engine, which can't be had here: objects, components and messages, with
// only the members that the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Clones a GameObject with its children and components. Public fields are copied, and those
		// that point into the cloned hierarchy point at the clones, as Unity's serialization does.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clones = new Dictionary<Object, Object>();
			GameObject copy = Clone((GameObject)original, null, clones);
			foreach (KeyValuePair<Object, Object> pair in clones)
				for (Type t = pair.Key.GetType(); pair.Key is Component && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (!f.IsDefined(typeof(NonSerializedAttribute)))
						{
							object value = f.GetValue(pair.Key);
							f.SetValue(pair.Value, value is Object o && clones.TryGetValue(o, out Object clone) ? clone : value);
						}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> clones)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			clones[original] = copy;
			clones[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.SetActive(original.activeSelf);
			foreach (Component c in original.components.Skip(1))
				clones[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in original.transform)
				Clone(child.gameObject, copy.transform, clones);
			return copy;
		}

		// As in Unity, the object goes at the end of the frame, so it still gets this frame's calls.
		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (!value)
				Host.StopInactiveCoroutines();
		}

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// Depth first, and only on active objects, as Unity does.
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component found = GetComponent(type);
			foreach (Transform child in transform)
				found = found ?? child.gameObject.GetComponentInChildren(type);
			return found;
		}

		// Calls the method on every script of the object, by reflection. An inactive object gets
		// nothing; a missing receiver is an error unless the call passes DontRequireReceiver.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = Host.Method(script, methodName);
				if (method == null)
					continue;
				received = true;
				Host.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public Component GetComponentInChildren(Type type)
		{
			return owner.GetComponentInChildren(type);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}
	}

	// Positions are kept relative to the parent; rotation is kept but moves nothing.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// As in Unity, a new parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
