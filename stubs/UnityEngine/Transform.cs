// Stand-in for the Unity engine: Transform (hierarchy and local/world position, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// An out-of-range index throws the list's ArgumentOutOfRangeException here, while Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) => m_Children[index];

		public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		/// <summary>
		/// Scaling by lossyScale and then rotating drops the skew that Unity's full localToWorld
		/// matrix keeps when non-uniform scale sits above a rotated child.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

		public Vector3 InverseTransformPoint(Vector3 point) => Vector3.Scale(Reciprocal(lossyScale), Quaternion.Inverse(rotation) * (point - position));

		static Vector3 Reciprocal(Vector3 v) => new Vector3(v.x == 0 ? 0 : 1 / v.x, v.y == 0 ? 0 : 1 / v.y, v.z == 0 ? 0 : 1 / v.z);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			if (p == m_Parent)
				return;
			for (Transform t = p; t != null; t = t.m_Parent)
				if (t == this)
				{
					Debug.LogError("Cannot make '" + name + "' a child of itself or of one of its children.");
					return;
				}
			GameObject.ChangeHierarchy(gameObject, () =>
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				Detach();
				if (p != null)
					Attach(p);
				if (worldPositionStays)
				{
					position = pos;
					rotation = rot;
					m_LocalScale = p == null ? scale : Vector3.Scale(scale, Reciprocal(p.lossyScale));
				}
			});
		}

		// Raw hierarchy edits, without callbacks or position changes.
		internal void Attach(Transform p)
		{
			m_Parent = p;
			p.m_Children.Add(this);
		}

		internal void Detach()
		{
			if (m_Parent != null)
				m_Parent.m_Children.Remove(this);
			m_Parent = null;
		}
	}
}
