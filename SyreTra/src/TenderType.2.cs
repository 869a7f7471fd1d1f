/*
 * Wraps one retail tender type record so it can be looked up by ID or code, and exposes its
 * settings. Static helpers query by raw criteria, by escaped code, or through a branch column
 * filter. Code and description are fixed once the tender type has an ID. Its setters are internal,
 * so outside the assembly the type is read-only. The receipt, refund and deposit transaction codes
 * are loaded on first read from positive IDs and then cached.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class TenderType : BranchedRecordBase
    {
        #region DBFields

        internal DBRetailTenderType record = new DBRetailTenderType();
        private TransactionCode receiptTranCode;
        private TransactionCode refundTranCode;
        private TransactionCode depositTranCode; 

        #endregion

        #region Constructors

        public TenderType()
        {
            // New tender types start active.
            record.bActive = true;
        }

        public TenderType(int id)
        {
            record.Get(id);
        }

        public TenderType(string code)
        {
            // A null code becomes empty and each single quote is doubled. A code that does not
            // exist throws here, whereas GetByCode returns null.
            int id = DBRetailTenderType.GetID(String.Format("cTenderTypeCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            if (id == -1)
            {
                throw new EvolutionException("Tender type with code '{0}' does not exist.", code);
            }
            record.Get(id);
        }

        #endregion

        #region Static Methods

        public static DataTable List(string criteria)
        {
            return DBRetailTenderType.List(string.Empty, criteria);
        }
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Joins the criteria with a filter on the _retTenderType_iBranchID column through
            // CombineBranchFilter.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retTenderType_iBranchID"));
        }

        public static int Find(string criteria)
        {
            return DBRetailTenderType.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return Find(String.Format("cTenderTypeCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static TenderType Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
            {
                return null;
            }
            return new TenderType(id);
        }

        public static TenderType GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
            {
                return null;
            }
            return new TenderType(id);
        }

        #endregion

        #region Properties

        /// <summary>
        /// ID and LongID both read idTenderType.
        /// </summary>
        override public int ID { get { return record.idTenderType; } }
        override public long LongID { get { return record.idTenderType; } }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Code
        {
            get { return record.cTenderTypeCode; }
            internal set
            {
                // Changing the code of a saved tender type throws. Reassigning the same value is
                // allowed, and so is any change before the tender type has an ID.
                if (ID != default(int) && record.cTenderTypeCode != value)
                {
                    throw new EvolutionException("An existing retail tender type code cannot be changed");
                }
                record.cTenderTypeCode = value;
            }
        }

        public string Description
        {
            get { return record.cTenderTypeDesc; }
            internal set
            {
                // The description follows the same rule as Code once the tender type has an ID.
                if (ID != default(int) && record.cTenderTypeDesc != value)
                {
                    throw new EvolutionException("An existing retail tender type description cannot be changed");
                }
                record.cTenderTypeDesc = value;
            }
        }

        public bool Active
        {
            get { return record.bActive; }
            internal set { record.bActive = value; }
        }

        public bool AllowOverTender
        {
            get { return record.bAllowOverTender; }
            internal set { record.bAllowOverTender = value; }
        }

        public double HousLimit
        {
            get { return record.fHouseLimit; }
            internal set { record.fHouseLimit = value; }
        }

        public bool RequireNarration
        {
            get { return record.bRequireNarration; }
            internal set { record.bRequireNarration = value; }
        }

        public TransactionCode ReceiptTranCode
        {
            get
            {
                // Only a positive ID is loaded. Otherwise null is returned without caching, so
                // each read checks the ID again.
                if (receiptTranCode == null && record.iReceiptTrCodeID > 0)
                {
                    receiptTranCode = new TransactionCode(record.iReceiptTrCodeID);
                }
                return receiptTranCode;
            }
        }

        public int ReceiptTranCodeID
        {
            get { return record.iReceiptTrCodeID; }
        }

        public TransactionCode RefundTranCode
        {
            get
            {
                if (refundTranCode == null && record.iRefundTrCodeID > 0)
                {
                    refundTranCode = new TransactionCode(record.iRefundTrCodeID);
                }
                return refundTranCode;
            }
        }

        public int RefundTranCodeID
        {
            get { return record.iRefundTrCodeID; }
        }

        public TransactionCode DepositTranCode
        {
            get
            {
                if (depositTranCode == null && record.iDepositTrCodeID > 0)
                {
                    // iDepositTrCodeID is cast to int here and in DepositTranCodeID.
                    depositTranCode = new TransactionCode((int)record.iDepositTrCodeID);
                }
                return depositTranCode;
            }
        }

        public int DepositTranCodeID
        {
            get { return (int)record.iDepositTrCodeID; }
        }

        public int TypeOfTender { get { return record.iTypeOfTender; } }

        public bool ApplyDocketRounding { get { return record.bApplyDocketRounding; } internal set { record.bApplyDocketRounding = value; } }
        #endregion
    }
}
