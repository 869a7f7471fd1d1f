/*
 * Reads retail tender types, the means of payment a till accepts, through a DBRetailTenderType
 * record. They can be found by code or by raw criteria, or listed for the current branch. Code and
 * description become fixed once the record has an ID. Other settings have internal setters. The
 * receipt, refund and deposit transaction codes load lazily from their stored IDs. Lookups return
 * -1 or null when nothing matches; the code constructor throws instead.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TenderType : BranchedRecordBase
    {
        private TransactionCode receiptTranCode;
        private TransactionCode refundTranCode;
        private TransactionCode depositTranCode;
        internal DBRetailTenderType record = new DBRetailTenderType();

        /// <summary>
        /// New tender types start active.
        /// </summary>
        public TenderType()
        {
            //default setting
            record.bActive = true;
        }

        public TenderType(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Fails with an EvolutionException when no row matches the code, whereas GetByCode returns
        /// null.
        /// </summary>
        public TenderType(string code)
        {
            int id = DBRetailTenderType.GetID(String.Format("cTenderTypeCode = '{0}'", EscapeQuotes(code)));
            if (id == -1)
                throw new EvolutionException("Tender type with code '{0}' does not exist.", code);

            record.Get(id);
        }

        /// <summary>
        /// Doubles each single quote so the code can sit inside a quoted SQL literal, turning A'B
        /// into A''B. Null passes through as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        public static DataTable List(string criteria)
        {
            return DBRetailTenderType.List(String.Empty, criteria);
        }

        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Narrows the criteria to the current branch by passing this type's branch column name
            // to CombineBranchFilter.
            return List(CombineBranchFilter(criteria, "_retTenderType_iBranchID"));
        }

        public static int Find(string criteria)
        {
            // Returns -1 when no row matches; the Get methods below rely on that.
            return DBRetailTenderType.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return Find(String.Format("cTenderTypeCode = '{0}'", EscapeQuotes(code)));
        }

        public static TenderType Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
                return null;

            return new TenderType(id);
        }

        public static TenderType GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                return null;

            return new TenderType(id);
        }

        public override int ID
        {
            get { return record.idTenderType; }
        }

        public override long LongID
        {
            get { return record.idTenderType; }
        }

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
            get
            {
                return record.cTenderTypeCode;
            }
            // Once the record has an ID, any different value throws. Assigning the current value
            // again is allowed.
            internal set
            {
                if (this.ID != 0 && record.cTenderTypeCode != value)
                    throw new EvolutionException("An existing retail tender type code cannot be changed");
                record.cTenderTypeCode = value;
            }
        }

        public string Description
        {
            get
            {
                return record.cTenderTypeDesc;
            }
            // Same rule as Code: fixed after the record has an ID.
            internal set
            {
                if (this.ID != 0 && record.cTenderTypeDesc != value)
                    throw new EvolutionException("An existing retail tender type description cannot be changed");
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
                // Loaded only when the stored id is greater than 0, so 0 gives null. Refund and
                // deposit codes follow the same pattern.
                if (receiptTranCode == null)
                    if (record.iReceiptTrCodeID > 0)
                        receiptTranCode = new TransactionCode(record.iReceiptTrCodeID);
                return receiptTranCode;
            }
        }

        public int ReceiptTranCodeID
        {
            get
            {
                return record.iReceiptTrCodeID;
            }
        }

        public TransactionCode RefundTranCode
        {
            get
            {
                if (refundTranCode == null)
                    if (record.iRefundTrCodeID > 0)
                        refundTranCode = new TransactionCode(record.iRefundTrCodeID);
                return refundTranCode;
            }
        }


        public int RefundTranCodeID
        {
            get
            {
                return record.iRefundTrCodeID;
            }
        }

        public TransactionCode DepositTranCode
        {
            get
            {
                if (depositTranCode == null)
                    if (record.iDepositTrCodeID > 0)
                        depositTranCode = new TransactionCode((int)record.iDepositTrCodeID);
                return depositTranCode;
            }
        }

        public int DepositTranCodeID
        {
            get
            {
                return (int)record.iDepositTrCodeID;
            }
        }

        public int TypeOfTender
        {
            get
            {
                return record.iTypeOfTender;
            }
        }

        public bool ApplyDocketRounding
        {
            get { return record.bApplyDocketRounding; }
            internal set { record.bApplyDocketRounding = value; }
        }
    }

}
