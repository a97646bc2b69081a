// Stand-in for the Unity engine: Object (null semantics, Destroy, Instantiate with field copying, FindObjectOfType) and SerializeField.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

		/// <summary>
		/// Destruction is immediate in this stub: OnDisable and OnDestroy run and the object tests
		/// as null before Destroy returns, while Unity defers destruction until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
				go.DestroyHierarchy();
			else if (obj is Component c)
				c.gameObject.DestroyComponent(c);
			else
				obj.m_Destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.s_Live.ToArray())
			{
				if (!go.IsLive)
					continue;
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled))
						return c;
			}
			return null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);

		public static Object Instantiate(Object original) => Clone(original, false, Vector3.zero, Quaternion.identity);

		// Clones the whole hierarchy of a GameObject or Component, then runs Awake/OnEnable if the clone is active.
		static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = original.CloneObject();
				copy.m_Destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			GameObject clone;
			GameObject.s_Suspend++;
			try
			{
				clone = CloneTree(source, map, pairs);
				for (int i = 0; i < pairs.Count; i += 2)
					CopyFields(pairs[i], pairs[i + 1], map, 0);
				clone.name = source.name + "(Clone)";
				clone.transform.localPosition = placed ? position : source.transform.position;
				clone.transform.localRotation = placed ? rotation : source.transform.rotation;
			}
			finally
			{
				GameObject.s_Suspend--;
			}
			var all = new List<GameObject>();
			clone.CollectHierarchy(all);
			foreach (GameObject g in all)
				if (g.IsLive)
					g.RunActivation();
			return map[original];
		}

		internal virtual Object CloneObject() => (Object)MemberwiseClone();

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> pairs)
		{
			var go = new GameObject(src.name);
			go.layer = src.layer;
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			pairs.Add(src.transform);
			pairs.Add(go.transform);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform)
					continue;
				Component nc = go.CreateComponent(c.GetType());
				map[c] = nc;
				pairs.Add(c);
				pairs.Add(nc);
			}
			foreach (Transform child in src.transform)
				CloneTree(child.gameObject, map, pairs).transform.Attach(go.transform);
			return go;
		}

		// Copies the fields Unity would serialize from src to dst.
		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerializedField(f))
						continue;
					if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out object value))
						f.SetValue(dst, value);
				}
			}
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral)
				return false;
			return (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		static bool IsListType(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		static bool IsSerializableType(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			// Arrays and lists whose elements are themselves arrays or lists pass here and are
			// copied by Instantiate, though Unity's serializer skips such nested collections.
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (IsListType(t))
				return IsSerializableType(t.GetGenericArguments()[0]);
			return IsSerializableClass(t);
		}

		static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			if (!IsSerializableType(type))
				return false;
			// A null serializable class field stays null in the clone, while Unity's serializer
			// gives it a new default instance.
			if (value == null || type.IsValueType || type == typeof(string))
				return true;
			if (value is Object o)
			{
				if (map.TryGetValue(o, out Object mapped))
					result = mapped;
				return true;
			}
			if (type.IsArray)
			{
				var src = (Array)value;
				Type elem = type.GetElementType();
				Array arr = Array.CreateInstance(elem, src.Length);
				for (int i = 0; i < src.Length; i++)
					if (TryCopy(src.GetValue(i), elem, map, depth, out object e))
						arr.SetValue(e, i);
				result = arr;
				return true;
			}
			if (IsListType(type))
			{
				Type elem = type.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(TryCopy(item, elem, map, depth, out object e) ? e : null);
				result = list;
				return true;
			}
			if (depth >= 10 || !IsSerializableClass(value.GetType()))
			{
				result = null;
				return true;
			}
			// The copy keeps the runtime type of the value, while Unity's serializer, without
			// SerializeReference, rebuilds it as the declared field type.
			result = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, result, map, depth + 1);
			return true;
		}
	}
}
