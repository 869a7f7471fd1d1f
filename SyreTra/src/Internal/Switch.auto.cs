/*
 * Exposes the cashbook batch defaults held in one DBCbBatchDefs record for the current company and
 * branch. Most defaults have two views: an object property that builds a TransactionCode or
 * GLAccount from the stored ID on first read and keeps it, and an ID property that reads and
 * writes the raw column. Both views write the same record field, and each setter keeps the cached
 * object in line with the column so the two never disagree. Tax account and rate IDs are exposed
 * read-only. Changes land only in the wrapped record; nothing here persists them.
 */
using System.Linq;
using SyreTra;
using SyreTra.Internal.Database;
using SyreTra.BusinessEntities;

namespace SyreTra.Internal
{
	///<summary>
	///Provides default and global default settings applicable to all branches;
	///within the cashbook module.
	///</summary>
	///
	///<devdoc>
	///<summary>CashbookBatchDefaults provides the user with the 
	///accessors for the Cashbook Batch Defaults table in Evolution.
	///</summary>
	///</devdoc>
	
	public class CashbookBatchDefaults
	{
		/// <summary>
		/// The wrapped record; every property reads and writes its columns directly, so it must
		/// already be loaded, as GLDefaults.CashbookBatches does with GetByBranch before wrapping
		/// it.
		/// </summary>
		internal DBCbBatchDefs DefsRec;
		
		///<summary>
		///CashbookBatchDefaults is a collection of the accsessors to the 
		///Cashbook Batch Defaults
		///</summary>
		///
		///<devdoc>
		///<param name="cbDefaults">as Evolution.DBCbBatchDefs</param>
		///<summary>This is a core method to initialize the object that contains the accessors to the
		///Cashbook Batch Defaults of the logged company and branch
		///</summary>
		///</devdoc>
		
		internal CashbookBatchDefaults(DBCbBatchDefs cbDefaults)
		{
			DefsRec = cbDefaults;
		}
		///<summary>   
		///	The default cashbook transaction code.  This will be the default 
		///	transaction  code used on cashbook batches created manually within Evolution.
		///</summary>
		

		private TransactionCode tranCode;
		public TransactionCode TransactionCode 
		{
			get 
			{
			// Lazy load: an ID of zero or below means no default, so the getter returns null and
			// checks again on every read until an ID is set; a positive ID is resolved once and
			// then served from tranCode.
			if (tranCode == null)
					if (DefsRec.iTrCodeID > 0)
						tranCode = new TransactionCode(DefsRec.iTrCodeID);
					return tranCode;
			}
			set 
			{
				// RejectUnsaved is called before anything is written, so if it throws, neither the
				// record column nor the cached object is altered.
				RecordBase.RejectUnsaved(value);
				// Null clears the default by storing 0, which the getter treats as no code;
				// otherwise the object itself is cached so the next read skips the lookup.
				if (value == null) 
					DefsRec.iTrCodeID = 0;
				else
					DefsRec.iTrCodeID = value.ID;
				tranCode = value;
			}
		}
		//---------------------------------------------------------------------
		///<summary>
		///The default cashbook transaction code.  This will be the default 
		///transaction  code used on cashbook batches created manually within Evolution.
		///</summary>
		///
		public int TransactionCodeID 
		{
			get {return DefsRec.iTrCodeID; }
			set 
			{
				// Only a changed ID drops the cached object; for example, moving from 5 to 7
				// clears tranCode so the next TransactionCode read builds code 7, while writing 5
				// again keeps the existing instance.
				if (value != DefsRec.iTrCodeID)
				{
					DefsRec.iTrCodeID = value;
					tranCode = null;
				}
			}
		}


		///<summary>
		///The default bank account on the cashbook batch when creating one manually from 
		///within Evolution.
		///</summary>
		private GLAccount bankAccount;
		public GLAccount BankAccount 
		{

			get 
			{
				// Same lazy pattern as TransactionCode: resolved from iGLBankAccID only when it is
				// above zero, and cached until BankAccount or BankAccountID replaces it.
				if (bankAccount == null) 
					if (DefsRec.iGLBankAccID > 0)
						bankAccount = new GLAccount(DefsRec.iGLBankAccID);
				return bankAccount;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					DefsRec.iGLBankAccID = 0;
				else
					DefsRec.iGLBankAccID = value.ID;
				bankAccount = value;
			}
		}
		///<summary>
		///The default bank account on the cashbook batch when creating one manually from 
		///within Evolution.
		///</summary>
		///
		public int BankAccountID 
		{
			get {return DefsRec.iGLBankAccID; }
			set 
			{
				// Clearing bankAccount here stops BankAccount from returning the account for the
				// old ID after the raw column is changed.
				if (value != DefsRec.iGLBankAccID)
				{
					DefsRec.iGLBankAccID = value;
					bankAccount = null;
				}
			}
		}
		///<summary>
		///Defines the default accounts receivable (ledger control) account to be used in cashbook transactions.
		///</summary>
		private GLAccount arAccount;
		///
		///<summary>
		///Defines the default accounts receivable (ledger control) account to be used in cashbook transactions.
		///</summary>
		public GLAccount AccountsReceivableAccount 
		{
			get 
			{
				// Resolved on first read from iGLARAccID; stays null, and is rechecked on each
				// read, while the ID is 0.
				if (arAccount == null) 
					if (DefsRec.iGLARAccID > 0)
						arAccount = new GLAccount(DefsRec.iGLARAccID);
				return arAccount;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					DefsRec.iGLARAccID = 0;
				else
					DefsRec.iGLARAccID = value.ID;
				arAccount = value;
			}
		}
		///
		///<summary>
		///Defines the default accounts receivable (ledger control) account to be used in cashbook transactions.
		///</summary>
		///
		public int AccountsReceivableAccountID 
		{
			get {return DefsRec.iGLARAccID; }
			set 
			{
				if (value != DefsRec.iGLARAccID)
				{
					DefsRec.iGLARAccID = value;
					arAccount = null;
				}
			}
		}
		///<summary>
		///Defines the default accounts payable (ledger control) account to be used in cashbook transactions.
		///</summary>
		private GLAccount apAccount;
		///
		///<summary>
		///Defines the default accounts payable (ledger control) account to be used in cashbook transactions.
		///</summary>
		public GLAccount AccountsPayableAccount 
		{
			get 
			{
				if (apAccount == null) 
					if (DefsRec.iGLAPAccID > 0)
						apAccount = new GLAccount(DefsRec.iGLAPAccID);
				return apAccount;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					DefsRec.iGLAPAccID = 0;
				else
					DefsRec.iGLAPAccID = value.ID;
				apAccount = value;
			}
		}
		///
		///<summary>
		///Defines the default accounts payable (ledger control) account to be used in cashbook transactions.
		///</summary>
		///
		public int AccountsPayableAccountID 
		{
			get {return DefsRec.iGLAPAccID; }
			set 
			{
				if (value != DefsRec.iGLAPAccID)
				{
					DefsRec.iGLAPAccID = value;
					apAccount = null;
				}
			}
		}
		///<summary>
		///Defines the default transaction code to be used on an accounts receivable discount batch.
		///</summary>
		private TransactionCode arDiscTranCode;
		///
		///<summary>
		///Defines the default transaction code to be used on an accounts receivable discount batch.
		///</summary>
		public TransactionCode ARDiscTransactionCode 
		{
			get 
			{
				// The receivables and payables discount codes are cached in separate fields, each
				// keyed on its own column, so changing one leaves the other untouched.
				if (arDiscTranCode == null) 
					if (DefsRec.iARDiscTrCodeID > 0)
						arDiscTranCode = new TransactionCode(DefsRec.iARDiscTrCodeID);
				return arDiscTranCode;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					DefsRec.iARDiscTrCodeID = 0;
				else
					DefsRec.iARDiscTrCodeID = value.ID;
				arDiscTranCode = value;
			}
		}
		///
		///<summary>
		///Defines the default transaction code to be used on an accounts receivable discount batch.
		///</summary>
		///
		public int ARDiscTransactionCodeID 
		{
			get {return DefsRec.iARDiscTrCodeID; }
			set 
			{
				if (value != DefsRec.iARDiscTrCodeID)
				{
					DefsRec.iARDiscTrCodeID = value;
					arDiscTranCode = null;
				}
			}
		}
		///<summary>
		///Defines the default transaction code to be used on an accounts payable discount batch.
		///</summary>
		private TransactionCode apDiscTranCode;
		///
		///<summary>
		///Defines the default transaction code to be used on an accounts payable discount batch.
		///</summary>
		public TransactionCode APDiscTransactionCode 
		{
			get 
			{
				if (apDiscTranCode == null) 
					if (DefsRec.iAPDiscTrCodeID > 0)
						apDiscTranCode = new TransactionCode(DefsRec.iAPDiscTrCodeID);
				return apDiscTranCode;
			}
			set 
			{
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					DefsRec.iAPDiscTrCodeID = 0;
				else
					DefsRec.iAPDiscTrCodeID = value.ID;
				apDiscTranCode = value;
			}
		}
		///
		///<summary>
		///Defines the default transaction code to be used on an accounts payable discount batch.
		///</summary>
		///
		public int APDiscTransactionCodeID 
		{
			get {return DefsRec.iAPDiscTrCodeID; }
			set 
			{
				if (value != DefsRec.iAPDiscTrCodeID)
				{
					DefsRec.iAPDiscTrCodeID = value;
					apDiscTranCode = null;
				}
			}
		}
		//---------------------------------------------------------------------
		///<summary>
		///Defines the default input tax account. 
		///</summary>
		///
		public int InputTaxAccountID 
		{
			// The tax IDs have no setters and no object wrappers; each returns its record column
			// unchanged.
			get {return DefsRec.iInputTaxAccID; }
		}
		//---------------------------------------------------------------------
		///<summary>
		///Defines the default input tax rate.
		///</summary>
		///
		public int InputTaxRateID 
		{
			get {return DefsRec.iInputTaxID; }
		}
		//---------------------------------------------------------------------
		///<summary>
		///Defines the default output tax account. 
		///</summary>
		///
		public int OutputTaxAccountID 
		{
			get {return DefsRec.iOutputTaxAccID; }
		}
		//---------------------------------------------------------------------
		///<summary>
		///Defines the default output tax rate.
		///</summary>
		///
		public int OutputTaxRateID 
		{
			get {return DefsRec.iOutputTaxID; }
		}

	}
}
