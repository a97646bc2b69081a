// Stand-in for the NGUI plug-in: the text label.
public class UILabel : UIWidget
{
	public string text = "";
}
