// Stand-in for NGUI (UISprite): keeps the sprite's name; no atlas, draws nothing.
public class UISprite : UIWidget
{
	public string spriteName = "";
}
