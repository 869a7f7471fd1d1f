/*
 * Maps one row of the _btblCbBatches table onto an object whose column values live in named field
 * collections from the base class, and reads and writes that row with SqlClient commands. The
 * constructor declares each mapped column with a typed default; Get or GetRecord then fills those
 * fields from one row through readFields, the typed properties read and change them, and Insert,
 * Update or Delete send them back as parameterised commands. The static GetID, List and
 * Delete(int) work on the table without a loaded instance. Each command joins
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout.
 * Insert and Update write a DateTime equal to Defaults.NullDate as SQL NULL, and the date
 * properties report a NULL read back as Defaults.NullDate.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Values are kept in base-class collections (fields, readOnlyFields, writableFields,
	/// modifiedFields, rawFields), not in backing fields, so each property below is a typed view
	/// over one collection entry keyed by its column-name constant.
	/// </summary>
	internal class DBCbBatches : RecordWrapperBase, ICacheable
	{
        public DBCbBatches()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatches");
            
            // Declaring a column sets its name and its starting value; the getters unbox with
            // exact casts, so each default must already have the property's type: 0 for int, false
            // for bool, string.Empty for string, a double literal for the two f columns and
            // Defaults.NullDate for dates.
            fieldManager.Declare(IDBATCHES, 0);
            fieldManager.Declare(CBATCHNO, string.Empty);
            fieldManager.Declare(CBATCHDESC, string.Empty);
            fieldManager.Declare(BMODULEGL, false);
            fieldManager.Declare(BMODULEAR, false);
            fieldManager.Declare(BMODULEAP, false);
            fieldManager.Declare(IINPUTTAXID, 0);
            fieldManager.Declare(IINPUTTAXACCID, 0);
            fieldManager.Declare(IOUTPUTTAXID, 0);
            fieldManager.Declare(IOUTPUTTAXACCID, 0);
            fieldManager.Declare(BCALCTAX, false);
            fieldManager.Declare(ITRCODEID, 0);
            fieldManager.Declare(BCLEARBATCH, false);
            fieldManager.Declare(IDATELINEOPT, 0);
            // Dates start as Defaults.NullDate, which Insert and Update send as DBNull, so a new
            // record whose dates are never set writes NULL into those columns.
            fieldManager.Declare(DDEFDATE, Defaults.NullDate);
            fieldManager.Declare(IREFLINEOPT, 0);
            fieldManager.Declare(CDEFREF, string.Empty);
            fieldManager.Declare(IDESCLINEOPT, 0);
            fieldManager.Declare(CDEFDESC, string.Empty);
            fieldManager.Declare(IGLBANKACCID, 0);
            fieldManager.Declare(IGLARACCID, 0);
            fieldManager.Declare(IGLAPACCID, 0);
            fieldManager.Declare(IDEFMODULE, 0);
            fieldManager.Declare(BALLOWDISC, false);
            fieldManager.Declare(IARDISCTRCODEID, 0);
            fieldManager.Declare(IAPDISCTRCODEID, 0);
            fieldManager.Declare(CDISCDESC, string.Empty);
            fieldManager.Declare(BCHECKEDOUT, false);
            fieldManager.Declare(BDUPREFS, false);
            fieldManager.Declare(BPRINTCHEQUE, false);
            fieldManager.Declare(BINCLUDEBANKSTATEMENT, false);
            fieldManager.Declare(IMAXRECUR, 0);
            fieldManager.Declare(IBATCHPOSTED, 0);
            fieldManager.Declare(CBATCHREF, string.Empty);
            // 0.000000 is a double literal; an int default here would fail the (double) unboxing
            // casts in fValidationTotDeposits and fValidationTotPayments.
            fieldManager.Declare(FVALIDATIONTOTDEPOSITS, 0.000000);
            fieldManager.Declare(FVALIDATIONTOTPAYMENTS, 0.000000);
            fieldManager.Declare(ICURRENCYID, 0);
            fieldManager.Declare(BPROMPTGLOBALCHANGES, false);
            fieldManager.Declare(BTRANSDATEONCHEQUE, false);
            fieldManager.Declare(DDATEBATCHCREATED, Defaults.NullDate);
            fieldManager.Declare(IAGENTBATCHCREATED, 0);
            fieldManager.Declare(IAGENTCHECKEDOUT, 0);
            fieldManager.Declare(BAPPLYSETTDISC, false);
            fieldManager.Declare(BALLOWZEROVALUES, false);
            fieldManager.Declare(BARALLOWLINKEDACCOUNTS, false);
            fieldManager.Declare(BINTERBRANCHBATCH, false);
            fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
            fieldManager.Declare(BONLYALLOWFORCURRENCY, false);
            fieldManager.Declare(DPROCESSEDDATE, Defaults.NullDate);
            fieldManager.Declare(BAUTOALLOCBBFORWARD, false);
            fieldManager.Declare(BAUTOALLOCOPENITEM, false);
            fieldManager.Declare(BEFTSEXPORT, false);
            // The five x columns are exposed as plain object properties and start as null rather
            // than as a typed default.
            fieldManager.Declare(XBANKACCATTRIBUTE, null);
            fieldManager.Declare(XARACCATTRIBUTE, null);
            fieldManager.Declare(XAPACCATTRIBUTE, null);
            fieldManager.Declare(XINPUTTAXACCATTRIBUTE, null);
            fieldManager.Declare(XOUTPUTTAXACCATTRIBUTE, null);
            // These branch and audit columns are declared like the rest, but only the branch ID
            // has a setter; the created and modified values can only arrive through readFields.
            fieldManager.Declare(_BTBLCBBATCHES_IBRANCHID, 0);
            fieldManager.Declare(_BTBLCBBATCHES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLCBBATCHES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLCBBATCHES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_BTBLCBBATCHES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_BTBLCBBATCHES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_BTBLCBBATCHES_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(BAUTOALLOCBYREFERENCE, false);
            // IDBATCHES is declared a second time, now with a third argument; the idBatches
            // property and the where clause of Delete() both go through readOnlyFields for this
            // key.
            fieldManager.Declare(IDBATCHES, 0, true);
            
            // tableName and branchIDFieldName are base-class settings; the branch field given here
            // is the column exposed by _btblCbBatches_iBranchID.
            tableName = TABLENAME;
            branchIDFieldName = _BTBLCBBATCHES_IBRANCHID;
        }
        
		/// <summary>
		/// Zero is rejected before any SQL runs; any other value, negatives included, goes to
		/// Get(int), which throws when no row has that key, so a record that is returned has been
		/// filled from a row.
		/// </summary>
		public static DBCbBatches GetRecord(int idBatches)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatches from PK");

            if (idBatches == 0)
                throw new EvolutionDatabaseException("Cannot instantiate CbBatches with idBatches == 0");
            
			DBCbBatches li_dbCbBatches = new DBCbBatches();
			li_dbCbBatches.Get(idBatches);
			return li_dbCbBatches;
		}

		/// <summary>
		/// Wraps the key in a criteria string and hands it to Get(string). The verbatim literal
		/// keeps its line breaks and tabs, which the Trim in the not-found message strips again:
		/// Get(42) searches for idBatches = 42 and, with no match, reports "CbBatches record with
		/// 'idBatches = 42' was not found."
		/// </summary>
		public override void Get(int idBatches)
		{
            //Load the existing Record by a specific primary key
            string criteria = null;
		 criteria = string.Format(@"
				idBatches = {0} 
			", idBatches);

			Get(criteria);
		}

		/// <summary>
		/// criteria is appended as it stands after "where ", so it must be a complete SQL condition
		/// on _btblCbBatches columns. With top 1 and CommandBehavior.SingleRow, when several rows
		/// match only one is loaded, and no order is given to choose which.
		/// </summary>
		public override void Get(string criteria)
		{   
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCbBatches");
			SqlConnection li_sqlConn = dbConn;
	
			SqlCommand li_Cmd = new SqlCommand("select top 1 * from [_btblCbBatches] where ", li_sqlConn);
			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The empty check runs before the connection checks, so a null or empty criteria fails
			// with EvolutionException even when no connection exists.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException(@"Cannot retrieve _btblCbBatches record without criteria");

			li_Cmd.CommandText += criteria;

 			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatches) cannot be retrieved: database connection has not been initialised.");
    		
			// Only a Closed connection is opened, and it is not closed again afterwards, so later
			// commands find it already open.
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();
    		
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so the shared transaction is attached whenever
			// one exists.
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader li_sqlReader = li_Cmd.ExecuteReader(CommandBehavior.SingleRow);
			
			// With no row the reader is closed before throwing, so no open reader is left on the
			// connection; the try/finally below does the same when Read or readFields fails.
			if (!li_sqlReader.HasRows)
			{
				li_sqlReader.Close();
				throw new EvolutionDatabaseException("CbBatches record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				li_sqlReader.Read();
				// readFields is handed the reader after Read has moved it onto the single returned
				// row.
				readFields(li_sqlReader);
			}
			finally
			{
				li_sqlReader.Close();
			}
		}

		/// <summary>
		/// Shorthand for a lookup by where clause alone, with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The table is aliased core, so joins and filters can qualify its columns as core.column.
		/// joins is concatenated as given and needs its own join keyword. filters and order are
		/// tested with Length, so they must be non-null; pass string.Empty for none. For example
		/// GetID("", "cBatchNo = 'B1'", "idBatches desc") runs select top 1 idBatches from
		/// [_btblCbBatches] core where cBatchNo = 'B1' order by idBatches desc.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCbBatches");
			SqlConnection li_sqlConn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idBatches from [_btblCbBatches] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), li_sqlConn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object val = null;
			
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar yields null when no row matches, which is turned into -1 so callers
			// can tell a miss from a real key.
			val = cmd.ExecuteScalar();
			
			if (val == null)
				return -1;

			// (int) is an unboxing cast, so it relies on the idBatches column arriving as a boxed
			// int.
			return (int)val;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Unordered listing with the same joins and filters rules as the three-argument
			// overload.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Returns every column of all matching rows, ordered only when order is non-empty; the
		/// core alias, the Length tests on filters and order, and the concatenation of joins work
		/// as in GetID. There is no explicit Open here because SqlDataAdapter.Fill opens a closed
		/// connection itself and closes it again when done.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblCbBatches");
			SqlConnection li_sqlConn = dbConn;
			SqlCommand li_Cmd = new SqlCommand("select * from [_btblCbBatches] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), li_sqlConn);
			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter li_sqlDataAdapter = new SqlDataAdapter();
			DataTable li_resultsTable = new DataTable();
 
			li_sqlDataAdapter.SelectCommand = li_Cmd;   
					
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;
			
			li_sqlDataAdapter.Fill(li_resultsTable);
			return li_resultsTable;
		}

        [DebuggerStepThrough]
        public void Insert()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCbBatches");
			//Insert the current Record
			SqlConnection li_sqlConn = dbConn;
			SqlCommand li_Cmd = new SqlCommand("", li_sqlConn);
			StringBuilder sql = new StringBuilder();

			// first switches the separator from a leading space to a leading comma, so no comma
			// ever comes before the first name; it is reset before the values list is built.
			bool first = true;

			sql.Append("insert into [_btblCbBatches] (\n");
			
			foreach (string key in writableFields.FieldNames)
			{
				if (first) 
					sql.Append("\t ");
				else
					sql.Append("\t,");
 
 				sql.Append(key + "\n");
				first = false;
			}

			sql.Append(")\nvalues (\n");

			first = true;
			
			foreach (string key in writableFields.FieldNames)
			{
				if (first) 
					sql.Append("\t @");
				else
					sql.Append("\t,@");
					
				sql.Append(key + "\n");
				first = false;
			}
			
		    sql.Append(")\nselect scope_identity() ");
			
			li_Cmd.CommandText = sql.ToString();

			foreach (string key in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate goes out as DBNull.Value so the column is
				// stored as NULL; every other value is sent as it is held in fields.
				if (fields[key] is System.DateTime && (System.DateTime)fields[key] == Defaults.NullDate)
					li_Cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					li_Cmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatches) cannot be inserted: database connection has not been initialised.");
    		
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();
    		
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;

			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value that arrives as decimal, so Convert.ToInt32
			// is used instead of an unboxing cast; the new key is then stored in
			// rawFields[IDBATCHES].
			rawFields[IDBATCHES] = Convert.ToInt32(li_Cmd.ExecuteScalar());
        }

        [DebuggerStepThrough]
        public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblCbBatches");
			if (modifiedFields.Count == 0)
				return;
			//Update the Record
			SqlConnection li_sqlConn = DatabaseContext.DBConnection;
			SqlCommand li_Cmd = new SqlCommand("", li_sqlConn);
			StringBuilder sql = new StringBuilder();

			bool first = true;
			
			sql.Append("update [_btblCbBatches] set\n");

			foreach (string key in modifiedFields.FieldNames)
			{
				if (first) 
					sql.Append("\t ");
				else
					sql.Append("\t,");
                    
				sql.Append(key + " = @" + key + "\n");
				first = false;
			}

			sql.Append("where ");			
			sql.Append("idBatches = @idBatches\n");			

			li_Cmd.CommandText = sql.ToString();
			
			foreach (string key in modifiedFields.FieldNames)
			{
				// Same rule as Insert: Defaults.NullDate is written as NULL.
				if (fields[key] is System.DateTime && (System.DateTime)fields[key] == Defaults.NullDate)
					li_Cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				else
					li_Cmd.Parameters.AddWithValue("@" + key, fields[key]);
			}
				
			li_Cmd.Parameters.AddWithValue("@idBatches", fields[IDBATCHES]);
			
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;

			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
    		
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();

			// With Defaults.OutputSqlToStream set, the command goes to Defaults.AddCommandToStream
			// and is not run here, so the zero-rows check below is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(li_Cmd);
			else
			{
				// Zero affected rows means no row carries this idBatches, and that is raised as an
				// error rather than passed over.
				if (li_Cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatches");
			//Delete the current Record
			SqlConnection li_sqlConn = dbConn;
			SqlCommand li_Cmd = new SqlCommand("", li_sqlConn);
			StringBuilder sql = new StringBuilder();
			
			sql.Append("delete from [_btblCbBatches] where ");

			bool first = true;
			
			foreach (string key in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
 
				sql.Append(key + " = @" + key + "\n");
				first = false;
			}

			li_Cmd.CommandText = sql.ToString();
			
			foreach (string key in readOnlyFields.FieldNames)
				li_Cmd.Parameters.AddWithValue("@" + key, fields[key]);
    		

			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
    		
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();
    		
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;

			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same choice as Update between handing the command to the stream and running it; when
			// it runs, zero affected rows throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(li_Cmd);
			else
			{
				if (li_Cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Deletes by key without loading a record; a key of 0 or one no row has affects no rows,
		/// which throws when the command is actually run.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatches");
			SqlConnection li_sqlConn = dbConn;
			SqlCommand li_Cmd = new SqlCommand("", li_sqlConn);

			li_Cmd.CommandText = @"delete from [_btblCbBatches] 
				where idBatches = @idBatches ";
			
			li_Cmd.Parameters.AddWithValue("@idBatches", idBatches);

			if (li_sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
    		
			if (li_sqlConn.State == ConnectionState.Closed)
				li_sqlConn.Open();
    		
			if (DatabaseContext.DBTransaction != null)
				li_Cmd.Transaction = DatabaseContext.DBTransaction;

			li_Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(li_Cmd);
			else
			{
				if (li_Cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
        #region Fields and properties
        /// <summary>
        /// Given to the base class as tableName in the constructor; the SQL text in this class
        /// writes the table name out in full.
        /// </summary>
        public const String TABLENAME = "_btblCbBatches";

        //Primary key fields
        public const string IDBATCHES = "idBatches";


        /// <summary>
        /// The key is held in readOnlyFields, the collection Delete() builds its where clause from;
        /// Insert stores a newly generated key through rawFields[IDBATCHES].
        /// </summary>
        public int idBatches
        {
            get
            {
 				return (int)readOnlyFields[IDBATCHES]; }
            set
            {
                readOnlyFields[IDBATCHES] = value; }
        }
        
        //Non-Key fields
        public const string CBATCHNO = "cBatchNo";
	
        /// <summary>
        /// null is stored as string.Empty, and a value longer than 50 characters throws before the
        /// field changes: a 51-character value raises EvolutionDatabaseException and the previous
        /// value stays.
        /// </summary>
        public string cBatchNo
        {
            get
            {
                return (string)fields[CBATCHNO]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 50)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchNo' in table '_btblCbBatches' accepts a maximum character length of 50.");
                }
					
                fields[CBATCHNO] = value;
            }
        }
        public const string CBATCHDESC = "cBatchDesc";
	
        /// <summary>
        /// Same null and length rule with a limit of 40 characters.
        /// </summary>
        public string cBatchDesc
        {
            get
            {
                return (string)fields[CBATCHDESC]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 40)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
                }
					
                fields[CBATCHDESC] = value;
            }
        }
        public const string BMODULEGL = "bModuleGL";
	
        public bool bModuleGL
        {
            get
            {
                return (bool)fields[BMODULEGL]; }
            set
            {
                fields[BMODULEGL] = value; }
        }
        public const string BMODULEAR = "bModuleAR";
	
        public bool bModuleAR
        {
            get
            {
                return (bool)fields[BMODULEAR]; }
            set
            {
                fields[BMODULEAR] = value; }
        }
        public const string BMODULEAP = "bModuleAP";
	
        public bool bModuleAP
        {
            get
            {
                return (bool)fields[BMODULEAP]; }
            set
            {
                fields[BMODULEAP] = value; }
        }
        public const string IINPUTTAXID = "iInputTaxID";
	
        public int iInputTaxID
        {
            get
            {
                return (int)fields[IINPUTTAXID]; }
            set
            {
                fields[IINPUTTAXID] = value; }
        }
        public const string IINPUTTAXACCID = "iInputTaxAccID";
	
        public int iInputTaxAccID
        {
            get
            {
                return (int)fields[IINPUTTAXACCID]; }
            set
            {
                fields[IINPUTTAXACCID] = value; }
        }
        public const string IOUTPUTTAXID = "iOutputTaxID";
	
        public int iOutputTaxID
        {
            get
            {
                return (int)fields[IOUTPUTTAXID]; }
            set
            {
                fields[IOUTPUTTAXID] = value; }
        }
        public const string IOUTPUTTAXACCID = "iOutputTaxAccID";
	
        public int iOutputTaxAccID
        {
            get
            {
                return (int)fields[IOUTPUTTAXACCID]; }
            set
            {
                fields[IOUTPUTTAXACCID] = value; }
        }
        public const string BCALCTAX = "bCalcTax";
	
        public bool bCalcTax
        {
            get
            {
                return (bool)fields[BCALCTAX]; }
            set
            {
                fields[BCALCTAX] = value; }
        }
        public const string ITRCODEID = "iTrCodeID";
	
        public int iTrCodeID
        {
            get
            {
                return (int)fields[ITRCODEID]; }
            set
            {
                fields[ITRCODEID] = value; }
        }
        public const string BCLEARBATCH = "bClearBatch";
	
        public bool bClearBatch
        {
            get
            {
                return (bool)fields[BCLEARBATCH]; }
            set
            {
                fields[BCLEARBATCH] = value; }
        }
        public const string IDATELINEOPT = "iDateLineOpt";
	
        public int iDateLineOpt
        {
            get
            {
                return (int)fields[IDATELINEOPT]; }
            set
            {
                fields[IDATELINEOPT] = value; }
        }
        public const string DDEFDATE = "dDefDate";
	
        /// <summary>
        /// A DBNull in the field is reported as Defaults.NullDate, so callers compare with that
        /// value instead of DBNull; assigning Defaults.NullDate makes Insert and Update write NULL.
        /// </summary>
        public DateTime dDefDate
        {
            get
            {
                if (fields[DDEFDATE] == System.DBNull.Value)
                    return (DateTime)Defaults.NullDate;
                else
                    return (DateTime)fields[DDEFDATE]; }
            set
            {
                fields[DDEFDATE] = value; }
        }
        public const string IREFLINEOPT = "iRefLineOpt";
	
        public int iRefLineOpt
        {
            get
            {
                return (int)fields[IREFLINEOPT]; }
            set
            {
                fields[IREFLINEOPT] = value; }
        }
        public const string CDEFREF = "cDefRef";
	
        /// <summary>
        /// The limit here is 20 characters; null still becomes string.Empty.
        /// </summary>
        public string cDefRef
        {
            get
            {
                return (string)fields[CDEFREF]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 20)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefRef' in table '_btblCbBatches' accepts a maximum character length of 20.");
                }
					
                fields[CDEFREF] = value;
            }
        }
        public const string IDESCLINEOPT = "iDescLineOpt";
	
        public int iDescLineOpt
        {
            get
            {
                return (int)fields[IDESCLINEOPT]; }
            set
            {
                fields[IDESCLINEOPT] = value; }
        }
        public const string CDEFDESC = "cDefDesc";
	
        /// <summary>
        /// Same null and length rule with a limit of 40 characters.
        /// </summary>
        public string cDefDesc
        {
            get
            {
                return (string)fields[CDEFDESC]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 40)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
                }
					
                fields[CDEFDESC] = value;
            }
        }
        public const string IGLBANKACCID = "iGLBankAccID";
	
        public int iGLBankAccID
        {
            get
            {
                return (int)fields[IGLBANKACCID]; }
            set
            {
                fields[IGLBANKACCID] = value; }
        }
        public const string IGLARACCID = "iGLARAccID";
	
        public int iGLARAccID
        {
            get
            {
                return (int)fields[IGLARACCID]; }
            set
            {
                fields[IGLARACCID] = value; }
        }
        public const string IGLAPACCID = "iGLAPAccID";
	
        public int iGLAPAccID
        {
            get
            {
                return (int)fields[IGLAPACCID]; }
            set
            {
                fields[IGLAPACCID] = value; }
        }
        public const string IDEFMODULE = "iDefModule";
	
        public int iDefModule
        {
            get
            {
                return (int)fields[IDEFMODULE]; }
            set
            {
                fields[IDEFMODULE] = value; }
        }
        public const string BALLOWDISC = "bAllowDisc";
	
        public bool bAllowDisc
        {
            get
            {
                return (bool)fields[BALLOWDISC]; }
            set
            {
                fields[BALLOWDISC] = value; }
        }
        public const string IARDISCTRCODEID = "iARDiscTrCodeID";
	
        public int iARDiscTrCodeID
        {
            get
            {
                return (int)fields[IARDISCTRCODEID]; }
            set
            {
                fields[IARDISCTRCODEID] = value; }
        }
        public const string IAPDISCTRCODEID = "iAPDiscTrCodeID";
	
        public int iAPDiscTrCodeID
        {
            get
            {
                return (int)fields[IAPDISCTRCODEID]; }
            set
            {
                fields[IAPDISCTRCODEID] = value; }
        }
        public const string CDISCDESC = "cDiscDesc";
	
        /// <summary>
        /// Same null and length rule with a limit of 40 characters.
        /// </summary>
        public string cDiscDesc
        {
            get
            {
                return (string)fields[CDISCDESC]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 40)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDiscDesc' in table '_btblCbBatches' accepts a maximum character length of 40.");
                }
					
                fields[CDISCDESC] = value;
            }
        }
        public const string BCHECKEDOUT = "bCheckedOut";
	
        public bool bCheckedOut
        {
            get
            {
                return (bool)fields[BCHECKEDOUT]; }
            set
            {
                fields[BCHECKEDOUT] = value; }
        }
        public const string BDUPREFS = "bDupRefs";
	
        public bool bDupRefs
        {
            get
            {
                return (bool)fields[BDUPREFS]; }
            set
            {
                fields[BDUPREFS] = value; }
        }
        public const string BPRINTCHEQUE = "bPrintCheque";
	
        public bool bPrintCheque
        {
            get
            {
                return (bool)fields[BPRINTCHEQUE]; }
            set
            {
                fields[BPRINTCHEQUE] = value; }
        }
        public const string BINCLUDEBANKSTATEMENT = "bIncludeBankStatement";
	
        public bool bIncludeBankStatement
        {
            get
            {
                return (bool)fields[BINCLUDEBANKSTATEMENT]; }
            set
            {
                fields[BINCLUDEBANKSTATEMENT] = value; }
        }
        public const string IMAXRECUR = "iMaxRecur";
	
        public int iMaxRecur
        {
            get
            {
                return (int)fields[IMAXRECUR]; }
            set
            {
                fields[IMAXRECUR] = value; }
        }
        public const string IBATCHPOSTED = "iBatchPosted";
	
        public int iBatchPosted
        {
            get
            {
                return (int)fields[IBATCHPOSTED]; }
            set
            {
                fields[IBATCHPOSTED] = value; }
        }
        public const string CBATCHREF = "cBatchRef";
	
        /// <summary>
        /// Same null and length rule as cBatchNo, with a limit of 50 characters.
        /// </summary>
        public string cBatchRef
        {
            get
            {
                return (string)fields[CBATCHREF]; }
            set
            {
				if (value == null)
				{   
					value = string.Empty;
				}
				else if (value.Length > 50)
				{   
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRef' in table '_btblCbBatches' accepts a maximum character length of 50.");
                }
					
                fields[CBATCHREF] = value;
            }
        }
        public const string FVALIDATIONTOTDEPOSITS = "fValidationTotDeposits";
	
        /// <summary>
        /// Unboxes with (double), which depends on the double default from the constructor or a
        /// double read from the row.
        /// </summary>
        public double fValidationTotDeposits
        {
            get
            {
                return (double)fields[FVALIDATIONTOTDEPOSITS]; }
            set
            {
                fields[FVALIDATIONTOTDEPOSITS] = value; }
        }
        public const string FVALIDATIONTOTPAYMENTS = "fValidationTotPayments";
	
        public double fValidationTotPayments
        {
            get
            {
                return (double)fields[FVALIDATIONTOTPAYMENTS]; }
            set
            {
                fields[FVALIDATIONTOTPAYMENTS] = value; }
        }
        public const string ICURRENCYID = "iCurrencyID";
	
        public int iCurrencyID
        {
            get
            {
                return (int)fields[ICURRENCYID]; }
            set
            {
                fields[ICURRENCYID] = value; }
        }
        public const string BPROMPTGLOBALCHANGES = "bPromptGlobalChanges";
	
        public bool bPromptGlobalChanges
        {
            get
            {
                return (bool)fields[BPROMPTGLOBALCHANGES]; }
            set
            {
                fields[BPROMPTGLOBALCHANGES] = value; }
        }
        public const string BTRANSDATEONCHEQUE = "bTransDateOnCheque";
	
        public bool bTransDateOnCheque
        {
            get
            {
                return (bool)fields[BTRANSDATEONCHEQUE]; }
            set
            {
                fields[BTRANSDATEONCHEQUE] = value; }
        }
        public const string DDATEBATCHCREATED = "dDateBatchCreated";
	
        /// <summary>
        /// Same DBNull-to-Defaults.NullDate rule as dDefDate.
        /// </summary>
        public DateTime dDateBatchCreated
        {
            get
            {
                if (fields[DDATEBATCHCREATED] == System.DBNull.Value)
                    return (DateTime)Defaults.NullDate;
                else
                    return (DateTime)fields[DDATEBATCHCREATED]; }
            set
            {
                fields[DDATEBATCHCREATED] = value; }
        }
        public const string IAGENTBATCHCREATED = "iAgentBatchCreated";
	
        public int iAgentBatchCreated
        {
            get
            {
                return (int)fields[IAGENTBATCHCREATED]; }
            set
            {
                fields[IAGENTBATCHCREATED] = value; }
        }
        public const string IAGENTCHECKEDOUT = "iAgentCheckedOut";
	
        public int iAgentCheckedOut
        {
            get
            {
                return (int)fields[IAGENTCHECKEDOUT]; }
            set
            {
                fields[IAGENTCHECKEDOUT] = value; }
        }
        public const string BAPPLYSETTDISC = "bApplySettDisc";
	
        public bool bApplySettDisc
        {
            get
            {
                return (bool)fields[BAPPLYSETTDISC]; }
            set
            {
                fields[BAPPLYSETTDISC] = value; }
        }
        public const string BALLOWZEROVALUES = "bAllowZeroValues";
	
        public bool bAllowZeroValues
        {
            get
            {
                return (bool)fields[BALLOWZEROVALUES]; }
            set
            {
                fields[BALLOWZEROVALUES] = value; }
        }
        public const string BARALLOWLINKEDACCOUNTS = "bARAllowLinkedAccounts";
	
        public bool bARAllowLinkedAccounts
        {
            get
            {
                return (bool)fields[BARALLOWLINKEDACCOUNTS]; }
            set
            {
                fields[BARALLOWLINKEDACCOUNTS] = value; }
        }
        public const string BINTERBRANCHBATCH = "bInterBranchBatch";
	
        public bool bInterBranchBatch
        {
            get
            {
                return (bool)fields[BINTERBRANCHBATCH]; }
            set
            {
                fields[BINTERBRANCHBATCH] = value; }
        }
        public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
	
        public int iBranchLoanAccountID
        {
            get
            {
                return (int)fields[IBRANCHLOANACCOUNTID]; }
            set
            {
                fields[IBRANCHLOANACCOUNTID] = value; }
        }
        public const string BONLYALLOWFORCURRENCY = "bOnlyAllowForCurrency";
	
        public bool bOnlyAllowForCurrency
        {
            get
            {
                return (bool)fields[BONLYALLOWFORCURRENCY]; }
            set
            {
                fields[BONLYALLOWFORCURRENCY] = value; }
        }
        public const string DPROCESSEDDATE = "dProcessedDate";
	
        /// <summary>
        /// Same DBNull-to-Defaults.NullDate rule as dDefDate.
        /// </summary>
        public DateTime dProcessedDate
        {
            get
            {
                if (fields[DPROCESSEDDATE] == System.DBNull.Value)
                    return (DateTime)Defaults.NullDate;
                else
                    return (DateTime)fields[DPROCESSEDDATE]; }
            set
            {
                fields[DPROCESSEDDATE] = value; }
        }
        public const string BAUTOALLOCBBFORWARD = "bAutoAllocBBForward";
	
        public bool bAutoAllocBBForward
        {
            get
            {
                return (bool)fields[BAUTOALLOCBBFORWARD]; }
            set
            {
                fields[BAUTOALLOCBBFORWARD] = value; }
        }
        public const string BAUTOALLOCOPENITEM = "bAutoAllocOpenItem";
	
        public bool bAutoAllocOpenItem
        {
            get
            {
                return (bool)fields[BAUTOALLOCOPENITEM]; }
            set
            {
                fields[BAUTOALLOCOPENITEM] = value; }
        }
        public const string BEFTSEXPORT = "bEFTSExport";
	
        public bool bEFTSExport
        {
            get
            {
                return (bool)fields[BEFTSEXPORT]; }
            set
            {
                fields[BEFTSEXPORT] = value; }
        }
        public const string XBANKACCATTRIBUTE = "xBankAccAttribute";
	
        /// <summary>
        /// Held as a plain object with no conversion or length check; whatever is assigned is what
        /// Insert and Update pass to AddWithValue.
        /// </summary>
        public object xBankAccAttribute
        {
            get
            {
                return (object)fields[XBANKACCATTRIBUTE]; }
            set
            {
                fields[XBANKACCATTRIBUTE] = value; }
        }
        public const string XARACCATTRIBUTE = "xARAccAttribute";
	
        public object xARAccAttribute
        {
            get
            {
                return (object)fields[XARACCATTRIBUTE]; }
            set
            {
                fields[XARACCATTRIBUTE] = value; }
        }
        public const string XAPACCATTRIBUTE = "xAPAccAttribute";
	
        public object xAPAccAttribute
        {
            get
            {
                return (object)fields[XAPACCATTRIBUTE]; }
            set
            {
                fields[XAPACCATTRIBUTE] = value; }
        }
        public const string XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";
	
        public object xInputTaxAccAttribute
        {
            get
            {
                return (object)fields[XINPUTTAXACCATTRIBUTE]; }
            set
            {
                fields[XINPUTTAXACCATTRIBUTE] = value; }
        }
        public const string XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";
	
        public object xOutputTaxAccAttribute
        {
            get
            {
                return (object)fields[XOUTPUTTAXACCATTRIBUTE]; }
            set
            {
                fields[XOUTPUTTAXACCATTRIBUTE] = value; }
        }
        public const string _BTBLCBBATCHES_IBRANCHID = "_btblCbBatches_iBranchID";
	
        /// <summary>
        /// This is the column named to the base class as branchIDFieldName in the constructor.
        /// </summary>
        public int _btblCbBatches_iBranchID
        {
            get
            {
                return (int)fields[_BTBLCBBATCHES_IBRANCHID]; }
            set
            {
                fields[_BTBLCBBATCHES_IBRANCHID] = value; }
        }
        public const string _BTBLCBBATCHES_DCREATEDDATE = "_btblCbBatches_dCreatedDate";
	
        /// <summary>
        /// Getter only, so the value can come only from a row read through readFields; a DBNull
        /// there is reported as Defaults.NullDate.
        /// </summary>
        public DateTime _btblCbBatches_dCreatedDate
        {
            get
            {
                if (fields[_BTBLCBBATCHES_DCREATEDDATE] == System.DBNull.Value)
                    return (DateTime)Defaults.NullDate;
                else
                    return (DateTime)fields[_BTBLCBBATCHES_DCREATEDDATE]; }
        }
        public const string _BTBLCBBATCHES_DMODIFIEDDATE = "_btblCbBatches_dModifiedDate";
	
        public DateTime _btblCbBatches_dModifiedDate
        {
            get
            {
                if (fields[_BTBLCBBATCHES_DMODIFIEDDATE] == System.DBNull.Value)
                    return (DateTime)Defaults.NullDate;
                else
                    return (DateTime)fields[_BTBLCBBATCHES_DMODIFIEDDATE]; }
        }
        public const string _BTBLCBBATCHES_ICREATEDBRANCHID = "_btblCbBatches_iCreatedBranchID";
	
        /// <summary>
        /// Getter only, like the other created and modified audit properties, so it reflects the
        /// last row read.
        /// </summary>
        public int _btblCbBatches_iCreatedBranchID
        {
            get
            {
                return (int)fields[_BTBLCBBATCHES_ICREATEDBRANCHID]; }
        }
        public const string _BTBLCBBATCHES_IMODIFIEDBRANCHID = "_btblCbBatches_iModifiedBranchID";
	
        public int _btblCbBatches_iModifiedBranchID
        {
            get
            {
                return (int)fields[_BTBLCBBATCHES_IMODIFIEDBRANCHID]; }
        }
        public const string _BTBLCBBATCHES_ICREATEDAGENTID = "_btblCbBatches_iCreatedAgentID";
	
        public int _btblCbBatches_iCreatedAgentID
        {
            get
            {
                return (int)fields[_BTBLCBBATCHES_ICREATEDAGENTID]; }
        }
        public const string _BTBLCBBATCHES_IMODIFIEDAGENTID = "_btblCbBatches_iModifiedAgentID";
	
        public int _btblCbBatches_iModifiedAgentID
        {
            get
            {
                return (int)fields[_BTBLCBBATCHES_IMODIFIEDAGENTID]; }
        }
        public const string BAUTOALLOCBYREFERENCE = "bAutoAllocByReference";
	
        public bool bAutoAllocByReference
        {
            get
            {
                return (bool)fields[BAUTOALLOCBYREFERENCE]; }
            set
            {
                fields[BAUTOALLOCBYREFERENCE] = value; }
        }
		#endregion

        /// <summary>
        /// MemberwiseClone copies references, so the copy would still point at the original's
        /// FieldCollectionManager; it gets its own cloned manager, and mapFieldManager is called on
        /// the copy only after that manager is assigned.
        /// </summary>
        public override object Clone()
        {
			DBCbBatches li_dbCbBatches = (this.MemberwiseClone() as DBCbBatches);
			li_dbCbBatches.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			li_dbCbBatches.mapFieldManager();
			return li_dbCbBatches;
        }
	}
}
