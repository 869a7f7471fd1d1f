/*
 * Moves one CrDiscHd row between the database and a field-managed object. The constructor declares
 * every column with a typed default. The properties read and write those values through the base
 * class's fields and readOnlyFields collections. GetRecord and Get(int) both end in Get(string),
 * which loads the row. GetID and List build select statements from SQL fragments the caller passes
 * in, against the table aliased core. Insert, Update and both Delete methods write with
 * parameterised commands. Every method works on a shared connection rather than opening its own,
 * and each command joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for the CrDiscHd table.
	/// </summary>
	internal class DBCrDiscHd: RecordWrapperBase, ICacheable
	{
		#region Member declarations(read-only with default)
		/// <summary>
		/// Handed to the base class as tableName in the constructor. The SQL text in this class
		/// writes [CrDiscHd] literally, so this constant and those strings must change together.
		/// </summary>
		public const string TABLENAME = "CrDiscHd";
		/// <summary>
		/// Each column-name constant is used three ways: as a key into the field collections, as
		/// the SQL column name, and, with "@" in front, as the parameter name built by Insert,
		/// Update and Delete. It must therefore match the database column exactly.
		/// </summary>
		public const string IDCRDISCHD = "idCrDiscHd";
		public const string PLACE = "Place";
		public const string POSITION = "Position";
		public const string DESCRIPTION = "Description";
		public const string CRDISCHD_IBRANCHID = "CrDiscHd_iBranchID";
		public const string CRDISCHD_DCREATEDDATE = "CrDiscHd_dCreatedDate";
		public const string CRDISCHD_DMODIFIEDDATE = "CrDiscHd_dModifiedDate";
		public const string CRDISCHD_ICREATEDBRANCHID = "CrDiscHd_iCreatedBranchID";
		public const string CRDISCHD_IMODIFIEDBRANCHID = "CrDiscHd_iModifiedBranchID";
		public const string CRDISCHD_ICREATEDAGENTID = "CrDiscHd_iCreatedAgentID";
		public const string CRDISCHD_IMODIFIEDAGENTID = "CrDiscHd_iModifiedAgentID";
		#endregion Member declarations(read-only with default)

		/// <summary>
		/// Construct/initialise a new DBCrDiscHd
		/// </summary>
		public DBCrDiscHd()
		{
			// Each Declare gives a new, unsaved record its default value. The runtime type of that
			// default is what the property getters later unbox, so it must match the getter's
			// cast.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscHd");

			// PK 
					fieldManager.Declare(IDCRDISCHD, 0);
					// New fields with defaults 
					fieldManager.Declare(PLACE, string.Empty);
					// The default is int 0 because the Position getter unboxes with (int). A
					// default of any other numeric type would make that cast throw
					// InvalidCastException.
					fieldManager.Declare(POSITION, 0);
					// An empty-string default keeps the Description getter from returning null on
					// a record that was never loaded.
					fieldManager.Declare(DESCRIPTION, string.Empty);
					fieldManager.Declare(CRDISCHD_IBRANCHID, 0);
					// Dates start as Defaults.NullDate. Insert and Update send that value as
					// DBNull, and the date getters return it when the stored value is DBNull, so
					// NullDate means an empty date in both directions.
					fieldManager.Declare(CRDISCHD_DCREATEDDATE, Defaults.NullDate);
					fieldManager.Declare(CRDISCHD_DMODIFIEDDATE, Defaults.NullDate);
					fieldManager.Declare(CRDISCHD_ICREATEDBRANCHID, 0);
					fieldManager.Declare(CRDISCHD_IMODIFIEDBRANCHID, 0);
					fieldManager.Declare(CRDISCHD_ICREATEDAGENTID, 0);
					fieldManager.Declare(CRDISCHD_IMODIFIEDAGENTID, 0);
					// Auto-update fields
					fieldManager.Declare(IDCRDISCHD, 0, true);


			// The key column is declared a second time above, with the extra flag. The idCrDiscHd
			// property and Delete() both work through readOnlyFields rather than fields.
			tableName = TABLENAME;
			// Only the base class uses the branch column name; no code in this class reads
			// branchIDFieldName.
			branchIDFieldName = CRDISCHD_IBRANCHID;
		}


		/// <summary>
		/// Returns an initialised RecordWrapper object. 
		/// This is the preffered method of getting a record.
		/// </summary>
		/// <returns>A DBCrDiscHd object with values corresponding
		/// to the supplied PK
		/// </returns>
		public static DBCrDiscHd GetRecord(int idCrDiscHd)
		{
			// Zero is the key default a new instance is declared with, so it is refused before any
			// query is run. Any other value, negative included, goes on to the query and throws
			// there if no row matches.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscHd from PK");

			if(idCrDiscHd == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CrDiscHd with idCrDiscHd == 0");


			// Starts from a fresh instance and overwrites its defaults with the row's values, so
			// the returned object reflects the database at the moment of the call.
			DBCrDiscHd record = new DBCrDiscHd();
			record.Get(idCrDiscHd);

			return record;
		}

		/// <summary>
		/// Populates the field lists from the database.
		/// </summary>
		/// <param name="idCrDiscHd"></param>
		public override void Get(int idCrDiscHd) 
		{
			string criteria = null;

            // Turns the key into where-clause text for Get(string). For key 42 the command becomes
            // "select top 1 * from [CrDiscHd] where idCrDiscHd = 42", plus surrounding whitespace.
            criteria = string.Format(@"
				idCrDiscHd = {0} 
			", idCrDiscHd);

			this.Get(criteria);
		}

		/// <summary>
		/// Populates the field lists from the database.
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The base text already ends in "where ", so callers pass only the condition, for
			// example "Place = 'A' and Position = 3". With top 1 and no order by, the server picks
			// which row loads when several match.
			SqlCommand cmd = new SqlCommand("select top 1 * from [CrDiscHd] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave a dangling "where". It is refused before the
			// connection is checked or opened.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve CrDiscHd record without criteria");

			cmd.CommandText += criteria;

			// The connection is the static one held by RecordWrapperBase. It is null when it was
			// never set up.
			if(conn == null) 
				throw new EvolutionDatabaseException("Record (CrDiscHd) cannot be retrieved: database connection has not been initialised.");

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			// A SqlCommand does not join a pending transaction by itself. Without this assignment,
			// executing on a connection with an open local transaction fails.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks the provider for one row, which matches the top 1 in the query.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// When no row matches, the reader is closed before the throw. A connection without
			// MARS allows only one open reader, so this leaves the shared connection usable for
			// the next command.
			if(reader.HasRows == false) 
			{
				reader.Close();
				// The message carries the trimmed criteria, for example "idCrDiscHd = 42".
				throw new EvolutionDatabaseException("CrDiscHd record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				// Read moves onto the single row, and readFields then copies its columns into the
				// field collections.
				reader.Read();
				this.readFields(reader);
			} 
			finally 
			{
				// Closing in finally releases the reader even when readFields throws. The
				// connection itself is left open.
				reader.Close();
			}
		}


		/// <summary>
		/// Returns an idCrDiscHd for a given filter string.
		/// </summary>
		/// <param name="criteria">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <returns>returns -1 if there is no matching records</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Runs with no joins and no ordering. The criteria must not be null, because the
			// three-argument overload reads its Length.
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Returns an idCrDiscHd for the corresponding filters. These filters have to be constructed with regard to the supplied joins. 
		/// to get the idCrDiscHd of a transaction from the customer, both table would need to be joined and filtered accordingly. 
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscHd ON CrDiscHd.idCrDiscHd = core.relevant_Key' for example.</param>
		/// <param name="filters">A string in the format of <code>"[Customer Title] in ('Mr', 'Mr')"</code></param>
		/// <param name="order">The ordering that decides which matching record is returned first.</param>
		/// <returns>returns -1 if there is no matching records</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased core, so filters and order should write core.Column when the
			// joins bring in other tables. A null joins adds nothing to the text, but a null
			// filters or order throws at .Length. Example: filters "Position = 2" and order
			// "Place" give "select top 1 idCrDiscHd from [CrDiscHd] core where Position = 2 order
			// by Place".
			SqlCommand cmd = new SqlCommand("select top 1 idCrDiscHd from [CrDiscHd] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty ) +
			(order.Length > 0 ?  " order by " + order : string.Empty),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");


			object result = null;

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, and that case becomes -1.
			result = cmd.ExecuteScalar();
			if(result == null) 
			{
				return -1;
			} 
			else 
			{
				return(int)result;
			}
		}


		/// <summary>
		/// Return a DataTable with of idCrDiscHds for a given filter string.
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscHd ON CrDiscHd.idCrDiscHd = core.relevant_Key' for example.</param>
		/// <param name="filters">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <returns>An instance of a DataTable. The table is empty if no records were found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Runs without an order by, so rows come back in whatever order the server chooses.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Return a DataTable with of idCrDiscHds for a given filter string.
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscHd ON CrDiscHd.idCrDiscHd = core.relevant_Key' for example.</param>
		/// <param name="filters">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <param name="order"></param>
		/// <returns>An instance of a DataTable. The table is empty if no records were found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// Built the same way as GetID, but with select *. With joins, select * also returns
			// the joined tables' columns, so the DataTable can hold more than this table's fields.
			SqlCommand cmd = new SqlCommand("select * from [CrDiscHd] core " + joins +
							 (filters.Length > 0 ? " where " + filters : string.Empty ) +
							 (order.Length > 0 ?  " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// There is no null check or Open here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards, and leaves an already open connection open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// When nothing matches, the table still gets its columns but no rows.
			da.Fill(dt);

			return dt;
		}


		/// <summary>
		/// Inserts the current record and stores the new identity
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);


			StringBuilder nativeBuilder = new StringBuilder();
			// The column list and the values list are built in two passes over
			// writableFields.FieldNames. Both loops must walk the same collection in the same
			// order so that column n lines up with parameter n.
			nativeBuilder.Append("insert into [CrDiscHd] (\n");

			bool first = true;
			// For writable fields Place and Position the text becomes "insert into [CrDiscHd] (
			// Place ,Position ) values ( @Place ,@Position ) select scope_identity()", with tabs
			// and line breaks between the items.
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The first item gets a plain tab and every later item a leading comma, so no
				// trailing comma is ever produced.
				if(first)
					nativeBuilder.Append("\t ");
				else
					nativeBuilder.Append("\t,");	
		
				nativeBuilder.Append(fieldName + "\n");
				first = false;
			}

			nativeBuilder.Append(")\nvalues (\n");

			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					nativeBuilder.Append("\t @");
				else
					nativeBuilder.Append("\t,@");	
		
				nativeBuilder.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity() returns the identity made by this insert in this scope, so
			// identities created by triggers on other tables do not replace it.
			nativeBuilder.Append(")\nselect scope_identity() ");

			cmd.CommandText = nativeBuilder.ToString();


			// Handling inserting null date time variables: 
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The names come from writableFields but the values come from fields. A DateTime
				// equal to Defaults.NullDate is sent as DBNull, so the column stores SQL NULL
				// instead of that date.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}


			
			// The command is fully built before this check, so a missing connection is only
			// noticed here.
			if(conn == null) 
				throw new EvolutionDatabaseException("Record (CrDiscHd) cannot be inserted: database connection has not been initialised.");

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() returns a decimal, so Convert.ToInt32 is used rather than an
			// unboxing cast. The new key is stored in rawFields.
			rawFields[IDCRDISCHD] = Convert.ToInt32(cmd.ExecuteScalar());

		}

		
		/// <summary>
		/// Update the target record against the currently
		/// available values
		/// in the DBCrDiscHd
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CrDiscHd");

			// If no field has changed, the method returns without running any SQL. An untouched
			// record therefore never raises the zero-row error.
			if(modifiedFields.Count == 0) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			

			StringBuilder nativeBuilder = new StringBuilder();
			nativeBuilder.Append("update [CrDiscHd] set\n");

			bool first = true;
			// Only modified columns go into the set list. After changing only Description, the
			// text is "update [CrDiscHd] set Description = @Description where idCrDiscHd =
			// @idCrDiscHd".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					nativeBuilder.Append("\t ");
				else
					nativeBuilder.Append("\t,");	
		
				nativeBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			nativeBuilder.Append("where ");
                
			nativeBuilder.Append("idCrDiscHd = @idCrDiscHd\n");

			cmd.CommandText = nativeBuilder.ToString();


			
			// Handling writing null date time variables: 
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Applies the same NullDate-to-DBNull mapping as Insert, here only to the columns
				// being changed.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			
			// Where fields: 
			cmd.Parameters.AddWithValue("@" + "idCrDiscHd", fields[IDCRDISCHD]);

			// The key parameter added above takes the object's current key from fields.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			// When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
			// instead of being run, and the row-count check below is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					// Zero affected rows means no row had this key, so the call fails instead of
					// silently doing nothing.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Delete the target record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder nativeBuilder = new StringBuilder();
			// Every field in readOnlyFields becomes an equality test, and the tests are joined
			// with "and". When the key is the only such field, the text is "delete from [CrDiscHd]
			// where idCrDiscHd = @idCrDiscHd".
			nativeBuilder.Append("delete from [CrDiscHd] where ");

			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first) 
					nativeBuilder.Append("\n\t and ");

				nativeBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText = nativeBuilder.ToString();

			// The parameter names come from readOnlyFields, while their values are read from
			// fields.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, a streamed command is not run. Otherwise a delete that removes no row
			// raises an error.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		/// <summary>
		/// Delete the record with the supplied PK.
		/// DOES NOT REQUIRE THE RECORD TO HAVE BEEN INSTANTIALISED.
		/// </summary>
		/// <param name="idCrDiscHd"></param>
		[DebuggerStepThrough]
		public static void Delete(int idCrDiscHd) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscHd");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Matches on the key alone, passed as a parameter, so neither an instance nor an
			// earlier Get is needed.
			cmd.CommandText =
				@"delete from [CrDiscHd] 
				where idCrDiscHd = @idCrDiscHd ";
			cmd.Parameters.AddWithValue("@idCrDiscHd", idCrDiscHd);

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming and zero-row handling as the instance Delete.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#region Properties

		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {yes}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int idCrDiscHd
		{
			get
			{
				// The key is read and written through readOnlyFields, while every other property
				// uses fields.
				return(int)readOnlyFields[IDCRDISCHD];
			}
			set
			{
								readOnlyFields[IDCRDISCHD] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public string Place
		{
			get
			{
				// Returns the stored string, which the setter and the declared default keep from
				// ever being null.
				return(string)fields[PLACE];
			}
			set
			{
				// A null value is stored as an empty string. Anything longer than one character
				// throws before it is stored, so a rejected value leaves the old one in place.
				if(value == null) 
				{
					fields[PLACE] = string.Empty;
					return;
				} 
				else if(value.Length > 1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Place' in table 'CrDiscHd' accepts a maximum character length of 1.");

				fields[PLACE] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int Position
		{
			get
			{
				// Position has no range check; any int is stored as given.
				return(int)fields[POSITION];
			}
			set
			{
								fields[POSITION] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public string Description
		{
			get
			{
				return(string)fields[DESCRIPTION];
			}
			set
			{
				// Follows the same rules as Place, with a 30-character limit. An empty string and
				// null both end up stored as "".
				if(value == null) 
				{
					fields[DESCRIPTION] = string.Empty;
					return;
				} 
				else if(value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'CrDiscHd' accepts a maximum character length of 30.");

				fields[DESCRIPTION] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscHd_iBranchID
		{
			get
			{
				// The branch ID can be set. The created and modified branch and agent IDs below
				// have only getters.
				return(int)fields[CRDISCHD_IBRANCHID];
			}
			set
			{
								fields[CRDISCHD_IBRANCHID] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {yes}
		/// Related to: 
		/// </summary>
		public DateTime CrDiscHd_dCreatedDate
		{
			get
			{
			// Returns Defaults.NullDate in place of DBNull, so callers always get a DateTime. This
			// reverses the NullDate-to-DBNull mapping in Insert and Update.
			if(fields[CRDISCHD_DCREATEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[CRDISCHD_DCREATEDDATE];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {yes}
		/// Related to: 
		/// </summary>
		public DateTime CrDiscHd_dModifiedDate
		{
			get
			{
			// Maps DBNull the same way as the created date.
			if(fields[CRDISCHD_DMODIFIEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[CRDISCHD_DMODIFIEDDATE];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscHd_iCreatedBranchID
		{
			get
			{
				// Has no setter, so this class offers no way to change the value once it has been
				// loaded.
				return(int)fields[CRDISCHD_ICREATEDBRANCHID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscHd_iModifiedBranchID
		{
			get
			{
				return(int)fields[CRDISCHD_IMODIFIEDBRANCHID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscHd_iCreatedAgentID
		{
			get
			{
				return(int)fields[CRDISCHD_ICREATEDAGENTID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscHd.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscHd_iModifiedAgentID
		{
			get
			{
				return(int)fields[CRDISCHD_IMODIFIEDAGENTID];
			}
		}
		#endregion
		#region IEvolutionWrapper Members

		/// <summary>
		/// Clones the DBCrDiscHd object.
		/// </summary>
		/// <returns>The cloned DBCrDiscHd.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies reference fields as references, so the copy starts out
			// sharing this object's fieldManager.
			DBCrDiscHd clonedDBDBCrDiscHd = this.MemberwiseClone() as DBCrDiscHd;

			// The shared manager is replaced with a clone of it, and mapFieldManager is then run
			// on the copy, so the two objects no longer hold the same manager instance.
			clonedDBDBCrDiscHd.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clonedDBDBCrDiscHd.mapFieldManager();

			return clonedDBDBCrDiscHd;
		}
		#endregion
	}


}
