// Stand-in for the NGUI plug-in: base of drawn UI elements.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
