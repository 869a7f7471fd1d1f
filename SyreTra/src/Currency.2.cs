/*
 * Wraps a currency database record: constructors load it by id or by code, properties read and
 * write its fields, and OnSave validates and writes it. Code lookups build a SQL filter with
 * single quotes doubled. Saving a new currency inserts the record first so it has an id. It then
 * seeds and saves exchange rates through the lazily created Rates collection, which needs a saved
 * owner to attach its rates to.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class Currency : BranchedRecordBase
	{
		#region Fields
		private DBCurrency record = new DBCurrency();
		private ExchangeRateCollection rates;
		#endregion

		#region Constructors
		public Currency() { }
		public Currency(int id)
			: this()
		{
			record.Get(id);
		}
		/// <summary>
		/// Unlike GetByCode, this throws when no record matches; a null code is searched as an
		/// empty string.
		/// </summary>
		public Currency(string code)
			: this()
		{
			int ID = DBCurrency.GetID("CurrencyCode = '" + (code ?? string.Empty).Replace("'", "''") + "'");
			if (ID == -1)
				throw new EvolutionException("Currency '" + code + "' not found");
			record.Get(ID);
		}
		#endregion
		#region Static Methods
		public static Currency GetByCode(string code)
		{
			int ID = Currency.FindByCode(code);
			if (ID == -1)
				return null;

			return new Currency(ID);
		}
		#endregion

		public override string ToString()
		{
			if (String.IsNullOrEmpty(Description))
				return base.ToString();
			return String.Format("{0} ({1})", Description, Code);
		}
		#region Properties
		#region Collections
		/// <summary>
		/// Created on first read; the collection loads stored rates only when this currency already
		/// has an id.
		/// </summary>
		public ExchangeRateCollection Rates
		{
			get
			{
				if (rates == null)
					rates = new ExchangeRateCollection(this);
				return rates;
			}
		}
		#endregion
		#endregion
		#region Static Methods
		public static int Find(string criteria)
		{
			return DBCurrency.GetID(criteria);
		}
		/// <summary>
		/// Doubling single quotes keeps a code such as O'X inside one SQL literal as 'O''X'.
		/// </summary>
		public static int FindByCode(string code)
		{
			return Currency.Find("CurrencyCode = '" + (code ?? string.Empty).Replace("'", "''") + "'");
		}
		#endregion
		#region Methods
		protected internal override void OnSave()
		{
			RejectEmpty(Code, "A currency requires a code.");
			RejectEmpty(Symbol, "A currency requires a symbol.");

			if (IsSaved)
				record.Update();
			else
			{
				// The duplicate check runs only for new records, since a saved currency's code
				// cannot change (see Code).
				RejectDuplicate(Currency.FindByCode(Code),
					"A currency with code '{0}' already exists.", Code);
				record.Insert();
				// A new currency should always have a rate for today.
				// The user will change it if necessary.
				if (Rates.Count == 0)
						Rates[DateTime.Today].Rate = 1;

				// Insert must come before this, because saving each rate assigns it this currency
				// and takes its id.
				Rates.Save();
			}
		}
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}

		public DataTable List(string criteria) { return DBCurrency.List(string.Empty, criteria); }
		#endregion

		#region Overriden
		public override int ID { get { return record.CurrencyLink; } }
		public override long LongID { get  { return record.CurrencyLink; } }
		internal override int getBranchID() { return record.BranchID; }
		internal override void setBranchID(int value) { record.BranchID = value; }
		#endregion

		public string Code
		{
			get { return record.CurrencyCode; }
			set 
			{ 
				// Assigning the same code again to a saved currency is allowed; only a different
				// value throws.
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
}
