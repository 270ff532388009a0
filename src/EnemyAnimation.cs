/*
 * Drives an enemy's legacy Animation component from its EnemyBehaviour status on every frame. It
 * crossfades to one clip per status, and attack, hit and idle each have random variants.
 * SetRandomAnimation rolls new variants, and until it is called the first variant of each is used.
 * When a death-animation-end message names this enemy's GameObject, it moves a single scene
 * particle object to a fixed point chosen by the enemy's horde side and plays it.
 */
using System;
using UnityEngine;

public class EnemyAnimation : IObserverGameObject
{
	private EnemyBehaviour m_ebEnemyBehaviour;

	private GameObject m_goParticleEnemyDead;

	/// <summary>
	/// These are fixed world positions, not offsets from the enemy, with one per horde side. The up
	/// side uses negative z and the right side uses negative x.
	/// </summary>
	private Vector3 m_vDeathPositionUp = new Vector3(0f, 0.1f, -1f);

	private Vector3 m_vDeathPositionDown = new Vector3(0f, 0.1f, 1f);

	private Vector3 m_vDeathPositionLeft = new Vector3(1f, 0.1f, 0f);

	private Vector3 m_vDeathPositionRight = new Vector3(-1f, 0.1f, 0f);

	/// <summary>
	/// Each variant index starts at 1, so the first clip of each kind plays until
	/// SetRandomAnimation runs.
	/// </summary>
	private int m_iAttackAnRandom = 1;

	private int m_iHitAnRandom = 1;

	private int m_iIdleAnRandom = 1;

	private void Start()
	{
		this.Register();
		this.m_ebEnemyBehaviour = base.GetComponent<EnemyBehaviour>();
		// Walk plays at 2.1 times normal speed.
		base.GetComponent<Animation>()["Walk"].speed = 2.1f;
		// Starting Walk at a random point in the clip keeps enemies spawned together from walking
		// in step.
		base.GetComponent<Animation>()["Walk"].time = UnityEngine.Random.Range(0f, base.GetComponent<Animation>()["Walk"].length);
		// The particle object is looked up by name, so all enemies share the same one.
		this.m_goParticleEnemyDead = GameObject.Find(GameplayStaticParams.PARTICLE_ENEMYDEATH);
	}

	private void Update()
	{
		this.UpdateAnimationStatus();
	}

	public void SetRandomAnimation()
	{
		// The integer Random.Range excludes its upper bound, so attack gets 1 to 3 while hit and
		// idle get 1 or 2.
		this.m_iAttackAnRandom = UnityEngine.Random.Range(1, 4);
		this.m_iHitAnRandom = UnityEngine.Random.Range(1, 3);
		this.m_iIdleAnRandom = UnityEngine.Random.Range(1, 3);
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs)
	{
		if (iMessage != IGameplaySubject.GAMEMESSAGE.GM_ENEMY_ANIMATIONDEADEND)
		{
			return;
		}
		// Every registered enemy receives this message, and the argument is the dying GameObject,
		// so only the matching enemy reacts.
		if (iArgs as GameObject == base.gameObject)
		{
			this.m_goParticleEnemyDead.SetActive(true);
			// If the side matches none of the four, the particle plays wherever it was last
			// placed.
			if (base.GetComponent<EnemyBehaviour>().EnemyPositionType == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_UP)
			{
				this.m_goParticleEnemyDead.transform.position = this.m_vDeathPositionUp;
			}
			else if (base.GetComponent<EnemyBehaviour>().EnemyPositionType == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_DOWN)
			{
				this.m_goParticleEnemyDead.transform.position = this.m_vDeathPositionDown;
			}
			else if (base.GetComponent<EnemyBehaviour>().EnemyPositionType == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_RIGHT)
			{
				this.m_goParticleEnemyDead.transform.position = this.m_vDeathPositionRight;
			}
			else if (base.GetComponent<EnemyBehaviour>().EnemyPositionType == EnemyGenerator2.ENEMYHORDEPOSITION.EHP_LEFT)
			{
				this.m_goParticleEnemyDead.transform.position = this.m_vDeathPositionLeft;
			}
			this.m_goParticleEnemyDead.GetComponent<ParticleSystem>().Play();
		}
	}

	private void UpdateAnimationStatus()
	{
		// This runs every frame, and a status not listed here leaves the current animation as it
		// is.
		switch (this.m_ebEnemyBehaviour.CurrentEnemyStatus)
		{
		case EnemyBehaviour.ENEMYSTATUS.ES_WALK:
			base.GetComponent<Animation>().CrossFade("Walk");
			break;
		case EnemyBehaviour.ENEMYSTATUS.ES_DEAD:
			base.GetComponent<Animation>().CrossFade("Death");
			break;
		case EnemyBehaviour.ENEMYSTATUS.ES_ATTACKING:
			// These are separate ifs, but since the index holds one value only one clip is chosen.
			if (this.m_iAttackAnRandom == 1)
			{
				base.GetComponent<Animation>().CrossFade("AttackMelee1");
			}
			if (this.m_iAttackAnRandom == 2)
			{
				base.GetComponent<Animation>().CrossFade("AttackMelee2");
			}
			if (this.m_iAttackAnRandom == 3)
			{
				base.GetComponent<Animation>().CrossFade("AttackMelee3");
			}
			break;
		case EnemyBehaviour.ENEMYSTATUS.ES_PLAYERHITENEMY:
			if (this.m_iHitAnRandom == 1)
			{
				base.GetComponent<Animation>().CrossFade("Hit1");
			}
			if (this.m_iHitAnRandom == 2)
			{
				base.GetComponent<Animation>().CrossFade("Hit2");
			}
			break;
		case EnemyBehaviour.ENEMYSTATUS.ES_IDLE:
			if (this.m_iIdleAnRandom == 1)
			{
				base.GetComponent<Animation>().CrossFade("Idle");
			}
			if (this.m_iIdleAnRandom == 2)
			{
				base.GetComponent<Animation>().CrossFade("Idle2");
			}
			break;
		}
	}
}
