/*
 * Counts frames in one-second windows of Time.timeSinceLevelLoad and draws the last finished count
 * near the bottom-left corner, with the loaded level name starting at the top edge's horizontal
 * middle.
 */
using UnityEngine;

public class Debug_FPS : MonoBehaviour {
    Rect m_rectGUI = new Rect(0.0f , Screen.height - 30.0f , 100.0f, 100.0f);
    Rect m_rectGUI2 = new Rect(Screen.width*0.5f , 0.0f , 100.0f, 100.0f);
	float m_fTimeA;
	int m_iFps;
	int m_iLastFPS;
	
	GUIStyle m_guiTextStyle;
	
	
	public GUISkin MainMenuSkin;
	public static string LevelId;
	
	// Use this for initialization
	void Start () {
		m_fTimeA = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeSinceLevelLoad-m_fTimeA <= 1f){
			m_iFps += 1;
		} else {
			// The frame that closes a window is counted too, so 59 earlier frames show 60.
			m_iLastFPS = m_iFps+1;
			m_fTimeA = Time.timeSinceLevelLoad;
			m_iFps = 0;
		}
  	}
		
	void OnGUI()
	{
        GUI.Label(m_rectGUI, m_iLastFPS.ToString());
        GUI.Label(m_rectGUI2, Application.loadedLevelName);
	}
	
}
