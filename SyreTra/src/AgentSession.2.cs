/*
 * Wraps one agent session row from DBRetailAgentSession, held in the record field, and exposes its
 * columns as properties. Constructors either set up a new session against a newly constructed
 * active trading session, or load an existing row. That row is found by id, cash-up status, agent,
 * or agent plus till, always within the context branch, and a miss throws. OnSave reuses an open
 * session for the same agent and till rather than inserting another, and LogOff detaches the till
 * from a saved session. Related agents, tills and trading sessions are loaded lazily from their
 * stored ids and cached in private fields.
 */
namespace SyreTra;

using System;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

[ClassInterface(ClassInterfaceType.AutoDual)]
public class AgentSession : BranchedRecordBase
{

	#region Constructors

	/// <summary>
	/// Backing row for every property; the derived cash-up classes also insert and update through
	/// this internal field.
	/// </summary>
	internal DBRetailAgentSession record = new();

	/// <summary>
	/// Builds an unsaved session. It stores the ID of a TradingSession constructed with Active
	/// status. The till id is -1, meaning no till, because the RetailTill getter only loads ids
	/// above zero. The float comes from the retail default and the date is the current time.
	/// </summary>
	public AgentSession() 
	{
		this.record.iTradingSessionID = new TradingSession(TradingSessionStatus.Active).ID;
		this.record.bIsTillSession = false;
		this.record.iTillSessionID = 0;
		this.record.iTillID = -1;
		this.record.fAgentFloat = Defaults.Retail.FloatAmount;
		this.record.dCurrentDate = DateTime.Now;
		this.record.bCashedUp = false;
		this.record.bCashUpFinalised = false;
	}

	public AgentSession(int id) => this.record.Get(id);

	/// <summary>
	/// IsNull maps a row with no branch to 0, so such rows match only when the context branch ID is
	/// 0; GetID returns -1 on no match, which becomes an exception.
	/// </summary>
	public AgentSession(bool cashedUp)
	{
		var id = DBRetailAgentSession.GetID(string.Format("bCashedUp = '{0}' and IsNull(_retAgentSession_iBranchID,0) = {1}",cashedUp,DatabaseContext._ContextBranch.ID));

		if (id == -1)
			throw new EvolutionException(
				"Agent session with cashedup status '{0}' does not exist.",
				cashedUp
			);

		this.record.Get(id);
	}

	public AgentSession(bool cashedUp, Agent agent) 
	{
		var id = DBRetailAgentSession.GetID(
			string.Format(
				"bCashedUp = '{0}' and iAgentID = {1} and IsNull(_retAgentSession_iBranchID,0) = {2}",cashedUp,agent.ID,DatabaseContext._ContextBranch.ID)
			);

		if (id == -1)
			throw new EvolutionException(
				"A session for agent {0} with cashedup status '{1}' does not exist.",
				agent.ID,
				cashedUp
			);

		this.record.Get(id);
	}

	/// <summary>
	/// Resolves the name to an agent id and loads that agent's session that is not yet cashed up
	/// (bCashedUp = 0) in the context branch; the error message reports the resolved id, not the
	/// name.
	/// </summary>
	public AgentSession(string agentName)
	{
		var agentID = SyreTra.Agent.FindByName(agentName);

		var id = DBRetailAgentSession.GetID(
			string.Format(
				"bCashedUp = 0 and iAgentID = {0} and IsNull(_retAgentSession_iBranchID,0) = {1}",agentID,DatabaseContext._ContextBranch.ID)
			);

		if (id == -1)
			throw new EvolutionException(
				"A session for agent {0} with cashedup status '0' does not exist.",
				agentID
			);

		this.record.Get(id);
	}

	/// <summary>
	/// Agent and till must both match an open session; unlike the single-name overload, the error
	/// quotes the names as given.
	/// </summary>
	public AgentSession(string agentName, string tillCode) 
	{
		var agentID = SyreTra.Agent.FindByName(agentName);
		var tillID = SyreTra.RetailTill.FindByCode(tillCode);

		var id = DBRetailAgentSession.GetID(
			string.Format(
				"bCashedUp = 0 and iAgentID = {0} and iTillID = {1} and IsNull(_retAgentSession_iBranchID,0) = {2}",
				agentID,
				tillID,DatabaseContext._ContextBranch.ID)
			);

		if (id == -1)
			throw new EvolutionException(
				"A session for agent {0} and till {1} with cashedup status '0' does not exist.",
				agentName, tillCode
			);

		this.record.Get(id);
	}

	#endregion Constructors

	#region Overrides

	/// <summary>
	/// Agent and till must both be set. If Exist finds an open session for this agent on this till
	/// or on no till, the record is reloaded with that row and only the till id read beforehand is
	/// put back. The save then updates that session instead of inserting a second one. Insert or
	/// update is finally chosen by whether ID is 0.
	/// </summary>
	protected internal override void OnSave() 
	{
		RejectNull(this.Agent,"No agent has been set for the specific agent session.");
		RejectNull(this.RetailTill,"No till has been set for the specific agent session.");

		// check if agent session exists
		var existSessionID = AgentSession.Exist(false,this.Agent,this.RetailTill);

		// get tillID for update
		var tillID = this.RetailTillID;

		// There is already an existing session, just update the tillID
		if (existSessionID != -1) 
		{
			this.record.Get(existSessionID);
			this.RetailTillID = tillID;
		}

		if (this.ID == 0) 
			this.record.Insert();
		else
			this.record.Update();
	}

	/// <summary>
	/// Resolves agent and till back to ids through name and code lookups and turns the flag into 0
	/// or 1 (false gives 0). A stored till id of -1, the state left by LogOff, also matches, so a
	/// logged-off session is picked up again. Returns -1 when nothing matches.
	/// </summary>
	private static int Exist(bool cashedUp, Agent agent, RetailTill till) 
	{
		var agentID = SyreTra.Agent.FindByName(agent.Name);
		var tillID = SyreTra.RetailTill.FindByCode(till.Code);
		var cashedUpInt = System.Convert.ToInt32(cashedUp);

		return DBRetailAgentSession.GetID(
			string.Format(
				"bCashedUp = {0} and iAgentID = {1} and (iTillID = -1 or iTillID = {2}) and IsNull(_retAgentSession_iBranchID,0) = {3}",
				cashedUpInt, agentID, tillID
			,DatabaseContext._ContextBranch.ID));
	}

	#endregion Overrides

	/// <summary>
	/// An unsaved session is left alone. Otherwise the till id returns to -1 and the cached till is
	/// dropped so RetailTill reads null, and the row is updated immediately rather than through
	/// Save.
	/// </summary>
	public void LogOff() 
	{
		if (this.ID == 0)
			return;
		
		this.RetailTillID = -1;
		this.retailTill = null;
		this.record.Update();
	}

	#region Static Methods

	public static DataTable List(string criteria) => DBRetailAgentSession.List(string.Empty, criteria);
	
	/// <summary>
	/// Returns a list of agent sessions in the current company belonging to the current branch.
	/// </summary>	
	public static DataTable _ListCurrentBranch(string criteria) => List(BranchedRecordBase.CombineBranchFilter(criteria,"_retAgentSession_iBranchID"));

	public static int Find(string criteria) => DBRetailAgentSession.GetID(criteria);

	/// <summary>
	/// The bool is formatted inside quotes, giving bCashedUp = 'True' or 'False', and no branch
	/// condition is added.
	/// </summary>
	public static int FindByStatus(bool cashedUp) => AgentSession.Find(string.Format("bCashedUp = '{0}'", cashedUp));
	
	/// <summary>
	/// Unlike the constructors, Get and GetByStatus return null instead of throwing when nothing
	/// matches.
	/// </summary>
	public static AgentSession Get(string criteria)
	{
		var id = AgentSession.Find(criteria);
		if (id == -1)
			return null;
		return new(id);
	}

	public static AgentSession GetByStatus(bool cashedUp)
	{
		var id = AgentSession.FindByStatus(cashedUp);
		if (id == -1)
			return null;
		return new(id);
	}

	#endregion Static Methods

	#region Public Properties

	public override int ID => this.record.idAgentSession;

	public override long LongID => this.record.idAgentSession;

	internal override int getBranchID() => this.record.BranchID;

	internal override void setBranchID(int value) => this.record.BranchID = value;
	
	private TradingSession tradingSession;

	/// <summary>
	/// Loaded on first read from the stored id and then cached; an id of 0 or less gives null.
	/// </summary>
	public TradingSession TradingSession 
	{
		get 

		{
			if (this.tradingSession == null && this.record.iTradingSessionID > 0)
				this.tradingSession = new TradingSession(this.record.iTradingSessionID);
			return this.tradingSession;
		}
	}

	public int TradingSessionID => this.record.iTradingSessionID;

	/// <summary>
	/// Each getter below reads the record every time; these private fields only mirror the last
	/// value read.
	/// </summary>
	private bool isTillSession;

	public bool IsTillSession
	{
		get 
		{
			this.isTillSession = this.record.bIsTillSession;
			return this.record.bIsTillSession;
		}
	}

	public int TillSessionID => this.record.iTillSessionID;
	
	private RetailTill retailTill;

	/// <summary>
	/// The setter reads value.ID, so a null till cannot be assigned; clearing is done with
	/// RetailTillID = -1, as LogOff does.
	/// </summary>
	public RetailTill RetailTill 
	{
		get 
		{
			if (this.retailTill == null && this.record.iTillID > 0)
				this.retailTill = new RetailTill(this.record.iTillID);
			return this.retailTill;
		}

		set 
		{
			this.record.iTillID = value.ID;
			this.retailTill = value;
		}
	}

	public int RetailTillID
	{
		get => this.record.iTillID;
		set => this.record.iTillID = value;
	}

	private Agent agent;

	public Agent Agent 
	{
		get 
		{
			if (this.agent == null && this.record.iAgentID > 0)
				this.agent = new Agent(this.record.iAgentID);
			return this.agent;
		}
		set 
		{
			this.record.iAgentID = value.ID;
			this.agent = value; 
		}
	}

	/// <summary>
	/// Changing the raw id drops the cached Agent so the next read loads the matching one.
	/// </summary>
	public int AgentID
	{
		get => this.record.iAgentID;
		set
		{
			this.record.iAgentID = value;
			this.agent = null;
		}
	}

	private double agentFloat;

	public double AgentFloat
	{
		get 
		{
			this.agentFloat = this.record.fAgentFloat;
			return this.record.fAgentFloat;
		}
	}

	private DateTime currentDate;

	public DateTime CurrentDate
	{
		get 
		{
			this.currentDate = this.record.dCurrentDate;
			return this.record.dCurrentDate;
		}
	}

	private bool cashedUp;

	/// <summary>
	/// The setter is internal, so only code in this assembly, such as the cash-up process, marks a
	/// session cashed up.
	/// </summary>
	public bool CashedUp 
	{
		get 
		{
			this.cashedUp = this.record.bCashedUp;
			return this.record.bCashedUp;
		}
		
		internal set 
		{
			this.record.bCashedUp = value;
			this.cashedUp = value;
		}
	}

	private string cashUpReference;

	public string CashUpReference
	{
		get 
		{
			this.cashUpReference = this.record.cCashUpReference;
			return this.record.cCashUpReference;
		}
		
		internal set 
		{
			this.record.cCashUpReference = value;
			this.cashUpReference = value; 
		}
	}

	private DateTime cashUpDate;

	public DateTime CashupDate 
	{
		get
		{
			this.cashUpDate = this.record.dCashUpDate;	
			return this.record.dCashUpDate;
		}
		internal set
		{
			this.record.dCashUpDate = value;
			this.cashUpDate = value;
		}
	}

	private RetailTill cashUpTill;

	/// <summary>
	/// Lazily loaded like RetailTill; CashUp fills it from the till named at construction or from
	/// the session's own till.
	/// </summary>
	public RetailTill CashUpTill 
	{
		get 
		{
			if (this.cashUpTill == null && this.record.iCashUpTillID > 0)
				this.cashUpTill = new RetailTill(this.record.iCashUpTillID);
			return this.cashUpTill;
		}
		internal set 
		{
			this.record.iCashUpTillID = value.ID;
			this.cashUpTill = value;
		}
	}

	public int CashUpTillID
	{
		get => this.record.iCashUpTillID;
		internal set => this.record.iCashUpTillID = value;
	}

	private bool cashUpFinalised;

	public bool CashUpFinalised
	{
		get
		{
			this.cashUpFinalised = this.record.bCashUpFinalised;
			return this.record.bCashUpFinalised;
		}
	}

	private Agent finaliseAgent;

	public Agent FinaliseAgent
	{
		get	
		{
			if (this.finaliseAgent == null && this.record.iFinaliseAgentID > 0)
				this.finaliseAgent = new Agent(this.record.iFinaliseAgentID);
			return this.finaliseAgent;
		}
	}

	public int FinaliseAgentID => this.record.iFinaliseAgentID;

	private Agent cashupAgent;

	public Agent CashupAgent 
	{
		get 
		{
			if (this.cashupAgent == null && this.record.iCashUpAgentID > 0)
				this.cashupAgent = new Agent(this.record.iCashUpAgentID);
			return this.cashupAgent;
		}
		internal set 
		{
			this.record.iCashUpAgentID = value.ID;
			this.cashupAgent = value; 
		}
	}

	public int CashupAgentID 
	{
		get => this.record.iCashUpAgentID;
		internal set => this.record.iCashUpAgentID = value;
	}

	private DateTime finaliseDate;

	public DateTime FinaliseDate 
	{
		get 
		{
			this.finaliseDate = this.record.dFinalisedDate;
			return this.record.dFinalisedDate;
		}
	}

	/// <summary>
	/// Filled by the cash-up process from the counted float total of its entries.
	/// </summary>
	public double FloatCounted
	{
		get => this.record.fAgentFloatCounted;
		internal set => this.record.fAgentFloatCounted = value;
	}

	#endregion Public Properties
}
