/*
 * Maps one row of the _rtblPeople table to an in-memory record and reads, lists, inserts, updates
 * and deletes such rows through ADO.NET SqlClient commands. The constructor declares every column
 * with a default in the inherited fieldManager. GetRecord and Get fill those values from a single
 * row through readFields, the properties read and check them in the fields and readOnlyFields
 * collections, and Insert, Update and Delete turn those collections into parameterized SQL. Each
 * command opens its connection if it is closed, leaves it open, and joins
 * DatabaseContext.DBTransaction when one is set. A new record is built with the constructor,
 * filled through the properties and then saved with Insert, while a loaded record is changed with
 * Update or removed with Delete.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;
	/// <summary>
	/// Business object that represents the '_rtblPeople' table in the Evolution database
	/// </summary>
	internal class DBPeople : RecordWrapperBase, ICacheable
	{		
		#region Constant Fields
		
		/// <summary>
		/// Handed to the base class as tableName in the constructor; the SQL text in this class
		/// spells [_rtblPeople] out directly, so changing this constant does not change those
		/// queries.
		/// </summary>
		public const string TABLENAME = "_rtblPeople";
		/// <summary>
		/// Key column name, used as the dictionary key for the identity value; the SQL built by
		/// Get, GetID, Update and the static Delete writes idPeople literally rather than through
		/// this constant.
		/// </summary>
		public const string IDPEOPLE = "idPeople";
		/// <summary>
		/// First Name. Max length:20
		/// </summary>
		public const string CFIRSTNAME = "cFirstName";		
		/// <summary>
		/// Initials. Max length:5
		/// </summary>
		public const string CINITIALS = "cInitials";		
		/// <summary>
		/// Last Name. Max length:30
		/// </summary>
		public const string CLASTNAME = "cLastName";		
		/// <summary>
		/// Display Name. Max length:60
		/// </summary>
		public const string CDISPLAYNAME = "cDisplayName";		
		/// <summary>
		/// Title. Max length:6
		/// </summary>
		public const string CTITLE = "cTitle";		
		/// <summary>
		/// Description. Max length:50
		/// </summary>
		public const string CDESCRIPTION = "cDescription";		
		/// <summary>
		/// Tel Work. Max length:20
		/// </summary>
		public const string CTELWORK = "cTelWork";		
		/// <summary>
		/// Tel Fax. Max length:20
		/// </summary>
		public const string CTELFAX = "cTelFax";		
		/// <summary>
		/// Tel Mobile. Max length:20
		/// </summary>
		public const string CTELMOBILE = "cTelMobile";		
		/// <summary>
		/// Tel Home. Max length:20
		/// </summary>
		public const string CTELHOME = "cTelHome";		
		/// <summary>
		/// Email. Max length:60
		/// </summary>
		public const string CEMAIL = "cEmail";		
		/// <summary>
		/// Web Page. Max length:50
		/// </summary>
		public const string CWEBPAGE = "cWebPage";		
		/// <summary>
		/// Comments. Max length:1024
		/// </summary>
		public const string CCOMMENTS = "cComments";		
		/// <summary>
		/// Address. Max length:240
		/// </summary>
		public const string CADDRESS = "cAddress";		
		/// <summary>
		/// Postal Address. Max length:240
		/// </summary>
		public const string CPOSTALADDRESS = "cPostalAddress";		
		/// <summary>
		/// Department
		/// </summary>
		public const string IBUSDEPTID = "iBusDeptID";		
		/// <summary>
		/// Designation
		/// </summary>
		public const string IBUSDESIGID = "iBusDesigID";		
		/// <summary>
		/// Date Of Birth
		/// </summary>
		public const string DBIRTHDATE = "dBirthDate";		
		/// <summary>
		/// Record Time Stamp
		/// </summary>
		public const string DPEOPLETIMESTAMP = "dPeopleTimeStamp";		
		/// <summary>
		/// Branch ID (locked)
		/// </summary>
		public const string _RTBLPEOPLE_IBRANCHID = "_rtblPeople_iBranchID";		
		/// <summary>
		/// Created Date (locked)
		/// </summary>
		public const string _RTBLPEOPLE_DCREATEDDATE = "_rtblPeople_dCreatedDate";		
		/// <summary>
		/// Modified Date (locked)
		/// </summary>
		public const string _RTBLPEOPLE_DMODIFIEDDATE = "_rtblPeople_dModifiedDate";		
		/// <summary>
		/// Created Branch (locked)
		/// </summary>
		public const string _RTBLPEOPLE_ICREATEDBRANCHID = "_rtblPeople_iCreatedBranchID";		
		/// <summary>
		/// Modified Branch (locked)
		/// </summary>
		public const string _RTBLPEOPLE_IMODIFIEDBRANCHID = "_rtblPeople_iModifiedBranchID";		
		/// <summary>
		/// Created by Agent ID (locked)
		/// </summary>
		public const string _RTBLPEOPLE_ICREATEDAGENTID = "_rtblPeople_iCreatedAgentID";		
		/// <summary>
		/// Modified by Agent ID (locked)
		/// </summary>
		public const string _RTBLPEOPLE_IMODIFIEDAGENTID = "_rtblPeople_iModifiedAgentID";		
		/// <summary>
		/// Object To Process
		/// </summary>
		public const string BOBJECTTOPROCESS = "bObjectToProcess";		
		/// <summary>
		/// StatEmail
		/// </summary>
		public const string BSTATEMAIL = "bStatEmail";		
		/// <summary>
		/// SourceDocEmail
		/// </summary>
		public const string BSOURCEDOCEMAIL = "bSourceDocEmail";

		#endregion
	
		/// <summary>
		/// Instantiates a new DBPeople object
		/// </summary>
		public DBPeople()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating People");
			// Each Declare registers a column under its name with a starting value, so a new
			// object holds 0, an empty string, false or Defaults.NullDate for every field until a
			// property or readFields changes it.
			fieldManager.Declare(IDPEOPLE, 0);
			fieldManager.Declare(CFIRSTNAME, string.Empty);
			fieldManager.Declare(CINITIALS, string.Empty);
			fieldManager.Declare(CLASTNAME, string.Empty);
			fieldManager.Declare(CDISPLAYNAME, string.Empty);
			fieldManager.Declare(CTITLE, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CTELWORK, string.Empty);
			fieldManager.Declare(CTELFAX, string.Empty);
			fieldManager.Declare(CTELMOBILE, string.Empty);
			fieldManager.Declare(CTELHOME, string.Empty);
			fieldManager.Declare(CEMAIL, string.Empty);
			fieldManager.Declare(CWEBPAGE, string.Empty);
			fieldManager.Declare(CCOMMENTS, string.Empty);
			fieldManager.Declare(CADDRESS, string.Empty);
			fieldManager.Declare(CPOSTALADDRESS, string.Empty);
			fieldManager.Declare(IBUSDEPTID, 0);
			fieldManager.Declare(IBUSDESIGID, 0);
			// Dates start at Defaults.NullDate rather than a real date; Insert and Update send
			// that value as a database null, and the date getters return it for DBNull, so callers
			// see one "no date" value either way.
			fieldManager.Declare(DBIRTHDATE, Defaults.NullDate);
			fieldManager.Declare(DPEOPLETIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_IBRANCHID, 0);
			fieldManager.Declare(_RTBLPEOPLE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLPEOPLE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLPEOPLE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLPEOPLE_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BOBJECTTOPROCESS, false);
			fieldManager.Declare(BSTATEMAIL, false);
			fieldManager.Declare(BSOURCEDOCEMAIL, false);
			// idPeople is declared a second time with a third argument of true after all other
			// fields; the idPeople property reads and writes it through readOnlyFields, and the
			// instance Delete builds its where clause from readOnlyFields.
			fieldManager.Declare(IDPEOPLE, 0, true);
			// These two assignments give the base class the table name and the name of the branch
			// column, which is _rtblPeople_iBranchID here.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _RTBLPEOPLE_IBRANCHID;
		}
		
		/// <summary>
		/// Instantiates a new DBPeople object and immediately reads in
		/// an existing _rtblPeople record from the Evolution database
		/// using the given primary key.
		/// </summary>
		/// <param name="idPeople"></param>
		/// <exception cref="EvolutionDatabaseException">
		/// The primary key does not exist in the _rtblPeople table.
		/// </exception>
		public static DBPeople GetRecord(int idPeople)
		{			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating People from PK");
			// A key of 0 is refused with an exception before any object is built or any connection
			// is touched.
			if (idPeople == 0)
				throw new EvolutionDatabaseException("Cannot instantiate People with idPeople == 0");
			DBPeople newacc = new DBPeople();
			// Get(int) fills the new object or throws when no row matches, so the caller only ever
			// receives a populated record.
			newacc.Get(idPeople);
			return newacc;
		}

		/// <summary>
		/// Gets the relevant _rtblPeople record from the Evolution database
		/// and sets the relevant fields of this DBPeople object
		/// </summary>
		public override void Get(int idPeople)
		{
			string criteria = null;
			// For idPeople 42 this produces a criteria string holding "idPeople = 42" surrounded
			// by the newlines and tabs of the verbatim literal, which Get(string) appends after
			// "where".
			criteria = string.Format(@"
				idPeople = {0} 
			", idPeople);
			Get(criteria);
		}
		
		/// <summary>
		/// Gets the relevant _rtblPeople record from the Evolution database
		/// and sets the relevant fields of this DBPeople object
		/// </summary>
		public override void Get(string criteria)
		{			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblPeople");
			SqlConnection conn = dbConn;						
			// The criteria text is appended after "where" exactly as given, so it must be a
			// complete SQL condition on _rtblPeople columns; "top 1" means only the first matching
			// row is read even if several match.
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_rtblPeople] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throws EvolutionException here, a different exception type
			// from the connection and not-found errors in this method.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblPeople record without criteria");
			cmd.CommandText += criteria;
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblPeople) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when closed and is never closed by this method, so it
			// stays open for later commands on the same connection.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Attaching the ambient transaction is required when one is active, because SqlClient
			// rejects a command on a connection that has a pending transaction unless the command
			// is given that transaction.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the provider that at most one row is wanted, which matches the "top
			// 1" in the query.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows)
			{
				// The reader is closed before throwing so the connection is not left holding an
				// open reader; the message echoes the trimmed criteria, for example "idPeople =
				// 42".
				dr.Close();
				throw new EvolutionDatabaseException("People record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws, since an open reader
			// blocks further commands on the same connection in SqlClient unless multiple active
			// result sets are enabled.
			try
			{
				dr.Read();				
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}		
		
		/// <summary>
		/// Retrieves the primary key (IDPEOPLE) given certain criteria
		/// </summary>
		/// <returns></returns>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{						
			// Passes empty joins and order, so the query is just the key select plus an optional
			// where clause.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Retrieves the primary key (IDPEOPLE) given certain criteria
		/// </summary>
		/// <returns></returns>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblPeople");
			SqlConnection conn = dbConn;						
			// The table is aliased "core" so joins and filters can qualify columns; for example
			// joins "", filters "core.iBusDeptID = 3" and order "core.cLastName" give "select top
			// 1 idPeople from [_rtblPeople] core  where core.iBusDeptID = 3 order by
			// core.cLastName". filters and order must not be null, because Length is read on both.
			SqlCommand cmd = new SqlCommand(@"select top 1 idPeople from [_rtblPeople] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");						
			object val = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			val = cmd.ExecuteScalar();
			// ExecuteScalar returns null when the query yields no row, which is reported as -1
			// rather than an exception, so callers must test for -1.
			if (val == null)
			{
				return -1;
			}
			else
			{
				// The value is unboxed straight to int, which matches an int key column.
				return (int) val;
			}
		}	
		/// <summary>
		/// List _rtblPeople for given criteria.
		/// Return as DataTable
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{			
			// An empty order string leaves out the order by clause, so rows come back in whatever
			// order the server chooses.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// List _rtblPeople for given criteria.
		/// Return as DataTable
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblPeople");
			SqlConnection conn = dbConn;						
			// Built the same way as in GetID, with the "core" alias and optional where and order
			// by parts, but returning every column of every matching row.
			SqlCommand cmd = new SqlCommand(@"select * from [_rtblPeople] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method has no explicit open step.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;				
			da.Fill(dt);			
			return dt;
		}
		
		/// <summary>
		/// Inserts a new _rtblPeople record in the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblPeople");
			SqlConnection conn = dbConn;			
			// The command text is assembled below from the writable field list, then parameters
			// are added, then the connection is prepared and the command run.
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_rtblPeople] (\n");
			bool firstpass = true;
			// The column list and the value list below walk writableFields.FieldNames in the same
			// order, so column and parameter line up; with fields cFirstName and cLastName the
			// text becomes "insert into [_rtblPeople] (\n\t cFirstName\n\t,cLastName\n)\nvalues
			// (\n\t @cFirstName\n\t,@cLastName\n)\nselect scope_identity() ".
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (firstpass)
					sql.Append("\t "); // extra space is a formatting hack
				else
					sql.Append("\t,");
				sql.Append(fieldname + "\n");
				firstpass = false;
			}
			sql.Append(")\nvalues (\n");
			firstpass = true;
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (firstpass)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldname + "\n");
				firstpass = false;
			}
			// The trailing select scope_identity() makes the same batch return the identity value
			// generated by this insert, which ExecuteScalar reads below.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			// Parameters are matched by name, so their order does not matter; any DateTime equal
			// to Defaults.NullDate is sent as DBNull.Value so the column is stored as null instead
			// of that date.
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (this.fields[fieldname] is DateTime
					&& ((DateTime) this.fields[fieldname]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblPeople) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();						
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;			
			// scope_identity() returns a numeric value rather than an int, hence Convert.ToInt32;
			// the new key is written into rawFields under idPeople. Insert always runs its command
			// and does not consult Defaults.OutputSqlToStream.
			this.rawFields[IDPEOPLE] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates a _rtblPeople record in the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblPeople");			
			// With nothing changed no command is built or sent, so calling Update on an untouched
			// record has no effect and cannot throw the "No records affected" error.
			if (modifiedFields.Count == 0)
				return;

			// Update takes DatabaseContext.DBConnection directly, while the other commands in this
			// class use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			
			sql.Append("update [_rtblPeople] set\n");
			bool firstpass = true;
			// Only modified fields are written; if cLastName and cEmail changed the text is
			// "update [_rtblPeople] set\n\t cLastName = @cLastName\n\t,cEmail = @cEmail\nwhere
			// idPeople = @idPeople\n".
			foreach (string fieldname in modifiedFields.FieldNames)
			{
				if (firstpass)
					sql.Append("\t "); // formatting hack
				else
					sql.Append("\t,");
				sql.Append(fieldname + " = @" + fieldname + "\n");
				firstpass = false;
			}
			sql.Append("where ");
			sql.Append("idPeople = @idPeople\n");
			
			cmd.CommandText = sql.ToString();

			foreach (string fieldname in modifiedFields.FieldNames)
			{
				// As in Insert, a date equal to Defaults.NullDate is written as a database null.
				if (this.fields[fieldname] is DateTime
					&& ((DateTime) this.fields[fieldname]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}
			// The row is located by the key value held in fields, so the object must have been
			// loaded or inserted first; with the default key 0 the update is expected to match no
			// row and throw below.
			cmd.Parameters.AddWithValue("@idPeople", this.fields[IDPEOPLE]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;							
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			
			// When Defaults.OutputSqlToStream is set the command is handed to
			// Defaults.AddCommandToStream and not executed; otherwise zero affected rows is
			// treated as the row having vanished and raises an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Delete the _rtblPeople record matching this business object
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeople");
			SqlConnection conn = dbConn;						
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_rtblPeople] where ");
			bool firstpass = true;
			// Each field in readOnlyFields becomes an equality test joined with "and"; if idPeople
			// were the only read-only field, the text would be "delete from [_rtblPeople] where
			// idPeople = @idPeople\n".
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				if (!firstpass)
					sql.Append("\n\t and ");
				sql.Append(fieldname + " = @" + fieldname + "\n");
				firstpass = false;
			}
			cmd.CommandText = sql.ToString();
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				// Values for the where clause come from fields, keyed by the same names as
				// readOnlyFields.
				cmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;										
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Same stream-or-execute rule as Update: streaming skips execution, and executing with
			// no affected row throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		/// Delete _rtblPeople records that match the given primary key.
		///	<para>You should ensure that you have a valid primary key</para>
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idPeople)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblPeople");
			SqlConnection conn = dbConn;						
			SqlCommand cmd = new SqlCommand("", conn);
			// Deletes by key without loading the row first; a key that matches nothing throws
			// below rather than being ignored.
			cmd.CommandText = @"delete from [_rtblPeople] 
				where idPeople = @idPeople ";
			cmd.Parameters.AddWithValue("@idPeople", idPeople);
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;						
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;						
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
	
		#region Public Properties
		/// <summary>
		/// idPeople [Primary Key]
		/// (int)
		/// </summary>
		
		public int idPeople
		{
			get
			{
				// The key lives in readOnlyFields, unlike the other properties, which use fields.
				return (int) this.readOnlyFields[IDPEOPLE];				
			}
			set
			{
				this.readOnlyFields[IDPEOPLE] = value;
			}		
		}
		/// <summary>
		/// cFirstName
		/// (string)
		/// </summary>		
		public string cFirstName
		{
			get
			{
				return (string) this.fields[CFIRSTNAME];
			}
			set
			{
				// Null is stored as an empty string and returns at once, so the getter never hands
				// back null and no length check is needed for it; this pattern repeats in every
				// string setter below.
				if (value == null)
				{
					fields[CFIRSTNAME] = string.Empty;
					return;
				}
				// The limit matches the column's declared length, for example 20 characters here;
				// a 21-character value throws and leaves the stored value unchanged, since the
				// check runs before the assignment.
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cFirstName","_rtblPeople",20);		
				this.fields[CFIRSTNAME] = value;				
			}
		}
		/// <summary>
		/// cInitials
		/// (string)
		/// </summary>		
		public string cInitials
		{
			get
			{
				return (string) this.fields[CINITIALS];
			}
			set
			{
				if (value == null)
				{
					fields[CINITIALS] = string.Empty;
					return;
				}
				// A five-character value such as "ABCDE" is accepted, while "ABCDEF" is six
				// characters and throws with the field name, table name and limit 5 in the
				// message.
				if (value.Length > 5)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cInitials","_rtblPeople",5);		
				this.fields[CINITIALS] = value;				
			}
		}
		/// <summary>
		/// cLastName
		/// (string)
		/// </summary>		
		public string cLastName
		{
			get
			{
				return (string) this.fields[CLASTNAME];
			}
			set
			{
				if (value == null)
				{
					fields[CLASTNAME] = string.Empty;
					return;
				}
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cLastName","_rtblPeople",30);		
				this.fields[CLASTNAME] = value;				
			}
		}
		/// <summary>
		/// cDisplayName
		/// (string)
		/// </summary>		
		public string cDisplayName
		{
			get
			{
				return (string) this.fields[CDISPLAYNAME];
			}
			set
			{
				if (value == null)
				{
					fields[CDISPLAYNAME] = string.Empty;
					return;
				}
				// A display name is not derived from the first and last names here; it is stored
				// only as set, with its own 60-character limit.
				if (value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cDisplayName","_rtblPeople",60);		
				this.fields[CDISPLAYNAME] = value;				
			}
		}
		/// <summary>
		/// cTitle
		/// (string)
		/// </summary>		
		public string cTitle
		{
			get
			{
				return (string) this.fields[CTITLE];
			}
			set
			{
				if (value == null)
				{
					fields[CTITLE] = string.Empty;
					return;
				}
				if (value.Length > 6)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cTitle","_rtblPeople",6);		
				this.fields[CTITLE] = value;				
			}
		}
		/// <summary>
		/// cDescription
		/// (string)
		/// </summary>		
		public string cDescription
		{
			get
			{
				return (string) this.fields[CDESCRIPTION];
			}
			set
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cDescription","_rtblPeople",50);		
				this.fields[CDESCRIPTION] = value;				
			}
		}
		/// <summary>
		/// cTelWork
		/// (string)
		/// </summary>		
		public string cTelWork
		{
			get
			{
				return (string) this.fields[CTELWORK];
			}
			set
			{
				if (value == null)
				{
					fields[CTELWORK] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cTelWork","_rtblPeople",20);		
				this.fields[CTELWORK] = value;				
			}
		}
		/// <summary>
		/// cTelFax
		/// (string)
		/// </summary>		
		public string cTelFax
		{
			get
			{
				return (string) this.fields[CTELFAX];
			}
			set
			{
				if (value == null)
				{
					fields[CTELFAX] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cTelFax","_rtblPeople",20);		
				this.fields[CTELFAX] = value;				
			}
		}
		/// <summary>
		/// cTelMobile
		/// (string)
		/// </summary>		
		public string cTelMobile
		{
			get
			{
				return (string) this.fields[CTELMOBILE];
			}
			set
			{
				if (value == null)
				{
					fields[CTELMOBILE] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cTelMobile","_rtblPeople",20);		
				this.fields[CTELMOBILE] = value;				
			}
		}
		/// <summary>
		/// cTelHome
		/// (string)
		/// </summary>		
		public string cTelHome
		{
			get
			{
				return (string) this.fields[CTELHOME];
			}
			set
			{
				if (value == null)
				{
					fields[CTELHOME] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cTelHome","_rtblPeople",20);		
				this.fields[CTELHOME] = value;				
			}
		}
		/// <summary>
		/// cEmail
		/// (string)
		/// </summary>		
		public string cEmail
		{
			get
			{
				return (string) this.fields[CEMAIL];
			}
			set
			{
				if (value == null)
				{
					fields[CEMAIL] = string.Empty;
					return;
				}
				if (value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cEmail","_rtblPeople",60);		
				this.fields[CEMAIL] = value;				
			}
		}
		/// <summary>
		/// cWebPage
		/// (string)
		/// </summary>		
		public string cWebPage
		{
			get
			{
				return (string) this.fields[CWEBPAGE];
			}
			set
			{
				if (value == null)
				{
					fields[CWEBPAGE] = string.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cWebPage","_rtblPeople",50);		
				this.fields[CWEBPAGE] = value;				
			}
		}
		/// <summary>
		/// cComments
		/// (string)
		/// </summary>		
		public string cComments
		{
			get
			{
				return (string) this.fields[CCOMMENTS];
			}
			set
			{
				if (value == null)
				{
					fields[CCOMMENTS] = string.Empty;
					return;
				}
				// This is the longest text field, checked against 1024 characters.
				if (value.Length > 1024)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cComments","_rtblPeople",1024);		
				this.fields[CCOMMENTS] = value;				
			}
		}
		/// <summary>
		/// cAddress
		/// (string)
		/// </summary>		
		public string cAddress
		{
			get
			{
				return (string) this.fields[CADDRESS];
			}
			set
			{
				if (value == null)
				{
					fields[CADDRESS] = string.Empty;
					return;
				}
				if (value.Length > 240)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cAddress","_rtblPeople",240);		
				this.fields[CADDRESS] = value;				
			}
		}
		/// <summary>
		/// cPostalAddress
		/// (string)
		/// </summary>		
		public string cPostalAddress
		{
			get
			{
				return (string) this.fields[CPOSTALADDRESS];
			}
			set
			{
				if (value == null)
				{
					fields[CPOSTALADDRESS] = string.Empty;
					return;
				}
				if (value.Length > 240)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.","cPostalAddress","_rtblPeople",240);		
				this.fields[CPOSTALADDRESS] = value;				
			}
		}
		/// <summary>
		/// iBusDeptID
		/// (int)
		/// </summary>		
		public int iBusDeptID
		{
			get
			{
				return (int) this.fields[IBUSDEPTID];
			}
			set
			{
				// Integer fields are stored without any range check.
				this.fields[IBUSDEPTID] = value;				
			}
		}
		/// <summary>
		/// iBusDesigID
		/// (int)
		/// </summary>		
		public int iBusDesigID
		{
			get
			{
				return (int) this.fields[IBUSDESIGID];
			}
			set
			{
				this.fields[IBUSDESIGID] = value;				
			}
		}
		/// <summary>
		/// dBirthDate
		/// (DateTime)
		/// </summary>		
		public DateTime dBirthDate
		{
			get
			{
				// A row read with a null date can leave DBNull in fields, so the getter maps it to
				// Defaults.NullDate instead of failing on the cast.
				if (this.fields[DBIRTHDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) this.fields[DBIRTHDATE];				
			}
			set
			{
				// The value is stored as given, so assigning Defaults.NullDate is how a caller
				// clears the date; Insert and Update then send a database null.
				this.fields[DBIRTHDATE] = value;				
			}
		}
		/// <summary>
		/// dPeopleTimeStamp
		/// (DateTime)
		/// </summary>		
		public DateTime dPeopleTimeStamp
		{
			get
			{
				if (this.fields[DPEOPLETIMESTAMP] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) this.fields[DPEOPLETIMESTAMP];				
			}
			set
			{
				this.fields[DPEOPLETIMESTAMP] = value;				
			}
		}
		/// <summary>
		/// _rtblPeople_iBranchID (Locked)
		/// (int)
		/// </summary>		
		public int _rtblPeople_iBranchID
		{
			get
			{
				return (int) this.fields[_RTBLPEOPLE_IBRANCHID];
			}
			set
			{
				// The branch column is the only locked field with a setter; the remaining locked
				// audit fields below expose getters only.
				this.fields[_RTBLPEOPLE_IBRANCHID] = value;				
			}
		}
		/// <summary>
		/// _rtblPeople_dCreatedDate (Locked)
		/// (DateTime)
		/// </summary>		
		public DateTime _rtblPeople_dCreatedDate
		{
			get
			{
				// Created and modified dates can only be read through this class, and DBNull maps
				// to Defaults.NullDate as with the other dates.
				if (this.fields[_RTBLPEOPLE_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) this.fields[_RTBLPEOPLE_DCREATEDDATE];				
			}
		}
		/// <summary>
		/// _rtblPeople_dModifiedDate (Locked)
		/// (DateTime)
		/// </summary>		
		public DateTime _rtblPeople_dModifiedDate
		{
			get
			{
				if (this.fields[_RTBLPEOPLE_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) this.fields[_RTBLPEOPLE_DMODIFIEDDATE];				
			}
		}
		/// <summary>
		/// _rtblPeople_iCreatedBranchID (Locked)
		/// (int)
		/// </summary>		
		public int _rtblPeople_iCreatedBranchID
		{
			get
			{
				// Locked integer fields are cast straight to int with no handling for DBNull.
				return (int) this.fields[_RTBLPEOPLE_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// _rtblPeople_iModifiedBranchID (Locked)
		/// (int)
		/// </summary>		
		public int _rtblPeople_iModifiedBranchID
		{
			get
			{
				return (int) this.fields[_RTBLPEOPLE_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// _rtblPeople_iCreatedAgentID (Locked)
		/// (int)
		/// </summary>		
		public int _rtblPeople_iCreatedAgentID
		{
			get
			{
				return (int) this.fields[_RTBLPEOPLE_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// _rtblPeople_iModifiedAgentID (Locked)
		/// (int)
		/// </summary>		
		public int _rtblPeople_iModifiedAgentID
		{
			get
			{
				return (int) this.fields[_RTBLPEOPLE_IMODIFIEDAGENTID];
			}
		}
		/// <summary>
		/// bObjectToProcess
		/// (bool)
		/// </summary>		
		public bool bObjectToProcess
		{
			get
			{
				// Flag fields default to false from the constructor until set or read from a row.
				return (bool) this.fields[BOBJECTTOPROCESS];
			}
			set
			{
				this.fields[BOBJECTTOPROCESS] = value;				
			}
		}
		/// <summary>
		/// bStatEmail
		/// (bool)
		/// </summary>		
		public bool bStatEmail
		{
			get
			{
				return (bool) this.fields[BSTATEMAIL];
			}
			set
			{
				this.fields[BSTATEMAIL] = value;				
			}
		}
		/// <summary>
		/// bSourceDocEmail
		/// (bool)
		/// </summary>		
		public bool bSourceDocEmail
		{
			get
			{
				return (bool) this.fields[BSOURCEDOCEMAIL];
			}
			set
			{
				this.fields[BSOURCEDOCEMAIL] = value;				
			}
		}
		#endregion
	
#region ICloneable Members
		/// <summary>
		/// Create a new object that is a copy of the current instance.
		/// </summary>
		public override object Clone() 
		{
			// MemberwiseClone copies references, so without the next step the clone would share
			// the original's fieldManager and its field values.
			DBPeople theClone = MemberwiseClone() as DBPeople;
			theClone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			// mapFieldManager is called only after the clone's own fieldManager copy is in place,
			// so anything it derives from fieldManager refers to the copy and not the original.
			theClone.mapFieldManager();
			return theClone;
		}
#endregion
	}
}
