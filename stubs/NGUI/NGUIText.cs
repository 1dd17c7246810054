// Stand-in for NGUI (NGUIText): only the text alignment values labels keep.
public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}
}
