/*
 * Holds one transaction code record for a module and maps its two stored account links to debit
 * and credit accounts. Which link is the debit depends on IsDebitTrans, the stored debit flag XOR
 * Reversed, so flipping Reversed swaps the two sides without touching the record. GLAccount
 * objects for both sides are built on first read and cached, and every setter that can change the
 * mapping clears that cache. Loading by id or by module and code also loads the linked transaction
 * code when there is one. Saving needs a module and a code and rejects a code that another record
 * already uses in the same module.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// <c>TransactionCode</c> is class that represents standard transaction codes 
	/// used by the various transaction classes, such as <see cref="Receipt"/>,
	/// <see cref="Payment"/>, <see cref="JournalTransaction"/>, etc.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class TransactionCode : TransactionCodeBase
	{
		#region private members
		/// <summary>
		/// Set only by the id and module-and-code constructors, when the record has a positive
		/// LinkID; otherwise it stays null.
		/// </summary>
		private TransactionCode linkedTrCode = null;
		/// <summary>
		/// Cached GLAccount for each side; null means it is built again from the current id on the
		/// next read.
		/// </summary>
		private GLAccount debitAccount = null;
		private GLAccount creditAccount = null;
		internal DBTrCodes record = new DBTrCodes();
		#endregion

		#region constructors
		/// <summary>
		/// Initializes a new instance of <see cref="TransactionCode"/> class.
		/// </summary>
		public TransactionCode() 
		{
			// A new code starts with no module, which OnSave rejects until Module is set.
			Module = Module.Unknown;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="TransactionCode"/> class
		/// representing the transaction code with the specified LongID.
		/// </summary>
		/// <param name="id">A transaction code id.</param>
		public TransactionCode( int id ) 
		{
			record.Get( id );

			// The linked code loads its own link in turn, reusing any code already loaded in the
			// chain.
			if ( record.LinkID > 0 ) 
			{
				linkedTrCode = new TransactionCode( record.LinkID, new Dictionary<int, TransactionCode> { { id, this } } );
			}
		}

		/// <summary>
		/// Initializes a new instance of <see cref="TransactionCode"/> class
		/// representing the transaction code with the specified module and code.
		/// </summary>
		/// <param name="module">The module of the transaction code.</param>
		/// <param name="code">A transaction code code.</param>
		public TransactionCode( Module module, string code )
		{
			// The code is escaped by doubling single quotes and matched only within this module;
			// unlike GetByCode, a miss throws instead of returning null.
			int id = DBTrCodes.GetID(string.Format( "code = '{0}' and iModule = {1}", ( code ?? string.Empty ).Replace( "'", "''" ), (int)module ) );
			if ( id == -1 )
				throw new EvolutionException( string.Format( "Transaction code '{0}' not found", code ) );

			record.Get( id );

			if ( record.LinkID > 0 )
			{
				linkedTrCode = new TransactionCode( record.LinkID, new Dictionary<int, TransactionCode> { { id, this } } );
			}
		}

		private TransactionCode( int id, Dictionary<int, TransactionCode> loaded )
		{
			record.Get( id );
			loaded[id] = this;
			if ( record.LinkID > 0 )
			{
				TransactionCode existing;
				linkedTrCode = loaded.TryGetValue( record.LinkID, out existing ) ? existing : new TransactionCode( record.LinkID, loaded );
			}
		}
		#endregion

		#region public properties
		public int DebitAccountID
		{
			get
			{
				// For a debit code Account1 is the debit side and Account2 the credit side,
				// otherwise the roles swap; with DebitTrans true and Reversed false this reads
				// Account1ID, and with Reversed true it reads Account2ID.
				if ( IsDebitTrans )
					return Account1ID;
				else
					return Account2ID;
			}

			set
			{
				// Compares against the current mapping before writing; the Account1ID or
				// Account2ID setter then clears both cached accounts either way.
				if ( value != DebitAccountID )
					debitAccount = null;
				if ( IsDebitTrans )
					Account1ID = value;
				else
					Account2ID = value;
			}
		}

		public int CreditAccountID
		{
			get
			{
				if ( IsDebitTrans )
					return Account2ID;
				else
					return Account1ID;
			}
			set
			{
				if ( value != CreditAccountID )
					creditAccount = null;
				if ( IsDebitTrans )
					Account2ID = value;
				else
					Account1ID = value;
			}
		}

		public GLAccount DebitAccount
		{
			get
			{
				// Built on first read and then kept; an account id of zero leaves the result null.
				if ( debitAccount == null )
					if ( DebitAccountID != 0 )
						debitAccount = new GLAccount( DebitAccountID );
				return debitAccount;
			}
		}

		public GLAccount CreditAccount
		{
			get
			{
				if ( creditAccount == null )
					if ( CreditAccountID != 0 )
						creditAccount = new GLAccount( CreditAccountID );
				return creditAccount;
			}
		}
		#endregion

		#region public static methods

		// finds the id of the transction code that matches the supplied criteria
		public static new int Find( string criteria )
		{
			return DBTrCodes.GetID( criteria );
		}

		public static int Find( string criteria, Module module )
		{
			// Null criteria become just the module filter, and non-empty criteria get the filter
			// appended after and; for example Code = 'X' with a module whose value is 3 becomes
			// Code = 'X' and iModule = 3.
			if ( criteria == null )
				criteria = string.Empty;
			else if ( criteria.Length > 0 )
				criteria += " and ";
			criteria += "iModule = " + ( (int)module ).ToString();
			return Find( criteria );
		}

		public static int FindByCode( string code, Module module )
		{
			// The escaped code is combined with the module filter, so the same code can exist once
			// in each module.
			return Find( string.Format( "Code = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ), module );
		}

		public static new TransactionCode Get( string criteria, Module module )
		{
			int id = Find( criteria, module );
			if ( id == -1 )
				return null;
			else
				return new TransactionCode( id );
		}

		public static TransactionCode GetByCode( string code, Module module )
		{
			int id = FindByCode( code, module );
			if ( id == -1 )
				return null;
			else
				return new TransactionCode( id );
		}
		#endregion

		protected internal override void OnSave()
		{
			// Module and code are required, and the duplicate check then ignores a match on this
			// record's own id, so saving an existing code again passes.
			if (Module == Module.Unknown)
				throw new EvolutionException("A module must be specified when saving a transaction code.");
			if (string.IsNullOrEmpty(Code))
				throw new EvolutionException("A code must be specified when saving a transaction code.");

			int existingTransactionCodeID = TransactionCode.FindByCode( this.Code, this.Module );
			if ( existingTransactionCodeID != -1 && existingTransactionCodeID != this.ID )
				throw new EvolutionException( "Transaction code '{1}' already exists in module '{0}'.", this.Module.ToString(), this.Code );

			// ID zero inserts; any other id updates.
			if ( ID == 0 )
				record.Insert();
			else
				record.Update();
		}

		#region public static methods

		public static DataTable List( string criteria )
		{
			return DBTrCodes.List( string.Empty, criteria );
		}

		/// <summary>
		/// retrieves a list of <see cref="TransactionCode"/>s belonging to the specified module
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="module"></param>
		/// <returns></returns>
		public static DataTable List( string criteria, Module module )
		{
			// Builds the module filter the same way as Find with a module.
			if ( criteria == null )
				criteria = string.Empty;
			else if ( criteria.Length > 0 )
				criteria += " and ";
			criteria += "iModule = " + ( (int)module ).ToString();
			return List( criteria );
		}

		#endregion

		#region public internal methods

		/// <summary>
		/// Gets or sets the account1 id of the <see cref="TransactionCode"/>.
		/// </summary>
		public int Account1ID
		{
			get
			{
				return record.Account1Link;
			}
			set
			{
				record.Account1Link = value;
				// Either link can be the debit or the credit side, so both cached accounts are
				// dropped.
				debitAccount = creditAccount = null;
			}
		}

		/// <summary>
		/// Gets or sets the account2 id of the <see cref="TransactionCode"/>.
		/// </summary>
		public int Account2ID
		{
			get
			{
				return record.Account2Link;
			}
			set
			{
				record.Account2Link = value;
				debitAccount = creditAccount = null;
			}
		}

		/// <summary>
		/// Enabled sub-account transactions.
		/// </summary>
		public bool AllowSubAccTrans
		{
			get
			{
				return record.bAllowSubAccTrans;
			}
			set
			{
				record.bAllowSubAccTrans = value;
			}
		}

		/// <summary>
		/// Enables sales filter.
		/// </summary>
		public bool SalesFilter
		{
			get
			{
				return record.bSalesFilter;
			}
			set
			{
				record.bSalesFilter = value;
			}
		}

		public bool SettlementDiscFilter
		{
			get
			{
				return record.bSettlementDisc;
			}
			set
			{
				record.bSettlementDisc = value;
			}
		}

		/// <summary>
		/// Gets or sets the Code of the <see cref="TransactionCode"/>.
		/// </summary>
		public override string Code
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
		/// Indicates if the <see cref="TransactionCode"/> is a debit transaction.
		/// </summary>
		public bool IsDebitTrans
		{
			get
			{
				// XOR with Reversed: stored true with Reversed true reads as false, and stored
				// false with Reversed true reads as true.
				return record.DebitTrans ^ Reversed;
			}
			set
			{
				// Once the code is saved its stored nature is fixed, though setting the same value
				// again passes; the comparison uses the stored flag, not the reversed reading.
				if ( ID > 0 && !record.DebitTrans.Equals( value ) )
					throw new EvolutionException( "The nature of an existing transaction code cannot be altered." );
				record.DebitTrans = value;
				debitAccount = creditAccount = null;
			}
		}

		protected internal override bool Reversed
		{
			get
			{
				return reversed;
			}
			set
			{
				// Returns early when nothing changes so the cached accounts survive; a real change
				// swaps debit and credit, so the cache is cleared.
				if ( reversed == value )
					return;
				reversed = value;
				debitAccount = creditAccount = null;
			}
		}

		/// <summary>
		/// Gets or sets the Description field of the <see cref="TransactionCode"/>.
		/// </summary>
		public override string Description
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
		/// Indicates if the <see cref="TransactionCode"/> should prompt for the GL Account.
		/// </summary>
		public bool GLPrompt
		{
			get
			{
				return record.GLPrompt;
			}
			set
			{
				record.GLPrompt = value;
			}
		}

		/// <summary>
		/// Gets the id of the <see cref="TransactionCode"/>.
		/// </summary>
		public override int ID
		{
			get
			{
				return record.idTrCodes;
			}
		}

		public override long LongID
		{
			get
			{
				return record.idTrCodes;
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
		/// Gets or sets the module of the <see cref="TransactionCode"/>.
		/// </summary>
		public Module Module
		{
			get
			{
				// Casts the stored integer directly, so a value with no matching Module member
				// passes through unchecked.
				return (Module)record.iModule;
			}
			set
			{
				record.iModule = (int)value;
			}
		}

		/// <summary>
		/// Gets the link id of associated transaction code.
		/// </summary>
		public int LinkedTrCodeID
		{
			get
			{
				// Reports 0 when no linked code was loaded.
				if ( linkedTrCode == null )
					return 0;
				else
					return linkedTrCode.ID;
			}
		}

		/// <summary>
		/// Gets the link of the associated transaction code.
		/// </summary>
		public TransactionCode LinkedTrCode
		{
			get
			{
				return linkedTrCode;
			}
		}

		/// <summary>
		/// Indicates if the transaction code should post representivity.
		/// </summary>
		public bool Rep
		{
			get
			{
				return record.Rep;
			}
			set
			{
				record.Rep = value;
			}
		}

		/// <summary>
		/// Indicates if taxes should be calculated for the transaction.
		/// </summary>
		public bool Taxable
		{
			get
			{
				return record.Tax;
			}
			set
			{
				record.Tax = value;
			}
		}

		/// <summary>
		/// Gets or sets the id of the tax <see cref="Account"/>.
		/// </summary>
		public int TaxAccountID
		{
			get
			{
				return record.TaxAccountLink;
			}
			set
			{
				record.TaxAccountLink = value;
			}
		}

		/// <summary>
		/// Gets or sets the id the <see cref="TaxRate"/> to use.
		/// </summary>
		public int TaxRateID
		{
			get
			{
				return record.TaxTypeID;
			}
			set
			{
				record.TaxTypeID = value;
			}
		}
		#endregion

		public int Find( Module module, string criteria )
		{
			// Unlike the static Find, this always joins with and, so it expects criteria that are
			// not empty.
			return DBTrCodes.GetID( criteria + string.Format( " and iModule = {0}", (int)module ) );
		}
	}
}
