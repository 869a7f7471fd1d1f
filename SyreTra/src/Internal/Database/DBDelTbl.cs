// Tablename: DelTbl
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;

	/// <summary>
	/// Wraps one row of the DelTbl table. The constructor declares each column with a default.
	/// Static and instance methods build SQL against the connection shared through
	/// RecordWrapperBase, and the properties read and write the base-class field collections that
	/// those statements draw on. Every database method joins DatabaseContext.DBTransaction when one
	/// is set, so calls made inside that transaction commit or roll back together.
	/// </summary>
	internal class DBDelTbl : RecordWrapperBase, ICacheable
	{
		
		/// <summary>
		/// Used by the constructor to set tableName; the SQL strings below spell [DelTbl]
		/// literally, so changing this value alone does not redirect them.
		/// </summary>
		public const string TABLENAME = "DelTbl";

		// field-name constants
		public const string COUNTER = "Counter";
		/// <summary>
		/// These names serve both as SQL column names and, prefixed with @, as parameter names in
		/// Insert, Update and Delete, so each must match the table column exactly.
		/// </summary>
		public const string METHOD = "Method";
		public const string COMMENT = "Comment";
		public const string BFORDELIVERY = "bForDelivery";
		public const string DEFFECTIVEDATE = "dEffectiveDate";
		public const string DELTBL_IBRANCHID = "DelTbl_iBranchID";
		public const string DELTBL_DCREATEDDATE = "DelTbl_dCreatedDate";
		public const string DELTBL_DMODIFIEDDATE = "DelTbl_dModifiedDate";
		public const string DELTBL_ICREATEDBRANCHID = "DelTbl_iCreatedBranchID";
		public const string DELTBL_IMODIFIEDBRANCHID = "DelTbl_iModifiedBranchID";
		public const string DELTBL_ICREATEDAGENTID = "DelTbl_iCreatedAgentID";
		public const string DELTBL_IMODIFIEDAGENTID = "DelTbl_iModifiedAgentID";

	
		/// <summary>
		/// Every column gets a typed default: 0 for integers, an empty string for text, false for
		/// the bit and Defaults.NullDate for dates; a date still holding NullDate is sent as SQL
		/// NULL by Insert and Update.
		/// </summary>
		public DBDelTbl()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelTbl");

			fieldManager.Declare(COUNTER, 0);
			fieldManager.Declare(METHOD, string.Empty);
			fieldManager.Declare(COMMENT, string.Empty);
			fieldManager.Declare(BFORDELIVERY, false);
			fieldManager.Declare(DEFFECTIVEDATE, Defaults.NullDate);
			fieldManager.Declare(DELTBL_IBRANCHID, 0);
			fieldManager.Declare(DELTBL_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DELTBL_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DELTBL_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DELTBL_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DELTBL_ICREATEDAGENTID, 0);
			fieldManager.Declare(DELTBL_IMODIFIEDAGENTID, 0);

			// Identify PK fields
			fieldManager.Declare(COUNTER, 0, true);
			// branchIDFieldName points the base class at the DelTbl_iBranchID column.
			tableName = TABLENAME;
			branchIDFieldName = DELTBL_IBRANCHID;
		}

		#region Get-By-ID Static Method

		/// <summary>
		/// Loads a record by primary key. A counter of 0 is rejected up front because 0 is also the
		/// default Counter a freshly constructed record declares.
		/// </summary>
		public static DBDelTbl GetRecord(int counter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelTbl from PK");

			if(counter==0)
				throw new EvolutionDatabaseException("Cannot instantiate DelTbl with counter == 0");

			DBDelTbl result = new DBDelTbl();
			// Get throws when no row matches, so a record returned from here has always been read
			// from the database.
			result.Get(counter);
			return result;

		}

		#endregion

		#region Get From DB Methods

		// GEt from db methods
		public override void Get(int counter)
		{
			string criteria = null;

			// Example: counter 42 gives the text "Counter = 42" padded with newlines and tabs,
			// which Get(string) appends after "where".
			criteria = string.Format(@"
				Counter = {0} 
			", counter);

			Get(criteria);
		}

		/// <summary>
		/// The criteria must be a complete SQL condition; it is appended directly after "where",
		/// and a null or empty value throws before any connection is opened.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("select top 1 * from [DelTbl] where ", dbConn);
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve DelTbl record without criteria");

			dbComm.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (DelTbl) cannot be retrieved: database connection has not been initialised.");

			// The shared connection is opened only when it is closed and is left open afterwards,
			// so later calls reuse it.
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When a transaction is open on the connection, SqlClient rejects commands whose
			// Transaction property is not set, so each command is enlisted here.
			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			// The "top 1" in the SQL already limits the result to one row; SingleRow only tells
			// the reader to expect that.
			SqlDataReader dataReader = dbComm.ExecuteReader(CommandBehavior.SingleRow);

			// With no row, the reader is closed before throwing, because the try/finally below
			// covers only the read path.
			if(!dataReader.HasRows)
			{
				dataReader.Close();
				// Trim strips the padding from Get(int), so the message reads, for example,
				// "DelTbl record with 'Counter = 42' was not found."
				throw new EvolutionDatabaseException("DelTbl record with '{0}' was not found.", criteria.Trim());
			}

			// readFields copies the current row into the field collections; the finally closes the
			// reader even if a value fails to convert.
			try
			{
				dataReader.Read();
				readFields(dataReader);
			}
			finally
			{
				dataReader.Close();
			}
		}

		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("select top 1 Counter from [DelTbl] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object scalar = null;
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			scalar = dbComm.ExecuteScalar();
			// ExecuteScalar returns null when no row comes back, which is reported as -1; any
			// other value is cast straight to int.
			if(scalar == null)
				return -1;
			else
				return (int)scalar;
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("select * from [DelTbl] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();

			dataAdapter.SelectCommand = dbComm;

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			dataAdapter.Fill(dataTable);

			return dataTable;
		}
		#endregion
	
		#region Insert Method

		/// <summary>
		/// Run the insert statement on the record
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand(string.Empty, dbConn);

			StringBuilder query = new StringBuilder();

			// The column list and the values list are both built from writableFields.FieldNames in
			// the same order, so each column lines up with its own @ parameter.
			query.Append("insert into [DelTbl] (\n");
			bool first = true;
			foreach(string field in writableFields.FieldNames)
			{
				// The first name gets a space and each later one a leading comma; for example,
				// Method then Comment gives "\t Method\n\t,Comment\n".
				if(first)
					query.Append("\t ");
				else
					query.Append("\t,");
				query.Append(field + "\n");
				first = false;
			}
			query.Append(")\nvalues (\n");

			first = true;
			foreach(string field in writableFields.FieldNames)
			{
				if(first)
					query.Append("\t @");
				else
					query.Append("\t,@");
				query.Append(field + "\n");
				first = false;
			}
			// scope_identity returns the identity value this insert generated in the current
			// scope, and ExecuteScalar reads it back.
			query.Append(")\nselect scope_identity() ");

			dbComm.CommandText = query.ToString();

			foreach(string field in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is stored as SQL NULL rather than as the
				// sentinel date itself.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					dbComm.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					dbComm.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (DelTbl) cannot be inserted: database connection has not been initialised.");

			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;
			
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The new key is written into rawFields rather than through the Counter property.
			// Convert.ToInt32 is needed because scope_identity returns a decimal.
			rawFields[COUNTER] = Convert.ToInt32(dbComm.ExecuteScalar());

		}

		#endregion

		#region Update Method

		/// <summary>
		/// Run the update statement on the record. Note that only modified fields will be updated.
		/// If nothing has been modified no database operation will be performed.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating DelTbl");

			// When no field has been modified, the method returns without touching the connection,
			// so the no-rows check below never runs.
			if(modifiedFields.Count == 0)
				return;

			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbComm = new SqlCommand(string.Empty, dbConn);

			StringBuilder query = new StringBuilder();

			query.Append("update [DelTbl] set\n");
			bool first = true;
			foreach(string field in modifiedFields.FieldNames)
			{
				if(first)
					query.Append("\t ");
				else
					query.Append("\t,");
				// Each modified column becomes "name = @name"; for example, Method and Comment
				// give "set\n\t Method = @Method\n\t,Comment = @Comment\nwhere Counter =
				// @Counter".
				query.Append(field + " = @" + field + "\n");
				first = false;
			}
			query.Append("where ");
			query.Append("Counter = @Counter\n");
		
			dbComm.CommandText = query.ToString();

			foreach(string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
						dbComm.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
						dbComm.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The row is matched on the record's current Counter, so the record must first have
			// been loaded or inserted.
			dbComm.Parameters.AddWithValue("@Counter", fields[COUNTER]);

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and the affected-rows check
			// is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbComm);
			else
			{
				// Zero affected rows means that no row with this Counter exists any more, and this
				// is raised as an exception rather than ignored.
				if(dbComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Delete Methods
		/// <summary>
		/// Run the delete command on the current record.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand(string.Empty, dbConn);

			StringBuilder query = new StringBuilder();

			// The where clause ANDs one "name = @name" test per readOnlyFields entry; with Counter
			// alone, it reads "delete from [DelTbl] where Counter = @Counter".
			query.Append("delete from [DelTbl] where ");

			bool first = true;
			foreach(string field in readOnlyFields.FieldNames)
			{
				if(!first)
					query.Append("\n\t and ");
				query.Append(field + " = @" + field + "\n");
				first = false;
			}

			dbComm.CommandText = query.ToString();

			foreach(string field in readOnlyFields.FieldNames)
			{
				// Each value comes from fields under the same name that the where clause uses.
				dbComm.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Uses the same switch as Update: the command is either streamed out or executed and
			// checked for zero affected rows.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbComm);
			else
			{
				if(dbComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Without GetRecord, current instance, delete record using PK
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int counter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand(string.Empty, dbConn);

			// Deletes by key alone without loading the record first; a counter with no matching
			// row throws the no-records error unless SQL is being streamed.
			dbComm.CommandText = @"delete from [DelTbl] 
				where Counter = @Counter ";

			dbComm.Parameters.AddWithValue("@Counter", counter);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				dbComm.Transaction = DatabaseContext.DBTransaction;

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbComm);
			else
			{
				if(dbComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Property Definitions

		/// <summary>
		/// Column 'Counter' (Type = AutoInc, Required = true)
		/// </summary>
		public int Counter
		{
			get 
			{ 
				// Counter is held in readOnlyFields rather than fields, and the instance Delete
				// builds its where clause from that collection.
				return (int)readOnlyFields[COUNTER]; 
			}
			set 
			{ 
				readOnlyFields[COUNTER] = value;
			}
		}

		/// <summary>
		/// Column 'Method' (Type = VarChar, Required = false, PK = false)
		/// This field accepts data of a maximum character length of 35
		/// </summary>
		public string Method
		{
			get 
			{ 
				return (string)fields[METHOD]; 
			}
			set 
			{
				// A null value is stored as an empty string, so this getter does not return null
				// after the setter runs.
				if(value == null)
				{
					fields[METHOD] = string.Empty;
					return;
				}
				// A value longer than 35 characters throws before assignment, leaving the old
				// value in place; for example, 36 characters is rejected.
				if(value.Length > 35)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Method' in table 'DelTbl' accepts a maximum character length of 35.");
				fields[METHOD] = value;
			}
		}

		/// <summary>
		/// Column 'Comment' (Type = VarChar, Required = false, PK = false)
		/// This field accepts data of a maximum character length of 80
		/// </summary>
		public string Comment
		{
			get 
			{ 
				return (string)fields[COMMENT]; 
			}
			set 
			{
				if(value == null)
				{
					fields[COMMENT] = string.Empty;
					return;
				}
				// The same null-to-empty rule applies here, with a limit of 80 characters instead
				// of 35.
				if(value.Length > 80)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Comment' in table 'DelTbl' accepts a maximum character length of 80.");
				fields[COMMENT] = value;
			}
		}

		/// <summary>
		/// Column 'bForDelivery' (Type = Bit, Required = true, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public bool bForDelivery
		{
			get 
			{ 
				return (bool)fields[BFORDELIVERY]; 
			}
			set 
			{
					fields[BFORDELIVERY] = value; 
			}
		}

		/// <summary>
		/// Column 'dEffectiveDate' (Type = DateTime, Required = true, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public DateTime dEffectiveDate
		{
			get 
			{ 
				// A DBNull read from the database is returned as Defaults.NullDate, the sentinel
				// that Insert and Update turn back into NULL, so a null date survives a round
				// trip.
				if(fields[DEFFECTIVEDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DEFFECTIVEDATE]; 
			}
			set 
			{
					fields[DEFFECTIVEDATE] = value; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_iBranchID' (Type = Integer, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public int DelTbl_iBranchID
		{
			get 
			{ 
				// Cast straight to int, without the DBNull check that the date getters make.
				return (int)fields[DELTBL_IBRANCHID]; 
			}
			set 
			{
					fields[DELTBL_IBRANCHID] = value; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_dCreatedDate' (Type = DateTime, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public DateTime DelTbl_dCreatedDate
		{
			get 
			{ 
				// This audit date has only a getter, so this class never sets it; its value comes
				// from what readFields loads.
				if(fields[DELTBL_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DELTBL_DCREATEDDATE]; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_dModifiedDate' (Type = DateTime, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public DateTime DelTbl_dModifiedDate
		{
			get 
			{ 
				if(fields[DELTBL_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DELTBL_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_iCreatedBranchID' (Type = Integer, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public int DelTbl_iCreatedBranchID
		{
			get 
			{ 
				// Like the other audit columns, this one is read-only here and only ever reflects
				// the value last read from the row.
				return (int)fields[DELTBL_ICREATEDBRANCHID]; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_iModifiedBranchID' (Type = Integer, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public int DelTbl_iModifiedBranchID
		{
			get 
			{ 
				return (int)fields[DELTBL_IMODIFIEDBRANCHID]; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_iCreatedAgentID' (Type = Integer, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public int DelTbl_iCreatedAgentID
		{
			get 
			{ 
				return (int)fields[DELTBL_ICREATEDAGENTID]; 
			}
		}

		/// <summary>
		/// Column 'DelTbl_iModifiedAgentID' (Type = Integer, Required = false, PK = false)
		/// This field accepts NULL data
		/// </summary>
		public int DelTbl_iModifiedAgentID
		{
			get 
			{ 
				return (int)fields[DELTBL_IMODIFIEDAGENTID]; 
			}
		}

		#endregion

		#region ICacheable

		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy would otherwise share the original's
			// fieldManager instance.
			DBDelTbl result = this.MemberwiseClone() as DBDelTbl;
			result.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs on the copy only after its fieldManager has been replaced by
			// the cloned one.
			result.mapFieldManager();
			return result;
		}
		#endregion
	}
}
