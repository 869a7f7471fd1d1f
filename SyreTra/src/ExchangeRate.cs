/*
 * Represents one currency's buying and selling rate for a single date, stored as a currency
 * history row. Creating a rate for a currency and a date first looks for a stored row on that
 * exact date and loads it, so saving updates that row. Rates are rounded to
 * Defaults.EXCHANGE_RATE_PRECISION places on both read and write, and any rate change sets
 * IsDirty, which the currency's rate collection uses to decide what to save. Static helpers find
 * the rate on or before a date and build arrays from query results.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ExchangeRate : BranchedRecordBase
    {
        private DBCurrencyHist record = new DBCurrencyHist();
        private Currency currency;

        /// <summary>
        /// Set true by any rate setter, including the 1.0 defaults in the constructor, and cleared
        /// only by callers.
        /// </summary>
        internal bool IsDirty { get; set; }

        public ExchangeRate()
        {
            // Both rates start at 1.0, which also marks a new object dirty.
            this.BuyingRate = this.SellingRate = 1.0d;
        }

        public ExchangeRate(int id) : this()
        {
            record.Get(id);
        }

        public ExchangeRate(int currencyID, DateTime date) : this()
        {
            this.CurrencyID = currencyID;
            this.Date = date;

            FindExisting();
        }

        /// <summary>
        /// Chained through the date constructor, so the given rate overrides any values loaded from
        /// an existing row.
        /// </summary>
        public ExchangeRate(int currencyID, double rate, DateTime date) : this(currencyID, date)
        {
            BuyingRate = SellingRate = rate;
        }

        internal void FindExisting()
        {
            // Only an unsaved object searches; the exact-date lookup loads the stored row if one
            // exists.
            if (ID == 0)
            {
                int id = FindLatest(CurrencyID, Date, true /*exact*/);
                if (id > 0)
                    Load(id);
            }
        }

        internal void Load(int id)
        {
            // An object already tied to a saved row may only reload that same row.
            if (ID != 0 && ID != id)
                throw new EvolutionException("Cannot Get an exchange rate when the object points to another rate that has already been saved.");
            if (id <= 0)
                throw new EvolutionException("Invalid ID passed to ExchangeRate.Get.");

            record.Get(id);
            // Clears the cached currency so it is rebuilt from the loaded row's currency ID.
            currency = null;
        }

        public override string ToString()
        {
            if (this.Currency != null)
            {
                return string.Format("{0} {1:d} Buy: {2:N6}; Sell: {3:N6}", Currency, this.Date, this.BuyingRate, this.SellingRate);
            }

            return base.ToString();
        }

        public static int Find(string criteria)
        {
            return DBCurrencyHist.GetID(criteria);
        }

        internal static int Find(string criteria, string sortOrder)
        {
            return DBCurrencyHist.GetID(string.Empty, criteria, sortOrder);
        }

        public static int Find(int currencyID, DateTime date)
        {
            // The date is written as yyyy-MM-dd, so any time part plays no part in the match.
            return Find(string.Format("iCurrencyID = {0} and dRateDate = '{1:yyyy-MM-dd}'", currencyID, date));
        }
        public static int FindLatest(int currencyID, DateTime date)
        {
            return FindLatest(currencyID, date, false /* exact */);
        }

        public static int FindLatest(int currencyID, DateTime date, bool exact)
        {
            // Non-exact searches take rates on or before the date, ordered by dRateDate descending
            // so the newest qualifying rate comes first.
            return Find(
                string.Format(exact ? "iCurrencyID = {0} and dRateDate = '{1:yyyy-MM-dd}'" : "iCurrencyID = {0} and dRateDate <= '{1:yyyy-MM-dd}'", 
                                currencyID, date), "dRateDate desc");
        }

        protected internal override void OnSave()
        {
            // IsSaved decides between update and insert; the same-date lookup in the constructors
            // is what lets a rate for an existing date update that row.
            if (IsSaved)
                record.Update();
            else
                record.Insert(); 
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return DBCurrencyHist.List(string.Empty, criteria, sortOrder);
        }

        public static DataTable List(string criteria)
        {
            return List(criteria, string.Empty);
        }

        public static ExchangeRate[] _Select(string criteria, string sortOrder)
        {
            System.Data.DataTable dtRates = List(criteria, sortOrder);
            ExchangeRate[] rates = new ExchangeRate[dtRates.Rows.Count];

            for (int i = 0; i < dtRates.Rows.Count; i++)
            {
                ExchangeRate rate = new ExchangeRate();
                // Each row is loaded directly into a new object's record, so no query is made per
                // rate.
                rate.record.Get(dtRates.Rows[i]);
                rates[i] = rate;
            }

            return rates;
        }
        public static ExchangeRate[] _Select(Currency owner)
        {
            return _Select(owner.ID);
        }

        public static ExchangeRate[] _Select(int currencyID)
        {
            // Returns all of a currency's rates, newest first.
            return _Select(string.Format("iCurrencyID = {0}", currencyID), "dRateDate desc");
        }

        public override int ID
        {
            get { return record.idCurrencyHist; }
        }

        public override long LongID
        {
            get { return record.idCurrencyHist; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public DateTime Date
        {
            get { return record.dRateDate; }
            set { record.dRateDate = value; }
        }

        public Currency Currency
        {
            get
            {
                if (currency == null)
                {
                    if (record.iCurrencyID > 0)
                        currency = new Currency(record.iCurrencyID);
                }
                return currency;
            }
            set
            {
                // RejectUnsaved is applied before the ID is copied; null clears the link to 0.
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
            get { return record.iCurrencyID; }
            set
            {
                // The cached currency is dropped only when the ID actually changes.
                if (value != record.iCurrencyID)
                {
                    record.iCurrencyID = value;
                    currency = null;
                }
            }
        }

        public double BuyingRate
        {
            // Rounded on read and on write; if the precision were 4, 1.234567 would be stored and
            // returned as 1.2346.
            get { return System.Math.Round(record.fBuyRate, (int)Defaults.EXCHANGE_RATE_PRECISION); }
            set
            {
                record.fBuyRate = System.Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
                IsDirty = true;
            }
        }

        public double SellingRate
        {
            get { return System.Math.Round(record.fSellRate, (int)Defaults.EXCHANGE_RATE_PRECISION); }
            set
            {
                record.fSellRate = System.Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
                IsDirty = true;
            }
        }

        public double Rate
        {
            // Write-only shortcut that sets the buying and selling rate to the same value, which
            // marks the rate dirty.
            set { BuyingRate = SellingRate = value; }
        }
    }
}
