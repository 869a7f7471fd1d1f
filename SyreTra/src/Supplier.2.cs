using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using static SyreTra.Bank;

namespace SyreTra
{
    /// <summary>
    /// Represents a supplier object
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Supplier : DrCrAccount
    {
        /// <summary>
        /// Backing row for every property; the cached objects below are loaded lazily from its id
        /// fields.
        /// </summary>
        DBVendor record = new DBVendor();
        BusinessType busType;
        BusinessClass busClass;
        Country country;
        SupplierGroup group;
        Address physicalAddress = new Address();
        Address postalAddress = new Address();
        Address deliveryAddress = new Address();
        Area areas;
        Bank bank;
        Currency currency;
        SettlementTerms settlementTerms;
        TaxRate defaultTaxRate;
        InventoryLinkCollection linkedInventoryItem;
        SupplierDiscMatrixHeader discMatrixRow;

        /// <summary>
        /// Initializes a new supplier object
        /// </summary>
        public Supplier()
        {
            // New suppliers default to checking terms, charging tax, printing remittances, cheque
            // payment and the default ageing term from the AP setup.
            record.CheckTerms = true;
            record.CT = true;
            PrintRemittance = true;
            AutoPaymentMethod = AutoPaymentMethod.Cheque;
            record.iAgeingTermID = Defaults.APDefaults.iDefaultTermID;
        }

        /// <summary>
        /// Initializes a new supplier object using the supplied supplier id
        /// </summary>
        /// <param name="id">Id of the supplier object</param>
        public Supplier(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Initializes a new supplier object using the supplied supplier code
        /// </summary>
        /// <param name="code">Supplier account code</param>
        public Supplier(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                throw new EvolutionException(String.Format("Supplier '{0}' not found", code));
            else
                record.Get(id);
        }

        /// <summary>
        ///Returns the supplier with the supplied code
        /// </summary>
        /// <param name="code">Account code</param>
        /// <returns>a supplier object</returns>
        public Supplier this[string code]
        {
            get { return new Supplier(code); }
        }


        #region Properties
        /// <summary>
        /// Gets or sets the title of the supplier
        /// </summary>
        public string Title
        {
            get { return record.Title; }
            set { record.Title = value; }
        }

        /// <summary>
        /// Gets or sets the supplier identity number
        /// </summary>
        public string IDNumber
        {
            get { return record.cIDNumber; }
            set { record.cIDNumber = value; }
        }

        /// <summary>
        /// Gets or sets the initials of the supplier
        /// </summary>
        public string Initials
        {
            get { return record.Init; }
            set { record.Init = value; }
        }

        /// <summary>
        /// Gets or sets the contact person
        /// </summary>
        public string ContactPerson
        {
            get { return record.Contact_Person; }
            set { record.Contact_Person = value; }
        }

        /// <summary>
        /// Gets or sets the supplier physical address
        /// </summary>
        public Address PhysicalAddress
        {
            // Each get refreshes the shared Address instance from the record, so earlier changes
            // to a returned Address that were not assigned back are overwritten.
            get
            {
                physicalAddress.Line1 = record.Physical1;
                physicalAddress.Line2 = record.Physical2;
                physicalAddress.Line3 = record.Physical3;
                physicalAddress.Line4 = record.Physical4;
                physicalAddress.Line5 = record.Physical5;
                physicalAddress.PostalCode = record.PhysicalPC;
                return physicalAddress;
            }
            set
            {
                // Keeps the caller's instance and copies its lines into the record; a null value
                // throws here.
                physicalAddress = value;
                record.Physical1 = physicalAddress.Line1;
                record.Physical2 = physicalAddress.Line2;
                record.Physical3 = physicalAddress.Line3;
                record.Physical4 = physicalAddress.Line4;
                record.Physical5 = physicalAddress.Line5;
                record.PhysicalPC = physicalAddress.PostalCode;
            }
        }

        /// <summary>
        /// Gets or sets the addressee
        /// </summary>
        public string Addressee
        {
            get { return record.Addressee; }
            set { record.Addressee = value; }
        }

        /// <summary>
        /// Gets or sets the supplier postal address
        /// </summary>
        public Address PostalAddress
        {
            get
            {
                postalAddress.Line1 = record.Post1;
                postalAddress.Line2 = record.Post2;
                postalAddress.Line3 = record.Post3;
                postalAddress.Line4 = record.Post4;
                postalAddress.Line5 = record.Post5;
                postalAddress.PostalCode = record.PostPC;
                return postalAddress;
            }
            set
            {
                postalAddress = value;
                record.Post1 = postalAddress.Line1;
                record.Post2 = postalAddress.Line2;
                record.Post3 = postalAddress.Line3;
                record.Post4 = postalAddress.Line4;
                record.Post5 = postalAddress.Line5;
                record.PostPC = postalAddress.PostalCode;
            }
        }

        /// <summary>
        /// Gets or sets the supplier delivery address
        /// </summary>
        public string DeliverTo
        {
            get { return record.Delivered_To; }
            set { record.Delivered_To = value; }
        }


        /// <summary>
        /// Gets or sets the supplier telephone number
        /// </summary>
        public string Telephone
        {
            get { return record.Telephone; }
            set { record.Telephone = value; }
        }

        /// <summary>
        ///Gets or sets the supplier telephone number 2 (other contact number provided for the supplier)
        /// </summary>
        public string Telephone2
        {
            get { return record.Telephone2; }
            set { record.Telephone2 = value; }
        }

        /// <summary>
        /// Gets or sets the supplier fax number 1
        /// </summary>
        public string Fax1
        {
            get { return record.Fax1; }
            set { record.Fax1 = value; }
        }

        /// <summary>
        /// Gets or sets the supplier fax number 2 (other fax number provided for the supplier)
        /// </summary>
        public string Fax2
        {
            get { return record.Fax2; }
            set { record.Fax2 = value; }
        }

        /// <summary>
        /// Gets or sets the age account terms. Valid values are from 0-6
        /// </summary>
        public int AccountTerms
        {
            get { return record.AccountTerms; }
            set
            {
                // Only the values 0 to 6 are accepted; anything else throws and leaves the stored
                // terms unchanged.
                if (value >= 0 && value <= 6)
                    record.AccountTerms = value;
                else
                    throw new EvolutionException("AccountTerm property value must be between 0-6 inclusive.");
            }
        }

        /// <summary>
        /// Determines whether tax is charged or not for the supplier account
        /// </summary>
        public override bool ChargeTax
        {
            get { return record.CT; }
            set { record.CT = value; }
        }

        /// <summary>
        /// Gets or sets the default tax rate for the supplier account
        /// </summary>
        public override TaxRate DefaultTaxRate
        {
            get
            {
                if (defaultTaxRate == null && record.iDefTaxTypeID > 0)
                    defaultTaxRate = new TaxRate(record.iDefTaxTypeID);
                return defaultTaxRate;
            }
            set
            {
                // The cache is assigned only after ValidateBranchRelation passes, so a rejected
                // rate leaves the cache and iDefTaxTypeID unchanged.
                ValidateBranchRelation(value);
                defaultTaxRate = value;
                if (value == null)
                    record.iDefTaxTypeID = 0;
                else
                    record.iDefTaxTypeID = this.defaultTaxRate.ID;
            }
        }

        /// <summary>
        /// Gets or sets the default tax id for the supplier account
        /// </summary>
        public int DefaultTaxRateID
        {
            get { return record.iDefTaxTypeID; }
            // Setting the id directly clears a cached DefaultTaxRate, so that getter loads the new
            // object.
            set { record.iDefTaxTypeID = value; defaultTaxRate = null; }
        }

        /// <summary>
        /// Gets or sets the suppliers tax number
        /// </summary>
        public string TaxNumber
        {
            get { return record.Tax_Number; }
            set { record.Tax_Number = value; }
        }

        /// <summary>
        /// Gets or sets the suppliers registration number
        /// </summary>
        public string Registration
        {
            get { return record.Registration; }
            set { record.Registration = value; }
        }

        /// <summary>
        /// Gets or sets the supplier credit limit
        /// </summary>
        public double CreditLimit
        {
            get { return record.Credit_Limit; }
            set { record.Credit_Limit = value; }
        }

        /// <summary>
        /// Gets or sets the account interest rate
        /// </summary>
        public double InterestRate
        {
            get { return record.Interest_Rate; }
            set { record.Interest_Rate = value; }
        }

        /// <summary>
        /// Gets or sets the supplier settlement discount
        /// </summary>
        public double SettlementDiscountPercent
        {
            get { return record.Discount; }
            set { record.Discount = value; }
        }

        /// <summary>
        /// Determines if the supplier profile has been put on hold
        /// </summary>
        public bool IsOnHold
        {
            get { return record.On_Hold; }
            set { record.On_Hold = value; }
        }

        /// <summary>
        ///Gets or sets the value that indicates whether the balance brought forward. 0 for none and 1 for calculated from invoices
        /// </summary>
        public int BalanceBroughtForward
        {
            get { return record.BFOpenType; }
            set { record.BFOpenType = value; }
        }

        /// <summary>
        /// Gets or sets the supplier email address
        /// </summary>
        public string EmailAddress
        {
            get { return record.EMail; }
            set { record.EMail = value; }
        }

        /// <summary>
        /// Gets or sets the bank id of the supplier pay to bank
        /// </summary>
        public int BankID
        {
            get { return record.BankLink; }
            set { record.BankLink = value; bank = null; }
        }

        /// <summary>
        /// Gets or sets the the supplier pay to bank. Setting it to null will cause the assigned bank to be removed
        /// </summary>
        public Bank Bank
        {
            get
            {
                if (bank == null && record.BankLink > 0)
                    bank = new Bank(record.BankLink);
                return bank;
            }
            set
            {
                ValidateBranchRelation(value);
                bank = value;
                if (value == null)
                    record.BankLink = 0;
                else
                    record.BankLink = bank.ID;
            }
        }

        /// <summary>
        /// Gets or sets the 6 digit bank branch code for the supplier pay to bank
        /// </summary>
        public string BankBranchCode
        {
            get { return record.BranchCode; }
            set { record.BranchCode = value; }
        }

        /// <summary>
        /// Gets or sets the bank account number for the supplier pay to bank
        /// </summary>
        public string BankAccountNo
        {
            get { return record.BankAccNum; }
            set { record.BankAccNum = value; }
        }

        /// <summary>
        /// Gets or sets the bank account type for the supplier pay to bank
        /// </summary>
        public AccountType BankAccountType
        {
            get
            {
                return Bank.BankAccountTypeHelper.Resolve(record.BankAccType);
            }
            set
            {
                // Stored as the description text, not as the enum value; the getter maps it back
                // through Resolve.
                record.BankAccType = BankAccountTypeHelper.GetDescription(value);
            }
        }

        /// <summary>
        /// Gets or sets the automatic discount percentage
        /// </summary>
        public double AutomaticDiscount
        {
            get { return record.AutoDisc; }
            set { record.AutoDisc = value; }
        }

        /// <summary>
        /// Gets or sets the discount matrix row
        /// </summary>
        public int DiscountMatrixRow
        {
            get { return record.DiscMtrxRow; }
            set { record.DiscMtrxRow = value; }
        }

        /// <summary>
        /// Gets the current supplier balance
        /// </summary>
        public override double AccountBalance
        {
            get { return record.DCBalance; }
        }

        /// <summary>
        /// Determines whether the terms are checked (on payment) or not
        /// </summary>
        public bool CheckTerms
        {
            get { return record.CheckTerms; }
            set { record.CheckTerms = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to use email or not
        /// </summary>
        public bool UseEmail
        {
            get { return record.UseEmail; }
            set { record.UseEmail = value; }
        }

        /// <summary>
        /// Gets or sets the business type id of this supplier
        /// </summary>
        public int BusinessTypeID
        {
            get { return record.iBusTypeID; }
            set { record.iBusTypeID = value; busType = null; }
        }

        /// <summary>
        /// Gets or sets the business type object of this supplier
        /// </summary>
        public BusinessType BusinessType
        {
            get
            {
                if (busType == null && record.iBusTypeID > 0)
                    busType = new BusinessType(record.iBusTypeID);
                return busType;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iBusTypeID = 0;
                else
                    record.iBusTypeID = value.ID;
                busType = value;
            }
        }

        /// <summary>
        /// Gets or sets the business class id of this supplier
        /// </summary>
        public int BusinessClassID
        {
            get { return record.iBusClassID; }
            set { record.iBusClassID = value; }
        }

        /// <summary>
        /// Gets or sets the business class object of this supplier
        /// </summary>
        public BusinessClass BusinessClass
        {
            get
            {
                if (busClass == null && record.iBusClassID > 0)
                    busClass = new BusinessClass(record.iBusClassID);
                return busClass;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iBusClassID = 0;
                else
                    record.iBusClassID = value.ID;
                busClass = value;
            }
        }

        /// <summary>
        /// Gets or sets the country id of this supplier
        /// </summary>
        public int CountryID
        {
            get { return record.iCountryID; }
            set { record.iCountryID = value; }
        }

        /// <summary>
        /// Gets or sets the country object of this supplier
        /// </summary>
        public Country Country
        {
            get
            {
                if (country == null && record.iCountryID > 0)
                    country = new Country(record.iCountryID);
                return country;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iCountryID = 0;
                else
                    record.iCountryID = value.ID;
                country = value;
            }
        }

        /// <summary>
        /// Gets or sets the supplier account description
        /// </summary>
        public string AccountDescription
        {
            get { return record.cAccDescription; }
            set { record.cAccDescription = value; }
        }

        /// <summary>
        /// Gets or sets the web page for the supplier
        /// </summary>
        public string Webpage
        {
            get { return record.cWebPage; }
            set { record.cWebPage = value; }
        }

        /// <summary>
        /// Gets the time stamp for the supplier account object
        /// </summary>
        public DateTime Timestamp
        {
            get { return record.dTimeStamp; }
        }

        /// <summary>
        /// Gets or sets the supplier account group id
        /// </summary>
        public int GroupID
        {
            get { return record.iClassID; }
            // Changing the id clears the cached group so the next read of Group loads the new one;
            // writing the same id keeps the cache.
            set
            {
                if (record.iClassID != value)
                {
                    record.iClassID = value;
                    group = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the supplier group object
        /// </summary>
        public SupplierGroup Group
        {
            get
            {
                if (group == null && record.iClassID > 0)
                    group = new SupplierGroup(record.iClassID);
                return group;
            }

            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iClassID = 0;
                else
                    record.iClassID = value.ID;
                group = value;
            }
        }

        /// <summary>
        /// Gets or sets the supplier statement areas id
        /// </summary>
        public int AreasID
        {
            get { return record.iAreasID; }
            set { record.iAreasID = value; }
        }

        /// <summary>
        /// Gets or sets the supplier statement areas object
        /// </summary>
        public Area Areas
        {
            get
            {
                if (areas == null && record.iAreasID > 0)
                    areas = new Area(record.iAreasID);
                return areas;
            }

            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                areas = value;
                if (value == null)
                    record.iAreasID = 0;
                else
                    record.iAreasID = areas.ID;
            }
        }

        /// <summary>
        /// Gets or sets the supplier account bank reference number
        /// </summary>
        public string BankReferenceNo
        {
            get { return record.cBankRefNr; }
            set { record.cBankRefNr = value; }
        }

        /// <summary>
        /// Gets the supplier account currency id
        /// </summary>
        public override int CurrencyID
        {
            get
            {
                return record.iCurrencyID;
            }
            set
            {
                // Assigning the current value is a no-op, so it is allowed even on a saved
                // account.
                if (record.iCurrencyID == value) return;
                // DCLink is the saved id, so the currency is fixed once the account exists.
                if (record.DCLink > 0)
                    throw new EvolutionException("CurrencyID property can only be set on a new Account");
                record.iCurrencyID = value;
                // The foreign-currency flag must track the id: 0 is the home currency and any
                // other id marks a foreign account.
                record.bForCurAcc = (record.iCurrencyID != 0);
                currency = null;
            }
        }

        /// <summary>
        /// Gets the supplier account currency
        /// </summary>
        public override Currency Currency
        {
            get
            {
                if (currency == null && record.iCurrencyID > 0)
                    currency = new Currency(record.iCurrencyID);
                return currency;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                ValidateBranchRelation(value);
                // The equality check comes before the saved-account check, so reassigning the same
                // currency on a saved account does not throw.
                if (AreEqual(Currency, value)) return;
                if (record.DCLink > 0)
                    throw new EvolutionException("Currency can only be changed on a new account.");
                currency = value;
                if (currency != null)
                    record.iCurrencyID = currency.ID;
                else
                    record.iCurrencyID = 0;
                record.bForCurAcc = (record.iCurrencyID != 0);
            }
        }

        /// <summary>
        /// Determines whether to print the statement or not for the supplier
        /// </summary>
        public bool PrintRemittance
        {
            get { return record.bStatPrint; }
            set { record.bStatPrint = value; }
        }

        /// <summary>
        /// Determines whether to email the statement or not for the supplier
        /// </summary>
        public bool EmailRemittance
        {
            get { return record.bStatEmail; }
            set { record.bStatEmail = value; }
        }

        /// <summary>
        /// Gets or sets the email statement zip password for the supplier
        /// </summary>
        public string StatementZipPassword
        {
            get { return record.cStatEmailPass; }
            set { record.cStatEmailPass = value; }
        }

        /// <summary>
        /// Specifies whether the account is a foreign currency account
        /// </summary>
        public override bool IsForeignCurrencyAccount
        {
            get { return record.iCurrencyID != 0; }
        }

        /// <summary>
        /// Gets or sets the type of remittance advice . Values can be 'Cheque or EFT'.
        /// </summary>
        public AutoPaymentMethod AutoPaymentMethod
        {
            get
            {
                // True means cheque and false means EFT; any method other than Cheque is stored as
                // EFT.
                if (record.bRemittanceChequeEFTS)
                {
                    return AutoPaymentMethod.Cheque;
                }
                else
                {
                    return AutoPaymentMethod.EFT;
                }
            }
            set
            {
                if (value == AutoPaymentMethod.Cheque)
                {
                    record.bRemittanceChequeEFTS = true;
                }
                else
                {
                    record.bRemittanceChequeEFTS = false;
                }
            }
        }

        /// <summary>
        ///Gets the foreign currency balance
        /// </summary>
        public override double ForeignAccountBalance
        {
            get { return record.fForeignBalance; }
        }

        /// <summary>
        /// Gets or sets the supplier discount matrix key id.
        /// </summary>
        public int DiscMtrxID
        {
            // Same column as DiscountMatrixRow; the discount matrix lookup reads this as the X
            // position.
            get { return record.DiscMtrxRow; }
            set { record.DiscMtrxRow = value; }
        }

        /// <summary>
        /// Gets or sets the supplier discount matrix  object
        /// </summary>
        public SupplierDiscMatrixHeader DiscountMatrix
        {
            get
            {
                if (discMatrixRow == null && record.DiscMtrxRow > 0)
                {
                    discMatrixRow = new SupplierDiscMatrixHeader(record.DiscMtrxRow);
                }
                return discMatrixRow;
            }
            set
            {
                this.discMatrixRow = value;
                // A null value clears the link, as with the other object setters.
                record.DiscMtrxRow = value == null ? 0 : this.discMatrixRow.ID;
            }
        }

        /// <summary>
        /// Gets the module that the object belongs to
        /// </summary>
        public override Module Module
        {
            get { return Module.AP; }
        }


        /// <summary>
        /// Gets the id of the supplier account
        /// </summary>
        public override int ID
        {
            get { return record.DCLink; }
        }

        public override long LongID
        {
            get { return record.DCLink; }
        }

        /// <summary>
        /// Gets or sets the supplier account code
        /// </summary>
        public override string Code
        {
            get { return record.Account; }
            set
            {
                // Quotes are refused because the code is embedded in quoted SQL criteria
                // elsewhere.
                if (value != null && value.Contains("'"))
                    throw new EvolutionException(String.Format("Account Code '{0}' is invalid", value));
                else
                    record.Account = value;
            }
        }

        /// <summary>
        /// Gets or sets the supplier account name
        /// </summary>
        public override string Description
        {
            get { return record.Name; }
            set { record.Name = value; }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the id of the supplier
        /// </summary>
        /// <param name="criteria">Specifies find criteria</param>
        /// <returns></returns>
        public static int Find(string criteria)
        {
            return DBVendor.GetID(criteria);
        }

        ///<summary>
        ///Returns the supplier ID with the supplied code
        ///</summary>
        ///<param name="code">Specifies the supplier code to use in the find criteria</param>
        ///<returns>supplier ID if successful, -1 otherwise</returns>
        public static int FindByCode(string code)
        {
            // Single quotes are doubled so the code stays inside the quoted literal; a null code
            // searches for an empty code.
            return Find(String.Format("Account = '{0}'", (code ?? String.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Gets the supplier with the supplied find criteria
        /// </summary>
        /// <param name="criteria">Specifies the find criteria</param>
        /// <returns>supplier object if successful null otherwise</returns>
        public static Supplier Get(string criteria)
        {

            int id = Find(criteria);
            if (id == -1)
                return null;
            else
                return new Supplier(id);
        }

        ///<summary>
        ///Gets a supplier object from the supplied supplier code
        ///</summary>
        ///<param name="code">Specifies the supplier code</param>
        ///<returns>supplier object if successful, null otherwise</returns>
        public static Supplier GetByCode(string code)
        {
            int id = Find(String.Format("Account = '{0}'", (code ?? String.Empty).Replace("'", "''")));
            if (id == -1)
                return null;
            else
                return new Supplier(id);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves any changes made to new or existing supplier object
        /// </summary>
        protected internal override void OnSave()
        {
            // Code generation has to run first, because the empty check and the duplicate check
            // that follow both need the final code.
            generateCode();
            RecordBase.RejectEmpty(Code, "Account code cannot be empty.");
            // The account must be unique; RejectDuplicate receives the id found for this code, so
            // saving an existing account under its own code is not taken as a duplicate.
            RejectDuplicate(FindByCode(Code), new EvolutionException("An AP account with code '{0}' already exists.", Code));

            // The tax checks run before the insert or update, so invalid data never reaches the
            // database.
            ForceTaxIdentification();
            ValidateTaxIdentification();
            ValidateLinkedInventoryItem();

            if (ID == 0)
            {
                record.dTimeStamp = DateTime.Now;
                record.Insert();
            }
            else
            {
                record.dTimeStamp = DateTime.Now;
                record.Update();
            }

            // Linked items are saved after the supplier, so a new supplier already has its id when
            // the links are written.
            if (LinkedInventory != null)
                LinkedInventory.Save();
        }
        void generateCode()
        {
            // Only new accounts with a blank code get one generated; a saved account with a blank
            // code is left to the empty check in OnSave.
            if (Code.Length == 0 && ID == 0)
            {
                DBVenDef apSetup = Defaults.APDefaults;

                // Automatic numbering is on only when the AP setup flag is exactly "Y".
                if (apSetup.AutoYN != "Y")
                    throw new EvolutionException("Supplier account code is blank and automatic numbering is disabled.");

                if (Description.Length == 0)
                    throw new EvolutionException("Supplier account code is blank and could not be generated since the account description is also blank.");

                // Builds the code from the description, using the alpha length and numeric length
                // in the AP setup, and upper case when UpperAccNo is "Y".
                Code = Defaults._GenerateAccountCode("Vendor", "Account", apSetup.AutoAlphaLength, apSetup.AutoLength, Description, apSetup.UpperAccNo == "Y");
                Console.WriteLine("Code generated: " + Code);
            }
        }
        /// <summary>
        /// Deletes an existing supplier object
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Retrieves a table containing a of supplier accounts
        /// </summary>
        /// <param name="criteria">Specifies the find criteria</param>
        /// <returns>data table if successful null otherwise</returns>
        public static DataTable List(string criteria)
        {
            return DBVendor.List("", criteria);
        }

        #endregion

        public InventoryLinkCollection LinkedInventory
        {
            get
            {
                if (null == linkedInventoryItem)
                    linkedInventoryItem = new InventoryLinkCollection(this);
                return linkedInventoryItem;
            }
        }


        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get { return record.Fields; }
        }

        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        public override bool Active
        {
            // Active is the inverse of IsOnHold; both read and write the same On_Hold column.
            get { return !IsOnHold; }
            set { IsOnHold = !value; }
        }

        public override SettlementTerms DefaultSettlementTerms
        {
            get
            {
                if (settlementTerms == null && record.iSettlementTermsID > 0)
                    settlementTerms = new SettlementTerms(record.iSettlementTermsID);
                return settlementTerms;
            }
            set
            {
                // Null clears the link without calling RejectUnsaved, which runs only for non-null
                // terms.
                if (value == null)
                {
                    record.iSettlementTermsID = 0;
                    settlementTerms = null;
                    return;
                }
                RecordBase.RejectUnsaved(value);
                settlementTerms = value;
                record.iSettlementTermsID = value.ID;
            }
        }


        public void SetUserField(string fieldName, object fieldValue)
        {
            UserFields[fieldName] = fieldValue;
        }

        public object GetUserField(string fieldName)
        {
            return UserFields[fieldName];
        }

        private void ForceTaxIdentification()
        {
            // Applies only when the tax setting requires it: at least one of the tax number or
            // registration must be filled in; the ID number does not count.
            if (Defaults.Tax.ForceSupplierTaxIdentification &&
                String.IsNullOrEmpty(TaxNumber) &&
                String.IsNullOrEmpty(Registration))
            {
                throw new EvolutionException("At least one type of Tax Identification needs to be specified.");
            }
        }

        private void ValidateTaxIdentification()
        {
            string Message = string.Empty;

            // Each field is validated only when it is non-empty, so blank fields pass even when
            // validation is switched on.
            if (Defaults.Tax.ValidateSupplierTaxIdentification)
            {
                if (!String.IsNullOrEmpty(IDNumber) &&
                    !(SARSTaxValidation.Modules10SARSValidID(IDNumber, ref Message)))
                {
                    throw new EvolutionException("Invalid ID Number specified.");
                }

                if (!String.IsNullOrEmpty(TaxNumber) &&
                    !(SARSTaxValidation.Modules10SARSValidTax(TaxNumber, ref Message)))
                {
                    throw new EvolutionException("Invalid Tax Number specified.");
                }

                if (!String.IsNullOrEmpty(Registration) &&
                    !(SARSTaxValidation.SARSValidRegistration(Registration, ref Message)))
                {
                    throw new EvolutionException("Invalid Registration Number specified.");
                }
            }
        }

        private void ValidateLinkedInventoryItem()
        {
            string linkCode = string.Empty;
            string linkLinesCode = string.Empty;
            string thisAccountCode = string.Empty;

            // Checked before the save so a supplier linked twice to one item is rejected before
            // any row is written.
            if (!Utils.IsNullOrEmpty(LinkedInventory))
            {

                if (LinkedInventory.IsItemDuplicated(out linkCode, out linkLinesCode, out thisAccountCode))
                    throw new EvolutionException("Supplier : '{0}' already linked to inventory item : '{1}'.", thisAccountCode, linkCode);
            }
        }


    }
}
