/*
 * Represents one denomination line of an agent session's count, stored in a
 * DBRetailAgentSessionDenomination row. It links a session and a denomination by id, loading those
 * objects lazily. It holds a float count and a cash count, each with a finalised flag limited to 0
 * or 1. A row is found either by a shared cash-up status in the context branch or by its session
 * and denomination pair. Saving inserts when the ID is 0 and updates otherwise.
 */
namespace SyreTra;

using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

[ClassInterface(ClassInterfaceType.AutoDual)]
public class AgentSessionDenomination : BranchedRecordBase
{
	#region Constructors

	internal DBRetailAgentSessionDenomination record = new();

	/// <summary>
	/// New lines start with neither count finalised.
	/// </summary>
	public AgentSessionDenomination() 
	{
		this.record.iFloatCountFinalised = 0;
		this.record.iCashCountFinalised = 0;
	}

	public AgentSessionDenomination(int id) => this.record.Get(id);
	
	/// <summary>
	/// The enum is cast to its integer and both finalised flags must equal it; for status value 1
	/// both columns must be 1, so a row with only one count finalised matches neither status.
	/// Throws when no row in the context branch matches.
	/// </summary>
	public AgentSessionDenomination(CashupStatus cashupStatus) 
	{
		var status = (int)cashupStatus;
		var id = DBRetailAgentSessionDenomination.GetID(
			string.Format(
				"iFloatCountFinalised = '{0}' and iCashCountFinalised = '{1}' and _retAgentSessionDenomination_iBranchID = {2}",status,status,DatabaseContext._ContextBranch.ID));

		if (id == -1)
			throw new EvolutionException(
				"Agent session denomination with status '{0}' does not exist.",
				status
			);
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

	public static DataTable List(string criteria) => DBRetailAgentSessionDenomination.List(string.Empty, criteria);

	/// <summary>
	/// Returns a list of agent session denominations in the current company belonging to the current branch.
	/// </summary>	
	public static DataTable _ListCurrentBranch(string criteria) => List(BranchedRecordBase.CombineBranchFilter(criteria,"_retAgentSessionDenomination_iBranchID"));

	public static int Find(string criteria) => DBRetailAgentSessionDenomination.GetID(criteria);

	/// <summary>
	/// Matches on session and denomination ids only, with no branch condition, and returns -1 when
	/// no line exists.
	/// </summary>
	public static int FindByDenomination(AgentSession session, Denomination denomination) 
	{
		var sessionID = session.ID;
		var denominationID = denomination.ID;
		return AgentSessionDenomination.Find(string.Format("iAgentSessionID = '{0}' and iDenominationID = '{1}'", sessionID, denominationID));
	}

	/// <summary>
	/// Get and GetByDenomination return null instead of throwing when nothing matches.
	/// </summary>
	public static AgentSessionDenomination Get(string criteria)
	{
		var id = AgentSessionDenomination.Find(criteria);
		if (id == -1)
			return null;
		return new(id);
	}

	public static AgentSessionDenomination GetByDenomination(AgentSession session, Denomination denomination) 
	{
		var id = AgentSessionDenomination.FindByDenomination(session,denomination);
		if (id == -1)
			return null;
		return new(id);
	}

	#endregion Static Methods

	#region Public Properties

	public override int ID => this.record.idAgentSessionDenomination;

	public override long LongID => this.record.idAgentSessionDenomination;

	internal override int getBranchID() => this.record.BranchID;

	internal override void setBranchID(int value) => this.record.BranchID = value;
	
	private AgentSession agentSession;

	private Agent agent;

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
	/// Only a changed id clears the cached session, so assigning the same id keeps the loaded
	/// object.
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

	private Denomination denomination;

	/// <summary>
	/// Same pattern as AgentSession: lazy load for ids above 0, and null stores 0.
	/// </summary>
	public Denomination Denomination
	{
		get 
		{
			if (this.denomination == null && this.record.iDenominationID > 0)
				this.denomination = new Denomination(this.record.iDenominationID);
			return this.denomination;
		}

		set 
		{
			if (value == null)
				this.record.iDenominationID = 0;
			else
				this.record.iDenominationID = value.ID;
			this.denomination = value;
		}
	}

	public int DenominationID 
	{
		get => this.record.iDenominationID;
		set 
		{
			if (value != this.record.iDenominationID) 
			{
				this.record.iDenominationID = value;
				this.denomination = null;
			}
		}
	}

	/// <summary>
	/// Negative counts throw; zero is accepted.
	/// </summary>
	public int FloatCount 
	{
		get => this.record.iFloatCount;
		internal set 
		{
			if (value < 0)
				throw new EvolutionException("A negative float count may not be applied");
			this.record.iFloatCount = value;
		}
	}

	public int CashCount
	{
		get => this.record.iCashCount;
		internal set 
		{
			if (value < 0)
				throw new EvolutionException("A negative cash count may not be applied");
			this.record.iCashCount = value; 
		}
	}

	/// <summary>
	/// Only 0 and 1 are accepted, so assigning 2 throws before the record changes.
	/// </summary>
	public int FloatCountFinalised
	{
		get => this.record.iFloatCountFinalised;
		internal set
		{
			if (value != 0 && value != 1)
				throw new EvolutionException("A float count status of {0} is not allowed", value);
			this.record.iFloatCountFinalised = value;
		}
	}
	
	public int CashCountFinalised
	{
		get => this.record.iCashCountFinalised;
		internal set
		{
			if (value != 0 && value != 1)
				throw new EvolutionException("A cash count status of {0} is not allowed", value);
			this.record.iCashCountFinalised = value;
		}
	}

	#endregion Public Properties
}
