using System.Xml.Serialization;
using System.Data;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Summary description for DocumentCategory.
    /// </summary>
    public class DocumentCategory : BranchedRecordBase
    {
        DBDocCat record = new DBDocCat();

        #region Constructors
        /// <summary>
        /// A new category has ID 0 until it is saved.
        /// </summary>
        public DocumentCategory()
            : base()
        { }

        public DocumentCategory(int id)
        {
            record.Get(id);
        }

        public DocumentCategory(string description)
        {
            // If no category matches, the -1 from the lookup goes straight to Get.
            record.Get(DocumentCategory.FindByDescription(description));
        }
        #endregion

        #region public static int Find(string criteria)
        /// <summary>
        /// Returns the id of a DocumentCategory that matches the criteria.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param> 
        /// <returns>Returns the ID of the DocumentCategory.</returns>
        public static int Find(string criteria)
        { return DBDocCat.GetID(criteria); }
        #endregion

        #region static public int FindByDescription(string description)
        static public int FindByDescription(string description)
        {
            // The description is escaped before it is placed in the criteria.
            return DocumentCategory.Find(Utils.SqlEscape("cDescription = '{0}'", description));
        }
        #endregion

        #region static public DocumentCategory GetByDescription(string description)
        static public DocumentCategory GetByDescription(string description)
        {
            int id = FindByDescription(description);
            // Returns null rather than throwing when nothing matches.
            return id == -1 ? null : new DocumentCategory(id);
        }
        #endregion

        #region public string Description
        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription = value; }
        }
        #endregion

        #region protected internal override void OnSave()
        /// <summary>
        /// If the object has been created but not saved to the database, then this method saves the stored data.	
        /// If the object was created from an existing record in the database then any changes will be saved.
        /// </summary>
        protected internal override void OnSave()
        {
            // A null description throws a NullReferenceException here.
            if (Description.Length == 0)
                throw new EvolutionException("No document category description was supplied.");

            // Matching the category's own ID is allowed, so an update that keeps its description
            // passes; any other match is a duplicate.
            int id = DocumentCategory.FindByDescription(Description);
            if (id != -1 && id != this.ID)
                throw new EvolutionException("Document category '{0}' already exists.", Description);

            // An ID of 0 means the category has never been inserted.
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }
        #endregion

        #region public static DataTable List(string criteria)
        /// <summary>
        /// Custom List function to return the current list of Document categories in the system, filtered by optional criteria string.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param> 
        /// <returns>Returns a DataTable of the matching Document categories</returns>
        public static DataTable List(string criteria)
        { return DBDocCat.List("", criteria); }
        #endregion

        #region public static DataTable _ListCurrentBranch(string criteria)
        /// <summary>
        /// Restricts the list to the current branch through the _rtblDocCat_iBranchID column.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        { return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblDocCat_iBranchID")); }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ID of the record in the database. 
        /// </summary>
        public override int ID
        {
            // The category ID is idDocCat.
            get { return record.idDocCat; }
        }

        /// <summary>
        /// Gets the ID of the record in the database. 
        /// </summary>
        public override long LongID
        {
            get { return record.idDocCat; }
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

        #endregion
    }
}
