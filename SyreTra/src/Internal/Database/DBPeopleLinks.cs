/*
 * Maps one row of the _rtblPeopleLinks table onto a record object whose values live in field
 * collections from the base class; each row pairs a people ID with a debtor ID and a two-character
 * module code. Static methods find a key, one record or a table of rows from SQL text the caller
 * supplies. Instance methods insert, update or delete the row the object currently holds. Every
 * command uses the shared connection, opens it when it is closed, joins the current database
 * transaction when there is one, and applies the default timeout. Update and both deletes hand the
 * command to the SQL output stream instead of running it when that setting is on, but reads and
 * inserts always run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// PeopleLinks data record wrapper.
	/// No description in database for table: <i>_rtblPeopleLinks</i>.
	/// </summary>
	internal class DBPeopleLinks: RecordWrapperBase,
										ICacheable
	{
		/// <summary>
		/// Column names used as keys into the field collections; Insert, Update and Delete write
		/// them straight into the statement text, so each must match the table's column exactly.
		/// </summary>
		public const string TABLENAME = "_rtblPeopleLinks";
		public const string IDPEOPLELINKS = "idPeopleLinks";
		public const string IPEOPLEID = "iPeopleID";
		public const string IDEBTORID = "iDebtorID";
		public const string CMODULE = "cModule";
		public const string _RTBLPEOPLELINKS_IBRANCHID = "_rtblPeopleLinks_iBranchID";
		public const string _RTBLPEOPLELINKS_DCREATEDDATE = "_rtblPeopleLinks_dCreatedDate";
		public const string _RTBLPEOPLELINKS_DMODIFIEDDATE = "_rtblPeopleLinks_dModifiedDate";
		public const string _RTBLPEOPLELINKS_ICREATEDBRANCHID = "_rtblPeopleLinks_iCreatedBranchID";
		public const string _RTBLPEOPLELINKS_IMODIFIEDBRANCHID = "_rtblPeopleLinks_iModifiedBranchID";
		public const string _RTBLPEOPLELINKS_ICREATEDAGENTID = "_rtblPeopleLinks_iCreatedAgentID";
		public const string _RTBLPEOPLELINKS_IMODIFIEDAGENTID = "_rtblPeopleLinks_iModifiedAgentID";

		/// <summary>
		/// Constructs a DBPeopleLinks record wrapper.
		/// </summary>
		public DBPeopleLinks(): base()
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Creating PeopleLinks");

			//
			// declare database fields
			//
			fieldManager.Declare( IDPEOPLELINKS, 0 );
			fieldManager.Declare( IPEOPLEID, 0 );
			fieldManager.Declare( IDEBTORID, 0 );
			fieldManager.Declare( CMODULE, string.Empty );
			fieldManager.Declare( _RTBLPEOPLELINKS_IBRANCHID, 0 );
			fieldManager.Declare( _RTBLPEOPLELINKS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLPEOPLELINKS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLPEOPLELINKS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLPEOPLELINKS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLPEOPLELINKS_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _RTBLPEOPLELINKS_IMODIFIEDAGENTID, 0 );
			// The key is declared a second time with the extra true argument; the idPeopleLinks
			// property and Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare( IDPEOPLELINKS, 0, true );

			tableName = TABLENAME;

			//
			// Branch filtering settings
			//
			branchIDFieldName = _RTBLPEOPLELINKS_IBRANCHID;
		}
			
		/// <summary>
		/// Returns a PeopleLinks object
		/// </summary>
		/// <param name="idPeopleLinks">Identity</param>
		public static DBPeopleLinks GetRecord(int idPeopleLinks)
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Creating PeopleLinks from PK");
			// Zero, the declared default key of a new record, is refused before any query runs;
			// any other key that matches no row makes Get throw its not-found error instead.
			if (idPeopleLinks == 0)
				throw new EvolutionDatabaseException(
					"Cannot instantiate PeopleLinks with idPeopleLinks == 0");

			DBPeopleLinks result = new DBPeopleLinks();
			result.Get( idPeopleLinks );
			return result;
		}

		/// <summary>
		/// Retrieves a record from the database using the supplied primary key,
		/// and populates the database wrapper with the values.
		/// </summary>
		/// <param name="idPeopleLinks">Identity</param>
		public override void Get(int idPeopleLinks)
		{
			string criteria = null;
			// Example: idPeopleLinks 42 gives the text idPeopleLinks = 42, which Get(string)
			// appends after where to form select top 1 * from [_rtblPeopleLinks] where
			// idPeopleLinks = 42.
			criteria = $@"
				idPeopleLinks = {idPeopleLinks} 
			";
			Get( criteria );
		}

		/// <summary>
		/// Retrieves the specified record from the database, and populates
		/// the data row fields with the values retrieved.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Getting _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			// The criteria are appended as SQL text, so callers pass a complete predicate; top 1
			// with no ordering keeps whichever matching row the server returns first.
			SqlCommand cmd = new SqlCommand(
				"select top 1 * from [_rtblPeopleLinks] where ", conn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria are refused, because the command would otherwise end in a
			// bare where and fail on the server.
			if (criteria == null || criteria.Equals(string.Empty))
				throw new EvolutionException("Cannot retrieve _rtblPeopleLinks record without criteria");

			cmd.CommandText += criteria;
			
			// check the connection
			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record (_rtblPeopleLinks) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the top 1 query; an empty result throws an error whose message
			// quotes the trimmed criteria.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				// The reader is closed before throwing because an open reader keeps the shared
				// connection busy and blocks the next command on it.
				reader.Close();
				throw new EvolutionDatabaseException(
					"PeopleLinks record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				// position the reader on the first row (and only row)
				reader.Read();
				
				// load the raw fields from the result set
				readFields(reader);
			}
			finally
			{
				// Closing in finally frees the connection even when readFields throws while
				// loading values.
				reader.Close();
			}
		}

		/// <summary>
		///  Retrieves the primary key that matches the specified string
		/// of SQL criteria.
		///
		/// Note that you may need to specify the exact table when
		/// referring to fields that overlap multiple tables in the
		/// query. Use the SQL AS keyword to provide aliases to
		/// table names if necessary.
		/// </summary>
		/// <param name="criteria">SQL filter criteria.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Empty joins and order make this a plain filtered lookup; criteria must not be null,
			// since the overload reads its Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		///  Retrieves the primary key that matches the specified string
		/// of SQL criteria.
		///
		/// Note that you may need to specify the exact table when
		/// referring to fields that overlap multiple tables in the
		/// query. Use the SQL AS keyword to provide aliases to
		/// table names if necessary.
		/// </summary>
		/// <param name="joins">String of JOINs</param>
		/// <param name="filters">SQL filter criteria.</param>
		/// <param name="order">SQL order clause criteria (don't include the ORDER BY).</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			// The table is aliased core so that join and filter text can name core.column when
			// column names overlap. Example: empty joins, filters iPeopleID = 3 and order
			// idPeopleLinks desc give select top 1 idPeopleLinks from [_rtblPeopleLinks] core
			// where iPeopleID = 3 order by idPeopleLinks desc. None of the three strings may be
			// null.
			SqlCommand cmd = new SqlCommand(
				$@"
				select top 1 idPeopleLinks 
				from [_rtblPeopleLinks] core " + joins + 
				( (filters.Length > 0) ? " where " + filters : string.Empty ) +
				( (order.Length > 0) ? " order by " + order : string.Empty ),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();
			
			// ExecuteScalar returns null when no row matches, which becomes -1; a found key is
			// unboxed straight to int.
			if (result == null)
				return -1;
			else
				return (int)result;
		}

		/// <summary>
		/// Returns the PeopleLinks table as a data table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// An empty order adds no order by clause, so rows arrive in whatever order the server
			// returns them.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns the PeopleLinks table as a data table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Listing _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			// Same text shape and core alias as GetID, but selecting every column of every
			// matching row.
			SqlCommand cmd = new SqlCommand(
				$@"
				select * 
				from [_rtblPeopleLinks] core " + joins + 
				( (filters.Length > 0) ? " where " + filters : string.Empty ) +
				( (order.Length > 0) ? " order by " + order : string.Empty ),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dtbl = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, so this method
			// needs no open step; with no match the table gets its columns but no rows.
			da.Fill(dtbl);

			return dtbl;
		}

		/// <summary>
		/// Insert the contents of this record into the database.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder buf = new StringBuilder();
			// The column list and the parameter list are built from writableFields in the same
			// order, so each column pairs with the parameter of its own name. Example: if it held
			// iPeopleID and iDebtorID, the text is insert into [_rtblPeopleLinks] (iPeopleID,
			// iDebtorID) values (@iPeopleID, @iDebtorID).
			buf.Append("insert into [_rtblPeopleLinks] (\n");
			bool isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				// The first entry gets a space and later ones a comma, so the list has no leading
				// or trailing comma.
				if (isFirst)
					buf.Append("\t ");
				else
					buf.Append("\t,");
				buf.Append(fieldName + "\n");
				isFirst = false;
			}
			buf.Append($@")
values (
");
			isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
					buf.Append("\t @");
				else
					buf.Append("\t,@");
				buf.Append(fieldName + "\n");
				isFirst = false;
			}
			
			// scope_identity returns the identity made by this insert in the current scope, so
			// rows that triggers add to other tables do not change the value read back.
			buf.Append(@")
select scope_identity() ");
			cmd.CommandText = buf.ToString();

			// load the current values
			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date still at Defaults.NullDate is sent as database NULL; every other value is
				// passed unchanged, and AddWithValue infers its SQL type.
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue(
						"@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue(
						"@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record (_rtblPeopleLinks) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The insert always runs, even when SQL output to the stream is on. scope_identity
			// comes back as a decimal, so Convert.ToInt32 is needed where a direct cast would
			// fail.
			rawFields[IDPEOPLELINKS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update the contents into the database
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Updating _rtblPeopleLinks");

			// With nothing modified the method returns before building any command, so nothing
			// reaches the database or the SQL output stream.
			if (modifiedFields.Count == 0)
				// no changes have been made since the last
				// get or update, so don't bother
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder buf = new StringBuilder();
			// Only modified fields are written. Example: after changing iPeopleID and cModule the
			// text is update [_rtblPeopleLinks] set iPeopleID = @iPeopleID, cModule = @cModule
			// where idPeopleLinks = @idPeopleLinks.
			buf.Append($@"
update [_rtblPeopleLinks] set
");
			bool isFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirst)
					buf.Append("\t ");
				else
					buf.Append("\t,");
				buf.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			buf.Append($@"where ");
			buf.Append("idPeopleLinks = @idPeopleLinks\n");
			cmd.CommandText = buf.ToString();

			// load the current values
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue(
						"@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue(
						"@" + fieldName, fields[fieldName]);
			}
			// The row is matched on its key alone, so the statement changes at most one row.
			cmd.Parameters.AddWithValue(
				"@idPeopleLinks", fields[IDPEOPLELINKS] );

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When SQL output is on, the command goes to the stream instead of running, so no row
			// count is checked and the database is left unchanged.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero affected rows means no row had this key any more, and that is reported as
				// an error rather than passed over.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes this PeopleLinks from the database
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);			
			StringBuilder buf = new StringBuilder();
			// The where clause has one equality per readOnlyFields entry, joined by and. Example:
			// if it holds only the key, the text is delete from [_rtblPeopleLinks] where
			// idPeopleLinks = @idPeopleLinks.
			buf.Append(@"delete from [_rtblPeopleLinks] where ");

			bool isFirst = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirst)
					buf.Append(@"
	and ");
				buf.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			cmd.CommandText = buf.ToString();

			// load the current values
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue(
					"@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// As in Update, a count of zero throws rather than returning quietly.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete a PeopleLinks from the database
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int idPeopleLinks)
		{
			System.Diagnostics.Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeopleLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);			
			// Deletes by key without loading the record first, and sends the key as a parameter.
			cmd.CommandText = @"delete from [_rtblPeopleLinks] 
				where idPeopleLinks = @idPeopleLinks ";
			cmd.Parameters.AddWithValue(
				"@idPeopleLinks", idPeopleLinks);

			if (conn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero rows means no record had this key, which throws just as the instance Delete
				// does.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}
	

		#region Properties
		
		/// <summary>
		/// Identity
		/// 
		/// This is a primary key, and cannot be changed after creation.
		/// </summary>
		public int idPeopleLinks
		{
			// Read and written through readOnlyFields, the same collection Delete uses to build
			// its where clause.
			get { return (int)readOnlyFields[ IDPEOPLELINKS ]; }
			set { readOnlyFields[ IDPEOPLELINKS ] = value; }
		}

		/// <summary>
		/// People ID
		/// </summary>
		public int iPeopleID
		{
			get { return (int)fields[ IPEOPLEID ]; }
			set { fields[ IPEOPLEID ] = value; }
		}

		/// <summary>
		/// Debtor ID
		/// </summary>
		public int iDebtorID
		{
			get { return (int)fields[ IDEBTORID ]; }
			set { fields[ IDEBTORID ] = value; }
		}

		/// <summary>
		/// Module
		/// 
		/// Note that the length of the value is limited to 2 characters.
		/// </summary>
		public string cModule
		{
			get { return (string)fields[ CMODULE ]; }
			set 
			{ 
				// Null is stored as an empty string. A value longer than 2 characters throws
				// before anything is stored, so "AB" is accepted and "ABC" leaves the old value in
				// place.
				if (value == null)
				{
					fields[ CMODULE ] = string.Empty;
					return;
				}
				else if (value.Length > 2)
                    throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cModule' in table '_rtblPeopleLinks' accepts a maximum character length of 2.");
				fields[ CMODULE ] = value; 
			}
		}

		/// <summary>
		/// _rtblPeopleLinks_iBranchID
		/// 
		/// In which branch the record was created or is being used.
		/// </summary>
		public int _rtblPeopleLinks_iBranchID
		{
			get { return (int)fields[ _RTBLPEOPLELINKS_IBRANCHID ]; }
			set { fields[ _RTBLPEOPLELINKS_IBRANCHID ] = value; }
		}

		/// <summary>
		/// Created date
		/// This is the date and time the record was created.
		/// </summary>
		public DateTime _rtblPeopleLinks_dCreatedDate
		{
			// A database NULL read back is returned as Defaults.NullDate, the same marker Insert
			// and Update turn into NULL, so the value round-trips.
			get 
			{ 
				if (fields[ _RTBLPEOPLELINKS_DCREATEDDATE ] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ _RTBLPEOPLELINKS_DCREATEDDATE ]; 
			}
		}

		/// <summary>
		/// Modified date
		/// This is the date the record was last modified.
		/// </summary>
		public DateTime _rtblPeopleLinks_dModifiedDate
		{
			get 
			{ 
				if (fields[ _RTBLPEOPLELINKS_DMODIFIEDDATE ] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ _RTBLPEOPLELINKS_DMODIFIEDDATE ]; 
			}
		}

		/// <summary>
		/// Created Branch
		/// The branch that created the record
		/// </summary>
		public int _rtblPeopleLinks_iCreatedBranchID
		{
			// This and the other created and modified branch and agent properties have no setter,
			// so callers cannot change them through this class.
			get { return (int)fields[ _RTBLPEOPLELINKS_ICREATEDBRANCHID ]; }
		}

		/// <summary>
		/// Modified Branch
		/// The last branch that modified the record.
		/// </summary>
		public int _rtblPeopleLinks_iModifiedBranchID
		{
			get { return (int)fields[ _RTBLPEOPLELINKS_IMODIFIEDBRANCHID ]; }
		}

		/// <summary>
		/// Created Agent
		/// </summary>
		public int _rtblPeopleLinks_iCreatedAgentID
		{
			get { return (int)fields[ _RTBLPEOPLELINKS_ICREATEDAGENTID ]; }
		}

		/// <summary>
		/// Modified Agent
		/// </summary>
		public int _rtblPeopleLinks_iModifiedAgentID
		{
			get { return (int)fields[ _RTBLPEOPLELINKS_IMODIFIEDAGENTID ]; }
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Clones the object, returning a new (unsaved) copy.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies references, so without a field manager of its own the copy
			// would share the original's field values, and a change to one would show in the
			// other.
			DBPeopleLinks cln = this.MemberwiseClone() as DBPeopleLinks;
			cln.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// connect the new fields with the calculated field map
			cln.mapFieldManager();
			return cln;
		}

		#endregion
	}
}
