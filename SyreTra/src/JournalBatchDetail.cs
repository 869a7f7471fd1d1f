/*
 * Represents one line of a journal batch: date, accounts, project, tax and amounts held in a
 * batch-line record. The Debit and Credit setters move negative values to the opposite side and
 * track a signed amount. When the line's account has a currency, they also derive the foreign
 * amounts from the current exchange rate. Tax is either set directly or derived from the tax rate
 * as the tax portion of the signed amount. A line is saved or deleted only through its batch's
 * collection, which sets the owner; the batch ID is copied onto the line at save time.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal;
using System.Runtime.InteropServices;
using System.Data;
using Database = SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Journal entry batch detail (line item) object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JournalBatchDetail : BranchedRecordBase
    {
        /// <summary>
        /// Batch this line belongs to, set by the collection; OnSave and OnDelete both refuse to
        /// run without it.
        /// </summary>
        private JournalBatch owner;
        /// <summary>
        /// Related objects are built lazily from the matching IDs in record; each is null until
        /// first read, or after its ID changes.
        /// </summary>
        private Project project;
        private TaxRate taxRate;
        private GLAccount account;
        private GLAccount taxAccount;
        private Currency accountCurrency;
        private TaxIndustryCode taxIndustry;

        // These are the transaction details as they would appear on the source/source document if taken from it.
        // THis is different from debit and credit fields since these contain the value after all the rates (i.e. vat) have been applied and the debit/credit fields also reverse the sign if needed.
        protected double originalTax, foreignOriginalTax;
        /// <summary>
        /// Signed local and foreign amounts: positive for a debit, negative for a credit.
        /// IsDebitAmount and the tax formula read them. originalTax and foreignOriginalTax act as a
        /// cache: once non-zero, CalcTaxValues writes them to the record instead of deriving tax
        /// from the rate.
        /// </summary>
        protected double amount, foreignAmount;

        /// <summary>
        /// True while the collection adds a line read from the database, so code handling the Added
        /// event can tell loaded lines from new ones.
        /// </summary>
        public bool IsLoading { get; set; }

        internal protected override void OnSave()
        {
            // The owner must exist and already be saved, because its ID is written into iBatchesID
            // below; a line without a date is refused.
            RejectNull(owner, "A journal batch detail record needs to be part of a batch collection.");
            RejectUnsaved(owner, "A journal batch detail record cannot be saved before its owner.");
            RejectTrue(Date == Defaults.NullDate, "Date not set on journal batch detail record");

            record.iBatchesID = owner.ID;
            // Fills in the default industry code before the write when the line has none.
            SetDefaultIndustryCode();
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        #region Constructors

        /// <summary>
        /// Creates a new journal batch and initalizes it with default values.
        /// </summary>
        public JournalBatchDetail()
        {
            // New lines start with an empty attribute string and ID 0, so their first save inserts
            // a row.
            record.xAttribute = string.Empty;
        }

        private Database.DBJrBatchLines record = new Database.DBJrBatchLines();

        /// <summary>
        /// Gets a transaction detail record by its record identifier (ID).
        /// </summary>
        public JournalBatchDetail(int id)
        {
            // Reads the line through the record cache, then seeds AccountCurrency from the
            // currency of the line's account.
            record = (Database.DBJrBatchLines)RecordCacheManager.Fetch(typeof(Database.DBJrBatchLines), id);
            accountCurrency = Account == null ? null : Account.Currency;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the date of transaction.
        /// </summary>
        public DateTime Date { get { return record.dTxDate; } set { record.dTxDate = value.Date; } }

        /// <summary>
        /// Gets or sets the GLAccount associated with this transaction.
        /// </summary>
        public GLAccount Account
        {
            get
            {
                // Built from iAccountID on first read; an ID of 0 leaves it null.
                if (account == null)
                    if (record.iAccountID > 0)
                        account = new GLAccount(record.iAccountID);
                return account;
            }
            set
            {
                RejectUnsaved(value);
                // The account is checked against this line before its ID is stored, so a rejected
                // account leaves the line unchanged.
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                    record.iAccountID = 0;
                else
                    record.iAccountID = value.ID;
                account = value;
            }
        }

        /// <summary>
        /// Sets or gets the account identifier. This value is returned by the <see cref="G/LAccount.ID"/> property of the <see cref="G/LAccount"/> object.
        /// </summary>
        public int AccountID
        {
            get { return record.iAccountID; }
            set
            {
                // Only a changed ID clears the cached Account; this path skips the compatibility
                // check that the Account setter runs.
                if (value != record.iAccountID)
                {
                    record.iAccountID = value;
                    account = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GLAccount associated with this transaction's tax amounts.
        /// </summary>
        public GLAccount TaxAccount
        {
            get
            {
                // The tax account follows the same lazy pattern, keyed on iTaxAccountID.
                if (taxAccount == null)
                    if (record.iTaxAccountID > 0)
                        taxAccount = new GLAccount(record.iTaxAccountID);
                return taxAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iTaxAccountID = 0;
                else
                    record.iTaxAccountID = value.ID;
                taxAccount = value;
            }
        }

        /// <summary>
        /// Sets or gets the tax account identifier. This value is returned by the <see cref="G/LAccount.ID"/> property of the <see cref="G/LAccount"/> object.
        /// </summary>
        public int GLAccountID
        {
            get { return record.iTaxAccountID; }
            set
            {
                // Stores iTaxAccountID, the tax account's ID, and clears the cached TaxAccount
                // only when the value changes.
                if (value != record.iTaxAccountID)
                {
                    record.iTaxAccountID = value;
                    taxAccount = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        public Project Project
        {
            get
            {
                if (project == null)
                    if (record.iProjectID > 0)
                        project = new Project(record.iProjectID);
                return project;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iProjectID = 0;
                else
                    record.iProjectID = value.ID;
                project = value;
            }
        }

        /// <summary>
        /// Sets or gets the project identifier. This value is returned by the <see cref="Project.ID"/> property of the <see cref="Project"/> object.
        /// </summary>
        public int ProjectID
        {
            get { return record.iProjectID; }
            set
            {
                if (value != record.iProjectID)
                {
                    record.iProjectID = value;
                    project = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the journal transaction description.
        /// </summary>
        public string Description { get { return record.cDescription; } set { record.cDescription = value; } }

        /// <summary>
        /// Gets or sets the journal transaction reference.
        /// </summary>
        public string Reference { get { return record.cReference; } set { record.cReference = value; } }

        /// <summary>
        /// Gets or sets the journal transaction debit amount. Negative debit amount is assigned to the <see cref="Credit"/>.
        /// </summary>
        public double Debit
        {
            get { return record.fDebit; }
            set
            {
                // A negative debit is stored as a credit. For example, Debit = -50 sets Credit to
                // 50, whose setter leaves amount at -50 and fCredit at 50. fDebit is not written
                // on this path.
                if (value < 0)
                {
                    amount = value;
                    Credit = -value;
                }
                else
                {
                    // The signed amount and the stored debit are both rounded to currency
                    // precision.
                    amount = Utils.CurrencyRound(value);
                    record.fDebit = Utils.CurrencyRound(value);
                }
                // Foreign amounts are recalculated with the exchange rate in effect at this
                // moment, so the rate must be set before the amount for it to apply.
                CalcForeignValues();
            }
        }

        /// <summary>
        /// Gets or sets the journal transaction credit amount. Negative credit amount is asigned to the <see cref="Debit"/>.
        /// </summary>
        public double Credit
        {
            get { return record.fCredit; }
            set
            {
                // Mirror of Debit: a negative credit becomes a debit, and a positive credit stores
                // a negative signed amount. For example, Credit = 30 leaves amount at -30 and
                // fCredit at 30.
                if (value < 0)
                {
                    amount = value;
                    Debit = -value;
                }
                else
                {
                    amount = -Utils.CurrencyRound(value);
                    record.fCredit = Utils.CurrencyRound(value);
                }
                CalcForeignValues();
            }
        }

        /// <summary>
        /// Gets or sets the net debit value. Zero <see cref="Debit"/> values are automatically converted to zero <see cref="Credit"/> values.
        /// </summary>
        public double EffectiveDebit { get { return Debit - Credit; } set { if (value == 0) Credit = 0; Debit = amount = value; } }

        /// <summary>
        /// Gets or sets the net credit value. Zero <see cref="Credit"/> values are automatically converted to zero <see cref="Debit"/> values.
        /// </summary>
        public double EffectiveCredit { get { return Credit - Debit; } set { if (value == 0) Debit = 0; Credit = amount = value; } }

        /// <summary>
        /// Gets or sets the journal transaction foreign debit amount. Negative debit amount is assigned to the <see cref="ForeignCredit"/>.
        /// </summary>
        private double ForeignDebit
        {
            get { return record.fDebitForeign; }
            set
            {
                // Same sign handling as Debit, applied to the foreign fields; only
                // CalcForeignValues calls it, and foreignAmount carries the sign.
                if (value < 0)
                {
                    foreignAmount = value;
                    ForeignCredit = Math.Abs(value);
                }
                else
                {
                    foreignAmount = Utils.CurrencyRound(value);
                    record.fDebitForeign = Utils.CurrencyRound(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the journal transaction foreign credit amount. Negative credit amount is asigned to the <see cref="ForeignDebit"/>.
        /// </summary>
        private double ForeignCredit
        {
            get { return record.fCreditForeign; }
            set
            {
                if (value < 0)
                {
                    foreignAmount = value;
                    ForeignDebit = Math.Abs(value);
                }
                else
                {
                    foreignAmount = -Utils.CurrencyRound(value);
                    record.fCreditForeign = Utils.CurrencyRound(value);
                }
            }
        }

        protected void CalcTaxValues()
        {
            double d;
            // With no tax rate, both tax fields are zeroed. Otherwise each side uses its cached
            // value when non-zero, and derives tax from its signed amount when the cache is zero.
            if (TaxRate == null)
            {
                record.fTaxAmountForeign = record.fTaxAmount = 0;
            }
            else
            {
                if (originalTax != 0)
                    record.fTaxAmount = Utils.CurrencyRound(originalTax);
                else
                {
                    d = TaxRate.Rate;
                    // A zero rate leaves the stored tax as it was. The formula extracts tax that
                    // is already included in the amount: amount 115 at rate 15 gives 115 / (115 /
                    // 15) = 15, and the result is cached in originalTax.
                    if (!d.Equals(0))
                        record.fTaxAmount = originalTax = Utils.CurrencyRound(Math.Abs(amount) / ((TaxRate.Rate + 100) / TaxRate.Rate));
                }
                // Foreign tax is handled on its own, so a cached local tax does not stop the
                // foreign tax from being derived from foreignAmount.
                if (foreignOriginalTax != 0)
                    record.fTaxAmountForeign = Utils.CurrencyRound(foreignOriginalTax);
                else
                {
                    d = TaxRate.Rate;
                    if (!d.Equals(0))
                        record.fTaxAmountForeign = foreignOriginalTax = Utils.CurrencyRound(Math.Abs(foreignAmount) / ((TaxRate.Rate + 100) / TaxRate.Rate));
                }
            }
        }

        /// <summary>
        /// Gets or sets the tax rate object.
        /// </summary>
        public TaxRate TaxRate
        {
            get
            {
                if (taxRate == null)
                    if (record.iTaxTypeID > 0)
                        taxRate = new TaxRate(record.iTaxTypeID);
                return taxRate;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iTaxTypeID = 0;
                else
                    record.iTaxTypeID = value.ID;
                taxRate = value;
                // Changing the rate discards both cached tax values, so they are recomputed from
                // the current amounts.
                foreignOriginalTax = originalTax = 0;
                CalcTaxValues();
            }
        }

        /// <summary>
        /// Sets or gets the tax rate identifier. This value is returned by the <see cref="TaxRate.ID"/> property of the <see cref="TaxRate"/> object.
        /// </summary>
        public int TaxRateID
        {
            get { return record.iTaxTypeID; }
            set
            {
                if (value != record.iTaxTypeID)
                {
                    record.iTaxTypeID = value;
                    taxRate = null;
                    // Same reset as the TaxRate setter, but it happens only when the ID actually
                    // changes.
                    foreignOriginalTax = originalTax = 0;
                    CalcTaxValues();
                }
            }
        }

        /// <summary>
        /// Gets the default original value, essentially the last value assigned.
        /// </summary>
        public double Tax
        {
            get { return originalTax; }
            set
            {
                // Tax is stored as a positive rounded value and converted to foreign tax at the
                // current exchange rate. Setting 0 empties the cache, so CalcTaxValues derives the
                // tax from the rate again.
                originalTax = Utils.CurrencyRound(Math.Abs(value));
                foreignOriginalTax = Utils.ToCurrencyRounded(originalTax, ExchangeRate);
                CalcTaxValues();
            }
        }

        /// <summary>
        /// Gets or sets the industry code.
        /// </summary>
        public TaxIndustryCode TaxIndustry
        {
            get
            {
                if (taxIndustry == null)
                    if (record.iMajorIndustryCodeID > 0)
                        taxIndustry = new TaxIndustryCode(record.iMajorIndustryCodeID);
                return taxIndustry;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iMajorIndustryCodeID = 0;
                else
                    record.iMajorIndustryCodeID = value.ID;
                taxIndustry = value;
            }
        }

        /// <summary>
        /// Sets or gets the tax industry code identifier. This value is returned by the <see cref="TaxIndustryCode.ID"/> property of the <see cref="TaxIndustryCode"/> object.
        /// </summary>
        public int TaxIndustryID
        {
            get { return record.iMajorIndustryCodeID; }
            set
            {
                if (value != record.iMajorIndustryCodeID)
                {
                    record.iMajorIndustryCodeID = value;
                    taxIndustry = null;
                }
            }
        }

        #endregion

        #region --- RecordBase methods ---

        internal protected override void OnDelete()
        {
            // Deleting only removes the line from its batch's collection. A saved line is queued
            // there, and its row is deleted when the batch is saved.
            if (owner == null) throw new EvolutionException("A batch detail record cannot be deleted unless it belongs to a batch.");
            owner.Detail.Remove(this);
        }

        internal void DeleteFinal()
        {
            // Called by the collection's Save for queued lines; it deletes the row directly.
            record.Delete();
        }

        /// <summary>
        /// Returns the table key for the batch detail record.
        /// </summary>
        public override int ID
        {
            get { return record.idBatchLines; }
        }
        public override long LongID
        {
            get { return record.idBatchLines; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion
        #region forex support

        /// <summary>
        /// Gets the foreign currency exchange rate with the specified default precision.
        /// </summary>
        /// <returns></returns>
        protected double GetExchangeRate()
        {
            // The stored rate is rounded to the default exchange-rate precision on every read.
            return Math.Round(record.fExchangeRate,
                Defaults.EXCHANGE_RATE_PRECISION);
        }

        public double ForeignTax
        {
            get { return foreignOriginalTax; }
            set
            {
                // Mirror of Tax: the foreign tax is stored as a positive value, and the local tax
                // is derived from it at the current rate.
                foreignOriginalTax = Utils.CurrencyRound(Math.Abs(value));
                originalTax = Utils.FromCurrencyRounded(foreignOriginalTax, ExchangeRate);
                CalcTaxValues();
            }
        }
        /// <summary>
        /// Gets a value that indicates that this is a foreign GLAccount.
        /// </summary>
        /// <value><c>true</c> if this instance is foreign ledger account; otherwise, <c>false</c>.</value>
        private bool IsForeignLedgerAccount { get { return (Account == null ? false : Account.Currency != null); } }
        /// <summary>
        /// Gets a value that indicates whether a debit sign is needed for the <see cref="amount"/>.
        /// </summary>
        /// <value><c>true</c> if amount is debit <see cref="amount"/> is not negative; otherwise, <c>false</c> because a credit sign is required.</value>
        private bool IsDebitAmount { get { return amount > 0; } }
        /// <summary>
        /// Gets or sets the currency used for the external invoice or statement account.
        /// Note: Never set to null unless a external statement/invoice set is assigned.
        /// </summary>
        /// <value>The invoice currency.</value>
        public Currency AccountCurrency
        {
            get { return accountCurrency; }
            // Setting null also zeroes the stored exchange rate.
            set { ValidateBranchRelation(value); RejectUnsaved(value); if (value == null) { record.fExchangeRate = 0; } accountCurrency = value; }
        }

        public double ExchangeRate
        {
            get { return GetExchangeRate(); }
            set
            {
                // Records the change in fcQueue, then validates and stores the rate; setting it
                // does not recalculate the foreign amounts.
                fcQueue.Enqueue(DrCrTransaction.FcCalcElement.ExchangeRate); SetExchangeRate(value);
            }
        }

        protected void SetExchangeRate(double value)
        {
            // A zero or negative rate throws; an accepted rate is rounded to the default precision
            // before it is stored.
            ValidateExchangeRate(value);
            record.fExchangeRate = Math.Round(value, Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Two-entry limited queues; fcQueue receives an entry each time ExchangeRate is set.
        /// </summary>
        protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
        protected internal Utils.LimitedQueue fcDiscountQueue = new Utils.LimitedQueue(2);
        protected internal void CalcForeignValues()
        {
            // Runs only when the account has a currency and the amount is non-zero, and it also
            // stamps that currency's ID on the line. A positive amount fills the foreign debit,
            // otherwise the foreign credit.
            if (IsForeignLedgerAccount && !amount.Equals(0))
            {
                record.iFCAccCurrencyID = Account.Currency.ID;
                if (IsDebitAmount) ForeignDebit = GetForeignValue(Debit);
                else ForeignCredit = GetForeignValue(Credit);
            }
        }

        private double GetForeignValue(double value)
        {
            // Converts through Utils.ToCurrency at the current rate; when the account has no
            // currency, the value passes through unchanged.
            if (Account.Currency != null)
                return Utils.ToCurrency(value, ExchangeRate);
            else
                return value;
        }

        private double GetLocalValue(double value)
        {
            if (Account.Currency != null)
                return Utils.FromCurrency(value, ExchangeRate);
            else
                return value;
        }

        internal static void ValidateExchangeRate(double value)
        {
            // Shared by SetExchangeRate; a rate of 0 or below throws, and the message includes the
            // value.
            if (value <= 0) throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
        }

        #endregion

        /// <summary>
        /// Provides the record ID of the detail record that fits the search criteria. This method returns -1 when no matching record is found or the database query fails. 
        /// </summary>
        /// <param name="criteria">The search criteria.</param>
        /// <returns>Value representing the record id of the journal batch detail record, -1 when no record match is found or the database query failed.</returns>
        public static int Find(string criteria)
        {
            return Database.DBJrBatchLines.GetID(criteria);
        }

        /// <summary>
        /// Returns a list of journal batch detail records.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return Database.DBJrBatchLines.List("", criteria, "");
        }

        internal void SetOwner(JournalBatch batch)
        {
            // Changes only the in-memory owner; iBatchesID is copied from it when the line is
            // saved.
            owner = batch;
        }
        public JournalBatchDetail Clone()
        {
            JournalBatchDetail clone;
            // MemberwiseClone shares the owner and the cached related objects, but the record is
            // copied with both keys zeroed and the clone gets its own currency queues. Saving the
            // clone therefore inserts a new line, and the clone is not added to any collection.
            clone = (JournalBatchDetail)MemberwiseClone();
            clone.record = (Database.DBJrBatchLines)record.Clone();
            clone.record.idBatchLines = 0;
            clone.record.iBatchesID = 0;
            clone.fcQueue = new Utils.LimitedQueue(2);
            clone.fcDiscountQueue = new Utils.LimitedQueue(2);
            return clone;
        }

        private void SetDefaultIndustryCode()
        {
            // A configured default major industry code is applied only when the line has none; 0
            // means no default is set.
            if (Defaults.Tax.MajorIndustryCode != 0)
            {
                if (TaxIndustry == null)
                    TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
            }
        }

    }
}
