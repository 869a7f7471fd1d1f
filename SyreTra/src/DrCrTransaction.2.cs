/*
 * Base for debit/credit transactions that carry a local amount, a foreign amount and an exchange
 * rate. Subclasses supply the stored values through abstract members, while this class keeps the
 * three figures consistent. Each edit is recorded in a queue limited to two entries, and
 * calcAmounts recomputes whichever figure is not among the recorded edits. It also derives the
 * largest outstanding amounts from the debit or credit side and the sign convention, and compares
 * transactions by direction.
 */
using System;
using SyreTra.Internal;


namespace SyreTra
{
	public abstract class DrCrTransaction : TransactionBase, ICloneable
	{
		#region Fields
		internal bool RequiresTaxRate = true;
		protected Branch branch;
		protected internal TransactionCodeBase tranCode;
		protected internal TaxRate taxType;
		protected internal Project project;
		protected internal SettlementTerms settlementTerms;
		protected internal GLAccount ovrDebitAccount;
		protected internal GLAccount ovrCreditAccount;

		protected double amount;
		protected double foreignAmount;
		protected double tax;
		protected double foreignTax;

		protected double glDebit;
		protected double glCredit;
		protected double glForeignDebit;
		protected double glForeignCredit;

		protected Currency currency;
		protected internal bool isSplitTax;
		/// <summary>
		/// Holds recent edits among Amount, ForeignAmount and ExchangeRate, with a limit of 2;
		/// calcAmounts treats the figures present as fixed.
		/// </summary>
		protected internal Utils.LimitedQueue fcQueue = new Utils.LimitedQueue(2);

		protected internal SplitAllocationCollection splitAllocations;
		protected internal AllocationCollection allocations;
		protected internal SplitTaxAllocationCollection splitTaxAllocations;
		#endregion
		#region Constructor
		protected DrCrTransaction() { }
		#endregion
		#region Protected Methods
		protected internal abstract void OnOverrideControlAccount(GLTransaction glTran);
		protected internal abstract void OnOverrideTaxControlAccount(TransactionCode tranCode, GLTransaction glTran);
		protected internal abstract void OnOverrideDebitAccount(GLTransaction glTran);
		protected internal abstract void OnOverrideCreditAccount(GLTransaction glTran);
		#endregion
		#region Abstract Calculated Properties
		public abstract double Amount { get; set; }
		public abstract double ForeignDebit { get; }
		public abstract double ForeignCredit { get; }
		public abstract double ForeignTax { get; set; }
		public abstract double ForeignAmount { get; set; }
		public abstract double Outstanding { get; internal set; }
		public abstract double ForeignOutstanding { get; internal set; }
		public abstract SplitAllocationCollection SplitAllocations { get; }
		public abstract AllocationCollection Allocations { get; }
		internal abstract SplitTaxAllocationCollection SplitTaxAllocations { get; }
		#endregion
		#region Derived Calculated Properties
		public double ExchangeRate
		{
			get { return getExchangeRate(); }
			set
			{
				// The rate is enqueued before it is stored and the amounts recalculated, so
				// calcAmounts sees it as a user-set figure.
				fcQueue.Enqueue(FcCalcElement.ExchangeRate);
				setExchangeRate(value);
				calcAmounts();
			}
		}
		public double MaxOutstanding
		{
			get
			{
				// Signs the result by IsDebitPositive. Debit 100 gives 100 when debits are
				// positive and -100 otherwise; with no debit, Credit 50 gives -50 or 50.
				if (Debit > 0)
					return Utils.CurrencyRound(IsDebitPositive ? Debit : -Debit);
				else
					return Utils.CurrencyRound(IsDebitPositive ? -Credit : Credit);
			}
		}
		public double MaxForeignOutstanding
		{
			get
			{
				if (ForeignDebit > 0)
					return Utils.CurrencyRound(IsDebitPositive ? ForeignDebit : -ForeignDebit);
				else
					return Utils.CurrencyRound(IsDebitPositive ? -ForeignCredit : ForeignCredit);
			}
		}
		#endregion
		#region Abstract Types
		public abstract bool IsDebitPositive { get; }
		#endregion
		#region Concrete Data
		public bool IsDebit
		{
			get { return isDebitTrans; }
			internal set { isDebitTrans = value; }
		}
		#endregion
		#region Abstract Data
		internal abstract bool IsSplitTax { get; set; }

		protected abstract double getExchangeRate();
		protected abstract void setExchangeRate(double value);
		public abstract Currency Currency { get; internal set; }
		public abstract int CurrencyID { get; internal set; }
		public abstract SettlementTerms SettlementTerms { get; set; }
		public abstract int SettlementTermsID { get; set; }
		#endregion
		#region Concrete Methods

		/// <summary>
		/// Required by non-journal Drcr modules
		/// </summary>
		internal bool IsForeignTransaction { get { return CurrencyID > 0; } }
		/// <summary>
		/// Exclusive or: true only when exactly one of the two transactions is a debit.
		/// </summary>
		internal static bool AreOpposite(DrCrTransaction tranA, DrCrTransaction tranB)
		{
			return tranA.IsDebit ^ tranB.IsDebit;
		}
		internal bool IsOpposite(DrCrTransaction tran)
		{
			return AreOpposite(this, tran);
		}
		internal bool IsSplitAllocations { get { return (SplitAllocations.Count != 0); } }
		internal bool IsSplitTaxAllocations { get { return (SplitTaxAllocations.Count != 0); } }
		public override bool Validate()
		{
			base.Validate();
			// When tax is nonzero but the amount rounds to zero and compares no greater than the
			// tax by CurrencyCompareAbs, tax is cleared and the foreign amount set to the amount.
			if (Tax != 0 && Utils.CurrencyCompareAbs(Amount, Tax) <= 0 && Utils.CurrencyRound(Amount) == 0)
			{
				ForeignAmount = Amount;
				ForeignTax = Tax = 0;
			}
			return true;
		}
		protected void calcAmounts()
		{
			if (SuppressForeignCalculation)
				return;

			// Recomputes the first figure missing from the queue, checked in the order Amount,
			// ForeignAmount, ExchangeRate. For example, after edits to ForeignAmount and
			// ExchangeRate, amount is derived from those two.
			if (!fcQueue.Contains(FcCalcElement.Amount))
			{
				amount = Utils.FromCurrencyRounded(foreignAmount, ExchangeRate);
			}
			else if (!fcQueue.Contains(FcCalcElement.ForeignAmount))
			{
				foreignAmount = Utils.ToCurrencyRounded(amount, ExchangeRate);
			}
			else if (!fcQueue.Contains(FcCalcElement.ExchangeRate)) 
				setExchangeRate(Utils.GetRate(amount, foreignAmount));
		}

		/// <summary>
		/// When set, calcAmounts returns at once, leaving all three figures as stored.
		/// </summary>
		internal bool SuppressForeignCalculation { get; set; }
		#endregion

		#region Internal Methods
		internal abstract void PostExchangeRateAdjustment();
		public override string ToString()
		{
			DrCrTransaction t = this;
			// Formats the amount in the current culture's currency format with two decimals.
			if (t.TransactionCode != null)
				return string.Format("{0}: {1:C2}", t.TransactionCode.Description, Amount);
			return base.ToString();
		}
		internal abstract string GetAllocationData();
		internal abstract void WriteAllocationData(string allocData, double outstanding, double foreignOutstanding);
		#endregion
		/// <summary>
		/// Names the three linked figures that fcQueue tracks.
		/// </summary>
		public enum FcCalcElement
		{
			Amount,
			ForeignAmount,
			ExchangeRate
		}
		#region Other Overriden
		public abstract override Branch Branch { get; }
		public abstract override int BranchID { get; }
		public abstract object Clone();
		#endregion
	}
}
