/*
 * Builds and posts one serial-number movement through an SNPostSerialNumber command object held in
 * snTran. Callers set the serial number, owner account, date, transaction code, references,
 * movement type and warehouse through properties that write straight into snTran, with a few
 * related objects cached alongside. Post checks that the entry has not been posted yet, stamps the
 * audit number, saves an unsaved serial number, settles the warehouse and runs the command. ID
 * then reads the command's return value.
 */
using System;
using SyreTra.Internal.Database;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Represents a single portion of an inventory item's content
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SerialNumberTransaction
    {
        /// <summary>
        /// SerialNumber movement types
        /// </summary>
        public enum SerialNumberMovement
        {
            /// <summary>
            /// These numeric values are what Type stores in snTran.TxType and casts back, so
            /// changing a value changes how stored movements read.
            /// </summary>
            Purchased = 8,
            Returned = 3,
            Sold = 7,
            Credited = 1,
            Gained = 4,
            Lost = 5,
            IssuedWarehouseTransfer = 9,
            ReceivedWarehouseTransfer = 10,
            Manufactured = 11,
            Dismantled = 12,
            Unknown = 15,
            ReturnedWIP = 16,
            IssuedWIP = 17,
            IBTWarehouseFrom = 33,
            IBTWarehouseTo = 34,
        }

        /// <summary>
        /// Groups a target account, a movement type and an inventory transaction; a new instance
        /// starts as Unknown with no transaction.
        /// </summary>
        public class MovementParameters
        {
            public AccountBase NewAccount { get; set; }
            public SerialNumberMovement Movement { get; set; }
            public InventoryTransaction Transaction { get; set; }

            public MovementParameters()
            {
                Movement = SerialNumberMovement.Unknown;
                Transaction = null;
            }
        }

        /// <summary>
        /// The posting command; every property except Module reads or writes one of its fields.
        /// </summary>
        internal SNPostSerialNumber snTran;
        private AccountBase owner;
        private Warehouse warehouse;
        /// <summary>
        /// Starts as a blank TransactionCode, so TranCode returns that object until a code is
        /// assigned.
        /// </summary>
        private TransactionCodeBase tranCode = new TransactionCode();
        /// <summary>
        /// Starts as a blank SerialNumber, so Account returns that object until one is assigned.
        /// </summary>
        private SerialNumber serialNumber = new SerialNumber();

        internal SerialNumberTransaction()
        {
            snTran = new SNPostSerialNumber();
        }

        internal bool Post()
        {
            try
            {
                // ID is the command's return value, so a non-zero value means this object has
                // already been posted.
                if (ID != 0)
                {
                    throw new EvolutionException("Transaction has already been posted");
                }

                snTran.AuditNumber = Defaults.Audit;

                // A serial number that is not yet saved (ID 0) is saved before the command runs.
                if (Account.ID == 0)
                {
                    Account.Save();
                }
                // For a non-tracked item any warehouse is cleared to 0; the WarehouseID setter
                // also drops the cached Warehouse.
                if (!Account.StockItem.IsWarehouseTracked || WarehouseID == 0)
                {
                    WarehouseID = 0;
                }
                // For example, a tracked item with WarehouseID 0 passes the previous step
                // unchanged, Warehouse then reads null, and posting stops here.
                if (Account.StockItem.IsWarehouseTracked && Warehouse == null)
                {
                    throw new EvolutionException("Stock item is warehouse-tracked but a warehouse was not specified");
                }

                // Runs only after all checks pass; it returns true on success, and any exception
                // is passed on to the caller.
                snTran.Execute();
                return true;
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public Module Module
        {
            // Fixed to the inventory module.
            get { return Module.Inventory; }
        }

        public SerialNumber Account
        {
            get
            {
                if (serialNumber == null)
                {
                    serialNumber = new SerialNumber(snTran.SerialNumberID.Value);
                }
                return serialNumber;
            }
            set
            {
                snTran.SerialNumberID = value.ID;
                serialNumber = value;
            }
        }

        public AccountBase Owner
        {
            get
            {
                return owner;
            }
            set
            {
                // Owners from Invoicing and Creditors go into DrCrAccountID and job-costing owners
                // into JobCodeID; an owner from any other module is cached in owner but written
                // nowhere in snTran.
                switch(value.Module)
                {
                    case Module.Invoicing:
                    case Module.Creditors:
                        snTran.DrCrAccountID = value.ID;
                        break;
                    case Module.JobCosting:
                        snTran.JobCodeID = value.ID;
                        break;
                }
                owner = value;
            }
        }

        public long AccountID
        {
            // Reads Value directly, so this getter and the similar ones below need the field set
            // first; WarehouseID instead maps a null field to 0.
            get { return snTran.SerialNumberID.Value; }
            set { snTran.SerialNumberID = value; }
        }

        public DateTime Date
        {
            get { return snTran.TxDate.Value; }
            // Only the date part is stored, so any time of day is dropped and saved as midnight of
            // the same day.
            set { snTran.TxDate = value.Date; }
        }

        public TransactionCodeBase TranCode
        {
            get
            {
                // Rebuilds the transaction code from TxCodeID only when the cached object is null.
                if (tranCode == null)
                {
                    tranCode = new TransactionCode(snTran.TxCodeID.Value);
                }
                return tranCode;
            }
            set
            {
                snTran.TxCodeID = value.ID;
                tranCode = value;
            }
        }

        public int TranCodeID
        {
            get { return snTran.TxCodeID.Value; }
            set { snTran.TxCodeID = value; }
        }

        public Project Project
        {
            // Write-only; the stored ID can be read back through ProjectID.
            set { snTran.ProjectID = value.ID; }
        }

        public int ProjectID
        {
            get { return snTran.ProjectID.Value; }
            set { snTran.ProjectID = value; }
        }

        public long JobCardID
        {
            get { return snTran.JobCodeID.Value; }
            set { snTran.JobCodeID = value; }
        }

        public string Reference
        {
            get { return snTran.TxReference.Value; }
            set { snTran.TxReference = value; }
        }

        public string Reference2
        {
            get { return snTran.TxReference2.Value; }
            set { snTran.TxReference2 = value; }
        }

        public string Audit
        {
            // Read-only here; Post fills it from Defaults.Audit.
            get { return snTran.AuditNumber.Value; }
        }

        public SerialNumberMovement Type
        {
            // Casts the stored integer back without checking that it is a defined member.
            get { return (SerialNumberMovement)snTran.TxType.Value; }
            set { snTran.TxType = (int)value; }
        }

        public int ID
        {
            get { return snTran.ReturnValue; }
        }

        public int WarehouseID
        {
            get { return snTran.WarehouseID.IsNull ? 0 : snTran.WarehouseID.Value; }
            // Clears the cached Warehouse so the next read loads the object for the new ID.
            set { warehouse = null;  snTran.WarehouseID = value; }
        }

        public int BinID
        {
            get { return snTran.BinLocationID.Value; }
            set { snTran.BinLocationID = value; }
        }

        public Warehouse Warehouse
        {
            get
            {
                // Loads only for a non-zero ID, so warehouse 0 reads as null.
                if (warehouse == null && WarehouseID != 0)
                {
                    warehouse = new Warehouse(snTran.WarehouseID.Value);
                }
                return warehouse;
            }
            set
            {
                warehouse = value;
                // Sets the cache and the ID together.
                snTran.WarehouseID = value.ID;
            }
        }
    }
}
