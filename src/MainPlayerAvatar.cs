/*
 * Dresses the player model in armor, helmet, shield and weapon when gameplay messages arrive, and
 * keeps the slot object that describes each worn item. ExecuteRecivedMessage accepts each change
 * in one of two forms: an ArrayList of mesh and texture names, as PlayerStatistics sends after
 * loading, or a ready slot object. Both forms end in one of the ChangePlayer methods. Those
 * methods copy a mesh from a named child of a source scene object into the matching slot's
 * MeshFilter, and load a texture through Resources.Load into the slot's material.
 * GM_PRELOADVERYTHING equips a fixed default set without touching the stored slot objects.
 */
using System.Collections;
using UnityEngine;

public class MainPlayerAvatar : IObserverGameObject
{
    /// <summary>
    /// Eight scene objects the equipment is drawn on. Each one the ChangePlayer methods write to
    /// needs a Renderer. All except m_goArmorSlot also need a MeshFilter, because the armor body
    /// only ever gets a texture.
    /// </summary>
    public GameObject m_goHelmetSlot = null;
    public GameObject m_goArmorSlot = null;
    public GameObject m_goArmorRightShoulderSlot = null;
    public GameObject m_goArmorLeftShoulderSlot = null;
    public GameObject m_goArmorRightBraceSlot = null;
    public GameObject m_goArmorLeftBraceSlot = null;
    public GameObject m_goShieldSlot = null;
    public GameObject m_goWeaponSlot = null;
    
    /// <summary>
    /// Slot objects for the current equipment. They stay null until a matching change message
    /// arrives, because the default equip on GM_PRELOADVERYTHING changes only the visuals.
    /// </summary>
    private PlayerObjectSlot m_posEquipHelmet = null;
    private PlayerObjectSlot m_posEquipShield = null;
    private ArmorObjectSlot m_posEquipArmor = null;
    private PlayerObjectSlot m_posEquipWeapon = null;
    private GameObject m_goProtagonist = null;

    /// <summary>
    /// Read-only access to the stored slots, so other code can see what is worn without changing
    /// it.
    /// </summary>
    public PlayerObjectSlot EquipHelment
    {
        get { return this.m_posEquipHelmet; }
    }

    public PlayerObjectSlot EquipShield
    {
        get { return this.m_posEquipShield; }
    }

    public PlayerObjectSlot EquipWeapon
    {
        get { return this.m_posEquipWeapon; }
    }
    
    public ArmorObjectSlot EquipArmor
    {
        get { return this.m_posEquipArmor; }
    }

    // Use this for initialization
    void Start()
    {
        // Register runs before the player lookup. GameObject.Find returns null if no active object
        // carries the name in GameplayStaticParams.PLAYERNAME.
        this.Register();
        m_goProtagonist = GameObject.Find( GameplayStaticParams.PLAYERNAME );
    }
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Handles the equipment messages and ignores all others. For the four change messages, a
    /// payload that is neither an ArrayList nor the expected slot type logs an error and leaves
    /// both the visuals and the stored slot as they were.
    /// </summary>
    public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
    {
        switch ( iMessage )
        {
            case IGameplaySubject.GAMEMESSAGE.GM_PRELOADVERYTHING:
                this.LoadAndEquipPlayer();
                break;
            case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR:
                {
                    // Armor list layout, as LoadAndSendPlayerState builds it: 0 body texture, 1
                    // left shoulder mesh, 2 right shoulder mesh, 3 shoulder texture, 4 left brace
                    // mesh, 5 right brace mesh, 6 brace texture. A list shorter than seven entries
                    // throws when indexed, and a non-string entry becomes null through the as
                    // cast.
                    if ( iArgs is ArrayList )
                    {
                        string lsTexture = (iArgs as ArrayList)[ 0 ] as string;
                        string lsShoulderLeftMesh = (iArgs as ArrayList)[ 1 ] as string;
                        string lsShoulderRightMesh = (iArgs as ArrayList)[ 2 ] as string;
                        string lsShoulderTexture = (iArgs as ArrayList)[ 3 ] as string;
                        string lsBraceLeftMesh = (iArgs as ArrayList)[ 4 ] as string;
                        string lsBraceRightMesh = (iArgs as ArrayList)[ 5 ] as string;
                        string lsBraceTexture = (iArgs as ArrayList)[ 6 ] as string;
                        // The visuals are applied before the shop lookup, and the shop's armor
                        // record is found from the body texture name alone.
                        this.ChangePlayerArmor( lsTexture, lsShoulderLeftMesh, lsShoulderRightMesh, lsShoulderTexture, lsBraceLeftMesh, lsBraceRightMesh, lsBraceTexture );
                        this.m_posEquipArmor = ShopGameObjects.GetArmorResource( lsTexture );
                    }                  
                    else if ( iArgs is ArmorObjectSlot )
                    {
                        // Here the slot is stored first and its own IDs drive the visuals, so the
                        // stored slot and what is drawn come from the same data.
                        this.m_posEquipArmor = iArgs as ArmorObjectSlot;
                        this.ChangePlayerArmor( this.m_posEquipArmor.TextureID, m_posEquipArmor.ShoulderLeftMeshID, m_posEquipArmor.ShoulderRightMeshID,
                                m_posEquipArmor.ShoulderTextureID, m_posEquipArmor.BraceLeftMeshID, m_posEquipArmor.BraceRightMeshID, m_posEquipArmor.BraceTextureID );
                    }
                    else
                    {
                        Debug.LogError( "Error tupo non riconosciuto" );
                    }
                }
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET:
                {
                    if ( iArgs is ArrayList )
                    {
                        // Helmet, shield and weapon lists hold the mesh name at 0 and the texture
                        // name at 1. The ShopGameObjects lookups take the texture first and the
                        // mesh second.
                        string lsHelmetMesh = (iArgs as ArrayList)[ 0 ] as string;
                        string lsHelmetTexture = (iArgs as ArrayList)[ 1 ] as string;
                        this.ChangePlayerHelmet( lsHelmetMesh, lsHelmetTexture );
                        this.m_posEquipHelmet = ShopGameObjects.GetHelmetResource( lsHelmetTexture, lsHelmetMesh );
                    }
                    else if ( iArgs is PlayerObjectSlot )
                    {
                        this.m_posEquipHelmet = iArgs as PlayerObjectSlot;
                        this.ChangePlayerHelmet( this.m_posEquipHelmet.MeshID, m_posEquipHelmet.TextureID );
                    }
                    else
                    {
                        Debug.LogError( "Error tupo non riconosciuto" );
                    }             
                }
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERSHIELD:
                {
                    if ( iArgs is ArrayList )
                    {
                        string lsShieldMesh = (iArgs as ArrayList)[ 0 ] as string;
                        string lsShieldTexture = (iArgs as ArrayList)[ 1 ] as string;
                        this.ChangePlayerShield( lsShieldMesh, lsShieldTexture );
                        this.m_posEquipShield = ShopGameObjects.GetShieldResource( lsShieldTexture, lsShieldMesh );
                    }
                    else if ( iArgs is PlayerObjectSlot )
                    {
                        this.m_posEquipShield = iArgs as PlayerObjectSlot;
                        this.ChangePlayerShield( m_posEquipShield.MeshID, m_posEquipShield.TextureID );
                    }
                    else
                    {
                        Debug.LogError( "Error tupo non riconosciuto" );
                    }
                }
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERWEAPON:
                {
                    if ( iArgs is ArrayList )
                    {
                        string lsWeaponMesh = (iArgs as ArrayList)[ 0 ] as string;
                        string lsWeaponTexture = (iArgs as ArrayList)[ 1 ] as string;
                        this.ChangePlayerWeapon( lsWeaponMesh, lsWeaponTexture );
                        this.m_posEquipWeapon = ShopGameObjects.GetWeaponResource( lsWeaponTexture, lsWeaponMesh );
                    }
                    else if ( iArgs is PlayerObjectSlot )
                    {
                        this.m_posEquipWeapon = iArgs as PlayerObjectSlot;
                        this.ChangePlayerWeapon( m_posEquipWeapon.MeshID, m_posEquipWeapon.TextureID );
                    }
                    else
                    {
                        Debug.LogError( "Error tupo non riconosciuto" );
                    }             
                }
                break;
        }
    }

    /// <summary>
    /// Meshes come from children of the GameObject named by GameplayStaticParams.ARMORSALLNAME,
    /// found by name with Transform.Find. A missing child makes Find return null and the chained
    /// GetComponent call throw, leaving the parts changed before it as they are. Assigning
    /// sharedMesh points the slot at the source mesh asset rather than at a per-object copy.
    /// </summary>
    private void ChangePlayerArmor(string iArmorTexture, string iShoulderMeshLeftID, string iShoulderMeshRightID, string iShoulderTextureID, string iBraceMeshLeftID, string iBraceMeshRightID, string iBraceTextureID )
    {
        Texture2D lTextureArmor = Resources.Load( iArmorTexture ) as Texture2D;
        // Reading Renderer.material gives this renderer its own material instance, so changing its
        // texture does not affect other objects sharing the original material. A path that is
        // missing or not a Texture2D yields null through the as cast, and the slot is left
        // untextured.
        this.m_goArmorSlot.GetComponent<Renderer>().material.mainTexture = lTextureArmor;
        
        this.m_goArmorLeftShoulderSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( GameplayStaticParams.ARMORSALLNAME ).transform.Find( iShoulderMeshLeftID ).GetComponent<MeshFilter>().sharedMesh;
        this.m_goArmorRightShoulderSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( GameplayStaticParams.ARMORSALLNAME ).transform.Find( iShoulderMeshRightID ).GetComponent<MeshFilter>().sharedMesh;
        // One texture serves both shoulders, and further down one serves both braces, so the left
        // and right parts are always drawn with the same texture.
        Texture2D lTextureArmorShoulder = Resources.Load( iShoulderTextureID ) as Texture2D;
        this.m_goArmorLeftShoulderSlot.GetComponent<Renderer>().material.mainTexture = lTextureArmorShoulder;
        this.m_goArmorRightShoulderSlot.GetComponent<Renderer>().material.mainTexture = lTextureArmorShoulder;
        
        this.m_goArmorLeftBraceSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( GameplayStaticParams.ARMORSALLNAME ).transform.Find( iBraceMeshLeftID ).GetComponent<MeshFilter>().sharedMesh;
        this.m_goArmorRightBraceSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( GameplayStaticParams.ARMORSALLNAME ).transform.Find( iBraceMeshRightID ).GetComponent<MeshFilter>().sharedMesh;
        Texture2D lTextureArmorBrace = Resources.Load( iBraceTextureID ) as Texture2D;
        this.m_goArmorLeftBraceSlot.GetComponent<Renderer>().material.mainTexture = lTextureArmorBrace;
        this.m_goArmorRightBraceSlot.GetComponent<Renderer>().material.mainTexture = lTextureArmorBrace;
    }

    /// <summary>
    /// Strings compare by value here. When the mesh name equals PLAYER_HELMET_TYPE.PHT_NONE, the
    /// texture name is not used at all.
    /// </summary>
    private void ChangePlayerHelmet( string iHelmetMesh, string iHelmetTexture )
    {
        //se è None l'helmetMesh non esiste!
        if ( iHelmetMesh != PLAYER_HELMET_TYPE.PHT_NONE )
        {
            this.m_goHelmetSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( "Armors_all" ).transform.Find( iHelmetMesh ).GetComponent<MeshFilter>().sharedMesh;
            Texture2D lTextureHelmet = Resources.Load( iHelmetTexture ) as Texture2D;
            this.m_goHelmetSlot.GetComponent<Renderer>().material.mainTexture = lTextureHelmet;
        }
        else
        {
            // With no mesh the slot draws nothing, and its material keeps its previous texture
            // until another helmet is set.
            this.m_goHelmetSlot.GetComponent<MeshFilter>().sharedMesh = null;
        }
    }

    private void ChangePlayerShield( string iShieldMesh, string iShieldTexture )
    {
        // Shield meshes are taken from the same source object as helmets, found by the literal
        // name "Armors_all".
        this.m_goShieldSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( "Armors_all" ).transform.Find( iShieldMesh ).GetComponent<MeshFilter>().sharedMesh;
        Texture2D lTextureShield = Resources.Load( iShieldTexture ) as Texture2D;
        this.m_goShieldSlot.GetComponent<Renderer>().material.mainTexture = lTextureShield;
    }
    private void ChangePlayerWeapon( string iWeaponMesh, string iWeaponTexture )
    {
        // Weapon meshes come from a separate source object, "FantasyWeaponsSet". A weapon name
        // that is not one of its children fails the same way as a missing armor part.
        this.m_goWeaponSlot.GetComponent<MeshFilter>().sharedMesh = GameObject.Find( "FantasyWeaponsSet" ).transform.Find( iWeaponMesh ).GetComponent<MeshFilter>().sharedMesh;
        Texture2D lTextureWeapon = Resources.Load( iWeaponTexture ) as Texture2D;
        this.m_goWeaponSlot.GetComponent<Renderer>().material.mainTexture = lTextureWeapon;
    }

    /// <summary>
    /// Equips the fixed first set (armor 01, helmet 01, shield 01, sword 01) straight onto the
    /// model. The stored slots are not set, so the getters keep their earlier values.
    /// MainPlayerControls keeps its attack timing, because no GM_CHANGEPLAYERHELMET message is
    /// sent.
    /// </summary>
    private void LoadAndEquipPlayer()
    {
        this.ChangePlayerArmor( PLAYER_ARMOR_TYPE.PAT_01, PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_LEFT, PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_RIGHT,
                                PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_TEXTURE, PLAYER_ARMOR_TYPE.PAT_01_BRACE_LEFT, PLAYER_ARMOR_TYPE.PAT_01_BRACE_RIGHT, PLAYER_ARMOR_TYPE.PAT_01_BRACE_TEXTURE );
        this.ChangePlayerHelmet( PLAYER_HELMET_TYPE.PHT_HELMET_01, PLAYER_HELMET_TYPE.PHT_HELMET_01_TEXTURE_01 );
        this.ChangePlayerShield( PLAYER_SHIELD_TYPE.PST_SHIELD_01, PLAYER_SHIELD_TYPE.PST_SHIELD_01_TEXTURE_01 );
        this.ChangePlayerWeapon( PLAYER_WEAPON_TYPE.PWT_SWORD_01, PLAYER_WEAPON_TYPE.PWT_SWORD_01_TEXTURE_01 );
    }
}
