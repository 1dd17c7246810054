// Stand-in for NGUI (UILabel): keeps the text and its settings; draws nothing.
public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public string text = "";
	public int fontSize = 16;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public UIFont font;
}
