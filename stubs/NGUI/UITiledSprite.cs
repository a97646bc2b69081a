// Stand-in for the NGUI plug-in: the tiled sprite.
public class UITiledSprite : UISprite
{
}
