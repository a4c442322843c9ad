// Stand-in for NGUI's UILabel: a widget that keeps its text.
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
