/*
 * Drives one pooled enemy through a per-frame state machine. After StartToWalk it walks along one
 * axis toward the player, and while it is the head of its horde it sorts its squared distance into
 * a zone each frame. A player attack message for its side reads that zone and either kills the
 * enemy or reports a miss. If the enemy reaches the player first, it attacks and announces the
 * hit. A killed enemy waits out its death timer, is parked back in EnemyPoolManager and then
 * announces that, while clear and restart messages park it at once.
 */
using UnityEngine;

public class EnemyBehaviour : IObserverGameObject
{
	#region ENUM

	/// <summary>
	/// Lifecycle states read by UpdateStatus; in ES_IDLE, ES_ENEMYHITTENPLAYER and
	/// ES_INTOREPOSITORY, Update does nothing.
	/// </summary>
	public enum ENEMYSTATUS
	{
		ES_WALK = 0,
		ES_IDLE,
		ES_ATTACKING,
		ES_ENEMYHITPLAYER,
		ES_ENEMYHITTENPLAYER,
		ES_PLAYERHITENEMY,
		ES_DEAD,
		ES_INTOREPOSITORY,
	};
	
	/// <summary>
	/// Distance band of the head enemy; only ES_MISS and the two PLAYERCANHIT values make a player
	/// attack do anything in CheckPlayerHitEnemy.
	/// </summary>
	public enum ENEMYZONESTATUS
	{
		ES_NONE = 0,
		ES_MISS,
		ES_PLAYERCANHIT_PERFECT,
		ES_PLAYERCANHIT_SLOW,
		ES_ENEMYCANHIT,
	};

	#endregion //ENUM

	#region PUBLIC_MEMBER
	
	public GameObject DebugMesh;
	private EnemyGenerator2.ENEMYHORDEPOSITION m_enPosition;
	private ENEMYZONESTATUS m_enCurrentZoneStatus;
	
	#endregion //PUBLIC_MEMBER
	
	#region PROPERTY
	
	public ENEMYZONESTATUS CurrentEnemyZoneStatus
	{
		get {return m_enCurrentZoneStatus;}
	}
	public ENEMYSTATUS CurrentEnemyStatus 
	{
		get {return m_enCurrentStatus;}
	}
	public bool IsTheFirstOfStack 
	{ 
		get {return m_bIsFirstOfStack;} 
		set {m_bIsFirstOfStack = value;}
	}
	
	public EnemyGenerator2.ENEMYHORDEPOSITION EnemyPositionType 
	{
		get{return m_enPosition;}
	}
	
	#endregion //PROPERTY
	
	#region PRIVATE_MEMBER
	
	/// <summary>
	/// Starts parked, so an enemy fresh from the pool does nothing in Update until StartToWalk sets
	/// ES_WALK.
	/// </summary>
	private ENEMYSTATUS m_enCurrentStatus = ENEMYSTATUS.ES_INTOREPOSITORY;
	
	private Vector3 m_vStartingPoint;
	private Vector3 m_vDirection;
	
	/// <summary>
	/// Units per second along m_vDirection, since the walking step scales it by Time.deltaTime.
	/// </summary>
	private float m_fSpeed = 1.2f;
	
	/// <summary>
	/// Durations are in seconds; each Next field holds the absolute Time.time deadline set when the
	/// attack or death begins and is polled every frame.
	/// </summary>
	private float m_fAttackDuration = .5f;
	private float m_fNextAttackingTime;
	
	private float m_fDeadDuration = .8f;
	private float m_fNextDeadTime;
	
	private bool m_bIsFirstOfStack;
	/// <summary>
	/// Limits the tutorial zone message to once per walk; StartToWalk clears it.
	/// </summary>
	private bool m_bMessageSent;
	
	private GameObject m_goTarget;
	private GameObject m_goGameplayMain;
	
	#endregion //PRIVATE_MEMBER
	
	#region MONO_CALLBACKS
	
	void Start () 
	{
		Register();
		m_goTarget = GameObject.Find(GameplayStaticParams.PLAYERNAME);
		m_goGameplayMain = GameObject.Find("GameplayMain");
	}
	
	void Update () 
	{
		UpdateStatus();
	}
	#endregion //MONO_CALLBACKS 
	
	#region OPERATIONS
	
	//updates the zone status
	private void UpdateEnemyZoneStatus()
	{
		// Only the head of the horde gets a live zone, so attacks aimed at enemies behind it meet
		// ES_NONE and do nothing.
		if(!m_bIsFirstOfStack)
		{
			m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_NONE;
			return;
		}
		
		// Squared distance, so every threshold below is compared as a squared length and no square
		// root is taken.
		float fDistance = (m_goTarget.transform.position - this.transform.position).sqrMagnitude;
		
		//player can't kill the enemy
		if(fDistance > GameplayStaticParams.DISTANCE_ENEMY_NONEZONE)
		{
			m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_NONE;
			return;
		}
		//player miss enemy
		if(fDistance > GameplayStaticParams.DISTANCE_PLAYER_MISS_ENEMY &&
		   fDistance < GameplayStaticParams.DISTANCE_ENEMY_NONEZONE)
		{
			m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_MISS;
			return;
		}
		//player can hit enemy
		if(fDistance > GameplayStaticParams.DISTANCE_ENEMY_HIT_PLAYER &&
		   fDistance < GameplayStaticParams.DISTANCE_PLAYER_HIT_ENEMY)
		{
			// The hit band is split at its midpoint: with thresholds 1 and 9 the midpoint is 1 +
			// (9 - 1) * 0.5 = 5, so 7 counts as perfect (the farther half) and 3 as slow.
			float fPerfectAveDistance = GameplayStaticParams.DISTANCE_PLAYER_HIT_ENEMY - 
			GameplayStaticParams.DISTANCE_ENEMY_HIT_PLAYER;
			
			float fMedDistance = fPerfectAveDistance * 0.5f;
			fMedDistance += GameplayStaticParams.DISTANCE_ENEMY_HIT_PLAYER;
			
			//if is the first time send a message
			if(GameplayStaticParams.TUTORIAL_ACTIVE && !m_bMessageSent)
			{
				m_bMessageSent = true;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_ENEMY_CANDEFEATZONE,null);
			}
			
			if(fDistance > fMedDistance)
			{
				m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_PLAYERCANHIT_PERFECT;
				return;
			}
			else 
			{
				m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_PLAYERCANHIT_SLOW;
				return;
			}
		}
		//enemy can hit the player
		if(fDistance > 0.0f &&
		   fDistance < GameplayStaticParams.DISTANCE_ENEMY_HIT_PLAYER)
		{
			m_enCurrentZoneStatus = ENEMYZONESTATUS.ES_ENEMYCANHIT;
			return;
		}
	}	

	
	//update the status
	private void UpdateStatus()
	{
		// ES_PLAYERHITENEMY and ES_DEAD share the death-timer step; ES_ENEMYHITTENPLAYER has no
		// case and, like the resting states, does nothing.
		switch(m_enCurrentStatus)
		{
		case ENEMYSTATUS.ES_WALK:
			// Moving first means the zone is measured from this frame's position; the move may
			// also have switched the state to ES_ATTACKING.
			PerformWalkingTroughTheProtagonist();
			UpdateEnemyZoneStatus();
			break;
		case ENEMYSTATUS.ES_ATTACKING:
			PerformAttackingProtagonist();
			break;
		case ENEMYSTATUS.ES_ENEMYHITPLAYER:
			PerformEnemyHitProtagonist();
			break;
		case ENEMYSTATUS.ES_PLAYERHITENEMY:
			PerformEnemyAttackedByProtagonist();
			break;
		case ENEMYSTATUS.ES_DEAD:
			PerformEnemyAttackedByProtagonist();
			break;
		case ENEMYSTATUS.ES_INTOREPOSITORY:
			break;
		case ENEMYSTATUS.ES_IDLE:
			break;
		}
	}
	
	//execute the recived message
	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage,object iArgs = null)
	{
		switch(iMessage)
		{
		// Each attack direction reaches only enemies on the matching side that are still walking,
		// so dying, attacking or parked enemies ignore it.
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_LEFT_ATTACK:
			if(m_enPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_LEFT && 
			   m_enCurrentStatus == ENEMYSTATUS.ES_WALK)
			{
				CheckPlayerHitEnemy();
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_RIGHT_ATTACK:
			if(m_enPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_RIGHT && 
			   m_enCurrentStatus == ENEMYSTATUS.ES_WALK)
			{
				CheckPlayerHitEnemy();
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_UP_ATTACK:
			if(m_enPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_UP && 
			   m_enCurrentStatus == ENEMYSTATUS.ES_WALK)
			{
				CheckPlayerHitEnemy();
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK:
			if(m_enPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_DOWN && 
			   m_enCurrentStatus == ENEMYSTATUS.ES_WALK)
			{
				CheckPlayerHitEnemy();
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_ENEMYHITPLAYER:
			// The enemy goes idle whatever its current state, which stops UpdateStatus from
			// driving it.
			m_enCurrentStatus = ENEMYSTATUS.ES_IDLE;
			break;
		// Clear and restart park the enemy at once, skipping the death timer and both repository
		// messages.
		case IGameplaySubject.GAMEMESSAGE.GM_CLEARHORDE:
			PerformClearEnemy();
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART:
			PerformClearEnemy();
			break;
		}
	}
	
	//increase the enemy speed by
	private void IncreaseEnemySpeedBy(float iSpeed)
	{
		m_fSpeed += iSpeed;
	}
	
	//start to walk
	public void StartToWalk(EnemyGenerator2.ENEMYHORDEPOSITION iPosition)
	{
		m_bMessageSent = false;
		m_enCurrentStatus = ENEMYSTATUS.ES_WALK;
		
		// EHP_EMPTY matches none of these and keeps the previous direction; EHP_LEFT, for example,
		// moves along (-1, 0, 0).
		if(iPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_LEFT)
			m_vDirection = Vector3.left;
		else if(iPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_RIGHT)
			m_vDirection = Vector3.right;
		else if(iPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_UP)
			m_vDirection = Vector3.forward;
		else if(iPosition == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_DOWN)
			m_vDirection = Vector3.back;
			
		m_enPosition = iPosition;
		transform.forward = m_vDirection;	
	}
	
	//check if player can hit the enemy
	public void CheckPlayerHitEnemy()
	{
		// Parked enemies are ignored; for the rest, ES_NONE and ES_ENEMYCANHIT fall through the
		// switch with no effect.
		if(m_enCurrentStatus != ENEMYSTATUS.ES_INTOREPOSITORY)
		{
			switch (m_enCurrentZoneStatus)
			{
			case ENEMYZONESTATUS.ES_MISS:
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_PLAYERMISSENEMY,gameObject);
				Debug.Log(m_enCurrentZoneStatus);
				break;
			case ENEMYZONESTATUS.ES_PLAYERCANHIT_PERFECT:
				// Death is deferred: UpdateStatus polls m_fNextDeadTime and parks the enemy 0.8
				// seconds later through PerformDeadEnemy.
				m_enCurrentStatus = ENEMYSTATUS.ES_DEAD;
				m_fNextDeadTime = Time.time + m_fDeadDuration;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_PERFECTLY,gameObject);
				break;
			case ENEMYZONESTATUS.ES_PLAYERCANHIT_SLOW:
				m_enCurrentStatus = ENEMYSTATUS.ES_DEAD;
				m_fNextDeadTime = Time.time + m_fDeadDuration;
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_PLAYER_HIT_ENEMY_SLOWLY,gameObject);
				break;
			}
		}
	}
	
	//perform the walking animation
	private void PerformWalkingTroughTheProtagonist()
	{
		// Moving in world space keeps the step on the axis whatever the facing set in StartToWalk.
		transform.Translate(m_vDirection * m_fSpeed * Time.deltaTime,Space.World);
		
		// This is the same squared threshold as ES_ENEMYCANHIT, so inside it the enemy stops
		// walking and starts a 0.5 second attack.
		if((transform.position - m_goTarget.transform.position).sqrMagnitude <
		   GameplayStaticParams.DISTANCE_ENEMY_HIT_PLAYER)
		{
			m_enCurrentStatus = ENEMYSTATUS.ES_ATTACKING;
			m_fNextAttackingTime  = Time.time + m_fAttackDuration;
		}
	}
	
	//perform the attack animation
	private void PerformAttackingProtagonist()
	{
		if(Time.time > m_fNextAttackingTime)
		{
			m_enCurrentStatus = ENEMYSTATUS.ES_ENEMYHITPLAYER;
		}
	}
	
	
	//perform the attacked by protagonist
	private void PerformEnemyAttackedByProtagonist()
	{
		if(Time.time > m_fNextDeadTime)
			PerformDeadEnemy();
	}
	
	//performing enemy hit protagonist
	private void PerformEnemyHitProtagonist()
	{
		// Switching to ES_ENEMYHITTENPLAYER first makes the hit message go out only once, since
		// UpdateStatus has no case for that state.
		m_enCurrentStatus = ENEMYSTATUS.ES_ENEMYHITTENPLAYER;
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_ENEMYHITPLAYER,null);
	}
	
	//performing clear enemy
	private void PerformClearEnemy()
	{
		m_enCurrentStatus = ENEMYSTATUS.ES_INTOREPOSITORY;
		m_goGameplayMain.GetComponent<EnemyPoolManager>().PutEnemyIntoRepository(gameObject);
	}
	
	//performing dead enemy
	private void PerformDeadEnemy()
	{
		// The status must become ES_INTOREPOSITORY before GM_ENEMY_INTO_REPOSITORY is sent, since
		// the generator answers that message by checking each active enemy's status.
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_ENEMY_ANIMATIONDEADEND,gameObject);
		m_enCurrentStatus = ENEMYSTATUS.ES_INTOREPOSITORY;
		m_goGameplayMain.GetComponent<EnemyPoolManager>().PutEnemyIntoRepository(gameObject);
		SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_ENEMY_INTO_REPOSITORY,gameObject);
	}
	
	#endregion //OPERATIONS
}
