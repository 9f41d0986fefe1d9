// Stand-in for NGUI's widgets: each keeps what it would show; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
} // UIWidget

public class UILabel : UIWidget
{
	public string text = "";
} // UILabel

public class UISprite : UIWidget
{
	public string spriteName = "";
} // UISprite
