// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		bool m_DestroyCalled;

		public GameObject gameObject => m_GameObject;

		public Transform transform => m_GameObject.transform;

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public Animation animation => GetComponent<Animation>();

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();

		public Component GetComponent(Type type) => m_GameObject.GetComponent(type);


		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return m_GameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		// Awake (first time) then OnEnable, when the object is live.
		internal void Activate()
		{
			if (m_Destroyed || !m_GameObject.IsLive)
				return;
			if (!m_Awoken)
			{
				m_Awoken = true;
				Engine.Call(this, "Awake");
			}
			if (this is Behaviour b && b.m_Enabled && !b.m_EnableCalled && !m_Destroyed && m_GameObject.IsLive)
			{
				b.m_EnableCalled = true;
				Engine.Call(this, "OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (this is Behaviour b && b.m_EnableCalled)
			{
				b.m_EnableCalled = false;
				Engine.Call(this, "OnDisable");
			}
			if (this is MonoBehaviour mb)
				mb.StopAllCoroutines();
		}

		internal void CallDestroy()
		{
			if (m_DestroyCalled)
				return;
			m_DestroyCalled = true;
			if (m_Awoken)
				Engine.Call(this, "OnDestroy");
			if (this is MonoBehaviour mb)
				mb.StopAllCoroutines();
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] internal bool m_Enabled = true;
		// OnEnable has run and OnDisable has not yet.
		internal bool m_EnableCalled;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (!m_Awoken || m_Destroyed || !m_GameObject.IsLive)
					return;
				if (value && !m_EnableCalled)
				{
					m_EnableCalled = true;
					Engine.Call(this, "OnEnable");
				}
				else if (!value && m_EnableCalled)
				{
					m_EnableCalled = false;
					Engine.Call(this, "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (m_Destroyed || !m_GameObject.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Coroutine.s_Running.Add(co);
			co.Step();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Coroutine.s_Running.ToArray())
				if (co.m_Owner == this)
					co.Stop();
		}
	}
}
