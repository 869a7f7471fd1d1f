/*
 * Represents one extra supplier cost row on a goods-received document. It keeps a local amount, a
 * foreign amount, tax on both, and the exchange rate between them. The Amount, ForeignAmount, Tax
 * and ExchangeRate setters first bring the other currency side into line through CalcValues, using
 * isValueForeign to know which side was entered last, and then rebuild the tax through
 * CalculateTax from the current TaxRate. Supplier, Currency and TaxRate are loaded lazily from
 * stored ids, and the id setters drop the cached object. The owning collection links each cost to
 * its document through SetOwner, and OnSave inserts or updates the row.
 */
using SyreTra.Internal.Database;
using System;
using System.Data;
using Utils = SyreTra.Utils;

namespace SyreTra
{

    /// <summary>
    /// Represents a unique miscellanous cost entry linked to a goods recieved voucher.
    /// </summary>
    public class CostAllocation : BranchedRecordBase
    {

        /// <summary>
        /// Cached objects behind the stored ids, filled on first read.
        /// </summary>
        private Supplier account;
        private Currency currency;
        private TaxRate taxRate;

        private DBInvoiceGrvSplit record = new DBInvoiceGrvSplit();
        /// <summary>
        /// True when the foreign amount was entered last, so CalcValues derives the local amount
        /// from it; otherwise the foreign amount is derived from the local one.
        /// </summary>
        private bool isValueForeign = false;


        public CostAllocation()
        {
            // A rate of 1 keeps the local and foreign amounts equal until a rate is set, and gives
            // CalcValues a non-zero divisor.
            record.fForexRate = 1;
        }


        public CostAllocation(int ID)
        {
            // Loads an existing row by its id.
            record.Get(ID);
        }


        public Supplier Supplier
        {
            get
            {
                // The supplier is loaded only when a positive id is stored; otherwise null is
                // returned.
                if (account == null)
                    if (record.iGrvSplitVendorID > 0)
                        account = new Supplier(record.iGrvSplitVendorID);

                return account;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iGrvSplitVendorID = 0;
                else
                    record.iGrvSplitVendorID = value.ID;
                account = value;
                // Only a foreign-currency supplier on a cost with no foreign amount yet gets its
                // currency and current buying rate copied in, so a foreign amount already in place
                // is kept.
                if (value != null && value.IsForeignCurrencyAccount && record.fForexAmount == 0)
                    SetForeignSupplierVariables();
            }
        }


        public int SupplierID
        {
            get
            {
                return record.iGrvSplitVendorID;
            }
            set
            {
                // Changing the id drops the cached Supplier so the next read loads the new one;
                // unlike the Supplier setter, no currency or rate is pulled in.
                if (value != record.iGrvSplitVendorID)
                {
                    record.iGrvSplitVendorID = value;
                    account = null;
                }
            }
        }


        public double Amount
        {
            get
            {
                return record.fGrvSplitAmount;
            }
            set
            {
                // Negative values are rejected before anything changes.
                RejectNegative(value, "{0:N2} is invalid as a cost allocation value.");
                // Marks the local amount as the entered side, so later rate changes recompute the
                // foreign amount from it.
                isValueForeign = false;
                record.fGrvSplitAmount = value;
                CalcValues();
                CalculateTax();
            }
        }


        public double Tax
        {
            get
            {
                return record.fGrvSplitTaxAmnt;
            }
            set
            {
                record.fGrvSplitTaxAmnt = value;
                CalcValues();
                CalculateTax();
            }
        }


        public double ForeignAmount
        {
            get
            {
                return record.fForexAmount;
            }
            set
            {
                RejectNegative(value, "{0:N2} is invalid as a foreign cost allocation value.");
                // Marks the foreign amount as the entered side, so the local amount is derived
                // from it.
                isValueForeign = true;
                record.fForexAmount = value;
                CalcValues();
                CalculateTax();
            }
        }


        public double ForeignTax
        {
            get
            {
                return record.fForexTaxAmount;
            }
            set
            {
                // Stored as given with no recalculation; the next setter that runs CalculateTax
                // replaces it.
                record.fForexTaxAmount = value;
            }
        }



        public string Reference
        {
            get
            {
                return record.cGRVSplitReference;
            }
            set
            {
                record.cGRVSplitReference = value;
            }
        }


        public string Description
        {
            get
            {
                return record.cGrvSplitDescription;
            }
            set
            {
                record.cGrvSplitDescription = value;
            }
        }


        public double ExchangeRate
        {
            get
            {
                return record.fForexRate;
            }
            set
            {
                // The rate is validated first. Changing it recomputes the side that was not
                // entered, and then the tax.
                TransactionBase.ValidateExchangeRate(value);
                record.fForexRate = value;
                CalcValues();
                CalculateTax();
            }
        }


        /// <summary>
        /// With an ExchangeRate of 2, a local Amount of 100 gives a foreign amount of 50, and a
        /// foreign entry of 50 gives a local amount of 100.
        /// </summary>
        private void CalcValues()
        {
            if (isValueForeign)
            {
                record.fGrvSplitAmount = ForeignAmount * ExchangeRate;
            }
            else
            {
                record.fForexAmount = Amount/ExchangeRate;
            }
        }



        public Currency Currency
        {
            get
            {
                if (currency == null)
                    if (record.iCurrencyID > 0)
                        currency = new Currency(record.iCurrencyID);

                return currency;
            }
            set
            {
                // Setting the currency object leaves the amounts untouched; only CurrencyID reruns
                // CalcValues, and neither changes the exchange rate.
                RejectUnsaved(value);
                if (value == null)
                    record.iCurrencyID = 0;
                else
                    record.iCurrencyID = value.ID;
                currency = value;
            }
        }


        public int CurrencyID
        {
            get
            {
                return record.iCurrencyID;
            }
            set
            {
                if (value != record.iCurrencyID)
                {
                    // Changing the id drops the cached Currency and reruns CalcValues with the
                    // current rate.
                    record.iCurrencyID = value;
                    currency = null;
                    CalcValues();
                }
            }
        }


        public TaxRate TaxRate
        {
            get
            {
                if (taxRate == null)
                    if (record.iGrvSplitTaxTypeID > 0)
                        taxRate = new TaxRate(record.iGrvSplitTaxTypeID);

                return taxRate;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iGrvSplitTaxTypeID = 0;
                else
                    record.iGrvSplitTaxTypeID = value.ID;
                taxRate = value;
                // Tax is rebuilt as soon as the rate object changes; the TaxRateID setter only
                // swaps the id and leaves the tax as it was.
                CalculateTax();
            }
        }


        public int TaxRateID
        {
            get
            {
                return record.iGrvSplitTaxTypeID;
            }
            set
            {
                if (value != record.iGrvSplitTaxTypeID)
                {
                    record.iGrvSplitTaxTypeID = value;
                    taxRate = null;
                }
            }
        }


        protected internal override void OnSave()
        {
            // IsSaved decides between inserting a new row and updating the existing one.
            if (IsSaved)
                record.Update();
            else
                record.Insert();
        }


        internal void Validate()
        {
            // Called by the collection's Add before the cost joins it.
            RejectNull(Supplier, "An additional cost allocation requires a supplier.");
            RejectEmpty(Reference, "An additional cost allocation requires a reference.");
            RejectEmpty(Description, "An additional cost allocation requires a description.");
        }


        protected internal override void OnDelete()
        {
            record.Delete();
        }


        internal void SetOwner(OrderBase document)
        {
            // Links the cost to the document's LongID as it is at the time of the call.
            record.iGrvSplitInvoiceID = document.LongID;
        }


        /// <summary>
        /// For use when copying this invoice.
        /// </summary>
        internal CostAllocation Clone()
        {
            // MemberwiseClone shares the cached Supplier, Currency and TaxRate objects and copies
            // isValueForeign. The record is cloned separately and its id cleared, so the copy
            // carries no row id of its own.
            CostAllocation cost = (CostAllocation)MemberwiseClone();

            cost.record = (DBInvoiceGrvSplit)record.Clone();
            cost.record.idInvoiceGrvSplit = 0;

            return cost;
        }


        public override int ID
        {
            get
            {
                // ID and LongID both come from idInvoiceGrvSplit.
                return record.idInvoiceGrvSplit;
            }
        }


        public override long LongID
        {
            get
            {
                return record.idInvoiceGrvSplit;
            }
        }


        internal override int getBranchID()
        {
            return record.BranchID;
        }


        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }


        internal static CostAllocation[] _Select(PurchasesDocumentBase owner)
        {
            // Selects the rows whose invoice id equals the owner's LongID, in id order.
            return _Select(String.Format("iGrvSplitInvoiceID = {0}", owner.LongID), "idInvoiceGrvSplit");
        }


        public static CostAllocation[] _Select(string criteria)
        {
            return _Select(criteria, String.Empty);
        }


        public static CostAllocation[] _Select(string criteria, string sortOrder)
        {
            DataTable table = List(criteria, sortOrder);
            // One object per row; an empty table gives an empty array.
            CostAllocation[] itemCategories = new CostAllocation[table.Rows.Count];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                CostAllocation itemCategory = new CostAllocation();

                // Each object starts from the parameterless constructor and then takes its values
                // from the row.
                itemCategory.record.Get(table.Rows[i]);

                itemCategories[i] = itemCategory;
            }

            return itemCategories;
        }


        public static DataTable List(string criteria)
        {
            // Orders by row id by default.
            return List(criteria, "idInvoiceGrvSplit");
        }


        public static DataTable List(string criteria, string sortOrder)
        {
            return DBInvoiceGrvSplit.List(String.Empty, criteria, sortOrder);
        }


        private void SetForeignSupplierVariables()
        {
            // Currency and rate come from the supplier. The rate is the buying rate for the
            // current moment, and setting it reruns CalcValues and CalculateTax.
            Currency = Supplier.Currency;
            ExchangeRate = Supplier.Currency.Rates[System.DateTime.Now].BuyingRate;
        }

        private void CalculateTax()
        {
            // With no rate or a zero rate, both tax fields are cleared.
            if (TaxRate == null || TaxRate.Rate == 0)
            {
                record.fGrvSplitTaxAmnt = record.fForexTaxAmount = 0;
            }
            else
            {
                //the tax shoud always be based on fGrvSplitAmount which may have been changed
                //by the user
                double rate = TaxRate.Rate;

                // A rate of 100 moves the whole amount into tax and zeroes the amount, so an
                // Amount of 100 gives a tax of 100 and an amount of 0. Any other rate takes the
                // tax from the exclusive amount through Utils.CalcTaxFromExcl, rounded to
                // currency, and leaves the amounts as they are.
                double tax = Utils.CurrencyRound(rate == 100 ? Amount : Utils.CalcTaxFromExcl(Amount, rate));
                double taxForeign = Utils.CurrencyRound(rate == 100 ? ForeignAmount : Utils.CalcTaxFromExcl(ForeignAmount, rate));
                double val = rate == 100 ? 0 : Amount;
                double valForeign = rate == 100 ? 0 : ForeignAmount;

                record.fGrvSplitTaxAmnt = tax;
                record.fForexTaxAmount = taxForeign;
                record.fGrvSplitAmount = val;
                record.fForexAmount = valForeign;
            }
        }
    }

}
