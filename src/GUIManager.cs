/*
 * Drives the NGUI screens of the game in response to gameplay messages. It switches between the
 * main menu, in-game and game-over panels, updates the points label and life icons, and pops up
 * short accuracy labels on hits and misses. Button handlers mostly pass the player's choice to
 * other observers through SendGameplayMessage instead of changing screens themselves.
 * GM_PLAYERDEAD stores the end-of-run counts before the game-over screen starts, and the public
 * OnPerformStart* methods read those stored counts when each panel tween is started. Update hides
 * accuracy labels whose tweens have stopped, which frees them for reuse.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Registers as an observer in Start, and every reaction to game events goes through
/// ExecuteRecivedMessage.
/// </summary>
public class GUIManager : IObserverGameObject {

	public GameObject m_guiMainMenu;

	public GameObject m_guiTutorial;
	/// <summary>
	/// Check mark that mirrors m_bDontShowTutorialAgain; it is hidden whenever the tutorial starts.
	/// </summary>
	public GameObject m_guiCheckTutorialActive;

	/// <summary>
	/// Shown while an interstitial is requested, and hidden when it closes or when the player dies.
	/// </summary>
	public GameObject m_guiLoadingPanel;

	public GameObject m_guiGameOver;
	public GameObject m_guiGameOverTitlePanel;
	public GameObject m_guiGameOverPerfectPanel;
	public GameObject m_guiGameOverPerfectLabel;
	public GameObject m_guiGameOverTooSlowPanel;
	public GameObject m_guiGameOverTooSlowLabel;
	public GameObject m_guiGameOverCoinsPanel;
	public GameObject m_guiGameOverCoinsLabel;
	public GameObject m_guiGameOverPointsPanel;
	public GameObject m_guiGameOverPointsLabel;
	public GameObject m_guiGameOverSharingPanel;

	public GameObject m_guiInGameGUI;
	/// <summary>
	/// Pools of popups, one per accuracy kind. Perfect and slow labels need a TweenPosition and
	/// miss labels a TweenRotation, and each array needs at least one element because
	/// ThrowAccuracyTween falls back to index 0.
	/// </summary>
	public GameObject[] m_guiAccuracyPerfectLabel;
	public GameObject[] m_guiAccuracySlowLabel;
	public GameObject[] m_guiAccuracyMissLabel;

	public GameObject m_guiLblPoints;
	public GameObject m_guiLifeIcon1;
	public GameObject m_guiLifeIcon2;
	public GameObject m_guiLifeIcon3;

	public GameObject m_guiGameTitle;
	#region Internal gameover serialization

	private int m_iCurrPerfectLerpCount;
	private int m_iCurrSlowLerpCount;
	private int m_iCurrCoinsLerpCount;
	private int m_iCurrPointsLerpCount;
	
	/// <summary>
	/// Final end-of-run values copied from the GM_PLAYERDEAD arguments and written into the
	/// game-over labels.
	/// </summary>
	private int m_iCurrPerfectToReach;
	private int m_iCurrSlowToReach;
	private int m_iCurrCoinsToReach;
	private int m_iCurrPointsToReach;

	private int m_iCurrPerfectLabel;
	private int m_iCurrSlowLabel;
	private int m_iCurrMissLabel;

	private GAMEOVERSTATE m_enCurrentStat;
	private enum GAMEOVERSTATE
	{
		GOS_SHOWTITLE = 0,
		GOS_SHOWPERFECTS = 1,
		GOS_SHOWTOOSLOW = 2,
		GOS_SHOWCOINS = 3,
		GOS_SHOWPOINTS = 4,
		GOS_SHOWSHARING = 5
	}
	#endregion

	/// <summary>
	/// Position that every game-over panel is moved back to on restart; it is applied through
	/// transform.position, so it is in world space.
	/// </summary>
	private Vector3 m_vPanelResetPosition = new Vector3 (0, 297, 0);

	private Color m_cColorPerfectBottom = new Color (255, 255, 0);
	private Color m_cColorSlowBottom = new Color (103, 103, 255);

	/// <summary>
	/// Toggled by OnHideTutorialForever and read when the tutorial stops to decide which tutorial
	/// preference is saved.
	/// </summary>
	private bool m_bDontShowTutorialAgain;

	void Start (){
		// Hides all accuracy popups at start so none of them shows before the first hit or miss.
		Register ();
			
		for (int i = 0; i < m_guiAccuracyPerfectLabel.Length; i++) 
		{
			NGUITools.SetActive(m_guiAccuracyPerfectLabel[i], false);
		}
		for (int i = 0; i < m_guiAccuracySlowLabel.Length; i++) 
		{
			NGUITools.SetActive(m_guiAccuracySlowLabel[i], false);
		}
		for (int i = 0; i < m_guiAccuracyMissLabel.Length; i++) 
		{
			NGUITools.SetActive(m_guiAccuracyMissLabel[i], false);
		}

	}
	
	/// <summary>
	/// Each frame hides any popup whose tween component is no longer active and enabled, so a
	/// finished popup disappears and counts as free in ThrowAccuracyTween.
	/// </summary>
	void Update () {
		for (int i = 0; i < m_guiAccuracyPerfectLabel.Length; i++) 
		{
			if(!m_guiAccuracyPerfectLabel[i].GetComponent<TweenPosition>().isActiveAndEnabled)
			{
				NGUITools.SetActive(m_guiAccuracyPerfectLabel[i], false);
			}
		}
		for (int i = 0; i < m_guiAccuracySlowLabel.Length; i++) 
		{
			if(!m_guiAccuracySlowLabel[i].GetComponent<TweenPosition>().isActiveAndEnabled)
			{
				NGUITools.SetActive(m_guiAccuracySlowLabel[i], false);
			}
		}
		for (int i = 0; i < m_guiAccuracyMissLabel.Length; i++) 
		{
			if(!m_guiAccuracyMissLabel[i].GetComponent<TweenRotation>().isActiveAndEnabled)
			{
				NGUITools.SetActive(m_guiAccuracyMissLabel[i], false);
			}
		}
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		switch(iMessage) {
		case IGameplaySubject.GAMEMESSAGE.GM_GAMEMAINMENU:
			PerformMainMenu();
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_GAMESTART:
			PerformGameStart();
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERDEAD:
			// Hides the loading panel in case an interstitial was still showing it when the run
			// ended.
			NGUITools.SetActive(m_guiLoadingPanel, false);
			ObserverArgments iArguments = iArgs as ObserverArgments;

			// The five values must arrive as boxed ints, because each one is unboxed with a direct
			// cast.
			m_iCurrPerfectToReach = (int)iArguments.GetArgment(ObserverArgments.ARG_KEY.ARG_PERFECTCOUNT);
			m_iCurrSlowToReach = (int) iArguments.GetArgment(ObserverArgments.ARG_KEY.ARG_TOOSLOWCOUNT);
			m_iCurrPointsToReach = (int) iArguments.GetArgment(ObserverArgments.ARG_KEY.ARG_POINTSTAKEN);
			m_iCurrCoinsToReach = (int) iArguments.GetArgment(ObserverArgments.ARG_KEY.ARG_MONEYTAKEN);
			// The coin counter starts from the money currently held, while the other three
			// counters start from zero.
			m_iCurrCoinsLerpCount = (int) iArguments.GetArgment(ObserverArgments.ARG_KEY.ARG_MONEYCURRENT);

			m_iCurrPerfectLerpCount = 0;
			m_iCurrSlowLerpCount = 0;
			m_iCurrPointsLerpCount = 0;

			// The counts are stored before the game-over screen starts, so the OnPerformStart*
			// methods that fill the labels later read this run's values.
			PerformGameOver();
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_ADDPOINTS:
			// iArgs must be a boxed int, and it replaces the label text instead of being added to
			// it.
			PerformUpdatePoints((int) iArgs);
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_PERFECT:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_TOOLATE:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERMISSENEMY:
			ThrowAccuracyTween(iMessage);
			break;
		
		case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR:
			ArmorObjectSlot posArmor = null;
			// Armor arrives either as an ArrayList whose first item is the armor texture ID, or as
			// the slot itself; for any other type posArmor stays null and the next line throws.
			if(iArgs is ArrayList)
			{
				string sArmorTexture = (iArgs as ArrayList)[0] as string;
				posArmor = ShopGameObjects.GetArmorResource(sArmorTexture);
			}
			else if(iArgs is ArmorObjectSlot)
			{
				posArmor = iArgs as ArmorObjectSlot;
			}
			else{
				Debug.LogError("Error tupo non riconosciuto");
			}

			int iGUILife = (int) posArmor.MoltiplicatorValue;
			UpdateLifeGUI(iGUILife);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_GUIRUPDATELIFECOUNT:
			// iArgs must be a boxed int; values outside 1 to 3 leave the icons unchanged.
			int iLife = (int) iArgs;
			UpdateLifeGUI(iLife);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART:
			// Moves all six game-over panels back to their start position and resets the points
			// label to 0 for the new run.
			m_guiGameOverCoinsPanel.transform.position = m_vPanelResetPosition;
			m_guiGameOverPerfectPanel.transform.position = m_vPanelResetPosition;
			m_guiGameOverTitlePanel.transform.position = m_vPanelResetPosition;
			m_guiGameOverPointsPanel.transform.position = m_vPanelResetPosition;
			m_guiGameOverSharingPanel.transform.position = m_vPanelResetPosition;
			m_guiGameOverTooSlowPanel.transform.position = m_vPanelResetPosition;
			PerformUpdatePoints(0);
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_START_TUTORIAL:
			NGUITools.SetActive(m_guiTutorial, true);
			NGUITools.SetActive(m_guiCheckTutorialActive, false);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_STOP_TUTORIAL:
			NGUITools.SetActive(m_guiTutorial, false);
			// Saves 0 when the player ticked the check mark and 1 otherwise, so every tutorial
			// stop overwrites the stored preference.
			if(m_bDontShowTutorialAgain)
			{
				PlayerPrefs.SetInt(GameplayStaticParams.KEY_TUTORIAL_ACTIVE, 0);
			}
			else
			{
				PlayerPrefs.SetInt(GameplayStaticParams.KEY_TUTORIAL_ACTIVE, 1);
			}
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_BANNER_SHOW_INTERSTITIAL:
			NGUITools.SetActive(m_guiLoadingPanel, true);
			break;
			
		case IGameplaySubject.GAMEMESSAGE.GM_BANNER_INTERSTITIAL_CLOSED:
			NGUITools.SetActive(m_guiLoadingPanel, false);
			break;

			
		}
	}

	/// <summary>
	/// Shows the first iLifes icons. For example, 2 shows icons 1 and 2 and hides icon 3, while 0
	/// or 4 changes nothing.
	/// </summary>
	private void UpdateLifeGUI(int iLifes)
	{
		if(iLifes == 1)
		{
			NGUITools.SetActive(m_guiLifeIcon1, true);
			NGUITools.SetActive(m_guiLifeIcon2, false);
			NGUITools.SetActive(m_guiLifeIcon3, false);
		}
		else if(iLifes == 2)
		{
			NGUITools.SetActive(m_guiLifeIcon1, true);
			NGUITools.SetActive(m_guiLifeIcon2, true);
			NGUITools.SetActive(m_guiLifeIcon3, false);
		}
		else if(iLifes == 3)
		{
			NGUITools.SetActive(m_guiLifeIcon1, true);
			NGUITools.SetActive(m_guiLifeIcon2, true);
			NGUITools.SetActive(m_guiLifeIcon3, true);
		}
	}
	/// <summary>
	/// Picks the first popup of the given kind that is not animating, or the first one when all
	/// are, shows it and restarts its tween.
	/// </summary>
	private void ThrowAccuracyTween(IGameplaySubject.GAMEMESSAGE iMessage)
	{
		Debug.Log (iMessage);
		if (iMessage == IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_PERFECT) {
			// The search starts again from index 0 on each call. With three labels where 0 and 1
			// are still tweening, label 2 is used; when all three are busy, label 0 restarts from
			// its beginning.
			m_iCurrPerfectLabel = 0;
			bool iFound = false;
			while(!iFound && m_iCurrPerfectLabel < m_guiAccuracyPerfectLabel.Length)
			{
				if(!m_guiAccuracyPerfectLabel[m_iCurrPerfectLabel].GetComponent<TweenPosition>().isActiveAndEnabled)
				{
					iFound = true;
				}
				else
				{
					m_iCurrPerfectLabel++;
				}
			}

			if(!iFound)
				m_iCurrPerfectLabel = 0;
			// The label is activated before its tween is reset, so a reused label plays again from
			// the start.
			NGUITools.SetActive (m_guiAccuracyPerfectLabel[m_iCurrPerfectLabel], true);
			m_guiAccuracyPerfectLabel[m_iCurrPerfectLabel].GetComponent<TweenPosition>().ResetToBeginning();
			m_guiAccuracyPerfectLabel[m_iCurrPerfectLabel].GetComponent<TweenPosition>().PlayForward();
		}else if (iMessage == IGameplaySubject.GAMEMESSAGE.GM_PLAYERMISSENEMY) {
			// Same search as for perfect popups, but over the miss popups, which animate with
			// TweenRotation.
			m_iCurrMissLabel = 0;
			bool iFound = false;
			while(!iFound && m_iCurrMissLabel < m_guiAccuracyMissLabel.Length)
			{
				if(!m_guiAccuracyMissLabel[m_iCurrMissLabel].GetComponent<TweenRotation>().isActiveAndEnabled)
				{
					iFound = true;
				}
				else
				{
					m_iCurrMissLabel++;
				}
			}

			if(!iFound)
				m_iCurrMissLabel = 0;
			NGUITools.SetActive (m_guiAccuracyMissLabel[m_iCurrMissLabel], true);
			m_guiAccuracyMissLabel[m_iCurrMissLabel].GetComponent<TweenRotation>().ResetToBeginning();
			m_guiAccuracyMissLabel[m_iCurrMissLabel].GetComponent<TweenRotation>().PlayForward();
		} else if (iMessage == IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_TOOLATE) {
			// Same search again, over the too-slow popups.
			m_iCurrSlowLabel = 0;
			bool iFound = false;
			while(!iFound && m_iCurrSlowLabel < m_guiAccuracySlowLabel.Length)
			{
				if(!m_guiAccuracySlowLabel[m_iCurrSlowLabel].GetComponent<TweenPosition>().isActiveAndEnabled)
				{
					iFound = true;
				}
				else
				{
					m_iCurrSlowLabel++;
				}
			}



			if(!iFound)
				m_iCurrSlowLabel = 0;
			NGUITools.SetActive (m_guiAccuracySlowLabel[m_iCurrSlowLabel], true);
			m_guiAccuracySlowLabel[m_iCurrSlowLabel].GetComponent<TweenPosition>().ResetToBeginning();
			m_guiAccuracySlowLabel[m_iCurrSlowLabel].GetComponent<TweenPosition>().PlayForward();
		}

	}

	public void OnTweenEnded()
	{

	}

	/// <summary>
	/// Hands the fixed URL to Application.OpenURL; nothing here checks whether it opened.
	/// </summary>
	public void OnFacebookShareClick()
	{
		Application.OpenURL ("fb://page/000000000000000"); 
	}
	/// <summary>
	/// Each tap flips the flag and the check mark together so they stay in step. The choice is only
	/// saved to PlayerPrefs when GM_STOP_TUTORIAL arrives.
	/// </summary>
	public void OnHideTutorialForever()
	{
		if(!m_bDontShowTutorialAgain)
		{
			m_bDontShowTutorialAgain = true;
			NGUITools.SetActive(m_guiCheckTutorialActive, true);
		}
		else
		{
			m_bDontShowTutorialAgain = false;
			NGUITools.SetActive(m_guiCheckTutorialActive, false);
		}
	}

	public void OnTapAchievementsClick()
	{
		if(GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
		{
		}
	}
	public void OnTapLeaderboardClick()
	{
		if(GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
		{
		}
	}

	public void OnTapToStartClick()
	{
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_GAMESTART);
	}
	/// <summary>
	/// When banners are enabled, the interstitial message goes out before the restart. In this
	/// class it shows the loading panel, which stays up until GM_BANNER_INTERSTITIAL_CLOSED or the
	/// next GM_PLAYERDEAD hides it.
	/// </summary>
	public void OnRestartGameClick()
	{
		if(GameplayStaticParams.BANNER_ACTIVE)
		{
			SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_BANNER_SHOW_INTERSTITIAL);
		}
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART);
	}
	public void OnBlacksmithClick()
	{
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPENBLACKSMITH);
	}
	public void OnBackToMainMenuClick()
	{

	}

	/// <summary>
	/// Shows the value exactly as given; for example, 42 becomes the text "42".
	/// </summary>
	private void PerformUpdatePoints(int iPoints)
	{
		m_guiLblPoints.GetComponent<UILabel>().text = ""+ iPoints;
	}
	#region INTERNALPERFORM FUNCTION
	
	private void PerformMainMenu()
	{
		NGUITools.SetActive(m_guiMainMenu, true);
		NGUITools.SetActive(m_guiGameOver, false);
		NGUITools.SetActive(m_guiInGameGUI, false);
	}
	private void PerformGameStart()
	{
		NGUITools.SetActive(m_guiMainMenu, false);
		NGUITools.SetActive(m_guiGameOver, false);
		NGUITools.SetActive(m_guiInGameGUI, true);
	}
	
	/// <summary>
	/// Hides the other screens and replays the title tween from its start. Enabling the tween first
	/// lets it run even if it was disabled after the previous game over.
	/// </summary>
	private void PerformGameOver()
	{
		NGUITools.SetActive(m_guiMainMenu, false);
		NGUITools.SetActive(m_guiGameOver, true);
		NGUITools.SetActive(m_guiInGameGUI, false);

		m_guiGameOverTitlePanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverTitlePanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverTitlePanel.GetComponent<TweenPosition>().PlayForward();
	}


	/// <summary>
	/// Shows the perfect count stored by GM_PLAYERDEAD; for example, 7 gives "Perfect x 7!". Called
	/// before that message, it shows the value left from the previous run.
	/// </summary>
	public void OnPerformStartPerfectCoins()
	{
		m_guiGameOverPerfectPanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverPerfectPanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverPerfectPanel.GetComponent<TweenPosition>().PlayForward();
		m_guiGameOverPerfectLabel.GetComponent<UILabel>().text = "Perfect x " + m_iCurrPerfectToReach + "!"; 
	}
	
	/// <summary>
	/// Same pattern for the too-slow panel; for example, 3 gives "Too Slow x 3!".
	/// </summary>
	public void OnPerformStartTooSlowCoins()
	{
		m_guiGameOverTooSlowPanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverTooSlowPanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverTooSlowPanel.GetComponent<TweenPosition>().PlayForward();
		m_guiGameOverTooSlowLabel.GetComponent<UILabel>().text = "Too Slow x " + m_iCurrSlowToReach + "!";
	}
	
	/// <summary>
	/// Shows the coins taken in this run rather than the money currently held; for example, 12
	/// gives "x 12!".
	/// </summary>
	public void OnPerformStartReachedCoins()
	{
		m_guiGameOverCoinsPanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverCoinsPanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverCoinsPanel.GetComponent<TweenPosition>().PlayForward();
		m_guiGameOverCoinsLabel.GetComponent<UILabel>().text = "x " + m_iCurrCoinsToReach + "!";
	}

	/// <summary>
	/// Shows the points taken as a kill count; for example, 5 gives "5 Kills!".
	/// </summary>
	public void OnPerformStartPoints()
	{
		m_guiGameOverPointsPanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverPointsPanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverPointsPanel.GetComponent<TweenPosition>().PlayForward();
		m_guiGameOverPointsLabel.GetComponent<UILabel>().text = m_iCurrPointsToReach + " Kills!";
	}

	/// <summary>
	/// This panel has no count label, so the method only replays its tween.
	/// </summary>
	public void OnPerformStartSharing()
	{
		m_guiGameOverSharingPanel.GetComponent<TweenPosition>().enabled = true;
		m_guiGameOverSharingPanel.GetComponent<TweenPosition>().ResetToBeginning();
		m_guiGameOverSharingPanel.GetComponent<TweenPosition>().PlayForward();
	}
	#endregion
}
