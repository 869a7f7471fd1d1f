#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
			
	/// <summary>
	/// Data wrapper object for database table <i>_rtblBusClass</i>.
	/// </summary>
	internal class DBBusClass : RecordWrapperBase, ICacheable
	{
		#region Constants

		public const string TABLENAME = "_rtblBusClass";
		public const string IDBUSCLASS = "idBusClass";
		public const string CBUSCLASS = "cBusClass";
		public const string _RTBLBUSCLASS_IBRANCHID = "_rtblBusClass_iBranchID";
		public const string _RTBLBUSCLASS_DCREATEDDATE = "_rtblBusClass_dCreatedDate";
		public const string _RTBLBUSCLASS_DMODIFIEDDATE = "_rtblBusClass_dModifiedDate";
		public const string _RTBLBUSCLASS_ICREATEDBRANCHID = "_rtblBusClass_iCreatedBranchID";
		public const string _RTBLBUSCLASS_IMODIFIEDBRANCHID = "_rtblBusClass_iModifiedBranchID";
		public const string _RTBLBUSCLASS_ICREATEDAGENTID = "_rtblBusClass_iCreatedAgentID";
		public const string _RTBLBUSCLASS_IMODIFIEDAGENTID = "_rtblBusClass_iModifiedAgentID";

		#endregion

		#region Initialisation

		/// <summary>
		/// Initialises a new instance of the <see cref="DBBusClass"/> class.
		/// </summary>
		public DBBusClass() : base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusClass");

			fieldManager.Declare(IDBUSCLASS, 0);
			fieldManager.Declare(CBUSCLASS, string.Empty);
			fieldManager.Declare(_RTBLBUSCLASS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSCLASS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSCLASS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLBUSCLASS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDBUSCLASS, 0, true);

			this.tableName = TABLENAME;
			this.branchIDFieldName = _RTBLBUSCLASS_IBRANCHID;
		}

		/// <summary>
		/// Static method for creating and initialising a record.
		/// </summary>
		/// <param name="idBusClass">Retrieves a record with <i>idBusClass</i> = the specified value.</param>
		public static DBBusClass GetRecord(int idBusClass)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusClass from PK");

			if (idBusClass == (int)0) throw new EvolutionDatabaseException("Cannot instantiate BusClass with idBusClass == 0");
			DBBusClass obj = new DBBusClass();
			obj.Get(idBusClass);
			return obj;
		}

		#endregion

		/// <summary>
		/// Retrieves database record based on the primary key fields.
		/// </summary>
		public override void Get(int idBusClass)
		{
			string criteria = null;
			criteria = string.Format(
				@"
				idBusClass = {0} 
			" + criteria, idBusClass);
			
			Get(criteria);
		}

		/// <summary>
		/// Retrieves database record based on criteria. Examples: "ID = 500", "Name like 'ABC%'".
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusClass");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblBusClass] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _rtblBusClass record without criteria");
			cmd.CommandText += criteria;

			if (cn == null) throw new EvolutionDatabaseException("Record (_rtblBusClass) cannot be retrieved: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("BusClass record with '{0}' was not found.", criteria.Trim());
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusClass");

			SqlConnection cn = dbConn;

			SqlCommand cmd = new SqlCommand("select top 1 idBusClass from [_rtblBusClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusClass");

			SqlConnection cn = dbConn;

			SqlCommand cmd = new SqlCommand("select * from [_rtblBusClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusClass");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [_rtblBusClass] (\n");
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
			if (cn == null) throw new EvolutionDatabaseException("Record (_rtblBusClass) cannot be inserted: database connection has not been initialised.");
			if (cn.State == ConnectionState.Closed) cn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDBUSCLASS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		

		/// <summary>
		/// Generates and executes SQL for updating database for modified fields.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusClass");
			if (modifiedFields.Count == 0) return;
						
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("update [_rtblBusClass] set\n");
			bool firstLoop = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (firstLoop) sb.Append("\t "); else sb.Append("\t,");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstLoop = false;
			}
			sb.Append("where ");

			sb.Append("idBusClass = @idBusClass\n");

			cmd.CommandText = sb.ToString();
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			cmd.Parameters.AddWithValue("@idBusClass", fields[IDBUSCLASS]);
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusClass");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_rtblBusClass] where ");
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
		/// Deletes a record from the database based on <i>idBusClass</i>
		/// </summary>
		/// <param name="idBusClass">Value of primary key <i>idBusClass</i> of the record to delete.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusClass)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusClass");

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("", cn);

			cmd.CommandText = 
				@"delete from [_rtblBusClass] 
				where idBusClass = @idBusClass ";

			cmd.Parameters.AddWithValue("@idBusClass", idBusClass);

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
		/// Gets idBusClass
		/// </summary>
		public int idBusClass
		{
			get { return (int)readOnlyFields[IDBUSCLASS]; }
			set { readOnlyFields[IDBUSCLASS] = value; }
		}
		
		/// <summary>
		/// Gets or sets cBusClass. Max length: 50
		/// </summary>
		public string cBusClass
		{
			get { return (string)fields[CBUSCLASS]; }
			set
			{
				if (value == null) value = string.Empty;
				else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusClass' in table '_rtblBusClass' accepts a maximum character length of 50.");
				fields[CBUSCLASS] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets _rtblBusClass_iBranchID
		/// </summary>
		public int _rtblBusClass_iBranchID
		{
			get { return (int)fields[_RTBLBUSCLASS_IBRANCHID]; }
			set { fields[_RTBLBUSCLASS_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_dCreatedDate
		/// </summary>
		public DateTime _rtblBusClass_dCreatedDate
		{
			get { if (fields[_RTBLBUSCLASS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLBUSCLASS_DCREATEDDATE]; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_dModifiedDate
		/// </summary>
		public DateTime _rtblBusClass_dModifiedDate
		{
			get { if (fields[_RTBLBUSCLASS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[_RTBLBUSCLASS_DMODIFIEDDATE]; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_iCreatedBranchID
		/// </summary>
		public int _rtblBusClass_iCreatedBranchID
		{
			get { return (int)fields[_RTBLBUSCLASS_ICREATEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_iModifiedBranchID
		/// </summary>
		public int _rtblBusClass_iModifiedBranchID
		{
			get { return (int)fields[_RTBLBUSCLASS_IMODIFIEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_iCreatedAgentID
		/// </summary>
		public int _rtblBusClass_iCreatedAgentID
		{
			get { return (int)fields[_RTBLBUSCLASS_ICREATEDAGENTID]; }
		}
		
		/// <summary>
		/// Gets _rtblBusClass_iModifiedAgentID
		/// </summary>
		public int _rtblBusClass_iModifiedAgentID
		{
			get { return (int)fields[_RTBLBUSCLASS_IMODIFIEDAGENTID]; }
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Deep clones this instance.
		/// </summary>
		public override object Clone()
		{
			DBBusClass clone = this.MemberwiseClone() as DBBusClass;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	} // End DBBusClass
} // End namespace
#pragma warning restore 1591
