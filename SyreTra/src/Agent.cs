using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Common.Encryption;

namespace SyreTra
{
	/// <summary>
	/// Represents an Agent in the SyreTra database.
	/// Agents are users of the system
	/// </summary>
	/// <seealso cref="RecordBase"/>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Agent : BranchedRecordBase
	{
		#region Private fields

		/// <summary>Internal data class with  database fields</summary>
		private Evolution.Internal.Database.DBAgents record = new Internal.Database.DBAgents();
		
		private SalesRepresentative defaultSalesRep;
		private SalesRepresentative agentAsSalesRep;
		private Warehouse defaultWarehouse;
		private Project defaultProject;
		private Customer defaultCashCustomer;
		private RetailTill defaultTill;
		private bool isSalesRep;
		private IList<SalesRepresentative> accessReps;
		private IList<Project> accessProjects;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// Initializes a new (empty) instance of the <see cref="Agent" /> class.
		/// </summary>
		public Agent()
		{
			isSalesRep = false;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Agent" /> class for the
		/// record with the specified ID.
		/// </summary>
		/// <param name="id">ID of the record to load.</param>
		public Agent(int id)
		{
			record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Agent" /> class for the
		/// record with the specified name.
		/// </summary>
		/// <param name="name">Name of the record to load.</param>
		public Agent(string name)
		{
			int id = Internal.Database.DBAgents.GetID(string.Format("cAgentName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
			if (id == -1)
				throw new EvolutionException(string.Format("Agent '{0}' not found", name));
			
			record.Get(id);
		}
		#endregion
		
		#region Overrides

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this Agent.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("{0}: {1}", this.GetType().Name, string.IsNullOrEmpty(Name) ? "(Unknown)" : Name);
		}
		
		/// <summary>
		/// Called when this Agent is saved.
		/// </summary>
		/// <exception cref="EvolutionException" />
		protected internal override void OnSave()
		{
			if (ID == 0)
			{
				if (FindByName(Name) != -1)
					throw new EvolutionException("An agent with the name '{0}' already exists.", Name);

				if(isSalesRep)
					SaveAndLinkAgentAsSalesRep();
				
				this.record.Insert();
			}
			else
			{
				if(isSalesRep)
					SaveAndLinkAgentAsSalesRep();
			}

			this.record.Update();
		}
		#endregion
		
		#region Static methods
		
		/// <summary>
		/// List Agent records matching the supplied criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>A <see cref="DataTable"/> of agents.</returns>
		public static DataTable List(string criteria)
		{
			return SyreTra.Internal.Database.DBAgents.List(string.Empty, criteria, "cDisplayName");
		}

		/// <summary>
		/// List Agent records matching the supplied criteria, limited to current branch.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>A <see cref="DataTable"/> of agents.</returns>
		public static DataTable _ListCurrentBranch(string criteria)
		{
			return Agent.List(Agent.CombineBranchFilter(criteria, "_rtblAgents_iBranchID"));
		}

		/// <summary>
		/// Find a record matching the supplied criteria and
		/// return the ID of the found record, or -1 if no match.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns></returns>
		/// <exception cref="DatabaseException" />
		public static int Find(string criteria)
		{
			return Evolution.Internal.Database.DBAgents.GetID(criteria); //delegate to internal DbLayer
		}
		
		/// <summary>
		/// Find a record matching the supplied name and return the ID of the found record, or -1 if no match
		/// </summary>
		/// <param name="name">The name of the agent to find.</param>
		/// <returns>The ID of the agentin the database, or -1 if not found.</returns>
		public static int FindByName(string name)
		{
			return Find(string.Format("cAgentName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
		}
		
		/// <summary>
		/// Get the record matching the supplied criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns></returns>
		/// <exception cref="DatabaseException" />
		public static Agent Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1)
				return null;
			
			return new Agent(id);
		}
		
		/// <summary>
		/// Finds and returns an agent record matching the supplied name
		/// </summary>
		/// <param name="name">The name of the agent to find.</param>
		/// <returns></returns>
		/// <exception cref="DatabaseException" />
		public static Agent GetByName(string name)
		{
			int id = FindByName(name);
			if (id == -1)
				return null;
			
			return new Agent(id);
		}
		
		#endregion
		
		#region Public properties

		/// <summary>
		/// Gets the ID of this record, returns 0 if no record has been read or inserted.
		/// </summary>
		/// <value>The ID.</value>
		public override int ID { 
			get { return this.record.idAgents; } 
		}

		/// <summary>
		/// Gets the ID of this record, returns 0 if no record has been read or inserted.
		/// </summary>
		/// <value>The ID.</value>
		public override long LongID
		{
			get { return this.record.idAgents; }
		}


		/// <summary>
		/// Gets the BranchID of the current record assuming that the record is branch specific.
		/// </summary>
		/// <value>The BranchID.</value>
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		/// <summary>
		/// Sets the BranchID of the current record assuming that the record is branch specific.
		/// </summary>
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets or sets the name of the agent.
		/// </summary>
		/// <value>The name.</value>
		public string Name {
			get { return record.cAgentName; }
			set { record.cAgentName = value; }
		}
		
		/// <summary>
		/// Gets or sets the display name of the agent
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName {
			get { return record.cDisplayName; }
			set { record.cDisplayName = value; }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the agent is active.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
		/// </value>
		public bool IsActive {
			get { return record.bAgentActive; }
			set { record.bAgentActive = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the agent is out of office.
		/// </summary>
		/// <value>
		///   <c>true</c> if agent is out of office; otherwise, <c>false</c>.
		/// </value>
		public bool IsOutOfOffice {
			get { return record.bAgentOutOffice; }
			set { record.bAgentOutOffice = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the agent can assign incidents.
		/// </summary>
		/// <value>
		///   <c>true</c> if agent can assign incidents; otherwise, <c>false</c>.
		/// </value>
		public bool CanAssignIncidents {
			get { return record.bCanAssign; }
			set { record.bCanAssign = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the agent can set out of office.
		/// </summary>
		/// <value>
		///   <c>true</c> if agent can set out of office; otherwise, <c>false</c>.
		/// </value>
		public bool CanSetOutOfOffice {
			get { return record.bCanSetOutOfOffice; }
			set { record.bCanSetOutOfOffice = value; }
		}
		
		/// <summary>
		/// Gets or sets the comments of the agent
		/// </summary>
		/// <value>The comments.</value>
		public string Comments {
			get { return record.cComments; }
			set { record.cComments = value; }
		}

		/// <summary>
		/// Gets or sets the description of the agent
		/// </summary>
		/// <value>The description.</value>
		public string Description {
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		/// <summary>
		/// Gets or sets the email address of the agent.
		/// </summary>
		/// <value>The email address.</value>
		public string EmailAddress { 
			get { return record.cEmail; } 
			set { record.cEmail = value; } 
		}

		/// <summary>
		/// Gets a list of accessible branch IDs that the agent is allowed to access.
		/// </summary>
		public string AccessibleBranches { 
			get { return record.cAccessBranchIDLst ?? string.Empty; }
		}

		/// <summary>
		/// Gets or sets the sales representative associated with the agent.
		/// </summary>
		/// <value>The sales representative.</value>
		public SalesRepresentative DefaultSalesRep {
			get {
				if(defaultSalesRep == null)
				{
					if(record.iDefRepID > 0)
						defaultSalesRep = new SalesRepresentative(record.iDefRepID);
				}
				return defaultSalesRep;
			}
			set {
				defaultSalesRep = value;
				if(value == null)
					record.iDefRepID = 0;
				else
					record.iDefRepID = defaultSalesRep.ID;
			}
		}

		/// <summary>
		/// Gets or sets the sales representative id associated with the agent.
		/// </summary>
		/// <value>The sales representative id.</value>
		public int SalesRepresentativeID { 
			get { return record.iDefRepID; }
			set
			{
				if (record.iDefRepID != value)
				{
					defaultSalesRep = value > 0 ? new SalesRepresentative(value) : null;
					record.iDefRepID = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the default project for an agent.
		/// </summary>
		/// <value>The default project.</value>
		public Project DefaultProject {
			get {
				if(defaultProject == null)
				{
					if(record.iDefProjectID > 0)
						defaultProject = new Project(record.iDefProjectID);
				}
				return defaultProject;
			}
			set {
				defaultProject = value;
				if(value == null)
					record.iDefProjectID = 0;
				else
					record.iDefProjectID = defaultProject.ID; 
			}
		}

		/// <summary>
		/// Gets or sets the default warehouse
		/// </summary>
		/// <value>The default warehouse.</value>
		public Warehouse DefaultWarehouse {
			get {
				if(defaultWarehouse == null)
				{
					if(record.iDefWhseId > 0)
						defaultWarehouse = new Warehouse(record.iDefWhseId);
				}
				return defaultWarehouse;
			}
			set {
				defaultWarehouse = value;
				if(value == null)
					record.iDefWhseId = 0;
				else
					record.iDefWhseId = defaultWarehouse.ID;
			}
		}

		/// <summary>
		/// Gets or sets the default till a user will work at.
		/// </summary>
		public RetailTill DefaultTill {
			get {
				if(defaultTill == null)
				{
					if(record.iDefTillId > 0)
						defaultTill = new RetailTill(record.iDefTillId);
				}
				return defaultTill;
			}
			set {
				defaultTill = value;
				if(value == null)
					record.iDefTillId = 0;
				else
					record.iDefTillId = defaultTill.ID;
				}
		}

		/// <summary>
		/// Gets or sets the default cash customer for the agent. The agent works
		/// from the perspective of a particular cash customer.
		/// </summary>
		/// <exception cref="EvolutionException">The value set must be a cash customer</exception>
		public Customer DefaultCashCustomer { 
			get {
				if(defaultCashCustomer == null)
				{
					if(record.iDefCashAccount > 0)
						defaultCashCustomer = new Customer(record.iDefCashAccount);
				}
				return defaultCashCustomer;
			}
			set {
				if(value != null && !value.IsCashDebtor)
					throw new EvolutionException("Customer '{0}' must be a cash customer.", value.Code);
				
				defaultCashCustomer = value;
				if(value == null)
					record.iDefCashAccount = 0;
				else
					record.iDefCashAccount = defaultCashCustomer.ID;
			}			
		}
		
		
		/// <summary>
		/// Gets a list of the accessible reps as determined by the system settings configuration.
		/// </summary>
		public DataTable AccessibleReps {
			get {
				if (accessReps == null)
				{
					var salesRepType = DefaultSalesRep != null ? DefaultSalesRep.GetType() : new SalesRepresentative().GetType();
					var accessibleReps = AccessibleList(salesRepType);
					accessReps = new List<SalesRepresentative>();
					foreach (var rep in accessibleReps)
						accessReps.Add(rep as SalesRepresentative);
				}
				return 	Utils.ToDataTable<SalesRepresentative>(accessReps);
			}
		}

		/// <summary>
		/// Gets a list of the accessible projects as determined by the system settings configuration.
		/// </summary>
		public DataTable AccessibleProjects {
			get {
				if (accessProjects == null)
				{
					var projectType = DefaultProject != null ? DefaultProject.GetType() : new Project().GetType();
					var accessibleProjects = AccessibleList(projectType);
					accessProjects = new List<Project>();
					foreach (var project in accessibleProjects)
						accessProjects.Add(project as Project);
				}
				return 	Utils.ToDataTable<Project>(accessProjects);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets the password of the agent. The agent must be saved to store it.
		/// </summary>
		/// <param name="newPwd">The new password.</param>
		/// <param name="reminder">The reminder.</param>
		public void SetPassword(string newPwd, string reminder)
		{
			this.record.cPassword = EvolutionEncryption.Encrypt(newPwd);
			if (reminder != null && reminder != string.Empty)
				this.record.cPwdRemind = EvolutionEncryption.Encrypt(reminder);
		}
		
		/// <summary>
		/// Sets the password of the agent. The agent must be saved to store it.
		/// </summary>
		/// <param name="newPwd">The new password.</param>
		public void SetPassword(string newPwd)
		{
			SetPassword(newPwd, null);
		}
		
		/// <summary>
		/// Authenticates the agent based on the supplied password.
		/// </summary>
		/// <param name="agentName">Name of the agent.</param>
		/// <param name="password">The password.</param>
		/// <returns>True if the agent is authenticated, else False</returns>
		public static bool Authenticate(string agentName, string password)
		{
			int id = SyreTra.Internal.Database.DBAgents.GetID(string.Format("bAgentActive = 1 and cAgentName = '{0}'", (agentName ?? string.Empty).Replace("'", "''")));
			if(id == -1)
				return false;
			
			Evolution.Internal.Database.DBAgents agentRecord = new Evolution.Internal.Database.DBAgents();
			agentRecord.Get(id);
			return string.Compare(EvolutionEncryption.Decrypt(agentRecord.cPassword), password, false) == 0;
		}

		/// <summary>
		/// Authenticates the agent based on the supplied password. Uses a sql parameterized 
		/// query to prevent against sql injection attacks.
		/// </summary>
		/// <param name="agentName">Name of the agent.</param>
		/// <param name="password">The password.</param>
		/// <returns>True if the agent is authenticated, else False</returns>
		public static bool Authenticate_Secure(string agentName, string password)
		{
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("Select cPassword from _rtblAgents where cAgentName = @agentName and bAgentActive = @agentActive"))
            {
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agentName", agentName));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agentActive", true));

                object result = DatabaseContext.ExecuteCommandScalar(cmd);
                if (result == null) return false;
                string actual = result != System.DBNull.Value ? System.Convert.ToString(result) : string.Empty;
                return string.Compare(EvolutionEncryption.Decrypt(actual), password, false) == 0;
            }
        }
			
		public bool CreateAsSalesRep(string code)
		{
		    var repid = SalesRepresentative.FindByCode(code);

			if (repid == -1)
			{
			    if (string.IsNullOrEmpty(Name))
			        throw new EvolutionException("Agent cannot be created as a sales representative. No agent name specified");

				agentAsSalesRep = new SalesRepresentative()
			                      {
			                          Code = code,
			                          Description = Name,
			                          OnHold = false
			                      };
			}
			else
				agentAsSalesRep = new SalesRepresentative(repid);
			
			isSalesRep = true;
			
			return isSalesRep;

		}

		private void SaveAndLinkAgentAsSalesRep()
		{
			if(agentAsSalesRep != null)
			{
				if(agentAsSalesRep.ID == 0)
				{
					agentAsSalesRep.Save();
				}
				this.DefaultSalesRep = agentAsSalesRep;
			}
		}


        /// <summary>
		/// List branches that an agent is allowed to access.
		/// </summary>
		/// <param name="name">Name of the agent.</param>
		/// <returns>A <see cref="DataTable"/> of branch id's.</returns>
        public static DataTable ListAccessibleBranches(string name)
        {
            int agentID = FindByName(name);
            return ListAccessibleBranches(agentID);
        }

        /// <summary>
        /// List branches that an agent is allowed to access.
        /// </summary>
        /// <param name="agentID">The primary key of the agents table.</param>
        /// <returns>A <see cref="DataTable"/> of branch id's.</returns>
        public static DataTable ListAccessibleBranches(int agentID)
        {
            var dt = new DataTable();
            dt.Clear();
            dt.Columns.Add("BranchID", typeof(int));
            dt.Columns.Add("BranchCode", typeof(string));
            dt.Columns.Add("BranchDescription", typeof(string));

            string accessListStr;
            int agentid = Find(string.Format("idAgents = {0}", agentID));
            if (agentid != -1)
                accessListStr = (new Agent(agentid)).AccessibleBranches;
            else
                accessListStr = string.Empty;
                    
            if(!string.IsNullOrEmpty(accessListStr))
            {
                var arr = ListOfBranchIDs(accessListStr);

                foreach(int id in arr)
                {
					if (id == 0)
					{
                        dt.Rows.Add(new Object[] { id, "All Branches", "All Branches" });
                    }
                    else
                    {
                        var branch = new Branch(id);
                        dt.Rows.Add(new Object[] { branch.ID, branch.Code, branch.Description });
                    }
                }
                return dt;
            }
            else
                return dt;
        }

        private static System.Collections.Generic.List<int> ListOfBranchIDs(string accessibleBranches)
        {
            var strAccessibleBranches = accessibleBranches.Split(',');
            var accessibleList = new System.Collections.Generic.List<int>(strAccessibleBranches.Length);
            foreach (var accessibleBranch in strAccessibleBranches)
            {
                accessibleList.Add(int.Parse(accessibleBranch));
            }

            return accessibleList;
        }


        private IList<Object> AccessibleList(Type type)
		{
			IList<Object> accessibleList = new List<Object>();
			
			if(type == typeof(SalesRepresentative))
			{
				string idList = record.cAccessRepIDLst ?? string.Empty;
			
				//all reps are accessible to the agent
				if(string.IsNullOrEmpty(idList))
				{
					DataTable dt = SalesRepresentative.List(string.Empty);
					foreach (DataRow row in dt.Rows)
					{
						accessibleList.Add(new SalesRepresentative((int)row["idSalesRep"]));
					}
				}
				else
				{
					Array arr = Utils.Parse(idList, Convert.ToChar(","));
					foreach (int id in arr)
					{
						accessibleList.Add(new SalesRepresentative(id));
					}
				}
			}
			if(type == typeof(Project))
			{
				string idList = record.cAccessProjectIDLst ?? string.Empty;
			
				//all projects are accessible to the agent
				if(string.IsNullOrEmpty(idList))
				{
					DataTable dt = Project.List(string.Empty);
					foreach (DataRow row in dt.Rows)
					{
						accessibleList.Add(new Project((int)row["ProjectLink"]));
					}
				}
				else
				{
					Array arr = Utils.Parse(idList, Convert.ToChar(","));
					foreach (int id in arr)
					{
						accessibleList.Add(new Project(id));
					}
				}
			}
			return accessibleList;
		}
		#endregion
	}
}
