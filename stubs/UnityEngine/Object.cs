// Stand-in for the Unity engine: objects, components and game objects of a scene.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool alive
		{
			get { return true; }
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so a component throws here, unlike Unity, which
			// clones the component's game object and returns the copied component.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame, with the object's children.
		public static void Destroy(Object obj)
		{
			Host.s_doomed.Add((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			GameObject g = (GameObject)obj;
			g.transform.m_parent?.m_children.Remove(g.transform);
			Host.Remove(g, true);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = (object)a != null && a.alive;
			bool bLive = (object)b != null && b.alive;
			return aLive || bLive ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.light; } }

		internal override bool alive
		{
			get { return gameObject.alive; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy(GameObject owner)
		{
			// MemberwiseClone copies every field, private and unserialized ones included, and
			// leaves references pointing at the original objects. Unity copies only serialized
			// fields and remaps references within the cloned hierarchy to the new copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		// Runs the routine up to its first yield; the host resumes it in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> m_components = new List<Component>();
		internal bool m_destroyed;

		// Host side: a new game object is live in the scene.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (Type type in components)
				AddComponent(type);
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		internal override bool alive
		{
			get { return !m_destroyed; }
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(g => g.name == name);
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_components)
				if (component is T found)
					return found;
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag };
			copy.m_components = m_components.ConvertAll(c => c.Copy(copy));
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.m_parent = parent;
			if (parent)
				parent.m_children.Add(copy.transform);
			foreach (Transform child in transform.m_children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}
}
