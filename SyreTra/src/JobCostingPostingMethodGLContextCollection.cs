/*
 * Supplies the general-ledger accounts used for job postings. JobPostingMethodGLContext holds the
 * eight account IDs for one posting method and turns each into a GLAccount on first read, failing
 * when the ID is 0. JobPostingMethodGLContextCollection builds one such context per posting method
 * from the job-costing defaults and looks them up by method.
 * PercentageOfCompletedContractPostingMethodGLContext instead reads and writes the M2 link columns
 * of a shared job transaction type record and caches the account objects beside them.
 * TransactionTypePostingMethodGLContextBase holds that record and the posting method, and declares
 * the virtual property set the subclass overrides.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
  /// <summary>
  /// This class combines a  <see cref="JobPostingMethod"> with a <se cref="GLAccount">.
  /// </summary>
  public class JobPostingMethodGLContext
  {
    /// <summary>
    /// These fields are internal so the collection indexer can compare jobPostingMethod. Each
    /// GLAccount field stays null until its property is first read.
    /// </summary>
    internal JobPostingMethod jobPostingMethod = JobPostingMethod.PercentageCompletion;
    internal GLAccount wipGLAccount = null;
    internal int wipGLAccountID = 0;
    internal GLAccount recoveryGLAccount = null;
    internal int recoveryGLAccountID = 0;
    internal GLAccount taxGLAccount = null;
    internal int taxGLAccountID = 0;
    internal GLAccount stockGLAccount = null;
    internal int stockGLAccountID = 0;
    internal GLAccount creditorGLAccount = null;
    internal int creditorGLAccountID = 0;
    internal GLAccount salesGLAccount = null;
    internal int salesGLAccountID = 0;
    internal GLAccount cosGLAccount = null;
    internal int cosGLAccountID = 0;
    internal GLAccount debtorGLAccount = null;
    internal int debtorGLAccountID = 0;

    /// <summary>
    /// IDs are stored as given and no account is loaded here, so a 0 ID only fails when its
    /// property is read.
    /// </summary>
    public JobPostingMethodGLContext( JobPostingMethod PostingMethod, int WipGLAccountID, int RecoveryGLAccountID, int TaxGLAccountID,
      int StockGLAccountID, int CreditorGLAccountID, int SalesGLAccountID, int CosGLAccountID, int DebtorGLAccountID )
    {
      jobPostingMethod = PostingMethod;
      wipGLAccountID = WipGLAccountID;
      recoveryGLAccountID = RecoveryGLAccountID;
      taxGLAccountID = TaxGLAccountID;
      stockGLAccountID = StockGLAccountID;
      creditorGLAccountID = CreditorGLAccountID;
      salesGLAccountID = SalesGLAccountID;
      cosGLAccountID = CosGLAccountID;
      debtorGLAccountID = DebtorGLAccountID;
    }

    /// <summary>
    /// used internally to check that the Account id had been set
    /// </summary>
    /// <param name="id"></param>
    internal void ValidateGLAccount( int id )
    {
      // Only 0 counts as unset. A negative ID passes and reaches the GLAccount constructor.
      if ( id == 0 )
        throw new EvolutionException( "Job Costing Defaults have not been Setup." );
    }

    public GLAccount WipGLAccount
    {
      get
      {
        // The first read validates the ID and builds the account; later reads return the same
        // instance without another lookup.
        if ( wipGLAccount != null )
          return wipGLAccount;
        else
        {
          ValidateGLAccount( wipGLAccountID );
          wipGLAccount = new GLAccount( wipGLAccountID );
          return wipGLAccount;
        }
      }
    }

    public GLAccount RecoveryGLAccount
    {
      get
      {
        // Backed by recoveryGLAccountID, which the collection fills from RecoveryM1Link or
        // RecoveryM2Link.
        if ( recoveryGLAccount != null )
          return recoveryGLAccount;
        else
        {
          ValidateGLAccount( recoveryGLAccountID );
          recoveryGLAccount = new GLAccount( recoveryGLAccountID );
          return recoveryGLAccount;
        }
      }
    }

    public GLAccount TaxGLAccount
    {
      get
      {
        // Backed by taxGLAccountID, taken from TaxM1Link or TaxM2Link.
        if ( taxGLAccount != null )
          return taxGLAccount;
        else
        {
          ValidateGLAccount( taxGLAccountID );
          taxGLAccount = new GLAccount( taxGLAccountID );
          return taxGLAccount;
        }
      }
    }

    public GLAccount StockGLAccount
    {
      get
      {
        // Backed by stockGLAccountID, taken from StockM1Link or StockM2Link.
        if ( stockGLAccount != null )
          return stockGLAccount;
        else
        {
          ValidateGLAccount( stockGLAccountID );
          stockGLAccount = new GLAccount( stockGLAccountID );
          return stockGLAccount;
        }
      }
    }

    public GLAccount SalesGLAccount
    {
      get
      {
        // Backed by salesGLAccountID, taken from SalesM1Link or SalesM2Link.
        if ( salesGLAccount != null )
          return salesGLAccount;
        else
        {
          ValidateGLAccount( salesGLAccountID );
          salesGLAccount = new GLAccount( salesGLAccountID );
          return salesGLAccount;
        }
      }
    }

    public GLAccount CostOfSalesGLAccount
    {
      get
      {
        // Backed by cosGLAccountID, taken from COSM1Link or COSM2Link.
        if ( cosGLAccount != null )
          return cosGLAccount;
        else
        {
          ValidateGLAccount( cosGLAccountID );
          cosGLAccount = new GLAccount( cosGLAccountID );
          return cosGLAccount;
        }
      }
    }

    public GLAccount SupplierControlGLAccount
    {
      get
      {
        // The supplier control account comes from creditorGLAccountID, that is, the CreditorM1Link
        // or CreditorM2Link default.
        if ( creditorGLAccount != null )
          return creditorGLAccount;
        else
        {
          ValidateGLAccount( creditorGLAccountID );
          creditorGLAccount = new GLAccount( creditorGLAccountID );
          return creditorGLAccount;
        }
      }
    }

    public GLAccount CustomerControlGLAccount
    {
      get
      {
        // The customer control account comes from debtorGLAccountID, that is, the DebtorM1Link or
        // DebtorM2Link default.
        if ( debtorGLAccount != null )
          return debtorGLAccount;
        else
        {
          ValidateGLAccount( debtorGLAccountID );
          debtorGLAccount = new GLAccount( debtorGLAccountID );
          return debtorGLAccount;
        }
      }
    }

  }

  /// <summary>
  /// This type is a collection of <see cref="JobPostingMethod"> <-> <see cref="GLAccount"> pairs that the Job Card document uses.
  /// </summary>
  /// <remarks>
  /// 	<para>Job Costing:  The posting details of a Job Card are determined using the general ledger accounts set ( linked ) in this object. The posting behaviour of a Job Card 
  /// document is based on the <see cref="JobPostingMethod">JobPostingMethod</see> of the Job Card document itself.</para>
  /// </remarks>
  public class JobPostingMethodGLContextCollection : CollectionBase
  {
    public JobPostingMethodGLContextCollection()
    {
      // Built from the current defaults at construction, with the IDs copied rather than read
      // live. LoadDefaults rebuilds both contexts, which also drops any accounts already cached.
      LoadDefaults();
    }

    internal void LoadDefaults()
    {
      InnerList.Clear();

      // The M1 link defaults belong to CompletedContract and the M2 ones to PercentageCompletion.
      // Each method gets exactly one context, so the indexer's first match is the only one.
      InnerList.Add( new JobPostingMethodGLContext( JobPostingMethod.CompletedContract,
        Defaults.JCDefaults.WIPM1Link,
        Defaults.JCDefaults.RecoveryM1Link,
        Defaults.JCDefaults.TaxM1Link,
        Defaults.JCDefaults.StockM1Link,
        Defaults.JCDefaults.CreditorM1Link,
        Defaults.JCDefaults.SalesM1Link,
        Defaults.JCDefaults.COSM1Link,
        Defaults.JCDefaults.DebtorM1Link )
        );

      InnerList.Add( new JobPostingMethodGLContext( JobPostingMethod.PercentageCompletion,
        Defaults.JCDefaults.WIPM2Link,
        Defaults.JCDefaults.RecoveryM2Link,
        Defaults.JCDefaults.TaxM2Link,
        Defaults.JCDefaults.StockM2Link,
        Defaults.JCDefaults.CreditorM2Link,
        Defaults.JCDefaults.SalesM2Link,
        Defaults.JCDefaults.COSM2Link,
        Defaults.JCDefaults.DebtorM2Link )
        );
    }

    /// <summary>
    /// Retrieves the GL link object correlating to the specified posting method.
    /// </summary>
    public JobPostingMethodGLContext this[JobPostingMethod jobPostingMethod]
    {
      get
      {
        // A linear search over the contexts. A method with no context throws instead of returning
        // null.
        foreach ( JobPostingMethodGLContext postingLinksRecord in InnerList )
        {
          if ( postingLinksRecord.jobPostingMethod == jobPostingMethod )
            return postingLinksRecord;
        }
        throw new EvolutionException( "Job Posting Method not found!" );
      }
    }
  }

  /// <summary>
  /// This class holds the general ledger links of a job transaction type for the percentage of completion posting method.
  /// </summary>
  public class PercentageOfCompletedContractPostingMethodGLContext : TransactionTypePostingMethodGLContextBase
  {
    /// <summary>
    /// One cache per link. Null means the account has not been built yet or was cleared through a
    /// setter.
    /// </summary>
    private GLAccount wipAccount = null;
    private GLAccount taxAccount = null;
    private GLAccount stockAccount = null;
    private GLAccount salesAccount = null;
    private GLAccount cosAccount = null;
    private GLAccount customerControlAccount = null;
    private GLAccount suplierControlAccount = null;
    private GLAccount recoveryAccount = null;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="transactionRecord">
    /// The transaction type record whose general ledger links are used.
    /// </param>
    internal PercentageOfCompletedContractPostingMethodGLContext( Internal.Database.DBJobTxTp transactionRecord )
      : base( JobPostingMethod.PercentageCompletion, transactionRecord )
    {
    }

    /// <summary>
    /// The ID reads and writes M2WIPLink on the shared record, the same column the WIPAccount
    /// property uses.
    /// </summary>
    public override int WIPAccountID
    {
      get { return record.M2WIPLink; }
      set { record.M2WIPLink = value; wipAccount = null; }
    }

    public override GLAccount WIPAccount
    {
      get
      {
        if ( wipAccount == null )
        {
          // Only a positive link is loaded. A link of 0 or below throws, so the account or its ID
          // must be set before reading.
          if ( record.M2WIPLink > 0 )
            wipAccount = new GLAccount( record.M2WIPLink );
          else throw new EvolutionException( "The WIP general ledger account cannot be retrieved since neither the WIP general ledger account nor the WIP general ledger account ID had been set." );
        }
        return wipAccount;
      }

      set
      {
        // Null clears the link to 0, after which the getter throws. Otherwise the account's ID is
        // written and the object is cached, so the next read returns this same instance.
        if ( value == null )
          record.M2WIPLink = 0;
        else
          record.M2WIPLink = value.ID;
        wipAccount = value;
      }
    }

    public override int TaxAccountID
    {
      get { return record.M2TaxLink; }
      set { record.M2TaxLink = value; taxAccount = null; }
    }

    public override GLAccount TaxAccount
    {
      get
      {
        if ( taxAccount == null )
        {
          // Same lazy-load rule as WIPAccount, reading the M2TaxLink column.
          if ( record.M2TaxLink > 0 )
            taxAccount = new GLAccount( record.M2TaxLink );
          else throw new EvolutionException( "The Tax general ledger account cannot be retrieved since neither the Tax general ledger account nor the Tax general ledger account ID had been set." );
        }
        return taxAccount;
      }

      set
      {
        if ( value == null )
          record.M2TaxLink = 0;
        else
          record.M2TaxLink = value.ID;
        taxAccount = value;
      }
    }

    public override int StockAccountID
    {
      get { return record.M2StockLink; }
      set { record.M2StockLink = value; stockAccount = null; }
    }

    public override GLAccount StockAccount
    {
      get
      {
        if ( stockAccount == null )
        {
          // Same lazy-load rule, reading the M2StockLink column.
          if ( record.M2StockLink > 0 )
            stockAccount = new GLAccount( record.M2StockLink );
          else throw new EvolutionException( "The Stock general ledger account cannot be retrieved since neither the Stock general ledger account nor the Stock general ledger account ID had been set." );
        }
        return stockAccount;
      }

      set
      {
        if ( value == null )
          record.M2StockLink = 0;
        else
          record.M2StockLink = value.ID;
        stockAccount = value;
      }
    }

    public override int SalesAccountID
    {
      get { return record.M2SalesLink; }
      set { record.M2SalesLink = value; salesAccount = null; }
    }

    public override GLAccount SalesAccount
    {
      get
      {
        if ( salesAccount == null )
        {
          // Same lazy-load rule, reading the M2SalesLink column.
          if ( record.M2SalesLink > 0 )
            salesAccount = new GLAccount( record.M2SalesLink );
          else throw new EvolutionException( "The Sales general ledger account cannot be retrieved since neither the Sales general ledger account nor the Sales general ledger account ID had been set." );
        }
        return salesAccount;
      }

      set
      {
        if ( value == null )
          record.M2SalesLink = 0;
        else
          record.M2SalesLink = value.ID;
        salesAccount = value;
      }
    }

    public override int COSAccountID
    {
      get { return record.M2COSLink; }
      set { record.M2COSLink = value; cosAccount = null; }
    }

    public override GLAccount COSAccount
    {
      get
      {
        if ( cosAccount == null )
        {
          // Same lazy-load rule, reading the M2COSLink column.
          if ( record.M2COSLink > 0 )
            cosAccount = new GLAccount( record.M2COSLink );
          else throw new EvolutionException( "The COS general ledger account cannot be retrieved since neither the COS general ledger account nor the COS general ledger account ID had been set." );
        }
        return cosAccount;
      }

      set
      {
        if ( value == null )
          record.M2COSLink = 0;
        else
          record.M2COSLink = value.ID;
        cosAccount = value;
      }
    }

    public override int CustomerControlAccountID
    {
      get { return record.M2DebtorLink; }
      set { record.M2DebtorLink = value; customerControlAccount = null; }
    }

    public override GLAccount CustomerControlAccount
    {
      get
      {
        if ( customerControlAccount == null )
        {
          // The customer control account is stored in the M2DebtorLink column.
          if ( record.M2DebtorLink > 0 )
            customerControlAccount = new GLAccount( record.M2DebtorLink );
          else throw new EvolutionException( "The Customer Control general ledger account cannot be retrieved since neither the Customer Control general ledger account nor the Customer Control general ledger account ID had been set." );
        }
        return customerControlAccount;
      }

      set
      {
        if ( value == null )
          record.M2DebtorLink = 0;
        else
          record.M2DebtorLink = value.ID;
        customerControlAccount = value;
      }
    }

    public override int SupplierControlAccountID
    {
      get { return record.M2CreditorLink; }
      set { record.M2CreditorLink = value; suplierControlAccount = null; }
    }

    public override GLAccount SupplierControlAccount
    {
      get
      {
        if ( suplierControlAccount == null )
        {
          // The supplier control account is stored in the M2CreditorLink column.
          if ( record.M2CreditorLink > 0 )
            suplierControlAccount = new GLAccount( record.M2CreditorLink );
          else throw new EvolutionException( "The Supplier Control general ledger account cannot be retrieved since neither the Supplier Control general ledger account nor the Supplier Control general ledger account ID had been set." );
        }
        return suplierControlAccount;
      }

      set
      {
        if ( value == null )
          record.M2CreditorLink = 0;
        else
          record.M2CreditorLink = value.ID;
        suplierControlAccount = value;
      }
    }

    public override int RecoveryAccountID
    {
      get { return record.M2RecoveryLink; }
      set { record.M2RecoveryLink = value; recoveryAccount = null; }
    }

    public override GLAccount RecoveryAccount
    {
      get
      {
        if ( recoveryAccount == null )
        {
          // Same lazy-load rule, reading the M2RecoveryLink column.
          if ( record.M2RecoveryLink > 0 )
            recoveryAccount = new GLAccount( record.M2RecoveryLink );
          else throw new EvolutionException( "The Recovery general ledger account cannot be retrieved since neither the Recovery general ledger account nor the Recovery general ledger account ID had been set." );
        }
        return recoveryAccount;
      }

      set
      {
        if ( value == null )
          record.M2RecoveryLink = 0;
        else
          record.M2RecoveryLink = value.ID;
        recoveryAccount = value;
      }
    }
  }

  /// <summary>
  /// Base class for holding the general ledger links of a job transaction type for a posting method.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class TransactionTypePostingMethodGLContextBase
  {
    /// <summary>
    /// The transaction type row shared with the caller. The subclass writes its link columns
    /// directly, so changes show on that same DBJobTxTp instance.
    /// </summary>
    internal Internal.Database.DBJobTxTp record = null;
    internal JobPostingMethod jobPostingMethod = JobPostingMethod.PercentageCompletion;



    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="postingMethod">
    /// The <see cref="JobPostingMethod"> of the class instance
    /// </param>
    /// <param name="transactionRecord">
    /// The transaction type record whose general ledger links are used.
    /// </param>
    internal TransactionTypePostingMethodGLContextBase( JobPostingMethod postingMethod, Internal.Database.DBJobTxTp transactionRecord )
    {
      // The posting method is fixed at construction; the subclass passes PercentageCompletion.
      jobPostingMethod = postingMethod;
      record = transactionRecord;
    }

    /// <summary>
    /// Plain auto-implemented storage. A subclass that overrides these reads and writes record
    /// instead, and the base backing fields are then never touched.
    /// </summary>
    public virtual int WIPAccountID
    {
      get;
      set;
    }

    /// <summary>
    /// The GLAccount members here hold no lookup or validation logic; that lives only in the
    /// overrides.
    /// </summary>
    public virtual GLAccount WIPAccount
    {
      get;
      set;
    }

    public virtual int TaxAccountID
    {
      get;
      set;
    }

    public virtual GLAccount TaxAccount
    {
      get;
      set;
    }

    public virtual int StockAccountID
    {
      get;
      set;
    }

    public virtual GLAccount StockAccount
    {
      get;
      set;
    }

    public virtual int SalesAccountID
    {
      get;
      set;
    }

    public virtual GLAccount SalesAccount
    {
      get;
      set;
    }

    public virtual int COSAccountID
    {
      get;
      set;
    }

    public virtual GLAccount COSAccount
    {
      get;
      set;
    }

    public virtual int CustomerControlAccountID
    {
      get;
      set;
    }

    public virtual GLAccount CustomerControlAccount
    {
      get;
      set;
    }

    public virtual int SupplierControlAccountID
    {
      get;
      set;
    }

    public virtual GLAccount SupplierControlAccount
    {
      get;
      set;
    }

    public virtual int RecoveryAccountID
    {
      get;
      set;
    }

    public virtual GLAccount RecoveryAccount
    {
      get;
      set;
    }
  }
}
