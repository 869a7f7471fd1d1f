/*
 * Maps one row of the _btblInvoiceLineDetails table onto a RecordWrapperBase record whose column
 * values live in named field collections. The constructor declares every column with a default.
 * The static GetRecord and the Get overloads load a row through readFields. Insert, Update and
 * Delete build parameterised SQL from the writable, modified and read-only field sets. Every
 * command uses the shared DatabaseContext timeout and enlists in DatabaseContext.DBTransaction
 * when one is open. The typed properties unbox the stored values, so a loaded value must have the
 * type declared here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Security;

namespace SyreTra.Internal.Database
{
	/// <summary>
	///	Encapsulates a database record in _btblInvoiceLineDetails table
	/// </summary>
    internal class DBInvoiceLineDetails : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_btblInvoiceLineDetails";
		public const string IDINVOICELINEDETAILS = "idInvoiceLineDetails";
		public const string ILDINVOICEID = "iLDInvoiceID";
		public const string ILDINVOICELINEID = "iLDInvoiceLineID";
		public const string ILDINVOICELINEMATRIXID = "iLDInvoiceLineMatrixID";
		public const string BMATRIXENTRY = "bMatrixEntry";
		public const string ILOTID = "iLotID";
		public const string CLOTNUMBER = "cLotNumber";
		public const string DLOTEXPIRYDATE = "dLotExpiryDate";
		public const string ISTOCKBINLOCATIONID = "iStockBinLocationID";
		public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		public const string XATTRIBUTE = "xAttribute";
		public const string FLDQTY = "fldQty";
		public const string FLDQTYTOPROCESS = "fldQtyToProcess";
		public const string FLDQTYRESERVED = "fldQtyReserved";
		public const string FLDQTYLASTPROCESS = "fldQtyLastProcess";
		public const string FLDQTYPROCESSED = "fldQtyProcessed";
		public const string _BTBLINVOICELINEDETAILS_IBRANCHID = "_btblInvoiceLineDetails_iBranchID";
		public const string _BTBLINVOICELINEDETAILS_DCREATEDDATE = "_btblInvoiceLineDetails_dCreatedDate";
		public const string _BTBLINVOICELINEDETAILS_DMODIFIEDDATE = "_btblInvoiceLineDetails_dModifiedDate";
		public const string _BTBLINVOICELINEDETAILS_ICREATEDBRANCHID = "_btblInvoiceLineDetails_iCreatedBranchID";
		public const string _BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID = "_btblInvoiceLineDetails_iModifiedBranchID";
		public const string _BTBLINVOICELINEDETAILS_ICREATEDAGENTID = "_btblInvoiceLineDetails_iCreatedAgentID";
		public const string _BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID = "_btblInvoiceLineDetails_iModifiedAgentID";


		#region Constructor
        /// <summary>
        /// Each column is declared with a default whose boxed type the matching property later
        /// unboxes. The key and the two invoice references are declared as long (0L), the other ids
        /// as int, and the quantities as double. A value stored under the wrong type makes the
        /// property getter throw InvalidCastException.
        /// </summary>
        public DBInvoiceLineDetails()
        : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineDetails");

			// Declaring fields
			fieldManager.Declare(IDINVOICELINEDETAILS, 0L);
			fieldManager.Declare(ILDINVOICEID, 0L);
			fieldManager.Declare(ILDINVOICELINEID, 0L);
			fieldManager.Declare(ILDINVOICELINEMATRIXID, 0);
			fieldManager.Declare(BMATRIXENTRY, false);
			fieldManager.Declare(ILOTID, 0);
			fieldManager.Declare(CLOTNUMBER, string.Empty);
			// Dates start at Defaults.NullDate rather than null. Insert and Update send a NullDate
			// value as DBNull, so an unset expiry date is stored as SQL NULL.
			fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
			fieldManager.Declare(IUNITSOFMEASUREID, 0);
			fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(FLDQTY, 0.0);
			fieldManager.Declare(FLDQTYTOPROCESS, 0.0);
			fieldManager.Declare(FLDQTYRESERVED, 0.0);
			fieldManager.Declare(FLDQTYLASTPROCESS, 0.0);
			fieldManager.Declare(FLDQTYPROCESSED, 0.0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID, 0);
			// Delete builds its where clause from readOnlyFields, so this key declaration is what
			// identifies the row that Delete removes.
			fieldManager.Declare(IDINVOICELINEDETAILS, 0L, true);; // mark as readOnly

			// The base class is given the table name and the branch column name here, so they must
			// match the constants above.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLINVOICELINEDETAILS_IBRANCHID;
		} // Constructor
		#endregion

		#region Static Methods
		/// <summary>
		/// Gets an instance that wraps the selected database record
		/// </summary>
		/// <param name="idInvoiceLineDetails">idInvoiceLineDetails</param>
		/// <returns>DBInvoiceLineDetails record that was found</returns>
        public static DBInvoiceLineDetails GetRecord(long idInvoiceLineDetails)
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineDetails from PK");

			// A zero id is rejected before any query runs. Any other id either loads a row or lets
			// Get throw when no row matches, so GetRecord never returns an empty instance.
			if (idInvoiceLineDetails == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvoiceLineDetails with idInvoiceLineDetails == 0");

			DBInvoiceLineDetails invoicelinedetails = new DBInvoiceLineDetails();
			invoicelinedetails.Get(idInvoiceLineDetails);

			return invoicelinedetails;
		} // GetRecord
		#endregion


		#region	Methods

		public override void Get (long idInvoiceLineDetails)
		{
			string whereStatement = null;
			// The criteria text contains surrounding whitespace and tabs. Get(string) trims it
			// only for the not-found message, so for id 42 that message reads
			// "idInvoiceLineDetails = 42".
			whereStatement = string.Format("\r\n\t\t\t\tidInvoiceLineDetails = {0} \r\n\t\t\t", idInvoiceLineDetails);
			Get(whereStatement);
		} // Get


		/// <summary>
		/// Gets the matching record from the repository
		/// </summary>
		public override void Get(string criteria)
		{
			// The criteria string is appended verbatim after "where ", so it must be a complete
			// SQL condition on unqualified column names. No alias is declared in this query.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;

			// Creating command to retrieve InvoiceLineDetails record
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblInvoiceLineDetails] where ",conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// An empty or null criteria throws here, before the connection is checked or opened.
			// Without this, "where " followed by nothing would reach the server as invalid SQL.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblInvoiceLineDetails record without criteria");
			cmd.CommandText += criteria;


            if (conn == null)
				throw new EvolutionDatabaseException("Record (_btblInvoiceLineDetails) cannot be retrieved: database connection has not been initialised.");

			//Open connection to create commands dynamically & execute command
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// ADO.NET requires a command on a connection with a pending transaction to carry that
			// transaction, otherwise execution throws InvalidOperationException. The same step
			// recurs in every method below.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr =	cmd.ExecuteReader(CommandBehavior.SingleRow);

			// When nothing matches, the reader is closed before throwing, so the shared connection
			// is not left with an open reader.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("InvoiceLineDetails record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				// Only the first row is read and handed to readFields, which fills this instance's
				// field collections. The finally block closes the reader even if readFields
				// throws.
				dr.Read();
		
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}


		} // Get

		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			// Shorthand for a query with no joins and no ordering. A non-empty criteria becomes
			// the where clause.
			return GetID(string.Empty, criteria, string.Empty);
		} // GetID

		/// <summary>
		/// Gets the ID from the datastore based on the supplied filter criteria
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;

			// The table is aliased "core" so joins and filters can qualify its columns. For
			// example, joins "" with filters "core.iLDInvoiceID = 7" and order "" gives "select
			// top 1 idInvoiceLineDetails from [_btblInvoiceLineDetails] core  where
			// core.iLDInvoiceID = 7". A null filters or order throws NullReferenceException at
			// .Length.
			SqlCommand command = new SqlCommand("select top 1 idInvoiceLineDetails from [_btblInvoiceLineDetails] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object serverVal = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			serverVal = command.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no row, which GetID reports as -1
			// rather than throwing. Callers must test for -1, not 0.
			if (serverVal == null)
			{
				return -1;
			}
			else
			{
				return Convert.ToInt64(serverVal);
			}
		} // GetID

		/// <summary>
		/// Lists the records in _btblInvoiceLineDetails
		/// </summary>
		/// <param name="filters">Conditions used to filter rows</param>
		/// <returns>DataTable containing the records</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so the rows come back in whatever order the server chooses.
			return List(joins, filters, string.Empty);
		} // List

		/// <summary>
		/// Lists the records in _btblInvoiceLineDetails
		/// </summary>
		/// <param name="filters">Conditions used to filter the list</param>
		/// <param name="order">Custom ordering of query</param>
		/// <returns>DataTable containing the records</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;

			// Uses the same "core" alias and where/order assembly as GetID, but selects every
			// column, so joined tables add no columns unless the filters reference them.
			SqlCommand cmd = new SqlCommand("select * from [_btblInvoiceLineDetails] core " +
												joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
											conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sda	=	new SqlDataAdapter();
			DataTable dt		=	new DataTable();

			sda.SelectCommand	=	cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method does not open it. If the connection was already open, it
			// stays open.
			sda.Fill(dt);

			return dt;
		} // List
		#endregion


		#region Database interaction methods
		/// <summary>
		/// Insert record into _btblInvoiceLineDetails database table
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;

			SqlCommand cmd = new SqlCommand("",conn);

			StringBuilder commandText = new StringBuilder();

			// The column list and the values list iterate writableFields.FieldNames in the same
			// order, so each column lines up with its parameter. For writable fields A and B the
			// text is "insert into [_btblInvoiceLineDetails] (\n\t A\n\t,B\n)\nvalues (\n\t
			// @A\n\t,@B\n)".
			commandText.Append("insert into [_btblInvoiceLineDetails] (\n");

			bool first = true;
			// The first flag puts a space before the first name and a comma before each later one,
			// so the list has no leading or trailing comma.
			foreach (string writableFieldName in writableFields.FieldNames) {
				if (first)
					commandText.Append("\t ");
				else
					commandText.Append("\t,");
				commandText.Append(writableFieldName + "\n");
				first = false;
			}
			commandText.Append(")\nvalues (\n");
			first = true;

			foreach (string writableFieldName in writableFields.FieldNames) {
				if (first)
					commandText.Append("\t @");
				else
					commandText.Append("\t,@");
				commandText.Append(writableFieldName + "\n");
				first = false;
			}
			commandText.Append(")\n");

            // Output ID generated by the database.
            // Useful for retrieving the ID of the new record
            commandText.Append("select scope_identity() ");

			cmd.CommandText = commandText.ToString();
			

			// Each writable field becomes a parameter named "@" plus the column name, matching the
			// placeholders above. A DateTime equal to Defaults.NullDate is sent as DBNull.Value,
			// so the sentinel date is never written as a real date.
			foreach (string writableFieldName in writableFields.FieldNames) {
                if (fields[writableFieldName] is DateTime && ((DateTime) fields[writableFieldName]) == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + writableFieldName, DBNull.Value);
                else
				    cmd.Parameters.AddWithValue("@" + writableFieldName, fields[writableFieldName]);
			}
            if (conn == null)
				throw new EvolutionDatabaseException("Record (_btblInvoiceLineDetails) cannot be inserted: database connection has not been initialised.");

			//Open connection to create commands dynamically & execute command
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The batch ends with select scope_identity(), so ExecuteScalar returns the identity
			// generated by this insert. It is converted to long and stored under the key column.
			rawFields[IDINVOICELINEDETAILS] = Convert.ToInt64(cmd.ExecuteScalar());
		} // Insert


		/// <summary>
		/// Update this record in the database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLineDetails");

			// Proceed with update only when there are modified fields
			if (modifiedFields.Count == 0)
				return;
				
			// Unlike the other methods, this one takes its connection from
			// DatabaseContext.DBConnection instead of dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			
			SqlCommand cmd = new SqlCommand("",conn);

			StringBuilder commandText = new StringBuilder();

			commandText.Append("update [_btblInvoiceLineDetails] set\n");

			bool first = true;

			// Only modified fields appear in the set list, each as "name = @name". Two modified
			// columns A and B give "update [_btblInvoiceLineDetails] set\n\t A = @A\n\t,B =
			// @B\nwhere idInvoiceLineDetails = @idInvoiceLineDetails\n".
			foreach (string modifiedFieldName in modifiedFields.FieldNames) {
				if (first)
					commandText.Append("\t ");
				else
					commandText.Append("\t,");
				commandText.Append(modifiedFieldName + " = @" +
					modifiedFieldName + "\n");

				first = false;
			}

			commandText.Append("where ");
			commandText.Append("idInvoiceLineDetails = @idInvoiceLineDetails\n");

			cmd.CommandText = commandText.ToString();

			foreach (string modifiedFieldName in modifiedFields.FieldNames) {
                // The same NullDate-to-DBNull rule as Insert applies, so clearing a date by
                // setting NullDate writes SQL NULL.
                if (fields[modifiedFieldName] is DateTime && ((DateTime)fields[modifiedFieldName]) == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + modifiedFieldName, DBNull.Value);
                else
				    cmd.Parameters.AddWithValue("@" + modifiedFieldName, fields[modifiedFieldName]);
			}

			
			// The key parameter is added separately because the where clause always needs it,
			// whether or not it is among the modified fields.
			cmd.Parameters.AddWithValue("@idInvoiceLineDetails", fields[IDINVOICELINEDETAILS]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			//Open connection to create commands dynamically & execute command
			if (conn.State == ConnectionState.Closed)
				conn.Open();
		
            // When Defaults.OutputSqlToStream is set, the command is handed to
            // Defaults.AddCommandToStream instead of being executed. In that case no row count is
            // checked and no error can be raised for a missing row.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
            {
			    // Zero affected rows means no row had this id. This is reported as an exception
			    // rather than silently ignored.
			    if (cmd.ExecuteNonQuery() == 0)
			    {
				    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			    }
            }
			
		} // Update


		/// <summary>
		/// Delete this record from the database
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;
			
			SqlCommand cmd = new SqlCommand("",conn);

			StringBuilder commandText = new StringBuilder();

			commandText.Append("delete from [_btblInvoiceLineDetails] where ");

			bool first = true;

			// The where clause joins one "name = @name" term per read-only field with "and". With
			// only the key read-only it becomes "delete from [_btblInvoiceLineDetails] where
			// idInvoiceLineDetails = @idInvoiceLineDetails".
			foreach (string readOnlyFieldName in readOnlyFields.FieldNames) {
				if (!first)
					commandText.Append("\n\t and ");
				commandText.Append(readOnlyFieldName + " = @" +
					readOnlyFieldName + "\n");

				first = false;
			}

			cmd.CommandText = commandText.ToString();

			// Parameter values come from fields, not readOnlyFields, using the same names as the
			// where clause, so the key value must be present under its name in fields.
			foreach (string readOnlyFieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + readOnlyFieldName, fields[readOnlyFieldName]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			//Open connection to create commands dynamically & execute command
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The same stream-or-execute switch as Update applies. Only a real execution that
            // deletes nothing throws.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
            {
			    if (cmd.ExecuteNonQuery() == 0)
			    {
				    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			    }
            }
		} // Delete

        /// <summary>
		/// Delete specific record from the database
		/// </summary>
        [DebuggerStepThrough]
        public static void Delete(long idInvoiceLineDetails)
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineDetails");

			SqlConnection conn = dbConn;
			
			SqlCommand cmd = new SqlCommand("",conn);

			// Deletes by id without loading the row first. The id is passed as a parameter, and a
			// missing row throws unless the command is routed to the SQL stream.
			cmd.CommandText = "delete from [_btblInvoiceLineDetails] \r\n\t\t\t\t" + 
				"where idInvoiceLineDetails = @idInvoiceLineDetails ";
			cmd.Parameters.AddWithValue("@idInvoiceLineDetails", idInvoiceLineDetails);
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			//Open connection to create commands dynamically & execute command
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
            {
			    if (cmd.ExecuteNonQuery() == 0)
			    {
				    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
            }
        } // Delete

        #endregion
        
		
		#region Database View Properties
		public long idInvoiceLineDetails	 {
			// Convert.ToInt64 accepts either a boxed int or a boxed long, unlike the direct (int)
			// casts used by the int properties below.
			get { return Convert.ToInt64(readOnlyFields[IDINVOICELINEDETAILS]); }
			set { readOnlyFields[IDINVOICELINEDETAILS] = value; }
		} // idInvoiceLineDetails

		public long iLDInvoiceID	 {
			get { return Convert.ToInt64(fields[ILDINVOICEID]); }
			set { fields[ILDINVOICEID] = value; }
		} // iLDInvoiceID
		public long iLDInvoiceLineID	 {
			get { return Convert.ToInt64(fields[ILDINVOICELINEID]); }
			set { fields[ILDINVOICELINEID] = value; }
		} // iLDInvoiceLineID
		public int iLDInvoiceLineMatrixID	 {
			// A direct unbox needs the stored value to be a boxed int exactly. A long, short or
			// DBNull stored here throws InvalidCastException.
			get { return (int)fields[ILDINVOICELINEMATRIXID]; }
			set { fields[ILDINVOICELINEMATRIXID] = value; }
		} // iLDInvoiceLineMatrixID
		public bool bMatrixEntry	 {
			get { return (bool)fields[BMATRIXENTRY]; }
			set { fields[BMATRIXENTRY] = value; }
		} // bMatrixEntry
		public int iLotID	 {
			get { return (int)fields[ILOTID]; }
			set { fields[ILOTID] = value; }
		} // iLotID

		public string cLotNumber	 {
			get { return (string)fields[CLOTNUMBER]; }
			set {
				// Null is stored as an empty string instead, matching the declared default. A
				// value longer than 50 characters, for example 51, throws before the field
				// changes.
				if (value == null)
				{
					fields[CLOTNUMBER] = string.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_btblInvoiceLineDetails' accepts a maximum character length of 50.");
				fields[CLOTNUMBER] = value; }
		} // cLotNumber
		public DateTime dLotExpiryDate	 {
			// A DBNull read back from the database is shown as Defaults.NullDate. This mirrors
			// Insert and Update, which turn NullDate back into DBNull.
			get { return fields[DLOTEXPIRYDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[DLOTEXPIRYDATE]; }
			set { fields[DLOTEXPIRYDATE] = value; }
		} // dLotExpiryDate
		public int iStockBinLocationID	 {
			get { return (int)fields[ISTOCKBINLOCATIONID]; }
			set { fields[ISTOCKBINLOCATIONID] = value; }
		} // iStockBinLocationID
		public int iUnitsOfMeasureID	 {
			get { return (int)fields[IUNITSOFMEASUREID]; }
			set { fields[IUNITSOFMEASUREID] = value; }
		} // iUnitsOfMeasureID
		public int iAttributeGroupID	 {
			get { return (int)fields[IATTRIBUTEGROUPID]; }
			set { fields[IATTRIBUTEGROUPID] = value; }
		} // iAttributeGroupID
		/// <summary>
		/// Exposed as a plain object with no type check, so whatever is assigned is passed straight
		/// through as the parameter value on insert or update.
		/// </summary>
		public object xAttribute	 {
			get { return fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value; }
		} // xAttribute
		public double fldQty	 {
			get { return (double)fields[FLDQTY]; }
			set { fields[FLDQTY] = value; }
		} // fldQty
		public double fldQtyToProcess	 {
			get { return (double)fields[FLDQTYTOPROCESS]; }
			set { fields[FLDQTYTOPROCESS] = value; }
		} // fldQtyToProcess
		public double fldQtyReserved	 {
			get { return (double)fields[FLDQTYRESERVED]; }
			set { fields[FLDQTYRESERVED] = value; }
		} // fldQtyReserved
		public double fldQtyLastProcess	 {
			get { return (double)fields[FLDQTYLASTPROCESS]; }
			set { fields[FLDQTYLASTPROCESS] = value; }
		} // fldQtyLastProcess
		public double fldQtyProcessed	 {
			get { return (double)fields[FLDQTYPROCESSED]; }
			set { fields[FLDQTYPROCESSED] = value; }
		} // fldQtyProcessed
		
		/// <summary>
		/// This column is also given to the base class as branchIDFieldName in the constructor.
		/// </summary>
		public int _btblInvoiceLineDetails_iBranchID	 {
			get { return (int)fields[_BTBLINVOICELINEDETAILS_IBRANCHID]; }
			set { fields[_BTBLINVOICELINEDETAILS_IBRANCHID] = value; }
		} // _btblInvoiceLineDetails_iBranchID
		/// <summary>
		/// The created and modified audit values are get-only here and have no setter, unlike the
		/// other columns. A DBNull date again reads as NullDate.
		/// </summary>
		public DateTime _btblInvoiceLineDetails_dCreatedDate	 {
			get { return fields[_BTBLINVOICELINEDETAILS_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_BTBLINVOICELINEDETAILS_DCREATEDDATE]; }
		} // _btblInvoiceLineDetails_dCreatedDate
		public DateTime _btblInvoiceLineDetails_dModifiedDate	 {
			get { return fields[_BTBLINVOICELINEDETAILS_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_BTBLINVOICELINEDETAILS_DMODIFIEDDATE]; }
		} // _btblInvoiceLineDetails_dModifiedDate
		public int _btblInvoiceLineDetails_iCreatedBranchID	 {
			get { return (int)fields[_BTBLINVOICELINEDETAILS_ICREATEDBRANCHID]; }
		} // _btblInvoiceLineDetails_iCreatedBranchID
		public int _btblInvoiceLineDetails_iModifiedBranchID	 {
			get { return (int)fields[_BTBLINVOICELINEDETAILS_IMODIFIEDBRANCHID]; }
		} // _btblInvoiceLineDetails_iModifiedBranchID
		public int _btblInvoiceLineDetails_iCreatedAgentID	 {
			get { return (int)fields[_BTBLINVOICELINEDETAILS_ICREATEDAGENTID]; }
		} // _btblInvoiceLineDetails_iCreatedAgentID
		public int _btblInvoiceLineDetails_iModifiedAgentID	 {
			get { return (int)fields[_BTBLINVOICELINEDETAILS_IMODIFIEDAGENTID]; }
		} // _btblInvoiceLineDetails_iModifiedAgentID
        #endregion

		#region Clone
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so the clone is given its own
			// copy from fieldManager.Clone. mapFieldManager is then called on the clone with that
			// new manager.
			DBInvoiceLineDetails recordClone = MemberwiseClone() as DBInvoiceLineDetails;
			recordClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			recordClone.mapFieldManager();
			return recordClone;
		}
		#endregion
	}
}
