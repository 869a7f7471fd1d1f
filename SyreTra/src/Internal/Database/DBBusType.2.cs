#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
			
	/// <summary>
	/// Data wrapper object for database table <i>_rtblBusType</i>.
	/// </summary>
	internal class DBBusType : RecordWrapperBase, ICacheable
	{
		#region Constants

		public const string TABLENAME = "_rtblBusType";
		public const string IDBUSTYPE = "idBusType";
		public const string CBUSTYPE = "cBusType";
		public const string _RTBLBUSTYPE_IBRANCHID = "_rtblBusType_iBranchID";
		public const string _RTBLBUSTYPE_DCREATEDDATE = "_rtblBusType_dCreatedDate";
		public const string _RTBLBUSTYPE_DMODIFIEDDATE = "_rtblBusType_dModifiedDate";
		public const string _RTBLBUSTYPE_ICREATEDBRANCHID = "_rtblBusType_iCreatedBranchID";
		public const string _RTBLBUSTYPE_IMODIFIEDBRANCHID = "_rtblBusType_iModifiedBranchID";
		public const string _RTBLBUSTYPE_ICREATEDAGENTID = "_rtblBusType_iCreatedAgentID";
		public const string _RTBLBUSTYPE_IMODIFIEDAGENTID = "_rtblBusType_iModifiedAgentID";

		#endregion

		#region Initialisation

		/// <summary>
		/// Initialises a new instance of the <see cref="DBBusType"/> class.
		/// </summary>
		public DBBusType() : base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusType");

			fieldManager.Declare(IDBUSTYPE, 0);
			fieldManager.Declare(CBUSTYPE, string.Empty);
			fieldManager.Declare(_RTBLBUSTYPE_IBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSTYPE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSTYPE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLBUSTYPE_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDBUSTYPE, 0, true);

			this.tableName = TABLENAME;
			this.branchIDFieldName = _RTBLBUSTYPE_IBRANCHID;
		}

		/// <summary>
		/// Static method for creating and initialising a record.
		/// </summary>
		/// <param name="idBusType">Retrieves a record with <i>idBusType</i> = the specified value.</param>
		public static DBBusType GetRecord(int idBusType)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusType from PK");

			if (idBusType == (int)0) throw new EvolutionDatabaseException("Cannot instantiate BusType with idBusType == 0");
			DBBusType obj = new DBBusType();
			obj.Get(idBusType);
			return obj;
		}

		#endregion

		/// <summary>
		/// Retrieves database record based on the primary key fields.
		/// </summary>
		public override void Get(int idBusType)
		{
			string criteria = null;
			criteria = string.Format(
				@"
				idBusType = {0} 
			" + criteria, idBusType);
			
			Get(criteria);
		}

		/// <summary>
		/// Retrieves database record based on criteria. Examples: "ID = 500", "Name like 'ABC%'".
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusType");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblBusType] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _rtblBusType record without criteria");
			cmd.CommandText += criteria;

			if (cn == null) throw new EvolutionDatabaseException("Record (_rtblBusType) cannot be retrieved: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("BusType record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dr.Read();
				this.readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Gets the ID of the first member found based on supplied criteria.
		/// </summary>
		/// <param name="criteria">Examples: "ID = 500", "Name like 'ABC%'".</param>
		/// <returns>Primary key of member if found. Otherwise -1.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the ID of the first member found based on supplied criteria.
		/// </summary>
		/// <param name="joins">Examples: inner join (another on another.id = core.anotherId.</param>
		/// <param name="filters">Examples: "core.ID = 500", "core.Name like 'ABC%'", "linkTable.ParentId = ...".</param>
		/// <param name="order">for result consistency when >1 records. Example: "displayName desc".</param>
		/// <returns>Primary key of member if found. Otherwise -1.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusType");

			SqlConnection cn = dbConn;

			SqlCommand cmd = new SqlCommand("select top 1 idBusType from [_rtblBusType] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object result = null;
			if (cn.State == ConnectionState.Closed) cn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();
			if (result == null) return -1;
			return (int)result;
			
		}
		
		/// <summary>
		/// Lists records that satisfy supplied criteria.
		/// </summary>
		/// <param name="joins">Examples: inner join (another on another.id = core.anotherId.</param>
		/// <param name="filters">Examples: "core.ID = 500", "core.Name like 'ABC%'", "linkTable.ParentId = ...".</param>
		/// <returns>DataTable result set.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists records that satisfy supplied criteria.
		/// </summary>
		/// <param name="joins">Examples: inner join (another on another.id = core.anotherId.</param>
		/// <param name="filters">Examples: "core.ID = 500", "core.Name like 'ABC%'", "linkTable.ParentId = ...".</param>
		/// <param name="order">for result consistency. Example: "displayName desc".</param>
		/// <returns>DataTable result set.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusType");

			SqlConnection cn = dbConn;

			SqlCommand cmd = new SqlCommand("select * from [_rtblBusType] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Inserts this instance into the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusType");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [_rtblBusType] (\n");
			bool firstLoop = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstLoop) sb.Append("\t "); else sb.Append("\t,");
				sb.Append(fieldName + "\n");
				firstLoop = false;
			}
			sb.Append(")\nvalues (\n");
			firstLoop = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstLoop) sb.Append("\t @"); else sb.Append("\t,@");
				sb.Append(fieldName + "\n");
				firstLoop = false;
			}
			sb.Append(")\nselect scope_identity() ");
	
			cmd.CommandText = sb.ToString();
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				
			}
			if (cn == null) throw new EvolutionDatabaseException("Record (_rtblBusType) cannot be inserted: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed) cn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDBUSTYPE] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		

		/// <summary>
		/// Generates and executes SQL for updating database for modified fields.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusType");
			if (modifiedFields.Count == 0) return;
						
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("update [_rtblBusType] set\n");
			bool firstLoop = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (firstLoop) sb.Append("\t "); else sb.Append("\t,");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstLoop = false;
			}
			sb.Append("where ");

			sb.Append("idBusType = @idBusType\n");

			cmd.CommandText = sb.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@idBusType", fields[IDBUSTYPE]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."); 
			if (cn.State == ConnectionState.Closed) cn.Open();

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}


			if (cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); 
		}

		/// <summary>
		/// Generates and executes SQL to delete the record based on primary keys.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusType");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_rtblBusType] where ");
			bool firstCriteria = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstCriteria) sb.Append("\n\t and ");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstCriteria = false;
			}
			cmd.CommandText = sb.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			if (cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); 
			if (cn.State == ConnectionState.Closed) cn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); 
		}

		#region Static Methods

		/// <summary>
		/// Deletes a record from the database based on <i>idBusType</i>
		/// </summary>
		/// <param name="idBusType">Value of primary key <i>idBusType</i> of the record to delete.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusType)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusType");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);

			cmd.CommandText = 
				@"delete from [_rtblBusType] 
				where idBusType = @idBusType ";

			cmd.Parameters.AddWithValue("@idBusType", idBusType);

			if (cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed) cn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion
		
		#region Properties
		
		/// <summary>
		/// Gets idBusType
		/// </summary>
		public int idBusType
		{
			get { return (int)readOnlyFields[IDBUSTYPE]; }
			set { readOnlyFields[IDBUSTYPE] = value; }
		}
		
		/// <summary>
		/// Gets or sets cBusType. Max length: 50
		/// </summary>
		public string cBusType
		{
			get { return (string)fields[CBUSTYPE]; }
			set
			{
				if (value == null) value = string.Empty;
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusType' in table '_rtblBusType' accepts a maximum character length of 50.");
				fields[CBUSTYPE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets _rtblBusType_iBranchID
		/// </summary>
		public int _rtblBusType_iBranchID
		{
			get { return (int)fields[_RTBLBUSTYPE_IBRANCHID]; }
			set { fields[_RTBLBUSTYPE_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_dCreatedDate
		/// </summary>
		public DateTime _rtblBusType_dCreatedDate
		{
			get { if (fields[_RTBLBUSTYPE_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLBUSTYPE_DCREATEDDATE]; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_dModifiedDate
		/// </summary>
		public DateTime _rtblBusType_dModifiedDate
		{
			get { if (fields[_RTBLBUSTYPE_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLBUSTYPE_DMODIFIEDDATE]; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_iCreatedBranchID
		/// </summary>
		public int _rtblBusType_iCreatedBranchID
		{
			get { return (int)fields[_RTBLBUSTYPE_ICREATEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_iModifiedBranchID
		/// </summary>
		public int _rtblBusType_iModifiedBranchID
		{
			get { return (int)fields[_RTBLBUSTYPE_IMODIFIEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_iCreatedAgentID
		/// </summary>
		public int _rtblBusType_iCreatedAgentID
		{
			get { return (int)fields[_RTBLBUSTYPE_ICREATEDAGENTID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusType_iModifiedAgentID
		/// </summary>
		public int _rtblBusType_iModifiedAgentID
		{
			get { return (int)fields[_RTBLBUSTYPE_IMODIFIEDAGENTID]; }
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Deep clones this instance.
		/// </summary>
		public override object Clone()
		{
			DBBusType clone = this.MemberwiseClone() as DBBusType;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	} // End DBBusType
} // End namespace
#pragma warning restore 1591
