/*
 * Plays sound effects for gameplay events and controls the background music, with both settings
 * saved in PlayerPrefs. At start it reads the saved music and sound values, applies them and sends
 * the matching GM_OPTION messages so the option buttons show them. Later GM_OPTION messages change
 * the flags and write 0 or 1 back to PlayerPrefs. Each effect is a random clip from one of four
 * arrays, played on one shared AudioSource and only while the sound flag is on.
 */
using UnityEngine;

public class GameSoundManager : IObserverGameObject {

	public AudioClip[] m_acPlayerHitEnemySound;
	public AudioClip[] m_acPlayerMissEnemySound;
	public AudioClip[] m_acEnemyHitPlayerSound;
	public AudioClip[] m_acPlayerDeadSound;

	public GameObject m_goGameMusic;
	public GameObject m_goGameSoundEffect;

	private bool m_bMusicOn = true;
	private bool m_bSoundEffectOn = true;

	// Use this for initialization
	void Start () {
		Register ();
		
		// If a key was never saved, its block is skipped and the flag keeps its default of true.
		// In that case the music keeps whatever play state its AudioSource has from the scene.
		if(PlayerPrefs.HasKey(GameplayStaticParams.KEY_MUSIC_ONOFF))
		{
			int iData = PlayerPrefs.GetInt(GameplayStaticParams.KEY_MUSIC_ONOFF);
			// A stored 0 means off, and any other stored value means on.
			if(iData == 0)
			{
				m_goGameMusic.GetComponent<AudioSource>().Stop();
				m_bMusicOn = false;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_OFF);
			}
			else
			{
				m_goGameMusic.GetComponent<AudioSource>().Play();
				m_bMusicOn = true;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_ON);
			}
		}
		
		if(PlayerPrefs.HasKey(GameplayStaticParams.KEY_SOUND_ONOFF))
		{
			int iData = PlayerPrefs.GetInt(GameplayStaticParams.KEY_SOUND_ONOFF);
			if(iData == 0)
			{
				m_bSoundEffectOn = false;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_OFF);
			}
			else
			{
				m_bSoundEffectOn = true;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_ON);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null) {
		switch(iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_PERFECTLY:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_SLOWLY:
			if(m_bSoundEffectOn)
				PlayRandomHitSword();
			break;

		// Every attack direction uses the miss clips, the same as an explicit miss.
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_LEFT_ATTACK:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_CENTER_ATTACK:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_RIGHT_ATTACK:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_UP_ATTACK:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERMISSENEMY:
			if(m_bSoundEffectOn)
				PlayRandomMissSword();
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_ENEMYHITPLAYER:
			if(m_bSoundEffectOn)
				PlayRandomEnemyHitPlayer();
			break;

		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERDEAD:
			if(m_bSoundEffectOn)
				PlayRandomPlayerDead();
			break;

		// Each music or sound message writes 0 or 1 to PlayerPrefs, so the last message received
		// is what the next Start reads.
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_OFF:
			m_goGameMusic.GetComponent<AudioSource>().Stop();
			m_bMusicOn = false;
			PlayerPrefs.SetInt(GameplayStaticParams.KEY_MUSIC_ONOFF, 0);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_MUSIC_ON:
			m_goGameMusic.GetComponent<AudioSource>().Play();
			m_bMusicOn = true;
			PlayerPrefs.SetInt(GameplayStaticParams.KEY_MUSIC_ONOFF, 1);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_OFF:
			m_bSoundEffectOn = false;
			PlayerPrefs.SetInt(GameplayStaticParams.KEY_SOUND_ONOFF, 0);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_OPTION_SOUND_ON:
			m_bSoundEffectOn = true;
			PlayerPrefs.SetInt(GameplayStaticParams.KEY_SOUND_ONOFF, 1);
			break;
		}
	}

	private void PlayRandomHitSword()
	{
		// Random.Range with int arguments excludes the upper bound, so with 3 clips the index is
		// 0, 1 or 2; each array needs at least one clip. Assigning a new clip to the shared source
		// cuts off any effect that is still playing.
		int iRandomHit = UnityEngine.Random.Range (0, m_acPlayerHitEnemySound.Length);

		m_goGameSoundEffect.GetComponent<AudioSource> ().clip = m_acPlayerHitEnemySound [iRandomHit];
		m_goGameSoundEffect.GetComponent<AudioSource> ().Play ();
	}
	private void PlayRandomMissSword()
	{
		// Same selection, over the miss clips.
		int iRandomHit = UnityEngine.Random.Range (0, m_acPlayerMissEnemySound.Length);
		
		m_goGameSoundEffect.GetComponent<AudioSource> ().clip = m_acPlayerMissEnemySound [iRandomHit];
		m_goGameSoundEffect.GetComponent<AudioSource> ().Play ();
	}

	private void PlayRandomEnemyHitPlayer()
	{
		// Same selection, over the clips for an enemy hitting the player.
		int iRandomHit = UnityEngine.Random.Range (0, m_acEnemyHitPlayerSound.Length);
		
		m_goGameSoundEffect.GetComponent<AudioSource> ().clip = m_acEnemyHitPlayerSound [iRandomHit];
		m_goGameSoundEffect.GetComponent<AudioSource> ().Play ();
	}

	private void PlayRandomPlayerDead()
	{
		// Same selection, over the death clips.
		int iRandomHit = UnityEngine.Random.Range (0, m_acPlayerDeadSound.Length);
		
		m_goGameSoundEffect.GetComponent<AudioSource> ().clip = m_acPlayerDeadSound [iRandomHit];
		m_goGameSoundEffect.GetComponent<AudioSource> ().Play ();
	}
}
