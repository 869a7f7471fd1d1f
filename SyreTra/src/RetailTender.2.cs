using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;
using Microsoft.SqlServer.Server;

namespace SyreTra
{
    /// <summary>
    /// A retail tender that's part of a retail POS transaction.
    /// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class RetailTender
	{
		private DBRetailPOSTender tran = new DBRetailPOSTender();
		private TenderType tenderType;
		private RetailDocketBase document;
		private PostPOSTender postTender = new PostPOSTender();
		protected DrCrTransaction dcTran;

		// Attributes
		private double amount;
		private string narrative;
		private string cardNumber;
		private string cardHolderName;
		private DateTime expiryDate;

        /// <summary>
        /// Controls processing item overloads.  All record types should support these.
        /// </summary>
		protected bool readOnly;

		/// <summary>
		/// Create a new retail tender record.
		/// </summary>
        /// <remarks>
        /// Do not use this constructor directly, rather use the <see cref="RetailSalesDocket.Process"/> method.</remarks>
		public RetailTender() 
		{
			this.tenderType = null;
			this.narrative = string.Empty;
		}

		/// <summary>
		/// Create a new retail tender record.
		/// </summary>
        /// <param name="id">Retail tender table identifier</param>
        /// <remarks>
        /// Do not use this constructor directly, rather use the <see cref="RetailSalesDocket.Process"/> method.</remarks>
		public RetailTender(long id) : this()
		{
			tran.Get(id);
			this.amount = this.Amount;
			this.narrative = this.tran.cNarrative;
		}

		/// <summary>
		/// Create a new retail tender record.
		/// </summary>
		/// <param name="tender">The type of tender.</param>
        /// <param name="amount">Amount the tender was used for.</param>
        /// <remarks>
        /// Do not use this constructor directly, rather use the <see cref="RetailSalesDocket.Process"/> method.</remarks>
		public RetailTender(TenderType tender, double amount) : this()
		{
			this.TenderType = tender;
			this.Amount = amount;
		}

        /// <remarks>
        /// Do not use this constructor directly, rather use the <see cref="RetailSalesDocket.Process"/> method.</remarks>
		public RetailTender(TenderType tender, string narrative, double amount) 
		{
			this.TenderType = tender;
			this.Amount = amount;
			this.Narrative = narrative;
		}

		public RetailTender(TenderType tender, string cardNumber, string cardHolderName, DateTime expiryDate, string narrative, double amount)
		{
			this.TenderType = tender;
			this.Amount = amount;
			this.Narrative = narrative;
			this.CardNumber = cardNumber;
			this.CardHolderName = cardHolderName;
			this.ExpiryDate = expiryDate;
		}

		internal bool IsLoading { get; set; }

		/// <summary>
		/// Posts a customer receipt or refund for the tender, allocates it against the docket's
		/// ledger transaction, and records the tender row; must run inside a database transaction.
		/// </summary>
		protected bool OnPost(long retTranID)
		{
			this.Validate();
			// Post Customer transaction
			
			if (retTranID == 0)
			{
				throw new EvolutionException("Cannot post a retail tender transaction without an associated retail transaction.");
			}
			
			this.dcTran = new CustomerTransaction();
			this.dcTran.Date = this.Document.InvoiceDate;
			dcTran.ModID = ModuleID.ARTx;
			dcTran.Account = this.Document.Account;
			// Foreign amount is set to the same value as the home amount below instead of being
			// calculated.
			this.dcTran.SuppressForeignCalculation = true;
			
			this.dcTran.SetDocumentKey(this.Document.ID);
			((CustomerTransaction) dcTran).TillID = this.Document.Till.ID;
			
			switch (this.Document.RetailDocumentType)
			{
				case RetailDocumentType.Invoice:
					this.dcTran.Description = this.TenderType.Description;
					this.dcTran.TransactionCode = this.TenderType.ReceiptTranCode;
					this.dcTran.Amount = this.amount;
					this.dcTran.ForeignAmount = this.amount;
					// Each call to GetNextDocketNumber draws a number from the till, so an invoice
					// tender uses both an invoice and a delivery note number.
					this.dcTran.Reference = RetailTill.GetNextDocketNumber(this.Document.Till, RetailTransactions.Invoice);
					this.dcTran.Reference2 = RetailTill.GetNextDocketNumber(this.Document.Till, RetailTransactions.DeliverNote);
					this.dcTran.Post();
					break;

				case RetailDocumentType.Return:
					this.dcTran.Description = this.TenderType.Description;
					this.dcTran.TransactionCode = this.TenderType.RefundTranCode;

					this.dcTran.Amount = this.amount;
					this.dcTran.ForeignAmount = this.amount;
					this.dcTran.Reference = RetailTill.GetNextDocketNumber(this.Document.Till, RetailTransactions.CreditNote);
					this.dcTran.Post();
					break;
				
				case RetailDocumentType.Quotation:
				case RetailDocumentType.Order:
					throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");

				default:
					throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");
			}
			
			this.Document.LedgerTransaction.Allocations.Add(this.dcTran);
			this.Document.LedgerTransaction.Allocations.Save();
			
			this.postTender.iPOSTransactionID = retTranID;
			this.postTender.iTenderTypeID = this.tenderType.ID;
			// Refund tenders are stored as negative amounts, invoice tenders as positive.
			this.postTender.fAmount = (this.Document.RetailDocumentType == RetailDocumentType.Invoice ? this.amount : -this.amount);
			this.postTender.cNarrative = this.narrative;
			this.postTender.BranchID = DatabaseContext._ContextBranch.ID;
			this.postTender.Execute();
			
			return true;
		}

		private void Validate()
		{
			DatabaseContext.RequireTransaction("Cannot post a tender tranactions outside a database transaction scope.");
			if (this.TenderType == null)
				throw new EvolutionException("Cannot post a tender transaction without a tender type specified.");
		}

		/// <summary>
		/// Posts a retail tender transaction, which calls OnPost.
		/// </summary>
		/// <returns>Returns the result of OnPost.</returns>
		/// <param name="retTranID">The related POSTransaction that this tender is part
		/// part of.</param>
		public bool Post(long retTranID)
		{
            try
            {
                // Any exception rolls back even when the transaction was begun by the caller; the
                // commit happens only when this method opened the transaction.
                bool valuesChanged = true;

                bool haveTran = DatabaseContext.BeginTran();

                valuesChanged = this.OnPost(retTranID);

                if (haveTran)
                    DatabaseContext.CommitTran();
                return valuesChanged;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();

                throw ex;
            }
		}

		internal void Detach()
		{
			// Zeroing the ID makes the tender look unsaved, so it can be added to another docket's
			// collection.
			this.tran.idPOSTender = 0;
		}

		internal RetailTender Clone()
		{
			// The record is copied so the clone's edits do not touch this tender's row; Document
			// and the type reference stay shared.
			RetailTender c = (RetailTender) this.MemberwiseClone();
			c.tran = (DBRetailPOSTender) this.tran.Clone();
			return c;
		}

		public static long Find(string criteria)
		{
			return DBRetailPOSTender.GetID(criteria);
		}

		public static DataTable List(string criteria) 
		{
			return DBRetailPOSTender.List(string.Empty, criteria);
		}

		public static DataTable List(string joins, string criteria) 
		{
			return DBRetailPOSTender.List(joins, criteria);
		}

        /// <summary>
        /// List retail tenders for a specific POS transaction.
        /// </summary>
        public static DataTable List(long posTransactionID, TenderType tenderType)
        {
            // Throws if tenderType is null.
            return DBRetailPOSTender.List("", string.Format("iPOSTransactionID = {0} and iTenderTypeID = {1}", posTransactionID, tenderType.ID));
        }

		public long ID
		{
			get {return this.tran.idPOSTender;}
		}

		public long POSTransactionID
		{
			get 
			{
				return this.tran.iPOSTransactionID;
			}

			set
			{
				if (value != this.tran.iPOSTransactionID) 
				{
					this.tran.iPOSTransactionID = value;
				}
			}
		}
        
		public TenderType TenderType
		{
			get 
			{
				// A type ID of zero or less means no type and returns null.
				if ((this.tenderType == null) && (this.tran.iTenderTypeID > 0))
					this.tenderType = new TenderType(this.tran.iTenderTypeID);
				return this.tenderType;
			}

			set 
			{
				if (value == null)
					this.tran.iTenderTypeID = 0;
				else
					this.tran.iTenderTypeID = value.ID;
				this.tenderType = value;
			}
		}

		public int TenderTypeID
		{
			get 
			{
				return this.tran.iTenderTypeID;
			}

			set
			{
				if (value != this.tran.iTenderTypeID) 
				{
					this.tran.iTenderTypeID = value;
					// Clears the cached type so the getter reloads it for the new ID.
					this.tenderType = null;
				}
			}
		}

		public double Amount
		{
			get 
			{
				return Utils.Coalesce(this.tran.fAmount, 0d);
			}
			set 
			{
				// The stored amount and the posting amount both get the same retail rounding.
				this.tran.fAmount = Utils.RetailSellingAmountRound(value);
				this.amount = Utils.RetailSellingAmountRound(value);
			}
		}

		public string Narrative
		{
			get 
			{
				return this.tran.cNarrative;
			}
			set 
			{
				this.tran.cNarrative = value;
				this.narrative = value;
			}
		}
        
		public string CardNumber
		{
			get 
			{
				return this.tran.cCardNumber;
			}
			set 
			{
				this.tran.cCardNumber = value;
				this.cardNumber = value;
			}
		}

		public string CardHolderName
		{
			get 
			{
				return this.tran.cCardHolder;
			}
			set 
			{
				this.tran.cCardHolder = value;
				this.cardHolderName = value;
			}
		}

		public DateTime ExpiryDate
		{
			get 
			{
				return this.tran.dExpiryDate;
			}
			set 
			{
				this.tran.dExpiryDate = value;
				this.expiryDate = value;
			}
		}

		/// <summary>
		/// The retail docket that this tender is part of.
		/// </summary>
		public RetailDocketBase Document
		{
			get { return this.document; }
			set { this.document = value; }
		}

	}
}
