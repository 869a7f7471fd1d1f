/*
 * Performs the cash-up of an agent session. CashUp is an AgentSession, loaded through the same
 * lookups via CashUpBase, with a CashUpCollection of counted entries attached. Process wraps
 * OnProcess in a transaction. OnProcess processes the entries, marks the session cashed up, fills
 * in the cash-up till, docket reference, date and counted float, and saves the row.
 * calcSystemTenderAmount sums one tender type's recorded amounts for a session.
 */
namespace SyreTra;

using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

[ClassInterface(ClassInterfaceType.AutoDual)]
public class CashUp : CashUpBase
{
	#region Constructors

	private Agent agent;
	
	private Agent cashupAgent;

	private CashUpCollection cashupEntry;

	private bool cashedUp;

	private string cashupReference;

	private System.DateTime cashupDate;

	private RetailTill cashupTill;

	public CashUp() 
	{ }

	public CashUp(int id) : base(id)
	{ 
		this.cashupEntry = new CashUpCollection(this);
	}

	public CashUp(bool cashedUp) : base(cashedUp)
	{ 
		this.cashupEntry = new CashUpCollection(this);
	}

	public CashUp(bool cashedUp, Agent agent) : base(cashedUp, agent) 
	{ 
		// Every constructor that loads a session creates the entry collection; a new cash-up has a
		// null CashUpEntry and Process would throw.
		this.cashupEntry = new CashUpCollection(this);
	}

	public CashUp(string agentName) : base(agentName)
	{ 
		this.cashupEntry = new CashUpCollection(this);
	}

	/// <summary>
	/// Also records the named agent and till as the ones doing the cash-up, so OnProcess keeps this
	/// till rather than falling back to the session's own till.
	/// </summary>
	public CashUp(string agentName, string tillCode) : base(agentName, tillCode) 
	{
		this.cashupEntry = new CashUpCollection(this);
		this.CashupAgent = new Agent(agentName);
		this.CashUpTill = new RetailTill(tillCode);
	}

	#endregion Constructors

	#region Public Methods

	#region Static Methods

	/// <summary>
	/// Same queries as AgentSession, but Get and GetByStatus return CashUp objects with their entry
	/// collection built; they return null on no match.
	/// </summary>
	public static int Find(string criteria) => DBRetailAgentSession.GetID(criteria);

	public static DataTable List(string criteria) => DBRetailAgentSession.List(string.Empty, criteria);

	public static int FindByStatus(bool cashedUp) => CashUp.Find(string.Format("bCashedUp = '{0}'",cashedUp));
	
	public static CashUp Get(string criteria)
	{
		int id = CashUp.Find(criteria);
		if (id == -1)
			return null;
		return new(id);
	}

	public static CashUp GetByStatus(bool cashedUp)
	{
		int id = CashUp.FindByStatus(cashedUp);
		if (id == -1)
			return null;
		return new(id);
	}

	/// <summary>
	/// Joins tender rows to their POS transactions and adds up fAmount for the given tender type
	/// and session. Rows of 10.5 and 4.5 give 15, and no rows give 0.
	/// </summary>
	public static double calcSystemTenderAmount(int tenderTypeID, int agentSessionID) 
	{
		const string join = "inner join [_retPOSTransaction] pay on core.iPOSTransactionID = pay.idPOSTransaction";
		System.Collections.Generic.List<DataRow> data; 
		data = RetailTender.List(
			join,
			string.Format(
				"iTenderTypeID = {0} and iAgentSessionID = {1}",tenderTypeID,agentSessionID)
			).Rows.Cast<DataRow>().ToList();

		double total = 0;
		foreach (DataRow row in data)
			total += System.Convert.ToDouble(row["fAmount"]);

		return total;
	}

	#endregion Static Methods

	#endregion Public Methods

	#region Overrides

	protected internal override void OnSave()
	{
		if (this.ID == 0)
			this.record.Insert();
		else
			this.record.Update();
	}

	#endregion 
					
	/// <summary>
	/// The commit only happens when BeginTran returned true, so a transaction begun by an outer
	/// caller is left for that caller. Any exception rolls back and is thrown again.
	/// </summary>
	public virtual string Process() 
	{
		try 
		{
			var local = DatabaseContext.BeginTran();

			var docketNumber = this.OnProcess();

			if (local)
				DatabaseContext.CommitTran();
			return docketNumber;
		}
		catch (System.Exception exception) 
		{
			DatabaseContext.RollbackTran();
			throw exception;
		}
	}

	/// <summary>
	/// Entries are processed before the session is marked cashed up. The cash-up till must be
	/// settled before GetNextDocketNumber uses it. The docket number becomes both the stored
	/// reference and the return value. Save then writes all the changed columns in one update.
	/// </summary>
	internal virtual String OnProcess()
	{
		String reference = string.Empty;

		this.cashupEntry.Process();
		this.CashedUp = true;
		// A session found without a till code is cashed up on its own till.
		if (this.CashUpTill == null && this.RetailTill != null)
			this.CashUpTill = this.RetailTill;
		this.CashUpReference = reference = RetailTill.GetNextDocketNumber(this.CashUpTill,RetailTransactions.Cashup);
		this.CashupDate = System.DateTime.Now;
		this.FloatCounted = this.CashUpEntry.TotalFloat;

		this.Save();
		return reference;
	}

	public CashUpCollection CashUpEntry => this.cashupEntry;
}
