/*
 * Maps rows of the VenDef table to an object whose column values live in field collections
 * inherited from RecordWrapperBase, with typed properties that read and write those entries.
 * Instance Get loads one row by id or by criteria text, and GetRecord is constructor plus Get. The
 * static GetID and List run queries that callers extend with joins, filter and order text. Insert,
 * Update and the instance Delete write back using writableFields, modifiedFields and
 * readOnlyFields, and Insert and Update turn Defaults.NullDate into SQL NULL. Every command uses
 * DatabaseContext.DefaultCommandTimeout and joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// The constants below serve both as column names in the generated SQL and as keys into the
    /// inherited field collections.
    /// </summary>
    internal class DBVenDef : RecordWrapperBase, ICacheable
	{
		#region Table Fields
		/// <summary>
		/// TABLENAME is handed to the base as tableName, but the SQL strings below spell [VenDef]
		/// out directly, so renaming the table means changing both.
		/// </summary>
		public const string TABLENAME = "VenDef";
		public const string IDVENDEF = "idVenDef";
		public const string AUTOYN = "AutoYN";
		public const string AUTOLENGTH = "AutoLength";
		public const string AUTOALPHALENGTH = "AutoAlphaLength";
		public const string UPPERACCNO = "UpperAccNo";
		public const string FORCEPROJECT = "ForceProject";
		public const string DEFAULTTXDESC = "DefaultTxDesc";
		public const string LATESTVDPRICE = "LatestVDPrice";
		public const string FILTERSTARTLENGTH = "FilterStartLength";
		public const string ITAXRATEIDNOCHARGE = "iTaxRateIdNoCharge";
		public const string IPEXTRCODEID = "iPEXTrCodeID";
		public const string ILEXTRCODEID = "iLEXTrCodeID";
		public const string FTAXPROMPTAMOUNT = "fTaxPromptAmount";
		public const string IDELADDRESSCODEID1 = "iDelAddressCodeID1";
		public const string IDELADDRESSCODEID2 = "iDelAddressCodeID2";
		public const string BUSEALLOCSTOREDPROC = "bUseAllocStoredProc";
		public const string BINVTXCHECKACCAFTERCHANGE = "bInvTxCheckAccAfterChange";
		public const string IEFTSLAYOUTID = "iEFTSLayoutID";
		public const string CEFTSPATHOUTFILE = "cEFTSPathOutFile";
		public const string IDEFAULTTERMID = "iDefaultTermID";
		public const string IREVPROFITACC = "iRevProfitAcc";
		public const string IREVLOSSACC = "iRevLossAcc";
		public const string IPROVFORREVACC = "iProvForRevAcc";
		public const string IREMITBATCHMANAGEOPT = "iRemitBatchManageOpt";
		/// <summary>
		/// This column is also passed to the base as branchIDFieldName in the constructor.
		/// </summary>
		public const string VENDEF_IBRANCHID = "VenDef_iBranchID";
		public const string VENDEF_DCREATEDDATE = "VenDef_dCreatedDate";
		public const string VENDEF_DMODIFIEDDATE = "VenDef_dModifiedDate";
		public const string VENDEF_ICREATEDBRANCHID = "VenDef_iCreatedBranchID";
		public const string VENDEF_IMODIFIEDBRANCHID = "VenDef_iModifiedBranchID";
		public const string VENDEF_ICREATEDAGENTID = "VenDef_iCreatedAgentID";
		public const string VENDEF_IMODIFIEDAGENTID = "VenDef_iModifiedAgentID";
		public const string IPDAGENTID = "iPDAgentID";
		public const string IPDPROMPTOPT = "iPDPromptOpt";
		public const string DPDLASTPROMPT = "dPDLastPrompt";
		public const string CEFTSFILENAME = "cEFTSFileName";
		public const string BEFTSAUTONUMBERS = "bEFTSAutoNumbers";
		public const string IEFTSPADLENGTH = "iEFTSPadLength";
		public const string CEFTSPREFIX = "cEFTSPrefix";
		#endregion
		
		
		public DBVenDef()
			: base()
		{
            // Trace output is written only when Defaults.TraceSwitch is at verbose level; the same
            // call opens every method below.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenDef");
            

			// The type of each default decides what the property getters later unbox: 0 for int,
			// 0.0 for double, false for bool, string.Empty for strings and Defaults.NullDate for
			// dates. A default whose type differs from the getter's cast would throw
			// InvalidCastException on the first read of a new instance.
			fieldManager.Declare(IDVENDEF, 0);
			fieldManager.Declare(AUTOYN, string.Empty);
			fieldManager.Declare(AUTOLENGTH, 0);
			fieldManager.Declare(AUTOALPHALENGTH, 0);
			fieldManager.Declare(UPPERACCNO, string.Empty);
			fieldManager.Declare(FORCEPROJECT, false);
			fieldManager.Declare(DEFAULTTXDESC, false);
			fieldManager.Declare(LATESTVDPRICE, false);
			fieldManager.Declare(FILTERSTARTLENGTH, 0);
			fieldManager.Declare(ITAXRATEIDNOCHARGE, 0);
			fieldManager.Declare(IPEXTRCODEID, 0);
			fieldManager.Declare(ILEXTRCODEID, 0);
			fieldManager.Declare(FTAXPROMPTAMOUNT, 0.0);
			fieldManager.Declare(IDELADDRESSCODEID1, 0);
			fieldManager.Declare(IDELADDRESSCODEID2, 0);
			fieldManager.Declare(BUSEALLOCSTOREDPROC, false);
			fieldManager.Declare(BINVTXCHECKACCAFTERCHANGE, false);
			fieldManager.Declare(IEFTSLAYOUTID, 0);
			fieldManager.Declare(CEFTSPATHOUTFILE, string.Empty);
			fieldManager.Declare(IDEFAULTTERMID, 0);
			fieldManager.Declare(IREVPROFITACC, 0);
			fieldManager.Declare(IREVLOSSACC, 0);
			fieldManager.Declare(IPROVFORREVACC, 0);
			fieldManager.Declare(IREMITBATCHMANAGEOPT, 0);
			fieldManager.Declare(VENDEF_IBRANCHID, 0);
			// Dates start at Defaults.NullDate, which Insert and Update send as NULL, so an
			// untouched date among the written fields is stored as NULL.
			fieldManager.Declare(VENDEF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(VENDEF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(VENDEF_ICREATEDBRANCHID, 0);
			fieldManager.Declare(VENDEF_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(VENDEF_ICREATEDAGENTID, 0);
			fieldManager.Declare(VENDEF_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IPDAGENTID, 0);
			fieldManager.Declare(IPDPROMPTOPT, 0);
			fieldManager.Declare(DPDLASTPROMPT, Defaults.NullDate);
			fieldManager.Declare(CEFTSFILENAME, string.Empty);
			fieldManager.Declare(BEFTSAUTONUMBERS, false);
			fieldManager.Declare(IEFTSPADLENGTH, 0);
			fieldManager.Declare(CEFTSPREFIX, string.Empty);
			// idVenDef is declared a second time, now with a third argument of true. The idVenDef
			// property reads this field from readOnlyFields, and the instance Delete builds its
			// where clause from readOnlyFields.
			fieldManager.Declare(IDVENDEF, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = VENDEF_IBRANCHID;

		}

		#region Factory

		/// <summary>
        /// Creates a VenDef instance and reads it from the database.
        /// </summary>
        /// <returns>A DBVenDef object.</returns>
		public static DBVenDef GetRecord(int idVenDef)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenDef from PK");
            

			// Zero is idVenDef's declared default and is rejected before any query. Other ids that
			// match no row fail in Get with a not-found exception.
			if (idVenDef == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate VenDef with idVenDef == 0");

			DBVenDef obj = new DBVenDef();
			// Get throws when no row matches, so GetRecord never returns an object that has not
			// been loaded.
			obj.Get(idVenDef);

			return obj;
		}

		#endregion


		#region Methods

		/// <summary>
		/// Gets a specific resultset from the database based on a record id.
        /// </summary>
        /// <param name="idVenDef">The unique id for this record.</param>
		public override void Get(int idVenDef)
		{
			// The id is formatted into the text as a plain integer. For example, 5 gives the
			// criteria "idVenDef = 5" surrounded by whitespace, which Get(string) appends after
			// "where ".
			string where = null;
			where = string.Format(@"
				idVenDef = {0} 
			", idVenDef);
			Get(where);
		}

        /// <summary>
        /// Gets a specific resultset from the database based on criteria.
        /// </summary>
        /// <param name="criteria">The criteria used to retrieve the record.</param>
        public override void Get(string criteria)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting VenDef");
            
            // The connection comes from a static member of the base class, so every method here
            // that reads it shares one connection and its open state.
            SqlConnection dbConn = RecordWrapperBase.dbConn;

            // SqlCommand accepts a null connection, so building the command first is harmless, and
            // the explicit null check further down reports a missing connection.
            SqlCommand dbCmd = new SqlCommand("select top 1 * from [VenDef] where ", dbConn);
            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
            
            // Null or empty criteria are refused because the command text ends in "where " and
            // would otherwise be incomplete SQL.
            if (string.IsNullOrEmpty(criteria)) 
                throw new EvolutionException("Cannot retrieve VenDef record without criteria");

            // criteria is appended as text, not as a parameter, so any literal in it must already
            // be valid SQL.
            dbCmd.CommandText += criteria;

            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record (VenDef) cannot be retrieved: database connection has not been initialised.");

            // Only a Closed connection is opened, and this method does not close it afterwards, so
            // later calls find it open.
            if (dbConn.State == ConnectionState.Closed) 
                dbConn.Open();

            // SqlClient rejects a command on a connection with a pending local transaction unless
            // its Transaction property is set, so the ambient transaction must be attached here.
            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

            // "top 1" already limits the result to one row. Because the text has no order by, the
            // server chooses which row comes back when several match.
            SqlDataReader dbRead = dbCmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing because the finally below only guards the read
			// path, and an open reader blocks further commands on the same connection. The message
			// trims the criteria, so id 5 reports 'idVenDef = 5'.
			if (!dbRead.HasRows)
            {
                dbRead.Close();
                throw new EvolutionDatabaseException("VenDef record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                // Read positions the reader on the single row before readFields from the base
                // class consumes it.
                dbRead.Read();
                readFields(dbRead);
            }
            finally
            {
                dbRead.Close();
            }
		}

        /// <summary>
        /// Gets a single primary key id from the database based on unique criteria.
        /// </summary>
        /// <param name="criteria">The unique criteria used to retrieve the record's id.</param>
        /// <returns>The id of the record that matches the criteria.</returns>
        [DebuggerStepThroughAttribute()]
        public static int GetID(string criteria)
        {
            // Empty joins and order leave a plain "select top 1 idVenDef from [VenDef] core where
            // criteria". criteria may name columns directly or as core.column, and it must not be
            // null because its Length is read.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Gets a single primary key id from the database based on the filters and order provided.
        /// </summary>
        /// <param name="filters">The filter criteria that will be combined to build the SQL query's where clause.</param>
        /// <param name="order">The columns to order by.</param>
        /// <returns>The id of the record that matches the filters and order provided.</returns>
        [DebuggerStepThroughAttribute()]
        public static int GetID(string joins, string filters, string order)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from VenDef");
            
			SqlConnection dbConn = RecordWrapperBase.dbConn;
            
            // The pieces are joined as text. joins follows the alias core directly, and " where "
            // and " order by " are added only for non-empty filters and order. For example, joins
            // "", filters "AutoYN = 'Y'" and order "idVenDef desc" give "select top 1 idVenDef
            // from [VenDef] core  where AutoYN = 'Y' order by idVenDef desc". Null filters or
            // order throw NullReferenceException on Length, while null joins concatenates as empty
            // text.
            var dbCmd = new SqlCommand(
				"select top 1 " + 
                        "idVenDef " + 
				"from [VenDef] core " + 
                joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
                (order.Length > 0 ? " order by " + order : string.Empty), 
                dbConn);

            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                   
            // This check must come before the State access below, which would otherwise throw
            // NullReferenceException.
            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object result = null;

            if (dbConn.State == ConnectionState.Closed) 
                dbConn.Open();

            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

            // ExecuteScalar returns the first column of the first row, or null when no row
            // matches.
            result = dbCmd.ExecuteScalar();

            // No match yields -1 rather than 0 or an exception, so callers test for -1. The
            // unboxing cast needs idVenDef to arrive as a boxed int.
            if (result == null)
                return -1;
            else
                return (int) result;
		}

        /// <summary>
		/// Lists records in the database.
		/// </summary>
        /// <param name="filters">The filter criteria that will be combined to build the SQL query's where clause.</param>
        /// <returns>A DataTable containing a resultset.</returns>
		[DebuggerStepThroughAttribute()]
		public static DataTable List(string joins, string filters)
		{
            // With an empty order, the rows come back in whatever order the server chooses.
            return List(joins, filters, string.Empty);
        }

		/// <summary>
		/// Lists records in the database.
		/// </summary>
		/// <param name="filters">The filter criteria that will be combined to build the SQL query's where clause.</param>
		/// <param name="order">The columns to order by.</param>
		/// <returns>A DataTable containing a resultset.</returns>
		[DebuggerStepThroughAttribute()]
		public static DataTable List(string joins, string filters, string order)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing VenDef");
            
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			// select * also returns the columns of any joined tables, so the DataTable can hold
			// more columns than the constants above.
			var dbCmd = new SqlCommand(
				"select * " + 
				"from [VenDef] core " + 
                joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
                (order.Length > 0 ? " order by " + order : string.Empty), 
                dbConn);

            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


            // List neither checks nor opens the connection. SqlDataAdapter.Fill opens a closed
            // connection itself, closes it again afterwards, and leaves an already open one open.
            SqlDataAdapter dbAdapter = new SqlDataAdapter();
            DataTable results = new DataTable();
            
            dbAdapter.SelectCommand = dbCmd;

            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

			// When no rows match, Fill still creates the result columns and leaves the table with
			// zero rows.
			dbAdapter.Fill(results);
            
            return results;
		}

		/// <summary>
		/// Saves the current values to the database as a new record.
		/// </summary>
		[DebuggerStepThroughAttribute()]
		public void Insert()
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into VenDef");
            
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			// writableFields is walked twice in the same order, once for column names and once for
			// @-prefixed parameter names, so each column lines up with its value. For fields A and
			// B the text is "insert into [VenDef] (A, B) values (@A, @B) select scope_identity()",
			// except that tabs, newlines and leading commas stand where spaces are shown.
			StringBuilder sqlInsert = new StringBuilder(); 

			sqlInsert.Append("insert into [VenDef] (\n");
		
			// first gives the opening name a space instead of a leading comma. It is reset before
			// the second loop for the same reason.
			bool first = true;
		
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) 
					sqlInsert.Append("\t ");
				else 
					sqlInsert.Append("\t,");
			
				sqlInsert.Append(fieldName + "\n");
			
				first = false;
			}
			
			sqlInsert.Append(")\nvalues (\n");

			first = true;
		
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) 
					sqlInsert.Append("\t @"); 
				else 
					sqlInsert.Append("\t,@");
				
				sqlInsert.Append(fieldName + "\n");
				
				first = false;
			}			
		
			// scope_identity() returns the identity value created by this insert in the current
			// scope, and ExecuteScalar picks it up below.
			sqlInsert.Append(")\nselect scope_identity() ");
		
			dbCmd.CommandText = sqlInsert.ToString();
			
			// Values come from fields under the same names. A DateTime equal to Defaults.NullDate
			// is sent as DBNull, so the column stores NULL, which the date getters turn back into
			// NullDate.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) &&
					((DateTime) fields[fieldName] == Defaults.NullDate))
					dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record (VenDef) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open(); 

            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

			// Insert has no Defaults.OutputSqlToStream branch, so unlike Update and Delete it
			// always executes.
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used instead of an
			// unboxing cast. The new id is written to rawFields, not through the idVenDef
			// property.
			rawFields[IDVENDEF] = Convert.ToInt32(dbCmd.ExecuteScalar());
		}

		/// <summary>
		/// Saves the current values as an update to the existing record in the database.
		/// </summary>
		[DebuggerStepThroughAttribute()]
		public void Update()
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating VenDef");

            // With nothing modified, no SQL is built or sent, and no check is made that the row
            // still exists.
            if (modifiedFields.Count == 0) return;
			
			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods read RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			StringBuilder sqlUpdate = new StringBuilder(); 

			sqlUpdate.Append("update [VenDef] set\n");
		
			bool first = true;
		
			// Only columns in modifiedFields are written. For modified X and Y the text is "update
			// [VenDef] set X = @X, Y = @Y where idVenDef = @idVenDef", with newlines and leading
			// commas.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first) 
					sqlUpdate.Append("\t ");
				else 
					sqlUpdate.Append("\t,");
				
				sqlUpdate.Append(fieldName + " = @" + fieldName + "\n");
			
				first = false;
			}

			sqlUpdate.Append("where ");
			sqlUpdate.Append("idVenDef = @idVenDef\n");

			dbCmd.CommandText = sqlUpdate.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) &&
					((DateTime) fields[fieldName] == Defaults.NullDate))
					dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key value is taken from fields[IDVENDEF], not from readOnlyFields, which the
			// idVenDef property uses.
			dbCmd.Parameters.AddWithValue("@idVenDef", fields[IDVENDEF]);
			
            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open(); 
				
			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream instead of running, so this method makes no database
			// change and no row-count check.
			if (Defaults.OutputSqlToStream) 
                Defaults.AddCommandToStream(dbCmd);
			else  
			{
				// Zero affected rows means no row with this idVenDef exists, for example because
				// it was deleted after loading, and this is raised as an exception.
				if (dbCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

        /// <summary>
		/// Deletes the currently loaded record from the database.
        /// </summary>
		[DebuggerStepThroughAttribute()]
		public void Delete()
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenDef");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			StringBuilder sqlDelete = new StringBuilder(); 
			// The where clause compares every read-only field, joined by "and". If idVenDef is the
			// only one, the text is "delete from [VenDef] where idVenDef = @idVenDef".
			sqlDelete.Append("delete from [VenDef] where ");

			bool first = true;
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!first)
                    sqlDelete.Append("\n\t and ");

                sqlDelete.Append(fieldName + " = @" + fieldName + "\n");

                first = false;
            }
			
			dbCmd.CommandText = sqlDelete.ToString();
			
			// Names come from readOnlyFields but values from fields. No NullDate conversion is
			// applied here, unlike in Insert and Update.
			foreach (string fieldName in readOnlyFields.FieldNames)
				dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open(); 

            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // As in Update, stream output replaces execution, and zero affected rows raises an
            // exception.
            if (Defaults.OutputSqlToStream) 
                Defaults.AddCommandToStream(dbCmd);
            else 
            {
                if (dbCmd.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

        /// <summary>
		/// Deletes a record from the database.
        /// </summary>
        /// <param name="idVenDef">The unique id for the record.</param>
        [DebuggerStepThroughAttribute()]
        public static void Delete(int idVenDef)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenDef");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            
            SqlCommand dbCmd = new SqlCommand("", dbConn);

			// The id travels as a parameter here, unlike Get(int), which formats it into the text.
			// An id of 0 is not rejected; if no row has it, the row-count check below throws.
			dbCmd.CommandText = @"delete from [VenDef] 
				where idVenDef = @idVenDef ";
			dbCmd.Parameters.AddWithValue("@idVenDef", idVenDef);

            if (dbConn == null) 
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open(); 

            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;

            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream) 
                Defaults.AddCommandToStream(dbCmd);
            else 
            {
                if (dbCmd.ExecuteNonQuery() == 0)
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		#endregion
		
		#region Properties

			/// <summary>
			/// Reads and writes through readOnlyFields, where the other properties use fields.
			/// </summary>
			public int idVenDef
			{
				get {return (int) readOnlyFields[IDVENDEF];}
                set {readOnlyFields[IDVENDEF] = value; }
			}

			/// <summary>
			/// Null is stored as an empty string. Anything over one character throws before the
			/// field changes, so "YN" leaves the old value in place.
			/// </summary>
			public string AutoYN
			{
				get {return (string) fields[AUTOYN];}
                set {if (value == null)
                        {value = string.Empty;}
				else if (value.Length>1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'AutoYN' in table 'VenDef' accepts a maximum character length of 1.");
				fields[AUTOYN] = value;}
			}

			public int AutoLength
			{
				get {return (int) fields[AUTOLENGTH];}
                set {fields[AUTOLENGTH] = value; }
			}

			public int AutoAlphaLength
			{
				get {return (int) fields[AUTOALPHALENGTH];}
                set {fields[AUTOALPHALENGTH] = value; }
			}

			/// <summary>
			/// Same rule as AutoYN: null becomes empty, and more than one character throws.
			/// </summary>
			public string UpperAccNo
			{
				get {return (string) fields[UPPERACCNO];}
                set {if (value == null)
                        {value = string.Empty;}
				else if (value.Length>1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'UpperAccNo' in table 'VenDef' accepts a maximum character length of 1.");
				fields[UPPERACCNO] = value;}
			}

			public bool ForceProject
			{
				get {return (bool) fields[FORCEPROJECT];}
                set {fields[FORCEPROJECT] = value; }
			}

			public bool DefaultTxDesc
			{
				get {return (bool) fields[DEFAULTTXDESC];}
                set {fields[DEFAULTTXDESC] = value; }
			}

			public bool LatestVDPrice
			{
				get {return (bool) fields[LATESTVDPRICE];}
                set {fields[LATESTVDPRICE] = value; }
			}

			public int FilterStartLength
			{
				get {return (int) fields[FILTERSTARTLENGTH];}
                set {fields[FILTERSTARTLENGTH] = value; }
			}

			public int iTaxRateIdNoCharge
			{
				get {return (int) fields[ITAXRATEIDNOCHARGE];}
                set {fields[ITAXRATEIDNOCHARGE] = value; }
			}

			public int iPEXTrCodeID
			{
				get {return (int) fields[IPEXTRCODEID];}
                set {fields[IPEXTRCODEID] = value; }
			}

			public int iLEXTrCodeID
			{
				get {return (int) fields[ILEXTRCODEID];}
                set {fields[ILEXTRCODEID] = value; }
			}

			/// <summary>
			/// Declared with 0.0, so the stored value is a boxed double, which this unboxing cast
			/// needs.
			/// </summary>
			public double fTaxPromptAmount
			{
				get {return (double) fields[FTAXPROMPTAMOUNT];}
                set {fields[FTAXPROMPTAMOUNT] = value; }
			}

			public int iDelAddressCodeID1
			{
				get {return (int) fields[IDELADDRESSCODEID1];}
                set {fields[IDELADDRESSCODEID1] = value; }
			}

			public int iDelAddressCodeID2
			{
				get {return (int) fields[IDELADDRESSCODEID2];}
                set {fields[IDELADDRESSCODEID2] = value; }
			}

			public bool bUseAllocStoredProc
			{
				get {return (bool) fields[BUSEALLOCSTOREDPROC];}
                set {fields[BUSEALLOCSTOREDPROC] = value; }
			}

			public bool bInvTxCheckAccAfterChange
			{
				get {return (bool) fields[BINVTXCHECKACCAFTERCHANGE];}
                set {fields[BINVTXCHECKACCAFTERCHANGE] = value; }
			}

			public int iEFTSLayoutID
			{
				get {return (int) fields[IEFTSLAYOUTID];}
                set {fields[IEFTSLAYOUTID] = value; }
			}

			/// <summary>
			/// Null becomes empty. Text of 101 characters or more throws, and the old value stays.
			/// </summary>
			public string cEFTSPathOutFile
			{
				get {return (string) fields[CEFTSPATHOUTFILE];}
                set {if (value == null)
                        {value = string.Empty;}
				else if (value.Length>100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTSPathOutFile' in table 'VenDef' accepts a maximum character length of 100.");
				fields[CEFTSPATHOUTFILE] = value;}
			}

			public int iDefaultTermID
			{
				get {return (int) fields[IDEFAULTTERMID];}
                set {fields[IDEFAULTTERMID] = value; }
			}

			public int iRevProfitAcc
			{
				get {return (int) fields[IREVPROFITACC];}
                set {fields[IREVPROFITACC] = value; }
			}

			public int iRevLossAcc
			{
				get {return (int) fields[IREVLOSSACC];}
                set {fields[IREVLOSSACC] = value; }
			}

			public int iProvForRevAcc
			{
				get {return (int) fields[IPROVFORREVACC];}
                set {fields[IPROVFORREVACC] = value; }
			}

			public int iRemitBatchManageOpt
			{
				get {return (int) fields[IREMITBATCHMANAGEOPT];}
                set {fields[IREMITBATCHMANAGEOPT] = value; }
			}

			public int VenDef_iBranchID
			{
				get {return (int) fields[VENDEF_IBRANCHID];}
                set {fields[VENDEF_IBRANCHID] = value; }
			}

			/// <summary>
			/// Getter only. Both DBNull in the field and the declared default come back as
			/// Defaults.NullDate.
			/// </summary>
			public DateTime VenDef_dCreatedDate
			{
				get { if (fields[VENDEF_DCREATEDDATE] == DBNull.Value)
						return Defaults.NullDate;
					else
					return (DateTime) fields[VENDEF_DCREATEDDATE];}
			}

			public DateTime VenDef_dModifiedDate
			{
				get { if (fields[VENDEF_DMODIFIEDDATE] == DBNull.Value)
						return Defaults.NullDate;
					else
					return (DateTime) fields[VENDEF_DMODIFIEDDATE];}
			}

			/// <summary>
			/// The created and modified branch and agent ids have no setter, so callers cannot
			/// assign them through these properties.
			/// </summary>
			public int VenDef_iCreatedBranchID
			{
				get {return (int) fields[VENDEF_ICREATEDBRANCHID];}
			}

			public int VenDef_iModifiedBranchID
			{
				get {return (int) fields[VENDEF_IMODIFIEDBRANCHID];}
			}

			public int VenDef_iCreatedAgentID
			{
				get {return (int) fields[VENDEF_ICREATEDAGENTID];}
			}

			public int VenDef_iModifiedAgentID
			{
				get {return (int) fields[VENDEF_IMODIFIEDAGENTID];}
			}

			public int iPDAgentID
			{
				get {return (int) fields[IPDAGENTID];}
                set {fields[IPDAGENTID] = value; }
			}

			public int iPDPromptOpt
			{
				get {return (int) fields[IPDPROMPTOPT];}
                set {fields[IPDPROMPTOPT] = value; }
			}

			/// <summary>
			/// Assigning Defaults.NullDate makes Insert and Update send NULL, and the getter
			/// returns NullDate again when the field holds DBNull.
			/// </summary>
			public DateTime dPDLastPrompt
			{
				get { if (fields[DPDLASTPROMPT] == DBNull.Value)
						return Defaults.NullDate;
					else
					return (DateTime) fields[DPDLASTPROMPT];}
                set {fields[DPDLASTPROMPT] = value; }
			}

			/// <summary>
			/// Limit of 100 characters, with the same null and length rule as cEFTSPathOutFile.
			/// </summary>
			public string cEFTSFileName
			{
				get {return (string) fields[CEFTSFILENAME];}
                set {if (value == null)
                        {value = string.Empty;}
				else if (value.Length>100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTSFileName' in table 'VenDef' accepts a maximum character length of 100.");
				fields[CEFTSFILENAME] = value;}
			}

			public bool bEFTSAutoNumbers
			{
				get {return (bool) fields[BEFTSAUTONUMBERS];}
                set {fields[BEFTSAUTONUMBERS] = value; }
			}

			public int iEFTSPadLength
			{
				get {return (int) fields[IEFTSPADLENGTH];}
                set {fields[IEFTSPADLENGTH] = value; }
			}

			/// <summary>
			/// Limit of 20 characters, so a 21-character prefix throws.
			/// </summary>
			public string cEFTSPrefix
			{
				get {return (string) fields[CEFTSPREFIX];}
                set {if (value == null)
                        {value = string.Empty;}
				else if (value.Length>20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTSPrefix' in table 'VenDef' accepts a maximum character length of 20.");
				fields[CEFTSPREFIX] = value;}
			}

		#endregion

		/// <summary>
		/// MemberwiseClone copies member references as they are. The copy therefore gets its own
		/// clone of fieldManager, and mapFieldManager runs last, after the new manager is in place.
		/// </summary>
		public override object Clone()
		{
			var myClone = MemberwiseClone() as DBVenDef;
			myClone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			myClone.mapFieldManager();
			return myClone;
		}
	}
}
