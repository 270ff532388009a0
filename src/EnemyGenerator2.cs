/*
 * Builds each horde from EnemyPoolManager on GM_THROWNEXTHORDE, placing enemies one m_fBlockSpan
 * apart along the axis of a random side and setting them walking. The first enemy in
 * m_aActiveEnemies is flagged head of stack, and hit messages pass that flag down the list in
 * spawn order. Each time an enemy reports it is parked, the list is checked, and GM_ALLHORDEKILLED
 * is sent once every enemy is in the repository.
 */
using UnityEngine;
using System.Collections;

public class EnemyGenerator2 : IObserverGameObject 
{
	#region ENUM
	
	public enum ENEMYHORDEPOSITION
	{
		EHP_EMPTY = 0,
		EHP_LEFT,
		EHP_RIGHT,
		EHP_UP,
		EHP_DOWN,
	};
	
	#endregion //ENUM
	
	#region PUBLIC_MEMBER

	public GameObject m_goLeftStartingPoint;
	public GameObject m_goRightStartingPoint;
	public GameObject m_goUpStartingPoint;
	public GameObject m_goDownStartingPoint;

	#endregion //PUBLIC_MEMBER
	#region PRIVATE_MEMBER
	
	private EnemyPoolManager m_epmPoolMgr;	
	
	/// <summary>
	/// Enemies of the current horde in spawn order; m_iHeadIndex points at the current head.
	/// </summary>
	private ArrayList m_aActiveEnemies;
	private ArrayList m_aHordeOrder;
	private ArrayList m_aGenerateHorde;
	private float m_fNextInterval;	
	
	private GameObject m_goHeadOfStack;
	
	private int m_iCurrentHordeCount = 0;	
	private int m_iHeadIndex = 0;	
	private int m_iHordeLenght = 1;
	private int m_iNumOfHordeForIncrease = 1;
	
	private int m_iNextHordeToReach = 3;
	/// <summary>
	/// Horde size, starting at 1 and growing by 2 per GM_INCREASEHORDERNUMBER, so 1, 3, 5 and so
	/// on.
	/// </summary>
	private int m_iNumberOfEnemies = 1;
	private float m_fBlockSpan = 1.0f;
	
	#endregion //PRIVATE_MEMBER
	#region MONO_CALLBACKS
	
	void Start () 
	{
		Register();
		
		m_epmPoolMgr = GameObject.Find("GameplayMain").GetComponent<EnemyPoolManager>();
		
		m_aActiveEnemies = new ArrayList();
		m_aHordeOrder = new ArrayList();
		m_aGenerateHorde = new ArrayList();
	}
	
	void Update () 
	{
		
	}
	#endregion //MONO_CALLBACKS
	
	#region OPERATIONS
	
	private void GenerateNextHorde()
	{
		// Side spawns take y and z from the left point, forward and back spawns take x and y from
		// the up point, and both use the magnitude of the running x offset as their distance.
		Vector3 vStartPos = m_goLeftStartingPoint.transform.position;
		Vector3 vUpStartPos = m_goUpStartingPoint.transform.position;
		
		float fSpawnPointX = vStartPos.x;
		
		for(int i = 0; i < m_iNumberOfEnemies; ++i)
		{
			// Random.Range with int bounds excludes the maximum, so this yields 1 to 4 and never
			// EHP_EMPTY.
			ENEMYHORDEPOSITION enPosition =  (ENEMYHORDEPOSITION)Random.Range(1,5);
			if(GameplayStaticParams.TUTORIAL_ACTIVE)
				enPosition = EnemyGenerator2.ENEMYHORDEPOSITION.EHP_DOWN;
			
			if(enPosition != ENEMYHORDEPOSITION.EHP_EMPTY)
			{				
				// GetNextEnemy returns null when the pool is empty, so a horde larger than the
				// pool stops at the pool's size.
				GameObject goEnemy = m_epmPoolMgr.GetNextEnemy();
				if(goEnemy == null)
					break;
				// Each enemy spawns on the side opposite its walking direction: EHP_RIGHT at
				// negative x walking right, EHP_LEFT at positive x walking left, and likewise
				// along z for down and up.
				if(enPosition == ENEMYHORDEPOSITION.EHP_RIGHT)
				{
					vStartPos.x = Mathf.Abs(fSpawnPointX) *-1.0f;
					goEnemy.transform.position = vStartPos;
					
				}
				else if(enPosition == ENEMYHORDEPOSITION.EHP_LEFT)
				{
					vStartPos.x = Mathf.Abs(fSpawnPointX);
					goEnemy.transform.position = vStartPos;
				}
				else if(enPosition == ENEMYHORDEPOSITION.EHP_DOWN)
				{
					vUpStartPos.z = Mathf.Abs(fSpawnPointX);
					goEnemy.transform.position = vUpStartPos;
				}
				else if(enPosition == ENEMYHORDEPOSITION.EHP_UP)
				{
					vUpStartPos.z = Mathf.Abs(fSpawnPointX) * -1.0f;
					goEnemy.transform.position = vUpStartPos;
				}
				goEnemy.GetComponent<EnemyBehaviour>().StartToWalk(enPosition);
				// Every enemy starts without the head flag; only index 0 receives it below.
				goEnemy.GetComponent<EnemyBehaviour>().IsTheFirstOfStack = false;
				m_aActiveEnemies.Add(goEnemy);
			}
			
			// Advances on every iteration: with the left point at x = -10 and a span of 1, enemies
			// sit at distance 10, 9, 8 and so on, while a positive x places later enemies farther
			// out.
			fSpawnPointX+= m_fBlockSpan;
			
		}
		
		m_iHeadIndex = 0;
		// This assumes at least one enemy was added, which holds while m_iNumberOfEnemies is at
		// least 1 and the pool is not empty.
		m_goHeadOfStack = m_aActiveEnemies[m_iHeadIndex] as GameObject;
		m_goHeadOfStack.GetComponent<EnemyBehaviour>().IsTheFirstOfStack = true;
		m_iCurrentHordeCount++;
	}
	
	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage,object iArgs = null)
	{
		switch(iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_GAMESTART:
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_CLEARHORDE:
			ClearHorde();
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_THROWNEXTHORDE:
			ClearHorde();
			GenerateNextHorde();
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_PERFECT:
		case IGameplaySubject.GAMEMESSAGE.GM_PLAYERHITENEMY_TOOLATE:
			// Once the head moves past the end of the list, no enemy is flagged until the next
			// horde resets the index.
			m_iHeadIndex++;
			if(m_iHeadIndex < m_aActiveEnemies.Count)
			{
				m_goHeadOfStack = m_aActiveEnemies[m_iHeadIndex] as GameObject;
				m_goHeadOfStack.GetComponent<EnemyBehaviour>().IsTheFirstOfStack = true;
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_INCREASEHORDERNUMBER:
			m_iNumberOfEnemies+= 2;
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_ENEMY_INTO_REPOSITORY:
			// An empty list counts as all dead, so this also holds after ClearHorde.
			if(AreAllActiveEnemiesDead())
			{
				SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_ALLHORDEKILLED,null);
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART:
			PerformRestartEnemiesGenerator();
			break;
		}
	}

	private void PerformRestartEnemiesGenerator()
	{
		m_iHordeLenght = 1;
		m_iCurrentHordeCount = 0;
		m_iNumOfHordeForIncrease = 3;
		m_iNextHordeToReach = 3;
		m_iNumberOfEnemies = 1;
		
		// Enemies are parked by their own GM_GAMERESTART handling; this only forgets them.
		m_aActiveEnemies.Clear();
	}
	
	private bool AreAllActiveEnemiesDead()
	{
		foreach(GameObject goEnemy in m_aActiveEnemies)
		{
			if(goEnemy.GetComponent<EnemyBehaviour>().CurrentEnemyStatus 
			   != EnemyBehaviour.ENEMYSTATUS.ES_INTOREPOSITORY)
				return false;
		}
		
		return true;
	}
	
	//clear current horde all enemy moved into the repository
	private void ClearHorde()
	{
		// Only drops references; enemies go back to the pool through their own GM_CLEARHORDE
		// handling, and GM_THROWNEXTHORDE relies on this to start each horde with an empty list.
		m_aActiveEnemies.Clear();
	}
	#endregion //OPERATIONS
}
