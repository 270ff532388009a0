/*
 * Runs the game from typed lines: Start registers the scene builders and pumps Host.Frame until
 * MainGame is the loaded level, then Run hands each line to Execute until input ends or a quit
 * arrives. Execute turns a command into frames, pointer changes, button calls or a printout. Look
 * finds objects through the names and the panel list that MainGameScene builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for a console: loads Preloading, runs the frames, and turns typed
/// commands into touches, taps and a look at the screen. Everything shown goes to the console.
/// </summary>
public static class GameHost
{
	private static readonly Vector3 m_vScreenCentre = new Vector3(240.0f, 400.0f, 0.0f);
	/// <summary>
	/// A diagonal drag of 0.7 by 0.7 gives about 99 pixels, still past SwipeControl's default touch
	/// radius of 10.
	/// </summary>
	private const float m_fSwipeLength = 100.0f;

	/// <summary>
	/// Unit drags on the screen, y growing upward.
	/// </summary>
	private static readonly Dictionary<string, Vector3> m_dSwipes = new Dictionary<string, Vector3>
	{
		{ "up", new Vector3(0.0f, 1.0f, 0.0f) },
		{ "down", new Vector3(0.0f, -1.0f, 0.0f) },
		{ "left", new Vector3(-1.0f, 0.0f, 0.0f) },
		{ "right", new Vector3(1.0f, 0.0f, 0.0f) },
		{ "up-left", new Vector3(-0.7f, 0.7f, 0.0f) },
		{ "up-right", new Vector3(0.7f, 0.7f, 0.0f) },
		{ "down-left", new Vector3(-0.7f, -0.7f, 0.0f) },
		{ "down-right", new Vector3(0.7f, -0.7f, 0.0f) },
		{ "touch", Vector3.zero },
	};

	/// <summary>
	/// Registers the scenes, loads Preloading and runs the frames until MainGame has started.
	/// </summary>
	public static void Start()
	{
		MainGameScene.Register();
		Application.LoadLevel("Preloading");
		while (Application.loadedLevelName != "MainGame")
		{
			Host.Frame();
		}
		// One more frame runs with MainGame loaded before any command is read.
		Host.Frame();
	}

	public static void Run(TextReader iInput)
	{
		string sLine;
		// A null at the end of input stops the loop before Execute sees it.
		while ((sLine = iInput.ReadLine()) != null && Execute(sLine))
		{
		}
	}

	/// <summary>
	/// Runs one command line and the frames it needs; false once the player quits.
	/// </summary>
	public static bool Execute(string iLine)
	{
		// At most two parts, so "click Restart" gives the command and "Restart", and an argument
		// may keep inner spaces.
		string[] aWords = iLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (aWords.Length == 0)
		{
			return true;
		}
		string sArgument = aWords.Length > 1 ? aWords[1].Trim() : string.Empty;
		switch (aWords[0])
		{
			case "wait":
				// Invariant culture reads "0.5" the same in every locale; a non-number throws out
				// of Execute.
				Wait(float.Parse(sArgument, CultureInfo.InvariantCulture));
				break;
			case "swipe":
				Swipe(sArgument);
				break;
			case "click":
				GameObject goButton = Clickable(sArgument);
				// A null from Clickable, whose reason is already on the console, or a button with
				// no onClick such as RotateCamera is skipped; a frame runs either way.
				goButton?.GetComponent<UIButton>().onClick?.Invoke();
				Host.Frame();
				break;
			case "press":
			case "release":
				// OnPress carries true for press and false for release, for listeners such as the
				// RotateCameraButtonPressed on the RotateCamera button.
				Clickable(sArgument)?.SendMessage("OnPress", aWords[0] == "press");
				Host.Frame();
				break;
			case "look":
				Look();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + iLine);
				break;
		}
		return true;
	}

	private static void Wait(float iSeconds)
	{
		// Rounded half to even: 0.5 s at 30 frames per second is 15 frames, and 0.05 s is 1.5 and
		// becomes 2; zero or negative results run no frames.
		int iFrames = (int)Math.Round(iSeconds * Application.targetFrameRate);
		for (int i = 0; i < iFrames; ++i)
		{
			Host.Frame();
		}
	}

	/// <summary>
	/// Press at the screen centre, drag, release: a frame each, and one more for the strike.
	/// </summary>
	private static void Swipe(string iDirection)
	{
		// "touch" maps to a zero drag, so the press and the release both land on the centre.
		if (!m_dSwipes.TryGetValue(iDirection, out Vector3 vDrag))
		{
			Console.WriteLine("unknown direction: " + iDirection);
			return;
		}
		Vector3 vEnd = m_vScreenCentre + vDrag * m_fSwipeLength;
		// Each pointer change gets its own frame, so a per-frame reader such as SwipeControl sees
		// the press first and then the release it measures against it.
		Input.SetPointer(true, m_vScreenCentre);
		Host.Frame();
		Input.SetPointer(true, vEnd);
		Host.Frame();
		Input.SetPointer(false, vEnd);
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// The named button, if it is shown and its collider takes clicks; otherwise says why not.
	/// </summary>
	private static GameObject Clickable(string iName)
	{
		// A label that shares the name is passed over, as it has no UIButton.
		GameObject goButton = Host.Objects.FirstOrDefault(goObject => goObject.name == iName && goObject.GetComponent<UIButton>() != null);
		if (goButton == null)
		{
			Console.WriteLine("no button " + iName);
			return null;
		}
		// activeInHierarchy fails when the button or any parent panel is inactive; every button
		// MainGameScene builds has the BoxCollider read here.
		if (!goButton.activeInHierarchy || !goButton.GetComponent<BoxCollider>().enabled)
		{
			Console.WriteLine(iName + " can't be clicked");
			return null;
		}
		return goButton;
	}

	private static GameObject Named(string iName)
	{
		return Host.Objects.FirstOrDefault(goObject => goObject.name == iName);
	}

	private static void Look()
	{
		Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("overlay: " + string.Join(" | ", GUI.Drawn));
		List<string> aPanels = new List<string>();
		foreach (GameObject goPanel in MainGameScene.m_aPanels)
		{
			if (goPanel.activeInHierarchy)
			{
				aPanels.Add(goPanel.name);
			}
		}
		Console.WriteLine("panels: " + string.Join(", ", aPanels));
		foreach (GameObject goObject in Host.Objects)
		{
			if (!goObject.activeInHierarchy)
			{
				continue;
			}
			UILabel uilLabel = goObject.GetComponent<UILabel>();
			if (uilLabel != null)
			{
				Console.WriteLine("label " + goObject.name + ": " + uilLabel.text.Replace("\n", " "));
			}
			UIButton uibButton = goObject.GetComponent<UIButton>();
			if (uibButton != null)
			{
				bool bTakesClicks = goObject.GetComponent<BoxCollider>().enabled;
				Console.WriteLine("button " + goObject.name + ": sprite " + uibButton.normalSprite + (bTakesClicks ? ", takes clicks" : ", takes no clicks"));
			}
		}
		int iLifeIcons = 0;
		// activeSelf counts the icons even while their InGame panel is hidden.
		for (int i = 1; i <= 3; ++i)
		{
			iLifeIcons += Named("LifeIcon" + i).activeSelf ? 1 : 0;
		}
		Console.WriteLine("life icons: " + iLifeIcons);

		GameObject goHero = Named(GameplayStaticParams.PLAYERNAME);
		Console.WriteLine("hero: facing " + goHero.transform.forward + ", clip " + goHero.GetComponent<Animation>().PlayingClip);
		foreach (string sSlot in new[] { "HelmetSlot", "ArmorSlot", "LeftShoulderSlot", "RightShoulderSlot", "LeftBraceSlot", "RightBraceSlot", "ShieldSlot", "WeaponSlot" })
		{
			GameObject goSlot = Named(sSlot);
			Mesh mMesh = goSlot.GetComponent<MeshFilter>().sharedMesh;
			// Renderer.material makes a material on first use, so a slot that has none gets one
			// here.
			Texture2D tTexture = goSlot.GetComponent<Renderer>().material.mainTexture;
			Console.WriteLine("gear " + sSlot + ": mesh " + (mMesh != null ? mMesh.name : "none") + ", texture " + (tTexture != null ? tTexture.name : "none"));
		}
		foreach (GameObject goObject in Host.Objects)
		{
			// Pooled enemies wait far off the field.
			EnemyBehaviour ebEnemy = goObject.GetComponent<EnemyBehaviour>();
			float fDistance = (goObject.transform.position - goHero.transform.position).magnitude;
			// Enemies print only when not in ES_INTOREPOSITORY and under 100 units from the hero.
			if (ebEnemy != null && ebEnemy.CurrentEnemyStatus != EnemyBehaviour.ENEMYSTATUS.ES_INTOREPOSITORY && fDistance < 100.0f)
			{
				// The distance shows two decimals: 3.14159 prints as 3.14.
				Console.WriteLine("enemy " + ebEnemy.EnemyPositionType.ToString().Substring(4).ToLowerInvariant()
					+ string.Format(CultureInfo.InvariantCulture, ": distance {0:0.00}, ", fDistance)
					+ ebEnemy.CurrentEnemyStatus + ", zone " + ebEnemy.CurrentEnemyZoneStatus + ", clip " + goObject.GetComponent<Animation>().PlayingClip);
			}
		}
		Console.WriteLine("main camera: " + Named("Main Camera").transform.position);
		Console.WriteLine("shop camera: " + Named(GameplayStaticParams.BLACKSMITHCAMERANAME).transform.position);
		Console.WriteLine("bloom facing: " + Named("Bloom").transform.forward);
	}
}
