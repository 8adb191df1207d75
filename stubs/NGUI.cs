// Stand-in for the NGUI 2.x widgets the game uses (UIWidget, UILabel, UISprite, UISlicedSprite,
// UISlider, UICheckbox, UIPanel, UITweener, TweenPosition, UIPopupList): each holds its values and,
// where a player's change reaches the game through a message, sends it to its receiver as the widget
// does. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public partial class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
public partial class UILabel : UIWidget
{
	public string text = "";
}
public partial class UISprite : UIWidget
{
	public string spriteName = "";
}
public partial class UISlicedSprite : UISprite { }
public partial class UIPanel : MonoBehaviour { }

/// <summary>Sends functionName(value) to eventReceiver (its own object when none is set) when the value changes.</summary>
public partial class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float val = 1;
	public float sliderValue
	{
		get { return val; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == val) return;
			val = v;
			(eventReceiver ? eventReceiver : gameObject).SendMessage(functionName, val, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>Sends functionName(isChecked) to eventReceiver (its own object when none is set) when it changes.</summary>
public partial class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool state = true;
	public bool isChecked
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			(eventReceiver ? eventReceiver : gameObject).SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>Sends functionName(selection) to eventReceiver when an item is chosen.</summary>
public partial class UIPopupList : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public List<string> items = new List<string>();
	public float textScale = 1;
	string sel;
	public string selection
	{
		get { return sel; }
		set
		{
			if (sel == value) return;
			sel = value;
			if (eventReceiver) eventReceiver.SendMessage(functionName, sel, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>Runs from 0 to 1 over duration seconds (forward) or back, and stops at the end.</summary>
public partial class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float delay;
	protected float factor;
	float direction = 1;
	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}
	public void Reset() { factor = direction > 0 ? 0 : 1; Sample(factor); }
	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * (duration > 0 ? Time.deltaTime / duration : 1));
		Sample(factor);
		if ((direction > 0 && factor >= 1) || (direction < 0 && factor <= 0)) enabled = false;
	}
	protected virtual void Sample(float t) { }
}
public partial class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void Sample(float t) { transform.localPosition = from * (1 - t) + to * t; }
}
