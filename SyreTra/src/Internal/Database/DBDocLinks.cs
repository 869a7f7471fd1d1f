/*
 * Maps one row of the _rtblDocLinks table onto a field collection and moves it to and from SQL
 * Server. Instances are filled by Get, either from a primary key or from a raw where clause, and
 * written back by Insert, Update or Delete. Those three build their SQL from the base class's
 * writable, modified and read-only field sets and pass every value as a parameter. Static members
 * find an ID, list rows into a DataTable or delete by key without loading an instance. Every
 * command opens a closed connection and enlists in DatabaseContext.DBTransaction whenever one is
 * set, so the work joins other records in the same transaction.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a single DocLinks record and its associated operations.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class is a simplified domain object representing a single record in the database.
	/// </para>
	/// <para>
	/// <i>Insert</i>, <i>update</i> and <i>delete</i> operations are performed on this class.
	/// </para>
	/// </remarks>
	internal class DBDocLinks : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column names are kept as constants so the field declarations, the property accessors and
		/// the SQL text agree; the table name is also written literally inside each SQL string.
		/// </summary>
		public const string TABLENAME = "_rtblDocLinks";
		public const string IDDOCLINKS = "idDocLinks";
		public const string IDOCSTOREID = "iDocStoreID";
		public const string ILINKSOURCE = "iLinkSource";
		public const string ILINKID = "iLinkID";
		/// <summary>
		/// These columns carry the table prefix; only the branch ID has a setter below, while the
		/// created and modified values are exposed read-only.
		/// </summary>
		public const string _RTBLDOCLINKS_IBRANCHID = "_rtblDocLinks_iBranchID";
		public const string _RTBLDOCLINKS_DCREATEDDATE = "_rtblDocLinks_dCreatedDate";
		public const string _RTBLDOCLINKS_DMODIFIEDDATE = "_rtblDocLinks_dModifiedDate";
		public const string _RTBLDOCLINKS_ICREATEDBRANCHID = "_rtblDocLinks_iCreatedBranchID";
		public const string _RTBLDOCLINKS_IMODIFIEDBRANCHID = "_rtblDocLinks_iModifiedBranchID";
		public const string _RTBLDOCLINKS_ICREATEDAGENTID = "_rtblDocLinks_iCreatedAgentID";
		public const string _RTBLDOCLINKS_IMODIFIEDAGENTID = "_rtblDocLinks_iModifiedAgentID";

		#region Construction

		/// <summary>Constructs the record object and ensures the fields are ready.</summary>
		public DBDocLinks()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocLinks");

			// Each column gets a default before any load: ints start at 0 and dates at
			// Defaults.NullDate, which Insert and Update write as database NULL.
			fieldManager.Declare(IDDOCLINKS, (int)0);
			fieldManager.Declare(IDOCSTOREID, (int)0);
			fieldManager.Declare(ILINKSOURCE, (int)0);
			fieldManager.Declare(ILINKID, (int)0);
			fieldManager.Declare(_RTBLDOCLINKS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_IMODIFIEDAGENTID, 0);

			// idDocLinks is declared a second time with an extra flag; the key is later read
			// through readOnlyFields by the idDocLinks property and by Delete, whose where clause
			// lists those names.
			fieldManager.Declare(IDDOCLINKS, (int)0, true);

			tableName = TABLENAME;
			branchIDFieldName = _RTBLDOCLINKS_IBRANCHID;
		}

		#endregion
	
		#region Public Interface

		/// <summary>Gets a new object instance, initialised with the given record.</summary>
		public static DBDocLinks GetRecord(int idDocLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocLinks from PK");

			// A key of 0 is the constructor default of an unsaved record, so it is refused before
			// any query; for example, GetRecord(0) throws, while GetRecord(17) runs the select for
			// idDocLinks = 17.
			if (idDocLinks == 0)
				throw new EvolutionDatabaseException("Cannot instantiate DocLinks with idDocLinks == 0");

			DBDocLinks result = new DBDocLinks();
			result.Get(idDocLinks);
			return result;
		}

		/// <summary>Gets the record from the database based on its primary key.</summary>
		public override void Get(int idDocLinks)
		{
			string criteria = null;
			// The key is formatted straight into the criteria text, giving a condition such as
			// idDocLinks = 42 padded with newlines; Trim strips that padding again in the
			// not-found message.
			criteria = string.Format(@"
				idDocLinks = {0} 
			", idDocLinks);
			Get(criteria);
		}

		/// <summary>Gets the record from the database based on the given criteria.</summary>
		/// <remarks>If more than one is found only the first is returned.</remarks>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// criteria is appended verbatim after where, so callers pass a complete SQL condition;
			// top 1 together with SingleRow means only the first matching row is read even when
			// several match.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblDocLinks] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria is rejected because the command would otherwise end in a bare
			// where.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblDocLinks record without criteria");

			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblDocLinks) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// SqlClient refuses to run a command on a connection that has a pending transaction
			// unless the command is enlisted in it, so the transaction is assigned before
			// executing.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// A missing row is an error rather than an empty record; the reader is closed first so
			// the connection can run further commands.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("DocLinks record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				// readFields fills the field collection from the current row, and the finally
				// block closes the reader even if that step throws.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Retrieves the ID of the first record found matching the given criteria.
		/// </summary>
		/// <param name="criteria">The filters to find the record.</param>
		/// <returns>The first matching ID, or -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order make this a plain top 1 lookup on the table by filters alone.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Retrieves the ID of the first record found matching the given criteria.
		/// </summary>
		/// <param name="joins">The joins to get the result set.</param>
		/// <param name="filters">The filters to find the record.</param>
		/// <param name="order">The order in which to evaluate the query.</param>
		/// <returns>The first matching ID, or -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased core so that joins and filters can qualify its columns, e.g.
			// core.iLinkID = 5; where and order by are added only for non-empty text, and a null
			// filters or order throws NullReferenceException on Length.
			SqlCommand cmd = new SqlCommand("select top 1 idDocLinks from [_rtblDocLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, which becomes -1; otherwise the
			// first column of the first row is unboxed as an int.
			result = cmd.ExecuteScalar();

			if (result == null)
				return -1;
			else
				return (int)result;
		}

		/// <summary>Retrives a listing from the database.</summary>
		/// <remarks>It returns all fields from the DocLinks table and if required the fields of any joined tables.</remarks>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so rows come back in whatever order SQL Server returns them.
			return List(joins, filters, string.Empty);
		}

		/// <summary>Retrives a listing from the database.</summary>
		/// <remarks>
		/// <para>It returns all fields from the DocLinks table and if required the fields of any joined tables.</para>
		/// </remarks>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// select * over core plus the joins returns the columns of every joined table in the
			// same DataTable.
			SqlCommand cmd = new SqlCommand("select * from [_rtblDocLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();

			adapter.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// Fill opens a closed connection itself and closes it again afterwards, so no explicit
			// Open is needed here.
			adapter.Fill(table);
			return table;
		}

		/// <summary>Stores the record to the database.</summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();

			// The column list and the parameter list are built from the same writableFields
			// sequence, so position n of each matches; for fields A and B the text reads insert
			// into [_rtblDocLinks] ( A ,B ) values ( @A ,@B ).
			cmdText.Append("insert into [_rtblDocLinks] (\n");

			bool first = true;
			foreach (string memberName in writableFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(memberName + "\n");
				first = false;
			}

			cmdText.Append(")\nvalues (\n");
			first = true;
			foreach (string memberName in writableFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t @");
				else
					cmdText.Append("\t,@");
				cmdText.Append(memberName + "\n");
				first = false;
			}

			// scope_identity returns the identity created by this insert in the current scope, and
			// it comes back as the command's scalar result.
			cmdText.Append(")\nselect scope_identity() ");

			cmd.CommandText = cmdText.ToString();

			foreach (string memberName in writableFields.FieldNames)
			{
				// Defaults.NullDate stands for no date in memory and is written as DBNull, so the
				// column stores NULL.
				if (fields[memberName] is DateTime && (DateTime)fields[memberName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + memberName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + memberName, fields[memberName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblDocLinks) cannot be inserted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SQL Server returns scope_identity as a numeric value, which arrives as a decimal, so
			// Convert.ToInt32 is used rather than a cast; the new key is then stored in rawFields.
			rawFields[IDDOCLINKS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>Commits the record to the database if any field values have changed.</summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblDocLinks");

			// With nothing changed, the method returns before touching the connection, so no
			// statement runs and the zero-row check never fires.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("update [_rtblDocLinks] set\n");

			bool first = true;
			// Only modified columns are set; changing iLinkID alone produces set iLinkID =
			// @iLinkID where idDocLinks = @idDocLinks.
			foreach (string memberName in modifiedFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(memberName + " = @" + memberName + "\n");
				first = false;
			}

			cmdText.Append("where ");

			cmdText.Append("idDocLinks = @idDocLinks\n");

			cmd.CommandText = cmdText.ToString();

			foreach (string memberName in modifiedFields.FieldNames)
			{
				if (fields[memberName] is DateTime && (DateTime)fields[memberName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + memberName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + memberName, fields[memberName]);
			}

			// The where key is read from fields[IDDOCLINKS], so the record must already hold the
			// key loaded by Get or stored by Insert.
			cmd.Parameters.AddWithValue("@idDocLinks", fields[IDDOCLINKS]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being executed and the zero-row check is skipped; otherwise a count of 0
			// means the keyed row no longer exists, and an exception is raised.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>Removes the record from the database.</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder cmdText = new StringBuilder();
			// The where clause joins every readOnlyFields name with and; with just idDocLinks it
			// reads delete from [_rtblDocLinks] where idDocLinks = @idDocLinks.
			cmdText.Append("delete from [_rtblDocLinks] where ");
			bool first = true;
			foreach (string memberName in readOnlyFields.FieldNames)
			{
				if (!first)
					cmdText.Append("\n\t and ");
				cmdText.Append(memberName + " = @" + memberName + "\n");
				first = false;
			}

			cmd.CommandText = cmdText.ToString();

			foreach (string memberName in readOnlyFields.FieldNames)
			{
				// Each name is bound as a parameter under the same name, so no value is written
				// into the SQL text.
				cmd.Parameters.AddWithValue("@" + memberName, fields[memberName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The same output-stream and zero-row rules as Update apply here.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>Removes the record from the database based on the primary key.</summary>
		[DebuggerStepThrough]
		public static void Delete(int idDocLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText = @"delete from [_rtblDocLinks] 
				where idDocLinks = @idDocLinks ";
			// The key is passed as a parameter; unlike GetRecord, 0 is not rejected here, and it
			// simply matches no row, so the not-found exception is raised when the command runs.
			cmd.Parameters.AddWithValue("@idDocLinks", idDocLinks);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion

		#region Convenience functions

		/// <summary>Convenience, typed access method.</summary>
		public int idDocLinks
		{
			// The key lives in readOnlyFields rather than fields, and the setter can place a key
			// on an instance that was never loaded.
			get { return (int)this.readOnlyFields[DBDocLinks.IDDOCLINKS]; }
			set { this.readOnlyFields[DBDocLinks.IDDOCLINKS] = value; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int iDocStoreID
		{
			get { return (int)this.fields[DBDocLinks.IDOCSTOREID]; }
			set { this.fields[DBDocLinks.IDOCSTOREID] = value; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int iLinkSource
		{
			get { return (int)this.fields[DBDocLinks.ILINKSOURCE]; }
			set { this.fields[DBDocLinks.ILINKSOURCE] = value; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int iLinkID
		{
			get { return (int)this.fields[DBDocLinks.ILINKID]; }
			set { this.fields[DBDocLinks.ILINKID] = value; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int _rtblDocLinks_iBranchID
		{
			get { return (int)this.fields[DBDocLinks._RTBLDOCLINKS_IBRANCHID]; }
			set { this.fields[DBDocLinks._RTBLDOCLINKS_IBRANCHID] = value; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public DateTime _rtblDocLinks_dCreatedDate
		{
			get
			{
				// A NULL column arrives as DBNull and is reported as Defaults.NullDate, matching
				// how Insert and Update write NullDate as NULL.
				if (this.fields[DBDocLinks._RTBLDOCLINKS_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[DBDocLinks._RTBLDOCLINKS_DCREATEDDATE];
			}
		}

		/// <summary>Convenience, typed access method.</summary>
		public DateTime _rtblDocLinks_dModifiedDate
		{
			get
			{
				if (this.fields[DBDocLinks._RTBLDOCLINKS_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[DBDocLinks._RTBLDOCLINKS_DMODIFIEDDATE];
			}
		}

		/// <summary>Convenience, typed access method.</summary>
		public int _rtblDocLinks_iCreatedBranchID
		{
			// The created and modified branch and agent columns have getters only, so these
			// properties never change them.
			get { return (int)this.fields[DBDocLinks._RTBLDOCLINKS_ICREATEDBRANCHID]; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int _rtblDocLinks_iModifiedBranchID
		{
			get { return (int)this.fields[DBDocLinks._RTBLDOCLINKS_IMODIFIEDBRANCHID]; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int _rtblDocLinks_iCreatedAgentID
		{
			get { return (int)this.fields[DBDocLinks._RTBLDOCLINKS_ICREATEDAGENTID]; }
		}

		/// <summary>Convenience, typed access method.</summary>
		public int _rtblDocLinks_iModifiedAgentID
		{
			get { return (int)this.fields[DBDocLinks._RTBLDOCLINKS_IMODIFIEDAGENTID]; }
		}

        public override object Clone()
        {
            // MemberwiseClone copies the fieldManager reference, so the copy is given its own
            // cloned manager before mapFieldManager is run on it.
            DBDocLinks result = MemberwiseClone() as DBDocLinks;
            result.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            result.mapFieldManager();

            return result;
        }
    
		#endregion
	}
}
