// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) => m_Seconds = seconds;
	}

	/// <summary>
	/// WaitForEndOfFrame gets no handling of its own in this stub: like yield null it resumes in
	/// the next frame's coroutine pass, while Unity resumes it at the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		// Every coroutine that has not finished, in start order.
		internal static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal readonly MonoBehaviour m_Owner;
		internal bool m_Done;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		int m_YieldFrame;
		float m_ResumeTime = float.NegativeInfinity;
		Coroutine m_WaitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		bool IsReady
		{
			get
			{
				if (m_WaitFor != null)
					return m_WaitFor.m_Done;
				return Time.frameCount > m_YieldFrame && Time.time >= m_ResumeTime - 1e-6f;
			}
		}

		// Runs the routine until it yields something to wait for, or ends.
		internal void Step()
		{
			m_WaitFor = null;
			m_ResumeTime = float.NegativeInfinity;
			while (!m_Done && m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					break;
				}
				if (m_Done)
					return;
				if (!moved)
				{
					m_Stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					m_Stack.Push(nested);
					continue;
				}
				if (yielded is Coroutine other)
				{
					if (other.m_Done)
						continue;
					m_WaitFor = other;
					return;
				}
				m_YieldFrame = Time.frameCount;
				if (yielded is WaitForSeconds wait)
					m_ResumeTime = Time.time + wait.m_Seconds;
				return;
			}
			Stop();
		}

		internal void Stop()
		{
			if (m_Done)
				return;
			m_Done = true;
			m_Stack.Clear();
			s_Running.Remove(this);
			foreach (Coroutine waiter in s_Running.ToArray())
				if (waiter.m_WaitFor == this && !waiter.m_Done && waiter.m_Owner && waiter.m_Owner.gameObject.IsLive)
					waiter.Step();
		}

		// The frame's coroutine pass: resumes every coroutine whose wait is over.
		internal static void ResumeReady()
		{
			foreach (Coroutine co in s_Running.ToArray())
			{
				if (co.m_Done || !co.IsReady)
					continue;
				if (!co.m_Owner || !co.m_Owner.gameObject.IsLive)
				{
					co.Stop();
					continue;
				}
				co.Step();
			}
		}
	}
}
