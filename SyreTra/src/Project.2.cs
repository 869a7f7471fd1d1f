using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// This class is used to work with different projects associated
    /// with a CRM system and for use when working with salesOrderQuotations.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Project : BranchedRecordBase
    {
        DBProject record = new DBProject();

        #region public Project()
        /// <summary>
        /// Initializes a new instance of the Project class.
        /// </summary>
        public Project()
        {
            // New projects start as active.
            record.ActiveProject = true;
        }
        #endregion

        #region public Project(int id)
        /// <summary>
        /// Initializes a new instance of the Project class with known ID.
        /// </summary>
        /// <param name="id">ID for the new instance.</param>	
        public Project(int id)
        {
            record.Get(id);
        }
        #endregion

        #region public Project(string code)
        /// <summary>
        /// Initializes a new instance of the Project class.
        /// </summary>
        /// <param name="code">Project code with which to initialize this class' instance.</param>	
        /// <exception cref="EvolutionException">Project with <b>code</b> does not exist.</exception>
        public Project(string code)
        {
            // Unlike the int constructor, a missing code is reported here as an exception.
            int id = DBProject.GetID(Utils.SqlEscape("projectcode = '{0}'", code));
            if (id == -1)
                throw new EvolutionException("Project with code '{0}' does not exist.", code);

            record.Get(id);
        }
        #endregion

        #region #region public override string ToString()
        /// <summary>
        /// Returns a string with the project code.
        /// </summary>
        public override string ToString()
        {
            // A null or empty code is shown as "(Unknown)", e.g. "Project: (Unknown)".
            return string.Format("{0}: {1}", GetType().Name, string.IsNullOrEmpty(Code) ? "(Unknown)" : Code);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets ID of the current record in the database.
        /// </summary>
        public override int ID
        {
            // The project ID is its ProjectLink.
            get { return record.ProjectLink; }
        }

        /// <summary>
        /// Gets ID of the record in the database. 
        /// </summary>
        public override long LongID
        {
            get { return record.ProjectLink; }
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
        /// Gets or sets project code. The code is unique and can not be changed for an existing Project.
        /// </summary>
        public string Code
        {
            get { return record.ProjectCode; }
            set
            {
                // Once the record has an ID, only an unchanged value is accepted; a new code can
                // still be set freely before the first save.
                if (ID != 0 && record.ProjectCode != value)
                    throw new EvolutionException("An existing project's code cannot be changed");

                record.ProjectCode = value;
            }
        }

        /// <summary>
        /// Gets or sets project name.
        /// </summary>
        public string Description
        {
            // Description maps to the record's Name; the record's Description is exposed as
            // ProjectDescription.
            get { return record.Name; }
            set { record.Name = value; }
        }

        /// <summary>
        /// Gets or sets project description.
        /// </summary>
        public string ProjectDescription
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        /// <summary>
        /// Gets or sets whether project is active or not.
        /// </summary>
        public bool Active
        {
            get { return record.ActiveProject; }
            set { record.ActiveProject = value; }
        }
        #endregion

        #region protected internal override void OnSave()
        /// <summary>
        /// If the object has been created but not saved to the database, then this method saves the stored data.	
        /// If the object was created from an existing record in the database then any changes will be saved.
        /// </summary>
        /// <exception cref="EvolutionException">The supplied project code is empty.</exception>
        /// <exception cref="EvolutionException">The supplied project code already exists.</exception>
        protected internal override void OnSave()
        {
            RejectEmpty(Code, "Project code cannot be empty.");
            // The lookup is by code alone and also runs on update, so how it treats the project's
            // own row depends on RejectDuplicate.
            RejectDuplicate(Project.FindByCode(Code), new EvolutionException("A project with code '{0}' already exists.", Code));

            // An ID of 0 means the project has never been inserted.
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }
        #endregion

        #region public static DataTable List(string criteria)
        /// <summary>
        /// Custom List function to return the current list of projects in the system, filtered by optional criteria string.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param> 
        /// <returns>Returns a DataTable of the matching projects.
        /// </returns>	
        public static DataTable List(string criteria)
        { return DBProject.List(string.Empty, criteria); }
        #endregion

        #region public static DataTable _ListCurrentBranch(string criteria)
        /// <summary>
        /// Adds the current-branch condition on Project_iBranchID to the caller's criteria.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        { return Project.List(BranchedRecordBase.CombineBranchFilter(criteria, "Project_iBranchID")); }
        #endregion


        #region public static int Find(string criteria)
        /// <summary>
        /// Returns the id of a project that matches the criteria.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param> 
        /// <returns>Returns the ID of the project.</returns>
        public static int Find(string criteria)
        {
            return DBProject.GetID(criteria);
        }
        #endregion

        #region public static int FindByCode(string code)
        /// <summary>
        /// Returns the id of a project that matches the criteria.
        /// </summary>
        /// <param name="code">The project code.</param> 
        /// <returns>Returns the ID of the project.</returns>
        public static int FindByCode(string code)
        {
            // The code is escaped before it is placed in the criteria.
            return Find(Utils.SqlEscape("ProjectCode = '{0}'", code));
        }
        #endregion


        #region public static Project Get(string criteria)
        /// <summary>
        /// Returns a Project instance that matches the criteria.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param>
        /// <returns>A <b>Project</b> instance for this record or <b>null</b> if it is not present.</returns>
        public static Project Get(string criteria)
        {
            int id = Find(criteria);
            // -1 is the "not found" result and is turned into null.
            return id == -1 ? null : new Project(id);
        }
        #endregion

        #region public static Project GetByCode(string code)
        /// <summary>
        /// Returns a Project instance that matches the criteria.
        /// </summary>
        /// <param name="code">The project code by which to search.</param> 
        /// <returns>A <b>Project</b> instance for this record if it is present. Otherwise <b>null</b>.</returns>
        public static Project GetByCode(string code)
        {
            int id = FindByCode(code);
            return id == -1 ? null : new Project(id);
        }
        #endregion
    }
}
