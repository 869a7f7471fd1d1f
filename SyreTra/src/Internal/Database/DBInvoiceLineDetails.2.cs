using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper object for database table _btblInvoiceLineDetails.
	/// </summary>
	class DBInvoiceLineDetails : RecordWrapperBase, ICacheable
	{
		#region Declarations

		#region Table Name		
		
		///<summary>Constant containing the name of the actual database table represented by the record.</summary>
		public const string TABLENAME						= "_btblInvoiceLineDetails";

		#endregion // Table Name

		#region Properties (Mapped fields)		
		
		///<summary>Constant containing the name of the 'idInvoiceLineDetails' database field.</summary>
		public const string IDINVOICELINEDETAILS			= "idInvoiceLineDetails";
		///<summary>Constant containing the name of the 'iLDInvoiceID' database field.</summary>
		public const string ILDINVOICEID					= "iLDInvoiceID";
		///<summary>Constant containing the name of the 'iLDInvoiceLineID' database field.</summary>
		public const string ILDINVOICELINEID				= "iLDInvoiceLineID";
		///<summary>Constant containing the name of the 'iLDInvoiceLineMatrixID' database field.</summary>
		public const string ILDINVOICELINEMATRIXID			= "iLDInvoiceLineMatrixID";
		///<summary>Constant containing the name of the 'bMatrixEntry' database field.</summary>
		public const string BMATRIXENTRY					= "bMatrixEntry";
		///<summary>Constant containing the name of the 'iLotID' database field.</summary>
		public const string ILOTID							= "iLotID";
		///<summary>Constant containing the name of the 'cLotNumber' database field.</summary>
		public const string CLOTNUMBER						= "cLotNumber";
		///<summary>Constant containing the name of the 'dLotExpiryDate' database field.</summary>
		public const string DLOTEXPIRYDATE					= "dLotExpiryDate";
		///<summary>Constant containing the name of the 'iStockBinLocationID' database field.</summary>
		public const string ISTOCKBINLOCATIONID				= "iStockBinLocationID";
		///<summary>Constant containing the name of the 'iUnitsOfMeasureID' database field.</summary>
		public const string IUNITSOFMEASUREID				= "iUnitsOfMeasureID";
		///<summary>Constant containing the name of the 'iAttributeGroupID' database field.</summary>
		public const string IATTRIBUTEGROUPID				= "iAttributeGroupID";
		///<summary>Constant containing the name of the 'xAttribute' database field.</summary>
		public const string XATTRIBUTE						= "xAttribute";
		///<summary>Constant containing the name of the 'fldQty' database field.</summary>
		public const string FLDQTY							= "fldQty";
		///<summary>Constant containing the name of the 'fldQtyToProcess' database field.</summary>
		public const string FLDQTYTOPROCESS					= "fldQtyToProcess";
		///<summary>Constant containing the name of the 'fldQtyReserved' database field.</summary>
		public const string FLDQTYRESERVED					= "fldQtyReserved";
		///<summary>Constant containing the name of the 'fldQtyLastProcess' database field.</summary>
		public const string FLDQTYLASTPROCESS				= "fldQtyLastProcess";
		///<summary>Constant containing the name of the 'fldQtyProcessed' database field.</summary>
		public const string FLDQTYPROCESSED					= "fldQtyProcessed";

		#endregion // Properties

		#region Properties (Unmapped fields)		
		
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_iBranchID' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_IBRANCHID  = "_btblInvoiceLineDetails_iBranchID";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_dCreatedDate' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_DCREATEDDATE  = "_btblInvoiceLineDetails_dCreatedDate";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_dModifiedDate' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_DMODIFIEDDATE  = "_btblInvoiceLineDetails_dModifiedDate";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_iCreatedBranchID' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_ICREATEDBRANCHID  = "_btblInvoiceLineDetails_iCreatedBranchID";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_iModifiedBranchID' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID  = "_btblInvoiceLineDetails_iModifiedBranchID";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_iCreatedAgentID' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_ICREATEDAGENTID  = "_btblInvoiceLineDetails_iCreatedAgentID";
		///<summary>Constant containing the name of the '_btblInvoiceLineDetails_iModifiedAgentID' database field.</summary>
		public const string _BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID  = "_btblInvoiceLineDetails_iModifiedAgentID";

		#endregion // Properties

		#endregion // Declarations

		#region Constructors
		
		/// <summary>
		/// Constructor for the DBInvoiceLineDetails wrapper class.  Sets up fields, autoprimekey fields, database info and default values.
		/// </summary>
		public DBInvoiceLineDetails() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineDetails");
									
			fieldManager.Declare(IDINVOICELINEDETAILS, 0L);
			fieldManager.Declare(ILDINVOICEID, 0L);
			fieldManager.Declare(ILDINVOICELINEID, 0L);
			fieldManager.Declare(ILDINVOICELINEMATRIXID, 0);
			fieldManager.Declare(BMATRIXENTRY, false);
			fieldManager.Declare(ILOTID, 0);
			fieldManager.Declare(CLOTNUMBER, string.Empty);
			fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
			fieldManager.Declare(IUNITSOFMEASUREID, 0);
			fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(FLDQTY, 0.0);
			fieldManager.Declare(FLDQTYTOPROCESS, 0.0);
			fieldManager.Declare(FLDQTYRESERVED, 0.0);
			fieldManager.Declare(FLDQTYLASTPROCESS, 0.0);
			fieldManager.Declare(FLDQTYPROCESSED, 0.0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID, 0);
			
			fieldManager.Declare(IDINVOICELINEDETAILS, 0L, true); // set prime key
			
			tableName = TABLENAME;
			branchIDFieldName = _BTBLINVOICELINEDETAILS_IBRANCHID;
			
		}

		#endregion // Constructors

		#region Public Static Constructors
		
		/// <summary>
		/// Alternative constructor, instantiates a new DBInvoiceLineDetails and reads the database record to populate the object.
		/// </summary>
		/// <param name="idInvoiceLineDetails">Autoincrement (prime key) field</param>
		/// <exception cref="EvolutionDatabaseException">idInvoiceLineDetails == 0, Record doesn't exist</exception>
		/// <returns>Instance of DBInvoiceLineDetails</returns>
		public static DBInvoiceLineDetails GetRecord(long idInvoiceLineDetails)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineDetails from PK");
			if (idInvoiceLineDetails == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate InvoiceLineDetails with idInvoiceLineDetails == 0");
			}

			DBInvoiceLineDetails dbinvoicelinedetails = new DBInvoiceLineDetails();
			dbinvoicelinedetails.Get(idInvoiceLineDetails);
			return dbinvoicelinedetails;
		}
		

		#endregion // Public Static Constructors
		
		#region Virtual Methods
		
		#region Get
		
		/// <summary>
		/// Retrieves _btblInvoiceLineDetails database record and populates the DBInvoiceLineDetails wrapper.
		/// </summary>
		/// <param name="idInvoiceLineDetails">Autoincrement (prime key) field</param>
		public override void Get(long idInvoiceLineDetails)
		{
			string critEquality = null;
			
			critEquality = string.Format("\r\n\t\t\t\tidInvoiceLineDetails = {0} \r\n\t\t\t", idInvoiceLineDetails);
			Get(critEquality);
		}

		/// <summary>
		/// Retrieves _btblInvoiceLineDetails database record and populates the record wrapper.
		/// </summary>
		/// <param name="criteria">Boolean SQL search / join criteria</param>
		/// <exception cref="EvolutionDatabaseException">criteria is blank, No record found matching criteria</exception>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("select top 1 * from [_btblInvoiceLineDetails] where ", dbCon);
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			
			if (String.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _btblInvoiceLineDetails record without criteria");
			
			dbCom.CommandText += criteria;
			if (dbCon == null) throw new EvolutionDatabaseException("Record (_btblInvoiceLineDetails) cannot be retrieved: database connection has not been initialised.");
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			SqlDataReader dbRead = dbCom.ExecuteReader(CommandBehavior.SingleRow);
			if (!dbRead.HasRows)
			{
				dbRead.Close();

				throw new EvolutionDatabaseException("InvoiceLineDetails record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				dbRead.Read();
				readFields(dbRead);
			}
			finally
			{
				dbRead.Close();
			}
		}

		#endregion // Get

		#region GetID

		/// <summary>
		/// Returns prime key (autoincrement) field id value from record matching criteria.
		/// </summary>
		/// <param name="criteria">SQL string representing selection and join criteria</param>
		/// <returns>Autoincrement (prime key) field, or -1 if no record matches the criteria</returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns prime key (autoincrement) field id value from record matching criteria.
		/// </summary>
		/// <param name="joins">SQL Joins</param>
		/// <param name="filters">SQL filter criteria</param>
		/// <param name="order">SQL sort criteria</param>
		/// <returns>Autoincrement (prime key) field, or -1 if no record matches the criteria</returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("select top 1 idInvoiceLineDetails from [_btblInvoiceLineDetails] core " 
			   + joins
			   + (filters.Length > 0 ? " where " + filters : string.Empty)
			   + (order.Length > 0 ? " order by " + order : string.Empty)
			   , dbCon);
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object dbField = null;
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dbField = dbCom.ExecuteScalar();

			if (dbField == null) return -1;
			return Convert.ToInt64(dbField);
		}
		
		#endregion // GetID
		
		#region List

		/// <summary>
		/// Returns a DataTable containing records that match specified criteria
		/// </summary>
		/// <param name="joins">SQL joins (begins with a JOIN and may end with a filter criteria)</param>
		/// <param name="filters">SQL Filter criteria</param>
		/// <returns>DataTable containing records that match specified criteria</returns>
		/// <exception cref="EvolutionDatabaseException">Error generated by Database</exception>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable containing records that match specified criteria
		/// </summary>
		/// <param name="joins">SQL joins (begins with a JOIN and may end with a filter criteria)</param>
		/// <param name="filters">SQL Filter criteria</param>
		/// <param name="order">SQL Sort criteria</param>
		/// <returns>DataTable containing records that match specified criteria</returns>
		/// <exception cref="EvolutionDatabaseException">Error generated by Database</exception>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("select * from [_btblInvoiceLineDetails] core " 
			    + joins
			    + (filters.Length > 0 ? " where " + filters : string.Empty)
			    + (order.Length > 0 ? " order by " + order : string.Empty)
				, dbCon);
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dA = new SqlDataAdapter();
			DataTable dTable = new DataTable();
			dA.SelectCommand = dbCom;
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dA.Fill(dTable);
			return dTable;
		}

		#endregion // List
		
		#region Insert

		/// <summary>
		/// Inserts the contents of the DBInvoiceLineDetails object into a new _btblInvoiceLineDetails database record.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Error generated by Database</exception>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("", dbCon);
				 
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_btblInvoiceLineDetails] (\n");
			bool firstColumn = true;
			
			foreach (string columnName in writableFields.FieldNames)
			{
				if (firstColumn) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(columnName + "\n");
				firstColumn = false;
			}
			sql.Append(")\nvalues (\n");
			firstColumn = true;

			foreach (string columnName in writableFields.FieldNames)
			{
				if (firstColumn) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(columnName + "\n");
				firstColumn = false;
			}
			sql.Append(")\nselect scope_identity() ");
			dbCom.CommandText = sql.ToString();
			foreach (string columnName in writableFields.FieldNames)
			{
				if (fields[columnName] is DateTime && ((DateTime)fields[columnName]) == Defaults.NullDate)
				{
					dbCom.Parameters.AddWithValue("@" + columnName, DBNull.Value);
				}
				else
				{
					dbCom.Parameters.AddWithValue("@" + columnName, fields[columnName]);
				}
			}
			
			if (dbCon == null) throw new EvolutionDatabaseException("Record (_btblInvoiceLineDetails) cannot be inserted: database connection has not been initialised.");
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDINVOICELINEDETAILS] = Convert.ToInt64(dbCom.ExecuteScalar());
		}

		#endregion // Insert
		
		#region Update

		/// <summary>
		/// Updates the database record with the contents of the DBInvoiceLineDetails object for any field that has been changed locally.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">No records affected, Error generated by Database</exception>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLineDetails");
			if (modifiedFields.Count == 0) return;
			
			SqlConnection dbCon = DatabaseContext.DBConnection;
			SqlCommand dbCom = new SqlCommand("", dbCon);
			
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_btblInvoiceLineDetails] set\n");
			bool firstColumn = true;
			
			foreach (string columnName in modifiedFields.FieldNames)
			{
				if (firstColumn) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(columnName + " = @" + columnName + "\n");
				firstColumn = false;
			}
			sql.Append("where ");
			sql.Append("idInvoiceLineDetails = @idInvoiceLineDetails\n");
			dbCom.CommandText = sql.ToString();
			foreach (string columnName in modifiedFields.FieldNames)
			{
				if (fields[columnName] is DateTime && ((DateTime)fields[columnName]) == Defaults.NullDate)
				{
					dbCom.Parameters.AddWithValue("@" + columnName, DBNull.Value);
				}
				else
				{
					dbCom.Parameters.AddWithValue("@" + columnName, fields[columnName]);
				}
			}
			dbCom.Parameters.AddWithValue("@idInvoiceLineDetails", fields[IDINVOICELINEDETAILS]);
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCom);
				return;
			}
			
			if (dbCom.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion // Update

		#region Delete

		/// <summary>
		/// Deletes the database record identified by the unique key combination currently loaded..
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">No records affected, Error generated by Database</exception>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("", dbCon);

			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_btblInvoiceLineDetails] where ");
			
			bool firstColumn = true;
			foreach (string columnName in readOnlyFields.FieldNames)
			{
				if (!firstColumn) sql.Append("\n\t and ");
				sql.Append(columnName + " = @" + columnName + "\n");
				firstColumn = false;
			}
			dbCom.CommandText = sql.ToString();
			foreach (string columnName in readOnlyFields.FieldNames)
			{
				dbCom.Parameters.AddWithValue("@" + columnName, fields[columnName] );
			}
							
			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCom);
				return;
			}
			
			if (dbCom.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion // Delete

		#region Static Delete
		
		/// <summary>
		/// Deletes the database record matching the specified unique key combination.
		/// </summary>
		/// <param name="idInvoiceLineDetails">Autoincrement (prime key) field</param>
		/// <exception cref="EvolutionDatabaseException">No records affected, Error generated by Database</exception>
		[DebuggerStepThrough]
		public static void Delete(long idInvoiceLineDetails)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineDetails");
			SqlConnection dbCon = RecordWrapperBase.dbConn;
			SqlCommand dbCom = new SqlCommand("", dbCon);
			dbCom.CommandText = "delete from [_btblInvoiceLineDetails] " +
"\r\n\t\t\t\twhere idInvoiceLineDetails = @idInvoiceLineDetails ";
			dbCom.Parameters.AddWithValue("@idInvoiceLineDetails", idInvoiceLineDetails);

			if (dbCon == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbCon.State == ConnectionState.Closed) dbCon.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				dbCom.Transaction = DatabaseContext.DBTransaction;
			}
			dbCom.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCom);
				return;
			}
			if (dbCom.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion // Static Delete
		
		#endregion // Virtual Methods
 
		#region Public Properties (Mapped Fields)		
		
		#region idInvoiceLineDetails
		
		/// <summary>
		/// 
		/// Autoincrement (prime key) field<br>
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public long idInvoiceLineDetails
		{
		    get
		    {
				return Convert.ToInt64(readOnlyFields[IDINVOICELINEDETAILS]);
            }
		    set
		    {
				readOnlyFields[IDINVOICELINEDETAILS] = value;
			}
		}
		
		#endregion // idInvoiceLineDetails
		
		#region iLDInvoiceID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public long iLDInvoiceID
		{
		    get
		    {
				return Convert.ToInt64(fields[ILDINVOICEID]);
            }
		    set
		    {
				fields[ILDINVOICEID] = value;
			}
		}
		
		#endregion // iLDInvoiceID
		
		#region iLDInvoiceLineID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public long iLDInvoiceLineID
		{
		    get
		    {
				return Convert.ToInt64(fields[ILDINVOICELINEID]);
            }
		    set
		    {
				fields[ILDINVOICELINEID] = value;
			}
		}
		
		#endregion // iLDInvoiceLineID
		
		#region iLDInvoiceLineMatrixID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int iLDInvoiceLineMatrixID
		{
		    get
		    {
				return (int)fields[ILDINVOICELINEMATRIXID];
            }
		    set
		    {
				fields[ILDINVOICELINEMATRIXID] = value;
			}
		}
		
		#endregion // iLDInvoiceLineMatrixID
		
		#region bMatrixEntry
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public bool bMatrixEntry
		{
		    get
		    {
				return (bool)fields[BMATRIXENTRY];
            }
		    set
		    {
				fields[BMATRIXENTRY] = value;
			}
		}
		
		#endregion // bMatrixEntry
		
		#region iLotID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int iLotID
		{
		    get
		    {
				return (int)fields[ILOTID];
            }
		    set
		    {
				fields[ILOTID] = value;
			}
		}
		
		#endregion // iLotID
		
		#region cLotNumber
		
		/// <summary>
		/// SQL Type (50): nvarchar<br>
		/// 
		/// </summary>
		public string cLotNumber
		{
		    get
		    {
				return (string)fields[CLOTNUMBER];
            }
		    set
		    {
				if (value == null) fields[CLOTNUMBER] = string.Empty;
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_btblInvoiceLineDetails' accepts a maximum character length of 50.");
				else
				fields[CLOTNUMBER] = value;
			}
		}
		
		#endregion // cLotNumber
		
		#region dLotExpiryDate
		
		public DateTime dLotExpiryDate
		{
		    get
		    {
				if (fields[DLOTEXPIRYDATE] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[DLOTEXPIRYDATE];
			}
		    set
		    {
				fields[DLOTEXPIRYDATE] = value;
			}
		}
		
		#endregion // dLotExpiryDate
		
		#region iStockBinLocationID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int iStockBinLocationID
		{
		    get
		    {
				return (int)fields[ISTOCKBINLOCATIONID];
            }
		    set
		    {
				fields[ISTOCKBINLOCATIONID] = value;
			}
		}
		
		#endregion // iStockBinLocationID
		
		#region iUnitsOfMeasureID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int iUnitsOfMeasureID
		{
		    get
		    {
				return (int)fields[IUNITSOFMEASUREID];
            }
		    set
		    {
				fields[IUNITSOFMEASUREID] = value;
			}
		}
		
		#endregion // iUnitsOfMeasureID
		
		#region iAttributeGroupID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int iAttributeGroupID
		{
		    get
		    {
				return (int)fields[IATTRIBUTEGROUPID];
            }
		    set
		    {
				fields[IATTRIBUTEGROUPID] = value;
			}
		}
		
		#endregion // iAttributeGroupID
		
		#region xAttribute
		
		public object xAttribute
		{
		    get
		    {
				return fields[XATTRIBUTE];
            }
		    set
		    {
				fields[XATTRIBUTE] = value;
			}
		}
		
		#endregion // xAttribute
		
		#region fldQty
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public double fldQty
		{
		    get
		    {
				return (double)fields[FLDQTY];
            }
		    set
		    {
				fields[FLDQTY] = value;
			}
		}
		
		#endregion // fldQty
		
		#region fldQtyToProcess
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public double fldQtyToProcess
		{
		    get
		    {
				return (double)fields[FLDQTYTOPROCESS];
            }
		    set
		    {
				fields[FLDQTYTOPROCESS] = value;
			}
		}
		
		#endregion // fldQtyToProcess
		
		#region fldQtyReserved
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public double fldQtyReserved
		{
		    get
		    {
				return (double)fields[FLDQTYRESERVED];
            }
		    set
		    {
				fields[FLDQTYRESERVED] = value;
			}
		}
		
		#endregion // fldQtyReserved
		
		#region fldQtyLastProcess
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public double fldQtyLastProcess
		{
		    get
		    {
				return (double)fields[FLDQTYLASTPROCESS];
            }
		    set
		    {
				fields[FLDQTYLASTPROCESS] = value;
			}
		}
		
		#endregion // fldQtyLastProcess
		
		#region fldQtyProcessed
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public double fldQtyProcessed
		{
		    get
		    {
				return (double)fields[FLDQTYPROCESSED];
            }
		    set
		    {
				fields[FLDQTYPROCESSED] = value;
			}
		}
		
		#endregion // fldQtyProcessed
		

		#endregion // Public Properties

		#region Public Properties (Unmapped Fields)
				
		#region _btblInvoiceLineDetails_iBranchID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int _btblInvoiceLineDetails_iBranchID
		{
		    get
		    {
				return (int)fields[_BTBLINVOICELINEDETAILS_IBRANCHID];
            }
		    set
		    {
				fields[_BTBLINVOICELINEDETAILS_IBRANCHID] = value;
			}
		}
		
		#endregion // _btblInvoiceLineDetails_iBranchID
		
		#region _btblInvoiceLineDetails_dCreatedDate
		
		public DateTime _btblInvoiceLineDetails_dCreatedDate
		{
		    get
		    {
				if (fields[_BTBLINVOICELINEDETAILS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[_BTBLINVOICELINEDETAILS_DCREATEDDATE];
			}
		}
		
		#endregion // _btblInvoiceLineDetails_dCreatedDate
		
		#region _btblInvoiceLineDetails_dModifiedDate
		
		public DateTime _btblInvoiceLineDetails_dModifiedDate
		{
		    get
		    {
				if (fields[_BTBLINVOICELINEDETAILS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return (DateTime)fields[_BTBLINVOICELINEDETAILS_DMODIFIEDDATE];
			}
		}
		
		#endregion // _btblInvoiceLineDetails_dModifiedDate
		
		#region _btblInvoiceLineDetails_iCreatedBranchID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int _btblInvoiceLineDetails_iCreatedBranchID
		{
		    get
		    {
				return (int)fields[_BTBLINVOICELINEDETAILS_ICREATEDBRANCHID];
            }
		}
		
		#endregion // _btblInvoiceLineDetails_iCreatedBranchID
		
		#region _btblInvoiceLineDetails_iModifiedBranchID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int _btblInvoiceLineDetails_iModifiedBranchID
		{
		    get
		    {
				return (int)fields[_BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID];
            }
		}
		
		#endregion // _btblInvoiceLineDetails_iModifiedBranchID
		
		#region _btblInvoiceLineDetails_iCreatedAgentID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int _btblInvoiceLineDetails_iCreatedAgentID
		{
		    get
		    {
				return (int)fields[_BTBLINVOICELINEDETAILS_ICREATEDAGENTID];
            }
		}
		
		#endregion // _btblInvoiceLineDetails_iCreatedAgentID
		
		#region _btblInvoiceLineDetails_iModifiedAgentID
		
		/// <summary>
		/// 
		/// NOT NULL DEFAULT 0<br>
		/// 
		/// </summary>
		public int _btblInvoiceLineDetails_iModifiedAgentID
		{
		    get
		    {
				return (int)fields[_BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID];
            }
		}
		
		#endregion // _btblInvoiceLineDetails_iModifiedAgentID
		
		#endregion // _btblInvoiceLineDetails Public Properties
 
		#region ICloneable Implementation
		
		/// <summary>
		/// Implements the ICloneable interface for the DBInvoiceLineDetails object.
		/// </summary>
		/// <returns>A newly instantiated copy of the DBInvoiceLineDetails instance.</returns>
		public override object Clone()
		{
			// we must copy any reference variables, otherwise they will be references
			// to the same object as in the source instance.
			DBInvoiceLineDetails result = (MemberwiseClone() as DBInvoiceLineDetails);
			result.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}

		#endregion

	}
}
