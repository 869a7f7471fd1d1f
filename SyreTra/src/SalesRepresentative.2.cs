using System;
using System.Data;
using System.Runtime.InteropServices;

using Utils = SyreTra.Utils;


namespace SyreTra
{
    /// <summary>
    /// Stores a Evolution Sales Rep
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SalesRepresentative : BranchedRecordBase
	{
        #region Private Variables
        /// <summary>
        /// Sales representative record, unique by code on insert.
        /// </summary>
        private Internal.Database.DBSalesRep record = new Internal.Database.DBSalesRep();
        #endregion Private Variables

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SalesRepresentative() {}

        public SalesRepresentative(int id)
        {
            this.record.Get(id);
        }

        public SalesRepresentative(string code)
        {
            // An unknown code gives ID -1, which is passed on to Get.
            this.record.Get(Internal.Database.DBSalesRep.GetID(String.Format("code = '{0}'", EscapeSql(code))));
        }
        #endregion Constructors

        public override string ToString()
        {
            return String.Format("{0}: {1}", this.GetType().Name,
                String.IsNullOrEmpty(this.Code) ? "(Unknown)" : this.Code);
        }

        public override int ID { get { return record.idSalesRep; } }
        public override long LongID { get { return record.idSalesRep; } }

        internal override int getBranchID() { return this.record.BranchID; }
        internal override void setBranchID(int value) { this.record.BranchID = value; }

        #region Record Searching Methods

          
        public static int Find(string criteria)
        {
            return Internal.Database.DBSalesRep.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return SalesRepresentative.Find(String.Format("Code = '{0}'", EscapeSql(code)));
        }

        public static int FindByName(string name)
        {
            return SalesRepresentative.Find(String.Format("Name = '{0}'", EscapeSql(name)));
        }

        public static SalesRepresentative Get(string criteria)
        {
            int id = Find(criteria);
            return (id == -1) ? null : new SalesRepresentative(id);
        }

        public static SalesRepresentative GetByCode(string code)
        {
            int id = SalesRepresentative.Find(String.Format("Code = '{0}'", EscapeSql(code)));
            return (id == -1) ? null : new SalesRepresentative(id);
        }

        public static SalesRepresentative GetByName(string name)
        {
            int id = SalesRepresentative.Find(String.Format("Name = '{0}'", EscapeSql(name)));
            return (id == -1) ? null : new SalesRepresentative(id);
        }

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
            if (this.record.idSalesRep == 0)
            {
                // Duplicate codes are only checked on insert, so changing Code on an existing rep
                // is not checked.
                if (SalesRepresentative.FindByCode(this.Code) != -1)
                    throw new EvolutionException("A sales representative with code '{0}' already exists in the database.", this.Code);

                this.record.Insert();
            }
            else
                this.record.Update();
        }
        #endregion Database Operation Methods

        #region Static Functions
        public static System.Data.DataTable List(string criteria)
        {
            return Internal.Database.DBSalesRep.List("", criteria);
        }
        #endregion Static Functions    

        /// <summary>
        /// Gets or sets the Sales Rep code.
        /// </summary>
        public string Code
        {
            get { return this.record.Code; }
            set { this.record.Code = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep name.
        /// </summary>
        public string Description
        {
            // Description maps to the Name column, so FindByName searches by this value.
            get { return this.record.Name; }
            set { this.record.Name = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep first address line.
        /// </summary>
        public string Address1
        {
            get { return this.record.Address1; }
            set { this.record.Address1 = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep second address line.
        /// </summary>
        public string Address2
        {
            get { return this.record.Address2; }
            set { this.record.Address2 = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep third address line.
        /// </summary>
        public string Address3
        {
            get { return this.record.Address3; }
            set { this.record.Address3 = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep fourth address line.
        /// </summary>
        public string Address4
        {
            // The fourth address line is stored in the Entity column.
            get { return this.record.Entity; }
            set { this.record.Entity = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep bank.
        /// </summary>
        public string Bank
        {
            get { return this.record.Bank_Account; }
            set { this.record.Bank_Account = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep first comment line.
        /// </summary>
        public string Comment1
        {
            get { return this.record.Comment1; }
            set { this.record.Comment1 = value; }
        }

        /// <summary>
        /// Gets or sets the Sales Rep second comment line.
        /// </summary>
        public string Comment2
        {
            get { return this.record.Comment2; }
            set { this.record.Comment2 = value; }
        }

        /// <summary>
        /// Gets or sets whether the Sales Rep is on hold.
        /// </summary>
        public bool OnHold
        {
            // Stored as "Y" or "N"; any other stored value reads as not on hold.
            get { return this.record.Rep_On_Hold == "Y"; }
            set { this.record.Rep_On_Hold = value ? "Y" : "N"; }
        }        
    }
}
