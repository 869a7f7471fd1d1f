/*
 * Wraps one tax rate record with its code, description, percentage and branch. The record comes
 * from the shared cache by id, from a code lookup, or from a List row in _Select. Lookups build
 * SQL where clauses and report no match as -1, which the Get forms turn into null. Rate rejects
 * percentages outside 0 to 100 when set. Saving runs a duplicate code check, then inserts a record
 * whose ID is zero and updates it otherwise; the AutoDual class interface exposes these members to
 * COM clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;
using SyreTra.Internal;
using Pastel.Reflection;

namespace SyreTra
{
	/// <summary>
	/// The <see cref="TaxRate"/> class represents tax codes and rates used for tax calculations.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class TaxRate : BranchedRecordBase
	{
		#region private members
		/// <summary>
		/// A fresh empty record, so a new TaxRate has ID zero until it is saved or replaced by a
		/// loaded one.
		/// </summary>
		private DBTaxType		record = new DBTaxType();
		#endregion	

		#region constructors
		/// <summary>
		/// Initializes a new <see cref="TaxRate"/> instance.
		/// </summary>
		public TaxRate()
		{
		}

		/// <summary>
		/// Initializes a new instance the <see cref="TaxRate"/> class
		/// representing the <see cref="TaxRate"/> with the specified id.
		/// </summary>
		/// <param name="id">A <see cref="TaxRate"/> id.</param>
		public TaxRate( int id )
		{
			record = (DBTaxType)RecordCacheManager.Fetch( typeof( DBTaxType ), id );
		}

		/// <summary>
		/// Initializes a new instance the <see cref="TaxRate"/> class
		/// representing the tax rate with the specified code.
		/// </summary>
		/// <param name="code">A <see cref="TaxRate"/> code.</param>
		public TaxRate( string code )
		{
			// Doubles single quotes before placing the code in the filter, so a code such as A'1
			// is searched as 'A''1'; a null code searches for an empty one.
			record.Get( DBTaxType.GetID( string.Format( "code = '{0}'",
					( code ?? string.Empty ).Replace( "'", "''" ) ) ) );
		}
		#endregion

		#region public static methods
		public static int Find( string criteria )
		{
			return DBTaxType.GetID( criteria );
		}

		public static int FindByCode( string code )
		{
			return Find( string.Format( "Code = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ) );
		}

		public static new TaxRate Get( string criteria )
		{
			int id = Find( criteria );
			// An unknown code or unmatched criteria yields null rather than an exception.
			if ( id == -1 )
				return null;
			else
				return new TaxRate( id );
		}

		public static TaxRate GetByCode( string code )
		{
			int id = FindByCode( code );
			if ( id == -1 )
				return null;
			else
				return new TaxRate( id );
		}

		public static new TaxRate[] _Select( string criteria )
		{
			return _Select( criteria, string.Empty );
		}

		public static new TaxRate[] _Select( string criteria, string sortOrder )
		{
			System.Data.DataTable dataTable = List( criteria, sortOrder );

			// One object per row, in the order sortOrder gave the query; no rows gives an empty
			// array.
			TaxRate[] objs = new TaxRate[dataTable.Rows.Count];

			for ( int i = 0; i < dataTable.Rows.Count; i++ )
			{
				TaxRate obj = new TaxRate();
				obj.record.Get( dataTable.Rows[i] );
				objs[i] = obj;
			}
			return objs;
		}


		/// <summary>
		/// Saves the tax rate record to the underlying data store.
		/// </summary>
		protected internal override void OnSave()
		{
			// Passes the id of any rate with the same code to TestDuplicate before writing.
			TestDuplicate( FindByCode( Code ), "A tax rate with code '{0}' already exists.", Code );
			// Zero means the rate was never stored, so it is inserted; otherwise the row with this
			// id is updated.
			if ( ID == 0 )
				record.Insert();
			else
				record.Update();
		}

		/// <summary>
		/// Retrieves a <see cref="DataTable"/> of <see cref="TaxRate"/> records.
		/// </summary>
		/// <param name="criteria">An SQL where clause that filters the results.</param>
		/// <returns>A list of tax rates.</returns>
		public static System.Data.DataTable List( string criteria )
		{
			return DBTaxType.List( "", criteria );
		}

		/// <summary>
		/// Retrieves a <see cref="DataTable"/> of <see cref="TaxRate"/> records.
		/// </summary>
		/// <param name="criteria">An SQL where clause that filters the results.</param>
		/// <param name="sortOrder">The criteria by which to sort the list.</param>
		/// <returns>A list of tax rates.</returns>
		public static System.Data.DataTable List( string criteria, string sortOrder )
		{
			return DBTaxType.List( "", criteria, sortOrder );
		}

		public static System.Data.DataTable _ListCurrentBranch( string criteria )
		{
			// Combines the caller's criteria with the current branch filter on the
			// TaxRate_iBranchID column.
			return List( CombineBranchFilter( criteria, "TaxRate_iBranchID" ) );
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets the id the <see cref="TaxRate"/>.
		/// </summary>
		public override int ID
		{
			get
			{
				return record.idTaxRate;
			}
		}

		public override long LongID
		{
			get
			{
				return record.idTaxRate;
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
		/// Gets or sets the Code of the tax rate.
		/// </summary>
		public string Code
		{
			get
			{
				return record.Code;
			}
			set
			{
				record.Code = value;
			}
		}

		/// <summary>
		/// Gets or sets the Description of the tax rate.
		/// </summary>
		public string Description
		{
			get
			{
				return record.Description;
			}
			set
			{
				record.Description = value;
			}
		}

		/// <summary>
		/// Gets or sets the rate of the tax rate.
		/// </summary>
		public double Rate
		{
			get
			{
				return record.TaxRate;
			}
			set
			{
				// The allowed range is 0 to 100 inclusive: 15 and 100 are stored, while 100.5 or
				// -1 throw and leave the stored rate unchanged.
				if (value > 100 || value < 0)
					throw new EvolutionException("Invalid tax percentage specified - valid values: 1-100");
				record.TaxRate = value;
			}
		}
		#endregion

		#region private and protected methods

		/// <summary>
		/// Converts the tax rate to a string.
		/// </summary>
		/// <returns>The <see cref="TaxRate"/>'s Code and Rate.</returns>
		public override string ToString()
		{
			// An empty code falls back to the base text; otherwise a rate of 15 with code 01 shows
			// as Tax rate 01: 15%.
			if (Code.Length == 0)
				return base.ToString();
			else
				return string.Format("Tax rate {0}: {1}%", Code, Rate);
		}

		#endregion


	}
}
