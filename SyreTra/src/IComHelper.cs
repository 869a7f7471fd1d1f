using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Common;

namespace SyreTra
{
    /// <summary>
    /// Public methods and properties exposed to COM interop and Excel in Evolution.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4ED5580F-F020-4F3B-B60D-908AFD5D9323")]
    public interface IComHelper
    {
        // Creation methods

        /// <summary>
        /// Creates a connection to the common database
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        void CreateCommonDBConnection(String connectionString);

        /// <summary>
        /// Set license key
        /// </summary>
        /// <param name="serialNumber">Serial Number</param>
        /// <param name="authKey">Authorization Key</param>
        void SetLicense(String serialNumber, String authKey);

        /// <summary>
        /// Creates a connection to the company database
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        void CreateConnection(String connectionString);

        /// <summary>
        /// Identifies if there is an active connection with the common database
        /// </summary>
        bool IsCommonConnectionOpen { get; }

        /// <summary>
        /// Identifies if there is an active connection with the company database
        /// </summary>
        bool IsConnectionOpen { get; }

        /// <summary>
        /// Load Branch on a multi-branch database
        /// </summary>
        /// <param name="branchID">Branch ID</param>
        void SetBranchContext(int branchID);

        /// <summary>
        /// Checks if the version of Evolution that is registered is standard edition.
        /// </summary>
        /// <returns>Returns true if Evolution is registered with the standard edition; otherwise false</returns>
        bool IsStandardRegistration();

        /// <summary>
        /// Checks if Evolution is registered for Warehouse Management
        /// </summary>
        /// <returns>Returns true if Warehouse Management is registered</returns>
        bool IsWarehousingRegistered();

        /// <summary>
        /// Resets the current agent
        /// </summary>
        /// <param name="agentID">ID of the agent</param>
        void SetCurrentAgent(int agentID);

        /// <summary>
        /// Loads and authenticates a given agent by agent name
        /// </summary>
        /// <param name="name">Name of the agent</param>
        /// <returns>Agent object</returns>
        Agent GetAgentByName(string name);

        /// <summary>
        /// Finds agents based on the criteria and returns the ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindAgent(string criteria);

        /// <summary>
        /// Finds agents based on the name and returns the ID of the record
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindAgentByNAme(string name);

        /// <summary>
        /// Load Branch on a multi-branch database
        /// </summary>
        /// <param name="branchCode">Branch Code</param>
        void SetBranchContextByCode(string branchCode);

        /// <summary>
        /// Loads and authenticates a given branch by branch code
        /// </summary>
        /// <param name="code">Code of the branch</param>
        /// <returns>Branch object</returns>
        Branch GetBranchByCode(string code);

        /// <summary>
        /// Finds branches based on the criteria and returns the ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindBranch(string criteria);

        /// <summary>
        /// Finds branches based on the code and returns the ID of the record
        /// </summary>
        /// <param name="code">Branch Code</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindBranchByCode(string code);

        /// <summary>
        /// Begins a database transaction
        /// </summary>
        void BeginTran();

        /// <summary>
        /// Starts a new batch.
        /// Inventory batches are treated differently to other modules batches.
        /// Records being created after a call to this method are grouped into a new batch
        /// </summary>
        void StartNewBatch();

        /// <summary>
        /// Commits a database transaction
        /// </summary>
        void CommitTran();

        /// <summary>
        /// Rolls a database transaction back
        /// </summary>
        void RollbackTran();

        /// <summary>
        /// Gets the Evolution version number in the form of Major.Minor.Build.Revision
        /// </summary>
        string AssemblyVersion { get; }

        /// <summary>
        /// Gets the number of RMS users registered
        /// </summary>
        [Obsolete("No longer registered")]
        int RmsUsers { get; }

        /// <summary>
        /// Gets the ability expiry date for registration
        /// </summary>
        DateTime RegistrationExpiryDate { get; }

        /// <summary>
        /// Gets the current version of the database that is installed
        /// </summary>
        string CurrentEvolutionDatabaseVersion { get; }

        /// <summary>
        /// Gets the minimum version of the database that is compatible with the installed version of the business logic .NET methods
        /// </summary>
        string CompatibleEvolutionDatabaseVersion { get; }

        /// <summary>
        /// Checks if the agent exists by name, and authenticates the password, and if so sets the current agent
        /// </summary>
        /// <param name="agentName">Name of the agent</param>
        /// <param name="password">Evolution password of the agent</param>
        /// <returns>True if the agent is valid; otherwise false</returns>
        bool AuthenticateAgent(String agentName, String password);
        
        /// <summary>
        /// Sets a value for a custom field with a given key
        /// </summary>
        /// <param name="fields">Custom Fields (coll)</param>
        /// <param name="key">Key Name</param>
        /// <param name="value">Value</param>
        void SetUserFieldValue(object fields, string key, object value);
        
        // GL Account and GL Transaction methods

        /// <summary>
        /// Lists GL Accounts based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetGLAccountListAsXML(string criteria);

        /// <summary>
        /// Loads and spawns a GL Account by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>GLAccount object</returns>
        GLAccount GetGLAccount(string code);

        /// <summary>
        /// Loads and spawns a GL Transaction given its ID
        /// </summary>
        /// <param name="id">GL Trans ID</param>
        /// <returns>GLTransaction object</returns>
        GLTransaction GetGLTransaction(int id);

        /// <summary>
        /// Finds GL Account based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindGLAccount(string criteria);

        /// <summary>
        /// Finds GL Account based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindGLAccountByCode(string code);

        // Transaction

        /// <summary>
        /// Get list of GL transactions for an account (leave account blank for all accounts)
        /// </summary>
        /// <param name="account">GL Account</param>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of GL transactions in XML</returns>
        string GetGLTransactionsAsXml(GLAccount account, string criteria);

        // Batches
        /// <summary>
        /// Loads and spawns a cashbook batch
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>CashbookBatch object or null if not found</returns>
        CashbookBatch GetCashbookBatch(string code);

        /// <summary>
        /// Finds cashbook batch based on the criteria and returns the ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindCashbookBatch(string criteria);

        /// <summary>
        /// Finds cashbook batch based on the code and returns the ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindCashbookBatchByCode(string code);

        /// <summary>
        /// Loads and spawns a journal batch
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>JournalBatch object or null if not found</returns>
        JournalBatch GetJournalBatch(string code);

        /// <summary>
        /// Finds journal batch based on the criteria and returns the ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindJournalBatch(string criteria);

        /// <summary>
        /// Finds journal batch based on the code and returns the ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID for the record or 0 if not found</returns>
        int FindJournalBatchByCode(string code);

        // AR Account and Customer Transaction methods
        
        /// <summary>
        /// Lists Customer Accounts based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetARListAsXML(string criteria);

        /// <summary>
        /// Lists Customer Accounts based on the given criteria and sort order.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <param name="sortOrder">Sort order separated by commas</param>
        /// <returns>List of records in XML format</returns>
        string GetARListAsXML(string criteria, string sortOrder);

        /// <summary>
        /// Loads and spawns an AR Account by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>Customer object</returns>
        Customer GetARAccount(string code);

        /// <summary>
        /// Loads and spawns an AR group by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>CustomerGroup object</returns>
        CustomerGroup GetARGroup(string code);

        /// <summary>
        /// Loads and spawns an Customer Transaction given its ID
        /// </summary>
        /// <param name="id">Customer Trans ID</param>
        /// <returns>CustomerTransaction object</returns>
        CustomerTransaction GetARTransaction(int id);

        /// <summary>
        /// Finds AR Account based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindARAccount(string criteria);

        /// <summary>
        /// Finds AR Account based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindARAccountByCode(string code);

        /// <summary>
        /// Finds AR Group based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindARGroup(string criteria);

        /// <summary>
        /// Finds AR Group based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindARGroupByCode(string code);

        // Transaction

        /// <summary>
        /// Get list of AR transactions for a customer (leave account blank for all customers)
        /// </summary>
        /// <param name="account">Customer Account</param>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of customer transactions in XML</returns>
        string GetARTransactionsAsXml(Customer account, string criteria);

        // AP Account and Supplier Transaction methods
        
        /// <summary>
        /// Lists Supplier Accounts based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetAPListAsXML(string criteria);

        /// <summary>
        /// Loads and spawns an AP Account by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>Supplier object</returns>
        Supplier GetAPAccount(string code);

        /// <summary>
        /// Loads and spawns an AP group by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>SupplierGroup object</returns>
        SupplierGroup GetAPGroup(string code);

        /// <summary>
        /// Loads and spawns an Supplier Transaction given its ID
        /// </summary>
        /// <param name="id">Supplier Trans ID</param>
        /// <returns>SupplierTransaction object</returns>
        SupplierTransaction GetAPTransaction(int id);

        /// <summary>
        /// Finds AP Account based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindAPAccount(string criteria);

        /// <summary>
        /// Finds AP Account based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindAPAccountByCode(string code);

        /// <summary>
        /// Finds AP Group based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindAPGroup(string criteria);

        /// <summary>
        /// Finds AP Group based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindAPGroupByCode(string code);

        /// <summary>
        /// Finds inventory document based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="docType">Document Type</param>
        /// <param name="criteria">Criteria</param>
        /// <returns>Doc ID or 0 if not found</returns>
        long FindInventoryDocument(DocumentType docType, string criteria);

        // Transaction

        /// <summary>
        /// Get list of AP transactions for a supplier (leave account blank for all suppliers)
        /// </summary>
        /// <param name="account">Supplier Account</param>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of supplier transactions in XML</returns>
        string GetAPTransactionsAsXml(Supplier account, string criteria);

        // Price List
        PriceList GetPriceList(string name);
        
        // Stock item and Stock Transaction methods
        
        /// <summary>
        /// Lists Stock Items based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetStockItemListAsXML(string criteria);

        /// <summary>
        /// Lists Stock Items based on the given criteria and sort order.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <param name="sortOrder">Sort order separated by commas</param>
        /// <returns>List of records in XML format</returns>
        string GetStockItemListAsXML(string criteria, string sortOrder);

        /// <summary>
        /// Loads and spawns an Stock Item by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>InventoryItem object</returns>
        InventoryItem GetStockItem(string code);

        /// <summary>
        /// Finds Stock Item based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindStockItem(string criteria);

        /// <summary>
        /// Finds Stock Item based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindStockItemByCode(string code);

        /// <summary>
        /// Loads and spawns an Stock Group by code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>Stockgroup object</returns>
        InventoryGroup GetStockGroup(string code);

        /// <summary>
        /// Finds Stockgroup based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindStockGroup(string criteria);

        /// <summary>
        /// Finds Stockgroup based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindStockGroupByCode(string code);
        
        /// <summary>
        /// Loads and spawns a Sales Order given an order number
        /// </summary>
        /// <param name="orderNumber">Order Number</param>
        /// <returns>Order object</returns>
        SalesOrder GetSalesOrder(string orderNumber);

        /// <summary>
        /// Lists Archived Orders based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetArchivedListAsXML(string criteria);

        /// <summary>
        /// Loads and spawns a Purchase Order given an order number
        /// </summary>
        /// <param name="orderNumber">Order Number</param>
        /// <returns>Order object</returns>
        PurchaseOrder GetPurchaseOrder(string orderNumber);

        /// <summary>
        /// Loads and spawns a Purchase Order given an Invoice number and GRV number
        /// </summary>
        /// <param name="orderNumber">Order Number</param>
        /// <param name="grvNumber">GRV Number</param>        
        /// <returns>Order object</returns>
        PurchaseOrder GetSupplierInvoice(string orderNumber, String grvNumber);

        /// <summary>
        /// Lists Archived Purchase Orders based on the given criteria.
        /// Criteria should be in the form of a SQL Query or should follow the format Field1=Value1&Field2=Value2
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>List of records in XML format</returns>
        string GetArchivedPurchaseOrderListAsXML(string criteria);

        /// <summary>
        /// Save a document with a custom reference
        /// </summary>
        string ProcessDocumentWithCustomReference(OrderBase document, String reference);

        /// <summary>
        /// Save stock with a custom reference
        /// </summary>
        string ProcessStockWithCustomReference(PurchaseOrder purchaseOrder, String reference);

        /// <summary>
        /// Completes a document without updating any inventory quantities. Assign a custom reference
        /// </summary>
        string CompleteDocumentWithCustomReference(OrderBase document, String reference);

        // Warehouse methods
        
        /// <summary>
        /// Loads and spawns a warehouse given its code
        /// </summary>
        /// <param name="code">Warehouse Code</param>
        /// <returns>Warehouse object</returns>
        Warehouse GetWarehouseByCode(string code);

        /// <summary>
        /// Loads and spawns a warehouse given its ID
        /// </summary>
        /// <param name="id">Warehouse ID</param>
        /// <returns>Warehouse object</returns>
        Warehouse GetWarehouseByID(int id);

        /// <summary>
        /// Loads and spawns a stock item warehouse context given its whse code
        /// </summary>
        /// <param name="item">Inventory Item</param>
        /// <param name="code">Warehouse Code</param>
        /// <returns>WarehouseContext object</returns>
        WarehouseContext GetWarehouseContextByCode(InventoryItem item, string code);

        /// <summary>
        /// Loads and spawns a stock item warehouse context given its whse 
        /// </summary>
        /// <param name="item">Inventory Item</param>
        /// <param name="whse">Warehouse</param>
        /// <returns>WarehouseContext object</returns>
        WarehouseContext GetWarehouseContextByWarehouse(InventoryItem item, Warehouse whse);

        /// <summary>
        /// Loads and spawns a stock item warehouse context given its whse ID
        /// </summary>
        /// <param name="item">Inventory Item</param>
        /// <param name="id">Warehouse ID</param>
        /// <returns>WarehouseContext object</returns>
        WarehouseContext GetWarehouseContextByID(InventoryItem item, int id);

        /// <summary>
        /// Loads and spawns a stock item lot given its lot code
        /// </summary>
        /// <param name="inventoryItem">Inventory Item</param>
        /// <param name="code">Lot Code</param>
        /// <returns>Lot object</returns>
        Lot GetLotByCode(InventoryItem inventoryItem, string code);

        /// <summary>
        /// Loads and spawns a inventory bin location given its code
        /// </summary>
        /// <param name="code">Bin Location</param>
        /// <returns>InventoryBin object</returns>
        InventoryBin GetBinLocation(string code);

        /// <summary>
        /// Find bin location based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindBinLocation(string criteria);

        /// <summary>
        /// Finds bin location based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindBinLocationByCode(string code);

        /// <summary>
        /// Loads and spawns a Unit by code
        /// </summary>
        /// <param name="code">Unit Code</param>
        /// <returns>Unit object</returns>
        Unit GetUnitByCode(string code);

        /// <summary>
        /// Loads and spawns a Unit by ID
        /// </summary>
        /// <param name="id">Unit ID</param>
        /// <returns>Unit object</returns>
        Unit GetUnitByID(int id);

        /// <summary>
        /// Loads and spawns a UnitCategory by code
        /// </summary>
        /// <param name="code">UnitCategory Code</param>
        /// <returns>UnitCategory object</returns>
        UnitCategory GetUnitCategoryByCode(string code);

        /// <summary>
        /// Loads and spawns a UnitCategory by ID
        /// </summary>
        /// <param name="id">UnitCategory ID</param>
        /// <returns>UnitCategory object</returns>
        UnitCategory GetUnitCategoryByID(int id);

        /// <summary>
        /// Find Unit based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindUnit(string criteria);

        /// <summary>
        /// Find UnitCategory based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindUnitCategory(string criteria);

        // Job Costing

        /// <summary>
        /// Loads and spawns a Job Card given its code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>JobCard object</returns>
        JobCard GetJobCard(string code);

        /// <summary>
        /// Finds Job Card based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindJobCard(string criteria);

        /// <summary>
        /// Finds Job Card based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>        
        int FindJobCardByCode(string code);

        // Warehouse Inter-Branch Transfers

        /// <summary>
        /// Loads and spawns a warehouse inter-branch transfer given its code
        /// </summary>
        /// <param name="code">IBT Code</param>
        /// <returns>WarehouseIBT object</returns>
        WarehouseIBT GetWarehouseIBT(string code);

        /// <summary>
        /// Finds warehouse inter-branch transfer based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindWarehouseIBT(string criteria);

        /// <summary>
        /// Finds warehouse inter-branch transfer based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindWarehouseIBTByCode(string code);

        // Junk Classes

        /// <summary>
        /// Constructs an Address
        /// </summary>
        /// <param name="line1">Address Line 1</param>
        /// <param name="line2">Address Line 2</param>
        /// <param name="line3">Address Line 3</param>
        /// <param name="line4">Address Line 4</param>
        /// <param name="line5">Address Line 5</param>
        /// <param name="postalCode">Postal Code</param>
        /// <returns>Address object</returns>
        Address Address(string line1, string line2, string line3, string line4, string line5, string postalCode);

        /// <summary>
        /// Loads and spawns a TransactionCodeBase, given its module and code
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="code">Code</param>
        TransactionCodeBase GetTransactionCode(Module module, String code);

        /// <summary>
        /// Loads and spawns a TransactionCode, given its module and code
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="code">Code</param>
        TransactionCode GetTransCode(Module module, string code);

        /// <summary>
        /// Loads and spawns a JobTransactionCode, given its transaction source and code
        /// </summary>
        /// <param name="tranSource">Transaction Source</param>
        /// <param name="code">Code</param>
        JobTransactionCode GetJobTransactionCode(JobDetail.TransactionSource tranSource, String code);

        /// <summary>
        /// Loads and spawns a TaxRate, given its code
        /// </summary>
        /// <param name="code">Code</param>
        TaxRate GetTaxRate(string code);

        /// <summary>
        /// Loads and spawns a salesrep, given its code
        /// </summary>
        /// <param name="code">Code</param>
        SalesRepresentative GetSalesRepresentative(string code);

        /// <summary>
        /// Finds sales rep based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindSalesRepresentative(string criteria);

        /// <summary>
        /// Finds sales rep based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindSalesRepresentativeByCode(string code);

        /// <summary>
        /// Loads and spawns a project, given its code
        /// </summary>
        /// <param name="code">Code</param>
        Project GetProjectByCode(string code);

        /// <summary>
        /// Finds project based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindProject(string criteria);

        /// <summary>
        /// Finds project based on the code and returns ID of the record
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ID or 0 if not found</returns>
        int FindProjectByCode(string code);

        // Incident Log

        /// <summary>
        /// Loads and spawns an incident, given its reference
        /// </summary>
        /// <param name="reference">Reference</param>
        Incident GetIncidentByCode(string reference);

        /// <summary>
        /// Finds Incident based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindIncident(string criteria);

        /// <summary>
        /// Loads and spawns an incident category, given its description
        /// </summary>
        /// <param name="description">Description</param>
        IncidentCategory GetIncidentCategoryByDescription(String description);

        /// <summary>
        /// Finds Incident category based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindIncidentCategory(string criteria);

        /// <summary>
        /// Finds Incident category based on the description and returns ID of the record
        /// </summary>
        /// <param name="description">Description</param>
        /// <returns>ID or 0 if not found</returns>
        int FindIncidentCategoryByDescription(string description);

        /// <summary>
        /// Loads and spawns an incident type, given its description
        /// </summary>
        /// <param name="description">Description</param>
        IncidentType GetIncidentTypeByDescription(String description);

        /// <summary>
        /// Load priority
        /// </summary>
        /// <param name="description">Priority description</param>
        Priority GetPriorityByDescription(string description);

        /// <summary>
        /// Finds priority based on the criteria and returns ID of the record
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <returns>ID or 0 if not found</returns>
        int FindPriority(string criteria);

        /// <summary>
        /// Returns a customer batch looked up by its code, following the same Get-by-code shape as
        /// the other batch methods on this interface.
        /// </summary>
        CustomerBatch GetCustomerBatchByCode(string code);

        /// <summary>
        /// Returns the ID of the customer batch that matches the criteria. The criteria text is
        /// passed as given, just as in the other Find methods.
        /// </summary>
        int FindCustomerBatch(string criteria);

        /// <summary>
        /// Code-based form of FindCustomerBatch. It returns the record ID rather than a loaded
        /// object.
        /// </summary>
        int FindCustomerBatchByCode(string code);

        /// <summary>
        /// Returns a supplier batch looked up by its code. It mirrors GetCustomerBatchByCode for
        /// the payables side.
        /// </summary>
        SupplierBatch GetSupplierBatchByCode(string code);

        /// <summary>
        /// Returns the ID of the supplier batch that matches the criteria. It mirrors
        /// FindCustomerBatch.
        /// </summary>
        int FindSupplierBatch(string criteria);

        /// <summary>
        /// Code-based form of FindSupplierBatch. It returns the record ID rather than a loaded
        /// object.
        /// </summary>
        int FindSupplierBatchByCode(string code);
    }
}
