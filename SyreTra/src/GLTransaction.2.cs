using System.Collections;
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Class definition of a general ledger transaction
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class GLTransaction : TransactionBase, ICloneable
	{
		internal PostGLTrans tran;
		internal UserDefinedFieldCollection userFields;
		private Branch branch;
		private TransactionCodeBase tranCode;
		private GLAccount account;
		private GLAccount taxAccount;
		private TaxRate taxType;
		private Project project;
		private JobCard jobCard;
		private Currency currency;

		/// <summary>Initialises a new instance of the <see cref="GLTransaction"/> class. This is the opposite of GLTransaction(id).</summary>
		public GLTransaction()
		{
			this.tran = new PostGLTrans();
			this.userFields = new UserDefinedFieldCollection();

			this.tran.UserName = (SqlString)DatabaseContext.CurrentAgentName;
			// New lines start with zero amounts, a rate of 1 and currency 0, so a rate-1 post
			// mirrors the home amounts.
			this.tran.Credit = this.tran.Tax_Amount = this.tran.Debit = 0;
			this.tran.ForeignCredit = this.tran.ForeignTaxAmount = this.tran.ForeignDebit = 0;
			this.tran.ExchangeRate = 1;
			this.tran.CurrencyID = 0;
			this.tran.Project = 0;
			this.Reference = this.Description = string.Empty;

			// New lines default to the JL module.
			this.ModID = ModuleID.JL;
		}

		/// <summary>Initialises a new instance of the GLTransaction class. This will retrieve an existing transaction.</summary>
		public GLTransaction(long id)
		{
			// A transaction loaded by id starts read-only.
			this.readOnly = true;

			var tran = new DBPostGL();
			tran.Get(id);

			this.tran = new PostGLTrans();
			this.userFields = new UserDefinedFieldCollection();

			this.tran.AutoIdx = tran.AutoIdx;
			this.tran.AccountLink = tran.AccountLink;
			this.tran.AuditNumber = tran.cAuditNumber;
			this.tran.bPrintCheque = tran.bPrintCheque;
			this.tran.cPayeeName = tran.cPayeeName;
			this.tran.Credit = tran.Credit;
			this.tran.CurrencyID = tran.iCurrencyID;
			this.tran.Debit = tran.Debit;
			this.tran.Description = tran.Description;
			this.tran.DrCrAccount = tran.DrCrAccount;
			this.tran.ExchangeRate = tran.fExchangeRate;
			this.tran.ExtOrderNum = tran.ExtOrderNum;
			this.tran.ForeignCredit = tran.fForeignCredit;
			this.tran.ForeignDebit = tran.fForeignDebit;
			this.tran.ForeignTaxAmount = tran.fForeignTax;
			this.tran.Id = tran.Id;
			this.tran.ForeignCredit = tran.fForeignCredit;
			this.tran.JobCodeLink = (long)tran.JobCodeLink;
			this.tran.MFPID = (long)tran.JobCodeLink;
			this.tran.Order_No = tran.Order_No;
			this.tran.Period = tran.Period;
			this.tran.Project = tran.Project;
			this.tran.Reconciled = tran.bReconciled;
			this.tran.Reference = tran.Reference;
			this.tran.Reference2 = tran.cReference2;
			this.tran.Tax_Amount = tran.Tax_Amount;
			this.tran.TaxTypeID = tran.TaxTypeID;
			this.tran.TrCodeID = tran.TrCodeID;
			this.tran.TxDate = tran.TxDate;
			this.tran.UserName = tran.UserName;
		}

		/// <summary>Lists GL transactions that match the criteria specified.</summary>
		public static DataTable List(String criteria)
		{
			return DBPostGL.List("", criteria);
		}

		internal static DataTable List(GLAccount account, string criteria)
		{
			string s = criteria;
			// Appends the account filter with "and" only when other criteria are present. An empty
			// criteria gives just the account filter.
			if (s.Length != 0)
				s += " and ";
			s += String.Format("AccountLink = {0}", account.ID);

			return GLTransaction.List(s);
		}

		/// <summary>Finds a specific transaction that matches the criteria specified.</summary>
		/// <param name="criteria">Criteria to search for and will return the first one found.</param>
		/// <returns>ID of the transaction found or 0 if none were found.</returns>
		public static long Find(string criteria)
		{
			return DBPostGL.GetID(criteria);
		}

		internal void Invert()
		{
			double fTmp = 0;
			if (Debit == 0)
			{
				fTmp = ForeignCredit;
				Debit = Credit;
				ForeignDebit = fTmp;
			}
			else
			{
				fTmp = ForeignDebit;
				Credit = Debit;
				ForeignCredit = fTmp;
			}
		}

		/// <summary>Called when posting.</summary>
		/// <returns>True if posting succeeded.</returns>
		protected override bool OnPost()
		{
			// Validate throws on a missing date rather than returning false, so nothing below runs
			// for an undated line.
			Validate();

			tran.cLineUserFields = UserFields.ConcatUDFCollection;
			tran.AuditNumber = Defaults.Audit;
			tran.TxBranchID = DatabaseContext._ContextBranch.ID;

			// At a rate of 1, the foreign amounts are copied from the home amounts. The foreign
			// tax is the absolute tax, so -15 is stored as 15.
			if (ExchangeRate == 1)
			{
				tran.ForeignDebit = Debit;
				tran.ForeignCredit = Credit;
				tran.ForeignTaxAmount = System.Math.Abs(Tax);
			}
			else if (tran.CurrencyID > 0)
			{
				// At any rate other than 1, a line in a foreign currency stops posting when a home
				// amount exists but its foreign counterpart is zero and converts to a nonzero value.
				// A home-only line (no currency, such as an exchange difference at rate 0) carries
				// no foreign amounts.
				if (Debit != 0 && ForeignDebit == 0 && (Utils.ToCurrency(Debit, ExchangeRate)) != 0)
					throw new EvolutionException("No foreign GL debit amount specified");
				if (Credit != 0 && ForeignCredit == 0 && (Utils.ToCurrency(Credit, ExchangeRate)) != 0)
					throw new EvolutionException("No foreign GL credit amount specified");
				if ((Tax != 0 && ForeignTax == 0) && (Utils.ToCurrency(Tax, ExchangeRate)) != 0)
					throw new EvolutionException("No foreign GL tax amount specified");
			}

			// AutoIdx is cleared before Execute, so a line that was loaded or cloned does not post
			// with the id it carried.
			tran.AutoIdx = SqlInt64.Null;

			tran.Execute();

			// Session totals grow only after Execute returns. If Validate or Execute throws, the
			// totals are unchanged.
			Defaults.SessionGLDebit += this.Debit;
			Defaults.SessionGLCredit += this.Credit;
			Defaults.SessionGLForeignDebit += this.ForeignDebit;
			Defaults.SessionGLForeignCredit += this.ForeignCredit;

			return true;
		}

		/// <summary>Sets or gets the id of the currency. 0 (ZAR) means no currency.</summary>
		public int CurrencyID { get { return tran.CurrencyID.Value; } set { tran.CurrencyID = value; } }

		/// <summary>Sets or gets the currency of the record.</summary>
		public Currency Currency
		{
			get
			{
				if (currency == null)
				{
					// Currency id 0 or below yields null, meaning the home currency.
					if (tran.CurrencyID > 0)
						currency = new Currency(tran.CurrencyID.Value);
				}

				return currency;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				// Assigning the currency already held does nothing.
				if (RecordBase.AreEqual(Currency, value))
					return;

				currency = value;

				// Clearing the currency writes id 0 instead of null.
				if (currency == null)
					tran.CurrencyID = 0;
				else
					tran.CurrencyID = currency.ID;
			}
		}

		/// <summary>
		/// Retrieves the module alias.
		/// </summary>
		public override Module Module { get { return Module.GL; } }

		/// <summary>
		/// Validates the transaction.
		/// </summary>
		/// <returns>True if validation was successful.</returns>
		public override bool Validate()
		{
			if (tran.TxDate.IsNull)
				throw new EvolutionException("GL transaction date was not set.");

			return base.Validate();
		}

		/// <summary>
		/// Gets or sets the account that the transaction belongs to.
		/// </summary>
		public override AccountBase Account
		{
			get
			{
				if (account == null && !IsNullOrZero(tran.AccountLink))
					account = new GLAccount(tran.AccountLink.Value);

				return account;
			}
			set
			{
				// Null clears the link without any checks. A non-null account must be saved and
				// compatible with this transaction's branch before it is stored.
				if (value == null)
				{
					tran.AccountLink = 0;
                    account = null;
					return;
				}

				RecordBase.RejectUnsaved(value);
				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				tran.AccountLink = value.ID;
				account = (GLAccount)value;
			}
		}

		///<summary>Gets or sets the ID of the account that the transaction belongs to.</summary>
		public override int AccountID
		{
			get { return tran.AccountLink.Value; }
			// The cached account is dropped only when the id really changes, so the next Account
			// read reloads it.
			set { if (tran.AccountLink.IsNull || tran.AccountLink != value) { account = null; tran.AccountLink = value; } }
		}

		/// <summary>Gets or sets the date of the record.</summary>
		/// <exception cref="EvolutionException">Getting: The date of the record is not set.</exception>
		public override DateTime Date
		{
			get
			{
				if (tran.TxDate.IsNull)
					throw new EvolutionException("GL transaction's date is not set.");

				return tran.TxDate.Value;
			}
			set
			{
				// Only if value date is different
				if (tran.TxDate.IsNull || tran.TxDate.Value != value.Date)
				{
					tran.TxDate = value.Date;
					tran.Period = Defaults.GetGLPeriod(value.Date, true);
				}
			}
		}

		internal double ExchangeRate { get { return tran.ExchangeRate.Value; } set { tran.ExchangeRate = value; } }

		/// <summary>
		/// Gets or sets the transaction code to be used on the transaction.
		/// </summary>
		public override TransactionCodeBase TransactionCode
		{
			get
			{
				if (tranCode == null && !IsNullOrZero(tran.TrCodeID))
				{
					// The code type depends on JobCardID at first read. Set the job card before
					// the code is resolved, because the cached code is not rebuilt afterwards.
					if (this.JobCardID > 0)
						tranCode = new JobTransactionCode(tran.TrCodeID.Value);
					else
						tranCode = new TransactionCode(tran.TrCodeID.Value);
				}

				return tranCode;
			}
			set
			{
				if (value == null)
					tran.TrCodeID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					BranchedRecordBase.ValidateTransactionCompatibility(value, this);

					tran.TrCodeID = value.ID;

					// The code's description fills in only an empty description and never
					// overwrites one already set.
					if (Description.Length == 0)
						Description = value.Description;
				}

				tranCode = value;
			}
		}

		///<summary>Gets or sets the ID of the transaction code.</summary>
		public override int TransactionCodeID { get { return tran.TrCodeID.Value; } set { tran.TrCodeID = value; } }
		///<summary>Gets or sets the order number.</summary>
		public override string OrderNo { get { return tran.Order_No.Value; } set { tran.Order_No = value; } }
		///<summary>Gets or sets the external order number.</summary>
		public override string ExtOrderNo { get { return tran.ExtOrderNum.Value; } set { tran.ExtOrderNum = value; } }

		/// <summary>The GLTransaction project</summary>
		public override Project Project
		{
			get
			{
				if (project == null && !IsNullOrZero(tran.Project))
					project = new Project(tran.Project.Value);

				return project;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				project = value;
				if (value == null)
					tran.Project = 0;
				else
					tran.Project = value.ID;
			}
		}

		///<summary>Gets or Sets whether a transaction is already reconsiled.</summary>
		public bool IsReconciled { get { return tran.Reconciled.Value; } set { tran.Reconciled = value; } }

		///<summary>Gets or sets the ID of the project.</summary>
		public override int ProjectID { get { return tran.Project.Value; } set { tran.Project = value; } }

		/// <summary>Gets or sets the description of the transaction.</summary>
		public override string Description { get { return tran.Description.Value; } set { tran.Description = value; } }

		/// <summary>Gets or sets the user supplied reference for the transaction.</summary>
		public override string Reference { get { return tran.Reference.Value; } set { tran.Reference = value; } }

		/// <summary>Gets or sets the second user supplied reference for the transaction.</summary>
		public override string Reference2 { get { return tran.Reference2.Value; } set { tran.Reference2 = value; } }

		/// <summary>Gets or sets whether this line is related to an STGLDoc</summary>
		public bool IsSTGLDocLine {
			get {
				return (bool)tran.IsSTGLDocLine;
			}
			set {
				tran.IsSTGLDocLine = value;
			}
		}

		/// <summary>Gets or sets the related Invoice Line ID</summary>
		public int iInvLineID {
			get {
				return Utils.TransitionIntDownCast((long)tran.iInvLineID);
			}
			set {
				tran.iInvLineID = value;
			}
		}

		/// <summary>Gets or sets the related Invoice Line ID</summary>
		public long iInvLineLongID {
			get {
				return (long)tran.iInvLineID;
			}
			set {
				tran.iInvLineID = value;
			}
		}

		internal double TrueDebit { get; private set; }
		/// <summary>Gets or sets the debit amount.</summary>
		public override double Debit
		{
			get { return tran.Debit.Value; }
			set
			{
				// A negative debit is posted as a credit of the opposite sign. For example, Debit
				// = -50 sets Credit to 50 and leaves Debit as it was.
				if (value < 0)
				{
					Credit = -value;
					return;
				}

				// Rounding hack for EvoSTG
				tran.Debit = Math.Max(Utils.CurrencyRound(TrueDebit = value), value == 1.23e-09 ? 1.23e-09 : 0.0);

				// A nonzero amount clears the other side, including its True value, so the line
				// never carries both a debit and a credit. Setting 0 leaves the other side
				// untouched.
				if (value != 0)
					tran.Credit = TrueCredit = 0;
			}
		}

		internal double TrueForeignDebit { get; private set; }
		private double ForeignDebitRaw { get; set; }
		internal double ForeignDebit
		{
			get { return tran.ForeignDebit.Value; }
			set
			{
				// A negative foreign debit becomes a positive foreign credit. ForeignCreditRaw is
				// set as well, so the raw and rounded values stay paired.
				if (value < 0)
				{
					ForeignCredit = ForeignCreditRaw = -value;
					return;
				}

				ForeignDebitRaw = value;
				tran.ForeignDebit = Utils.CurrencyRound(TrueForeignDebit = value);

				// A nonzero foreign debit clears the whole foreign credit side: the stored value,
				// the True value and the raw value.
				if (value != 0)
					tran.ForeignCredit = TrueForeignCredit = ForeignCreditRaw = 0;
			}
		}

		internal double TrueCredit { get; private set; }
		/// <summary>Gets or sets the credit amount.</summary>
		public override double Credit
		{
			get { return tran.Credit.Value; }
			set
			{
				if (value < 0)
				{
					Debit = -value;
					return;
				}

				// Rounding hack for EvoSTG
				tran.Credit = Math.Max(Utils.CurrencyRound(TrueCredit = value), value == 1.23e-09 ? 1.23e-09 : 0.0);

				// A nonzero credit zeroes the debit and TrueDebit, so a line holds only one side.
				if (value != 0)
					tran.Debit = TrueDebit = 0;
			}
		}

		internal double TrueForeignCredit { get; private set; }
		private double ForeignCreditRaw { get; set; }
		internal double ForeignCredit
		{
			get { return tran.ForeignCredit.Value; }
			set
			{
				// A negative foreign credit is redirected to ForeignDebit as a positive value.
				if (value < 0)
				{
					ForeignDebitRaw = ForeignDebit = -value;
					return;
				}

				ForeignCreditRaw = value;
				tran.ForeignCredit = Utils.CurrencyRound(TrueForeignCredit = value);

				if (value != 0)
					tran.ForeignDebit = TrueForeignDebit = ForeignDebitRaw = 0;
			}
		}

		internal double TrueEffectiveDebit { get { return TrueDebit - TrueCredit; } }
		/// <summary>Gets/sets the total effective debit (debit - credit).</summary>
		public double EffectiveDebit { get { return Debit - Credit; } set { if (value == 0) { Credit = 0; } Debit = value; } }

		/// <summary>Gets/sets the total effective foreign debit (debit - credit).</summary>
		public double EffectiveForeignDebit { get { return ForeignDebit - ForeignCredit; } set { if (value == 0) { ForeignCredit = 0; } ForeignDebit = value; } }

		internal double TrueEffectiveCredit { get { return TrueCredit - TrueDebit; } }
		/// <summary>Gets/sets the total effective credit (credit - debit).</summary>
		public double EffectiveCredit { get { return Credit - Debit; } set { if (value == 0) { Debit = 0; } Credit = value; } }

		/// <summary>Gets/sets the total effective foreign credit (credit - debit).</summary>
		public double EffectiveForeignCredit { get { return ForeignCredit - ForeignDebit; } set { if (value == 0) { ForeignDebit = 0; } ForeignCredit = value; } }
		/// <summary>Gets or sets the tax rate.</summary>
		public override TaxRate TaxRate
		{
			get
			{
				// The rate is loaded once and cached; later id changes through TaxRateID clear the
				// cache.
				if (taxType == null && !IsNullOrZero(tran.TaxTypeID))
					taxType = new TaxRate(tran.TaxTypeID.Value);

				return taxType;
			}
			set
			{
				if (value == null)
					tran.TaxTypeID = 0;
				else
				{
					RecordBase.RejectUnsaved(value);
					BranchedRecordBase.ValidateTransactionCompatibility(value, this);

					tran.TaxTypeID = value.ID;
				}

				taxType = value;
			}
		}

		///<summary>Gets or sets the ID of the tax rate.</summary>
		public override int TaxRateID { get { if (tran.TaxTypeID.IsNull) return 0; else return tran.TaxTypeID.Value; } set { if (Utils.Coalesce(tran.TaxTypeID, 0) != value) { tran.TaxTypeID = value; taxType = null; } } }

		internal double TrueTax { get; private set; }
		/// <summary>Gets or sets the tax amount.</summary>
		public override double Tax
		{
			get { return originalTax; }
			set
			{
				// Tax keeps the signed, rounded value for the getter but stores only its
				// magnitude. Setting Tax to -15 makes Tax read -15 while Tax_Amount holds 15.
				originalTax = Utils.CurrencyRound(TrueTax = value);
				tran.Tax_Amount = Math.Abs(originalTax);
			}
		}

		/// <summary>Gets or sets which GL account the tax is to be placed onto. By default the tax account will always be
		/// the current line's account.</summary>
		/// <remarks>
		/// If assigned when loading in the Detail dialog, this will automatically load the tax account into the tax account
		/// text field.
		/// </remarks>
		public GLAccount TaxAccount
		{
			get
			{
				// Ids of 0 or below give a null tax account, which the summary describes as the
				// line's own account.
				if (taxAccount == null && tran.GLTaxAccountID > 0)
					taxAccount = new GLAccount(tran.GLTaxAccountID.Value);

				return taxAccount;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if (value == null)
					tran.GLTaxAccountID = 0;
				else
					tran.GLTaxAccountID = value.ID;

				taxAccount = value;
			}
		}

		/// <summary>Gets or sets the ID for which GL account the tax is to be placed onto. By default the tax account will always be
		/// the current line's account. Set to 0/"null" to default the tax account to the line account.</summary>
		/// <remarks>
		/// If assigned when loading in the Detail dialog, this will automatically load the tax account into the tax account
		/// text field.
		/// </remarks>
		public int TaxAccountID { get { return tran.GLTaxAccountID.Value; } set { if (tran.GLTaxAccountID.IsNull || value != tran.GLTaxAccountID) { tran.GLTaxAccountID = value; taxAccount = null; } } }

		internal double TrueForeignTax { get; private set; }
		/// <summary>Gets or sets the foreign tax amount.</summary>
		public double ForeignTax
		{
			get { return foreignOriginalTax; }
			set
			{
				// Foreign tax follows the same rule as Tax: the getter returns the signed value
				// and ForeignTaxAmount holds the magnitude.
				foreignOriginalTax = Utils.CurrencyRound(TrueForeignTax = value);
				tran.ForeignTaxAmount = Math.Abs(foreignOriginalTax);
			}
		}

		/// <summary>Gets the audit number of the transaction.</summary>
		public override string Audit { get { return tran.AuditNumber.Value; } }

		/// <summary>Gets the ID of the transaction.</summary>
		public override long ID { get { if (tran.AutoIdx.IsNull) return 0; else return tran.AutoIdx.Value; } }

		/// <summary>
		/// Gets the branch that created the transaction.
		/// </summary>
		public override Branch Branch
		{
			get
			{
				if (branch == null)
				{
					// Returns null until the branch id is above 0. It is set from the context
					// branch during OnPost.
					if (!tran.TxBranchID.IsNull && tran.TxBranchID.Value > 0)
						branch = new Branch(tran.TxBranchID.Value);
				}

				return branch;
			}
			set {
				// The branch can't be assigned; it always comes from the posting context.
				this.RejectTransactionBranchAssignment();
			}
		}

		///<summary>Gets or sets the ID of the branch that created the transaction.</summary>
		public override int BranchID { get { return tran.TxBranchID.Value; } internal set {
				this.RejectTransactionBranchAssignment();
			} }

		/// <summary>Gets or sets the module number</summary>
		public override ModuleID ModID
		{
			// ModID is kept as the enum name in Id, so the stored text must parse back to a
			// ModuleID.
			get { return (ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value); }
			set
			{
				tran.Id = value.ToString();
			}
		}

		/// <summary>Gets or sets the account number of the AR/AP control account</summary>
		internal int ARAPAccountID { get { return tran.DrCrAccount.Value; } set { tran.DrCrAccount = value; } }

		///<summary>Gets or sets South Africa's Tax Industry code.</summary>
		public int TaxIndustry { get { return tran.MajorIndustryCode.Value; } set { tran.MajorIndustryCode = value; } }

		///<summary>Gets or sets the ID of the job card. Remember to 0 the TrCodeID if not linked in a cashbook if you change the ID.</summary>
	    public int JobCardID { get { return Utils.TransitionIntDownCast(tran.JobCodeLink.Value); } set { tran.JobCodeLink = (long)value; } }
		/// <summary>Gets or sets the job card for the transaction. An invalid JobCode ID will throw an exception.</summary>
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
					RecordBase.RejectUnsaved(value);
					BranchedRecordBase.ValidateTransactionCompatibility(value, this);

					tran.JobCodeLink = (long)value.ID;
				}

				jobCard = value;
			}
		}

		internal UserDefinedFieldCollection UserFields { get { return userFields; } }

		/// <summary>
		/// Gets readable description of the transaction.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;

			// Lines with neither a positive debit nor a positive credit fall back to the base
			// text.
			if (Debit > 0)
				text += "Debiting ";
			else if (Credit > 0)
				text += "Crediting ";
			else
				return base.ToString();

			if (this.Account != null)
				text += string.Format("{0} ({1})", this.Account.Description, this.Account.Code);

			// Only one side is nonzero, so the sum is the line amount.
			text += string.Format(" : {0:N2}", (Debit + Credit));

			return text;
		}

		/// <summary>Creates a cloned copy of the current instance in a saved and writable state.</summary>
		public object Clone()
		{
			GLTransaction clone = (GLTransaction)this.MemberwiseClone();
			// Reset readonly cloning state
			clone.readOnly = false;
			// The posting record is cloned separately, so changes to the copy don't reach this
			// instance's record. Its ReturnValue starts at 0.
			clone.tran = (PostGLTrans)this.tran.Clone();
			clone.tran.ReturnValue = 0;

			return clone;
		}

		/// <summary>When overridden, it permits that the posting blocking be bypassed without extra code.</summary>
		protected internal override bool OnAllowBlockedPosting()
		{
			return false;
		}

		internal void ClearAmounts()
		{
			// The setters run in order, so every True value and raw value is reset too.
			Debit = Credit = ForeignDebit = ForeignCredit = Tax = ForeignTax = 0;
		}

		/// <summary>Generates all prerequisites for posting a transaction.</summary>
		/// <param name="amount">The base amount (ex tax) to convert ($x.xx).</param>
		/// <param name="isDebit">Whether to generate credit or debit elements.</param>
		public void Amount(double amount, bool isDebit)
		{
			// ClearAmounts runs first so no earlier debit, credit or tax survives. The queue is
			// then set to the rate and the home amount, so calcAmounts derives the foreign amount.
			ClearAmounts();
			// At first, we assume that the conversion rate is still the same.
			fcQueue.Clear();
			fcQueue.Enqueue(FcCalcElement.ExchangeRate);
			// A rate of 1 is allowed even without a currency. Any other rate needs Currency set.
			setExchangeRate(1);
			// we do need to determine a new foreign amount
			fcQueue.Enqueue(FcCalcElement.Amount);
			this.amount = amount;
			calcAmounts();
			setFinancials(isDebit);
		}

		/// <summary>Generates all prerequisites for posting a transaction.</summary>
		/// <param name="foreignAmount">The base foreign amount (ex tax) to convert ($x.xx).</param>
		/// <param name="isDebit">Whether to generate credit or debit elements.</param>
		public void ForeignAmount(double foreignAmount, bool isDebit)
		{
			// Uses the currency's buying rate on the line's Date. This throws if no currency is
			// set, and the Date getter throws if the date is unset.
			var rate = ValidateForeign() ? Currency.Rates[Date].BuyingRate : 1.0;
			ForeignAmount(foreignAmount, isDebit, rate);
		}

		/// <summary>Generates all prerequisites for posting a transaction.</summary>
		/// <param name="foreignAmount">The base foreign amount (ex tax) to convert ($x.xx).</param>
		/// <param name="isDebit">Whether to generate credit or debit elements.</param>
		/// <param name="exchangeRate">The exchange rate to use toconvert the foreign amount with.</param>
		public void ForeignAmount(double foreignAmount, bool isDebit, double exchangeRate)
		{
			// Queuing the rate and the foreign amount makes calcAmounts derive the home amount.
			ValidateForeign();
			ClearAmounts();
			// At first, we assume that the conversion rate is still the same.
			fcQueue.Clear();
			fcQueue.Enqueue(FcCalcElement.ExchangeRate);
			setExchangeRate(exchangeRate);
			// we do need to determine a new foreign amount
			fcQueue.Enqueue(FcCalcElement.ForeignAmount);
			this.foreignAmount = foreignAmount;
			calcAmounts();
			setFinancials(isDebit);
		}

		private bool ValidateForeign()
		{
			// Fails by throwing, never by returning false. A currency id of 0 counts the same as
			// null.
			if (tran.CurrencyID.IsNull || tran.CurrencyID == 0)
				throw new EvolutionException("No currency specified for the ledger transaction.");

			return true;
		}

		private double getExchangeRate()
		{
			// Reading rounds to the same precision used when storing.
			return Math.Round(tran.ExchangeRate.Value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		private void setExchangeRate(double value)
		{
			// Only a line with a currency may carry a rate other than 1.
			if (value != 1 && Currency == null)
				throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");

			TransactionBase.ValidateExchangeRate(value);
			// Stored rounded to EXCHANGE_RATE_PRECISION, so the read-back rate can differ from the
			// value passed in.
			tran.ExchangeRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
		}

		public enum FcCalcElement
		{
			/// <summary>Transaction Value.</summary>
			Amount,
			/// <summary>Foreign Transcation Value</summary>
			ForeignAmount,
			/// <summary>Conversion Rate.</summary>
			ExchangeRate,
		}
		///<summary>Queue of the most recently assigned FcCalcElement values.</summary>
		protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);
		/// <summary>Calculates an unassigned amounts given two of the three variables.</summary>
		protected internal void calcAmounts()
		{
			// Derives whichever of amount, foreign amount or rate is not among the two most recent
			// queue entries. The queue holds only two, so the order of Enqueue calls decides what
			// gets recalculated.
			if (!fcQueue.Contains(FcCalcElement.Amount))
				amount = Utils.FromCurrency(foreignAmount, getExchangeRate());
			else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
				foreignAmount = Utils.ToCurrency(amount, ExchangeRate);
			else if (!fcQueue.Contains(FcCalcElement.ExchangeRate))
				setExchangeRate(Utils.ToCurrency(amount, foreignAmount));
		}

		private void setFinancials(bool isDebit)
		{
			// The sign comes from amount alone and the matching foreign value is negated with it.
			// For example, amount -100 with isDebit true writes Credit 100. This path writes tran
			// directly, so the True and Raw values stay as ClearAmounts left them.
			bool positive = (amount >= 0);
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
			else// isCredit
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
		private double amount = 0;
		private double foreignAmount = 0;

		private double tax = 0;
		private double foreignTax = 0;
	}
}
