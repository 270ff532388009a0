/*
 * Switches between the main screen and the options panel, and lets the player toggle sound effects
 * and music while keeping each button's sprite in line with a local flag. A tap flips the flag,
 * swaps the sprite and sends the matching GM_OPTION message so other observers, such as
 * GameSoundManager, can act on the choice and save it. Incoming GM_OPTION messages set the same
 * flag and sprite without sending anything, so settings that GameSoundManager restores at start
 * appear on the buttons.
 */
using UnityEngine;

public class GUIOptionManager : IObserverGameObject {

	public GameObject m_guiMainScreen;

	public GameObject m_guiOptionMenuPanel;
	public GameObject m_guiSoundOnOffButton;
	public GameObject m_guiMusicOnOffButton;

	private bool m_bMusicOn = true;
	private bool m_bSoundEffectOn = true;

	// Use this for initialization
	void Start () {
		Register ();
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The options panel and the main screen are shown one at a time, and OnTapBackClick reverses
	/// the swap.
	/// </summary>
	public void OnTapOptionClick()
	{
		NGUITools.SetActive(m_guiOptionMenuPanel, true);
		NGUITools.SetActive(m_guiMainScreen, false);
	}

	public void OnTapBackClick()
	{
		NGUITools.SetActive(m_guiOptionMenuPanel, false);
		NGUITools.SetActive(m_guiMainScreen, true);
	}

	public void OnSoundOnOffClick()
	{
		if(m_bSoundEffectOn)
		{
			m_bSoundEffectOn = false;
			m_guiSoundOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_Mute";
			SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_OFF);
		}
		else
		{
			m_bSoundEffectOn = true;
			m_guiSoundOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_Sound";
			SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_ON);
		}
	}

	public void OnMusicOnOffClick()
	{
		if(m_bMusicOn)
		{
			m_bMusicOn = false;
			m_guiMusicOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_BGMOff";
			SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_OFF);
		}
		else
		{
			m_bMusicOn = true;
			m_guiMusicOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_BGM";
			SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_ON);
		}
	}

	/// <summary>
	/// This method only mirrors state and never sends messages, so handling a message cannot
	/// trigger another one.
	/// </summary>
	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs)
	{
		switch(iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_OFF:
			m_bSoundEffectOn = false;
			m_guiSoundOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_Mute";
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_ON:
			m_bSoundEffectOn = true;
			m_guiSoundOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_Sound";
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_OFF:
			m_bMusicOn = false;
			m_guiMusicOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_BGMOff";
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_ON:
			m_bMusicOn = true;
			m_guiMusicOnOffButton.GetComponent<UIButton>().normalSprite = "ButtonIcons_BGM";
			break;
		}
	}
}
