/*
 * Identifiers for three helmet models, each with three texture paths built from Path, plus "none"
 * values that stand for no helmet and no helmet texture.
 */
using UnityEngine;

public class PLAYER_HELMET_TYPE {
	
	/// <summary>
	/// Must stay above the texture fields, because static initializers run in textual order.
	/// </summary>
	static readonly string Path = "Visual Assets/11kAnimatedFantasyHeroes/Textures/";
	
	/// <summary>
	/// These are ordinary non-empty strings, not null, so a comparison against them is what detects
	/// the none case.
	/// </summary>
	public static readonly string PHT_NONE = "none";
	public static readonly string PHT_TEXTUTE_NONE = "none_texture";

	public static readonly string PHT_HELMET_01 = "helmet01";
	
	public static readonly string PHT_HELMET_01_TEXTURE_01 = Path + "Helmet01_01_diffuse";
	public static readonly string PHT_HELMET_01_TEXTURE_02 = Path + "Helmet01_02_diffuse";
	public static readonly string PHT_HELMET_01_TEXTURE_03 = Path + "Helmet01_03_diffuse";
	
	public static readonly string PHT_HELMET_02 = "helmet02";
	
	public static readonly string PHT_HELMET_02_TEXTURE_01 = Path + "Helmet02_01_diffuse";
	public static readonly string PHT_HELMET_02_TEXTURE_02 = Path + "Helmet02_02_diffuse";
	public static readonly string PHT_HELMET_02_TEXTURE_03 = Path + "Helmet02_03_diffuse";
	
	public static readonly string PHT_HELMET_03 = "helmet03";
	
	public static readonly string PHT_HELMET_03_TEXTURE_01 = Path + "Helmet03_01_diffuse";
	public static readonly string PHT_HELMET_03_TEXTURE_02 = Path + "Helmet03_02_diffuse";
	public static readonly string PHT_HELMET_03_TEXTURE_03 = Path + "Helmet03_03_diffuse";
}
