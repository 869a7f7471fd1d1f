/*
 * Wraps one currency history record holding the buying and selling rates of a currency on one
 * date. Constructors start both rates at 1; given a currency and date, they load the stored record
 * for that exact date when one exists. Static finders build date filters formatted as yyyy-MM-dd
 * and can sort newest first to reach the latest rate up to a date. Rates are rounded to the
 * configured precision, and IsDirty is set whenever one is written so collections save only
 * changed rates.
 */
using System;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	#region Class ExchangeRate
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class ExchangeRate : BranchedRecordBase
	{
		#region Fields
		private DBCurrencyHist record = new DBCurrencyHist();
		private Currency currency;
		/// <summary>
		/// Set by every rate write, including the constructor's defaults, so a new rate starts
		/// dirty.
		/// </summary>
		internal bool IsDirty { get; set; }
		#endregion
		#region Constructors
		public ExchangeRate()
		{
			BuyingRate = SellingRate = 1;
		}
		public ExchangeRate(int id)
			: this()
		{
			record.Get(id);
		}
		/// <summary>
		/// The currency and date are set before FindExisting, which searches on them; when a stored
		/// rate is found its values replace the defaults.
		/// </summary>
		public ExchangeRate(int currencyID, DateTime date)
			: this()
		{
			this.CurrencyID = currencyID;
			this.Date = date;
			FindExisting();
		}
		public ExchangeRate(int currencyID, double rate, DateTime date)
			: this(currencyID, date)
		{
			BuyingRate = SellingRate = rate;
		}

		#endregion
		#region Methods
		internal void FindExisting()
		{
			// Only an unsaved object searches; once it has an id it is left as is.
			if (ID == 0)
			{
				int id = FindLatest(CurrencyID, Date, true);
				if (id > 0)
					Load(id);
			}
		}
		internal void Load(int id)
		{
			// Reloading the same id is allowed. The cached Currency is cleared after loading,
			// since the loaded record may name another currency.
			if (ID != 0 && ID != id)
			{
				throw new EvolutionException("Cannot Get an exchange rate when the object " +
					"points to another rate that has already been saved.");
			}
			if (id <= 0) throw new EvolutionException("Invalid ID passed to ExchangeRate.Get.");
			record.Get(id);
			currency = null;
		}
		public override string ToString()
		{
			if (Currency != null)
				return String.Format("{0} {1:d} Buy: {2:N6}; Sell: {3:N6}",
					Currency, Date, BuyingRate, SellingRate);
			return base.ToString();
		}
		#endregion
		#region Static Methods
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
			return ExchangeRate.Find(string.Format(
				"iCurrencyID = {0} and dRateDate = '{1:yyyy-MM-dd}'", currencyID, date));
		}
		public static int FindLatest(int currencyID, DateTime date)
		{
			return FindLatest(currencyID, date, false);
		}
		/// <summary>
		/// Sorting by dRateDate descending puts the newest qualifying date first. With exact, the
		/// filter admits only the given date; otherwise it admits any date up to it.
		/// </summary>
		public static int FindLatest(int currencyID, DateTime date, bool exact)
		{
			return ExchangeRate.Find(string.Format(
				(exact ?
					"iCurrencyID = {0} and dRateDate = '{1:yyyy-MM-dd}'" :
					"iCurrencyID = {0} and dRateDate <= '{1:yyyy-MM-dd}'"),
				currencyID, date), "dRateDate desc");
		}
		#endregion
		#region Protected Methods
		protected internal override void OnSave()
		{
			if (IsSaved)
				record.Update();
			else
				record.Insert();
		}
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region _Select
		public static DataTable List(string criteria, string sortOrder)
		{
			return DBCurrencyHist.List(string.Empty, criteria, sortOrder);
		}
		public static DataTable List(string criteria)
		{
			return ExchangeRate.List(criteria, string.Empty);
		}

		public static ExchangeRate[] _Select(string criteria, string sortOrder)
		{
			DataTable table = ExchangeRate.List(criteria, sortOrder);
			ExchangeRate[] output = new ExchangeRate[table.Rows.Count];
			for (int i = 0; i < table.Rows.Count; i++)
			{
				ExchangeRate detail = new ExchangeRate();
				detail.record.Get(table.Rows[i]);
				output[i] = detail;
			}

			return output;
		}
		public static ExchangeRate[] _Select(Currency owner)
		{
			return _Select(owner.ID);
		}
		public static ExchangeRate[] _Select(int currencyID)
		{
			return _Select("iCurrencyID = " + currencyID, "dRateDate desc");
		}
		#endregion
		#region Properties
		#region Overriden
		public override int ID { get { return record.idCurrencyHist; } }
		public override long LongID { get { return record.idCurrencyHist; } }
		internal override int getBranchID() { return record.BranchID; }
		internal override void setBranchID(int value) { record.BranchID = value; }
		#endregion
		public DateTime Date
		{
			get { return record.dRateDate; }
			set { record.dRateDate = value; }
		}
		public Currency Currency
		{
			get
			{
				if (currency == null && record.iCurrencyID > 0)
					currency = new Currency(record.iCurrencyID);
				return currency;
			}
			// Only a saved currency may be assigned, since the record stores its id.
			set
			{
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
				// The cached Currency is dropped only on a real change, so repeated writes of the
				// same id keep it.
				if (value != record.iCurrencyID)
				{
					record.iCurrencyID = value;
					currency = null;
				}
			}
		}
		public double BuyingRate
		{
			// Rounded on both read and write, so values stored unrounded elsewhere still read at
			// the configured precision.
			get { return Math.Round(record.fBuyRate, (int)Defaults.EXCHANGE_RATE_PRECISION); }
			set 
			{
				record.fBuyRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
				IsDirty = true;
			}
		}
		public double SellingRate
		{
			get { return Math.Round(record.fSellRate, (int)Defaults.EXCHANGE_RATE_PRECISION); }
			set 
			{
				record.fSellRate = Math.Round(value, (int)Defaults.EXCHANGE_RATE_PRECISION);
				IsDirty = true;
			}
		}
		public double Rate
		{
			// Write-only shortcut that sets the buying and selling rates together, marking the
			// rate dirty.
			set { BuyingRate = SellingRate = value; }
		}
		#endregion
	}
	#endregion

}
