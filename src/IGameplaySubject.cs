/*
 * Central hub of a simple observer scheme. Observers add themselves with Register, and
 * SendGameplayMessage forwards a GAMEMESSAGE and an optional argument object to every registered
 * observer in the order they were added. The list does not reject duplicates, so an observer
 * registered twice gets each message twice.
 */
using UnityEngine;
using System.Collections;

public class IGameplaySubject : MonoBehaviour {

	/// <summary>
	/// Only Register adds to this list, and it takes IObserverGameObject instances; the foreach in
	/// SendGameplayMessage casts each element back to that type.
	/// </summary>
	protected ArrayList m_aOGameObjects = new ArrayList();

	/// <summary>
	/// Every member has an explicit number, so inserting a new member does not renumber the
	/// existing ones.
	/// </summary>
	public enum GAMEMESSAGE
	{
		GM_PLAYER_LEFT_ATTACK  = 0,
		GM_PLAYER_CENTER_ATTACK  = 1,
		GM_PLAYER_RIGHT_ATTACK  = 2,
		GM_PLAYER_DOWN_ATTACK  = 3,
		GM_PLAYER_UP_ATTACK  = 4,
		GM_PLAYER_HIT_ENEMY_PERFECTLY  = 5,
		GM_PLAYER_HIT_ENEMY_SLOWLY  = 6,
		GM_ENEMY_INTO_REPOSITORY  = 7,
		GM_ENEMY_ANIMATIONDEADEND  = 8,
		GM_PLAYERDEAD  = 9,
		GM_START_TUTORIAL  = 10,
		GM_STOP_TUTORIAL  = 11,
		GM_ENEMY_CANDEFEATZONE  = 12,
		GM_PLAYERHITENEMY_PERFECT = 13,
		GM_PLAYERHITENEMY_TOOLATE = 14,
		GM_PLAYERMISSENEMY = 15,
		GM_THROWNEXTHORDE = 16,
		GM_ALLHORDEKILLED = 17,
		GM_CLEARHORDE = 18,
		GM_INCREASEHORDERNUMBER = 19,
		GM_INCREASEHORDESPEED = 20,
		GM_ADDPOINTS = 21,
		GM_GUIRUPDATELIFECOUNT = 22,
		GM_ENEMYHITPLAYER = 23,
		GM_PLAYERRELIVE = 24,
		GM_GAMERESTART = 25,
		GM_GAMESTART = 26,
		GM_GAMEPAUSE = 27,
		GM_GAMEMAINMENU = 28,
		GM_OPENBLACKSMITH = 29,
		GM_CLOSEBLACKSMITH = 30,
		GM_PRELOADVERYTHING = 31,
		GM_CHANGEPLAYERARMOR = 32,
		GM_CHANGEPLAYERHELMET = 33,
		GM_CHANGEPLAYERSHIELD = 34,
		GM_CHANGEPLAYERWEAPON = 35,
		GM_SAVEPLAYERSTATE_POINTS = 36,
		GM_SAVEPLAYERSTATE_EQUIP = 37,
		GM_SAVEPLAYERSTATE_MONEY = 38,
		GM_LOADPLAYERSTATE = 39,
		GM_LOADED_MONEY = 40,
		GM_LOADED_EQUIP = 41,
		GM_UNLOCK_SHOP_ITEM = 42,
		GM_OPTION_MUSIC_ON = 43,
		GM_OPTION_MUSIC_OFF = 44,
		GM_OPTION_SOUND_ON = 45,
		GM_OPTION_SOUND_OFF = 46,
		GM_BANNER_SHOW_BOTTOM = 47,
		GM_BANNER_HIDE_BOTTOM = 48,
		GM_BANNER_SHOW_INTERSTITIAL = 49,
		GM_BANNER_INTERSTITIAL_CLOSED = 50,
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Virtual so a derived subject can change how messages are dispatched. If a handler registers
	/// another observer while this loop runs, the ArrayList enumerator throws
	/// InvalidOperationException.
	/// </summary>
	public virtual void SendGameplayMessage(GAMEMESSAGE iMessage, object iArgs = null)
	{
		foreach(IObserverGameObject lpOGo in m_aOGameObjects)
		{
			lpOGo.ExecuteRecivedMessage(iMessage, iArgs);
		}
	}
	
	public void Register(IObserverGameObject iOGo)
	{
		m_aOGameObjects.Add(iOGo);
	}
}
