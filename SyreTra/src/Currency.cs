/*
 * Represents a currency and its dated exchange-rate history. Currency wraps the currency row and
 * creates an ExchangeRateCollection on first use, which reads the stored rates when the currency
 * is already saved. On first save the currency is inserted before its rates so they can take its
 * new ID, and a rate of 1 for today is added when none exist. The collection answers a date with
 * the rate entered on that day, or with a new entry seeded from the latest earlier rate, and
 * writes back only entries marked dirty.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Currency : BranchedRecordBase
    {
        private DBCurrency record = new DBCurrency();
        private ExchangeRateCollection rates;

        public Currency() { }
        public Currency(int id) : this()
        {
            record.Get(id);
        }

        public Currency(string code) : this()
        {
            // Quotes in the code are doubled for the SQL literal; unlike GetByCode, which returns
            // null, this constructor throws when no currency matches.
            int id = DBCurrency.GetID(string.Format("CurrencyCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            if (id == -1)
                throw new EvolutionException(string.Format("Currency '{0}' not found", code));

            record.Get(id);
        }

        public static Currency GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                return null;
            return new Currency(id);
        }

        public override string ToString()
        {
            // Falls back to the base text when there is no description; otherwise it gives e.g.
            // "Euro (EUR)".
            if (string.IsNullOrEmpty(Description))
                return base.ToString();

            return string.Format("{0} ({1})", Description, Code);
        }

        public ExchangeRateCollection Rates
        {
            get
            {
                // Created on first use; a currency not yet saved (ID 0) starts with an empty
                // collection.
                if (rates == null)
                    rates = new ExchangeRateCollection(this);
                return rates;
            }
        }

        public static int Find(string criteria)
        {
            return DBCurrency.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return Find(string.Format("CurrencyCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        protected internal override void OnSave()
        {
            RejectEmpty(Code, "A currency requires a code.");
            RejectEmpty(Symbol, "A currency requires a symbol.");

            // A saved currency is only updated; the duplicate-code check and rate creation happen
            // only on the first insert.
            if (IsSaved)
                record.Update();
            else
            {
                RejectDuplicate(FindByCode(Code), "A currency with code '{0}' already exists.", Code);

                // Inserting first gives the currency its ID, which Rates.Save then assigns to
                // every dirty rate through the Currency property.
                record.Insert();

                // A new currency with no rates gets one for today with a buying and selling rate
                // of 1.
                if (Rates.Count == 0)
                    this.Rates[DateTime.Today].Rate = 1;

                Rates.Save();
            }
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        public System.Data.DataTable List(string criteria)
        {
            return DBCurrency.List(string.Empty, criteria);
        }

        public override int ID
        {
            get { return record.CurrencyLink; }
        }

        public override long LongID
        {
            get { return record.CurrencyLink; }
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
            get { return record.CurrencyCode; }
            set
            {
                // Rejects a change of code once the currency is saved; assigning the same code
                // again is allowed.
                if (IsSaved && Code != value)
                    throw new EvolutionException("An existing currency's code can not be changed.");
                
                record.CurrencyCode = value;
            }
        }

        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        public string Symbol
        {
            get { return record.cCurrencySymbol; }
            set { record.cCurrencySymbol = value; }
        }

        public int Options
        {
            get { return record.iOptions; }
            set { record.iOptions = value; }
        }

        public int PromptAgentID
        {
            get { return record.iPromptAgentID; }
            set { record.iPromptAgentID = value; }
        }
    }

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ExchangeRateCollection
    {
        private Currency owner;
        private System.Collections.ArrayList deletedItems = new System.Collections.ArrayList();
        private System.Collections.ArrayList InnerList = new System.Collections.ArrayList();

        internal ExchangeRateCollection(Currency currency)
        {
            owner = currency;

            // Rates are read from the database only for a currency that already has an ID.
            if (owner.ID != 0)
            {
                LoadRates();
            }
        }

        internal void LoadRates()
        {
            InnerList.Clear();
            deletedItems.Clear();

            // Rates come back newest first; Add skips any rate whose currency and date match one
            // already held, so the first of two same-date rows is kept.
            foreach (ExchangeRate data in ExchangeRate._Select(owner))
            {
                this.Add(data);
            }
        }

        public int Count
        {
            get { return InnerList.Count; }
        }

        /// <summary>
        /// Exchange rates are effective from the date at which they have
        /// been entered until another rate is entered at a later date.
        /// This means when the rate for a date un-entered is required the
        /// system uses the latest exchange rate.
        /// </summary>
        public ExchangeRate this[DateTime date]
        {
            get
            {
                DateTime dateOnly = date.Date;
                DateTime latestDate = DateTime.MinValue;
                ExchangeRate rateData = null; // any rates that are found before the requested date.
                ExchangeRate newRateData;

                // An exact date match is returned as it is; otherwise the loop keeps the most
                // recent rate dated before the request.
                foreach (ExchangeRate data in InnerList)
                {
                    // return the rate if exists.
                    if (data.Date == dateOnly)
                        return data;

                    // store the rate with the date closest to the requested date....
                    if (data.Date < date && data.Date > latestDate)
                    {
                        latestDate = data.Date;
                        rateData = data;
                    }
                }

                // create a currency rate if it doesn't exist....
                newRateData = new ExchangeRate(owner.ID, dateOnly);
                // The new entry has already looked for a stored rate on exactly that date and is
                // kept in the collection. It copies the earlier rate's values with IsDirty
                // cleared, so it is not saved unless changed. For example, with rates on day 1 and
                // day 10, asking for day 5 returns a new day-5 entry carrying day 1's rates. With
                // no earlier rate, the entry keeps the 1.0 defaults and stays dirty.
                InnerList.Add(newRateData);

                // set the default rate for the currency to the closest rate found above.
                if (rateData != null)
                {
                    newRateData.BuyingRate = rateData.BuyingRate;
                    newRateData.SellingRate = rateData.SellingRate;
                    newRateData.IsDirty = false;
                }

                return newRateData;
            }
        }

        private void Add(double rate, DateTime date)
        {
            Add(new ExchangeRate(this.owner.ID, rate, date));
        }

        /// <summary>
        /// Cannot have two rates on the same date for the same currency...
        /// </summary>
        private void Add(ExchangeRate data)
        {
            // Cannot have two exchange rates for the same currency on the same date...
            foreach (ExchangeRate xRate in InnerList)
            {
                if (xRate.CurrencyID == data.CurrencyID && xRate.Date == data.Date)
                    return;
            }

            InnerList.Add(data);
        }

        public void Save()
        {
            foreach (ExchangeRate data in InnerList)
            {
                if (data.IsDirty)
                {
                    // Pointing each rate at the owner sets its currency ID, which matters for
                    // rates created while the currency still had ID 0.
                    data.Currency = owner;
                    data.Save();
                }
            }
        }
    }
}
