// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UIFilledSprite, UITexture) and the atlas and font
// they draw with: each keeps what it would show (text, sprite name, color, alpha, size, fill amount, texture);
// nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
} // UIWidget

public class UILabel : UIWidget
{
	public string text = "";
} // UILabel

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
	private Vector2 m_initial_size;

	// The size the sprite had when it was loaded, from which a bar is sized by its fill amount.
	public Vector2 initialSize { get { return m_initial_size; } }

	private void Awake()
	{
		m_initial_size = new Vector2(width, height);
	}
} // UISprite

public class UIFilledSprite : UISprite
{
} // UIFilledSprite

public class UITexture : UIWidget
{
	public Texture mainTexture;

	// The widget takes the texture's own size.
	public void MakePixelPerfect()
	{
		if (mainTexture == null) { return; }
		width = mainTexture.width;
		height = mainTexture.height;
	}
} // UITexture

public class UIAtlas : MonoBehaviour
{
} // UIAtlas

public class UIFont : MonoBehaviour
{
} // UIFont
