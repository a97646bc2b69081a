/*
 * Two native dialog modes; the default value, ordinal zero, is WEBVIEW_DIALOG_MODE.
 */
namespace NativeDialogModes
{
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG,
	}
}
