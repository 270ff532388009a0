/*
 * Plain data record for one shop or equipment item: its kind, the property it affects, display
 * text, the mesh and texture names used to draw it, a multiplier, a price and an unlocked flag.
 * The constructor fixes every value except IsUnlocked.
 */
using System;

public class PlayerObjectSlot
{
    /* PROPRIETA */
    public enum EQUIPTYPE
    {
        ET_HELMET,
        ET_SHIELD,
        ET_ARMOR,
        ET_WEAPON
    }

    public enum PROPERTY
    {
        P_VELOCITY,
        P_DEFENSE_RANGE,
        P_ATTACK_RANGE,
        P_ENERGY
    }

    protected EQUIPTYPE m_enType;
    protected PROPERTY  m_enProperty;
    protected string    m_sName;
    protected string    m_sDescription;
    protected string    m_sTextureID;
    protected string    m_sMeshID;
    
    protected float     m_fMoltiplicator;
    protected int       m_iCost;
    protected bool      m_bIsUnlocked;

    /// <summary>
    /// The parameters take the mesh name before the texture name. MainPlayerControls reads a
    /// helmet's multiplier as its attack duration in seconds.
    /// </summary>
    public PlayerObjectSlot(EQUIPTYPE iType, PROPERTY iProperty, string iName, string iDescription, string iMeshID, string iTextureID, float iMoltiplicator, int iCost, bool iIsUnlocked)
    {
        this.m_enType = iType;
        this.m_enProperty = iProperty;
        this.m_sName = iName;
        this.m_sDescription = iDescription;
        this.m_sTextureID = iTextureID;
        this.m_sMeshID = iMeshID;

        this.m_fMoltiplicator = iMoltiplicator;
        this.m_iCost = iCost;
        this.m_bIsUnlocked = iIsUnlocked;
    }

    /* ACCESSORS */
    public EQUIPTYPE Type
    {
        get { return this.m_enType; }
    }

    public PROPERTY Property
    {
        get { return this.m_enProperty; }
    }

    public string Name
    {
        get { return this.m_sName; }
    }

    public string Description
    {
        get { return this.m_sDescription; }
    }

    public string TextureID
    {
        get { return this.m_sTextureID; }
    }

    public string MeshID
    {
        get { return this.m_sMeshID; }
    }
    
    public int Cost
    {
        get { return this.m_iCost; }
    }

    public float MoltiplicatorValue
    {
        get { return this.m_fMoltiplicator; }
    }

    /// <summary>
    /// The only settable member. PlayerStatistics stores unlocks in PlayerPrefs under the item's
    /// Name.
    /// </summary>
    public bool IsUnlocked
    {
        get { return this.m_bIsUnlocked; }
        set { this.m_bIsUnlocked = value; }
    }
}
