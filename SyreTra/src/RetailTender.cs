/*
 * Represents one tender payment against a retail docket. Its values are written through to a
 * DBRetailPOSTender row and mirrored in private fields, which OnPost reads when posting. Post
 * joins or opens a database transaction and calls OnPost. OnPost books a customer ledger
 * transaction using the tender type's receipt or refund code and references issued by the till,
 * allocates it against the docket's ledger transaction, then records the POS tender row with a
 * signed amount. Document must be set before posting, normally by the tender collection's Add,
 * because OnPost reads its date, account, till and ledger transaction.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Data.SqlTypes;

using SyreTra.Internal.Database;

namespace SyreTra
{
  /// <summary>
  /// Represents a retail tender transaction record.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class RetailTender
	{
    /// <summary>
    /// Cached tender type, loaded on demand from tran.iTenderTypeID by the TenderType getter.
    /// </summary>
    private TenderType tenderType;
    private RetailDocketBase document;
    /// <summary>
    /// tran is the stored row that the public properties read; postTender is the command that
    /// OnPost fills and executes.
    /// </summary>
    private DBRetailPOSTender tran = new DBRetailPOSTender();
    private PostPOSTender postTender = new PostPOSTender();
    /// <summary>
    /// These mirror the values last set through the properties; OnPost takes amount and narrative
    /// from here rather than from tran.
    /// </summary>
    private double amount;
    private string narrative;
    private string cardNumber;
    private string cardHolderName;
    private DateTime expiryDate;
    /// <summary>
    /// Set by the tender collection around each Add while it loads saved tenders.
    /// </summary>
    internal bool IsLoading { get; set; }

    protected DrCrTransaction dcTran = null;

    protected bool readOnly = false;

    /// <summary>
    /// Constructor for the retail tender record class.
    /// </summary>
    public RetailTender()
    {
        tenderType = null;
        narrative = string.Empty;
    }
    /// <summary>
    /// Constructor for the retail tender record class.
    /// </summary>
    public RetailTender(long id) : this()
    {
      tran.Get(id);
      amount = Amount;
      narrative = tran.cNarrative;
    }
    /// <summary>
    /// Constructor for the retail tender record class.
    /// </summary>
    public RetailTender(TenderType tender, double amount) : this()
    {
      TenderType = tender;
      Amount = amount;
    }
    /// <summary>
    /// Constructor for the retail tender record class.
    /// </summary>
    public RetailTender(TenderType tender, string narrative, double amount)
    {
      TenderType = tender;
      Amount = amount;
      Narrative = narrative;
    }
    /// <summary>
    /// Constructor for the retail tender record class.
    /// </summary>
    public RetailTender(TenderType tender, string cardNumber, string cardHolderName, DateTime expiryDate, string narrative, double amount)
		{
      TenderType = tender;
      Amount = amount;
      Narrative = narrative;
      CardNumber = cardNumber;
      CardHolderName = cardHolderName;
      ExpiryDate = expiryDate;
		}
    
    /// <summary>
    /// Specifies the behavior of a tender transaction added to a docket.
    /// </summary>
    protected bool OnPost(long retTranID)
    {
      // Validate runs first, so posting outside an open database transaction, or without a tender
      // type, throws before anything is written.
      Validate();

      if (retTranID == 0)
        throw new EvolutionException("Cannot post a retail tender transaction without an associated retail transaction.");

      // The ledger entry is a customer transaction dated and keyed to the docket, on the docket's
      // account and till, with SuppressForeignCalculation set before any amount is assigned.
      dcTran = new CustomerTransaction();
      dcTran.Date = Document.InvoiceDate;
      dcTran.ModID = ModuleID.ARTx;
      dcTran.Account = Document.Account;

      dcTran.SuppressForeignCalculation = true;
      dcTran.SetDocumentKey(Document.ID);

      (dcTran as CustomerTransaction).TillID = Document.Till.ID;

      switch (Document.RetailDocumentType)
      {
        // A sale takes the next invoice number as Reference and the next delivery note number as
        // Reference2, both from the docket's till.
        case RetailDocumentType.Invoice:
          dcTran.Description = TenderType.Description;
          dcTran.TransactionCode = TenderType.ReceiptTranCode;
          dcTran.Amount = amount;
          dcTran.ForeignAmount = amount;

          dcTran.Reference = RetailTill.GetNextDocketNumber(Document.Till, RetailTransactions.Invoice);
          dcTran.Reference2 = RetailTill.GetNextDocketNumber(Document.Till, RetailTransactions.DeliverNote);
          dcTran.Post();

          break;
        // A return uses the refund transaction code and takes only a credit note number, as
        // Reference.
        case RetailDocumentType.Return:
          dcTran.Description = TenderType.Description;
          dcTran.TransactionCode = TenderType.RefundTranCode;
          dcTran.Amount = amount;
          dcTran.ForeignAmount = amount;

          dcTran.Reference = RetailTill.GetNextDocketNumber(Document.Till, RetailTransactions.CreditNote);
          dcTran.Post();

          break;
        // Any other retail document type is rejected before the ledger entry is posted.
        default:
          throw new EvolutionException("Document type specified cannot be processed by OrderBase and has to be overridden by a custom method");
      }

        // The posted entry is allocated against the docket's own ledger transaction, and the
        // allocations are saved at once inside the same database transaction.
        Document.LedgerTransaction.Allocations.Add(dcTran);
        Document.LedgerTransaction.Allocations.Save();

      postTender.iPOSTransactionID = retTranID;
      postTender.iTenderTypeID = tenderType.ID;
      // The POS tender row carries the sign: a tender of 50.00 is stored as 50.00 on an invoice
      // and as -50.00 on a return.
      postTender.fAmount = Document.RetailDocumentType == RetailDocumentType.Invoice ? amount : -amount;
      postTender.cNarrative = narrative;
      postTender.BranchID = DatabaseContext._ContextBranch.ID;

      postTender.Execute();
      
      return true;
    }

    /// <summary>
    /// Validate the tender transaction and the related information.
    /// </summary>
    private void Validate()
    {
      DatabaseContext.RequireTransaction("Cannot post a tender tranactions outside a database transaction scope.");

      if (TenderType == null)
        throw new EvolutionException("Cannot post a tender transaction without a tender type specified.");
    }

        /// <summary>
        /// Post the tender transaction. If not called within a transaction, a new transaction will be created and rolled-back if the transaction fails.
        /// </summary>
        public bool Post(long retTranID)
        {
            // BeginTran reports whether this call opened the transaction; only in that case is it
            // committed here, otherwise the caller commits. On any exception, RollbackTran runs
            // whether or not this call opened the transaction, and the exception is rethrown.
            try
            {
                bool ret = true;
                bool startedNewTransaction = DatabaseContext.BeginTran();

                ret = OnPost(retTranID);
                
                if (startedNewTransaction)
                    DatabaseContext.CommitTran();

                return ret;
            }
            catch (Exception e)
            {
                DatabaseContext.RollbackTran();
                throw e;
            }
        }

        /// <summary>
        /// Detach the tender transaction from the database entry it represents, such that a subsequent save will result in an insert and not an update.
        /// </summary>
        internal void Detach()
        {
          // With an id of 0, the next save inserts a new row instead of updating the old one.
          tran.idPOSTender = 0;
        }

        /// <summary>
        /// Create a deep copy of the retail tender record.
        /// </summary>
        internal RetailTender Clone()
        {
          // MemberwiseClone copies field references, so the copy shares the document, tender type
          // and dcTran with the source. Only the row is copied separately, so changes made through
          // the clone's properties do not reach the source row.
          RetailTender clone = (RetailTender)this.MemberwiseClone();
          clone.tran = (DBRetailPOSTender)tran.Clone();
          return clone;
        }

    /// <summary>
    /// Search the database for the index of a retail tender transaction matching the criteria.
    /// </summary>
    public static long Find(string criteria)
    {
      return DBRetailPOSTender.GetID(criteria);
    }

    /// <summary>
    /// Return a list of all the retail tender transactions matching the filter criteria.
    /// </summary>
    /// <param name="criteria">An SQL criteria string.</param>
    /// <returns>A System.Data.DataTable containing the retail tender transaction index records matchic the filter criteria.</returns>
    public static DataTable List(string criteria)
    {
      return DBRetailPOSTender.List("", criteria);
    }

    /// <summary>
    /// Return a list of all the retail tender transactions matching the filter criteria.
    /// </summary>
    /// <param name="joins">An SQL join string.</param>
    /// <param name="criteria">An SQL criteria string.</param>
    /// <returns>A System.Data.DataTable containing the retail tender transaction index records matchic the filter criteria.</returns>
    public static DataTable List(string joins, string criteria)
    {
      return DBRetailPOSTender.List(joins, criteria);
    }

    public static DataTable List(long posTransactionID, TenderType tenderType)
    {
        // The filter is built from the two numeric IDs; tenderType must not be null, because its
        // ID is read.
        return DBRetailPOSTender.List("", string.Format("iPOSTransactionID = {0} and iTenderTypeID = {1}", posTransactionID, tenderType.ID));
    }

    #region public members
    /// <summary>
    /// Read-only. Get the tender transaction index.
    /// </summary>
    public long ID
    {
      get { return tran.idPOSTender; }
    }

    /// <summary>
    /// Get/Set the POS transaction this tender record is associated with.
    /// </summary>
    public long POSTransactionID
    {
      get { return tran.iPOSTransactionID; }
      set
      {
        if (value != tran.iPOSTransactionID)
        {
          tran.iPOSTransactionID = value;
        }
      }
    }

    /// <summary>
    /// Get/Set the tender type of this tender transaction.
    /// </summary>
    public TenderType TenderType
    {
      get
      {
        // Loaded on first read and cached; a stored ID of 0 or less yields null.
        if (tenderType == null)
          if (tran.iTenderTypeID > 0)
            tenderType = new TenderType(tran.iTenderTypeID);
        return tenderType;
      }

      set
      {
        // A null tender type is stored as ID 0, which Validate then rejects at posting.
        if (value == null)
          tran.iTenderTypeID = 0;
        else
          tran.iTenderTypeID = value.ID;
        tenderType = value;
      }
    }

    /// <summary>
    /// Get/Set the tender type index of this tender transaction.
    /// </summary>
    public int TenderTypeID
    {
      get
      {
        return tran.iTenderTypeID;
      }

      set
      {
        if (value != tran.iTenderTypeID)
        {
          // Clearing the cached object makes the TenderType getter reload it for the new ID;
          // setting the same ID keeps the cache.
          tran.iTenderTypeID = value;
          tenderType = null;
        }
      }
    }

    /// <summary>
    /// Get/Set the tender transaction amount.
    /// </summary>
    public double Amount
    {
      // A null stored amount reads as 0.
      get { return Utils.Coalesce(tran.fAmount, 0); }
            set
            {
                // The row and the mirror get the same rounded value, so Amount and the posted
                // amount agree after this setter runs.
                tran.fAmount = Utils.RetailSellingAmountRound(value);
                amount = Utils.RetailSellingAmountRound(value);
            }
    }

    /// <summary>
    /// Get/Set the narrative of the tender transaction.
    /// </summary>
    public string Narrative
    {
      get { return tran.cNarrative; }
      set
      {
       // Each setter below writes the row and the matching mirror field together.
       tran.cNarrative = value;
       narrative = value;
      }
    }

    /// <summary>
    /// Get/Set the cardnumber of the tender transaction.
    /// </summary>
    public string CardNumber
    {
      get { return tran.cCardNumber; }
      set
      {
        tran.cCardNumber = value;
        cardNumber = value;
      }
    }

    /// <summary>
    /// Get/Set the cardholder name of the tender transaction.
    /// </summary>
    public string CardHolderName
    {
      get { return tran.cCardHolder; }
      set
      {
        tran.cCardHolder = value;
        cardHolderName = value;
      }
    }

    /// <summary>
    /// Get/Set the expiry date of the tender transaction.
    /// </summary>
    public DateTime ExpiryDate
    {
      get { return tran.dExpiryDate; }
      set
      {
        tran.dExpiryDate = value;
        expiryDate = value;
      }
    }

    /// <summary>
    /// Get/Set the document this tender transaction is associated with.
    /// </summary>
    public RetailDocketBase Document
    {
      // Set by the tender collection's Add and updateOwner; Add refuses a tender whose Document is
      // already set.
      get { return document; }
      set { document = value; }
    }
    #endregion
  }
}
