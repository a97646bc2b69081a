// Stand-in for the NGUI plug-in: the root that scales the UI to the screen.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
