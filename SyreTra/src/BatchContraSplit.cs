/*
 * A ledger contra split line that belongs to a batch detail line: ledger account, tax type, tax
 * account, project, and exclusive and inclusive amounts in local and foreign currency. Setting any
 * of the four amounts records the tax mode, derives the paired exclusive or inclusive value from
 * the cached tax rate, and then sets the matching amount in the other currency through the detail
 * line's exchange rate; amountsChanging stops that call from recursing back. Related objects are
 * looked up lazily from stored IDs. SetOwner must run before saving, because OnSave takes the
 * batch ID and permanent line ID from the owners.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;


namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BatchContraSplit : BranchedRecordBase
	{
		public bool IsLoading { get; set; }
		private DBARAPBatchContraSplit record = new DBARAPBatchContraSplit();
		/// <summary>
		/// Always taken from the detail line's owner in SetOwner, never set separately.
		/// </summary>
		private BatchBase batchOwner;
		private BatchDetail detailOwner;

		// These local references are managed objects from the base core
		private GLAccount glAccount;
		private TaxRate taxType;
		/// <summary>
		/// Records which amount was edited last, so the calculations know whether the value given
		/// is exclusive or inclusive.
		/// </summary>
		private TaxMode taxMode;
		private Project project;
		private GLAccount taxAccount;

		// Amounts are cached as some types of editing (ie. CanEditExclusiveAmount)
		// require non-interactive calls to set amounts in the record after user change, raising
		// property changed events and loops.
		private bool amountsChanging = false;
		private double amountExcl = 0.0;
		private double amountIncl = 0.0;
		private double amountExclForeign = 0.0;
		private double amountInclForeign = 0.0;
		/// <summary>
		/// Percentage rate, set by the TaxType setter, CalculateLineTax and, for a split loaded by
		/// ID, the constructor.
		/// </summary>
		private double taxRate = 0.0;

		public BatchContraSplit()
		{
		}

		public BatchContraSplit(int id)
		{
			// Fetched through the record cache; no owner is set, so SetOwner is needed before
			// saving.
			this.record = (DBARAPBatchContraSplit)RecordCacheManager.Fetch(typeof(DBARAPBatchContraSplit), id);
			if (record.iTaxTypeID > 0)
				taxRate = TaxType.Rate;
		}

		// Base properties

		/// <summary>
		/// Gets the ID of a batch contra split line. The id is always
		/// 0 until a batch is saved.
		/// </summary>		
		public override int ID
		{
			get { return record.idARAPBatchContraSplit; }
		}

		public override long LongID
		{
			get { return record.idARAPBatchContraSplit; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		// GL contra split properties

		/// <summary>
		/// Get or set a ledger account for a GL contra split.
		/// </summary>
		public GLAccount GLAccount
		{
			get
			{
				if (glAccount == null)
					if (record.iGLAccountID > 0) glAccount = new GLAccount(record.iGLAccountID);

				return glAccount;
			}
			set
			{
				ValidateBranchRelation(value);

				// Ensures the account belongs to a compatible branch, then stores its ID and
				// caches the object.
				record.iGLAccountID = value.ID;
				glAccount = value;
			}
		}

		public int GLAccountID
		{
			get { return record.iGLAccountID; }
			set
			{
				// Assigning the current ID does nothing; otherwise the account is built and passed
				// through the GLAccount setter checks.
				if (value == GLAccountID) return;
				GLAccount = new GLAccount(value);
			}
		}

		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		public double AmountExclusive
		{
			get { return record.fAmount; }
			set
			{
				// With a 15% rate, setting 100 stores an inclusive amount of 115. The nested
				// AmountExclusiveForeign call sees amountsChanging already set and does not call
				// back into this setter.
				if (value < 0.0)
					throw new EvolutionException("Exclusive amount cannot be negative.");

				taxMode = TaxMode.Exclusive;
				CalculateLineAmounts(value);

				if (!amountsChanging)
				{
					amountsChanging = true;
					this.AmountExclusiveForeign = getForeignValue(value);
					amountsChanging = false;
				}
			}
		}

		public double AmountInclusive
		{
			get { return record.fAmountIncl; }
			set
			{
				if (value < 0.0)
					throw new EvolutionException("Inclusive amount cannot be negative.");

				// Inclusive entry: with a 15% rate, 115 gives an exclusive amount of 100.
				taxMode = TaxMode.Inclusive;
				CalculateLineAmounts(value);

				if (!amountsChanging)
				{
					amountsChanging = true;
					this.AmountInclusiveForeign = getForeignValue(value);
					amountsChanging = false;
				}
			}
		}

		public double AmountExclusiveForeign
		{
			get { return record.fAmountForeign; }
			set
			{
				// Foreign-side entry mirrors the local setters, with the local value derived
				// through getLocalValue.
				if (value < 0.0)
					throw new EvolutionException("Exclusive foreign amount cannot be negative.");

				taxMode = TaxMode.Exclusive;
				CalculateLineAmountsForeign(value);

				if (!amountsChanging)
				{
					amountsChanging = true;
					this.AmountExclusive = getLocalValue(value);
					amountsChanging = false;
				}
			}
		}

		public double AmountInclusiveForeign
		{
			get { return record.fAmountInclForeign; }
			set
			{
				if (value < 0.0)
					throw new EvolutionException("Inclusive foreign amount cannot be negative.");

				taxMode = TaxMode.Inclusive;
				CalculateLineAmountsForeign(value);

				if (!amountsChanging)
				{
					amountsChanging = true;
					this.AmountInclusive = getLocalValue(value);
					amountsChanging = false;
				}
			}
		}

		public double TaxAmount
		{
			// Computed from the rounded stored amounts, so it matches the rounded record values.
			get { return AmountInclusive - AmountExclusive; }
		}

		public double TaxAmountForeign
		{
			get { return AmountInclusiveForeign - AmountExclusiveForeign; }
		}

		public TaxRate TaxType
		{
			get
			{
				if (taxType == null)
				{
					if (record.iTaxTypeID > 0)
						taxType = new TaxRate(record.iTaxTypeID);
				}

				return taxType;
			}
			set
			{
				// Caches the rate, or 0 when cleared, then passes the stored amount matching the
				// current tax mode to CalculateLineTax, which applies it under that mode. With no tax type,
				// the amounts are recalculated at a rate of 0.
				taxType = value;

				if (value != null)
				{
					record.iTaxTypeID = taxType.ID;
					taxRate = taxType.Rate;
				}
				else
				{
					record.iTaxTypeID = 0;
					taxRate = 0.0;
				}

				CalculateLineTax(taxMode == TaxMode.Inclusive ? this.AmountInclusive : this.AmountExclusive);
			}
		}

		public int TaxTypeID
		{
			get { return record.iTaxTypeID; }
			set
			{
				// Assigning the current ID does nothing; otherwise the rate is loaded and the
				// amounts recalculated through TaxType.
				if (value == TaxTypeID) return;
				TaxType = new TaxRate(value);
			}
		}

		public Project Project
		{
			get
			{
				if (project == null)
				{
					if (record.iProjectID > 0)
						project = new Project(record.iProjectID);
				}
				return project;
			}
			set
			{
				// Null clears both the stored ID and the cached project.
				ValidateBranchRelation(value);

				if (value != null)
				{
					record.iProjectID = value.ID;
					project = value;
				}
				else
				{
					record.iProjectID = 0;
					project = null;
				}
			}
		}

		public int ProjectID
		{
			get { return record.iProjectID; }
			set
			{
				if (value == ProjectID) return;
				Project = new Project(value);
			}
		}

		public GLAccount TaxAccount
		{
			get
			{
				if (taxAccount == null)
				{
					if (record.iTaxAccountID > 0)
						taxAccount = new GLAccount(record.iTaxAccountID);
				}

				return taxAccount;
			}
			set
			{
				// Null stores ID 0 and clears the cache.
				ValidateBranchRelation(value);

				if (value != null)
				{
					record.iTaxAccountID = value.ID;
					taxAccount = value;
				}
				else
				{
					record.iTaxAccountID = 0;
					taxAccount = null;
				}
			}
		}

		public int TaxAccountID
		{
			get { return record.iTaxAccountID; }
			set
			{
				if (value == TaxAccountID) return;
				TaxAccount = new GLAccount(value);
			}
		}

		protected internal override void OnSave()
		{
			// The split must have an owner that is already saved, and a ledger account.
			RejectNull(batchOwner, "A batch contra split record needs to be part of a batch contra split collection.");
			RejectUnsaved(batchOwner, "A batch contra splitr record cannot be saved before its owner.");
			RejectNull(GLAccount, "Ledger account not set on batch contra split record");

			// Owner links are copied on every save, so a split moved to another line takes that
			// line's IDs.
			record.iBatchID = this.batchOwner.ID;
			record.iLinePermID = this.detailOwner.PermanentLineID;

			if (ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			// A split that was never saved (ID 0) is not written to the database; only the owner
			// check applies.
			if (detailOwner == null)
				throw new EvolutionException("A batch contra split record cannot be deleted unless it belongs to a batch detail line.");

			if (ID != 0)
				record.Delete();
		}

		// STATIC RETURN FUNCTIONS

		static public int Find(string criteria)
		{
			return DBARAPBatchContraSplit.GetID(criteria);
		}

		static public DataTable List(string criteria)
		{
			return DBARAPBatchContraSplit.List("", criteria, "");
		}

		public BatchContraSplit Clone()
		{
			// The memberwise copy keeps owners and cached objects; the record copy has its key and
			// owner links zeroed, so it saves as a new split once it is re-owned.
			BatchContraSplit clone = (BatchContraSplit)this.MemberwiseClone();
			clone.record = (DBARAPBatchContraSplit)this.record.Clone();
			clone.record.idARAPBatchContraSplit = 0;
			clone.record.iBatchID = 0;
			clone.record.iLinePermID = 0;
			return clone;
		}

		// Internal core operations
		private void CalculateLineAmounts(double amount)
		{
			// Exclusive: incl = excl × (1 + rate/100), so 100 at 15% gives 115. Inclusive: excl =
			// incl / (1 + rate/100), and a 100% rate is special-cased to an exclusive amount of 0.
			// Unrounded values are cached and the rounded ones are stored.
			switch (taxMode)
			{
				case TaxMode.Exclusive:
					amountExcl = amount;
					amountIncl = this.amountExcl * (1.0 + this.taxRate / 100.0);
					break;
				case TaxMode.Inclusive:
					amountIncl = amount;
					amountExcl = this.taxRate == 100.0 ? 0.0 : this.amountIncl / (1.0 + this.taxRate / 100.0);
					break;
			}

			record.fAmount = Utils.CurrencyRound(amountExcl);
			record.fAmountIncl = Utils.CurrencyRound(amountIncl);
		}

		private void CalculateLineAmountsForeign(double amountForeign)
		{
			// Same formulas as CalculateLineAmounts, applied to the foreign fields.
			switch (taxMode)
			{
				case TaxMode.Exclusive:
					amountExclForeign = amountForeign;
					amountInclForeign = this.amountExclForeign * (1.0 + this.taxRate / 100.0);
					break;
				case TaxMode.Inclusive:
					amountInclForeign = amountForeign;
					amountExclForeign = this.taxRate == 100.0 ? 0.0 : this.amountInclForeign / (1.0 + this.taxRate / 100.0);
					break;
			}

			record.fAmountForeign = Utils.CurrencyRound(amountExclForeign);
			record.fAmountInclForeign = Utils.CurrencyRound(amountInclForeign);
		}

		internal void CalculateLineTax(double amount)
		{
			// Refreshes the rate from the tax type, or 0 without one, then recalculates the local
			// amounts and the foreign amounts from the same value converted at the line's exchange
			// rate.
			taxRate = TaxType != null ? TaxType.Rate : 0.0;
			CalculateLineAmounts(amount);
			CalculateLineAmountsForeign(getForeignValue(amount));
		}

		private double getForeignValueRounded(double value)
		{
			return Utils.CurrencyRound(getForeignValue(value));
		}

		private double getForeignValue(double value)
		{
			// Converts only when the owning detail line has a currency; otherwise the value is
			// returned unchanged, so the local and foreign amounts match.
			if (this.detailOwner != null)
			{
				if (this.detailOwner.Currency != null)
					return Utils.ToCurrency(value, this.detailOwner.ExchangeRate);
			}

			// Just return the original value
			return value;
		}

		private double getLocalValueRounded(double value)
		{
			return Utils.CurrencyRound(getLocalValue(value));
		}

		private double getLocalValue(double value)
		{
			// Inverse of getForeignValue, using the same exchange rate.
			if (this.detailOwner != null)
			{
				if (this.detailOwner.Currency != null)
					return Utils.FromCurrency(value, this.detailOwner.ExchangeRate);
			}

			// Just return the original value
			return value;
		}

		internal void DeleteFinal()
		{
			// Deletes directly, without the owner and unsaved checks that OnDelete applies.
			record.Delete();
		}

		internal void SetOwner(BatchDetail batchDetail)
		{
			// The batch owner is read from the detail line, so both owners always come from the
			// same line.
			detailOwner = batchDetail;
			batchOwner = batchDetail.ReturnOwner();
		}

		internal bool ValidOwner(Type type)
		{
			// Reports whether the owner of the requested type has been set.
			if (type == typeof(BatchBase) && this.batchOwner != null)
				return true;
			else if (type == typeof(BatchDetail) && this.detailOwner != null)
				return true;
			else
				return false;
		}
	}
}
