/*
 * Maps one row of the _etblGLLoanAccountLinks table to an object keyed by idGLLoanAccountLinks,
 * and builds and runs its SQL. It can load a row by key or criteria, look up a single ID, list
 * rows into a DataTable, and insert, update or delete a row. Column values live in field
 * collections set up by the constructor: Insert sends writableFields, Update sends only
 * modifiedFields, and the instance Delete matches on readOnlyFields. Commands use a connection
 * held outside the object and join DatabaseContext.DBTransaction when one is set. Dates equal to
 * Defaults.NullDate are written as SQL NULL and read back as NullDate.
 */
namespace SyreTra.Internal.Database {
	using System;
	using System.Diagnostics;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;

	internal class DBGLLoanAccounts : RecordWrapperBase, ICacheable {
		/// <summary>
		/// Each column constant below is also the key that its value is stored under in the field
		/// collections, so the same string names both the SQL column and the field.
		/// </summary>
		public const string TABLENAME = "_etblGLLoanAccountLinks";
		public const string IDGLLOANACCOUNTLINKS = "idGLLoanAccountLinks";
		public const string IABLOANACCOUNTID = "iABLoanAccountID";
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
		public const string _ETBLGLLOANACCOUNTLINKS_IBRANCHID = "_etblGLLoanAccountLinks_iBranchID";
		public const string _ETBLGLLOANACCOUNTLINKS_DCREATEDDATE = "_etblGLLoanAccountLinks_dCreatedDate";
		public const string _ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE = "_etblGLLoanAccountLinks_dModifiedDate";
		public const string _ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID = "_etblGLLoanAccountLinks_iCreatedBranchID";
		public const string _ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID = "_etblGLLoanAccountLinks_iModifiedBranchID";
		public const string _ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID = "_etblGLLoanAccountLinks_iCreatedAgentID";
		public const string _ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID = "_etblGLLoanAccountLinks_iModifiedAgentID";

		public DBGLLoanAccounts() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GLLoanAccounts");
			// Integer columns start at 0 and dates start at Defaults.NullDate, so a new, unfilled
			// record inserts its dates as NULL.
			fieldManager.Declare(IDGLLOANACCOUNTLINKS, 0);
			fieldManager.Declare(IABLOANACCOUNTID, 0);
			fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID, 0);

			// The ID is declared again with an extra true flag. The idGLLoanAccountLinks property
			// reads it through readOnlyFields, and Delete builds its where clause from
			// readOnlyFields.
			fieldManager.Declare(IDGLLOANACCOUNTLINKS, 0, true);
			this.tableName = DBGLLoanAccounts.TABLENAME;
			branchIDFieldName = DBGLLoanAccounts._ETBLGLLOANACCOUNTLINKS_IBRANCHID;
		}

		/// <summary>
		/// Rejects 0 before any query runs. Any other key is loaded through Get, which throws if no
		/// row matches, so a returned object always holds a loaded row.
		/// </summary>
		public static DBGLLoanAccounts GetRecord(int idGLLoanAccountLinks) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GLLoanAccounts from PK");
			if (idGLLoanAccountLinks == 0) {
				throw new Evolution.Internal.EvolutionDatabaseException("Cannot instantiate GLLoanAccounts with idGLLoanAccountLinks == 0");
			}

			DBGLLoanAccounts tmp = new DBGLLoanAccounts();
			tmp.Get(idGLLoanAccountLinks);
			return tmp;
		}

		public override void Get(int idGLLoanAccountLinks) {
			string params_ = null;
			// The key is formatted straight into a where fragment: 42 becomes
			// "idGLLoanAccountLinks = 42" with surrounding whitespace, and Get(string) appends it
			// to the select.
			params_ = string.Format(@"
				idGLLoanAccountLinks = {0} 
			", idGLLoanAccountLinks);
			this.Get(params_);
		}

		/// <summary>
		/// Loads the first matching row into this object's fields. The criteria text is appended
		/// as-is after "where ", so it must be a complete SQL condition.
		/// </summary>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblGLLoanAccountLinks] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty criteria is rejected here, before the connection is checked, because
			// the select would otherwise end in a bare "where".
			if (string.IsNullOrEmpty(criteria)) {
				throw new Evolution.Internal.EvolutionException("Cannot retrieve _etblGLLoanAccountLinks record without criteria");
			}

			cmd.CommandText += criteria;

			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record (_etblGLLoanAccountLinks) cannot be retrieved: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// If no row matches, the reader is closed before throwing. The message quotes the
			// trimmed criteria, which removes the padding that Get(int) adds.
			if (!rdr.HasRows) {
				rdr.Close();
				throw new Evolution.Internal.EvolutionDatabaseException("GLLoanAccounts record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws, so the shared
			// connection is not left with an open reader.
			try {
				rdr.Read();
				this.readFields(rdr);
			} finally {
				rdr.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			// Passes empty joins and order, so the query is only the select with "where" plus the
			// criteria.
			return DBGLLoanAccounts.GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idGLLoanAccountLinks from [_etblGLLoanAccountLinks] core " +
			joins + 
			(filters.Length > 0 ? " where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object idGLLoanAccountLinks = null;
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			idGLLoanAccountLinks = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case is reported as -1, not
			// as an exception.
			if (idGLLoanAccountLinks == null) {
				return -1;
			}
			return (int)idGLLoanAccountLinks;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			return DBGLLoanAccounts.List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblGLLoanAccountLinks] core " +
			joins + 
			(filters.Length > 0 ? " where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter outerAdapter = new SqlDataAdapter();
			DataTable outerTable = new DataTable();
			outerAdapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards.
			outerAdapter.Fill(outerTable);

			return outerTable;
		}

		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder tmp = new StringBuilder();

			tmp.Append("insert into [_etblGLLoanAccountLinks] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first) {
					tmp.Append("\t ");
				} else {
					tmp.Append("\t,");
				}
				tmp.Append(field + "\n");
				first = false;
			}

			tmp.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first) {
					tmp.Append("\t @");
				} else {
					tmp.Append("\t,@");
				}
				tmp.Append(field + "\n");
				first = false;
			}

			tmp.Append(")" + "\n");
			// scope_identity() returns the identity generated by this insert, so the command can
			// be run with ExecuteScalar to get the new key back.
			tmp.Append("select scope_identity() ");

			cmd.CommandText = tmp.ToString();

			foreach (string field in writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so the row gets NULL
				// and not the placeholder date.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record (_etblGLLoanAccountLinks) cannot be inserted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The new identity is written into rawFields under the ID key, so this object now
			// refers to the row it just created.
			this.rawFields[DBGLLoanAccounts.IDGLLOANACCOUNTLINKS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblGLLoanAccountLinks");

			//don't update if nothing has changed
			if (this.modifiedFields.Count == 0) {
				return;
			}

			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder tmp = new StringBuilder();
			tmp.Append("update [_etblGLLoanAccountLinks] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) {
				if (first) {
					tmp.Append("\t ");
				} else {
					tmp.Append("\t,");
				}
				tmp.Append(field + " = @" + field + "\n");
				first = false;
			}

			tmp.Append("where ");
			tmp.Append("idGLLoanAccountLinks = @idGLLoanAccountLinks\n");
			cmd.CommandText = tmp.ToString();

			//parameters for update
			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			//parameters for identifying item

			cmd.Parameters.AddWithValue("@" + "idGLLoanAccountLinks", fields[IDGLLOANACCOUNTLINKS]);

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}

			// When OutputSqlToStream is set, the command is handed to the stream and not executed,
			// so the affected-row check below does not run.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				int affected = cmd.ExecuteNonQuery();
				// Zero affected rows means no row had this ID, for example because it was deleted
				// after loading, and this is raised as an error.
				if (affected == 0) {
					//concurrency check
					throw new Evolution.Internal.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder tmp = new StringBuilder();
			tmp.Append("delete from [_etblGLLoanAccountLinks] where ");
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames) {
				if (!first) {
					tmp.Append("\n\t and ");
				}
				tmp.Append(field + " = @" + field + "\n");
				first = false;
			}
			cmd.CommandText = tmp.ToString();
			foreach (string field in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				int affected = cmd.ExecuteNonQuery();
				if (affected == 0) {
					//concurrency check
					throw new Evolution.Internal.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idGLLoanAccountLinks) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblGLLoanAccountLinks");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			cmd.CommandText = @"delete from [_etblGLLoanAccountLinks] 
				where idGLLoanAccountLinks = @idGLLoanAccountLinks ";
			cmd.Parameters.AddWithValue("@idGLLoanAccountLinks", idGLLoanAccountLinks);

			if (cn == null) {
				throw new Evolution.Internal.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (cn.State == ConnectionState.Closed) {
				cn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				int affected = cmd.ExecuteNonQuery();
				if (affected == 0) {
					//concurrency check
					throw new Evolution.Internal.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		public int idGLLoanAccountLinks {
			// The ID is read from and written to readOnlyFields, not fields, unlike the other
			// columns.
			get { return (int)this.readOnlyFields[IDGLLOANACCOUNTLINKS]; }
			set {
				this.readOnlyFields[IDGLLOANACCOUNTLINKS] = value;
			}
		}

		public int iABLoanAccountID {
			get { return (int)this.fields[IABLOANACCOUNTID]; }
			set {
				this.fields[IABLOANACCOUNTID] = value;
			}
		}

		public int iBranchLoanAccountID {
			get { return (int)this.fields[IBRANCHLOANACCOUNTID]; }
			set {
				this.fields[IBRANCHLOANACCOUNTID] = value;
			}
		}

		public int _etblGLLoanAccountLinks_iBranchID {
			get { return (int)this.fields[_ETBLGLLOANACCOUNTLINKS_IBRANCHID]; }
			set {
				this.fields[_ETBLGLLOANACCOUNTLINKS_IBRANCHID] = value;
			}
		}

		public DateTime _etblGLLoanAccountLinks_dCreatedDate {
			get {
				// A NULL created date in the row comes back as Defaults.NullDate, the same value
				// Insert and Update turn into NULL, so dates round-trip.
				if (this.fields[_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE];
			}
		}

		public DateTime _etblGLLoanAccountLinks_dModifiedDate {
			get {
				if (this.fields[_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE] == System.DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The audit branch and agent columns have only getters, so this class can read them but
		/// not set them.
		/// </summary>
		public int _etblGLLoanAccountLinks_iCreatedBranchID {
			get { return (int)this.fields[_ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID]; }
		}

		public int _etblGLLoanAccountLinks_iModifiedBranchID {
			get { return (int)this.fields[_ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID]; }
		}

		public int _etblGLLoanAccountLinks_iCreatedAgentID {
			get { return (int)this.fields[_ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID]; }
		}

		public int _etblGLLoanAccountLinks_iModifiedAgentID {
			get { return (int)this.fields[_ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// MemberwiseClone copies only references, so without the replacement the copy and the
		/// original would share one fieldManager. The clone gets its own copy of the manager, and
		/// mapFieldManager is then called on the clone.
		/// </summary>
		public override object Clone() {
			DBGLLoanAccounts other = base.MemberwiseClone() as DBGLLoanAccounts;
			other.fieldManager = (Evolution.Internal.FieldCollectionManager)this.fieldManager.Clone();
			other.mapFieldManager();
			return other;
		}

	}
}
