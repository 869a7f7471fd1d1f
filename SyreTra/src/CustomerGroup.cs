/*
 * Manages customer groups as a wrapper around one DBCliClass record that every property reads and
 * writes. Constructors load the record by ID, or by code through FindByCode. The static finders
 * build SQL on the code and return an ID, or -1 when nothing matches. Linked GL accounts and the
 * discount matrix are loaded on first read and cached in private fields. OnSave stamps the time,
 * then inserts or updates depending on whether the record has an ID yet.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// Lets you create and manage AR customer groups.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class CustomerGroup : BranchedRecordBase
	{
		/// <summary>
		/// Initializes a new instance of the CustomerGroup class.
		/// </summary>
		public CustomerGroup()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CustomerGroup class, based on an existing CustomerGroup in the database.
		/// </summary>
		/// <param name="id">The ID of an existing Customer group, as returned from the Find method.</param>
		public CustomerGroup( int id )
		{
			// The record field is already created by its initializer when this body runs. The
			// result of the lookup for this ID is not checked here.
			record.Get( id );
		}

		/// <summary>
		/// Initializes a new instance of the CustomerGroup class, based on an existing CustomerGroup in the database.
		/// </summary>
		/// <param name="code">The Code of an existing Customer group, as returned from the Find method.</param>
		public CustomerGroup( string code )
		{
			// Unlike GetByCode, an unknown code throws here instead of returning null.
			int id = FindByCode( code );
			if( id == -1 )
				throw new EvolutionException( string.Format( "Customer group '{0}' not found", code ) );
			record.Get( id );
		}

		#region Static Public Methods

		/// <summary>
		/// Looks for customer group records whose fields equal those of the given set of criteria.
		/// </summary>
		/// <param name="criteria">The SQL to locate the customer group.</param>
		/// <returns>Returns the ID or -1 if not found.</returns>
		public static int Find( string criteria )
		{
			// The criteria string goes to DBCliClass.GetID unchanged, so it must be valid SQL for
			// that table.
			return SyreTra.Internal.Database.DBCliClass.GetID( criteria );
		}

		/// <summary>
		/// Looks for the customer group with the specified reference.
		/// </summary>
		/// <param name="code">Unique code identifying a customer group.</param>
		/// <returns>The ID of the customer group or -1 if not found.</returns>
		public static int FindByCode( string code )
		{
			// Null becomes an empty string and quotes are doubled. For example, A'B gives Code =
			// 'A''B'.
			return Find( string.Format( "Code = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ) );
		}

		/// <summary>
		/// Retrieve a CustomerGroup based on criteria.
		/// </summary>
		/// <param name="criteria">The SQL to locate the record.</param>
		/// <returns></returns>
		public static CustomerGroup Get( string criteria )
		{
			int id = Find( criteria );
			// A miss returns null rather than throwing, so callers must test for null.
			if( id == -1 )
				return null;
			return new CustomerGroup( id );
		}

		/// <summary>
		/// Retrieve a CustomerGroup based on code.
		/// </summary>
		/// <param name="code">Unique code identifying a customer group.</param>
		/// <returns>The specified customer group.</returns>
		public static CustomerGroup GetByCode( string code )
		{
			// Builds the same filter as FindByCode but returns null instead of throwing like the
			// string constructor.
			int id = Find( string.Format( "Code = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ) );
			if( id == -1 )
				return null;
			return new CustomerGroup( id );
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Get the CustomerGroupId.
		/// </summary>
		public override int ID
		{
			get
			{
				// Stays 0 until the record is inserted; OnSave relies on that 0 to choose between
				// Insert and Update.
				return record.IdCliClass;
			}
		}

		/// <summary>
		/// The unique identifier used internally.
		/// </summary>
		public override long LongID
		{
			get
			{
				// Comes from the same IdCliClass field as ID, widened to long.
				return record.IdCliClass;
			}
		}

		/// <summary>
		/// Gets the branch ID from the record.
		/// </summary>
		/// <returns>The local branch ID from the record.</returns>
		internal override int getBranchID()
		{
			// Reads the record's branch field for the base class's branch handling.
			return record.BranchID;
		}

		/// <summary>
		/// Sets the branch ID in the record.
		/// </summary>
		/// <param name="value">The local branch ID to set.</param>
		internal override void setBranchID( int value )
		{
			// Writes the branch value into the record, which is stored on the next save.
			record.BranchID = value;
		}

		/// <summary>
		/// Get/Set the customer group code.
		/// </summary>
		public string Code
		{
			get
			{
				// Read directly from the record; OnSave checks this value for uniqueness on insert
				// only.
				return record.Code;
			}
			set
			{
				record.Code = value;
			}
		}

		/// <summary>
		/// Get/Set the description.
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
		/// Get or set the DiscMtrxRow for the customer group.
		/// </summary>
		public int DiscountMatrixRow
		{
			get
			{
				// Shares the DiscMtrxRow field with DiscMtrxID and DiscountMatrix, so setting any
				// of them changes the others' underlying value.
				return record.DiscMtrxRow;
			}
			set
			{
				if( record.DiscMtrxRow != value ) discMatrixRow = null;
				record.DiscMtrxRow = value;
			}
		}

		/// <summary>
		/// Get or set the time stamp field for this group.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return record.dGroupTimeStamp;
			}
			set
			{
				// OnSave overwrites this with the current time, so a value set here does not
				// survive a save.
				record.dGroupTimeStamp = value;
			}
		}

		/// <summary>
		/// Get or set the control account ID for this group.
		/// </summary>
		public int ControlAccountID
		{
			get
			{
				return record.iAccountsIDControlAcc;
			}
			set
			{
				// A new ID drops the GLAccount cached by ControlAccount, so it reloads.
				if( record.iAccountsIDControlAcc != value ) controlAccount = null;
				record.iAccountsIDControlAcc = value;
			}
		}

		/// <summary>
		/// The GL account that this customer group is linked to for normal transactions.
		/// </summary>
		public GLAccount ControlAccount
		{
			get
			{
				// An ID of 0 means no account, and null is returned. A non-zero ID is loaded once,
				// then reused from controlAccount.
				if( controlAccount == null )
					if( record.iAccountsIDControlAcc != 0 )
						controlAccount = new GLAccount( record.iAccountsIDControlAcc );
				return controlAccount;
			}
			set
			{
				// The cache and the stored ID are updated together; null clears the ID to 0.
				controlAccount = value;
				if( value == null )
					record.iAccountsIDControlAcc = 0;
				else
					record.iAccountsIDControlAcc = value.ID;
			}
		}

		/// <summary>
		/// The GL account that is used for tax transactions.
		/// </summary>
		public int TaxControlAccountID
		{
			get
			{
				return record.iTaxControlAccID;
			}
			set
			{
				// A new ID drops the GLAccount cached by TaxControlAccount, so it reloads.
				if( record.iTaxControlAccID != value ) taxControlAccount = null;
				record.iTaxControlAccID = value;
			}
		}

		/// <summary>
		/// The GL account that is used for tax transactions.
		/// </summary>
		public GLAccount TaxControlAccount
		{
			get
			{
				// Same lazy load as ControlAccount: 0 gives null, and any other ID is loaded once
				// and cached.
				if( taxControlAccount == null )
					if( record.iTaxControlAccID != 0 )
						taxControlAccount = new GLAccount( record.iTaxControlAccID );
				return taxControlAccount;
			}
			set
			{
				// Null stores 0; otherwise the account's ID is stored alongside the cached object.
				taxControlAccount = value;
				if( value == null )
					record.iTaxControlAccID = 0;
				else
					record.iTaxControlAccID = value.ID;
			}
		}

		/// <summary>
		/// Get or set the foreign exchange profit account ID for the customer group.
		/// </summary>
		public int ForeignProfitAccountID
		{
			get
			{
				return record.iAccountsIDProfitAcc;
			}
			set
			{
				// Only the ID is held; no GLAccount object is loaded for the exchange-gain
				// account.
				record.iAccountsIDProfitAcc = value;
			}
		}

		/// <summary>
		/// Get or set the foreign exchange loss account ID for the customer group.
		/// </summary>
		public int ForeignLossAccountID
		{
			get
			{
				return record.iAccountsIDLossAcc;
			}
			set
			{
				// Only the ID is held; no GLAccount object is loaded for the exchange-loss
				// account.
				record.iAccountsIDLossAcc = value;
			}
		}

		/// <summary>
		/// Get or set the DiscMtrxRow for the customer group.
		/// </summary>
		public int DiscMtrxID
		{
			get
			{
				return record.DiscMtrxRow;
			}
			set
			{
				// Reads and writes the same DiscMtrxRow field as DiscountMatrixRow.
				if( record.DiscMtrxRow != value ) discMatrixRow = null;
				record.DiscMtrxRow = value;
			}
		}

		/// <summary>
		/// Get or set the discount matrix for the customer group.
		/// </summary>
		public CustomerDiscMatrixHeader DiscountMatrix
		{
			get
			{
				// Unlike the account properties, only values above 0 load a matrix; 0 or a
				// negative row gives null.
				if( discMatrixRow == null )
				{
					// load it if a discount matrix row is linked
					if( record.DiscMtrxRow > 0 )
						discMatrixRow = new CustomerDiscMatrixHeader( record.DiscMtrxRow );
				}
				return discMatrixRow;
			}
			set
			{
				discMatrixRow = value;
				// A null matrix stores 0; otherwise its ID is stored.
				record.DiscMtrxRow = discMatrixRow == null ? 0 : discMatrixRow.ID;
			}
		}

		#endregion

		#region Internal Protected Methods

		/// <summary>
		/// Final validation and changes to the object before it is saved.
		/// </summary>
		protected internal override void OnSave()
		{
			// Set on every save, before the insert or update is made.
			record.dGroupTimeStamp = DateTime.Now;
			// An ID of 0 marks a group not yet inserted. Only that case checks for a duplicate
			// code, so an update can change Code without the check.
			if( record.IdCliClass == 0 )
			{
				if( FindByCode( Code ) != -1 )
					throw new EvolutionException( "AR Group with code '{0}' already exists.", Code );
				// Reached only after FindByCode returned -1 for this code.
				record.Insert();
			}
			else
				record.Update();
		}

		/// <summary>
		/// Get a list of all the groups in the system.
		/// </summary>
		/// <param name="criteria">The filter SQL</param>
		/// <returns>A DataTable object containing the results.</returns>
		public System.Data.DataTable List( string criteria )
		{
			// This is an instance method, but it uses no instance state; the filter goes to
			// DBCliClass.List unchanged.
			return SyreTra.Internal.Database.DBCliClass.List( string.Empty, criteria );
		}

		#endregion

		#region Private Fields

		//Get references to linked classes
		private GLAccount controlAccount;
		/// <summary>
		/// Cache for TaxControlAccount, loaded on first read or set by its setter.
		/// </summary>
		private GLAccount taxControlAccount;
		private CustomerDiscMatrixHeader discMatrixRow;
		/// <summary>
		/// Created with each instance, before any constructor body runs.
		/// </summary>
		private SyreTra.Internal.Database.DBCliClass record = new SyreTra.Internal.Database.DBCliClass();

		#endregion
	}
}
