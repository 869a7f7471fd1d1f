namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.Common;
	using System.Text;
	using System.Diagnostics;
	
	/// <summary>
	/// A wrapper class for the database table [_btblBINLocation]. When instances of this class are saved 
	/// (using the Insert|Update methods), the business rules defined for the table (within 
	/// Evolution) are respected. This class should not be passed as a parameter to a function in any 
	/// Evolution COM library custom component which expects a recordset.
	/// </summary>
	internal class DBBinLocation : RecordWrapperBase, ICacheable
	{
		/// <summary>The database table name for this class </summary>
		public const string TABLENAME = "_btblBINLocation";
		/// <summary>Database field: [_btblBINLocation].idBinLocation</summary> 
		public const string IDBINLOCATION = "idBinLocation";
		/// <summary>Database field: [_btblBINLocation].cBinLocationName</summary> 
		public const string CBINLOCATIONNAME = "cBinLocationName";
		/// <summary>Database field: [_btblBINLocation].cBinLocationDescription</summary> 
		public const string CBINLOCATIONDESCRIPTION = "cBinLocationDescription";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_iBranchID</summary> 
		public const string _BTBLBINLOCATION_IBRANCHID = "_btblBINLocation_iBranchID";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_dCreatedDate</summary> 
		public const string _BTBLBINLOCATION_DCREATEDDATE = "_btblBINLocation_dCreatedDate";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_dModifiedDate</summary> 
		public const string _BTBLBINLOCATION_DMODIFIEDDATE = "_btblBINLocation_dModifiedDate";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_iCreatedBranchID</summary> 
		public const string _BTBLBINLOCATION_ICREATEDBRANCHID = "_btblBINLocation_iCreatedBranchID";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_iModifiedBranchID</summary> 
		public const string _BTBLBINLOCATION_IMODIFIEDBRANCHID = "_btblBINLocation_iModifiedBranchID";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_iCreatedAgentID</summary> 
		public const string _BTBLBINLOCATION_ICREATEDAGENTID = "_btblBINLocation_iCreatedAgentID";
		/// <summary>Database field: [_btblBINLocation]._btblBINLocation_iModifiedAgentID</summary> 
		public const string _BTBLBINLOCATION_IMODIFIEDAGENTID = "_btblBINLocation_iModifiedAgentID";

		/// <summary>
		/// Constructs a new instance of DBBinLocation. 
		/// </summary>
		public DBBinLocation()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating BinLocation");
			fieldManager.Declare(DBBinLocation.IDBINLOCATION        , 0);
			fieldManager.Declare(DBBinLocation.CBINLOCATIONNAME     , string.Empty);
			fieldManager.Declare(DBBinLocation.CBINLOCATIONDESCRIPTION, string.Empty);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_IBRANCHID, 0);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_DCREATEDDATE, global::SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_DMODIFIEDDATE, global::SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBBinLocation._BTBLBINLOCATION_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(DBBinLocation.IDBINLOCATION, 0, true);
			tableName = DBBinLocation.TABLENAME;
			branchIDFieldName = DBBinLocation._BTBLBINLOCATION_IBRANCHID;
		}

		/// <summary>
		/// Constructs a new instance of DBBinLocation and then uses the parameters to initialise it.
		/// </summary>
		/// <param name="idBinLocation">Initialise the object by loading a record id into the [_btblBINLocation].idBinLocation database field</param>
		/// <returns>A valid, initialised DBBinLocation object. An exception is thrown if nothing was found.</returns>
		public static DBBinLocation GetRecord(int idBinLocation)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating BinLocation from PK");
			if (idBinLocation == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate BinLocation with idBinLocation == 0");
			}

			DBBinLocation result = new DBBinLocation();
			result.Get(idBinLocation);
			return result;
		}

		/// <summary>
		/// Load a DBBinLocation with information for a given record ID. 
		/// </summary>
		/// <param name="idBinLocation"></param>
		public override void Get(int idBinLocation)
		{
			string criteria = null;
			criteria = String.Format(
@"
				idBinLocation = {0} 
			", idBinLocation);
			Get(criteria);
		}

		/// <summary>
		/// Pull a [_btblBINLocation] record out of the database using the provided 
		/// criteria of the SQL "WHERE ..." part (i.e. without the "where" keyword).
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand g_cmd = new SqlCommand("select top 1 * from [_btblBINLocation] where ", conn);  // N:_btblBINLocation
			g_cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _btblBINLocation record without criteria");
			}
			g_cmd.CommandText += criteria;

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_btblBINLocation) cannot be retrieved: database connection has not been initialised.");
			}

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) g_cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = g_cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (reader.HasRows == false)
			{
				reader.Close();
				throw new EvolutionDatabaseException("BinLocation record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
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
		}

		/// <summary>
		/// Return the database ID for a given set of criteria. A shortcut 
		/// method for simple record retrieval operations.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Return the database ID for a given set of criteria. This method allows 
		/// for more advanced searching, including specifying SQL joins, filters 
		/// and orders.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idBinLocation from [_btblBINLocation] core " 
				+ joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) , conn);  // N:_btblBINLocation
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object returnValue = null;

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			returnValue = cmd.ExecuteScalar();

			if (returnValue == null)
				return -1;
			else
				return (int)returnValue;
		}

		/// <summary>
		/// A shortcut method for listing several BinLocation records in a 
		/// DataTable object. The new DataTable's columns will contain all of the 
		/// fields in [_btblBINLocation].
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List the specified BinLocation records in a DataTable object. The new DataTable's columns will 
		/// contain all of the fields found in [_btblBINLocation] and any joined tables.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_btblBINLocation] core " 
				+ joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) , conn);  // N:_btblBINLocation

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable ds = new DataTable();
			da.SelectCommand = cmd;   // N:_btblBINLocation
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(ds);
			return ds;
		}

		/// <summary>
		/// INSERT the current record into the database. An exception is thrown 
		/// if the [_btblBINLocation] record could not be inserted. The new database ID 
		/// is stored in the idBinLocation field.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand insert_command = new SqlCommand("", conn);  // N:_btblBINLocation

			StringBuilder insert_sql = new StringBuilder();
			insert_sql.Append("insert into [_btblBINLocation] (\n");
			bool first_time = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (first_time) insert_sql.Append("\t ");
				else insert_sql.Append("\t,");
				insert_sql.Append(s + "\n");
				first_time = false;
			}

			insert_sql.Append(")\nvalues (\n");
			first_time = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (first_time) insert_sql.Append("\t @");
				else insert_sql.Append("\t,@");
				insert_sql.Append(s + "\n");
				first_time = false;
			}
			insert_sql.Append(")\nselect scope_identity() ");   // Retrieve new ID after INSERT
			insert_command.CommandText = insert_sql.ToString();

			foreach (string fname in writableFields.FieldNames)
			{
				// SQl doesn't understand what 0001/01/01 00:00:00 really means.
				if ((fields[fname] is DateTime) && ((DateTime)fields[fname]) == Defaults.NullDate)
				{
					insert_command.Parameters.AddWithValue("@" + fname, DBNull.Value);
				}
				else
				{
					insert_command.Parameters.AddWithValue("@" + fname, fields[fname]);
				}
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_btblBINLocation) cannot be inserted: database connection has not been initialised.");
			}

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) insert_command.Transaction = DatabaseContext.DBTransaction;
			insert_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDBINLOCATION] = Convert.ToInt32(insert_command.ExecuteScalar());
		}

		/// <summary>
		/// UPDATE the current record in the database. An exception 
		/// is thrown if the [_btblBINLocation] record could not be updated. 
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _btblBINLocation");
			// Do nothing if there is nothing to do
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand update_command = new SqlCommand("", conn);  // N:_btblBINLocation

			// Prepare SQL command
			StringBuilder update_sql = new StringBuilder();

			update_sql.Append("update [_btblBINLocation] set\n");
			bool first_time = true;
			foreach (string s in modifiedFields.FieldNames)
			{
				// comma or no comma
				if (first_time) update_sql.Append("\t ");
				else update_sql.Append("\t,");

				update_sql.Append(s + " = @" + s + "\n");
				first_time = false;
			}

			update_sql.Append("where ");
			update_sql.Append("idBinLocation = @idBinLocation\n");

			update_command.CommandText = update_sql.ToString();

			// populate each one of the parameters in turn from the fields collection.
			foreach (string s in modifiedFields.FieldNames)
			{
				if ((fields[s] is DateTime) && ((DateTime)fields[s]) == Defaults.NullDate)
				{
					update_command.Parameters.AddWithValue("@" + s, DBNull.Value);
				}
				else
				{
					update_command.Parameters.AddWithValue("@" + s, fields[s]);
				}
			} // end foreach modified field

			update_command.Parameters.AddWithValue("@idBinLocation", fields[IDBINLOCATION]);

			if (DatabaseContext.DBTransaction != null) update_command.Transaction = DatabaseContext.DBTransaction;
			update_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(update_command);
				return;
			}

			int recordsAffected = update_command.ExecuteNonQuery();
			if (recordsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// DELETE the current record from the database. An exception 
		/// is thrown if the [_btblBINLocation] record could not be removed. 
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand delete_command = new SqlCommand("", conn);  // N:_btblBINLocation

			// Prepare SQL command
			StringBuilder delete_sql = new StringBuilder();

			delete_sql.Append("delete from [_btblBINLocation] where ");
			bool first_time = true;
			foreach (string s in readOnlyFields.FieldNames)
			{
				if (first_time == false) delete_sql.Append("\n\t and ");
				delete_sql.Append(s + " = @" + s + "\n");
				first_time = false;
			}

			delete_command.CommandText = delete_sql.ToString();

			// populate each one of the parameters in turn from the fields collection.
			foreach (string s in readOnlyFields.FieldNames)
			{
				delete_command.Parameters.AddWithValue("@" + s, (object)fields[s]);
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) delete_command.Transaction = DatabaseContext.DBTransaction;
			delete_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(delete_command);
				return;
			}

			int recordsAffected = delete_command.ExecuteNonQuery();
			if (recordsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// DELETE the given record from the database. An exception 
		/// is thrown if the [_btblBINLocation] record could not be removed. 
		/// This version of the method does not require the user to 
		/// initialise a DBBinLocation instance. 
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idBinLocation)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocation");
			SqlConnection conn = dbConn;
			SqlCommand delete_command = new SqlCommand("", conn);  // N:_btblBINLocation
			
			delete_command.CommandText = @"delete from [_btblBINLocation] 
				where idBinLocation = @idBinLocation ";
			delete_command.Parameters.AddWithValue("@idBinLocation", (object)idBinLocation);

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			// Open connection if it's closed
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) delete_command.Transaction = DatabaseContext.DBTransaction;
			delete_command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(delete_command);
				return;
			}

			int recordsAffected = delete_command.ExecuteNonQuery();
			if (recordsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	
		public System.Int32 idBinLocation
		{
			get
			{
			   return (System.Int32)readOnlyFields[IDBINLOCATION];
			}
			set
			{
			   readOnlyFields[IDBINLOCATION] = value;
			}
			// End Property idBinLocation
		}
		public System.String cBinLocationName
		{
			get
			{
			   return (System.String)fields[CBINLOCATIONNAME];
			}
			set
			{
				if (value == null)
				{
					fields[CBINLOCATIONNAME] = string.Empty;
					return;
				}
			    else if (value.Length > 125)
			    {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinLocationName' in table '_btblBINLocation' accepts a maximum character length of 125.");
			    }
				fields[CBINLOCATIONNAME] = value;
			}
			// End Property cBinLocationName
		}
		public System.String cBinLocationDescription
		{
			get
			{
			   return (System.String)fields[CBINLOCATIONDESCRIPTION];
			}
			set
			{
				if (value == null)
				{
					fields[CBINLOCATIONDESCRIPTION] = string.Empty;
					return;
				}
			    else if (value.Length > 125)
			    {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinLocationDescription' in table '_btblBINLocation' accepts a maximum character length of 125.");
			    }
				fields[CBINLOCATIONDESCRIPTION] = value;
			}
			// End Property cBinLocationDescription
		}
		public System.Int32 _btblBINLocation_iBranchID
		{
			get
			{
			   return (System.Int32)fields[_BTBLBINLOCATION_IBRANCHID];
			}
			set
			{
				fields[_BTBLBINLOCATION_IBRANCHID] = value;
			}
			// End Property _btblBINLocation_iBranchID
		}
		public System.DateTime _btblBINLocation_dCreatedDate
		{
			get
			{
				if (fields[_BTBLBINLOCATION_DCREATEDDATE] == DBNull.Value)
				{
					return global::SyreTra.Defaults.NullDate;
				}
				return (System.DateTime)fields[_BTBLBINLOCATION_DCREATEDDATE];
			}
			// End Property _btblBINLocation_dCreatedDate with get only
		}
		public System.DateTime _btblBINLocation_dModifiedDate
		{
			get
			{
				if (fields[_BTBLBINLOCATION_DMODIFIEDDATE] == DBNull.Value)
				{
					return global::SyreTra.Defaults.NullDate;
				}
				return (System.DateTime)fields[_BTBLBINLOCATION_DMODIFIEDDATE];
			}
			// End Property _btblBINLocation_dModifiedDate with get only
		}
		public System.Int32 _btblBINLocation_iCreatedBranchID
		{
			get
			{
			   return (System.Int32)fields[_BTBLBINLOCATION_ICREATEDBRANCHID];
			}
			// End Property _btblBINLocation_iCreatedBranchID with get only
		}
		public System.Int32 _btblBINLocation_iModifiedBranchID
		{
			get
			{
			   return (System.Int32)fields[_BTBLBINLOCATION_IMODIFIEDBRANCHID];
			}
			// End Property _btblBINLocation_iModifiedBranchID with get only
		}
		public System.Int32 _btblBINLocation_iCreatedAgentID
		{
			get
			{
			   return (System.Int32)fields[_BTBLBINLOCATION_ICREATEDAGENTID];
			}
			// End Property _btblBINLocation_iCreatedAgentID with get only
		}
		public System.Int32 _btblBINLocation_iModifiedAgentID
		{
			get
			{
			   return (System.Int32)fields[_BTBLBINLOCATION_IMODIFIEDAGENTID];
			}
			// End Property _btblBINLocation_iModifiedAgentID with get only
		}

		/// <summary>
		/// Clone the current record wrapper. A copy of this object will be made, with all 
		/// field values intact. 
		/// </summary>
		public override object Clone()
		{
			DBBinLocation clone = MemberwiseClone() as DBBinLocation;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		// End Clone

	}
	// End class DBBinLocation
}
 // End Namespace
