/*
 * Public entry points for taking and releasing batch locks for the current machine and agent. Add
 * takes an id or resolves a document reference to one. It saves a new checkout only when this
 * machine and agent hold no lock on that batch yet, and it records the lock's braced GUID in
 * DatabaseContext.CurrentCheckoutGUID. Remove later uses that GUID to find and delete the same
 * row, then clears it, so Remove depends on a prior successful Add in the same context. RemoveAll
 * deletes every lock of the given class held by this machine and agent, whatever its GUID.
 */
#region Using Directives
using System.Runtime.InteropServices;
#endregion

namespace SyreTra
{
    /// <summary>
    /// The constructors are protected internal, so outside callers use only the static methods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BatchCheckout : BatchLock
    {
        /// <summary>
        /// The constructor loads all fields relative to the given ID
        /// </summary>
        protected internal BatchCheckout(int id) : base(id) { }

        /// <summary>
        /// Locks batches using the business-class type type given 
        /// </summary>
        protected internal BatchCheckout(object type, long batchID) : base(type, batchID) { }

        #region Static Methods
        /// <summary>
        /// Using the business class type, batch an id and a lock type determine whether the record actually exists in the database
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="id">The batch id associated with the given business class</param>
        /// <param name="lockType">The type of lock to validate against: application or API</param>
        public static bool ValidateBatchCheckOut(object type, long id, BatchLockType lockType)
        {
            // True when a matching row exists; with Application this means some other machine and
            // agent hold the batch.
            long actualID = FindByIDAndType(type, id, lockType);

            if (actualID != -1)
                return true;
            return false;
        }

        /// <summary>
        /// Using the business class type, a given batch id and a lock type determine whether the record actually exists in the database
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="guid">The global unique identifier</param>
        /// <param name="lockType">The type of lock to validate against: application or API</param>
        public static bool ValidateBatchCheckOut(object type, string guid, BatchLockType lockType)
        {
            // Machine and agent are not part of this lookup, so any lock with this class and GUID
            // counts.
            long actualID = FindByGUID(type, guid, lockType);

            if (actualID != -1)
                return true;
            return false;
        }

        /// <summary>
        /// Given a business class type and a batch number, creates and locks a batch along with its original batch creator and
        /// global unique identifier
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="id">The batch id associated with the given business class</param>
        public static bool Add(object type, long id)
        {
            // If the batch does not already exist in the dbo.BatchCheckout table and the class type can be found add the necessary information
            if ((!ValidateBatchCheckOut(type, id, BatchLockType.API)) && (BatchLock.InitiateBatchClass(type) != String.Empty))
            {
                // An id that was not found, such as -1 from GetBatchID, fails this test, so no row
                // is created.
                if (id > 0)
                {
                    BatchCheckout checkOut = new BatchCheckout(type, id);
                    // Save inserts the row because the new checkout still has ID 0.
                    checkOut.Save();
                    // The braced GUID is kept so that Remove can find this row later.
                    DatabaseContext.CurrentCheckoutGUID = checkOut.CheckoutGUID;
                    return true;
                }
            }
            // Any failed Add clears the stored GUID, including when the batch is already locked by
            // this machine and agent.
            DatabaseContext.CurrentCheckoutGUID = string.Empty;
            return false;
        }

        /// <summary>
        /// Using a business class type and an orders number reference, determine the necessary primary ID for the given business class
        /// </summary>
        /// <param name="type">The business class</param>
        /// <param name="orderNumber">The associated orders reference</param>
        public static bool Add(object type, string orderNumber)
        {
            // The reference is mapped to a primary id by the object's type, with -1 for unmapped
            // types, and the id overload applies its checks.
            long relatedID = BatchLock.GetBatchID(type, orderNumber);
            return Add(type, relatedID);
        }
        /// <summary>
        /// Given a business class type, removes the lock made by a batch checkout using the globally unique identifier
        /// </summary>
        /// <param name="type">The business class</param>
        public static bool Remove(object type)
        {
            // If the orignal batch and original creator exists and the class type can be found
            if (ValidateBatchCheckOut(type, DatabaseContext.CurrentCheckoutGUID, BatchLockType.API)
                && (BatchLock.InitiateBatchClass(type) != string.Empty))
            {
                // The row is looked up by GUID a second time to get its id, then loaded and
                // deleted.
                BatchCheckout checkout = new BatchCheckout(BatchLock.FindByGUID(type, DatabaseContext.CurrentCheckoutGUID, BatchLockType.API));
                checkout.Delete();
                // Clearing the GUID leaves the context with no current lock, the same state a
                // failed Add leaves.
                DatabaseContext.CurrentCheckoutGUID = string.Empty;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Given a business class, removes any and all locks made against the given business class.
        /// </summary>
        /// <param name="type">The business class</param>
        public static bool RemoveAll(object type)
        {
            bool checkOut = false;
            string batchClass = BatchLock.InitiateBatchClass(type);
            string networkUser = System.Environment.MachineName.ToUpper();
            string agentName = BatchLock.EscapeQuotes(DatabaseContext.CurrentAgentName);

            // The criteria match class, upper-cased machine name and escaped agent as the API
            // finder does, but not batch id or GUID, so every lock of that class held here is
            // listed.
            System.Data.DataTable batchlist = BatchLock.List(string.Format("cBatchClass = '{0}' and cNetworkUser = '{1}' and cAgentName = '{2}'", batchClass, networkUser, agentName));
            foreach (System.Data.DataRow batchCheckoutRow in batchlist.Rows)
            {
                // Each row is reloaded by its id and deleted individually through OnDelete.
                BatchCheckout batchCheckout = new BatchCheckout((int)batchCheckoutRow["idBatchCheckout"]);
                batchCheckout.Delete();
                checkOut = true;
            }
            // False means nothing matched. CurrentCheckoutGUID is not changed here, even when it
            // named one of the deleted locks.
            return checkOut;
        }
        #endregion Static Methods
    }
}
