// Stand-in for NGUI's UISprite: a widget that shows a sprite by name.
public class UISprite : UIWidget
{
}
