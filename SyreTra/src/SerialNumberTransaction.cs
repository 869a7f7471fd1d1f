/*
 * Builds and posts one serial-number movement row. Every property writes straight through to the
 * SNPostSerialNumber record held in snTran, and objects such as the serial number, owner,
 * transaction code and warehouse are also cached in fields so they can be returned without another
 * lookup. Post checks that the transaction has not been posted, stamps the audit number, saves a
 * new serial number, normalises the warehouse for items not tracked by warehouse, and then
 * executes the record. The movement kind is held as an integer in TxType through the Type
 * property.
 */
using System;
using SyreTra.Internal.Database;
using System.Data.SqlTypes;

namespace SyreTra
{
    /// <summary>
    /// Handles the serial number transaction in SyreTra database
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SerialNumberTransaction
    {
        #region Enumerations
        /// <summary>
        /// Specifies the type of transaction to be made to the database.
        /// </summary>
        public enum SerialNumberMovement
        {
            /// <summary>
            /// The stock item has been received
            /// </summary>
            Purchased = 8,
            /// <summary>
            /// The stock item has been returned
            /// </summary>
            Returned = 3,
            /// <summary>
            /// The stock item has been sold
            /// </summary>
            Sold = 7,
            /// <summary>
            /// The stock item has been credited
            /// </summary>
            Credited = 1,
            /// <summary>
            /// The stock item has been gained
            /// </summary>
            Gained = 4,
            /// <summary>
            /// The stock item has been lost
            /// </summary>
            Lost = 5,
            
            ///<summary>
            ///The stock item has been issued via a Warehouse Transfer
            ///</summary>
            IssuedWarehouseTransfer = 9,
            /// <summary>
            ///The stock item has been Received via a Warehouse Transfer
            /// </summary>
            ReceivedWarehouseTransfer = 10,
            /// <summary>
            /// The stock item has been manufactured
            /// </summary>
            Manufactured = 11,
            /// <summary>
            /// The stock item has been dismantled
            /// </summary>
            Dismantled = 12,
            /// <summary>
            /// The movement has not been specified
            /// </summary>
            Unknown = 15,
            /// <summary>
            /// These members carry no description; like every member, they are stored as their
            /// integer value by the Type property, so renumbering any of them changes what is
            /// written and read.
            /// </summary>
            ReturnedWIP = 16,
            IssuedWIP = 17,
            IBTWarehouseFrom = 33,
            IBTWarehouseTo = 34,
            // Kit assembly and disassembly movements, which SerialNumber handles; nothing in this SDK sets them.
            WIP_KitAssembly = 35,
            WIP_KitDissassembly = 36
        }
        #endregion

        #region Classes
        /// <summary>
        /// Determiens how a transaction is applied
        /// </summary>
        public class MovementParameters
        {
            private SerialNumberMovement _movement;
            private AccountBase _newAccount;
            private InventoryTransaction _tran;

            /// <summary>
            /// The new account to be applied to the serial number transaction.
            /// </summary>
            public AccountBase NewAccount
            {
                get { return _newAccount; }
                set { _newAccount = value; }
            }

            /// <summary>
            /// The type of movement that should occur. This would mostly be used with the <see cref="NewAccount"/> property.
            /// </summary>
            public SyreTra.SerialNumberTransaction.SerialNumberMovement Movement
            {
                get { return _movement; }
                set { _movement = value; }
            }

            /// <summary>
            /// The inventory transaction from which to determine how the serial number movements should be applied.
            /// </summary>
            public InventoryTransaction Transaction
            {
                get { return this._tran; }
                set { this._tran = value; }
            }

            /// <summary>
            /// Initialize the movement parameters.
            /// </summary>
            public MovementParameters()
            {
                // NewAccount keeps its null default, so a new instance carries no account, no
                // transaction and the Unknown movement.
                Movement = SerialNumberMovement.Unknown;
                Transaction = null;
            }
        }
        #endregion

        #region Data, Member Variables etc.
        /// <summary>
        /// The underlying serial number transaction database record.
        /// </summary>
        internal SyreTra.Internal.Database.SNPostSerialNumber snTran;

        private AccountBase owner;
        private Warehouse warehouse;
        /// <summary>
        /// Starts as a new TransactionCode rather than null, so TranCode returns this object until
        /// a code is assigned, and the lazy load from TxCodeID does not run while it is set.
        /// </summary>
        private TransactionCodeBase tranCode = new TransactionCode();
        /// <summary>
        /// Also starts as a new SerialNumber, so Account returns it until another is assigned; Post
        /// saves it if its ID is still 0.
        /// </summary>
        private SerialNumber serialNumber = new SerialNumber();

        #endregion

        #region Initialization and Setup Code

        internal SerialNumberTransaction()
        {
            // The record is created here, and every property reads and writes its fields, so it
            // exists for the whole life of the object.
            snTran = new SyreTra.Internal.Database.SNPostSerialNumber();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Currently the interface does not permit this method.
        /// </summary>
        public bool Validate()
        {
            // Always throws; no validation is available through this class.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Posts the serial number transaction to the database.
        /// </summary>
        /// <returns>true if the transaction posted successfully.</returns>
        internal bool Post()
        {
            try
            {
                // ID is snTran.ReturnValue, and any nonzero value is treated as already posted and
                // rejected.
                if (ID != 0)
                    throw new EvolutionException("Transaction has already been posted");

                // The audit number is taken from Defaults.Audit at posting time, replacing any
                // earlier value; the Audit property reads it back.
                snTran.AuditNumber = Defaults.Audit;

                // A serial number with no ID yet is saved before the movement is executed.
                if (Account.ID == 0)
                    Account.Save();

                // For an item not tracked by warehouse, the warehouse is forced to 0; for a
                // tracked item that has 0, it stays 0. Both cases go through the WarehouseID
                // setter, which also drops the cached Warehouse object.
                if (!Account.StockItem.IsWarehouseTracked || WarehouseID == 0)
                    WarehouseID = 0;

                // The Warehouse getter returns null when WarehouseID is 0 and no object is cached,
                // so a tracked item must have a nonzero warehouse by this point or this throws.
                if (Account.StockItem.IsWarehouseTracked && this.Warehouse == null)
                    throw new EvolutionException("Stock item is warehouse-tracked but a warehouse was not specified");

                snTran.Execute();

                // Returns true only when Execute completes; failures surface as exceptions, which
                // the catch passes on.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Properties
        /// <SUMMARY>
        /// The module to which serial number transactions belong, which is always Inventory.
        /// </SUMMARY>
        public Module Module
        {
            get { return Module.Inventory; }
        }

        /// <summary>
        /// The serial number to which this transaction belongs.
        /// </summary>
        public SerialNumber Account
        {
            get
            {
                if (serialNumber == null)
                {
                    this.serialNumber = new SerialNumber(this.snTran.SerialNumberID.Value);
                }
                return this.serialNumber;
            }
            set
            {
                // value must not be null, because its ID is read first; the ID is copied at
                // assignment time and cast to long for the record.
                snTran.SerialNumberID = (long)value.ID;
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Sets or returns the owner of the serial number ie the Debtor or Creditor for instance
        /// </summary>
        public AccountBase Owner
        {
            get { return this.owner; }
            set
            {
                // Only Receivables and Payables accounts go to DrCrAccountID, and only Job Costing
                // accounts go to JobCodeID; for any other module the object is cached and nothing
                // is written to the record. value must not be null, because its Module is read
                // first.
                switch (value.Module)
                {
                    case Module.AR:
                    case Module.AP:
                        snTran.DrCrAccountID = value.ID;
                        break;
                    case Module.JobCosting:
                        snTran.JobCodeID = value.ID;
                        break;
                }
                this.owner = value;
            }
        }

        /// <summary>
        /// The account id to which this transaction belongs.
        /// </summary>
        public long AccountID
        {
            // Reads and writes the same SerialNumberID as Account, but does not touch the cached
            // serial number object.
            get { return this.snTran.SerialNumberID.Value; }
            set { this.snTran.SerialNumberID = value; }
        }

        /// <summary>
        /// Get or set the date for this serial number transaction
        /// </summary>
        public DateTime Date
        {
            get { return snTran.TxDate.Value; }
            // value.Date drops the time of day, so the stored value is always at midnight.
            set { snTran.TxDate = value.Date; }
        }

        /// <summary>
        /// Sets or returns a TransactionCode object containing transaction code to be used for
        /// the serial number transactions. Code is saved to the database.
        /// </summary>
        public TransactionCodeBase TranCode
        {
            get
            {
                if (tranCode == null)
                    tranCode = new TransactionCode(snTran.TxCodeID.Value);
                return tranCode;
            }
            set
            {
                // Writes the same TxCodeID that TranCodeID exposes; value must not be null.
                snTran.TxCodeID = value.ID;
                tranCode = value;
            }
        }

        /// <summary>
        /// The transaction code identifier object for this serial number transaction.
        /// </summary>
        public int TranCodeID
        {
            get { return this.snTran.TxCodeID.Value; }
            set { this.snTran.TxCodeID = value; }
        }

        /// <summary>
        /// Set the project to a valid project to have use an existing project to update the consumption and quantities of the resources utilised
        /// </summary>
        public SyreTra.Project Project
        {
            set { this.snTran.ProjectID = value.ID; }
        }
        /// <summary>
        /// If using Projects/Contracts then this property needs to be set prior to updating the consumption and quantities.
        /// </summary>
        public int ProjectID
        {
            get { return this.snTran.ProjectID.Value; }
            set { this.snTran.ProjectID = value; }
        }
        /// <summary>
        /// Set this property to populate the job code id on the table
        /// </summary>
        public Int64 JobCardID
        {
            get { return this.snTran.JobCodeID.Value; }
            // This is the same JobCodeID that Owner writes for a Job Costing account, so whichever
            // is set last wins.
            set { this.snTran.JobCodeID = value; }
        }
        /// <summary>
        /// A reference that can be used to tag to the serial number transaction ie customer will like to see this use in your query for instance
        /// </summary>
        public String Reference
        {
            get { return this.snTran.TxReference.Value; }
            set { this.snTran.TxReference = value; }
        }
        /// <summary>
        /// A second reference that can be used to tag to the serial number transaction ie customer will like to see this use in your query for instance
        /// </summary>
        public String Reference2
        {
            get { return this.snTran.TxReference2.Value; }
            set { this.snTran.TxReference2 = value; }
        }
        /// <summary>
        /// The audit number of the transaction.
        /// </summary>
        public String Audit
        {
            // Read-only; Post fills it from Defaults.Audit.
            get { return this.snTran.AuditNumber.Value; }
        }
        /// <summary>
        /// Set what the serial number transaction type should be
        /// </summary>
        public SerialNumberTransaction.SerialNumberMovement Type
        {
            // Casts the stored integer back to the enum; an integer with no matching member comes
            // back as that raw value, which the language allows.
            get { return (SerialNumberMovement)snTran.TxType.Value; }
            set { snTran.TxType = (int)value; }
        }
        /// <summary>
        /// ID of the serial number transaction.
        /// </summary>
        public int ID
        {
            // Taken from snTran.ReturnValue; Post uses a nonzero value to refuse a second posting.
            get { return snTran.ReturnValue; }
        }

        /// <summary>
        /// ID to the warehouse.
        /// </summary>
        public int WarehouseID
        {
            // This is the only getter here that checks IsNull; an unset warehouse reads as 0.
            get { return snTran.WarehouseID.IsNull ? 0 : snTran.WarehouseID.Value; }
            set {
                // The cached Warehouse is dropped so that the next Warehouse read reloads it from
                // the new ID.
                warehouse = null;
                snTran.WarehouseID = (value);
            }
        }

        /// <summary>
        /// The bin ID to which this serial number transaction belongs.
        /// </summary>
        public int BinID
        {
            get { return this.snTran.BinLocationID.Value; }
            set { this.snTran.BinLocationID = value; }
        }
        
        /// <summary>
        /// Set or returns the warehouse object for the serial number transaction.
        /// </summary>
        public Warehouse Warehouse
        {
            get 
            {
                if (this.warehouse == null)
                {
                    // Only a nonzero ID is loaded; with ID 0 the getter returns null, which Post
                    // relies on for warehouse-tracked items.
                    if (this.WarehouseID != 0)
                        this.warehouse = new Warehouse(snTran.WarehouseID.Value);
                }

                return warehouse;
            }
            set 
            {
                this.warehouse = value;
                // value must not be null, because its ID is written to the record.
                snTran.WarehouseID = (value.ID);
            }
        }
        #endregion
    }
}
