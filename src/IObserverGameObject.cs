/*
 * Base for components that react to hub messages: Register subscribes to the GameplayManager on
 * GameplayMain, and SendGameplayMessage needs that done first.
 */
using UnityEngine;

public abstract class IObserverGameObject : MonoBehaviour {
	
	protected IGameplaySubject m_gsSubject;
	
	public abstract void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null);
	
	protected void Register()
	{
		m_gsSubject = GameObject.Find("GameplayMain").GetComponent<GameplayManager>();
		m_gsSubject.Register(this);
	}
	
	protected void SendGameplayMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		m_gsSubject.SendGameplayMessage(iMessage, iArgs);
	}
}
