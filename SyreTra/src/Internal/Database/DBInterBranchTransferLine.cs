using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class DBInterBranchTransferLine : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary>
		/// The name of the table in the database that this class extends.
		/// </summary>
		public const string TABLENAME = "_etblWhseIBTLines";

		public const string IDWHSEIBTLINES = "IDWhseIBTLines";
		public const string IWHSEIBTID = "iWhseIBTID";
		public const string ISTOCKID = "iStockID";
		public const string CREFERENCE = "cReference";
		public const string CDESCRIPTION = "cDescription";
		public const string IPROJECTID = "iProjectID";
		public const string BISSERIALITEM = "bIsSerialItem";
		public const string BISLOTITEM = "bIsLotItem";
		public const string ILOTID = "iLotID";
		public const string CLOTNUMBER = "cLotNumber";
		public const string DLOTEXPIRYDATE = "dLotExpiryDate";
		public const string FQTYISSUED = "fQtyIssued";
		public const string FQTYRECEIVED = "fQtyReceived";
		public const string FQTYDAMAGED = "fQtyDamaged";
		public const string FQTYVARIANCE = "fQtyVariance";
		public const string FQTYOVERDELIVERED = "fQtyOverDelivered";
		public const string FNEWRECEIVECOST = "fNewReceiveCost";
		public const string ISNISSUEDGROUPID = "iSNIssuedGroupID";
		public const string ISNRECEIVEDGROUPID = "iSNReceivedGroupID";
		public const string ISNDAMAGEDGROUPID = "iSNDamagedGroupID";
		public const string ISNVARIANCEGROUPID = "iSNVarianceGroupID";
		public const string CLINENOTES = "cLineNotes";
		public const string FADDITIONALCOST = "fAdditionalCost";
		public const string FISSUEDCOST = "fIssuedCost";
		public const string IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
		public const string IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
		public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
		public const string FQTYREQUIRED = "fQtyRequired";
		public const string FQTYAPPROVED = "fQtyApproved";
		public const string IREQLINESTATUS = "iReqLineStatus";
		public const string XIBTATTRIBUTE = "xIBTAttribute";
		public const string FQTYOVERDAMAGED = "fQtyOverDamaged";
		public const string _ETBLWHSEIBTLINES_IBRANCHID = "_etblWhseIBTLines_iBranchID";
		public const string _ETBLWHSEIBTLINES_DCREATEDDATE = "_etblWhseIBTLines_dCreatedDate";
		public const string _ETBLWHSEIBTLINES_DMODIFIEDDATE = "_etblWhseIBTLines_dModifiedDate";
		public const string _ETBLWHSEIBTLINES_ICREATEDBRANCHID = "_etblWhseIBTLines_iCreatedBranchID";
		public const string _ETBLWHSEIBTLINES_IMODIFIEDBRANCHID = "_etblWhseIBTLines_iModifiedBranchID";
		public const string _ETBLWHSEIBTLINES_ICREATEDAGENTID = "_etblWhseIBTLines_iCreatedAgentID";
		public const string _ETBLWHSEIBTLINES_IMODIFIEDAGENTID = "_etblWhseIBTLines_iModifiedAgentID";
		public const string BCLEARLINEVARIANCE = "bClearLineVariance";
		public const string IFROMSTOCKBINLOCATIONID = "iFromStockBinLocationID";
		public const string ITOSTOCKBINLOCATIONID = "iToStockBinLocationID";
		public const string IDAMAGESTOCKBINLOCATIONID = "iDamageStockBinLocationID";

		#endregion
		#region Constructor

		/// <summary>
		/// Create a new instance of this class.
		/// </summary>
		public DBInterBranchTransferLine()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLine");
			fieldManager.Declare(IDWHSEIBTLINES, 0L);
			fieldManager.Declare(IWHSEIBTID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(CREFERENCE, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(BISSERIALITEM, false);
			fieldManager.Declare(BISLOTITEM, false);
			fieldManager.Declare(ILOTID, 0);
			fieldManager.Declare(CLOTNUMBER, string.Empty);
			fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(FQTYISSUED, 0d);
			fieldManager.Declare(FQTYRECEIVED, 0d);
			fieldManager.Declare(FQTYDAMAGED, 0d);
			fieldManager.Declare(FQTYVARIANCE, 0d);
			fieldManager.Declare(FQTYOVERDELIVERED, 0d);
			fieldManager.Declare(FNEWRECEIVECOST, 0d);
			fieldManager.Declare(ISNISSUEDGROUPID, 0);
			fieldManager.Declare(ISNRECEIVEDGROUPID, 0);
			fieldManager.Declare(ISNDAMAGEDGROUPID, 0);
			fieldManager.Declare(ISNVARIANCEGROUPID, 0);
			fieldManager.Declare(CLINENOTES, string.Empty);
			fieldManager.Declare(FADDITIONALCOST, 0d);
			fieldManager.Declare(FISSUEDCOST, 0d);
			fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
			fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
			fieldManager.Declare(IUNITSOFMEASUREID, 0);
			fieldManager.Declare(FQTYREQUIRED, 0d);
			fieldManager.Declare(FQTYAPPROVED, 0d);
			fieldManager.Declare(IREQLINESTATUS, 0);
			fieldManager.Declare(XIBTATTRIBUTE, null);
			fieldManager.Declare(FQTYOVERDAMAGED, 0d);
			fieldManager.Declare(_ETBLWHSEIBTLINES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BCLEARLINEVARIANCE, false);
			fieldManager.Declare(IFROMSTOCKBINLOCATIONID, 0);
			fieldManager.Declare(ITOSTOCKBINLOCATIONID, 0);
			fieldManager.Declare(IDAMAGESTOCKBINLOCATIONID, 0);
			fieldManager.Declare(IDWHSEIBTLINES, (long)0, true);

			tableName = TABLENAME;
			branchIDFieldName = _ETBLWHSEIBTLINES_IBRANCHID;
		}
		#endregion


		#region GetRecord

		/// <summary>
		/// Returns an instance of this class for the specified iDWhseIBTLines.
		/// </summary>
		public static DBInterBranchTransferLine GetRecord(long iDWhseIBTLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLine from PK");

			if (iDWhseIBTLines == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InterBranchTransferLine with iDWhseIBTLines == 0");

			DBInterBranchTransferLine obj = new DBInterBranchTransferLine();
			obj.Get(iDWhseIBTLines);
			return obj;
		}
		#endregion
		#region Get functions

		/// <summary>
		/// Retrieves information for the current instance (as opposed to static GetRecord method), based on the passed primary key.
		/// </summary>
		public override void Get(long iDWhseIBTLines)
		{
			string criteria = null;
			criteria = string.Format(
				"\r\n\t\t\t\tIDWhseIBTLines = {0} \r\n\t\t\t", iDWhseIBTLines);
			Get(criteria);
		}

		/// <summary>
		/// Retrieves information for the current instance (as opposed to static GetRecord method), based on the passed criteria.
		/// </summary>
		/// <param name="criteria">A string indicating any criteria for the sql 'where' statement (example: 'cName like "A%"')</param>
		public override void Get(string criteria)
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhseIBTLines");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblWhseIBTLines] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Ensure that criteria is not blank.
            if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblWhseIBTLines record without criteria");
			cmd.CommandText += criteria;

			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLines) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			//Execute the query, and use the CommandBehavior.SingleRow parameter for increased performance (because we're only returning 1 row)
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			//Check to see if any rows were returned.  If they were, move to the first row.
			if (!reader.HasRows)
            {
                reader.Close();
				throw new EvolutionDatabaseException("InterBranchTransferLine record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                reader.Read();

                //Read all fields that have been returned in the query.
                readFields(reader);
            }
            finally
            {
                reader.Close();
            }
		}
		#endregion
		#region List functions

		/// <summary>
		/// Finds record, and returns the primary key value, using given filtering criteria.
		/// </summary>
		[DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhseIBTLines");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 IDWhseIBTLines from [_etblWhseIBTLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object obj = null;			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			obj = cmd.ExecuteScalar();			
			if (obj == null)
			{
				return -1;
			}
			else
			{
				return Convert.ToInt64(obj);
			}
		}

		/// <summary>
		/// Returns a DataTable of the search criteria
		/// </summary>
		/// <param name="filters">A string indicating any criteria for the sql 'where' statement (example: 'cName like "A%"')</param>

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable of the search criteria
		/// </summary>
		/// <param name="joins">A string indicating any sql 'join' statements for the query (example: 'left join Bar on Bar.FooID = Foo.ID')</param>
		/// <param name="filters">A string indicating any criteria for the sql 'where' statement (example: 'cName like "A%"')</param>
		/// <param name="order">A string indicating any columns to order the results by (example: 'cName desc, FirstName')</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblWhseIBTLines");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblWhseIBTLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//Use a SqlDataAdapter to help construct the DataTable object.
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adap.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			//Fill the DataTable
			adap.Fill(dt);
			return dt;
		}
		#endregion
		#region Insert functions

		/// <summary>
		/// Insert an object into the database based on the current values of the class properties.		
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWhseIBTLines");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			//Create an insert statement based on the fields that are populated in this object

			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into [_etblWhseIBTLines] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");

				strSql.Append(fieldName + "\n");
				first = false;
			}
			strSql.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					strSql.Append("\t @");
				else
					strSql.Append("\t,@");

				strSql.Append(fieldName + "\n");
				first = false;
			}
			strSql.Append(")\nselect scope_identity() ");
			cmd.CommandText = strSql.ToString();

			//Create parameters based on the fields that are populated in this object
			foreach (string fieldName in writableFields.FieldNames)
			{
				//Null date fields need to be represented by DBNull.Value in the database
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLines) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDWHSEIBTLINES] = Convert.ToInt64(cmd.ExecuteScalar());
		}
		#endregion
		#region Update functions

		/// <summary>
		/// Updates the database based on the current values of the class properties
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblWhseIBTLines");

			// Don't even try to do the update if there weren't any changes to the fields in this record.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			//Create an update statement based upon the fields that have been modified for this record.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [_etblWhseIBTLines] set\n");
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");
				strSql.Append(fieldName + " = @" + fieldName + "\n");
					first = false;
			}
			strSql.Append("where ");
			strSql.Append("IDWhseIBTLines = @IDWhseIBTLines\n");
			cmd.CommandText = strSql.ToString();


			//Convert fields into command parameters
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				//Null date fields need to be represented by DBNull.Value in the database.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			cmd.Parameters.AddWithValue("@IDWhseIBTLines", fields[IDWHSEIBTLINES]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");			
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region Delete functions

		/// <summary>
		/// Delete the current instance from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLines");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			//Create a delete statement based on each read-only field on this object
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from [_etblWhseIBTLines] where ");
			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					strSql.Append("\n\t and ");
				strSql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = strSql.ToString();


			//Convert read-only fields into command parameters
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the record for the given iDWhseIBTLines.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(long iDWhseIBTLines)
		{
			//This line outputs to the Trace only if the application has set the Defaults.TraceSwitch.TraceVerbose flag to true.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLines");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			//Create the delete statement and parameters
			cmd.CommandText = 
				@"delete from [_etblWhseIBTLines] 
				where IDWhseIBTLines = @IDWhseIBTLines ";
			cmd.Parameters.AddWithValue("@IDWhseIBTLines", iDWhseIBTLines);
			// Ensure that database record is accessible
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Field access properties


		/// <summary>
		/// 'Auto-increment' ID of the inter-branch transfer (or Warehouse IBT Header in improved IBT Model) number in the _etblWhseIBTLines database table.<p>
		/// The database field ('IDWhseIBTLines') is of type 'bigint'.</p>
		/// </summary>
		public long IDWhseIBTLines
		{
			get 
			{
				return Convert.ToInt64(readOnlyFields[IDWHSEIBTLINES]); 
			}
			set 
			{
				readOnlyFields[IDWHSEIBTLINES] = value;
			}
		}
		

		/// <summary>
		/// Inter-branch transfer (or Warehouse IBT Header in improved IBT Model) ID. Links to iWhseIBTID number in the _etblWhseIBT database table.<p>
		/// The database field ('iWhseIBTID') is of type 'int'.</p>
		/// </summary>
		public int iWhseIBTID
		{
			get 
			{
				return (int)fields[IWHSEIBTID]; 
			}
			set 
			{
				fields[IWHSEIBTID] = value;
			}
		}

		/// <summary>
		/// Internal ID of the stock item on the inter-branch transfer detail line. Links to iStockID number in the _etblStockItems database table.<p>
		/// The database field ('iStockID') is of type 'int'.</p>
		/// </summary>
		public int iStockID
		{
			get 
			{
				return (int)fields[ISTOCKID]; 
			}
			set 
			{
				fields[ISTOCKID] = value;
			}
		}

		/// <summary>
		/// Reference of the stock item on this detail line, copied from _etblStockItems.<p>
		/// The database field ('cReference') is of type 'nvarchar(20)'.</p>
		/// </summary>
		public string cReference
		{
			get 
			{
				return (string) fields[CREFERENCE]; 
			}
			set 
			{
				if (value == null)
				{
					fields[CREFERENCE] = string.Empty;
					return;
				}
				else if (value.Length > 20)

					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_etblWhseIBTLines' accepts a maximum character length of 20.");
				fields[CREFERENCE] = value;
			}
		}

		/// <summary>
		/// Description of the stock item on this detail line, copied from _etblStockItems.<p>
		/// The database field ('cDescription') is of type 'nvarchar(40)'.</p>
		/// </summary>
		public string cDescription
		{
			get 
			{
				return (string) fields[CDESCRIPTION]; 
			}
			set 
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				else if (value.Length > 40)

					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblWhseIBTLines' accepts a maximum character length of 40.");
				fields[CDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Internal ID of the project for the stock item on this detail line, copied from _etblStockItems.Links to iProjectID number in the _etblProjects database table.<p>
		/// The database field ('iProjectID') is of type 'int'.</p>
		/// </summary>
		public int iProjectID
		{
			get 
			{
				return (int)fields[IPROJECTID]; 
			}
			set 
			{
				fields[IPROJECTID] = value;
			}
		}

		/// <summary>
		/// Flag indicates where the stock item on this detail line is a serial number item.<p>
		/// The database field ('bIsSerialItem') is of type 'bit'.</p>
		/// </summary>
		public bool bIsSerialItem
		{
			get 
			{
				return (bool)fields[BISSERIALITEM]; 
			}
			set 
			{
				fields[BISSERIALITEM] = value;
			}
		}

		/// <summary>
		/// Flag that indicated where the stock item on this detail line is a lot number item.<p>
		/// The database field ('bIsLotItem') is of type 'bit'.</p>
		/// </summary>
		public bool bIsLotItem
		{
			get 
			{
				return (bool)fields[BISLOTITEM]; 
			}
			set 
			{
				fields[BISLOTITEM] = value;
			}
		}

		/// <summary>
		/// Internal ID of the lot number, set to zero by default.<p>
		/// The database field ('iLotID') is of type 'int'.</p>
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

		/// <summary>
		/// Lot number value, and NULL by default. Link to cLotNumber in _etblStockLots.<p>
		/// The database field ('cLotNumber') is of type 'nvarchar(50)'.</p>
		/// </summary>
		public string cLotNumber
		{
			get 
			{
				return (string) fields[CLOTNUMBER]; 
			}
			set 
			{
				if (value == null)
				{
					fields[CLOTNUMBER] = string.Empty;
					return;
				}
				else if (value.Length > 50)

					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_etblWhseIBTLines' accepts a maximum character length of 50.");
				fields[CLOTNUMBER] = value;
			}
		}

		/// <summary>
		/// Lot Expiry Date for lot item, and blank by default. Link to dLotExpiryDate in _etblStockLots.<p>
		/// The database field ('dLotExpiryDate') is of type 'datetime'.</p>
		/// </summary>
		public DateTime dLotExpiryDate
		{
			get 
			{
				if (fields[DLOTEXPIRYDATE] == DBNull.Value) return Defaults.NullDate; else
				return (DateTime)fields[DLOTEXPIRYDATE]; 
			}
			set 
			{
				fields[DLOTEXPIRYDATE] = value;
			}
		}

		/// <summary>
		/// The actual issue quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyIssued') is of type 'float'.</p>
		/// </summary>
		public double fQtyIssued
		{
			get 
			{
				return (double)fields[FQTYISSUED]; 
			}
			set 
			{
				fields[FQTYISSUED] = value;
			}
		}

		/// <summary>
		/// The actual receive quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyReceived') is of type 'float'.</p>
		/// </summary>
		public double fQtyReceived
		{
			get 
			{
				return (double)fields[FQTYRECEIVED]; 
			}
			set 
			{
				fields[FQTYRECEIVED] = value;
			}
		}

		/// <summary>
		/// The actual damaged quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyDamaged') is of type 'float'.</p>
		/// </summary>
		public double fQtyDamaged
		{
			get 
			{
				return (double)fields[FQTYDAMAGED]; 
			}
			set 
			{
				fields[FQTYDAMAGED] = value;
			}
		}

		/// <summary>
		/// The actual variance quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyVariance') is of type 'float'.</p>
		/// </summary>
		public double fQtyVariance
		{
			get 
			{
				return (double)fields[FQTYVARIANCE]; 
			}
			set 
			{
				fields[FQTYVARIANCE] = value;
			}
		}

		/// <summary>
		/// The actual over-despatched quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyOverDelivered') is of type 'float'.</p>
		/// </summary>
		public double fQtyOverDelivered
		{
			get 
			{
				return (double)fields[FQTYOVERDELIVERED]; 
			}
			set 
			{
				fields[FQTYOVERDELIVERED] = value;
			}
		}

		/// <summary>
		/// The new receive cost value for the stock item on this detail line, set to zero by default.<p>
		/// The database field ('fNewReceiveCost') is of type 'float'.</p>
		/// </summary>
		public double fNewReceiveCost
		{
			get 
			{
				return (double)fields[FNEWRECEIVECOST]; 
			}
			set 
			{
				fields[FNEWRECEIVECOST] = value;
			}
		}

		/// <summary>
		/// Issued serial number batch ID of the issued serial numbers, set to zero by default.<p>
		/// The database field ('iSNIssuedGroupID') is of type 'int'.</p>
		/// </summary>
		public int iSNIssuedGroupID
		{
			get 
			{
				return (int)fields[ISNISSUEDGROUPID]; 
			}
			set 
			{
				fields[ISNISSUEDGROUPID] = value;
			}
		}

		/// <summary>
		/// Received serial number batch ID of the received serial numbers, set to zero by default.<p>
		/// The database field ('iSNReceivedGroupID') is of type 'int'.</p>
		/// </summary>
		public int iSNReceivedGroupID
		{
			get 
			{
				return (int)fields[ISNRECEIVEDGROUPID]; 
			}
			set 
			{
				fields[ISNRECEIVEDGROUPID] = value;
			}
		}

		/// <summary>
		/// Damaged serial number batch ID of the damaged serial numbers, set to zero by default.<p>
		/// The database field ('iSNDamagedGroupID') is of type 'int'.</p>
		/// </summary>
		public int iSNDamagedGroupID
		{
			get 
			{
				return (int)fields[ISNDAMAGEDGROUPID]; 
			}
			set 
			{
				fields[ISNDAMAGEDGROUPID] = value;
			}
		}

		/// <summary>
		/// Variance serial number batch ID of the variance serial numbers, set to zero by default.<p>
		/// The database field ('iSNVarianceGroupID') is of type 'int'.</p>
		/// </summary>
		public int iSNVarianceGroupID
		{
			get 
			{
				return (int)fields[ISNVARIANCEGROUPID]; 
			}
			set 
			{
				fields[ISNVARIANCEGROUPID] = value;
			}
		}

		/// <summary>
		/// Notes of each inter-branch transfer detail line (or Warehouse IBT detail line in improved IBT Model).<p>
		/// The database field ('cLineNotes') is of type 'ntext'.</p>
		/// </summary>
		public string cLineNotes
		{
			get 
			{
				return (string) fields[CLINENOTES]; 
			}
			set 
			{
				if (value == null)
				{
					fields[CLINENOTES] = string.Empty;
					return;
				}
				else if (value.Length > 1024)

					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_etblWhseIBTLines' accepts a maximum character length of 1024.");
				fields[CLINENOTES] = value;
			}
		}

		/// <summary>
		/// Any additional cost on the stock item move.<p>
		/// The database field ('fAdditionalCost') is of type 'float'.</p>
		/// </summary>
		public double fAdditionalCost
		{
			get 
			{
				return (double)fields[FADDITIONALCOST]; 
			}
			set 
			{
				fields[FADDITIONALCOST] = value;
			}
		}

		/// <summary>
		/// The issued cost value for the stock item on this detail line.<p>
		/// The database field ('fIssuedCost') is of type 'float'.</p>
		/// </summary>
		public double fIssuedCost
		{
			get 
			{
				return (double)fields[FISSUEDCOST]; 
			}
			set 
			{
				fields[FISSUEDCOST] = value;
			}
		}

		/// <summary>
		/// Internal ID of the stocking unit for the stock item on this detail line. Links to iUnitsOfMeasureStockingID in the _etblUnitsOfMeasureStocking database table.<p>
		/// The database field ('iUnitsOfMeasureStockingID') is of type 'int'.</p>
		/// </summary>
		public int iUnitsOfMeasureStockingID
		{
			get 
			{
				return (int)fields[IUNITSOFMEASURESTOCKINGID]; 
			}
			set 
			{
				fields[IUNITSOFMEASURESTOCKINGID] = value;
			}
		}

		/// <summary>
		/// Internal ID of the category used by the stock item. Links to iUnitsOfMeasureCategoryID in the_etblUnitsOfMeasureCategory database table.<p>
		/// The database field ('iUnitsOfMeasureCategoryID') is of type 'int'.</p>
		/// </summary>
		public int iUnitsOfMeasureCategoryID
		{
			get 
			{
				return (int)fields[IUNITSOFMEASURECATEGORYID]; 
			}
			set 
			{
				fields[IUNITSOFMEASURECATEGORYID] = value;
			}
		}

		/// <summary>
		/// Internal ID of the quantity unit of measure combo box where the main deal unit of measure of the stock item on this detail line is selected. Links to iUnitsOfMeasureID in the _etblUnitsOfMeasure database table.<p>
		/// The database field ('iUnitsOfMeasureID') is of type 'int'.</p>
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

		/// <summary>
		/// The actual required quantity in the selected unit for the stock item on this detail line.<p>
		/// The database field ('fQtyRequired') is of type 'float'.</p>
		/// </summary>
		public double fQtyRequired
		{
			get 
			{
				return (double)fields[FQTYREQUIRED]; 
			}
			set 
			{
				fields[FQTYREQUIRED] = value;
			}
		}

		/// <summary>
		/// The actual approved quantity in the selected unit for the stock item on this detail line.<p>
		/// The database field ('fQtyApproved') is of type 'float'.</p>
		/// </summary>
		public double fQtyApproved
		{
			get 
			{
				return (double)fields[FQTYAPPROVED]; 
			}
			set 
			{
				fields[FQTYAPPROVED] = value;
			}
		}

		/// <summary>
		/// Status of the detail line.<p>
		/// The database field ('iReqLineStatus') is of type 'int'.</p>
		/// </summary>
		public int iReqLineStatus
		{
			get 
			{
				return (int)fields[IREQLINESTATUS]; 
			}
			set 
			{
				fields[IREQLINESTATUS] = value;
			}
		}

		/// <summary>
		/// An XML list of mapped extender fields and their values for the inter-branch transfer or Warehouse IBT module. Holds the key values of the IBT record for downloading. At the moment its only holding the item code and the qty shipped. Format is: <KEY Name="ItemCode">zzzzzzzz</KEY><KEY Name="QtyShipped">9.00</KEY> This could be the start of any passing of IBT Data between modules instead of table queries.<p>
		/// The database field ('xIBTAttribute') is of type 'ntext'.</p>
		/// </summary>
		public object xIBTAttribute
		{
			get 
			{
				return fields[XIBTATTRIBUTE]; 
			}
			set 
			{
				fields[XIBTATTRIBUTE] = value;
			}
		}

		/// <summary>
		/// The actual over-damaged quantity in the stocking unit for the stock item on this detail line.<p>
		/// The database field ('fQtyOverDamaged') is of type 'float'.</p>
		/// </summary>
		public double fQtyOverDamaged
		{
			get 
			{
				return (double)fields[FQTYOVERDAMAGED]; 
			}
			set 
			{
				fields[FQTYOVERDAMAGED] = value;
			}
		}

		/// <summary>
		/// ID of company branch in which the database record resides.<p>
		/// The database field ('_etblWhseIBTLines_iBranchID') is of type 'int'.</p>
		/// </summary>
		public int _etblWhseIBTLines_iBranchID
		{
			get 
			{
				return (int)fields[_ETBLWHSEIBTLINES_IBRANCHID]; 
			}
			set 
			{
				fields[_ETBLWHSEIBTLINES_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Date when record was created.<p>
		/// The database field ('_etblWhseIBTLines_dCreatedDate') is of type 'datetime'.</p>
		/// </summary>
		public DateTime _etblWhseIBTLines_dCreatedDate
		{
			get 
			{
				if (fields[_ETBLWHSEIBTLINES_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else
				return (DateTime)fields[_ETBLWHSEIBTLINES_DCREATEDDATE]; 
			}
		}

		/// <summary>
		/// Date when record was most recently modified.<p>
		/// The database field ('_etblWhseIBTLines_dModifiedDate') is of type 'datetime'.</p>
		/// </summary>
		public DateTime _etblWhseIBTLines_dModifiedDate
		{
			get 
			{
				if (fields[_ETBLWHSEIBTLINES_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else
				return (DateTime)fields[_ETBLWHSEIBTLINES_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// ID of company branch in which the database record was created.<p>
		/// The database field ('_etblWhseIBTLines_iCreatedBranchID') is of type 'int'.</p>
		/// </summary>
		public int _etblWhseIBTLines_iCreatedBranchID
		{
			get 
			{
				return (int)fields[_ETBLWHSEIBTLINES_ICREATEDBRANCHID]; 
			}
		}

		/// <summary>
		/// ID of company branch in which the database record was most recently modified.<p>
		/// The database field ('_etblWhseIBTLines_iModifiedBranchID') is of type 'int'.</p>
		/// </summary>
		public int _etblWhseIBTLines_iModifiedBranchID
		{
			get 
			{
				return (int)fields[_ETBLWHSEIBTLINES_IMODIFIEDBRANCHID]; 
			}
		}

		/// <summary>
		/// ID of Pastel Partner user agent responsible for record creation.<p>
		/// The database field ('_etblWhseIBTLines_iCreatedAgentID') is of type 'int'.</p>
		/// </summary>
		public int _etblWhseIBTLines_iCreatedAgentID
		{
			get 
			{
				return (int)fields[_ETBLWHSEIBTLINES_ICREATEDAGENTID]; 
			}
		}

		/// <summary>
		/// ID of Pastel Partner user agent responsible for record modification.<p>
		/// The database field ('_etblWhseIBTLines_iModifiedAgentID') is of type 'int'.</p>
		/// </summary>
		public int _etblWhseIBTLines_iModifiedAgentID
		{
			get 
			{
				return (int)fields[_ETBLWHSEIBTLINES_IMODIFIEDAGENTID]; 
			}
		}

		/// <summary>
		/// Flag to clear variance from line in transit.<p>
		/// The database field ('bClearLineVariance') is of type 'bit'.</p>
		/// </summary>
		public bool bClearLineVariance
		{
			get 
			{
				return (bool)fields[BCLEARLINEVARIANCE]; 
			}
			set 
			{
				fields[BCLEARLINEVARIANCE] = value;
			}
		}

		/// <summary>
		/// BinLocation Figures<p>
		/// The database field ('iFromStockBinLocationID') is of type 'int'.</p>
		/// </summary>
		public int iFromStockBinLocationID
		{
			get 
			{
				return (int)fields[IFROMSTOCKBINLOCATIONID]; 
			}
			set 
			{
				fields[IFROMSTOCKBINLOCATIONID] = value;
			}
		}

		/// <summary>
		/// BinLocation Figures<p>
		/// The database field ('iToStockBinLocationID') is of type 'int'.</p>
		/// </summary>
		public int iToStockBinLocationID
		{
			get 
			{
				return (int)fields[ITOSTOCKBINLOCATIONID]; 
			}
			set 
			{
				fields[ITOSTOCKBINLOCATIONID] = value;
			}
		}

		/// <summary>
		/// BinLocation Figures<p>
		/// The database field ('iDamageStockBinLocationID') is of type 'int'.</p>
		/// </summary>
		public int iDamageStockBinLocationID
		{
			get 
			{
				return (int)fields[IDAMAGESTOCKBINLOCATIONID]; 
			}
			set 
			{
				fields[IDAMAGESTOCKBINLOCATIONID] = value;
			}
		}
		#endregion

		#region Clone

		/// <summary>
		/// Provides a suitable implementation of ICloneable for this object.
		/// Returns a copy of this instance.
		/// </summary>
		public override object Clone()
		{
			DBInterBranchTransferLine clone = this.MemberwiseClone() as DBInterBranchTransferLine;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
