using Xunit;

public class ShopTests
{
	private static readonly string m_sTextures = "Visual Assets/11kAnimatedFantasyHeroes/Textures/";

	/// <summary>
	/// A category previews the worn item; next and prev wrap round the list; the buy button shows
	/// "Equip!", an affordable price, or a price too dear with the lock and no clicks; buying takes
	/// the cost and saves money, unlock and the thirteen outfit values; back from a category
	/// re-dresses the hero in the chosen outfit, back from the shop returns to the menu.
	/// </summary>
	[Fact]
	public void BlacksmithPreviewsBuysAndEquipsHelmets()
	{
		using GameSession gsGame = new GameSession("money=100");
		string sLook = gsGame.Do("click Blacksmith", "look");
		Assert.Contains("panels: ShopScreen, MainPanel\n", sLook);
		Assert.Contains("label Money: 100", sLook);

		sLook = gsGame.Do("click HelmetShop", "look");
		Assert.Contains("panels: ShopScreen, ObjectPanel\n", sLook);
		Assert.Contains("label Description: No Helmet no bonus!", sLook);
		Assert.Contains("label BuyText: Equip!", sLook);
		sLook = gsGame.Do("click Prev", "look");
		Assert.Contains("gear HelmetSlot: mesh helmet03, texture " + m_sTextures + "Helmet03_03_diffuse", sLook);
		Assert.Contains("label BuyText: 1000", sLook);
		Assert.Contains("label BuyLock: Locked", sLook);
		Assert.Contains("button Buy: sprite Button_Buy, takes no clicks", sLook);
		Assert.Contains("Buy can't be clicked", gsGame.Do("click Buy"));
		sLook = gsGame.Do("click Next", "click Next", "look");
		Assert.Contains("label Description: This Helmet give you   attacking velocity +1!", sLook);
		Assert.Contains("label BuyText: 30", sLook);
		Assert.DoesNotContain("BuyLock", sLook);
		Assert.Contains("button Buy: sprite Button_Buy, takes clicks", sLook);

		sLook = gsGame.Do("click Buy", "look");
		Assert.Contains("label BuyText: Equip!", sLook);
		Assert.Contains("label Money: 70", sLook);
		Assert.Equal("70", gsGame.Pref("money"));
		Assert.Equal("1", gsGame.Pref("helmet2"));
		string[] aOutfit =
		{
			m_sTextures + "Warrior01_diffuse", "shoulder_left_01", "shoulder_right_01", m_sTextures + "Shoulder01_01_diffuse",
			"brace_left_01", "brace_right_01", m_sTextures + "Bracers01_01_diffuse", "Shield01", m_sTextures + "Shield01_01_diffuse",
			"helmet01", m_sTextures + "Helmet01_01_diffuse", "Sword01", "Visual Assets/Fantasy01/FantasyWeaponsSet/textures/Sword_01_diffuse"
		};
		string[] aKeys =
		{
			"armor_texture", "shoulder_left_mesh", "shoulder_right_mesh", "shoulder_texture", "brace_left_mesh", "brace_right_mesh",
			"brace_texture", "shield_mesh", "shield_texture", "helmet_mesh", "helmet_texture", "weapon_mesh", "weapon_texture"
		};
		for (int i = 0; i < aKeys.Length; ++i)
		{
			Assert.Equal(aOutfit[i], gsGame.Pref("equip_" + aKeys[i]));
		}

		sLook = gsGame.Do("click Next", "look");
		Assert.Contains("gear HelmetSlot: mesh helmet01, texture " + m_sTextures + "Helmet01_02_diffuse", sLook);
		Assert.Contains("label BuyText: 60", sLook);
		sLook = gsGame.Do("click ShopBack", "look");
		Assert.Contains("panels: ShopScreen, MainPanel\n", sLook);
		Assert.Contains("gear HelmetSlot: mesh helmet01, texture " + m_sTextures + "Helmet01_01_diffuse", sLook);
		Assert.Contains("panels: MainMenu\n", gsGame.Do("click ShopBack", "look"));
	}

	/// <summary>
	/// Held down, the button turns the shop camera round the hero at 40 degrees a second: 31
	/// frames of a thirtieth of a second from (0, 1.5, 3).
	/// </summary>
	[Fact]
	public void HoldingRotateCameraTurnsTheShopCamera()
	{
		using GameSession gsGame = new GameSession();
		gsGame.Do("click Blacksmith", "click WeaponShop");
		Assert.Contains("shop camera: (1.98, 1.50, 2.25)", gsGame.Do("press RotateCamera", "wait 1", "release RotateCamera", "look"));
		Assert.Contains("shop camera: (1.98, 1.50, 2.25)", gsGame.Do("wait 1", "look"));
	}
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
