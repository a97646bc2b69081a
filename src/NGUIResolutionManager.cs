using UnityEngine;

[RequireComponent (typeof (UIRoot))]
public class NGUIResolutionManager : MonoBehaviour
{
	void Awake()
	{
		UIRoot uiRoot = GetComponent<UIRoot>();
		uiRoot.gameObject.SetActive(true);
		// NGUI no longer scales the UI incredibly small on tablets
		uiRoot.manualHeight = 1133;
	}
		
}
