/*
 * Builds the game's scenes in code: Register gives Host one builder for Preloading, which only
 * adds PreLoadingProcess, and one for MainGame. The MainGame builder makes the cameras, hero,
 * swipe input, gear mesh holders, enemy prefab and pool, spawn points, systems, GUI and sound,
 * then GameplayManager, then the shop. Helper methods make named children with the components each
 * part needs, and buttons bind the manager instances' handlers as delegates. Every panel made goes
 * into m_aPanels, which is cleared at each build and read by GameHost.Look.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the two scenes the scripts expect, with the names they look up, as the editor would have
/// laid them out. Components are added in the script execution order: every observer before
/// GameplayManager, GUIOptionManager before GameSoundManager, ShopManager after GameplayManager.
/// </summary>
public static class MainGameScene
{
	/// <summary>
	/// The GUI panels of the scene last built, in the order `look` lists the active ones.
	/// </summary>
	public static readonly List<GameObject> m_aPanels = new List<GameObject>();

	/// <summary>
	/// Builders are passed here, not called.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Preloading", BuildPreloading);
		Host.RegisterScene("MainGame", BuildMainGame);
	}

	private static void BuildPreloading()
	{
		new GameObject("PreLoading").AddComponent<PreLoadingProcess>();
	}

	private static void BuildMainGame()
	{
		// Cleared first so a rebuilt MainGame lists only its own panels, not those of an earlier
		// build.
		m_aPanels.Clear();
		GameObject goCamera = new GameObject("Main Camera");
		goCamera.AddComponent<Camera>();
		// The position is set before LookAt, so the rotation aims from CAMERAPOSITIONGAMEOVER at
		// (0, 1, 0).
		goCamera.transform.position = GameplayStaticParams.CAMERAPOSITIONGAMEOVER;
		GameObject goLookAt = new GameObject("CameraPointLookAtGameOver");
		goLookAt.transform.position = new Vector3(0.0f, 1.0f, 0.0f);
		goCamera.transform.LookAt(goLookAt.transform.position);
		// The shop camera is a bare object with no Camera, so Camera.main, the first active
		// enabled Camera, is the Main Camera.
		GameObject goShopCamera = new GameObject(GameplayStaticParams.BLACKSMITHCAMERANAME);
		goShopCamera.transform.position = new Vector3(0.0f, 1.5f, 3.0f);
		// A null parent leaves the death particle at the scene root.
		Particle(GameplayStaticParams.PARTICLE_ENEMYDEATH, null);
		new GameObject("Bloom").AddComponent<BloomAnimation>().m_vRotationVector = Vector3.up;
		new GameObject("Debug_FPS").AddComponent<Debug_FPS>();

		GameObject goHero = new GameObject(GameplayStaticParams.PLAYERNAME);
		goHero.AddComponent<Animation>();
		MainPlayerControls mpcControls = goHero.AddComponent<MainPlayerControls>();
		mpcControls.m_goDebugPlayer = Child("DebugPlayer", goHero);
		// Only the DebugPlayer child gets a Renderer here; the gear slots get theirs in Slot.
		mpcControls.m_goDebugPlayer.AddComponent<Renderer>();
		MainPlayerAnimation mpaAnimation = goHero.AddComponent<MainPlayerAnimation>();
		mpaAnimation.m_goParticleRespaw = Particle("ParticleRespawn", goHero);
		mpaAnimation.m_goParticleHitEnemy = Particle("ParticleHitEnemy", goHero);
		mpaAnimation.m_goParticleRelive = Particle("ParticleRelive", goHero);
		mpaAnimation.m_goFakeAO = Child("FakeAO", goHero);
		mpaAnimation.m_goFakeAO.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);

		new GameObject(GameplayStaticParams.SWIPECONTROLLER).AddComponent<SwipeControl>();

		GameObject goArmors = new GameObject(GameplayStaticParams.ARMORSALLNAME);
		// Armor, helmet and shield meshes share the ARMORSALLNAME object; weapons get their own
		// FantasyWeaponsSet object.
		MeshDonors(goArmors, typeof(PLAYER_ARMOR_TYPE), typeof(PLAYER_HELMET_TYPE), typeof(PLAYER_SHIELD_TYPE));
		MeshDonors(new GameObject("FantasyWeaponsSet"), typeof(PLAYER_WEAPON_TYPE));

		// This Enemy object is the only entry in the pool's m_goType below.
		GameObject goEnemy = Host.CreatePrefab("Enemy");
		goEnemy.AddComponent<Animation>();
		goEnemy.AddComponent<EnemyBehaviour>();
		goEnemy.AddComponent<EnemyAnimation>();

		GameObject goGameplay = new GameObject(GameplayStaticParams.GAMEPLAYMANAGERNAME);
		EnemyPoolManager epmPool = goGameplay.AddComponent<EnemyPoolManager>();
		// Pool size 30, with the Enemy prefab as the only type.
		epmPool.m_iPoolSize = 30;
		epmPool.m_goType = new GameObject[] { goEnemy };
		MainPlayerAvatar mpaAvatar = goGameplay.AddComponent<MainPlayerAvatar>();
		// The avatar sits on the gameplay object, but its slots are children of the hero, under
		// the names GameHost.Look reads.
		mpaAvatar.m_goHelmetSlot = Slot("HelmetSlot", goHero);
		mpaAvatar.m_goArmorSlot = Slot("ArmorSlot", goHero);
		mpaAvatar.m_goArmorLeftShoulderSlot = Slot("LeftShoulderSlot", goHero);
		mpaAvatar.m_goArmorRightShoulderSlot = Slot("RightShoulderSlot", goHero);
		mpaAvatar.m_goArmorLeftBraceSlot = Slot("LeftBraceSlot", goHero);
		mpaAvatar.m_goArmorRightBraceSlot = Slot("RightBraceSlot", goHero);
		mpaAvatar.m_goShieldSlot = Slot("ShieldSlot", goHero);
		mpaAvatar.m_goWeaponSlot = Slot("WeaponSlot", goHero);

		GameObject goGenerator = new GameObject("EnemyGenerator");
		EnemyGenerator2 eg2Generator = goGenerator.AddComponent<EnemyGenerator2>();
		// Left starts at x = 4, right at x = -4, down at z = 4 and up at the origin; all four are
		// root objects, not children of the generator.
		eg2Generator.m_goLeftStartingPoint = Point("LeftStartingPoint", new Vector3(4.0f, 0.0f, 0.0f));
		eg2Generator.m_goRightStartingPoint = Point("RightStartingPoint", new Vector3(-4.0f, 0.0f, 0.0f));
		eg2Generator.m_goUpStartingPoint = Point("UpStartingPoint", Vector3.zero);
		eg2Generator.m_goDownStartingPoint = Point("DownStartingPoint", new Vector3(0.0f, 0.0f, 4.0f));

		GameObject goSystems = new GameObject("GameSystems");
		// GameplayStaticParams, statistics, camera shake and banner ads share one GameSystems
		// object.
		goSystems.AddComponent<GameplayStaticParams>();
		goSystems.AddComponent<PlayerStatistics>();
		goSystems.AddComponent<ShakeCamera>();
		goSystems.AddComponent<BannerAdsManager>();

		GameObject goGUI = new GameObject("GUI");
		GUIManager gmGUI = goGUI.AddComponent<GUIManager>();
		GUIOptionManager gomOptions = goGUI.AddComponent<GUIOptionManager>();
		// Both GUI managers must exist before BuildMenus, which binds their handlers to the
		// buttons it makes.
		BuildMenus(goGUI, gmGUI, gomOptions);

		GameObject goSound = new GameObject("GameSound");
		GameSoundManager gsmSound = goSound.AddComponent<GameSoundManager>();
		gsmSound.m_goGameMusic = Child("GameMusic", goSound);
		// The music source gets a blank clip named MainTheme; the effect source starts with none.
		gsmSound.m_goGameMusic.AddComponent<AudioSource>().clip = new AudioClip { name = "MainTheme" };
		gsmSound.m_goGameSoundEffect = Child("GameSoundEffect", goSound);
		gsmSound.m_goGameSoundEffect.AddComponent<AudioSource>();
		// Blank clips: three hit sounds and two of each other kind.
		gsmSound.m_acPlayerHitEnemySound = Clips("SwordHit1", "SwordHit2", "SwordHit3");
		gsmSound.m_acPlayerMissEnemySound = Clips("SwordMiss1", "SwordMiss2");
		gsmSound.m_acEnemyHitPlayerSound = Clips("HeroHurt1", "HeroHurt2");
		gsmSound.m_acPlayerDeadSound = Clips("HeroDeath1", "HeroDeath2");

		goGameplay.AddComponent<GameplayManager>();
		// BuildShop runs last: it finds MainMenu through the GUI's transform, so BuildMenus must
		// already have run, and its ShopManager lands after GameplayManager.
		BuildShop(goGUI, goShopCamera);
	}

	private static void BuildMenus(GameObject iGUI, GUIManager iManager, GUIOptionManager iOptions)
	{
		// MainMenu is the one top-level panel shown at start; the rest begin hidden.
		GameObject goMenu = Panel("MainMenu", iGUI, true);
		iManager.m_guiMainMenu = goMenu;
		// Method groups bind to these manager instances, so each click calls the handler on this
		// scene's GUIManager or GUIOptionManager.
		Button("Start", goMenu, iManager.OnTapToStartClick);
		Button("Blacksmith", goMenu, iManager.OnBlacksmithClick);
		Button("Options", goMenu, iOptions.OnTapOptionClick);
		Button("Achievements", goMenu, iManager.OnTapAchievementsClick);
		Button("Leaderboard", goMenu, iManager.OnTapLeaderboardClick);

		GameObject goInGame = Panel("InGame", iGUI);
		iManager.m_guiInGameGUI = goInGame;
		iManager.m_guiLblPoints = Label("Points", goInGame, "0");
		iManager.m_guiLifeIcon1 = Child("LifeIcon1", goInGame);
		iManager.m_guiLifeIcon2 = Child("LifeIcon2", goInGame);
		iManager.m_guiLifeIcon3 = Child("LifeIcon3", goInGame);
		// Three labels each, Perfect1 to Perfect3 and so on; the Perfect and TooSlow ones carry
		// TweenPosition and the Miss ones TweenRotation, all disabled until played.
		iManager.m_guiAccuracyPerfectLabel = Popups<TweenPosition>("Perfect", goInGame, "Perfect!");
		iManager.m_guiAccuracySlowLabel = Popups<TweenPosition>("TooSlow", goInGame, "Too Slow!");
		iManager.m_guiAccuracyMissLabel = Popups<TweenRotation>("Miss", goInGame, "Miss!");

		GameObject goTutorial = Panel("Tutorial", iGUI);
		iManager.m_guiTutorial = goTutorial;
		Label("TutorialText", goTutorial, "Swipe down to strike!");
		Button("HideTutorial", goTutorial, iManager.OnHideTutorialForever);
		iManager.m_guiCheckTutorialActive = Label("Checkmark", goTutorial, "x");

		GameObject goGameOver = Panel("GameOver", iGUI);
		iManager.m_guiGameOver = goGameOver;
		iManager.m_guiGameOverTitlePanel = Sliding("GameOverTitle", goGameOver);
		Label("GameOverText", iManager.m_guiGameOverTitlePanel, "Game Over");
		iManager.m_guiGameOverPerfectPanel = Sliding("PerfectPanel", goGameOver);
		iManager.m_guiGameOverPerfectLabel = Label("PerfectCount", iManager.m_guiGameOverPerfectPanel, string.Empty);
		iManager.m_guiGameOverTooSlowPanel = Sliding("TooSlowPanel", goGameOver);
		iManager.m_guiGameOverTooSlowLabel = Label("TooSlowCount", iManager.m_guiGameOverTooSlowPanel, string.Empty);
		iManager.m_guiGameOverCoinsPanel = Sliding("CoinsPanel", goGameOver);
		iManager.m_guiGameOverCoinsLabel = Label("CoinsCount", iManager.m_guiGameOverCoinsPanel, string.Empty);
		iManager.m_guiGameOverPointsPanel = Sliding("PointsPanel", goGameOver);
		iManager.m_guiGameOverPointsLabel = Label("KillsCount", iManager.m_guiGameOverPointsPanel, string.Empty);
		iManager.m_guiGameOverSharingPanel = Sliding("SharingPanel", goGameOver);
		Button("Share", iManager.m_guiGameOverSharingPanel, iManager.OnFacebookShareClick);
		Button("Restart", goGameOver, iManager.OnRestartGameClick);
		Button("BackToMainMenu", goGameOver, iManager.OnBackToMainMenuClick);
		// The game-over panels slide in one after another, each started by the end of the one before.
		iManager.m_guiGameOverTitlePanel.GetComponent<TweenPosition>().onFinished = iManager.OnPerformStartPerfectCoins;
		// A UITweener calls onFinished once, when its elapsed real time reaches duration, and then
		// disables itself; with the default duration of 1 the six panels take about six seconds if
		// each handler starts the next tween.
		iManager.m_guiGameOverPerfectPanel.GetComponent<TweenPosition>().onFinished = iManager.OnPerformStartTooSlowCoins;
		iManager.m_guiGameOverTooSlowPanel.GetComponent<TweenPosition>().onFinished = iManager.OnPerformStartReachedCoins;
		iManager.m_guiGameOverCoinsPanel.GetComponent<TweenPosition>().onFinished = iManager.OnPerformStartPoints;
		iManager.m_guiGameOverPointsPanel.GetComponent<TweenPosition>().onFinished = iManager.OnPerformStartSharing;
		// The chain ends at the sharing panel, whose end calls OnTweenEnded instead of starting
		// another panel.
		iManager.m_guiGameOverSharingPanel.GetComponent<TweenPosition>().onFinished = iManager.OnTweenEnded;

		iManager.m_guiLoadingPanel = Panel("Loading", iGUI);
		Label("LoadingText", iManager.m_guiLoadingPanel, "Loading...");

		GameObject goOptions = Panel("Options", iGUI);
		// The options manager holds the same MainMenu object as GUIManager.
		iOptions.m_guiMainScreen = goMenu;
		iOptions.m_guiOptionMenuPanel = goOptions;
		// The sound and music buttons pass their own sprite names instead of the Button_ default.
		iOptions.m_guiSoundOnOffButton = Button("SoundOnOff", goOptions, iOptions.OnSoundOnOffClick, "ButtonIcons_Sound");
		iOptions.m_guiMusicOnOffButton = Button("MusicOnOff", goOptions, iOptions.OnMusicOnOffClick, "ButtonIcons_BGM");
		Button("OptionsBack", goOptions, iOptions.OnTapBackClick);
	}

	private static void BuildShop(GameObject iGUI, GameObject iShopCamera)
	{
		ShopManager smShop = iGUI.AddComponent<ShopManager>();
		// transform.Find takes only a direct child of GUI named MainMenu, which BuildMenus made.
		smShop.m_goMainGameScreen = iGUI.transform.Find("MainMenu").gameObject;
		smShop.m_goShopCamera = iShopCamera;
		smShop.m_goScreenShopPanel = Panel("ShopScreen", iGUI);
		Button("ShopBack", smShop.m_goScreenShopPanel, smShop.OnBackClick);
		smShop.m_guiMoneyText = Label("Money", smShop.m_goScreenShopPanel, "0");

		// MainPanel is active itself but sits under the hidden ShopScreen, so it shows only once
		// ShopScreen does.
		smShop.m_goMainPanel = Panel("MainPanel", smShop.m_goScreenShopPanel, true);
		Button("ArmorShop", smShop.m_goMainPanel, smShop.OnArmorShopClick);
		Button("WeaponShop", smShop.m_goMainPanel, smShop.OnWeaponShopClick);
		Button("ShieldShop", smShop.m_goMainPanel, smShop.OnShieldShopClick);
		Button("HelmetShop", smShop.m_goMainPanel, smShop.OnHelmetShopClick);

		smShop.m_goObjectShopPanel = Panel("ObjectPanel", smShop.m_goScreenShopPanel);
		smShop.m_guiDescription = Label("Description", smShop.m_goObjectShopPanel, string.Empty);
		Button("Next", smShop.m_goObjectShopPanel, smShop.OnNextButtonClick);
		Button("Prev", smShop.m_goObjectShopPanel, smShop.OnPrevButtonClick);
		smShop.m_guiBuyButton = Button("Buy", smShop.m_goObjectShopPanel, smShop.OnBuyEquipObjectClick);
		// BuyText and BuyLock are children of the Buy button; the lock label starts hidden.
		smShop.m_guiBuyButtonText = Label("BuyText", smShop.m_guiBuyButton, string.Empty);
		smShop.m_guiBuyLockedIcon = Label("BuyLock", smShop.m_guiBuyButton, "Locked");
		smShop.m_guiBuyLockedIcon.SetActive(false);
		Button("CameraRotate", smShop.m_goObjectShopPanel, smShop.OnCameraRotateClick);
		// RotateCamera has no onClick, so a click does nothing; GameHost's press and release reach
		// it through OnPress on RotateCameraButtonPressed.
		Button("RotateCamera", smShop.m_goObjectShopPanel, null).AddComponent<RotateCameraButtonPressed>();
	}

	private static GameObject Child(string iName, GameObject iParent)
	{
		GameObject goChild = new GameObject(iName);
		// A null parent leaves the object at the scene root.
		if (iParent != null)
		{
			goChild.transform.parent = iParent.transform;
		}
		return goChild;
	}

	/// <summary>
	/// A GUI panel, hidden unless iShown.
	/// </summary>
	private static GameObject Panel(string iName, GameObject iParent, bool iShown = false)
	{
		GameObject goPanel = Child(iName, iParent);
		goPanel.SetActive(iShown);
		// Nested panels such as MainPanel and ObjectPanel are listed too, in creation order.
		m_aPanels.Add(goPanel);
		return goPanel;
	}

	private static GameObject Label(string iName, GameObject iParent, string iText)
	{
		GameObject goLabel = Child(iName, iParent);
		goLabel.AddComponent<UILabel>().text = iText;
		return goLabel;
	}

	private static GameObject Button(string iName, GameObject iParent, Action iOnClick, string iSprite = null)
	{
		GameObject goButton = Child(iName, iParent);
		goButton.AddComponent<BoxCollider>();
		UIButton uibButton = goButton.AddComponent<UIButton>();
		// The default sprite is Button_ plus the name, so Start gets Button_Start; + binds tighter
		// than ??, so a given sprite replaces the whole default.
		uibButton.normalSprite = iSprite ?? "Button_" + iName;
		uibButton.onClick = iOnClick;
		return goButton;
	}

	/// <summary>
	/// A panel that slides in with a tween, which waits disabled until the game starts it.
	/// </summary>
	private static GameObject Sliding(string iName, GameObject iParent)
	{
		GameObject goPanel = Child(iName, iParent);
		// Left enabled, the tween would start counting at once and call onFinished after its
		// duration with no PlayForward; PlayForward turns it on.
		goPanel.AddComponent<TweenPosition>().enabled = false;
		return goPanel;
	}

	private static GameObject[] Popups<T>(string iName, GameObject iParent, string iText) where T : UITweener, new()
	{
		GameObject[] aPopups = new GameObject[3];
		for (int i = 0; i < aPopups.Length; ++i)
		{
			// Names count from 1: Miss1, Miss2, Miss3.
			aPopups[i] = Label(iName + (i + 1), iParent, iText);
			aPopups[i].AddComponent<T>().enabled = false;
		}
		return aPopups;
	}

	private static GameObject Particle(string iName, GameObject iParent)
	{
		GameObject goParticle = Child(iName, iParent);
		goParticle.AddComponent<ParticleSystem>();
		return goParticle;
	}

	private static GameObject Slot(string iName, GameObject iParent)
	{
		GameObject goSlot = Child(iName, iParent);
		goSlot.AddComponent<MeshFilter>();
		// GameHost.Look reads the MeshFilter's mesh and the Renderer's texture of each slot.
		goSlot.AddComponent<Renderer>();
		return goSlot;
	}

	private static GameObject Point(string iName, Vector3 iPosition)
	{
		// Created without a parent, so the position is in world space.
		GameObject goPoint = new GameObject(iName);
		goPoint.transform.position = iPosition;
		return goPoint;
	}

	private static AudioClip[] Clips(params string[] iNames)
	{
		// One blank clip per name, in the order given.
		return Array.ConvertAll(iNames, sName => new AudioClip { name = sName });
	}

	/// <summary>
	/// A child per mesh id of the gear tables (the ids that are not texture paths), each with a
	/// blank mesh of that name for the avatar's slots to share.
	/// </summary>
	private static void MeshDonors(GameObject iParent, params Type[] iTables)
	{
		foreach (Type tTable in iTables)
		{
			// Public static fields include constants, so each id declared in a table is visited.
			foreach (FieldInfo fiField in tTable.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// Each such field must hold a string, or the cast throws.
				string sId = (string)fiField.GetValue(null);
				// Both none ids of the helmet table are skipped in every table, so a table that
				// shares those values gets no child for them.
				if (!sId.Contains("/") && sId != PLAYER_HELMET_TYPE.PHT_NONE && sId != PLAYER_HELMET_TYPE.PHT_TEXTUTE_NONE)
				{
					// The child and its mesh share the id as their name; an id found in two tables
					// gives two children of that name.
					Child(sId, iParent).AddComponent<MeshFilter>().sharedMesh = new Mesh { name = sId };
				}
			}
		}
	}
}
