// Stand-in for the NGUI interface kit: labels, sprites, buttons and textures keep what the game sets
// on them; a click on a UIButtonMessage's object sends its function to its target (its own object
// when none); tweens share one base whose tweenFactor runs from 0 to 1 over a second while enabled.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}

public class UITexture : MonoBehaviour
{
	public Color color = Color.white;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() => (target != null ? target : gameObject).SendMessage(functionName, gameObject);
}

public class UITweener : MonoBehaviour
{
	public float tweenFactor;

	void Update()
	{
		tweenFactor = Math.Min(1f, tweenFactor + Time.deltaTime);
		Sample(tweenFactor);
	}

	protected virtual void Sample(float factor)
	{
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void Sample(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

// Moves the object from where it was when enabled to the position of "to".
public class TweenTransform : UITweener
{
	public Transform to;
	Vector3 start;

	void OnEnable() => start = transform.position;

	protected override void Sample(float factor)
	{
		if (to != null)
			transform.position = Vector3.Lerp(start, to.position, factor);
	}
}

public class TweenColor : UITweener
{
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
}
