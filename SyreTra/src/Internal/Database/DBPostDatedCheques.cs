/*
 * Maps rows of the _etblPostDatedCheques table onto a single record object and runs the SQL that
 * reads, lists, inserts, updates and deletes those rows. The constructor declares every column
 * with a typed default in the inherited field manager, and the typed properties cast those stored
 * values back out, with length checks on the string columns. Get fetches one row by key or by a
 * raw where clause and hands it to readFields, while Insert, Update and Delete build their SQL
 * from the writable, modified and read-only field sets. Every command joins
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// The record state used throughout (fields, rawFields, readOnlyFields, writableFields,
	/// modifiedFields, fieldManager) and dbConn are inherited from RecordWrapperBase. Because the
	/// static methods read dbConn, it is one connection shared by every instance rather than held
	/// per record.
	/// </summary>
	internal class DBPostDatedCheques : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblPostDatedCheques";
		public const string IDPOSTDATEDCHEQUES = "idPostDatedCheques";
		public const string DPDCDATE = "dpdcDate";
		public const string IPDCACCOUNTID = "ipdcAccountID";
		public const string IPDCTRCODEID = "ipdcTrCodeID";
		public const string IPDCTAXTYPEID = "ipdcTaxTypeID";
		public const string IPDCPROJECTID = "ipdcProjectID";
		public const string IPDCREPID = "ipdcRepID";
		public const string IPDCCONTRALEDGERID = "ipdcContraLedgerID";
		public const string CPDCREFERENCE = "cpdcReference";
		public const string CPDCREFERENCE2 = "cpdcReference2";
		public const string CPDCDESCRIPTION = "cpdcDescription";
		public const string CPDCORDERNO = "cpdcOrderNo";
		public const string FPDCINCLUSIVE = "fpdcInclusive";
		public const string FPDCEXCLUSIVE = "fpdcExclusive";
		public const string FPDCTAX = "fpdcTax";
		public const string FPDCFCINCLUSIVE = "fpdcFCInclusive";
		public const string FPDCFCEXCLUSIVE = "fpdcFCExclusive";
		public const string FPDCFCTAX = "fpdcFCTax";
		public const string IPDCDISCTRCODEID = "ipdcDiscTrCodeID";
		public const string IPDCDISCTAXTYPEID = "ipdcDiscTaxTypeID";
		public const string IPDCDISCTAXLEDGERID = "ipdcDiscTaxLedgerID";
		public const string IPDCDISCCONTRALEDGERID = "ipdcDiscContraLedgerID";
		public const string CPDCDISCDESCRIPTION = "cpdcDiscDescription";
		public const string FPDCDISCINCLUSIVE = "fpdcDiscInclusive";
		public const string FPDCDISCEXCLUSIVE = "fpdcDiscExclusive";
		public const string FPDCDISCTAX = "fpdcDiscTax";
		public const string FPDCDISCFCINCLUSIVE = "fpdcDiscFCInclusive";
		public const string FPDCDISCFCEXCLUSIVE = "fpdcDiscFCExclusive";
		public const string FPDCDISCFCTAX = "fpdcDiscFCTax";
		public const string FPDCEXCHANGERATE = "fpdcExchangeRate";
		public const string IPDCGLCONTROLID = "ipdcGLControlID";
		public const string BPDCCANCELLED = "bpdcCancelled";
		public const string CPDCCANCELLATIONREASON = "cpdcCancellationReason";
		public const string IVMVOUCHERID = "iVMVoucherID";
		public const string IPDCDCMODULE = "ipdcDCModule";
		/// <summary>
		/// These audit columns carry the table name inside their column names. Only the branch
		/// column gets a setter below; the created and modified date, branch and agent columns are
		/// exposed as getters only.
		/// </summary>
		public const string _ETBLPOSTDATEDCHEQUES_IBRANCHID = "_etblPostDatedCheques_iBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_DCREATEDDATE = "_etblPostDatedCheques_dCreatedDate";
		public const string _ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE = "_etblPostDatedCheques_dModifiedDate";
		public const string _ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID = "_etblPostDatedCheques_iCreatedBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID = "_etblPostDatedCheques_iModifiedBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID = "_etblPostDatedCheques_iCreatedAgentID";
		public const string _ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID = "_etblPostDatedCheques_iModifiedAgentID";

		/// <summary>
		/// Creates an empty DBPostDatedCheques.
		/// </summary>
		public DBPostDatedCheques()
		{
			// Each Declare registers a column with a default, and the runtime type of that default
			// fixes what the getters may unbox. The getters cast with (int), (double), (bool) or
			// (string), and unboxing must match exactly, so declaring FPDCTAX with 0 instead of 0d
			// would make fpdcTax throw InvalidCastException.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostDatedCheques");
			fieldManager.Declare(IDPOSTDATEDCHEQUES, 0);
			// Dates start as Defaults.NullDate, which Insert and Update send to the database as
			// DBNull rather than as a real date.
			fieldManager.Declare(DPDCDATE, Defaults.NullDate);
			fieldManager.Declare(IPDCACCOUNTID, 0);
			fieldManager.Declare(IPDCTRCODEID, 0);
			fieldManager.Declare(IPDCTAXTYPEID, 0);
			fieldManager.Declare(IPDCPROJECTID, 0);
			fieldManager.Declare(IPDCREPID, 0);
			fieldManager.Declare(IPDCCONTRALEDGERID, 0);
			fieldManager.Declare(CPDCREFERENCE, string.Empty);
			fieldManager.Declare(CPDCREFERENCE2, string.Empty);
			fieldManager.Declare(CPDCDESCRIPTION, string.Empty);
			fieldManager.Declare(CPDCORDERNO, string.Empty);
			fieldManager.Declare(FPDCINCLUSIVE, 0d);
			fieldManager.Declare(FPDCEXCLUSIVE, 0d);
			fieldManager.Declare(FPDCTAX, 0d);
			fieldManager.Declare(FPDCFCINCLUSIVE, 0d);
			fieldManager.Declare(FPDCFCEXCLUSIVE, 0d);
			fieldManager.Declare(FPDCFCTAX, 0d);
			fieldManager.Declare(IPDCDISCTRCODEID, 0);
			fieldManager.Declare(IPDCDISCTAXTYPEID, 0);
			fieldManager.Declare(IPDCDISCTAXLEDGERID, 0);
			fieldManager.Declare(IPDCDISCCONTRALEDGERID, 0);
			fieldManager.Declare(CPDCDISCDESCRIPTION, string.Empty);
			fieldManager.Declare(FPDCDISCINCLUSIVE, 0d);
			fieldManager.Declare(FPDCDISCEXCLUSIVE, 0d);
			fieldManager.Declare(FPDCDISCTAX, 0d);
			fieldManager.Declare(FPDCDISCFCINCLUSIVE, 0d);
			fieldManager.Declare(FPDCDISCFCEXCLUSIVE, 0d);
			fieldManager.Declare(FPDCDISCFCTAX, 0d);
			fieldManager.Declare(FPDCEXCHANGERATE, 0d);
			fieldManager.Declare(IPDCGLCONTROLID, 0);
			fieldManager.Declare(BPDCCANCELLED, false);
			fieldManager.Declare(CPDCCANCELLATIONREASON, string.Empty);
			fieldManager.Declare(IVMVOUCHERID, 0);
			fieldManager.Declare(IPDCDCMODULE, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID, 0);
			// The key column is declared a second time, now with a third argument of true. The
			// idPostDatedCheques property and the instance Delete read the key through
			// readOnlyFields rather than fields.
			fieldManager.Declare(IDPOSTDATEDCHEQUES, 0, true);
			// tableName and branchIDFieldName are handed to the base class. The branch column
			// named here is the same _etblPostDatedCheques_iBranchID that has a public setter
			// below.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLPOSTDATEDCHEQUES_IBRANCHID;
		}

		/// <summary>
		/// Creates a DBPostDatedCheques from a primary key.
		/// </summary>
		/// <param name="idPostDatedCheques">The idPostDatedCheques value of the record to retrieve.</param>
		public static DBPostDatedCheques GetRecord(int idPostDatedCheques)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostDatedCheques from PK");
			// Only zero is rejected here; any other key goes on to Get, which throws when no row
			// matches. A record returned from this method has therefore been filled from a
			// database row.
			if (idPostDatedCheques == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PostDatedCheques with idPostDatedCheques == 0");

			var dbSingleStockPriceHistory = new DBPostDatedCheques();
			dbSingleStockPriceHistory.Get(idPostDatedCheques);
			return dbSingleStockPriceHistory;
		}

		/// <summary>
		/// Populates this record with values from the database.
		/// </summary>
		public override void Get(int idPostDatedCheques)
		{
			// The key is formatted into the text, so Get(5) produces the criteria
			// 'idPostDatedCheques = 5', wrapped in whitespace and newlines. Get(string) then
			// appends this after 'where '.
			string criteria = null;
			criteria = string.Format(@"
				idPostDatedCheques = {0} 
			", idPostDatedCheques);
			Get(criteria);
		}

		/// <summary>
		/// Populate this record from a database record.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblPostDatedCheques");

			var connection = dbConn;

			// The statement ends at 'where ' and is completed only by appending criteria below, so
			// criteria must be a bare condition without its own where keyword. Because of top 1
			// with no order by, when several rows match only the first one the server returns is
			// used.
			var command = new SqlCommand("select top 1 * from [_etblPostDatedCheques] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty or null criteria is rejected before the connection is checked, since the SQL
			// would otherwise end at a dangling where.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblPostDatedCheques record without criteria");
			}

			command.CommandText += criteria;

			if (connection == null)
				throw new EvolutionDatabaseException("Record (_etblPostDatedCheques) cannot be retrieved: database connection has not been initialised.");

			// A closed connection is opened here and not closed again, so the shared connection
			// stays open after Get for whatever runs next.
			if (connection.State == ConnectionState.Closed)
				connection.Open();

			// SqlClient rejects a command on a connection with a pending local transaction unless
			// the command is given that transaction. For that reason every method assigns
			// DatabaseContext.DBTransaction when it is set.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that only one row is wanted, matching the top 1 in the
			// query.
			var reader = command.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, so the connection is not left holding an open
			// reader that would block its next command. The message carries the trimmed criteria,
			// for example 'idPostDatedCheques = 5'.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("PostDatedCheques record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves onto the one row that HasRows promised, and the inherited readFields
				// copies its columns into the field collections. The finally block closes the
				// reader even if that copy throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Returns the primary key from _etblPostDatedCheques where the supplied criteria is met.
		/// </summary>
		/// <param name="criteria">SQL Where clause</param>
		/// <returns>idPostDatedCheques of the matching _etblPostDatedCheques record</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and an empty order, so the result is the first matching key in
			// whatever order the server returns rows.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the primary key from _etblPostDatedCheques where the supplied criteria is met.
		/// </summary>
		/// <param name="joins">A string starting with the first join</param>
		/// <param name="filters">The filters that must be applied to the query</param>
		/// <param name="order">The results order to the query</param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblPostDatedCheques");

			var connection = dbConn;

			// The table is aliased core, so filters and order can write core.column when joins
			// bring in other tables with the same column names. For example, GetID("",
			// "ipdcAccountID = 7", "dpdcDate desc") builds 'select top 1 idPostDatedCheques from
			// [_etblPostDatedCheques] core  where ipdcAccountID = 7 order by dpdcDate desc'.
			// filters and order are tested with .Length, so passing null for either throws
			// NullReferenceException; pass string.Empty instead.
			var command = new SqlCommand("select top 1 idPostDatedCheques from [_etblPostDatedCheques] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), connection);

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;
			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			result = command.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, and that becomes -1. A found key is
			// unboxed straight to int, so the column must come back as a boxed Int32.
			if (result == null)
				return -1;

			return (int)result;
		}

		/// <summary>
		/// Returns a DataTable populated with rows from _etblPostDatedCheques.
		/// </summary>
		/// <param name="joins">A string starting with the first join</param>
		/// <param name="filters">The filters that must be applied to the query</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Forwards with an empty order, so rows come back in whatever order the server
			// chooses.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable populated with rows from _etblPostDatedCheques.
		/// </summary>
		/// <param name="joins">A string starting with the first join</param>
		/// <param name="filters">The filters that must be applied to the query</param>
		/// <param name="order">The results order to the query</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblPostDatedCheques");

			var connection = dbConn;

			// Uses the same query shape as GetID but returns every column of every matching row.
			// The core alias and the null rules for filters and order apply here as well.
			var command = new SqlCommand("select * from [_etblPostDatedCheques] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), connection);

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			var adapter = new SqlDataAdapter();
			var result = new DataTable();

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// while an already open connection is left open.
			adapter.SelectCommand = command;

			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// Because the query is select *, any tables brought in by joins also add their columns
			// to the returned DataTable.
			adapter.Fill(result);
			return result;
		}

		/// <summary>
		/// Inserts the contents of this object into the _etblPostDatedCheques table.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblPostDatedCheques");

			var connection = dbConn;

			var command = new SqlCommand(string.Empty, connection);
			var commandText = new System.Text.StringBuilder();

			commandText.Append("insert into [_etblPostDatedCheques] (\n");

			{
				// Both loops walk writableFields.FieldNames in the same order, so the nth column
				// lines up with the nth @parameter. The flag puts a plain tab before the first
				// entry and a tab-comma before the rest. With writable fields a and b the text
				// becomes 'insert into [_etblPostDatedCheques] (\n\t a\n\t,b\n)\nvalues (\n\t
				// @a\n\t,@b\n)\nselect scope_identity() '.
				var comma = true;
				foreach (string fieldName in writableFields.FieldNames)
				{
					if (comma) commandText.Append("\t ");
					else commandText.Append("\t,");
					commandText.Append(fieldName + "\n");
					comma = false;
				}
			}

			commandText.Append(")\nvalues (\n");

			{
				var comma = true;
				foreach (string fieldName in writableFields.FieldNames)
				{
					if (comma) commandText.Append("\t @");
					else commandText.Append("\t,@");
					commandText.Append(fieldName + "\n");
					comma = false;
				}
			}

			// select scope_identity() runs in the same batch, so it returns the identity created
			// by this insert and not one created by another session.
			commandText.Append(")\nselect scope_identity() ");

			command.CommandText = commandText.ToString();

			foreach (var fieldName in writableFields.FieldNames)
			{
				// Dates still equal to Defaults.NullDate are sent as DBNull; every other value,
				// including any other date, is bound as it is stored in fields.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The connection is checked only after the command text and parameters are built, so a
			// missing connection is reported before anything is sent.
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_etblPostDatedCheques) cannot be inserted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a decimal, so Convert.ToInt32 is used rather than an
			// unboxing cast. The new key is then written into rawFields under the key column name.
			rawFields[IDPOSTDATEDCHEQUES] = Convert.ToInt32(command.ExecuteScalar());
		}

		/// <summary>
		/// Updates _etblPostDatedCheques with the contents of this object. This only updates those fields modified since the Get.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblPostDatedCheques");

			// If nothing has been modified, the method returns before touching the connection, so
			// an unchanged record issues no SQL at all.
			if (modifiedFields.Count == 0)
				return;

			// This method takes DatabaseContext.DBConnection directly, where the other methods use
			// dbConn.
			var connection = DatabaseContext.DBConnection;

			var command = new SqlCommand(string.Empty, connection);
			var commandText = new System.Text.StringBuilder();

			commandText.Append("update [_etblPostDatedCheques] set" + "\n");

			{
				var comma = true;
				// Only modifiedFields are set, each written as 'name = @name'. For example,
				// modifying ipdcAccountID and fpdcTax gives 'update [_etblPostDatedCheques]
				// set\n\t ipdcAccountID = @ipdcAccountID\n\t,fpdcTax = @fpdcTax\nwhere
				// idPostDatedCheques = @idPostDatedCheques'.
				foreach (string fieldName in modifiedFields.FieldNames)
				{
					if (comma) commandText.Append("\t ");
					else commandText.Append("\t,");
					commandText.Append(fieldName + " = @" + fieldName + "\n");
					comma = false;
				}
			}

			commandText.Append("where ".ToString());
			commandText.Append("idPostDatedCheques = @idPostDatedCheques\n");

			command.CommandText = commandText.ToString();

			foreach (var fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key parameter that the where clause matches on is bound from fields, after the
			// set parameters.
			command.Parameters.AddWithValue("@" + IDPOSTDATEDCHEQUES, fields[IDPOSTDATEDCHEQUES]);

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			// When OutputSqlToStream is on, the command is passed to Defaults.AddCommandToStream
			// and the method returns without executing it. The row-count check below is then
			// skipped, and this call leaves the database unchanged.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}			

			// Zero rows affected means no row has this key, and that case is raised as an
			// exception rather than ignored.
			if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes this record from _etblPostDatedCheques. No check is done to ensure this is a valid thing to do.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPostDatedCheques");

			var connection = dbConn;

			var command = new SqlCommand(string.Empty, connection);
			var commandText = new System.Text.StringBuilder();

			commandText.Append("delete from [_etblPostDatedCheques] where ");

			{
				var and = false;
				// The where clause is built from every read-only field, joined by 'and'. If
				// idPostDatedCheques is the only one, the text is 'delete from
				// [_etblPostDatedCheques] where idPostDatedCheques = @idPostDatedCheques'. These
				// values are bound straight from fields, with no NullDate translation.
				foreach (string fieldName in readOnlyFields.FieldNames)
				{
					if (and) commandText.Append("\n\t and ");
					commandText.Append(fieldName + " = @" + fieldName + "\n");
					and = true;
				}
			}

			command.CommandText = commandText.ToString();

			foreach (var fieldName in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode hands the command to Defaults.AddCommandToStream and
			// deletes nothing.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}			
			if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes the specified record from _etblPostDatedCheques. No check is done to ensure this is a valid thing to do.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idPostDatedCheques)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPostDatedCheques");

			var connection = dbConn;

			var command = new SqlCommand(string.Empty, connection);
			// This static overload needs no loaded record: it binds the given key as its only
			// parameter. Like the instance version, it throws when zero rows are deleted, which
			// includes a key of 0.
			command.CommandText = @"delete from [_etblPostDatedCheques] 
				where idPostDatedCheques = @idPostDatedCheques " ;

			command.Parameters.AddWithValue("@idPostDatedCheques",idPostDatedCheques);

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}			
			if (command.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}


		/// <summary>
		/// Auto Increment ID
		/// </summary>
		public int idPostDatedCheques
		{
			// The key is read and written through readOnlyFields, the same collection the instance
			// Delete builds its where clause from.
			get { return (int)readOnlyFields[IDPOSTDATEDCHEQUES]; }
			set { readOnlyFields[IDPOSTDATEDCHEQUES] = value; }
		}

		public System.DateTime dpdcDate
		{
			// DBNull is mapped back to Defaults.NullDate, mirroring Insert and Update, which turn
			// NullDate into DBNull. The int, double and bool getters below have no such check and
			// cast the stored value directly.
			get { return fields[DPDCDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[DPDCDATE]; }
			set { fields[DPDCDATE] = value; }
		}

		public int ipdcAccountID
		{
			get { return (int)fields[IPDCACCOUNTID]; }
			set { fields[IPDCACCOUNTID] = value; }
		}

		public int ipdcTrCodeID
		{
			get { return (int)fields[IPDCTRCODEID]; }
			set { fields[IPDCTRCODEID] = value; }
		}

		public int ipdcTaxTypeID
		{
			get { return (int)fields[IPDCTAXTYPEID]; }
			set { fields[IPDCTAXTYPEID] = value; }
		}

		public int ipdcProjectID
		{
			get { return (int)fields[IPDCPROJECTID]; }
			set { fields[IPDCPROJECTID] = value; }
		}

		public int ipdcRepID
		{
			get { return (int)fields[IPDCREPID]; }
			set { fields[IPDCREPID] = value; }
		}

		public int ipdcContraLedgerID
		{
			get { return (int)fields[IPDCCONTRALEDGERID]; }
			set { fields[IPDCCONTRALEDGERID] = value; }
		}

		/// <summary>
		/// Maximum length = 50
		/// </summary>
		public string cpdcReference
		{
			get { return (string)fields[CPDCREFERENCE]; }
			// Null is stored as an empty string rather than rejected. A value over 50 characters
			// throws and leaves the old value in place, so 50 characters are accepted and 51 are
			// not. The other string properties follow the same pattern with their own limits.
			set
			{
				if (value == null)
				{
					fields[CPDCREFERENCE] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcReference' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");
				}
				fields[CPDCREFERENCE] = value;
			}
		}

		/// <summary>
		/// Maximum length = 50
		/// </summary>
		public string cpdcReference2
		{
			get { return (string)fields[CPDCREFERENCE2]; }
			set
			{
				if (value == null)
				{
					fields[CPDCREFERENCE2] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcReference2' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");
				}
				fields[CPDCREFERENCE2] = value;
			}
		}

		/// <summary>
		/// Maximum length = 100
		/// </summary>
		public string cpdcDescription
		{
			get { return (string)fields[CPDCDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CPDCDESCRIPTION] = string.Empty;
					return;
				}
				else
					if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcDescription' in table '_etblPostDatedCheques' accepts a maximum character length of 100.");
				}
				fields[CPDCDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Maximum length = 50
		/// </summary>
		public string cpdcOrderNo
		{
			get { return (string)fields[CPDCORDERNO]; }
			set
			{
				if (value == null)
				{
					fields[CPDCORDERNO] = string.Empty;
					return;
				}
				else
					if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcOrderNo' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");
				}
				fields[CPDCORDERNO] = value;
			}
		}

		/// <summary>
		/// The amount properties store the double as given; nothing here ties the inclusive,
		/// exclusive and tax values together.
		/// </summary>
		public double fpdcInclusive
		{
			get { return (double)fields[FPDCINCLUSIVE]; }
			set { fields[FPDCINCLUSIVE] = value; }
		}

		public double fpdcExclusive
		{
			get { return (double)fields[FPDCEXCLUSIVE]; }
			set { fields[FPDCEXCLUSIVE] = value; }
		}

		public double fpdcTax
		{
			get { return (double)fields[FPDCTAX]; }
			set { fields[FPDCTAX] = value; }
		}

		public double fpdcFCInclusive
		{
			get { return (double)fields[FPDCFCINCLUSIVE]; }
			set { fields[FPDCFCINCLUSIVE] = value; }
		}

		public double fpdcFCExclusive
		{
			get { return (double)fields[FPDCFCEXCLUSIVE]; }
			set { fields[FPDCFCEXCLUSIVE] = value; }
		}

		public double fpdcFCTax
		{
			get { return (double)fields[FPDCFCTAX]; }
			set { fields[FPDCFCTAX] = value; }
		}

		public int ipdcDiscTrCodeID
		{
			get { return (int)fields[IPDCDISCTRCODEID]; }
			set { fields[IPDCDISCTRCODEID] = value; }
		}

		public int ipdcDiscTaxTypeID
		{
			get { return (int)fields[IPDCDISCTAXTYPEID]; }
			set { fields[IPDCDISCTAXTYPEID] = value; }
		}

		public int ipdcDiscTaxLedgerID
		{
			get { return (int)fields[IPDCDISCTAXLEDGERID]; }
			set { fields[IPDCDISCTAXLEDGERID] = value; }
		}

		public int ipdcDiscContraLedgerID
		{
			get { return (int)fields[IPDCDISCCONTRALEDGERID]; }
			set { fields[IPDCDISCCONTRALEDGERID] = value; }
		}

		/// <summary>
		/// Maximum length = 35
		/// </summary>
		public string cpdcDiscDescription
		{
			get { return (string)fields[CPDCDISCDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CPDCDISCDESCRIPTION] = string.Empty;
					return;
				}
				else
					if (value.Length > 35)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcDiscDescription' in table '_etblPostDatedCheques' accepts a maximum character length of 35.");
				}
				fields[CPDCDISCDESCRIPTION] = value;
			}
		}

		public double fpdcDiscInclusive
		{
			get { return (double)fields[FPDCDISCINCLUSIVE]; }
			set { fields[FPDCDISCINCLUSIVE] = value; }
		}

		public double fpdcDiscExclusive
		{
			get { return (double)fields[FPDCDISCEXCLUSIVE]; }
			set { fields[FPDCDISCEXCLUSIVE] = value; }
		}

		public double fpdcDiscTax
		{
			get { return (double)fields[FPDCDISCTAX]; }
			set { fields[FPDCDISCTAX] = value; }
		}

		public double fpdcDiscFCInclusive
		{
			get { return (double)fields[FPDCDISCFCINCLUSIVE]; }
			set { fields[FPDCDISCFCINCLUSIVE] = value; }
		}

		public double fpdcDiscFCExclusive
		{
			get { return (double)fields[FPDCDISCFCEXCLUSIVE]; }
			set { fields[FPDCDISCFCEXCLUSIVE] = value; }
		}

		public double fpdcDiscFCTax
		{
			get { return (double)fields[FPDCDISCFCTAX]; }
			set { fields[FPDCDISCFCTAX] = value; }
		}

		public double fpdcExchangeRate
		{
			get { return (double)fields[FPDCEXCHANGERATE]; }
			set { fields[FPDCEXCHANGERATE] = value; }
		}

		public int ipdcGLControlID
		{
			get { return (int)fields[IPDCGLCONTROLID]; }
			set { fields[IPDCGLCONTROLID] = value; }
		}

		public bool bpdcCancelled
		{
			get { return (bool)fields[BPDCCANCELLED]; }
			set { fields[BPDCCANCELLED] = value; }
		}

		/// <summary>
		/// Maximum length = 40
		/// </summary>
		public string cpdcCancellationReason
		{
			get { return (string)fields[CPDCCANCELLATIONREASON]; }
			set
			{
				if (value == null)
				{
					fields[CPDCCANCELLATIONREASON] = string.Empty;
					return;
				}
				else
					if (value.Length > 40)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcCancellationReason' in table '_etblPostDatedCheques' accepts a maximum character length of 40.");
				}
				fields[CPDCCANCELLATIONREASON] = value;
			}
		}

		public int iVMVoucherID
		{
			get { return (int)fields[IVMVOUCHERID]; }
			set { fields[IVMVOUCHERID] = value; }
		}

		public int ipdcDCModule
		{
			get { return (int)fields[IPDCDCMODULE]; }
			set { fields[IPDCDCMODULE] = value; }
		}

		/// <summary>
		/// Internal Use
		/// </summary>
		public int _etblPostDatedCheques_iBranchID
		{
			get { return (int)fields[_ETBLPOSTDATEDCHEQUES_IBRANCHID]; }
			set { fields[_ETBLPOSTDATEDCHEQUES_IBRANCHID] = value; }
		}
		/// <summary>
		/// Internal Use
		/// </summary>
		public System.DateTime _etblPostDatedCheques_dCreatedDate { get { return fields[_ETBLPOSTDATEDCHEQUES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[_ETBLPOSTDATEDCHEQUES_DCREATEDDATE]; } }
		/// <summary>
		/// Internal Use
		/// </summary>
		public System.DateTime _etblPostDatedCheques_dModifiedDate { get { return fields[_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE]; } }
		/// <summary>
		/// Internal Use
		/// </summary>
		public int _etblPostDatedCheques_iCreatedBranchID { get { return (int)fields[_ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID]; } }
		/// <summary>
		/// Internal Use
		/// </summary>
		public int _etblPostDatedCheques_iModifiedBranchID { get { return (int)fields[_ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID]; } }
		/// <summary>
		/// Internal Use
		/// </summary>
		public int _etblPostDatedCheques_iCreatedAgentID { get { return (int)fields[_ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID]; } }
		/// <summary>
		/// Internal Use
		/// </summary>
		public int _etblPostDatedCheques_iModifiedAgentID { get { return (int)fields[_ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID]; } }

		/// <summary>
		/// Overrides the default clone to ensure that the fieldManager is cloned also for named parameter mapping.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies references, so without the next line the clone would share
			// this object's fieldManager. The clone gets its own copy, and mapFieldManager is
			// called afterwards so its mapping is built from that copy.
			var clone = MemberwiseClone() as DBPostDatedCheques;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

	}
}
