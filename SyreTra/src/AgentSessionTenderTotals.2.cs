/*
 * Holds one tender type's totals for an agent session in a DBRetailAgentSessionTenderTotals row.
 * Besides a tender count and a cash flag, it keeps four amounts: system, adjusted, counted and
 * finalised. A row is keyed by the session and tender type pair. The pair constructor requires a
 * match in the context branch and throws otherwise, while GetBySessionTender returns null and adds
 * no branch condition. Linked objects load lazily from their ids, and the totals have internal
 * setters so only this assembly fills them.
 */
namespace SyreTra;

using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

[ClassInterface(ClassInterfaceType.AutoDual)]
public class AgentSessionTenderTotals : BranchedRecordBase
{
	#region Constructors

	internal DBRetailAgentSessionTenderTotals record = new();

	public AgentSessionTenderTotals() { }

	public AgentSessionTenderTotals(int id) => this.record.Get(id);

	/// <summary>
	/// Both ids are compared against quoted values together with the context branch id; no match
	/// throws.
	/// </summary>
	public AgentSessionTenderTotals(AgentSession agentSession, TenderType tenderType) 
	{
		var sessionID = agentSession.ID;
		var tenderTypeID = tenderType.ID;

		var id = DBRetailAgentSessionTenderTotals.GetID(
			string.Format(
				"iAgentSessionID = '{0}' and iTenderTypeID = '{1}' and _retAgentSessionTenderTotals_iBranchID = {2}", sessionID, tenderTypeID,DatabaseContext._ContextBranch.ID));

		if (id == -1)
			throw new EvolutionException("Agent session tender total does not exist.");
		
		this.record.Get(id);
	}

	#endregion Constructors

	#region Overrides

	protected internal override void OnSave()
	{
		if (this.ID == 0)
			this.record.Insert();
		else
			this.record.Update();
	}

	#endregion Overrides

	#region Static Methods

	public static DataTable List(string criteria) => DBRetailAgentSessionTenderTotals.List(string.Empty, criteria);

	/// <summary>
	/// Returns a list of agent session tender entries in the current company belonging to the current branch.
	/// </summary>	
	public static DataTable _ListCurrentBranch(string criteria) => List(BranchedRecordBase.CombineBranchFilter(criteria,"_retAgentSessionTenderTotals_iBranchID"));

	public static int Find(string criteria) => DBRetailAgentSessionTenderTotals.GetID(criteria);

	/// <summary>
	/// Unlike the pair constructor this adds no branch condition; returns -1 when nothing matches.
	/// </summary>
	public static int FindBySessionTender(AgentSession agentSession, TenderType tenderType) 
	{
		var sessionID = agentSession.ID;
		var tenderTypeID = tenderType.ID;

		return AgentSessionTenderTotals.Find(string.Format("iAgentSessionID = '{0}' and iTenderTypeID = '{1}'", sessionID, tenderTypeID));
	}

	/// <summary>
	/// Returns null rather than throwing when the criteria match nothing.
	/// </summary>
	public static AgentSessionTenderTotals Get(string criteria)
	{
		var id = AgentSessionTenderTotals.Find(criteria);
		if (id == -1)
			return null;
		return new(id);
	}

	public static AgentSessionTenderTotals GetBySessionTender(AgentSession agentSession, TenderType tenderType) 
	{
		var id = AgentSessionTenderTotals.FindBySessionTender(agentSession,tenderType);
		if (id == -1)
			return null;
		return new(id);
	}

	#endregion Static Methods

	#region Public Properties

	public override int ID => this.record.idAgentSessionTenderTotals;

	public override long LongID => this.record.idAgentSessionTenderTotals;

	internal override int getBranchID() => this.record.BranchID;

	internal override void setBranchID(int value) => this.record.BranchID = value;
	
	private AgentSession agentSession;

	public AgentSession AgentSession
	{
		get
		{
			if (this.agentSession == null && this.record.iAgentSessionID > 0)
				this.agentSession = new AgentSession(this.record.iAgentSessionID);
			return this.agentSession;
		}

		// A null session stores id 0, which the getter treats as no session.
		set
		{
			if (value == null)
				this.record.iAgentSessionID = 0;
			else
				this.record.iAgentSessionID = value.ID;
			this.agentSession = value;
		}
	}

	/// <summary>
	/// Only a changed id drops the cached session; assigning the same id keeps it.
	/// </summary>
	public int AgentSessionID 
	{
		get => this.record.iAgentSessionID;
		set 
		{
			if (value != this.record.iAgentSessionID) 
			{
				this.record.iAgentSessionID = value;
				this.agentSession = null;
			}
		}
	}

	private TenderType tenderType;

	public TenderType TenderType
	{
		get 
		{
			if (this.tenderType == null && this.record.iTenderTypeID > 0)
				this.tenderType = new TenderType(this.record.iTenderTypeID);
			return this.tenderType;
		}

		// A null tender type stores id 0.
		set 
		{
			if (value == null)
				this.record.iTenderTypeID = 0;
			else
				this.record.iTenderTypeID = value.ID;
			this.tenderType = value;
		}
	}

	public int TenderTypeID 
	{
		get => this.record.iTenderTypeID;
		set 
		{
			if (value != this.record.iTenderTypeID) 
			{
				this.record.iTenderTypeID = value;
				this.tenderType = null;
			}
		}
	}

	/// <summary>
	/// Cash flag for the tender; set only from within the assembly.
	/// </summary>
	public bool CashTenderType 
	{
		get => this.record.bCashTenderType;
		internal set => this.record.bCashTenderType = value;
	}

	/// <summary>
	/// Negative counts throw; the four amounts below have no such check and accept any value.
	/// </summary>
	public int TenderCount 
	{
		get => this.record.iTenderCount;
		internal set 
		{
			if (value < 0)
				throw new EvolutionException("A negative tender count may not be applied");
			this.record.iTenderCount = value; 
		}
	}

	public double TenderAmountSystem
	{
		get => this.record.fTenderAmountSystem;
		internal set => this.record.fTenderAmountSystem = value;
	}

	public double TenderAmountAdjusted
	{
		get => this.record.fTenderAmountAdjusted;
		internal set => this.record.fTenderAmountAdjusted = value;
	}
	
	public double TenderAmountCounted
	{
		get => this.record.fTenderAmountCounted;
		internal set => this.record.fTenderAmountCounted = value;
	}
	
	public double TenderAmountFinalised
	{
		get => this.record.fTenderAmountFinalised;
		internal set => this.record.fTenderAmountFinalised = value;
	}

	#endregion Public Properties
}
