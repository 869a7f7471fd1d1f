using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// Customer Group. The Evolution group to which a customer is assigned.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CustomerGroup : BranchedRecordBase
    {
        #region PRIVATE VARS

        /// <summary>
        /// Database row data.
        /// </summary>
        private DBCliClass record = new DBCliClass();

        /// <summary>
        /// Backing instance variable for the ControlAccount property.
        /// </summary>
        private GLAccount controlAccount = null;

        /// <summary>
        /// Backing instance variable for the TaxControlAccount property.
        /// </summary>
        private GLAccount taxControlAccount = null;

        /// <summary>
        /// Backing instance variable for the DiscountMatrix property.
        /// </summary>
        private CustomerDiscMatrixHeader discMatrixRow = null;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructs a default customer group object.
        /// </summary>
        public CustomerGroup() { }

        /// <summary>
        /// Constructs a customer group using its database ID.
        /// </summary>
        /// <param name="id">Database id of the customer group to load.</param>
        public CustomerGroup(Int32 id)
        {
            // The record is loaded straight by ID with no existence check here, unlike the code
            // constructor which throws when nothing matches.
            record.Get(id);
        }

        /// <summary>
        /// Constructs a customer group by its code.
        /// </summary>
        /// <param name="code">Code of the customer group to load.</param>
        public CustomerGroup(string code)
        {
            Int32 id = FindByCode(code);
            if (id == -1)
                throw new EvolutionException(String.Format("Customer group '{0}' not found", code));

            record.Get(id);            
        }

        #endregion

        #region ENGINE

        /// <summary>
        /// Generic lookup function. Finds a customer group matching the given criteria.
        /// </summary>
        /// <param name="criteria">SQL filter string used to match a record.</param>
        /// <returns>ID of the matching record on success. If the search succeeded but no customer group was found -1 is returned. Otherwise an exception is thrown.</returns>
        public static new Int32 Find(string criteria)
        {
            // The criteria goes through unchanged, so callers must escape any values they embed in
            // it.
            return DBCliClass.GetID(criteria);
        }

        /// <summary>
        /// Looks up a customer group by the given code.
        /// </summary>
        /// <param name="code">The customer group to find.</param>
        /// <returns>ID of the matching record on success. If no record matching was found -1 is returned. Otherwise an exception is thrown.</returns>
        public static Int32 FindByCode(string code)
        {
            // Doubling single quotes keeps a code such as O'Brien inside the SQL string literal.
            return CustomerGroup.Find(string.Format("Code = '{0}'", code == null ? null : code.Replace("'", "''")));
        }

        /// <summary>
        /// Finds a customer group by the given criteria.
        /// </summary>
        /// <param name="criteria">Filter criteria to lookup a record.</param>
        /// <returns>CustomerGroup based on the found ID. If no customer group matching the criteria was found NULL is returned.</returns>
        public static CustomerGroup Get(string criteria)
        {
            Int32 id = Find(criteria);
            if (id == -1)
                return null;

            return new CustomerGroup(id);
        }

        /// <summary>
        /// Finds a customer group by the given code.
        /// </summary>
        /// <param name="code">Customer group code to search for.</param>
        /// <returns>CustomerGroup based on the found code. If no customer group with the given code was found NULL is returned.</returns>
        public static CustomerGroup GetByCode(string code)
        {
            Int32 id = CustomerGroup.Find(string.Format("Code = '{0}'", code == null ? null : code.Replace("'", "''")));
            if (id == -1)
                return null;

            return new CustomerGroup(id);
        }

        /// <summary>
        /// OOP data persistance override OnSave.
        /// </summary>
        protected internal override void OnSave()
        {
            // The time stamp is refreshed on every save, overwriting any value set through
            // TimeStamp.
            this.record.dGroupTimeStamp = DateTime.Now;
            // An ID of zero marks a record that was never stored, so only new groups are checked
            // for a duplicate code; renaming the code of an existing group is not checked.
            if (record.IdCliClass == 0)
            {
                //check for duplicate codes
                if (FindByCode(Code) != -1)
                    throw new EvolutionException("AR Group with code '{0}' already exists.", Code);
                record.Insert();
            }
            else record.Update();
        }

        protected internal override void OnDelete()
        {
            // Deletion always throws, so a group can be removed only by means outside this class.
            throw new NotSupportedException("Deleting a customer group is not supported.");
        }

        /// <summary>
        /// This is an instance method although it uses no instance state; every group in the table
        /// matching the criteria is listed.
        /// </summary>
        public DataTable List(string criteria)
        {
            return DBCliClass.List(string.Empty, criteria);
        }

        /// <summary>
        /// Gets the numeric database ID of the current record.
        /// </summary>
        public override Int32 ID
        {
            get { return this.record.IdCliClass; }
        }

        /// <summary>
        /// Gets the numeric database ID of the current record.
        /// </summary>
        public override Int64 LongID
        {
            get { return this.record.IdCliClass; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the code of the customer group.
        /// </summary>
        public string Code
        {
            set { record.Code = value; }
            get { return record.Code; }
        }

        /// <summary>
        /// Gets or sets the description of the customer group.
        /// </summary>
        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        /// <summary>
        /// Gets or sets the discount matrix row for the customer group.
        /// </summary>
        public Int32 DiscountMatrixRow
        {
            get { return record.DiscMtrxRow; }
            set { if (record.DiscMtrxRow != value) discMatrixRow = null; record.DiscMtrxRow = value; }
        }

        /// <summary>
        /// Gets or sets the time stamp of the customer group record.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return record.dGroupTimeStamp; }
            set { record.dGroupTimeStamp = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the control account for the group.
        /// </summary>
        public Int32 ControlAccountID
        {
            get { return record.iAccountsIDControlAcc; }
            set { if (record.iAccountsIDControlAcc != value) controlAccount = null; record.iAccountsIDControlAcc = value; }
        }

        /// <summary>
        /// Gets or sets the control account for the current group.
        /// </summary>
        public GLAccount ControlAccount
        {
            get
            {
                // The account is loaded on first read and cached; a zero ID means none and gives
                // null.
                if (controlAccount == null && record.iAccountsIDControlAcc != 0)
                    controlAccount = new GLAccount(record.iAccountsIDControlAcc);

                return controlAccount;
            }
            // The cached object and the stored ID are set together so they stay in step; assigning
            // null stores zero.
            set
            {
                controlAccount = value;
                if (value == null)
                    record.iAccountsIDControlAcc = 0;
                else
                    record.iAccountsIDControlAcc = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the ID of the tax control account for the group.
        /// </summary>
        public Int32 TaxControlAccountID
        {
            get { return record.iTaxControlAccID; }
            set { if (record.iTaxControlAccID != value) taxControlAccount = null; record.iTaxControlAccID = value; }
        }

        /// <summary>
        /// Gets or sets the tax control account for the current group.
        /// </summary>
        public GLAccount TaxControlAccount
        {
            get
            {
                // Loaded on first read and cached; zero ID means no tax control account and gives
                // null.
                if (taxControlAccount == null && record.iTaxControlAccID != 0)
                    taxControlAccount = new GLAccount(record.iTaxControlAccID);

                return taxControlAccount;
            }
            set
            {
                // Setting null clears the stored ID to zero so the getter returns null afterwards.
                taxControlAccount = value;
                if (value == null)
                    record.iTaxControlAccID = 0;
                else
                    record.iTaxControlAccID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the ID of the foreign exchange profit account for the group.
        /// </summary>
        public Int32 ForeignProfitAccountID
        {
            get { return record.iAccountsIDProfitAcc; }
            set { record.iAccountsIDProfitAcc = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the foreign exchange loss account for the group.
        /// </summary>
        public Int32 ForeignLossAccountID
        {
            get { return record.iAccountsIDLossAcc; }
            set { record.iAccountsIDLossAcc = value; }
        }

        /// <summary>
        /// This reads and writes the same column as DiscountMatrixRow.
        /// </summary>
        public Int32 DiscMtrxID
        {
            get { return record.DiscMtrxRow; }
            set { if (record.DiscMtrxRow != value) discMatrixRow = null; record.DiscMtrxRow = value; }
        }

        public CustomerDiscMatrixHeader DiscountMatrix
        {
            get
            {
                // Only a positive row ID loads a matrix header; zero or negative gives null.
                if (discMatrixRow == null && record.DiscMtrxRow > 0)
                    discMatrixRow = new CustomerDiscMatrixHeader(record.DiscMtrxRow);

                return discMatrixRow;
            }
            set
            {
                // The stored row is zero when no matrix is assigned, matching the getter's
                // positive-ID rule.
                discMatrixRow = value;
                record.DiscMtrxRow = discMatrixRow == null ? 0 : discMatrixRow.ID;
            }
        }
        #endregion
    }
}
