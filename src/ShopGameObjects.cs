/*
 * Builds and holds the shop catalogue in four static lists, one each for helmets, armors, shields
 * and weapons, and finds entries in them by texture and mesh id. Init calls one builder per list.
 * Each builder creates its items tier by tier, reads each item's unlock flag from PlayerPrefs
 * through IsItemUnlocked, keyed by the item name, and appends the items in tier order. The lists
 * start empty, so lookups find nothing before Init runs unless items are added through the
 * getters. Lookups scan from the front and return the first match, so list order decides which
 * entry wins.
 */
using System.Collections;
using UnityEngine;

public static class ShopGameObjects
{
	// Shared variables for the App...
	private static ArrayList m_aShopObjectsHelmets = new ArrayList();
	/// <summary>
	/// Holds ArmorObjectSlot entries. GetArmorResource casts every element to that type while
	/// scanning, so only ArmorObjectSlot objects may be stored here.
	/// </summary>
	private static ArrayList m_aShopObjectsArmors = new ArrayList();
	/// <summary>
	/// Shield and weapon entries are stored as PlayerObjectSlot, the type their lookups cast each
	/// element to.
	/// </summary>
	private static ArrayList m_aShopObjectsShields = new ArrayList();
	private static ArrayList m_aShopObjectsWeapons = new ArrayList();
	
	/// <summary>
	/// Each getter returns the live list itself, not a copy. A caller that adds, removes or
	/// reorders items changes what the matching lookup method finds.
	/// </summary>
	public static ArrayList ShopObjectsHelmets
	{
		get { return m_aShopObjectsHelmets; }
	}
	
	public static ArrayList ShopObjectsArmors
	{
		get { return m_aShopObjectsArmors; }
	}
	
	public static ArrayList ShopObjectsShields
	{
		get { return m_aShopObjectsShields; }
	}	
	
	public static ArrayList ShopObjectsWeapons
	{
		get { return m_aShopObjectsWeapons; }
	}	
	
	
	/// <summary>
	/// Scans the helmet list in order and returns the first entry whose TextureID and MeshID both
	/// equal the arguments, or null if none does.
	/// </summary>
	public static PlayerObjectSlot GetHelmetResource( string iTextureID, string iMeshID )
	{
        // The foreach casts each element to PlayerObjectSlot, the only type InitHelmets stores in
        // this list.
        foreach(PlayerObjectSlot pos in m_aShopObjectsHelmets)
        {			
            if (pos.TextureID == iTextureID && pos.MeshID == iMeshID)
                return pos;
        }
		
		// Null also comes back when the list is still empty before Init has filled it, so callers
		// must check the result.
		return null;
	}

    /// <summary>
    /// Matches on TextureID alone, unlike the other three lookups, and returns the first armor
    /// whose texture id equals the argument, or null. If two armors shared a texture id, the later
    /// one could never be returned here.
    /// </summary>
    public static ArmorObjectSlot GetArmorResource(string iTextureID)
    {
        foreach (ArmorObjectSlot pos in m_aShopObjectsArmors)
        {
            if (pos.TextureID == iTextureID)
                return pos;
        }
		
		return null;
    }
	
	/// <summary>
	/// Uses the same first-match scan as GetHelmetResource, over the shield list. Returns null when
	/// no shield has both ids.
	/// </summary>
	public static PlayerObjectSlot GetShieldResource( string iTextureID, string iMeshID )
	{
		foreach(PlayerObjectSlot pos in m_aShopObjectsShields)
        {			
            if (pos.TextureID == iTextureID && pos.MeshID == iMeshID)
                return pos;
        }
		
		return null;
	}
	
	/// <summary>
	/// After one Init the list holds 27 weapons: swords first, then axes, then hammers. The scan
	/// stops at the first entry whose texture and mesh ids both match. A miss costs a full pass
	/// over the list.
	/// </summary>
	public static PlayerObjectSlot GetWeaponResource( string iTextureID, string iMeshID )
	{
		foreach(PlayerObjectSlot pos in m_aShopObjectsWeapons)
        {			
            if (pos.TextureID == iTextureID && pos.MeshID == iMeshID)
                return pos;
        }
		
		return null;
	}

    /// <summary>
    /// Fills the four lists in a fixed order. Each builder only appends, so a second call adds
    /// another copy of every item behind the first. Lookups keep returning the first copies, whose
    /// unlock flags were read during the earlier call. IsItemUnlocked is consulted only while these
    /// builders run.
    /// </summary>
    public static void Init()
    {
        InitHelmets();
        InitArmors();
        InitShields();
        InitWeapons();
    }

    /// <summary>
    /// Returns true only when the PlayerPrefs key named by the item id exists and holds the int 1.
    /// A missing key, 0 or any other number counts as locked. Each builder passes the item name as
    /// this key, so renaming an item drops its saved unlock.
    /// </summary>
    private static bool IsItemUnlocked( string iItemID )
    {
        // HasKey is tested first, and && skips GetInt when the key is missing. PlayerPrefs.GetInt
        // would return 0 for a missing key in any case, which also fails the == 1 test.
        if (PlayerPrefs.HasKey(iItemID) && PlayerPrefs.GetInt(iItemID) == 1)
            return true;

        return false;
    }

    /// <summary>
    /// Ten helmet tiers: a "none" entry followed by three meshes with three textures each. Tier n
    /// uses fMoltiplicator n and iGold n, so the two tables must keep ten entries each, in step
    /// with the items.
    /// </summary>
    private static void InitHelmets()
    {
        // Multipliers fall by 0.05 per tier, from 0.6 for tier 1 down to 0.15 for tier 10, while
        // the gold prices below rise. A dearer helmet therefore always gets a smaller multiplier.
        float fMoltiplicator1 = 0.6f;
        float fMoltiplicator2 = 0.55f;
        float fMoltiplicator3 = 0.50f;
        float fMoltiplicator4 = 0.45f;
        float fMoltiplicator5 = 0.40f;
        float fMoltiplicator6 = 0.35f;
        float fMoltiplicator7 = 0.30f;
        float fMoltiplicator8 = 0.25f;
        float fMoltiplicator9 = 0.20f;
        float fMoltiplicator10 = 0.15f;

        // Prices rise from 0 to 1000 gold in widening steps. For example, tiers 2 to 3 differ by
        // 30 gold, but tiers 9 to 10 differ by 250.
        int iGold1 = 0;
        int iGold2 = 30;
        int iGold3 = 60;
        int iGold4 = 100;
        int iGold5 = 160;
        int iGold6 = 250;
        int iGold7 = 350;
        int iGold8 = 500;
        int iGold9 = 750;
        int iGold10 = 1000;

        // HELMETS
        // First one without any bonus
        string sDescription = "No Helmet no bonus!";
        // The item name doubles as its PlayerPrefs unlock key, so two items with the same name
        // would share one saved unlock.
        string sItemName = "helmet1";
        // helmet1 is passed true instead of IsItemUnlocked. The empty slot, with PHT_NONE as its
        // mesh type and a price of 0, is therefore available whatever the saved data holds.
        PlayerObjectSlot oHelmet1 = new
                                PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                sItemName,
                                sDescription,
                                PLAYER_HELMET_TYPE.PHT_NONE,
                                PLAYER_HELMET_TYPE.PHT_TEXTUTE_NONE,
                                fMoltiplicator1,
                                iGold1,
                                true);

        // The "\n" splits the description onto two lines.
        sDescription = "This Helmet give you \n attacking velocity +1!";
        sItemName = "helmet2";
        // From helmet2 on, the last argument comes from the saved key named by sItemName.
        // sItemName must therefore be reassigned before each constructor call reads it.
        PlayerObjectSlot oHelmet2 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01_TEXTURE_01,
                                            fMoltiplicator2,
                                            iGold2,
                                            IsItemUnlocked(sItemName));

        // Each later helmet reuses sDescription and sItemName. Both are set again before the
        // constructor, so every item gets its own text and key.
        sDescription = "This Helmet give you \n attacking velocity +2!";
        sItemName = "helmet3";
        PlayerObjectSlot oHelmet3 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01_TEXTURE_02,
                                            fMoltiplicator3,
                                            iGold3,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +3!";
        sItemName = "helmet4";
        PlayerObjectSlot oHelmet4 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_01_TEXTURE_03,
                                            fMoltiplicator4,
                                            iGold4,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +4!";
        sItemName = "helmet5";
        // helmet5 to helmet7 use the second mesh type, PHT_HELMET_02, with its three textures and
        // the middle prices of 160, 250 and 350 gold.
        PlayerObjectSlot oHelmet5 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02_TEXTURE_01,
                                            fMoltiplicator5,
                                            iGold5,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +5!";
        sItemName = "helmet6";
        PlayerObjectSlot oHelmet6 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02_TEXTURE_02,
                                            fMoltiplicator6,
                                            iGold6,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +6!";
        sItemName = "helmet7";
        PlayerObjectSlot oHelmet7 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_02_TEXTURE_03,
                                            fMoltiplicator7,
                                            iGold7,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +7!";
        sItemName = "helmet8";
        // helmet8 to helmet10 use the third mesh type, PHT_HELMET_03, with textures 01 to 03 and
        // the three dearest prices: 500, 750 and 1000 gold.
        PlayerObjectSlot oHelmet8 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03_TEXTURE_01,
                                            fMoltiplicator8,
                                            iGold8,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +8!";
        sItemName = "helmet9";
        PlayerObjectSlot oHelmet9 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03_TEXTURE_02,
                                            fMoltiplicator9,
                                            iGold9,
                                            IsItemUnlocked(sItemName));

        sDescription = "This Helmet give you \n attacking velocity +9!";
        sItemName = "helmet10";
        PlayerObjectSlot oHelmet10 = new
                                        PlayerObjectSlot(PlayerObjectSlot.EQUIPTYPE.ET_HELMET,
                                            PlayerObjectSlot.PROPERTY.P_VELOCITY,
                                            sItemName,
                                            sDescription,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03,
                                            PLAYER_HELMET_TYPE.PHT_HELMET_03_TEXTURE_03,
                                            fMoltiplicator10,
                                            iGold10,
                                            IsItemUnlocked(sItemName));

        // Items are appended in tier order, so a helmet's list index is its tier minus one.
        // helmet1 sits at index 0 and helmet10 at index 9, and lookups scan in this order.
        m_aShopObjectsHelmets.Add(oHelmet1);
        m_aShopObjectsHelmets.Add(oHelmet2);
        m_aShopObjectsHelmets.Add(oHelmet3);
        m_aShopObjectsHelmets.Add(oHelmet4);
        m_aShopObjectsHelmets.Add(oHelmet5);
        m_aShopObjectsHelmets.Add(oHelmet6);
        m_aShopObjectsHelmets.Add(oHelmet7);
        m_aShopObjectsHelmets.Add(oHelmet8);
        m_aShopObjectsHelmets.Add(oHelmet9);
        m_aShopObjectsHelmets.Add(oHelmet10);

    }

    /// <summary>
    /// Builds the three armor tiers, stored as ArmorObjectSlot. Unlike the other builders, each
    /// armor takes seven type values: the PAT_0n value, then left and right shoulder with a
    /// shoulder texture, then left and right brace with a brace texture.
    /// </summary>
    private static void InitArmors()
    {
        // Armors
        int iPrice1Gold = 0;
        // Armor prices climb much faster than the other tables: 0, 1500 and 4000 gold, while the
        // dearest helmet costs 1000.
        int iPrice2Gold = 1500;
        int iPrice3Gold = 4000;

        // Armor multipliers rise in whole steps, so tier n gets n.0. Helmet and shield multipliers
        // fall with tier instead.
        float fMoltiplicator1 = 1.0f;
        float fMoltiplicator2 = 2.0f;
        float fMoltiplicator3 = 3.0f;

        string sDescription = "This helmet give you velocity +";
        // All three armors share this equip type and the P_ENERGY property. Only the name,
        // description, type values, multiplier and price change per tier.
        PlayerObjectSlot.EQUIPTYPE eType = PlayerObjectSlot.EQUIPTYPE.ET_ARMOR;
        PlayerObjectSlot.PROPERTY pPropertie = PlayerObjectSlot.PROPERTY.P_ENERGY;
        
        string sItemName = "armor1";
        sDescription = "This Armor give you nothing!";
        // armor1 is passed true and costs 0, so the first armor is available without any saved
        // key.
        ArmorObjectSlot oArmor1 = new ArmorObjectSlot(eType, pPropertie, sItemName, sDescription, PLAYER_ARMOR_TYPE.PAT_01, 
                                                      PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_LEFT, PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_RIGHT, 
                                                      PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_TEXTURE, PLAYER_ARMOR_TYPE.PAT_01_BRACE_LEFT, 
                                                      PLAYER_ARMOR_TYPE.PAT_01_BRACE_RIGHT, PLAYER_ARMOR_TYPE.PAT_01_BRACE_TEXTURE, 
                                                      fMoltiplicator1, iPrice1Gold, true);

        sItemName = "armor2";
        sDescription = "This Armor give you \n Life +1";
        // The lock state of every later armor is read from the key named by sItemName.
        ArmorObjectSlot oArmor2 = new ArmorObjectSlot(eType, pPropertie, sItemName, sDescription, PLAYER_ARMOR_TYPE.PAT_02, 
                                                      PLAYER_ARMOR_TYPE.PAT_02_SHOULDER_LEFT, PLAYER_ARMOR_TYPE.PAT_02_SHOULDER_RIGHT, 
                                                      PLAYER_ARMOR_TYPE.PAT_02_SHOULDER_TEXTURE, PLAYER_ARMOR_TYPE.PAT_02_BRACE_LEFT, 
                                                      PLAYER_ARMOR_TYPE.PAT_02_BRACE_RIGHT, PLAYER_ARMOR_TYPE.PAT_02_BRACE_TEXTURE, 
                                                      fMoltiplicator2, iPrice2Gold, IsItemUnlocked(sItemName));

        sItemName = "armor3";
        sDescription = "This Armor give you \n Life +3";
        // armor3 uses the PAT_03 set of values with multiplier 3.0 and the 4000 gold price.
        ArmorObjectSlot oArmor3 = new ArmorObjectSlot(eType, pPropertie, sItemName, sDescription, PLAYER_ARMOR_TYPE.PAT_03, 
                                                      PLAYER_ARMOR_TYPE.PAT_03_SHOULDER_LEFT, PLAYER_ARMOR_TYPE.PAT_03_SHOULDER_RIGHT, 
                                                      PLAYER_ARMOR_TYPE.PAT_03_SHOULDER_TEXTURE, PLAYER_ARMOR_TYPE.PAT_03_BRACE_LEFT, 
                                                      PLAYER_ARMOR_TYPE.PAT_03_BRACE_RIGHT, PLAYER_ARMOR_TYPE.PAT_03_BRACE_TEXTURE, 
                                                      fMoltiplicator3, iPrice3Gold, IsItemUnlocked(sItemName));

        // Appended in tier order, from armor1 at index 0 to armor3 at index 2. GetArmorResource
        // scans them in this order.
        m_aShopObjectsArmors.Add(oArmor1);
        m_aShopObjectsArmors.Add(oArmor2);
        m_aShopObjectsArmors.Add(oArmor3);
    }

    /// <summary>
    /// Nine shield tiers: three meshes with three textures each. Tier n uses fMoltiplicator n and
    /// iGold n.
    /// </summary>
    private static void InitShields()
    {
        // Shield
        float fMoltiplicator1 = 0.3f;
        // Shield multipliers fall from 0.3 to 0.15 in uneven steps. For example, tiers 2 to 3 drop
        // 0.01 (0.28 to 0.27), and tiers 3 to 4 drop 0.02 (0.27 to 0.25).
        float fMoltiplicator2 = 0.28f;
        float fMoltiplicator3 = 0.27f;
        float fMoltiplicator4 = 0.25f;
        float fMoltiplicator5 = 0.23f;
        float fMoltiplicator6 = 0.21f;
        float fMoltiplicator7 = 0.19f;
        float fMoltiplicator8 = 0.17f;
        float fMoltiplicator9 = 0.15f;

        // Prices match the helmet table up to 500 gold. With nine tiers there is no 750 step, so
        // tier 9 goes straight from 500 to 1000.
        int iPrice1Gold = 0;
        int iPrice2Gold = 30;
        int iPrice3Gold = 60;
        int iPrice4Gold = 100;
        int iPrice5Gold = 160;
        int iPrice6Gold = 250;
        int iPrice7Gold = 350;
        int iPrice8Gold = 500;
        int iPrice9Gold = 1000;

        string sDescription = "This shield decrease your\n damage range by 1";
        PlayerObjectSlot.EQUIPTYPE eType = PlayerObjectSlot.EQUIPTYPE.ET_SHIELD;
        // Every shield shares the ET_SHIELD type and the P_DEFENSE_RANGE property. Per tier, only
        // the name, description, type values, multiplier and price change.
        PlayerObjectSlot.PROPERTY ePropertie = PlayerObjectSlot.PROPERTY.P_DEFENSE_RANGE;
        string sItemName = "shield1";
        // shield1 is passed true with a price of 0, so the first shield is available with no saved
        // key. The others read the keys shield2 to shield9.
        PlayerObjectSlot oShield1 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01_TEXTURE_01,
                                                fMoltiplicator1, iPrice1Gold, true);

        sDescription = "This shield decrease your\n damage range by 2";
        sItemName = "shield2";
        PlayerObjectSlot oShield2 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01_TEXTURE_02,
                                                fMoltiplicator2, iPrice2Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 3";
        sItemName = "shield3";
        PlayerObjectSlot oShield3 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_01_TEXTURE_03,
                                                fMoltiplicator3, iPrice3Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 4";
        sItemName = "shield4";
        // shield4 to shield6 use PST_SHIELD_02 with its three textures, and shield7 to shield9 use
        // PST_SHIELD_03. Each mesh type therefore covers three consecutive tiers.
        PlayerObjectSlot oShield4 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02_TEXTURE_01,
                                                fMoltiplicator4, iPrice4Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 5";
        sItemName = "shield5";
        PlayerObjectSlot oShield5 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02_TEXTURE_02,
                                                fMoltiplicator5, iPrice5Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 6";
        sItemName = "shield6";
        PlayerObjectSlot oShield6 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_02_TEXTURE_03,
                                                fMoltiplicator6, iPrice6Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 7";
        sItemName = "shield7";
        PlayerObjectSlot oShield7 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03_TEXTURE_01,
                                                fMoltiplicator7, iPrice7Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 8";
        sItemName = "shield8";
        PlayerObjectSlot oShield8 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03_TEXTURE_02,
                                                fMoltiplicator8, iPrice8Gold, IsItemUnlocked(sItemName));

        sDescription = "This shield decrease your\n damage range by 9";
        sItemName = "shield9";
        PlayerObjectSlot oShield9 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03,
                                                PLAYER_SHIELD_TYPE.PST_SHIELD_03_TEXTURE_03,
                                                fMoltiplicator9, iPrice9Gold, IsItemUnlocked(sItemName));

        // Appended in tier order, from shield1 at index 0 to shield9 at index 8.
        m_aShopObjectsShields.Add(oShield1);
        m_aShopObjectsShields.Add(oShield2);
        m_aShopObjectsShields.Add(oShield3);
        m_aShopObjectsShields.Add(oShield4);
        m_aShopObjectsShields.Add(oShield5);
        m_aShopObjectsShields.Add(oShield6);
        m_aShopObjectsShields.Add(oShield7);
        m_aShopObjectsShields.Add(oShield8);
        m_aShopObjectsShields.Add(oShield9);
    }

    /// <summary>
    /// Builds 27 weapons: nine tiers each of sword, axe and hammer, all with ET_WEAPON and
    /// P_ATTACK_RANGE. The three families share one multiplier table and one gold table, so tier n
    /// of each family has the same multiplier and price. Changing a value here changes it for all
    /// three families.
    /// </summary>
    private static void InitWeapons()
    {
        // Weapon multipliers rise with tier, from 1.1 to 1.5, in steps of 0.04 to 0.08. The widest
        // step, 0.08, is between tiers 8 and 9 (1.42 to 1.50).
        float fMoltiplicator1 = 1.1f;
        float fMoltiplicator2 = 1.15f;
        float fMoltiplicator3 = 1.19f;
        float fMoltiplicator4 = 1.23f;
        float fMoltiplicator5 = 1.27f;
        float fMoltiplicator6 = 1.31f;
        float fMoltiplicator7 = 1.36f;
        float fMoltiplicator8 = 1.42f;
        float fMoltiplicator9 = 1.50f;

        // Prices match the shield table tier for tier, ending with a jump from 500 to 1000 gold at
        // tier 9.
        int iGold1 = 0;
        int iGold2 = 30;
        int iGold3 = 60;
        int iGold4 = 100;
        int iGold5 = 160;
        int iGold6 = 250;
        int iGold7 = 350;
        int iGold8 = 500;
        int iGold9 = 1000;

        string sDescription = "This weapon give you \n attack range +1";
        // These two values are set once and passed to all 27 weapon constructors below.
        PlayerObjectSlot.EQUIPTYPE eType = PlayerObjectSlot.EQUIPTYPE.ET_WEAPON;
        PlayerObjectSlot.PROPERTY ePropertie = PlayerObjectSlot.PROPERTY.P_ATTACK_RANGE;
        string sItemName = "sword1";
        // Only sword1 is passed true, so it is the one weapon unlocked from the start. The tier-1
        // axe and hammer read their saved unlock like the rest, even though they also cost 0 gold.
        PlayerObjectSlot oSword1 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                        PLAYER_WEAPON_TYPE.PWT_SWORD_01,
                                                        PLAYER_WEAPON_TYPE.PWT_SWORD_01_TEXTURE_01,
                                                        fMoltiplicator1, iGold1, true);

        sDescription = "This weapon give you \n attack range +2";
        sItemName = "sword2";
        PlayerObjectSlot oSword2 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_01,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_01_TEXTURE_02,
                                                fMoltiplicator2, iGold2, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +3";
        sItemName = "sword3";
        PlayerObjectSlot oSword3 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_01,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_01_TEXTURE_03,
                                                fMoltiplicator3, iGold3, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +4";
        sItemName = "sword4";
        // sword4 to sword6 use PWT_SWORD_02 and sword7 to sword9 use PWT_SWORD_03, each mesh with
        // its three textures. Axes and hammers follow the same three-by-three layout.
        PlayerObjectSlot oSword4 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02_TEXTURE_01,
                                                fMoltiplicator4, iGold4, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +5";
        sItemName = "sword5";
        PlayerObjectSlot oSword5 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02_TEXTURE_02,
                                                fMoltiplicator5, iGold5, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +6";
        sItemName = "sword6";
        PlayerObjectSlot oSword6 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_02_TEXTURE_03,
                                                fMoltiplicator6, iGold6, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +7";
        sItemName = "sword7";
        PlayerObjectSlot oSword7 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03_TEXTURE_01,
                                                fMoltiplicator7, iGold7, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +8";
        sItemName = "sword8";
        PlayerObjectSlot oSword8 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03_TEXTURE_02,
                                                fMoltiplicator8, iGold8, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +9";
        sItemName = "sword9";
        // sword9, the dearest sword, pairs the top multiplier of 1.50 with 1000 gold, the same as
        // axe9 and hammer9.
        PlayerObjectSlot oSword9 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03,
                                                PLAYER_WEAPON_TYPE.PWT_SWORD_03_TEXTURE_03,
                                                fMoltiplicator9, iGold9, IsItemUnlocked(sItemName));

        //  - AXEs -
        sDescription = "This weapon give you \n attack range +1";
        sItemName = "axe1";
        // Axe tier 1 reuses fMoltiplicator1 and iGold1, so axes restart at the bottom of the shared cost
        // table.
        PlayerObjectSlot oAxe1 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01_TEXTURE_01,
                                                fMoltiplicator1, iGold1, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +2";
        sItemName = "axe2";
        PlayerObjectSlot oAxe2 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01_TEXTURE_02,
                                                fMoltiplicator2, iGold2, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +3";
        sItemName = "axe3";
        PlayerObjectSlot oAxe3 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_01_TEXTURE_03,
                                                fMoltiplicator3, iGold3, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +4";
        sItemName = "axe4";
        PlayerObjectSlot oAxe4 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02_TEXTURE_01,
                                                fMoltiplicator4, iGold4, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +5";
        sItemName = "axe5";
        PlayerObjectSlot oAxe5 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02_TEXTURE_02,
                                                fMoltiplicator5, iGold5, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +6";
        sItemName = "axe6";
        PlayerObjectSlot oAxe6 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_02_TEXTURE_03,
                                                fMoltiplicator6, iGold6, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +7";
        sItemName = "axe7";
        PlayerObjectSlot oAxe7 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03_TEXTURE_01,
                                                fMoltiplicator7, iGold7, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +8";
        sItemName = "axe8";
        PlayerObjectSlot oAxe8 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03_TEXTURE_02,
                                                fMoltiplicator8, iGold8, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +9";
        sItemName = "axe9";
        PlayerObjectSlot oAxe9 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03,
                                                PLAYER_WEAPON_TYPE.PWT_AXE_03_TEXTURE_03,
                                                fMoltiplicator9, iGold9, IsItemUnlocked(sItemName));

        // - HAMMERs -
        sDescription = "This weapon give you \n attack range +1";
        sItemName = "hammer1";
        // Hammer tier 1 likewise restarts at fMoltiplicator1 and iGold1.
        PlayerObjectSlot oHammer1 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01_TEXTURE_01,
                                                fMoltiplicator1, iGold1, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +2";
        sItemName = "hammer2";
        PlayerObjectSlot oHammer2 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01_TEXTURE_02,
                                                fMoltiplicator2, iGold2, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +3";
        sItemName = "hammer3";
        PlayerObjectSlot oHammer3 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_01_TEXTURE_03,
                                                fMoltiplicator3, iGold3, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +4";
        sItemName = "hammer4";
        PlayerObjectSlot oHammer4 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02_TEXTURE_01,
                                                fMoltiplicator4, iGold4, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +5";
        sItemName = "hammer5";
        PlayerObjectSlot oHammer5 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02_TEXTURE_02,
                                                fMoltiplicator5, iGold5, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +6";
        sItemName = "hammer6";
        PlayerObjectSlot oHammer6 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_02_TEXTURE_03,
                                                fMoltiplicator6, iGold6, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +7";
        sItemName = "hammer7";
        PlayerObjectSlot oHammer7 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03_TEXTURE_01,
                                                fMoltiplicator7, iGold7, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +8";
        sItemName = "hammer8";
        PlayerObjectSlot oHammer8 = new   PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03_TEXTURE_02,
                                                fMoltiplicator8, iGold8, IsItemUnlocked(sItemName));

        sDescription = "This weapon give you \n attack range +9";
        sItemName = "hammer9";
        PlayerObjectSlot oHammer9 = new PlayerObjectSlot(eType, ePropertie, sItemName, sDescription,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03,
                                                PLAYER_WEAPON_TYPE.PWT_HAMMER_03_TEXTURE_03,
                                                fMoltiplicator9, iGold9, IsItemUnlocked(sItemName));

        // Add all weapons to the shops vector.
        m_aShopObjectsWeapons.Add(oSword1);
        // Swords take indices 0 to 8. A weapon's index is its family position times nine plus its
        // tier minus one; for example, sword3 is at 0*9 + 2 = 2.
        m_aShopObjectsWeapons.Add(oSword2);
        m_aShopObjectsWeapons.Add(oSword3);
        m_aShopObjectsWeapons.Add(oSword4);
        m_aShopObjectsWeapons.Add(oSword5);
        m_aShopObjectsWeapons.Add(oSword6);
        m_aShopObjectsWeapons.Add(oSword7);
        m_aShopObjectsWeapons.Add(oSword8);
        m_aShopObjectsWeapons.Add(oSword9);

        // Axes follow at indices 9 to 17, so axe4 sits at 1*9 + 3 = 12.
        m_aShopObjectsWeapons.Add(oAxe1);
        m_aShopObjectsWeapons.Add(oAxe2);
        m_aShopObjectsWeapons.Add(oAxe3);
        m_aShopObjectsWeapons.Add(oAxe4);
        m_aShopObjectsWeapons.Add(oAxe5);
        m_aShopObjectsWeapons.Add(oAxe6);
        m_aShopObjectsWeapons.Add(oAxe7);
        m_aShopObjectsWeapons.Add(oAxe8);
        m_aShopObjectsWeapons.Add(oAxe9);

        // Hammers take indices 18 to 26, with hammer9 at 2*9 + 8 = 26, the last of the 27 entries.
        m_aShopObjectsWeapons.Add(oHammer1);
        m_aShopObjectsWeapons.Add(oHammer2);
        m_aShopObjectsWeapons.Add(oHammer3);
        m_aShopObjectsWeapons.Add(oHammer4);
        m_aShopObjectsWeapons.Add(oHammer5);
        m_aShopObjectsWeapons.Add(oHammer6);
        m_aShopObjectsWeapons.Add(oHammer7);
        m_aShopObjectsWeapons.Add(oHammer8);
        m_aShopObjectsWeapons.Add(oHammer9);
    }
}
