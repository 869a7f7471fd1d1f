/*
 * Maps one row of the _rtblEscalateGrpMembers table onto a record object and runs its SQL Server
 * reads and writes. The constructor declares every column with a default, and GetRecord or Get
 * fills those fields from a single selected row; the typed properties then read and write the
 * field collections inherited from RecordWrapperBase. Insert writes the writable fields and stores
 * the generated identity, Update writes only modified fields keyed by idEscalateGrpMembers, and
 * the two Delete overloads remove rows by read-only fields or by id. GetID and List build ad hoc
 * selects from caller-supplied SQL fragments. Each command joins DatabaseContext.DBTransaction
 * when one is set.
 */
namespace SyreTra.Internal.Database
{
	using Internal;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;

	///This ia a Data Wrapper class


	internal class DBEscalateGrpMembers : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The same table name is also written literally inside the SQL strings below, so renaming
		/// the table means changing both.
		/// </summary>
		public const string TABLENAME = "_rtblEscalateGrpMembers";

		#region Field Names
		/// <summary>
		/// These strings serve as keys into the field collections and as SQL column and parameter
		/// names, so each must match its table column exactly.
		/// </summary>
		public const string IDESCALATEGRPMEMBERS = "idEscalateGrpMembers";
		public const string IESCALATEGRPID = "iEscalateGrpID";
		public const string IAGENTGROUPID = "iAgentGroupID";
		public const string ISEQUENCE = "iSequence";
		public const string IESCALATEMINS = "iEscalateMins";
		public const string _RTBLESCALATEGRPMEMBERS_IBRANCHID = "_rtblEscalateGrpMembers_iBranchID";
		public const string _RTBLESCALATEGRPMEMBERS_DCREATEDDATE = "_rtblEscalateGrpMembers_dCreatedDate";
		public const string _RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE = "_rtblEscalateGrpMembers_dModifiedDate";
		public const string _RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID = "_rtblEscalateGrpMembers_iCreatedBranchID";
		public const string _RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID = "_rtblEscalateGrpMembers_iModifiedBranchID";
		public const string _RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID = "_rtblEscalateGrpMembers_iCreatedAgentID";
		public const string _RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID = "_rtblEscalateGrpMembers_iModifiedAgentID";
		#endregion

		public DBEscalateGrpMembers()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrpMembers");
			// Each column is declared with its default: integers start at 0 and dates at
			// Defaults.NullDate, which Insert and Update send to the database as DBNull.
			fieldManager.Declare(IDESCALATEGRPMEMBERS, 0);
			fieldManager.Declare(IESCALATEGRPID, 0);
			fieldManager.Declare(IAGENTGROUPID, 0);
			fieldManager.Declare(ISEQUENCE, 0);
			fieldManager.Declare(IESCALATEMINS, 0);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID, 0);

			// The primary key is declared again with a third argument of true; the
			// idEscalateGrpMembers property and the instance Delete reach this column through
			// readOnlyFields.
			fieldManager.Declare(IDESCALATEGRPMEMBERS, 0, true);
			tableName = TABLENAME;

			branchIDFieldName = _RTBLESCALATEGRPMEMBERS_IBRANCHID;
		}

		#region Static methods
		/// <summary>
		/// Returns a new DBEscalateGrpMembers instance based on a primary key.
		/// </summary>
		public static DBEscalateGrpMembers GetRecord(
			int idEscalateGrpMembers)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrpMembers from PK");

			// Zero is the key's declared default, so it is rejected before any query is built.
			if(idEscalateGrpMembers == 0)
			{
				throw new EvolutionDatabaseException(
					"Cannot instantiate EscalateGrpMembers with idEscalateGrpMembers == 0");
			}

			DBEscalateGrpMembers dbEscalateGrpMembers = new DBEscalateGrpMembers();
			// Get throws when no row matches, so a missing id surfaces as an exception rather than
			// as a record holding only defaults.
			dbEscalateGrpMembers.Get(idEscalateGrpMembers);
			return dbEscalateGrpMembers;
		}
		#endregion


		public override void Get(int idEscalateGrpMembers)
		{
			string criteria = null;

			// For example, id 42 gives the predicate "idEscalateGrpMembers = 42" surrounded by
			// whitespace; Get(string) appends it after "where" and trims it for its not-found
			// message.
			criteria = string.Format("\r\n\t\t\t\tidEscalateGrpMembers = {0} \r\n\t\t\t", idEscalateGrpMembers);

			Get(criteria);
		}

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
			// The criteria are appended raw after "where ", so they must form a complete SQL
			// predicate; with top 1, only the first matching row is loaded when several rows
			// match.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_rtblEscalateGrpMembers] where ", conn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throw, because the command would otherwise end at "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblEscalateGrpMembers record without criteria");
			}
			else
			{
				dbCommand.CommandText += criteria;
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblEscalateGrpMembers) cannot be retrieved: database connection has not been initialised.");
			}

			// The connection is opened here if it is closed and is not closed afterwards, so it
			// stays open for later commands.
			if (conn.State == ConnectionState.Closed) conn.Open();

			// SqlClient rejects a command on a connection with a pending local transaction unless
			// the command is enlisted in it.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader dr = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// With no match, the reader is closed before throwing, because an open reader would
			// block further commands on the same connection.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("EscalateGrpMembers record with '{0}' was not found.",
					criteria.Trim());
			}
			// The finally block closes the reader even when readFields throws.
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

		#region Operations

		// GetID
		/// <summary>Retrieves the ID (Primary Key) of the selected record</summary>
		/// <param name="criteria">Selection criteria - the where part of the SQL that is created</param>
		/// <returns>The ID (Primary Key) that results from the supplied criteria</returns>
		/// <remarks>
		///		This function returns the primary key of the selected record.  Because of the nature
		///		of the paramters to filter the result set, there is no Params collection returned from
		///		this call.
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Empty joins and order leave only "where criteria" after the table alias.
            return GetID(string.Empty, criteria, string.Empty);
        }
		
		/// <summary>Retrieves the ID (Primary Key) of the selected record</summary>
		/// <param name="joins">Any table joins that are required, preferably in inner join format</param>
		/// <param name="filters">Selection criteria - the where part of the SQL that is created</param>
		/// <param name="order">The order by part of the SQL Statement.</param>
		/// <returns>The ID (Primary Key) that results from the supplied criteria</returns>
		/// <remarks>
		///		This function returns the primary key of the selected record.  Because of the nature
		///		of the paramters to filter the result set, there is no Params collection returned from
		///		this call.
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
			// Example: joins "", filters "iEscalateGrpID = 3" and order "iSequence" produce
			// "select top 1 idEscalateGrpMembers from [_rtblEscalateGrpMembers] core  where
			// iEscalateGrpID = 3 order by iSequence". The alias core lets joins and filters
			// qualify this table's columns. filters and order must be non-null because their
			// Length is read; an empty string drops its clause.
			SqlCommand dbCommand = new SqlCommand("select top 1 idEscalateGrpMembers from [_rtblEscalateGrpMembers] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			Object o = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns null when no row matches, and that case becomes -1.
			o = dbCommand.ExecuteScalar();
			if (o == null)
			{
				return -1;
			}
			else
			{
				// The unboxing cast requires the column to come back exactly as an int.
				return (int) o;
			}
		}//GetID
		#endregion

		#region List()
		// List
		/// <summary>Gets a DataTable result set for selected fields/filters</summary>
		/// <param name="joins">The table joins that are required to populate all of the rows</param>
		/// <param name="filters">The criteria for the selection</param>
		/// <returns>A DataTable with the selected records</returns>
		[System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // An empty order adds no order by clause, so the rows come back in whatever order the
            // server returns them.
            return List(joins, filters, string.Empty);
        }

		/// <summary>Gets a DataTable result set for selected fields/filters</summary>
		/// <param name="joins">The table joins that are required to populate all of the rows</param>
		/// <param name="filters">The criteria for the selection</param>
		/// <param name="order">The sort order for the display DataTable</param>
		/// <returns>A DataTable with the selected records</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
			// This follows the same composition rules as GetID: joins follow the alias core
			// verbatim, and "where" or "order by" is added only for non-empty text. select * also
			// returns the columns of any joined tables.
			SqlCommand dbCommand = new SqlCommand("select * from [_rtblEscalateGrpMembers] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill opens a closed connection itself and closes it again afterwards, so List makes
			// no explicit Open call.
			da.Fill(dt);

			return dt;
		}
		#endregion

		#region Database Transactions
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
			SqlCommand dbCommand = new SqlCommand("", conn);
			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("insert into [_rtblEscalateGrpMembers] (\n");
			bool bFirstPass = true;

			foreach (string dbCol in this.writableFields.FieldNames)
			{

				if (bFirstPass)
				{
					sbSQL.Append("	 ");
				}
				else
				{
					sbSQL.Append("	,");
				}
				sbSQL.Append(dbCol + "\n");
				bFirstPass = false;
			}

			sbSQL.Append(")\nvalues (\n");

			bFirstPass = true;

			foreach (string dbCol in this.writableFields.FieldNames)
			{

				if (bFirstPass)
				{
					sbSQL.Append("	 @");
				}
				else
				{
					sbSQL.Append("	,@");
				}

				sbSQL.Append(dbCol + "\n");

				bFirstPass = false;
			}

			// scope_identity returns the identity generated by this insert in the current scope;
			// ExecuteScalar below reads it back.
			sbSQL.Append(")\nselect scope_identity() ");

			dbCommand.CommandText = sbSQL.ToString();

			foreach (string dbCol in this.writableFields.FieldNames)
			{
				// NullDate marks an unset date, so it is sent as DBNull rather than stored as a
				// real date value.
				if ((fields[dbCol] is DateTime) && ((DateTime) fields[dbCol] == Defaults.NullDate))
				{
					dbCommand.Parameters.AddWithValue("@" + dbCol, DBNull.Value);
				}
				else
				{
					dbCommand.Parameters.AddWithValue("@" + dbCol, fields[dbCol]);
				}
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblEscalateGrpMembers) cannot be inserted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a numeric value, so Convert.ToInt32 is used rather than
			// an unboxing cast; the new key is then written into rawFields.
			this.rawFields[IDESCALATEGRPMEMBERS] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblEscalateGrpMembers");

			// When nothing has been modified, no SQL is sent, so the not-found check below is also
			// skipped.
			if (this.modifiedFields.Count == 0)
			{
				return; // do nothing.
			}

			// Unlike the other methods, this one takes its connection from
			// DatabaseContext.DBConnection rather than dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", conn);
			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("update [_rtblEscalateGrpMembers] set\n");

			bool bFirstPass = true;

			foreach (string dbCol in this.modifiedFields.FieldNames)
			{
				if (bFirstPass)
				{
					sbSQL.Append("	 ");
				}
				else
				{
					sbSQL.Append("	,");
				}

				sbSQL.Append(dbCol + " = @" + dbCol + "\n");
				bFirstPass = false;
			}

			sbSQL.Append("where ");
			sbSQL.Append("idEscalateGrpMembers = @idEscalateGrpMembers\n");

			dbCommand.CommandText = sbSQL.ToString();


			foreach (string dbCol in this.modifiedFields.FieldNames)
			{
				// This is the same NullDate-to-DBNull rule as in Insert, applied only to the
				// modified columns.
				if ((fields[dbCol] is DateTime) && ((DateTime) fields[dbCol] == Defaults.NullDate))
				{
					dbCommand.Parameters.AddWithValue("@" + dbCol, DBNull.Value);
				}
				else
				{
					dbCommand.Parameters.AddWithValue("@" + dbCol, fields[dbCol]);
				}
			}
			dbCommand.Parameters.AddWithValue("@idEscalateGrpMembers", this.fields[IDESCALATEGRPMEMBERS]);

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();


			// When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
			// instead of being run, so neither the write nor the affected-row check takes place.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				// Zero affected rows means that no row had this id, and that case is reported as
				// an exception.
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
			SqlCommand dbCommand = new SqlCommand("", conn);
			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("delete from [_rtblEscalateGrpMembers] where ");
			bool bFirstPass = true;

			// bFirstPass places the "and" separator only between conditions, never before the
			// first one.
			foreach (string dbCol in this.readOnlyFields.FieldNames)
			{
				if (!bFirstPass)
				{
					sbSQL.Append("\n\t and ");
				}
				sbSQL.Append(dbCol + " = @" + dbCol + "\n");
				bFirstPass = false;
			}
			dbCommand.CommandText = sbSQL.ToString();

			foreach (string dbCol in this.readOnlyFields.FieldNames)
			{
				dbCommand.Parameters.AddWithValue("@" + dbCol, fields[dbCol]);
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		} // Delete

		/// <summary>
		/// The static Delete removes a row by id without loading it first, passing the id as a
		/// parameter rather than formatting it into the SQL text.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idEscalateGrpMembers)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrpMembers");
			SqlConnection conn = dbConn;
            SqlCommand dbCommand = new SqlCommand("", conn);
			dbCommand.CommandText = "delete from [_rtblEscalateGrpMembers] \r\n\t\t\t\twhere idEscalateGrpMembers = @idEscalateGrpMembers ";

			dbCommand.Parameters.AddWithValue("@idEscalateGrpMembers", idEscalateGrpMembers);

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// This is the same stream-or-execute rule as in Update and the instance Delete: in
			// stream mode no row count is checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		} // Delete
		#endregion

		#region Field Properties
		#region idEscalateGrpMembers

		/// <summary>
		/// The key is read and written through readOnlyFields, the collection from which the
		/// instance Delete builds its where clause.
		/// </summary>
		public int idEscalateGrpMembers
		{
			get 
			{
				return (int) this.readOnlyFields[IDESCALATEGRPMEMBERS]; 
			}
			set 
			{ 
				this.readOnlyFields[IDESCALATEGRPMEMBERS] = value; 
			}
		}
		#endregion
		#region iEscalateGrpID

		/// <summary>
		/// The setters on these columns write into fields, which Update reads when it binds its
		/// parameters.
		/// </summary>
		public int iEscalateGrpID
		{
			get 
			{
				return (int) this.fields[IESCALATEGRPID]; 
			}
			set 
			{ 
				this.fields[IESCALATEGRPID] = value; 
			}
		}
		#endregion
		#region iAgentGroupID

		public int iAgentGroupID
		{
			get 
			{
				return (int) this.fields[IAGENTGROUPID]; 
			}
			set 
			{ 
				this.fields[IAGENTGROUPID] = value; 
			}
		}
		#endregion
		#region iSequence

		public int iSequence
		{
			get 
			{
				return (int) this.fields[ISEQUENCE]; 
			}
			set 
			{ 
				this.fields[ISEQUENCE] = value; 
			}
		}
		#endregion
		#region iEscalateMins

		public int iEscalateMins
		{
			get 
			{
				return (int) this.fields[IESCALATEMINS]; 
			}
			set 
			{ 
				this.fields[IESCALATEMINS] = value; 
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_iBranchID

		public int _rtblEscalateGrpMembers_iBranchID
		{
			get 
			{
				return (int) this.fields[_RTBLESCALATEGRPMEMBERS_IBRANCHID]; 
			}
			set 
			{ 
				this.fields[_RTBLESCALATEGRPMEMBERS_IBRANCHID] = value; 
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_dCreatedDate

		/// <summary>
		/// DBNull read from the database is turned back into Defaults.NullDate, mirroring how
		/// Insert and Update write NullDate as DBNull. The date and audit properties have getters
		/// only.
		/// </summary>
		public DateTime _rtblEscalateGrpMembers_dCreatedDate
		{
			get 
			{
				if (this.fields[_RTBLESCALATEGRPMEMBERS_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime) this.fields[_RTBLESCALATEGRPMEMBERS_DCREATEDDATE]; 
				}
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_dModifiedDate

		public DateTime _rtblEscalateGrpMembers_dModifiedDate
		{
			get 
			{
				if (this.fields[_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime) this.fields[_RTBLESCALATEGRPMEMBERS_DMODIFIEDDATE]; 
				}
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_iCreatedBranchID

		/// <summary>
		/// These audit columns expose no setter, so callers can only read whatever the field
		/// collection holds for them.
		/// </summary>
		public int _rtblEscalateGrpMembers_iCreatedBranchID
		{
			get 
			{
				return (int) this.fields[_RTBLESCALATEGRPMEMBERS_ICREATEDBRANCHID]; 
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_iModifiedBranchID

		public int _rtblEscalateGrpMembers_iModifiedBranchID
		{
			get 
			{
				return (int) this.fields[_RTBLESCALATEGRPMEMBERS_IMODIFIEDBRANCHID]; 
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_iCreatedAgentID

		public int _rtblEscalateGrpMembers_iCreatedAgentID
		{
			get 
			{
				return (int) this.fields[_RTBLESCALATEGRPMEMBERS_ICREATEDAGENTID]; 
			}
		}
		#endregion
		#region _rtblEscalateGrpMembers_iModifiedAgentID

		public int _rtblEscalateGrpMembers_iModifiedAgentID
		{
			get 
			{
				return (int) this.fields[_RTBLESCALATEGRPMEMBERS_IMODIFIEDAGENTID]; 
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// MemberwiseClone is a shallow copy, so the copy would share fieldManager with the
		/// original; the manager is therefore cloned first and then mapFieldManager is called on
		/// the copy.
		/// </summary>
		public override object Clone()
		{
			DBEscalateGrpMembers cl = MemberwiseClone() as DBEscalateGrpMembers;
			cl.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			cl.mapFieldManager();
			return cl;
		}	
	} // EscalateGrpMembers
}
