using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A ledger type code that can be assigned to a non-GL transaction.
	/// </summary>
	/// <remarks>
	/// <para>
	/// For more information, refer to the documentation on Transaction Codes.
	/// </para>
	/// </remarks>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TransactionCode : TransactionCodeBase
	{
		/// <summary>
		/// The transaction code linked to this instance
		/// </summary>
		private TransactionCode linkedTrCode;

		/// <summary>
		/// Debit GL account based on the transaction code's link accounts.
		/// </summary>
		private GLAccount debitAccount;
		/// <summary>
		/// Credit GL account based on the transaction code's link accounts.
		/// </summary>
		private GLAccount creditAccount;

		/// <summary>
		/// Internal so other classes in the library can reach the raw transaction code row.
		/// </summary>
		internal Internal.Database.DBTrCodes record = new Internal.Database.DBTrCodes();

		/// <summary>
		/// Initializes a new instance of the TransactionCode class
		/// </summary>
		public TransactionCode()
		{
			// A new code starts with an unknown module, which OnSave rejects until a module is
			// set.
			this.Module = Module.Unknown;
		}

		/// <summary>
		/// Initializes a new instance of the TransactionCode class
		/// </summary>
		/// <param name="id">ID of the transaction code in the database</param>
		public TransactionCode(int id)
		{
			record.Get(id);
			// The linked code is loaded at once and recursively, so each link in a chain is
			// fetched on construction; a code already loaded in the chain is reused.
			loadLinked(new Dictionary<int, TransactionCode>());
		}

		private TransactionCode(int id, Dictionary<int, TransactionCode> loaded)
		{
			record.Get(id);
			loadLinked(loaded);
		}

		private void loadLinked(Dictionary<int, TransactionCode> loaded)
		{
			loaded[this.ID] = this;
			if (record.LinkID <= 0)
				return;
			TransactionCode linked;
			if (!loaded.TryGetValue(record.LinkID, out linked))
				linked = new TransactionCode(record.LinkID, loaded);
			this.linkedTrCode = linked;
		}

		/// <summary>
		/// Initializes a new instance of the TransactionCode class
		/// </summary>
		/// <param name="module">Module of the transaction code</param>
		/// <param name="code">Code of the transaction code</param>
		/// <exception cref="EvolutionException">If transaction code doesn't exist</exception>
		public TransactionCode(Module module, string code)
		{
			// Code and module together identify a transaction code, and a miss throws here instead
			// of returning null.
			int id = Internal.Database.DBTrCodes.GetID(String.Format("code = '{0}' and iModule = {1}", code?.Replace("'", "''"), (int)module));
			if (id == -1)
				throw new EvolutionException(String.Format("Transaction code '{0}' not found", code));

			record.Get(id);
			loadLinked(new Dictionary<int, TransactionCode>());
		}

		/// <summary>
		/// Gets and sets the debit account ID based on the debit link account
		/// </summary>
		public int DebitAccountID
		{
			// Which link is the debit side depends on the nature: Account1 for debit-natured
			// codes, Account2 otherwise.
			get
			{
				if (IsDebitTrans)
					return Account1ID;
				else
					return Account2ID;
			}
			set
			{
				// The cached debit GL account is dropped only when the ID actually changes; the
				// Account1ID/Account2ID setter also clears both caches.
				if (value != this.DebitAccountID)
					this.debitAccount = null;
				if (IsDebitTrans)
					Account1ID = value;
				else
					Account2ID = value;
			}
		}

		/// <summary>
		/// Gets and sets the credit account ID based on the credit link account
		/// </summary>
		public int CreditAccountID
		{
			// The credit side is the opposite link of the debit side, so a reversal swaps the two.
			get
			{
				if (IsDebitTrans)
					return Account2ID;
				else
					return Account1ID;
			}
			set
			{
				if (value != this.CreditAccountID)
					this.creditAccount = null;
				if (IsDebitTrans)
					Account2ID = value;
				else
					Account1ID = value;
			}
		}

		/// <summary>
		/// Gets the debit GL account based on the debit link account
		/// </summary>
		public GLAccount DebitAccount
		{
			get
			{
				if (this.debitAccount != null)
					return this.debitAccount;
				// An ID of 0 means no link, so the property stays null.
				if (this.DebitAccountID != 0)
					this.debitAccount = new GLAccount(this.DebitAccountID);
				return this.debitAccount;
			}
		}
		/// <summary>
		/// Gets the credit GL account based on the credit link account
		/// </summary>
		public GLAccount CreditAccount
		{
			get
			{
				if (this.creditAccount != null)
					return this.creditAccount;
				// Loaded on first use and cached until an account link, nature or reversal
				// changes.
				if (this.CreditAccountID != 0)
					this.creditAccount = new GLAccount(this.CreditAccountID);
				return this.creditAccount;
			}
		}

		/// <summary>
		/// Returns the index of the TransactionCode based on the given criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <returns>Record ID if found, -1 otherwise</returns>
		public static int Find(string criteria)
		{
			return Internal.Database.DBTrCodes.GetID(criteria);
		}

		/// <summary>
		/// Returns the index of a TransactionCode with the given ledger type in the given module.
		/// </summary>
		/// <param name="criteria">The additional search criteria</param>
		/// <param name="module">The transaction code's module</param>
		/// <returns>Record ID if found, -1 otherwise</returns>
		/// <example>
		/// <code>
		/// int id = TransactionCode.Find("Code = 'code'", Module.Banking);
		/// if (id != -1)
		/// {
		/// 	TransactionCode tranCode = new TransactionCode(id);
		/// 	// Additional code
		/// }
		/// 
		/// // or simply:
		/// TransactionCode tranCode = TransactionCode.Get("Code = 'code'", Module.Banking);
		/// if (tranCode != null)
		/// {
		/// 	// Additional code
		/// }
		/// </code>
		/// </example>
		public static int Find(string criteria, Module module)
		{
			// The module filter is always appended; a null or empty criteria gives just "iModule =
			// n".
			if (criteria == null)
				criteria = String.Empty;
			else if (criteria.Length > 0)
				criteria = criteria + " and ";
			// Example: "Code = 'X'" with module value 2 becomes "Code = 'X' and iModule = 2".
			criteria = criteria + "iModule = " + ((int)module).ToString();
			return Find(criteria);
		}

		/// <summary>
		/// Returns the record ID of a transaction code with the given code in the given module
		/// </summary>
		/// <param name="code">The transaction code</param>
		/// <param name="module">The transaction code's module</param>
		/// <returns>Record ID if found, -1 otherwise</returns>
		public static int FindByCode(string code, Module module)
		{
			// Quote doubling keeps the code one SQL literal before the module filter is added.
			return Find(String.Format("Code = '{0}'", code?.Replace("'", "''")), module);
		}

		/// <summary>
		/// Returns a transaction code instance based on the given criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <param name="module">The transaction code's module</param>
		/// <remarks>
		/// <para>
		/// Calls the Find method to locate the record
		/// </para>
		/// </remarks>
		/// <example>
		/// <code>
		/// TransactionCode tranCode = TransactionCode.Get("Code = 'code'", Module.Banking);
		/// if (tranCode != null)
		/// {
		/// 	// Additional code
		/// }
		/// </code>
		/// </example>
		public static TransactionCode Get(string criteria, Module module)
		{
			int id = Find(criteria, module);
			if (id == -1)
				return null;

			return new TransactionCode(id);
		}

		/// <summary>
		/// Returns a transaction code instance based on the given transaction code
		/// </summary>
		/// <param name="code">The transaction code</param>
		/// <param name="module">The transaction code's module</param>
		/// <remarks>
		/// <para>
		/// Calls the Find method to locate the record
		/// </para>
		/// </remarks>
		/// <example>
		/// <code>
		/// TransactionCode tranCode = TransactionCode.GetByCode("Code", Module.InventoryGL);
		/// if (tranCode != null)
		/// {
		/// 	// Additional code
		/// }
		/// </code>
		/// </example>
		public static TransactionCode GetByCode(string code, Module module)
		{
			int id = FindByCode(code, module);
			if (id == -1)
				return null;

			return new TransactionCode(id);
		}
		
		/// <summary>
		/// Saves the current transaction code to the database
		/// </summary>
		/// <exception cref="EvolutionException">A module must be specified<br/>
		/// A code must be specified<br/>
		/// Transaction code already exists in that module</exception>
		protected internal override void OnSave()
		{
			// Module and code must be set, because uniqueness is checked per module.
			if (this.Module == Module.Unknown)
				throw new EvolutionException("A module must be specified when saving a transaction code.");
			if (String.IsNullOrEmpty(this.Code))
				throw new EvolutionException("A code must be specified when saving a transaction code.");

			int id = FindByCode(this.Code, this.Module);
			// A match on its own ID is the record being updated, not a duplicate.
			if (id != -1 && id != this.ID)
				throw new EvolutionException("Transaction code '{1}' already exists in module '{0}'.", this.Module.ToString(), this.Code);

			if (this.ID == 0)
				record.Insert();
			else
				record.Update();
		}

		/// <summary>
		/// Deletes the current transaction code from the database
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown</exception>
		protected internal override void OnDelete()
		{
			// Deleting transaction codes is not supported through this class.
			throw new NotImplementedException();
		}

		/// <summary>
		/// Lists all transaction codes conforming to the given selection criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>DataTable containing transaction codes values conforming to
		/// the given selection criteria</returns>
		/// <example>
		/// <code>
		/// DataTable dataTable = TransactionCode.List("Code = 'code'");
		/// foreach (DataRow dataRow in dataTable.Rows)
		/// {
		/// 	// Do something with the record
		/// }
		/// </code>
		/// </example>
		public static DataTable List(string criteria)
		{
			return DBTrCodes.List(String.Empty, criteria);
		}

		/// <summary>
		/// Lists all transaction codes by module conforming to the given selection criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <param name="module">Transaction code module</param>
		/// <returns>DataTable containing transaction codes values conforming to
		/// the given selection criteria</returns>
		/// <example>
		/// <code>
		/// DataTable dataTable = TransactionCode.List("Code = 'code'", Module.Banking);
		/// foreach (DataRow dataRow in dataTable.Rows)
		/// {
		/// 	// Do something with the record
		/// }
		/// </code>
		/// </example>
		public static DataTable List(string criteria, Module module)
		{
			// Same criteria joining as Find: the module condition is appended, joined with "and"
			// when criteria is present.
			if (criteria == null)
				criteria = String.Empty;
			else if (criteria.Length > 0)
				criteria = criteria + " and ";
			criteria = criteria + "iModule = " + ((int)module).ToString();
			return List(criteria);
		}
		
		/// <summary>
		/// Gets and sets the first account id linked to the transaction code
		/// </summary>
		public int Account1ID 
		{
			get { return record.Account1Link; }
			set
			{
				record.Account1Link = value;
				// Both cached GL accounts are cleared because Account1 can be the debit or the
				// credit side depending on the nature.
				debitAccount = creditAccount = null;
			}
		}
		/// <summary>
		/// Gets and sets the second account id linked to the transaction code
		/// </summary>
		public int Account2ID 
		{
			get { return record.Account2Link; }
			set
			{
				record.Account2Link = value;
				debitAccount = creditAccount = null;
			}
		}
		/// <summary>
		/// Gets and sets the allow subaccount transaction setting
		/// </summary>
		public bool AllowSubAccTrans
		{
			get { return record.bAllowSubAccTrans; }
			set { record.bAllowSubAccTrans = value; }
		}
		/// <summary>
		/// Gets and sets the sales filter setting
		/// </summary>
		public bool SalesFilter 
		{
			get { return record.bSalesFilter; }
			set { record.bSalesFilter = value; }
		}
		/// <summary>
		/// Gets and sets the settlement discount filter setting
		/// </summary>
		public bool SettlementDiscFilter 
		{
			get { return record.bSettlementDisc; }
			set { record.bSettlementDisc = value; }
		}

		/// <summary>
		/// Gets and sets the Code of the transaction code
		/// </summary>
		public override string Code 
		{
			get { return record.Code; }
			set { record.Code = value; }
		}

		/// <summary>
		/// Gets and sets the nature of the  transaction cide from the user's point of view.
		/// True for debit nature, credit otherwise.
		/// </summary>
		public bool IsDebitTrans
		{
			// The stored nature is XORed with Reversed: a debit code that is reversed reads as
			// credit.
			get { return record.DebitTrans ^ Reversed; }
			set
			{
				// The stored nature of a saved code is fixed; setting the same value again is
				// allowed.
				if (ID > 0 && (record.DebitTrans != value))
					throw new EvolutionException("The nature of an existing transaction code cannot be altered.");
				record.DebitTrans = value;
				debitAccount = creditAccount = null;
			}
		}

		/// <summary>
		/// For internal use. Gets and sets the reversed setting of the transaction code,
		/// resetting the linked GL accounts when it changes.
		/// </summary>
		protected internal override bool Reversed
		{
			get { return this.reversed; }
			set
			{
				// No change means the cached accounts stay valid.
				if (this.reversed == value)
					return;
				this.reversed = value;
				// Reversal swaps debit and credit sides, so both cached accounts are stale.
				debitAccount = creditAccount = null;
			}
		}

		/// <summary>
		/// Gets and sets the description of the transaction code
		/// </summary>
		public override string Description 
		{
			get { return record.Description; }
			set { record.Description = value; }
		}
		/// <summary>
		/// Gets and sets the GL prompt setting
		/// </summary>
		public bool GLPrompt
		{
			get { return record.GLPrompt; }
			set { record.GLPrompt = value; }
		}

		/// <summary>
		/// Gets the unique database key of the transaction code
		/// </summary>
		public override int ID { get { return record.idTrCodes; } }
		/// <summary>
		/// Gets the unique database key of the transaction code
		/// </summary>
		public override long LongID { get { return record.idTrCodes; } }

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets and sets the module to which the transaction code belongs
		/// </summary>
		public Module Module 
		{ 
			get { return (Module)record.iModule; } 
			set { record.iModule = (int)value; }
		}
		/// <summary>
		/// Gets the linked transaction code ID
		/// </summary>
		public int LinkedTrCodeID
		{
			get
			{
				// 0 means there is no linked transaction code.
				if (this.linkedTrCode == null)
					return 0;
				return this.linkedTrCode.ID;
			}
		}
		/// <summary>
		/// Gets the linked transaction code instance
		/// </summary>
		public TransactionCode LinkedTrCode { get { return linkedTrCode; } }

		/// <summary>
		/// Gets and sets the rep of the transaction code
		/// </summary>
		public bool Rep
		{
			get { return record.Rep; }
			set { record.Rep = value; }
		}
		/// <summary>
		/// Gets and sets the taxable setting of the transaction code
		/// </summary>
		public bool Taxable
		{
			get { return record.Tax; }
			set { record.Tax = value; }
		}
		/// <summary>
		/// Gets and sets the tax account ID of the transaction code
		/// </summary>
		public int TaxAccountID
		{
			get { return record.TaxAccountLink; }
			set { record.TaxAccountLink = value; }
		}
		/// <summary>
		/// Gets and sets the tax rate ID
		/// </summary>
		public int TaxRateID
		{
			get { return record.TaxTypeID; }
			set { record.TaxTypeID = value; }
		}

		/// <summary>
		/// Returns the record ID of a transaction code
		/// </summary>
		/// <param name="module">The transaction code's module</param>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>The record ID if found, -1 otherwise</returns>
		public int Find(Module module, string criteria)
		{
			// Criteria must be non-empty, since " and iModule" is appended without a check.
			return Internal.Database.DBTrCodes.GetID(
				criteria + String.Format(" and iModule = {0}", (int)module));
		}
	}
}
