using Xunit;

public class ShopTests
{
	/// <summary>
	/// A bought item stays bought: the next run wears the saved outfit, with its effect on play,
	/// and shows the item unlocked.
	/// </summary>
	[Fact]
	public void BoughtShieldIsWornAndUnlockedOnTheNextRun()
	{
		using GameSession gsGame = new GameSession("money=100");
		gsGame.Do("click Blacksmith", "click ShieldShop", "click Next", "click Buy");
		Assert.Equal("70", gsGame.Pref("money"));
		Assert.Equal("1", gsGame.Pref("shield2"));

		gsGame.StartRun();
		string sLook = gsGame.Do("look");
		Assert.Contains("gear ShieldSlot: mesh Shield01, texture Visual Assets/11kAnimatedFantasyHeroes/Textures/Shield01_02_diffuse", sLook);
		Assert.Contains("[ShieldValue]: 0.28", gsGame.Output);
		sLook = gsGame.Do("click Blacksmith", "click ShieldShop", "look");
		Assert.Contains("label Money: 70", sLook);
		Assert.Contains("label BuyText: Equip!", sLook);
	}
}
