using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections;
using System.Data.SqlClient;
using SyreTra.Common.Encryption;

namespace SyreTra
{
    /// <summary>
    /// AutoDual exposes this class to COM clients with a dual interface, so adding, removing or
    /// reordering public members changes the interface those clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Agent : BranchedRecordBase
    {
        #region Private member variables

        private SalesRepresentative defaultSalesRep;
        private SalesRepresentative agentAsSalesRep;
        private Warehouse defaultWarehouse;
        private Project defaultProject;
        private Customer defaultCashCustomer;
        private RetailTill defaultTill;
        private bool isSalesRep;
        private IList<SalesRepresentative> accessReps;
        private IList<Project> accessProjects;
        private DBAgents record = new DBAgents();

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Agent"/> class.
        /// </summary>
        public Agent()
        {
            isSalesRep = false;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Agent"/> class.
        /// </summary>
        /// <param name="id">The ID value for the Agent.</param>
        public Agent(int id)
        {
            record.Get(id);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Agent"/> class.
        /// </summary>
        /// <param name="name">The name value for the Agent.</param>
        public Agent(string name)
        {
            // Quotes are doubled so a name with an apostrophe still matches, for example O'Neil
            // becomes O''Neil. Unlike GetByName, this constructor throws when no agent is found
            // instead of returning null.
            int id = DBAgents.GetID(string.Format("cAgentName = '{0}'", EscapeSqlValue(name)));
            if (id == -1)
                throw new EvolutionException(string.Format("Agent '{0}' not found", name));

            record.Get(id);
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// The string representation of this Agent
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}: {1}", this.GetType().Name,
                string.IsNullOrEmpty(this.Name) ? "(Unknown)" : this.Name);
        }

        /// <summary>
        /// Escapes single quotes in a value that is placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null, and string.Format then renders it as nothing, so the filter
            // becomes cAgentName = ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Insert/Update logic that is specific to this class. Gets called from within a Transaction scope.
        /// </summary>
        protected internal override void OnSave()
        {
            // if ID is 0, we are inserting new record
            if (ID == 0)
            {
                // The duplicate name check runs only when inserting; an existing agent is saved
                // without it.
                if (FindByName(this.Name) != -1)
                {
                    throw new EvolutionException("An agent with the name '{0}' already exists.", Name);
                }

                // The sales representative is saved and linked before Insert so that the default
                // rep ID is already in the record when it is inserted.
                if (isSalesRep)
                {
                    SaveAndLinkAgentAsSalesRep();
                }

                // A new record goes through both Insert and the Update that follows, so fields set
                // here are written either way.
                record.Insert();
            }
            else
            {
                // A record that already exists still links a rep made through CreateAsSalesRep, so
                // calling CreateAsSalesRep and then saving works for both new and existing agents.
                if (isSalesRep)
                {
                    SaveAndLinkAgentAsSalesRep();
                }
            }

            // update the record with new or changed data
            record.Update();
        }

        /// <summary>
        /// List the agents as per the criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns></returns>
        public static DataTable List(string criteria)
        {
            return DBAgents.List(string.Empty, criteria, "cDisplayName");
        }

        /// <summary>
        /// List the users for the current branch, according to the provided filter
        /// </summary>
        /// <param name="criteria">filter for additional list filtering</param>
        /// <returns>DataTable containing results</returns>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // The current branch restriction is combined with the caller's criteria on the
            // _rtblAgents_iBranchID column before the list is built.
            return List(CombineBranchFilter(criteria, "_rtblAgents_iBranchID"));
        }

        /// <summary>
        /// Find the first Agent matching the criteria provided
        /// </summary>
        /// <param name="criteria">Selection criteria</param>
        /// <returns>The unique ID for the agent found or -1 if no agent matched the selection criteria</returns>
        public static int Find(string criteria)
        {
            return DBAgents.GetID(criteria);
        }

        /// <summary>
        /// Finds the first Agent given the specified name.
        /// </summary>
        /// <param name="name">The name of the agent.</param>
        /// <returns>The IDAgents value for the agent found, or -1 if not found</returns>
        public static int FindByName(string name)
        {
            // This compares the name exactly as stored, and returns the first match or -1.
            return Find(string.Format("cAgentName = '{0}'", EscapeSqlValue(name)));
        }

        /// <summary>
        /// Get the first Agent who meets the speciifed criteria, or null if an Agent isn't found.
        /// </summary>
        /// <param name="criteria">The selection criteria</param>
        /// <returns>A populated Agent object</returns>
        public static Agent Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
            {
                return null;
            }
            return new Agent(id);
        }

        /// <summary>
        /// Get the Agent with the given name, or null of no Agent exists with that name.
        /// </summary>
        /// <param name="name">The name to match</param>
        /// <returns>A populated Agent object</returns>
        public static Agent GetByName(string name)
        {
            int id = FindByName(name);
            if (id == -1)
            {
                return null;
            }
            return new Agent(id);
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the unique ID (integer) for this record.
        /// </summary>
        /// <value>The unique ID .</value>
        public override int ID
        {
            get { return record.idAgents; }
        }
        /// <summary>
        /// Gets the unique ID (long) for this record.
        /// </summary>
        /// <value>The unique ID.</value>
        public override long LongID
        {
            get { return record.idAgents; }
        }

        internal override int getBranchID()
        { return record.BranchID; }

        internal override void setBranchID(int value)
        { record.BranchID = value; }

        /// <summary>
        /// Gets or sets the name of the agent.
        /// </summary>
        /// <value>The name of the agent.</value>
        public string Name
        {
            get { return record.cAgentName; }
            set { record.cAgentName = value; }
        }

        /// <summary>
        /// Gets or sets the agent's display name.
        /// </summary>
        /// <value>The display name of the agent.</value>
        public string DisplayName
        {
            get { return record.cDisplayName; }
            set { record.cDisplayName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Agent record is active.
        /// </summary>
        /// <value><c>true</c> if this Agent is active; otherwise, <c>false</c>.</value>
        public bool IsActive
        {
            get { return record.bAgentActive; }
            set { record.bAgentActive = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Agent record is out of office.
        /// </summary>
        /// <value><c>true</c> if this Agent is out of office; otherwise, <c>false</c>.</value>
        public bool IsOutOfOffice
        {
            get { return record.bAgentOutOffice; }
            set { record.bAgentOutOffice = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Agent can assign incidents.
        /// </summary>
        /// <value><c>true</c> if this Agent can assign; otherwise, <c>false</c>.</value>
        public bool CanAssignIncidents
        {
            get { return record.bCanAssign; }
            set { record.bCanAssign = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Agent can set the out of office status.
        /// </summary>
        /// <value>
        /// <c>true</c> if this Agent can set out of office; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetOutOfOffice
        {
            get { return record.bCanSetOutOfOffice; }
            set { record.bCanSetOutOfOffice = value; }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments
        {
            get { return record.cComments; }
            set { record.cComments = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription = value; }
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        public string EmailAddress
        {
            get { return record.cEmail; }
            set { record.cEmail = value; }
        }

        /// <summary>
        /// Gets the accessible branches.
        /// </summary>
        /// <value>The accessible branches.</value>
        public string AccessibleBranches
        {
            // This never returns null; an unset list reads as an empty string.
            get { return record.cAccessBranchIDLst == null ? string.Empty : record.cAccessBranchIDLst; }
        }

        /// <summary>
        /// Gets or sets the default sales rep.
        /// </summary>
        /// <value>The default sales rep.</value>
        public SalesRepresentative DefaultSalesRep
        {
            get
            {
                // The rep is loaded on first read and then cached. An ID of 0 or less means no rep
                // and gives null.
                if (defaultSalesRep == null && record.iDefRepID > 0)
                    defaultSalesRep = new SalesRepresentative(record.iDefRepID);
                return defaultSalesRep;
            }
            set
            {
                defaultSalesRep = value;
                // Assigning null stores 0, which the getter reads as no rep.
                if (value == null)
                    record.iDefRepID = 0;
                else
                    record.iDefRepID = defaultSalesRep.ID;
            }
        }

        /// <summary>
        /// Gets or sets the sales representative ID as an integer.
        /// </summary>
        /// <value>The sales representative ID.</value>
        public int SalesRepresentativeID
        {
            get { return record.iDefRepID; }
            set
            {
                // Assigning the ID the agent already has keeps the cached object. Any other value
                // replaces the cache and the stored ID together.
                if (this.record.iDefRepID != value)
                {
                    this.defaultSalesRep = value > 0 ? new SalesRepresentative(value) : null;
                    this.record.iDefRepID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the default project.
        /// </summary>
        /// <value>The default project.</value>
        public Project DefaultProject
        {
            get
            {
                // The project is loaded on first read and then cached. An ID of 0 or less gives
                // null.
                if (defaultProject == null && record.iDefProjectID > 0)
                    defaultProject = new Project(record.iDefProjectID);
                return defaultProject;
            }
            set
            {
                defaultProject = value;
                if (value == null)
                    record.iDefProjectID = 0;
                else
                    record.iDefProjectID = defaultProject.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default warehouse.
        /// </summary>
        /// <value>The default warehouse.</value>
        public Warehouse DefaultWarehouse
        {
            get
            {
                // The warehouse is loaded on first read and then cached. An ID of 0 or less gives
                // null.
                if (defaultWarehouse == null && record.iDefWhseId > 0)
                    defaultWarehouse = new Warehouse(record.iDefWhseId);
                return defaultWarehouse;
            }
            set
            {
                defaultWarehouse = value;
                if (value == null)
                    record.iDefWhseId = 0;
                else
                    record.iDefWhseId = defaultWarehouse.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default till.
        /// </summary>
        /// <value>The default till.</value>
        public RetailTill DefaultTill
        {
            get
            {
                // The till is loaded on first read and then cached. An ID of 0 or less gives null.
                if (defaultTill == null && record.iDefTillId > 0)
                    defaultTill = new RetailTill(record.iDefTillId);
                return defaultTill;
            }
            set
            {
                defaultTill = value;
                if (value == null)
                    record.iDefTillId = 0;
                else
                    record.iDefTillId = defaultTill.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default default cash customer.
        /// </summary>
        /// <value>The default cash customer.</value>
        public Customer DefaultCashCustomer
        {
            get
            {
                if (defaultCashCustomer == null && record.iDefCashAccount > 0)
                    defaultCashCustomer = new Customer(record.iDefCashAccount);
                return defaultCashCustomer;
            }
            set
            {
                // Only cash debtors are accepted. Null is allowed and clears the default by
                // storing 0.
                if (value != null && !value.IsCashDebtor)
                    throw new EvolutionException(@"Customer '{0}' must be a cash customer.", value.Code);

                defaultCashCustomer = value;
                if (value == null)
                    record.iDefCashAccount = 0;
                else
                    record.iDefCashAccount = defaultCashCustomer.ID;
            }
        }
        #endregion

        #region Public Methods


        public DataTable AccessibleReps
        {
            get
            {
                // The list is built once per instance and cached. Later changes to the stored rep
                // ID list are not picked up by this object.
                if (accessReps == null)
                {
                    Type repType = DefaultSalesRep != null ? DefaultSalesRep.GetType() : new SalesRepresentative().GetType();
                    IList<object> list = AccessibleList(repType);
                    accessReps = new List<SalesRepresentative>();
                    foreach (var rep in list)
                    { accessReps.Add((rep as SalesRepresentative)); }
                }
                // A new DataTable is built from the cached list on every read.
                return Utils.ToDataTable(accessReps);
            }
        }

        public DataTable AccessibleProjects
        {
            get
            {
                // The list is built once per instance and cached, in the same way as
                // AccessibleReps.
                if (accessProjects == null)
                {
                    Type projType = DefaultProject != null ? DefaultProject.GetType() : new Project().GetType();
                    IList<object> list = AccessibleList(projType);
                    accessProjects = new List<Project>();
                    foreach (var project in list)
                    { accessProjects.Add((project as Project)); }
                }
                return Utils.ToDataTable(accessProjects);
            }
        }

        /// <summary>
        /// Sets the new password as encrypted value for the agent and a password reminder if provided
        /// </summary>
        /// <param name="newPwd">New password/PIN for the agent</param>
        /// <param name="reminder">Password reminder; can be null</param>
        public void SetPassword(string newPwd, string reminder)
        {
            record.cPassword = EvolutionEncryption.Encrypt(newPwd);
            // A null or empty reminder leaves any existing reminder unchanged; it does not clear
            // it.
            if (reminder != null && reminder != string.Empty)
                record.cPwdRemind = EvolutionEncryption.Encrypt(reminder);
        }

        /// <summary>Sets the encrypted password for the agent</summary>
        /// <param name="newPwd">New password/PIN for the agent</param>
        public void SetPassword(string newPwd)
        {
            // Any reminder already stored is kept.
            this.SetPassword(newPwd, null);
        }

        /// <summary>
        /// Authenticates the agent name and password (PIN) against records in the database
        /// </summary>
        /// <param name="agentName">Agent/User Name</param>
        /// <param name="password">PIN of the user</param>
        /// <returns>True if the user was authenticated; else False</returns>
        public static bool Authenticate(string agentName, string password)
        {
            // Only active agents can authenticate. An unknown or inactive name returns false
            // without any password check.
            int id = DBAgents.GetID(string.Format("bAgentActive = 1 and cAgentName = '{0}'", EscapeSqlValue(agentName)));
            if (id == -1) return false;
            DBAgents recordAgent = new DBAgents();
            recordAgent.Get(id);
            // The comparison is case-sensitive because ignoreCase is false.
            return String.Compare(EvolutionEncryption.Decrypt(recordAgent.cPassword), password, false) == 0;
        }

        /// <summary>
        /// Authenticates the agent name and password (PIN) against records in the database
        /// </summary>
        /// <param name="agentName">Agent/User Name</param>
        /// <param name="password">PIN of the user</param>
        /// <returns>True if the user was authenticated; else False</returns>
        public static bool Authenticate_Secure(string agentName, string password)
        {
            // The name and active flag are passed as parameters, so quotes in the name need no
            // escaping here.
            using (SqlCommand agentCmd = new SqlCommand("Select cPassword from _rtblAgents where cAgentName = @agentName and bAgentActive = @agentActive"))
            {
                agentCmd.Parameters.Add(new SqlParameter("@agentName", agentName));
                agentCmd.Parameters.Add(new SqlParameter("@agentActive", true));
                object encryptedPassword = DatabaseContext.ExecuteCommandScalar(agentCmd);
                if (encryptedPassword == null) return false;
                // A DBNull result is treated as an empty stored password before it is decrypted
                // and compared. The comparison is case-sensitive.
                string encPwd = (encryptedPassword != DBNull.Value) ? Convert.ToString(encryptedPassword) : string.Empty;
                return String.Compare(EvolutionEncryption.Decrypt(encPwd), password, false) == 0;
            }
        }

        /// <summary>
        /// Sets the agent as a sales rep.
        /// </summary>
        /// <param name="code">The code to be used for this sales rep.</param>
        /// <returns></returns>
        public bool CreateAsSalesRep(string code)
        {
            // An existing rep with this code is reused rather than duplicated. Its description is
            // not changed to match the agent.
            int salesRepID = SalesRepresentative.FindByCode(code);
            if (salesRepID == -1)
            {
                if (string.IsNullOrEmpty(this.Name))
                    throw new EvolutionException("Agent cannot be created as a sales representative. No agent name specified");

                // The new rep is only built in memory here. It is saved, and linked as the default
                // rep, when the agent is saved.
                agentAsSalesRep = new SalesRepresentative
                {
                    Code = code,
                    Description = this.Name,
                    OnHold = false
                };
            }
            else
            {
                agentAsSalesRep = new SalesRepresentative(salesRepID);
            }
            // Nothing is written to the database until Save runs. OnSave checks this flag.
            isSalesRep = true;

            return isSalesRep;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Creates the agents as sales rep and link the agent to the rep.
        /// </summary>
        private void SaveAndLinkAgentAsSalesRep()
        {
            if (agentAsSalesRep != null)
            {
                // An ID of 0 means the rep has not been saved yet. A rep loaded by code already
                // has an ID and is not saved again.
                if (agentAsSalesRep.ID == 0)
                {
                    agentAsSalesRep.Save();
                }

                // This goes through the property, so the rep's ID is also copied into the record's
                // default rep ID before the record is written.
                this.DefaultSalesRep = agentAsSalesRep;
            }
        }

        /// <summary>
        /// List accessible branches previously set for the agent by name
        /// </summary>
        /// <param name="name">Agent Name</param>
        /// <returns>DataTable of results</returns>
        public static System.Data.DataTable ListAccessibleBranches(string name)
        {
            // An unknown name gives -1, which produces an empty table with the same columns.
            return ListAccessibleBranches(FindByName(name));
        }

        /// <summary>
        /// List accessible branches previously set for the agent by ID
        /// </summary>
        /// <param name="agentID">Agent ID</param>
        /// <returns>DataTable of results</returns>
        public static System.Data.DataTable ListAccessibleBranches(int agentID)
        {
            // The three columns are always added, so callers get the same table shape even when
            // there are no rows.
            System.Data.DataTable result = new System.Data.DataTable();
            result.Clear();
            result.Columns.Add("BranchID", Type.GetType("System.Int32"));
            result.Columns.Add("BranchCode", Type.GetType("System.String"));
            result.Columns.Add("BranchDescription", Type.GetType("System.String"));
            string accessibleBranches;
            // This confirms the agent exists before it is loaded. An unknown ID yields an empty
            // table.
            int id = Find(string.Format("idAgents = {0}", agentID));
            if (id != -1)
            {
                accessibleBranches = new Agent(id).AccessibleBranches;
            }
            else
            {
                accessibleBranches = string.Empty;
            }
            if (!string.IsNullOrEmpty(accessibleBranches))
            {
                foreach (int bid in ListOfBranchIDs(accessibleBranches))
                {
                    // A branch ID of 0 stands for access to all branches and is not looked up as a
                    // branch.
                    if (bid == 0)
                    {
                        result.Rows.Add(bid, "All Branches", "All Branches");
                    }
                    else
                    {
                        Branch branch = new Branch(bid);
                        result.Rows.Add(branch.ID, branch.Code, branch.Description);
                    }
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// List the agent's branch IDs.
        /// </summary>
        /// <param name="accessibleBranches">The accessible branches.</param>
        /// <returns></returns>
        private static List<int> ListOfBranchIDs(string accessibleBranches)
        {
            // Each comma-separated entry must be an integer. For example, "2,5" gives [2, 5] and
            // "0" gives [0]. An empty entry, as in "2,,5", makes int.Parse throw a
            // FormatException.
            string[] branchIDs = accessibleBranches.Split(new char[] { ',' });
            List<int> result = new List<int>(branchIDs.Length);
            foreach (string id in branchIDs)
            {
                result.Add(int.Parse(id));
            }
            return result;
        }

        /// <summary>Lists Sales Reps/Projects that the Agent can access</summary>
        /// <param name="type">Type of Object to return; only two options: Project (or) SalesRepresentative</param>
        /// <returns>List of object specific to the type passed</returns>
        private IList<object> AccessibleList(Type type)
        {
            IList<object> list = new List<object>();
            if(type == typeof(SalesRepresentative))
            {
                // An empty or null rep list means the agent can access every sales representative,
                // so every rep is listed.
                string reps = record.cAccessRepIDLst == null ? string.Empty : record.cAccessRepIDLst;
                if (string.IsNullOrEmpty(reps))
                {
                    foreach (DataRow row in SalesRepresentative.List(string.Empty).Rows)
                    { list.Add(new SalesRepresentative((int)row["idSalesRep"])); }
                }
                else
                {
                    // Each listed ID is loaded as its own SalesRepresentative, so a list of n IDs
                    // means n separate loads.
                    foreach (int item in Utils.Parse(reps, Convert.ToChar(",")))
                    { list.Add(new SalesRepresentative(item)); }
                }
            }
            // The type must equal one of these two exactly. Any other type returns an empty list.
            if(type == typeof(Project))
            {
                string projects = record.cAccessProjectIDLst == null ? string.Empty : record.cAccessProjectIDLst;
                // An empty or null project list means the agent can access every project, which
                // are listed by their ProjectLink key.
                if (string.IsNullOrEmpty(projects))
                {
                    foreach (DataRow row in Project.List(string.Empty).Rows)
                    { list.Add(new Project((int)row["ProjectLink"])); }
                }
                else
                {
                    foreach (int item in Utils.Parse(projects, Convert.ToChar(",")))
                    { list.Add(new Project(item)); }
                }
            }
            return list;
        }

        #endregion
    }
}
