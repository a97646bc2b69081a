// Stand-in for the Unity engine: Engine, the host's handle to run frames, fill blank references and reset state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		// Runs on Clear, after the engine state is reset; other stand-ins hook their static resets here.
		public static event Action OnClear;

		/// <summary>
		/// Each frame here runs only Start, Update and the coroutine pass, in that order; unlike
		/// Unity's player loop, no FixedUpdate or LateUpdate is ever called.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.m_Started || !mb.m_Awoken || !mb.isActiveAndEnabled || !mb.m_GameObject.IsLive)
					continue;
				mb.m_Started = true;
				Call(mb, "Start");
			}
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.m_Started && !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.IsLive)
					Call(mb, "Update");
			Coroutine.ResumeReady();
			Input.EndFrame();
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.s_Live)
				if (go.IsLive)
					foreach (Component c in go.m_Components)
						if (c is MonoBehaviour mb)
							list.Add(mb);
			return list;
		}

		public static void Clear()
		{
			foreach (GameObject go in GameObject.s_Live.ToArray())
				if (go && go.transform.parent == null)
					Object.Destroy(go);
			GameObject.s_Live.Clear();
			GameObject.s_Suspend = 0;
			GameObject.s_AssetMode = 0;
			Coroutine.s_Running.Clear();
			Time.deltaTime = 0;
			Time.time = 0;
			Time.frameCount = 0;
			Input.EndFrame();
			OnClear?.Invoke();
		}

		public static Type FindType(string name)
		{
			if (s_Types.TryGetValue(name, out Type found))
				return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name, false);
				if (t != null)
					return s_Types[name] = t;
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
					if (t != null && t.Name == name)
						return s_Types[name] = t;
			}
			return null;
		}

		// Calls a parameterless engine message (any access level, base types included), logging what it throws.
		internal static void Call(object target, string method)
		{
			Type type = target.GetType();
			if (!s_Methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				s_Methods[(type, method)] = m;
			}
			if (m != null)
				Invoke(target, m, null);
		}

		internal static void Invoke(object target, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}

		// Gives c's null public references blank objects: children of c's object, new materials and clips.
		public static void Fill(Component c)
		{
			if (!c)
				return;
			var created = new List<GameObject>();
			GameObject.s_Suspend++;
			try
			{
				Fill(c, 0, created);
			}
			finally
			{
				GameObject.s_Suspend--;
			}
			foreach (GameObject go in created)
				if (go.IsLive)
					go.RunActivation();
		}

		static void Fill(Component c, int depth, List<GameObject> created)
		{
			var added = new List<Component>();
			// Engine types (MonoBehaviour and below, AudioSource, ...) keep their own fields as they are.
			for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
				FillFields(c, t, "", c.gameObject, added, created, 0);
			if (depth < 6)
				foreach (Component a in added)
					Fill(a, depth + 1, created);
		}

		static void FillFields(object holder, Type type, string prefix, GameObject owner, List<Component> added, List<GameObject> created, int nesting)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly)
					continue;
				Type ft = f.FieldType;
				string name = prefix + f.Name;
				object value = f.GetValue(holder);
				if (IsFillable(ft))
				{
					if (value == null)
						f.SetValue(holder, Blank(ft, name, owner, added, created));
				}
				else if (ft.IsArray && ft.GetArrayRank() == 1 && (IsFillable(ft.GetElementType()) || Object.IsSerializableClass(ft.GetElementType())))
				{
					Type elem = ft.GetElementType();
					var arr = (Array)value;
					if (arr == null)
					{
						f.SetValue(holder, Array.CreateInstance(elem, 0));
						continue;
					}
					for (int i = 0; i < arr.Length; i++)
					{
						string elemName = name + "[" + i + "]";
						object item = arr.GetValue(i);
						if (IsFillable(elem))
						{
							if (item == null)
								arr.SetValue(Blank(elem, elemName, owner, added, created), i);
							continue;
						}
						if (item == null)
						{
							item = Activator.CreateInstance(elem, true);
							arr.SetValue(item, i);
						}
						FillSerializable(item, elemName + ".", owner, added, created, nesting);
					}
				}
				else if (Object.IsSerializableClass(ft))
				{
					// As the engine's serializer does, a serializable class field is never null
					if (value == null)
					{
						value = Activator.CreateInstance(ft, true);
						f.SetValue(holder, value);
					}
					FillSerializable(value, name + ".", owner, added, created, nesting);
				}
			}
		}

		static void FillSerializable(object value, string prefix, GameObject owner, List<Component> added, List<GameObject> created, int nesting)
		{
			if (nesting >= 6)
				return;
			for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
				FillFields(value, t, prefix, owner, added, created, nesting + 1);
		}

		static bool IsFillable(Type t)
		{
			return t == typeof(GameObject) || t == typeof(Material) || t == typeof(AudioClip)
				|| (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		}

		static object Blank(Type type, string name, GameObject owner, List<Component> added, List<GameObject> created)
		{
			if (type == typeof(Material))
				return new Material { name = name };
			if (type == typeof(AudioClip))
				return new AudioClip { name = name };
			var child = new GameObject(name);
			child.transform.SetParent(owner.transform, false);
			created.Add(child);
			if (type == typeof(GameObject))
				return child;
			if (type == typeof(Transform))
				return child.transform;
			Component c = child.AddComponent(type);
			added.Add(c);
			return c;
		}
	}
}
