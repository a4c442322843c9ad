// Stand-in for NGUI's UISprite: a sprite widget.
public class UISprite : UIWidget
{
}
