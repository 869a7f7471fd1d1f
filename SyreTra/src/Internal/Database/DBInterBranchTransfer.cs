//==========================================================================
//
//                      DBInterBranchTransfer.cs
//
//  Intermediate-layer class for data operations on the _etblWhseIBT table
//
//==========================================================================

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;


namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wraps one row of the _etblWhseIBT table as a record object whose column values are held in
	/// named fields declared by the constructor and exposed through typed properties. The instance
	/// Get overloads and static GetRecord load a single row by key or by a caller-supplied where
	/// clause, while static GetID and List run selects built from caller-supplied joins, filters
	/// and ordering. Insert writes the writable fields and takes the new identity back into the
	/// key, Update writes only modified fields matched on IDWhseIBT, and Delete matches on the
	/// read-only fields. Every command uses the connection and, when one is set, the transaction
	/// held by DatabaseContext, and Update and Delete can hand their command to Defaults' output
	/// stream instead of running it.
	/// </summary>
	internal class DBInterBranchTransfer : RecordWrapperBase, ICacheable
	{
		//==========================================================================
		// Database table and column names

		public const string TABLENAME = "_etblWhseIBT";

		/// <summary>
		/// Each constant is used both as the key of a field in the field collections and,
		/// unchanged, as the column name placed into generated SQL, so it must match the database
		/// column exactly.
		/// </summary>
		public const string IDWHSEIBT = "IDWhseIBT";
		public const string CIBTNUMBER = "cIBTNumber";
		public const string CIBTDESCRIPTION = "cIBTDescription";
		public const string IWHSEIDFROM = "iWhseIDFrom";
		public const string IWHSEIDTO = "iWhseIDTo";
		public const string IWHSEIDINTRANSIT = "iWhseIDIntransit";
		public const string IWHSEIDVARIANCE = "iWhseIDVariance";
		public const string IWHSEIDDAMAGED = "iWhseIDDamaged";
		public const string IIBTSTATUS = "iIBTStatus";
		public const string CDELNOTENUMBER = "cDelNoteNumber";
		public const string IPROJECTID = "iProjectID";
		public const string DDATEISSUED = "dDateIssued";
		public const string DDATERECEIVED = "dDateReceived";
		public const string CAUDITNUMBERISSUED = "cAuditNumberIssued";
		public const string CAUDITNUMBERRECEIVED = "cAuditNumberReceived";
		public const string BUSEADDCOSTPERLINE = "bUseAddCostPerLine";
		public const string FFIXEDADDCOST = "fFixedAddCost";
		public const string IAGENTIDISSUE = "iAgentIDIssue";
		public const string IAGENTIDRECEIVE = "iAgentIDReceive";
		public const string IBRANCHIDFROM = "iBranchIDFrom";
		public const string DDATEREQUIRED = "dDateRequired";
		public const string DDATEREQUESTED = "dDateRequested";
		public const string DDATEAPPROVED = "dDateApproved";
		public const string ILINKEDREQID = "iLinkedReqID";
		public const string IIBTACTION = "iIBTAction";
		public const string CIBTREFERENCE1 = "cIBTReference1";
		public const string CIBTREFERENCE2 = "cIBTReference2";
		public const string DACTIONISSUESTOCK = "dActionIssueStock";
		public const string DACTIONSHIPSTOCK = "dActionShipStock";
		public const string DACTIONACKSTOCK = "dActionAckStock";
		public const string DACTIONRECIEVESTOCK = "dActionRecieveStock";
		public const string BVARIANCECLEARED = "bVarianceCleared";
		/// <summary>
		/// Columns prefixed with the table name; the constructor names the branch one as
		/// branchIDFieldName, and the created and modified ones are exposed further down through
		/// getters only.
		/// </summary>
		public const string _ETBLWHSEIBT_IBRANCHID = "_etblWhseIBT_iBranchID";
		public const string _ETBLWHSEIBT_DCREATEDDATE = "_etblWhseIBT_dCreatedDate";
		public const string _ETBLWHSEIBT_DMODIFIEDDATE = "_etblWhseIBT_dModifiedDate";
		public const string _ETBLWHSEIBT_ICREATEDBRANCHID = "_etblWhseIBT_iCreatedBranchID";
		public const string _ETBLWHSEIBT_IMODIFIEDBRANCHID = "_etblWhseIBT_iModifiedBranchID";
		public const string _ETBLWHSEIBT_ICREATEDAGENTID = "_etblWhseIBT_iCreatedAgentID";
		public const string _ETBLWHSEIBT_IMODIFIEDAGENTID = "_etblWhseIBT_iModifiedAgentID";

		//==========================================================================
		// Class constructors

		//      DBInterBranchTransfer()
		//      ---------------------
		//      Instantiate a new record object
		//
		public DBInterBranchTransfer()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransfer");

			// '_etblWhseIBT' fields
			fieldManager.Declare(IDWHSEIBT, 0);
			// Each default is boxed as the type its property getter casts back to: strings as
			// empty, ints as 0, bools as false and dates as Defaults.NullDate.
			fieldManager.Declare(CIBTNUMBER, String.Empty);
			fieldManager.Declare(CIBTDESCRIPTION, String.Empty);
			fieldManager.Declare(IWHSEIDFROM, 0);
			fieldManager.Declare(IWHSEIDTO, 0);
			fieldManager.Declare(IWHSEIDINTRANSIT, 0);
			fieldManager.Declare(IWHSEIDVARIANCE, 0);
			fieldManager.Declare(IWHSEIDDAMAGED, 0);
			fieldManager.Declare(IIBTSTATUS, 0);
			fieldManager.Declare(CDELNOTENUMBER, String.Empty);
			fieldManager.Declare(IPROJECTID, 0);
			// An unset date keeps Defaults.NullDate, which Insert and Update send as DBNull, so a
			// date the caller never assigns is written as SQL NULL.
			fieldManager.Declare(DDATEISSUED, Defaults.NullDate);
			fieldManager.Declare(DDATERECEIVED, Defaults.NullDate);
			fieldManager.Declare(CAUDITNUMBERISSUED, String.Empty);
			fieldManager.Declare(CAUDITNUMBERRECEIVED, String.Empty);
			fieldManager.Declare(BUSEADDCOSTPERLINE, false);
			// The default is 0.0, not 0: the fFixedAddCost getter unboxes with (double), and
			// unboxing a boxed int as double throws InvalidCastException.
			fieldManager.Declare(FFIXEDADDCOST, 0.0);
			fieldManager.Declare(IAGENTIDISSUE, 0);
			fieldManager.Declare(IAGENTIDRECEIVE, 0);
			fieldManager.Declare(IBRANCHIDFROM, 0);
			fieldManager.Declare(DDATEREQUIRED, Defaults.NullDate);
			fieldManager.Declare(DDATEREQUESTED, Defaults.NullDate);
			fieldManager.Declare(DDATEAPPROVED, Defaults.NullDate);
			fieldManager.Declare(ILINKEDREQID, 0);
			fieldManager.Declare(IIBTACTION, 0);
			fieldManager.Declare(CIBTREFERENCE1, String.Empty);
			fieldManager.Declare(CIBTREFERENCE2, String.Empty);
			fieldManager.Declare(DACTIONISSUESTOCK, Defaults.NullDate);
			fieldManager.Declare(DACTIONSHIPSTOCK, Defaults.NullDate);
			fieldManager.Declare(DACTIONACKSTOCK, Defaults.NullDate);
			fieldManager.Declare(DACTIONRECIEVESTOCK, Defaults.NullDate);
			fieldManager.Declare(BVARIANCECLEARED, false);
			fieldManager.Declare(_ETBLWHSEIBT_IBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLWHSEIBT_IMODIFIEDAGENTID, 0);

			// Primary or unique keys require special handling
			fieldManager.Declare(IDWHSEIBT, 0, true);

			// Lookup branch id field name
			tableName = TABLENAME;
			// tableName and branchIDFieldName are set last, after every field has been declared,
			// pointing at this table and its _etblWhseIBT_iBranchID column.
			branchIDFieldName = _ETBLWHSEIBT_IBRANCHID;
		}

		#region Static Instatiation

		//      GetRecord(_etblWhseIBT primary keys)
		//      --------
		//      Get a record based on a primary key
		//
		public static DBInterBranchTransfer GetRecord
			( int iDWhseIBT
			)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransfer from PK");

			// A key of 0 is turned away before any query runs, with its own message, instead of
			// reaching Get and failing there as a not-found row.
			if (iDWhseIBT == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InterBranchTransfer with iDWhseIBT == 0");

			// A fresh record is filled by Get; if no row matches, Get throws, so this method never
			// hands back a record holding only the constructor defaults.
			DBInterBranchTransfer dbIBT = new DBInterBranchTransfer();
			dbIBT.Get(iDWhseIBT);

			return dbIBT;
		}

		#endregion // Static Instatiation

		#region Basic CRUD
		//=============================================================================
		//      Basic CRUD operations, with Read methods on read-only fields
		//=============================================================================

		//=============================================================================
		//      Get(_etblWhseIBT primary keys)
		//      ---
		//      Instantiate from table
		//
		public override void Get(int iDWhseIBT)
		{
			// For key 42 this yields "IDWhseIBT = 42" padded with whitespace; an int only formats
			// to digits and a sign, and the text is passed on as a where clause to Get(string).
			string criteria =
			String.Format(@"
				IDWhseIBT = {0} 
			", iDWhseIBT);

			Get(criteria);
		}

		/// <summary>
		/// The criteria string is appended as written after "where", so it must be a complete SQL
		/// predicate; with "top 1" and no order by, the server picks which row is read when several
		/// match.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhseIBT");

			SqlConnection db = dbConn;
			// The command text ends in "where " here and is completed only after the criteria
			// check below.
			SqlCommand getRecord = new SqlCommand("select top 1 * from ["+TABLENAME+"] where ", db);
			getRecord.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			

			// Null or empty criteria throws before the connection is touched, because "where "
			// with nothing after it is not valid SQL.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve " + TABLENAME + " record without criteria");

			getRecord.CommandText += criteria;

			if (db == null)
				throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");

			// A closed connection is opened here and this method does not close it again, so it
			// stays open for later commands.
			if (db.State == ConnectionState.Closed)
				db.Open();

			// ADO.NET requires a command on a connection with a pending local transaction to carry
			// that transaction, otherwise executing it throws; attaching it also lets the read see
			// the transaction's uncommitted changes.
			if (DatabaseContext.DBTransaction != null)
				getRecord.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader result = getRecord.ExecuteReader(CommandBehavior.SingleRow);

			// When nothing matched, the reader is closed before throwing so the connection is not
			// left with an open reader, which would block the next command on it; the message
			// shows the trimmed criteria.
			if (!result.HasRows)
			{
				result.Close();
				throw new EvolutionDatabaseException("InterBranchTransfer record with '{0}' was not found.", criteria.Trim());
			}
			
			// The reader is closed in finally, so a failure inside readFields still frees the
			// connection for later commands.
			try {
				result.Read();
				readFields(result);
			}
			finally {
				result.Close();
			}
		}

		//=============================================================================
		//      GetID()
		//      ---
		//      Return the ID of the first matching record
		//
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shortcut with no joins and no ordering; the criteria become the filters.
			return GetID(String.Empty, criteria, String.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + TABLENAME);
			
			SqlConnection db = dbConn;
			SqlCommand getID = new SqlCommand("select top 1 "+IDWHSEIBT+" from ["+TABLENAME+"] core " 
					+ joins
					+ (filters.Length > 0 ? " where " + filters : String.Empty)
					+ (order.Length > 0 ? " order by " + order : String.Empty)
					, db);
			getID.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (db == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;

			if (db.State == ConnectionState.Closed)
				db.Open();

			if (DatabaseContext.DBTransaction != null)
				getID.Transaction = DatabaseContext.DBTransaction;

			result = getID.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, so -1 marks "not found"; otherwise
			// the value is unboxed straight to int, which relies on the key column being an int.
			if (result == null) return -1;
			return (int)result;
		}

		//=============================================================================
		//      List()
		//      ---
		//      Get a DataTable of the matching records
		//
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Shortcut with an empty order, so rows come back in whatever order the server
			// chooses.
			return List(joins, filters, String.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + TABLENAME);
		
			SqlConnection db = dbConn;
			// Same text shape as GetID but with "select *", so when joins are given the DataTable
			// also carries the joined tables' columns.
			SqlCommand list = new SqlCommand("select * from ["+TABLENAME+"] core " 
					+ joins
					+ (filters.Length > 0 ? " where " + filters : String.Empty)
					+ (order.Length > 0 ? " order by " + order : String.Empty)
					, db);
			list.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dataAdapater = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			dataAdapater.SelectCommand = list;

			if (DatabaseContext.DBTransaction != null)
				list.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why no explicit Open appears here.
			dataAdapater.Fill(dataTable);

			return dataTable;
		}

		//=============================================================================
		//      Insert()
		//      ------
		//      Insert an InterBranchTransfer record with the current field values
		//
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + TABLENAME);

			SqlConnection db = dbConn;
			SqlCommand write = new SqlCommand("", db);

			StringBuilder cmdText = new StringBuilder();
			// The column list and the values list below walk writableFields.FieldNames in the same
			// order, so each column lines up with its @-parameter. With fields A and B the text is
			// "insert into [_etblWhseIBT] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect
			// scope_identity() ".
			cmdText.Append("insert into [" + TABLENAME + "] (\n");
			bool start = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (start) cmdText.Append("\t "); else cmdText.Append("\t,");
				cmdText.Append(fieldName + "\n");
				start = false;
			}

			cmdText.Append(")\nvalues (\n");
			start = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (start) cmdText.Append("\t @"); else cmdText.Append("\t,@");
				cmdText.Append(fieldName + "\n");
				start = false;
			}
			
			// scope_identity() returns the identity made by this insert in this scope, not one
			// made by a trigger, and ExecuteScalar returns it as a numeric value.
			cmdText.Append(")\nselect scope_identity() ");
			
			write.CommandText = cmdText.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so the column gets
				// NULL rather than that placeholder date.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) 
					write.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else 
					write.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (db == null)
				throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");

			if (db.State == ConnectionState.Closed)
				db.Open();

			if (DatabaseContext.DBTransaction != null)
				write.Transaction = DatabaseContext.DBTransaction;

			write.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The numeric result is converted with Convert.ToInt32, since a direct (int) unboxing
			// of it would throw, and stored as this record's IDWhseIBT through rawFields.
			rawFields[IDWHSEIBT] = Convert.ToInt32(write.ExecuteScalar());
		}

		//=============================================================================
		//      Update()
		//      ------
		//      Update an InterBranchTransfer record with the current field values
		//
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + TABLENAME);
			
			// With no modified fields the method returns without building or running SQL and
			// without raising an error.
			if (modifiedFields.Count == 0) return; // Nothing to do!
			
			SqlConnection db = DatabaseContext.DBConnection;
			SqlCommand write = new SqlCommand("", db);

			StringBuilder cmdText = new StringBuilder();

			cmdText.Append("update [" + TABLENAME + "] set\n");
			bool start = true;
			// Only modified columns are written. With iIBTStatus and cIBTNumber modified the text
			// is "update [_etblWhseIBT] set\n\t iIBTStatus = @iIBTStatus\n\t,cIBTNumber =
			// @cIBTNumber\nwhere IDWhseIBT = @IDWhseIBT\n".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (start) cmdText.Append("\t "); else cmdText.Append("\t,");
				cmdText.Append(fieldName + " = @" + fieldName + "\n");
				start = false;
			}

			cmdText.Append("where "); 
			
			cmdText.Append("IDWhseIBT = @IDWhseIBT\n");
			
			write.CommandText = cmdText.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				// As in Insert, Defaults.NullDate is sent as DBNull so an unset date clears the
				// column.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) 
				{
					write.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					write.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// Add the primary key parameters
			write.Parameters.AddWithValue("@IDWhseIBT", fields[IDWHSEIBT]);

			// The key parameter was added from fields[IDWHSEIBT], so the row updated is the one
			// whose id this record currently holds.
			if (DatabaseContext.DBTransaction != null)
				write.Transaction = DatabaseContext.DBTransaction;

			write.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (db == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			// The connection is opened even when the command then goes only to the output stream;
			// when it does run, zero rows affected means no row has this key and raises an
			// exception.
			if (db.State == ConnectionState.Closed)
				db.Open();

			// Optionally output the SQL to stream instead of saving to the database
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(write);
			else
				if (write.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		//=============================================================================
		//      Delete()
		//      ------
		//      Delete an InterBranchTransfer record
		//
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

			SqlConnection db = dbConn;
			SqlCommand delete = new SqlCommand("", db);

			StringBuilder cmdText = new StringBuilder();
			// The where clause ANDs every read-only field, each compared to its parameter; with
			// IDWhseIBT alone it is "delete from [_etblWhseIBT] where IDWhseIBT = @IDWhseIBT\n".
			// At least one read-only field must exist or the text would end in a bare "where".
			cmdText.Append("delete from [" + TABLENAME + "] where ");
			bool start = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!start) cmdText.Append("\n\t and ");
				cmdText.Append(fieldName + " = @" + fieldName + "\n");
				start = false;
			}

			delete.CommandText = cmdText.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Values are passed as stored, with no NullDate-to-DBNull step as in Insert and
				// Update.
				delete.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (db == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (db.State == ConnectionState.Closed)
				db.Open();

			if (DatabaseContext.DBTransaction != null)
				delete.Transaction = DatabaseContext.DBTransaction;

			delete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// With Defaults.OutputSqlToStream set the command is only queued to the stream;
			// otherwise zero rows affected raises an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(delete);
			else
				if (delete.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}

		//=============================================================================
		//      Static Delete()
		//      -------------
		[DebuggerStepThrough]
		public static void Delete(int iDWhseIBT)
		{
			// Deletes by key alone without loading the record first; the key goes in as a
			// parameter, not as formatted text.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

			SqlConnection db = dbConn;
			SqlCommand delete = new SqlCommand("", db);

			delete.CommandText = "delete from [" + TABLENAME + "] " +
				"\r\n\t\t\t\twhere IDWhseIBT = @IDWhseIBT ";
			delete.Parameters.AddWithValue("@IDWhseIBT", iDWhseIBT);

			if (db == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (db.State == ConnectionState.Closed)
				db.Open();

			if (DatabaseContext.DBTransaction != null)
				delete.Transaction = DatabaseContext.DBTransaction;

			delete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same stream-or-execute choice as the instance Delete, including the exception when
			// no row matched.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(delete);
			else
				if (delete.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

		#region Read-only property access methods

		/// <summary>
		/// Reads and writes through readOnlyFields, the collection whose names form the instance
		/// Delete's where clause; the getter unboxes as int.
		/// </summary>
		public int IDWhseIBT
		{
			get { return (int)readOnlyFields[IDWHSEIBT]; }
			set { readOnlyFields[IDWHSEIBT] = value; }
		}

		#endregion

		#region General property access methods

		/// <summary>
		/// A null value is stored as an empty string, and a value longer than 50 characters throws
		/// before anything is stored, so the field never holds more than the column accepts; 50
		/// characters pass, 51 throw.
		/// </summary>
		public string cIBTNumber
		{
			get { return (string)fields[CIBTNUMBER]; }
			set
			{
				if (value == null)
				{
					fields[CIBTNUMBER] = String.Empty;
					return;
				}

				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTNumber' in table '_etblWhseIBT' accepts a maximum character length of 50.");

				fields[CIBTNUMBER] = value;
			}
		}

		/// <summary>
		/// Same null and length handling as cIBTNumber, but the limit here is 40 characters.
		/// </summary>
		public string cIBTDescription
		{
			get { return (string)fields[CIBTDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CIBTDESCRIPTION] = String.Empty;
					return;
				}

				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTDescription' in table '_etblWhseIBT' accepts a maximum character length of 40.");

				fields[CIBTDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Plain pass-through with no range check; any int is stored, and the getter's (int)
		/// unboxing relies on the declared default of 0.
		/// </summary>
		public int iWhseIDFrom
		{
			get { return (int)fields[IWHSEIDFROM]; }
			set { fields[IWHSEIDFROM] = value; }
		}

		public int iWhseIDTo
		{
			get { return (int)fields[IWHSEIDTO]; }
			set { fields[IWHSEIDTO] = value; }
		}

		public int iWhseIDIntransit
		{
			get { return (int)fields[IWHSEIDINTRANSIT]; }
			set { fields[IWHSEIDINTRANSIT] = value; }
		}

		public int iWhseIDVariance
		{
			get { return (int)fields[IWHSEIDVARIANCE]; }
			set { fields[IWHSEIDVARIANCE] = value; }
		}

		public int iWhseIDDamaged
		{
			get { return (int)fields[IWHSEIDDAMAGED]; }
			set { fields[IWHSEIDDAMAGED] = value; }
		}

		public int iIBTStatus
		{
			get { return (int)fields[IIBTSTATUS]; }
			set { fields[IIBTSTATUS] = value; }
		}

		/// <summary>
		/// Same null-to-empty and 50-character rule as cIBTNumber.
		/// </summary>
		public string cDelNoteNumber
		{
			get { return (string)fields[CDELNOTENUMBER]; }
			set
			{
				if (value == null)
				{
					fields[CDELNOTENUMBER] = String.Empty;
					return;
				}

				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelNoteNumber' in table '_etblWhseIBT' accepts a maximum character length of 50.");

				fields[CDELNOTENUMBER] = value;
			}
		}

		public int iProjectID
		{
			get { return (int)fields[IPROJECTID]; }
			set { fields[IPROJECTID] = value; }
		}

		/// <summary>
		/// The getter turns a DBNull held in the field into Defaults.NullDate, so callers always
		/// get a DateTime; the setter stores any value, and Defaults.NullDate is later written as
		/// NULL.
		/// </summary>
		public DateTime dDateIssued
		{
			get { 
				if (fields[DDATEISSUED] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DDATEISSUED]; 
			}
			set { fields[DDATEISSUED] = value; }
		}

		public DateTime dDateReceived
		{
			get { 
				if (fields[DDATERECEIVED] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DDATERECEIVED]; 
			}
			set { fields[DDATERECEIVED] = value; }
		}

		/// <summary>
		/// Both audit number properties apply the null-to-empty and 50-character rule.
		/// </summary>
		public string cAuditNumberIssued
		{
			get { return (string)fields[CAUDITNUMBERISSUED]; }
			set
			{
				if (value == null)
				{
					fields[CAUDITNUMBERISSUED] = String.Empty;
					return;
				}

				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumberIssued' in table '_etblWhseIBT' accepts a maximum character length of 50.");

				fields[CAUDITNUMBERISSUED] = value;
			}
		}

		public string cAuditNumberReceived
		{
			get { return (string)fields[CAUDITNUMBERRECEIVED]; }
			set
			{
				if (value == null)
				{
					fields[CAUDITNUMBERRECEIVED] = String.Empty;
					return;
				}

				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumberReceived' in table '_etblWhseIBT' accepts a maximum character length of 50.");

				fields[CAUDITNUMBERRECEIVED] = value;
			}
		}

		/// <summary>
		/// The getter unboxes with (bool), matching the false default declared in the constructor.
		/// </summary>
		public bool bUseAddCostPerLine
		{
			get { return (bool)fields[BUSEADDCOSTPERLINE]; }
			set { fields[BUSEADDCOSTPERLINE] = value; }
		}

		/// <summary>
		/// No range check; the getter's (double) unboxing relies on the value being stored as a
		/// double, as the 0.0 default and this setter's double value both are.
		/// </summary>
		public double fFixedAddCost
		{
			get { return (double)fields[FFIXEDADDCOST]; }
			set { fields[FFIXEDADDCOST] = value; }
		}

		public int iAgentIDIssue
		{
			get { return (int)fields[IAGENTIDISSUE]; }
			set { fields[IAGENTIDISSUE] = value; }
		}

		public int iAgentIDReceive
		{
			get { return (int)fields[IAGENTIDRECEIVE]; }
			set { fields[IAGENTIDRECEIVE] = value; }
		}

		public int iBranchIDFrom
		{
			get { return (int)fields[IBRANCHIDFROM]; }
			set { fields[IBRANCHIDFROM] = value; }
		}

		/// <summary>
		/// Required, requested and approved dates share the DBNull-to-NullDate getter and the plain
		/// setter.
		/// </summary>
		public DateTime dDateRequired
		{
			get { 
				if (fields[DDATEREQUIRED] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DDATEREQUIRED]; 
			}
			set { fields[DDATEREQUIRED] = value; }
		}

		public DateTime dDateRequested
		{
			get { 
				if (fields[DDATEREQUESTED] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DDATEREQUESTED]; 
			}
			set { fields[DDATEREQUESTED] = value; }
		}

		public DateTime dDateApproved
		{
			get { 
				if (fields[DDATEAPPROVED] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DDATEAPPROVED]; 
			}
			set { fields[DDATEAPPROVED] = value; }
		}

		public int iLinkedReqID
		{
			get { return (int)fields[ILINKEDREQID]; }
			set { fields[ILINKEDREQID] = value; }
		}

		public int iIBTAction
		{
			get { return (int)fields[IIBTACTION]; }
			set { fields[IIBTACTION] = value; }
		}

		/// <summary>
		/// Both reference properties apply the null-to-empty rule with a 100-character limit.
		/// </summary>
		public string cIBTReference1
		{
			get { return (string)fields[CIBTREFERENCE1]; }
			set
			{
				if (value == null)
				{
					fields[CIBTREFERENCE1] = String.Empty;
					return;
				}

				if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTReference1' in table '_etblWhseIBT' accepts a maximum character length of 100.");

				fields[CIBTREFERENCE1] = value;
			}
		}

		public string cIBTReference2
		{
			get { return (string)fields[CIBTREFERENCE2]; }
			set
			{
				if (value == null)
				{
					fields[CIBTREFERENCE2] = String.Empty;
					return;
				}

				if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTReference2' in table '_etblWhseIBT' accepts a maximum character length of 100.");

				fields[CIBTREFERENCE2] = value;
			}
		}

		/// <summary>
		/// The four stock action dates use the same DBNull-to-NullDate getter and plain setter as
		/// the other dates.
		/// </summary>
		public DateTime dActionIssueStock
		{
			get { 
				if (fields[DACTIONISSUESTOCK] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DACTIONISSUESTOCK]; 
			}
			set { fields[DACTIONISSUESTOCK] = value; }
		}

		public DateTime dActionShipStock
		{
			get { 
				if (fields[DACTIONSHIPSTOCK] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DACTIONSHIPSTOCK]; 
			}
			set { fields[DACTIONSHIPSTOCK] = value; }
		}

		public DateTime dActionAckStock
		{
			get { 
				if (fields[DACTIONACKSTOCK] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DACTIONACKSTOCK]; 
			}
			set { fields[DACTIONACKSTOCK] = value; }
		}

		public DateTime dActionRecieveStock
		{
			get { 
				if (fields[DACTIONRECIEVESTOCK] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[DACTIONRECIEVESTOCK]; 
			}
			set { fields[DACTIONRECIEVESTOCK] = value; }
		}

		public bool bVarianceCleared
		{
			get { return (bool)fields[BVARIANCECLEARED]; }
			set { fields[BVARIANCECLEARED] = value; }
		}

		/// <summary>
		/// Unlike the other prefixed columns this one has a setter; it is the column named as
		/// branchIDFieldName in the constructor.
		/// </summary>
		public int _etblWhseIBT_iBranchID
		{
			get { return (int)fields[_ETBLWHSEIBT_IBRANCHID]; }
			set { fields[_ETBLWHSEIBT_IBRANCHID] = value; }
		}

		#endregion

		#region Lookup property access methods (Read Only)

		/// <summary>
		/// Getter only, so these created and modified values cannot be assigned through this class;
		/// DBNull reads back as Defaults.NullDate.
		/// </summary>
		public DateTime _etblWhseIBT_dCreatedDate
		{
			get { 
				if (fields[_ETBLWHSEIBT_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[_ETBLWHSEIBT_DCREATEDDATE]; 
			}
		}

		public DateTime _etblWhseIBT_dModifiedDate
		{
			get { 
				if (fields[_ETBLWHSEIBT_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; 
				else return (DateTime)fields[_ETBLWHSEIBT_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// The branch and agent lookup ids are getter only and unbox as int, matching their 0
		/// defaults.
		/// </summary>
		public int _etblWhseIBT_iCreatedBranchID
		{
			get { return (int)fields[_ETBLWHSEIBT_ICREATEDBRANCHID]; }
		}

		public int _etblWhseIBT_iModifiedBranchID
		{
			get { return (int)fields[_ETBLWHSEIBT_IMODIFIEDBRANCHID]; }
		}

		public int _etblWhseIBT_iCreatedAgentID
		{
			get { return (int)fields[_ETBLWHSEIBT_ICREATEDAGENTID]; }
		}

		public int _etblWhseIBT_iModifiedAgentID
		{
			get { return (int)fields[_ETBLWHSEIBT_IMODIFIEDAGENTID]; }
		}

		#endregion

		// ICacheable.Clone()
		// Performs a literal copy of all the fields, which may be useful in some circumstances.
		//
		public override object Clone()
		{
			// MemberwiseClone copies shallowly, so reference-typed members of the copy still point
			// at the original's objects until they are replaced.
			DBInterBranchTransfer clone = MemberwiseClone() as DBInterBranchTransfer;
			// The copy gets its own clone of fieldManager, so field changes made through one
			// object do not show up in the other.
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			
			// Derived classes should call this method to ensure the clone is fully functional
			clone.mapFieldManager();
			
			return clone;
		}
	}
}
