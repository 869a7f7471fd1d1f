/*
 * Wraps one prospect row held in a DBProspect record and exposes its columns as properties. Agent
 * and SalesRepresentative objects are loaded from their foreign keys on first read and cached
 * until the key changes. Addresses are cached as Address objects built from five lines and a
 * postal code, and edits made on those objects reach the record only when OnSave calls
 * saveAddresses. OnSave requires a non-empty company name, and for new rows also a unique one,
 * before inserting. OnDelete refuses while quotations, opportunities, incidents or archived
 * incidents still point at the prospect.
 */
namespace SyreTra
{
	using System;
	using c = System.Collections;
	using System.Runtime.InteropServices;
	using System.Data;
	using e = SyreTra;

	/// <summary>
	/// Class that describes a Prospect record.
	/// <para>A Prospect is a person or organisation that is of potential interest
	///       to your business. Information about the opportunities available in
	///       dealing with a client as well as interaction can be recorded.</para>
	/// </summary>
	/// <remarks>
	/// The Prospect entity can be used to maintain a list of potential customers.
	/// </remarks>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Prospect : BranchedRecordBase
	{
		/// <summary>
		/// Backing row for every property; an ID of 0 means the prospect has not been inserted yet,
		/// and OnSave uses that to choose between Insert and Update.
		/// </summary>
		private e.Internal.Database.DBProspect record = new e.Internal.Database.DBProspect();
		/// <summary>
		/// Caches for related objects and addresses; each stays null until its getter first builds
		/// it from the record.
		/// </summary>
		private e.Agent agent;
		private e.SalesRepresentative salesRep;
		private e.Address physicalAddress;
		private e.Address postalAddress;

		#region constructors

		/// <summary>
		/// Create a new Prospect.
		/// </summary>
		public Prospect()
		{
			// These defaults apply only to brand-new prospects; the fetching constructors take
			// both flags from the stored row.
			IsPublic     = true;
			ChargeTax    = true;
		}

		/// <summary>
		/// Fetches an existing Prospect.
		/// </summary>
		/// <param name="id">Unique identifier of a Prospect. See <see cref="SyreTra.Prospect.ID"></see>.</param>
		public Prospect(int id)
		{
			record.Get(id);
		}

		/// <summary>
		/// Fetches an existing Prospect.
		/// </summary>
		/// <param name="companyName">Company name of the Prospect. See <see cref="SyreTra.Prospect.CompanyName"></see></param>
		public Prospect(string companyName)
		{
			// FindByCompanyName returns -1 when no row matches, and that is turned into an
			// exception rather than leaving an empty record.
			int id = FindByCompanyName(companyName);
			if (id == -1)
				throw new EvolutionException(string.Format("Prospect '{0}' not found", companyName));

			record.Get(id);
		}


		#endregion

		#region Properties

		public e.FieldCollection UserFields 
		{ 
			get { return record.UserFields; } 
		}

		/// <summary>
		/// Primary key of Prospect. Uniquely identifies a Prospect.
		/// </summary>
		public override int ID { get { return record.IDProspect; } }

		public override long LongID { get { return record.IDProspect; } }

		internal override int getBranchID() { return record.BranchID; }
		internal override void setBranchID(int value) { record.BranchID = value; }

				
		/// <summary>
		/// Company name for organisation.
		/// <para>Name of Prospect.</para>
		/// </summary>
		public string CompanyName 
		{ 
			get { return record.cCompanyName; } 
			// A company name containing an apostrophe is rejected before anything is stored.
			set { if ((value != null) && (value.Contains("'")))
					   throw new EvolutionException(string.Format("Company Name '{0}' is invalid", value));
					record.cCompanyName = value; }
		}

		/// <summary>
		/// Prospect's telephone number.
		/// <para>Telephone number of Prospect.</para>
		/// </summary>
		public string Telephone 
		{ 
			get { return record.cTelephone; } 
			set { record.cTelephone = value; }
		}

		/// <summary>
		/// Prospect's fax number.
		/// <para>Fax number of Prospect.</para>
		/// </summary>
		public string Fax 
		{ 
			get { return record.cFax; } 
			set { record.cFax = value; }
		}

		/// <summary>
		/// Prospect's email address.
		/// <para>Email address of Prospect.</para>
		/// </summary>
		public string EmailAddress 
		{ 
			get { return record.cEmail; } 
			set { record.cEmail = value; }
		}

		/// <summary>
		/// Prospect's webpage.
		/// <para>Webpage of the Prospect.</para>
		/// </summary>
		public string Webpage 
		{ 
			get { return record.cWebsite; } 
			set { record.cWebsite = value; }
		}

		/// <summary>
		/// Geographical address of prospect.
		/// <para>Physical address of the Prospect.</para>
		/// </summary>
		public e.Address PhysicalAddress 
		{
			get 
			{
				// The address is built once from the record and then cached, so later edits on the
				// returned object change only the cache until saveAddresses copies them back.
				if (physicalAddress != null)
					return physicalAddress;
					physicalAddress = new e.Address();
					physicalAddress.Line1 = record.cPhysicalAddress1;
					physicalAddress.Line2 = record.cPhysicalAddress2;
					physicalAddress.Line3 = record.cPhysicalAddress3;
					physicalAddress.Line4 = record.cPhysicalAddress4;
					physicalAddress.Line5 = record.cPhysicalAddress5;
					physicalAddress.PostalCode = record.cPhysicalAddressPC;
				return physicalAddress;
			}
			set
			{
				// Assigning copies all six parts into the record immediately and clears IsDirty,
				// so saveAddresses will not copy this object again unless it is edited afterwards.
				physicalAddress = value;
				record.cPhysicalAddress1 = physicalAddress.Line1;
				record.cPhysicalAddress2 = physicalAddress.Line2;
				record.cPhysicalAddress3 = physicalAddress.Line3;
				record.cPhysicalAddress4 = physicalAddress.Line4;
				record.cPhysicalAddress5 = physicalAddress.Line5;
				record.cPhysicalAddressPC = physicalAddress.PostalCode;
				physicalAddress.IsDirty = false;
			}
		}

		/// <summary>
		/// Postal address of the Prospect.
		/// </summary>
		public e.Address PostalAddress 
		{
			get 
			{
				// Same caching as PhysicalAddress, over the postal columns.
				if (postalAddress != null)
					return postalAddress;
					postalAddress = new e.Address();
					postalAddress.Line1 = record.cPostalAddress1;
					postalAddress.Line2 = record.cPostalAddress2;
					postalAddress.Line3 = record.cPostalAddress3;
					postalAddress.Line4 = record.cPostalAddress4;
					postalAddress.Line5 = record.cPostalAddress5;
					postalAddress.PostalCode = record.cPostalAddressPC;
				return postalAddress;
			}
			set
			{
				postalAddress = value;
				record.cPostalAddress1 = postalAddress.Line1;
				record.cPostalAddress2 = postalAddress.Line2;
				record.cPostalAddress3 = postalAddress.Line3;
				record.cPostalAddress4 = postalAddress.Line4;
				record.cPostalAddress5 = postalAddress.Line5;
				record.cPostalAddressPC = postalAddress.PostalCode;
				postalAddress.IsDirty = false;
			}
		}

		/// <summary>
		/// Agent with which prospect is associated.
		/// <para>Agent (sales person) which the person is associated - <see cref="SyreTra.Agent.ID"></see></para>
		/// </summary>
		public e.Agent Agent 
		{ 
			get 
			{ 
				// The agent is loaded only when the stored ID is positive; a zero ID leaves the
				// getter returning null.
				if (agent == null) 
						if (record.iAgentID > 0) agent = new e.Agent(record.iAgentID);
				return agent; 
			} 
			set
			{
				// Null clears the link. A non-null agent must already be saved, and its ID is
				// stored only after that check passes.
				if (value == null) record.iAgentID = 0;
				e.RecordBase.RejectUnsaved(value);
				agent = value;
				if (value != null) record.iAgentID = value.ID;
			}
		}

		/// <summary>
		/// Flag to indicate whether the prospect can be shared among agents.
		/// </summary>
		public bool IsPublic
		{
			get { return record.bPublic; }
			set { record.bPublic = value; }
		}

		/// <summary>
		/// Flag to indicate whether VAT should be charged on sales of goods or services to this prospect.
		/// </summary>
		public bool ChargeTax 
		{
			get { return record.bChargeTax; }
			set { record.bChargeTax = value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Locates a Prospect.
		/// </summary>
		/// <param name="criteria">Expression to select specific Prospect(s).</param>
		/// <returns>Returns the Prospect's ID (see <see cref="SyreTra.Prospect.ID"></see>).</returns>
		public static int Find(string criteria)
		{
			// The criteria string is a raw filter expression handed to DBProspect.GetID, so
			// callers escape values themselves, as FindByCompanyName does.
			return e.Internal.Database.DBProspect.GetID(criteria);
		}

		/// <summary>
		/// Locates a Prospect by Company Name.
		/// </summary>
		/// <param name="companyName">Company Name of the Prospect (see <see cref="SyreTra.Prospect.CompanyName"></see>.</param>
		/// <returns>Returns the Prospect's ID (see <see cref="SyreTra.Prospect.ID"></see>).</returns>
		public static int FindByCompanyName(string companyName) 
		{
			// The name is placed into a cCompanyName equality filter with the value escaped by
			// Utils.SqlEscape.
			return Find(Utils.SqlEscape("cCompanyName = '{0}'", companyName));
		}


		/// <summary>
		/// Query for Prospects.
		/// </summary>
		/// <param name="criteria">Expression to select specific Prospect(s).</param>
		public static DataTable List(string criteria)
		{
			return e.Internal.Database.DBProspect.List("", criteria);
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Returns the module associated with this business object.
		/// </summary>
		public Module Module { get { return Module.AR; } }

		/// <summary>
		/// Get or set the description.
		/// </summary>
		public string Description 
		{
			// Description is an alias of CompanyName, so writing it goes through the same
			// apostrophe check.
			get { return CompanyName; }
			set { CompanyName = value; }
		}
		#endregion

		/// <summary>
		/// Sales rep assigned to this Prospect.
		/// <para>SyreTra.SalesRepresentative.ID</para>
		/// </summary>
		public e.SalesRepresentative Representative
		{
			get
			{
				if (salesRep == null)
					if (record.iRepID > 0) salesRep = new e.SalesRepresentative(record.iRepID);
				return salesRep;
			}
			set
			{
				// An unsaved representative is rejected before anything changes, so a failed
				// assignment leaves both the ID and the cache as they were.
				e.RecordBase.RejectUnsaved(value);

				if (value == null) record.iRepID = 0;
				else record.iRepID = value.ID;
				salesRep = value;
			}
		}

		/// <summary>
		/// Sales rep ID assigned to this Prospect.
		/// <para>SyreTra.SalesRepresentative.ID</para>
		/// </summary>
		public int RepresentativeID
		{
			get { return record.iRepID; }
			set
			{
				// The cached representative is dropped only when the ID actually changes, so the
				// next Representative read reloads it.
				if (value != record.iRepID)
				{
					record.iRepID = value;
					salesRep = null;
				}
			}
		}

		internal protected override void OnSave()
		{
			// Empty names are refused before any address or row is written.
			if (CompanyName.Length == 0)
			{
				throw new EvolutionException("Prospect's company name cannot be empty");
			}
			// Addresses are flushed into the record first, so the Insert or Update below carries
			// any edits made on the cached Address objects.
			saveAddresses();
			if (ID == 0)
			{
				// Uniqueness is checked only when inserting; renaming a saved prospect is not
				// checked against other rows here.
				if (Prospect.Find( Utils.SqlEscape("cCompanyName = '{0}'", CompanyName )) != -1)
					throw new EvolutionException(string.Format("A prospect with company name '{0}' already exists", CompanyName));
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		private void saveAddresses()
		{
			// An address that was never read is built from the record columns, which are left
			// untouched. An address that was read and then edited is written back
			// through its setter, which also clears IsDirty.
			if (postalAddress == null)
				postalAddress = PostalAddress;
			else 
				if (postalAddress.IsDirty)
			{
				PostalAddress = postalAddress;
			}

			if (physicalAddress == null)
				physicalAddress = PhysicalAddress;
			else 
				if (physicalAddress.IsDirty)
			{
				PhysicalAddress = physicalAddress;
			}
		}

		internal protected override void OnDelete()
		{
			// Each check looks for a row referencing this ID; any hit aborts before the row is
			// deleted.
			if (SalesOrderQuotation.Find(string.Format("iProspectID = {0}", ID)) > 0)	
				throw new EvolutionException(string.Format("Prospect '{0}' is in use on a Sales Order Quotation, cannot Delete Prospect '{0}'", CompanyName));	
			if (Opportunity.Find(string.Format("iProspectID = {0}", ID)) > 0)
				throw new EvolutionException(string.Format("Prospect '{0}' is in use on a Sales Opportunity, cannot Delete Prospect '{0}'", CompanyName));
			if (Incident.Find(string.Format("iProspectID = {0}", ID)) > 0)
				throw new EvolutionException(string.Format("Prospect '{0}' is in use on an Incident, cannot Delete Prospect '{0}'", CompanyName));
			// CRM module leaves a mark when deleting incidents
			if (e.DatabaseContext.ExecuteCommandSingleRow(string.Format("SELECT * FROM _rtblIncidents_Archive WHERE iProspectID = {0}", ID)) != null)
				throw new EvolutionException(string.Format("Prospect '{0}' is in use on an Archived Incident, cannot Delete Prospect '{0}'", CompanyName));

			// Reached only after all four reference checks have passed.
			record.Delete();
		}

		
	}
}
