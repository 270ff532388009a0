using Xunit;

public class StartTests
{
	/// <summary>
	/// Preloading loads MainGame; PlayerStatistics writes the default gear in its Start and sends it
	/// through the hub to the observers that registered in theirs: the avatar wears it, the life
	/// icons, the attack time and the strike distances follow it.
	/// </summary>
	[Fact]
	public void FirstRunShowsTheMenuAndBannerInTheSavedDefaultGear()
	{
		using GameSession gsGame = new GameSession();
		string sLook = gsGame.Do("look");

		Assert.Contains("banner: shown at LowerCenter", gsGame.Output);
		Assert.Contains("[HelmetValue]: 0.6", gsGame.Output);
		Assert.Contains("[ShieldValue]: 0.3", gsGame.Output);
		Assert.Contains("[WeaponRange]: 1.1", gsGame.Output);
		Assert.Contains("level: MainGame", sLook);
		Assert.Contains("panels: MainMenu\n", sLook);
		Assert.Contains("gear HelmetSlot: mesh none", sLook);
		Assert.Contains("gear ArmorSlot: mesh none, texture Visual Assets/11kAnimatedFantasyHeroes/Textures/Warrior01_diffuse", sLook);
		Assert.Contains("gear ShieldSlot: mesh Shield01", sLook);
		Assert.Contains("gear WeaponSlot: mesh Sword01", sLook);
		Assert.Contains("life icons: 1", sLook);
		Assert.Contains("main camera: (-0.42, 2.68, 2.38)", sLook);
		Assert.Equal("none", gsGame.Pref("equip_helmet_mesh"));
		Assert.Equal("Shield01", gsGame.Pref("equip_shield_mesh"));
		Assert.Equal("Sword01", gsGame.Pref("equip_weapon_mesh"));
		Assert.Equal("false", gsGame.Pref("firstime"));
	}
}
