/*
 * Holds a customer (AR) account as one DBClient record plus lazily loaded objects for the related
 * rows: main account, group, area, currency, terms and so on. Each such property keeps the
 * record's foreign-key field and a cached object in step. Most ID setters clear the cache, and a
 * cache is loaded only when its key is above 0. The postal and physical addresses are Address
 * objects that are copied to and from the record's line fields. OnSave fills in a blank code,
 * checks the code and the tax details, saves the delivery addresses, writes the addresses back,
 * stamps the time, and then inserts or updates. _Refresh reloads the record and drops the caches.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class Customer : DrCrAccount
    {
        /// <summary>
        /// Each cached related object below starts as null and is built from its ID field on first
        /// access.
        /// </summary>
        private Customer mainAccount;
        private DeliveryAddressCollection deliveryAddresses;
        private BusinessType busType;
        private BusinessClass busClass;
        private Country country;
        private CustomerGroup group;
        private AgingTerm agingterm;
        private Area area;
        private Bank bank;
        private Currency currency;
        private SettlementTerms settlementTerms;
        private PriceList defaultPriceList;
        private TaxRate defaultTaxRate;
        private CustomerDiscMatrixHeader discMatrixRow;
        private DBClient record = new DBClient();
        /// <summary>
        /// Both address objects exist from construction onwards. Their getters refill them from the
        /// record on every read.
        /// </summary>
        private Address physicalAddress = new Address();
        private Address postalAddress = new Address();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Customer class in the unsaved
        /// state.
        /// </summary>
        public Customer()
        {
            // A new customer starts with terms checking, tax charging and statement printing on.
            // Its price list and ageing term come from the system defaults.
            record.CheckTerms = true;
            record.CT = true;
            record.bStatPrint = true;
            record.iARPriceListNameID = Defaults.STDefaults.iPriceListNameID1;
            record.iAgeingTermID = Defaults.ARDefaults.iDefaultTermID;
        }

        /// <summary>
        /// Initializes a new instance of the Customer class based on an
        /// existing Customer.
        /// </summary>
        /// <param name="id">The ID of the record to load.</param>
        public Customer(int id)
        {
            record.Get(id);
            // This copies the loaded address lines into the two Address objects so callers see the
            // stored values at once.
            LoadExistingAddresses();
        }

        /// <summary>
        /// Initializes a new instance of the Customer class based on an
        /// existing Customer.
        /// </summary>
        /// <param name="code">The account code of the record to load.</param>
        public Customer(string code)
        {
            // The code is resolved to an ID with quotes escaped. An unknown code throws before any
            // load is tried.
            int id = FindByCode(code);
            if (id == -1)
                throw new EvolutionException(string.Format("Customer '{0}' not found", code));
            record.Get(id);
            LoadExistingAddresses();
        }

        #endregion //Constructors
		
		#region Indexers

        /// <summary>
        /// Accesses AR accounts by code
        /// </summary>
        public Customer this[string code]
        {
            get
            {
                // A new Customer is built from the code each time, so the current instance plays
                // no part. An unknown code throws.
                return new SyreTra.Customer(code);
            }
        }
        #endregion
        #region Customer-specific Properties

        public string Title
        {
            get { return record.Title; }
            set { record.Title = value; }
        }

        public string IDNumber
        {
            get { return record.cIDNumber; }
            set { record.cIDNumber = value; }
        }

        public string Initials
        {
            get { return record.Init; }
            set { record.Init = value; }
        }

        public string ContactPerson
        {
            get { return record.Contact_Person; }
            set { record.Contact_Person = value; }
        }

        public Address DefaultDeliveryAddress
        {
            // The delivery address collection is created on demand, so this call also creates it
            // for this customer.
            get { return DeliveryAddresses.GetDefault(); }
        }
        
        public Address PhysicalAddress
        {
            get
            {
                // Both branches copy the same six record fields. The null branch only replaces an
                // object that _Refresh has cleared, so the same object comes back each time with
                // fresh values.
                if (physicalAddress == null)
                {
                    //PhysicalAddress should never be null
                    physicalAddress = new Address();
                    physicalAddress.Line1 = record.Physical1;
                    physicalAddress.Line2 = record.Physical2;
                    physicalAddress.Line3 = record.Physical3;
                    physicalAddress.Line4 = record.Physical4;
                    physicalAddress.Line5 = record.Physical5;
                    physicalAddress.PostalCode = record.PhysicalPC;
                }
                else //update existing address
                {
                    physicalAddress.Line1 = record.Physical1;
                    physicalAddress.Line2 = record.Physical2;
                    physicalAddress.Line3 = record.Physical3;
                    physicalAddress.Line4 = record.Physical4;
                    physicalAddress.Line5 = record.Physical5;
                    physicalAddress.PostalCode = record.PhysicalPC;
                }
                return physicalAddress;
            }
            set
            {
                physicalAddress = value;
                // The new lines are copied into the record at once. OnSave copies them again, so
                // edits made later to the returned object are still saved.
                ApplyPhysicalAddress();
            }
        }

        private void ApplyPhysicalAddress()
        {
            if (physicalAddress != null)
            {
                // The five lines and the postal code map one-to-one onto the Physical1–Physical5
                // and PhysicalPC columns.
                record.Physical1 = physicalAddress.Line1;
                record.Physical2 = physicalAddress.Line2;
                record.Physical3 = physicalAddress.Line3;
                record.Physical4 = physicalAddress.Line4;
                record.Physical5 = physicalAddress.Line5;
                record.PhysicalPC = physicalAddress.PostalCode;
            }
            else
            {
                this.record.Physical1 = this.record.Physical2 = this.record.Physical3 = this.record.Physical4 = this.record.Physical5 = this.record.PhysicalPC = string.Empty;
            }
        }

        public string Addressee
        {
            get { return record.Addressee; }
            set { record.Addressee = value; }
        }

        public Address PostalAddress
        {
            get
            {
                // This mirrors PhysicalAddress: the same object is refilled from Post1–Post5 and
                // PostPC on every read, and a new one is made only after _Refresh.
                if (postalAddress == null)
                {
                    //postalAddress should never be null
                    postalAddress = new Address();
                    postalAddress.Line1 = record.Post1;
                    postalAddress.Line2 = record.Post2;
                    postalAddress.Line3 = record.Post3;
                    postalAddress.Line4 = record.Post4;
                    postalAddress.Line5 = record.Post5;
                    postalAddress.PostalCode = record.PostPC;
                }
                else //update existing address
                {
                    postalAddress.Line1 = record.Post1;
                    postalAddress.Line2 = record.Post2;
                    postalAddress.Line3 = record.Post3;
                    postalAddress.Line4 = record.Post4;
                    postalAddress.Line5 = record.Post5;
                    postalAddress.PostalCode = record.PostPC;
                }
                return postalAddress;
            }
            set
            {
                postalAddress = value;
                // The record's Post columns are updated at once, and again during OnSave.
                ApplyPostalAddress();
            }
        }

        private void ApplyPostalAddress()
        {
            if (postalAddress != null)
            {
                record.Post1 = postalAddress.Line1;
                record.Post2 = postalAddress.Line2;
                record.Post3 = postalAddress.Line3;
                record.Post4 = postalAddress.Line4;
                record.Post5 = postalAddress.Line5;
                record.PostPC = postalAddress.PostalCode;
            }
            else
            {
                this.record.Post1 = this.record.Post2 = this.record.Post3 = this.record.Post4 = this.record.Post5 = this.record.PostPC = string.Empty;
            }
        }

        public string DeliverTo
        {
            get { return record.Delivered_To; }
            set { record.Delivered_To = value; }
        }

        /// <summary>
        /// The collection is created on first access and bound to this customer. OnSave saves it
        /// only if it has been created.
        /// </summary>
        public DeliveryAddressCollection DeliveryAddresses
        {
            get
            {
                if (deliveryAddresses == null)
                    deliveryAddresses = new DeliveryAddressCollection(this);
                return deliveryAddresses;
            }
        }

        public string Telephone
        {
            get { return record.Telephone; }
            set { record.Telephone = value; }
        }

        public string Telephone2
        {
            get { return record.Telephone2; }
            set { record.Telephone2 = value; }
        }

        public string CellPhone
        {
            // CellPhone is stored in the Fax1 column and Fax in Fax2.
            get { return record.Fax1; }
            set { record.Fax1 = value; }
        }

        public string Fax
        {
            get { return record.Fax2; }
            set { record.Fax2 = value; }
        }

        /// <summary>
        /// The Customer Terms
        /// </summary>
        /// <remarks>
        /// Values: 0=COD, 1=Account, 2=Current, 3=30 Days, 4=60 Days, 5=90 Days, 6=120 Days
        /// </remarks>
        public int AccountTerms
        {
            get { return record.AccountTerms; }
            set 
            {
                // Only 0 to 6 are accepted. A value such as 7 throws and leaves the stored terms
                // unchanged.
                if (value >= 0 && value <= 6)
                {
                    record.AccountTerms = value;
                }
                else
                {
                    throw new EvolutionException("AccountTerm property value must be between 0-6 inclusive.");
                }
            }
        }

        public override bool ChargeTax
        {
            get { return record.CT; }
            set { record.CT = value; }
        }

        public override TaxRate DefaultTaxRate
        {
            get 
            {
                // A rate object is loaded only when the stored ID is positive, so an ID of 0
                // returns null.
                if (defaultTaxRate == null)
                {
                    if (record.iDefTaxTypeID > 0)
                        defaultTaxRate = new TaxRate(record.iDefTaxTypeID);
                }
                return defaultTaxRate; 
            }
            set 
            {
                // The rate must pass the branch check for this account before it is cached. A null
                // rate stores ID 0.
                ValidateBranchRelation(value);
                this.defaultTaxRate = value;
                if (value == null)
                    this.record.iDefTaxTypeID = 0;
                else
                {
                    this.record.iDefTaxTypeID = this.defaultTaxRate.ID;
                }
            }
        }

        /// <summary>
        /// This writes the raw tax type ID without going through the branch check used by
        /// DefaultTaxRate.
        /// </summary>
        public int DefaultTaxRateID
        {
            get { return this.record.iDefTaxTypeID; }
            set { this.record.iDefTaxTypeID = value; this.defaultTaxRate = null; }
        }


        public string TaxNumber
        {
            get { return this.record.Tax_Number; }
            set { this.record.Tax_Number = value; }
        }

        public string Registration
        {
            get { return this.record.Registration; }
            set { this.record.Registration = value; }
        }

        /// <summary>
        /// Gets or sets the credit limit.
        /// </summary>
        public double CreditLimit
        {
            get { return this.record.Credit_Limit; }
            set { this.record.Credit_Limit = value; }
        }

        /// <summary>
        /// The repId of the sales rep to whom this customer is allocated.
        /// A value of zero (0) means this is no Sales Rep allocated.
        /// </summary>
        public int SalesRepID
        {
            get { return this.record.RepID; }
            set { this.record.RepID = value; }
        }

        /// <summary>
        /// Monthly interest rate on overdue amounts
        /// </summary>
        public double InterestRate
        {
            get { return this.record.Interest_Rate; }
            set { this.record.Interest_Rate = value; }
        }

        /// <summary>
        /// The settlement discount percentage. 0-100%.
        /// </summary>
        public double SettlementDiscount
        {
            get { return this.record.Discount; }
            set { 
                // The bounds are inclusive: 0 and 100 are accepted, while -0.5 or 100.5 throw
                // ArgumentOutOfRangeException.
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Valid values: 0-100"); 
                this.record.Discount = value; 
            }
        }

        /// <summary>
        /// Is the trading account on hold waiting for payment?
        /// </summary>
        public bool IsOnHold
        {
            get { return this.record.On_Hold; }
            set { this.record.On_Hold = value; }
        }

        public AccountAgeingMethod AgeingMethod
        {
            // BFOpenType holds the enum's integer value, and it is cast both ways.
            get { return (AccountAgeingMethod)this.record.BFOpenType; }
            set { this.record.BFOpenType = (int)value; }

        }

        /// <summary>
        /// Database primary key referencing the Ageing Term. (See <see cref="SyreTra.AgingTermCollection">AgingTermCollection</see> class.)
        /// </summary>
        public int AgingTermID
        {
            get { return this.record.iAgeingTermID; }
            set 
            {
                // Nothing happens when the ID is unchanged. Otherwise the cache is cleared, and a
                // positive ID is routed through the AgingTerm setter so that its branch and module
                // checks apply.
                if (this.record.iAgeingTermID != value)
                {
                    this.record.iAgeingTermID = value;
                    agingterm = null;
                    if (value > 0) this.AgingTerm = new AgingTerm(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a reference to the Aging Term.
        /// </summary>
        public AgingTerm AgingTerm
        {
            get 
            {
                if (agingterm == null)
                {
                    if (this.record.iAgeingTermID > 0) agingterm = new AgingTerm(this.record.iAgeingTermID);
                }
                return agingterm; 
            }
            set 
            {
                ValidateBranchRelation(value);
                if (value == null)
                    this.record.iAgeingTermID = 0;
                else
                {
                    // Only terms whose Module is AR may be linked. A term from another module
                    // throws before the ID is stored.
                    if (value.Module != AgingModule.AR) throw new EvolutionException("A Supplier Aging Term cannot be assigned to a Customer");
                    this.record.iAgeingTermID = value.ID;
                }
                // The cache is set last, so the next read returns this object and not a reload.
                agingterm = value;
            }
        }


        /// <remarks>This field is obsolete. Use <see cref="UserFields"/>.</remarks>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return this.record.Fields; }
        }
        /// <summary>
        /// Gets the collection of user fields accessor class.
        /// </summary>
        public FieldCollection UserFields
        {
            get { return this.record.UserFields; }
        }

        /// <summary>
        /// Gets or sets the email address to use for communication via email.
        /// </summary>
        public string EmailAddress
        {
            get { return this.record.EMail; }
            set { this.record.EMail = value; }
        }

        /// <summary>
        /// Gets or sets the bank for this client.
        /// </summary>
        public int BankID
        {
            get { return this.record.BankLink; }
            set { this.record.BankLink = value; bank = null; }
        }

        /// <summary>
        /// Gets or sets the bank for this client.
        /// </summary>
        public Bank Bank
        {
            get 
            {
                if (bank == null)
                {
                    // BankLink 0 means no bank, and the getter then returns null.
                    if (this.record.BankLink > 0)
                        bank = new Bank(this.record.BankLink);
                }
                return bank; 
            }
            set 
            {
                bank = value;
                // The cached bank and BankLink are set together, so both refer to the same bank.
                record.BankLink = bank.ID;
            }
        }

        /// <summary>
        /// Gets or sets the banks branch code for this client.
        /// </summary>
        public string BankBranchCode
        {
            get { return record.BranchCode; }
            set { record.BranchCode = value; }
        }

        /// <summary>
        /// Gets or sets the banks account number for this client.
        /// </summary>
        public string BankAccountNo
        {
            get { return record.BankAccNum; }
            set { record.BankAccNum = value; }
        }

        /// <summary>
        /// Gets or sets the banks account type for this client.
        /// </summary>
        public SyreTra.Bank.AccountType BankAccountType
        {
            // The record stores the account type as its description text. The helper turns it into
            // the enum on read and back into text on write.
            get { return Bank.BankAccountTypeHelper.Resolve(record.BankAccType); }
            set { record.BankAccType = Bank.BankAccountTypeHelper.GetDescription(value); }
        }

        /// <summary>
        /// Gets or sets the percentage automatic discount that applies
        /// per invoice.
        /// </summary>
        public double AutomaticDiscount
        {
            get { return this.record.AutoDisc; }
            set 
            {
                // The same inclusive 0 to 100 range as SettlementDiscount applies here.
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Valid values: 0-100");
                this.record.AutoDisc = value;
            }
        }

        /// <summary>
        /// Gets the main account ID for this client.
        /// </summary>
        public int MainAccountID { get { return record.MainAccLink; } }

        /// <summary>
        /// Gets or sets the main account for this client.
        /// </summary>
        public Customer MainAccount
        {
            get
            {
                if (mainAccount == null)
                {
                    // A main account is loaded only when MainAccLink is positive. It is loaded as
                    // a full Customer by ID.
                    if (record.MainAccLink > 0)
                        mainAccount = new Customer(record.MainAccLink);
                }
                return mainAccount;
            }
            set 
            {
                // Null clears the link field and the cached account. The other cases require a
                // saved main account.
                if (value == null)
                {
                    record.MainAccLink = 0;
                    mainAccount = null;
                }
                else
                {
                    // ? Evolution does not seem to allow changing of the main account
                    RejectUnsaved(value, "The main customer account being assigned has not been saved yet.");
                    // Assigning the account that is already linked is a no-op, so it passes even
                    // on a saved customer.
                    if (value.Equals(MainAccount))
                        return;
                    // A main account can only be linked before this customer's first save.
                    if (IsSaved)    
                        throw new EvolutionException("Changing of the main account on an existing customer record is not supported.");
                    mainAccount = value;
                    record.MainAccLink = mainAccount.ID;
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag specifying whether this is a cash debtor.
        /// </summary>
        public bool IsCashDebtor
        {
            get { return record.CashDebtor; }
            set { record.CashDebtor = value; }
        }

        public override double AccountBalance
        {
            // DCBalance is only read from the record. Nothing in this type writes it.
            get { return record.DCBalance; }

        }

        public bool CheckTerms
        {
            get { return record.CheckTerms; }
            set { record.CheckTerms = value; }
        }

        public bool UseEmail
        {
            get { return record.UseEmail; }
            set { record.UseEmail = value; }
        }

        /// <summary>
        /// Gets or sets the default incident type ID.
        /// </summary>
        public int DefaultIncidentTypeID
        {
            get { return record.iIncidentTypeID; }
            set { record.iIncidentTypeID = value; }
        }

        public int BusinessTypeID
        {
            get { return record.iBusTypeID; }
            set { record.iBusTypeID = value; busType = null; }
        }

        public BusinessType BusinessType
        {
            get
            {
                if (busType == null)
                {
                    if (record.iBusTypeID > 0)
                        busType = new BusinessType(record.iBusTypeID);
                }
                return busType;
            }
            set 
            {
                busType = value;
                record.iBusTypeID = busType.ID;
            }
        }

        public int BusinessClassID
        {
            get { return record.iBusClassID; }
            set { record.iBusClassID = value; }
        }

        public BusinessClass BusinessClass
        {
            get
            {
                if (busClass == null)
                {
                    if (record.iBusClassID > 0)
                        busClass = new BusinessClass(record.iBusClassID);
                }
                return busClass;
            }
            set 
            {
                busClass = value;
                record.iBusClassID = busClass.ID;
            }
        }

        public int CountryID
        {
            get { return record.iCountryID; }
            set { record.iCountryID = value; }
        }

        public Country Country
        {
            get
            {
                if (country == null)
                {
                    if (record.iCountryID > 0)
                        country = new Country(record.iCountryID);
                }
                return country;
            }
            set 
            {
                country = value;
                record.iCountryID = country.ID;
            }
        }

        public int AgentID
        {
            get { return record.iAgentID; }
            set { record.iAgentID = value; }
        }

        /// <summary>
        /// Gets the timestamp of the last save of the account.
        /// </summary>
        public DateTime Timestamp
        {
            get { return record.dTimeStamp; }
        }

        /// <summary>
        /// Gets or sets the account description.
        /// </summary>
        public string AccountDescription
        {
            get { return record.cAccDescription; }
            set { record.cAccDescription = value; }
        }

        /// <summary>
        /// Get or set the web page 
        /// </summary>
        public string Webpage
        {
            get { return record.cWebPage; }
            set { record.cWebPage = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the customer group this customers belongs to.
        /// </summary>
        public int GroupID
        {
            get { return record.iClassID; }
            set 
            { 
                // The cached group is dropped only when the ID actually changes, so the next Group
                // read reloads it.
                if (record.iClassID != value)
                {
                    record.iClassID = value;
                    group = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets a reference to the customer group.
        /// </summary>
        public CustomerGroup Group
        {
            get 
            {
                if (group == null)
                {
                    if (record.iClassID > 0)
                        group = new CustomerGroup(record.iClassID);
                }
                return group; 
            }
            set 
            {
                // The group must pass the branch check for this account. Null stores ID 0, and the
                // cache is replaced either way.
                ValidateBranchRelation(value);
                if (value == null)
                    record.iClassID = 0;
                else
                    record.iClassID = value.ID;
                group = value; 
            }
        }

        /// <summary>
        /// Gets or sets the ID of the area this customer is associated with.
        /// </summary>
        public int AreaID
        {
            get { return record.iAreasID; }
            set { record.iAreasID = value; }
        }
        
        public Area Area
        {
            get { 
                if (area == null)
                {
                    // The area is loaded by ID through Area's ID constructor, and only when
                    // iAreasID is positive.
                    if (record.iAreasID > 0)
                        area = new Area(record.iAreasID);
                }
                return area; 
            }
            set
            {
                // The area must pass the same branch check as Group. A null area stores ID 0.
                ValidateBranchRelation(value);
                if (value == null)
                    record.iAreasID = 0;
                else
                    record.iAreasID = value.ID;
                area = value;
            }
        }


        /// <summary>
        /// A textbox allowing for a string of text to be entered relating to bank accounts.
        /// </summary>
        public string BankReferenceNo
        {
            get { return record.cBankRefNr; }
            set { record.cBankRefNr = value; }
        }

        public override int CurrencyID
        {
            get { return this.record.iCurrencyID; }
            set
            {
                // Setting the same value is a no-op, so this is allowed even on a saved account.
                if (record.iCurrencyID == value)
                    return; //set to same value, do nothing
                // DCLink is the account ID, so any saved customer rejects a currency change here.
                if (record.DCLink > 0) throw new EvolutionException("CurrencyID property can only be set on a new Account");
                record.iCurrencyID = value;
                currency = null;
                // The foreign-currency flag follows the ID: setting 3 gives bForCurAcc true, and
                // setting 0 gives false.
                record.bForCurAcc = (record.iCurrencyID != 0);
            }
        }


        public override Currency Currency
        {
            get
            {
                if (currency == null)
                {
                    if (record.iCurrencyID > 0) currency = new Currency(record.iCurrencyID);
                }
                return currency;
            }
            set
            {
                RejectUnsaved(value);
                // This compares the currency now linked with the new one. An equal value returns
                // early, before the saved-account check.
                if (RecordBase.AreEqual(Currency, value))
                    return;
                // A new currency is accepted only before the first save. It must also pass the
                // branch check.
                if (IsSaved) throw new EvolutionException("Currency can only be changed on a new account.");
                this.ValidateBranchRelation(value);
                currency = value;
                if (currency != null)
                    record.iCurrencyID = currency.ID;
                else
                    record.iCurrencyID = 0;
                // The flag is kept in step with the ID exactly as in CurrencyID, so both paths
                // leave the same state.
                record.bForCurAcc = (record.iCurrencyID != 0);
            }
        }


        public bool PrintStatement
        {
            get { return record.bStatPrint; }
            set { record.bStatPrint = value; }
        }

        public bool EmailStatement
        {
            get { return record.bStatEmail; }
            set { record.bStatEmail = value; }
        }

        public bool EmailSourceDocument
        {
            get { return record.bSourceDocEmail; }
            set { record.bSourceDocEmail = value; }
        }

        public bool PrintSourceDocument
        {
            get { return record.bSourceDocPrint; }
            set { record.bSourceDocPrint = value; }
        }

        public bool ElectronicDocumentAcceptance
        {
            get { return record.bElecDocAcceptance; }
            set { record.bElecDocAcceptance = value; }
        }

        public string StatementZipPassword
        {
            // The record holds only the encrypted form. The plain password exists only in values
            // passed in or returned.
            get { return Common.Encryption.EvolutionEncryption.Decrypt(record.cStatEmailPass); }
            set { record.cStatEmailPass = Common.Encryption.EvolutionEncryption.Encrypt(value); }
        }

        public override bool IsForeignCurrencyAccount
        {
            get 
            { 
                // Any non-zero currency ID counts as foreign, the same test used to set
                // bForCurAcc.
                return record.iCurrencyID != 0; 

            }
        }

        public override double ForeignAccountBalance
        {
            get { return record.fForeignBalance; }
        }

        public PriceList DefaultPriceList
        {
            get
            {
                // The list is loaded only when the ID is positive. A new customer starts with the
                // default price list ID from the constructor.
                if (defaultPriceList == null)
                    if (record.iARPriceListNameID > 0)
                        defaultPriceList = new PriceList(record.iARPriceListNameID);
                return defaultPriceList;
            }
            set
            {
                // A price list that has not been saved is rejected before the ID is stored. Null
                // stores ID 0.
                RejectUnsaved(value);
                if (value == null)
                    record.iARPriceListNameID = 0;
                else 
                    this.record.iARPriceListNameID = value.ID;
                defaultPriceList = value;
            }
        }

        public int DefaultPriceListID
        {
            get { return this.record.iARPriceListNameID; }
            set
            {
                // When the ID changes, the cached list is dropped so DefaultPriceList reloads it.
                if (value == record.iARPriceListNameID) return;
                this.record.iARPriceListNameID = value;
                defaultPriceList = null;
            }
        }

        public bool PromptTaxNumber
        {
            get { return this.record.bTaxPrompt; }
            set { this.record.bTaxPrompt = value; }
        }

        public int DiscMtrxID
        {
            get { return record.DiscMtrxRow; }
            set { record.DiscMtrxRow = value; }
        }

        public CustomerDiscMatrixHeader DiscountMatrix
        {
            get
            {
                if (discMatrixRow == null)
                {
                    // The discount matrix header is loaded only when DiscMtrxRow is positive.
                    if (record.DiscMtrxRow > 0)
                        discMatrixRow = new CustomerDiscMatrixHeader(record.DiscMtrxRow);
                }
                return discMatrixRow;
            }
            set 
            {
                discMatrixRow = value;
                record.DiscMtrxRow = (discMatrixRow == null ? 0 : discMatrixRow.ID);
            }
        }

        #endregion
        #region DrCrAccount implementation

        public override Module Module
        {
            // A customer always reports the AR module. AgingTerm uses the same value to reject
            // terms from other modules.
            get { return Module.AR; }
        }

        #endregion 
		#region RecordBase implementation
		
		/// <summary>
		/// The unique system-assigned ID of the object.
		/// </summary>
		public override int ID
		{
			// DCLink is 0 until the record is inserted. OnSave and generateCode use that to tell a
			// new account from a saved one.
			get { return record.DCLink; }
		}

		public override long LongID
		{
			get { return record.DCLink; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}


		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Gets or sets the account code
		/// </summary>
		public override string Code
		{
			get { return record.Account; }
			set 
			{ 
				// Codes that contain a single quote are refused outright, so A'1 throws. Null is
				// let through here and is caught by the empty check in OnSave.
				if (value != null && value.Contains("'")) 
					throw new EvolutionException(string.Format("Account Code '{0}' is invalid", value));
				record.Account = value; 
			}
		}

		/// <summary>
		/// Gets or sets the account name (description)
		/// </summary>
		public override string Description
		{
			get { return record.Name; }
			set { record.Name = value; }
		}

		public static int Find(string criteria)
		{
			return DBClient.GetID(criteria);
		}

		public static int FindByCode(string code)
		{
			// This builds the criteria Account = '...' with quotes doubled. It is the same lookup
			// GetByCode repeats.
			return Find(string.Format("Account = '{0}'", EscapeSql(code)));
		}

		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Finds and returns the first client that satisfies the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <returns>Customer if found, null otherwise.</returns>
		public static Customer Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) return null; else return new Customer(id);
		}

		/// <summary>
		/// Finds and returns all customers that satisfy the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <returns>A Customer array with zero or more items matching criteria.</returns>
		public static Customer[] _Select(string criteria)
		{
			// Passing an empty sort order leaves the ordering to DBClient.List.
			return _Select(criteria, string.Empty);
		}

        /// <summary>
		/// Finds and returns all customers that satisfy the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <param name="sortOrder"></param>
		/// <returns>A Customer array with zero or more items matching criteria.</returns>
		public static Customer[] _Select(string criteria, string sortOrder)
		{
			DataTable dt = List(criteria, sortOrder);
			Customer[] c = new Customer[dt.Rows.Count];

			for (int i=0;i<dt.Rows.Count;i++)
			{
				Customer _c = new Customer();
				// Each customer is filled straight from its row, without a second query per ID.
				// The addresses are then loaded from the record, so a later save keeps the row's
				// values.
				_c.record.Get(dt.Rows[i]);
				_c.LoadExistingAddresses();
					c[i] = _c;
			}
			return c;
		}

		/// <summary>
		/// Gets a Customer of the given accounts code.
		/// </summary>
		/// <param name="code">The code to search by.</param>
		/// <returns>Customer with given code or null if not found.</returns>
		public static Customer GetByCode(string code)
		{
			int id = Find(string.Format("Account = '{0}'", EscapeSql(code)));
			if (id == -1) return null; else return new Customer(id);
		}

		/// <summary>Validates and commits to the Evolution database the data in the UI fields.</summary>
		protected internal override void OnSave()
		{
			// This runs first so that a blank code is filled in before the empty and duplicate
			// checks.
			generateCode();
			
			RejectEmpty(Code, "Account code cannot be empty.");
			// The duplicate check uses the code as it stands after any generation.
			RejectDuplicate(FindByCode(Code), new EvolutionException("An AR account with code '{0}' already exists.", Code));

            // The presence check runs before the format checks, so a customer with neither a tax
            // number nor a registration fails with that message first.
            ForceTaxIdentification();
            ValidateTaxIdentification();

            // Delivery addresses are saved only if the collection was touched. Otherwise it is
            // null and nothing is written.
            if (deliveryAddresses != null)
                deliveryAddresses.Save();

            // Both addresses are copied back last, so lines edited on the returned Address objects
            // reach the record before it is written.
            ApplyPostalAddress();
            ApplyPhysicalAddress();

			if (ID == 0)
			{
				// Both branches stamp the current local time, so Timestamp shows the last save,
				// whether that was an insert or an update.
				record.dTimeStamp = System.DateTime.Now;
				record.Insert();
			}
			else
			{
				record.dTimeStamp = System.DateTime.Now;
				record.Update();
			}
		}

		private void generateCode()
		{
			// A code is generated only for an unsaved account whose code is empty.
			if (this.Code.Length == 0 && this.ID == 0)
			{
				DBCliDef cliDefault = Defaults.ARDefaults;
				// With automatic numbering off, a blank code is an error instead of being filled
				// in.
				if (cliDefault.AutoYN != "Y") throw new EvolutionException("Customer account code is blank and automatic numbering is not enabled.");
				if (this.Description.Length == 0) throw new EvolutionException("Customer account code is blank and one could not be generated since the account description is also blank.");
                // The generated code goes through the Code setter, so the apostrophe rule applies
                // to it as well.
                this.Code = _GenerateAccountCode(this.Description);
				Debug.WriteLine("Code generated: " + this.Code);
			}
		}

		public string _GenerateAccountCode(string seed)
		{
			// This returns an empty string unless the account is unsaved and either has a
			// description or has AutoAlphaLength set to 0.
			if (ID == 0 && (Description.Length > 0 || Defaults.ARDefaults.AutoAlphaLength == 0))
			{
				DBCliDef cliDefault = Defaults.ARDefaults;
				// The generator is given the Client table and its Account column, the alpha and
				// overall length settings, the seed, and an uppercase flag that is true only when
				// UpperAccNo is "Y".
				return SyreTra.Defaults._GenerateAccountCode("Client", "Account", cliDefault.AutoAlphaLength, cliDefault.AutoLength, seed, cliDefault.UpperAccNo == "Y");
			}
			return string.Empty;
		}   

		public static DataTable List(string criteria)
		{
			return DBClient.List(string.Empty, criteria);
		}

		public static DataTable List(string criteria, string sortOrder)
		{
			return DBClient.List(string.Empty, criteria, sortOrder);
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{
			// The caller's criteria is combined with the branch filter on the Client_iBranchID
			// column before listing.
			return Customer.List(BranchedRecordBase.CombineBranchFilter(criteria, "Client_iBranchID"));
		}

		#endregion
		#region IAccount implementation
		/// <summary>
		/// Gets/Sets if the account is active on any part of the Evolution System. If it is false, it won't appear in the Account List screens.
		/// </summary>
		public override bool Active
		{
			get
			{
				// Active is simply the inverse of the hold flag: setting Active to false puts the
				// account on hold.
				return !IsOnHold;
			}
			set
			{
				IsOnHold = !value;
			}
		}

		/// <summary>Gets or sets a reference to the settelement terms</summary>
		public override SettlementTerms DefaultSettlementTerms
		{
			get
			{
                if (settlementTerms == null)
                    if (record.iSettlementTermsID > 0)
                        settlementTerms = new SettlementTerms(record.iSettlementTermsID);
                return settlementTerms;
			}
			set
			{
				// Null ends with ID 0 whichever path it takes, and a settlement term that has not
				// been saved is rejected before the cache changes.
				if (value == null)
					record.iSettlementTermsID = 0;
                RejectUnsaved(value);
				this.settlementTerms = value;
				this.record.iSettlementTermsID = value == null ? 0 : value.ID;
			}
		}

		public void SetUserField(string fieldName, object fieldValue)
		{
			// Values are read and written by field name through the UserFields collection of the
			// record.
			UserFields[fieldName] = fieldValue;

		}

		public object GetUserField(string fieldName)
		{
			return UserFields[fieldName];
		}

		#endregion IAccount implementation

        public void _Refresh()
        {
            // This reloads the record by its current ID and then clears the cached objects, so
            // each is rebuilt from the fresh keys on its next read.
            record.Get(this.ID);
            //reset unloaded references..
            mainAccount = null;
            // Clearing both addresses makes their getters build new objects from the reloaded
            // record.
            physicalAddress = postalAddress = null;
            LoadExistingAddresses();
            deliveryAddresses = null;
            busType = null;
            busClass = null;
            country = null;
            group = null;
            area = null;
	        bank = null;
	        currency = null;
            settlementTerms = null;
            defaultTaxRate = null;
            discMatrixRow = null;
            agingterm = null;
            defaultPriceList = null;
        }

        private void LoadExistingAddresses()
        {
            // Each getter refills its Address object from the record, and the result is stored
            // back in the same field.
            postalAddress = PostalAddress;
            physicalAddress = PhysicalAddress;
        }

        private void ForceTaxIdentification()
        {
            // When the tax setting requires it, at least one of the tax number or the registration
            // must be non-empty.
            if (Defaults.Tax.ForceClientTaxIdentification)
            {
                if (string.IsNullOrEmpty(this.TaxNumber) && string.IsNullOrEmpty(this.Registration))
                    throw new EvolutionException("At least one type of Tax Identification needs to be specified.");
            }
        }

        private void ValidateTaxIdentification()
        {
            string error = string.Empty;
            // Only fields that are filled in are checked, and the ID number, tax number and
            // registration each throw their own message.
            if (Defaults.Tax.ValidateClientTaxIdentification)
            {
                if (!string.IsNullOrEmpty(this.IDNumber))
                {
                    if (!Internal.SARSTaxValidation.Modules10SARSValidID(this.IDNumber, ref error))
                        throw new EvolutionException("Invalid ID Number specified.");
                }
                if (!string.IsNullOrEmpty(this.TaxNumber))
                {
                    if (!Internal.SARSTaxValidation.Modules10SARSValidTax(this.TaxNumber, ref error))
                        throw new EvolutionException("Invalid Tax Number specified.");
                }
                if (!string.IsNullOrEmpty(this.Registration))
                {
                    if (!Internal.SARSTaxValidation.SARSValidRegistration(this.Registration, ref error))
                        throw new EvolutionException("Invalid Registration Number specified.");
                }
            }
        }

    }
}
