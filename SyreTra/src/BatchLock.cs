/*
 * Represents one row of the batch checkout table, which marks an order, job card or batch as held
 * by a particular machine name and agent. A static map from business class type gives both a
 * description, used to pick the lookup for a document reference, and the class string stored in
 * cBatchClass. The static finders build criteria strings from the batch id, class, upper-cased
 * machine name and current agent; callers treat -1 as no match. The second constructor either
 * reloads this machine's existing lock or prepares a new one with a fresh GUID, which Save then
 * inserts. Every property reads or writes the wrapped DBBatchCheckout record directly.
 */
#region Using Directives
using SyreTra.Internal.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
#endregion

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class BatchLock : BranchedRecordBase
    {
        #region Static Members

        /// <summary>
        /// Provides a mapping between the business class and requisite information needed to validate existing batch checkouts
        /// </summary>
        private static readonly Dictionary<Type, BatchTuple<string, string>> documentList = new Dictionary<Type, BatchTuple<string, string>>()
        {
            { typeof(PurchaseOrder), new BatchTuple<string, string>("Purchase Order", "Purchase Order") },
            { typeof(SalesOrder), new BatchTuple<string, string>("Sales Order", "Sales Order") },
            { typeof(ReturnToSupplier), new BatchTuple<string, string>("Return to Supplier", "Return to Supplier") },
            { typeof(CreditNote), new BatchTuple<string, string>("Credit Note", "Credit Note") },
            { typeof(JobCard), new BatchTuple<string, string>("Job Card", "Job Card") },
            { typeof(CashbookBatch), new BatchTuple<string, string>("Cashbook Batch", "Cashbook Batch") },
            { typeof(JournalBatch), new BatchTuple<string, string>("Journal Batch", "Journal Batch") },
            { typeof(CustomerBatch), new BatchTuple<string, string>("Customer Batch", "ARAPBatch") },
            { typeof(SupplierBatch), new BatchTuple<string, string>("Supplier Batch", "ARAPBatch") }
        };

        #endregion Static Members

        #region Local Private Classes

        /// <summary>
        /// Contains fundamental information about a mapping between the databaes and business layer classes
        /// </summary>
        private class BatchTuple<T1, T2>
        {
            /// <summary>
            /// Description is the label GetBatchID switches on, so it must equal one of that
            /// method's case strings.
            /// </summary>
            public T1 Description { get; set; }
            /// <summary>
            /// TableBatchClass is the value written to and queried against cBatchClass;
            /// CustomerBatch and SupplierBatch both map to ARAPBatch, so their locks share one
            /// class value.
            /// </summary>
            public T2 TableBatchClass { get; set; }
            public BatchTuple(T1 Item1, T2 Item2)
            {
                Description = Item1;
                TableBatchClass = Item2;
            }
        }

        #endregion Local Private Classes

        #region Fields

        /// <summary>
        /// Holds the checkout row. Every property reads or writes this record, and Save and Delete
        /// act on it.
        /// </summary>
        internal DBBatchCheckout record = new DBBatchCheckout();
        /// <summary>
        /// Cache filled on demand by the CheckoutGUID getter from the record.
        /// </summary>
        private string checkoutGUID;

        #endregion Fields

        #region Database Utility Functions
        /// <summary>
        /// Finds the ID of the batch checkout matching the given criteria
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        internal static int Find(string criteria)
        {
            // The criteria string is passed through as given; callers treat a result of -1 as no
            // matching row.
            return DBBatchCheckout.GetID(criteria);
        }

        #endregion Databae Utility Functions

        #region Constructors

        protected internal BatchLock(int id)
        {
            // Loads the existing row with this id; BatchCheckout uses this to reopen a lock found
            // by GUID or by listing.
            record.Get(id);
        }

        protected internal BatchLock(object type, long batchID)
        {
            // Looks only for a lock held by this machine and the current agent, so reopening a
            // batch here reuses its row and GUID rather than building a second one.
            int foundID = FindByIDAndType(type, batchID, BatchLockType.API);
            if (foundID != -1)
                record.Get(foundID);
            else
            {
                // If the object's exact runtime type is not mapped, BatchClass keeps whatever the
                // record started with.
                if (documentList.ContainsKey(type.GetType()))
                    BatchClass = documentList[type.GetType()].TableBatchClass;
                BatchID = batchID;
                // The machine name is upper-cased here just as in every finder, so the stored
                // value compares equal in later criteria.
                NetworkUser = Environment.MachineName.ToUpper();
                Agent = DatabaseContext.CurrentAgentName;
                // The setter wraps the new GUID in braces, so a value G is stored as {G}.
                CheckoutGUID = Guid.NewGuid().ToString().ToUpper();
                IncludeOpenBatches = false;
            }
        }
        #endregion Constructors

        #region Properties
        // ID is a 32-bit integer.
        public override int ID
        {
            get { return record.idBatchCheckout; }
        }

        // LongID is a 64-bit integer.
        public override long LongID
        {
            get { return record.idBatchCheckout; }
        }

        /// <summary>
        /// Class name of the associated document - must reflect the exact same name
        /// used by Table dbo.BatchCheckout
        /// </summary>
        public string BatchClass
        {
            get { return record.cBatchClass; }
            internal set { record.cBatchClass = value; }
        }

        /// <summary>
        /// The primary ID of the related Evolution batch
        /// </summary>
        public long BatchID
        {
            get { return record.iBatchID; }
            internal set { record.iBatchID = value; }
        }

        /// <summary>
        /// The network (computer) name whose id currently has the batch open
        /// </summary>
        public string NetworkUser
        {
            get { return record.cNetworkUser; }
            internal set { record.cNetworkUser = value; }
        }

        /// <summary>
        /// The name of the Evolution agent
        /// </summary>
        public string Agent
        {
            get { return record.cAgentName; }
            internal set { record.cAgentName = value; }
        }

        /// <summary>
        /// A globally unique identifier created to uniquely identify the current batch
        /// </summary>
        public string CheckoutGUID
        {
            get
            {
                // Returns the record's GUID including the braces the setter added. While the
                // record's value is empty the getter returns null and looks again on the next
                // call.
                if (checkoutGUID == null)
                    if (record.cCheckoutGUID != String.Empty)
                        checkoutGUID = record.cCheckoutGUID;
                return checkoutGUID;
            }

            // Writes only to the record; callers such as BatchCheckout.Add read it back through
            // the getter, which includes the braces.
            internal set { record.cCheckoutGUID = "{" + value + "}"; }

        }

        /// <summary>
        /// Not used
        /// </summary>
        public bool IncludeOpenBatches
        {
            get { return record.bIncludeOpenBatches; }
            internal set { record.bIncludeOpenBatches = value; }
        }
        #endregion Properties

        #region RecordBase Overrides

        /// <summary>
        /// A batch checkout's unique data must be valid
        /// </summary>
        protected internal override void OnSave()
        {
            // All four checks run before any database write, so an invalid checkout is neither
            // inserted nor updated.
            RejectEmpty(BatchClass, "A batch checkout requires a class type.");
            RejectNull(BatchID, "A batch checkout requires a batch id.");
            RejectEmpty(Agent, "A batch checkout requires an associated agent.");
            RejectEmpty(CheckoutGUID, "A batch checkout requires a global unique identifier");

            // Insert or Update accordingly
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        /// <summary>
        /// Ties the local delete call to its database counterpart
        /// </summary>
        protected internal override void OnDelete()
        {
            // An unsaved checkout has ID 0 and no row in the database, so deleting it does
            // nothing.
            if (ID != 0)
                record.Delete();
        }

        #endregion RecordBase Overrides

        #region SpecialBase overrides

        internal override int getBranchID()
        {
            // The branch is kept on the record and saved with it.
            return record.BranchID;
        }
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion SpecialBase overrides

        #region Utility Functions

        /// <summary>
        /// Doubles single quotes so that the value can be embedded in a criteria string literal
        /// </summary>
        /// <param name="value">The value to escape</param>
        internal static string EscapeQuotes(string value)
        {
            // Example: O'Brien becomes O''Brien, which keeps the quote inside the SQL string
            // literal; null is passed back as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Translates the given business class type to its class counterpart used by the dbo.BatchCheckout table
        /// </summary>
        /// <param name="type">The business class</param>
        internal static string InitiateBatchClass(object type)
        {
            // Lookup is by exact runtime type, so a subclass of a mapped type is not found. A
            // CustomerBatch instance gives ARAPBatch, and an unmapped object gives an empty
            // string, which BatchCheckout checks before acting. A null argument throws
            // NullReferenceException.
            if (documentList.ContainsKey(type.GetType()))
            {
                return documentList[type.GetType()].TableBatchClass;
            }
            return String.Empty;
        }

        /// <summary>
        /// Using the business class type, batch an id and a lock type determine whether the record actually exists in the database
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="id">The batch id associated with the given business class</param>
        /// <param name="lockType">The type of lock to validate against: application or API</param>
        /// <returns></returns>
        internal static int FindByIDAndType(object type, long id, BatchLockType lockType)
        {
            string typeString;
            string batchClass = InitiateBatchClass(type);
            // Upper-cased to match the value the constructor stores in cNetworkUser.
            string networkUser = Environment.MachineName.ToUpper();
            string agentName = EscapeQuotes(DatabaseContext.CurrentAgentName);

            switch (lockType)
            {
                case BatchLockType.Application:
                    // Application matches a lock on this batch whose machine or agent differs
                    // from the current ones; a lock held on this machine under another agent also
                    // matches.
                    typeString = "iBatchID = {0} and cBatchClass = '{1}' and (cNetworkUser != '{2}' or cAgentName != '{3}')";
                    break;
                case BatchLockType.API:
                    // API matches only this machine and agent. Example: SalesOrder, id 42, machine
                    // WS01 and agent Admin give iBatchID = 42 and cBatchClass = 'Sales Order' and
                    // cNetworkUser = 'WS01' and cAgentName = 'Admin'.
                    typeString = "iBatchID = {0} and cBatchClass = '{1}' and cNetworkUser = '{2}' and cAgentName = '{3}'";
                    break;
                default:
                    typeString = string.Empty;
                    break;
            }

            return DBBatchCheckout.GetID(string.Format(typeString, id, batchClass, networkUser, agentName));
        }
        /// <summary>
        /// Using the business class and a global unique identifier determine whether the record actually exists in the database
        /// </summary>
        /// <param name="type"></param>
        /// <param name="guid"></param>
        /// <param name="lockType"></param>
        internal static int FindByGUID(object type, string guid, BatchLockType lockType)
        {
            string batchClass = InitiateBatchClass(type);

            // Matches on class and GUID only, so it finds the lock whatever machine or agent holds
            // it. The GUID must include the braces that the CheckoutGUID setter adds.
            return DBBatchCheckout.GetID(string.Format("cBatchClass = '{0}' and cCheckoutGUID = '{1}'", batchClass, EscapeQuotes(guid)));
        }

        /// <summary>
        /// Based on type (i.e. Purchase Order, Sales Order, etc.) an ID and a lock type determine whether the record, if found
        /// exists on the current PC (computer name) as well as whether it exists under the current agent
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="id">The batch id of the associated business class</param>
        /// <param name="lockType">The batch lock type</param>
        internal static KeyValuePair<string, string> NetworkAgent(object type, long id, BatchLockType lockType)
        {
            // With Application this reports who else has the batch open; with API it echoes this
            // machine and agent.
            int foundID = FindByIDAndType(type, id, lockType);
            string networkUser = string.Empty;
            string agentName = string.Empty;

            // When no lock matches, both parts of the returned pair stay empty strings.
            if (foundID != -1)
            {
                // Filtering on idBatchCheckout reads back the row that FindByIDAndType found.
                DataTable batchCheckoutTable = List(string.Format("idBatchCheckout = {0}", foundID));
                foreach (DataRow batchCheckoutRow in batchCheckoutTable.Rows)
                {
                    networkUser = (string)batchCheckoutRow["cNetworkUser"];
                    agentName = (string)batchCheckoutRow["cAgentName"];
                }
            }

            return new KeyValuePair<string, string>(networkUser, agentName);
        }

        /// <summary>
        /// Depending on the business class type given returns the primary ID of the correct business object
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="batchRef">The related reference for the object</param>
        internal static long GetBatchID(object type, string batchRef)
        {
            string criteria = string.Empty;
            // The reference is escaped once here, before any of the branches below use it.
            batchRef = EscapeQuotes(batchRef);
            if (documentList.ContainsKey(type.GetType()))
            {
                switch (documentList[type.GetType()].Description)
                {
                    case "Purchase Order":
                        // Order lookups restrict DocType to the matching InvoiceType value and
                        // DocState to 1 or 3.
                        criteria = string.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, (int)InvoiceType.PurchaseOrder);
                        return DBInvNum.GetID(criteria);
                    case "Sales Order":
                        criteria = string.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, (int)InvoiceType.SalesOrder);
                        return DBInvNum.GetID(criteria);
                    case "Return to Supplier":
                        criteria = string.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, (int)InvoiceType.ReturnToSupplier);
                        return DBInvNum.GetID(criteria);
                    case "Credit Note":
                        criteria = string.Format("OrderNum = '{0}' and DocType = {1} and DocState in (1, 3)", batchRef, (int)InvoiceType.CreditOrder);
                        return DBInvNum.GetID(criteria);
                    case "Job Card":
                        criteria = string.Format("cJobCode = '{0}'", batchRef);
                        return DBJCMaster.GetID(criteria);
                    case "Cashbook Batch":
                        criteria = string.Format("cBatchNo = '{0}'", batchRef);
                        return DBCbBatches.GetID(criteria);
                    case "Journal Batch":
                        criteria = string.Format("cBatchNo = '{0}'", batchRef);
                        return DBJrBatches.GetID(criteria);
                    case "Customer Batch":
                        // Customer and supplier batches share the ARAP batches table and are told
                        // apart only by iDCModule: 0 here and 1 for suppliers.
                        criteria = string.Format("cBatchNo = '{0}' and iDCModule = {1}", batchRef, 0);
                        return DBARAPBatches.GetID(criteria);
                    case "Supplier Batch":
                        criteria = string.Format("cBatchNo = '{0}' and iDCModule = {1}", batchRef, 1);
                        return DBARAPBatches.GetID(criteria);
                    default:
                        break;
                }
            }
            // Unmapped types return -1, which BatchCheckout.Add rejects because it requires an id
            // above zero.
            return -1;
        }
        
        internal static DataTable List(string criteria)
        {
            // Without a sort order, rows are sorted by cBatchClass.
            return List(criteria, "cBatchClass");
        }

        internal static DataTable List(string criteria, string sortOrder)
        {
            return DBBatchCheckout.List(string.Empty, criteria, sortOrder);
        }

        #endregion Utility Functions

    }
}
