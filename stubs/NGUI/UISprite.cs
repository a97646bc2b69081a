// Stand-in for the NGUI plug-in: the sprite.
public class UISprite : UIWidget
{
}
