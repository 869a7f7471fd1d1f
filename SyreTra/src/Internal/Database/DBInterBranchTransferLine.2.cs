namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	
	///<summary>
	/// Database record wrapper class for database table '_etblWhseIBTLines'.
	///</summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	internal class DBInterBranchTransferLine : RecordWrapperBase, SyreTra.Internal.Database.ICacheable
	{
		///<summary>
		/// Database table name represented by this class.
		///</summary>
		public const String TABLENAME = "_etblWhseIBTLines";
		///<summary>
		/// Database field 'IDWhseIBTLines' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IDWHSEIBTLINES = "IDWhseIBTLines";
		///<summary>
		/// Database field 'iWhseIBTID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IWHSEIBTID = "iWhseIBTID";
		///<summary>
		/// Database field 'iStockID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ISTOCKID = "iStockID";
		///<summary>
		/// Database field 'cReference' in table '_etblWhseIBTLines'.
		///</summary>
		public const String CREFERENCE = "cReference";
		///<summary>
		/// Database field 'cDescription' in table '_etblWhseIBTLines'.
		///</summary>
		public const String CDESCRIPTION = "cDescription";
		///<summary>
		/// Database field 'iProjectID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IPROJECTID = "iProjectID";
		///<summary>
		/// Database field 'bIsSerialItem' in table '_etblWhseIBTLines'.
		///</summary>
		public const String BISSERIALITEM = "bIsSerialItem";
		///<summary>
		/// Database field 'bIsLotItem' in table '_etblWhseIBTLines'.
		///</summary>
		public const String BISLOTITEM = "bIsLotItem";
		///<summary>
		/// Database field 'iLotID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ILOTID = "iLotID";
		///<summary>
		/// Database field 'cLotNumber' in table '_etblWhseIBTLines'.
		///</summary>
		public const String CLOTNUMBER = "cLotNumber";
		///<summary>
		/// Database field 'dLotExpiryDate' in table '_etblWhseIBTLines'.
		///</summary>
		public const String DLOTEXPIRYDATE = "dLotExpiryDate";
		///<summary>
		/// Database field 'fQtyIssued' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYISSUED = "fQtyIssued";
		///<summary>
		/// Database field 'fQtyReceived' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYRECEIVED = "fQtyReceived";
		///<summary>
		/// Database field 'fQtyDamaged' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYDAMAGED = "fQtyDamaged";
		///<summary>
		/// Database field 'fQtyVariance' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYVARIANCE = "fQtyVariance";
		///<summary>
		/// Database field 'fQtyOverDelivered' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYOVERDELIVERED = "fQtyOverDelivered";
		///<summary>
		/// Database field 'fNewReceiveCost' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FNEWRECEIVECOST = "fNewReceiveCost";
		///<summary>
		/// Database field 'iSNIssuedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ISNISSUEDGROUPID = "iSNIssuedGroupID";
		///<summary>
		/// Database field 'iSNReceivedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ISNRECEIVEDGROUPID = "iSNReceivedGroupID";
		///<summary>
		/// Database field 'iSNDamagedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ISNDAMAGEDGROUPID = "iSNDamagedGroupID";
		///<summary>
		/// Database field 'iSNVarianceGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ISNVARIANCEGROUPID = "iSNVarianceGroupID";
		///<summary>
		/// Database field 'cLineNotes' in table '_etblWhseIBTLines'.
		///</summary>
		public const String CLINENOTES = "cLineNotes";
		///<summary>
		/// Database field 'fAdditionalCost' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FADDITIONALCOST = "fAdditionalCost";
		///<summary>
		/// Database field 'fIssuedCost' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FISSUEDCOST = "fIssuedCost";
		///<summary>
		/// Database field 'iUnitsOfMeasureStockingID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
		///<summary>
		/// Database field 'iUnitsOfMeasureCategoryID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
		///<summary>
		/// Database field 'iUnitsOfMeasureID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IUNITSOFMEASUREID = "iUnitsOfMeasureID";
		///<summary>
		/// Database field 'fQtyRequired' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYREQUIRED = "fQtyRequired";
		///<summary>
		/// Database field 'fQtyApproved' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYAPPROVED = "fQtyApproved";
		///<summary>
		/// Database field 'iReqLineStatus' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IREQLINESTATUS = "iReqLineStatus";
		///<summary>
		/// Database field 'xIBTAttribute' in table '_etblWhseIBTLines'.
		///</summary>
		public const String XIBTATTRIBUTE = "xIBTAttribute";
		///<summary>
		/// Database field 'fQtyOverDamaged' in table '_etblWhseIBTLines'.
		///</summary>
		public const String FQTYOVERDAMAGED = "fQtyOverDamaged";
		///<summary>
		/// Database field '_etblWhseIBTLines_iBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_IBRANCHID = "_etblWhseIBTLines_iBranchID";
		///<summary>
		/// Database field '_etblWhseIBTLines_dCreatedDate' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_DCREATEDDATE = "_etblWhseIBTLines_dCreatedDate";
		///<summary>
		/// Database field '_etblWhseIBTLines_dModifiedDate' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_DMODIFIEDDATE = "_etblWhseIBTLines_dModifiedDate";
		///<summary>
		/// Database field '_etblWhseIBTLines_iCreatedBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_ICREATEDBRANCHID = "_etblWhseIBTLines_iCreatedBranchID";
		///<summary>
		/// Database field '_etblWhseIBTLines_iModifiedBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_IMODIFIEDBRANCHID = "_etblWhseIBTLines_iModifiedBranchID";
		///<summary>
		/// Database field '_etblWhseIBTLines_iCreatedAgentID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_ICREATEDAGENTID = "_etblWhseIBTLines_iCreatedAgentID";
		///<summary>
		/// Database field '_etblWhseIBTLines_iModifiedAgentID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String _ETBLWHSEIBTLINES_IMODIFIEDAGENTID = "_etblWhseIBTLines_iModifiedAgentID";
		///<summary>
		/// Database field 'bClearLineVariance' in table '_etblWhseIBTLines'.
		///</summary>
		public const String BCLEARLINEVARIANCE = "bClearLineVariance";
		///<summary>
		/// Database field 'iFromStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IFROMSTOCKBINLOCATIONID = "iFromStockBinLocationID";
		///<summary>
		/// Database field 'iToStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String ITOSTOCKBINLOCATIONID = "iToStockBinLocationID";
		///<summary>
		/// Database field 'iDamageStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public const String IDAMAGESTOCKBINLOCATIONID = "iDamageStockBinLocationID";
		
		///<summary>
		/// Construct new record wrapper with all fields set to their DataBase defaults.
		///</summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
		public DBInterBranchTransferLine()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLine");
			// Field registration
			fieldManager.Declare(IDWHSEIBTLINES, 0L);
			fieldManager.Declare(IWHSEIBTID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(CREFERENCE, String.Empty);
			fieldManager.Declare(CDESCRIPTION, String.Empty);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(BISSERIALITEM, false);
			fieldManager.Declare(BISLOTITEM, false);
			fieldManager.Declare(ILOTID, 0);
			fieldManager.Declare(CLOTNUMBER, String.Empty);
			fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(FQTYISSUED, 0.0);
			fieldManager.Declare(FQTYRECEIVED, 0.0);
			fieldManager.Declare(FQTYDAMAGED, 0.0);
			fieldManager.Declare(FQTYVARIANCE, 0.0);
			fieldManager.Declare(FQTYOVERDELIVERED, 0.0);
			fieldManager.Declare(FNEWRECEIVECOST, 0.0);
			fieldManager.Declare(ISNISSUEDGROUPID, 0);
			fieldManager.Declare(ISNRECEIVEDGROUPID, 0);
			fieldManager.Declare(ISNDAMAGEDGROUPID, 0);
			fieldManager.Declare(ISNVARIANCEGROUPID, 0);
			fieldManager.Declare(CLINENOTES, String.Empty);
			fieldManager.Declare(FADDITIONALCOST, 0.0);
			fieldManager.Declare(FISSUEDCOST, 0.0);
			fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
			fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
			fieldManager.Declare(IUNITSOFMEASUREID, 0);
			fieldManager.Declare(FQTYREQUIRED, 0.0);
			fieldManager.Declare(FQTYAPPROVED, 0.0);
			fieldManager.Declare(IREQLINESTATUS, 0);
			fieldManager.Declare(XIBTATTRIBUTE, null);
			fieldManager.Declare(FQTYOVERDAMAGED, 0.0);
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
			
			// PrimaryKey registration
			fieldManager.Declare(IDWHSEIBTLINES, 0L, true);
			
			// Obtain table name
			this.tableName = TABLENAME;
			
			// Get field name for branch specific database operations.
			this.branchIDFieldName = _ETBLWHSEIBTLINES_IBRANCHID;
		}
		
		///<summary>
		/// Construct and retrieve record database record.
		///<param name="iDWhseIBTLines">Primary Key.</param>
		///</summary>
		public static DBInterBranchTransferLine GetRecord(Int64 iDWhseIBTLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLine from PK");
			// Initial Does Not Exist Validation
			if (iDWhseIBTLines == 0)
				throw new EvolutionDatabaseException ("Cannot instantiate InterBranchTransferLine with iDWhseIBTLines == 0");
		
			DBInterBranchTransferLine newObject = new DBInterBranchTransferLine();
			newObject.Get(iDWhseIBTLines);
		
			return newObject;
		}
		
		///<param name="iDWhseIBTLines">Primary Key.</param>
		///<summary>
		/// Get record from database by primary key.
		///</summary>
		public override void Get(Int64 iDWhseIBTLines)
		{
			string criteria = null;
			//Construct select statement
			criteria = $@"
				IDWhseIBTLines = {iDWhseIBTLines} 
			";
			Get(criteria);
		}
		
		///<summary>
		/// Get record from database by unique key.
		///</summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhseIBTLines");
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_etblWhseIBTLines] where ", cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (String.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblWhseIBTLines record without criteria");
			}
		
			cmd.CommandText += criteria;
		
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLines) cannot be retrieved: database connection has not been initialised.");
			}
			// Check the status of the connection.  Open if it is closed.
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
		
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
		
			SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{                           
				reader.Close();
				throw new EvolutionDatabaseException ("InterBranchTransferLine record with '{0}' was not found.", criteria.Trim());
			}
		
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
				
		///<param name="criteria">Unique search criteria.</param>
		///<summary>
		/// Get ID from database by optional filters.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public static Int64 GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}
		
		///<param name="joins">Optional joins.</param>
		///<param name="filters">Optional filters.</param>
		///<param name="order">Optional order. 'Order by' is automatically added.</param>
		///<summary>
		/// Get ID from database by optional filters.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public static Int64 GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhseIBTLines");
			
			//Construct list statement
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 IDWhseIBTLines from [_etblWhseIBTLines] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty)
				 + (order.Length > 0 ? " order by " + order : String.Empty), cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result = null;
			// Check the status of the connection.  Open if it is closed.
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
				
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
		
			result = cmd.ExecuteScalar();
			if (result == null)
		                return -1;
			
			return System.Convert.ToInt64(result);
		}
		
		///<param name="joins">Optional joins.</param>
		///<param name="filters">Optional filters.</param>
		///<summary>
		/// List records from database by optional filters.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}
		
		///<param name="joins">Optional joins.</param>
		///<param name="filters">Optional filters.</param>
		///<param name="order">Optional order. 'Order by' is automatically added.</param>
		///<summary>
		/// List records from database by optional filters.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblWhseIBTLines");
			
			//Construct list statement
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(@"select * from [_etblWhseIBTLines] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty)
				 + (order.Length > 0 ? " order by " + order : String.Empty), cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();
			adapter.SelectCommand = cmd;
		
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
		
			adapter.Fill(table);
			return table;
		}
		
		///<summary>
		/// Insert current record into database.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWhseIBTLines");
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(String.Empty, cnn);
			
			StringBuilder sql = new StringBuilder();
			sql.Append(@"insert into [_etblWhseIBTLines] (
");
			bool firstColumn = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstColumn)
					sql.Append("	 ");
				else
					sql.Append("	,");
				sql.Append(field+ "\n");
				firstColumn = false;
			}
			sql.Append(@")
values (
");
			firstColumn = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstColumn)
					sql.Append("	 @");
				else
					sql.Append("	,@");
				sql.Append(field + "\n");
				firstColumn = false;
			}
			
			sql.Append(@")
select scope_identity() ");
		
			cmd.CommandText = sql.ToString();
		
			foreach (string field in writableFields.FieldNames)
			{
				if ((fields[field] is DateTime) && (DateTime)fields[field] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLines) cannot be inserted: database connection has not been initialised.");
			}
			
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
		
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			rawFields[IDWHSEIBTLINES] = System.Convert.ToInt64(cmd.ExecuteScalar());
		}
		
		///<summary>
		/// Update current record in database.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblWhseIBTLines");
		
			if (modifiedFields.Count == 0)
				return;
		
			SqlConnection cnn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(String.Empty, cnn);
			
			StringBuilder sql = new StringBuilder();
			sql.Append(@"update [_etblWhseIBTLines] set
");
			bool firstColumn = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstColumn)
					sql.Append("	 ");
				else
					sql.Append("	,");
				sql.Append(field + " = @" + field + "\n");
				firstColumn = false;
			}
			
			sql.Append(@"where ");
			sql.Append("IDWhseIBTLines = @IDWhseIBTLines\n");
			cmd.CommandText = sql.ToString();
		
			foreach (string field in modifiedFields.FieldNames)
			{
				if ((fields[field] is DateTime) && (DateTime)fields[field] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
		
			cmd.Parameters.AddWithValue("@IDWhseIBTLines", fields[IDWHSEIBTLINES]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
		
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				}
			
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		///<summary>
		/// Delete current record from database.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLines");
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(String.Empty, cnn);
			
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_etblWhseIBTLines] where ");
			bool firstColumn = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!firstColumn)
					sql.Append("\n	 and ");
				sql.Append(field + " = @" + field + "\n");
				firstColumn = false;
			}
		
			cmd.CommandText = sql.ToString();
		
			foreach (string field in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
				
		///<param name="iDWhseIBTLines">Primary Key.</param>
		///<summary>
		/// Delete record in database.
		///</summary>
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public static void Delete(Int64 iDWhseIBTLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLines");
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand(String.Empty, cnn);
		
			cmd.CommandText = @"delete from [_etblWhseIBTLines] 
				where IDWhseIBTLines = @IDWhseIBTLines ";
			cmd.Parameters.AddWithValue("@IDWhseIBTLines", iDWhseIBTLines);
		
			if (cnn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			
			if (cnn.State == ConnectionState.Closed)
				cnn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		///<summary>
		/// Database field 'IDWhseIBTLines' in table '_etblWhseIBTLines'.
		///</summary>
		public Int64 IDWhseIBTLines
		{
			get
			{
				return (Convert.ToInt64(readOnlyFields[IDWHSEIBTLINES]));
			}
			
			set
			{
				readOnlyFields[IDWHSEIBTLINES] = value;
			}
		}
		
		///<summary>
		/// Database field 'iWhseIBTID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iWhseIBTID
		{
			get
			{
				return (Int32)fields[IWHSEIBTID];
			}
			
			set
			{
				fields[IWHSEIBTID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iStockID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iStockID
		{
			get
			{
				return (Int32)fields[ISTOCKID];
			}
			
			set
			{
				fields[ISTOCKID] = value;
			}
		}
		
		///<summary>
		/// Database field 'cReference' in table '_etblWhseIBTLines'.
		///</summary>
		public String cReference
		{
			get
			{
				return ((string)fields[CREFERENCE]);
			}
			
			set
			{
				if (value == null)
				{
					fields[CREFERENCE] = String.Empty;
				}
				else
				{
					//Check string length
					if (value.Length > (20))
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_etblWhseIBTLines' accepts a maximum character length of 20.");
					fields[CREFERENCE] = value;
				}
			}
		}
		
		///<summary>
		/// Database field 'cDescription' in table '_etblWhseIBTLines'.
		///</summary>
		public String cDescription
		{
			get
			{
				return ((string)fields[CDESCRIPTION]);
			}
			
			set
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = String.Empty;
				}
				else
				{
					//Check string length
					if (value.Length > (40))
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblWhseIBTLines' accepts a maximum character length of 40.");
					fields[CDESCRIPTION] = value;
				}
			}
		}
		
		///<summary>
		/// Database field 'iProjectID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iProjectID
		{
			get
			{
				return (Int32)fields[IPROJECTID];
			}
			
			set
			{
				fields[IPROJECTID] = value;
			}
		}
		
		///<summary>
		/// Database field 'bIsSerialItem' in table '_etblWhseIBTLines'.
		///</summary>
		public Boolean bIsSerialItem
		{
			get
			{
				return (Boolean)fields[BISSERIALITEM];
			}
			
			set
			{
				fields[BISSERIALITEM] = value;
			}
		}
		
		///<summary>
		/// Database field 'bIsLotItem' in table '_etblWhseIBTLines'.
		///</summary>
		public Boolean bIsLotItem
		{
			get
			{
				return (Boolean)fields[BISLOTITEM];
			}
			
			set
			{
				fields[BISLOTITEM] = value;
			}
		}
		
		///<summary>
		/// Database field 'iLotID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iLotID
		{
			get
			{
				return (Int32)fields[ILOTID];
			}
			
			set
			{
				fields[ILOTID] = value;
			}
		}
		
		///<summary>
		/// Database field 'cLotNumber' in table '_etblWhseIBTLines'.
		///</summary>
		public String cLotNumber
		{
			get
			{
				return ((string)fields[CLOTNUMBER]);
			}
			
			set
			{
				if (value == null)
				{
					fields[CLOTNUMBER] = String.Empty;
				}
				else
				{
					//Check string length
					if (value.Length > (50))
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_etblWhseIBTLines' accepts a maximum character length of 50.");
					fields[CLOTNUMBER] = value;
				}
			}
		}
		
		///<summary>
		/// Database field 'dLotExpiryDate' in table '_etblWhseIBTLines'.
		///</summary>
		public System.DateTime dLotExpiryDate
		{
			get
			{
				return !(fields[DLOTEXPIRYDATE] is System.DBNull) ? ((DateTime)fields[DLOTEXPIRYDATE]) : SyreTra.Defaults.NullDate;
			}
			
			set
			{
				fields[DLOTEXPIRYDATE] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyIssued' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyIssued
		{
			get
			{
				return (Double)fields[FQTYISSUED];
			}
			
			set
			{
				fields[FQTYISSUED] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyReceived' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyReceived
		{
			get
			{
				return (Double)fields[FQTYRECEIVED];
			}
			
			set
			{
				fields[FQTYRECEIVED] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyDamaged' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyDamaged
		{
			get
			{
				return (Double)fields[FQTYDAMAGED];
			}
			
			set
			{
				fields[FQTYDAMAGED] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyVariance' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyVariance
		{
			get
			{
				return (Double)fields[FQTYVARIANCE];
			}
			
			set
			{
				fields[FQTYVARIANCE] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyOverDelivered' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyOverDelivered
		{
			get
			{
				return (Double)fields[FQTYOVERDELIVERED];
			}
			
			set
			{
				fields[FQTYOVERDELIVERED] = value;
			}
		}
		
		///<summary>
		/// Database field 'fNewReceiveCost' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fNewReceiveCost
		{
			get
			{
				return (Double)fields[FNEWRECEIVECOST];
			}
			
			set
			{
				fields[FNEWRECEIVECOST] = value;
			}
		}
		
		///<summary>
		/// Database field 'iSNIssuedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iSNIssuedGroupID
		{
			get
			{
				return (Int32)fields[ISNISSUEDGROUPID];
			}
			
			set
			{
				fields[ISNISSUEDGROUPID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iSNReceivedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iSNReceivedGroupID
		{
			get
			{
				return (Int32)fields[ISNRECEIVEDGROUPID];
			}
			
			set
			{
				fields[ISNRECEIVEDGROUPID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iSNDamagedGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iSNDamagedGroupID
		{
			get
			{
				return (Int32)fields[ISNDAMAGEDGROUPID];
			}
			
			set
			{
				fields[ISNDAMAGEDGROUPID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iSNVarianceGroupID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iSNVarianceGroupID
		{
			get
			{
				return (Int32)fields[ISNVARIANCEGROUPID];
			}
			
			set
			{
				fields[ISNVARIANCEGROUPID] = value;
			}
		}
		
		///<summary>
		/// Database field 'cLineNotes' in table '_etblWhseIBTLines'.
		///</summary>
		public String cLineNotes
		{
			get
			{
				return ((string)fields[CLINENOTES]);
			}
			
			set
			{
				if (value == null)
				{
					fields[CLINENOTES] = String.Empty;
				}
				else
				{
					//Check string length
					if (value.Length > (1024))
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_etblWhseIBTLines' accepts a maximum character length of 1024.");
					fields[CLINENOTES] = value;
				}
			}
		}
		
		///<summary>
		/// Database field 'fAdditionalCost' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fAdditionalCost
		{
			get
			{
				return (Double)fields[FADDITIONALCOST];
			}
			
			set
			{
				fields[FADDITIONALCOST] = value;
			}
		}
		
		///<summary>
		/// Database field 'fIssuedCost' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fIssuedCost
		{
			get
			{
				return (Double)fields[FISSUEDCOST];
			}
			
			set
			{
				fields[FISSUEDCOST] = value;
			}
		}
		
		///<summary>
		/// Database field 'iUnitsOfMeasureStockingID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iUnitsOfMeasureStockingID
		{
			get
			{
				return (Int32)fields[IUNITSOFMEASURESTOCKINGID];
			}
			
			set
			{
				fields[IUNITSOFMEASURESTOCKINGID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iUnitsOfMeasureCategoryID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iUnitsOfMeasureCategoryID
		{
			get
			{
				return (Int32)fields[IUNITSOFMEASURECATEGORYID];
			}
			
			set
			{
				fields[IUNITSOFMEASURECATEGORYID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iUnitsOfMeasureID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iUnitsOfMeasureID
		{
			get
			{
				return (Int32)fields[IUNITSOFMEASUREID];
			}
			
			set
			{
				fields[IUNITSOFMEASUREID] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyRequired' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyRequired
		{
			get
			{
				return (Double)fields[FQTYREQUIRED];
			}
			
			set
			{
				fields[FQTYREQUIRED] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyApproved' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyApproved
		{
			get
			{
				return (Double)fields[FQTYAPPROVED];
			}
			
			set
			{
				fields[FQTYAPPROVED] = value;
			}
		}
		
		///<summary>
		/// Database field 'iReqLineStatus' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iReqLineStatus
		{
			get
			{
				return (Int32)fields[IREQLINESTATUS];
			}
			
			set
			{
				fields[IREQLINESTATUS] = value;
			}
		}
		
		///<summary>
		/// Database field 'xIBTAttribute' in table '_etblWhseIBTLines'.
		///</summary>
		public Object xIBTAttribute
		{
			get
			{
				return (fields[XIBTATTRIBUTE]);
			}
			
			set
			{
				fields[XIBTATTRIBUTE] = value;
			}
		}
		
		///<summary>
		/// Database field 'fQtyOverDamaged' in table '_etblWhseIBTLines'.
		///</summary>
		public Double fQtyOverDamaged
		{
			get
			{
				return (Double)fields[FQTYOVERDAMAGED];
			}
			
			set
			{
				fields[FQTYOVERDAMAGED] = value;
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_iBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 _etblWhseIBTLines_iBranchID
		{
			get
			{
				return (Int32)fields[_ETBLWHSEIBTLINES_IBRANCHID];
			}
			
			set
			{
				fields[_ETBLWHSEIBTLINES_IBRANCHID] = value;
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_dCreatedDate' in table '_etblWhseIBTLines'.
		///</summary>
		public System.DateTime _etblWhseIBTLines_dCreatedDate
		{
			get
			{
				return !(fields[_ETBLWHSEIBTLINES_DCREATEDDATE] is System.DBNull) ? ((DateTime)fields[_ETBLWHSEIBTLINES_DCREATEDDATE]) : SyreTra.Defaults.NullDate;
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_dModifiedDate' in table '_etblWhseIBTLines'.
		///</summary>
		public System.DateTime _etblWhseIBTLines_dModifiedDate
		{
			get
			{
				return !(fields[_ETBLWHSEIBTLINES_DMODIFIEDDATE] is System.DBNull) ? ((DateTime)fields[_ETBLWHSEIBTLINES_DMODIFIEDDATE]) : SyreTra.Defaults.NullDate;
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_iCreatedBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 _etblWhseIBTLines_iCreatedBranchID
		{
			get
			{
				return (Int32)fields[_ETBLWHSEIBTLINES_ICREATEDBRANCHID];
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_iModifiedBranchID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 _etblWhseIBTLines_iModifiedBranchID
		{
			get
			{
				return (Int32)fields[_ETBLWHSEIBTLINES_IMODIFIEDBRANCHID];
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_iCreatedAgentID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 _etblWhseIBTLines_iCreatedAgentID
		{
			get
			{
				return (Int32)fields[_ETBLWHSEIBTLINES_ICREATEDAGENTID];
			}
		}
		
		///<summary>
		/// Database field '_etblWhseIBTLines_iModifiedAgentID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 _etblWhseIBTLines_iModifiedAgentID
		{
			get
			{
				return (Int32)fields[_ETBLWHSEIBTLINES_IMODIFIEDAGENTID];
			}
		}
		
		///<summary>
		/// Database field 'bClearLineVariance' in table '_etblWhseIBTLines'.
		///</summary>
		public Boolean bClearLineVariance
		{
			get
			{
				return (Boolean)fields[BCLEARLINEVARIANCE];
			}
			
			set
			{
				fields[BCLEARLINEVARIANCE] = value;
			}
		}
		
		///<summary>
		/// Database field 'iFromStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iFromStockBinLocationID
		{
			get
			{
				return (Int32)fields[IFROMSTOCKBINLOCATIONID];
			}
			
			set
			{
				fields[IFROMSTOCKBINLOCATIONID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iToStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iToStockBinLocationID
		{
			get
			{
				return (Int32)fields[ITOSTOCKBINLOCATIONID];
			}
			
			set
			{
				fields[ITOSTOCKBINLOCATIONID] = value;
			}
		}
		
		///<summary>
		/// Database field 'iDamageStockBinLocationID' in table '_etblWhseIBTLines'.
		///</summary>
		public Int32 iDamageStockBinLocationID
		{
			get
			{
				return (Int32)fields[IDAMAGESTOCKBINLOCATIONID];
			}
			
			set
			{
				fields[IDAMAGESTOCKBINLOCATIONID] = value;
			}
		}
	
		///<summary>
		/// Create a deep copy duplicate of this instance.
		///</summary>
		[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification="Generated code.")]
		public override object Clone()
		{
			DBInterBranchTransferLine clone = MemberwiseClone() as DBInterBranchTransferLine;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}							
	}
}
