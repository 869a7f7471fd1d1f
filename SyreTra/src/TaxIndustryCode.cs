/*
 * Wraps one major industry code record used for tax reporting, exposing its code, description and
 * branch while the record object underneath does the loading, inserting and updating. A record
 * comes from the shared record cache by id, from a code lookup, or straight from a row of a List
 * query in _Select. Find, FindByCode, Get and GetByCode build a SQL where clause and treat -1 as
 * no match, and the Get forms return null for it. Saving passes any same-code record to a
 * duplicate check, then inserts when ID is zero and updates otherwise. Clone copies the record and
 * clears its id so the copy saves as a new row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SyreTra.Internal.Database;
using SyreTra.Internal;
using Pastel.Reflection;

namespace SyreTra
{
	/// <summary>
	/// The <see cref="TaxIndustryCode"/> class represents major industry codes used for Tax Reporting
	/// </summary>
	public class TaxIndustryCode : BranchedRecordBase
	{
		#region private members
		/// <summary>
		/// Starts as an empty record, so a new instance has ID zero and saves by inserting; the id
		/// constructor replaces it with the record RecordCacheManager returns.
		/// </summary>
		private DBMajorIndustryCodes record = new DBMajorIndustryCodes();
		#endregion	

		#region constructors
		/// <summary>
		/// Initializes a new <see cref="TaxIndustryCode"/> instance.
		/// </summary>
		public TaxIndustryCode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TaxIndustryCode"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public TaxIndustryCode( int id )
		{
			// The cached record is cloned, so edits stay local to this instance.
			record = (DBMajorIndustryCodes)( (DBMajorIndustryCodes)RecordCacheManager.Fetch( typeof( DBMajorIndustryCodes ), id ) ).Clone();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TaxIndustryCode"/> class.
		/// </summary>
		public TaxIndustryCode(string code)
		{
			// Single quotes in the code are doubled so the value stays inside the SQL string
			// literal, and a null code is searched as an empty one; for example O'Neil becomes
			// cMajorIndustryCode = 'O''Neil'.
			record.Get(DBMajorIndustryCodes.GetID(string.Format("cMajorIndustryCode = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ))));
		}


		#endregion

		#region public properties
		/// <summary>
		/// Gets the id of the <see cref="TaxIndustryCode"/>.
		/// </summary>
		public override int ID
		{
			get
			{
				return record.idMajorIndustryCode;
			}
		}

		/// <summary>
		/// Gets the id of the <see cref="TaxIndustryCode"/>.
		/// </summary>
		public override long LongID
		{
			get
			{
				return record.idMajorIndustryCode;
			}
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID( int value )
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets or sets the Code.
		/// </summary>
		public string Code
		{
			get
			{
				return record.cMajorIndustryCode;
			}
			set
			{
				record.cMajorIndustryCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the Description.
		/// </summary>
		public string Description
		{
			get
			{
				return record.cMajorIndustryDescription;
			}
			set
			{
				record.cMajorIndustryDescription = value;
			}
		}

		#endregion

		#region private and protected methods

		/// <summary>
		/// Converts the tax industry code to a string.
		/// </summary>
		/// <returns>The <see cref="TaxIndustryCode"/>'s Code and Description.</returns>
		public override string ToString()
		{
			// An empty code falls back to the base text; otherwise the result reads like Tax
			// industry code A1 : Agriculture.
			if (Code.Length == 0)
				return base.ToString();
			else
				return string.Format("Tax industry code {0} : {1}", Code, Description);
		}

		#endregion
		public static int Find(string criteria)
		{
			return DBMajorIndustryCodes.GetID( criteria );
		}

		public static int FindByCode(string code)
		{
			// Builds the same escaped equality filter as the code constructor, so both look up a
			// code the same way.
			return Find(string.Format("cMajorIndustryCode = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" )));
		}

		public static new TaxIndustryCode Get(string criteria)
		{
			int id = Find( criteria );
			// Find reports no match as -1, which becomes null here rather than an empty instance.
			if ( id == -1 )
				return null;
			else
				return new TaxIndustryCode( id );
		}

		public static TaxIndustryCode GetByCode(string code)
		{
			int id = FindByCode( code );
			if ( id == -1 )
				return null;
			else
				return new TaxIndustryCode( id );
		}

		public static new TaxIndustryCode[] _Select( string criteria )
		{
			return _Select( criteria, string.Empty );
		}

		public static new TaxIndustryCode[] _Select( string criteria, string sortOrder )
		{
			System.Data.DataTable dataTable = List( criteria, sortOrder );

			// The array is sized from the row count up front, so an empty result gives an empty
			// array, not null.
			TaxIndustryCode[] objs = new TaxIndustryCode[dataTable.Rows.Count];

			for ( int i = 0; i < dataTable.Rows.Count; i++ )
			{
				TaxIndustryCode obj = new TaxIndustryCode();
				// Each object is filled straight from its data row instead of reading the database
				// again by id.
				obj.record.Get( dataTable.Rows[i] );
				objs[i] = obj;
			}
			return objs;
		}


		/// <summary>
		/// Saves the tax industry code record to the underlying data store.
		/// </summary>
		protected internal override void OnSave()
		{
			// Looks up any existing record with the same code and hands its id to TestDuplicate
			// before anything is written.
			TestDuplicate(FindByCode(Code), "A major tax industry code '{0}' already exists.", Code);
			// ID zero marks a record that was never stored, so it is inserted; any other id
			// updates that row.
			if ( ID == 0)
				record.Insert();
			else
			{
				record.Update();
				// The cached record is reloaded, so later instances see the saved values.
				RecordCacheManager.Fetch( typeof( DBMajorIndustryCodes ), ID, true );
			}
		}

		/// <summary>
		/// Retrieves a <see cref="DataTable"/> of <see cref="TaxIndustryCode"/> records.
		/// </summary>
		/// <param name="criteria">An SQL where clause that filters the results.</param>
		/// <returns>A list of tax industry codes.</returns>
		public static System.Data.DataTable List( string criteria )
		{
			return DBMajorIndustryCodes.List( "", criteria);
		}

		/// <summary>
		/// Retrieves a <see cref="DataTable"/> of <see cref="TaxIndustryCode"/> records.
		/// </summary>
		/// <param name="criteria">An SQL where clause that filters the results.</param>
		/// <param name="sortOrder">The criteria by which to sort the list.</param>
		/// <returns>A list of tax industry codes.</returns>
		public static System.Data.DataTable List( string criteria, string sortOrder )
		{
			return DBMajorIndustryCodes.List( "", criteria, sortOrder );
		}

		public static System.Data.DataTable _ListCurrentBranch( string criteria )
		{
			// Narrows the criteria with the base class branch filter on the
			// _etblMajorIndustryCodes_iBranchID column before listing.
			return List( CombineBranchFilter( criteria, "_etblMajorIndustryCodes_iBranchID" ) );
		}

		internal virtual TaxIndustryCode Clone()
		{
			// MemberwiseClone alone would leave both objects sharing one record, so the record is
			// cloned as well and its id reset to zero, which makes OnSave insert the copy as a new
			// row.
			TaxIndustryCode clone = (TaxIndustryCode)MemberwiseClone();
			clone.record = (DBMajorIndustryCodes)record.Clone();
			clone.record.idMajorIndustryCode = 0;
			return clone;
		}

	}
}
