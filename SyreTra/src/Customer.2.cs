/*
 * Keeps one customer account row in a DBClient record whose columns the properties read and write,
 * with related objects loaded lazily from stored IDs and cached. Setters taking an object store
 * its ID and the object together, while several setters taking a raw ID clear the cached object so
 * the next read reloads it. Postal and physical addresses are cached Address objects copied back
 * into the row by ApplyPostalAddress and ApplyPhysicalAddress, which OnSave calls before insert or
 * update. OnSave also generates a missing code, checks code uniqueness and tax identification, and
 * saves any loaded delivery addresses first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Customer : DrCrAccount
    {
        /// <summary>
        /// Reloads the row and drops every cached related object, so each one is rebuilt from the
        /// fresh IDs.
        /// </summary>
        public void _Refresh()
        {
            // The row is reloaded first because the address copy and every lazy getter read from
            // it.
            record.Get(ID);
            mainAccount = null;
            physicalAddress = postalAddress = null;
            // Runs after both address caches are nulled, so each getter builds a new Address from
            // the reloaded row.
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
        /// <summary>
        /// Backing row for every property; ID reads its DCLink column, which is 0 until the row is
        /// inserted.
        /// </summary>
        private DBClient record = new DBClient();
        /// <summary>
        /// These cached objects start null and are filled on first read from the matching ID
        /// column, and only when that ID is above 0.
        /// </summary>
        private Customer mainAccount;
        private Address physicalAddress = new Address();
        private Address postalAddress = new Address();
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

        /// <summary>
        /// A new customer starts with terms checking, tax charging and statement printing on, and
        /// takes its price list and aging term IDs from the stored defaults.
        /// </summary>
        public Customer()
        {
            record.CheckTerms = true;
            record.CT = true;
            record.bStatPrint = true;

            record.iARPriceListNameID = Defaults.STDefaults.iPriceListNameID1;
            record.iAgeingTermID = Defaults.ARDefaults.iDefaultTermID;
        }

        /// <summary>
        /// Loads the row and then fills both address caches from it.
        /// </summary>
        public Customer(int id)
        {
            record.Get(id);
            LoadExistingAddresses();
        }

        public Customer(string code)
        {
            // Unlike GetByCode, an unknown code throws here instead of returning null.
            int t = FindByCode(code);
            if (t == -1)
            {
                throw new EvolutionException(string.Format("Customer '{0}' not found",code));
            }
            record.Get(t);
            LoadExistingAddresses();
        }

        /// <summary>
        /// Each access builds and loads a new Customer, so an unknown code throws and nothing is
        /// cached.
        /// </summary>
        public Customer this[string code]
        {
            get { return new Customer(code); }
        }

        public string Title
        {
            get
            {
                return record.Title;
            }
            set
            {
                record.Title = value;
            }
        }

        public string IDNumber
        {
            get
            {
                return record.cIDNumber;
            }
            set
            {
                record.cIDNumber = value;
            }
        }

        public string Initials
        {
            get
            {
                return record.Init;
            }
            set
            {
                record.Init = value;
            }
        }

        public string ContactPerson
        {
            get
            {
                return record.Contact_Person;
            }
            set
            {
                record.Contact_Person = value;
            }
        }

        public Address DefaultDeliveryAddress
        {
            get { return DeliveryAddresses.GetDefault(); }
        }

        public Address PhysicalAddress
        {
            get 
            {
                // Both branches copy the same six row fields; the first only creates the object
                // when the cache is null, as after _Refresh.
                if (physicalAddress == null)
                {
                    physicalAddress = new Address();
                    physicalAddress.Line1 = record.Physical1;
                    physicalAddress.Line2 = record.Physical2;
                    physicalAddress.Line3 = record.Physical3;
                    physicalAddress.Line4 = record.Physical4;
                    physicalAddress.Line5 = record.Physical5;
                    physicalAddress.PostalCode = record.PhysicalPC;                
                }
                else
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
                // The cache and the row are updated together, so the getter shows the new lines at
                // once.
                physicalAddress = value;
                ApplyPhysicalAddress();
            }
        }

        private void ApplyPhysicalAddress()
        {
            // Writes the cached object's five lines and postal code into the six physical columns
            // of the row.
            if (physicalAddress != null)
            {
                record.Physical1 = physicalAddress.Line1;
                record.Physical2 = physicalAddress.Line2;
                record.Physical3 = physicalAddress.Line3;
                record.Physical4 = physicalAddress.Line4;
                record.Physical5 = physicalAddress.Line5;
                record.PhysicalPC = physicalAddress.PostalCode;
            }
            else
            {
                // A null address clears all five lines and the postal code.
                record.Physical1 = record.Physical2 = record.Physical3 = record.Physical4 = record.Physical5 = record.PhysicalPC = string.Empty;
            }
        }

        public string Addressee
        {
            get
            {
                return record.Addressee;
            }
            set
            {
                record.Addressee = value;
            }
        }

        public Address PostalAddress
        {
            get 
            {
                // Same pattern as PhysicalAddress: the cached object is refreshed from the post
                // columns on every read.
                if (postalAddress == null)
                {
                    postalAddress = new Address();
                    postalAddress.Line1 = record.Post1;
                    postalAddress.Line2 = record.Post2;
                    postalAddress.Line3 = record.Post3;
                    postalAddress.Line4 = record.Post4;
                    postalAddress.Line5 = record.Post5;
                    postalAddress.PostalCode = record.PostPC;
                }
                else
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
            set {
                // Stored and applied at once, so a null value clears the postal columns straight
                // away.
                postalAddress = value;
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
                // A null address clears every line and the postal code.
                record.Post1 = record.Post2 = record.Post3 = record.Post4 = record.Post5 = record.PostPC = string.Empty;
            }
        }

        public string DeliverTo
        {
            get
            {
                return record.Delivered_To;
            }
            set
            {
                record.Delivered_To = value;
            }
        }

        public DeliveryAddressCollection DeliveryAddresses
        {
            get 
            {
                if (deliveryAddresses == null)
                {
                    // Created once on first access and bound to this customer; OnSave saves it
                    // only if this getter has run.
                    deliveryAddresses = new DeliveryAddressCollection(this);
                }
                return deliveryAddresses;
            }
        }
    


        public string Telephone 
        {
            get 
            {
                return record.Telephone;
            }
            set 
            { 
                record.Telephone = value;
            }
        }

        public string Telephone2
        {
            get
            {
                return record.Telephone2;
            }
            set
            {
                record.Telephone2 = value;
            }
        }

  
        public string CellPhone
        {
            // Stored in the Fax1 column.
            get
            {
                return record.Fax1;
            }
            set
            {
                record.Fax1 = value;
            }
        }

        public string Fax
        {
            get
            {
                // Stored in the Fax2 column, not Fax1.
                return record.Fax2;
            }
            set
            {
                record.Fax2 = value;
            }
        }

        public int AccountTerms
        {
            get
            {
                return record.AccountTerms;
            }
            set
            {
                // Only 0 through 6 are stored; for example 7 or -1 throws and leaves the current
                // terms unchanged.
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
            get
            {
                return record.CT;
            }
            set
            {
                record.CT = value;
            }
        }

        public override TaxRate DefaultTaxRate
        {
            get
            {
                // An ID of 0 means no default rate, so the getter returns null without a lookup.
                if (defaultTaxRate == null && record.iDefTaxTypeID > 0)
                {
                    defaultTaxRate = new TaxRate(record.iDefTaxTypeID);
                }
                return defaultTaxRate;
            }
            // The cache is assigned after the branch check, so a rejected rate leaves the cache and
            // the stored ID unchanged.
            set
            {
                ValidateBranchRelation(value);
                defaultTaxRate = value; 
                if (value == null)
                {
                    record.iDefTaxTypeID = 0;
                }
                else
                {
                    record.iDefTaxTypeID = defaultTaxRate.ID;
                }
            }
        }

        /// <summary>
        /// Setting the raw ID clears the cached TaxRate, so DefaultTaxRate loads the new one.
        /// </summary>
        public int DefaultTaxRateID
        {
            get { return record.iDefTaxTypeID; }
            set { record.iDefTaxTypeID = value; defaultTaxRate = null; }
        }

        public string TaxNumber
        {
            get
            {
                return record.Tax_Number;
            }
            set
            {
                record.Tax_Number = value;
            }
        }

        public string Registration
        {
            get
            {
                return record.Registration;
            }
            set
            {
                record.Registration = value;
            }
        }

        public Double CreditLimit
        {
            get
            {
                return record.Credit_Limit;
            }
            set
            {
                record.Credit_Limit = value;
            }
        }

        public int SalesRepID
        {
            get
            {
                return record.RepID;
            }
            set
            {
                record.RepID = value;
            }
        }

        public double InterestRate
        {
            get
            {
                return record.Interest_Rate;
            }
            set
            {
                record.Interest_Rate = value;
            }
        }

        public double SettlementDiscount
        {
            get
            {
                return record.Discount;
            }
            set
            {
                // Percent range 0 to 100 inclusive; 100.5 throws before anything is stored.
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("Valid values: 0-100");
                record.Discount = value;
            }
        }

        public bool IsOnHold
        {
            get
            {
                return record.On_Hold;
            }
            set
            {
                record.On_Hold = value;
            }
        }

        public AccountAgeingMethod AgeingMethod
        {
            get
            {
                // The stored integer is cast straight to the enum, and the setter stores the
                // enum's integer value back.
                return (AccountAgeingMethod)record.BFOpenType;
            }
            set
            {
                record.BFOpenType = (int) value;
            }
        }

        public int AgingTermID
        {
            get
            {
                return record.iAgeingTermID;
            }
            set
            {
                // Setting the same ID does nothing; a new positive ID is then passed through the
                // AgingTerm setter, which checks branch and module, while 0 leaves the term empty.
                if (record.iAgeingTermID != value)
                {
                    record.iAgeingTermID = value;
                    agingterm = null;
                    if (value > 0)
                    {
                        AgingTerm = new AgingTerm(value);
                    }
                }
            }
        }


        public AgingTerm AgingTerm
        {
            get
            {
                // The lazy load reads the stored ID, so an ID written by AgingTermID or the
                // constructor still resolves here.
                if (agingterm == null && record.iAgeingTermID > 0)
                {
                    agingterm = new AgingTerm(record.iAgeingTermID);
                }
                return agingterm;
            }
            set
            {
                // Only AR terms are accepted; a term belonging to another module throws.
                ValidateBranchRelation(value);
                if (value == null)
                {
                    record.iAgeingTermID = 0;
                }
                else
                {
                    if (value.Module != Module.AR)
                    {
                        throw new EvolutionException("A Supplier Aging Term cannot be assigned to a Customer");
                    }
                    record.iAgeingTermID = value.ID;
                }
                // Cached last, so a null value clears both the ID and the cache.
                agingterm = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                return record.EMail;
            }
            set
            {
                record.EMail = value;
            }
        }

        public int BankID
        {
            get
            {
                return record.BankLink;
            }
            set
            {
                // Clearing the cache makes the Bank getter load the bank for the new ID.
                record.BankLink = value;
                bank = null;
            }
        }

        public Bank Bank
        {
            get
            {
                if (bank == null && record.BankLink > 0)
                {
                    bank = new Bank(record.BankLink);
                }
                return bank;
            }
            set
            {
                bank = value;
                record.BankLink = bank.ID;
            }
        }

        public string BankBranchCode
        {
            get
            {
                return record.BranchCode;
            }
            set
            {
                record.BranchCode = value;
            }
        }

        public string BankAccountNo
        {
            get
            {
                return record.BankAccNum;
            }
            set
            {
                record.BankAccNum = value;
            }
        }

        public Bank.AccountType BankAccountType
        {
            get
            {
                // The row holds the account type as its description text; Resolve turns it back
                // into the enum and GetDescription produces the text on write.
                return Bank.BankAccountTypeHelper.Resolve(record.BankAccType);
            }
            set
            {
                record.BankAccType = Bank.BankAccountTypeHelper.GetDescription(value);
            }
        }

        public double AutomaticDiscount
        {
            get
            {
                return record.AutoDisc;
            }
            set
            {
                // Same 0 to 100 range check as SettlementDiscount.
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("Valid values: 0-100");
                record.AutoDisc = value;
            }
        }

        /// <summary>
        /// Read-only here; the link is changed through MainAccount.
        /// </summary>
        public int MainAccountID
        {
            get
            {
                return record.MainAccLink;
            }
        }

        public Customer MainAccount
        {
            get
            {
                // Loads the main account as a separate Customer the first time it is read.
                if (mainAccount == null && record.MainAccLink > 0)
                {
                    mainAccount = new Customer(record.MainAccLink);
                }
                return mainAccount;
            }
            set
            {
                if (value == null)
                {
                    record.MainAccLink = 0;
                    mainAccount = null;
                }
                else
                {
                    // The main account must already be saved so that its ID can be stored.
                    RejectUnsaved(value, "The main customer account being assigned has not been saved yet.");
                    // Assigning the current main account again returns before the saved-record
                    // check, so it does not throw on an existing customer.
                    if (value.Equals(MainAccount))
                        return;
                    // Only a customer that has not been saved can take a new main account.
                    if (IsSaved)
                    {
                        throw new EvolutionException("Changing of the main account on an existing customer record is not supported.");
                    }
                    mainAccount = value;
                    record.MainAccLink = mainAccount.ID;
                }
            }
        }

        public bool IsCashDebtor
        {
            get
            {
                return record.CashDebtor;
            }
            set
            {
                record.CashDebtor = value;
            }
        }

        public override Double AccountBalance
        {
            get
            {
                // Read-only balance taken straight from the row; nothing here changes it.
                return record.DCBalance;
            }
        }

        public bool CheckTerms
        {
            get
            {
                return record.CheckTerms;
            }
            set
            {
                record.CheckTerms = value;
            }
        }

        public bool UseEmail
        {
            get
            {
                return record.UseEmail;
            }
            set
            {
                record.UseEmail = value;
            }
        }

        public int DefaultIncidentTypeID
        {
            get
            {
                return record.iIncidentTypeID;
            }
            set
            {
                record.iIncidentTypeID = value;
            }
        }

        public int BusinessTypeID
        {
            get
            {
                return record.iBusTypeID;
            }
            set
            {
                record.iBusTypeID = value;
                // Cleared so BusinessType reloads for the new ID.
                busType = null;
            }
        }

        public BusinessType BusinessType
        {
            get
            {
                if (busType == null && record.iBusTypeID > 0)
                {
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
            get
            {
                return record.iBusClassID;
            }
            set
            {
                record.iBusClassID = value;
            }
        }

        public BusinessClass BusinessClass
        {
            get
            {
                if (busClass == null && record.iBusClassID > 0)
                {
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
            get
            {
                return record.iCountryID;
            }
            set
            {
                record.iCountryID = value;
            }
        }

        public Country Country
        {
            get
            {
                if (country == null && record.iCountryID > 0)
                {
                    // The lookup happens only when the cache is empty and the stored ID is
                    // positive.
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
            get
            {
                return record.iAgentID;
            }
            set
            {
                record.iAgentID = value;
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return record.dTimeStamp;
            }
        }

        public string AccountDescription
        {
            get
            {
                return record.cAccDescription;
            }
            set
            {
                record.cAccDescription = value;
            }
        }

        public string Webpage
        {
            get
            {
                return record.cWebPage;
            }
            set
            {
                record.cWebPage = value;
            }
        }

        public int GroupID
        {
            get
            {
                return record.iClassID;
            }
            set
            {
                // Only a changed ID clears the cached group, so setting the same ID keeps the
                // loaded CustomerGroup.
                if (record.iClassID != value)
                {
                    record.iClassID = value;
                    group = null;
                }
            }
        }

        public CustomerGroup Group
        {
            get
            {
                if (group == null && record.iClassID > 0)
                {
                    group = new CustomerGroup(record.iClassID);
                }
                return group;
            }
            set
            {
                // Branch check runs before the ID or cache is touched, so a rejected group changes
                // nothing.
                ValidateBranchRelation(value);
                if (value == null)
                {
                    record.iClassID = 0;
                }
                else
                {
                    record.iClassID = value.ID;
                }
                group = value;
            }
        }

        public int AreaID
        {
            get
            {
                return record.iAreasID;
            }
            set
            {
                record.iAreasID = value;
            }
        }

        public Area Area
        {
            get
            {
                if (area == null && record.iAreasID > 0)
                {
                    area = new Area(record.iAreasID);
                }
                return area;
            }
            set
            {
                // Same order as Group: branch check, then ID, then cache; null stores 0.
                ValidateBranchRelation(value);
                if (value == null)
                {
                    record.iAreasID = 0;
                }
                else
                {
                    record.iAreasID = value.ID;
                }
                area = value;
            }
        }

        public string BankReferenceNo
        {
            get { return record.cBankRefNr; }
            set { record.cBankRefNr = value; }
        }

        public override int CurrencyID
        {
            get
            {
                return record.iCurrencyID;
            }
            set
            {
                // Setting the same ID returns early, so this does not throw even on a saved
                // account.
                if (record.iCurrencyID == value)
                    return;
                // A DCLink above 0 means the row exists, and its currency is then fixed.
                if (record.DCLink > 0)
                    throw new EvolutionException("CurrencyID property can only be set on a new Account");
                record.iCurrencyID = value;
                // Cleared so the Currency getter loads the newly set currency.
                currency = null;
                // The foreign-currency flag follows the ID: 0 means local, and any other value,
                // for example 5, sets it.
                record.bForCurAcc = record.iCurrencyID != 0;
            }
        }

        public override Currency Currency
        {
            get
            {
                if (currency == null && record.iCurrencyID > 0)
                {
                    currency = new Currency(record.iCurrencyID);
                }
                return currency;
            }
            set
            {
                // The currency must already be saved before it can be linked.
                RejectUnsaved(value);
                // Equal currencies return before the saved check, so reassigning the current
                // currency never throws.
                if (AreEqual(Currency, value))
                    return;
                if (IsSaved)
                    throw new EvolutionException("Currency can only be changed on a new account.");
                ValidateBranchRelation(value);

                currency = value;
                if (currency != null)
                {
                    record.iCurrencyID = currency.ID;
                }
                else
                {
                    record.iCurrencyID = 0;
                }
                // Keeps the flag in step with the ID, as CurrencyID does.
                record.bForCurAcc = record.iCurrencyID != 0;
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
            // Only the encrypted form is held in the row; each read decrypts it again.
            get { return Common.Encryption.EvolutionEncryption.Decrypt(record.cStatEmailPass ); }
            set { record.cStatEmailPass = Common.Encryption.EvolutionEncryption.Encrypt(value); }
        }

        public override bool IsForeignCurrencyAccount
        {
            // Derived from the currency ID, not read from the stored foreign-currency flag.
            get { return record.iCurrencyID != 0; }
        }

        public override double ForeignAccountBalance
        {
            get { return record.fForeignBalance; }
        }

        public PriceList DefaultPriceList
        {
            get
            {
                if (defaultPriceList == null && record.iARPriceListNameID > 0)
                {
                    defaultPriceList = new PriceList(record.iARPriceListNameID);
                }
                return defaultPriceList;
            }
            set
            {
                // The price list must be saved so its ID can be stored; null stores 0.
                RejectUnsaved(value);
                if (value == null)
                {
                    record.iARPriceListNameID = 0;
                }
                else
                {
                    record.iARPriceListNameID = value.ID;
                }
                defaultPriceList = value;
            }
        }

        public int DefaultPriceListID
        {
            get { return record.iARPriceListNameID; }
            set
            {
                // Only a change clears the cache, so setting the same ID keeps the loaded
                // PriceList.
                if (value != record.iARPriceListNameID)
                {
                    record.iARPriceListNameID = value;
                    defaultPriceList = null;
                }
            }
        }

        public bool PromptTaxNumber
        {
            get { return record.bTaxPrompt; }
            set { record.bTaxPrompt = value; }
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
                if (discMatrixRow == null && record.DiscMtrxRow > 0)
                {
                    discMatrixRow = new CustomerDiscMatrixHeader(record.DiscMtrxRow);
                }
                return discMatrixRow;
            }
            // A null matrix clears the link.
            set
            {
                discMatrixRow = value;
                record.DiscMtrxRow = discMatrixRow == null ? 0 : discMatrixRow.ID;
            }
        }

        public override Module Module
        {
            // Fixed at AR, the module the AgingTerm setter checks against.
            get { return Module.AR; }
        }

        public override int ID
        {
            // DCLink is the row key; it stays 0 until the row is inserted.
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

        public override string Code
        {
            get
            {
                return record.Account;
            }
            set
            {
                // A code holding a single quote is rejected before it reaches the row.
                if (value != null && value.Contains("'"))
                {
                    throw new EvolutionException(string.Format("Account Code '{0}' is invalid", value));
                }
                record.Account = value;
            }
        }

        public override string Description
        {
            get
            {
                return record.Name;
            }
            set
            {
                record.Name = value;
            }
        }


        public static int Find(string criteria)
        {
            // Returns the matching row ID, or -1 when nothing matches, which is the value the
            // callers here test.
            return DBClient.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Quotes are doubled for the criteria text, so Shop's becomes Account = 'Shop''s'.
            return Find(string.Format("Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static Customer Get(string criteria)
        {
            int id = Find(criteria);
            // Turns the -1 not-found result into null.
            if (id == -1)
                return null;
            return new Customer(id);
        }
        /// <summary>
        /// Rows are loaded straight from the list result with no per-row query. The addresses are
        /// loaded from each row.
        /// </summary>
        public static Customer[] _Select(string criteria)
        {
            return _Select(criteria, string.Empty);
        }
        public static Customer[] _Select(string criteria, string sortOrder)
        {
            DataTable dt = List(criteria, sortOrder);
            Customer[] result = new Customer[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Customer cus = new Customer();
                // Fills the record from the DataRow already in hand instead of querying again by
                // ID.
                cus.record.Get(dt.Rows[i]);
                cus.LoadExistingAddresses();
                result[i] = cus;
            }
            return result;
        }

        public static Customer GetByCode(string code)
        {
            // Same query as FindByCode, but returns null rather than -1 for no match.
            int id = Find(string.Format("Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            if (id == -1)
                return null;
            return new Customer(id);
        }

        protected internal  override void OnSave()
        {
            generateCode();
            RejectEmpty(Code, "Account code cannot be empty.");
            RejectDuplicate(FindByCode(Code), new EvolutionException("An AR account with code '{0}' already exists.", Code));
            // Both tax checks run before any save, so a failure writes nothing.
            ForceTaxIdentification();
            ValidateTaxIdentification();

            // Delivery addresses are saved only if the collection was loaded, and before the
            // customer row.
            if (deliveryAddresses != null)
            {
                deliveryAddresses.Save();
            }
			// Copies the cached Address objects into the row so that their lines are written with
			// it.
			ApplyPostalAddress();
            ApplyPhysicalAddress();
            if (ID == 0)
            {
                // The timestamp is set from the local clock on both insert and update.
                record.dTimeStamp = DateTime.Now;
                record.Insert();
            }
            else
            {
                record.dTimeStamp = DateTime.Now;
                record.Update();
            }
        }

        private void generateCode()
        {
            // Only a new customer with an empty code gets a generated code.
            if (Code.Length == 0 && ID == 0)
            {
                // Automatic numbering must be switched on by an AutoYN default of "Y".
                if (Defaults.ARDefaults.AutoYN != "Y")
                {
                    throw new EvolutionException("Customer account code is blank and automatic numbering is not enabled.");
                }
                if (Description.Length == 0)
                {
                    throw new EvolutionException("Customer account code is blank and one could not be generated since the account description is also blank.");
                }
                // Description is passed as the seed, so the generated code is built from the
                // account name.
                Code = _GenerateAccountCode(Description);

            }
        }

        public string _GenerateAccountCode(string seed)
        {
            if (ID == 0)
            {
                // Generates when a description exists, or when AutoAlphaLength is 0; otherwise the
                // empty string below comes back.
                if (Description.Length > 0 || Defaults.ARDefaults.AutoAlphaLength == 0)
                {
                    DBCliDef def = Defaults.ARDefaults;
                    // Passes the Client table and Account column with the default alpha length,
                    // total length and seed, and asks for upper case when UpperAccNo is "Y".
                    return Defaults._GenerateAccountCode("Client", "Account",
                        def.AutoAlphaLength, def.AutoLength, seed, def.UpperAccNo == "Y");
                }
            }
            // Saved customers and the case above get an empty string.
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
            // Adds a filter on Client_iBranchID to the caller's criteria before listing.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "Client_iBranchID"));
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
            get
            {
                // Active is the inverse of IsOnHold, so setting Active to false puts the account
                // on hold.
                return !IsOnHold;
            }
            set
            {
                IsOnHold = !value;
            }
        }

        public override SettlementTerms DefaultSettlementTerms
        {
            get
            {
                if (settlementTerms == null && record.iSettlementTermsID > 0)
                {
                    settlementTerms = new SettlementTerms(record.iSettlementTermsID);
                }
                return settlementTerms;
            }
            set
            {
                // A null clears the ID and cache and returns before the saved check.
                if (value == null)
                {
                    record.iSettlementTermsID = 0;
                    settlementTerms = null;
                    return;
                }
                // Terms must already be saved so that their ID can be stored.
                RejectUnsaved(value);
                settlementTerms = value;
                record.iSettlementTermsID = value.ID;
            }
        }

        public void SetUserField(string fieldName, object fieldValue)
        {
            // Reads and writes go through the UserFields indexer by field name.
            UserFields[fieldName] = fieldValue;
        }

        public object GetUserField(string fieldName)
        {
            return UserFields[fieldName];
        }

        private void LoadExistingAddresses()
        {
            // Each getter fills its cache from the row and returns it, so these assignments leave
            // both caches loaded.
            postalAddress = PostalAddress;
            physicalAddress = PhysicalAddress;
        }

        private void ForceTaxIdentification()
        {
            // When the setting is on, at least one of TaxNumber and Registration must be filled;
            // IDNumber does not count.
            if (Defaults.Tax.ForceClientTaxIdentification
                && string.IsNullOrEmpty(TaxNumber)
                && string.IsNullOrEmpty(Registration)
                )
            {
                throw new EvolutionException("At least one type of Tax Identification needs to be specified.");
            }
        }

        private void ValidateTaxIdentification()
        {
            string errMessage = string.Empty;
            // Each filled field is validated on its own and empty ones are skipped; the first
            // invalid field throws.
            if (Defaults.Tax.ValidateClientTaxIdentification)
            {
                if (!string.IsNullOrEmpty(IDNumber))
                {
                    if (!SARSTaxValidation.Modules10SARSValidID(IDNumber, ref errMessage))
                    {
                        throw new EvolutionException("Invalid ID Number specified.");
                    }
                }
                if (!string.IsNullOrEmpty(TaxNumber))
                {
                    if (!SARSTaxValidation.Modules10SARSValidTax(TaxNumber, ref errMessage))
                    {
                        throw new EvolutionException("Invalid Tax Number specified.");
                    }
                }
                if (!string.IsNullOrEmpty(Registration))
                {
                    if (!SARSTaxValidation.SARSValidRegistration(Registration, ref errMessage))
                    {
                        throw new EvolutionException("Invalid Registration Number specified.");
                    }
                }
            }
        }
    }
}
