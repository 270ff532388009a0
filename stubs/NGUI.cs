// Stand-in for the NGUI user-interface add-on (not NGUI itself): labels, buttons and tweens, with
// the members the game's scripts call, plus the hooks a scene wires (a button's click, a tween's end).
using System;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject iObject, bool iState)
	{
		iObject.SetActive(iState);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	public State m_enState;

	public void SetState(State iState, bool iImmediate)
	{
		m_enState = iState;
	}
}

/// <summary>
/// onClick is what the scene hooks to the button; the host calls it when the button is clicked.
/// </summary>
public class UIButton : UIButtonColor
{
	public string normalSprite;
	public Action onClick;
}

/// <summary>
/// PlayForward starts the tween and enables it, ResetToBeginning rewinds it; a playing tween runs
/// its duration over the frames (real time), then disables itself and calls onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1.0f;
	public Action onFinished;

	private float m_fElapsed;

	public void ResetToBeginning()
	{
		m_fElapsed = 0.0f;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	private void Update()
	{
		m_fElapsed += Time.FrameLength;
		if (m_fElapsed >= duration)
		{
			enabled = false;
			onFinished?.Invoke();
		}
	}
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
}
