/*
 * Represents one accounts-payable supplier account backed by a DBVendor record, mapping its
 * contact, address, bank, tax, currency, group and discount fields to properties. Linked objects
 * such as the group, bank, currency and tax rate are loaded from their stored IDs on first read
 * and cached. Setting one of these objects writes its ID back to the record, usually after
 * checking that the object is saved and belongs to a matching branch. Saving first generates a
 * code when it is blank, then checks the code, the tax identification and the inventory links. It
 * then stamps the time, inserts or updates the record, and finally saves the linked inventory
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Supplier account; ID and LongID both return the record's DCLink, which is 0 until the
    /// account is first inserted.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Supplier : DrCrAccount
    {
        private BusinessType busType;
        private BusinessClass busClass;
        private Country country;
        private SupplierGroup group;
        private Area areas;
        private Bank bank;
        private Currency currency;
        private SettlementTerms settlementTerms;
        private TaxRate defaultTaxRate;
        private InventoryLinkCollection linkedInventoryItem;
        private SupplierDiscMatrixHeader discMatrixRow;

        private DBVendor record = new DBVendor();
        private Address physicalAddress = new Address();
        private Address postalAddress = new Address();
        private Address deliveryAddress = new Address();

        /// <summary>
        /// A new supplier starts with terms checking and tax charging on, remittances printed,
        /// cheque as the payment method, and the ageing term taken from the AP defaults.
        /// </summary>
        public Supplier()
        {
            record.CheckTerms = true;
            record.CT = true;
            PrintRemittance = true;
            AutoPaymentMethod = AutoPaymentMethod.Cheque;
            record.iAgeingTermID = Defaults.APDefaults.iDefaultTermID;
        }

        /// <summary>
        /// Loads the stored row by ID; the defaults set by the parameterless constructor are not
        /// applied here.
        /// </summary>
        public Supplier(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Unlike GetByCode, which returns null, this constructor throws when no supplier has the
        /// code.
        /// </summary>
        public Supplier(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                throw new EvolutionException(string.Format("Supplier '{0}' not found", code));
            record.Get(id);
        }

        /// <summary>
        /// Every access loads a fresh Supplier from the database by code and uses none of this
        /// instance's own values.
        /// </summary>
        public Supplier this[string code]
        {
            get { return new Supplier(code); }
        }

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

        /// <summary>
        /// The getter refills the cached Address from the record on every call, so edits made to
        /// the returned object are lost on the next read unless the object is assigned back through
        /// the setter.
        /// </summary>
        public Address PhysicalAddress
        {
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
                physicalAddress = value;
                record.Physical1 = physicalAddress.Line1;
                record.Physical2 = physicalAddress.Line2;
                record.Physical3 = physicalAddress.Line3;
                record.Physical4 = physicalAddress.Line4;
                record.Physical5 = physicalAddress.Line5;
                record.PhysicalPC = physicalAddress.PostalCode;
            }
        }

        public string Addressee
        {
            get { return record.Addressee; }
            set { record.Addressee = value; }
        }

        /// <summary>
        /// Works like PhysicalAddress: assign the Address back to copy its five lines and postal
        /// code into the record.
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

        public string DeliverTo
        {
            get { return record.Delivered_To; }
            set { record.Delivered_To = value; }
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

        public string Fax1
        {
            get { return record.Fax1; }
            set { record.Fax1 = value; }
        }

        public string Fax2
        {
            get { return record.Fax2; }
            set { record.Fax2 = value; }
        }

        /// <summary>
        /// Accepts 0 through 6 inclusive; for example 7 or -1 throws and leaves the stored terms
        /// unchanged.
        /// </summary>
        public int AccountTerms
        {
            get { return record.AccountTerms; }
            set
            {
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

        /// <summary>
        /// Loads the tax rate on first read when the stored ID is positive and keeps it cached; a
        /// stored ID of 0 yields null.
        /// </summary>
        public override TaxRate DefaultTaxRate
        {
            get
            {
                if (defaultTaxRate == null)
                {
                    if (record.iDefTaxTypeID > 0)
                        defaultTaxRate = new TaxRate(record.iDefTaxTypeID);
                }
                return defaultTaxRate;
            }
            set
            {
                ValidateBranchRelation(value);
                defaultTaxRate = value;
                if (value == null)
                {
                    record.iDefTaxTypeID = 0;

                }
                else
                    record.iDefTaxTypeID = defaultTaxRate.ID;

            }
        }

        /// <summary>
        /// Writing the ID directly skips the branch check and clears a cached DefaultTaxRate, so
        /// the next read loads the new one.
        /// </summary>
        public int DefaultTaxRateID
        {
            get { return record.iDefTaxTypeID; }
            set { record.iDefTaxTypeID = value; defaultTaxRate = null; }

        }

        public string TaxNumber
        {
            get { return record.Tax_Number; }
            set { record.Tax_Number = value; }
        }

        public string Registration
        {
            get { return record.Registration; }
            set { record.Registration = value; }
        }

        public double CreditLimit
        {
            get { return record.Credit_Limit; }
            set { record.Credit_Limit = value; }
        }

        public double InterestRate
        {
            get { return record.Interest_Rate; }
            set { record.Interest_Rate = value; }
        }

        public double SettlementDiscountPercent
        {
            get { return record.Discount; }
            set { record.Discount = value; }
        }

        public bool IsOnHold
        {
            get { return record.On_Hold; }
            set { record.On_Hold = value; }
        }

        public int BalanceBroughtForward
        {
            get { return record.BFOpenType; }
            set { record.BFOpenType = value; }
        }

        public string EmailAddress
        {
            get { return record.EMail; }
            set { record.EMail = value; }
        }

        /// <summary>
        /// Writing the ID clears the cached Bank object, so the next read loads the new one.
        /// </summary>
        public int BankID
        {
            get { return record.BankLink; }
            set { record.BankLink = value; bank = null; }
        }

        /// <summary>
        /// Loaded from BankLink on first read when that ID is positive; assigning null sets
        /// BankLink to 0.
        /// </summary>
        public Bank Bank
        {
            get
            {
                if (bank == null)
                {
                    if (record.BankLink > 0)
                        bank = new Bank(record.BankLink);
                }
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

        public string BankBranchCode
        {
            get { return record.BranchCode; }
            set { record.BranchCode = value; }
        }

        public string BankAccountNo
        {
            get { return record.BankAccNum; }
            set { record.BankAccNum = value; }
        }

        /// <summary>
        /// The record stores the account type as its description text; the bank's helper converts
        /// between that text and the enum in both directions.
        /// </summary>
        public Bank.AccountType BankAccountType
        {
            get { return Bank.BankAccountTypeHelper.Resolve(record.BankAccType); }
            set { record.BankAccType = Bank.BankAccountTypeHelper.GetDescription(value); }
        }

        public double AutomaticDiscount
        {
            get { return record.AutoDisc; }
            set { record.AutoDisc = value; }
        }

        /// <summary>
        /// DiscountMatrixRow, DiscMtrxID and DiscountMatrix all read and write the same DiscMtrxRow
        /// column, which is also the X coordinate used for discount matrix lookups.
        /// </summary>
        public int DiscountMatrixRow
        {
            get { return record.DiscMtrxRow; }
            set { record.DiscMtrxRow = value; }
        }

        /// <summary>
        /// Read-only here: the balance comes straight from the stored record, as does
        /// ForeignAccountBalance.
        /// </summary>
        public override double AccountBalance
        {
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
        /// Plain ID setters like this one skip the unsaved and branch checks that the matching
        /// object setters perform.
        /// </summary>
        public int BusinessTypeID
        {
            get { return record.iBusTypeID; }
            set { record.iBusTypeID = value; busType = null; }
        }

        /// <summary>
        /// Setting a business type first runs the unsaved and branch checks; the stored ID and the
        /// cache change only after both checks return.
        /// </summary>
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
                RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iBusTypeID = 0;
                else
                    record.iBusTypeID = value.ID;
                busType = value;
            }
        }

        public int BusinessClassID
        {
            get { return record.iBusClassID; }
            set { record.iBusClassID = value; }
        }

        /// <summary>
        /// Same lazy-load and checked-setter pattern as BusinessType, keyed on iBusClassID.
        /// </summary>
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
                RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iBusClassID = 0;
                else
                    record.iBusClassID = value.ID;
                busClass = value;
            }
        }

        public int CountryID
        {
            get { return record.iCountryID; }
            set { record.iCountryID = value; }
        }

        /// <summary>
        /// Same pattern again, keyed on iCountryID.
        /// </summary>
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
                RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iCountryID = 0;
                else
                    record.iCountryID = value.ID;
                country = value;
            }
        }

        public string AccountDescription
        {
            get { return record.cAccDescription; }
            set { record.cAccDescription = value; }
        }

        public string Webpage
        {
            get { return record.cWebPage; }
            set { record.cWebPage = value; }
        }

        public DateTime Timestamp
        {
            get { return record.dTimeStamp; }
        }

        /// <summary>
        /// Changing the ID clears the cached group so the next Group read loads the new one;
        /// setting the same ID keeps the cache.
        /// </summary>
        public int GroupID
        {
            get { return record.iClassID; }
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
        /// Besides grouping suppliers, the group supplies the discount matrix X coordinate when the
        /// supplier's own DiscMtrxRow is 0.
        /// </summary>
        public SupplierGroup Group
        {
            get
            {
                if (group == null)
                {
                    if (record.iClassID > 0)
                        group = new SupplierGroup(record.iClassID);
                }
                return group;
            }
            set
            {
                RejectUnsaved(value);
                ValidateBranchRelation(value);
                if (value == null)
                    record.iClassID = 0;
                else
                    record.iClassID = value.ID;
                group = value;
            }
        }

        public int AreasID
        {
            get { return record.iAreasID; }
            set { record.iAreasID = value; }
        }

        /// <summary>
        /// Loaded from iAreasID on first read; assigning null stores 0.
        /// </summary>
        public Area Areas
        {
            get
            {
                if (areas == null)
                {
                    if (record.iAreasID > 0)
                        areas = new Area(record.iAreasID);
                }
                return areas;
            }
            set
            {
                RejectUnsaved(value);
                ValidateBranchRelation(value);
                areas = value;
                if (value == null)
                    record.iAreasID = 0;
                else
                    record.iAreasID = areas.ID;
            }
        }

        public string BankReferenceNo
        {
            get { return record.cBankRefNr; }
            set { record.cBankRefNr = value; }
        }

        /// <summary>
        /// The foreign-currency flag follows the ID, so any nonzero value marks a foreign account.
        /// Once the account has a DCLink, meaning it has been inserted, any different value throws.
        /// Setting the current value again always returns quietly.
        /// </summary>
        public override int CurrencyID
        {
            get { return record.iCurrencyID; }
            set
            {
                if (record.iCurrencyID == value)
                    return;

                if (record.DCLink > 0)
                    throw new EvolutionException("CurrencyID property can only be set on a new Account");

                record.iCurrencyID = value;
                record.bForCurAcc = (record.iCurrencyID != 0);
                currency = null;
            }
        }

        /// <summary>
        /// Loaded on first read when iCurrencyID is positive; a change made through CurrencyID
        /// clears this cache so the new currency is loaded.
        /// </summary>
        public override Currency Currency
        {
            get
            {
                if (currency == null)
                {
                    if (record.iCurrencyID > 0)
                        currency = new Currency(record.iCurrencyID);
                }
                return currency;
            }
            // The unsaved and branch checks run before the equality test, so even reassigning the
            // same currency must pass them.
            set
            {
                RejectUnsaved(value);
                ValidateBranchRelation(value);

                if (AreEqual(Currency, value))
                    return;

                if (record.DCLink > 0)
                    throw new EvolutionException("Currency can only be changed on a new account.");

                currency = value;
                if (currency != null)
                {
                    record.iCurrencyID = currency.ID;
                }
                else
                    record.iCurrencyID = 0;

                // Keeps bForCurAcc in step with the ID, as the CurrencyID setter does; clearing
                // the currency makes the account a local one.
                record.bForCurAcc = (record.iCurrencyID != 0);
            }
        }

        public bool PrintRemittance
        {
            get { return record.bStatPrint; }
            set { record.bStatPrint = value; }
        }

        public bool EmailRemittance
        {
            get { return record.bStatEmail; }
            set { record.bStatEmail = value; }
        }

        public string StatementZipPassword
        {
            get { return record.cStatEmailPass; }
            set { record.cStatEmailPass = value; }
        }

        /// <summary>
        /// Derived only from the currency ID, so it becomes true as soon as any currency is set.
        /// </summary>
        public override bool IsForeignCurrencyAccount
        {
            get { return (record.iCurrencyID != 0); }
        }

        /// <summary>
        /// Stored as a single flag: true reads as Cheque and false as EFT, so any method other than
        /// Cheque is saved as EFT.
        /// </summary>
        public AutoPaymentMethod AutoPaymentMethod
        {
            get
            {
                if (record.bRemittanceChequeEFTS == true)
                    return AutoPaymentMethod.Cheque;
                else
                    return AutoPaymentMethod.EFT;
            }
            set
            {
                if (value == AutoPaymentMethod.Cheque)
                    record.bRemittanceChequeEFTS = true;
                else
                    record.bRemittanceChequeEFTS = false;
            }
        }

        public override double ForeignAccountBalance
        {
            get { return record.fForeignBalance; }
        }

        public int DiscMtrxID
        {
            get { return record.DiscMtrxRow; }
            set { record.DiscMtrxRow = value; }
        }

        /// <summary>
        /// Setting a header stores its ID, or 0 for null; unlike the other object setters, this one
        /// does no unsaved or branch check.
        /// </summary>
        public SupplierDiscMatrixHeader DiscountMatrix
        {
            get
            {
                if (discMatrixRow == null)
                {
                    if (record.DiscMtrxRow > 0)
                        discMatrixRow = new SupplierDiscMatrixHeader(record.DiscMtrxRow);
                }
                return discMatrixRow;
            }
            set
            {
                discMatrixRow = value;
                record.DiscMtrxRow = (discMatrixRow == null ? 0 : discMatrixRow.ID);
            }
        }

        public override SyreTra.Module Module
        {
            get { return Module.AP; }
        }

        public override int ID
        {
            get { return record.DCLink; }
        }

        public override long LongID
        {
            get { return record.DCLink; }
        }

        /// <summary>
        /// Codes containing a single quote are refused because codes are placed inside quoted
        /// criteria strings such as the one FindByCode builds.
        /// </summary>
        public override string Code
        {
            get { return record.Account; }
            set
            {
                if (value != null && value.Contains("'"))
                    throw new EvolutionException(string.Format("Account Code '{0}' is invalid", value));

                record.Account = value;
            }
        }

        public override string Description
        {
            get { return record.Name; }
            set { record.Name = value; }
        }

        public static int Find(string criteria)
        {
            return DBVendor.GetID(criteria);
        }

        /// <summary>
        /// Builds the Account = '...' criteria with single quotes doubled; returns -1 when the code
        /// is not found.
        /// </summary>
        public static int FindByCode(string code)
        {
            return Find(string.Format("Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static Supplier Get(string criteria)
        {
            int id = Find(criteria);
            return (id == -1 ? null : new Supplier(id));
        }

        public static Supplier GetByCode(string code)
        {
            int id = Find(string.Format("Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            return (id == -1 ? null : new Supplier(id));
        }

        /// <summary>
        /// The code is generated before the empty and duplicate checks so that they see it. The
        /// linked inventory is saved only after the account row is written, so a failed check or
        /// insert leaves the links unsaved.
        /// </summary>
        protected internal override void OnSave()
        {
            generateCode();

            RejectEmpty(Code, "Account code cannot be empty.");
            RejectDuplicate(FindByCode(Code), new EvolutionException("An AP account with code '{0}' already exists.", Code));

            ForceTaxIdentification();
            ValidateTaxIdentification();

            ValidateLinkedInventoryItem();

            // The timestamp is set to local time on both insert and update.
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

            if (LinkedInventory != null)
                LinkedInventory.Save();
        }

        /// <summary>
        /// Runs only for a blank code on an unsaved account. Automatic numbering must be on in the
        /// AP defaults, and a description must exist, because the code is built from the
        /// description. The alpha length, total length and upper-case setting also come from the
        /// defaults.
        /// </summary>
        private void generateCode()
        {
            if ((Code.Length == 0) && (this.ID == 0))
            {
                DBVenDef defaults = Defaults.APDefaults;
                if (defaults.AutoYN != "Y")
                    throw new EvolutionException("Supplier account code is blank and automatic numbering is disabled.");
                if (Description.Length == 0)
                {
                    throw new EvolutionException("Supplier account code is blank and could not be generated since the account description is also blank.");
                }
                // The generated code goes through the Code setter, so it gets the same
                // single-quote check as a code entered by hand.
                this.Code = Defaults._GenerateAccountCode("Vendor", "Account", defaults.AutoAlphaLength, defaults.AutoLength, this.Description, defaults.UpperAccNo == "Y");
                System.Console.WriteLine("Code generated: " + this.Code);
            }
        }

        public static System.Data.DataTable List(string criteria)
        {
            return DBVendor.List("", criteria);
        }

        /// <summary>
        /// Get a collection of inventory items which are linked to this account.
        /// </summary>
        public InventoryLinkCollection LinkedInventory
        {
            get
            {
                // Created on first access and then reused, so OnSave saves the same collection
                // that callers have edited.
                if (linkedInventoryItem == null)
                    linkedInventoryItem = new InventoryLinkCollection(this);
                return linkedInventoryItem;
            }

        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData
        {
            get
            {
                return record.Fields;
            }
        }

        public FieldCollection UserFields
        {
            get
            {
                return record.UserFields;
            }
        }

        /// <summary>
        /// Active is the inverse of IsOnHold: setting Active to false puts the account on hold.
        /// </summary>
        public override bool Active
        {
            get { return !IsOnHold; }
            set { IsOnHold = !value; }

        }

        /// <summary>
        /// Assigning null clears both the ID and the cache without the unsaved check; any other
        /// value must already be saved.
        /// </summary>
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
                if (value == null)
                {
                    record.iSettlementTermsID = 0;
                    settlementTerms = null;
                    return;
                }

                RejectUnsaved(value);
                settlementTerms = value;
                record.iSettlementTermsID = value.ID;
            }
        }

        public void SetUserField(string fieldName, object fieldValue)
        {
            this.UserFields[fieldName] = fieldValue;
        }

        public object GetUserField(string fieldName)
        {
            return this.UserFields[fieldName];
        }

        /// <summary>
        /// Runs only when the tax defaults force supplier identification; either a tax number or a
        /// registration number is enough, and the ID number does not count.
        /// </summary>
        private void ForceTaxIdentification()
        {
            if (Defaults.Tax.ForceSupplierTaxIdentification)
            {
                if (string.IsNullOrEmpty(TaxNumber) && string.IsNullOrEmpty(Registration))
                    throw new EvolutionException("At least one type of Tax Identification needs to be specified.");
            }
        }

        /// <summary>
        /// When validation is on, each of the ID number, tax number and registration is checked
        /// only if it is filled in; the first invalid one throws, and the later ones are not
        /// checked.
        /// </summary>
        private void ValidateTaxIdentification()
        {
            string message = string.Empty;
            if (Defaults.Tax.ValidateSupplierTaxIdentification)
            {
                if (!string.IsNullOrEmpty(IDNumber))
                {
                    // The validator writes its text into message, but the exception thrown uses a
                    // fixed text instead.
                    if (!Internal.SARSTaxValidation.Modules10SARSValidID(IDNumber, ref message))
                        throw new EvolutionException("Invalid ID Number specified.");
                }

                if (!string.IsNullOrEmpty(TaxNumber))
                {
                    if (!Internal.SARSTaxValidation.Modules10SARSValidTax(TaxNumber, ref message))
                        throw new EvolutionException("Invalid Tax Number specified.");

                }

                if (!string.IsNullOrEmpty(Registration))
                {

                    if (!Internal.SARSTaxValidation.SARSValidRegistration(Registration, ref message))
                        throw new EvolutionException("Invalid Registration Number specified.");
                }
            }
        }

        /// <summary>
        /// Throws when the link collection reports a duplicated item, naming the account and item
        /// that the collection returns.
        /// </summary>
        private void ValidateLinkedInventoryItem()
        {
            string item = string.Empty;
            string sysItem = string.Empty;
            string account = string.Empty;

            if (!Utils.IsNullOrEmpty(LinkedInventory))
            {
                if (LinkedInventory.IsItemDuplicated(out item, out sysItem, out account))
                    throw new EvolutionException("Supplier : '{0}' already linked to inventory item : '{1}'.", account, item);
            }
        }
    }
}
