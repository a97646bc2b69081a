// Stand-in for the Unity engine: GameObject (components, activation, destruction, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Objects the frame loop sees (assets loaded by Resources are not in it).
		internal static readonly List<GameObject> s_Live = new List<GameObject>();
		// While above zero, AddComponent runs no Awake/OnEnable (Instantiate and Fill build first).
		internal static int s_Suspend;
		// While above zero, new objects are assets: never listed as live, never called back.
		internal static int s_AssetMode;

		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		bool m_Destroying;
		readonly Transform m_Transform;

		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_IsAsset = s_AssetMode > 0;
			if (!m_IsAsset)
				s_Live.Add(this);
			m_Transform = (Transform)CreateComponent(typeof(Transform));
		}

		public Transform transform => m_Transform;

		public GameObject gameObject => this;

		public bool activeSelf => m_ActiveSelf;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.parent)
					if (!t.gameObject.m_ActiveSelf)
						return false;
				return true;
			}
		}

		// Active for the engine: gets callbacks, Start/Update and coroutines.
		internal bool IsLive => !m_Destroyed && !m_IsAsset && activeInHierarchy;

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			ChangeHierarchy(this, () => m_ActiveSelf = value);
		}

		// Runs change, then activation or deactivation callbacks for each object under root whose state changed.
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			var list = new List<GameObject>();
			root.CollectHierarchy(list);
			var before = new bool[list.Count];
			for (int i = 0; i < list.Count; i++)
				before[i] = list[i].IsLive;
			change();
			for (int i = 0; i < list.Count; i++)
			{
				bool after = list[i].IsLive;
				if (after && !before[i])
					list[i].RunActivation();
				else if (!after && before[i])
					list[i].RunDeactivation();
			}
		}

		internal void CollectHierarchy(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_Transform.m_Children)
				child.gameObject.CollectHierarchy(list);
		}

		internal void RunActivation()
		{
			foreach (Component c in m_Components.ToArray())
				c.Activate();
		}

		internal void RunDeactivation()
		{
			foreach (Component c in m_Components.ToArray())
				c.Deactivate();
		}

		internal Component CreateComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
				return m_Transform;
			// Only the first type of each RequireComponent is added here, while Unity's
			// RequireComponent can name up to three types and adds every one that is missing.
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			Component c = CreateComponent(componentType);
			if (s_Suspend == 0 && IsLive)
				c.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T t)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in m_Components)
				if (c is T t)
					list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in m_Transform.m_Children)
			{
				found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			var objects = new List<GameObject>();
			CollectHierarchy(objects);
			foreach (GameObject go in objects)
				if (includeInactive || go.activeInHierarchy)
					list.AddRange(go.GetComponents<T>());
			return list.ToArray();
		}

		// Calls the method on every component that has one
		public void SendMessage(string methodName)
		{
			// No error is logged when no component has the method, unlike Unity, whose SendMessage
			// requires a receiver by default and logs an error when none is found.
			foreach (Component c in m_Components.ToArray())
				Engine.Call(c, methodName);
		}

		internal void DestroyHierarchy()
		{
			if (m_Destroying)
				return;
			var list = new List<GameObject>();
			CollectHierarchy(list);
			foreach (GameObject go in list)
				go.m_Destroying = true;
			foreach (GameObject go in list)
				foreach (Component c in go.m_Components.ToArray())
					c.Deactivate();
			foreach (GameObject go in list)
				foreach (Component c in go.m_Components.ToArray())
					c.CallDestroy();
			m_Transform.Detach();
			foreach (GameObject go in list)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Live.RemoveAll(go => go.m_Destroyed);
		}

		internal void DestroyComponent(Component c)
		{
			if (c is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			if (!m_Components.Contains(c))
				return;
			c.Deactivate();
			c.CallDestroy();
			m_Components.Remove(c);
			c.m_Destroyed = true;
		}
	}
}
