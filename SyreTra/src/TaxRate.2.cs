using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// A tax rate that can be assigned to the different modules
	/// </summary>
	/// <remarks>
	/// <para>
	/// For more information, refer to the SyreTra SDK documentation on
	/// Tax Rates.
	/// </para>
	/// </remarks>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TaxRate : BranchedRecordBase
	{
		/// <summary>
		/// A new instance starts with an empty record whose ID is 0, so its first save inserts.
		/// </summary>
		private Internal.Database.DBTaxType record = new Internal.Database.DBTaxType();

		/// <summary>
		/// Initializes a new instance of the TaxRate class
		/// </summary>
		public TaxRate()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TaxRate class based on the given
		/// database ID
		/// </summary>
		/// <param name="id">The tax rate ID in the database</param>
		public TaxRate(int id)
		{
			// The record is taken from the shared cache, so it may be shared with other instances
			// of the same ID.
			record = (Internal.Database.DBTaxType)RecordCacheManager.Fetch(typeof(Internal.Database.DBTaxType), id);
		}

		/// <summary>
		/// Initializes a new instance of the TaxRate class based on the given
		/// code
		/// </summary>
		/// <param name="code">Tax rate code in the database</param>
		public TaxRate(string code)
		{
			// Quotes are doubled so a code containing an apostrophe stays inside the SQL literal.
			record.Get(Internal.Database.DBTaxType.GetID(String.Format("code = '{0}'", code?.Replace("'", "''"))));
		}

		/// <summary>
		/// Returns the record ID of a tax rate based on the given criteria
		/// </summary>
		/// <param name="criteria">The selection criteria</param>
		/// <returns>The record ID if found, -1 otherwise</returns>
		/// <example>
		/// <code>
		/// int id = TaxRate.Find("Code = '14'");
		/// if (id != -1)
		/// {
		/// 	TaxRate tax = new TaxRate(id);
		/// 	// Additional code
		/// }
		/// 
		/// // or simply:
		/// TaxRate tax = TaxRate.Get("Code = 'Code'");
		/// if (tax != null)
		/// {
		/// 	// Additional code
		/// }
		/// </code>
		/// </example>
		public static int Find(string criteria)
		{
			return Internal.Database.DBTaxType.GetID(criteria);
		}

		/// <summary>
		/// Returns the record ID of a tax rate based on the given tax rate code
		/// </summary>
		/// <param name="code">Tax rate code</param>
		/// <returns>The record ID if found, -1 otherwise</returns>
		/// <example>
		/// <code>
		/// int id = TaxRate.FindByCode("14");
		/// if (id != -1)
		/// {
		/// 	TaxRate tax = new TaxRate(id);
		/// 	// Additional code
		/// }
		/// 
		/// // or simply:
		/// TaxRate tax = TaxRate.GetByCode("14");
		/// if (tax != null)
		/// {
		/// 	// Additional code
		/// }
		/// </code>
		/// </example>
		public static int FindByCode(string code)
		{
			// Quote doubling keeps the code a single string literal, so 1'4 becomes Code = '1''4'.
			return Find(String.Format("Code = '{0}'", code?.Replace("'", "''")));
		}

		/// <summary>
		/// Returns a tax rate instance based on the given criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>A tax rate instance, null if no such record was found</returns>
		public static TaxRate Get(string criteria)
		{
			int id = Find(criteria);
			// -1 is the miss value from Find and maps to a null result.
			if (id == -1)
				return null;

			return new TaxRate(id);
		}

		/// <summary>
		/// Returns a tax rate instance based on the given tax rate code
		/// </summary>
		/// <param name="code">Tax rate code</param>
		/// <returns>A tax rate instance, where Code matches the given code,
		/// null if no such record was found</returns>
		public static TaxRate GetByCode(string code)
		{
			int id = FindByCode(code);
			if (id == -1)
				return null;

			return new TaxRate(id);
		}

		/// <summary>
		/// Selects a list of tax rate instances based on the given criteria
		/// </summary>
		/// <remarks>
		/// <para>
		/// To query specific columns, use the List method instead.
		/// </para>
		/// </remarks>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>An array of TaxRate instances</returns>
		public static TaxRate[] _Select(string criteria)
		{
			return _Select(criteria, String.Empty);
		}

		/// <summary>
		/// Selects a list of tax rate instances based on the given criteria
		/// </summary>
		/// <remarks>
		/// <para>
		/// To query specific columns, use the List method instead.
		/// </para>
		/// </remarks>
		/// <param name="criteria">Selection criteria</param>
		/// <param name="sortOrder">Sort order criteria</param>
		/// <returns>An array of TaxRate instances</returns>
		public static TaxRate[] _Select(string criteria, string sortOrder)
		{
			DataTable data = List(criteria, sortOrder);

			// The array has exactly one entry per row, so an empty result gives a zero-length
			// array, never null.
			TaxRate[] taxes = new TaxRate[data.Rows.Count];
			for (int i = 0; i < data.Rows.Count; i++)
			{
				TaxRate tax = new TaxRate();
				tax.record.Get(data.Rows[i]);
				taxes[i] = tax;
			}

			return taxes;
		}

		/// <summary>
		/// Saves the current tax rate to the database
		/// </summary>
		protected internal override void OnSave()
		{
			// The code is checked for an existing row before insert or update.
			TestDuplicate(FindByCode(this.Code), "A tax rate with code '{0}' already exists.", this.Code);

			// ID 0 means the record has never been stored.
			if (this.ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		/// <summary>
		/// Deletes the current tax rate from the database
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown</exception>
		protected internal override void OnDelete()
		{
			// Deleting tax rates is not supported through this class.
			throw new NotImplementedException();
		}

		/// <summary>
		/// Lists all tax rate conforming to the given selection criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>DataTable containing tax rate values conforming to the given
		/// selection criteria</returns>
		/// <example>
		/// <code>
		/// DataTable dataTable = TaxRate.List("Code = 'code'");
		/// foreach (DataRow dataRow in dataTable.Rows)
		/// {
		/// 	// Do something with the record
		/// }
		/// </code>
		/// </example>
		public static DataTable List(string criteria)
		{
			return Internal.Database.DBTaxType.List("", criteria);
		}

		/// <summary>
		/// Lists all tax rate conforming to the given selection criteria, and
		/// sorted according to the given criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <param name="sortOrder">Sort order according to which the record need
		/// to be sorted</param>
		/// <returns>DataTable containing tax rate values conforming to the
		/// given selection criteria</returns>
		/// <example>
		/// <code>
		/// DataTable dataTable = TaxRate.List("Code = 'code'", "Code");
		/// foreach (DataRow dataRow in dataTable.Rows)
		/// {
		/// 	// Do something with the record
		/// }
		/// </code>
		/// </example>
		public static DataTable List(string criteria, string sortOrder)
		{
			return Internal.Database.DBTaxType.List("", criteria, sortOrder);
		}

		/// <summary>
		/// Lists all tax rates of the current branch conforming to the given selection criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>DataTable containing tax rate values conforming to
		/// the given selection criteria</returns>
		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Limits the list to the current branch through the TaxRate_iBranchID column.
			return List(BranchedRecordBase.CombineBranchFilter(criteria, "TaxRate_iBranchID"));
		}

		/// <summary>
		/// The unique database key to the tax rate instance
		/// </summary>
		public override int ID => record.idTaxRate;
		/// <summary>
		/// The unique database key to the tax rate instance
		/// </summary>
		public override long LongID => record.idTaxRate;

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// The unique code of the tax rate
		/// </summary>
		public string Code
		{
			get { return record.Code; }
			set { record.Code = value; }
		}
		/// <summary>
		/// Description of the tax rate
		/// </summary>
		public string Description
		{
			get { return record.Description; }
			set { record.Description = value; }
		}
		/// <summary>
		/// Tax rate
		/// </summary>
		/// <exception cref="EvolutionException">
		/// Tax percentage is not between 0 and 100</exception>
		public double Rate
		{
			get { return record.TaxRate; }
			set
			{
				// Only 0 through 100 inclusive are accepted, and the value is left unchanged when
				// the check fails; the message's "1-100" is narrower than what is accepted.
				if ((value > 100.0) || (value < 0.0))
					throw new EvolutionException("Invalid tax percentage specified - valid values: 1-100");

				record.TaxRate = value;
			}
		}
		/// <summary>
		/// Returns the Code and the Rate as a string
		/// </summary>
		/// <returns>The Code and the Rate as a string</returns>
		public override string ToString()
		{
			// An empty code means nothing is loaded, so the base text is returned.
			if (this.Code.Length == 0)
				return base.ToString();

			return String.Format("Tax rate {0}: {1}%", this.Code, this.Rate);
		}
	}
}
