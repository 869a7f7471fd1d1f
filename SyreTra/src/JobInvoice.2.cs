/*
 * Wraps one DBJobNum header record as an invoice document tied to a job card, and keeps its lines
 * in a JobInvoiceDetailCollection. Most properties read and write record fields directly. Account,
 * Project and SalesRepresentative load their objects from the stored IDs on first read. When they
 * are set, they push a tax rate, project or rep down to the lines. The totals are summed from the
 * lines. OnSave copies them into every total field of the header, inserts the header when ID is 0,
 * then saves the lines; a document that is already saved cannot be saved again.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using SyreTra.Internal.Database;
using System.Data.SqlClient;
using SyreTra.Internal;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JobInvoice : AccountBase
	{
		Customer customer;
		Project project;
		SalesRepresentative salesRep;
		/// <summary>
		/// Created in every constructor after the record is prepared, with this document as its
		/// owner.
		/// </summary>
		protected JobInvoiceDetailCollection detail;
		/// <summary>
		/// Kept in memory only; it is never written to the record.
		/// </summary>
		bool isActive;
		/// <summary>
		/// The header row that backs nearly every property.
		/// </summary>
		DBJobNum record = new DBJobNum();
		/// <summary>
		/// Reused by the PhysicalAddress and PostalAddress getters, which refill them from the
		/// record on every read.
		/// </summary>
		protected Address physicalAddress = new Address();
		protected Address postalAddress = new Address();

		#region Constructors

        /// <summary>
        /// A new document gets its defaults from Initialise before its line collection is created.
        /// </summary>
        internal JobInvoice() : base() 
		{ 
			Initialise();
			detail = new JobInvoiceDetailCollection(this);
		}

        /// <summary>
        /// Loads the header by key and then forces bTaxPerLine on, whatever value was stored.
        /// </summary>
        internal JobInvoice(int id)
        {
            record.Get(id);
			detail = new JobInvoiceDetailCollection(this);
			record.bTaxPerLine = true;
        }

        internal JobInvoice(string quoteNumber)
        {
			
			// Quotes are doubled before the number goes into the filter. GetID returns -1 when no
			// header matches, and this constructor then throws.
			int id = DBJobNum.GetID(string.Format("InvNumber = '{0}'", escapeQuotes(quoteNumber)));
			if (id == -1)
				throw new EvolutionException(string.Format("Job Quote '{0}' not found", quoteNumber));
            record.Get(id);
			detail = new JobInvoiceDetailCollection(this);
			record.bTaxPerLine = true;
        }
       
		#endregion

		#region Overridden Members
		/// <summary>
		/// Both IDs read AutoIndex, which is 0 until the header has been inserted.
		/// </summary>
		public override int ID { get { return record.AutoIndex; } }

		public override long LongID { get { return record.AutoIndex; } }

		internal  override int getBranchID() { return record.BranchID; }

		internal  override void setBranchID(int  value) { record.BranchID = value;}

		#region IPersistable Members

		public override Module Module { get { return Module.JobCosting; } }

		#endregion
		#endregion

		#region Public Properties
		internal string InvNumber
		{
			get { return record.InvNumber; }
			set
			{
				// Once saved (ID not 0), only reassigning the current number is accepted; on an
				// unsaved document any value is taken.
				if (ID != 0)
					if (value != InvNumber)
						throw new EvolutionException("The quote number on a saved document cannot be modified.");
				record.InvNumber = value;
			}
		}

		internal int JobCardID
		{
			get { return record.iJCMasterID; }
			set { record.iJCMasterID = value; }
		}

		internal bool IsTaxInclusive
		{
			get { return record.TaxInclusive; }
			set { record.TaxInclusive = value; }
		}

		
		internal Customer Account
		{
			get
			{
				// Loads the customer once, and only when AccountID is above 0; otherwise the
				// getter returns null.
				if (customer == null)
				{
					if(this.record.AccountID > 0)
						customer = new Customer(this.record.AccountID);
				}
				return customer;
			}
			set
			{
				// An unsaved customer throws. A customer with the current AccountID returns early,
				// leaving the name and line tax rates as they were.
				if(value.ID == 0)
					throw new EvolutionException("The customer being assigned has not been saved yet");
				if(value.ID == record.AccountID) return;
				customer = value;
				record.AccountID = customer.ID;
				this.record.cAccountName = customer.Description;
                // Every line's tax rate follows the new customer. If the customer charges tax and
                // has a default rate ID above 0, the lines get that rate. If it charges tax with
                // no default rate, the lines keep their own. If it does not charge tax, the lines
                // get the no-charge rate from the AR defaults.
                if (Account != null)
                {
                    foreach (JobInvoiceDetail detailRecord in Detail)
                    {
                        if (Account.ChargeTax)
                        {
                            if (Account.DefaultTaxRateID > 0)
                                detailRecord.SalesTaxRate = Account.DefaultTaxRate;
                        }
                        else
                            detailRecord.SalesTaxRate = new TaxRate(Defaults.ARDefaults.iTaxRateIdNoCharge);
                    }
                }
			}
		}

		internal DateTime InvoiceDate
		{
			get { return record.InvDate; }
			// Only the date part is stored, so any time of day is dropped.
			set {record.InvDate = value.Date;}
		}

		internal Project Project
		{
			get 
			{
				// Loads the project once, unless iProjectID is null or zero.
				if(project == null && !IsNullOrZero(record.iProjectID))
					project = new Project(record.iProjectID);
				return project;
			}
			set
			{
				// Both checks run before any field is changed.
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				project = value;
				// Null stores ID 0. Any other value stores its ID and, when projects are not
				// posted per line, copies the project to the lines.
				if (value == null)
					record.iProjectID = 0;
				else
				{
					record.iProjectID = value.ID;
					if (!Defaults.STDefaults.bPostProjectPerLine)
						cascadeProject();
				}
				project = value;
			}
		}

        /// <summary>
        /// Writes only the stored ID; the Project getter returns any object it has already loaded.
        /// </summary>
        internal int ProjectID
        {
            get { return record.iProjectID; }
            set { record.iProjectID = value; }
        }


		internal SalesRepresentative SalesRepresentative
		{
			get 
			{
				// Reloads when nothing is cached or the cached rep's ID differs from
				// SalesRepresentativeID, so writing SalesRepresentativeID directly takes effect on
				// the next read. A null or zero ID gives null.
				if(salesRep == null || (salesRep != null && salesRep.ID != SalesRepresentativeID))
					if (!IsNullOrZero(record.iRepID))
						salesRep = new SalesRepresentative(record.iRepID);
					else
						salesRep = null;
				return salesRep;
			}
			set
			{
				RejectUnsaved(value);
				ValidateTransactionCompatibility(value, this);
				salesRep = value;
				if (value == null)
					record.iRepID = 0;
				else
				{
					record.iRepID = value.ID;
					// When reps are not posted per line, the rep is copied down to the lines.
					if (!Defaults.STDefaults.bPostRepPerLine)
						cascadeSalesReps();
				}
				salesRep = value;
			}
		}

        internal int SalesRepresentativeID
        {
            get { return record.iRepID; }
            set { record.iRepID = value; }
        }

		internal JobInvoiceDetailCollection Detail
		{ 
			get { return detail; } 
		}

		internal string Narration
		{
			get { return record.Narration; }
			set { record.Narration = value; }
		}


		internal string OrderNumber
		{
			get { return record.OrderNumber; }
			set { record.OrderNumber = value; }
		}


		/// <summary>
		/// The getter copies PAddress1 to PAddress5 into Line1 to Line5 and PAddress6 into
		/// PostalCode. The setter keeps the given object and copies its fields back the same way.
		/// </summary>
		internal Address PostalAddress
		{
			get 
			{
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
		/// Same mapping as PostalAddress, using Address1 to Address6, with Address6 as the postal
		/// code.
		/// </summary>
		internal Address PhysicalAddress
		{
			get
			{
				physicalAddress.Line1= record.Address1;
				physicalAddress.Line2= record.Address2;
				physicalAddress.Line3= record.Address3;
				physicalAddress.Line4= record.Address4;
				physicalAddress.Line5= record.Address5;
				physicalAddress.PostalCode= record.Address6;
				return physicalAddress;
			}
			set
			{
				physicalAddress = value;
				record.Address1 = physicalAddress.Line1;
				record.Address2 = physicalAddress.Line2;
				record.Address3 = physicalAddress.Line3;
				record.Address4 = physicalAddress.Line4;
				record.Address5 = physicalAddress.Line5;
				record.Address6 = physicalAddress.PostalCode;
			}
		}

		internal string TaxNumber
		{
			get { return record.cTaxNumber; }
			set { record.cTaxNumber = value; }
		}

		internal string AccountName
		{
			get { return record.cAccountName; }
			set { record.cAccountName = value; }
		}

		internal double DiscountAmount
		{
			// Stored unrounded and rounded through Utils.CurrencyRound on every read.
			get { return Utils.CurrencyRound(record.InvDiscAmnt); }
			set { record.InvDiscAmnt = value; }
		}

		internal double DiscountAmountForeign
		{
			get { return Utils.CurrencyRound(record.InvDiscAmntForeign); }
			set { record.InvDiscAmntForeign = value; }
		}

		internal double TotalExclBeforeDiscount
		{
			get { return Utils.CurrencyRound(record.InvTotExclDEx); }
			set { record.InvTotExclDEx = value; }
		}

		internal double TotalTaxBeforeDiscount
		{
			get { return Utils.CurrencyRound(record.InvTotTaxDEx); }
			set { record.InvTotTaxDEx = value; }
		}

		internal double TotalInclBeforeDiscount
		{
			get { return Utils.CurrencyRound(record.InvTotInclDEx); }
			set { record.InvTotInclDEx = value; }
		}

		/// <summary>
		/// The displayed totals are summed from the lines at each read, not taken from the record.
		/// </summary>
		internal double TotalExcl
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalExcl);
			}
		}

		internal double TotalTax
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalTax);
			}
		}

		internal double TotalIncl
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalIncl);
			}
		}

		/// <summary>
		/// The three foreign totals read the same line totals as the local ones.
		/// </summary>
		internal double TotalExclForeign
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalExcl);
			}
		}

		internal double TotalTaxForeign
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalTax);
			}
		}

		internal double TotalInclForeign
		{
			get
			{ 
				return Utils.CurrencyRound(Detail.TotalIncl);
			}
		}

		#endregion

		#region Private Stuff
		/// <summary>
		/// Defaults for a new document: tax per line on, Email_Sent 1, delivery method, document
		/// type and printed flag 0, empty strings, and prices exclusive of tax.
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
			OrderNumber = string.Empty;
			TaxNumber = string.Empty;
			AccountName = string.Empty;
			IsTaxInclusive = false;
		}

		/// <summary>
		/// Only lines whose bAdded flag is false take the header project; lines with bAdded set
		/// keep their own. cascadeSalesReps applies the same rule to the rep.
		/// </summary>
		protected internal void cascadeProject()
		{
			foreach (JobInvoiceDetail detailRecord in Detail)
			{
				if (!detailRecord.record.bAdded)
					detailRecord.Project = this.Project;
			}
		}

		protected internal void cascadeSalesReps()
		{
			foreach (JobInvoiceDetail detailRecord in Detail)
			{
				if (!detailRecord.record.bAdded)
					detailRecord.SalesRepresentative = this.SalesRepresentative;
			}
		}

		/// <summary>
		/// Returns true at the first line with bAdded set; an empty collection gives false.
		/// </summary>
		protected internal bool hasPostedLines()
		{
			foreach (JobInvoiceDetail detailRecord in this.Detail)
			{
				if (detailRecord.record.bAdded)
					return true;
			}
			return false;
		}

		private static string escapeQuotes(string value)
		{
			// Doubles each single quote, e.g. O'Neil becomes O''Neil, so the value stays inside a
			// quoted SQL literal. Null passes through as null.
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion

		#region Static Methods
		internal static int Find(string criteria)
		{
			// The criteria text is passed on unchanged, so callers must escape any values they put
			// in it.
			return DBJobNum.GetID(criteria);
		}

        internal static int FindByQuoteNumber(string quoteNumber)
        {
            return Find(string.Format("{0} = '{1}'", "InvNumber", escapeQuotes(quoteNumber)));
        }

		#endregion

		#region AccountBase implementation
		/// <summary>
		/// Code maps to InvNumber, so the rule on changing the number of a saved document applies
		/// here too.
		/// </summary>
		public override string Code 
		{
			get { return InvNumber; }
			set{ InvNumber = value; }
		}

		public override string Description
		{
			get { return record.Description; }
			set { record.Description = value; }
		}
		public override bool Active
		{
			get { return isActive; }
			set { isActive = value; }
		}
		#endregion

		#region IPersistable Members
		protected internal override void OnSave()
		{
			// Any document that is already saved throws, so an existing header is never updated
			// here.
			if (IsSaved)
                throw new EvolutionException("An existing job quote cannot be altered.");

			// Each of the four excl fields gets the same value from the lines, and the same is
			// done for the tax and incl fields.
			record.InvTotExclDExForeign = record.InvTotExclForeign = record.InvTotExclDEx = record.InvTotExcl = this.TotalExcl;
			record.InvTotTaxDExForeign = record.InvTotTaxForeign = record.InvTotTaxDEx = record.InvTotTax = this.TotalTax;
			record.InvTotInclDExForeign = record.InvTotInclForeign = record.InvTotInclDEx = record.InvTotIncl = this.TotalIncl;


			// The header is inserted only when it has no key yet; the lines are saved after the
			// insert.
			if (ID == 0)
			{
				this.record.Insert();
			}
			this.detail.Save();
		}
		#endregion
		#region List
		internal static DataTable List(string quoteNumber)
		{
			// Lists header rows whose InvNumber equals the escaped number.
			return DBJobNum.List(string.Empty, string.Format("InvNumber = '{0}'", escapeQuotes(quoteNumber)));
		}
		#endregion
		#region Fields
		[Obsolete("Use UserFields instead.")]
		internal FieldCollection RawFieldData
		{
			get {return record.Fields;}
		}
		internal FieldCollection UserFields
		{
			get {return record.UserFields;}
		}
		#endregion
		#region User-defined field accessors
		/// <summary>
		/// Reads and writes one user-defined field by name through UserFields.
		/// </summary>
		public void SetUserField(string fieldName, object fieldValue)
		{
			UserFields[fieldName] = fieldValue;
		}
		public object GetUserField(string fieldName)
		{
			return UserFields[fieldName];
		}
		#endregion
		#region Archived Quote document

		private static string sqlArchivedQuoteDocument = @"" +
			"Select " +
				"H.AutoIndex, " +
				"H.InvNumber, " +
				"H.Description, " +
				"H.InvDate, " +
				"H.Email_Sent, " +
				"H.TaxInclusive, " +
				"H.Address1,H.Address2,H.Address3,H.Address4,H.Address5, H.Address6, " +
				"H.PAddress1,H.PAddress2,H.PAddress3,H.PAddress4,H.PAddress5, H.PAddress6, " +
				"H.OrderNumber, " +
				"H.DeliveryNote, " +
				"H.InvDisc, " +
				"H.InvDiscAmnt, " +
				"H.InvTotExcl, " +
				"H.InvTotTax, " +
				"H.InvTotIncl, " +
				"H.InvTotExclForeign, " +
				"H.InvTotTaxForeign, " +
				"H.InvTotInclForeign, " +
				"H.iDocPrinted, " +
				"H.cTaxNumber, " +
				"H.Customer, " +
				"H.CustomerName, " +
				"H.ProjectCode, " +
				"H.ProjectName, " +
				"H.RepCode, " +
				"H.RepName, " +
				"L.idJCInvoiceLines, " + 
				"L.TxAccount, " + 
				"L.cDescription," + 
				"L.fQuantity, " + 
				"L.fUnitPriceExcl, " +
				"L.fUnitPriceExclForeign, " + 
				"L.fUnitPriceIncl, " +
				"L.fUnitPriceInclForeign, " + 
				"L.fUnitCost, " + 
				"L.fTaxRate, " + 
				"fLineTotExcl, " + 
				"L.fLineTotTaxAmount, " + 
				"L.fLineTotIncl, " + 
				"fLineTotExclForeign, " + 
				"L.fLineTotTaxAmountForeign," +
				"L.fLineTotInclForeign " +
				"from " +
				"_bvJobNumFull H inner join _bvJCInvoiceLinesFull L on H.AutoIndex = L.iJobNumID " +
				"where H.iJCMasterID = @jobMasterID";

		private static SqlCommand cmdArchivedQuoteDocument = new SqlCommand(sqlArchivedQuoteDocument, DatabaseContext.DBConnection);


		internal static DataTable GetArchivedQuoteDocument(int jobMasterID)
		{
			// A new command is built on each call, and the ID is bound as a parameter rather than
			// formatted into the SQL text.
			SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
			cmd.CommandText = sqlArchivedQuoteDocument;
			cmd.Parameters.AddWithValue("@jobMasterID", jobMasterID);
			return DatabaseContext.ExecuteCommandDataTable(cmd);
		}
		#endregion



    }
}
