/*
 * Exposes interbranch transfer defaults from one DBWhDefaults record: the transfer transaction
 * code read-only, the additional-cost transaction code editable through an object and an ID
 * property, default warehouse IDs, the default receiving cost and the loan accounts. Transaction
 * codes and loan accounts are resolved lazily from their IDs and cached. BranchLoanAccount builds
 * on GlobalLoanAccount, which builds on IsLoanAccount, so all three follow from
 * iBranchLoanAccountID.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
    /// <summary>
    /// This class is encapsulates the logic for accessing Warehouse Interwarehouse Transaction Default information.
    /// </summary>
    public class WarehouseIBTDefaults
    {
        /// <summary>
        /// The wrapped record; the additional-cost setters write to it, and nothing here saves it.
        /// </summary>
        internal DBWhDefaults ibtDefaults;
        /// <summary>
        /// Cached objects; only addCostTranCode is ever reset, since only its ID has a setter here.
        /// </summary>
        TransactionCode tranCode;
        TransactionCode addCostTranCode;
        GLAccount globalLoanAcc;
        GLAccount branchLoanAcc;

        internal WarehouseIBTDefaults(DBWhDefaults ibtDefaults)
        {
            this.ibtDefaults = ibtDefaults;
        }
        /// <summary>
        /// Represents the transaction code associated with Interbranch transactions.
        ///<para>This value is read only.</para>
        /// </summary>
        /// //---------------------------------------------------------------------
        public TransactionCode TransactionCode
        {
            //---------------------------------------------------
            get
            {
                // Read-only lazy lookup: resolved once when iIBTTrCodeID is above zero, otherwise
                // null is returned and the check repeats on each read.
                if (tranCode == null)
                    if (ibtDefaults.iIBTTrCodeID > 0)
                        tranCode = new TransactionCode(ibtDefaults.iIBTTrCodeID);
                return tranCode;
            }
        }

        /// <summary>
        /// Represents the transaction code identifier associated with Interbranch transactions.
        /// </summary>
        /// <remarks>This value is read only.</remarks>
        /// //---------------------------------------------------------------------
        public int TransactionCodeID
        {
            //---------------------------------------------------
            get { return ibtDefaults.iIBTTrCodeID; }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Represents the transaction code associated with Interbranch additional costing.
        /// </summary>
        public TransactionCode AddCostTransactionCode
        {
            //---------------------------------------------------
            get
            {
                if (addCostTranCode == null)
                    if (ibtDefaults.iIBTAddCostTrCodeID > 0)
                        addCostTranCode = new TransactionCode(ibtDefaults.iIBTAddCostTrCodeID);
                return addCostTranCode;
            }
            set
            {
                // RejectUnsaved runs before the column is written, so if it throws, the record and
                // the cache keep their old values; null stores 0.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                    ibtDefaults.iIBTAddCostTrCodeID = 0;
                else
                    ibtDefaults.iIBTAddCostTrCodeID = value.ID;
                addCostTranCode = value;
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Represents the transaction code identifier associated with Interbranch additional costing transactions.
        /// </summary>
        //---------------------------------------------------------------------
        public int AddCostTransactionCodeID
        {
            //---------------------------------------------------
            get { return ibtDefaults.iIBTAddCostTrCodeID; }
            set
            {
                // Only a real change clears addCostTranCode, so the next AddCostTransactionCode
                // read builds the code for the new ID; rewriting the same ID keeps the cached
                // object.
                if (value != ibtDefaults.iIBTAddCostTrCodeID)
                {
                    ibtDefaults.iIBTAddCostTrCodeID = value;
                    addCostTranCode = null;
                }
            }
        }

        //---------------------------------------------------------------------
        // Tho' this looks backwards, I have left it in oder to match with the 
        // Evolution concept of defaults.  Basically we ask the Evolution
        // Defaults and the Evo Defalts will go to the WH defaults object
        // to retirieve the contents.
        //---------------------------------------------------------------------
        /// <summary>
        /// The default In Transit warehouse for Interbranch Transactions
        /// </summary>
        public int GITWarehouseID
        {
            //---------------------------------------------------
            get { return ibtDefaults.iDefInTransitWHID; }
        }

        // Tho' this looks backwards, I have left it in oder to match with the 
        // Evolution concept of defaults.  Basically we ask the Evolution
        // Defaults and the Evo Defalts will go to the WH defaults object
        // to retirieve the contents.
        //---------------------------------------------------------------------
        /// <summary>
        /// The default Variance warehouse ID for Interbranch Transactions
        /// </summary>
        public int VarianceWarehouseID
        {
            //---------------------------------------------------
            get { return ibtDefaults.iDefVarianceWHID; }
        }

        // Tho' this looks backwards, I have left it in oder to match with the 
        // Evolution concept of defaults.  Basically we ask the Evolution
        // Defaults and the Evo Defalts will go to the WH defaults object
        // to retirieve the contents.
        //---------------------------------------------------------------------
        /// <summary>
        /// The default Damaged warehouse ID for Interbranch Transactions
        /// </summary>
        public int DamagedWarehouseID
        {
            //---------------------------------------------------
            get { return ibtDefaults.iDefDamagedWHID; }
        }


        public DefaultReceivingCost ReceivingCost
        {
            get
            {
                // A false flag maps to ItemCost and true to IssuingCost.
                return !ibtDefaults.bIBTDefaultCostToIssue ? DefaultReceivingCost.ItemCost : DefaultReceivingCost.IssuingCost;
            }
        }

        public bool IsLoanAccount
        {
            get
            {
                // Tests for non-zero rather than above zero as the transaction codes do, so any
                // non-zero ID, negative included, counts as a loan account.
                return (ibtDefaults.iBranchLoanAccountID != 0);
            }
        }

        public GLAccount GlobalLoanAccount
        {
            get
            {
                // Built once from iBranchLoanAccountID when IsLoanAccount holds; with no loan
                // account the result stays null.
                if (this.IsLoanAccount && globalLoanAcc == null)
                    globalLoanAcc = new GLAccount(ibtDefaults.iBranchLoanAccountID);
                return globalLoanAcc;
            }
        }

        public GLAccount BranchLoanAccount
        {
            get
            {
                if (this.IsLoanAccount && branchLoanAcc == null)
                {
                    // GlobalLoanAccount cannot be null here because IsLoanAccount was checked just
                    // above. The global ID is looked up among loan accounts, where -1 means not
                    // found; only a match yields a branch account, so an unmatched ID returns null
                    // and is looked up again on each read.
                    int globalID = this.GlobalLoanAccount.ID;
                    if (GLLoanAccount.FindByID(globalID) != -1)
                        branchLoanAcc = new GLLoanAccount(globalID).BranchLoanAccount;
                }

                return branchLoanAcc;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// The possible values for the default receiving cost during interbranch point of receipt.
        /// </summary>
        public enum DefaultReceivingCost
        {
            /// <summary>
            /// Declaration order fixes the underlying values: ItemCost is 0 and IssuingCost is 1.
            /// </summary>
            ItemCost,
            IssuingCost
        }
    }
}
