/*
 * Wraps one customer discount matrix header row, which has a description, a place and a position.
 * Lookups by description double any single quotes before the description is placed in the filter
 * text, and a result of -1 from the data layer means no match. OnSave refuses to insert a second
 * header with the same description. Existing rows are updated without that check.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using Utils = SyreTra.Utils;
using UtilsLog = SyreTra.Utils.Log;

using Database = SyreTra.Internal.Database;
using CustomerDiscMatrixHeaderData = SyreTra.Internal.Database.DBDrDiscHd;


namespace SyreTra
{
    /// <summary>
    /// Stores data about Customer discount matrix header.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CustomerDiscMatrixHeader : BranchedRecordBase
	{
        #region Private Variables
        /// <summary>
        /// The backing row; every property delegates to it, and OnSave persists it.
        /// </summary>
        private CustomerDiscMatrixHeaderData record = new CustomerDiscMatrixHeaderData();
        #endregion Private Variables

        #region Constructors
        internal CustomerDiscMatrixHeader() {}
        internal CustomerDiscMatrixHeader(int id)
        {
            this.record.Get(id);
        }

        /// <summary>
        /// Loads the header whose Description exactly matches the escaped text.
        /// </summary>
        internal CustomerDiscMatrixHeader(string description)
        {
            this.record.Get(CustomerDiscMatrixHeaderData.GetID(String.Format("Description = '{0}'", EscapeSql(description))));
        }
        #endregion Constructors

        #region EvolutionRecordBase Overrides
        /// <summary>
        /// idDrDiscHd stays 0 until the row is inserted, which is how OnSave tells a new row from
        /// an existing one.
        /// </summary>
        public override int ID { get { return record.idDrDiscHd; } }
        public override long LongID { get { return record.idDrDiscHd; } }

        internal override int getBranchID() { return this.record.BranchID; }
        internal override void setBranchID(int value) { this.record.BranchID = value; }
        #endregion EvolutionRecordBase Overrides

        #region Properties
        public string Place
        {
            get { return record.Place; }
            set { record.Place = value; }
        }

        public int Position
        {
            get { return record.Position; }
            set { record.Position = value; }
        }

        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }        
        #endregion Properties

        #region Implemented Object Methods
        /// <summary>
        /// Example: an instance with a null or empty Description prints "CustomerDiscMatrixHeader:
        /// (Unknown)"; GetType().Name gives the runtime type's name.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}: {1}", this.GetType().Name,
                String.IsNullOrEmpty(this.Description) ? "(Unknown)" : this.Description);
        }
        #endregion Implemented Object Methods

        #region Record Searching Methods
        /// <summary>
        /// The criteria string goes through unchanged as filter text; -1 means no row matched.
        /// </summary>
        public static int Find(string criteria)
        {
            return CustomerDiscMatrixHeaderData.GetID(criteria);
        }

        /// <summary>
        /// Example: "Trade's" becomes the filter "Description = 'Trade''s'", so the quote stays
        /// inside the literal.
        /// </summary>
        public static int FindByDescription(string description)
        {
            return CustomerDiscMatrixHeader.Find(String.Format("Description = '{0}'", EscapeSql(description)));
        }

        internal static CustomerDiscMatrixHeader Get(string criteria)
        {
            int id = Find(criteria);
            // Returns null rather than an empty object when nothing matches.
            return (id == -1) ? null : new CustomerDiscMatrixHeader(id);
        }

        internal static CustomerDiscMatrixHeader GetByDescription(string description)
        {
            int id = CustomerDiscMatrixHeader.Find(String.Format("Description = '{0}'", EscapeSql(description)));
            return (id == -1) ? null : new CustomerDiscMatrixHeader(id);
        }

        /// <summary>
        /// Doubles each single quote. Null is returned as null, and String.Format renders a null
        /// argument as empty text, so a null description searches for "Description = ''".
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }
        #endregion Record Searching Methods
        
        #region Database Operation Methods
        /// <summary>
        /// This method is called internally by the framework before the contents
        /// of the object are saved back to the database.
        /// </summary>
        protected internal override void OnSave()
        {
            // The uniqueness check on Description applies only when inserting; renaming an
            // existing header onto a taken description is not checked here.
            if (this.record.idDrDiscHd == 0)
            {
                if (CustomerDiscMatrixHeader.FindByDescription(this.Description) != -1)
                    throw new EvolutionException("A discount matrix header with description '{0}' already exists in the database.", this.Description);

                this.record.Insert();
            }
            else
                this.record.Update();
        }
        #endregion Database Operation Methods

        #region Static Functions
        /// <summary>
        /// Passes an empty first argument and the caller's criteria straight to the data layer.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return CustomerDiscMatrixHeaderData.List(String.Empty, criteria);
        }
        #endregion Static Functions
    }
}
