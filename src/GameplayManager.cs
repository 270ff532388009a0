/*
 * Runs the round as a state machine. Update dispatches on m_enCurrentGamePlayStatus each frame.
 * SendGameplayMessage first hands every message to the base class, then changes that status,
 * tallies kills, points and coins, and sends follow-up messages back through itself. A start
 * message resets the tallies, enters the game loop and throws a horde. Clearing a horde waits
 * m_fHordeWaiting seconds before the next one, while an enemy hit waits m_fHittenWaiting seconds,
 * then clears the horde and either spends a life or ends the round. Armour and shop messages
 * change the starting lives and the money balance that lasts across rounds.
 */
using System.Collections;
using UnityEngine;

public class GameplayManager : IGameplaySubject
{
	/// <summary>
	/// Lives left in the current round. m_iLifeStart is the value each restart copies back in, and
	/// GM_CHANGEPLAYERARMOR replaces both.
	/// </summary>
	private int m_iLifes = 3;
	private int m_iLifeStart = 3;

	/// <summary>
	/// Per-round tallies, zeroed by PerformInitGameplayParams. m_iMoney is not zeroed, because it
	/// is the saved balance that the round's coins are added to at game over.
	/// </summary>
	private int m_iPoints;
	private int m_iMoney;
	private int m_iPerfectCount;
	private int m_iTooSlowCount;
	private int m_iCoinsCount;
	private int m_iKillCount;

	/// <summary>
	/// Each pair holds an absolute Time.time deadline and the delay in seconds used to set it.
	/// </summary>
	private float m_fNextHordeWaiting;
	private float m_fHordeWaiting = 1.0f;

	private float m_fNextHittenWaiting;
	private float m_fHittenWaiting = 1.0f;

	/// <summary>
	/// Starts at the first enum member, GPS_MAINSCREEN, so the camera moves toward the menu view
	/// until a start message arrives.
	/// </summary>
	private GAMEPLAYSTATUS m_enCurrentGamePlayStatus;

	public int PlayerMoney
	{
		get
		{
			return m_iMoney;
		}
	}

	private GameObject m_goProtagonist;
	private GameObject m_goBlacksmithCamera;
	private GameObject m_goCameraLookAtGameOver;
	private GameObject m_goDebugGUILabel;

	public enum GAMEPLAYSTATUS
	{
		GPS_MAINSCREEN,
		GPS_GAMELOOP,
		GPS_GAMEOVER,
		GPS_GAMEPAUSE,
		GPS_TUTORIAL,
		GPS_PLAYERHITTENBYENEMY,
		GPS_GAMEWAITFORNEXTLIFE,
		GPS_CLEARHORDE,
		GPS_WAITINGFORNEXTHORDE,
		GPS_BANNERSHOWING
	}

	private void Start()
	{
		// Scene objects are looked up by name once. The per-frame camera methods use them without
		// checks, so these names must match objects in the loaded scene.
		m_goProtagonist = GameObject.Find(GameplayStaticParams.PLAYERNAME);
		m_goBlacksmithCamera = GameObject.Find(GameplayStaticParams.BLACKSMITHCAMERANAME);
		m_goCameraLookAtGameOver = GameObject.Find("CameraPointLookAtGameOver");

		m_goBlacksmithCamera.SetActive(false);

		// setup static variables
		ShopGameObjects.Init();

		// call first game message
		SendGameplayMessage(GAMEMESSAGE.GM_PRELOADVERYTHING);

		SendGameplayMessage(GAMEMESSAGE.GM_LOADPLAYERSTATE);
		SendGameplayMessage(GAMEMESSAGE.GM_GAMEMAINMENU);
		SendGameplayMessage(GAMEMESSAGE.GM_BANNER_SHOW_BOTTOM);

		// setup TUTORIAL_ACTIVE
		if (PlayerPrefs.HasKey(GameplayStaticParams.KEY_TUTORIAL_ACTIVE) == true)
		{
			if (PlayerPrefs.GetInt(GameplayStaticParams.KEY_TUTORIAL_ACTIVE) == 0)
			{
				GameplayStaticParams.TUTORIAL_ACTIVE = false;
			}
			else
			{
				GameplayStaticParams.TUTORIAL_ACTIVE = true;
			}
		}
		else
		{
			GameplayStaticParams.TUTORIAL_ACTIVE = true;
		}
	}

	private void Update()
	{
		UpdateStatus();
	}

	private void UpdateStatus()
	{
		// States not listed here, such as GPS_GAMEPAUSE and GPS_CLEARHORDE, do nothing per frame.
		switch (m_enCurrentGamePlayStatus)
		{
			case GAMEPLAYSTATUS.GPS_MAINSCREEN:
				PerformMainScreenStatus();
				break;
			case GAMEPLAYSTATUS.GPS_GAMELOOP:
				UpdateCameraPositionGameLoop();
				break;
			case GAMEPLAYSTATUS.GPS_WAITINGFORNEXTHORDE:
				PerformWaitingNextHorde();
				break;
			case GAMEPLAYSTATUS.GPS_PLAYERHITTENBYENEMY:
				PerformPlayerHittenByEnemy();
				break;
			case GAMEPLAYSTATUS.GPS_GAMEWAITFORNEXTLIFE:
				PerformPlayerGetNewLife();
				break;
			case GAMEPLAYSTATUS.GPS_GAMEOVER:
				PerformGameOverStatus();
				break;
			case GAMEPLAYSTATUS.GPS_TUTORIAL:
				PerformTutorialStatus();
				break;
			case GAMEPLAYSTATUS.GPS_BANNERSHOWING:
				PerformBannerShowing();
				break;
			default:
				break;
		}
	}

	public override void SendGameplayMessage(GAMEMESSAGE iMessage, object iArgs = null)
	{
		// The base call runs before the local handling, so it sees each message before this method
		// changes state or sends follow-ups.
		base.SendGameplayMessage(iMessage, iArgs);

		switch (iMessage)
		{
			case GAMEMESSAGE.GM_ALLHORDEKILLED:
				PerformAllHordeKilled();
				break;
			case GAMEMESSAGE.GM_ENEMYHITPLAYER:
				// Only the status changes here; the wait deadline is stamped on the next Update
				// pass by PerformPlayerHittenByEnemy.
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_PLAYERHITTENBYENEMY;
				break;
			case GAMEMESSAGE.GM_GAMESTART:
				PerformInitGameplayParams();
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMELOOP;
				// Sent after the status is set to the game loop.
				SendGameplayMessage(GAMEMESSAGE.GM_THROWNEXTHORDE);
				break;
			case GAMEMESSAGE.GM_GAMERESTART:
				PerformInitGameplayParams();
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_MAINSCREEN;
				SendGameplayMessage(GAMEMESSAGE.GM_GAMEMAINMENU);
				SendGameplayMessage(GAMEMESSAGE.GM_GUIRUPDATELIFECOUNT, m_iLifes);
				break;
			case GAMEMESSAGE.GM_PLAYERHITENEMY_PERFECT:
				// With the current constants, a perfect kill adds one point and two coins, and a
				// late kill adds one point and one coin.
				++m_iKillCount;
				++m_iPerfectCount;
				m_iPoints += GameplayStaticParams.POINT_TOADD_FAST;
				m_iCoinsCount += GameplayStaticParams.COINS_PER_PERFECT;
				CheckUnlockAchievementKillingCount();
				break;
			case GAMEMESSAGE.GM_PLAYERHITENEMY_TOOLATE:
				++m_iKillCount;
				++m_iTooSlowCount;
				m_iPoints += GameplayStaticParams.POINT_TOADD_SLOW;
				m_iCoinsCount += GameplayStaticParams.COINS_PER_TOOSLOW;
				CheckUnlockAchievementKillingCount();
				break;
			case GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_SLOWLY:
				PerformPlayerKillEnemy((GameObject)iArgs, EnemyBehaviour.ENEMYZONESTATUS.ES_PLAYERCANHIT_SLOW);
				break;
			case GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_PERFECTLY:
				PerformPlayerKillEnemy((GameObject)iArgs, EnemyBehaviour.ENEMYZONESTATUS.ES_PLAYERCANHIT_PERFECT);
				break;
			case GAMEMESSAGE.GM_OPENBLACKSMITH:
				break;
			case GAMEMESSAGE.GM_CLOSEBLACKSMITH:
				break;
			case GAMEMESSAGE.GM_LOADED_MONEY:
				m_iMoney = (int)iArgs;
				break;
			case GAMEMESSAGE.GM_CHANGEPLAYERARMOR:

				// Accepts either an ArrayList with the armour texture ID at index 0 or an
				// ArmorObjectSlot.
				ArmorObjectSlot posArmor = null;
				if (iArgs is ArrayList)
				{
					string sArmorTexture = (iArgs as ArrayList)[0] as string;
					posArmor = ShopGameObjects.GetArmorResource(sArmorTexture);
				}
				else if (iArgs is ArmorObjectSlot)
				{
					posArmor = (iArgs as ArmorObjectSlot);
				}
				else
				{
					Debug.LogError("Error tupo non riconosciuto");
				}

				// The multiplier is truncated to whole lives, so 2.9 gives 2. Storing it in
				// m_iLifeStart makes later restarts use it too.
				m_iLifes = (int)posArmor.MoltiplicatorValue;
				m_iLifeStart = m_iLifes;
				SendGameplayMessage(GAMEMESSAGE.GM_GUIRUPDATELIFECOUNT, m_iLifes);
				break;
			case GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM:

				// pay unlocking costs
				m_iMoney -= (iArgs as PlayerObjectSlot).Cost;
				// The reduced balance is sent for saving right away, not at the end of the round.
				SendGameplayMessage(GAMEMESSAGE.GM_SAVEPLAYERSTATE_MONEY, m_iMoney);
				break;
			case GAMEMESSAGE.GM_ENEMY_CANDEFEATZONE:
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_TUTORIAL;
				SendGameplayMessage(GAMEMESSAGE.GM_START_TUTORIAL);
				break;
			case GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK:
				// Ignored outside the tutorial. In the tutorial, a down attack unfreezes time,
				// marks the tutorial as done and resumes the game loop.
				if (m_enCurrentGamePlayStatus == GAMEPLAYSTATUS.GPS_TUTORIAL)
				{
					Time.timeScale = 1.0f;
					GameplayStaticParams.TUTORIAL_ACTIVE = false;
					m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMELOOP;
					SendGameplayMessage(GAMEMESSAGE.GM_STOP_TUTORIAL);
				}
				break;
			case GAMEMESSAGE.GM_BANNER_INTERSTITIAL_CLOSED:
				break;
		}
	}

	private void PerformInitGameplayParams()
	{
		m_iPoints = 0;
		m_iPerfectCount = 0;
		m_iTooSlowCount = 0;
		m_iCoinsCount = 0;
		m_iKillCount = 0;
		// Lives come back to the value set by the last armour change, or 3 if there was none.
		m_iLifes = m_iLifeStart;
		SendGameplayMessage(GAMEMESSAGE.GM_GUIRUPDATELIFECOUNT, m_iLifes);
	}


	private void UpdateCameraPositionGameLoop()
	{
		// The lerp factor is deltaTime times 10. At 30 fps that is about 0.33, so the camera
		// covers a third of the remaining gap each frame, and Vector3.Lerp clamps the factor to 1
		// when a frame takes over 0.1 s.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, GameplayStaticParams.CAMERAPOSITIONGAME, Time.deltaTime * 10.0f);
		Camera.main.transform.LookAt(m_goProtagonist.transform.position);
	}

	private void PerformMainScreenStatus()
	{
		// The main screen uses the same camera position and look-at point as game over.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, GameplayStaticParams.CAMERAPOSITIONGAMEOVER, Time.deltaTime * 10.0f);
		Camera.main.transform.LookAt(m_goCameraLookAtGameOver.transform.position);
	}

	private void SaveScoreAndUnlockAchievements()
	{
		if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE == true)
		{
		}
	}

	private void PerformGameOverStatus()
	{
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, GameplayStaticParams.CAMERAPOSITIONGAMEOVER, Time.deltaTime * 10.0f);
		Camera.main.transform.LookAt(m_goCameraLookAtGameOver.transform.position);
	}

	private void PerformPlayerKillEnemy(GameObject iEnemy, EnemyBehaviour.ENEMYZONESTATUS iZoneStatus)
	{
		switch (iZoneStatus)
		{
			case EnemyBehaviour.ENEMYZONESTATUS.ES_PLAYERCANHIT_PERFECT:
				SendGameplayMessage(GAMEMESSAGE.GM_PLAYERHITENEMY_PERFECT);
				break;
			case EnemyBehaviour.ENEMYZONESTATUS.ES_PLAYERCANHIT_SLOW:
				SendGameplayMessage(GAMEMESSAGE.GM_PLAYERHITENEMY_TOOLATE);
				break;
		}

		// Sent after the nested message has already added this kill's points, so the total passed
		// is up to date.
		SendGameplayMessage(GAMEMESSAGE.GM_ADDPOINTS, m_iPoints);
	}

	private void PerformTutorialStatus()
	{
		// Set every frame while in the tutorial, so time stays frozen until GM_PLAYER_DOWN_ATTACK
		// restores it. With timeScale 0, deltaTime and Time.time stop too, which also halts the
		// lerps and deadlines driven by them.
		Time.timeScale = 0;
	}

	private void PerformBannerShowing()
	{
	}

	private void PerformPlayerGetNewLife()
	{
		// The deadline must be strictly passed; until then this check simply repeats each frame.
		if (Time.time > m_fNextHittenWaiting)
		{
			SendGameplayMessage(GAMEMESSAGE.GM_CLEARHORDE);
			// Checked before decrementing. With 3 lives, the first two hits leave 2 and 1, and the
			// third hit, at 1, ends the round, so the count equals the number of hits allowed.
			if (m_iLifes > 1)
			{
				--m_iLifes;
				SendGameplayMessage(GAMEMESSAGE.GM_PLAYERRELIVE);
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMELOOP;
				SendGameplayMessage(GAMEMESSAGE.GM_THROWNEXTHORDE);
				SendGameplayMessage(GAMEMESSAGE.GM_GUIRUPDATELIFECOUNT, m_iLifes);
			}
			else
			{
				// The summary sent with GM_PLAYERDEAD carries the balance before this round's
				// coins are added below.
				ObserverArgments obsargs = new ObserverArgments();
				obsargs.PutArgment(ObserverArgments.ARG_KEY.ARG_POINTSTAKEN, m_iPoints);
				obsargs.PutArgment(ObserverArgments.ARG_KEY.ARG_MONEYCURRENT, m_iMoney);
				obsargs.PutArgment(ObserverArgments.ARG_KEY.ARG_MONEYTAKEN, m_iCoinsCount);
				obsargs.PutArgment(ObserverArgments.ARG_KEY.ARG_PERFECTCOUNT, m_iPerfectCount);
				obsargs.PutArgment(ObserverArgments.ARG_KEY.ARG_TOOSLOWCOUNT, m_iTooSlowCount);

				SendGameplayMessage(GAMEMESSAGE.GM_PLAYERDEAD, obsargs);
				m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMEOVER;
				m_iMoney += m_iCoinsCount;
				SendGameplayMessage(GAMEMESSAGE.GM_SAVEPLAYERSTATE_MONEY, m_iMoney);
				SaveScoreAndUnlockAchievements();
			}
		}
	}

	private void PerformPlayerHittenByEnemy()
	{
		// Runs only once, because the status change sends the next frames to
		// PerformPlayerGetNewLife.
		m_fNextHittenWaiting = Time.time + m_fHittenWaiting;
		m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMEWAITFORNEXTLIFE;
	}

	private void PerformAllHordeKilled()
	{
		// Waits m_fHordeWaiting seconds, 1 by default, before PerformWaitingNextHorde throws the
		// next horde.
		m_fNextHordeWaiting = Time.time + m_fHordeWaiting;
		m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_WAITINGFORNEXTHORDE;

		SendGameplayMessage(GAMEMESSAGE.GM_INCREASEHORDERNUMBER);
	}

	private void PerformWaitingNextHorde()
	{
		if (Time.time > m_fNextHordeWaiting)
		{
			m_enCurrentGamePlayStatus = GAMEPLAYSTATUS.GPS_GAMELOOP;
			SendGameplayMessage(GAMEMESSAGE.GM_THROWNEXTHORDE);
		}
	}

	private void CheckUnlockAchievementKillingCount()
	{
		if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE == true)
		{
			if (m_iKillCount == 1)
			{
				return;
			}
			if (m_iKillCount == 10)
			{
				return;
			}
			if (m_iKillCount == 50)
			{
				return;
			}
			if (m_iKillCount == 100)
			{
				return;
			}
			if (m_iKillCount == 200)
			{
				return;
			}
			if (m_iKillCount == 500)
			{
				return;
			}
			if (m_iKillCount == 1000)
			{
			}
		}
	}
}
