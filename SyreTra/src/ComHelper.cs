namespace SyreTra
{
	using System;
	using System.IO;
	using System.Data;
	using System.Data.SqlClient;
	using System.Reflection;
	using System.Runtime.InteropServices;

	using Common;
	using Database = Internal.Database;

	/// <summary>
	/// COM-Visible helper methods.
	/// </summary>
	[ComSourceInterfaces(typeof(IComHelper))]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("CD7C0346-8BF8-4430-A9CF-4995149CB9FE")]
	public class ComHelper : IComHelper
	{
		/// <summary>
		/// Initializes a new instance of the ComHelper class.
		/// </summary>
		public ComHelper()
		{
		}

		/// <summary>
		/// Creates a connection to the common/system database specified.
		/// </summary>
		/// <param name="connectionString">The connection string that contains all the information to connect to the database.</param>
		/// <exception cref="SyreTra.DatabaseException">The database could not be opened or the server version is not supported.</exception>
		public void CreateCommonDBConnection(string connectionString)
		{
			// This must run before any record is read, because every lookup on this helper goes
			// through DatabaseContext.
			DatabaseContext.CreateCommonDBConnection(connectionString);
		}

		/// <summary>
		/// Sets the license.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="authKey">The authkey.</param>
		public void SetLicense(string serialNumber, string authKey)
		{
			DatabaseContext.SetLicense(serialNumber, authKey);
		}
		
		/// <summary>
		/// Creates a connection to the specified database.
		/// </summary>
		/// <param name="connectionString">The connection string that contains all the information to connect to the database.</param>
		/// <exception cref="SyreTra.DatabaseException">The database could not be opened or the server version is not supported.</exception>
		public void CreateConnection(string connectionString)
		{
			DatabaseContext.CreateConnection(connectionString);
		}

		/// <summary>
		/// Gets a value indicating whether the common/system database connection is open.
		/// </summary>
		public bool IsCommonConnectionOpen
		{
			get
			{
				return DatabaseContext.IsCommonConnectionOpen;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the connection is open.
		/// </summary>
		public bool IsConnectionOpen
		{
			get
			{
				return DatabaseContext.IsConnectionOpen;
			}
		}

		/// <summary>
		/// Sets the branch via the database ID of the branch.
		/// </summary>
		/// <param name="branchID">The database ID of the branch.</param>
		public void SetBranchContext(int branchID)
		{
			// This applies the context with no check, while SetBranchContextByCode first rejects a
			// code it cannot find.
			DatabaseContext.SetBranchContext(branchID);
		}

		/// <summary>
		/// Determines whether this is a standard registration of evolution.
		/// </summary>
		/// <returns>True if it is a standard registration; otherwise returns false.</returns>
		public bool IsStandardRegistration()
		{
			// The registration counts as standard only if the System module is present. With no
			// modules registered the result is false.
			foreach (Common.Registration.ModuleRegistration.Module module in SyreTra.Internal.RegistrationUtil.ModulesRegistered)
			{
				if (module == Common.Registration.ModuleRegistration.Module.System)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether this registration of evolution includes warehousing.
		/// </summary>
		/// <returns>True if the registration has warehousing; false otherwise.</returns>
		public bool IsWarehousingRegistered()
		{
			foreach (Common.Registration.ModuleRegistration.Module module in SyreTra.Internal.RegistrationUtil.ModulesRegistered)
			{
				if (module == Common.Registration.ModuleRegistration.Module.Warehouse)
				{
					return true;
				}
			}

			return false;
		}

		#region Agent

		/// <summary>
		/// Change the current agent.
		/// </summary>
		/// <param name="agentID">The agent ID.</param>
		public void SetCurrentAgent(int agentID)
		{
			// A new Agent is built from the ID and becomes the current agent, so an unknown ID is
			// not caught here.
			DatabaseContext.CurrentAgent = new Agent(agentID);
		}

		/// <summary>
		/// Gets an agent with the specified name.
		/// </summary>
		/// <param name="name">The agent name.</param>
		/// <returns>The agent object.</returns>
		public Agent GetAgentByName(string name)
		{
			return new Agent(name);
		}

		/// <summary>
		/// Finds an agent with a specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria to use.</param>
		/// <returns>The agent ID.</returns>
		public int FindAgent(string criteria)
		{
			return Agent.Find(criteria);
		}

		/// <summary>
		/// Finds an agent based on the name.
		/// </summary>
		/// <param name="name">The name of the agent.</param>
		/// <returns>The agent ID or -1 if not found.</returns>
		public int FindAgentByNAme(string name)
		{
			return Agent.FindByName(name);
		}
		#endregion

		#region Branch

		/// <summary>
		/// Sets the branch context by using the branch code.
		/// </summary>
		/// <param name="branchCode">The code of the branch.</param>
		/// <exception cref="SyreTra.EvolutionException">A branch with the specified code was not found.</exception>
		public void SetBranchContextByCode(string branchCode)
		{
			int branchID = Branch.FindByCode(branchCode);
			// FindByCode gives -1 when no branch has the code. This throws then so the branch
			// context is never set to -1.
			if (branchID == -1)
			{
				throw new EvolutionException(string.Format("A branch with code '{0}' was not found.", branchCode));
			}
			
			DatabaseContext.SetBranchContext(branchID);
		}

		/// <summary>
		/// Gets a Branch by its code.
		/// </summary>
		/// <param name="code">The branch code.</param>
		/// <returns>The branch object.</returns>
		public Branch GetBranchByCode(string code)
		{
			return new Branch(code);
		}

		/// <summary>
		/// Finds a branch with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The branch ID.</returns>
		public int FindBranch(string criteria)
		{
			return Branch.Find(criteria);
		}

		/// <summary>
		/// Finds the branch using its code.
		/// </summary>
		/// <param name="code">The code of the branch.</param>
		/// <returns>The branch ID.</returns>
		public int FindBranchByCode(string code)
		{
			return Branch.FindByCode(code);
		}
		#endregion

		#region Global
		/// <summary>
		/// Start a Global Transaction.
		/// </summary>
		public void BeginTran()
		{
			// The transaction belongs to the shared DatabaseContext, so it must be ended with
			// CommitTran or RollbackTran.
			DatabaseContext.BeginTran();
		}

		/// <summary>
		/// Starts a new batch by resetting the batch numbers for AR Cash, AP Cash, Inventory and Journal batches.
		/// </summary>
		public void StartNewBatch()
		{
			SyreTra.Defaults.StartNewBatch();
		}
		#endregion

		#region Global Transaction
		/// <summary>
		/// Commits the transaction.
		/// </summary>
		public void CommitTran()
		{
			DatabaseContext.CommitTran();
		}

		/// <summary>
		/// Rolls the transaction back.
		/// </summary>
		public void RollbackTran()
		{
			DatabaseContext.RollbackTran();
		}
		#endregion

		#region Defaults
		/// <summary>
		/// Gets the Assembly version.
		/// </summary>
		public string AssemblyVersion
		{
			get
			{
				return SyreTra.Defaults.AssemblyVersion;
			}
		}


		/// <summary>
		/// Gets the number of users registered for "RMS" evolution for this executable.
		/// </summary>
		[Obsolete("No longer registered")]
		public int RmsUsers
		{
			get
			{
				// This is a fixed value, so it no longer reflects any registration.
				return 99;
			}
		}
		
		/// <summary>
		/// Gets the date than the registration expires.
		/// </summary>
		public DateTime RegistrationExpiryDate
		{
			get
			{
				return SyreTra.Defaults.RegistrationExpiryDate;
			}
		}

		/// <summary>
		/// Gets the current evolution database version.
		/// </summary>
		public string CurrentEvolutionDatabaseVersion
		{
			get
			{
				return DatabaseContext.CurrentDatabaseVersion;
			}
		}

		/// <summary>
		/// Gets the evolution database version that the ERP is compatible with.
		/// </summary>
		public string CompatibleEvolutionDatabaseVersion
		{
			get
			{
				return DatabaseContext.CompatibleDatabaseVersion;
			}
		}
		#endregion

		#region User
		/// <summary>
		/// Authenticates a user given their user name and password.
		/// </summary>
		/// <param name="agentName">The agent name.</param>
		/// <param name="password">The agent password.</param>
		/// <returns>True if the login credentials are valid; otherwise returns false.</returns>
		public bool AuthenticateAgent(string agentName, string password)
		{
			return Agent.Authenticate(agentName, password);
		}
		#endregion

		#region User fields
		/// <summary>
		/// Sets a value of a user field given the key value.
		/// </summary>
		/// <param name="fields">A FieldCollection object obtained from another object such as a ARAccount or a SalesOrder.</param>
		/// <param name="key">The key value of the user field to save. This value typically comes from the first character of each field title.</param>
		/// <param name="value">The value of the field.</param>
		public void SetUserFieldValue(object fields, string key, object value)
		{
			(fields as FieldCollection)[key] = value;
		}
		#endregion

		#region General Ledger

		/// <summary>
		/// Returns a list of general ledger accounts that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of accounts. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of accounts that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the number, description and balance of each account will be returned.
		/// </p>
		/// </remarks>
		public string GetGLAccountListAsXML(string criteria)
		{
			// The criteria are passed straight into the WHERE clause, so callers must quote and
			// escape any text values.
			return this.dataTableToXml(GLAccount.List(criteria));
		}

		/// <summary>
		/// Gets a general ledger account record by its code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The general ledger account object.</returns>
		public GLAccount GetGLAccount(string code)
		{
			return new GLAccount(code);
		}

		/// <summary>
		/// Gets a general ledger transaction by its ID.
		/// </summary>
		/// <param name="id">The transaction ID.</param>
		/// <returns>The GLTransaction object.</returns>
		public GLTransaction GetGLTransaction(int id)
		{
			return new GLTransaction(id);
		}

		/// <summary>
		/// Finds general ledger account ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The account ID.</returns>
		public int FindGLAccount(string criteria)
		{
			return GLAccount.Find(criteria);
		}

		/// <summary>
		/// Finds the general ledger account ID using account code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The account ID.</returns>
		public int FindGLAccountByCode(string code)
		{
			return GLAccount.FindByCode(code);
		}


		/// <summary>
		/// Returns a list of general ledger transactions that match the given criteria.
		/// </summary>
		/// <param name="account">The account to list the transactions for.</param>
		/// <param name="criteria">The criteria used to select a subset of transactions. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of transactions that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public string GetGLTransactionsAsXml(GLAccount account, string criteria)
		{
			return this.dataTableToXml(GLTransaction.List(account, criteria));
		}
		#endregion

		#region Cash batch
		/// <summary>
		/// Gets a cash batch given its code.
		/// </summary>
		/// <param name="code">The code of the batch.</param>
		/// <returns>The CashbookBatch object.</returns>
		public CashbookBatch GetCashbookBatch(string code)
		{
			return new CashbookBatch(code);
		}

		/// <summary>
		/// Gets the cashbook batch ID with a specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The cashbook batch ID.</returns>
		public int FindCashbookBatch(string criteria)
		{
			return CashbookBatch.Find(criteria);
		}

		/// <summary>
		/// Gets the cashbook batch ID using a specified code.
		/// </summary>
		/// <param name="code">The code of the cashbook batch.</param>
		/// <returns>The cashbook batch ID.</returns>
		public int FindCashbookBatchByCode(string code)
		{
			return CashbookBatch.FindByCode(code);
		}
		#endregion

		#region Journal batch
		/// <summary>
		/// Gets a journal batch given its code.
		/// </summary>
		/// <param name="code">The code of the batch.</param>
		/// <returns>The JournalBatch object.</returns>
		public JournalBatch GetJournalBatch(string code)
		{
			return new JournalBatch(code);
		}

		/// <summary>
		/// Finds a journal batch with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The journal batch ID.</returns>
		public int FindJournalBatch(string criteria)
		{
			return JournalBatch.Find(criteria);
		}

		/// <summary>
		/// Finds a journal batch using its code as the criteria.
		/// </summary>
		/// <param name="code">Code of the journal batch.</param>
		/// <returns>The journal batch ID.</returns>
		public int FindJournalBatchByCode(string code)
		{
			return JournalBatch.FindByCode(code);
		}
		#endregion

		#region Customer
		/// <summary>
		/// Returns a list of AR accounts that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of accounts. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>The list of accounts that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the account ID, name and balance of each account will be returned.
		/// </p>
		/// </remarks>
		public string GetARListAsXML(string criteria)
		{
			return this.dataTableToXml(Customer.List(criteria));
		}

		/// <summary>
		/// Returns a list of AR accounts that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of accounts. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <param name="sortOrder">The sort order of the accounts. This should contain an SQL "ORDER BY" clause excluding the words "ORDER BY".</param>
		/// <returns>The list of accounts that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the account ID, name and balance of each account will be returned.
		/// </p>
		/// </remarks>
		public string GetARListAsXML(string criteria, string sortOrder)
		{
			return this.dataTableToXml(Customer.List(criteria, sortOrder));
		}

		/// <summary>
		/// Gets a Customer record given its code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The Customer object.</returns>
		public Customer GetARAccount(string code)
		{
			return new Customer(code);
		}

		/// <summary>
		/// Gets a Customer group record given its code.
		/// </summary>
		/// <param name="code">The code of the group.</param>
		/// <returns>The Customer group object.</returns>
		public CustomerGroup GetARGroup(string code)
		{
			return new CustomerGroup(code);
		}

		/// <summary>
		/// Gets a customer transaction by its ID.
		/// </summary>
		/// <param name="id">The transaction ID.</param>
		/// <returns>The Customer transaction object.</returns>
		public CustomerTransaction GetARTransaction(int id)
		{
			return new CustomerTransaction(id);
		}

		/// <summary>
		/// Finds the account ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The account ID.</returns>
		public int FindARAccount(string criteria)
		{
			return Customer.Find(criteria);
		}

		/// <summary>
		/// Finds the account ID using the account code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The accountID.</returns>
		public int FindARAccountByCode(string code)
		{
			return Customer.FindByCode(code);
		}

		/// <summary>
		/// Finds a customer group ID given specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The customer group ID.</returns>
		public int FindARGroup(string criteria)
		{
			return CustomerGroup.Find(criteria);
		}

		/// <summary>
		/// Finds a customer group ID using the code of the group.
		/// </summary>
		/// <param name="code">The code of the group.</param>
		/// <returns>The group ID.</returns>
		public int FindARGroupByCode(string code)
		{
			return CustomerGroup.FindByCode(code);
		}


		/// <summary>
		/// Returns a list of customer transactions that match the given criteria.
		/// </summary>
		/// <param name="account">The Customer object to list the transactions for.</param>
		/// <param name="criteria">The criteria used to select a subset of transactions. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of transactions that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public string GetARTransactionsAsXml(Customer account, string criteria)
		{
			return this.dataTableToXml(CustomerTransaction.List(account, criteria));
		}
		#endregion

		#region Supplier
		/// <summary>
		/// Returns a list of AP accounts that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of accounts. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>The list of accounts that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the account ID, name and balance of each account will be returned.
		/// </p>
		/// </remarks>
		public string GetAPListAsXML(string criteria)
		{
			return this.dataTableToXml(Supplier.List(criteria));
		}

		/// <summary>
		/// Gets a Supplier record given its code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The Supplier object.</returns>
		public Supplier GetAPAccount(string code)
		{
			return new Supplier(code);
		}

		/// <summary>
		/// Gets a supplier group record given its code.
		/// </summary>
		/// <param name="code">The code of the group.</param>
		/// <returns>The supplier group object.</returns>
		public SupplierGroup GetAPGroup(string code)
		{
			return new SupplierGroup(code);
		}

		/// <summary>
		/// Gets a supplier transaction by its ID.
		/// </summary>
		/// <param name="id">The transaction ID.</param>
		/// <returns>The supplier transaction object.</returns>
		public SupplierTransaction GetAPTransaction(int id)
		{
			return new SupplierTransaction(id);
		}

		/// <summary>
		/// Finds the account ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The account ID.</returns>
		public int FindAPAccount(string criteria)
		{
			return Supplier.Find(criteria);
		}

		/// <summary>
		/// Finds the account ID using the account code.
		/// </summary>
		/// <param name="code">The code of the account.</param>
		/// <returns>The accountID.</returns>
		public int FindAPAccountByCode(string code)
		{
			return Supplier.FindByCode(code);
		}

		/// <summary>
		/// Finds a supplier group ID given specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The supplier group ID.</returns>
		public int FindAPGroup(string criteria)
		{
			return SupplierGroup.Find(criteria);
		}

		/// <summary>
		/// Finds a supplier group ID using the code of the group.
		/// </summary>
		/// <param name="code">The code of the group.</param>
		/// <returns>The group ID.</returns>
		public int FindAPGroupByCode(string code)
		{
			return SupplierGroup.FindByCode(code);
		}

		/// <summary>
		/// Finds an inventory transaction ID given the document type and other criteria.
		/// </summary>
		/// <param name="docType">The document type of the document.</param>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The document number of the inventory transaction.</returns>
		public long FindInventoryDocument(DocumentType docType, string criteria)
		{
			// The document type is joined to the caller's criteria with "and", so the criteria
			// must be a non-empty condition. For example, type 4 with "OrderNum = 'X1'" gives
			// "DocType = 4 and OrderNum = 'X1'".
			return SyreTra.OrderBase.Find(string.Format("DocType = {0} and ", (int) docType) + criteria);
		}

		/// <summary>
		/// Returns a list of supplier transactions that match the given criteria.
		/// </summary>
		/// <param name="account">The Supplier object to list the transactions for.</param>
		/// <param name="criteria">The criteria used to select a subset of transactions. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of transactions that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public string GetAPTransactionsAsXml(Supplier account, string criteria)
		{
			return this.dataTableToXml(SupplierTransaction.List(account, criteria));
		}
		#endregion

		#region Pricing
		/// <summary>
		/// Gets a PriceList record given its name.
		/// </summary>
		/// <param name="name">The name of the list.</param>
		/// <returns>The PriceList object.</returns>
		public PriceList GetPriceList(string name)
		{
			return new PriceList(name);
		}
		#endregion

		#region Stock Item

		/// <summary>
		/// Returns a list of inventory items that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of inventory items. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>The list of inventory items that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the inventory item code, name and on hand balance of each inventory item will be returned.
		/// </p>
		/// </remarks>
		public string GetStockItemListAsXML(string criteria)
		{
			return this.dataTableToXml(InventoryItem.List(criteria));
		}

		/// <summary>
		/// Returns a list of inventory items that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of inventory items. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <param name="sortOrder">The sort order of the inventory items. This should contain an SQL "ORDER BY" clause excluding the words "ORDER BY".</param>
		/// <returns>The list of inventory items that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the inventory item code, name and on hand balance of each inventory item will be returned.
		/// </p>
		/// </remarks>
		public string GetStockItemListAsXML(string criteria, string sortOrder)
		{
			return this.dataTableToXml(InventoryItem.List(criteria, sortOrder));
		}

		/// <summary>
		/// Gets an inventory item record given its code.
		/// </summary>
		/// <param name="code">The code of the inventory item.</param>
		/// <returns>The InventoryItem object.</returns>
		public InventoryItem GetStockItem(string code)
		{
			return new InventoryItem(code);
		}

		/// <summary>
		/// Finds inventory item with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The inventory item ID.</returns>
		public int FindStockItem(string criteria)
		{
			return InventoryItem.Find(criteria);
		}

		/// <summary>
		/// Finds the inventory item ID using the inventory item code.
		/// </summary>
		/// <param name="code">The code of the inventory item.</param>
		/// <returns>The inventory item ID.</returns>
		public int FindStockItemByCode(string code)
		{
			return InventoryItem.FindByCode(code);
		}

		/// <summary>
		/// Gets an inventory group record given its code.
		/// </summary>
		/// <param name="code">The code of the group.</param>
		/// <returns>The InventoryGroup object.</returns>
		public InventoryGroup GetStockGroup(string code)
		{
			return new InventoryGroup(code);
		}

		/// <summary>
		/// Finds the inventory group ID using specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The inventory group ID.</returns>
		public int FindStockGroup(string criteria)
		{
			return InventoryGroup.Find(criteria);
		}

		/// <summary>
		/// Finds the inventory group ID using the group code.
		/// </summary>
		/// <param name="code">Code of the inventory group.</param>
		/// <returns>The inventory group ID.</returns>
		public int FindStockGroupByCode(string code)
		{
			return InventoryGroup.FindByCode(code);
		}
		#endregion

		#region Sales order
		/// <summary>
		/// Gets a SalesOrder record given the order number.
		/// </summary>
		/// <param name="orderNumber">The 10-digit order number.</param>
		/// <returns>The SalesOrder object.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public SalesOrder GetSalesOrder(string orderNumber)
		{
			return new SalesOrder(orderNumber);
		}

		/// <summary>
		/// Returns a list of archived sales orders that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of sales orders. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of sales orders that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the order number, date of the sales order and the vendor will be returned.
		/// </p>
		/// </remarks>
		public string GetArchivedListAsXML(string criteria)
		{
			return this.dataTableToXml(SalesOrder.ListArchived(criteria));
		}
		#endregion

		#region Purchase order
		/// <summary>
		/// Gets a PurchaseOrder record given the order number.
		/// </summary>
		/// <param name="orderNumber">The 10-digit order number.</param>
		/// <returns>The PurchaseOrder object.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public PurchaseOrder GetPurchaseOrder(string orderNumber)
		{
			return new PurchaseOrder(orderNumber);
		}

		/// <summary>
		/// Gets a PurchaseOrder record given the order number.
		/// </summary>
		/// <param name="orderNumber">The 10-digit order number.</param>
		/// <param name="grvNumber">The 10-digit order number.</param>
		/// <returns>The PurchaseOrder object.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		public PurchaseOrder GetSupplierInvoice(string orderNumber, string grvNumber)
		{
			return new PurchaseOrder(orderNumber, grvNumber);
		}

		/// <summary>
		/// Returns a list of archived purchase orders that match the given criteria as XML.
		/// </summary>
		/// <param name="criteria">The criteria used to select a subset of purchase orders. This should contain an SQL "WHERE" clause excluding the word "WHERE".</param>
		/// <returns>A list of purchase orders that match a given criteria.</returns>
		/// <exception cref="SyreTra.DatabaseException">An error occurred accessing the database.</exception>
		/// <remarks>
		/// <p>
		/// Only the order number, date of the purchase order and the supplier will be returned.
		/// </p>
		/// </remarks>
		public string GetArchivedPurchaseOrderListAsXML(string criteria)
		{
			return this.dataTableToXml(PurchaseOrder.ListArchived(criteria));
		}
		#endregion

		/// <summary>
		/// Processes a document using a custom reference number.
		/// </summary>
		/// <param name="document">The customer order / supplier order / transfer or adjustment document.</param>
		/// <param name="reference">The reference string.</param>
		/// <returns>The order number processing into.</returns>
		public string ProcessDocumentWithCustomReference(OrderBase document, string reference)
		{
			return document.Process(reference);
		}

		/// <summary>
		/// Processes the stock in a Supplier Order with a custom reference.
		/// </summary>
		/// <param name="purchaseOrder">The supplier order.</param>
		/// <param name="reference">The reference string.</param>
		/// <returns>The supplier invoice number.</returns>
		public string ProcessStockWithCustomReference(PurchaseOrder purchaseOrder, string reference)
		{
			return purchaseOrder.ProcessStock(reference);
		}

		/// <summary>
		/// Completes a document using a custom reference number.
		/// </summary>
		/// <param name="document">The customer order / supplier order / transfer or adjustment document.</param>
		/// <param name="reference">The reference string.</param>
		/// <returns>The order number or supplier invoice number completed into.</returns>
		public string CompleteDocumentWithCustomReference(OrderBase document, string reference)
		{
			return document.Complete(reference);
		}

		#region Warehouse
		/// <summary>
		/// Gets a warehouse record given its code.
		/// </summary>
		/// <param name="code">The code of the warehouse.</param>
		/// <returns>The Warehouse object.</returns>
		public Warehouse GetWarehouseByCode(string code)
		{
			return new Warehouse(code);
		}

		/// <summary>
		/// Gets a Warehouse by its database ID.
		/// </summary>
		/// <param name="id">The database ID of the warehouse.</param>
		/// <returns>The warehouse object.</returns>
		public Warehouse GetWarehouseByID(int id)
		{
			return new Warehouse(id);
		}

		/// <summary>
		/// Gets a WarehouseContext by its warehouse code.
		/// </summary>
		/// <param name="item">The InventoryItem object for which to get the warehouse context.</param>
		/// <param name="code">The warehouse code of the context.</param>
		/// <returns>The WarehouseContext object.</returns>
		public WarehouseContext GetWarehouseContextByCode(InventoryItem item, string code)
		{
			// This, GetWarehouseContextByWarehouse and GetWarehouseContextByID all use the same
			// indexer on WarehouseContexts, picking the overload by key type.
			return item.WarehouseContexts[code];
		}

		/// <summary>
		/// Gets a WarehouseContext by its warehouse.
		/// </summary>
		/// <param name="item">The InventoryItem object for which to get the warehouse context.</param>
		/// <param name="whse">The warehouse for which to get the warehouse context.</param>
		/// <returns>The WarehouseContext object.</returns>
		public WarehouseContext GetWarehouseContextByWarehouse(InventoryItem item, Warehouse whse)
		{
			return item.WarehouseContexts[whse];
		}

		/// <summary>
		/// Gets a WarehouseContext by its warehouse ID.
		/// </summary>
		/// <param name="item">The InventoryItem object for which to get the warehouse context.</param>
		/// <param name="id">The warehouse ID for which to get the warehouse context.</param>
		/// <returns>The WarehouseContext object.</returns>
		public WarehouseContext GetWarehouseContextByID(InventoryItem item, int id)
		{
			return item.WarehouseContexts[id];
		}

		/// <summary>
		/// Gets a lot object by its lot number.
		/// </summary>
		/// <param name="inventoryItem">The InventoryItem object to get the lot for.</param>
		/// <param name="code">The lot number of the lot object to be returned.</param>
		/// <returns>The Lot object.</returns>
		public Lot GetLotByCode(InventoryItem inventoryItem, string code) 
		{
			return new Lot(code, inventoryItem);
		}

		/// <summary>
		/// Gets a bin location record given its code.
		/// </summary>
		/// <param name="code">The code of the bin location.</param>
		/// <returns>The InventoryBin object.</returns>
		public InventoryBin GetBinLocation(string code)
		{
			return new InventoryBin(code);
		}

		/// <summary>
		/// Finds a bin location with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The bin location ID.</returns>
		public int FindBinLocation(string criteria)
		{
			return InventoryBin.Find(criteria);
		}

		/// <summary>
		/// Finds a bin location ID using its code.
		/// </summary>
		/// <param name="code">The code of the bin location.</param>
		/// <returns>The bin location ID.</returns>
		public int FindBinLocationByCode(string code)
		{
			// This lookup is by the bin's name, which plays the role of its code.
			return InventoryBin.FindByName(code);
		}
		#endregion

		#region Unit of measure
		/// <summary>
		/// Gets a Unit record given its code.
		/// </summary>
		/// <param name="code">The code of the unit.</param>
		/// <returns>The Unit object.</returns>
		public Unit GetUnitByCode(string code)
		{
			return new Unit(code);
		}

		/// <summary>
		/// Gets a Unit by its database ID.
		/// </summary>
		/// <param name="id">The database ID of the unit.</param>
		/// <returns>The unit object.</returns>
		public Unit GetUnitByID(int id)
		{
			return new Unit(id);
		}

		/// <summary>
		/// Gets a unit category record given its code.
		/// </summary>
		/// <param name="code">The code of the category.</param>
		/// <returns>The Unit Category object.</returns>
		public UnitCategory GetUnitCategoryByCode(string code)
		{
			return new UnitCategory(code);
		}

		/// <summary>
		/// Gets a Unit Category by its database ID.
		/// </summary>
		/// <param name="id">The database ID of the unit category.</param>
		/// <returns>The unit category object.</returns>
		public UnitCategory GetUnitCategoryByID(int id)
		{
			return new UnitCategory(id);
		}

		/// <summary>
		/// Finds a unit ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The unit ID.</returns>
		public int FindUnit(string criteria)
		{
			return Unit.Find(criteria);
		}

		/// <summary>
		/// Finds a unit category ID with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The unit category ID.</returns>
		public int FindUnitCategory(string criteria)
		{
			return UnitCategory.Find(criteria);
		}
		#endregion

		#region JobCard
		/// <summary>
		/// Gets a JobCard record given its code.
		/// </summary>
		/// <param name="code">The code of the Job Card.</param>
		/// <returns>The Job card object.</returns>
		public JobCard GetJobCard(string code)
		{
			return new JobCard(code);
		}

		/// <summary>
		/// Finds job card ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The job card ID.</returns>
		public int FindJobCard(string criteria)
		{
			return JobCard.Find(criteria);
		}

		/// <summary>
		/// Finds a job card ID using the job card code.
		/// </summary>
		/// <param name="code">The code of the job card.</param>
		/// <returns>The job card ID.</returns>
		public int FindJobCardByCode(string code)
		{
			return JobCard.FindByCode(code);
		}
		#endregion

		#region Warehouse IBT
		/// <summary>
		/// Gets the WarehouseIBT object.
		/// </summary>
		/// <param name="code">The code of the WIBT.</param>
		/// <returns>The WarehouseIBT object.</returns>
		public WarehouseIBT GetWarehouseIBT(string code)
		{
			return new WarehouseIBT(code);
		}

		/// <summary>
		/// Finds warehouse IBT ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The warehouse IBT ID.</returns>
		public int FindWarehouseIBT(string criteria)
		{
			return WarehouseIBT.Find(criteria);
		}

		/// <summary>
		/// Finds a warehouse IBT ID using the IBT code.
		/// </summary>
		/// <param name="code">The code of the IBT.</param>
		/// <returns>The warehouse IBT ID.</returns>
		public int FindWarehouseIBTByCode(string code)
		{
			return WarehouseIBT.FindByCode(code);
		}
		#endregion

		/// <summary>
		/// Composes an Address object.
		/// </summary>
		/// <param name="line1">The value of the first line.</param>
		/// <param name="line2">The value of the second line.</param>
		/// <param name="line3">The value of the third line.</param>
		/// <param name="line4">The value of the fourth line.</param>
		/// <param name="line5">The value of the fifth line.</param>
		/// <param name="postalCode">The postal code.</param>
		/// <returns>The address object that was created.</returns>
		public Address Address(string line1, string line2, string line3, string line4, string line5, string postalCode)
		{
			return new Address(line1, line2, line3, line4, line5, postalCode);
		}

		#region Transaction Codes
		/// <summary>
		/// Gets a TransactionCode object.
		/// </summary>
		/// <param name="module">The module for which this is a transaction code.</param>
		/// <param name="code">The code of the transaction code.</param>
		/// <returns>The transaction code object.</returns>
		public TransactionCodeBase GetTransactionCode(Module module, string code)
		{
			// This builds the same TransactionCode as GetTransCode but returns it as the base
			// type.
			return new TransactionCode(module, code);
		}

		/// <summary>
		/// Gets a TransactionCode object.
		/// </summary>
		/// <param name="module">The module for which this is a transaction code.</param>
		/// <param name="code">The code of the transaction code.</param>
		/// <returns>The transaction code object.</returns>
		public TransactionCode GetTransCode(Module module, string code)
		{
			return new TransactionCode(module, code);
		}

		/// <summary>
		/// Gets a Job transaction object.
		/// </summary>
		/// <param name="tranSource">The source of the job transaction code.</param>
		/// <param name="code">The code of the job transaction code.</param>
		public JobTransactionCode GetJobTransactionCode(JobDetail.TransactionSource tranSource, string code)
		{
			return new JobTransactionCode(tranSource, code);
		}
		#endregion

		#region Tax rate
		/// <summary>
		/// Gets a TaxRate object.
		/// </summary>
		/// <param name="code">The code of the tax rate.</param>
		/// <returns>The tax rate object.</returns>
		public TaxRate GetTaxRate(string code)
		{
			return new TaxRate(code);
		}
		#endregion

		#region Sales Representative
		/// <summary>
		/// Gets a SalesRepresentative object.
		/// </summary>
		/// <param name="code">The code of the sales rep.</param>
		/// <returns>The sales representative object.</returns>
		public SalesRepresentative GetSalesRepresentative(string code)
		{
			return new SalesRepresentative(code);
		}

		/// <summary>
		/// Finds sales representative ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The sales rep ID.</returns>
		public int FindSalesRepresentative(string criteria)
		{
			return SalesRepresentative.Find(criteria);
		}

		/// <summary>
		/// Finds the sales rep ID using the its code.
		/// </summary>
		/// <param name="code">The code of the rep.</param>
		/// <returns>The sales rep ID.</returns>
		public int FindSalesRepresentativeByCode(string code)
		{
			return SalesRepresentative.FindByCode(code);
		}
		#endregion

		#region Projects
		/// <summary>
		/// Gets a Project object.
		/// </summary>
		/// <param name="code">The code of the Project.</param>
		/// <returns>The project object.</returns>
		public Project GetProjectByCode(string code)
		{
			return new Project(code);
		}

		/// <summary>
		/// Finds project ID with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The project ID.</returns>
		public int FindProject(string criteria)
		{
			return Project.Find(criteria);
		}

		/// <summary>
		/// Finds a project ID using a project code.
		/// </summary>
		/// <param name="code">The code of the project.</param>
		/// <returns>The project ID.</returns>
		public int FindProjectByCode(string code)
		{
			return Project.FindByCode(code);
		}
		#endregion

		#region Incidents

		/// <summary>
		/// Gets an Incident object.
		/// </summary>
		/// <param name="reference">The reference of the Incident.</param>
		/// <returns>The incident object.</returns>
		public Incident GetIncidentByCode(string reference)
		{
			return new Incident(reference);
		}


		/// <summary>
		/// Finds incident ID with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The incident ID.</returns>
		public int FindIncident(string criteria)
		{
			return Incident.Find(criteria);
		}

		/// <summary>
		/// Gets an IncidentCategory object.
		/// </summary>
		/// <param name="description">The description of the IncidentCategory.</param>
		/// <returns>The incident category object.</returns>
		public IncidentCategory GetIncidentCategoryByDescription(string description)
		{
			return new IncidentCategory(description);
		}

		/// <summary>
		/// Finds incident category ID with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The incident category ID.</returns>
		public int FindIncidentCategory(string criteria)
		{
			return IncidentCategory.Find(criteria);
		}

		/// <summary>
		/// Finds the incident category ID using its description.
		/// </summary>
		/// <param name="description">The description of the IncidentCategory.</param>
		/// <returns>The incident category ID.</returns>
		public int FindIncidentCategoryByDescription(string description)
		{
			return IncidentCategory.FindByDescription(description);
		}

		/// <summary>
		/// Gets an IncidentType object.
		/// </summary>
		/// <param name="description">The description of the IncidentType.</param>
		/// <returns>The incident type object.</returns>
		public IncidentType GetIncidentTypeByDescription(string description)
		{
			return new IncidentType(description);
		}

		/// <summary>
		/// Gets a Priority object.
		/// </summary>
		/// <param name="description">The description of the priority.</param>
		/// <returns>The priority object.</returns>
		public Priority GetPriorityByDescription(string description)
		{
			return new Priority(description);
		}

		/// <summary>
		/// Finds priority ID with specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The priority ID.</returns>
		public int FindPriority(string criteria)
		{
			return Priority.Find(criteria);
		}

		#endregion


		#region Utility routines - not COM-enabled
		/// <summary>
		/// Converts a DataTable to its XML representation.
		/// </summary>
		/// <param name="table">The DataTable to convert.</param>
		/// <returns>The XML representation of the DataTable.</returns>
		private string dataTableToXml (DataTable table)
		{
			// WriteXml needs a table name for its row elements, so an unnamed table gets "Record".
			if (table.TableName.Length == 0) table.TableName = "Record";

			MemoryStream stream;
			StreamReader reader;
			string result;

			stream = new MemoryStream();
			table.WriteXml(stream);
			reader = new StreamReader(stream);
			// The stream has to be rewound after the write, because otherwise the reader starts at
			// the end and returns an empty string.
			stream.Position = 0;
			result = reader.ReadToEnd();

			return result;
		}
		#endregion
		
		#region Workers
		/// <summary>
		/// Gets a Worker object given its code.
		/// </summary>
		/// <param name="code">The code of the worker.</param>
		/// <returns>The worker object.</returns>
		public Worker GetWorkerByCode(string code)
		{
			return new Worker(code);
		}

		/// <summary>
		/// Finds worker ID with specified criteria
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The worker ID.</returns>
		public int FindWorker(string criteria)
		{
			return Worker.Find(criteria);
		}

		/// <summary>
		/// Finds a worker ID using the code of the worker.
		/// </summary>
		/// <param name="code">The code of the worker.</param>
		/// <returns>The worker ID.</returns>
		public int FindWorkerByCode(string code)
		{
			return Worker.FindByCode(code);
		}
		#endregion
		#region Customer Batch
		/// <summary>
		/// Gets a customer batch given its code.
		/// </summary>
		/// <param name="code">The code of the batch.</param>
		/// <returns>The CustomerBatch object.</returns>
		public CustomerBatch GetCustomerBatchByCode(string code)
		{
			return new CustomerBatch(code);
		}

		/// <summary>
		/// Gets the customer batch ID with a specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The customer batch ID.</returns>
		public int FindCustomerBatch(string criteria)
		{
			return CustomerBatch.Find(criteria);
		}

		/// <summary>
		/// Gets the Customer batch ID using its code.
		/// </summary>
		/// <param name="code">The code of the Customer batch.</param>
		/// <returns>The Customer batch ID.</returns>
		public int FindCustomerBatchByCode(string code)
		{
			// The batch code is looked up as the batch number.
			return CustomerBatch.FindByNumber(code);
		}
		#endregion
		#region Supplier Batch
		/// <summary>
		/// Gets a supplier batch given its code.
		/// </summary>
		/// <param name="code">The code of the batch.</param>
		/// <returns>The SupplierBatch object.</returns>
		public SupplierBatch GetSupplierBatchByCode(string code)
		{
			return new SupplierBatch(code);
		}

		/// <summary>
		/// Gets the Supplier batch ID with a specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The Supplier batch ID.</returns>
		public int FindSupplierBatch(string criteria)
		{
			return SupplierBatch.Find(criteria);
		}

		/// <summary>
		/// Gets the Supplier batch ID using its code.
		/// </summary>
		/// <param name="code">The code of the Supplier batch.</param>
		/// <returns>The Supplier batch ID.</returns>
		public int FindSupplierBatchByCode(string code)
		{
			return SupplierBatch.FindByNumber(code);
		}
		#endregion
	}
}
