/*
 * Maps single rows of the _rtblNotify table to an object whose column values live in field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default value. Get, GetID and List build SELECT text and run it on the shared connection.
 * Insert, Update and Delete build parameterised statements from the writable, modified or
 * read-only field sets. Every command joins DatabaseContext.DBTransaction when one is set and uses
 * DatabaseContext.DefaultCommandTimeout. The properties read and write the same collections,
 * turning DBNull dates into Defaults.NullDate.
 */
#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Text;
	using System.Diagnostics;

	/// <summary>
	/// Table Definition for Notify.
	/// </summary>
	internal class DBNotify : RecordWrapperBase, ICacheable
	{
		public DBNotify() :base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Notify");
	
			// Each column is registered with its default, so a new record holds 0, false or
			// Defaults.NullDate before any Get. The names must match the real column names,
			// because Insert and Update turn them straight into SQL column and parameter names.
			this.fieldManager.Declare(IDNOTIFY, 0);
			this.fieldManager.Declare(DNOTIFYDATE, Defaults.NullDate);
			this.fieldManager.Declare(IFORAGENTID, 0);
			this.fieldManager.Declare(IINCIDENTID, 0);
			this.fieldManager.Declare(IINCIDENTLOGID, 0);
			this.fieldManager.Declare(BREAD, false);
			this.fieldManager.Declare(IWHSEIBTID, 0);
			this.fieldManager.Declare(_RTBLNOTIFY_IBRANCHID, 0);
			this.fieldManager.Declare(_RTBLNOTIFY_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_RTBLNOTIFY_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_RTBLNOTIFY_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_RTBLNOTIFY_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_RTBLNOTIFY_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_RTBLNOTIFY_IMODIFIEDAGENTID, 0);
			// idNotify is declared a second time with an extra true argument. The idNotify
			// property and the instance Delete both read this key through readOnlyFields rather
			// than fields.
			this.fieldManager.Declare(IDNOTIFY, 0, true);
			this.tableName = TABLENAME;
			// Gives the base class the name of the branch column, which lives under a
			// table-prefixed name rather than a plain one.
			this.branchIDFieldName = _RTBLNOTIFY_IBRANCHID;
		}

		/// <summary>
		/// Returns a concrete DBNotify record for the supplied Notify PK.
		/// </summary>
		/// <param name="idNotify">The unique identifier for the record.</param>
		/// <returns>A DBNotify record for the supplied Notify PK.</returns>
		static public DBNotify GetRecord(int idNotify)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Notify from PK");
			// A key of 0 is refused before any query runs. GetRecord(0) throws, while GetRecord(5)
			// creates a record and loads it through Get(5).
			if (idNotify == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate Notify with idNotify == 0");
			}
			DBNotify recordDBNotify = new DBNotify();
			recordDBNotify.Get(idNotify);
			return recordDBNotify;
		}

	 	/// <summary>
		/// Populates the DBNotify record from the database.
		/// </summary>
		/// <param name="idNotify">The unique identifier for the record.</param>
		public override void Get(int idNotify)
		{
			string criteria = "";
			
			// The integer is formatted straight into the criteria, so only digits can reach the
			// SQL. For 5, this gives "idNotify = 5", which Get(string) appends after "where ".
			criteria = String.Format(@"
				idNotify = {0} 
			", idNotify);
			this.Get(criteria);
		}

		 /// <summary>
		/// Populates the DBNotify record from the database.
		/// </summary>
		/// <param name="criteria">The criteria to retrieve the record by.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblNotify");

			
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand command = new SqlCommand(
				"select top 1 * from [_rtblNotify] where ",
	 			conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria are rejected here. Otherwise the command would end in a bare
			// "where " and fail on the server.
			if (String.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblNotify record without criteria");
			}
			command.CommandText += criteria;
	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblNotify) cannot be retrieved: database connection has not been initialised.");
			}
	
			// The connection is opened only when it is closed, and it is left open afterwards, so
			// later calls reuse it.
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow asks for one row, which matches the "top 1" in the query. When nothing
			// matches, the reader is closed before the not-found exception is thrown, so it is
			// never left open on the shared connection.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			if (reader.HasRows == false)
			{
				reader.Close();
				throw new EvolutionDatabaseException("Notify record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws while mapping columns.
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

		///<summary>
		/// Returns the iD of the first record given a set
		/// of criteria. If no records found, returns -1.
		///</summary>
		///<param name="criteria">The search criteria with which to select.</param>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return DBNotify.GetID(String.Empty, criteria, String.Empty);
		}

		///<summary>
		/// Returns the iD of the first record given a
		/// set of inner join statements to other tables and
		/// a set of criteria. If no records found, returns -1.
		///</summary>
		///<param name="joins">Supplementry sql joins.</param>
		///<param name="filters">The search criteria with which to select.</param>
		///<param name="order">The order of the items in the list.</param>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblNotify");

			
			SqlConnection conn = RecordWrapperBase.dbConn;
	
			// Empty filters or order add no clause. joins is concatenated right after the alias
			// "core", so it must start with a space and refer to this table as core. Neither
			// filters nor order may be null, because .Length is read on both. For example, ("",
			// "bRead = 0", "dNotifyDate desc") gives "select top 1 idNotify from [_rtblNotify]
			// core where bRead = 0 order by dNotifyDate desc".
			SqlCommand command = new SqlCommand(
				"select top 1 idNotify" +
				" from [_rtblNotify] core "+
				joins + 
				(filters.Length>0 ? " where " + filters : string.Empty)+
                (order.Length > 0 ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
	
			object r = null;
	
	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
	
			// ExecuteScalar returns null when the query yields no rows, and that case becomes -1.
			// Any value returned is cast directly to int.
			r = command.ExecuteScalar();
			if (r == null)
			{
				return -1;
			}
			return (int)r;
		}

		///<summary>
		/// Returns a list of records given a set of inner join 
		/// statements to other tables and a set of criteria.
		///</summary>
		///<param name="joins">Supplementry sql joins.</param>
		///<param name="filters">The search criteria with which to select.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return DBNotify.List(joins, filters, String.Empty);
		}

		///<summary>
		/// Returns a list of records given a set of inner join 
		/// statements to other tables and a set of criteria.
		///</summary>
		///<param name="joins">Supplementry sql joins.</param>
		///<param name="filters">The search criteria with which to select.</param>
		///<param name="order">The order of the items in the list.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblNotify");

			
			SqlConnection conn = RecordWrapperBase.dbConn;
	
			// Uses the same clause building as GetID, but returns every column of each matching
			// row instead of only the first key.
			SqlCommand command = new SqlCommand(
				"select *"+
				" from [_rtblNotify] core "+
				joins + 
				(filters.Length>0 ? " where " + filters : string.Empty)+
                (order.Length > 0 ? " order by " + order : string.Empty), conn);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

	
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			adapter.SelectCommand = command;
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
	
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
			// That is why no explicit Open appears in this method.
			adapter.Fill(dataTable);
			return dataTable;
		}

        /// <summary>
		/// Inserts a new _rtblNotify record into the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblNotify");

			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
	
			
			StringBuilder sqlStatement = new StringBuilder();
			// The column list and the values list below walk writableFields in the same order, so
			// each column lines up with its @parameter. With two fields, the text reads "insert
			// into [_rtblNotify] ( dNotifyDate ,bRead ) values ( @dNotifyDate ,@bRead ) select
			// scope_identity()".
			sqlStatement.Append("insert into [_rtblNotify] (\n");
			bool firstField = true;
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (firstField)
				{
					sqlStatement.Append("\t ");
				}
				else
				{
					sqlStatement.Append("\t,");
				}
				sqlStatement.Append(fieldName + "\n");
				firstField = false;
			}

			sqlStatement.Append(")\nvalues (\n");
			firstField = true;
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (firstField)
				{
					sqlStatement.Append("\t @");
				}
				else
				{
					sqlStatement.Append("\t,@");
				}
				sqlStatement.Append(fieldName + "\n");
				firstField = false;
			}

			// scope_identity() runs in the same batch, so ExecuteScalar returns the identity value
			// created by this insert.
			sqlStatement.Append(")\nselect scope_identity() ");

			command.CommandText = sqlStatement.ToString();

			foreach (string fieldName in this.writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull, so the column is stored as
				// NULL rather than as that sentinel date.
				if (this.fields[fieldName] is DateTime && ((DateTime)this.fields[fieldName]) == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
			    	command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
				}
			}

	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblNotify) cannot be inserted: database connection has not been initialised.");
			}
	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, hence Convert.ToInt32 rather than a cast.
			// The new key is written into rawFields, so later Update or Delete calls on this
			// object target the inserted row.
			this.rawFields[IDNOTIFY] = Convert.ToInt32(command.ExecuteScalar());
		

		
		}
	

		/// <summary>
		/// Updates the _rtblNotify table in the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblNotify");

			// If no field has changed, the method returns without building or running any SQL.
			if (this.modifiedFields.Count == 0)
				return;

			// Update takes its connection from DatabaseContext.DBConnection, whereas the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", conn);
	
			
			StringBuilder sqlStatement = new StringBuilder();
			sqlStatement.Append("update [_rtblNotify] set\n");
			bool firstField = true;
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (firstField)
				{
					sqlStatement.Append("\t ");
				}
				else
				{
					sqlStatement.Append("\t,");
				}
				// Only modified columns appear in the SET list, each bound to a parameter with the
				// same name.
				sqlStatement.Append(fieldName + " = @" + fieldName + "\n");
				firstField = false;
			}

			sqlStatement.Append("where ");
			sqlStatement.Append("idNotify = @idNotify\n");
			command.CommandText = sqlStatement.ToString();

			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				// Dates follow the same rule as in Insert: Defaults.NullDate becomes DBNull.
				if (this.fields[fieldName] is DateTime && ((DateTime)this.fields[fieldName]) == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
			    	command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
				}
			}
			// The WHERE key comes from fields[IDNOTIFY], which is added separately from the SET
			// parameters.
			command.Parameters.AddWithValue("@idNotify", this.fields[IDNOTIFY]);
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being executed. The zero-rows check is then skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{if (command.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key exists any more, and this is
				// reported as an exception.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}}
		}
	

		/// <summary>
		/// Deletes this _rtblNotify record from the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblNotify");
	
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
	
			
			StringBuilder sqlStatement = new StringBuilder();
			sqlStatement.Append("delete from [_rtblNotify] where ");
			bool firstField = true;

			// The WHERE clause ANDs together one equality test per read-only field. With only
			// idNotify, it reads "delete from [_rtblNotify] where idNotify = @idNotify".
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (firstField == false) sqlStatement.Append("\n\t and ");
				sqlStatement.Append(fieldName + " = @" + fieldName + "\n");
				firstField = false;
			}

			command.CommandText = sqlStatement.ToString();

			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, these values are passed as they are, with no
				// NullDate-to-DBNull conversion.
				command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	

			// This follows the same rule as Update: either the command is queued on the stream, or
			// it is executed and must affect at least one row.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}}
		}

		/// <summary>
		/// Deletes a _rtblNotify record given its primary key.
		/// </summary>
		/// <param name="idNotify">The unique identifier.</param>
		[DebuggerStepThrough()]
		static public void Delete(int idNotify)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblNotify");
	
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand("", conn);
	
			
			// Deletes by key alone, without loading a record first. The key is passed as a
			// parameter, not formatted into the text.
			command.CommandText = @"delete from [_rtblNotify] 
				where idNotify = @idNotify ";
			command.Parameters.AddWithValue("@idNotify", idNotify);
	
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
	
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	

			// This follows the same stream-or-execute rule as the instance Delete, and throws when
			// no row had the given key.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}}
		}

		
		#region Table Constants

		/// <summary>
		/// These constants are both the SQL column names and the keys into the field collections.
		/// Renaming one changes the generated SQL.
		/// </summary>
		public const string TABLENAME = "_rtblNotify";
		public const string IDNOTIFY = "idNotify";
		public const string DNOTIFYDATE = "dNotifyDate";
		public const string IFORAGENTID = "iForAgentID";
		public const string IINCIDENTID = "iIncidentID";
		public const string IINCIDENTLOGID = "iIncidentLogID";
		public const string BREAD = "bRead";
		public const string IWHSEIBTID = "iWhseIBTID";

		/// <summary>
		/// Branch and audit columns carry the table name as a prefix, and the same prefixed names
		/// are used as field keys.
		/// </summary>
		public const string _RTBLNOTIFY_IBRANCHID = "_rtblNotify_iBranchID";
		public const string _RTBLNOTIFY_DCREATEDDATE = "_rtblNotify_dCreatedDate";
		public const string _RTBLNOTIFY_DMODIFIEDDATE = "_rtblNotify_dModifiedDate";
		public const string _RTBLNOTIFY_ICREATEDBRANCHID = "_rtblNotify_iCreatedBranchID";
		public const string _RTBLNOTIFY_IMODIFIEDBRANCHID = "_rtblNotify_iModifiedBranchID";
		public const string _RTBLNOTIFY_ICREATEDAGENTID = "_rtblNotify_iCreatedAgentID";
		public const string _RTBLNOTIFY_IMODIFIEDAGENTID = "_rtblNotify_iModifiedAgentID";

		#endregion

		#region Public Properties

        public int idNotify
        {
            // The key is read and written through readOnlyFields, the set that the instance Delete
            // matches on.
            get { return (int)this.readOnlyFields[IDNOTIFY]; }
            set { this.readOnlyFields[IDNOTIFY] = value; }            
            
        }

		public DateTime dNotifyDate
		{
			get
			{
				// A NULL read from the database surfaces as Defaults.NullDate. This mirrors Insert
				// and Update, which turn that date back into NULL.
				if (this.fields[DNOTIFYDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)this.fields[DNOTIFYDATE];
				}
			}
			set
			{
				this.fields[DNOTIFYDATE] = value;
			}
		}

		public int iForAgentID
		{
			get
			{
				return (int)this.fields[IFORAGENTID];
			}
			set
			{
				this.fields[IFORAGENTID] = value;
			}
		}

		public int iIncidentID
		{
			get
			{
				return (int)this.fields[IINCIDENTID];
			}
			set
			{
				this.fields[IINCIDENTID] = value;
			}
		}

		public int iIncidentLogID
		{
			get
			{
				return (int)this.fields[IINCIDENTLOGID];
			}
			set
			{
				this.fields[IINCIDENTLOGID] = value;
			}
		}

		public bool bRead
		{
			get
			{
				return (bool)this.fields[BREAD];
			}
			set
			{
				this.fields[BREAD] = value;
			}
		}

		public int iWhseIBTID
		{
			get
			{
				return (int)this.fields[IWHSEIBTID];
			}
			set
			{
				this.fields[IWHSEIBTID] = value;
			}
		}


		/// <summary>
		/// This is the column named to the base class as branchIDFieldName in the constructor.
		/// </summary>
		public int _rtblNotify_iBranchID
		{
			get
			{
				return (int)this.fields[_RTBLNOTIFY_IBRANCHID];
			}
			set
			{
				this.fields[_RTBLNOTIFY_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// The audit properties have getters only, so callers cannot set them through this class.
		/// Their values come from the database or from the constructor defaults.
		/// </summary>
		public DateTime _rtblNotify_dCreatedDate
		{
			get
			{
				if (this.fields[_RTBLNOTIFY_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)this.fields[_RTBLNOTIFY_DCREATEDDATE];
				}
			}
		}
		public DateTime _rtblNotify_dModifiedDate
		{
			get
			{
				if (this.fields[_RTBLNOTIFY_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)this.fields[_RTBLNOTIFY_DMODIFIEDDATE];
				}
			}
		}
		public int _rtblNotify_iCreatedBranchID
		{
			get
			{
				return (int)this.fields[_RTBLNOTIFY_ICREATEDBRANCHID];
			}
		}
		public int _rtblNotify_iModifiedBranchID
		{
			get
			{
				return (int)this.fields[_RTBLNOTIFY_IMODIFIEDBRANCHID];
			}
		}
		public int _rtblNotify_iCreatedAgentID
		{
			get
			{
				return (int)this.fields[_RTBLNOTIFY_ICREATEDAGENTID];
			}
		}
		public int _rtblNotify_iModifiedAgentID
		{
			get
			{
				return (int)this.fields[_RTBLNOTIFY_IMODIFIEDAGENTID];
			}
		}

		public override object Clone()
		{
		    DBNotify notify = this.MemberwiseClone() as DBNotify;

		    notify.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
		    // mapFieldManager is called on the copy only after its own cloned manager has been
		    // assigned.
		    notify.mapFieldManager();
		    return notify;
		}
		#endregion
	}
}

#pragma warning restore 1591
