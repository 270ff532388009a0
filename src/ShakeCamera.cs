/*
 * Shakes the main camera after combat messages. On a hit in either direction, it records the
 * camera's rest position and a deadline m_fDurations seconds ahead. Update then jitters the camera
 * each frame until the deadline, then puts it back at the saved position.
 */
using GAMEMESSAGE = IGameplaySubject.GAMEMESSAGE;
using System;
using UnityEngine;

public class ShakeCamera : IObserverGameObject
{
	public float m_fDurations = 2.5f;
	public float m_fIntensity = 1.0f;

	private Vector3 m_vPosition = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 m_vCameraPosition;
	private bool m_bCanShake;
	private float m_fNextTime;

	private void Start()
	{
		Register();
	}

	private void Update ()
	{
		if (m_bCanShake == true)
		{
			PerformShaking();
		}
	}

	private void PerformShaking()
	{
		if (Time.time < m_fNextTime)
		{
			m_vPosition = Camera.main.transform.position;
			// Each axis gets a random offset from 0 to m_fIntensity, subtracted from the rest
			// position. With intensity 1, the camera jumps up to 1 unit toward negative x, y and
			// z, never toward positive.
			float xshaking = (UnityEngine.Random.value * m_fIntensity);
			float yshaking = (UnityEngine.Random.value * m_fIntensity);
			float zshaking = (UnityEngine.Random.value * m_fIntensity);
			m_vPosition.x = m_vCameraPosition.x - xshaking;
			m_vPosition.y = m_vCameraPosition.y - yshaking;
			m_vPosition.z = m_vCameraPosition.z - zshaking;
			Camera.main.transform.position = m_vPosition;
		}
		else
		{
			// Restoring the saved position ends the shake at the exact spot where it began.
			Camera.main.transform.position = m_vCameraPosition;
			m_bCanShake = false;
		}
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, System.Object iArgs)
	{
		switch (iMessage)
		{
			case GAMEMESSAGE.GM_ENEMYHITPLAYER:
				// A hit during a shake restarts the timer and keeps the rest position saved when the
				// shake began, not the current jittered one.
				if (m_bCanShake == false)
				{
					m_vCameraPosition = Camera.main.transform.position;
				}
				m_bCanShake = true;
				m_fNextTime = Time.time + m_fDurations;
				m_vPosition = Camera.main.transform.position;
				break;
			case GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_PERFECTLY:
			// Player strikes restart the shake the same way a hit on the player does.
			case GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_SLOWLY:
				if (m_bCanShake == false)
				{
					m_vCameraPosition = Camera.main.transform.position;
				}
				m_bCanShake = true;
				m_fNextTime = Time.time + m_fDurations;
				m_vPosition = Camera.main.transform.position;
				break;
		}
	}
}
