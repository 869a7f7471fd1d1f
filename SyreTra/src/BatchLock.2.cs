using System;
using System.Data;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using SyreTra;

namespace SyreTra
{
    /// <summary>
	/// This object handles the record locking.
	/// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public abstract class BatchLock : BranchedRecordBase
    {
        /// <summary>
        /// Caches the GUID as it was read from the record. It holds the stored value with braces,
        /// while the setter adds braces around a bare value.
        /// </summary>
        private string checkoutGUID;

        /// <summary>
        /// Create a reference to the record.
        /// </summary>
        internal DBBatchCheckout record = new DBBatchCheckout();

		/// <summary>
		/// Bind to an existing reference of the record.
		/// </summary>
		/// <param name="id">A valid id for the record.</param>
        protected internal BatchLock(int id)
        {
            this.record.Get(id);
        }

		/// <summary>
		/// Create a new instance of the record.
		/// </summary>
		/// <param name="type">A valid Type</param>
		/// <param name="batchID">A valid id for a batch</param>
        protected internal BatchLock(object type, long batchID)
        {
            int existingID = FindByIDAndType(type, batchID, BatchLockType.API);
            if (existingID != -1)
            {
                record.Get(existingID);
                return;
            }
            
            // If the type is unknown, BatchClass is left unset, and OnSave rejects the record
            // because it is empty.
            if (documentList.ContainsKey(type.GetType()))
            {
                BatchClass = documentList[type.GetType()].TableBatchClass;
            }

            BatchID = batchID;
            // Locks are matched by upper-cased machine name plus agent name. Every lookup must
            // upper-case the machine name the same way, or it will not find this lock.
            NetworkUser = System.Environment.MachineName.ToUpper();
            Agent = SyreTra.DatabaseContext.CurrentAgentName;
            CheckoutGUID = Guid.NewGuid().ToString().ToUpper();
            IncludeOpenBatches = false;
        }

        /// <summary>
        /// Gets the batchcheckout primary key.
        /// </summary>
        public override int ID
        {
            get { return record.idBatchCheckout; }
        }

        /// <summary>
        /// Gets the batchcheckout primary key.
        /// </summary>
        public override long LongID
        {
            get { return record.idBatchCheckout; }
        }
        
        /// <summary>
        /// Gets or Sets the BatchClass type of the checkout.
        /// </summary>
        public string BatchClass
        {
            get { return record.cBatchClass; }
            internal set { record.cBatchClass = value; }
        }

        /// <summary>
        /// Gets or sets the batchID of the checkout.
        /// </summary>
        public long BatchID
        {
            get { return record.iBatchID; }
            internal set { record.iBatchID = value; }
        }
        
        /// <summary>
        /// Gets or sets the network identification of the machine.
        /// </summary>
        public string NetworkUser
        {
            get { return record.cNetworkUser; }
            internal set { record.cNetworkUser = value; }
        }

        /// <summary>
        /// Gets or sets the agent name.
        /// </summary>
        public string Agent
        {
            get { return record.cAgentName; }
            internal set { record.cAgentName = value; }
        }

        /// <summary>
        /// Gets or sets the unique checkout identifier for a batch.
        /// </summary>
        public string CheckoutGUID
        {
            get 
            { 
                // The value is cached on the first read with a non-empty record GUID. A later set
                // changes the record but not this cache.
                if (checkoutGUID == null && record.cCheckoutGUID != string.Empty)
                {
                    checkoutGUID = record.cCheckoutGUID;
                }
                return checkoutGUID; 
            }
            // Stores the value wrapped in braces. Add, for example, writes "{9A1F…}" to the
            // record.
            internal set { record.cCheckoutGUID = "{" + value + "}"; }
        }

        /// <summary>
        /// Gets or sets whether to include new batches on a reversal.
        /// </summary>
        public bool IncludeOpenBatches
        {
            get { return record.bIncludeOpenBatches; }
            internal set { record.bIncludeOpenBatches = value; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

		/// <summary>
		/// Validates the record.
		/// </summary>
        protected internal override void OnSave()
        {
            RejectEmpty(this.BatchClass, "A batch checkout requires a class type.");
            RejectNull(this.BatchID, "A batch checkout requires a batch id.");
            RejectEmpty(this.Agent, "A batch checkout requires an associated agent.");
            RejectEmpty(this.CheckoutGUID, "A batch checkout requires a global unique identifier");
          
            // An ID of 0 means the record was never stored, so it is inserted. Any other ID
            // updates the existing row.
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        protected internal override void OnDelete()
        {
            // Deleting an unsaved record does nothing.
            if (ID != 0)
                record.Delete();
        }

        /// <summary>
		/// Returns the id of the object based on the criteria string. Optional method.
		/// </summary>
		/// <param name="criteria">A query criteria string.</param>
		/// <returns>A valid id if a record is found otherwise -1.</returns>
        internal static int Find(string criteria)
        {
            return DBBatchCheckout.GetID(criteria);
        }

        /// <summary>
        /// Maps document types to a description, used by GetBatchID, and the cBatchClass stored in
        /// the table. Customer and supplier batches share "ARAPBatch", so class-only lookups such
        /// as RemoveAll and FindByGUID cannot tell them apart.
        /// </summary>
        private readonly static Dictionary<Type, BatchTuple<String, String>> documentList = new Dictionary<Type, BatchTuple<String, String>>()
        {
            {typeof(PurchaseOrder), new BatchTuple<String, String>("Purchase Order", "Purchase Order")},
            {typeof(SalesOrder), new BatchTuple<String, String>("Sales Order", "Sales Order")},
            {typeof(ReturnToSupplier), new BatchTuple<String, String>("Return to Supplier", "Return to Supplier")},
            {typeof(CreditNote), new BatchTuple<String, String>("Credit Note", "Credit Note")},
            {typeof(JobCard), new BatchTuple<String, String>("Job Card", "Job Card")},
            {typeof(CashbookBatch), new BatchTuple<String, String>("Cashbook Batch", "Cashbook Batch")},
            {typeof(JournalBatch), new BatchTuple<String, String>("Journal Batch", "Journal Batch")},
            {typeof(CustomerBatch), new BatchTuple<String, String>("Customer Batch", "ARAPBatch")},
            {typeof(SupplierBatch), new BatchTuple<String, String>("Supplier Batch", "ARAPBatch")}
        };
        
        private class BatchTuple<T1, T2>
        {
            public T1  Description { get; set; }
            public T2 TableBatchClass { get; set; }

            public BatchTuple(T1 Item1, T2 Item2)
            {
                this.Description = Item1;
                this.TableBatchClass = Item2;
            }
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside the quoted literals of the criteria
        /// strings built below. Numeric ids are formatted without quotes.
        /// </summary>
        internal static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        internal static string InitiateBatchClass(object type)
        {            
            return documentList.ContainsKey(type.GetType()) ? documentList[type.GetType()].TableBatchClass : string.Empty;
        }

        /// <summary>
        /// An API lookup matches locks held by this machine and agent. An Application lookup
        /// matches locks where the machine or the agent differs from the current ones. Any
        /// other lock type uses empty criteria. Returns -1 if nothing matches.
        /// </summary>
        internal static int FindByIDAndType(object type, long id, BatchLockType lockType)
        {
            string criteria;
            string batchClass = InitiateBatchClass(type);
            string machine = System.Environment.MachineName.ToUpper();
            string agentName = DatabaseContext.CurrentAgentName;

            switch (lockType)
            {
                case BatchLockType.Application:
                    criteria = "iBatchID = {0} and cBatchClass = '{1}' and (cNetworkUser != '{2}' or cAgentName != '{3}')";
                    break;
                case BatchLockType.API:
                    criteria = "iBatchID = {0} and cBatchClass = '{1}' and cNetworkUser = '{2}' and cAgentName = '{3}'";
                    break;
                    default:
                    criteria = String.Empty;
                    break;
            }
            return DBBatchCheckout.GetID(string.Format(criteria, id, EscapeSql(batchClass), EscapeSql(machine), EscapeSql(agentName)));
        }

        internal static int FindByGUID(object type, string guid, BatchLockType lockType)
        {
            string batchClass = InitiateBatchClass(type);
            return DBBatchCheckout.GetID(string.Format("cBatchClass = '{0}' and cCheckoutGUID = '{1}'", EscapeSql(batchClass), EscapeSql(guid)));
        }

        internal static KeyValuePair<string, string> NetworkAgent(object type, long id, BatchLockType lockType)
        {
            int batchCheckoutID = FindByIDAndType(type, id, lockType);
            string network = String.Empty;
            string agent = String.Empty;
            if(batchCheckoutID != -1)
            {                
                // If several rows were returned the last would win, but an id filter gives at most
                // one. Empty strings are returned when no lock is found.
                foreach(DataRow line in List(String.Format("idBatchCheckout = {0}", batchCheckoutID)).Rows)
                {
                    network = (String)line["cNetworkUser"];
                    agent = (String)line["cAgentName"];
                }
            }

            return new KeyValuePair<string,string>(network, agent);
        }

        /// <summary>
        /// Converts a document reference to its header id. Order-type documents match DocState 1 or
        /// 3 and a fixed DocType per kind. Unknown types return -1, which Add then rejects because
        /// the id must be greater than 0.
        /// </summary>
        internal static long GetBatchID(object type, string batchRef)
        {
            batchRef = EscapeSql(batchRef);

            if (documentList.ContainsKey(type.GetType()))
            {
                switch (documentList[type.GetType()].Description)
                {
                    case "Purchase Order":
                        return DBInvNum.GetID(String.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, 5));
                    case "Sales Order":
                        return DBInvNum.GetID(String.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, 4));
                    case "Return to Supplier":
                        return DBInvNum.GetID(String.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, 3));
                    case "Credit Note":
                        return DBInvNum.GetID(String.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, 1));
                    case "Job Card":
                        return DBJCMaster.GetID(String.Format("cJobCode = '{0}'", batchRef));
                    case "Cashbook Batch":
                        return DBCbBatches.GetID(String.Format("cBatchNo = '{0}'", batchRef));
                    case "Journal Batch":
                        return DBJrBatches.GetID(String.Format("cBatchNo = '{0}'", batchRef));
                    case "Customer Batch":
                        return DBARAPBatches.GetID(String.Format("cBatchNo = '{0}' and iDCModule = {1}", batchRef, (int)DCModule.AccountsReceivable));
                    case "Supplier Batch":
                        return DBARAPBatches.GetID(String.Format("cBatchNo = '{0}' and iDCModule = {1}", batchRef, (int)DCModule.AccountsPayable));
                }
            }
            return -1;
        }

		/// <summary>
		/// Returns all records based on the provided criteria.
		/// </summary>
		/// <param name="criteria">A query critera string.</param>
		/// <returns>Returns a DataTable of all relevant records.</returns>
        internal static DataTable List(string criteria)
        {
            return List(criteria, "cBatchClass");
        }

		/// <summary>
		/// Returns all records based on the provided criteria.
		/// </summary>
		/// <param name="criteria">A query critera string.</param>
		/// <param name="sortOrder">Provided the result be sorted on a specific column.</param>
		/// <returns>Returns a DataTable of all relevant records.</returns>
		internal static DataTable List(string criteria, string sortOrder)
        {
            return DBBatchCheckout.List(String.Empty, criteria, sortOrder);
        }
    }

    /// <summary>
    /// This object handles the record locking for batches.
    /// </summary>
    /// <example> 
    /// <code>
    /// 
    /// //Add batch
    /// bool success = BatchCheckout.Add(purchaseOrder, "PO0000008007");
    /// 
    /// //Remove batch
    /// bool success = BatchCheckout.Remove(purchaseOrder);
    /// 
    /// //Remove all batches
    /// bool success = BatchCheckout.RemoveAll(purchaseOrder);
    ///
    /// </code>
    /// </example>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class BatchCheckout : BatchLock
    {
        /// <summary>
        /// Bind to an existing reference of the record.
        /// </summary>
        /// <param name="id">A valid id for the record.</param>
        protected internal BatchCheckout(int id) : base(id) { }

        /// <summary>
        /// Create a new instance of the record.
        /// </summary>
        /// <param name="type">A valid Type</param>
        /// <param name="batchID">A valid id for a batch</param>
        protected internal BatchCheckout(object type, long batchID) : base(type, batchID) { }

        /// <summary>
        /// Validate if a purchase order is on batch checkout
        /// </summary>
        /// <param name="type">Type of object.</param>
        /// <param name="id">64bit id of PO header.</param>
        /// <param name="lockType">Type of locking mechanism.</param>
        /// <returns>A valid bool is returned.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Validate batch checkout
        /// //API
        /// bool readyForProcessing = BatchCheckout.ValidateBatchCheckOut(POHeaderType, 65540L , BatchLockType.API);
        /// 
        /// //Application
        /// bool isInUse = BatchCheckout.ValidateBatchCheckOut(POHeaderType, 65540L , BatchLockType.Application);
        /// </code>
        /// </example>		
        public static bool ValidateBatchCheckOut(object type, long id, BatchLockType lockType)
        {
            if(FindByIDAndType(type, id, lockType) != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Validate if a purchase order is on batch checkout
        /// </summary>
        /// <param name="type">Type of object.</param>
        /// <param name="guid">Unique checkout identifier.</param>
        /// <param name="lockType">Type of locking mechanism.</param>
        /// <returns>A valid bool is returned.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Validate batch checkout
        /// //API
        /// bool readyForProcessing = BatchCheckout.ValidateBatchCheckOut(POHeaderType, "FE0F2BD9-D1FA-4017-AE33-EBB104481009" , BatchLockType.API);
        /// 
        /// //Application
        /// bool isInUse = BatchCheckout.ValidateBatchCheckOut(POHeaderType, "FE0F2BD9-D1FA-4017-AE33-EBB104481009" , BatchLockType.Application);
        /// </code>
        /// </example>		
        public static bool ValidateBatchCheckOut(object type, string guid, BatchLockType lockType)
        {
            if (FindByGUID(type, guid, lockType) != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Add batch checkout for a purchase order
        /// <remarks>If a checkout already exists for the batch, no new batch checkout is created and no error thrown.</remarks>
        /// </summary>
        /// <param name="type">Valid object type</param>
        /// <param name="id">Valid 64 bit id</param>
        /// <returns>A valid bool is returned.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Add batch checkout for a purchase order
        /// bool success = BatchCheckout.Add(purchaseType, 65540L);
        /// 
        /// //Remove batch checkout for a purchase order
        /// bool success = BatchCheckout.Remove(purchaseType);
        /// 
        /// </code>
        /// </example>		
        public static bool Add(object type, long id)
        {
            // Adds a lock only when this machine and agent do not hold one yet, the type is known,
            // and the id is positive. On failure the current GUID is cleared, even if a lock
            // already existed.
            if (!ValidateBatchCheckOut(type, id, BatchLockType.API) && InitiateBatchClass(type) != string.Empty && id > 0)
            {
                BatchCheckout bCheckout = new BatchCheckout(type, id);
                bCheckout.Save();
                // Remove relies on this value to find the lock again, so only the most recent
                // successful Add per context can be removed by Remove.
                DatabaseContext.CurrentCheckoutGUID = bCheckout.CheckoutGUID;

                return true;
            }

           DatabaseContext.CurrentCheckoutGUID = string.Empty;
           return false;
        }

        /// <summary>
        /// Add batch checkout for a document
        /// </summary>
        /// <param name="type">Valid object type</param>
        /// <param name="orderNumber">Valid order number</param>
        /// <returns>A valid bool is returned.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Add batch checkout for a purchase order
        /// bool success = BatchCheckout.Add(purchaseType, "PO0000007132");
        /// 
        /// </code>
        /// </example>		
        public static bool Add(object type, string orderNumber)
        {
            long id = GetBatchID(type, orderNumber);
            return Add(type, id);
        }

        /// <summary>
        /// Remove batch checkout for a type
        /// </summary>
        /// <param name="type">Valid object type</param>
        /// <returns>A valid bool is returned.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Add batch checkout for a purchase order
        /// bool success = BatchCheckout.Add(purchaseType, 65540L);
        /// 
        /// //Remove batch checkout for a purchase order
        /// bool success = BatchCheckout.Remove(purchaseType);
        /// 
        /// </code>
        /// </example>	
        public static bool Remove(object type)
        {
            // Succeeds only when the GUID from the last Add still matches a row of this type's
            // class. A second Remove returns false because the GUID has been cleared.
            if(ValidateBatchCheckOut(type, SyreTra.DatabaseContext.CurrentCheckoutGUID, BatchLockType.API) && InitiateBatchClass(type) != string.Empty)
            {
                BatchCheckout bCheckout = new BatchCheckout(FindByGUID(type, SyreTra.DatabaseContext.CurrentCheckoutGUID, BatchLockType.API));
                bCheckout.Delete();
                SyreTra.DatabaseContext.CurrentCheckoutGUID = string.Empty;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove all checkouts for a batch.
        /// </summary>
        /// <param name="type">Valid object type</param>
        /// <returns>A valid bool is returned. Returns false if no batch checkouts were removed.</returns>
        /// <example> 
        /// <code>
        /// 
        /// //Remove all batch checkout for a purchase order
        /// bool success = BatchCheckout.RemoveAll(purchaseType);
        /// 
        /// </code>
        /// </example>	
        public static bool RemoveAll(object type)
        {
            bool success = false;

            string batchClass = InitiateBatchClass(type);
            string machine = System.Environment.MachineName.ToUpper();
            string agentName = DatabaseContext.CurrentAgentName;
            
            // Deletes every lock of this class held by this machine and agent, whatever the batch
            // id. Returns false when no row matched.
            foreach(DataRow record in List(string.Format("cBatchClass = '{0}' and cNetworkUser = '{1}' and cAgentName = '{2}'", EscapeSql(batchClass), EscapeSql(machine), EscapeSql(agentName))).Rows)
            {
                BatchCheckout bCheckout = new BatchCheckout((int) record["idBatchCheckout"]);
                bCheckout.Delete();
                success = true;
            }

            return success;
        }
    }
}
