using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class PlayTests
{
	private const string m_sGameLoop = "tutorial_active=0";

	[Fact]
	public void TapToStartShowsTheHudAndOneEnemyFromTheBottom()
	{
		using GameSession gsGame = new GameSession();
		string sLook = gsGame.Do("click Start", "wait 1", "look");

		Assert.Contains("panels: InGame\n", sLook);
		Assert.Contains("label Points: 0", sLook);
		Assert.Contains("life icons: 1", sLook);
		Assert.Single(Regex.Matches(sLook, "enemy "));
		Assert.Matches("enemy down: distance 2.[0-9]+, ES_WALK", sLook);
	}

	[Fact]
	public void PerfectStrikeKillsTheHeadAndTheNextHordeHasTwoMore()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop);
		gsGame.Do("click Start");
		string sStrike = gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT");

		Assert.Contains("particle: ParticleHitEnemy plays", sStrike);
		Assert.Contains("sound: GameSoundEffect plays SwordHit", sStrike);
		Assert.Contains("label Points: 1", sStrike);
		Assert.Contains("label Perfect1: Perfect!", sStrike);
		Assert.Matches("hero: facing [^\n]*, clip AttackMelee", sStrike);
		Assert.Matches("ES_DEAD, [^\n]*, clip Death", sStrike);
		string sLater = gsGame.Do("wait 1", "look");
		Assert.Contains("particle: ParticleEnemyDeathSkull_Ground plays", sLater);
		Assert.DoesNotContain("enemy ", sLater);
		Assert.Equal(3, Regex.Matches(gsGame.Do("wait 1", "look"), "ES_WALK").Count);
	}

	/// <summary>
	/// A tap starts no attack; a strike in the miss band only misses; a strike toward a side with
	/// no enemy kills nothing.
	/// </summary>
	[Fact]
	public void TooEarlyStrikeMissesWhileATapOrTheWrongSideStrikesNothing()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop);
		gsGame.Do("click Start");
		string sSide = Regex.Match(gsGame.WaitFor("ES_WALK, zone ES_MISS"), @"enemy (\w+):").Groups[1].Value;

		Assert.DoesNotContain("sound:", gsGame.Do("swipe touch"));
		string sMiss = gsGame.Do("swipe " + sSide, "look");
		Assert.Contains("debug: GM_PLAYERMISSENEMY", sMiss);
		Assert.Contains("label Miss1: Miss!", sMiss);
		Assert.Contains("sound: GameSoundEffect plays SwordMiss", sMiss);
		Assert.Contains("ES_WALK", sMiss);

		Dictionary<string, string> dOpposite = new Dictionary<string, string> { { "up", "down" }, { "down", "up" }, { "left", "right" }, { "right", "left" } };
		string sWrong = gsGame.Do("wait 0.6", "swipe " + dOpposite[sSide], "look");
		Assert.Contains("sound: GameSoundEffect plays SwordMiss", sWrong);
		Assert.Contains("label Points: 0", sWrong);
		Assert.Contains("zone ES_PLAYERCANHIT_SLOW", sWrong);
		Assert.Contains("ES_WALK", sWrong);
	}

	/// <summary>
	/// The first run freezes on the first enemy in the band until a down swipe; the choice of
	/// "don't show again" is saved either way and rules the next run.
	/// </summary>
	[Fact]
	public void TutorialFreezesUntilADownSwipeAndRemembersDontShowAgain()
	{
		using GameSession gsGame = new GameSession();
		gsGame.Do("click Start");
		string sFrozen = gsGame.WaitFor("panels: InGame, Tutorial\n");
		Assert.Contains("enemy down: distance 1.04, ES_WALK, zone ES_PLAYERCANHIT_PERFECT", sFrozen);
		Assert.Contains("enemy down: distance 1.04, ES_WALK", gsGame.Do("wait 1", "look"));
		string sKill = gsGame.Do("swipe down", "look");
		Assert.Contains("panels: InGame\n", sKill);
		Assert.Single(Regex.Matches(sKill, "plays SwordMiss"));
		Assert.Contains("label Points: 1", sKill);
		Assert.Equal("1", gsGame.Pref("tutorial_active"));

		gsGame.StartRun();
		gsGame.Do("click Start");
		gsGame.WaitFor("panels: InGame, Tutorial\n");
		Assert.Contains("label Checkmark: x", gsGame.Do("click HideTutorial", "look"));
		gsGame.Do("swipe down");
		Assert.Equal("0", gsGame.Pref("tutorial_active"));

		gsGame.StartRun();
		gsGame.Do("click Start");
		Assert.Contains("panels: InGame\n", gsGame.WaitFor("zone ES_PLAYERCANHIT_PERFECT"));
	}

	/// <summary>
	/// The third armour gives three lives; each hit stops every enemy and, a second later, costs a
	/// life and brings a new horde, until the last one ends the game.
	/// </summary>
	[Fact]
	public void EachHitCostsALifeUntilTheLastEndsTheGame()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop, "money=4000");
		gsGame.Do("click Blacksmith", "click ArmorShop", "click Prev", "click Buy", "click ShopBack", "click ShopBack");
		Assert.Contains("life icons: 3", gsGame.Do("click Start", "look"));

		for (int iLives = 3; iLives > 1; --iLives)
		{
			gsGame.WaitFor("ES_ATTACKING");
			string sHit = gsGame.Do("wait 0.6", "look");
			Assert.Contains("sound: GameSoundEffect plays HeroHurt", sHit);
			Assert.Contains("clip Hit", sHit);
			Assert.Contains("ES_IDLE", sHit);
			Assert.DoesNotContain("ES_WALK", sHit);
			string sRelive = gsGame.Do("wait 1.2", "look");
			Assert.Contains("particle: ParticleRelive plays", sRelive);
			Assert.Contains("life icons: " + (iLives - 1), sRelive);
			Assert.Contains("ES_WALK", sRelive);
		}
		gsGame.WaitFor("ES_ATTACKING");
		Assert.Contains("panels: GameOver", gsGame.Do("wait 1.8", "look"));
	}

	/// <summary>
	/// 2 coins for a perfect kill and 1 for a slow one are banked at game over, while the panels
	/// slide in one after another.
	/// </summary>
	[Fact]
	public void GameOverSlidesThePanelsInAndBanksTheCoins()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop, "money=10");
		gsGame.Do("click Start");
		gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT");
		gsGame.StrikeWhen("ES_PLAYERCANHIT_SLOW");
		gsGame.WaitFor("ES_ATTACKING");
		string sDead = gsGame.Do("wait 1.6", "look");

		Assert.Contains("sound: GameSoundEffect plays HeroDeath", sDead);
		Assert.Contains("panels: GameOver\n", sDead);
		Assert.Contains("label PerfectCount: \n", sDead);
		Assert.Equal("13", gsGame.Pref("money"));
		string sFirst = gsGame.Do("wait 1.1", "look");
		Assert.Contains("clip Death", sFirst);
		Assert.Contains("label PerfectCount: Perfect x 1!", sFirst);
		Assert.Contains("label TooSlowCount: \n", sFirst);
		string sAll = gsGame.Do("wait 4", "look");
		Assert.Contains("label TooSlowCount: Too Slow x 1!", sAll);
		Assert.Contains("label CoinsCount: x 3!", sAll);
		Assert.Contains("label KillsCount: 2 Kills!", sAll);
	}

	/// <summary>
	/// Restart shows an interstitial behind the loading panel, then the menu, with points, lives
	/// and horde size reset; once an interstitial has failed to load, none is asked for again.
	/// </summary>
	[Fact]
	public void RestartShowsAnInterstitialThenAFreshGame()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop);
		gsGame.Do("click Start");
		gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT");
		gsGame.WaitFor("panels: GameOver");

		string sRestart = gsGame.Do("click Restart", "look");
		Assert.Contains("interstitial: shown", sRestart);
		Assert.Contains("panels: MainMenu, Loading\n", sRestart);
		string sClosed = gsGame.Do("wait 1.1", "look");
		Assert.Contains("interstitial: closed", sClosed);
		Assert.Contains("panels: MainMenu\n", sClosed);
		string sFresh = gsGame.Do("click Start", "look");
		Assert.Contains("label Points: 0", sFresh);
		Assert.Contains("life icons: 1", sFresh);
		Assert.Single(Regex.Matches(sFresh, "ES_WALK"));

		GoogleMobileAd.FailInterstitialLoading();
		gsGame.WaitFor("panels: GameOver");
		sRestart = gsGame.Do("click Restart", "look");
		Assert.DoesNotContain("interstitial", sRestart);
		Assert.Contains("panels: MainMenu\n", sRestart);
	}

	/// <summary>
	/// The bands follow the worn gear: hammer9 (1.5) and shield9 (0.15) strike from the square
	/// root of 1.5, perfect down to that of 0.825, slow down to that of 0.15, where the enemy
	/// attacks; the miss band starts at 2 and runs down to the square root of 1.5 + 0.4 x 0.15.
	/// </summary>
	[Fact]
	public void StrikeBandsFollowTheWornWeaponAndShield()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop, "money=2000");
		gsGame.Do("click Blacksmith", "click WeaponShop", "click Prev", "click Buy", "click ShopBack",
			"click ShieldShop", "click Prev", "click Buy", "click ShopBack", "click ShopBack", "click Start");

		Assert.InRange(FirstDistance(gsGame, "ES_WALK, zone ES_MISS"), 1.92f, 2.0f);
		Assert.InRange(FirstDistance(gsGame, "ES_WALK, zone ES_PLAYERCANHIT_PERFECT"), 1.18f, 1.2247f);
		Assert.InRange(FirstDistance(gsGame, "ES_WALK, zone ES_PLAYERCANHIT_SLOW"), 0.87f, 0.9083f);
		Assert.InRange(FirstDistance(gsGame, "ES_ATTACKING"), 0.35f, 0.3873f);
	}

	/// <summary>
	/// Kills move the head of the horde on, through hordes of 1, 3, 5 and more, also after a lost
	/// life has put every enemy back into the pool; a horde larger than the pool of 30 brings 30.
	/// </summary>
	[Fact]
	public void TheHeadMovesOnThroughGrowingHordes()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop, "money=1500");
		gsGame.Do("click Blacksmith", "click ArmorShop", "click Next", "click Buy", "click ShopBack", "click ShopBack", "click Start");
		Assert.Single(Regex.Matches(gsGame.WaitFor("ES_WALK"), "ES_WALK"));
		gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT");
		gsGame.WaitFor("ES_ATTACKING");
		gsGame.Do("wait 1.6");

		for (int iHorde = 3; iHorde <= 29; iHorde += 2)
		{
			Assert.Equal(iHorde, Regex.Matches(gsGame.WaitFor("ES_WALK"), "ES_WALK").Count);
			for (int i = 0; i < iHorde; ++i)
			{
				gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT");
			}
		}
		Assert.Contains("label Points: 225", gsGame.Do("look"));
		Assert.Equal(30, Regex.Matches(gsGame.WaitFor("ES_WALK"), "ES_WALK").Count);
		Assert.Contains("label Points: 226", gsGame.StrikeWhen("ES_PLAYERCANHIT_PERFECT"));
	}

	/// <summary>
	/// Four quick strikes in the miss band with the fastest helmet: the fourth, while all three
	/// miss popups still turn, reuses one and is handled in full.
	/// </summary>
	[Fact]
	public void QuickMissesReuseTheMissPopups()
	{
		using GameSession gsGame = new GameSession(m_sGameLoop, "money=1000");
		gsGame.Do("click Blacksmith", "click HelmetShop", "click Prev", "click Buy", "click ShopBack", "click ShopBack", "click Start");
		string sSwipe = "swipe " + Regex.Match(gsGame.WaitFor("ES_WALK, zone ES_MISS"), @"enemy (\w+):").Groups[1].Value;
		string sMisses = gsGame.Do(sSwipe, "wait 0.04", sSwipe, "wait 0.04", sSwipe, "wait 0.04", sSwipe, "look");
		Assert.Equal(8, Regex.Matches(sMisses, "plays SwordMiss").Count);
		Assert.Contains("label Miss3: Miss!", sMisses);
	}

	private static float FirstDistance(GameSession iGame, string iState)
	{
		string sLook = iGame.WaitFor(iState);
		return float.Parse(Regex.Match(sLook, @"distance ([\d.]+), " + iState).Groups[1].Value, CultureInfo.InvariantCulture);
	}
}
