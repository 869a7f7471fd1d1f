/*
 * Represents a sales opportunity linked to an account, stage, state, project, agent, contact
 * person and active quotation. Each link is stored as an id in the record, and a property loads
 * the related object on first read and caches it. Setters write both the id and the cache and
 * reject unsaved objects. The reference is fixed once saved and, if blank, is generated from
 * defaults on the first save. SetActiveSalesOpportunity changes the active quote id and saves at
 * once.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	public interface IOpportunityEvents
	{
		void OnSaveBefore();
		void OnSaveAfter();
	}

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Opportunity: BranchedRecordBase
	{
		private Person person;
		private Agent agent;
		/// <summary>
		/// Holds either a Prospect or a Customer; which one is loaded depends on which of the two
		/// record ids is set.
		/// </summary>
		private BranchedRecordBase account;
		private OpportunityStage stage;
		private OpportunityState state;
		private Project project;
		private SalesOrderQuotation quote;
		/// <summary>
		/// Recomputed on every read of IsProspectiveCustomer, so it only holds the last computed
		/// answer.
		/// </summary>
		private bool isProspectiveCustomer;
		private DBOpportunity record = new DBOpportunity();

		public Opportunity()
		{
			// New opportunities are public, and their start, close and actual close dates are all
			// set to today.
			IsPublic = true;
			record.dDateStart = DateTime.Today;
			record.dDateClose = DateTime.Today;
			record.dDateActualClose = DateTime.Today;
		}

		public Opportunity(int id){ record.Get(id); }
		public override int ID { get { return record.IDOpportunity; } }
		public override long LongID { get { return record.IDOpportunity; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public string Reference
		{
			get { return record.cOpportunityNumber; }
			set
			{
				// Assigning the current value returns early, so setting the same reference again
				// on a saved opportunity does not throw.
				if (record.cOpportunityNumber == value)
					return;
				if (ID != 0)
					throw new EvolutionException("The reference of a saved opportunity may not be modified.");
				record.cOpportunityNumber = value;
			}
		}

		public double Probability
		{
			get { return record.fProbabilityPerc; }
			set
			{
				// Bounds are inclusive: 0 and 100 are accepted, while 100.5 throws.
				if (value < 0 || value > 100)
					throw new EvolutionException("{0} is an invalid value for a sales opportunity's probability percentage. Acceptable values: 0-100.", value);
				record.fProbabilityPerc = value;
			}
		}

		public string Description
		{
			get { return record.cOpportunityDescription; }
			set { record.cOpportunityDescription = value; }
		}

		public BranchedRecordBase Account
		{
			get
            {
				if (account == null)
				{
					// The prospect id is tried first; the setter always leaves one of the two ids
					// at 0, so only one of them applies.
					if (record.iProspectID != 0)
						account = new Prospect(record.iProspectID);
					else if (record.iClientID != 0)
						account = new Customer(record.iClientID);
				}
				return account;
            }
			set
            {
				if (value == null)
                {
					// Clears both ids so that neither a prospect nor a customer is loaded later.
					record.iClientID = record.iProspectID = 0;
					account = null;
                }
                else
                {
					// Assigning the cached object again leaves the ids untouched.
					if (value == account) return;
					// The type decides the column: a Prospect with ID 7 sets iProspectID to 7 and
					// iClientID to 0, and a Customer does the reverse.
					if (value is Prospect)
                    {
						record.iProspectID = value.ID;
						record.iClientID = 0;
                    }
					else if (value is Customer)
                    {
						record.iClientID = value.ID;
						record.iProspectID = 0;
                    }
                    else
                    {
						throw new EvolutionException("An opportunity's account must be a Prospect or a Customer object.  Type '{0}' is invalid in this context.", value.GetType());
                    }
                    account = value;
                }
            }
		}

		/// <summary>
		/// Like StateID, this setter writes the id and drops any cached Stage object.
		/// </summary>
		public int StageID
		{
			get { return record.iOpportunityStageID; }
			set { stage = null; record.iOpportunityStageID = value; }
		}
		public OpportunityStage Stage
		{
			get
			{
				if (stage == null)
					if (record.iOpportunityStageID > 0)
						stage = new OpportunityStage(record.iOpportunityStageID);
				return stage;
			}
			set
			{
				if (value == null)
					record.iOpportunityStageID = 0;
				else
				{
					RejectUnsaved(value);
					record.iOpportunityStageID = value.ID;
				}
				stage = value;
			}
		}

		public int StateID
        {
			get { return record.iOpportunityStatusID; }
			set
            {
				// Dropping the cached state makes the next State read load the object for the new
				// id.
				state = null;
				record.iOpportunityStatusID = value;
            }
        }

		public OpportunityState State
		{
			get
			{
				if (state == null)
					if (record.iOpportunityStatusID != 0)
						state = new OpportunityState(record.iOpportunityStatusID);

				return state;
			}
			set
			{
				if (value == null)
				{
					state = null;
					record.iOpportunityStatusID = 0;
				}
				else
				{
					// The state must already have an ID before it can be linked.
					RejectUnsaved(value);
					state = value;
					record.iOpportunityStatusID = value.ID;
				}
			}
		}

		public Project Project
		{
			get
			{
				if (project == null)
					if (record.iProjectID > 0)
						project = new Project(record.iProjectID);
				return project;
			}
			set
			{
				project = value;
				if (value == null)
					record.iProjectID = 0;
				else
				{
					RejectUnsaved(value);
					record.iProjectID = value.ID;
				}
			}
		}

		public Agent AccountManager
		{
			get
			{
				if (agent == null)
					if (record.iAgentID > 0)
						agent = new Agent(record.iAgentID);
				return agent;
			}
			set
			{
				if (value == null)
					record.iAgentID = 0;
				else
				{
					RejectUnsaved(value);
					record.iAgentID = value.ID;
				}
				agent = value;
			}
		}

		public int PersonID
		{ get { return record.iPeopleID; } }

		public Person Person
		{
			get
			{
				if (person == null)
				{
					if (record.iPeopleID > 0)
						person = new Person(record.iPeopleID);
				}
				return person;
			}
			set
			{
				person = value;
				if (value == null)
					record.iPeopleID = 0;
				else
				{
					RejectUnsaved(value);
					record.iPeopleID = value.ID;
				}
			}
		}

		public bool IsPublic
		{
			get { return record.bPublic; }
			set { record.bPublic = value; }
		}

		public FieldCollection UserFields { get { return record.UserFields; } }

		public SalesOrderQuotation ActiveQuote 
		{
			get
			{
				// Loads the quotation only when nothing is cached and a stored id above 0 exists.
				if (quote == null && ActiveQuoteID > 0)
					quote = new SalesOrderQuotation(ActiveQuoteID);
				return quote; 
			}
			set
			{
				quote = value;
				if (value == null)
					ActiveQuoteID = 0;
				else
				{
					RejectUnsaved(value);
					// Goes through ActiveQuoteID, which skips the write when the id is unchanged.
					ActiveQuoteID = quote.ID;
				}
			}
		}

		public long ActiveQuoteID
		{
			get { return record.iActiveInvNumID; }
			set
            {
				if (record.iActiveInvNumID == value)
					return;
				if (quote != null && quote.ID != value)
					quote = null;
				record.iActiveInvNumID = value;
            }
		}

		public bool IsProspectiveCustomer
		{
            get
            {
				// Goes through the Account getter, so reading this may load the prospect or
				// customer.
				if (Account != null)
					isProspectiveCustomer = Account is Prospect;
				else isProspectiveCustomer = false;
				return isProspectiveCustomer;
			}
		}

		public static int Find(string criteria)
        {
			return DBOpportunity.GetID(criteria);
        }

		public static int FindByCode(string reference)
        {
			return DBOpportunity.GetID(Utils.SqlEscape("cOpportunityNumber = '{0}'", reference));
        }

		public static DataTable List (string criteria)
		{
			return DBOpportunity.List(string.Empty, criteria);
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Adds a condition on _rtblOpportunity_iBranchID to the caller's filter.
			return List(CombineBranchFilter(criteria, "_rtblOpportunity_iBranchID"));
		}
		
		public Module Module { get { return Module.AR; } }

		public static Opportunity GetByRefNum(string refNumber)
        {
			int id = Find(Utils.SqlEscape("cOpportunityNumber = '{0}'", refNumber));
			if (id == -1)
				return null;
			else
				return new Opportunity(id);
        }

		protected internal override void OnSave()
		{
			// validations
			if (Account == null)
				throw new EvolutionException("A sales opportunity requires an account.");
			// An account is required on every save. The reference steps below apply only when
			// inserting, because the reference cannot change after that.
			if (ID == 0)
			{
				// A blank reference on a new opportunity is filled from the next default
				// reference; the second length check covers a default that is itself empty.
				if (Reference.Length == 0)
					Reference = Defaults.GetNextOpportunityReference();
				if (Reference.Length == 0)
					throw new EvolutionException("A sales opportunity cannot be saved without a reference.");
				// Rejects a reference already used by a stored opportunity before inserting.
				if (FindByCode(Reference) != -1)
					throw new EvolutionException("An opportunity with reference '{0}' already exists.", Reference);
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		protected internal void SetActiveSalesOpportunity(int docID)
		{
			// Only an id found as a SalesOrder AutoIndex is taken; otherwise nothing changes and
			// nothing is saved.
			if (SalesOrder.Find(string.Format("AutoIndex = {0}", docID)) != -1)
			{
				ActiveQuoteID = docID;
				// Save runs immediately, so setting the active quote this way also stores any
				// other pending changes to the opportunity.
				Save();
			}
		}
	}
}
