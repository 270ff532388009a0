// Stand-in for the swipe input component (not the original), written from MainPlayerControls'
// calls: it reads the pointer from Input each frame and hands each finished gesture to the method
// set by SetMethodToCall.
using System;
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public delegate void Callback(SWIPE_DIRECTION iDirection);

	public enum SWIPE_DIRECTION
	{
		SD_TOUCH,
		SD_UP,
		SD_DOWN,
		SD_LEFT,
		SD_RIGHT,
		SD_UP_LEFT,
		SD_UP_RIGHT,
		SD_DOWN_LEFT,
		SD_DOWN_RIGHT
	}

	/// <summary>
	/// Counter-clockwise from the right, one for each 45-degree sector.
	/// </summary>
	private static readonly SWIPE_DIRECTION[] m_aSectors =
	{
		SWIPE_DIRECTION.SD_RIGHT, SWIPE_DIRECTION.SD_UP_RIGHT, SWIPE_DIRECTION.SD_UP, SWIPE_DIRECTION.SD_UP_LEFT,
		SWIPE_DIRECTION.SD_LEFT, SWIPE_DIRECTION.SD_DOWN_LEFT, SWIPE_DIRECTION.SD_DOWN, SWIPE_DIRECTION.SD_DOWN_RIGHT
	};

	/// <summary>
	/// A release closer than this many pixels to the press is a touch.
	/// </summary>
	public float m_fTouchRadius = 10.0f;

	private Callback m_cbMethodToCall;
	private Vector3 m_vPressPosition;

	public void SetMethodToCall(Callback iMethod)
	{
		m_cbMethodToCall = iMethod;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			m_vPressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0) && m_cbMethodToCall != null)
		{
			m_cbMethodToCall(Classify(Input.mousePosition - m_vPressPosition));
		}
	}

	/// <summary>
	/// Screen y grows upward, so a drag with positive y is a swipe up.
	/// </summary>
	private SWIPE_DIRECTION Classify(Vector3 iDrag)
	{
		if (iDrag.magnitude < m_fTouchRadius)
		{
			return SWIPE_DIRECTION.SD_TOUCH;
		}
		double dAngle = Math.Atan2(iDrag.y, iDrag.x) * 180.0 / Math.PI;
		int iSector = (int)Math.Round(dAngle / 45.0);
		return m_aSectors[(iSector + 8) % 8];
	}
}
