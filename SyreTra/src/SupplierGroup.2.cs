using SyreTra.Internal.Database;
using System;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// Represents a set of control parameters to handle a supplier group.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class SupplierGroup : BranchedRecordBase
	{
		#region---- Private Derived Records ----

		private GLAccount controlAccount = null;
		private GLAccount taxControlAccount = null;
		private SupplierDiscMatrixHeader discMatrixRow = null;
		private DBVenClass record = new DBVenClass();

		#endregion

		#region---- Implementation ----

		#region Constructor(s)

		/// <summary>
		/// Instantiates an empty group object.
		/// </summary>
		public SupplierGroup()
		{
		}

		/// <summary>
		/// Creates a group object corresponding to the specified unique ID.
		/// </summary>
		/// <param name="id">The database ID of the account record to retrieve.</param>
		public SupplierGroup( int id )
		{
			record.Get( id );
		}

		/// <summary>
		/// Creates a group object corresponding to the specified group code.
		/// </summary>
		/// <param name="code">The code of the group record to retrieve.</param>
		public SupplierGroup( string code )
		{
			// A code that matches nothing yields the not-found ID, and that is passed straight to
			// Get; use GetByCode to receive null instead.
			record.Get( DBVenClass.GetID( string.Format( "Code = '{0}'", QuoteCode( code ) ) ) );
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Attempts to find the record identified the specified criteria string.
		/// </summary>
		/// <param name="criteria">A standard SQL expression, without the WHERE keyword, 
		/// that characterizes the required record.</param>
		/// <returns>An integer value representing the internal database ID of the record if 
		/// found, other wise -1.</returns>
		public static int Find( string criteria )
		{
			// The criteria string is passed through unchanged, so callers must quote any literal
			// values themselves.
			return DBVenClass.GetID( criteria );
		}

		/// <summary>
		/// Attempts to find a account group record by account code.
		/// </summary>
		/// <param name="code">The code of the account to find.</param>
		/// <returns>The database ID of the account group with the specified code, or -1 if no such
		/// account group exists.</returns>
		public static int FindByCode( string code )
		{
			return Find( string.Format( "Code = '{0}'", QuoteCode( code ) ) );
		}

		/// <summary>
		/// Returns an object that represents the specified criteria, returns null if no record 
		/// could be found that meets the search criteria.
		/// </summary>
		/// <param name="criteria">A standard SQL expression, without the WHERE keyword, 
		/// that characterizes the required record.</param>
		/// <returns>A reference to an account group object representing the database record that meets the 
		/// the search criteria, null if no such record exists.</returns>
		public static SupplierGroup Get( string criteria )
		{
			// Find returns -1 when nothing matches, and that is the only case that yields null.
			int idx = Find( criteria );
			if ( idx == -1 )
				return null;

			return new SupplierGroup( idx );
		}

		/// <summary>
		/// Returns an object that represents the specified group, returns null if no record 
		/// could be found that meets the search criteria.
		/// </summary>
		/// <param name="code">The code of the group to get.</param>
		/// <returns>A reference to an account group object representing the database record that meets the 
		/// the search criteria, null if no such record exists.</returns>
		public static SupplierGroup GetByCode( string code )
		{
			// Same quoting and lookup as FindByCode, so both accept the same codes and treat null
			// as an empty code.
			int idx = Find( string.Format( "Code = '{0}'", QuoteCode( code ) ) );
			if ( idx == -1 )
				return null;

			return new SupplierGroup( idx );
		}

		/// <summary>
		/// Doubles each single quote so a code such as O'Neil becomes O''Neil and stays inside the
		/// quoted SQL literal; null is treated as an empty code.
		/// </summary>
		private static string QuoteCode( string code )
		{
			return ( code ?? string.Empty ).Replace( "'", "''" );
		}

		#endregion

		#region RecordBase Overrides

		/// <summary>
		/// Implements the methods that saves the persistent state of individual component objects hosted 
		/// by an instance of this class.
		/// </summary>
		protected internal override void OnSave()
		{
			// The stamp is set on every save, so any value assigned through TimeStamp is
			// overwritten before it is stored.
			record.dGroupTimeStamp = DateTime.Now;
			// An idVenClass of zero marks a record that has not yet been inserted; a loaded or
			// previously saved record takes the Update path.
			if ( record.idVenClass == 0 )
			{
				// Duplicate codes are checked only on insert, so changing Code on an existing
				// group and saving is not checked here. The lookup runs before Insert so a clash
				// throws without writing anything.
				if ( FindByCode( this.Code ) != -1 )
					throw new EvolutionException( "AP Group with code '{0}' already exists.", this.Code );

				record.Insert();
			}
			else
				record.Update();
		}

		#endregion

		/// <summary>
		/// Returns a generic object containing one or more records given the specified criteria.
		/// </summary>
		/// <remarks>
		/// This method provides a basic convenience method to return multiple records.  Its comparatively 
		/// fast but is limited in what it returns i.e. all - no more, no less - of the db fields that an 
		/// object would normally expose as properties.  Although the number of elements could be restricted 
		/// by specifying more of the criteria argument, it is not recommended that that be done as the data 
		/// returned is intended for informational purposes only.  Note that a given language may still use 
		/// the ADO.NET dataset object to more explicitly filter the resulting table.
		/// </remarks>
		/// <param name="criteria">An SQL string expression specifying all criteria 
		/// except the WHERE keyword itself</param>
		/// <returns>A generic table object with a subset of this ADB table's fields</returns>
		public System.Data.DataTable List( string criteria ) 
		{
			// An empty first argument is passed with the caller's criteria; the result is a plain
			// table, not SupplierGroup objects.
			return DBVenClass.List(string.Empty, criteria );
		}

		#region Record Properties

		/// <summary>
		/// Gets the unique database-level object identifier that identifies this instance 
		/// in the database-level object store.  Thus this value serves as the primary key 
		/// of this database table.
		/// </summary>
		public override int ID
		{
			get
			{
				return record.idVenClass;
			}
		}

		/// <summary>
		/// Gets the unique database-level object identifier that identifies this instance 
		/// in the database-level object store.  Thus this value serves as the primary key 
		/// of this database table.
		/// </summary>
		public override long LongID
		{
			get
			{
				return (long)record.idVenClass;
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
		/// Gets or sets a value that uniquely identifies this group within a set of such groups.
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
		/// Gets a value describing the meaning of this group; example: "Domestic suppliers" or
		///"Foreign suppliers".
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
		/// Gets a value specifying a particular discounting matrix record, if a particular account uses
		/// a discounting scheme; zero if a default discount is applied.
		/// </summary>
		public int DiscountMatrixRow
		{
			get
			{
				return record.DiscMtrxRow;
			}
			set
			{
				record.DiscMtrxRow = value;
			}
		}

		/// <summary>
		/// Gets the date and time field that specifies whether this record has been modified.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return record.dGroupTimeStamp;
			}
			set
			{
				record.dGroupTimeStamp = value;
			}
		}

		/// <summary>
		/// Gets a value that specifies a particular GL account to use,
		/// if this group defines a system GL account to be used; zero if such an account is not defined - that is 
		/// , an account from the account group (with a valid (non-zero) specification for this control account) 
		/// forms the basis of this group, and hence there is no need to specify a control account.
		/// </summary>
		public int ControlAccountID
		{
			get
			{
				return record.iAccountsIDControlAcc;
			}
			set
			{
				record.iAccountsIDControlAcc = value;
			}
		}

		/// <summary>
		/// Gets a value that identifies the control account for this account group, if one is defined;
		/// null if a control account has not been specified.
		/// </summary>
		public GLAccount ControlAccount
		{
			get
			{
				// The account is loaded once and cached; changing ControlAccountID afterwards does
				// not clear the cached object, so this can return an account that no longer
				// matches the ID.
				if ( controlAccount == null && record.iAccountsIDControlAcc != 0 )
					controlAccount = new GLAccount( record.iAccountsIDControlAcc );
				return controlAccount;
			}
			set
			{
				// Null stores zero, which the getter reads as no control account.
				controlAccount = value;
				if ( value == null )
					record.iAccountsIDControlAcc = 0;
				else
					record.iAccountsIDControlAcc = value.ID;
			}
		}

		/// <summary>
		/// Gets a value that specifies a particular GL account to use for tax,
		/// if this group defines a system GL account to be used; zero if such an account is not defined.
		/// </summary>
		public int TaxControlAccountID
		{
			get
			{
				return record.iTaxControlAccID;
			}
			set
			{
				record.iTaxControlAccID = value;
			}
		}

		/// <summary>
		/// Gets a value that identifies the tax control account for this account group, if one is defined;
		/// null if a tax control account has not been specified.
		/// </summary>
		public GLAccount TaxControlAccount
		{
			get
			{
				// Cached like ControlAccount; setting TaxControlAccountID later does not refresh
				// this object.
				if ( taxControlAccount == null && record.iTaxControlAccID != 0 )
					taxControlAccount = new GLAccount( record.iTaxControlAccID );
				return taxControlAccount;
			}
			set
			{
				taxControlAccount = value;
				// Null is stored as zero, the value that means no tax control account.
				if ( value == null )
					record.iTaxControlAccID = 0;
				else
					record.iTaxControlAccID = value.ID;
			}
		}

		/// <summary>
		/// Gets the id value of a particular gl account to use when a profit is made on
		/// a transaction posted to an account with this group.
		/// </summary>
		public int ForeignProfitAccountID
		{
			get
			{
				return record.iAccountsIDProfitAcc;
			}
			set
			{
				record.iAccountsIDProfitAcc = value;
			}
		}

		/// <summary>
		/// Gets the id value of a particular gl account to use when a loss is made on
		/// a transaction posted to an account with this group.
		/// </summary>
		public int ForeignLossAccountID
		{
			get
			{
				return record.iAccountsIDLossAcc;
			}
			set
			{
				record.iAccountsIDLossAcc = value;
			}
		}

		/// <summary>
		/// Gets the id value of a particular discounting matrix to use when 
		/// a discount is being applied to a transaction posted to an account with this group.
		/// </summary>
		public int DiscMtrxID
		{
			get
			{
				// Reads and writes the same field as DiscountMatrixRow; the two properties are
				// interchangeable.
				return record.DiscMtrxRow;
			}
			set
			{
				record.DiscMtrxRow = value;
			}
		}


		/// <summary>
		/// Gets a value that identifies the discount matrix for this account group, if one is defined;
		/// null if a discount matrix has not been specified.
		/// </summary>
		public SupplierDiscMatrixHeader DiscountMatrix
		{
			get
			{
				// Only positive row values load a matrix, so zero or a negative value gives null;
				// the cache is not cleared when DiscountMatrixRow or DiscMtrxID changes.
				if ( discMatrixRow == null && record.DiscMtrxRow > 0 )
					discMatrixRow = new SupplierDiscMatrixHeader( record.DiscMtrxRow );

				return discMatrixRow;
			}
			set
			{
				discMatrixRow = value;
				// Like the account setters, null is stored as zero, meaning no discount matrix.
				if ( value == null )
					record.DiscMtrxRow = 0;
				else
					record.DiscMtrxRow = value.ID;
			}
		}

		#endregion

		#endregion
	}
}
