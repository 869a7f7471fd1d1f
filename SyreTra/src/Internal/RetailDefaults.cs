/*
 * Exposes the retail point of sale defaults from one DBRetailDefaults record, all read-only. Each
 * transaction code default comes as a pair: an ID property returning the raw column and an object
 * property that builds a TransactionCode from that ID on first read and caches it. Flags, customer
 * IDs, prefix and float amount are passed straight through. Because nothing here writes the
 * record, a cached code stays as first built for the life of the object.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
    public class RetailDefaults
    {
        /// <summary>
        /// The wrapped record; it must already be loaded, since every property reads it directly.
        /// </summary>
        internal DBRetailDefaults RetailDef;
        /// <summary>
        /// One cache slot per transaction code default, each null until its property first resolves
        /// a positive ID.
        /// </summary>
        TransactionCode invTranCode;
        TransactionCode adjTranCode;
        TransactionCode cashupBankTranCode;
        TransactionCode cashupExessTranCode;
        TransactionCode cashupShortageTranCode;
        TransactionCode pettyCashAdvancedTranCode;
        TransactionCode pettyCashProcessedTranCode;
        TransactionCode receiptDiscTranCode;
        TransactionCode depositTranCode;
        TransactionCode adjReversalTranCode;
        TransactionCode layByCancelTranCode;

        internal RetailDefaults(DBRetailDefaults retDefaults)
        {
            RetailDef = retDefaults;
        }

        public TransactionCode InvoiceTranCode
        {
            get
            {
                // An ID of 0 or below means no code is set, so null is returned and the check
                // repeats on each read, whereas a positive ID is resolved once.
                if (invTranCode == null)
                    if (RetailDef.iDocketTrCodeID > 0)
                        invTranCode = new TransactionCode(RetailDef.iDocketTrCodeID);
                return invTranCode;
            }
        }

        /// <summary>
        /// A raw column read, so it still yields the stored ID when InvoiceTranCode returns null,
        /// for example 0 when no code is set.
        /// </summary>
        public int InvoiceTranCodeID
        {
            get { return RetailDef.iDocketTrCodeID; }
        }

        public TransactionCode AdjustmentTranCode
        {
            get
            {
                if (adjTranCode == null)
                    if (RetailDef.iDocketAdjTrCodeID > 0)
                        adjTranCode = new TransactionCode(RetailDef.iDocketAdjTrCodeID);
                return adjTranCode;
            }
        }

        public int AdjustmentTranCodeID
        {
            get { return RetailDef.iDocketAdjTrCodeID; }
        }

        public TransactionCode CashUpBankTranCode
        {
            get
            {
                if (cashupBankTranCode == null)
                    if (RetailDef.iCashUpBankTrCodeID > 0)
                        cashupBankTranCode = new TransactionCode(RetailDef.iCashUpBankTrCodeID);
                return cashupBankTranCode;
            }
        }

        public int CashUpBankTranCodeID
        {
            get { return RetailDef.iCashUpBankTrCodeID; }
        }

        public TransactionCode CashUpExessTranCode
        {
            get
            {
                // Cash-up excess and shortage codes are cached in separate fields, so each
                // resolves from its own column independently.
                if (cashupExessTranCode == null)
                    if (RetailDef.iCashUpExcessTrCodeID > 0)
                        cashupExessTranCode = new TransactionCode(RetailDef.iCashUpExcessTrCodeID);
                return cashupExessTranCode;
            }
        }

        public int CashUpExessTranCodeID
        {
            get { return RetailDef.iCashUpExcessTrCodeID; }
        }

        public TransactionCode CashUpShortageTranCode
        {
            get
            {
                if (cashupShortageTranCode == null)
                    if (RetailDef.iCashUpShortageTrCodeID > 0)
                        cashupShortageTranCode = new TransactionCode(RetailDef.iCashUpShortageTrCodeID);
                return cashupShortageTranCode;
            }
        }

        public int CashUpShortageTranCodeID
        {
            get { return RetailDef.iCashUpShortageTrCodeID; }
        }

        /// <summary>
        /// Petty cash advanced and processed codes follow the same resolve-once caching; a value
        /// cached here is not refreshed if the record is later changed elsewhere.
        /// </summary>
        public TransactionCode PettyCashAdvancedTranCode
        {
            get
            {
                if (pettyCashAdvancedTranCode == null)
                    if (RetailDef.iPettyCashAdvancedTrCodeID > 0)
                        pettyCashAdvancedTranCode = new TransactionCode(RetailDef.iPettyCashAdvancedTrCodeID);
                return pettyCashAdvancedTranCode;
            }
        }

        public int PettyCashAdvancedTranCodeID
        {
            get { return RetailDef.iPettyCashAdvancedTrCodeID; }
        }

        public TransactionCode PettyCashProcessedTranCode
        {
            get
            {
                if (pettyCashProcessedTranCode == null)
                    if (RetailDef.iPettyCashProcessedTrCodeID > 0)
                        pettyCashProcessedTranCode = new TransactionCode(RetailDef.iPettyCashProcessedTrCodeID);
                return pettyCashProcessedTranCode;
            }
        }

        public int PettyCashProcessedTranCodeID
        {
            get { return RetailDef.iPettyCashProcessedTrCodeID; }
        }

        public TransactionCode ReceiptDiscountTranCode
        {
            get
            {
                if (receiptDiscTranCode == null)
                    if (RetailDef.iReceiptDiscountTrCodeID > 0)
                        receiptDiscTranCode = new TransactionCode(RetailDef.iReceiptDiscountTrCodeID);
                return receiptDiscTranCode;
            }
        }

        public int ReceiptDiscountTranCodeID
        {
            get { return RetailDef.iReceiptDiscountTrCodeID; }
        }

        public TransactionCode DepositTranCode
        {
            get
            {
                if (depositTranCode == null)
                    if (RetailDef.iDepositTrCodeID > 0)
                        depositTranCode = new TransactionCode(RetailDef.iDepositTrCodeID);
                return depositTranCode;
            }
        }

        public int DepositTranCodeID
        {
            get { return RetailDef.iDepositTrCodeID; }
        }
        /// <summary>
        /// Reads iReversalAdjTrCodeID, a different column from the iDocketAdjTrCodeID behind
        /// AdjustmentTranCode, so the two may name different codes.
        /// </summary>
        public TransactionCode AdjustmentReversalTranCode
        {
            get
            {
                if (adjReversalTranCode == null)
                    if (RetailDef.iReversalAdjTrCodeID > 0)
                        adjReversalTranCode = new TransactionCode(RetailDef.iReversalAdjTrCodeID);
                return adjReversalTranCode;
            }
        }
        public int AdjustmentReversalTranCodeID
        {
            get { return RetailDef.iReversalAdjTrCodeID; }
        }

        public TransactionCode LaybyCancellationTranCode
        {
            get
            {
                if (layByCancelTranCode == null)
                    if (RetailDef.iLayByCancellationTrCodeID > 0)
                        layByCancelTranCode = new TransactionCode(RetailDef.iLayByCancellationTrCodeID);
                return layByCancelTranCode;
            }
        }

        public int LaybyCancellationTranCodeID
        {
            get { return RetailDef.iLayByCancellationTrCodeID; }
        }

        /// <summary>
        /// Customer IDs are returned raw and never resolved into customer objects here.
        /// </summary>
        public int DefaultCustomerID
        {
            get { return RetailDef.iDefaultCustomerID; }
        }

        public int ModalCustomerID
        {
            get { return RetailDef.iModelCustomerID; }
        }

        /// <summary>
        /// Returned as stored, with no trimming or formatting.
        /// </summary>
        public string AutoNumberBranchPrefix
        {
            get { return RetailDef.cAutoNumBranchPrefix; }
        }

        /// <summary>
        /// ForceReps, DepositUse and ForceDeposit each return their stored flag unchanged; the
        /// flags are not combined, so ForceDeposit can read true while DepositUse reads false.
        /// </summary>
        public bool ForceReps
        {
            get { return RetailDef.bDocketForceReps; }
        }

        public bool DepositUse
        {
            get { return RetailDef.bDepositUse; }
        }

        public bool ForceDeposit
        {
            get { return RetailDef.bDepositForce; }
        }

        public bool DocketRounding
        {
            get { return RetailDef.bUseDocketRoundingOnTender; }
        }

        /// <summary>
        /// The float is returned as the stored double with no rounding.
        /// </summary>
        public double FloatAmount
        {
            get { return RetailDef.fDefaultFloatAmount; }
        }
    }
}
