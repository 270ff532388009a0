/*
 * Identifiers for three shield models, each with three texture paths built from Path. Texture file
 * names follow ShieldNN_VV_diffuse, where NN is the model and VV the variant.
 */
using UnityEngine;

public class PLAYER_SHIELD_TYPE {
	
	/// <summary>
	/// Must stay above the texture fields, because static initializers run in textual order.
	/// </summary>
	static readonly string Path = "Visual Assets/11kAnimatedFantasyHeroes/Textures/";
	
	public static readonly string PST_SHIELD_01 = "Shield01";
	
	public static readonly string PST_SHIELD_01_TEXTURE_01 = Path + "Shield01_01_diffuse";
	public static readonly string PST_SHIELD_01_TEXTURE_02 = Path + "Shield01_02_diffuse";
	public static readonly string PST_SHIELD_01_TEXTURE_03 = Path + "Shield01_03_diffuse";
	
	public static readonly string PST_SHIELD_02 = "Shield02";
	
	public static readonly string PST_SHIELD_02_TEXTURE_01 = Path + "Shield02_01_diffuse";
	public static readonly string PST_SHIELD_02_TEXTURE_02 = Path + "Shield02_02_diffuse";
	public static readonly string PST_SHIELD_02_TEXTURE_03 = Path + "Shield02_03_diffuse";
	
	public static readonly string PST_SHIELD_03 = "Shield03";
	
	public static readonly string PST_SHIELD_03_TEXTURE_01 = Path + "Shield03_01_diffuse";
	public static readonly string PST_SHIELD_03_TEXTURE_02 = Path + "Shield03_02_diffuse";
	public static readonly string PST_SHIELD_03_TEXTURE_03 = Path + "Shield03_03_diffuse";
}
