/*
 * Turns swipes into timed attacks and announces each one as a gameplay message. A swipe reported
 * by SwipeControl moves the player from idle into one of four attack states and sets when the
 * attack ends. While control is enabled, Update sends the matching attack message once per attack,
 * then returns to idle after the duration has passed. Incoming messages set the hit, dead and idle
 * states, enable control at game start or restart, switch on the tutorial, and take the attack
 * duration from the helmet being equipped.
 */
using System.Collections;
using UnityEngine;

public class MainPlayerControls : IObserverGameObject
{
    /// <summary>
    /// MPS_PLAYER_HIT_BY_ENEMY and MPS_PLAYER_DEAD block new attacks, because input is taken only
    /// from idle, and Update does nothing in them. Only GM_PLAYERRELIVE, GM_GAMESTART or
    /// GM_GAMERESTART bring the player back to idle.
    /// </summary>
    public enum MAINPLAYERCONTROLSTATUS
    {
        MPS_IDLE,
        MPS_ATTACK_LEFT,
        MPS_ATTACK_RIGHT,
        MPS_ATTACK_UP,
        MPS_ATTACK_DOWN,
        MPS_PLAYER_HIT_BY_ENEMY,
        MPS_PLAYER_DEAD
    };

    public GameObject m_goDebugPlayer = null;
    /// <summary>
    /// Seconds an attack lasts before another swipe is accepted. It starts at 0.4 and is replaced
    /// by the helmet's multiplier on GM_CHANGEPLAYERHELMET.
    /// </summary>
    private float m_fAttackDuration = 0.4f;
    private float m_fAttackDelay = 0.2f;

    private MAINPLAYERCONTROLSTATUS    m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_IDLE;
    /// <summary>
    /// Time.time at which the current attack ends and the state goes back to idle.
    /// </summary>
    private float m_fNextAttackingTime = 0.0f;
    /// <summary>
    /// Gate for the attack message. At 0 the message fires on the next attacking frame; a
    /// far-future value holds it back.
    /// </summary>
    private float m_fAttackDelayNext = 0.0f;
    bool m_bCanControl = false;
    bool m_bTutorialState = false;

    public MAINPLAYERCONTROLSTATUS CurrentControlStatus
    {
        get { return this.m_enCurrentControlStatus; }
    }

    void Start()
    {
        this.Register();
        // Swipe results arrive through this callback, not through Update. The attack state can
        // therefore change on any swipe, but Update moves it on only after control has been
        // enabled.
        GameObject.Find( GameplayStaticParams.SWIPECONTROLLER ).GetComponent<SwipeControl>().SetMethodToCall( new SwipeControl.Callback( this.PerformAttackingInput ) );     
    }

    void Update()
    {
        if ( m_bCanControl )
        {
            this.UpdatePlayerStatusByInput();
        }
    }

    private void UpdatePlayerStatusByInput()
    {
        switch ( m_enCurrentControlStatus )
        {
            case MAINPLAYERCONTROLSTATUS.MPS_IDLE:
                break;

            case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_LEFT:
            case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_RIGHT:
            case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_UP:
            case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_DOWN:
                // The message check runs before the end check. An attack whose duration has
                // already run out by its first frame still sends its message before going idle.
                this.UpdateAttackDelayHit();
                this.UpdateCanAttackAgain();
                this.m_goDebugPlayer.GetComponent<Renderer>().material.color = Color.red;
                break;
        }
    }

    private void UpdateAttackDelayHit()
    {
        if ( Time.time > m_fAttackDelayNext )
        {
            // Pushing the gate about 99999 seconds ahead makes the message fire once per attack,
            // and UpdateCanAttackAgain puts it back to 0 when the attack ends. Example: a swipe at
            // 10.0 s sends the message on the next frame and moves the gate to about 100010 s. On
            // the first frame after 10.4 s the state goes idle and the gate resets.
            m_fAttackDelayNext = Time.time + 99999.0f;

            switch ( m_enCurrentControlStatus )
            {
                case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_RIGHT:
                    this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_PLAYER_RIGHT_ATTACK, null );
                    break;

                case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_LEFT:
                    this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_PLAYER_LEFT_ATTACK, null );
                    break;

                case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_DOWN:
                    this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK, null );
                    break;

                case MAINPLAYERCONTROLSTATUS.MPS_ATTACK_UP:
                    this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_PLAYER_UP_ATTACK, null );
                    break;
            }
        }
    }

    private void PerformAttackingInput( SwipeControl.SWIPE_DIRECTION iDirection )
    {
        // In the tutorial, a down swipe during an attack, which the frozen clock holds, sends the
        // attack message straight away; from idle the down attack below sends it.
        if ( this.m_bTutorialState && m_enCurrentControlStatus != MAINPLAYERCONTROLSTATUS.MPS_IDLE )
        {
            if ( iDirection == SwipeControl.SWIPE_DIRECTION.SD_DOWN )
            {
                this.SendGameplayMessage( IGameplaySubject.GAMEMESSAGE.GM_PLAYER_DOWN_ATTACK, null );
                m_bTutorialState = false;
            }
        }

        //gli input vengono fatti solo quando si è in posizione IDLE
        if ( m_enCurrentControlStatus == MAINPLAYERCONTROLSTATUS.MPS_IDLE )
        {
            switch ( iDirection )
            {
                case SwipeControl.SWIPE_DIRECTION.SD_TOUCH:
                    return;

                case SwipeControl.SWIPE_DIRECTION.SD_DOWN:
                case SwipeControl.SWIPE_DIRECTION.SD_DOWN_RIGHT:
                case SwipeControl.SWIPE_DIRECTION.SD_DOWN_LEFT:
                    m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_ATTACK_DOWN;
                    this.m_bTutorialState = false;
                    break;

                case SwipeControl.SWIPE_DIRECTION.SD_UP:
                case SwipeControl.SWIPE_DIRECTION.SD_UP_RIGHT:
                case SwipeControl.SWIPE_DIRECTION.SD_UP_LEFT:
                    m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_ATTACK_UP;
                    break;

                case SwipeControl.SWIPE_DIRECTION.SD_LEFT:
                    m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_ATTACK_LEFT;
                    break;

                case SwipeControl.SWIPE_DIRECTION.SD_RIGHT:
                    m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_ATTACK_RIGHT;
                    break;
            }

            // SD_TOUCH returned earlier, so a plain touch neither starts an attack nor moves the
            // end time. Example: a left swipe at 5.0 s with the default 0.4 s duration ends the
            // attack at 5.4 s.
            this.m_fNextAttackingTime = Time.time + this.m_fAttackDuration;
        }
    }

    private void UpdateCanAttackAgain()
    {
        if ( Time.time > m_fNextAttackingTime )
        {
            m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_IDLE;
            m_fAttackDelayNext = 0.0f;
        }
    }

    public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
    {
        switch ( iMessage )
        {
            case IGameplaySubject.GAMEMESSAGE.GM_ENEMYHITPLAYER:
                this.m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_PLAYER_HIT_BY_ENEMY;
                // A hit can arrive mid-attack while the gate is pushed far ahead. Resetting it
                // lets the next attack after recovery send its message.
                this.m_fAttackDelayNext = 0.0f;
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_PLAYERDEAD:
                m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_PLAYER_DEAD;
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_PLAYERRELIVE:
                m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_IDLE;
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_GAMERESTART:
            case IGameplaySubject.GAMEMESSAGE.GM_GAMESTART:
                m_enCurrentControlStatus = MAINPLAYERCONTROLSTATUS.MPS_IDLE;
                m_bCanControl = true;
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET:
                {
                    PlayerObjectSlot lposSelected = null;

                    if ( iArgs is ArrayList )
                    {
                        string lsHelmetMesh = (iArgs as ArrayList)[ 0 ] as string;
                        string lsHelmetTexture = (iArgs as ArrayList)[ 1 ] as string;
                        lposSelected = ShopGameObjects.GetHelmetResource( lsHelmetTexture, lsHelmetMesh );
                    }
                    else if ( iArgs is PlayerObjectSlot )
                    {
                        lposSelected = iArgs as PlayerObjectSlot;
                    }
                    else
                    {
                        Debug.LogError( "Error tupo non riconosciuto" );
                    }

                    // The helmet multiplier becomes the attack length in seconds, and the delay
                    // stays at half of it: a multiplier of 0.6 gives 0.6 s and 0.3 s.
                    // PlayerStatistics sends the saved helmet as a list when loading, so loading a
                    // save also sets this timing.
                    this.m_fAttackDuration = lposSelected.MoltiplicatorValue;
                    this.m_fAttackDelay = m_fAttackDuration * 0.5f;
                }
                break;

            case IGameplaySubject.GAMEMESSAGE.GM_START_TUTORIAL:
                // The flag is cleared by the first down attack, whether that attack starts from
                // idle or is sent during another attack.
                this.m_bTutorialState = true;
                break;
        }
    }
}
