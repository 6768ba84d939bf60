// Stand-in for NGUI, the UI toolkit: widgets hold their values, UICenterOnClick centres its item
// and the tweens jump to their end at once, with no drawing or animation over time.
using UnityEngine;

/// <summary>What has an alpha: widgets and panels.</summary>
public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIWidget : UIRect
{
}

public class UIPanel : UIRect
{
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UICenterOnClick : MonoBehaviour
{
	/// <summary>Moves the item's parent, the wrap content, so that the item sits at the centre.</summary>
	public void OnClick()
	{
		Vector3 item = transform.localPosition;
		transform.parent.localPosition = new Vector3(-item.x, -item.y, -item.z);
	}
}

public class TweenAlpha : MonoBehaviour
{
	public float from, to;

	public void PlayForward() { GetComponent<UIRect>().alpha = to; }
	public void PlayReverse() { GetComponent<UIRect>().alpha = from; }
	public void ResetToBeginning() { PlayReverse(); }
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from, to;

	public void PlayForward() { transform.localScale = to; }
	public void ResetToBeginning() { transform.localScale = from; }
}
