// Stand-in for NGUI (UITexture): keeps the texture it shows; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
