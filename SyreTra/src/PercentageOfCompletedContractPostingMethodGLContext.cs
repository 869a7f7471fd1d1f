/*
 * Maps the account properties of the base class onto the M2 link fields of the shared DBJobTxTp
 * record, fixed to the PercentageCompletion posting method. Each account has an ID property and a
 * GLAccount property backed by the same record field and a private cache. The object getter loads
 * from the field on first read when the ID is above 0 and throws otherwise. The object setter
 * writes the object's ID, or 0 for null, and caches the object as given.
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
	public class PercentageOfCompletedContractPostingMethodGLContext : TransactionTypePostingMethodGLContextBase
	{
		#region Private Instance Variables
		/// <summary>
		/// Per-account caches, null until read or assigned.
		/// </summary>
		private GLAccount wipAccount;
		private GLAccount taxAccount;
		private GLAccount stockAccount;
		private GLAccount salesAccount;
		private GLAccount cosAccount;
		private GLAccount customerControlAccount;
		private GLAccount suplierControlAccount;
		private GLAccount recoveryAccount;
		#endregion
		#region Constructor
		/// <summary>
		/// Uses the posting method PercentageCompletion and works on the record it is given.
		/// </summary>
		internal PercentageOfCompletedContractPostingMethodGLContext(DBJobTxTp transactionRecord)
            : base(JobPostingMethod.PercentageCompletion, transactionRecord)
		{
		}
		#endregion
        #region TransactionTypePostingMethodGLContextBase Overides
        /// <summary>
        /// Setting an ID directly clears the cached account, so WIPAccount loads the account
        /// for the new ID on its next read. The same applies to every ID setter below.
        /// </summary>
        public override int WIPAccountID 
		{ 
			get{return record.M2WIPLink;} 
			set{record.M2WIPLink = value; wipAccount = null;} 
		}
		
		public override GLAccount WIPAccount 
		{
			get
			{
				// e.g. with M2WIPLink 7, the first read builds GLAccount(7) and caches it. With 0
				// or a negative value the read throws.
				if (wipAccount == null)
				{
					if(record.M2WIPLink > 0)
						wipAccount = new GLAccount(record.M2WIPLink);
					else
						throw new EvolutionException("The WIP general ledger account cannot be retrieved since neither the WIP general ledger account nor the WIP general ledger account ID had been set.");
				}
				return wipAccount;
			}
			set 
			{
				// Null stores link 0 and caches null, so the next read throws until an ID or
				// account is set again.
				if(value == null)
					record.M2WIPLink = 0;
				else
					record.M2WIPLink = value.ID;
				wipAccount = value;
			}
		}

		public override int TaxAccountID 
		{ 
			get{return record.M2TaxLink;}
			set{record.M2TaxLink = value; taxAccount = null;} 
		}
        
		public override GLAccount TaxAccount 
		{
			get 
			{
				// Same load-or-throw rule as WIPAccount, on M2TaxLink.
				if (taxAccount == null)
				{
					if(record.M2TaxLink > 0)
						taxAccount = new GLAccount(record.M2TaxLink);
					else
						throw new EvolutionException("The Tax general ledger account cannot be retrieved since neither the Tax general ledger account nor the Tax general ledger account ID had been set.");
				}
				return taxAccount;
			} 
			set 
			{
				if(value == null)
					record.M2TaxLink = 0;
				else
					record.M2TaxLink = value.ID;
				taxAccount = value;
			}
		}

		public override int StockAccountID 
		{ 
			get{return record.M2StockLink;} 
			set{record.M2StockLink = value; stockAccount = null;}
		}
		
		public override GLAccount StockAccount 
		{
			get 
			{
				// Same load-or-throw rule, on M2StockLink.
				if (stockAccount == null)
				{
					if(record.M2StockLink > 0)
						stockAccount = new GLAccount(record.M2StockLink);
					else
						throw new EvolutionException("The Stock general ledger account cannot be retrieved since neither the Stock general ledger account nor the Stock general ledger account ID had been set.");
				}
				return stockAccount;
			} 
			set 
			{
				if(value == null)
					record.M2StockLink = 0;
				else
					record.M2StockLink = value.ID;
				stockAccount = value;
			}
		}
		
		public override int SalesAccountID 
		{	
			get{return record.M2SalesLink;}
			set{record.M2SalesLink = value; salesAccount = null;}
		}

        public override GLAccount SalesAccount 
		{
			get 
			{
				// Same load-or-throw rule, on M2SalesLink.
				if (salesAccount == null)
				{
					if(record.M2SalesLink > 0)
						salesAccount = new GLAccount(record.M2SalesLink);
					else
						throw new EvolutionException("The Sales general ledger account cannot be retrieved since neither the Sales general ledger account nor the Sales general ledger account ID had been set.");
				}
				return salesAccount;
			} 
			set 
			{
				if(value == null)
					record.M2SalesLink = 0;
				else
					record.M2SalesLink = value.ID;
				salesAccount = value;
			}
		}

		public override int COSAccountID 
		{ 
			get{return record.M2COSLink;} 
			set{record.M2COSLink = value; cosAccount = null;} 
		}

        public override GLAccount COSAccount 
		{
			get 
			{
				// Same load-or-throw rule, on M2COSLink.
				if (cosAccount == null)
				{
					if(record.M2COSLink > 0)
						cosAccount = new GLAccount(record.M2COSLink);
					else
						throw new EvolutionException("The COS general ledger account cannot be retrieved since neither the COS general ledger account nor the COS general ledger account ID had been set.");
				}
				return cosAccount;
			} 
			set 
			{
				if(value == null)
					record.M2COSLink = 0;
				else
					record.M2COSLink = value.ID;
				cosAccount = value;
			}
		}

		public override int CustomerControlAccountID 
		{ 
			// The customer control account is stored in M2DebtorLink.
			get{return record.M2DebtorLink;}
			set{record.M2DebtorLink = value; customerControlAccount = null;}
		}

        public override GLAccount CustomerControlAccount 
		{
			get 
			{
				if (customerControlAccount == null)
				{
					if(record.M2DebtorLink > 0)
						customerControlAccount = new GLAccount(record.M2DebtorLink);
					else
						throw new EvolutionException("The Customer Control general ledger account cannot be retrieved since neither the Customer Control general ledger account nor the Customer Control general ledger account ID had been set.");
				}
				return customerControlAccount;
			}
			set 
			{
				if(value == null)
					record.M2DebtorLink = 0;
				else
					record.M2DebtorLink = value.ID;
				customerControlAccount = value;
			}
		}

		public override int SupplierControlAccountID 
		{ 
			// The supplier control account is stored in M2CreditorLink.
			get{return record.M2CreditorLink;} 
			set{record.M2CreditorLink = value; suplierControlAccount = null;} 
		}

        public override GLAccount SupplierControlAccount 
		{
			get 
			{
				if (suplierControlAccount == null)
				{
					if(record.M2CreditorLink > 0)
						suplierControlAccount = new GLAccount(record.M2CreditorLink);
					else
						throw new EvolutionException("The Supplier Control general ledger account cannot be retrieved since neither the Supplier Control general ledger account nor the Supplier Control general ledger account ID had been set.");
				}
				return suplierControlAccount;
			} 
			set 
			{
				if(value == null)
					record.M2CreditorLink = 0;
				else
					record.M2CreditorLink = value.ID;
				suplierControlAccount = value;
			}
		}

		public override int RecoveryAccountID 
		{ 
			get{return record.M2RecoveryLink;}
			set{record.M2RecoveryLink = value; recoveryAccount = null;}
		}

        public override GLAccount RecoveryAccount 
		{
			get 
			{
				// Same load-or-throw rule, on M2RecoveryLink.
				if (recoveryAccount == null)
				{
					if(record.M2RecoveryLink > 0)
						recoveryAccount = new GLAccount(record.M2RecoveryLink);
					else
						throw new EvolutionException("The Recovery general ledger account cannot be retrieved since neither the Recovery general ledger account nor the Recovery general ledger account ID had been set.");
				}
				return recoveryAccount;
			} 
			set
			{
				if(value == null)
					record.M2RecoveryLink = 0;
				else
					record.M2RecoveryLink = value.ID;
				recoveryAccount = value;
			}
		}

		#endregion

	}
}
