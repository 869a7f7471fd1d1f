/*
 * Models one general-ledger journal line on top of a PostGLTrans record that holds every column
 * value. The parameterless constructor starts an empty home-currency JL line, and the id
 * constructor copies a stored DBPostGL row into the record and marks the object read-only.
 * Properties read and write the record directly, while the object-valued ones cache a loaded
 * account, tax rate, project, job card or currency that is dropped or replaced when its id
 * changes. Amount and ForeignAmount clear the line, use fcQueue to derive the missing one of home
 * amount, foreign amount and exchange rate, then write one side. OnPost validates, fills defaults,
 * inserts a row and adds the amounts to the session totals.
 */
using SyreTra.Internal.Database;
using SyreTra.Internal.Logical;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

namespace SyreTra
{
    /// <summary>
    /// AutoDual exposes the public members to COM through a dual interface, so reordering or
    /// changing public members changes that interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class GLTransaction : TransactionBase, ICloneable
    {
        /// <summary>
        /// Single source of column values: every property reads or writes it and OnPost executes
        /// it, so the object fields below only cache objects for ids stored here.
        /// </summary>
        internal PostGLTrans tran;
        private Branch branch;
        private TransactionCodeBase tranCode;
        private GLAccount account;
        private GLAccount taxAccount;
        private TaxRate taxType;
        private Project project;
        private JobCard jobCard;
        private Currency currency;
        /// <summary>
        /// Working values for Amount and ForeignAmount; calcAmounts fills whichever one the queue
        /// does not name, and setFinancials copies both into the record.
        /// </summary>
        private double amount;
        private double foreignAmount;
        private double tax;
        private double foreignTax;
        /// <summary>
        /// OnPost joins these into the record's cLineUserFields column just before the insert.
        /// </summary>
        internal UserDefinedFieldCollection userFields;
        /// <summary>
        /// Created with a limit of 2. Amount and ForeignAmount clear it and enqueue the exchange
        /// rate plus one amount, and calcAmounts computes the element that is absent.
        /// </summary>
        protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
        /// <summary>
        /// The three linked values of a foreign-currency calculation; any two determine the third.
        /// </summary>
        public enum FcCalcElement
        {
            Amount,
            ForeignAmount,
            ExchangeRate
        }

        #region Public
        /// <summary>
        /// Starts a writable home-currency line: all amounts zero, rate 1, no currency or project,
        /// user taken from the current agent.
        /// </summary>
        public GLTransaction()
        {
            tran = new PostGLTrans();
            userFields = new UserDefinedFieldCollection();

            tran.UserName = DatabaseContext.CurrentAgentName;
            tran.Debit = tran.Credit = tran.Tax_Amount =
                tran.ForeignDebit = tran.ForeignCredit = tran.ForeignTaxAmount = 0.0;
            tran.ExchangeRate = 1.0;
            tran.CurrencyID = 0;
            tran.Project = 0;

            // Empty strings give the getters a value to return and give the TransactionCode
            // setter's Description.Length test a string to measure.
            Reference = Description = string.Empty;

            ModID = ModuleID.JL;
        }

        /// <summary>
        /// Loads an existing line and marks it read-only; copying AutoIdx makes ID return the
        /// stored row id rather than 0.
        /// </summary>
        public GLTransaction(long id)
        {
            readOnly = true;

            DBPostGL transaction = new DBPostGL();

            // Fills the DBPostGL object with the row for the given id before its columns are
            // copied below.
            transaction.Get(id);

            tran = new PostGLTrans();
            userFields = new UserDefinedFieldCollection();

            tran.AutoIdx = transaction.AutoIdx;
            tran.AccountLink = transaction.AccountLink;
            tran.AuditNumber = transaction.cAuditNumber;
            tran.bPrintCheque = transaction.bPrintCheque;
            tran.cPayeeName = transaction.cPayeeName;
            tran.Credit = transaction.Credit;
            tran.CurrencyID = transaction.iCurrencyID;
            tran.Debit = transaction.Debit;
            tran.Description = transaction.Description;
            tran.DrCrAccount = transaction.DrCrAccount;
            tran.ExchangeRate = transaction.fExchangeRate;
            tran.ExtOrderNum = transaction.ExtOrderNum;
            tran.ForeignCredit = transaction.fForeignCredit;
            tran.ForeignDebit = transaction.fForeignDebit;
            tran.ForeignTaxAmount = transaction.fForeignTax;
            tran.Id = transaction.Id;
            tran.ForeignCredit = transaction.fForeignCredit;
            tran.JobCodeLink = transaction.JobCodeLink;
            tran.MFPID = transaction.JobCodeLink;
            tran.Order_No = transaction.Order_No;
            tran.Period = transaction.Period;
            tran.Project = transaction.Project;
            tran.Reconciled = transaction.bReconciled;
            tran.Reference = transaction.Reference;
            tran.Reference2 = transaction.cReference2;
            tran.Tax_Amount = transaction.Tax_Amount;
            tran.TaxTypeID = transaction.TaxTypeID;
            tran.TrCodeID = transaction.TrCodeID;
            tran.TxDate = transaction.TxDate;
            tran.UserName = transaction.UserName;
        }

        /// <summary>
        /// Passes the criteria text as the filter to DBPostGL.List with an empty first argument and
        /// returns its table.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return DBPostGL.List("", criteria);
        }

        /// <summary>
        /// Appends an AccountLink filter; criteria "Period = 3" with account id 42 becomes "Period
        /// = 3 and AccountLink = 42", and empty criteria gives just "AccountLink = 42". A null
        /// criteria throws at crit.Length.
        /// </summary>
        internal static DataTable List(GLAccount account, string criteria)
        {
            string crit = criteria;
            if (crit.Length > 0) crit += " and ";
            crit += string.Format("AccountLink = {0}", account.ID);
            return GLTransaction.List(crit);
        }

        /// <summary>
        /// Returns whatever row id DBPostGL.GetID yields for the filter text.
        /// </summary>
        public static long Find(string criteria)
        {
            return DBPostGL.GetID(criteria);
        }

        /// <summary>
        /// Moves the amounts to the opposite side. With Credit 100 and ForeignCredit 8, the Debit
        /// setter sets debit 100 and zeroes the credit, then ForeignDebit becomes 8 and zeroes the
        /// foreign credit. A line with both sides zero stays unchanged, because zero setters do not
        /// clear the other side.
        /// </summary>
        internal void Invert()
        {
            double foreign = 0.0;

            if (Debit == 0.0)
            {
                foreign = ForeignCredit;
                Debit = Credit;
                ForeignDebit = foreign;
            }
            else
            {
                foreign = ForeignDebit;
                Credit = Debit;
                ForeignCredit = foreign;
            }
        }

        /// <summary>
        /// Runs Validate first, so a missing date throws before any column is changed or written.
        /// </summary>
        protected override bool OnPost()
        {
            Validate();

            // Audit number and branch always come from Defaults and the context at post time,
            // which is why the Branch setters refuse assignment.
            tran.cLineUserFields = UserFields.ConcatUDFCollection;
            tran.AuditNumber = Defaults.Audit;
            tran.TxBranchID = DatabaseContext._ContextBranch.ID;

            // At rate 1 the foreign columns simply mirror the home ones, and tax is stored as its
            // absolute value, matching the Tax setter.
            if (ExchangeRate == 1.0)
            {
                tran.ForeignDebit = Debit;
                tran.ForeignCredit = Credit;
                tran.ForeignTaxAmount = Math.Abs(Tax);
            }
            else if (tran.CurrencyID > 0)
            {
                // preventative transaction salvation to avoid nasty corruption; a home-only line
                // (no currency, such as an exchange difference at rate 0) carries no foreign amounts
                if (Debit != 0D && ForeignDebit == 0D && !(0 == Debit.ToCurrency(ExchangeRate)))
                    throw new EvolutionException("No foreign GL debit amount specified");
                if (Credit != 0D && ForeignCredit == 0D && !(0 == Credit.ToCurrency(ExchangeRate)))
                    throw new EvolutionException("No foreign GL credit amount specified");
                if (Tax != 0D && ForeignTax == 0D && !(0 == Tax.ToCurrency(ExchangeRate)))
                    throw new EvolutionException("No foreign GL tax amount specified");
            }

            tran.AutoIdx = SqlInt64.Null;   // Ensure new record creation instead of updating existing

            // Session totals change only after Execute returns without throwing, so a failed
            // insert leaves them untouched.
            tran.Execute();

            // Home and foreign debit and credit accumulate per session; tax is not added to any
            // session total.
            Defaults.SessionGLDebit += Debit;
            Defaults.SessionGLCredit += Credit;
            Defaults.SessionGLForeignDebit += ForeignDebit;
            Defaults.SessionGLForeignCredit += ForeignCredit;

            return true;
        }

        /// <summary>
        /// Reads .Value directly, so a null id throws; the constructor sets 0 to avoid that for new
        /// lines.
        /// </summary>
        public int CurrencyID
        {
            get
            {
                return tran.CurrencyID.Value;
            }

            set
            {
                tran.CurrencyID = value;
            }
        }

        /// <summary>
        /// Loads the Currency lazily only for ids above 0, so a home-currency line returns null.
        /// The setter returns early when the value equals the current one, and null writes id 0.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (currency == null)
                    if (tran.CurrencyID > 0)
                        currency = new Currency(tran.CurrencyID.Value);

                return currency;
            }

            set
            {
                // Unsaved currencies are refused before comparing or storing anything.
                RejectUnsaved(value);

                if (AreEqual(Currency, value))
                    return; // Ok, nothing to worry about!

                currency = value;   // Do allow null assignment

                if (currency == null)
                    tran.CurrencyID = 0;
                else
                    tran.CurrencyID = currency.ID;
            }
        }

        public override Module Module
        {
            get
            {
                return Module.GL;
            }
        }

        /// <summary>
        /// Requires a transaction date before the base checks; OnPost depends on this because the
        /// Date getter also throws when unset.
        /// </summary>
        public override bool Validate()
        {
            if (tran.TxDate.IsNull)
                throw new EvolutionException("GL transaction date was not set.");

            return base.Validate();
        }

        /// <summary>
        /// Loads the GLAccount lazily from AccountLink when it is neither null nor zero. Null
        /// clears both id and cache; any other value must be saved and compatible with this line,
        /// and the cast throws for accounts that are not GLAccount.
        /// </summary>
        public override AccountBase Account
        {
            get
            {
                if (account == null)
                    if (!IsNullOrZero(tran.AccountLink))
                        account = new GLAccount(tran.AccountLink.Value);

                return account;
            }

            set
            {
                if (value == null)
                {
                    tran.AccountLink = 0;
                    account = null;
                }
                else
                {
                    RejectUnsaved(value);

                    ValidateTransactionCompatibility(value, this);

                    tran.AccountLink = value.ID;
                    account = (GLAccount)value; // Cast for early error discovery
                }
            }
        }

        /// <summary>
        /// The cached account is dropped only when the id actually changes, so the next Account
        /// read loads the new account and an unchanged id keeps the cache.
        /// </summary>
        public override int AccountID
        {
            get
            {
                return tran.AccountLink.Value;
            }

            set
            {
                if (tran.AccountLink.IsNull || tran.AccountLink != value)
                {
                    account = null;
                    tran.AccountLink = value;
                }
            }
        }

        /// <summary>
        /// Dates are truncated to midnight, and the GL period is recalculated only when the day
        /// changes, so setting the same day with a different time skips the period lookup.
        /// </summary>
        public override System.DateTime Date
        {
            get
            {
                if (tran.TxDate.IsNull)
                    throw new EvolutionException("GL transaction's date is not set.");

                return tran.TxDate.Value;
            }

            set
            {
                if (tran.TxDate.IsNull || tran.TxDate.Value != value.Date)
                {
                    tran.TxDate = value.Date;
                    tran.Period = Defaults.GetGLPeriod(value.Date, true);
                }
            }
        }

        /// <summary>
        /// Raw stored rate; getExchangeRate rounds it to EXCHANGE_RATE_PRECISION, and this setter
        /// skips setExchangeRate's home-currency and range checks.
        /// </summary>
        internal double ExchangeRate
        {
            get { return tran.ExchangeRate.Value; }
            set { tran.ExchangeRate = value; }
        }

        /// <summary>
        /// The kind of code loaded depends on JobCardID at the first read: above 0 gives
        /// JobTransactionCode, otherwise TransactionCode, and the result is then cached. Setting a
        /// code copies its description only when Description is still empty.
        /// </summary>
        public override TransactionCodeBase TransactionCode
        {
            get
            {
                if (tranCode == null)
                    if (!IsNullOrZero(tran.TrCodeID))
                    {
                        if (JobCardID > 0)
                            tranCode = new JobTransactionCode(tran.TrCodeID.Value);
                        else
                            tranCode = new TransactionCode(tran.TrCodeID.Value);
                    }

                return tranCode;
            }

            set
            {
                if (value == null)
                {
                    tran.TrCodeID = 0;
                }
                else
                {
                    RejectUnsaved(value);

                    ValidateTransactionCompatibility(value, this);

                    tran.TrCodeID = value.ID;

                    if (Description.Length == 0)
                        Description = value.Description;
                }

                tranCode = value;
            }
        }

        public override int TransactionCodeID
        {
            get
            {
                return tran.TrCodeID.Value;
            }

            set
            {
                tran.TrCodeID = value;
            }
        }

        public override string OrderNo
        {
            get
            {
                return tran.Order_No.Value;
            }

            set
            {
                tran.Order_No = value;
            }
        }

        public override string ExtOrderNo
        {
            get
            {
                return tran.ExtOrderNum.Value;
            }

            set
            {
                tran.ExtOrderNum = value;
            }
        }

        /// <summary>
        /// Loads the Project lazily when the stored id is neither null nor zero; the setter always
        /// runs the unsaved and compatibility checks, and null writes id 0.
        /// </summary>
        public override Project Project
        {
            get
            {
                if (project == null)
                    if (!IsNullOrZero(tran.Project))
                        project = new Project(tran.Project.Value);

                return project;
            }

            set
            {
                RejectUnsaved(value);

                ValidateTransactionCompatibility(value, this);

                project = value;

                if (value == null) tran.Project = 0; else tran.Project = value.ID;
            }
        }

        public bool IsReconciled
        {
            get { return tran.Reconciled.Value; }
            set { tran.Reconciled = value; }
        }

        public override int ProjectID
        {
            get
            {
                return tran.Project.Value;
            }

            set
            {
                tran.Project = value;
            }
        }

        public override string Description
        {
            get
            {
                return tran.Description.Value;
            }

            set
            {
                tran.Description = value;
            }
        }

        public override string Reference
        {
            get
            {
                return tran.Reference.Value;
            }

            set
            {
                tran.Reference = value;
            }
        }

        public override string Reference2
        {
            get
            {
                return tran.Reference2.Value;
            }

            set
            {
                tran.Reference2 = value;
            }
        }

        public bool IsSTGLDocLine
        {
            get
            {
                return tran.IsSTGLDocLine.Value;
            }
            set
            {
                tran.IsSTGLDocLine = value;

            }
        }

        /// <summary>
        /// Shares the iInvLineID column with iInvLineLongID; this getter downcasts the long value
        /// through Utils.TransitionIntDownCast.
        /// </summary>
        public int iInvLineID
        {
            get
            {
                return Utils.TransitionIntDownCast(tran.iInvLineID.Value);
            }

            set
            {
                tran.iInvLineID = value;
            }
        }

        public long iInvLineLongID
        {
            get
            {
                return tran.iInvLineID.Value;
            }

            set
            {
                tran.iInvLineID = value;
            }
        }

        /// <summary>
        /// Unrounded debit from the last assignment; the record keeps only the rounded amount.
        /// </summary>
        internal double TrueDebit { get; private set; }

        /// <summary>
        /// A negative value is stored as a credit, so Debit = -50 gives Credit 50 and debit 0. The
        /// value is rounded with Utils.CurrencyRound, except that exactly 1.23E-9 is kept as given
        /// when rounding yields less. Only a nonzero debit clears the credit and TrueCredit;
        /// assigning 0 leaves an existing credit in place.
        /// </summary>
        public override double Debit
        {
            get
            {
                return tran.Debit.Value;
            }

            set
            {
                if (value < 0)
                {
                    Credit = -value;
                    return;
                }

                tran.Debit = Math.Max(Utils.CurrencyRound(TrueDebit = value),
                                      (value == 1.23E-9) ?
                                      1.23E-9 : 0);

                if ((value != 0))
                    tran.Credit = TrueCredit = 0;
            }
        }

        internal double TrueForeignDebit { get; private set; }
        private double ForeignDebitRaw { get; set; }
        /// <summary>
        /// Foreign counterpart of Debit without the special small value: negatives become a foreign
        /// credit, the raw and unrounded values are kept, and a nonzero value zeroes the foreign
        /// credit with its True and Raw copies.
        /// </summary>
        internal double ForeignDebit
        {
            get
            {
                return tran.ForeignDebit.Value;
            }

            set
            {
                if (value < 0)
                {
                    // The chained assignment sets ForeignCreditRaw first, then the ForeignCredit
                    // setter stores the same value again along with the rounded column.
                    ForeignCredit = ForeignCreditRaw = -value;
                    return;
                }

                ForeignDebitRaw = value;
                tran.ForeignDebit = Utils.CurrencyRound(
                    TrueForeignDebit = value);

                if (value != 0)
                    tran.ForeignCredit
                        = TrueForeignCredit
                        = ForeignCreditRaw = 0;
            }
        }

        internal double TrueCredit { get; private set; }

        /// <summary>
        /// Mirror of Debit: negatives become a debit, the value is rounded except for exactly
        /// 1.23E-9, and only a nonzero credit clears the debit and TrueDebit.
        /// </summary>
        public override double Credit
        {
            get
            {
                return tran.Credit.Value;
            }

            set
            {
                if (value < 0)
                {
                    Debit = -value;
                    return;
                }

                tran.Credit = Math.Max(Utils.CurrencyRound(TrueCredit = value),
                                       (value == 1.23E-9) ?
                                       1.23E-9 : 0);

                if (value != 0)
                    tran.Debit = TrueDebit = 0;
            }
        }

        internal double TrueForeignCredit { get; private set; }
        private double ForeignCreditRaw { get; set; }
        /// <summary>
        /// Mirror of ForeignDebit: negatives become a foreign debit, and a nonzero value zeroes the
        /// foreign debit with its True and Raw copies.
        /// </summary>
        internal double ForeignCredit
        {
            get
            {
                return tran.ForeignCredit.Value;
            }

            set
            {
                if (value < 0)
                {
                    ForeignDebit = ForeignDebitRaw = -value;
                    return;
                }

                ForeignCreditRaw = value;
                tran.ForeignCredit = Utils.CurrencyRound(
                    TrueForeignCredit = value);

                if (value != 0)
                    tran.ForeignDebit
                        = TrueForeignDebit
                        = ForeignDebitRaw = 0;
            }
        }

        /// <summary>
        /// Same net figure as EffectiveDebit but taken from the unrounded True values.
        /// </summary>
        internal double TrueEffectiveDebit { get { return TrueDebit - TrueCredit; } }

        /// <summary>
        /// Net debit, negative when the line is a credit. The setter clears Credit for 0 because
        /// Debit = 0 alone would leave it; -20 goes through the Debit setter to Credit 20 with
        /// debit 0.
        /// </summary>
        public double EffectiveDebit
        {
            get { return Debit - Credit; }
            set
            {
                if (value == 0)
                    Credit = 0.0;

                Debit = value;
            }
        }

        /// <summary>
        /// Same pattern for foreign amounts: 0 clears the foreign credit, and a negative value ends
        /// up as a foreign credit.
        /// </summary>
        public double EffectiveForeignDebit
        {
            get { return ForeignDebit - ForeignCredit; }
            set
            {
                if (value == 0)
                    ForeignCredit = 0.0;

                ForeignDebit = value;
            }
        }

        internal double TrueEffectiveCredit { get { return TrueCredit - TrueDebit; } }

        /// <summary>
        /// Net credit; 0 clears Debit explicitly, and a negative value is routed by the Credit
        /// setter to the debit side.
        /// </summary>
        public double EffectiveCredit
        {
            get { return Credit - Debit; }
            set
            {
                if (value == 0)
                    Debit = 0.0;
                
                Credit = value;
            }
        }

        /// <summary>
        /// Foreign net credit; 0 clears the foreign debit, and a negative value becomes a foreign
        /// debit.
        /// </summary>
        public double EffectiveForeignCredit
        {
            get { return ForeignCredit - ForeignDebit; }
            set
            {
                if (value == 0)
                    ForeignDebit = 0.0;

                ForeignCredit = value;
            }
        }

        /// <summary>
        /// Lazily loaded from TaxTypeID when it is neither null nor zero; null clears the id, and
        /// other values must be saved and compatible before their id is stored.
        /// </summary>
        public override TaxRate TaxRate
        {
            get
            {
                if (taxType == null)
                    if (!IsNullOrZero(tran.TaxTypeID))
                        taxType = new TaxRate(tran.TaxTypeID.Value);

                return taxType;
            }

            set
            {
                if (value == null)
                {
                    tran.TaxTypeID = 0;
                }
                else
                {
                    RejectUnsaved(value);

                    ValidateTransactionCompatibility(value, this);

                    tran.TaxTypeID = value.ID;
                }

                taxType = value;
            }
        }

        /// <summary>
        /// A null id reads as 0. The setter treats null as 0, so assigning 0 to an unset id changes
        /// nothing, and any real change drops the cached TaxRate.
        /// </summary>
        public override int TaxRateID
        {
            get
            {
                if (tran.TaxTypeID.IsNull)
                    return 0;

                return tran.TaxTypeID.Value;
            }

            set
            {
                if (Utils.Coalesce(tran.TaxTypeID, 0) != value)
                {
                    tran.TaxTypeID = value;
                    taxType = null;
                }
            }
        }

        internal double TrueTax { get; private set; }

        /// <summary>
        /// The rounded tax keeps its sign in the getter, while the column stores its absolute
        /// value: Tax = -15 stores 15 in Tax_Amount and Tax still returns -15.
        /// </summary>
        public override double Tax
        {
            get { return originalTax; }

            set
            {
                originalTax = (TrueTax = value).CurrencyRound();
                tran.Tax_Amount = Math.Abs(originalTax);
            }
        }

        /// <summary>
        /// Loads the tax GLAccount lazily only for ids above 0; the setter refuses unsaved
        /// accounts, writes id 0 for null and replaces the cache.
        /// </summary>
        public GLAccount TaxAccount
        {
            get
            {
                if (taxAccount == null)
                    if (tran.GLTaxAccountID > 0)
                        taxAccount = new GLAccount(tran.GLTaxAccountID.Value);

                return taxAccount;
            }

            set
            {
                RejectUnsaved(value);

                if (value == null)
                    tran.GLTaxAccountID = 0;
                else
                    tran.GLTaxAccountID = value.ID;

                taxAccount = value;
            }
        }

        /// <summary>
        /// Drops the cached tax account only when the id changes or was unset, so the next
        /// TaxAccount read reloads it.
        /// </summary>
        public int TaxAccountID
        {
            get { return tran.GLTaxAccountID.Value; }

            set
            {
                if (tran.GLTaxAccountID.IsNull || value != tran.GLTaxAccountID)
                {
                    tran.GLTaxAccountID = value;
                    taxAccount = null;
                }
            }
        }

        internal double TrueForeignTax { get; private set; }

        /// <summary>
        /// Foreign tax follows the Tax pattern: a signed rounded value for the getter and an
        /// absolute value in ForeignTaxAmount.
        /// </summary>
        public double ForeignTax
        {
            get { return foreignOriginalTax; }

            set
            {
                foreignOriginalTax = (TrueForeignTax = value).CurrencyRound();
                tran.ForeignTaxAmount = Math.Abs(foreignOriginalTax);
            }
        }
        public override string Audit
        {
            get { return tran.AuditNumber.Value; }
        }

        /// <summary>
        /// Returns 0 for a line that is not stored; OnPost nulls AutoIdx before Execute so that a
        /// new row is created.
        /// </summary>
        public override long ID
        {
            get
            {
                if (tran.AutoIdx.IsNull)
                    return 0;

                return tran.AutoIdx.Value;
            }
        }
        /// <summary>
        /// Loads the Branch only when TxBranchID is above 0; assignment is always rejected because
        /// OnPost takes the branch from the database context.
        /// </summary>
        public override Branch Branch
        {
            get
            {
                if (branch == null)
                    if (!tran.TxBranchID.IsNull && tran.TxBranchID.Value > 0)
                        branch = new Branch(tran.TxBranchID.Value);

                return branch;
            }

            set
            {
                RejectTransactionBranchAssignment();
            }
        }
        /// <summary>
        /// The internal setter also rejects assignment, so the id only changes when OnPost writes
        /// it.
        /// </summary>
        public override int BranchID
        {
            get { return tran.TxBranchID.Value; }
            internal set { RejectTransactionBranchAssignment(); }
        }

        /// <summary>
        /// Stored as the enum member's name; the getter parses that text back and throws if it is
        /// not a ModuleID name.
        /// </summary>
        public override ModuleID ModID
        {
            get { return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value); }
            set { tran.Id = value.ToString(); }
        }

        /// <summary>
        /// Maps to the DrCrAccount column that the loading constructor copies.
        /// </summary>
        internal int ARAPAccountID
        {
            get { return tran.DrCrAccount.Value; }
            set { tran.DrCrAccount = value; }
        }

        public int TaxIndustry
        {
            get { return tran.MajorIndustryCode.Value; }
            set { tran.MajorIndustryCode = value; }
        }

        /// <summary>
        /// Stores the job card id as a long and downcasts it on read through
        /// Utils.TransitionIntDownCast.
        /// </summary>
        public int JobCardID
        {
            get { return Utils.TransitionIntDownCast(tran.JobCodeLink.Value); }
            set { tran.JobCodeLink = value; }
        }

        /// <summary>
        /// Loads the JobCard lazily when the link is nonzero; a non-null value must be saved and
        /// compatible before its id is stored, and null writes 0.
        /// </summary>
        public JobCard JobCard
        {
            get
            {
                if (jobCard == null && tran.JobCodeLink != 0)
                    jobCard = new JobCard(Utils.TransitionIntDownCast(tran.JobCodeLink.Value));

                return jobCard;
            }

            set
            {
                if (value == null)
                {
                    tran.JobCodeLink = 0;
                }
                else
                {
                    RejectUnsaved(value);

                    ValidateTransactionCompatibility(value, this);

                    tran.JobCodeLink = value.ID;
                }

                jobCard = value;
            }
        }

        internal UserDefinedFieldCollection UserFields
        {
            get
            {
                return userFields;
            }
        }

        /// <summary>
        /// Describes the side, account and amount, for example "Debiting Cash (1000) : 250.00"; a
        /// line with neither side above zero falls back to base.ToString. N2 formatting follows the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            string d = string.Empty;

            if (Debit > 0)
                d += "Debiting ";
            else if (Credit > 0)
                d += "Crediting ";
            else
                return base.ToString();

            if (Account != null)
                d += string.Format("{0} ({1})", Account.Description, Account.Code);

            d += string.Format(" : {0:N2}", (Debit + Credit));

            return d;
        }

        /// <summary>
        /// Clears readOnly on the clone only, so a loaded line stays read-only and its copy is
        /// writable. MemberwiseClone copies the fields, including the cached objects, userFields
        /// and fcQueue, by reference, so only the record is cloned so that the two lines do not
        /// share column values.
        /// </summary>
        public object Clone()
        {
            GLTransaction newGL = (GLTransaction)MemberwiseClone();
            newGL.readOnly = false;

            newGL.tran = (PostGLTrans)tran.Clone();
            newGL.tran.ReturnValue = 0;
            return newGL;
        }


        /// <summary>
        /// GL lines never allow posting against blocked entries.
        /// </summary>
        protected internal override bool OnAllowBlockedPosting()
        {
            return false;
        }

        /// <summary>
        /// The chained assignment runs right to left through the setters, so the rounded columns
        /// and their True and Raw copies all become zero.
        /// </summary>
        internal void ClearAmounts()
        {
            ForeignDebit = ForeignCredit
                       = ForeignTax
                       = Credit = Debit = Tax = 0;
        }

        /// <summary>
        /// Calculates debit/credit and foreign debit/credit amounts, based on the exchange rate
        /// and home currency amount, then assigns the results to this GLTransaction object.
        /// </summary>
        /// <param name="amount">A floating point number containing the amount.</param>
        /// <param name="isDebit">If true, is a debit, else a credit.</param>
        /// <remarks>The exchange rate is defaulted to 1.0 (that is, we're using the home currency).</remarks>
        public void Amount(double amount, bool isDebit)
        {
            // Clearing first keeps stale amounts from surviving a side change. Rate 1 always
            // passes setExchangeRate's home-currency check. With Amount and ExchangeRate queued,
            // calcAmounts computes foreignAmount from amount, and setFinancials writes the sides,
            // so Amount(-100, true) ends up as a credit of 100.
            ClearAmounts();
            fcQueue.Clear();
            fcQueue.Enqueue(FcCalcElement.ExchangeRate);    // Exchange rate is volunteered now,
            setExchangeRate(1.0);                           // but setting the value may change it.

            fcQueue.Enqueue(FcCalcElement.Amount);
            this.amount = amount;
            calcAmounts();
            setFinancials(isDebit);
        }

        /// <summary>
        /// Calculates debit/credit and foreign debit/credit amounts, based on the exchange rate
        /// in the Currency object's Rates collection and the supplied foreign amount then assigns
        /// the results to this GLTransaction object.
        /// </summary>
        /// <param name="foreignAmount">The amount to appear in the GLTransaction object's 
        /// ForeignDebit or ForeignCredit property.</param>
        /// <param name="isDebit">If true, this is a debit, else a credit.</param>
        /// <remarks>A foreign currency specified in the Currency property is required!</remarks>
        public void ForeignAmount(double foreignAmount, bool isDebit)
        {
            // ValidateForeign either throws or returns true, so the rate always comes from the
            // currency's buying rate for Date, which must already be set.
            double exchangeRate = ValidateForeign() ? Currency.Rates[Date].BuyingRate : 1.0;

            ForeignAmount(foreignAmount, isDebit, exchangeRate);
        }

        /// <summary>
        /// Calculates debit/credit and foreign debit/credit amounts, based on the exchange rate
        /// and supplied foreign amount then assigns the results to this GLTransaction object.
        /// </summary>
        /// <param name="foreignAmount">The amount to appear in the GLTransaction object's 
        /// ForeignDebit or ForeignCredit property.</param>
        /// <param name="isDebit">If true, this is a debit, else a credit.</param>
        public void ForeignAmount(double foreignAmount, bool isDebit, double exchangeRate)
        {
            // Order matters: the currency check precedes clearing, the rate is set and rounded
            // before calcAmounts, and with ForeignAmount queued calcAmounts computes the home
            // amount from the foreign amount at the rounded rate.
            ValidateForeign();
            ClearAmounts();
            fcQueue.Clear();
            fcQueue.Enqueue(FcCalcElement.ExchangeRate);    // Exchange rate was volunteered, but
            setExchangeRate(exchangeRate);                  // supplied value may be different.

            fcQueue.Enqueue(FcCalcElement.ForeignAmount);
            this.foreignAmount = foreignAmount;
            calcAmounts();
            setFinancials(isDebit);
        }

        /// <summary>
        /// A null or zero currency id throws; otherwise the method returns true.
        /// </summary>
        private bool ValidateForeign()
        {
            if (tran.CurrencyID.IsNull || tran.CurrencyID == 0)
                throw new EvolutionException("No currency specified for the ledger transaction.");

            return true;
        }

        /// <summary>
        /// Rounds the stored rate to EXCHANGE_RATE_PRECISION places before it is used in a
        /// conversion.
        /// </summary>
        private double getExchangeRate()
        {
            return Math.Round(tran.ExchangeRate.Value, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Any rate other than 1 needs a currency, so home-currency lines stay at 1. The value
        /// passes TransactionBase.ValidateExchangeRate and is stored rounded to
        /// EXCHANGE_RATE_PRECISION places.
        /// </summary>
        private void setExchangeRate(double value)
        {
            if ((value != 1.0) && (Currency == null))
                throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

            TransactionBase.ValidateExchangeRate(value);

            tran.ExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Computes the one element the queue does not name from the other two; with the two
        /// elements queued by Amount or ForeignAmount, exactly one branch runs.
        /// </summary>
        protected internal void calcAmounts()
        {
            if (!fcQueue.Contains(FcCalcElement.Amount))
                amount = foreignAmount.FromCurrency(getExchangeRate());
            else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
                foreignAmount = amount.ToCurrency(this.ExchangeRate);
            else if (!fcQueue.Contains(FcCalcElement.ExchangeRate))
                setExchangeRate(amount.ToCurrency(foreignAmount));
        }

        /// <summary>
        /// Writes the record columns directly, bypassing the property setters, so nothing is
        /// rounded and the True values stay at the zeros left by ClearAmounts.
        /// </summary>
        private void setFinancials(bool isDebit)
        {
            // The side is chosen from the home amount's sign: a debit request with -80 home and -8
            // foreign stores Credit 80 and ForeignCredit 8.
            bool positive = (amount >= 0) ? true : false;

            if (isDebit)
            {
                if (positive)
                {
                    tran.Debit = amount;
                    tran.ForeignDebit = foreignAmount;
                }
                else
                {
                    tran.Credit = -amount;
                    tran.ForeignCredit = -foreignAmount;
                }
            }
            else
            {
                if (positive)
                {
                    tran.Credit = amount;
                    tran.ForeignCredit = foreignAmount;
                }
                else
                {
                    tran.Debit = -amount;
                    tran.ForeignDebit = -foreignAmount;
                }
            }
        }
        #endregion
    }
}
