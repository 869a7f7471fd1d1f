/*
 * Wraps one general ledger account row with its validation and save rules. Properties read and
 * write a single DBAccounts record, and related objects (currency, tax types, parent account) are
 * loaded lazily from stored IDs and cached. Linking a parent turns the account into a sub-account:
 * it copies the parent's type and prefixes the parent's code with '>', and saving sets the parent
 * to level 1 and the child to level 2. OnSave checks code, type, uniqueness and level, builds the
 * attribute XML, then inserts. For an existing account it updates instead, and if the type changed
 * since loading it also rewrites the type on stored balance and budget rows.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;


namespace SyreTra
{
	/// <summary>
	/// Evolution GL Account.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class GLAccount : AccountBase
	{
		#region Fields

		/// <summary>
		/// The database Account object.
		/// </summary>
		private DBAccounts record = new DBAccounts();
		/// <summary>
		/// Type as read by _Get. OnSave compares against it to decide whether balance and budget
		/// rows need the new type; it stays Invalid (0) for a new account.
		/// </summary>
		private AccountType originalType;
		#endregion

		#region Constructors

		/// <summary>
		/// Initialise a default instance of the GLAccount object.
		/// </summary>
		public GLAccount() 
		{
			// New accounts start active; the loading constructors run this first and then
			// overwrite the record from the database.
			record.ActiveAccount = true;
		}

		/// <summary>
		/// Initialise the GLAccount object, and load the database Account object with the details of the specified account.
		/// </summary>
		/// <param name="id">ID of existing GL Account</param>
		public GLAccount(int id) : this() 
		{
			_Get(id);
		}

		public GLAccount(string code) : this()
		{
			// Single quotes are doubled so the code matches literally in the filter, for example
			// A'1 becomes A''1; a null code searches for an empty code.
			int id = DBAccounts.GetID(string.Format("Master_Sub_Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
			if (id==-1)
				throw new RecordNotExistsException(string.Format("GL Account '{0}' not found", code));

			_Get(id);
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Gets an existing account
		/// </summary>
		/// <param name="id"></param>
		internal void _Get(int id)
		{
			// An object already bound to a saved account can only reload that same ID, and a
			// non-positive ID is rejected before any database read.
			if (ID != 0 && ID != id)
				throw new EvolutionException("Cannot Get a GL Account when the object points to another account that has already been saved.");
			if (id <= 0)
				throw new EvolutionException("Invalid ID passed to GLAccount.Get.");
			record.Get(id);
			// Snapshot of the loaded type, used by the change check in OnSave.
			originalType = Type;
		}
		#endregion
		#region Public methods

		/// <summary>
		/// Gets the general account description, or the description and code if both are not empty.
		/// </summary>
		public override string ToString()
		{
			// With both code and description empty the base text is used; otherwise description
			// 'Sales' and code '1000' give 'Sales (1000)'.
			if (Code.Length + Description.Length == 0)
				return base.ToString();
			else
				return string.Format("{0} ({1})", Description, Code);
		}
		#endregion
		#region Properties
		#region server properties

		/// <summary>
		/// Returns the currency of the foreign bank account, or null for Local Accounts.
		/// </summary>
		public Currency Currency
		{
			get
			{
				// Cached after the first read. With no positive currency ID the result is null,
				// and since the cache stays null the check repeats on every call.
				if (currency == null)
				{
					if (record.iForeignBankCurrencyID > 0)
						currency = new Currency(record.iForeignBankCurrencyID);
					else
						currency=null;
				}
				return currency;
			}
		}
		private Currency currency;

		/// <summary>
		/// Returns true if the account has a Foreign Currency defined, false otherwise.
		/// </summary>
		public bool IsForeignCurrencyAccount
		{
			get { return record.iForeignBankCurrencyID != 0; }
		}

		/// <summary>
		/// Gets and sets the ID of the default credit note tax type of the GL account.
		/// </summary>
		public int DefaultCreditNoteTaxTypeID
		{
			get { return record.iTaxTypeCRNID; }
			set { record.iTaxTypeCRNID = value; }
		}

		/// <summary>
		/// Gets and sets the default credit note tax type of the GL account.
		/// </summary>
		public TaxRate DefaultCreditNoteTaxType
		{
			get
			{
				// The TaxRate is loaded once from the stored ID and cached separately from
				// DefaultCreditNoteTaxTypeID, so setting that ID directly does not replace an
				// object already read. With no ID the result is null.
				if (defaultCrnTaxType == null)
				{
					if (record.iTaxTypeCRNID > 0)
						defaultCrnTaxType = new TaxRate(record.iTaxTypeCRNID);
					else if (!this.AllowOnSalesDocuments)
						defaultCrnTaxType=null;
				}
				return defaultCrnTaxType;
			}
			set
			{
				defaultCrnTaxType = value;

				// Null clears the stored ID. A rate is accepted only while AllowOnSalesDocuments
				// is true, so set that flag before assigning.
				if (value == null)
					record.iTaxTypeCRNID=0;
				else if (AllowOnSalesDocuments)
					record.iTaxTypeCRNID = defaultCrnTaxType.ID;
				else
					throw new EvolutionException("The Tax Type cannot be set if the GLAccount is not Allow On Sales Documnets.");
			}
		}
		private TaxRate defaultCrnTaxType;

		/// <summary>
		/// Gets and sets the ID of the default goods received tax type of the GL account.
		/// </summary>
		public int DefaultGoodsReceivedTaxTypeID
		{
			get { return record.iTaxTypeGRVID; }
			set { record.iTaxTypeGRVID = value; }
		}

		/// <summary>
		/// Gets and sets the default goods received tax type of the GL account.
		/// </summary>
		public TaxRate DefaultGoodsReceivedTaxType
		{
			get
			{
				// Same lazy load as the credit note rate, keyed on the goods received ID.
				if (defaultGrvTaxType == null)
				{
					if (record.iTaxTypeGRVID > 0)
						defaultGrvTaxType = new TaxRate(record.iTaxTypeGRVID);
					else if (!this.AllowOnPurchasesDocuments)
						defaultGrvTaxType=null;
				}
				return defaultGrvTaxType;
			}
			set
			{
				defaultGrvTaxType = value;

				// Null clears the ID; a rate needs AllowOnPurchasesDocuments to be true first, or
				// the setter throws.
				if (value == null)
					record.iTaxTypeGRVID=0;
				else if (AllowOnPurchasesDocuments)
					record.iTaxTypeGRVID = defaultGrvTaxType.ID;
				else
					throw new EvolutionException("The Tax Type cannot be set if the GLAccount is not Allow On Purchases Documnets.");
			}
		}
		private TaxRate defaultGrvTaxType;

		/// <summary>
		/// Gets and sets the ID of the default invoicing tax type of the GL account.
		/// </summary>
		public int DefaultInvoicingTaxTypeID
		{
			get { return record.iTaxTypeINVID; }
			set { record.iTaxTypeINVID = value; }
		}

		/// <summary>
		/// Gets and sets the default invoicing tax type of the GL account.
		/// </summary>
		public TaxRate DefaultInvoicingTaxType
		{
			get
			{
				if (defaultInvTaxType == null)
				{
					if (record.iTaxTypeINVID > 0)
						defaultInvTaxType = new TaxRate(record.iTaxTypeINVID);
					else if (!this.AllowOnSalesDocuments)
						defaultInvTaxType=null;
				}
				return defaultInvTaxType;
			}
			set
			{
				defaultInvTaxType = value;

				// Null clears the invoicing ID; a non-null rate requires the sales flag.
				if (value == null)
					record.iTaxTypeINVID=0;
				else if (AllowOnSalesDocuments)
					record.iTaxTypeINVID = defaultInvTaxType.ID;
				else
					throw new EvolutionException("The Tax Type cannot be set if the GLAccount is not Allow On Sales Documnets.");
			}
		}
		private TaxRate defaultInvTaxType;

		/// <summary>
		/// Gets and sets the ID of the default return to supplier tax type of the GL account.
		/// </summary>
		public int DefaultReturnToSupplierTaxTypeID
		{
			get { return record.iTaxTypeRTSID; }
			set { record.iTaxTypeRTSID = value; }
		}

		/// <summary>
		/// Gets and sets the default return to supplier tax type of the GL account.
		/// </summary>
		public TaxRate DefaultReturnToSupplierTaxType
		{
			get
			{
				if (defaultRtsTaxType == null)
				{
					if (record.iTaxTypeRTSID > 0)
						defaultRtsTaxType = new TaxRate(record.iTaxTypeRTSID);
					else if (!this.AllowOnPurchasesDocuments)
						defaultRtsTaxType=null;
				}
				return defaultRtsTaxType;
			}
			set
			{
				defaultRtsTaxType = value;

				// Null clears the return-to-supplier ID; a non-null rate requires the purchases
				// flag.
				if (value == null)
					record.iTaxTypeRTSID=0;
				else if (AllowOnPurchasesDocuments)
					record.iTaxTypeRTSID = defaultRtsTaxType.ID;
				else
					throw new EvolutionException("The Tax Type cannot be set if the GLAccount is not Allow On Purchases Documnets.");
			}
		}
		private TaxRate defaultRtsTaxType;

		/// <summary>
		/// Gets or sets if the GLAccount can be used for invoicing
		/// </summary>
		public bool AllowOnSalesDocuments
		{
			get
			{
				return record.iAllowICSales;
			}
			set
			{
				record.iAllowICSales = value;

				// Turning sales off zeroes the invoice and credit note tax IDs; any TaxRate
				// objects already cached in those properties are left as they are.
				if (!value)
				{
					this.DefaultCreditNoteTaxTypeID=0;
					this.DefaultInvoicingTaxTypeID=0;
				}
			}
		}

		/// <summary>
		/// Gets or sets if the GLAccount can be used for purchasing
		/// </summary>
		public bool AllowOnPurchasesDocuments
		{
			get
			{
				return record.iAllowICPurchases;
			}
			set
			{
				record.iAllowICPurchases = value;

				// Turning purchases off zeroes the goods received and return-to-supplier tax IDs,
				// with the same cached-object caveat as sales.
				if (!value)
				{
					this.DefaultGoodsReceivedTaxTypeID=0;
					this.DefaultReturnToSupplierTaxTypeID=0;
				}
			}
		}

		/// <summary>
		/// Gets and sets the Parent account of the current account.
		/// </summary>
		public GLAccount SubAccountOfGLAccount
		{
			get
			{
				if (subAccountOfGLAccount == null)
				{
					// Loads the parent from SubAccOfLink once; zero marks a top-level account.
					if (record.SubAccOfLink>0)
						subAccountOfGLAccount = new GLAccount(record.SubAccOfLink);
					else
						subAccountOfGLAccount = null;
				}
				return subAccountOfGLAccount;
			}
			set
			{
				subAccountOfGLAccount = value;
				if (value == null)
					record.SubAccOfLink = 0;
				else
				{
					record.SubAccOfLink = subAccountOfGLAccount.ID;
					this.Type=subAccountOfGLAccount.Type;
					// This runs after the parent is cached, so the Code setter takes its
					// sub-account branch. Parent '1000' with code '010' gives Code '1000>010'.
					this.Code=subAccountOfGLAccount.Code + ">" + this.Code;
				}
			}
		}
		GLAccount subAccountOfGLAccount = null;
	    
		/// <summary>
		/// Gets and sets the Parent account of the current account.
		/// </summary>
		public int SubAccountOfGLAccountID
		{
			get
			{
				return record.SubAccOfLink;
			}
			set
			{
				// Returning early on the same ID keeps a repeated assignment from prefixing the
				// code again.
				if (value == record.SubAccOfLink)
					return; //its already set

				record.SubAccOfLink = value;
				// Routes through SubAccountOfGLAccount so the type and code prefix are applied. A
				// zero or negative ID reaches the GLAccount constructor, and _Get rejects it.
				SubAccountOfGLAccount=new GLAccount(value);
			}
		}			
		/// <summary>
		/// Indicates whether the GLAccount can be used to capture Journals.
		/// </summary>
		public bool AllowJournals
		{
			get { return record.Jr; }
			set 
			{
				if (record.Jr == value)
					return;			//Not being changed, so dont update.
				record.Jr = value; 
			}
		}

		#region Shared Properties
		#endregion
		#endregion

		#region Overriden properties

		/// <summary>
		/// Indicates which module this object belongs to
		/// </summary>
		public override Module Module
		{
			get
			{
				return Module.GL;
			}
		}
		/// <summary>
		/// Returns the account ID, or 0 if the account has not been saved to the database.
		/// </summary>
		public override int ID
		{
			// AccountLink is 0 until the record is inserted; OnSave uses that to choose between
			// insert and update.
			get { return record.AccountLink; }
		}

		/// <summary>
		/// Returns the account ID, or 0 if the account has not been saved to the database.
		/// </summary>
		public override long LongID
		{
			get { return record.AccountLink; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID=value;
		}
		/// <summary>
		/// Returns the Master account code, or empty string if the account does not have a Master account.
		/// </summary>
		public override string Code
		{
			get { return record.Master_Sub_Account; }
			set 
			{
				// A top-level account copies the code into the code, account, description and
				// extended description fields. A sub-account keeps the full code and strips the
				// parent part from the rest: '1000>010' under parent '1000' leaves Account as
				// '>010' and both descriptions as '010'.
				if (this.SubAccountOfGLAccount==null)
					record.Description= record.Master_Sub_Account = record.Account = record.cExtDescription= value; 
				else
				{
					record.Master_Sub_Account=value;
					record.Account=value.Replace(this.SubAccountOfGLAccount.Code,"");
					record.Description=value.Replace(this.SubAccountOfGLAccount.Code + ">","");
					record.cExtDescription=value.Replace(this.SubAccountOfGLAccount.Code + ">","");
				}

				
			}
		}
		/// <summary>
		/// Returns the the account general description.
		/// </summary>
		public override string Description
		{
			get { return record.Description; }
			// Writes the extended description as well so both fields stay equal; setting Code
			// overwrites both again.
			set { record.cExtDescription = record.Description = value; }
		}
		/// <summary>
		/// Gets and sets the account type.
		/// </summary>
		public AccountType Type
		{
			get { return (AccountType)record.iAccountType; }
			set { record.iAccountType = (int)value; }
		}
		/// <summary>
		/// Indicates whether the account is active or not.
		/// </summary>
		public override bool Active
		{
			get
			{
				return record.ActiveAccount;									
			}
			set
			{
				record.ActiveAccount = value;
			}
		}
		#endregion
		#endregion

		#region Attribute methods and properties
		/// <summary>
		/// Indicates whether the account is an attribute.
		/// </summary>
		public bool IsAttribute
		{
			get
			{
				// Any non-zero attribute group ID counts; HasVariableAttributes uses the same
				// test.
				return record.iAttributeGroupID != 0;
			}
		}

		/// <summary>
		/// Indicates whether the account has variable attributes.
		/// </summary>
		public bool HasVariableAttributes
		{
			get
			{
				return record.iAttributeGroupID != 0;
			}
		}

		/// <summary>
		/// Gets the account's attribute group ID
		/// </summary>
		public int AttributeGroupID
		{
			get
			{
				return record.iAttributeGroupID;
			}
		}

		/// <summary>
		/// Sets the account's Attribute Type Group. Existing accounts may not be changed.
		/// </summary>
		public AttributeGroupType AttributeGroupType
		{
			set
			{
				// Only an unsaved account, or one without an attribute group, may take a new group
				// type. A null value is ignored and keeps any earlier one. The type is held in
				// memory until OnSave builds attributes from it.
				if (ID != 0 && IsAttribute)
					throw new EvolutionException("An existing account's attribute group configuration may not be altered.");

				if (value != null)
				{
					attributeGroupType = value;					
				}
			}
		}	
	

		AttributeGroup _attributeGroup = null;
		AttributeCollection _attributes = null;
		AttributeGroupType attributeGroupType = null;

		/// <summary>
		/// Gets or sets the account's Attribute Group
		/// </summary>
		internal AttributeGroup AttributeGroup
		{
			get
			{
				// Deserialises the stored XML on first use; without XML the group stays null.
				if (_attributeGroup == null && record.xAttribute != null)
					_attributeGroup = AttributesSerialization.DeserializeGroup((string)record.xAttribute);
				return _attributeGroup;
			}
			set
			{
				_attributeGroup = value;	
				// Also sets the group ID from the group's string ID, and int.Parse throws if that
				// ID is not numeric.
				record.iAttributeGroupID = int.Parse(_attributeGroup.GroupID);
			}
		}

		/// <summary>
		/// Adds an attribute for each type value of the group type to the account's attributes.
		/// </summary>
		/// <param name="attGroupType"></param>
		private void AddAtrributeCollection(AttributeGroupType attGroupType)
		{
			Attribute attribute = null;

			// Each type value of the group becomes one attribute with version '1', string forms of
			// its IDs and entry type, and its tracking flags.
			foreach (AttributeTypeValue atv in attGroupType.AttributeTypeValue)
			{
				attribute = new Attribute()
				{
					Version = "1",
					Entry = Convert.ToString(atv.EntryTypes),
					AttributeEntryType = atv.EntryTypes, 
					TypeID = Convert.ToString(atv._typeID),
					TypeName = atv._typeName,
					ValueID = Convert.ToString(atv._valueID),
					Value = atv._valueValue,
					TrackBalances = atv.TrackBalances,
					TrackQuantity = atv.TrackQty,
					TrackCost = atv.TrackCost
				};

				Attributes.Add(attribute);
			}
		}

		/// <summary>
		/// Checks that every forced fixed attribute has a value.
		/// </summary>
		/// <param name="attGroupType"></param>
		private static void ValidateFixedAttributes(AttributeGroupType attGroupType)
		{
			foreach (AttributeTypeValue atv in attGroupType.AttributeTypeValue)
			{
				// Fails on the first fixed, forced entry whose value equals the empty string,
				// compared without regard to case.
				if ((atv.EntryTypes == AttributeEntryType.Fixed) && 
					(string.Compare(atv._valueValue, string.Empty, true) == 0) && 
					atv.ForceEntry)
					throw new EvolutionException(string.Format("Please enter a value for forced Fixed Attribute '{0}'", atv._typeName));
			}
		}

		/// <summary>
		/// Sets the default attribute type and attribute type values for the account.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value"></param>
		public void SetDefaultAttributeValue(string type, string value)
		{
			// Each lookup returns -1 on no match, and each miss throws its own message.
			int attTypeId = AttributeType.FindByName(type);
			if (attTypeId == -1)
				throw new EvolutionException(String.Format("Attribute type '{0}' not found", type));

			int valueId = AttributeValue.FindByValue(value);
			if (valueId == -1)
				throw new EvolutionException(string.Format("Attribute value '{0}' not found", value));

			// Needs the group type to be set through AttributeGroupType first; otherwise
			// attributeGroupType is null when its Code is read.
			int agt = AttributeGroupType.FindByGroupType(attributeGroupType.Code, type);
			if (agt == -1)
				throw new EvolutionException(string.Format("Attribute type '{0}' cannot be set for group '{1}'", type, attributeGroupType.Code));

			int agtvId = AttributeTypeValue.FindByTypeValue(type, value);
			if (agtvId == -1)
				throw new EvolutionException(string.Format("Attribute type '{0}' and value '{1}' not found", type, value));

			// The IDs found above serve only as existence checks. The group type is updated with a
			// new type and value pair, and OnSave writes it to the account.
			attributeGroupType.AttributeTypeValue.Update(new AttributeTypeValue(type, value));
		}

		#region Internal properties
		/// <summary>
		/// Gets or sets the XML attribute definition of the account
		/// </summary>
		internal object xAttribute
		{
			get { return record.xAttribute; }
			set { record.xAttribute = value; }
		}
		#endregion

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Set the attributes
		/// </summary>
		private void InitiateAttributes()
		{
			// Runs on every save. With a group type, it validates forced fixed values, appends
			// attributes, converts the type into an attribute group (which sets the group ID) and
			// stores its XML. Without one, the XML is set to an empty string unless the account
			// already has an attribute group.
			if (attributeGroupType != null)
			{
				ValidateFixedAttributes(attributeGroupType);
				AddAtrributeCollection(attributeGroupType);

				AttributeGroup = AttributesHelper.AttributeGroupToXml(attributeGroupType);
				xAttribute = AttributesSerialization.SerializeGroup(AttributeGroup);
			}
			else if (!IsAttribute)
				xAttribute = string.Empty;
		}

		/// <summary>
		/// Gets the account's attributes.
		/// </summary>
		private AttributeCollection Attributes
		{
			get
			{
				// Created on first access and bound to this account.
				if (_attributes == null)
				{
					_attributes = new AttributeCollection(this);
				}

				return _attributes;
			}
		}
		#endregion

		#region Shared methods
		
		/// <summary>
		/// Find an G/L account.
		/// </summary>
		/// <param name="criteria">Search criteria</param>
		/// <returns>ID of the account. -1 if no account matches the specified criteria.</returns>
		public static int Find(string criteria)
		{
			return DBAccounts.GetID(criteria);
		}

		/// <summary>
		/// Find a G/L account by the account code.
		/// </summary>
		/// <param name="code">GL Account code</param>
		/// <returns>ID of the account. -1 if no account with the specified code is found.</returns>
		public static int FindByCode(string code)
		{
			// Quotes are doubled as in the code constructor. The match is on the full code, so a
			// sub-account needs its 'parent>child' form.
			return Find(string.Format("Master_Sub_Account = '{0}'", (code ?? string.Empty).Replace("'", "''")));
		}

		/// <summary>
		/// Find a GL Account and return it as a GLAccount object, or null if the criteria is not met.
		/// </summary>
		/// <param name="criteria">Search criteria</param>
		/// <returns>GLAccount object if an account matches the specified criteria, null otherwise.</returns>
		public static GLAccount Get(string criteria)
		{
			int id = Find(criteria);
			// -1 from Find means no match and yields null instead of an exception.
			return (id == -1) ? null: new GLAccount(id);
		}

		/// <summary>
		/// Find a GL Account by the account code and return it as a GLAccount object, or null if the account code
		/// is not found.
		/// </summary>
		/// <param name="code">GL account code</param>
		/// <returns>GLAccount object if an account with the specified code is found, null otherwise.</returns>
		public static GLAccount GetByCode(string code)
		{
			int id = FindByCode(code);
			return (id == -1) ? null: new GLAccount(id);
		}

		internal class GLAccountTypeHelper
		{
			public static string GetDescription(AccountType type)
			{
				// Indexed by the enum's numeric value, so the array must follow AccountType order.
				// 0 (Invalid) maps to an empty string, and a value outside 0 to 31 throws
				// IndexOutOfRangeException.
				return typeDescription[(int)type];
			}

			private static string[] typeDescription = new string[]{"",
																		"Bank", 
																		"Expense",
																		"Current Asset",
																		"Income",
																		"Current Liability",
																		"Long Term Liability",
																		"Capital",
																		"Fixed Asset",
																		"Trading Income",
																		"Trading Expense",
																		"Accumulated Profit",
																		"Tax Expense",
																		"Unallocated IS",
																		"Dividends Paid",
																		"Dividends Received",
																		"Profit Loss on Sale of Non-Current Asset",
																		"Interest Paid",
																		"Profit Loss On Exchange",
																		"Unallocated BS",
																		"Shareholders Loan",
																		"Other Long Term Liabilities",
																		"Investments",
																		"Other Fixed Assets",
																		"Inventory",
																		"Accounts Receivable",
																		"Accounts Payable",
																		"Taxation",
																		"Deferred Tax",
																		"Non Distributable Reserves",
																		"Non Current Asset",
																		"Intangible Asset"};

		}

		/// <summary>
		/// GL account types.
		/// </summary>
		public enum AccountType
		{
			/// <summary>
			/// Numeric values are stored in iAccountType and index the descriptions in
			/// GLAccountTypeHelper.
			/// </summary>
			Invalid = 0,
			Bank = 1,
			Expense = 2,
			CurrentAsset = 3,
			Income = 4,
			CurrentLiability = 5,
			LongTermLiability = 6,
			Capital = 7,
			FixedAsset = 8,
			TradingIncome = 9,
			TradingExpense = 10,
			AccumulatedProfit = 11,
			TaxExpense = 12,
			UnallocatedIS = 13,
			DividendsPaid = 14,
			DividendsRec = 15,
			ProfLossOnNonCurrAssetSale = 16,
			InterestPaid = 17,
			ProfLossOnExchange = 18,
			UnallocatedBS = 19,
			ShareHoldersLoan = 20,
			OtherLongTermLiabilities = 21,
			Investments = 22,
			OthFixedAssets = 23,
			Inventory = 24,
			AccountsReceivable = 25,
			AccountsPayable = 26,
			Taxation = 27,
			DeferredTax = 28,
			NonDistribReserves = 29,
			NonCurrentAsset = 30,
			IntangibleAsset = 31
		}

		/// <summary>
		/// Sets levels for a parent-child link: the child becomes level 2, its parent level 1, and
		/// any saved account that others point to becomes level 1. Linking fails if the parent
		/// already has transactions or is itself a sub-account.
		/// </summary>
		private void ValidateAccountLevel()
		{
			//this validates that the main account has no transactions assigned to it, if so, if will throw an exception
			if ((SubAccountOfGLAccountID>0) && (GLTransaction.List(string.Format("Accountlink = {0}", SubAccountOfGLAccountID)).Rows.Count>0))
				throw new EvolutionException("The Main account has got Transactions assigned to it, please link the accounts in Evolution instead");

			if ((SubAccountOfGLAccountID>0) && (this.record.AccountLevel!=2))			
				this.record.AccountLevel=2; 			
			if ((SubAccountOfGLAccountID>0) && (this.SubAccountOfGLAccount.record.AccountLevel!=1))
			{				
				if (this.SubAccountOfGLAccount.record.AccountLevel==2)
					throw new EvolutionException("A Sub Account cannot be linked to another Sub Account");

				// A fresh copy of the parent is loaded and saved at once, before this account is
				// written. The cached SubAccountOfGLAccount keeps its old level in memory.
				GLAccount bp = new GLAccount(this.SubAccountOfGLAccountID);
				bp.record.AccountLevel=1;				
				bp.Save();
			}
			// After the child checks, an account that other accounts already name as parent is
			// forced to level 1.
			if ((this.ID>0) && (GLAccount.List(string.Format("SubAccOfLink = {0}", this.ID)).Rows.Count>0))			
				this.record.AccountLevel=1;						
		}

		protected internal override void OnSave()
		{
			#region Checks

			// The checks run in this order and throw before this account is written;
			// ValidateAccountLevel may already have saved the parent.
			if (Code.Length == 0)
			{
				throw new EvolutionException("Account code cannot be empty.");
			}
			
			if (Type==AccountType.Invalid)
				throw new EvolutionException("The GL account's Type needs to be set.");

			// Passes the ID found for this code, or -1, to the base duplicate check.
			RejectDuplicate(FindByCode(this.Code), new EvolutionException("GL account with code '{0}' already exists.", Code));

			ValidateAccountLevel();
			#endregion

			// The attribute XML is built only after validation, so a rejected save never reaches
			// it.
			InitiateAttributes();

			// ID 0 means the account was never inserted. Both branches stamp the current local
			// time before writing.
			if (ID == 0)
			{
				record.dAccountsTimeStamp = DateTime.Now;
				record.Insert();
			}
			else
			{			
				#region If the Type was changed, update the history as well
				//If the account type changed, the account has associated historic values that need to be updated too.
				if (originalType != this.Type)
				{
					//Update the balances
					DBAccBlnc balRec = new DBAccBlnc();
					// Each balance row of this account is loaded into one reused record, given the
					// new type and updated on its own.
					DataTable balSetRow = DBAccBlnc.List(string.Empty, SqlQueryBuilder.Condition.Equals("iAccBlncAccountID", ID));
					foreach (DataRow r in balSetRow.Rows)
					{
						balRec.Get(r);
						balRec.iAccBlncAccountType = (int)Type;
						balRec.Update();
					}

					//Update the budgets
					DBBudgets bdgtRec = new DBBudgets();
					// Budget rows get the same per-row type rewrite as balances.
					DataTable bdgtRow = DBBudgets.List(string.Empty, SqlQueryBuilder.Condition.Equals("iBudgetAccountID", ID));
					foreach (DataRow r in bdgtRow.Rows)
					{
						bdgtRec.Get(r);
						bdgtRec.iBudgetAccountType = (int)Type;
						bdgtRec.Update();
					}
				}
				#endregion
				record.dAccountsTimeStamp = DateTime.Now;
				record.Update();
			}
		}

		/// <summary>
		/// Joins the account type table so criteria can filter on type columns. The join condition
		/// refers to the account table as core, and ValidateAccountLevel uses this to find child
		/// accounts.
		/// </summary>
		public static DataTable List(string criteria)
		{
			string acctypeAlias = string.Format("{0}.{1} = {2}.{3}", 
				"core", "iAccountType", 
				"acctype", "idGLAccountType");
			string ac = string.Format("join {0} {1} on {2}", "_etblGLAccountTypes", "acctype", acctypeAlias);
			return DBAccounts.List(ac, criteria);
		}
		#endregion
	}
}
