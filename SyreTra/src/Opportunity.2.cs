using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;
using SyreTra.Collections;

namespace SyreTra
{
	/// <summary>
	/// Represents a sales opportunity i.e. A specific estimate of a sale to a customer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Opportunity : BranchedRecordBase
	{
		/// <summary>
		/// These fields cache related objects; each getter loads its object the first time it is
		/// read.
		/// </summary>
		Person				person;
		Agent				agent;
		BranchedRecordBase	account;
		OpportunityStage	stage;
		OpportunityState	state;
		Project				project;
		SalesOrderQuotation	quote;

		DBOpportunity		record = new DBOpportunity();
		private bool isProspectiveCustomer;

		/// <summary>
		/// Initializes a new instance of the Opportunity class.
		/// </summary>
		public Opportunity()
			: base()
		{
			// New opportunities start public, with the start, close and actual close dates all set
			// to today.
			IsPublic				= true;

			record.dDateStart		= DateTime.Today;
			record.dDateClose		= DateTime.Today;
			record.dDateActualClose	= DateTime.Today;
		}

		/// <summary>
		/// Initializes a new instance of the Opportunity class with known ID.
		/// </summary>
		/// <param name="id">ID with which to initialize this class' instance.</param>
		public Opportunity(int id)
		{
			record.Get(id);
		}
	
		#region Public Properties

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override int ID
		{
			get { return record.IDOpportunity; }
		}

		/// <summary>
		/// Gets the ID of the record in the database. 
		/// </summary>
		public override long LongID
		{
			get { return record.IDOpportunity; }
		}

		#region internal override void Save()
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion
		
		/// <summary>
		/// Gets or sets the reference of this sales opportunity.
		/// </summary>
		/// <exception cref="EvolutionException">The reference of a saved opportunity may not be changed.</exception>
		public string Reference
		{
			get { return record.cOpportunityNumber; }
			set
			{
				// Setting the same value is allowed even after save, so copying the reference back
				// onto itself never throws.
				if (record.cOpportunityNumber == value)
					return;

				// A saved opportunity keeps its reference because it is the lookup key used by
				// FindByCode.
				if (ID != 0)
					throw new EvolutionException("The reference of a saved opportunity may not be modified.");

				record.cOpportunityNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the probability percentage of this sales opportunity.
		/// </summary>
		/// <exception cref="EvolutionException">The probability percentage is not between and including 0 and 100.</exception>
		public double Probability
		{
			get { return record.fProbabilityPerc; }
			set
			{
				// The range 0 to 100 is inclusive.
				if (value < 0.0 || value > 100.0)
					throw new EvolutionException("{0} is an invalid value for a sales opportunity's probability percentage. Acceptable values: 0-100.", value);

				record.fProbabilityPerc = value;
			}
		}

		/// <summary>
		/// Gets or sets the description of this sales opportunity.
		/// </summary>
		public string Description
		{
			get { return record.cOpportunityDescription; }
			set { record.cOpportunityDescription = value; }
		}

		public BranchedRecordBase Account
		{
			get	{ 
				if (account == null)
				{
					// When both IDs are set, the prospect is used first; the setters keep only one
					// of them non-zero.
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
					// Clearing the account zeroes both the customer and the prospect IDs.
					record.iClientID=record.iProspectID = 0;
					account = null;
				}
				else if (value == this.account)
				{
					return;
				}
				else if (value is Prospect)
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
					throw new EvolutionException("An opportunity's account must be a Prospect or a Customer object.  Type '{0}' is invalid in this context.", value.GetType());

				account = value;
			}

		}
		/// <summary>
		/// Gets or sets the stage ID with which this sales opportunity is associated.
		/// </summary>
		/// <value>Pass <b>0</b> to the setter if you want to clear the stage.</value>
		public int StageID
		{
			get { return record.iOpportunityStageID; }
			set
			{
				// Clearing the cache makes Stage reload from the new ID.
				stage = null;
				record.iOpportunityStageID = value;
			}
		}

		/// <summary>
		/// Gets or sets the stage with which this sales opportunity is associated.
		/// </summary>
		/// <value>Pass <b>null</b> to the setter if you want to clear the stage.</value>
		public OpportunityStage Stage
		{
			get
			{
				// Only a positive stage ID is loaded.
				if (stage == null && record.iOpportunityStageID > 0)
					stage = new OpportunityStage(record.iOpportunityStageID);

				return stage;
			}
			set
			{
				if (value == null)
				{
					record.iOpportunityStageID = 0;
					stage = null;
					// Null clears both the ID and the cache, then returns without the saved check.
					return;
				}

				// Unsaved objects are rejected, since their ID would still be 0.
				RejectUnsaved(value);

				stage = value;
				record.iOpportunityStageID = value.ID;
			}
		}



		/// <summary>
		/// Gets or sets the state ID with which this sales opportunity is associated.
		/// </summary>
		public int StateID
		{
			get { return record.iOpportunityStatusID; }
			set
			{
				// Clearing the cache makes State reload from the new ID.
				state = null;
				record.iOpportunityStatusID = value; 
			}
		}

		/// <summary>
		/// Gets or sets the state with which this sales opportunity is associated.
		/// </summary>
		public OpportunityState State
		{
			get
			{
				// Any non-zero ID is loaded, unlike the other getters, which need a positive ID.
				if (state == null && record.iOpportunityStatusID != 0)
					state = new OpportunityState(record.iOpportunityStatusID);
				
				return state;
			}
			set
			{
				if (value == null)
				{
					// Null clears both the ID and the cached state.
					record.iOpportunityStatusID = 0;
					state = null;
					return;
				}

				RejectUnsaved(value);

				this.state = value;
				record.iOpportunityStatusID = value.ID;
			}
		}
		
		/// <summary>
		/// Gets or sets the project with which this sales opportunity is associated.
		/// </summary>
		/// <value>Pass <b>null</b> to the setter if you want to clear the project.</value>
		public Project Project
		{
			get
			{
				if (project == null && record.iProjectID > 0)
					project = new Project(record.iProjectID);
				
				return project;
			}
			set
			{
				// The cache is updated before the saved check, so when the check throws the cached
				// project no longer matches iProjectID.
				project = value;

				if (value == null)
				{
					record.iProjectID = 0;
					return;
				}

				RejectUnsaved(value);
				record.iProjectID = value.ID;
			}
		}

		/// <summary>
		/// Gets or sets the agent with which this sales opportunity is associated.
		/// </summary>
		public Agent AccountManager
		{
			get
			{
				if (agent == null && record.iAgentID > 0)
					agent = new Agent(record.iAgentID);
				
				return agent;
			}
			set
			{
				if (value == null)
				{
					record.iAgentID = 0;
					agent = null;
					return;
				}

				RejectUnsaved(value);

				agent = value;
				record.iAgentID = value.ID;
			}
		}

		/// <summary>
		/// Gets the ID of the person with which this sales opportunity is associated.
		/// </summary>
		public int PersonID
		{
			get { return record.iPeopleID; }
		}
		
		/// <summary>
		/// Gets or sets the person with which this sales opportunity is associated.
		/// </summary>
		public Person Person
		{
			get
			{
				if (person == null && record.iPeopleID > 0)
					person = new Person(record.iPeopleID);
				
				return person;
			}
			set
			{
				// The cache is assigned before the saved check, so a rejected person still stays
				// cached.
				person = value;
				
				if(value == null)
				{
					record.iPeopleID = 0;
					return;
				}

				RejectUnsaved(value);

				record.iPeopleID = value.ID;
			}
		}
		
		/// <summary>
		/// Gets or sets whether the sales opportunity is public or private.
		/// </summary>
		/// <remarks>
		/// <b>true</b> if the information for this sales opportunity is published internally to all users without privacy restrictions; otherwise, <b>false</b>.
		/// </remarks>
		public bool IsPublic
		{
			get { return record.bPublic; }
			set { record.bPublic = value; }
		}

		/// <summary>
		/// Gets the user defined fields for this sales opportunity.
		/// </summary>
		public FieldCollection UserFields
		{
			get { return record.UserFields; }
		}

		/// <summary>
		/// Gets or sets the active (not final) quote that is associated with this sales opportunity.
		/// </summary>
		public SalesOrderQuotation ActiveQuote
		{
			get { 
				// Loaded lazily from ActiveQuoteID when that is positive.
				if (quote == null && ActiveQuoteID > 0)
				{
					quote = new SalesOrderQuotation(ActiveQuoteID);
				}

				return quote;
			}
			set
			{
				// Assigned before the saved check, so a rejected quote stays cached.
				quote = value;

				if (value == null)
				{
					ActiveQuoteID = 0;
					return;
				}
				
				RejectUnsaved(value);
				ActiveQuoteID = quote.ID;
			}
		}
		/// <summary>
		/// Gets or sets the ID of the active (not final) quote that is associated with this sales opportunity.
		/// </summary>
		public long ActiveQuoteID
		{
			get { return record.iActiveInvNumID; }
			set	{
				// Setting the same ID returns early and writes nothing.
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
				// Reading Account can load the prospect or customer from the database; the result
				// is recomputed on every read.
				if (this.Account != null)
					isProspectiveCustomer = this.Account is Prospect;
				else
					isProspectiveCustomer = false;

				return isProspectiveCustomer;
			}
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Gets a record from a system record for a sales opportunity.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param> 
		/// <returns>Record ID of opportunity.</returns>
		public static int Find(string criteria)
		{
			return DBOpportunity.GetID(criteria);
		}

		/// <summary>
		/// Gets an opportunity record from system. 
		/// </summary>
		/// <param name="reference">Opportunity reference number.</param>
		/// <returns>Record ID of the opportunity.</returns>
		/// <exception cref="SyreTra.EvolutionException">Record does not exist.</exception>
		public static int FindByCode(string reference)
		{
			return DBOpportunity.GetID(Utils.SqlEscape("cOpportunityNumber = '{0}'", reference));
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Custom List function to return the current list of sales opportunities in the system, filtered by optional criteria string.
		/// </summary>
		/// <param name="criteria">The 'criteria' parameter contains the SQL style search
		/// criteria.</param> 
		/// <returns>Returns a DataTable of the matching opportunities</returns>
		public static DataTable List(string criteria)
		{
			return DBOpportunity.List("", criteria);
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{ return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblOpportunity_iBranchID")); }
		#endregion

		#region public static Opportunity GetByRefNum(string refNumber)
		/// <summary>
		/// Returns the the Object that matches the reference number.
		/// </summary>
		/// <param name="refNumber">Reference number of the opportunity.</param>
		/// <returns>The sales opportunity object, or <b>null</b> if it is not present.</returns>
		public static Opportunity GetByRefNum(string refNumber)
		{
			int id = Find(Utils.SqlEscape("cOpportunityNumber = '{0}'", refNumber));
			return id == -1 ? null : new Opportunity(id);
		}
		#endregion


		#region public Module Module
		/// <summary>
		/// Gets the module this sales opportunity belongs to.
		/// </summary>
		public Module Module
		{
			get { return Module.AR; }
		}
		#endregion

		#region protected internal override void OnSave()
		/// <summary>
		/// If the object has been created but not saved to the database, then this method saves the stored data.	
		/// If the object was created from an existing record in the database then any changes will be saved.
		/// </summary>
		/// <exception cref="EvolutionException">The account is empty, the reference is empty and could not be autogenerated, or the save failed.</exception>
		protected internal override void OnSave()
		{
			// Reading Account can load it from the stored IDs, so an opportunity with a saved
			// prospect or customer ID passes.
			if (Account == null)
				throw new EvolutionException("A sales opportunity requires an account.");

			if (ID == 0)
			{
				// An empty reference is filled from the next default number; going through the
				// setter is allowed because ID is still 0.
				if (Reference.Length == 0)
					Reference = Defaults.GetNextOpportunityReference();

				// The default can itself be empty, so the length is checked a second time.
				if (Reference.Length == 0)
					throw new EvolutionException("A sales opportunity cannot be saved without a reference.");

				// References must be unique, and this is checked only on insert.
				if (Opportunity.FindByCode(Reference) != -1)
					throw new EvolutionException("An opportunity with reference '{0}' already exists.", Reference);

				record.Insert();
			}
			else
				record.Update();
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Only links the document when a sales order with that AutoIndex exists; otherwise nothing
		/// changes and nothing is saved.
		/// </summary>
		protected internal void SetActiveSalesOpportunity(int docID)
		{
			if (SalesOrder.Find(String.Format("AutoIndex = {0}", docID)) != -1)
			{
				this.ActiveQuoteID = docID;
				// Saves the whole opportunity right away, so other pending changes are written
				// with it.
				Save();
			}
		}
		#endregion
	}
}
