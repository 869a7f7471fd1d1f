/*
 * Holds the exchange rates of one currency in memory, loaded newest first when the currency
 * already has an id. Indexing by date returns the rate on that day, or adds one carried over from
 * the latest earlier rate. Save writes only the rates marked dirty.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
	#region Class ExchangeRateCollection
	/// <remarks>
	    /// This keeps a back-reference to the owner currency because
	    /// the ExchangeRate class requires a currency object.
	    /// </remarks>
		[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
		public class ExchangeRateCollection
		{
			#region Fields
			private Currency owner;
			private ArrayList deletedItems = new ArrayList();
			#endregion
			#region Constructors
			internal ExchangeRateCollection(Currency currency)
			{
				owner = currency;
				if (owner.ID != 0)
                    LoadRates();
			}
			#endregion
			#region Methods
			internal void LoadRates()
			{
				InnerList.Clear();
				deletedItems.Clear();
				foreach (ExchangeRate rate in ExchangeRate._Select(owner))
					Add(rate);
			}
			#endregion
			#region Properties
			public int Count { get { return InnerList.Count; } }

			private ArrayList InnerList = new ArrayList();
			public ExchangeRate this[System.DateTime date]
			{
				get
				{
					System.DateTime searchDate = date.Date;
					// Get the latest exchange rate that was on or before this date.
					System.DateTime latest = DateTime.MinValue;
					ExchangeRate latestRate = null;
					foreach (ExchangeRate r in InnerList)
					{
						if (r.Date == searchDate) return r;
						if (r.Date < date && r.Date > latest)
						{
							latest = r.Date;
							latestRate = r;
						}
					}
					// For rates on days 1 and 5, asking for day 3 adds a day-3 entry copying day 1
					// and marked clean, so Save skips it unless it is changed. With no earlier
					// rate, the new entry keeps the dirty defaults of 1.
					ExchangeRate rate = new ExchangeRate(owner.ID, searchDate);
					InnerList.Add(rate);
					if (latestRate != null)
					{
						rate.BuyingRate = latestRate.BuyingRate;
						rate.SellingRate = latestRate.SellingRate;
						rate.IsDirty = false;
					}
					return rate;
				}
			}
			#endregion
			#region Adders
			private void Add(double rate, System.DateTime date)
			{
				Add(new ExchangeRate(owner.ID, rate, date));
			}
			private void Add(ExchangeRate data)
			{
				foreach (ExchangeRate rate in InnerList)
					if (rate.CurrencyID == data.CurrencyID && rate.Date == data.Date)
						return;
				InnerList.Add(data);
			}
			#endregion

			public void Save()
			{
				foreach (ExchangeRate rate in InnerList)
					if (rate.IsDirty)
					{
						// Assigning the owner sets each rate's currency id, which is zero for
						// rates added before the currency was inserted.
						rate.Currency = owner;
						rate.Save();
					}
			}
		}
		#endregion
}
