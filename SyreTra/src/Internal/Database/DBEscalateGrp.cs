/*
 * Wraps one row of the _rtblEscalateGrp table as a record object whose column values live in
 * collections managed by fieldManager. The constructor declares every column with a default, and
 * the Get overloads load one matching row into those fields through readFields. Insert, Update and
 * Delete build parameterised SQL from the writable, modified or read-only field lists. The static
 * GetID and List methods splice caller-supplied joins, filters and ordering into a select. Each
 * command uses the shared connection and opens it if closed, joins DatabaseContext.DBTransaction
 * when one is set, and takes DatabaseContext.DefaultCommandTimeout.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

#endregion

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Description of _rtblEscalateGrp.
	/// </summary>
	internal class DBEscalateGrp : RecordWrapperBase, ICacheable
	{
		#region Constants

		// Table Name
		public const string	TABLENAME								= "_rtblEscalateGrp";

		// Table Indexer Properties
		public const string	IDESCALATEGRP							= "idEscalateGrp";	// Getter Only

		// Table Read/Write field Indexer Properties
		public const string	CDESCRIPTION							= "cDescription";

		// Table Read-only field Indexer Properties
		public const string	_RTBLESCALATEGRP_IBRANCHID			= "_rtblEscalateGrp_iBranchID";
		public const string	_RTBLESCALATEGRP_DCREATEDDATE			= "_rtblEscalateGrp_dCreatedDate";
		public const string	_RTBLESCALATEGRP_DMODIFIEDDATE		= "_rtblEscalateGrp_dModifiedDate";
		public const string	_RTBLESCALATEGRP_ICREATEDBRANCHID		= "_rtblEscalateGrp_iCreatedBranchID";
		public const string	_RTBLESCALATEGRP_IMODIFIEDBRANCHID	= "_rtblEscalateGrp_iModifiedBranchID";
		public const string	_RTBLESCALATEGRP_ICREATEDAGENTID		= "_rtblEscalateGrp_iCreatedAgentID";
		public const string	_RTBLESCALATEGRP_IMODIFIEDAGENTID		= "_rtblEscalateGrp_iModifiedAgentID";

		#endregion

		#region Class Constructors


		/// <summary>
		/// Declares each column with a typed default, so a fresh record holds 0, an empty string or
		/// Defaults.NullDate rather than null. The later declaration of IDESCALATEGRP with true is
		/// what the idEscalateGrp property and the instance Delete rely on when they read
		/// readOnlyFields.
		/// </summary>
		public DBEscalateGrp() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating EscalateGrp");

			// Declare fields
			fieldManager.Declare(IDESCALATEGRP, (Int32)0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLESCALATEGRP_IBRANCHID, (Int32)0);
			// Defaults.NullDate is the date placeholder that Insert and Update turn into DBNull,
			// and that the date getters return in place of DBNull.
			fieldManager.Declare(_RTBLESCALATEGRP_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLESCALATEGRP_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLESCALATEGRP_ICREATEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLESCALATEGRP_IMODIFIEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLESCALATEGRP_ICREATEDAGENTID, (Int32)0);
			fieldManager.Declare(_RTBLESCALATEGRP_IMODIFIEDAGENTID, (Int32)0);

			// Read-Only Fields are to be included as well
			fieldManager.Declare(IDESCALATEGRP, (Int32)0, true);

			// tableName and branchIDFieldName are set here for base-class code; the members in
			// this class write the table name literally.
			tableName		= TABLENAME;

			// Set the branch ID field name so that a simple select/insert/update/delete will work
			branchIDFieldName = _RTBLESCALATEGRP_IBRANCHID;
		}

		/// <summary>
		/// Builds a new record and loads it in one step. Get throws if no row matches, so a
		/// returned record always holds data read from the database.
		/// </summary>
		public static DBEscalateGrp GetRecord(Int32 idEscalateGrp)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating EscalateGrp from PK");
			// 0 is the ID every new record is declared with, so it is rejected before any query
			// runs.
			if (idEscalateGrp == 0)
				throw new EvolutionDatabaseException("Cannot instantiate EscalateGrp with idEscalateGrp == 0");
			DBEscalateGrp newRec = new DBEscalateGrp();
			newRec.Get(idEscalateGrp);
			return newRec;
		}


		#endregion

		#region Get Methods

		/// <summary>
		/// Gets the DBEscalateGrp record via the PK
		/// </summary>
		/// <param name="idEscalateGrp">The PK value</param>
		public override void Get(Int32 idEscalateGrp)
		{
			// The ID is formatted straight into the criteria text, for example 42 gives
			// "idEscalateGrp = 42", and the overload taking a string then runs it.
			string criteria = null;

			// Get the PK criteria
			criteria = string.Format(@"
				idEscalateGrp = {0} 
			", idEscalateGrp);

			Get(criteria);
		}

		/// <summary>
		/// Gets the information in the dataRow into the fields of the record
		/// </summary>
		/// <param name="criteria">Where conditions to retrieve the record</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblEscalateGrp");
			// The command is built before the criteria and connection checks, but nothing runs
			// until those checks pass.
			SqlConnection conn = dbConn;
			// Get the Data
			SqlCommand cmd = new SqlCommand(
				"select top 1 * from [_rtblEscalateGrp] where "
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblEscalateGrp record without criteria");

			// criteria is appended verbatim after "where ", so it must be a complete SQL condition
			// on this table's columns.
			cmd.CommandText += criteria;

			// Execute
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblEscalateGrp) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow, together with "top 1", means only the first matching row is read even
			// when the criteria match several.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);				
			// With no row, the reader is closed before throwing so the shared connection is free
			// for the next command. The message shows the trimmed criteria text.
			if (!rdr.HasRows)
			{
				rdr.Close();
				// do not read record
				throw new EvolutionDatabaseException("EscalateGrp record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws part-way through.
			try
			{
				rdr.Read();
				readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}

		#endregion

		/// <summary>
		/// Gets the ID of the record in the database, is selected by the
		///	criteria
		/// </summary>
		/// <param name="criteria">Filter on the join criteria to find the record</param>
		/// <returns>The ID</returns>
		[DebuggerStepThrough()] 
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so only the where clause is added to the select.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblEscalateGrp");
			SqlConnection conn = dbConn;

			// The table is aliased core so that caller-supplied joins and filters can qualify its
			// columns as core.column. A filter or order string of length 0 adds no clause.
			SqlCommand cmd = new SqlCommand(
				"select top 1 idEscalateGrp"
				+ " from [_rtblEscalateGrp] core "
				+ joins
				+ (filters.Length>0? " where " + filters:string.Empty)
				+ (order.Length>0? " order by " + order:string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn==null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			// Retrieve the ID
			Object id = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			id = cmd.ExecuteScalar();
			// ExecuteScalar returns null when the query yields no row, and that case becomes the
			// -1 result.
			if (id == null)
			{
				return -1;
			}
			else
			{
				return (Int32)id;
			}
		}

		#region Static Listing Methods

		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins,filters,string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblEscalateGrp");
			SqlConnection conn = dbConn ;

			// Every column of every matching row is selected; joins, filters and order are spliced
			// in as in GetID.
			SqlCommand cmd = new SqlCommand(
				"select * from [_rtblEscalateGrp] core "
				+ joins
				+ (filters.Length>0? " where " + filters:string.Empty)
				+ (order.Length>0? " order by " + order:string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, so this method
			// has no explicit Open.
			da.Fill(dt);
			return dt;
		}

		#endregion

		#region Standard Insert methods

		/// <summary>
		/// Inserts the current values of the writable fields and then stores the new identity in
		/// the ID field.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblEscalateGrp");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				""
				, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_rtblEscalateGrp] (\n");
			bool first = true;
			// The column list and the value list walk writableFields.FieldNames in the same order,
			// so each column lines up with its @parameter. The first entry gets a tab and space
			// and each later one a tab and comma, e.g. "\t cDescription" then "\t,nextColumn".
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + "\n");			
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(field + "\n");			
				first = false;
			}
			// The trailing "select scope_identity()" runs in the same batch, so ExecuteScalar
			// below returns the identity created by this insert.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull; any other value is
				// passed as is.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblEscalateGrp) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// scope_identity() returns a numeric value rather than an int, so the result goes
			// through Convert.ToInt32 before being stored as the record's ID.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Set the new ID column readonly
			this.rawFields[IDESCALATEGRP] = Convert.ToInt32(cmd.ExecuteScalar());
						
		}

		#endregion

		#region Standard Update methods

		/// <summary>
		/// Writes back only the fields in modifiedFields and matches the row by the current ID
		/// value.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblEscalateGrp");
			// Nothing modified means no SQL is built and no connection is used.
			if (modifiedFields.Count == 0)
				return;
    
			// This method takes DatabaseContext.DBConnection, while the other members use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(
				""
				, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblEscalateGrp] set\n");
			bool first = true;
			// Builds one "column = @column" line per modified field, with the same leading space
			// or comma as in Insert.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");			
				first = false;
			}
			sql.Append("where ");
			sql.Append("idEscalateGrp = @idEscalateGrp\n");

			cmd.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The ID parameter is added after the field loop because the where clause names
			// @idEscalateGrp separately from the set list.
			cmd.Parameters.AddWithValue("@idEscalateGrp", fields[IDESCALATEGRP]);

			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// When OutputSqlToStream is set, the command goes to Defaults.AddCommandToStream and
			// is not executed, so no row-count check happens. Otherwise zero affected rows means
			// no row had this ID, and an exception is thrown.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery()==0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Standard Delete methods

		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblEscalateGrp");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				""
				, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_rtblEscalateGrp] where ");

			// Write the PK column for the where clause
			bool first = true;
			// The where clause and the parameters both come from readOnlyFields.FieldNames, so
			// every clause has a matching parameter.
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");				
				sql.Append(field + " = @" + field + "\n");			
				first = false;
			}

			// Add the parameter string and values
			cmd.CommandText = sql.ToString();

			foreach (string field in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// Execute
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
    
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode only records the command, and a direct run that deletes
			// nothing throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery()==0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by ID without loading the record first; the streaming and zero-row behaviour
		/// match the instance Delete.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(Int32 idEscalateGrp)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblEscalateGrp");
			// Determine the connection
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				""
				, conn);
			cmd.CommandText = @"delete from [_rtblEscalateGrp] 
				where idEscalateGrp = @idEscalateGrp ";
			cmd.Parameters.AddWithValue("@idEscalateGrp", idEscalateGrp);
			// Execute
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
    
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery()==0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Getters and Setters

		#region idEscalateGrp

		/// <summary>
		/// The ID is held in readOnlyFields, the same collection the instance Delete uses to build
		/// its where clause.
		/// </summary>
		public Int32 idEscalateGrp
		{
			get { return (Int32)readOnlyFields[IDESCALATEGRP]; }
			set { readOnlyFields[IDESCALATEGRP] = value; }
		}

		#endregion
		#region cDescription

		/// <summary>
		/// Setting null stores an empty string. A value longer than 30 characters throws: 31
		/// characters fails and 30 is accepted.
		/// </summary>
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION]; }
			set
			{
				if (value == null)
					value = string.Empty;
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set." + 
						" Database field 'cDescription' in table '_rtblEscalateGrp'" + 
						" accepts a maximum character length of 30.");
				fields[CDESCRIPTION] = value;
			}
		}

		#endregion
		#region _rtblEscalateGrp_iBranchID

		public Int32 _rtblEscalateGrp_iBranchID
		{ // Hidden Field
			get { return (Int32)fields[_RTBLESCALATEGRP_IBRANCHID]; }
			set	{ fields[_RTBLESCALATEGRP_IBRANCHID] = value; }
		}

		#endregion
		#region _rtblEscalateGrp_dCreatedDate

		/// <summary>
		/// A DBNull stored value is returned as Defaults.NullDate, so callers always get a
		/// DateTime. There is no setter, so Insert and Update only send whatever value the field
		/// already holds.
		/// </summary>
		public DateTime _rtblEscalateGrp_dCreatedDate
		{ // Hidden Field
			get 
			{
				if (fields[_RTBLESCALATEGRP_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLESCALATEGRP_DCREATEDDATE];
			}
		}

		#endregion
		#region _rtblEscalateGrp_dModifiedDate

		public DateTime _rtblEscalateGrp_dModifiedDate
		{ // Hidden Field
			get 
			{
				if (fields[_RTBLESCALATEGRP_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLESCALATEGRP_DMODIFIEDDATE];
			}
		}

		#endregion
		#region _rtblEscalateGrp_iCreatedBranchID

		/// <summary>
		/// These created and modified branch and agent values have getters only, so they can be
		/// read but not set through the class.
		/// </summary>
		public Int32 _rtblEscalateGrp_iCreatedBranchID
		{ // Hidden Field
			get { return (Int32)fields[_RTBLESCALATEGRP_ICREATEDBRANCHID]; }
		}

		#endregion
		#region _rtblEscalateGrp_iModifiedBranchID

		public Int32 _rtblEscalateGrp_iModifiedBranchID
		{ // Hidden Field
			get { return (Int32)fields[_RTBLESCALATEGRP_IMODIFIEDBRANCHID]; }
		}

		#endregion
		#region _rtblEscalateGrp_iCreatedAgentID

		public Int32 _rtblEscalateGrp_iCreatedAgentID
		{ // Hidden Field
			get { return (Int32)fields[_RTBLESCALATEGRP_ICREATEDAGENTID]; }
		}

		#endregion
		#region _rtblEscalateGrp_iModifiedAgentID

		public Int32 _rtblEscalateGrp_iModifiedAgentID
		{ // Hidden Field
			get { return (Int32)fields[_RTBLESCALATEGRP_IMODIFIEDAGENTID]; }
		}

		#endregion

		#endregion

		/// <summary>
		/// Produces a copy of this object, but with an independent field-size.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies the reference to fieldManager, so the copy would share field
			// storage with the original until the next two steps run.
			DBEscalateGrp newObject = this.MemberwiseClone() as DBEscalateGrp;
			// The copy gets its own cloned manager, and mapFieldManager then points the copy's
			// field collections at it. After that, changing the copy's values leaves the
			// original's untouched.
			newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
 
			// Remap to field-references
			newObject.mapFieldManager();

			return newObject;
		}
	}
}
