/*
 * String identifiers for three armor sets. Each set has a body texture path, left and right
 * shoulder mesh names with one shared shoulder texture path, and left and right brace mesh names
 * with one shared brace texture path. Texture values are Path plus a file name without extension,
 * while mesh names stand alone.
 */
using UnityEngine;

public class PLAYER_ARMOR_TYPE {
	
	/// <summary>
	/// Static initializers run in textual order, so Path must stay above every field that
	/// concatenates it. Placed below them, it would still be null and those fields would hold only
	/// the file name.
	/// </summary>
	static readonly string Path = "Visual Assets/11kAnimatedFantasyHeroes/Textures/";
	
	// ARMOR TYPE 01
	public static readonly string PAT_01 = Path + "Warrior01_diffuse";
	
	/// <summary>
	/// Mesh names for a set end in the set number, for example "shoulder_left_01" for set 01.
	/// </summary>
	public static readonly string PAT_01_SHOULDER_LEFT = "shoulder_left_01";
	public static readonly string PAT_01_SHOULDER_RIGHT = "shoulder_right_01";
	public static readonly string PAT_01_SHOULDER_TEXTURE = Path + "Shoulder01_01_diffuse";
	
	public static readonly string PAT_01_BRACE_LEFT = "brace_left_01";
	public static readonly string PAT_01_BRACE_RIGHT = "brace_right_01";
	public static readonly string PAT_01_BRACE_TEXTURE = Path + "Bracers01_01_diffuse";
	
	// ARMOR TYPE 02
	
	public static readonly string PAT_02 = Path + "Warrior02_diffuse";
	
	public static readonly string PAT_02_SHOULDER_LEFT = "shoulder_left_02";
	public static readonly string PAT_02_SHOULDER_RIGHT = "shoulder_right_02";
	public static readonly string PAT_02_SHOULDER_TEXTURE = Path + "Shoulder03_02_diffuse";
	
	public static readonly string PAT_02_BRACE_LEFT = "brace_left_02";
	public static readonly string PAT_02_BRACE_RIGHT = "brace_right_02";
	public static readonly string PAT_02_BRACE_TEXTURE = Path + "Bracers02_02_diffuse";

	// ARMOR TYPE 03
	
	public static readonly string PAT_03 = Path + "Warrior03_diffuse";
	
	public static readonly string PAT_03_SHOULDER_LEFT = "shoulder_left_03";
	public static readonly string PAT_03_SHOULDER_RIGHT = "shoulder_right_03";
	public static readonly string PAT_03_SHOULDER_TEXTURE = Path + "Shoulder03_03_diffuse";
	
	public static readonly string PAT_03_BRACE_LEFT = "brace_left_03";
	public static readonly string PAT_03_BRACE_RIGHT = "brace_right_03";
	public static readonly string PAT_03_BRACE_TEXTURE = Path + "Bracers03_03_diffuse";
}
