/*
 * Maps one row of the _etblARAPBatches table onto an object whose column values live in field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a typed
 * default, and the typed properties read and write those collections by column name. Get loads the
 * first row matching a filter, Insert writes the writable fields and stores the new identity,
 * Update writes only the modified fields keyed on idARAPBatches, and the Delete overloads remove
 * by key. Every command uses the shared connection, opens it if closed, joins
 * DatabaseContext.DBTransaction when one is set and applies DatabaseContext.DefaultCommandTimeout.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each instance holds one row; static members (GetRecord, GetID, List, Delete by id) run
	/// without an instance, while Get, Insert, Update and the instance Delete work on the fields
	/// this instance holds.
	/// </summary>
	internal class DBARAPBatches : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Passed to the base class as tableName; the SQL text in this class writes the same name
		/// in brackets, so a rename has to change both places.
		/// </summary>
		public const string TABLENAME = "_etblARAPBatches";

		/// <summary>
		/// Column-name constants serve both as keys into the field collections and, prefixed with
		/// @, as the SQL parameter names built by Insert, Update and Delete, so each must match its
		/// database column exactly.
		/// </summary>
		public const string IDARAPBATCHES = "idARAPBatches";
		public const string IDCMODULE = "iDCModule";
		public const string CBATCHNO = "cBatchNo";
		public const string CBATCHDESC = "cBatchDesc";
		public const string CBATCHREF = "cBatchRef";
		public const string BCLEARAFTERPOST = "bClearAfterPost";
		public const string BALLOWDUPREF = "bAllowDupRef";
		public const string ICURRENCYID = "iCurrencyID";
		public const string BCURRENCYSINGLE = "bCurrencySingle";
		public const string INEWLINEDATEOPT = "iNewLineDateOpt";
		public const string DNEWLINEDATEDEF = "dNewLineDateDef";
		public const string INEWLINEREFOPT = "iNewLineRefOpt";
		public const string CNEWLINEREFDEF = "cNewLineRefDef";
		public const string BNEWLINEREFINC = "bNewLineRefInc";
		public const string INEWLINEDESCOPT = "iNewLineDescOpt";
		public const string CNEWLINEDESCDEF = "cNewLineDescDef";
		public const string BNEWLINEDESCINC = "bNewLineDescInc";
		public const string INEWLINETRCODEOPT = "iNewLineTrCodeOpt";
		public const string INEWLINETRCODEDEFID = "iNewLineTrCodeDefID";
		public const string BNEWLINETRCODEFORCE = "bNewLineTrCodeForce";
		public const string CORIGINALBATCHNO = "cOriginalBatchNo";
		public const string CORIGINALBATCHDESC = "cOriginalbatchDesc";
		public const string IAGENTCREATORID = "iAgentCreatorID";
		public const string FVALIDATEDEBITS = "fValidateDebits";
		public const string FVALIDATECREDITS = "fValidateCredits";
		public const string BSHOWGLCONTRA = "bShowGLContra";
		public const string BEDITGLCONTRA = "bEditGLContra";
		public const string BALLOWGLCONTRASPLIT = "bAllowGLContraSplit";
		public const string BENTERTAXONGLCONTRASPLIT = "bEnterTaxOnGlContraSplit";
		public const string BINCLUDELINKEDACCOUNTS = "bIncludeLinkedAccounts";
		public const string BENTEREXCLONGLCONTRASPLIT = "bEnterExclOnGlContraSplit";
		public const string BVALIDATEOVERTERMS = "bValidateOverTerms";
		public const string BVALIDATEOVERLIMIT = "bValidateOverLimit";
		public const string BINTERBRANCHBATCH = "bInterBranchBatch";
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
		public const string BMODULEAR = "bModuleAR";
		public const string BMODULEAP = "bModuleAP";
		public const string BMODULEGL = "bModuleGL";
		public const string IINPUTTAXID = "iInputTaxID";
		public const string IINPUTTAXACCID = "iInputTaxAccID";
		public const string IOUTPUTTAXID = "iOutputTaxID";
		public const string IOUTPUTTAXACCID = "iOutputTaxAccID";
		public const string BCALCTAX = "bCalcTax";
		public const string IDEFAULTMODULE = "iDefaultModule";
		/// <summary>
		/// Audit and branch columns carry the table-name prefix; the branch column is handed to the
		/// base class as branchIDFieldName, and the created/modified columns have getter-only
		/// properties below.
		/// </summary>
		public const string _ETBLARAPBATCHES_IBRANCHID = "_etblARAPBatches_iBranchID";
		public const string _ETBLARAPBATCHES_DCREATEDDATE = "_etblARAPBatches_dCreatedDate";
		public const string _ETBLARAPBATCHES_DMODIFIEDDATE = "_etblARAPBatches_dModifiedDate";
		public const string _ETBLARAPBATCHES_ICREATEDBRANCHID = "_etblARAPBatches_iCreatedBranchID";
		public const string _ETBLARAPBATCHES_IMODIFIEDBRANCHID = "_etblARAPBatches_iModifiedBranchID";
		public const string _ETBLARAPBATCHES_ICREATEDAGENTID = "_etblARAPBatches_iCreatedAgentID";
		public const string _ETBLARAPBATCHES_IMODIFIEDAGENTID = "_etblARAPBatches_iModifiedAgentID";

		/// <summary>
		/// Declares each column with the default a fresh record starts with: 0 for integers,
		/// String.Empty for strings, false for flags, 0d for doubles and Defaults.NullDate for
		/// dates; Insert and Update send NullDate as SQL NULL.
		/// </summary>
		public DBARAPBatches()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatches");

			fieldManager.Declare(IDARAPBATCHES, 0);
			fieldManager.Declare(IDCMODULE, 0);
			fieldManager.Declare(CBATCHNO, String.Empty);
			fieldManager.Declare(CBATCHDESC, String.Empty);
			fieldManager.Declare(CBATCHREF, String.Empty);
			fieldManager.Declare(BCLEARAFTERPOST, false);
			fieldManager.Declare(BALLOWDUPREF, false);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(BCURRENCYSINGLE, false);
			fieldManager.Declare(INEWLINEDATEOPT, 0);
			fieldManager.Declare(DNEWLINEDATEDEF, Defaults.NullDate);
			fieldManager.Declare(INEWLINEREFOPT, 0);
			fieldManager.Declare(CNEWLINEREFDEF, String.Empty);
			fieldManager.Declare(BNEWLINEREFINC, false);
			fieldManager.Declare(INEWLINEDESCOPT, 0);
			fieldManager.Declare(CNEWLINEDESCDEF, String.Empty);
			fieldManager.Declare(BNEWLINEDESCINC, false);
			fieldManager.Declare(INEWLINETRCODEOPT, 0);
			fieldManager.Declare(INEWLINETRCODEDEFID, 0);
			fieldManager.Declare(BNEWLINETRCODEFORCE, false);
			fieldManager.Declare(CORIGINALBATCHNO, String.Empty);
			fieldManager.Declare(CORIGINALBATCHDESC, String.Empty);
			fieldManager.Declare(IAGENTCREATORID, 0);
			fieldManager.Declare(FVALIDATEDEBITS, 0d);
			fieldManager.Declare(FVALIDATECREDITS, 0d);
			fieldManager.Declare(BSHOWGLCONTRA, false);
			fieldManager.Declare(BEDITGLCONTRA, false);
			fieldManager.Declare(BALLOWGLCONTRASPLIT, false);
			fieldManager.Declare(BENTERTAXONGLCONTRASPLIT, false);
			fieldManager.Declare(BINCLUDELINKEDACCOUNTS, false);
			fieldManager.Declare(BENTEREXCLONGLCONTRASPLIT, false);
			fieldManager.Declare(BVALIDATEOVERTERMS, false);
			fieldManager.Declare(BVALIDATEOVERLIMIT, false);
			fieldManager.Declare(BINTERBRANCHBATCH, false);
			fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
			fieldManager.Declare(BMODULEAR, false);
			fieldManager.Declare(BMODULEAP, false);
			fieldManager.Declare(BMODULEGL, false);
			fieldManager.Declare(IINPUTTAXID, 0);
			fieldManager.Declare(IINPUTTAXACCID, 0);
			fieldManager.Declare(IOUTPUTTAXID, 0);
			fieldManager.Declare(IOUTPUTTAXACCID, 0);
			fieldManager.Declare(BCALCTAX, false);
			fieldManager.Declare(IDEFAULTMODULE, 0);
			fieldManager.Declare(_ETBLARAPBATCHES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLARAPBATCHES_IMODIFIEDAGENTID, 0);

			// The key column is declared a second time with the extra true argument; the
			// idARAPBatches property and the instance Delete reach this column through
			// readOnlyFields rather than fields.
			fieldManager.Declare(IDARAPBATCHES, 0, true);

			// Both names must be set before the base class uses them, since the constructor is the
			// only place in this class that assigns them.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLARAPBATCHES_IBRANCHID;
		}

		/// <summary>
		/// Builds a record and loads it by primary key in one call; an id of 0 is rejected up
		/// front, and an id with no matching row makes Get throw, so a returned record always holds
		/// a loaded row.
		/// </summary>
		public static DBARAPBatches GetRecord(int idARAPBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatches from PK");

			if (idARAPBatches == 0)
				throw new EvolutionDatabaseException("Cannot instantiate ARAPBatches with idARAPBatches == 0");

			DBARAPBatches record = new DBARAPBatches();
			record.Get(idARAPBatches);

			return record;
		}

		/// <summary>
		/// Turns the key into a text filter and reuses the criteria overload; for id 42 the final
		/// statement reads select top 1 * from [_etblARAPBatches] where idARAPBatches = 42, with
		/// the surrounding whitespace of the verbatim string.
		/// </summary>
		public override void Get(int idARAPBatches)
		{
			string filter = null;

			filter	= String.Format(@"
				idARAPBatches = {0} 
			", idARAPBatches);

			Get(filter);
		}

		/// <summary>
		/// Appends criteria verbatim after where, runs it and copies the single returned row into
		/// the fields via readFields; callers must pass a complete SQL predicate, not just a value.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatches");

			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand(@"select top 1 * from [_etblARAPBatches] where ", conn);
			cmd.CommandTimeout		= DatabaseContext.DefaultCommandTimeout;

			// Without criteria the command would end in a bare where, so empty or null input is
			// refused before the connection is touched.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblARAPBatches record without criteria");
			cmd.CommandText += criteria;

			// The null check runs before Open, so a missing connection surfaces as a database
			// exception instead of a null reference.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatches) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// Enlisting in the ambient transaction lets reads see rows written earlier in the same
			// transaction.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the top 1 in the query; at most one row is read whatever the
			// criteria match.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing because a connection can carry only one open
			// reader, so leaving it open would block the next command on the shared connection.
			if (! reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("ARAPBatches record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even if readFields throws while converting a
			// column value.
			try
			{
				reader.Read();

				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Shortcut with no joins and no ordering; criteria becomes the where clause as typed.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when there is none; the table is
		/// aliased core so joins and filters can qualify columns, and empty filters or order omit
		/// their clause entirely.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatches");

			SqlConnection conn = dbConn;
			// For filters cBatchNo = 'B1' and empty joins and order, the text becomes select top 1
			// idARAPBatches from [_etblARAPBatches] core where cBatchNo = 'B1'; filters and order
			// are read through Length, so both need to be non-null.
			SqlCommand cmd = new SqlCommand("select top 1 idARAPBatches from [_etblARAPBatches] core "
					+ joins
					+ ( (filters.Length > 0) ? (" where " + filters) : String.Empty)
					+ ( (order.Length > 0) ? (" order by " + order) : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object retValue = null;

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			retValue = cmd.ExecuteScalar();

			// ExecuteScalar yields null only when the query returns no row, which is what maps to
			// -1.
			if (retValue == null)
				return -1;

			return (int)retValue;
		}

		/// <summary>
		/// Same as the three-argument overload with no order by clause.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Returns every column of all matching rows in a new DataTable, using the same core alias
		/// and clause rules as GetID.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatches");

			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand(@"select * from [_etblARAPBatches] core "
					+ joins
					+ ( (filters.Length > 0) ? (" where " + filters) : String.Empty)
					+ ( (order.Length > 0) ? (" order by " + order) : String.Empty), conn);
			cmd.CommandTimeout		= DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter	= new SqlDataAdapter();
			DataTable dbTable		= new DataTable();

			adapter.SelectCommand	= cmd;

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why this method has no explicit Open call.
			adapter.Fill(dbTable);

			return dbTable;
		}

		/// <summary>
		/// Builds an insert over writableFields, runs it and stores the identity the server
		/// generated under the key column.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatches");

			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand(String.Empty, conn);

			StringBuilder	sb		= new StringBuilder();
			// The column list and the values list walk writableFields in the same order, so
			// position n in each refers to the same column; for writable columns A and B the text
			// is insert into [_etblARAPBatches] ( A, B ) values ( @A, @B ) followed by select
			// scope_identity().
			sb.Append("insert into [_etblARAPBatches] (\n");
			bool first				= true;
			foreach (String name in writableFields.FieldNames)
			{
				// The first flag puts a comma before every name except the first, avoiding a
				// leading or trailing comma.
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");

				sb.Append(name + "\n");

				first = false;
			}

			sb.Append(")\nvalues (\n");

			first = true;
			foreach (String name in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");

				sb.Append(name + "\n");

				first = false;
			}
			// scope_identity returns the identity created by this insert in this scope, so
			// triggers inserting elsewhere do not change the returned value.
			sb.Append(")\nselect scope_identity() ");

			cmd.CommandText = sb.ToString();

			foreach (String name in writableFields.FieldNames)
			{
				// Defaults.NullDate is the in-memory marker for an empty date; it is sent as
				// DBNull so the column stores SQL NULL rather than that date.
				if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatches) cannot be inserted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of an
			// unboxing cast, which would throw on a boxed decimal.
			rawFields[IDARAPBATCHES] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Writes only the columns listed in modifiedFields, matching the row by idARAPBatches;
		/// with nothing modified it returns before building a command or touching the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatches");

			if (modifiedFields.Count == 0)
				return;
			
			SqlConnection	conn	= DatabaseContext.DBConnection;
			SqlCommand		cmd		= new SqlCommand(String.Empty, conn);

			StringBuilder	sb		= new StringBuilder();
			// For modified columns A and B the text is update [_etblARAPBatches] set A = @A, B =
			// @B where idARAPBatches = @idARAPBatches.
			sb.Append("update [_etblARAPBatches] set\n");
			bool first				= true;
			foreach (String name in modifiedFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");

				sb.Append(name + " = @" + name + "\n");

				first = false;
			}

			sb.Append(@"where ");
			sb.Append("idARAPBatches = @idARAPBatches\n");
		
			cmd.CommandText = sb.ToString();

			foreach (String name in modifiedFields.FieldNames)
			{
				if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}

			// The key value comes from fields, so the update targets the row this instance was
			// loaded from or inserted as.
			cmd.Parameters.AddWithValue("@idARAPBatches", fields[IDARAPBATCHES]);

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// When Defaults.OutputSqlToStream is set the command is handed to
			// Defaults.AddCommandToStream instead of executed, so no row count is checked;
			// otherwise zero affected rows means the keyed row no longer exists and raises an
			// exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes the row matched by an equality test on every name in readOnlyFields, joined with
		/// and, taking each parameter value from fields.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatches");

			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand(String.Empty, conn);

			StringBuilder	sb		= new StringBuilder();
			// With idARAPBatches as the only name the text is delete from [_etblARAPBatches] where
			// idARAPBatches = @idARAPBatches; a second name would add and name = @name.
			sb.Append(@"delete from [_etblARAPBatches] where ");

			bool first				= true;
			foreach (String name in readOnlyFields.FieldNames)
			{
				if (!first)
					sb.Append("\n\t and ");

				sb.Append(name + " = @" + name + "\n");

				first = false;
			}

			cmd.CommandText = sb.ToString();

			foreach (String name in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Shares Update's behaviour: stream output skips execution, and zero affected rows
			// throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes by key without loading the row; unlike GetRecord an id of 0 is not rejected, it
		/// simply matches no row and then throws for zero affected rows unless SQL is being
		/// streamed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idARAPBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatches");

			SqlConnection	conn	= dbConn;
			SqlCommand		cmd		= new SqlCommand(String.Empty, conn);

			cmd.CommandText	= @"delete from [_etblARAPBatches] 
				where idARAPBatches = @idARAPBatches ";

			cmd.Parameters.AddWithValue("@idARAPBatches", idARAPBatches);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// The only property backed by readOnlyFields; every other property goes through fields.
		/// </summary>
		public int idARAPBatches
		{
			get { return (int)readOnlyFields[IDARAPBATCHES]; }
			set { readOnlyFields[IDARAPBATCHES] = value; }
		}
		public int iDCModule
		{
			get { return (int)fields[IDCMODULE]; }
			set { fields[IDCMODULE] = value; }
		}
		/// <summary>
		/// Null is stored as String.Empty; a value over 50 characters throws before assignment, so
		/// the field keeps its previous value, while exactly 50 is accepted.
		/// </summary>
		public string cBatchNo
		{
			get { return (string)fields[CBATCHNO]; }
			set
			{
				if (value == null)
					fields[CBATCHNO] = String.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchNo' in table '_etblARAPBatches' accepts a maximum character length of 50.");
				
				fields[CBATCHNO] = value ?? String.Empty;
			}
		}
		public string cBatchDesc
		{
			get { return (string)fields[CBATCHDESC]; }
			set
			{
				if (value == null)
					fields[CBATCHDESC] = String.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchDesc' in table '_etblARAPBatches' accepts a maximum character length of 50.");
				
				fields[CBATCHDESC] = value ?? String.Empty;
			}
		}
		public string cBatchRef
		{
			get { return (string)fields[CBATCHREF]; }
			set
			{
				if (value == null)
					fields[CBATCHREF] = String.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRef' in table '_etblARAPBatches' accepts a maximum character length of 50.");
				
				fields[CBATCHREF] = value ?? String.Empty;
			}
		}
		public bool bClearAfterPost
		{
			get { return (bool)fields[BCLEARAFTERPOST]; }
			set { fields[BCLEARAFTERPOST] = value; }
		}
		public bool bAllowDupRef
		{
			get { return (bool)fields[BALLOWDUPREF]; }
			set { fields[BALLOWDUPREF] = value; }
		}
		public int iCurrencyID
		{
			get { return (int)fields[ICURRENCYID]; }
			set { fields[ICURRENCYID] = value; }
		}
		public bool bCurrencySingle
		{
			get { return (bool)fields[BCURRENCYSINGLE]; }
			set { fields[BCURRENCYSINGLE] = value; }
		}
		public int iNewLineDateOpt
		{
			get { return (int)fields[INEWLINEDATEOPT]; }
			set { fields[INEWLINEDATEOPT] = value; }
		}
		/// <summary>
		/// The getter turns DBNull into Defaults.NullDate so callers always get a DateTime; the
		/// setter stores what it is given, and NullDate is written back as NULL by Insert and
		/// Update.
		/// </summary>
		public DateTime dNewLineDateDef
		{
			get { return fields[DNEWLINEDATEDEF] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[DNEWLINEDATEDEF]; }
			set { fields[DNEWLINEDATEDEF] = value; }
		}
		public int iNewLineRefOpt
		{
			get { return (int)fields[INEWLINEREFOPT]; }
			set { fields[INEWLINEREFOPT] = value; }
		}
		/// <summary>
		/// Limit here is 20 characters, with the same null-to-empty and throw-before-assign rules
		/// as cBatchNo.
		/// </summary>
		public string cNewLineRefDef
		{
			get { return (string)fields[CNEWLINEREFDEF]; }
			set
			{
				if (value == null)
					fields[CNEWLINEREFDEF] = String.Empty;
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNewLineRefDef' in table '_etblARAPBatches' accepts a maximum character length of 20.");
				
				fields[CNEWLINEREFDEF] = value ?? String.Empty;
			}
		}
		public bool bNewLineRefInc
		{
			get { return (bool)fields[BNEWLINEREFINC]; }
			set { fields[BNEWLINEREFINC] = value; }
		}
		public int iNewLineDescOpt
		{
			get { return (int)fields[INEWLINEDESCOPT]; }
			set { fields[INEWLINEDESCOPT] = value; }
		}
		/// <summary>
		/// Limit here is 40 characters; a 41-character description throws and leaves the stored
		/// value unchanged.
		/// </summary>
		public string cNewLineDescDef
		{
			get { return (string)fields[CNEWLINEDESCDEF]; }
			set
			{
				if (value == null)
					fields[CNEWLINEDESCDEF] = String.Empty;
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNewLineDescDef' in table '_etblARAPBatches' accepts a maximum character length of 40.");
				
				fields[CNEWLINEDESCDEF] = value ?? String.Empty;
			}
		}
		public bool bNewLineDescInc
		{
			get { return (bool)fields[BNEWLINEDESCINC]; }
			set { fields[BNEWLINEDESCINC] = value; }
		}
		public int iNewLineTrCodeOpt
		{
			get { return (int)fields[INEWLINETRCODEOPT]; }
			set { fields[INEWLINETRCODEOPT] = value; }
		}
		public int iNewLineTrCodeDefID
		{
			get { return (int)fields[INEWLINETRCODEDEFID]; }
			set { fields[INEWLINETRCODEDEFID] = value; }
		}
		public bool bNewLineTrCodeForce
		{
			get { return (bool)fields[BNEWLINETRCODEFORCE]; }
			set { fields[BNEWLINETRCODEFORCE] = value; }
		}
		public string cOriginalBatchNo
		{
			get { return (string)fields[CORIGINALBATCHNO]; }
			set
			{
				if (value == null)
					fields[CORIGINALBATCHNO] = String.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOriginalBatchNo' in table '_etblARAPBatches' accepts a maximum character length of 50.");
				
				fields[CORIGINALBATCHNO] = value ?? String.Empty;
			}
		}
		/// <summary>
		/// The lower-case b in the property name matches the column constant, which must stay
		/// spelled that way to match the column.
		/// </summary>
		public string cOriginalbatchDesc
		{
			get { return (string)fields[CORIGINALBATCHDESC]; }
			set
			{
				if (value == null)
					fields[CORIGINALBATCHDESC] = String.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOriginalbatchDesc' in table '_etblARAPBatches' accepts a maximum character length of 50.");
				
				fields[CORIGINALBATCHDESC] = value ?? String.Empty;
			}
		}
		public int iAgentCreatorID
		{
			get { return (int)fields[IAGENTCREATORID]; }
			set { fields[IAGENTCREATORID] = value; }
		}
		/// <summary>
		/// Stored and returned as double; the value boxed in fields has to be a double for the
		/// unboxing cast in the getter to succeed.
		/// </summary>
		public double fValidateDebits
		{
			get { return (double)fields[FVALIDATEDEBITS]; }
			set { fields[FVALIDATEDEBITS] = value; }
		}
		public double fValidateCredits
		{
			get { return (double)fields[FVALIDATECREDITS]; }
			set { fields[FVALIDATECREDITS] = value; }
		}
		public bool bShowGLContra
		{
			get { return (bool)fields[BSHOWGLCONTRA]; }
			set { fields[BSHOWGLCONTRA] = value; }
		}
		public bool bEditGLContra
		{
			get { return (bool)fields[BEDITGLCONTRA]; }
			set { fields[BEDITGLCONTRA] = value; }
		}
		public bool bAllowGLContraSplit
		{
			get { return (bool)fields[BALLOWGLCONTRASPLIT]; }
			set { fields[BALLOWGLCONTRASPLIT] = value; }
		}
		public bool bEnterTaxOnGlContraSplit
		{
			get { return (bool)fields[BENTERTAXONGLCONTRASPLIT]; }
			set { fields[BENTERTAXONGLCONTRASPLIT] = value; }
		}
		public bool bIncludeLinkedAccounts
		{
			get { return (bool)fields[BINCLUDELINKEDACCOUNTS]; }
			set { fields[BINCLUDELINKEDACCOUNTS] = value; }
		}
		public bool bEnterExclOnGlContraSplit
		{
			get { return (bool)fields[BENTEREXCLONGLCONTRASPLIT]; }
			set { fields[BENTEREXCLONGLCONTRASPLIT] = value; }
		}
		public bool bValidateOverTerms
		{
			get { return (bool)fields[BVALIDATEOVERTERMS]; }
			set { fields[BVALIDATEOVERTERMS] = value; }
		}
		public bool bValidateOverLimit
		{
			get { return (bool)fields[BVALIDATEOVERLIMIT]; }
			set { fields[BVALIDATEOVERLIMIT] = value; }
		}
		public bool bInterBranchBatch
		{
			get { return (bool)fields[BINTERBRANCHBATCH]; }
			set { fields[BINTERBRANCHBATCH] = value; }
		}
		public int iBranchLoanAccountID
		{
			get { return (int)fields[IBRANCHLOANACCOUNTID]; }
			set { fields[IBRANCHLOANACCOUNTID] = value; }
		}
		public bool bModuleAR
		{
			get { return (bool)fields[BMODULEAR]; }
			set { fields[BMODULEAR] = value; }
		}
		public bool bModuleAP
		{
			get { return (bool)fields[BMODULEAP]; }
			set { fields[BMODULEAP] = value; }
		}
		public bool bModuleGL
		{
			get { return (bool)fields[BMODULEGL]; }
			set { fields[BMODULEGL] = value; }
		}
		public int iInputTaxID
		{
			get { return (int)fields[IINPUTTAXID]; }
			set { fields[IINPUTTAXID] = value; }
		}
		public int iInputTaxAccID
		{
			get { return (int)fields[IINPUTTAXACCID]; }
			set { fields[IINPUTTAXACCID] = value; }
		}
		public int iOutputTaxID
		{
			get { return (int)fields[IOUTPUTTAXID]; }
			set { fields[IOUTPUTTAXID] = value; }
		}
		public int iOutputTaxAccID
		{
			get { return (int)fields[IOUTPUTTAXACCID]; }
			set { fields[IOUTPUTTAXACCID] = value; }
		}
		public bool bCalcTax
		{
			get { return (bool)fields[BCALCTAX]; }
			set { fields[BCALCTAX] = value; }
		}
		public int iDefaultModule
		{
			get { return (int)fields[IDEFAULTMODULE]; }
			set { fields[IDEFAULTMODULE] = value; }
		}
		/// <summary>
		/// The branch column is settable, unlike the audit columns after it, whose getter-only
		/// properties expose values that arrive only through readFields.
		/// </summary>
		public int _etblARAPBatches_iBranchID
		{
			get { return (int)fields[_ETBLARAPBATCHES_IBRANCHID]; }
			set { fields[_ETBLARAPBATCHES_IBRANCHID] = value; }
		}
		/// <summary>
		/// Maps DBNull to Defaults.NullDate like dNewLineDateDef, but offers no setter.
		/// </summary>
		public DateTime _etblARAPBatches_dCreatedDate
		{
			get { return fields[_ETBLARAPBATCHES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLARAPBATCHES_DCREATEDDATE]; }
		}
		public DateTime _etblARAPBatches_dModifiedDate
		{
			get { return fields[_ETBLARAPBATCHES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLARAPBATCHES_DMODIFIEDDATE]; }
		}
		public int _etblARAPBatches_iCreatedBranchID
		{
			get { return (int)fields[_ETBLARAPBATCHES_ICREATEDBRANCHID]; }
		}
		public int _etblARAPBatches_iModifiedBranchID
		{
			get { return (int)fields[_ETBLARAPBATCHES_IMODIFIEDBRANCHID]; }
		}
		public int _etblARAPBatches_iCreatedAgentID
		{
			get { return (int)fields[_ETBLARAPBATCHES_ICREATEDAGENTID]; }
		}
		public int _etblARAPBatches_iModifiedAgentID
		{
			get { return (int)fields[_ETBLARAPBATCHES_IMODIFIEDAGENTID]; }
		}

		///<summary>
		///Clone this instance
		///</summary>
		public override Object Clone()
		{
			// MemberwiseClone copies references, so without the next line the clone and the
			// original would share one field manager and editing either would change both.
			DBARAPBatches clone	= MemberwiseClone() as DBARAPBatches;
			clone.fieldManager	= (FieldCollectionManager)fieldManager.Clone();
			// Called only after the clone holds its own manager, so its property accessors work
			// against the copied field values.
			clone.mapFieldManager();
			return clone;
		}

	}
}

#pragma warning restore 1591
