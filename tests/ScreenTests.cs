using Xunit;

public class ScreenTests
{
	/// <summary>
	/// A first run plays the theme; the switches flip their sprites, stop the music or the effects
	/// and are saved; the next run starts as saved, and a second click turns a switch back.
	/// </summary>
	[Fact]
	public void OptionsSwitchSoundAndMusicAndAreSaved()
	{
		using GameSession gsGame = new GameSession("tutorial_active=0");
		Assert.Contains("sound: GameMusic plays MainTheme", gsGame.Output);
		string sLook = gsGame.Do("click Options", "look");
		Assert.Contains("panels: Options\n", sLook);
		Assert.Contains("button SoundOnOff: sprite ButtonIcons_Sound", sLook);
		Assert.Contains("button MusicOnOff: sprite ButtonIcons_BGM,", sLook);
		sLook = gsGame.Do("click SoundOnOff", "click MusicOnOff", "look");
		Assert.Contains("sound: GameMusic stops", sLook);
		Assert.Contains("button SoundOnOff: sprite ButtonIcons_Mute", sLook);
		Assert.Contains("button MusicOnOff: sprite ButtonIcons_BGMOff", sLook);
		Assert.Equal("0", gsGame.Pref("sound_onoff"));
		Assert.Equal("0", gsGame.Pref("music_onoff"));
		gsGame.Do("click OptionsBack", "click Start");
		Assert.DoesNotContain("sound:", gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT"));

		int iBefore = gsGame.Output.Length;
		gsGame.StartRun();
		string sStart = gsGame.Output.Substring(iBefore);
		Assert.StartsWith("sound: GameMusic stops", sStart.Substring(sStart.LastIndexOf("sound: GameMusic")));
		sLook = gsGame.Do("click Options", "look");
		Assert.Contains("button SoundOnOff: sprite ButtonIcons_Mute", sLook);
		Assert.Contains("button MusicOnOff: sprite ButtonIcons_BGMOff", sLook);
		sLook = gsGame.Do("click SoundOnOff", "click MusicOnOff", "look");
		Assert.Contains("sound: GameMusic plays MainTheme", sLook);
		Assert.Contains("button SoundOnOff: sprite ButtonIcons_Sound", sLook);
		Assert.Equal("1", gsGame.Pref("sound_onoff"));
		Assert.Equal("1", gsGame.Pref("music_onoff"));
		Assert.Contains("panels: MainMenu\n", gsGame.Do("click OptionsBack", "look"));
	}

	[Fact]
	public void ShareOpensThePageAfterGameOver()
	{
		using GameSession gsGame = new GameSession("tutorial_active=0");
		gsGame.Do("click Start");
		gsGame.WaitFor("panels: GameOver");
		Assert.Contains("url opened: fb://page/000000000000000", gsGame.Do("wait 5", "click Share"));
	}

	[Fact]
	public void OverlayCountsTheFramesOfTheLastSecondAndNamesTheLevel()
	{
		using GameSession gsGame = new GameSession();
		Assert.Contains("overlay: 0 | MainGame", gsGame.Do("look"));
		Assert.Contains("overlay: 31 | MainGame", gsGame.Do("wait 1.1", "look"));
	}

	/// <summary>
	/// 2 degrees a second about the up axis: 451 frames of a thirtieth of a second are 30 degrees.
	/// </summary>
	[Fact]
	public void BloomTurnsAboutTheUpAxis()
	{
		using GameSession gsGame = new GameSession();
		Assert.Contains("bloom facing: (0.50, 0.00, 0.87)", gsGame.Do("wait 15", "look"));
	}
}
