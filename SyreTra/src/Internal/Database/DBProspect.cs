/*
 * Wraps one row of the _rtblProspect table. The constructor declares every column with a default
 * in fieldManager. Get fills those fields from a single selected row through readFields. The
 * properties then read and write the base class's field collections, and Insert, Update and Delete
 * build parameterized SQL from the writable, modified or read-only field names. Every command that
 * runs here uses the shared connection, opens it if it is closed, and joins
 * DatabaseContext.DBTransaction when one is set. Static GetID and List run ad hoc queries from
 * caller-supplied SQL fragments, and Clone gives a copy its own field manager.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Uses the base class's fieldManager, fields, readOnlyFields, writableFields, modifiedFields
	/// and rawFields collections, all keyed by the column-name constants at the bottom of the
	/// class.
	/// </summary>
	internal class DBProspect : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Declares each column with the value a new record holds until it is set or loaded: 0 for
		/// integers, an empty string for text, false for flags, and Defaults.NullDate for dates.
		/// </summary>
		public DBProspect ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating Prospect");
			
			//Add fields to the field manager with their associated default values
			fieldManager.Declare (IDPROSPECT, 0);
			fieldManager.Declare (CCOMPANYNAME, String.Empty);
			fieldManager.Declare (CTELEPHONE, String.Empty);
			fieldManager.Declare (CFAX, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESS1, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESS2, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESS3, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESS4, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESS5, String.Empty);
			fieldManager.Declare (CPHYSICALADDRESSPC, String.Empty);
			fieldManager.Declare (CPOSTALADDRESS1, String.Empty);
			fieldManager.Declare (CPOSTALADDRESS2, String.Empty);
			fieldManager.Declare (CPOSTALADDRESS3, String.Empty);
			fieldManager.Declare (CPOSTALADDRESS4, String.Empty);
			fieldManager.Declare (CPOSTALADDRESS5, String.Empty);
			fieldManager.Declare (CPOSTALADDRESSPC, String.Empty);
			fieldManager.Declare (CWEBSITE, String.Empty);
			fieldManager.Declare (CEMAIL, String.Empty);
			fieldManager.Declare (BCHARGETAX, false);
			fieldManager.Declare (IAGENTID, 0);
			fieldManager.Declare (BPUBLIC, false);
			fieldManager.Declare (IREPID, 0);
			fieldManager.Declare (_RTBLPROSPECT_IBRANCHID, 0);
			// Dates start as Defaults.NullDate rather than a real date, and Insert and Update turn
			// that value into DBNull, so unset dates are stored as SQL NULL.
			fieldManager.Declare (_RTBLPROSPECT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare (_RTBLPROSPECT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare (_RTBLPROSPECT_ICREATEDBRANCHID, 0);
			fieldManager.Declare (_RTBLPROSPECT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare (_RTBLPROSPECT_ICREATEDAGENTID, 0);
			fieldManager.Declare (_RTBLPROSPECT_IMODIFIEDAGENTID, 0);

			//Define field attributes
			fieldManager.Declare (IDPROSPECT, 0, true);

			//Define the table name
			tableName = TABLENAME;
			// Tells the base class which table to use and which column holds the branch ID for
			// this record type.
			branchIDFieldName = _RTBLPROSPECT_IBRANCHID;
		}

		/// <summary>
		/// Key 0 is treated as a null key and rejected before any query runs. Otherwise a fresh
		/// instance is loaded through Get(int), which throws if no row matches, so a returned
		/// record always holds database values.
		/// </summary>
		public static DBProspect GetRecord (int iDProspect)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating Prospect from PK");

			//We don't want to create records for nulls (pk = 0 is null)
			if (iDProspect == 0)
				throw new EvolutionDatabaseException ("Cannot instantiate Prospect with iDProspect == 0");

			DBProspect retRecord = new DBProspect ();
			retRecord.Get (iDProspect);

			//Return record
			return retRecord;
		}

		/// <summary>
		/// Turns the key into a criteria string and delegates to Get(string). For key 42 the query
		/// becomes "select top 1 * from [_rtblProspect] where" followed by whitespace, "IDProspect
		/// = 42", and more whitespace; the not-found message trims that whitespace away.
		/// </summary>
		public override void Get (int iDProspect)
		{
			string strCriteria = null;
			//Retrieve from database
			strCriteria = String.Format ("\r\n\t\t\t\tIDProspect = {0} \r\n\t\t\t", iDProspect);
			//Populate fields
			Get (strCriteria);
		}

		//Defined in RecordWrapperBase
		public override void Get (String criteria)
		{
			// The criteria string is raw SQL appended straight after "where", so it must be a
			// complete condition. An empty or null string is rejected before the connection is
			// touched.
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting _rtblProspect");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("select top 1 * from [_rtblProspect] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (String.IsNullOrEmpty (criteria))
				throw new EvolutionException ("Cannot retrieve _rtblProspect record without criteria");

			dbCommand.CommandText += criteria;
			SqlDataReader dbReader;

			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record (_rtblProspect) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only when it is closed, and this method leaves it open
			// afterwards, as the other members here do.
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			// When the shared connection has a local transaction pending, ADO.NET refuses to run a
			// command whose Transaction is unset, so each command here is enlisted in
			// DatabaseContext.DBTransaction.
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			// The reader is closed before the not-found exception is thrown, because an open
			// reader would block the next command on the same connection.
			dbReader = dbCommand.ExecuteReader (CommandBehavior.SingleRow);
			if (!dbReader.HasRows) {
				//Close the cursor
				dbReader.Close ();
				//Throw an exception
				throw new EvolutionDatabaseException ("Prospect record with '{0}' was not found.", criteria.Trim ());
			}
			// The finally block closes the reader even if readFields throws partway through
			// copying the row.
			try {
				//Move to first record (although there should only ever be one)
				dbReader.Read ();
				//Copy fields into the fields array
				readFields (dbReader);
			} finally {
				//Close the database cursor
				dbReader.Close ();
			}
		}

		/// <summary>
		/// Passes the criteria as the filter, with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID (string criteria)
		{
			//Set up link filters
			return GetID (string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The filters and order arguments must not be null, because their Length is read. Empty
		/// strings leave out the where and order by clauses. The table is aliased "core" so that
		/// joined tables and filters can qualify its columns. For example, filters "core.iRepID =
		/// 3" and order "cCompanyName" give "select top 1 IDProspect from [_rtblProspect] core
		/// where core.iRepID = 3 order by cCompanyName".
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID (string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblProspect");

			object retObj;
			int retID;
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("select top 1 IDProspect from [_rtblProspect] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record cannot be retrieved: database connection has not been initialised.");

			retObj = null;
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches. Null is reported as -1, so callers test for -1 rather than catching an
			// exception.
			retObj = dbCommand.ExecuteScalar ();
			if (retObj == null) {
				return -1;
			} else {
				// Unboxing with an int cast depends on IDProspect being an int column.
				retID = (int)(retObj);
				return retID;
			}
		}

		[DebuggerStepThrough]
		public static DataTable List (string joins, string filters)
		{
			// Same as the three-argument List, with no ordering.
			return List (joins, filters, string.Empty);
		}

		/// <summary>
		/// Builds the same query shape as GetID but selects every column of every matching row.
		/// There is no null check or Open call here because SqlDataAdapter.Fill opens a closed
		/// connection itself and closes it again when it finishes.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List (string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Listing _rtblProspect");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("select * from [_rtblProspect] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dbAdapter = new SqlDataAdapter ();
			DataTable retVal = new DataTable ();

			dbAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbAdapter.Fill (retVal);
			return retVal;
		}
		[DebuggerStepThrough]
		public void Insert ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblProspect");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("", dbConn);
			StringBuilder sqlCommand = new StringBuilder ();
			//Format Insert statement
			sqlCommand.Append ("insert into [_rtblProspect] (\n");
			bool blnIsFirst = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (blnIsFirst)
					sqlCommand.Append ("\t ");
				else
					sqlCommand.Append ("\t,");
				sqlCommand.Append (fieldName + "\n");
				blnIsFirst = false;
			}
			sqlCommand.Append (")\nvalues (\n");
			blnIsFirst = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (blnIsFirst)
					sqlCommand.Append ("\t @");
				else
					sqlCommand.Append ("\t,@");
				sqlCommand.Append (fieldName + "\n");
				blnIsFirst = false;
			}
			sqlCommand.Append (")\n" + "select scope_identity() ");
			//Create database command from sql statement
			dbCommand.CommandText = sqlCommand.ToString ();
			//Create database parameters (SET/VALUES) for each column
			foreach (string fieldName in writableFields.FieldNames) {
				// A date still equal to Defaults.NullDate goes to the database as DBNull, so the
				// placeholder date is never stored as a real value.
				if (fields [fieldName] is DateTime && (DateTime)fields [fieldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue ("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue ("@" + fieldName, fields [fieldName]);
			}
			//Execute database command
			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record (_rtblProspect) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast. The new key is stored in rawFields under IDProspect.
			rawFields [IDPROSPECT] = Convert.ToInt32 (dbCommand.ExecuteScalar ());
		}

		[DebuggerStepThrough]
		public void Update ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Updating _rtblProspect");

			SqlConnection dbConn;
			SqlCommand dbCommand;
			StringBuilder sqlCommand = new StringBuilder ();

			//No field to update, no need to proceed
			if (modifiedFields.Count == 0)
				return;

			dbConn = DatabaseContext.DBConnection;
			dbCommand = new SqlCommand ("", dbConn);
			//Format Update statement
			sqlCommand.Append ("update [_rtblProspect] set\n");

			bool blnIsFirst = true;
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (blnIsFirst)
					sqlCommand.Append ("\t ");
				else
					sqlCommand.Append ("\t,");
				sqlCommand.Append (fieldName + " = @" + fieldName + "\n");
				blnIsFirst = false;
			}
			sqlCommand.Append ("where ");

			sqlCommand.Append ("IDProspect = @IDProspect\n");

			//Create database command from sql statement
			dbCommand.CommandText = sqlCommand.ToString ();
			//Create database parameters (WHERE) for primary key columns
			foreach (string fieldName in modifiedFields.FieldNames) {
				// Applies the same NullDate-to-DBNull rule as Insert, but only to the modified
				// fields.
				if (fields [fieldName] is DateTime && (DateTime)fields [fieldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue ("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue ("@" + fieldName, fields [fieldName]);
			}
			// The key value for the where clause comes from fields, after all the SET parameters
			// have been added.
			dbCommand.Parameters.AddWithValue ("@IDProspect", fields [IDPROSPECT]);

			//Add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			//Execute database command
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record cannot be updated: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, so the row-count check is
			// skipped. Otherwise, zero affected rows means no row has this key, and that is
			// reported as an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (dbCommand);
			else if (dbCommand.ExecuteNonQuery () == 0) {
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblProspect");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("", dbConn);
			StringBuilder sqlCommand = new StringBuilder ();

			//Format SQL statement
			sqlCommand.Append ("delete from [_rtblProspect] where ");
			bool blnIsFirst = true;
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!blnIsFirst)
					sqlCommand.Append ("\n\t and ");
				sqlCommand.Append (fieldName + " = @" + fieldName + "\n");
				blnIsFirst = false;
			}
			dbCommand.CommandText = sqlCommand.ToString ();
			//Create database parameters (WHERE) for primary key columns
			foreach (string fieldName in readOnlyFields.FieldNames) {
				dbCommand.Parameters.AddWithValue ("@" + fieldName, fields [fieldName]);
			}
			//Execute database command
			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (dbCommand);
			else if (dbCommand.ExecuteNonQuery () == 0) {
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading a record first. It uses the same transaction,
		/// stream-output and zero-affected-rows rules as the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete (int iDProspect)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblProspect");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand ("", dbConn);

			//Format SQL statement
			dbCommand.CommandText = "delete from [_rtblProspect] " + "\r\n\t\t\t\t" + "where IDProspect = @IDProspect ";

			//Create database parameters (WHERE) for primary key columns
			dbCommand.Parameters.AddWithValue ("@IDProspect", iDProspect);

			//Execute database command
			if (dbConn == null)
				throw new EvolutionDatabaseException ("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open ();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (dbCommand);
			else if (dbCommand.ExecuteNonQuery () == 0) {
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		}

		//Accessors
		public int IDProspect {
			// The key is read and written through readOnlyFields, unlike the other columns, which
			// go through fields.
			get { return (int)readOnlyFields [IDPROSPECT]; }
			set { readOnlyFields [IDPROSPECT] = value; }
		}

		/// <summary>
		/// A null value is stored as an empty string. A value longer than the column limit throws
		/// before the field is written, so the old value stays unchanged; for example, a
		/// 51-character company name is rejected and a 50-character one is accepted. The other
		/// string setters follow the same pattern with their own limits.
		/// </summary>
		public string cCompanyName {
			get { return (string)fields [CCOMPANYNAME]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 50)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cCompanyName' in table '_rtblProspect' accepts a maximum character length of 50.");

				fields [CCOMPANYNAME] = value;
			}
		}

		/// <summary>
		/// Telephone and fax accept at most 25 characters, and the same null-to-empty rule applies.
		/// </summary>
		public string cTelephone {
			get { return (string)fields [CTELEPHONE]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 25)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cTelephone' in table '_rtblProspect' accepts a maximum character length of 25.");

				fields [CTELEPHONE] = value;
			}
		}

		public string cFax {
			get { return (string)fields [CFAX]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 25)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cFax' in table '_rtblProspect' accepts a maximum character length of 25.");

				fields [CFAX] = value;
			}
		}

		/// <summary>
		/// Each physical and postal address line accepts up to 40 characters.
		/// </summary>
		public string cPhysicalAddress1 {
			get { return (string)fields [CPHYSICALADDRESS1]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddress1' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPHYSICALADDRESS1] = value;
			}
		}

		public string cPhysicalAddress2 {
			get { return (string)fields [CPHYSICALADDRESS2]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddress2' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPHYSICALADDRESS2] = value;
			}
		}

		public string cPhysicalAddress3 {
			get { return (string)fields [CPHYSICALADDRESS3]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddress3' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPHYSICALADDRESS3] = value;
			}
		}

		public string cPhysicalAddress4 {
			get { return (string)fields [CPHYSICALADDRESS4]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddress4' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPHYSICALADDRESS4] = value;
			}
		}

		public string cPhysicalAddress5 {
			get { return (string)fields [CPHYSICALADDRESS5]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddress5' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPHYSICALADDRESS5] = value;
			}
		}

		/// <summary>
		/// Postal codes, both physical and postal, are limited to 15 characters.
		/// </summary>
		public string cPhysicalAddressPC {
			get { return (string)fields [CPHYSICALADDRESSPC]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 15)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPhysicalAddressPC' in table '_rtblProspect' accepts a maximum character length of 15.");

				fields [CPHYSICALADDRESSPC] = value;
			}
		}

		public string cPostalAddress1 {
			get { return (string)fields [CPOSTALADDRESS1]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddress1' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPOSTALADDRESS1] = value;
			}
		}

		public string cPostalAddress2 {
			get { return (string)fields [CPOSTALADDRESS2]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddress2' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPOSTALADDRESS2] = value;
			}
		}

		public string cPostalAddress3 {
			get { return (string)fields [CPOSTALADDRESS3]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddress3' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPOSTALADDRESS3] = value;
			}
		}

		public string cPostalAddress4 {
			get { return (string)fields [CPOSTALADDRESS4]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddress4' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPOSTALADDRESS4] = value;
			}
		}

		public string cPostalAddress5 {
			get { return (string)fields [CPOSTALADDRESS5]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 40)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddress5' in table '_rtblProspect' accepts a maximum character length of 40.");

				fields [CPOSTALADDRESS5] = value;
			}
		}

		public string cPostalAddressPC {
			get { return (string)fields [CPOSTALADDRESSPC]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 15)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cPostalAddressPC' in table '_rtblProspect' accepts a maximum character length of 15.");

				fields [CPOSTALADDRESSPC] = value;
			}
		}

		/// <summary>
		/// Website and email allow 60 characters each, the widest text columns in this table.
		/// </summary>
		public string cWebsite {
			get { return (string)fields [CWEBSITE]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 60)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cWebsite' in table '_rtblProspect' accepts a maximum character length of 60.");

				fields [CWEBSITE] = value;
			}
		}

		public string cEmail {
			get { return (string)fields [CEMAIL]; }
			set {
				if (value == null) {
					value = string.Empty;
				} else if (value.Length > 60)
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'cEmail' in table '_rtblProspect' accepts a maximum character length of 60.");

				fields [CEMAIL] = value;
			}
		}

		/// <summary>
		/// Flag and integer setters do no validation; any value is stored as given.
		/// </summary>
		public bool bChargeTax {
			get { return (bool)fields [BCHARGETAX]; }
			set { fields [BCHARGETAX] = value; }
		}

		public int iAgentID {
			get { return (int)fields [IAGENTID]; }
			set { fields [IAGENTID] = value; }
		}

		public bool bPublic {
			get { return (bool)fields [BPUBLIC]; }
			set { fields [BPUBLIC] = value; }
		}

		public int iRepID {
			get { return (int)fields [IREPID]; }
			set { fields [IREPID] = value; }
		}

		/// <summary>
		/// This is the column named in branchIDFieldName by the constructor, and unlike the audit
		/// columns below it has a setter.
		/// </summary>
		public int _rtblProspect_iBranchID {
			get { return (int)fields [_RTBLPROSPECT_IBRANCHID]; }
			set { fields [_RTBLPROSPECT_IBRANCHID] = value; }
		}

		/// <summary>
		/// A column loaded as NULL may hold DBNull in fields. Here that becomes Defaults.NullDate,
		/// so callers compare against NullDate rather than checking for DBNull. There is no setter
		/// for this column.
		/// </summary>
		public DateTime _rtblProspect_dCreatedDate {
			get {
				if (fields [_RTBLPROSPECT_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields [_RTBLPROSPECT_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Has the same DBNull-to-NullDate mapping and getter-only access as the created date.
		/// </summary>
		public DateTime _rtblProspect_dModifiedDate {
			get {
				if (fields [_RTBLPROSPECT_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields [_RTBLPROSPECT_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent columns have getters only. They hold the
		/// constructor default of 0 until Get loads them.
		/// </summary>
		public int _rtblProspect_iCreatedBranchID {
			get { return (int)fields [_RTBLPROSPECT_ICREATEDBRANCHID]; }
		}

		public int _rtblProspect_iModifiedBranchID {
			get { return (int)fields [_RTBLPROSPECT_IMODIFIEDBRANCHID]; }
		}

		public int _rtblProspect_iCreatedAgentID {
			get { return (int)fields [_RTBLPROSPECT_ICREATEDAGENTID]; }
		}

		public int _rtblProspect_iModifiedAgentID {
			get { return (int)fields [_RTBLPROSPECT_IMODIFIEDAGENTID]; }
		}

		#region Constants
		//Table Name Constant
		public const string TABLENAME = "_rtblProspect";
		//Column Name Constants
		public const string IDPROSPECT = "IDProspect";
		/// <summary>
		/// These names serve as keys into the field collections and also as SQL column and
		/// parameter names, so each must match its table column exactly.
		/// </summary>
		public const string CCOMPANYNAME = "cCompanyName";
		public const string CTELEPHONE = "cTelephone";
		public const string CFAX = "cFax";
		public const string CPHYSICALADDRESS1 = "cPhysicalAddress1";
		public const string CPHYSICALADDRESS2 = "cPhysicalAddress2";
		public const string CPHYSICALADDRESS3 = "cPhysicalAddress3";
		public const string CPHYSICALADDRESS4 = "cPhysicalAddress4";
		public const string CPHYSICALADDRESS5 = "cPhysicalAddress5";
		public const string CPHYSICALADDRESSPC = "cPhysicalAddressPC";
		public const string CPOSTALADDRESS1 = "cPostalAddress1";
		public const string CPOSTALADDRESS2 = "cPostalAddress2";
		public const string CPOSTALADDRESS3 = "cPostalAddress3";
		public const string CPOSTALADDRESS4 = "cPostalAddress4";
		public const string CPOSTALADDRESS5 = "cPostalAddress5";
		public const string CPOSTALADDRESSPC = "cPostalAddressPC";
		public const string CWEBSITE = "cWebsite";
		public const string CEMAIL = "cEmail";
		public const string BCHARGETAX = "bChargeTax";
		public const string IAGENTID = "iAgentID";
		public const string BPUBLIC = "bPublic";
		public const string IREPID = "iRepID";
		public const string _RTBLPROSPECT_IBRANCHID = "_rtblProspect_iBranchID";
		public const string _RTBLPROSPECT_DCREATEDDATE = "_rtblProspect_dCreatedDate";
		public const string _RTBLPROSPECT_DMODIFIEDDATE = "_rtblProspect_dModifiedDate";
		public const string _RTBLPROSPECT_ICREATEDBRANCHID = "_rtblProspect_iCreatedBranchID";
		public const string _RTBLPROSPECT_IMODIFIEDBRANCHID = "_rtblProspect_iModifiedBranchID";
		public const string _RTBLPROSPECT_ICREATEDAGENTID = "_rtblProspect_iCreatedAgentID";
		public const string _RTBLPROSPECT_IMODIFIEDAGENTID = "_rtblProspect_iModifiedAgentID";
		#endregion

		#region ICacheable Members
		/// <summary>
		/// MemberwiseClone copies the fields shallowly, so without the next step the copy and the
		/// original would share one FieldCollectionManager instance. The copy is given a clone of
		/// the manager, and mapFieldManager is then called on the copy after the swap.
		/// </summary>
		public override object Clone()
		{
			DBProspect obj = this.MemberwiseClone() as DBProspect;
			obj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			obj.mapFieldManager();
			return obj;
		}
		#endregion
	}
}
