/*
 * Turns hub messages into player animation. ExecuteRecivedMessage only records a target facing, a
 * clip name, a state and a deadline, and UpdateAnimationStatus applies them every frame. Each
 * frame it eases the facing toward the target and cross-fades the legacy Animation component to
 * the current clip. Attack and hit states return to Idle once their deadline passes, while the
 * dead state stays until GM_GAMERESTART. Enemy hits aim and fire a particle emitter, and
 * m_goFakeAO pulses in scale only while the state is idle.
 */
using UnityEngine;

public class MainPlayerAnimation : IObserverGameObject {
	
	// Use this for initialization
	void Start () {
		// Subscribes to the GameplayMain hub, so messages can reach this component from now on.
		Register();
		m_mpcMainPlayerControl = GetComponent<MainPlayerControls>();
		// Starting from the current forward means the first frames cause no sudden turn.
		m_vCurrentLookDirection = transform.forward;
		// Attack clips play at 2.1 times normal speed. Each clip name must exist on the Animation
		// component, or the indexer returns null and setting speed throws.
		GetComponent<Animation>()["AttackMelee1"].speed = 2.1f;
		GetComponent<Animation>()["AttackMelee2"].speed = 2.1f;
		GetComponent<Animation>()["Idle"].speed = 1.0f;
		// Keeps the initial scale so UpdateFakeAOAnimation can rewrite x and y while z stays as it
		// was.
		m_vFakeAOScale = m_goFakeAO.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateAnimationStatus();
	}
	
	void UpdateFakeAOAnimation()
	{
		// The scale swings around m_fFakeAOMinSize. With the defaults, 0.4 + sin(t*3)*0.1 gives x
		// and y between 0.3 and 0.5, with a period of 2π/3, about 2.09 s.
		m_vFakeAOScale.x = m_fFakeAOMinSize + Mathf.Sin(Time.time * m_fFakeAOAnSpeed) * m_fFakeAOMult;
		m_vFakeAOScale.y = m_vFakeAOScale.x;
		m_goFakeAO.transform.localScale = m_vFakeAOScale;
	}
	
	void UpdateAnimationStatus()
	{
		// Exponential easing: each frame covers deltaTime*10 of the remaining gap. At 60 fps that
		// is about 17% per frame, so after 18 frames (0.3 s) about 4% of the turn remains.
		m_vCurrentLookDirection = Vector3.Lerp(m_vCurrentLookDirection,
		                                       m_vDirectionToReach, Time.deltaTime * m_fRotationSpeed);
		
		switch(m_enCurrentAnState)
		{
		case PLAYERANIMATIONSTATE.PAS_IDLE:
			UpdateFakeAOAnimation();
			GetComponent<Animation>().CrossFade(m_sAnimationName);
			break;
		case PLAYERANIMATIONSTATE.PAS_ATTACK:
			if(!m_bAnIsOver)
			{
				// m_fAttackFadeLenght is both the cross-fade time and, through m_fAttackAnNext,
				// the whole attack length, so the state falls back to Idle 0.25 s after the attack
				// message.
				GetComponent<Animation>().CrossFade(m_sAnimationName, m_fAttackFadeLenght);
				if(Time.time > m_fAttackAnNext)
				{
					m_bAnIsOver = true;
					m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_IDLE;
					m_sAnimationName = "Idle";
				}
			}
			break;
		case PLAYERANIMATIONSTATE.PAS_HIT:
			if(!m_bAnIsOver)
			{
				GetComponent<Animation>().CrossFade(m_sAnimationName);
				
				if(Time.time > m_fHitAnNext)
				{
					m_bAnIsOver = true;
					m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_IDLE;
					m_sAnimationName = "Idle";
				}
			}
			break;
		case PLAYERANIMATIONSTATE.PAS_DEAD:
			// Death reuses m_fHitAnNext as its deadline. After it passes, m_bAnIsOver stops
			// further cross-fades, but the state stays PAS_DEAD until GM_GAMERESTART sets idle.
			if(!m_bAnIsOver)
			{
				GetComponent<Animation>().CrossFade(m_sAnimationName);
				
				if(Time.time > m_fHitAnNext)
				{
					m_bAnIsOver = true;
				}
			}
			break;
		}
		
		// Skips a zero vector, because it has no direction to face.
		if(m_vCurrentLookDirection != Vector3.zero)
		{
			transform.forward = m_vCurrentLookDirection;
		}
	}
	
	string GetRandomAttackAnimation()
	{
		// Random.Range with int arguments excludes the upper bound, so this returns 0 or 1 with
		// equal chance.
		int lRandomInt = Random.Range(0,2);
		if(lRandomInt == 0)
		{
			return "AttackMelee1";
		}
		return "AttackMelee2";
	}
	
	void PlayHitEnemyEmitter(GameObject iGoEnemy)
	{
		// Each side gets the axis and sign of the player's look direction for that side, scaled to
		// 10. For example, EHP_RIGHT gives (-10,0,0), matching m_vRightLookDirection (-1,0,0).
		// LookAt treats this as a world point, and any other position type keeps the previous
		// value.
		switch(iGoEnemy.GetComponent<EnemyBehaviour>().EnemyPositionType)
		{
		case EnemyGenerator2.ENEMYHORDEPOSITION.EHP_RIGHT:
			m_vEmitterDirection.x = -10.0f;
			m_vEmitterDirection.y = 0.0f;
			m_vEmitterDirection.z = 0.0f;
			break;
		case EnemyGenerator2.ENEMYHORDEPOSITION.EHP_LEFT:
			m_vEmitterDirection.x = 10.0f;
			m_vEmitterDirection.y = 0.0f;
			m_vEmitterDirection.z = 0.0f;
			break;
		case EnemyGenerator2.ENEMYHORDEPOSITION.EHP_UP:
			m_vEmitterDirection.x = 0.0f;
			m_vEmitterDirection.y = 0.0f;
			m_vEmitterDirection.z = -10.0f;
			break;
		case EnemyGenerator2.ENEMYHORDEPOSITION.EHP_DOWN:
			m_vEmitterDirection.x = 0.0f;
			m_vEmitterDirection.y = 0.0f;
			m_vEmitterDirection.z = 10.0f;
			break;
		}
		m_goParticleHitEnemy.transform.LookAt(m_vEmitterDirection);
		m_goParticleHitEnemy.GetComponent<ParticleSystem>().Play();
	}
	
	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		// Handlers only set state; UpdateAnimationStatus applies it on the next frame.
		switch(iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_ENEMYHITPLAYER:
			m_bAnIsOver = false;
			// The hit state lasts m_fHitAnDuration, 0.5 s from now.
			m_fHitAnNext = Time.time + m_fHitAnDuration;
			m_sAnimationName = "Hit";
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_HIT;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERDEAD:
			m_bAnIsOver = false;
			m_fHitAnNext = Time.time + m_fDeadAnDuration;
			m_sAnimationName = "Death";
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_DEAD;
			break;
		// The four attack cases differ only in target facing. Each one pushes the deadline forward
		// again, so quick repeated attacks keep the attack state alive.
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_UP_ATTACK:
			m_vDirectionToReach = m_vUpLookDirection;
			m_sAnimationName = GetRandomAttackAnimation();
			m_bAnIsOver = false;
			m_fAttackAnNext = Time.time + m_fAttackFadeLenght;
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_ATTACK;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_RIGHT_ATTACK:
			m_vDirectionToReach = m_vRightLookDirection;
			m_sAnimationName = GetRandomAttackAnimation();
			m_bAnIsOver = false;
			m_fAttackAnNext = Time.time + m_fAttackFadeLenght;
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_ATTACK;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_LEFT_ATTACK:
			m_vDirectionToReach = m_vLeftLookDirection;
			m_sAnimationName = GetRandomAttackAnimation();
			m_bAnIsOver = false;
			m_fAttackAnNext = Time.time + m_fAttackFadeLenght;
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_ATTACK;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK:
			m_vDirectionToReach = m_vDownLookDirection;
			m_sAnimationName = GetRandomAttackAnimation();
			m_bAnIsOver = false;
			m_fAttackAnNext = Time.time + m_fAttackFadeLenght;
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_ATTACK;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERRELIVE:
			m_goParticleRelive.GetComponent<ParticleSystem>().Play();
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_PERFECTLY:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_SLOWLY:
			// iArgs must be the enemy GameObject carrying EnemyBehaviour, or the cast or the
			// component lookup fails.
			PlayHitEnemyEmitter((GameObject)iArgs);
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART:
			// Restart faces (0,0,1). m_bAnIsOver is left as it is, because the idle branch never
			// reads it.
			m_vDirectionToReach = m_vDownLookDirection;
			m_enCurrentAnState = PLAYERANIMATIONSTATE.PAS_IDLE;
			m_sAnimationName = "Idle";
			m_goParticleRespaw.GetComponent<ParticleSystem>().Play();
			break;
		}
	}
	
	/// <summary>
	/// Assigned in the Inspector; they are dereferenced directly on messages and each frame.
	/// </summary>
	public    GameObject m_goParticleRespaw;

	public  GameObject m_goParticleHitEnemy;
	public  GameObject m_goParticleRelive;
	public  GameObject m_goFakeAO;
	
	public  float m_fFakeAOAnSpeed = 3.0f;
	public  float m_fFakeAOMinSize = 0.4f;
	public  float m_fFakeAOMult = 0.1f;
	
	/// <summary>
	/// Left is +x, right is -x, up is -z and down is +z; m_vCenterLookDirection holds the same
	/// value as the down vector.
	/// </summary>
	Vector3 m_vLeftLookDirection = new Vector3(1.0f, 0.0f, 0.0f);
	Vector3 m_vCenterLookDirection = new Vector3(0.0f, 0.0f, 1.0f);
	Vector3 m_vRightLookDirection = new Vector3(-1.0f, 0.0f, 0.0f);
	Vector3 m_vUpLookDirection = new Vector3(0.0f, 0.0f, -1.0f);
	Vector3 m_vDownLookDirection = new Vector3(0.0f, 0.0f, 1.0f);
	Vector3 m_vCurrentLookDirection;
	Vector3 m_vDirectionToReach;
	Vector3 m_vEmitterDirection = new Vector3(0.0f,0.0f,0.0f);
	
	string m_sAnimationName = "Idle";
	
	/// <summary>
	/// Set false when an attack, hit or death starts, and true when its deadline passes, which
	/// stops the per-frame cross-fade for that state.
	/// </summary>
	bool m_bAnIsOver = false;
	
	float m_fHitAnDuration = 0.5f;
	float m_fHitAnNext = 0.0f;
	float m_fDeadAnDuration = 0.5f;
	float m_fRotationSpeed = 10.0f;
	float m_fAttackAnNext;
	
	/// <summary>
	/// 0.25 s, used both as the attack cross-fade time and as the length of the attack state.
	/// </summary>
	float m_fAttackFadeLenght = 0.25f;
	
	Vector3 m_vFakeAOScale;
	
	enum PLAYERANIMATIONSTATE
	{
		PAS_IDLE = 0,
		PAS_ATTACK = 1,
		PAS_DEAD = 2,
		PAS_HIT = 3
	}
	
	/// <summary>
	/// Defaults to PAS_IDLE (0), so the idle clip and the m_goFakeAO pulse run from the first
	/// frame.
	/// </summary>
	PLAYERANIMATIONSTATE m_enCurrentAnState;
	
	private MainPlayerControls m_mpcMainPlayerControl;
}
