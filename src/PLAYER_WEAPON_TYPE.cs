/*
 * Identifiers for nine weapon models, three each of swords, axes and hammers, each with three
 * texture paths. Path points to a different folder from the armor, helmet and shield tables.
 * Texture files are shared per weapon kind and not per model: every sword maps to Sword_01,
 * Sword_02 and Sword_03. So PWT_SWORD_02_TEXTURE_01 and PWT_SWORD_01_TEXTURE_01 are equal strings,
 * and only the model name tells the swords apart.
 */
using UnityEngine;

public class PLAYER_WEAPON_TYPE {
	
	/// <summary>
	/// Must stay above the texture fields, because static initializers run in textual order.
	/// </summary>
	static readonly string Path = "Visual Assets/Fantasy01/FantasyWeaponsSet/textures/";
	
	public static readonly string PWT_SWORD_01 = "Sword01";
	
	public static readonly string PWT_SWORD_01_TEXTURE_01 = Path + "Sword_01_diffuse";
	public static readonly string PWT_SWORD_01_TEXTURE_02 = Path + "Sword_02_diffuse";
	public static readonly string PWT_SWORD_01_TEXTURE_03 = Path + "Sword_03_diffuse";
	
	public static readonly string PWT_SWORD_02 = "Sword02";
	
	/// <summary>
	/// Same three files as Sword01; only the model name "Sword02" differs.
	/// </summary>
	public static readonly string PWT_SWORD_02_TEXTURE_01 = Path + "Sword_01_diffuse";
	public static readonly string PWT_SWORD_02_TEXTURE_02 = Path + "Sword_02_diffuse";
	public static readonly string PWT_SWORD_02_TEXTURE_03 = Path + "Sword_03_diffuse";
	
	public static readonly string PWT_SWORD_03 = "Sword03";
	
	public static readonly string PWT_SWORD_03_TEXTURE_01 = Path + "Sword_01_diffuse";
	public static readonly string PWT_SWORD_03_TEXTURE_02 = Path + "Sword_02_diffuse";
	public static readonly string PWT_SWORD_03_TEXTURE_03 = Path + "Sword_03_diffuse";
	
	public static readonly string PWT_AXE_01 = "Axe01";
	
	/// <summary>
	/// Axes follow the same rule as swords: Axe01, Axe02 and Axe03 all use Axe_01, Axe_02 and
	/// Axe_03.
	/// </summary>
	public static readonly string PWT_AXE_01_TEXTURE_01 = Path + "Axe_01_diffuse";
	public static readonly string PWT_AXE_01_TEXTURE_02 = Path + "Axe_02_diffuse";
	public static readonly string PWT_AXE_01_TEXTURE_03 = Path + "Axe_03_diffuse";
	
	public static readonly string PWT_AXE_02 = "Axe02";
	
	public static readonly string PWT_AXE_02_TEXTURE_01 = Path + "Axe_01_diffuse";
	public static readonly string PWT_AXE_02_TEXTURE_02 = Path + "Axe_02_diffuse";
	public static readonly string PWT_AXE_02_TEXTURE_03 = Path + "Axe_03_diffuse";
	
	public static readonly string PWT_AXE_03 = "Axe03";
	
	public static readonly string PWT_AXE_03_TEXTURE_01 = Path + "Axe_01_diffuse";
	public static readonly string PWT_AXE_03_TEXTURE_02 = Path + "Axe_02_diffuse";
	public static readonly string PWT_AXE_03_TEXTURE_03 = Path + "Axe_03_diffuse";
	
	public static readonly string PWT_HAMMER_01 = "Hammer01";
	
	/// <summary>
	/// Hammers also share one set of three files across all three models.
	/// </summary>
	public static readonly string PWT_HAMMER_01_TEXTURE_01 = Path + "Hammer_01_diffuse";
	public static readonly string PWT_HAMMER_01_TEXTURE_02 = Path + "Hammer_02_diffuse";
	public static readonly string PWT_HAMMER_01_TEXTURE_03 = Path + "Hammer_03_diffuse";
	
	public static readonly string PWT_HAMMER_02 = "Hammer02";
	
	public static readonly string PWT_HAMMER_02_TEXTURE_01 = Path + "Hammer_01_diffuse";
	public static readonly string PWT_HAMMER_02_TEXTURE_02 = Path + "Hammer_02_diffuse";
	public static readonly string PWT_HAMMER_02_TEXTURE_03 = Path + "Hammer_03_diffuse";
	
	public static readonly string PWT_HAMMER_03 = "Hammer03";
	
	public static readonly string PWT_HAMMER_03_TEXTURE_01 = Path + "Hammer_01_diffuse";
	public static readonly string PWT_HAMMER_03_TEXTURE_02 = Path + "Hammer_02_diffuse";
	public static readonly string PWT_HAMMER_03_TEXTURE_03 = Path + "Hammer_03_diffuse";
}
