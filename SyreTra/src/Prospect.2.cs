using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// This class allows you to create a new prospect or access an existing  
	/// prospect on your Evolution database.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Prospect : BranchedRecordBase
	{
		#region Attributes
		private Internal.Database.DBProspect m_record = new Internal.Database.DBProspect();
		private Agent m_agent;
		private SalesRepresentative m_salesRep;
		private Address m_physicalAddress;
		private Address m_postalAddress;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="Prospect"/> instance.
		/// After populating the fields the instance must be saved before it is added
		/// to the database.
		/// </summary>
		public Prospect()
		{
            // New prospects default to contactable and taxed.
            IsPublic = true;
            ChargeTax = true;
		}

		/// <summary>
		/// Accesses an existing prospect in the database.
		/// </summary>
		/// <param name="id">Unique ID number of the prospect record.</param>
		public Prospect(int id)
		{
            m_record.Get(id);
		}

		/// <summary>
		/// Accesses an existing prospect in the database.
		/// </summary>
		/// <param name="companyName">Unique company name of the prospect record.</param>
		public Prospect(String companyName)
		{
			// Find returns -1 when no row matches.
			int id = Prospect.FindByCompanyName(companyName);
			if (id == -1) 
                throw new EvolutionException(String.Format("Prospect '{0}' not found", companyName));
			m_record.Get(id);
		}
		#endregion
		
		#region Properties
        /// <summary>
        /// This collection refers the user defined field information.
        /// </summary>
        public FieldCollection UserFields
        {
            get { return m_record.UserFields; }
        }

		/// <summary>
		/// Primary key of the prospect record in the database.  Used to join related tables.
		/// </summary>
		public override int ID
		{
			get { return m_record.IDProspect; }
		}

        /// <summary>
        /// Primary key of the prospect record in the database.  Used to join related tables.
        /// </summary>
        public override long LongID
        {
            get { return m_record.IDProspect; }
        }

        internal override int getBranchID()
        {
            return m_record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            m_record.BranchID = value;
        }

		/// <summary>
		/// Name of the business that this prospect represents.
		/// </summary>
		public String CompanyName
		{
			get { return m_record.cCompanyName; }
			set
			{
                // Names containing an apostrophe are refused outright, so criteria built by
                // quoting the name never meet that character in a stored name. Null passes this
                // check and is only rejected at save.
                if (value != null && value.Contains("'"))
                    throw new EvolutionException(String.Format("Company Name '{0}' is invalid", value));

                m_record.cCompanyName = value;
			}
		}

		/// <summary>
		/// Telephone number of the prospect.
		/// </summary>
		public String Telephone
		{
			get { return m_record.cTelephone; }
			set { m_record.cTelephone = value; }
		}

		/// <summary>
		/// Fax number of the prospect.
		/// </summary>
		public String Fax
		{
			get { return m_record.cFax; }
			set { m_record.cFax = value; }
		}

		/// <summary>
		/// E-mail address of the prospect.
		/// </summary>
		public String EmailAddress
		{
			get { return m_record.cEmail; }
			set { m_record.cEmail = value; }
		}

		/// <summary>
		/// URL of the cuatomer's webpage.
		/// </summary>
		public String Webpage
		{
			get { return m_record.cWebsite; }
			set { m_record.cWebsite = value; }
		}

		/// <summary>
		/// Physical address of the prospect as a string.
		/// </summary>
		public Address PhysicalAddress
		{
			get
			{
				// The Address is built once from the record columns and cached. Later reads return
				// the same instance, and saveAddresses checks its IsDirty flag to decide whether
				// to write it back.
				if (null == m_physicalAddress)
				{
					m_physicalAddress = new Address();
					m_physicalAddress.Line1 = m_record.cPhysicalAddress1;
					m_physicalAddress.Line2 = m_record.cPhysicalAddress2;
					m_physicalAddress.Line3 = m_record.cPhysicalAddress3;
					m_physicalAddress.Line4 = m_record.cPhysicalAddress4;
					m_physicalAddress.Line5 = m_record.cPhysicalAddress5;
					m_physicalAddress.PostalCode = m_record.cPhysicalAddressPC;
				}
				return m_physicalAddress;
			}
			set
			{
				// Assigning copies every line into the record immediately and clears IsDirty, so
				// saveAddresses does not write it again unless it changes afterwards. A null value
				// cannot be assigned here.
				m_physicalAddress = value;
				m_record.cPhysicalAddress1 = m_physicalAddress.Line1;
				m_record.cPhysicalAddress2 = m_physicalAddress.Line2;
				m_record.cPhysicalAddress3 = m_physicalAddress.Line3;
				m_record.cPhysicalAddress4 = m_physicalAddress.Line4;
				m_record.cPhysicalAddress5 = m_physicalAddress.Line5;
				m_record.cPhysicalAddressPC = m_physicalAddress.PostalCode;
				m_physicalAddress.IsDirty = false;
			}
		}

		/// <summary>
		/// Postal box address of the prospect as a string.
		/// </summary>
		public Address PostalAddress
		{
			get
			{
				if (null == m_postalAddress)
				{
					m_postalAddress = new Address();
					m_postalAddress.Line1 = m_record.cPostalAddress1;
					m_postalAddress.Line2 = m_record.cPostalAddress2;
					m_postalAddress.Line3 = m_record.cPostalAddress3;
					m_postalAddress.Line4 = m_record.cPostalAddress4;
					m_postalAddress.Line5 = m_record.cPostalAddress5;
					m_postalAddress.PostalCode = m_record.cPostalAddressPC;
				}
				return m_postalAddress;
			}
			set
			{
				// Same rule as the physical address: the lines are copied into the record at once
				// and the dirty flag is cleared.
				m_postalAddress = value;
				m_record.cPostalAddress1 = m_postalAddress.Line1;
				m_record.cPostalAddress2 = m_postalAddress.Line2;
				m_record.cPostalAddress3 = m_postalAddress.Line3;
				m_record.cPostalAddress4 = m_postalAddress.Line4;
				m_record.cPostalAddress5 = m_postalAddress.Line5;
				m_record.cPostalAddressPC = m_postalAddress.PostalCode;
				m_postalAddress.IsDirty = false;
			}
		}

		/// <summary>
		/// Agent for this prospect.
		/// </summary>
		public Agent Agent
		{
			get
			{
				// The agent is loaded lazily. An ID of 0 or less means no agent, and the getter
				// then returns null.
				if (m_agent == null && m_record.iAgentID > 0)
					m_agent = new Agent(m_record.iAgentID);
				return m_agent;
			}
			set
			{
				if (value == null) m_record.iAgentID = 0;
				else
				{
					// Only saved agents can be linked, because the record stores the agent's ID.
					RecordBase.RejectUnsaved(value);
					m_record.iAgentID = value.ID;
				}
				m_agent = value;
			}
		}

		/// <summary>
		/// True if we are allowed to contact this prospect.
		/// </summary>
		public Boolean IsPublic
		{
			get { return m_record.bPublic; }
			set { m_record.bPublic = value; }
		}

		/// This field sets if tax should be charged on document lines
		/// <remarks>This will only affect newly added lines. If the value for his property is changed
		/// the lines will not be updated.
		/// </remarks>
		public bool ChargeTax
		{
			get { return m_record.bChargeTax; }
			set { m_record.bChargeTax = value; }
		}
    
		#endregion
		
		#region Conditioned Reference Methods
        /// <summary>
        /// Find a record in the current branch
        /// </summary>
        /// <param name="criteria">SQL Criteria</param>
        /// <returns>ID of the prospect record.</returns>
		public static int Find(String criteria)
		{
			return Internal.Database.DBProspect.GetID(criteria);
		}

        /// <summary>
        /// Finds an existing prospect record by its company name.
        /// </summary>
        /// <param name="companyName">Prospect company's unique name.</param>
        /// <returns>An ID that can be used to instantiate a new prospect.</returns>
        public static int FindByCompanyName(String companyName)
        {
            // Apostrophes are doubled so the name fits inside a SQL string literal. A null name is
            // searched as an empty string.
            return Prospect.Find(String.Format("cCompanyName = '{0}'", (companyName ?? String.Empty).Replace("'", "''")));
        }

		/// <summary>
		/// List prospect records, optionally filtering the list by a pre-defined SQL criteria string.
		/// </summary>
		/// <param name="criteria">SQL Criteria, pass String.Empty if you do not wish to filter by criteria.</param>
		/// <returns>A list of all the prospects in the current Branch.</returns>
		public static DataTable List(String criteria)
		{
			return SyreTra.Internal.Database.DBProspect.List(String.Empty, criteria);
		}

		#endregion

		#region implementation of abstract methods
		/// <summary>
		/// Returns the module for the Prospect
		/// </summary>
		public Module Module
		{
			get	{ return Module.AR; }
		}
		#endregion

		#region extended methods
		/// <summary>
		/// Company name.
		/// </summary>
		public String Description
		{
			// Description is an alias for CompanyName, so it goes through the same apostrophe
			// check.
			get { return CompanyName; }
			set { CompanyName = value; }
		}

		/// <summary>
		/// The representative.
		/// </summary>
		public SalesRepresentative Representative
		{
			get 
			{
				// An ID of 0 or less means no representative, and the getter then returns null.
				if (m_salesRep == null && m_record.iRepID > 0)
					m_salesRep = new SalesRepresentative(m_record.iRepID);
				return m_salesRep;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null)
					m_record.iRepID = 0;
				else
					m_record.iRepID = value.ID;
				m_salesRep = value;
			}
		}

		/// <summary>
		/// The ID of the Sales Representative assigned to this Prospect
		/// </summary>
		public int RepresentativeID
		{
			get 
			{ 
				return m_record.iRepID; 
			}
			set 
			{ 
				// Changing the ID drops the cached representative so the next read loads the
				// matching one. Setting the same ID keeps the cache.
				if (value != m_record.iRepID) 
				{ 
					m_record.iRepID = value; 
					m_salesRep = null;
				} 
			}
		}

		#endregion

		#region miscelaneous

		protected internal override void OnSave()
		{
			if (String.IsNullOrEmpty(CompanyName))
				throw new EvolutionException("Prospect's company name cannot be empty");

			// Addresses are copied onto the record before Insert or Update, so edits made through
			// the returned Address objects are written in the same save.
			saveAddresses();

			// An ID of 0 means the record has not been inserted yet.
			if (ID == 0)
			{
				// A new prospect is rejected when another record already has the same company
				// name. This keeps names unique, so the name constructor and FindByCompanyName
				// resolve to a single record. The check runs only on insert; renaming a saved
				// prospect is not checked here.
				if (Find(Utils.SqlEscape("cCompanyName = '{0}'", CompanyName)) != -1)
					throw new EvolutionException(String.Format("A prospect with company name '{0}' already exists", CompanyName));
				
                m_record.Insert();
			}
			else
			{
				m_record.Update();
			}
		}
        
		/// <summary>
		/// Saves physical and postal addresses
		/// </summary>
		private void saveAddresses()
		{
			// An address that was never read or assigned is not written back, so the record's
			// existing address columns stay as they are.
			if (m_postalAddress == null)
			{
				// if the postal address hasn't been instantiated, build it from the record's stored lines
				// this makes sure the description of the concept is enforced
				// postal address = empty if not specified
				m_postalAddress = PostalAddress;
			}
			else if (m_postalAddress.IsDirty)
			{
				// if it has been called and it is dirty save it to the record
				PostalAddress = m_postalAddress;
			}
			if (m_physicalAddress == null)
			{
				m_physicalAddress = PhysicalAddress;
			}
			else if (m_physicalAddress.IsDirty)
			{
                PhysicalAddress = m_physicalAddress;
			}
		}

		/// <summary>
		/// Deletion is refused while any quotation, opportunity, live incident or archived incident
		/// still refers to this prospect. Each check throws before anything is removed, so the
		/// record is deleted only when all four find nothing.
		/// </summary>
		protected internal override void OnDelete()
		{
			//do not leave orphan document records around:            
			if (SalesOrderQuotation.Find(String.Format("iProspectID = {0}", ID)) > 0)
				throw new EvolutionException(String.Format("Prospect '{0}' is in use on a Sales Order Quotation, cannot Delete Prospect '{0}'", CompanyName));

            if (Opportunity.Find(string.Format("iProspectID = {0}", ID)) > 0)
                throw new EvolutionException(String.Format("Prospect '{0}' is in use on a Sales Opportunity, cannot Delete Prospect '{0}'", CompanyName));

			if (Incident.Find(String.Format("iProspectID = {0}", ID)) > 0)
				throw new EvolutionException(String.Format("Prospect '{0}' is in use on an Incident, cannot Delete Prospect '{0}'", CompanyName));

			// Archived incidents are searched with a direct query against the archive table. Any
			// returned row blocks the delete.
			if (DatabaseContext.ExecuteCommandSingleRow(String.Format("SELECT * FROM _rtblIncidents_Archive WHERE iProspectID = {0}", ID)) != null)
				throw new EvolutionException(String.Format("Prospect '{0}' is in use on an Archived Incident, cannot Delete Prospect '{0}'", CompanyName));

            m_record.Delete();
		}
		#endregion
	}
}
