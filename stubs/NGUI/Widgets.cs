// Stand-in for the NGUI widget kit (not NGUI's code): the widgets' members that the game's scripts
// use; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void MarkAsChanged()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIImageButton : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISlider : MonoBehaviour
{
	private float _sliderValue = 1;

	/// <summary>
	/// Kept within 0..1.
	/// </summary>
	public float sliderValue
	{
		get { return _sliderValue; }
		set { _sliderValue = value < 0 ? 0 : (value > 1 ? 1 : value); }
	}

	/// <summary>
	/// Sizes the "Foreground" child to the value: its x scale is the value.
	/// </summary>
	public void ForceUpdate()
	{
		Transform foreground = transform.FindChild("Foreground");
		foreground.localScale = new Vector3(sliderValue, foreground.localScale.y, foreground.localScale.z);
	}
}
