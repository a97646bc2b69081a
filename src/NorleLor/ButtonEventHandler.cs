using System;
using UnityEngine;

namespace NorleLor
{
	/// <summary>
	/// An NGUI button: raises onTouchUpInside when the engine sends it OnClick.
	/// </summary>
	public class ButtonEventHandler : MonoBehaviour
	{
		public event EventHandler onTouchUpInside;

		void OnClick()
		{
			if (onTouchUpInside != null)
			{
				onTouchUpInside(this, EventArgs.Empty);
			}
		}
	}
}
