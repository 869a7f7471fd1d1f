using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra.Common;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper for record retrieved from _etblStockBinLocations
	/// </summary>
	internal class DBStockBinLocations : RecordWrapperBase, ICacheable
	{
	#region Field Constants
		/// <summary>
		/// Table name. 
		/// </summary>
		public const string TABLENAME = "_etblStockBinLocations";
		/// <summary>
		/// Field name for idStockBinLocations.
		/// </summary>
		public const string IDSTOCKBINLOCATIONS = "idStockBinLocations";
		/// <summary>
		/// Field name for StockID.
		/// </summary>
		public const string STOCKID = "StockID";
		/// <summary>
		/// Field name for WhseID.
		/// </summary>
		public const string WHSEID = "WhseID";
		/// <summary>
		/// Field name for BinID.
		/// </summary>
		public const string BINID = "BinID";
		/// <summary>
		/// Field name for MinLevel.
		/// </summary>
		public const string MINLEVEL = "MinLevel";
		/// <summary>
		/// Field name for MaxLevel.
		/// </summary>
		public const string MAXLEVEL = "MaxLevel";
		/// <summary>
		/// Field name for _etblStockBinLocations_iBranchID.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_IBRANCHID = "_etblStockBinLocations_iBranchID";
		/// <summary>
		/// Field name for _etblStockBinLocations_dCreatedDate.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_DCREATEDDATE = "_etblStockBinLocations_dCreatedDate";
		/// <summary>
		/// Field name for _etblStockBinLocations_dModifiedDate.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_DMODIFIEDDATE = "_etblStockBinLocations_dModifiedDate";
		/// <summary>
		/// Field name for _etblStockBinLocations_iCreatedBranchID.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_ICREATEDBRANCHID = "_etblStockBinLocations_iCreatedBranchID";
		/// <summary>
		/// Field name for _etblStockBinLocations_iModifiedBranchID.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_IMODIFIEDBRANCHID = "_etblStockBinLocations_iModifiedBranchID";
		/// <summary>
		/// Field name for _etblStockBinLocations_iCreatedAgentID.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_ICREATEDAGENTID = "_etblStockBinLocations_iCreatedAgentID";
		/// <summary>
		/// Field name for _etblStockBinLocations_iModifiedAgentID.
		/// </summary>
		public const string _ETBLSTOCKBINLOCATIONS_IMODIFIEDAGENTID = "_etblStockBinLocations_iModifiedAgentID";

	#endregion Field Constants

		/// <summary>
		/// Create a new <see cref="DBStockBinLocations"/> and declare all fields.
		/// </summary>
		public DBStockBinLocations() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockBinLocations");
			fieldManager.Declare(IDSTOCKBINLOCATIONS, (int)0); 
			fieldManager.Declare(STOCKID, (int)0); 
			fieldManager.Declare(WHSEID, (int)0); 
			fieldManager.Declare(BINID, (int)0); 
			fieldManager.Declare(MINLEVEL, (double)0); 
			fieldManager.Declare(MAXLEVEL, (double)0); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_IBRANCHID, (int)0); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_DCREATEDDATE, (System.DateTime)Defaults.NullDate); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_DMODIFIEDDATE, (System.DateTime)Defaults.NullDate); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_ICREATEDBRANCHID, (int)0); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_IMODIFIEDBRANCHID, (int)0); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_ICREATEDAGENTID, (int)0); 
			fieldManager.Declare(_ETBLSTOCKBINLOCATIONS_IMODIFIEDAGENTID, (int)0); 
			fieldManager.Declare(IDSTOCKBINLOCATIONS, (int)0, true); 
			tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKBINLOCATIONS_IBRANCHID;
		}

	#region Retrieval
		/// <summary>
		/// Create a new <see cref="DBStockBinLocations"/>, populate with field values and retrieve record from database.
		/// </summary>
		/// <param name="idStockBinLocations">Key for _etblStockBinLocations record to be loaded</param>
		public static DBStockBinLocations GetRecord(int idStockBinLocations)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockBinLocations from PK");
			if (idStockBinLocations == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate StockBinLocations with idStockBinLocations == 0");
			DBStockBinLocations inst = new DBStockBinLocations();
			inst.Get(idStockBinLocations);
			return inst;
		}

		/// <summary>
		/// Retrieve _etblStockBinLocations record from database.
		/// </summary>
		/// <param name="idStockBinLocations">Key for _etblStockBinLocations record to be loaded</param>
		public override void Get(int idStockBinLocations)
		{
			string criteria = null;
			criteria = string.Format(@"
				idStockBinLocations = {0} 
			", idStockBinLocations);
			Get(criteria);
		}

		/// <summary>
		/// Retrieve _etblStockBinLocations record from database.
		/// </summary>
		/// <param name="criteria">Criteria to use to retrieve _etblStockBinLocations record</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdGet = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", dbConn);

			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblStockBinLocations record without criteria");
			}
			cmdGet.CommandText += criteria;

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record (_etblStockBinLocations) cannot be retrieved: database connection has not been initialised.");

			if (dbConn.State == System.Data.ConnectionState.Closed) 
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr = cmdGet.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows) 
			{
				dr.Close();
				throw new EvolutionDatabaseException("StockBinLocations record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{
				dr.Read();				
				readFields(dr);
			} 
			finally 
			{ 
				dr.Close(); 
			}	
		}

		/// <summary>
		/// Retrieve _etblStockBinLocations record ID from database.
		/// </summary>
		/// <param name="criteria">Criteria to use to retrieve _etblStockBinLocations record ID</param>
		/// <returns>Identifier of record found or -1 if none found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieve _etblStockBinLocations identifier from database.
		/// </summary>
		/// <param name="joins">A string containing any joins that are required to filter the query</param>
		/// <param name="filters">A string expression containing the criteria for the query</param>
		/// <param name="order">A string expression containing the sorting required (any valid SQL order by clause)</param>
		/// <returns>Identifier of record found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdGet = new SqlCommand(
			"select top 1 idStockBinLocations from [" + TABLENAME + "] core " 
			+ joins
			+ (filters.Length > 0 ? " where " + filters : string.Empty)
			+ (order.Length > 0 ? " order by " + order : string.Empty) , dbConn);

			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object value = null;
			if (dbConn.State == System.Data.ConnectionState.Closed) 
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
			value = cmdGet.ExecuteScalar();
			if (value == null)
				return -1;
			else
				return (int)value;
		}

		/// <summary>
		/// List rows from _etblStockBinLocations table.
		/// </summary>
		/// <param name="joins">A string containing any joins that are required to filter the query</param>
		/// <param name="filters">A string expression containing the criteria for the query</param>
		/// <returns><see cref="System.Data.DataTable"/> of resulting data</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List rows from _etblStockBinLocations table.
		/// </summary>
		/// <param name="joins">A string containing any joins that are required to filter the query</param>
		/// <param name="filters">A string expression containing the criteria for the query</param>
		/// <param name="order">A string expression containing the sorting required (any valid SQL order by clause)</param>
		/// <returns><see cref="System.Data.DataTable"/> of resulting data</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdGet = new SqlCommand(
			"select * from [" + TABLENAME + "] core " 
			+ joins
			+ (filters.Length > 0 ? " where " + filters : string.Empty)
			+ (order.Length > 0 ? " order by " + order : string.Empty) , dbConn);

			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable data = new DataTable();
			da.SelectCommand = cmdGet;
			if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
			da.Fill(data);
			return data;
		}
	#endregion Retrieval

	#region Operations
		/// <summary>
		/// Insert record into database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdInsert = new SqlCommand("", dbConn);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("insert into [" + TABLENAME + "] (\n");
			bool firstField = true;
			foreach(string field in writableFields.FieldNames)
			{
				if (firstField) 
					sbSQL.Append("	 ");
				else
					sbSQL.Append("	,");
				sbSQL.Append(field + "\n");
				firstField = false;
			}
			sbSQL.Append(")\nvalues (\n");
			firstField = true;
			foreach(string field in writableFields.FieldNames)
			{
				if (firstField) 
					sbSQL.Append("	 @");
				else
					sbSQL.Append("	,@");
				sbSQL.Append(field + "\n");
				firstField = false;
			}
			sbSQL.Append(")\nselect scope_identity() ");
			cmdInsert.CommandText = sbSQL.ToString();
			foreach(string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					// Explicitly set null date as database null
					cmdInsert.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdInsert.Parameters.AddWithValue("@" + field, fields[field]);
			}
				if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblStockBinLocations) cannot be inserted: database connection has not been initialised.");
				if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

				if (DatabaseContext.DBTransaction != null) cmdInsert.Transaction = DatabaseContext.DBTransaction;

				cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDSTOCKBINLOCATIONS] = Convert.ToInt32(cmdInsert.ExecuteScalar());
		}

		/// <summary>
		/// Update record in database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockBinLocations");
			if(modifiedFields.Count == 0)
				return;
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmdUpdate = new SqlCommand("", dbConn);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("update [" + TABLENAME + "] set\n");
			bool firstField = true;
			foreach(string field in modifiedFields.FieldNames)
			{
				if (firstField) 
					sbSQL.Append("	 ");
				else
					sbSQL.Append("	,");
				sbSQL.Append(field + " = @" + field + "\n");
				firstField = false;
			}
			sbSQL.Append("where ");
			sbSQL.Append("idStockBinLocations = @idStockBinLocations\n");
			cmdUpdate.CommandText = sbSQL.ToString();
			foreach(string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					// Explicitly set null date as database null
					cmdUpdate.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdUpdate.Parameters.AddWithValue("@" + field, fields[field]);
			}
			cmdUpdate.Parameters.AddWithValue("@idStockBinLocations", fields[IDSTOCKBINLOCATIONS]);
				if (DatabaseContext.DBTransaction != null) cmdUpdate.Transaction = DatabaseContext.DBTransaction;

				cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

				if (Defaults.OutputSqlToStream)
				{
					Defaults.AddCommandToStream(cmdUpdate);
				}
				else
				{
					int ret = cmdUpdate.ExecuteNonQuery();
					if ( ret == 0 ) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Delete record in database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			
			StringBuilder sbSQL = new StringBuilder();
			sbSQL.Append("delete from [" + TABLENAME + "] where ");
			bool firstField = true;
			foreach(string field in readOnlyFields.FieldNames)
			{
				if (!firstField) 
					sbSQL.Append("\n	 and ");
				sbSQL.Append(field + " = @" + field + "\n");
				firstField = false;
			}
			cmdDelete.CommandText = sbSQL.ToString();
			foreach(string field in readOnlyFields.FieldNames)
				cmdDelete.Parameters.AddWithValue("@" + field, fields[field]);
			
			if (dbConn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			if (dbConn.State == System.Data.ConnectionState.Closed) 
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;

			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmdDelete);
			}
			else
			{
				int ret = cmdDelete.ExecuteNonQuery();
				if (ret == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}		
		}


		/// <summary>
		/// Direct delete record(s) in _etblStockBinLocations from database.
		/// </summary>
		/// <param name="idStockBinLocations">Key for _etblStockBinLocations record to be deleted</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idStockBinLocations)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockBinLocations");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			cmdDelete.CommandText = @"delete from [" + TABLENAME + @"] 
				where idStockBinLocations = @idStockBinLocations ";
			cmdDelete.Parameters.AddWithValue("@idStockBinLocations", idStockBinLocations);
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			if (DatabaseContext.DBTransaction != null) cmdDelete.Transaction = DatabaseContext.DBTransaction;
			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmdDelete);
			}
			else
			{
				int ret = cmdDelete.ExecuteNonQuery();
				if ( ret == 0 ) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

	#endregion Operations

	#region Properties

		/// <summary>
		/// Internal Id.
		/// </summary>
		public int idStockBinLocations 
		{ 
			get{ return (int)readOnlyFields[IDSTOCKBINLOCATIONS]; } 
			set{ readOnlyFields[IDSTOCKBINLOCATIONS] = value; } 
		}
		/// <summary>
		/// Stock for Bin Location.
		/// </summary>
		public int StockID 
		{ 
			get{ return (int)fields[STOCKID]; } 
			set{ fields[STOCKID] = value; } 
		}
		/// <summary>
		/// Internal Warehouse Id.
		/// </summary>
		public int WhseID 
		{ 
			get{ return (int)fields[WHSEID]; } 
			set{ fields[WHSEID] = value; } 
		}
		/// <summary>
		/// Fk to inventory bin for stock levels.
		/// </summary>
		public int BinID 
		{ 
			get{ return (int)fields[BINID]; } 
			set{ fields[BINID] = value; } 
		}
		/// <summary>
		/// Minimum level Only used if Whse.WhseType = "BinLocation".
		/// </summary>
		public double MinLevel 
		{ 
			get{ return (double)fields[MINLEVEL]; } 
			set{ fields[MINLEVEL] = value; } 
		}
		/// <summary>
		/// Maximum level Only used if Whse.WhseType = "BinLocation".
		/// </summary>
		public double MaxLevel 
		{ 
			get{ return (double)fields[MAXLEVEL]; } 
			set{ fields[MAXLEVEL] = value; } 
		}
		/// <summary>
		/// Foreign key: company.id .
		/// </summary>
		public int _etblStockBinLocations_iBranchID 
		{ 
			get{ return (int)fields[_ETBLSTOCKBINLOCATIONS_IBRANCHID]; } 
			set{ fields[_ETBLSTOCKBINLOCATIONS_IBRANCHID] = value; } 
		}
		/// <summary>
		/// SQL Server Creation Date.
		/// </summary>
		public System.DateTime _etblStockBinLocations_dCreatedDate 
		{ 
			get{ if(fields[_ETBLSTOCKBINLOCATIONS_DCREATEDDATE] == DBNull.Value) {return Defaults.NullDate; } else { return (System.DateTime)fields[_ETBLSTOCKBINLOCATIONS_DCREATEDDATE];} }
		}
		/// <summary>
		/// SQL Server Last Modified Date.
		/// </summary>
		public System.DateTime _etblStockBinLocations_dModifiedDate 
		{ 
			get{ if(fields[_ETBLSTOCKBINLOCATIONS_DMODIFIEDDATE] == DBNull.Value) {return Defaults.NullDate; } else { return (System.DateTime)fields[_ETBLSTOCKBINLOCATIONS_DMODIFIEDDATE];} }
		}
		/// <summary>
		/// AccPac Creation Branch ID.
		/// </summary>
		public int _etblStockBinLocations_iCreatedBranchID 
		{ 
			get{ return (int)fields[_ETBLSTOCKBINLOCATIONS_ICREATEDBRANCHID]; } 
			
		}
		/// <summary>
		/// AccPac Branch that last modified the record.
		/// </summary>
		public int _etblStockBinLocations_iModifiedBranchID 
		{ 
			get{ return (int)fields[_ETBLSTOCKBINLOCATIONS_IMODIFIEDBRANCHID]; } 
			
		}
		/// <summary>
		/// AccPac Creation Agent ID.
		/// </summary>
		public int _etblStockBinLocations_iCreatedAgentID 
		{ 
			get{ return (int)fields[_ETBLSTOCKBINLOCATIONS_ICREATEDAGENTID]; } 
			
		}
		/// <summary>
		/// Accpac Agent that last modified the record.
		/// </summary>
		public int _etblStockBinLocations_iModifiedAgentID 
		{ 
			get{ return (int)fields[_ETBLSTOCKBINLOCATIONS_IMODIFIEDAGENTID]; } 
			
		}

	#endregion Properties

		/// <summary>
		/// Clone an instance of the database record.
		/// </summary>
		/// <returns>A new instance with all fields loaded.</returns>
		public override object Clone()
		{
			DBStockBinLocations newObj = this.MemberwiseClone() as DBStockBinLocations;
			newObj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			newObj.mapFieldManager();
			return newObj;
		}

	}//end of DBStockBinLocations class
}
