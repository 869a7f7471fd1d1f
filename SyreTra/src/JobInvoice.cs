/*
 * Wraps one job-number header row (DBJobNum) as an invoice raised against a job card, covering its
 * customer, project, sales rep, addresses, tax flag and totals, and owns a
 * JobInvoiceDetailCollection of lines bound to it. The parameterless constructor applies
 * new-record defaults, while the other two load the row by ID or by escaped InvNumber; every
 * constructor builds the detail collection only after the header is set up. Customer, project and
 * sales rep objects are built lazily from the stored IDs and cached in fields. Setting them writes
 * the ID back and may push the value down to the lines. OnSave copies the line-derived totals into
 * every header total column, inserts the header when it has no ID, then saves the lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;



namespace SyreTra
{
  /// <summary>
  /// This type provides an interface for creating and modifying job quotes.
  /// </summary>
  /// <remarks>
  ///   <para>
  ///     Job Costing  : A job quote is created and modified using this type.
  ///   </para>
  /// </remarks>
  /// <example>
  ///   The following code opens a connection to the SDKDemo Company (see the code example in the Connection class) and then retrieves a quote.
  ///   <code>
  ///  JobQuote quote = new JobQuote( 26 );  // retrieve a fnown established quote that will not be deleted in the example code.
  ///  Console.WriteLine( Environment.NewLine + "The Job Quote's Branch is {0}", quote.Branch.Code );
  ///  Console.WriteLine( "The Job Quote's Description is {0}", quote.Description );
  ///   </code>
  /// </example>
  /// <seealso cref="SyreTra.Branch"/>
  /// <seealso cref="SyreTra.Export.HTML.JobQuote"/>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class JobInvoice : AccountBase
  {
    /// <summary>
    /// Cached related objects. Each one stays null until its getter builds it from the matching ID
    /// in record, or until its setter assigns it.
    /// </summary>
    private Customer customer;
    private Project project;
    private SalesRepresentative salesRep;
    /// <summary>
    /// The lines owned by this invoice. Every constructor creates them with this as owner, and
    /// OnSave saves them after the header.
    /// </summary>
    protected JobInvoiceDetailCollection detail;
    private bool isActive;
    /// <summary>
    /// The underlying header row. Nearly every scalar property reads and writes straight through to
    /// it, so it holds the values that get saved.
    /// </summary>
    private DBJobNum record = new DBJobNum();
    /// <summary>
    /// Reused Address instances. The address getters overwrite their lines from record on every
    /// read, so edits made to a returned Address reach record only when it is assigned back through
    /// the setter.
    /// </summary>
    protected Address physicalAddress = new Address();
    protected Address postalAddress = new Address();

    /// <summary>
    ///  Default constructor. This is only used by other constructors within the class or live in the same assembly and may not be called by client code.
    /// </summary>
    internal JobInvoice()
    {
      // Only this constructor runs Initialise, so only brand-new invoices get these defaults; the
      // loading constructors keep the stored values, apart from bTaxPerLine.
      Initialise();

      detail = new JobInvoiceDetailCollection( this );
    }

    /// <summary>
    ///   Constructor used to instantiate an instance with data from the Accounting System with the given ID.
    /// </summary>
    /// <param name="id">The ID of the database record to load.</param>
    internal JobInvoice( int id )
    {
      // Loads the stored header directly, without Initialise, so no default overwrites a loaded
      // value.
      record.Get( id );

      detail = new JobInvoiceDetailCollection( this );
      // Forced to true after loading whatever value was stored, so the flag is on for every
      // invoice this class handles.
      record.bTaxPerLine = true;
    }

    /// <summary>
    ///   Constructor used to instantiate an instance with data from the Accounting System with the given quote number.
    /// </summary>
    /// <remarks>
    /// 	<para>
    ///   Since multiple branches each have their own Quote series, searching for a quote number should allow for the possibility of more than one quote existing with the given number.
    ///   (In this instance, the most recently created record will be loaded).
    ///   </para>
    /// </remarks>
    /// <param name="quoteNumber">The transaction number of the record to load.</param>
    /// <exception cref="EvolutionException"><para>A quote with the given number does not exist or the user's assigned branch, cash book, or bank account rights prohibit access.</para></exception>
    internal JobInvoice( string quoteNumber )
    {
      // If a quote with the given transaction number cannot be found, throw an exception
      int id = DBJobNum.GetID( string.Format( "InvNumber = '{0}'", quoteSqlValue( quoteNumber ) ) );

      // A result of -1 is taken as no match. The exception is thrown before record.Get, so the
      // record is never loaded with that value.
      if ( id == -1 )
        throw new EvolutionException( string.Format( "Job Quote '{0}' not found", quoteNumber ) );

      record.Get( id );

      detail = new JobInvoiceDetailCollection( this );
      record.bTaxPerLine = true;
    }



    /// <summary>
    /// Returns the database ID of this record.
    /// </summary>
    public override int ID { get { return record.AutoIndex; } }

    /// <summary>
    /// Returns the database ID of this record.
    /// </summary>
    public override long LongID { get { return record.AutoIndex; } }

    /// <summary>
    ///   Returns the ID of the <see cref="Branch"> whose account this quote is created under.
    /// </summary>
    internal override int getBranchID()
    {
      return record.BranchID;
    }

    /// <summary>
    ///   Sets the ID of the <see cref="Branch"> whose account this quote is created under.
    /// </summary>
    internal override void setBranchID( int value )
    {
      record.BranchID = value;
    }

    /// <summary>
    /// Returns the <see cref="Module">Module</see> this quote belongs to.
    /// </summary>
    /// <value>Always <see cref="Module">Module.JobCosting</see>.</value>
    public override Module Module
    {
      get { return SyreTra.Module.JobCosting; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's quote number.</para>
    ///	<para>The quote number cannot be modified on a saved quote.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>An attempt is made to modify a saved quote's quote number.</para></exception>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal string InvNumber
    {
      get { return record.InvNumber; }
      set
      {
        // An unsaved invoice (ID 0) accepts any number. Once it is saved, only re-assigning the
        // same value passes: setting AB12 again on a saved AB12 is allowed, while AB13 throws.
        if ( ID != 0 && value != InvNumber ) // If the quote is saved and the user is attempting to set a different quote number:
          throw new EvolutionException( "The quote number on a saved document cannot be modified." );
        record.InvNumber = value;
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's Job Card ID, if there is one.</para>
    /// </summary>
    internal int JobCardID
    {
      // iJCMasterID ties this invoice to its job card; GetArchivedQuoteDocument selects invoices
      // by the same column.
      get { return record.iJCMasterID; }
      set { record.iJCMasterID = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's Tax Inclusive Flag.</para>
    /// </summary>
    internal bool IsTaxInclusive
    {
      get { return record.TaxInclusive; }
      set { record.TaxInclusive = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's customer.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal Customer Account
    {
      /// <summary>
      /// Gets the <see cref="Customer"> whose account this quote is created under.
      /// </summary>
      /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
      get
      {
        // Built once from AccountID and then reused. An AccountID of 0 or less leaves the result
        // null.
        if ( customer == null && record.AccountID > 0 )
          customer = new Customer( record.AccountID );
        return customer;
      }
      /// <summary>
      /// Sets the <see cref="Customer"> whose account this quote is created under.
      /// </summary>
      /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
      set
      {
        // A null value throws NullReferenceException here, before any check. An unsaved customer
        // (ID 0) is rejected, so this setter never stores AccountID 0.
        if ( value.ID == 0 )
          throw new EvolutionException( "The customer being assigned has not been saved yet" );

        // Re-assigning the current customer returns early, so the stored name and the lines' tax
        // rates are left as they are.
        if ( value.ID == record.AccountID )
          return;

        customer = value;
        record.AccountID = customer.ID;
        // The name is copied at assignment time, so a later change to the customer's Description
        // is not reflected unless the customer is assigned again.
        record.cAccountName = customer.Description;

        if ( Account != null )
        {
          // Every line is visited, including ones flagged bAdded. A taxable customer with
          // DefaultTaxRateID 0 leaves every line's rate unchanged.
          foreach ( JobInvoiceDetail detailRecord in Detail )
          {
            // If we are changing the customer, we want to make sure the Tax Rate in the Detail Records is the same as the customer's
            // Taxable Customer:        Use the Customer's Default Tax Rate (if there is one), otherwise examine the detail records, and as they are examined,
            //                          if the record's tax rate id is 0, set it to the Customer's Default Tax Rate.
            // Non-Taxable Customer:    Set all the Detail Records to tax rate 'Out of scope'
            if ( Account.ChargeTax )
            {
              // For example, a taxable customer with DefaultTaxRateID 3 gives every line rate 3,
              // and a non-taxable customer gives every line the AR defaults' no-charge rate.
              if ( Account.DefaultTaxRateID > 0 )
                detailRecord.SalesTaxRate = Account.DefaultTaxRate;
            }
            else
              detailRecord.SalesTaxRate = new TaxRate( Defaults.ARDefaults.iTaxRateIdNoCharge );
          }
        }
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's date.</para>
    /// <para>If this quote contains any <see cref="JobQuoteDetail">detail records</see>, the entire document is <see cref="Branch.AllowedDateAsDate">date checked</see>.</para>
    /// </summary>
    /// <exception cref="EvolutionException">
    ///   <para>At least one of the detail records' date fails date checking.</para>
    /// </exception>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal DateTime InvoiceDate
    {
      get { return record.InvDate; }
      // Only the date part is stored, so a value at 14:30 is kept as midnight of the same day.
      set { record.InvDate = value.Date; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's project.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal Project Project
    {
      get
      {
        // Built once from iProjectID unless AccountBase.IsNullOrZero rejects that ID, in which
        // case the getter returns null.
        if ( project == null )
          if ( !AccountBase.IsNullOrZero( record.iProjectID ) )
            project = new Project( record.iProjectID );
        return project;
      }
      set
      {
        // If either check throws, nothing has been assigned yet, so the cached project and
        // iProjectID stay as they were.
        RecordBase.RejectUnsaved( value );
        BranchedRecordBase.ValidateTransactionCompatibility( value, this );

        project = value;
        // A null project clears the ID to 0 and is never cascaded, so the lines keep their current
        // projects.
        if ( value == null )
          record.iProjectID = 0;
        else
        {
          // The cascade reads Project back through the getter. It only touches lines that are not
          // flagged bAdded.
          record.iProjectID = value.ID;
          // If the user has chosen to post per project (not per line) any detail records are updated with the
          // newly assigned project.
          if ( Defaults.STDefaults.bPostProjectPerLine == false )
            cascadeProject();
        }
        project = value;
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's project ID.</para>
    /// </summary>
    internal int ProjectID
    {
      get { return record.iProjectID; }
      set { record.iProjectID = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's salesrep.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal SalesRepresentative SalesRepresentative
    {
      get
      {
        // The cache is rebuilt whenever its ID differs from iRepID, so a value written through
        // SalesRepresentativeID is picked up on the next read.
        if ( ( salesRep == null ) || ( salesRep != null && salesRep.ID != SalesRepresentativeID ) )
          if ( !AccountBase.IsNullOrZero( record.iRepID ) )
            salesRep = new SalesRepresentative( record.iRepID );
          else
            salesRep = null;
        return salesRep;
      }
      set
      {
        // Same validation order as Project: if a check throws, the field and iRepID are unchanged.
        RecordBase.RejectUnsaved( value );
        BranchedRecordBase.ValidateTransactionCompatibility( value, this );

        salesRep = value;
        if ( value == null )
          record.iRepID = 0;
        else
        {
          // When rep posting is per document, cascadeSalesReps copies this rep onto every line not
          // flagged bAdded; a null rep only clears iRepID.
          record.iRepID = value.ID;
          // If the user has chosen to post per document (not per line) any detail records are updated with the
          // newly assigned sales rep.
          if ( Defaults.STDefaults.bPostRepPerLine == false )
            cascadeSalesReps();
        }
        salesRep = value;
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's salesrep ID.</para>
    /// </summary>
    internal int SalesRepresentativeID
    {
      get { return record.iRepID; }
      set { record.iRepID = value; }
    }

    /// <summary>
    /// <para>Gets the quote's detail records.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal JobInvoiceDetailCollection Detail
    {
      get { return detail; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's narration.</para>
    /// </summary>
    internal string Narration
    {
      get { return record.Narration; }
      set { record.Narration = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's order number.</para>
    /// </summary>
    internal string OrderNumber
    {
      get { return record.OrderNumber; }
      set { record.OrderNumber = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's Postal address.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal Address PostalAddress
    {
      get
      {
        // Each read copies the six P-prefixed fields into the same shared instance, so any
        // reference a caller already holds is refreshed, and edits to it that were not assigned
        // back are overwritten.
        postalAddress.Line1 = record.PAddress1;
        postalAddress.Line2 = record.PAddress2;
        postalAddress.Line3 = record.PAddress3;
        postalAddress.Line4 = record.PAddress4;
        postalAddress.Line5 = record.PAddress5;
        postalAddress.PostalCode = record.PAddress6;

        return postalAddress;
      }
      set
      {
        // The given instance becomes the cached one and its six values are copied into record
        // immediately. PostalCode goes to PAddress6.
        postalAddress = value;
        record.PAddress1 = postalAddress.Line1;
        record.PAddress2 = postalAddress.Line2;
        record.PAddress3 = postalAddress.Line3;
        record.PAddress4 = postalAddress.Line4;
        record.PAddress5 = postalAddress.Line5;
        record.PAddress6 = postalAddress.PostalCode;
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's physical address.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal Address PhysicalAddress
    {
      get
      {
        // Same read-through pattern as PostalAddress, using the Address1 to Address6 columns, with
        // PostalCode in Address6.
        physicalAddress.Line1 = record.Address1;
        physicalAddress.Line2 = record.Address2;
        physicalAddress.Line3 = record.Address3;
        physicalAddress.Line4 = record.Address4;
        physicalAddress.Line5 = record.Address5;
        physicalAddress.PostalCode = record.Address6;

        return physicalAddress;
      }
      set
      {
        // The assigned instance replaces the cached one; later edits to it are lost on the next
        // read unless it is assigned again.
        physicalAddress = value;
        record.Address1 = physicalAddress.Line1;
        record.Address2 = physicalAddress.Line2;
        record.Address3 = physicalAddress.Line3;
        record.Address4 = physicalAddress.Line4;
        record.Address5 = physicalAddress.Line5;
        record.Address6 = physicalAddress.PostalCode;
      }
    }

    /// <summary>
    /// <para>Gets and sets the quote's customer's tax number.</para>
    /// </summary>
    internal string TaxNumber
    {
      get { return record.cTaxNumber; }
      set { record.cTaxNumber = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's customer's name.</para>
    /// </summary>
    internal string AccountName
    {
      get { return record.cAccountName; }
      set { record.cAccountName = value; }
    }




    /// <summary>
    /// <para>Gets and sets the quote's discount amount.</para>
    /// </summary>
    internal double DiscountAmount
    {
      // The stored amount keeps full precision and is rounded only when read, so repeated reads
      // never compound rounding.
      get { return Utils.CurrencyRound( record.InvDiscAmnt ); }
      set { record.InvDiscAmnt = value; }
    }

    /// <summary>
    /// <para>Gets and sets the assigned discount's amount posted into the system.</para>
    /// </summary>
    internal double DiscountAmountForeign
    {
      get { return Utils.CurrencyRound( record.InvDiscAmntForeign ); }
      set { record.InvDiscAmntForeign = value; }
    }








    /// <summary>
    /// <para>Gets and sets the quote's total excl before discount.</para>
    /// </summary>
    internal double TotalExclBeforeDiscount
    {
      // The before-discount totals can be set here, but OnSave overwrites all three with the
      // line-derived totals.
      get { return Utils.CurrencyRound( record.InvTotExclDEx ); }
      set { record.InvTotExclDEx = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's total tax before discount.</para>
    /// </summary>
    internal double TotalTaxBeforeDiscount
    {
      get { return Utils.CurrencyRound( record.InvTotTaxDEx ); }
      set { record.InvTotTaxDEx = value; }
    }

    /// <summary>
    /// <para>Gets and sets the quote's total incl before discount.</para>
    /// </summary>
    internal double TotalInclBeforeDiscount
    {
      get { return Utils.CurrencyRound( record.InvTotInclDEx ); }
      set { record.InvTotInclDEx = value; }
    }

    /// <summary>
    /// <para>Gets the quote's total excl.</para>
    /// </summary>
    internal double TotalExcl
    {
      // Calculated from the lines on every read rather than taken from record, so it includes line
      // edits that are not yet saved.
      get { return Utils.CurrencyRound( Detail.TotalExcl ); }
    }

    /// <summary>
    /// <para>Gets the quote's total tax.</para>
    /// </summary>
    internal double TotalTax
    {
      get { return Utils.CurrencyRound( Detail.TotalTax ); }
    }

    /// <summary>
    /// <para>Gets the quote's total incl.</para>
    /// </summary>
    internal double TotalIncl
    {
      get { return Utils.CurrencyRound( Detail.TotalIncl ); }
    }

    /// <summary>
    /// <para>Gets the quote's total excl.</para>
    /// </summary>
    internal double TotalExclForeign
    {
      // Reads the same Detail.TotalExcl as TotalExcl, so both return the same number; the other
      // foreign totals below pair up the same way.
      get { return Utils.CurrencyRound( Detail.TotalExcl ); }
    }

    /// <summary>
    /// <para>Gets the quote's total tax.</para>
    /// </summary>
    internal double TotalTaxForeign
    {
      get { return Utils.CurrencyRound( Detail.TotalTax ); }
    }

    /// <summary>
    /// <para>Gets the quote's total incl.</para>
    /// </summary>
    internal double TotalInclForeign
    {
      get { return Utils.CurrencyRound( Detail.TotalIncl ); }
    }

    /// <summary>
    /// Called only by the parameterless constructor, before the detail collection exists. The last
    /// four settings go through properties that simply write to record.
    /// </summary>
    private void Initialise()
    {
      record.bTaxPerLine = true;
      record.Email_Sent = 1;
      record.iDelMethodID = 0;
      record.DocType = 0;
      record.iDocPrinted = 0;
      record.bTaxPerLine = true;
      record.DeliveryNote = string.Empty;

      // These start empty rather than null. AccountName is later filled from the customer's
      // Description by the Account setter.
      OrderNumber = string.Empty;
      TaxNumber = string.Empty;
      AccountName = string.Empty;
      IsTaxInclusive = false;

    }

    /// <summary>
    /// Copies the header project onto each line not flagged bAdded, so flagged lines keep their own
    /// project. Reading Project may first build it from iProjectID.
    /// </summary>
    protected internal void cascadeProject()
    {
      foreach ( JobInvoiceDetail detailRecord in Detail )
      {
        if ( !detailRecord.record.bAdded )
          detailRecord.Project = this.Project;
      }
    }

    /// <summary>
    /// Same rule as cascadeProject, applied to the sales rep. Reading SalesRepresentative may
    /// rebuild the rep from iRepID first.
    /// </summary>
    protected internal void cascadeSalesReps()
    {
      foreach ( JobInvoiceDetail detailRecord in Detail )
      {
        if ( !detailRecord.record.bAdded )
          detailRecord.SalesRepresentative = this.SalesRepresentative;
      }
    }

    /// <summary>
    /// Stops at the first line flagged bAdded. An empty collection returns false.
    /// </summary>
    protected internal bool hasPostedLines()
    {
      foreach ( JobInvoiceDetail detailRecord in Detail )
      {
        if ( detailRecord.record.bAdded )
          return true;
      }
      return false;
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a quoted filter literal; for example
    /// AB'12 becomes AB''12. Null passes through and string.Format then renders it as an empty
    /// string.
    /// </summary>
    private static string quoteSqlValue( string value )
    {
      return value == null ? value : value.Replace( "'", "''" );
    }



    /// <summary>
    /// <para>Use this method to search for a quote;   the method returns the AutoIndex (ID) of the first quote matching the given criteria.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal static int Find( string criteria )
    {
      // The criteria text goes to GetID as a raw filter, so callers must quote and escape values
      // themselves, as FindByQuoteNumber does. The string constructor treats a result of -1 as no
      // match.
      return DBJobNum.GetID( criteria );
    }

    /// <summary>
    /// <para>Use this method to search for a quote;   the method returns the AutoIndex (ID) of the first job quote matching the given transaction number.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    internal static int FindByQuoteNumber( string quoteNumber )
    {
      // Builds the same filter as the string constructor; for example, AB12 gives InvNumber =
      // 'AB12'.
      return Find( string.Format( "{0} = '{1}'", "InvNumber", quoteSqlValue( quoteNumber ) ) );
    }



    /// <summary>
    /// Returns the transaction number of the document type.
    /// </summary>
    public override string Code
    {
      // Maps onto InvNumber, so the same saved-document restriction applies to Code.
      get { return InvNumber; }
      set { InvNumber = value; }
    }

    /// <summary>
    /// Returns the quote's description.
    /// </summary>
    public override string Description
    {
      get { return record.Description; }
      set { record.Description = value; }
    }

    /// <summary>
    /// Modified by the <see cref="ActiveStateManager"> when a quote is created through it. When true, this property indicates
    /// that this quote will become the active one when it is saved.
    /// </summary>
    public override bool Active
    {
      get { return isActive; }
      set { isActive = value; }
    }

    /// <summary>
    /// Sets the document totals, inserts the record if it is new and saves its detail records.
    /// </summary>
    protected internal override void OnSave()
    {
      // Saving runs once per document. When IsSaved is true, this throws before any total is
      // written.
      if ( IsSaved )
        throw new EvolutionException( "An existing job quote cannot be altered." );

      // All four forms of each total (with and without DEx, home and foreign) get the same
      // line-derived value. For example, lines totalling 100 exclusive put 100 into every excl
      // column.
      record.InvTotExcl = record.InvTotExclDEx = record.InvTotExclDExForeign = record.InvTotExclForeign = TotalExcl;
      record.InvTotTax = record.InvTotTaxDEx = record.InvTotTaxDExForeign = record.InvTotTaxForeign = TotalTax;
      record.InvTotIncl = record.InvTotInclDEx = record.InvTotInclDExForeign = record.InvTotInclForeign = TotalIncl;

      // The header is inserted only when it has no ID, and it is written before the lines.
      if ( ID == 0 )
        record.Insert();

      detail.Save();
    }




    internal static DataTable List( string quoteNumber )
    {
      // Uses the same escaped InvNumber filter as FindByQuoteNumber, but returns the matching rows
      // as a table instead of a single ID.
      return DBJobNum.List( string.Empty, string.Format( "InvNumber = '{0}'", quoteSqlValue( quoteNumber ) ) );
    }


    [Obsolete( "Use UserFields instead.", false )]
    internal FieldCollection RawFieldData
    {
      // Exposes the raw field set of record, whereas UserFields returns record.UserFields.
      get { return record.Fields; }
    }

    /// <summary>
    // Returns the user fields for this record object. 
    /// Changes made to the User Fields object do not need to be explicitly saved since they are a part of the <see cref="JobInvoice"/> object.
    /// </summary>
    internal FieldCollection UserFields
    {
      get { return record.UserFields; }
    }

    /// <summary>
    /// Sets the value to the specified user field.
    /// <note type="caution">
    ///   <para>This method does not check the type of the value being set to the field.</para>
    ///   <para>This method will not automatically save the <see cref="JobInvoice"/>. </para>
    /// </note>
    /// </summary>
    /// <param name="fieldName">Name of the field to set the value.</param>
    /// <param name="fieldValue">The new value to set.</param>
    /// <exception cref="EvolutionException">The specified user field name was not found.</exception>
    public void SetUserField( string fieldName, object fieldValue )
    {
      UserFields[fieldName] = fieldValue;
    }

    /// <summary>
    /// Returns the value of the specified user field.
    /// </summary>
    /// <param name="fieldName">Name of the field to return the value.</param>
    /// <returns>The field's value.</returns>
    /// <exception cref="EvolutionException">The specified user field name was not found.</exception>
    public object GetUserField( string fieldName )
    {
      return UserFields[fieldName];
    }




    /// <summary>
    /// Returns one row per invoice line, joined with its header, for every invoice of job card
    /// jobMasterID, so header columns repeat on each line's row. Because of the inner join, a
    /// header with no lines produces no rows.
    /// </summary>
    internal static DataTable GetArchivedQuoteDocument( int jobMasterID )
    {
      SqlCommand cmdArchivedQuoteInvoice = DatabaseContext.DBConnection.CreateCommand();
      cmdArchivedQuoteInvoice.CommandText = sqlArchivedQuoteDocument;
      // The job card ID is passed as a SQL parameter rather than being formatted into the command
      // text.
      cmdArchivedQuoteInvoice.Parameters.AddWithValue( "@jobMasterID", jobMasterID );

      return DatabaseContext.ExecuteCommandDataTable( cmdArchivedQuoteInvoice );
    }

    /// <summary>
    /// Header columns come from _bvJobNumFull and line columns from _bvJCInvoiceLinesFull, joined
    /// where the line's iJobNumID equals the header's AutoIndex.
    /// </summary>
    private static string sqlArchivedQuoteDocument =
      "Select " +
      "H.AutoIndex, H.InvNumber, H.Description, H.InvDate, H.Email_Sent, H.TaxInclusive, H.Address1,H.Address2,H.Address3,H.Address4,H.Address5, " +
      "H.Address6, H.PAddress1,H.PAddress2,H.PAddress3,H.PAddress4,H.PAddress5, H.PAddress6, H.OrderNumber,H.DeliveryNote,H.InvDisc,H.InvDiscAmnt, " +
      "H.InvTotExcl, H.InvTotTax, H.InvTotIncl, H.InvTotExclForeign, H.InvTotTaxForeign, H.InvTotInclForeign," +
      "H.iDocPrinted, H.cTaxNumber, H.Customer, H.CustomerName, H.ProjectCode, H.ProjectName, H.RepCode, H.RepName, " +
      "L.idJCInvoiceLines, L.TxAccount, L.cDescription, L.fQuantity, L.fUnitPriceExcl, L.fUnitPriceExclForeign, L.fUnitPriceIncl, L.fUnitPriceInclForeign, L.fUnitCost, L.fTaxRate, " +
      "fLineTotExcl, L.fLineTotTaxAmount, L.fLineTotIncl, fLineTotExclForeign, L.fLineTotTaxAmountForeign,L.fLineTotInclForeign " +
      "from " +
      "_bvJobNumFull H " +
      "inner join _bvJCInvoiceLinesFull L on H.AutoIndex = L.iJobNumID " +
      "where " +
      "H.iJCMasterID = @jobMasterID";

    /// <summary>
    /// Static initialisers run in textual order, so sqlArchivedQuoteDocument is already set here.
    /// DatabaseContext.DBConnection is read once, when the class is first initialised.
    /// </summary>
    private static SqlCommand cmdArchivedQuoteDocument = new SqlCommand( sqlArchivedQuoteDocument, DatabaseContext.DBConnection );

  }
}
