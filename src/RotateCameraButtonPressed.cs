/*
 * Orbits the blacksmith camera around the player while this widget is held down. OnPress stores
 * the pressed state, and Update turns the camera 40 degrees per second around the world up axis
 * through the player.
 */
using UnityEngine;

public class RotateCameraButtonPressed : MonoBehaviour {

	GameObject m_goShopCamera;
	GameObject m_goProtagonist;

	bool m_bIsPressed = false;

	// Use this for initialization
	void Start () {
		// Both objects are looked up by name once, here, and Update uses them only while the
		// widget is pressed.
		m_goProtagonist = GameObject.Find (GameplayStaticParams.PLAYERNAME); 
		m_goShopCamera = GameObject.Find (GameplayStaticParams.BLACKSMITHCAMERANAME);
	}
	
	// Update is called once per frame
	void Update () {
		if (m_bIsPressed) {
			m_goShopCamera.transform.RotateAround(m_goProtagonist.transform.position, Vector3.up, 40 * Time.deltaTime);
		}
	}

	void OnPress(bool iPressed)
	{
		m_bIsPressed = iPressed;
	}
}
