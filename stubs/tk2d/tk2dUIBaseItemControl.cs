// Stand-in for the tk2d UI plug-in: base of controls that drive a tap-able item.
using UnityEngine;

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}
