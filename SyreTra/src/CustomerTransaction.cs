using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.SqlTypes;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a financial transaction performed by a customer.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CustomerTransaction : DrCrTransaction
    {
        internal PostARTrans tran;
        internal PostDatedCheque postPostDated;
        private bool _postDated = false;
        private Customer account;
        private int _transType;

        /// <summary>
        /// Creates a customer transaction.
        /// </summary>
        public CustomerTransaction()
        {

            tran = new PostARTrans();
            tran.UserName = DatabaseContext.CurrentAgentName;
            tran.Debit = tran.Credit = 0;
            tran.ForeignDebit = tran.ForeignCredit = 0;
            tran.ExchangeRate = 1;
            tran.ExtOrderNum = tran.Order_No = tran.Reference2 = string.Empty;
            tran.TxDate = DateTime.Today;
            tran.RepID = tran.Project = tran.CurrencyID = 0;

            this.Date = DateTime.Today;
            this.ModID = ModuleID.ARTx;
            this.isDebitTrans = this.IsDebitPositive;
            this.TransactionType = 0;
            this.IsSplitTax = false;
        }

        /// <summary>
        /// Creates a customer transaction from an existing one.
        /// </summary>
        /// <param name="id">The Internal ID of the existing transaction.</param>
        public CustomerTransaction(long id)
        {

            readOnly = true;

            tran = new PostARTrans();

            DBPostAR row = new DBPostAR();
            row.Get(id);

            tran.AutoIdx = row.AutoIdx;
            tran.AccountLink = row.AccountLink;
            tran.AuditNumber = row.cAuditNumber;
            tran.Credit = row.Credit;
            tran.CurrencyID = row.iCurrencyID;
            tran.Debit = row.Debit;
            tran.Description = row.Description;
            tran.ExchangeRate = row.fExchangeRate;
            tran.ExtOrderNum = row.ExtOrderNum;
            tran.ForeignCredit = row.fForeignCredit;
            tran.ForeignDebit = row.fForeignDebit;
            tran.ForeignOutstanding = row.fForeignOutstanding;
            tran.ForeignTaxAmount = row.fForeignTax;
            tran.Id = row.Id;
            tran.InvNumKey = row.InvNumKey;
            tran.LinkAccCode = row.LinkAccCode;
            tran.Order_No = row.Order_No;
            tran.Outstanding = row.Outstanding;
            tran.Project = row.Project;
            tran.Reference = row.Reference;
            tran.Reference2 = row.cReference2;
            tran.RepID = row.RepID;
            tran.Tax_Amount = row.Tax_Amount;
            tran.TaxTypeID = row.TaxTypeID;
            tran.TillID = row.TillID;
            tran.TrCodeID = row.TrCodeID;
            tran.TxDate = row.TxDate;
            tran.UserName = row.UserName;
            tran.iTransactionType = row.iTransactionType;

            this.isDebitTrans = tran.Debit.Value > 0;
        }

        /// <summary>
        /// Verifies the tema.
        /// </summary>
        /// <returns>True if everything is okay.</returns>
        public override bool Validate()
        {
            base.Validate();

            if (this.TransactionCode == null)
                throw new EvolutionException("Transaction code not specified.");

            if (tran.TxDate.IsNull)
                throw new EvolutionException("Transaction date has not been specified.");

            if (this.TransactionCode as TransactionCode != null)
            {
                if (!IsNullOrZero(tran.Tax_Amount))
                {
                    if (RequiresTaxRate)
                        RejectNull(TaxRate, "A tax amount was specified without a tax rate.");

                    if (!(this.TransactionCode as TransactionCode).Taxable)
                        throw new EvolutionException("Transaction has a tax amount specified but the transaction type is not taxable.");

                    if ((this.TransactionCode as TransactionCode).TaxAccountID == 0)
                        throw new EvolutionException("Transaction has a tax amount specified but the transaction type has no tax account set.");
                }

                if (this.TransactionCode.AsTransactionCode.IsDebitTrans && PostDated)
                    throw new EvolutionException("Only Credit Transactions may be Post Dated Transactions");
            }

            return true;
        }

        /// <summary>
        /// Used to initiate an adjusment to the posted transaction.
        /// </summary>
        internal override void PostExchangeRateAdjustment()
        {
            currency = null;

            tran.CurrencyID = 0;
            tran.ExchangeRate = 0;
            tran.Tax_Amount = 0;
            tran.ForeignTaxAmount = 0;
            foreignAmount = 0;

            Post();
        }

        /// <summary>
        /// Occurs when when the transaction is posted to the ledger. Validates and normalizes
        /// all properties, inserts the transaction into the database and returns whether
        /// the posting was successful.
        /// </summary>
        /// <returns>True if posting was successful, false otherwise.</returns>
        protected override bool OnPost()
        {
            if (this.IsSplitAllocations)
            {
                tax = foreignTax = amount = foreignAmount = 0;

                this.SplitAllocations.CalcValues(this.ExchangeRate);
                this.SplitAllocations.CalcTax(this.ExchangeRate);

                foreignAmount = Utils.CurrencyRound(SplitAllocations.TotalForeignAmount + SplitAllocations.TotalForeignTaxAmount);
                amount = Utils.CurrencyRound(SplitAllocations.TotalAmount + SplitAllocations.TotalTaxAmount);
            }

            Validate();

            try
            {

                if (!PostDated)
                {

                IsSplitTax = InitiateTaxSplit();

                // Set the audit and branch manually.
                tran.AuditNumber = Defaults.Audit;
                tran.TxBranchID = DatabaseContext._ContextBranch.ID;

                tax = 0;

                if (amount < 0)
                {
                    this.TransactionCode.Reversed = true;
                    amount = -amount;
                    foreignAmount = -foreignAmount;
                }

                tran.Credit = tran.Debit = tran.ForeignDebit = tran.ForeignCredit = 0;

                // Regular calculation.
                if (this.TransactionCode as TransactionCode != null)
                {
                    TransactionCode tc = (TransactionCode)this.TransactionCode;
                    isDebitTrans = tc.IsDebitTrans;

                    // Check subaccounts are allowed to do transactions.
                    if (ModID == ModuleID.ARTx && account.MainAccountID != 0)
                    {
                        if (!tc.AllowSubAccTrans)
                            throw new EvolutionException("The specified account has a master account and the transaction type used does not permit posting to sub-accounts");

                        tran.LinkAccCode = account.MainAccountID;
                    }

                }

                if (account.MainAccountID != 0)
                {
                    tran.LinkAccCode = account.ID;
                    this.Account = account.MainAccount;
                }

                // Calculate tax.
                if (tran.Tax_Amount.IsNull && account.ChargeTax)
                    CalculateTax();

                // Calculate splits if the transaction is split.
                if (IsSplitTax && account.ChargeTax)
                    this.CalculateTaxSplits();

                // Store the tax amounts as system level variables, so these
                // amounts could be referenced during the doubly entered transaction.
                tax = Tax;
                foreignTax = ForeignTax;

                // If the transaction code involves a debit and a credit then
                // I need to calculate the GL amounts to save in the transaction.
                // The tax will need to be subtracted from the GL amount.

                if (isDebitTrans)
                {
                    tran.Debit = glDebit = this.Amount;
                    tran.ForeignDebit = glForeignDebit = this.ForeignAmount;
                    glCredit = this.Amount - tax;
                    glForeignCredit = this.ForeignAmount - foreignTax;
                }
                else
                {
                    tran.Credit = glCredit = this.Amount;
                    tran.ForeignCredit = glForeignCredit = this.ForeignAmount;
                    glDebit = this.Amount - tax;
                    glForeignDebit = this.ForeignAmount - foreignTax;
                }

                tran.Outstanding = this.MaxOutstanding;
                tran.ForeignOutstanding = this.MaxForeignOutstanding;

                tran.AutoIdx = SqlInt64.Null;

                tran.TxBranchID = DatabaseContext._ContextBranch.ID;

                tran.GLTaxAccountID = getTaxAccountID(this.TransactionCode as TransactionCode);

                tran.Execute();

                if (this.TransactionCode as TransactionCode != null)
                    postGL(this.TransactionCode as TransactionCode);

                return true;
                }
                else
                {
                    // Set up Post Dated Cheque which is a class of its own
                    postPostDated = new PostDatedCheque();
                    postPostDated.Amount = this.Amount;
                    postPostDated.ForeignAmount = this.ForeignAmount;
                    postPostDated.Customer = this.Customer;
                    postPostDated.Date = this.Date;
                    postPostDated.Description = this.Description;
                    postPostDated.ExchangeRate = this.ExchangeRate;
                    postPostDated.OrderNumber = this.OrderNo;
                    postPostDated.Project = this.Project;
                    postPostDated.Reference = this.Reference;
                    postPostDated.Reference2 = this.Reference2;
                    postPostDated.SalesRep = this.SalesRep;
                    postPostDated.Tax = this.Tax;
                    postPostDated.TaxType = this.TaxRate;
                    postPostDated.TransactionCode = this.TransactionCode;
                    postPostDated.Save();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.TransactionCode.Reversed = false;
            }
        }

        private void postGL(TransactionCode tranCode)
        {
            GLTransaction gl = new GLTransaction();
            gl.ARAPAccountID = account.ID;
            gl.ModID = this.ModID;
            gl.Date = this.Date;
            gl.Description = this.Description;
            gl.Reference = this.Reference;
            gl.Reference2 = this.Reference2;
            gl.OrderNo = this.OrderNo;
            gl.ExtOrderNo = this.ExtOrderNo;
            gl.ProjectID = this.ProjectID;
            gl.Currency = this.Currency;
            gl.ExchangeRate = this.ExchangeRate;
            gl.TransactionCode = tranCode;
            gl.Tax = this.tax;
            gl.TaxRateID = 0;
            gl.ForeignTax = this.foreignTax;
            gl.TaxAccountID = getTaxAccountID(tranCode);
            gl.TaxIndustry = this.TaxIndustry;
            gl.Tax = this.tax;
            gl.TaxRate = null;

            gl.AccountID = tranCode.DebitAccountID;
            if (isDebitTrans)
            {
                OnOverrideControlAccount(gl);
                OnOverrideDebitAccount(gl);
            }
            else
                OnOverrideCreditAccount(gl);

            gl.Debit = glDebit;
            gl.ForeignDebit = glForeignDebit;

            // Validate allocations rounding is not greater than the exchange rate tolerance.
            if (!isDebitTrans)
                SplitAllocations.ValidateRounding(glDebit, glForeignDebit);

            if (!this.isDebitTrans && this.IsSplitAllocations)
            {
                double splitTotal = 0;
                double foreignSplitTotal = 0;
                foreach (SplitAllocation sa in this.SplitAllocations)
                {
                    splitTotal += Math.Abs(sa.Amount);
                    foreignSplitTotal += Math.Abs(sa.ForeignAmount);
                }

                if (Utils.CurrencyRound(splitTotal) > Utils.CurrencyRound(gl.Debit))
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");

                gl.EffectiveDebit -= splitTotal;
                gl.EffectiveForeignDebit -= foreignSplitTotal;
            }

            if (gl.Debit != 0 || !this.IsSplitAllocations)
                if (!onPostingGLDebit(gl))
                    gl.Post();

            if (!this.isDebitTrans)
            {
                foreach (SplitAllocation split in this.SplitAllocations)
                {
                    GLTransaction splitGL = (GLTransaction)gl.Clone();
                    splitGL.Account = split.Account;
                    splitGL.Debit = Math.Abs(split.Amount);
                    splitGL.ForeignDebit = Math.Abs(split.ForeignAmount);
                    if (split.IsProjectSet)
                        splitGL.Project = split.Project;
                    if (split.IsDescriptionSet)
                        splitGL.Description = split.Description;

                    if (!onPostingGLDebit(splitGL))
                        splitGL.Post();
                }
            }

            gl.ClearAmounts();

            gl.AccountID = tranCode.CreditAccountID;
            if (isDebitTrans)
                OnOverrideCreditAccount(gl);
            else
            {
                OnOverrideControlAccount(gl);
                OnOverrideDebitAccount(gl);
            }
            gl.Tax = 0;
            gl.ForeignTax = 0;
            gl.Credit = glCredit;
            gl.ForeignCredit = glForeignCredit;

            // Validate allocations rounding is not greater than the exchange rate tolerance.
            if (isDebitTrans)
                SplitAllocations.ValidateRounding(glCredit, glForeignCredit);

            if (this.isDebitTrans && this.IsSplitAllocations)
			{

                double splitTotal = 0;
                double foreignSplitTotal = 0;
                foreach (SplitAllocation sa in this.SplitAllocations)
                {
                    sa.CalcValues(this.ExchangeRate);
                    if (IsSplitTax)
                        sa.CalcTax(this.ExchangeRate);

                    splitTotal += Math.Abs(sa.Amount);
                    foreignSplitTotal += Math.Abs(sa.ForeignAmount);
                }

                if (Utils.CurrencyRound(splitTotal) > Utils.CurrencyRound(gl.Credit))
                    throw new EvolutionException("The combined transaction split allocation is greater than the original net transaction amount");

                gl.EffectiveCredit -= splitTotal;
                gl.EffectiveForeignCredit -= foreignSplitTotal;
            }

            if (gl.Credit != 0 || !this.IsSplitAllocations)
                if (!onPostingGLCredit(gl))
                    gl.Post();

            if (this.isDebitTrans)
            {
                foreach (SplitAllocation split in this.SplitAllocations)
                {
                    GLTransaction splitGL = (GLTransaction)gl.Clone();
                    splitGL.Account = split.Account;
                    splitGL.Credit = Math.Abs(split.Amount);
                    splitGL.ForeignCredit = Math.Abs(split.ForeignAmount);
                    if (split.IsProjectSet)
                        splitGL.Project = split.Project;
                    if (split.IsDescriptionSet)
                        splitGL.Description = split.Description;

                    if (!onPostingGLCredit(splitGL))
                        splitGL.Post();
                }
            }


            if (this.Customer.ChargeTax && this.TransactionCode != null
                && this.TransactionCode.AsTransactionCode.Taxable || this.Tax != 0)
            {
                gl.AccountID = tranCode.TaxAccountID;
                OnOverrideTaxControlAccount(tranCode, gl);
                gl.ClearAmounts();

                double taxAmount = this.Amount;
                double taxForeignAmount = this.ForeignAmount;

                foreach (SplitAllocation split in this.SplitAllocations)
                    if (split.TaxType != null)
                    {
                        SplitTaxAllocations.Add((GLAccount)gl.Account, split.Project, split.TaxAmount);
                        taxAmount -= Math.Abs(split.Amount);
                        taxForeignAmount -= Math.Abs(split.ForeignAmount);
                    }

                if (isDebitTrans)
                {
                    gl.Credit = !IsSplitTax ? tax : taxAmount;
                    gl.ForeignCredit = !IsSplitTax ? foreignTax : taxForeignAmount;
                }
                else
                {
                    gl.Debit = !IsSplitTax ? tax : taxAmount;
                    gl.ForeignDebit = !IsSplitTax ? foreignTax : taxForeignAmount;
                }
                gl.Tax = 0;
                gl.ForeignTax = 0;
                gl.TaxRateID = 0;
                gl.TaxAccountID = 0;
                gl.ModID = ModuleID.TaxAR;

                if (IsSplitTaxAllocations)
                {
                    double splitAmount = 0;
                    double splitForeignAmount = 0;

                    foreach (SplitTaxAllocation split in this.SplitTaxAllocations)
                    {
                        split.CalcValues(this.ExchangeRate);
                        splitAmount += Math.Abs(split.Amount);
                        splitForeignAmount += Math.Abs(split.ForeignAmount);
                    }

                    if (Utils.CurrencyRound(splitAmount) != Utils.CurrencyRound(taxAmount))
                    {
                        this.SplitTaxAllocations.ValidateRounding(splitAmount, splitForeignAmount);
                        this.SplitTaxAllocations.ValidateRounding(taxAmount, taxForeignAmount);
                        splitAmount = splitForeignAmount = 0;
                        foreach (SplitTaxAllocation split in this.SplitTaxAllocations)
                        {
                            split.CalcValues(this.ExchangeRate);
                            splitAmount += Math.Abs(split.Amount);
                            splitForeignAmount += Math.Abs(split.ForeignAmount);
                        }
                    }

                    if (Utils.CurrencyRound(splitAmount) > Utils.CurrencyRound(taxAmount))
                        throw new EvolutionException("The combined transaction split tax allocation is greater than the original net transaction tax amount");

                    if (Utils.CurrencyRound(splitAmount) < Utils.CurrencyRound(taxAmount))
                        throw new EvolutionException("The combined transaction split tax allocation is less than the original net transaction tax amount");

                    if (isDebitTrans)
                    {
                        gl.EffectiveCredit -= splitAmount;
                        gl.EffectiveForeignCredit -= splitForeignAmount;
                    }
                    else
                    {
                        gl.EffectiveDebit -= splitAmount;
                        gl.EffectiveForeignDebit -= splitForeignAmount;
                    }
                }

                if (gl.Credit != 0 || gl.Debit != 0 || !this.IsSplitTaxAllocations)
                    if (!onPostingGLVat(gl))
                        gl.Post();

                // Validate rounding on split tax allocations are not more than exchange rate tolernace
                SplitTaxAllocations.ValidateRounding(taxAmount, taxForeignAmount);

                foreach (SplitTaxAllocation split in this.SplitTaxAllocations)
                {
                    GLTransaction splitGL = (GLTransaction)gl.Clone();
                    splitGL.Account = split.TaxAccount;
                    if (isDebitTrans)
                    {
                        splitGL.Credit = Math.Abs(split.Amount);
                        splitGL.ForeignCredit = Math.Abs(split.ForeignAmount);
                    }
                    else
                    {
                        splitGL.Debit = Math.Abs(split.Amount);
                        splitGL.ForeignDebit = Math.Abs(split.ForeignAmount);
                    }

                    if (split.IsProjectSet)
                        splitGL.Project = split.Project;
                    if (split.IsDescriptionSet)
                        splitGL.Description = split.Description;

                    if (!onPostingGLVat(splitGL))
                        splitGL.Post();
                }
            }
        }

        /// <summary>
        /// Manually calculates tax from the Regtax table.
        /// /If you have specified a zero
        /// tax amount, then SyreTra will not charge any tax and yoou
        /// will not be able to calculate tax automatically.
        /// </summary>
        public void CalculateTax()
        {
            if (this.TransactionCode as TransactionCode != null)
            {
                TransactionCode tc = (TransactionCode)(this.TransactionCode);

                if (!account.ChargeTax)
                {
                    this.ForeignTax = this.Tax = 0;
                    this.TaxRate = null;
                }
                else if (tc.Taxable && !IsSplitTax)
                {
                    if (this.TaxRate == null)
                    {
                        if (tc.TaxRateID == 0)
                            throw new EvolutionException("Transaction code is taxable but no tax type was specified nor is a default type set on the transaction code.");
                        this.TaxRate = new TaxRate(tc.TaxRateID);
                    }
                    this.Tax = Utils.CurrencyRound(Utils.CalcTaxFromIncl(this.amount, this.TaxRate.Rate));
                    this.ForeignTax = Utils.CurrencyRound(Utils.CalcTaxFromIncl(this.foreignAmount, this.TaxRate.Rate));
                }
                else if (tc.Taxable && IsSplitTax)
                    this.ForeignTax = this.Tax = 0;
                else
                {
                    this.ForeignTax = this.Tax = 0;
                    this.TaxRate = null;
                }
            }
        }

        /// <summary>
        /// Used to calculate the total tax when the transaction contains split tax transactions.
        /// </summary>
        private void CalculateTaxSplits()
        {
            this.Tax = this.ForeignTax = 0;

            foreach (SplitAllocation split in this.SplitAllocations)
            {
                if (!fcQueue.Contains(FcCalcElement.Amount))
                {
                    if (split.IsTaxSet)
                        this.ForeignTax = this.ForeignTax + split.ForeignTaxAmount;
                    else
                        this.ForeignTax = this.ForeignTax + (Utils.CurrencyRound(Utils.CalcTaxFromExcl(split.ForeignAmount, split.TaxType.Rate)));

                    this.Tax = Utils.FromCurrencyRounded(this.ForeignTax, this.ExchangeRate);
                }
                else
                {
                    if (split.IsTaxSet)
                        this.Tax = this.Tax + split.TaxAmount;
                    else
                        this.Tax = this.Tax + (Utils.CurrencyRound(Utils.CalcTaxFromExcl(split.Amount, split.TaxType.Rate)));

                    this.ForeignTax = Utils.ToCurrencyRounded(this.Tax, this.ExchangeRate);
                }
            }
        }

        private bool InitiateTaxSplit()
        {
            foreach (SplitAllocation split in this.SplitAllocations)
            {
                if (split.TaxType != null)
                    return true;
            }
            return false;
        }

        #region DrCrTransaction Members

        /// <summary>
        /// Gets the module to which the transaction belongs.
        /// </summary>
        public override Module Module
        {
            get { return Module.AR; }
        }

        /// <summary>
        /// Gets/sets the account linked to the transaction.
        /// </summary>
        /// <exception cref="AssignTransactionToVoidAccount" />
        /// <exception cref="AssignTransactionToClosedAccount" />
        public override AccountBase Account
        {
            get
            {
                if (account == null)
                    if (!IsNullOrZero(tran.AccountLink))
                        account = new Customer(tran.AccountLink.Value);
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
                    tran.AccountLink = value.ID;
                    account = (Customer)value;
                    BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                    defaultCurrency();
                    defaultSettlementTerms();
                }
            }
        }

        /// <summary>
        /// Gets/sets the account linked to the transaction.
        /// </summary>
        /// <exception cref="AssignTransactionToVoidAccount" />
        /// <exception cref="AssignTransactionToClosedAccount" />
        public Customer Customer
        {
            get { return (this.Account == null) ? null : this.Account as Customer; }
            set { Account = value; }
        }

        /// <summary>
        /// Gets/sets the ID of the transaction's account.
        /// </summary>
        public override int AccountID
        {
            get { return tran.AccountLink.Value; }
            set
            {
                if (tran.AccountLink.IsNull || tran.AccountLink != value)
                {
                    account = null;
                    tran.AccountLink = value;
                    defaultCurrency();
                    defaultSettlementTerms();
                }
            }
        }

        private void defaultCurrency()
        {
            if (this.Customer != null)
                this.Currency = this.Customer.Currency;
            else
                this.Currency = null;
        }

        private void defaultSettlementTerms()
        {
            if (this.Customer != null)
                this.SettlementTerms = this.Customer.DefaultSettlementTerms;
        }

        /// <summary>
        /// Gets/sets the transaction date.
        /// </summary>
        /// <remarks>Only the date portion of the value is recorded.</remarks>
        public override DateTime Date
        {
            get { return tran.TxDate.Value; }
            set
            {
                tran.TxDate = value.Date;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Gets/sets the transaction's <see cref="SettlementTerms" />.
        /// </summary>
        public override SettlementTerms SettlementTerms
        {
            get
            {
                if (settlementTerms == null)
                    if (tran.SettlementTermsID > 0)
                        settlementTerms = new SettlementTerms(tran.SettlementTermsID.Value);

                return settlementTerms;
            }
            set
            {
                RejectUnsaved(value);

                if (value == null)
                    tran.SettlementTermsID = 0;
                else
                    tran.SettlementTermsID = value.ID;
                settlementTerms = value;
            }
        }

        /// <summary>
        /// Gets/sets the ID of the transaction's <see cref="SettlementTerms" />.
        /// </summary>
        public override int SettlementTermsID
        {
            get { return tran.SettlementTermsID.Value; }
            set
            {
                if (value != tran.SettlementTermsID)
                {
                    tran.SettlementTermsID = value;
                    settlementTerms = null;
                }
            }
        }

        /// <summary>
        /// Gets/sets the transaction code that describes the transaction.
        /// </summary>
        /// <exception cref="AssignTransactionToVoidCode" />
        /// <exception cref="AssignTransactionToClosedCode" />
        public override TransactionCodeBase TransactionCode
        {
            get
            {
                if (tranCode == null)
                    if (!IsNullOrZero(tran.TrCodeID))
                        tranCode = new TransactionCode(tran.TrCodeID.Value);
                return tranCode;
            }
            set
            {
                tranCode = value;
                if (value == null)
                {
                    tran.TrCodeID = 0;
                }
                else
                {
                    if (value.AsTransactionCode.Module == Module.AP)
                        throw new EvolutionException("Cannot use an AP transaction code in an AR transaction.");

                    BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                    tran.TrCodeID = value.ID;
                    if (Description.Length == 0)
                        this.Description = tranCode.Description;
                    if (this.TransactionCode.AsTransactionCode.TaxRateID > 0)
                        this.TaxRateID = this.TransactionCode.AsTransactionCode.TaxRateID;
                }
            }
        }

        /// <summary>
        /// Gets/sets the ID of the transaction code that describes the transaction.
        /// </summary>
        public override int TransactionCodeID
        {
            get { return tran.TrCodeID.Value; }
            set
            {
                tran.TrCodeID = value;
                tranCode = new TransactionCode(value);
            }
        }

        /// <summary>
        /// Gets/sets the transaction's order number.
        /// </summary>
        public override string OrderNo
        {
            get { return tran.Order_No.Value; }
            set { tran.Order_No = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's external order number.
        /// </summary>
        public override string ExtOrderNo
        {
            get { return tran.ExtOrderNum.Value; }
            set { tran.ExtOrderNum = value; }
        }

        /// <summary>
        /// Gets/sets the project to which the transaction is linked.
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
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                project = value;
                if (value == null)
                    tran.Project = 0;
                else
                    tran.Project = value.ID;
            }
        }

        /// <summary>
        /// Gets/sets the ID of the project to which the transaction is linked.
        /// </summary>
        public override int ProjectID
        {
            get { return tran.Project.Value; }
            set { tran.Project = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's description.
        /// </summary>
        public override string Description
        {
            get
            {
                if (tran.Description.IsNull)
                    return string.Empty;
                else
                    return tran.Description.Value;
            }
            set { tran.Description = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's outstanding amount with
        /// regards to settlement.
        /// </summary>
        public override double Outstanding
        {
            get { return tran.Outstanding.Value; }
            internal set { tran.Outstanding = Utils.CurrencyRound(value); }
        }

        /// <summary>
        /// Gets/sets the transaction's foreign currency outstanding amount with
        /// regards to settlement.
        /// </summary>
        public override double ForeignOutstanding
        {
            get { return tran.ForeignOutstanding.Value; }
            internal set { tran.ForeignOutstanding = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's reference.
        /// </summary>
        public override string Reference
        {
            get
            {
                if (tran.Reference.IsNull)
                    return string.Empty;
                else
                    return tran.Reference.Value;
            }
            set { tran.Reference = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's secondary reference.
        /// </summary>
        public override string Reference2
        {
            get
            {
                if (tran.Reference2.IsNull)
                    return string.Empty;
                else
                    return tran.Reference2.Value;
            }
            set { tran.Reference2 = value; }
        }

        /// <summary>
        /// Gets/sets the debit value.
        /// </summary>
        public override double Debit
        {
            get { return tran.Debit.Value; }
            set { throw new EvolutionException("You cannot set the Debit value of an AR transaction. Use the Amount property instead."); }
        }

        /// <summary>
        /// Gets the debit value.
        /// </summary>
        public override double ForeignDebit
        {
            get { return tran.ForeignDebit.Value; }
        }

        /// <summary>
        /// Gets/sets the credit value.
        /// </summary>
        public override double Credit
        {
            get { return tran.Credit.Value; }
            set { throw new EvolutionException("You cannot set the Credit value of an AR transaction. Use the Amount property instead."); }
        }

        /// <summary>
        /// Gets the credit value.
        /// </summary>
        public override double ForeignCredit
        {
            get { return tran.ForeignCredit.Value; }
        }

        /// <summary>
        /// Gets/sets the tax type.
        /// </summary>
        /// <exception cref="AssignTransactionToVoidTax" />
        /// <exception cref="AssignTransactionToClosedTax" />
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
                RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                taxType = value;
                if (value == null)
                    tran.TaxTypeID = 0;
                else
                    tran.TaxTypeID = value.ID;
            }
        }

        /// <summary>
        /// Gets/sets the ID of the tax type.
        /// </summary>
        public override int TaxRateID
        {
            get { if (tran.TaxTypeID.IsNull) return 0; else return tran.TaxTypeID.Value; }
            set { tran.TaxTypeID = value; }
        }

        /// <summary>
        /// Gets/sets the amount of the transaction's tax in the transaction currency.
        /// </summary>
        public override double Tax
        {
            get
            {
                return originalTax;
            }
            set
            {
                originalTax = value;
                tran.Tax_Amount = Math.Abs(originalTax);
                calcTaxValues();
            }
        }

        /// <summary>
        /// Gets/sets the transaction's till.
        /// </summary>
        public int TillID
        {
            get { if (tran.TillID.IsNull) return 0; else return tran.TillID.Value; }
            set { tran.TillID = value; }
        }

        /// <summary>
        /// Gets/sets the transaction's tax major industry code.
        /// </summary>
        public int TaxIndustry
        {
            get { if (tran.MajorIndustryCode.IsNull) return 0; else return tran.MajorIndustryCode.Value; }
            set { tran.MajorIndustryCode = value; }
        }

        /// <summary>
        /// Gets/sets the amount of the transaction's tax in the foreign currency.
        /// </summary>
        public override double ForeignTax
        {
            get
            {
                return foreignOriginalTax;
            }
            set
            {
                foreignOriginalTax = Utils.CurrencyRound(value);
                tran.ForeignTaxAmount = Math.Abs(foreignOriginalTax);

                calcTaxValues();
            }
        }

        /// <summary>
        /// Recalculates tax-related values based on the original tax amount.
        /// </summary>
        protected void calcTaxValues()
        {
            if (!SuppressForeignCalculation)
                if (!fcQueue.Contains(FcCalcElement.Amount))
                    tran.Tax_Amount = originalTax = Utils.FromCurrencyRounded(this.ForeignTax, this.ExchangeRate);
                else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
                    tran.ForeignTaxAmount = foreignOriginalTax = Utils.ToCurrencyRounded(this.Tax, this.ExchangeRate);
        }

        /// <summary>
        /// Gets the identifier of the module to which the transaction belongs.
        /// </summary>
        public override ModuleID ModID
        {
            get { return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value); }
            set { tran.Id = value.ToString("G"); }
        }

        /// <summary>
        /// Gets the audit number the transaction was posted with.
        /// </summary>
        public override string Audit
        {
            get { return tran.AuditNumber.Value; }
        }

        /// <summary>
        /// Gets the internal ID of the transaction.
        /// </summary>
        public override long ID
        {
            get
            {
                if (tran.AutoIdx.IsNull)
                    return 0;
                else
                    return tran.AutoIdx.Value;
            }
        }

        /// <summary>
        /// Gets/sets the branch in which the transaction occurred.
        /// </summary>
        public override Branch Branch
        {
            get
            {
                if (branch == null)
                    if (tran.TxBranchID.Value > 0)
                        this.branch = new Branch(tran.TxBranchID.Value);
                return this.branch;
            }
            set
            {
                RejectTransactionBranchAssignment();
            }
        }

        /// <summary>
        /// Gets the ID of the branch in which the transaction occurred.
        /// </summary>
        public override int BranchID
        {
            get { return tran.TxBranchID.Value; }
            internal set
            {
                RejectTransactionBranchAssignment();
            }
        }

        /// <summary>
        /// Gets/sets the currency in which the transaction took place.
        /// </summary>
        public override Currency Currency
        {
            get
            {
                if (currency == null)
                    if (tran.CurrencyID.Value > 0)
                        this.currency = new Currency(tran.CurrencyID.Value);
                return this.currency;
            }
            internal set
            {
                RejectUnsaved(value);

                if (value == null)
                    tran.CurrencyID = 0;
                else
                    tran.CurrencyID = value.ID;
                this.currency = value;
                defaultExchangeRate();
            }
        }

        /// <summary>
        /// Gets/sets whether the transaction has a post dated cheque.
        /// </summary>
        public bool PostDated
        {
            get { return _postDated; }
            set
            {
                if (_postDated == value) return;
                _postDated = value;
                // No GL Operations associated.
            }
        }

        /// <summary>
        /// Gets/sets the transaction type. <see href="TransactionType"/>
        /// Can be Normal(0),Spot(1) or a POS(2).
        /// </summary>
        public int TransactionType
        {
            get { return _transType; }
            set
            {
                if (_transType == value) return;
                _transType = value;
                // No GL Operations associated.
            }
        }

        /// <summary>
        /// Gets/sets the internal ID of the currency in which the transaction took place.
        /// </summary>
        public override int CurrencyID
        {
            get { return tran.CurrencyID.Value; }
            internal set
            {
                if (value != tran.CurrencyID.Value)
                {
                    tran.CurrencyID = value;
                    currency = null;
                    defaultExchangeRate();
                }
            }
        }

        private void defaultExchangeRate()
        {
            if (this.Customer != null)
                if (this.Customer.Currency != null && this.Currency != null)
                    this.ExchangeRate = this.Customer.Currency.Rates[Date].SellingRate;
                else
                    this.ExchangeRate = 1;
        }

        /// <summary>
        /// Sets the document key that would associate the transaction with its
        /// proper data.
        /// </summary>
        /// <param name="id">The document autoindex.</param>
        internal override void SetDocumentKey(long id)
        {
            tran.InvNumKey = id;
        }

        /// <summary>
        /// Enables you to override the control account.
        /// </summary>
        /// <remarks>
        /// The replacement account must be a Balance Sheet account that will
        /// replace the default control account. If the <see cref="GLTransaction.Account" /> property is
        /// set to another value then this will be ignored and the control account
        /// will not be replaced.
        /// </remarks>
        protected internal override void OnOverrideControlAccount(GLTransaction glTran)
        {
            Customer cust = this.Account as Customer;
            if (cust.Group != null && cust.Group.ControlAccountID != 0)
                glTran.AccountID = cust.Group.ControlAccountID;
        }

        protected internal override void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran)
        {
            glTran.AccountID = getTaxAccountID(tranCode);
        }

        /// <summary>
        /// Enables you to override the debit account.
        /// </summary>
        /// <remarks>
        /// The replacement account must be a Profit and Loss account that will
        /// replace the default debit account. If the <see cref="GLTransaction.Account" /> property is
        /// set to another value then this will be ignored and the account
        /// will not be replaced.
        /// </remarks>
        protected internal override void OnOverrideDebitAccount(GLTransaction glTran)
        {
            if (this.OverrideDebitAccount != null && this.OverrideDebitAccount.ID != 0)
                glTran.AccountID = this.OverrideDebitAccount.ID;
        }

        /// <summary>
        /// Enables you to override the credit account.
        /// </summary>
        /// <remarks>
        /// The replacement account must be a Profit and Loss account that will
        /// replace the default credit account. If the <see cref="GLTransaction.Account" /> property is
        /// set to another value then this will be ignored and the account
        /// will not be replaced.
        /// </remarks>
        protected internal override void OnOverrideCreditAccount(GLTransaction glTran)
        {
            if (this.OverrideCreditAccount != null && this.OverrideCreditAccount.ID != 0)
                glTran.AccountID = this.OverrideCreditAccount.ID;
        }

        private int getTaxAccountID(TransactionCode tranCode)
        {
            Customer cust = this.Account as Customer;
            if (cust.Group != null && cust.Group.TaxControlAccountID != 0)
                return cust.Group.TaxControlAccountID;
            else if (tranCode != null)
                return tranCode.TaxAccountID;
            else
                return 0;
        }

        /// <summary>
        /// Gets/sets the transaction's amount in the transaction currency.
        /// </summary>
        /// <remarks>
        /// The transaction will be posted as a debit or credit depending
        /// on whether <b>Amount</b> is positive or negative.
        /// </remarks>
        public override double Amount
        {
            get { return amount; }
            set
            {
                amount = Utils.CurrencyRound(value);

                fcQueue.Enqueue(FcCalcElement.Amount);

                // Give the amount a value so that when the GL transaction
                // is calculated, it gets the abs() correct (for the GL Transactions)
                if (amount == 0)
                    amount = 1.23e-09;

                calcAmounts();
            }
        }

        /// <summary>
        /// Gets/sets the transaction's amount in the foreign currency.
        /// </summary>
        /// <remarks>
        /// The transaction will be posted as a debit or credit depending
        /// on whether <b>Amount</b> is positive or negative.
        /// </remarks>
        public override double ForeignAmount
        {
            get { return foreignAmount; }
            set
            {
                fcQueue.Enqueue(FcCalcElement.ForeignAmount);

                foreignAmount = value;
                calcAmounts();
            }
        }

        /// <summary>
        /// Gets the exchange rate applied to the values in the transaction.
        /// </summary>
        protected override double getExchangeRate()
        {
            return Math.Round(tran.ExchangeRate.Value, Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Sets the exchange rate applied to the values in the transaction.
        /// </summary>
        protected override void setExchangeRate(double value)
        {
            if (value != 1 && this.Currency == null)
                throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

            ValidateExchangeRate(value);

            tran.ExchangeRate = Math.Round(value, Defaults.EXCHANGE_RATE_PRECISION);
        }

        /// <summary>
        /// Gets a collection of <see cref="SplitAllocation" /> objects that are used when designating
        /// split allocation debits to GL accounts.
        /// </summary>
        public override SplitAllocationCollection SplitAllocations
        {
            get
            {
                if (splitAllocations == null)
                    splitAllocations = new SplitAllocationCollection();

                return splitAllocations;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="Allocation" /> objects that describe allocations to the transaction.
        /// </summary>
        public override AllocationCollection Allocations
        {
            get
            {
                if (allocations == null)
                    allocations = new AllocationCollection(this);

                return allocations;
            }
        }

        internal override SplitTaxAllocationCollection SplitTaxAllocations
        {
            get
            {
                if (splitTaxAllocations == null)
                    splitTaxAllocations = new SplitTaxAllocationCollection();

                return splitTaxAllocations;
            }
        }

        internal override string GetAllocationData()
        {
            object val = DatabaseContext.ExecuteCommandScalar("Select isnull(cAllocs, '') from PostAR where AutoIdx = " + ID.ToString());

            if (val == DBNull.Value)
                throw new EvolutionException("Allocation data could not be located.");

            return (string)val;
        }

        internal override void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding)
        {
            string sql = string.Empty;

            if (string.IsNullOrEmpty(allocData))
                sql = string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAR set cAllocs = Null, Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData, outstanding, foreignOutstanding, ID);
            else
                sql = string.Format(System.Globalization.CultureInfo.InvariantCulture, "update PostAR set cAllocs = '{0}', Outstanding = {1}, fForeignOutstanding = {2} where AutoIdx = {3}", allocData.Replace("'", "''"), outstanding, foreignOutstanding, ID);

            DatabaseContext.ExecuteCommandScalar(sql);
        }

        /// <summary>
        /// Determines if the debit transaction is denoted by a positive <b>Amount</b>.
        /// </summary>
        public override bool IsDebitPositive
        {
            get { return true; }
        }

        internal override bool IsSplitTax
        {
            get
            {
                return isSplitTax;
            }
            set
            {
                isSplitTax = value;
            }
        }

        #endregion

        private SalesRepresentative rep;

        public int SalesRepID
        {
            get { return tran.RepID.Value; }
            set
            {
                tran.RepID = value;
                rep = null;
            }
        }

        public SalesRepresentative SalesRep
        {
            get
            {
                if (rep == null)
                    if (tran.RepID > 0)
                        this.rep = new SalesRepresentative(tran.RepID.Value);

                return this.rep;
            }
            set
            {
                RejectUnsaved(value);

                // Transactions belonging to a branch can only use equal branch repertives.
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                if (value == null)
                    tran.RepID = 0;
                else
                    tran.RepID = value.ID;

                rep = value;
            }
        }

        public GLAccount OverrideDebitAccount
        {
            get { return ovrDebitAccount; }
            set { ovrDebitAccount = value; }
        }

        public GLAccount OverrideCreditAccount
        {
            get { return ovrCreditAccount; }
            set { ovrCreditAccount = value; }
        }

        /// <summary>
        /// Lists all the transactions that match the criteria.
        /// </summary>
        /// <param name="criteria">The criteria selecting the transactions.</param>
        /// <returns>A table containing the transactions.</returns>
        public static DataTable List(string criteria)
        {
            return DBPostAR.List(string.Empty, criteria);
        }

        /// <summary>
        /// Lists all the transactions belonging to the specified account that match the criteria.
        /// </summary>
        /// <param name="account">The account to search through.</param>
        /// <param name="criteria">The criteria selecting the transactions.</param>
        /// <returns>A table containing the transactions.</returns>
        public static DataTable List(AccountBase account, string criteria)
        {
            string clause = criteria;
            if (clause.Length != 0) clause += " and ";
            clause += string.Format("AccountLink = {0}", account.ID);

            return DBPostAR.List(string.Empty, clause);
        }

        /// <summary>
        /// Finds the internal ID of the first transaction that matches the criteria.
        /// </summary>
        /// <param name="criteria">The criteria to search by.</param>
        /// <returns>The internal ID of the account.</returns>
        public static long Find(string criteria)
        {
            return DBPostAR.GetID(criteria);
        }

        /// <summary>
        /// Finds the internal ID of the first transaction that matches the criteria in a given account.
        /// </summary>
        /// <param name="account">The account to search through.</param>
        /// <param name="criteria">The criteria to search by.</param>
        /// <returns>The internal ID of the account.</returns>
        public static long Find(AccountBase account, string criteria)
        {
            if (criteria.Length != 0) criteria += " and ";
            criteria += string.Format("AccountLink = {0}", account.ID);

            return Find(criteria);
        }

        #region RecordBase Members

        /// <summary>
        /// OnAllowBlockedPosting
        /// </summary>
        protected internal override bool OnAllowBlockedPosting()
        {
            return Math.Round(Debit, 2) == 0;
        }

        #endregion RecordBase Members

        /// <summary>
        /// Duplicates the object and breaks the link.
        /// </summary>
        /// <returns>A new object with the same property values.</returns>
        public override object Clone()
        {
            CustomerTransaction trn = (CustomerTransaction)this.MemberwiseClone();
            trn.readOnly = false;
            trn.tran = (PostARTrans)this.tran.Clone();
            trn.allocations = null;
            trn.splitAllocations = null;
            trn.splitTaxAllocations = null;
            trn.tran.AutoIdx = 0;
            return trn;
        }
    }
}
