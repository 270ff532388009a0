using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyPoolManager : MonoBehaviour
{	
	#region PUBLIC_MEMBER
	
	public int m_iPoolSize = 10;
	public GameObject[] m_goType;

	#endregion //PUBLIC_MEMBER
	
	#region PRIVATE_MEMBER
	
	private Queue m_qEnemiesPool;
	private Vector3 m_vRepositoryPosition = new Vector3(1000.0f,1000.0f,1000.0f);
	
	#endregion //PRIVATE_MEMBER
	
	#region MONO_CALLBACKS
	
	void Start () 
	{
		InitPool();
	}
	
	void Update () 
	{
		
	}
	#endregion //MONO_CALLBACKS
	
	#region OPERATIONS
	
	//init enemies pool
	private void InitPool()
	{
		// Enemies are all created up front; the pool never grows, so m_iPoolSize limits how many
		// enemies can be on screen at once.
		m_qEnemiesPool = new Queue();
		int iSize = m_goType.Length;
		for(int i = 0; i < m_iPoolSize; ++i)
		{
			// Int Random.Range excludes its upper bound, so any prefab in m_goType can be picked.
			// An empty array fails here.
			int iType = Random.Range(0,iSize);
			GameObject goEnemy = Instantiate(m_goType[iType]) as GameObject;
			goEnemy.transform.position = m_vRepositoryPosition;
			
			m_qEnemiesPool.Enqueue(goEnemy);
		}
	}
	
	//return the next enemy
	public GameObject GetNextEnemy()
	{
		if(m_qEnemiesPool.Count > 0)
			return m_qEnemiesPool.Dequeue() as GameObject;
		
		Debug.LogError("Pool is empty!");
		return null;
	}
	
	//put enemy back into repository
	public void PutEnemyIntoRepository(GameObject iGo)
	{
		// Pooled enemies are parked far away rather than disabled, so their Update keeps running
		// but does nothing in ES_INTOREPOSITORY. Every enemy, pooled or not, comes back here on
		// GM_CLEARHORDE and GM_GAMERESTART, so one already in the pool is not queued twice.
		if(!m_qEnemiesPool.Contains(iGo))
			m_qEnemiesPool.Enqueue(iGo);
		iGo.transform.position = m_vRepositoryPosition;
	}
	
	#endregion //OPERATIONS
}
