using System.Collections.Generic;

/// <summary>
/// A state of an owner of type T. States are shared singletons: per-owner data lives on the owner.
/// </summary>
public abstract class State<T>
{
	public abstract void Enter(T owner);
	public abstract void Execute(T owner);
	public abstract void Exit(T owner);
	public abstract bool OnMessage(T owner, Telegram telegram);
}

public class StateMachine<T>
{
	private T m_pOwner;
	private State<T> m_pCurrentState;
	private State<T> m_pGlobalState;
	
	public StateMachine(T owner)
	{
		m_pOwner = owner;
	}
	
	public void SetCurrentState(State<T> state)
	{
		m_pCurrentState = state;
	}
	
	public void SetGlobalState(State<T> state)
	{
		m_pGlobalState = state;
	}
	
	public State<T> GetCurrentState()
	{
		return m_pCurrentState;
	}
	
	public void Update()
	{
		if(m_pGlobalState != null)
		{
			m_pGlobalState.Execute(m_pOwner);
		}
		if(m_pCurrentState != null)
		{
			m_pCurrentState.Execute(m_pOwner);
		}
	}
	
	public void ChangeState(State<T> newState)
	{
		if(m_pCurrentState != null)
		{
			m_pCurrentState.Exit(m_pOwner);
		}
		m_pCurrentState = newState;
		m_pCurrentState.Enter(m_pOwner);
	}
	
	/// <summary>
	/// The current state first, then the global one; false when neither handles it.
	/// </summary>
	public bool HandleMessage(Telegram telegram)
	{
		if(m_pCurrentState != null && m_pCurrentState.OnMessage(m_pOwner, telegram))
		{
			return true;
		}
		return m_pGlobalState != null && m_pGlobalState.OnMessage(m_pOwner, telegram);
	}
}

public class Telegram
{
	public int sender;
	public int receiver;
	public MessageType msg;
	
	public Telegram(int sender, int receiver, MessageType msg)
	{
		this.sender = sender;
		this.receiver = receiver;
		this.msg = msg;
	}
}

/// <summary>
/// Everything that receives messages: it gets the next ID when made and registers with the dispatcher.
/// </summary>
public abstract class BaseGameEntity
{
	private static int m_iNextValidID;
	private int m_ID;
	
	protected BaseGameEntity()
	{
		m_ID = m_iNextValidID++;
		MessageDispatcher.GetInstance().RegisterEntity(this);
	}
	
	public int ID()
	{
		return m_ID;
	}
	
	public abstract bool HandleMessage(Telegram telegram);
}

/// <summary>
/// Delivers a message at once to the entity with the receiver's ID.
/// </summary>
public class MessageDispatcher
{
	private static MessageDispatcher instance;
	private Dictionary<int, BaseGameEntity> m_EntityMap = new Dictionary<int, BaseGameEntity>();
	
	public static MessageDispatcher GetInstance()
	{
		if(instance == null)
		{
			instance = new MessageDispatcher();
		}
		return instance;
	}
	
	public void RegisterEntity(BaseGameEntity entity)
	{
		m_EntityMap[entity.ID()] = entity;
	}
	
	public void DispatchMsg(int sender, int receiver, MessageType msg)
	{
		BaseGameEntity entity;
		if(m_EntityMap.TryGetValue(receiver, out entity))
		{
			entity.HandleMessage(new Telegram(sender, receiver, msg));
		}
	}
	
	/// <summary>
	/// Mst_AllPlayers: every player of both teams.
	/// </summary>
	public void DispatchMsg(MessageSendTarget target, int sender, MessageType msg)
	{
		foreach(CenterBack player in SoccerPitch.GetInstance().AllPlayers())
		{
			DispatchMsg(sender, player.ID(), msg);
		}
	}
}
