/*
 * Holds game-wide tuning values, scene object names and preference keys as statics that other
 * classes read directly. The class is also an observer: Start registers it, and equipment-change
 * messages then rewrite the private distance and attack-speed fields, which read-only properties
 * expose. Because the values are static, every reader sees the latest equipment, and until a
 * change arrives the field initialisers act as defaults.
 */
using GAMEMESSAGE = IGameplaySubject.GAMEMESSAGE;
using System.Collections;
using UnityEngine;

public class GameplayStaticParams : IObserverGameObject
{
	/// <summary>
	/// Overwritten from PlayerPrefs in GameplayManager.Start and set to false when the tutorial's
	/// down attack is made.
	/// </summary>
	public static bool TUTORIAL_ACTIVE = true;

	public const string BANNER_ANDROID_BOTTOM = "YOUR_ADMOB_ANDROID_BOTTOM_UNIT_ID";
	public const string BANNER_ANDROID_FULLSCREEN = "YOUR_ADMOB_ANDROID_FULLSCREEN_UNIT_ID";
	public const string BANNER_IOS_BOTTOM = "YOUR_ADMOB_IOS_BOTTOM_UNIT_ID";
	public const string BANNER_IOS_FULLSCREEN = "YOUR_ADMOB_IOS_FULLSCREEN_UNIT_ID";

	/// <summary>
	/// Set by PreLoadingProcess. While it is false, the achievement checks in GameplayManager do
	/// nothing.
	/// </summary>
	public static bool GOOGLE_PLAY_SERVICES_ACTIVE = false;

	public static readonly string GOOGLE_PLAY_SERVICES_KEY = "YOUR_GOOGLE_PLAY_SERVICES_KEY";
	/// <summary>
	/// Key names for stored player data. KEY_TUTORIAL_ACTIVE is read through PlayerPrefs in
	/// GameplayManager.Start, so changing a key's text separates it from values already stored
	/// under the old text.
	/// </summary>
	public static readonly string KEY_FIRSTTIME = "firstime";
	public static readonly string KEY_MONEY = "money";

	public static readonly string KEY_EQUIP_HELMET_MESH = "equip_helmet_mesh";
	public static readonly string KEY_EQUIP_HELMET_TEXTURE = "equip_helmet_texture";

	public static readonly string KEY_EQUIP_ARMOR_TEXTURE = "equip_armor_texture";

	public static readonly string KEY_EQUIP_SHOULDER_LEFT_MESH = "equip_shoulder_left_mesh";
	public static readonly string KEY_EQUIP_SHOULDER_RIGHT_MESH = "equip_shoulder_right_mesh";
	public static readonly string KEY_EQUIP_SHOULDER_TEXTURE = "equip_shoulder_texture";

	public static readonly string KEY_EQUIP_BRACE_LEFT_MESH = "equip_brace_left_mesh";
	public static readonly string KEY_EQUIP_BRACE_RIGHT_MESH = "equip_brace_right_mesh";
	public static readonly string KEY_EQUIP_BRACE_TEXTURE = "equip_brace_texture";

	public static readonly string KEY_EQUIP_WEAPON_MESH = "equip_weapon_mesh";
	public static readonly string KEY_EQUIP_WEAPON_TEXTURE = "equip_weapon_texture";

	public static readonly string KEY_EQUIP_SHIELD_MESH = "equip_shield_mesh";
	public static readonly string KEY_EQUIP_SHIELD_TEXTURE = "equip_shield_texture";

	public static readonly string KEY_MUSIC_ONOFF = "music_onoff";
	public static readonly string KEY_SOUND_ONOFF = "sound_onoff";
	public static readonly string KEY_TUTORIAL_ACTIVE = "tutorial_active";


	/// <summary>
	/// Names passed to GameObject.Find; renaming the matching scene object breaks the lookup.
	/// </summary>
	public static readonly string PLAYERNAME = "Protagonist";
	public static readonly string BLACKSMITHCAMERANAME = "BlacksmithCamera";
	public static readonly string ARMORSALLNAME = "Armors_all";
	public static readonly string GAMEPLAYMANAGERNAME = "GameplayMain";
	public static readonly string PARTICLE_ENEMYDEATH = "ParticleEnemyDeathSkull_Ground";
	public static readonly string SWIPECONTROLLER = "SwipeController";

	/// <summary>
	/// Defaults used until an equipment message replaces them. The weapon sets the hit and miss
	/// distances, the shield sets the enemy-hit distance and the helmet sets the attack velocity;
	/// the none-zone distance is not changed here.
	/// </summary>
	private static float m_fDistancePlayerHitEnemy = 0.7f;
	private static float m_fDistanceEnemyHitPlayer = 0.2f;
	private static float m_fDistancePlayerMissEnemy = 3.0f;
	private static float m_fDistancePlayerNoneZone = 4.0f;
	private static float m_fVelocityAttackPlayer = 0.4f;

	public static readonly float DISTANCE_TOBE_SLOW = 0.4f;
	public static readonly float DISTANCE_TOBE_FAST = 1.5f;

	/// <summary>
	/// Perfect and late kills score the same single point; only the coins differ, 2 against 1.
	/// </summary>
	public static readonly int POINT_TOADD_SLOW = 1;
	public static readonly int POINT_TOADD_FAST = 1;

	public static readonly int COINS_PER_PERFECT = 2;
	public static readonly int COINS_PER_TOOSLOW = 1;

	// game camera
	public static readonly Vector3 CAMERAPOSITIONGAME = new Vector3(0, 3.988f, 1.367f);
	public static readonly Vector3 CAMERAROTATIONGAME = new Vector3(72.23976f, 176.35f, 2.099f);

	public static readonly Vector3 CAMERAPOSITIONGAMEOVER = new Vector3(-0.424f, 2.678f, 2.378f);
	public static readonly Vector3 CAMERAROTATIONGAMEOVER = new Vector3(49.9606f, 170.000f, 0.000f);

	public static bool BANNER_ACTIVE = true;

	/// <summary>
	/// These are getter-only properties, so other classes cannot change the values; only
	/// ExecuteRecivedMessage writes the backing fields.
	/// </summary>
	public static float DISTANCE_PLAYER_HIT_ENEMY
	{
		get
		{
			return m_fDistancePlayerHitEnemy;
		}
	}

	public static float DISTANCE_PLAYER_MISS_ENEMY
	{
		get
		{
			return m_fDistancePlayerMissEnemy;
		}
	}

	public static float DISTANCE_ENEMY_HIT_PLAYER
	{
		get
		{
			return m_fDistanceEnemyHitPlayer;
		}
	}

	public static float DISTANCE_ENEMY_NONEZONE
	{
		get
		{
			return m_fDistancePlayerNoneZone;
		}
	}

	public static float PLAYER_ATTACKING_VELOCITY
	{
		get
		{
			return m_fVelocityAttackPlayer;
		}
	}

	public void Start()
	{
		Register();
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs)
	{
		switch (iMessage)
		{
			// An ArrayList holds the mesh ID at index 0 and the texture ID at 1; note the lookup
			// takes them in the order texture, mesh.
			case GAMEMESSAGE.GM_CHANGEPLAYERSHIELD:
				PlayerObjectSlot posShield = null;
				if (iArgs is ArrayList)
				{
					string sMeshID = (iArgs as ArrayList)[0] as string;
					string sTextureID = (iArgs as ArrayList)[1] as string;
					posShield = ShopGameObjects.GetShieldResource(sTextureID, sMeshID);
				}
				else if (iArgs is PlayerObjectSlot)
				{
					posShield = (iArgs as PlayerObjectSlot);
				}
				else
				{
					SimpleDebugConsole.AddConsoleText("Error tupo non riconosciuto", true, true, false, "#FF000FFF");
				}

				SimpleDebugConsole.AddConsoleText("[Game Settings] [ShieldValue]: " + posShield.MoltiplicatorValue.ToString());
				// The shield value replaces the distance at which an enemy hits the player, read
				// through DISTANCE_ENEMY_HIT_PLAYER.
				m_fDistanceEnemyHitPlayer = posShield.MoltiplicatorValue;
				break;
			case GAMEMESSAGE.GM_CHANGEPLAYERWEAPON:

				PlayerObjectSlot posWeapon = null;
				if (iArgs is ArrayList)
				{
					string sMeshID = (iArgs as ArrayList)[0] as string;
					string sTextureID = (iArgs as ArrayList)[1] as string;
					posWeapon = ShopGameObjects.GetWeaponResource(sTextureID, sMeshID);
				}
				else if (iArgs is PlayerObjectSlot)
				{
					posWeapon = (iArgs as PlayerObjectSlot);
				}
				else
				{
					SimpleDebugConsole.AddConsoleText("Error tupo non riconosciuto", true, true, false, "#FF000FFF");
				}

				SimpleDebugConsole.AddConsoleText("[Game Settings] [WeaponRange]: " + posWeapon.MoltiplicatorValue.ToString());
				m_fDistancePlayerHitEnemy = posWeapon.MoltiplicatorValue;
				// The miss distance is the weapon reach plus 40% of the current enemy-hit
				// distance, e.g. 0.7 + 0.2 × 0.4 = 0.78 with the default shield. It uses the
				// shield value in place now and is not recomputed when the shield changes later.
				m_fDistancePlayerMissEnemy = m_fDistancePlayerHitEnemy + (DISTANCE_ENEMY_HIT_PLAYER * 0.4f);
				break;
			case GAMEMESSAGE.GM_CHANGEPLAYERHELMET:

				PlayerObjectSlot posHelmet = null;
				if (iArgs is ArrayList)
				{
					string sMeshID = (iArgs as ArrayList)[0] as string;
					string sTextureID = (iArgs as ArrayList)[1] as string;
					// Same argument layout as the shield case, with texture first in the lookup.
					posHelmet = ShopGameObjects.GetHelmetResource(sTextureID, sMeshID);
				}
				else if (iArgs is PlayerObjectSlot)
				{
					posHelmet = (iArgs as PlayerObjectSlot);
				}
				else
				{
					SimpleDebugConsole.AddConsoleText("Error tupo non riconosciuto", true, true, false, "#FF000FFF");
				}

				SimpleDebugConsole.AddConsoleText("[Game Settings] [HelmetValue]: " + posHelmet.MoltiplicatorValue.ToString());
				// The helmet value replaces the player attack velocity exposed as
				// PLAYER_ATTACKING_VELOCITY.
				m_fVelocityAttackPlayer = posHelmet.MoltiplicatorValue;
				break;
		}
	}
}
