/*
 * Keeps the player's money, equipped item names and shop unlocks in Unity's PlayerPrefs. On Start
 * it registers and, on a first run, writes a default set of equipment names so every equip key
 * exists. Save messages write the money or the full equip list, and an unlock message marks an
 * item by name. GM_LOADPLAYERSTATE reads everything back and sends GM_LOADED_MONEY, then armor,
 * shield, helmet and weapon change messages, in the list layouts that MainPlayerAvatar and
 * MainPlayerControls unpack.
 */
using System.Collections;
using UnityEngine;

public class PlayerStatistics : IObserverGameObject
{
	// Use this for initialization
	void Start () 
    {
        this.Register();
        this.CheckFirstTime();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
    {
        switch ( iMessage )
        {
            case IGameplaySubject.GAMEMESSAGE.GM_SAVEPLAYERSTATE_MONEY:
                {
                    // Unboxing needs exactly a boxed int. A null payload throws
                    // NullReferenceException, and a boxed long or float throws
                    // InvalidCastException.
                    int liMoney = (int) iArgs;
                    this.SaveMoneyReached( liMoney );
                }
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_SAVEPLAYERSTATE_EQUIP:
                this.SavePlayerEquipState( iArgs );
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_LOADPLAYERSTATE:
                this.LoadAndSendPlayerState();
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM:
                {
                    // The flag is stored as 1 under the item's Name, so items sharing a Name share
                    // one flag. Nothing in this class reads these keys back.
                    PlayerObjectSlot lposToUnlock = (PlayerObjectSlot) iArgs;
                    PlayerPrefs.SetInt( lposToUnlock.Name, 1 );
                }
                break;
        }
    }
    
    /// <summary>
    /// Only the presence of KEY_FIRSTTIME is tested; its stored value is never read. The first-run
    /// set has no helmet (PHT_NONE with its matching texture name). Money is not seeded, and
    /// PlayerPrefs.GetInt returns 0 for a missing key, so the first load reports 0.
    /// </summary>
    private void CheckFirstTime()
    {
        //se non c'è la prima chiave non c'è neanche nessun'altra chiave.
        if ( !PlayerPrefs.HasKey( GameplayStaticParams.KEY_FIRSTTIME ) )
        {
            string lsTextureArmor = PLAYER_ARMOR_TYPE.PAT_01;
            string lsShoulderLeft = PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_LEFT;
            string lsShoulderRight = PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_RIGHT;
            string lsShoulderTexture = PLAYER_ARMOR_TYPE.PAT_01_SHOULDER_TEXTURE;
            string lsBraceLeft = PLAYER_ARMOR_TYPE.PAT_01_BRACE_LEFT;
            string lsBraceRight = PLAYER_ARMOR_TYPE.PAT_01_BRACE_RIGHT;
            string lsBraceTexture = PLAYER_ARMOR_TYPE.PAT_01_BRACE_TEXTURE;

            string lsMeshShield = PLAYER_SHIELD_TYPE.PST_SHIELD_01;
            string lsTextureShield = PLAYER_SHIELD_TYPE.PST_SHIELD_01_TEXTURE_01;

            string lsMeshHelmet = PLAYER_HELMET_TYPE.PHT_NONE;
            string lsTextureHelmet = PLAYER_HELMET_TYPE.PHT_TEXTUTE_NONE;

            string lsMeshWeapon = PLAYER_WEAPON_TYPE.PWT_SWORD_01;
            string lsTextureWeapon = PLAYER_WEAPON_TYPE.PWT_SWORD_01_TEXTURE_01;

            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_ARMOR_TEXTURE, lsTextureArmor );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_LEFT_MESH, lsShoulderLeft );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_RIGHT_MESH, lsShoulderRight );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_TEXTURE, lsShoulderTexture );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_LEFT_MESH, lsBraceLeft );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_RIGHT_MESH, lsBraceRight );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_TEXTURE, lsBraceTexture );

            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHIELD_MESH, lsMeshShield );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHIELD_TEXTURE, lsTextureShield );

            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_HELMET_MESH, lsMeshHelmet );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_HELMET_TEXTURE, lsTextureHelmet );

            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_WEAPON_MESH, lsMeshWeapon );
            PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_WEAPON_TEXTURE, lsTextureWeapon );

            PlayerPrefs.SetString( GameplayStaticParams.KEY_FIRSTTIME, "false" );
        }
    }

    /// <summary>
    /// Expects an ArrayList of 13 strings. Entries 0 to 6 follow the armor layout MainPlayerAvatar
    /// reads, then 7 shield mesh, 8 shield texture, 9 helmet mesh, 10 helmet texture, 11 weapon
    /// mesh, 12 weapon texture. A payload that is not an ArrayList makes the as cast null and the
    /// first index throw. A non-string entry throws InvalidCastException. Either way nothing is
    /// written, since every read comes before the first write.
    /// </summary>
    private void SavePlayerEquipState( object iArgs )
    {
        string lsTextureArmor = (string)(iArgs as ArrayList)[ 0 ];
        string lsShoulderLeft = (string)(iArgs as ArrayList)[ 1 ];
        string lsShoulderRight = (string)(iArgs as ArrayList)[ 2 ];
        string lsShoulderTexture = (string)(iArgs as ArrayList)[ 3 ];
        string lsBraceLeft = (string)(iArgs as ArrayList)[ 4 ];
        string lsBraceRight = (string)(iArgs as ArrayList)[ 5 ];
        string lsBraceTexture = (string)(iArgs as ArrayList)[ 6 ];
        string lsMeshShield = (string)(iArgs as ArrayList)[ 7 ];
        string lsTextureShield = (string)(iArgs as ArrayList)[ 8 ];
        string lsMeshHelmet = (string)(iArgs as ArrayList)[ 9 ];
        string lsTextureHelmet = (string)(iArgs as ArrayList)[ 10 ];
        string lsMeshWeapon = (string)(iArgs as ArrayList)[ 11 ];
        string lsTextureWeapon = (string)(iArgs as ArrayList)[ 12 ];

        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_ARMOR_TEXTURE, lsTextureArmor );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_LEFT_MESH, lsShoulderLeft );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_RIGHT_MESH, lsShoulderRight );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_TEXTURE, lsShoulderTexture );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_LEFT_MESH, lsBraceLeft );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_RIGHT_MESH, lsBraceRight );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_BRACE_TEXTURE, lsBraceTexture );

        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHIELD_MESH, lsMeshShield );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_SHIELD_TEXTURE, lsTextureShield );

        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_HELMET_MESH, lsMeshHelmet );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_HELMET_TEXTURE, lsTextureHelmet );

        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_WEAPON_MESH, lsMeshWeapon );
        PlayerPrefs.SetString( GameplayStaticParams.KEY_EQUIP_WEAPON_TEXTURE, lsTextureWeapon );
    }

    private void SaveMoneyReached( int iMoney )
    {
        PlayerPrefs.SetInt( GameplayStaticParams.KEY_MONEY, iMoney );
    }

    /// <summary>
    /// Money goes out first, then each part. Each part's values are packed into a fresh ArrayList
    /// in the order its receiver indexes them, which splits the flat key set back into per-part
    /// mesh and texture names.
    /// </summary>
    private void LoadAndSendPlayerState()
    {
        int liMoney = PlayerPrefs.GetInt( GameplayStaticParams.KEY_MONEY );
        this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_LOADED_MONEY, liMoney );

        string lsTextureArmor = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_ARMOR_TEXTURE );
        string lsShoulderLeft = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_LEFT_MESH );
        string lsShoulderRight = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_RIGHT_MESH );
        string lsShoulderTexture = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_SHOULDER_TEXTURE );
        string lsBraceLeft = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_BRACE_LEFT_MESH );
        string lsBraceRight = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_BRACE_RIGHT_MESH );
        string lsBraceTexture = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_BRACE_TEXTURE );

        string lsMeshShield = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_SHIELD_MESH );
        string lsTextureShield = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_SHIELD_TEXTURE );

        string lsMeshHelmet = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_HELMET_MESH );
        string lsTextureHelmet = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_HELMET_TEXTURE );

        string lsMeshWeapon = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_WEAPON_MESH );
        string lsTextureWeapon = PlayerPrefs.GetString( GameplayStaticParams.KEY_EQUIP_WEAPON_TEXTURE );

        ArrayList lyvMesh_Texture_Armor = new ArrayList();
        lyvMesh_Texture_Armor.Add( lsTextureArmor );
        lyvMesh_Texture_Armor.Add( lsShoulderLeft );
        lyvMesh_Texture_Armor.Add( lsShoulderRight );
        lyvMesh_Texture_Armor.Add( lsShoulderTexture );
        lyvMesh_Texture_Armor.Add( lsBraceLeft );
        lyvMesh_Texture_Armor.Add( lsBraceRight );
        lyvMesh_Texture_Armor.Add( lsBraceTexture );
        // Indexes 0 to 6 match both the first seven entries SavePlayerEquipState reads and
        // MainPlayerAvatar's armor unpacking.
        this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR, lyvMesh_Texture_Armor );

        ArrayList lyvMesh_Texture_Shield = new ArrayList();
        lyvMesh_Texture_Shield.Add( lsMeshShield );
        lyvMesh_Texture_Shield.Add( lsTextureShield );
        this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERSHIELD, lyvMesh_Texture_Shield );

        ArrayList lyvMesh_Texture_Helmet = new ArrayList();
        lyvMesh_Texture_Helmet.Add( lsMeshHelmet );
        lyvMesh_Texture_Helmet.Add( lsTextureHelmet );
        // This message also reaches MainPlayerControls, which looks the helmet up in the shop and
        // takes its multiplier as the attack duration.
        this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET, lyvMesh_Texture_Helmet );

        ArrayList lyvMesh_Texture_Weapon = new ArrayList();
        lyvMesh_Texture_Weapon.Add( lsMeshWeapon );
        lyvMesh_Texture_Weapon.Add( lsTextureWeapon );
        this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERWEAPON, lyvMesh_Texture_Weapon );
    }
}
