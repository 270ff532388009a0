/*
 * Describes one armor item: shared item data goes to PlayerObjectSlot, and this class also keeps
 * mesh IDs for the left and right shoulder and brace pieces, plus one texture ID for both
 * shoulders and one for both braces. All six values are set once in the constructor and exposed
 * only through read-only properties.
 */
using UnityEngine;

public class ArmorObjectSlot : PlayerObjectSlot {
	
	string m_sShoulderLeftMeshID;
	string m_sBraceLeftMeshID;
	string m_sShoulderRightMeshID;
	string m_sBraceRightMeshID;
	string m_sShoulderTextureID;
	string m_sBraceTextureID;
	
	/// <summary>
	/// Passes string.Empty to the base constructor just before iArmorTextureID. Callers give the
	/// shoulder meshes and texture before the brace ones, and the left mesh before the right one
	/// within each group.
	/// </summary>
	public ArmorObjectSlot(EQUIPTYPE iType, PROPERTY iProperty, string iName, string iDescription, string iArmorTextureID, string iMeshShoulderLeftID, 
	                       string iMeshShoulderRightID, string iTextureShoulderID, string iMeshBraceLeftID,
	                       string iMeshBraceRightID, string iTextureBraceID, float iMoltiplicator, int iCost, bool iIsUnlocked) :
	base(iType, iProperty, iName, iDescription, string.Empty, iArmorTextureID, iMoltiplicator, iCost, iIsUnlocked)
	{
		m_sShoulderLeftMeshID = iMeshShoulderLeftID;
		m_sBraceLeftMeshID = iMeshBraceLeftID; 
		m_sShoulderRightMeshID = iMeshShoulderRightID;
		m_sBraceRightMeshID = iMeshBraceRightID;
		
		m_sShoulderTextureID = iTextureShoulderID;
		m_sBraceTextureID =  iTextureBraceID;
	}
	
	public string ShoulderLeftMeshID
	{
		get{return m_sShoulderLeftMeshID;}
	}
	
	public string ShoulderRightMeshID
	{
		get{return m_sShoulderRightMeshID;}
	}
	
	public string ShoulderTextureID
	{
		get{return m_sShoulderTextureID;}
	}
	
	public string BraceLeftMeshID
	{
		get{return m_sBraceLeftMeshID;}
	}
	
	public string BraceRightMeshID
	{
		get{return m_sBraceRightMeshID;}
	}
	
	public string BraceTextureID
	{
		get{return m_sBraceTextureID;}
	}
}
