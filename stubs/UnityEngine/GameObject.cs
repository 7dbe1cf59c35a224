// Stand-in for the Unity engine (UnityEngine): GameObject and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Keep;
		internal bool m_Prefab;
		bool m_Active = true;
		readonly Transform m_Transform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = (Transform)AddComponent(typeof(Transform));
			m_Prefab = Runtime.m_MakingPrefab;
			if (!m_Prefab) Runtime.m_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			m_Active = value;
			if (value) Runtime.AwakeTree(this);
		}

		public void SetActiveRecursively(bool state)
		{
			m_Active = state;
			foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.SetActiveRecursively(state);
			if (state) Runtime.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (m_Transform != null) Runtime.TryAwake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				for (Type t = c.GetType(); t != null && !c.m_Destroyed; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public void SendMessage(string methodName) { Runtime.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Runtime.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Runtime.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Runtime.Send(this, methodName, value, true, options); }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Runtime.m_Objects)
				if (go.name == name && go.activeInHierarchy && !go.m_Destroyed) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that no object carries gives an empty array here, where Unity throws for a tag
		/// that is not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Runtime.m_Objects)
				if (go.tag == tag && go.activeInHierarchy && !go.m_Destroyed) found.Add(go);
			return found.ToArray();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;
		Vector3 m_Local;

		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
					if (value.gameObject.m_Prefab) Runtime.MakePrefab(gameObject);
				}
				position = world;
			}
		}

		/// <summary>
		/// Position is only the parent's position plus the local offset. Parent rotation and scale
		/// are ignored, unlike Unity, which applies them. The rotation field above is likewise a
		/// plain value that is not combined with the parent's.
		/// </summary>
		public Vector3 position
		{
			get { return m_Parent == null ? m_Local : m_Parent.position + m_Local; }
			set { m_Local = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Vector3 localPosition { get { return m_Local; } set { m_Local = value; } }

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) { return m_Children[index]; }
	}
}
