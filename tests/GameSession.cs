using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's scene and clock are shared by every run, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started through the example's own start and driven through its commands, on a
/// PlayerPrefs file of its own (empty, or holding the given key=value lines), with what it prints
/// captured.
/// </summary>
public sealed class GameSession : IDisposable
{
	private readonly StringWriter m_swOutput = new StringWriter();
	private readonly TextWriter m_twConsole = Console.Out;
	private readonly string m_sPrefsPath = Path.GetTempFileName();

	public GameSession(params string[] iPrefs)
	{
		File.WriteAllLines(m_sPrefsPath, iPrefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", m_sPrefsPath);
		Console.SetOut(m_swOutput);
		StartRun();
	}

	/// <summary>
	/// Everything printed since the game started.
	/// </summary>
	public string Output
	{
		get { return m_swOutput.ToString(); }
	}

	/// <summary>
	/// A new run of the game on the same saved prefs, with the static state reset as a new process
	/// would have it.
	/// </summary>
	public void StartRun()
	{
		Host.Reset();
		ShopGameObjects.ShopObjectsHelmets.Clear();
		ShopGameObjects.ShopObjectsArmors.Clear();
		ShopGameObjects.ShopObjectsShields.Clear();
		ShopGameObjects.ShopObjectsWeapons.Clear();
		GameplayStaticParams.TUTORIAL_ACTIVE = true;
		GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE = false;
		GameplayStaticParams.BANNER_ACTIVE = true;
		GameHost.Start();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Do(params string[] iCommands)
	{
		StringBuilder sbOutput = m_swOutput.GetStringBuilder();
		int iStart = sbOutput.Length;
		foreach (string sCommand in iCommands)
		{
			GameHost.Execute(sCommand);
		}
		return sbOutput.ToString(iStart, sbOutput.Length - iStart);
	}

	/// <summary>
	/// Runs frame by frame until `look` matches the pattern; returns that look.
	/// </summary>
	public string WaitFor(string iPattern, float iMaxSeconds = 15.0f)
	{
		for (int i = 0; i < iMaxSeconds * Application.targetFrameRate; ++i)
		{
			string sLook = Do("look");
			if (Regex.IsMatch(sLook, iPattern))
			{
				return sLook;
			}
			Host.Frame();
		}
		throw new Exception("never saw " + iPattern + " in:\n" + Do("look"));
	}

	/// <summary>
	/// Waits until a walking enemy is in the zone, then swipes toward its side; returns what the
	/// swipe printed and the look after it.
	/// </summary>
	public string StrikeWhen(string iZone)
	{
		string sLook = WaitFor(@"ES_WALK, zone " + iZone);
		string sSide = Regex.Match(sLook, @"enemy (\w+): [^\n]*ES_WALK, zone " + iZone).Groups[1].Value;
		return Do("swipe " + sSide, "look");
	}

	/// <summary>
	/// A value saved in the PlayerPrefs file, or null.
	/// </summary>
	public string Pref(string iKey)
	{
		foreach (string sLine in File.ReadAllLines(m_sPrefsPath))
		{
			if (sLine.StartsWith(iKey + "="))
			{
				return sLine.Substring(iKey.Length + 1);
			}
		}
		return null;
	}

	public void Dispose()
	{
		Console.SetOut(m_twConsole);
		Environment.SetEnvironmentVariable("PLAYERPREFS", null);
		File.Delete(m_sPrefsPath);
		Assert.DoesNotContain("exception", Output);
	}
}
