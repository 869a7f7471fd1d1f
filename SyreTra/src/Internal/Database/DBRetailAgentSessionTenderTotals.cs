/*
 * Maps one row of the _retAgentSessionTenderTotals table onto an object and runs its select,
 * insert, update and delete SQL. The constructor declares every column with a typed default in
 * fieldManager, and the property accessors read and write those values through the fields and
 * readOnlyFields collections. Get fills an instance from the first matching row. Insert writes
 * writableFields and stores the new identity back. Update sends only modifiedFields and keys on
 * the stored primary key, and Delete builds its filter from readOnlyFields. Every command opens
 * the shared connection if it is closed, joins DatabaseContext.DBTransaction when one is active
 * and uses the default timeout; GetID and List query without an instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
namespace SyreTra.Internal.Database
{
	/// <summary>
	///  Encapsulates the database table <c>_retAgentSessionTenderTotals</c>
	/// </summary>
	internal class  DBRetailAgentSessionTenderTotals : RecordWrapperBase , ICacheable
	{
		
		/// <summary>
		///  Tablename (for reference)
		/// </summary>
		public const string TABLENAME = "_retAgentSessionTenderTotals";
		#region Fieldnames
		/// <summary>
		/// [Physical] Data type: <c>bigint, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.app.version.Counter</e>
		/// </summary>
		public const string IDAGENTSESSIONTENDERTOTALS = "idAgentSessionTenderTotals";
		/// <summary>
		/// [Physical] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.header.AgentSession.FieldInfo</e>
		/// </summary>
		public const string IAGENTSESSIONID = "iAgentSessionID";
		/// <summary>
		/// [Physical] Data type: <c>numeric, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderType.FieldInfo</e>
		/// </summary>
		public const string ITENDERTYPEID = "iTenderTypeID";
		/// <summary>
		/// [Physical] Data type: <c>bit</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.CashTenderType.FieldInfo</e>
		/// </summary>
		public const string BCASHTENDERTYPE = "bCashTenderType";
		/// <summary>
		/// [Physical] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderCount.FieldInfo</e>
		/// </summary>
		public const string ITENDERCOUNT = "iTenderCount";
		/// <summary>
		/// [Physical] Data type: <c>float, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderAmountSystem.FieldInfo</e>
		/// </summary>
		public const string FTENDERAMOUNTSYSTEM = "fTenderAmountSystem";
		/// <summary>
		/// [Physical] Data type: <c>float, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderAmountAdjusted.FieldInfo</e>
		/// </summary>
		public const string FTENDERAMOUNTADJUSTED = "fTenderAmountAdjusted";
		/// <summary>
		/// [Physical] Data type: <c>float, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderAmountCounted.FieldInfo</e>
		/// </summary>
		public const string FTENDERAMOUNTCOUNTED = "fTenderAmountCounted";
		/// <summary>
		/// [Physical] Data type: <c>float, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.TenderAmountFinalised.FieldInfo</e>
		/// </summary>
		public const string FTENDERAMOUNTFINALISED = "fTenderAmountFinalised";
		/// <summary>
		/// [Virtual] Data type: <c>int</c>.<br/>
		/// <e>system.branch.BranchLink.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_IBRANCHID = "_retAgentSessionTenderTotals_iBranchID";
		/// <summary>
		/// [Virtual] Data type: <c>datetime, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.audit.Created.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE = "_retAgentSessionTenderTotals_dCreatedDate";
		/// <summary>
		/// [Virtual] Data type: <c>datetime, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.audit.Modified.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE = "_retAgentSessionTenderTotals_dModifiedDate";
		/// <summary>
		/// [Virtual] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.audit.createdbranch.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID = "_retAgentSessionTenderTotals_iCreatedBranchID";
		/// <summary>
		/// [Virtual] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.audit.modifiedbranch.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID = "_retAgentSessionTenderTotals_iModifiedBranchID";
		/// <summary>
		/// [Virtual] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.users.useridcreate.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID = "_retAgentSessionTenderTotals_iCreatedAgentID";
		/// <summary>
		/// [Virtual] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>system.users.useridmodify.FieldInfo</e>
		/// </summary>
		public const string _RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID = "_retAgentSessionTenderTotals_iModifiedAgentID";
		/// <summary>
		/// [Virtual] Data type: <c>int, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.retail.agentsessiontendertotals.lines.ExchangeRate.CurrencyID.FieldInfo</e>
		/// </summary>
		public const string ICURRENCYID = "iCurrencyID";
		/// <summary>
		/// [Virtual] Data type: <c>float, Not Null</c>.<br/>
		/// [Default]: ((0)).<br/>
		/// <e>doc.exchangerate.ExchangeRate.FieldInfo</e>
		/// </summary>
		public const string FEXCHANGERATE = "fExchangeRate";
		#endregion
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <c>DBRetailAgentSessionTenderTotals</c> class.
		/// </summary>
		public DBRetailAgentSessionTenderTotals() : base()
		{
			// Each declaration registers a column with a typed default, and that boxed type is
			// what the property casts expect later: for example iTenderCount starts as a boxed
			// Int32 0, so (Int32)fields[ITENDERCOUNT] succeeds on a fresh instance.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionTenderTotals");
			fieldManager.Declare(IDAGENTSESSIONTENDERTOTALS, (Int32)0);
			fieldManager.Declare(IAGENTSESSIONID, (Int32)0);
			fieldManager.Declare(ITENDERTYPEID, (Int32)0);
			fieldManager.Declare(BCASHTENDERTYPE, (Boolean)false);
			fieldManager.Declare(ITENDERCOUNT, (Int32)0);
			fieldManager.Declare(FTENDERAMOUNTSYSTEM, (Double)0);
			fieldManager.Declare(FTENDERAMOUNTADJUSTED, (Double)0);
			fieldManager.Declare(FTENDERAMOUNTCOUNTED, (Double)0);
			fieldManager.Declare(FTENDERAMOUNTFINALISED, (Double)0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IBRANCHID, (Int32)0);
			// The audit dates start as Defaults.NullDate rather than a real date; Insert and
			// Update send that sentinel as DBNull, and the date properties turn DBNull back into
			// NullDate.
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID, (Int32)0);
			fieldManager.Declare(_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID, (Int32)0);
			fieldManager.Declare(ICURRENCYID, (Int32)0);
			fieldManager.Declare(FEXCHANGERATE, (Double)0);
			// The primary key is declared a second time with a trailing true; its property and the
			// instance Delete go through readOnlyFields rather than fields.
			fieldManager.Declare(IDAGENTSESSIONTENDERTOTALS, (Int32)0, true);
			// The base class gets the table name and the name of the column that holds the branch
			// link.
			tableName = TABLENAME;
			branchIDFieldName = _RETAGENTSESSIONTENDERTOTALS_IBRANCHID;
		}
		#endregion
		#region Static Methods
		/// <summary>
		///  Gets the single instance corrsponding to the supplied Primary Keys.
		/// </summary>
		public static DBRetailAgentSessionTenderTotals GetRecord(int idAgentSessionTenderTotals)
		{
			// Only zero is rejected before querying; any other value, negative included, goes to
			// Get, which throws when no row matches.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailAgentSessionTenderTotals from PK");
			if (idAgentSessionTenderTotals == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailAgentSessionTenderTotals with idAgentSessionTenderTotals == 0");
			DBRetailAgentSessionTenderTotals dbObj = new DBRetailAgentSessionTenderTotals();
			dbObj.Get(idAgentSessionTenderTotals);
			return dbObj;
		}
		#endregion
		#region State Methods
		/// <summary>
		///  Gets a single instance corresponding to the supplied Primary Keys.
		/// </summary>
		public override void Get(int idAgentSessionTenderTotals)
		{
			string criteria = null;
			// The key is formatted straight into the where text, so 42 becomes
			// "idAgentSessionTenderTotals = 42" padded with whitespace, and then goes through the
			// criteria overload.
			criteria = string.Format("\r\n\t\t\t\tidAgentSessionTenderTotals = {0} \r\n\t\t\t", idAgentSessionTenderTotals);
			this.Get(criteria);
		}
		/// <summary>
		///  Gets a single instance corresponding to supplied criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retAgentSessionTenderTotals");
			SqlConnection cnn = dbConn;
			// The text ends in "where " so the caller's criteria forms the whole where clause;
			// with no order by, when several rows match, which one top 1 returns is not fixed.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_retAgentSessionTenderTotals] where ", cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			// Null or empty criteria throws before any connection is opened.
			if (String.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _retAgentSessionTenderTotals record without criteria");
			
			cmd.CommandText += criteria;
			if (cnn == null) throw new EvolutionDatabaseException("Record (_retAgentSessionTenderTotals) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only when closed and is not closed again here, so
			// later calls reuse it open.
			if (cnn.State == ConnectionState.Closed) cnn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider only one row is wanted, which matches the top 1 in the
			// query.
			SqlDataReader dr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow); 
			// An empty result closes the reader before throwing, and the message carries the
			// trimmed criteria so the failing filter is visible.
			if (!dr.HasRows) 
			{
				dr.Close();
				throw new EvolutionDatabaseException("RetailAgentSessionTenderTotals record with '{0}' was not found.", criteria.Trim());
			}
			// readFields copies the current row into the field store; the finally block closes the
			// reader even when that copy throws, so the connection is free for the next command.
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
		///  Gets the 'top-1' PK from a table, based on supplied filter.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Delegates with no joins and no ordering, so the criteria alone decides which key
			// comes back.
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		///  Gets the 'top-1' PK from a table, based on supplied filter.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retAgentSessionTenderTotals");
			SqlConnection cnn = dbConn;
			// The table is aliased core so joins and filters can qualify columns as core.x; where
			// and order by are added only for non-empty text. filters and order must not be null
			// because their Length is read; pass string.Empty instead.
			SqlCommand cmd = new SqlCommand("select top 1 " + 
				"idAgentSessionTenderTotals" + 
				" from [_retAgentSessionTenderTotals] core " + joins  + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) , cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			if (cnn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (cnn.State == ConnectionState.Closed) cnn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than thrown.
			id = cmd.ExecuteScalar(); 
			if (id == null)
				return -1;
			else 
				return (int)id;
		}
		/// <summary>
		///  Lists all instances from DB
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same listing with no order by clause.
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		///  Lists all instances from DB
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retAgentSessionTenderTotals");
			SqlConnection cnn = dbConn;
			// Built the same way as GetID, with the same core alias and the same optional where
			// and order by, but selecting every column of every matching row.
			string cmdText = "select * from [_retAgentSessionTenderTotals] core " + joins  + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand cmd = new SqlCommand(cmdText, cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable list = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so no explicit Open is needed here.
			adapter.Fill(list);
			
			return list;
		}
		#endregion
		#region State Methods
		/// <summary>
		///  Inserts as a new instance. New P/Key will be set automatically.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Only the columns in writableFields are inserted; the key is not set here and comes
			// back from the server.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retAgentSessionTenderTotals");
			
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand("", cnn);
			
			StringBuilder insert = new StringBuilder();
			insert.Append("insert into [_retAgentSessionTenderTotals] (\n");
			bool first = true;
			// The first column gets a leading space and later ones a leading comma; two fields
			// produce "\t iAgentSessionID\n\t,iTenderTypeID\n".
			foreach (string fn in writableFields.FieldNames)
			{
				if (first) insert.Append("\t ");
				else insert.Append("\t,");
				insert.Append(fn + "\n");
				first = false;
			}
			insert.Append(")\nvalues (\n");
			first = true;
			// Placeholders are written in the same writableFields order as the column list, so
			// each @name lines up with its column by position.
			foreach (string fn in writableFields.FieldNames)
			{
				if (first) insert.Append("\t @");
				else insert.Append("\t,@");
				insert.Append(fn + "\n");
				first = false;
			}
			// scope_identity() returns the identity value created by this insert within the same
			// scope, and ExecuteScalar reads it as the command's single result.
			insert.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = insert.ToString();
			foreach (string fn in writableFields.FieldNames)
			{
				// Values are taken from fields; a DateTime still equal to Defaults.NullDate is
				// sent as DBNull so the sentinel is never stored as a date.
				if (fields[fn] is DateTime && (DateTime) fields[fn] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fn, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fn, fields[fn]);
			}
			
			// The null-connection check comes after the text and parameters are built but before
			// anything is opened or executed.
			if (cnn == null) throw new EvolutionDatabaseException("Record (_retAgentSessionTenderTotals) cannot be inserted: database connection has not been initialised.");
			if (cnn.State == ConnectionState.Closed) cnn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
            // The scalar comes back as a numeric value, so Convert.ToInt32 is used rather than a
            // cast, and the result is written into rawFields instead of going through the property
            // setter.
            rawFields[IDAGENTSESSIONTENDERTOTALS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		///  Updates the database record to match the instance. The instance must
		///  have been obtained by a Get();
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retAgentSessionTenderTotals");
			// With no modified fields the method returns before any SQL is built, so an unchanged
			// instance never hits the database or the no-rows error.
			if (modifiedFields.Count == 0) return;
			
			SqlConnection cnn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", cnn);
			
			StringBuilder update = new StringBuilder();
			update.Append("update [_retAgentSessionTenderTotals] set\n");
			
			bool first = true;
			// The set clause lists only modified fields. If only fTenderAmountCounted changed, the
			// text is "update ... set fTenderAmountCounted = @fTenderAmountCounted where
			// idAgentSessionTenderTotals = @idAgentSessionTenderTotals".
			foreach (string fn in modifiedFields.FieldNames)
			{
				if (first) update.Append("\t ");
				else update.Append("\t,");
				update.Append(fn + " = @" + fn + "\n");
				first = false;
			}
			
			update.Append("where ");

			update.Append("idAgentSessionTenderTotals = @idAgentSessionTenderTotals\n");

			cmd.CommandText = update.ToString();
			foreach(string fn in modifiedFields.FieldNames)
			{
				if (fields[fn] is DateTime && (DateTime) fields[fn] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fn, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fn, fields[fn]);
			}
			// The row is located by the key currently held in the instance, so the key must have
			// been loaded by Get or set by Insert first.
			cmd.Parameters.AddWithValue("@idAgentSessionTenderTotals", fields[IDAGENTSESSIONTENDERTOTALS]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cnn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (cnn.State == ConnectionState.Closed) cnn.Open();

			// When OutputSqlToStream is on, the command is handed to Defaults.AddCommandToStream
			// instead of being executed, so no row count is checked; otherwise zero affected rows
			// throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		///  Deletes the database record which corresponds to the instance. The instance must
		///  have been obtained by a Get();
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			// The where clause ANDs an equality test for every field in readOnlyFields; with the
			// key alone it reads "idAgentSessionTenderTotals = @idAgentSessionTenderTotals".
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionTenderTotals");
			
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand("", cnn);

			StringBuilder delete = new StringBuilder();
			delete.Append("delete from [_retAgentSessionTenderTotals] where ");
			bool first = true;
			foreach (string fn in readOnlyFields.FieldNames)
			{
				if (!first) delete.Append("\n\t and ");
				delete.Append(fn + " = @" + fn + "\n");
				first = false;
			}

			cmd.CommandText = delete.ToString();

			foreach (string fn in readOnlyFields.FieldNames)
			{
				// Values come from fields with no NullDate conversion, unlike Insert and Update.
				cmd.Parameters.AddWithValue("@" + fn, fields[fn]);
			}
			
			if (cnn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (cnn.State == ConnectionState.Closed) cnn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, streaming mode records the command without running it, and a delete
			// that matches no row throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		///  Deletes the database record which corresponds to the Primary Key. 
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAgentSessionTenderTotals)
		{
			// Deletes by key with no instance; zero is not rejected here, and a key with no row
			// throws the no-records error unless streaming is on.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retAgentSessionTenderTotals");
			SqlConnection cnn = dbConn;
			SqlCommand cmd = new SqlCommand("", cnn);
			
			cmd.CommandText = "delete from [_retAgentSessionTenderTotals] \r\n\t\t\t\t" + 
				"where idAgentSessionTenderTotals = @idAgentSessionTenderTotals ";
			
			cmd.Parameters.AddWithValue("@idAgentSessionTenderTotals", idAgentSessionTenderTotals);
			
			if (cnn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (cnn.State == ConnectionState.Closed) cnn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
				
		#endregion
		#region Property Accessors
		/// <summary>
		/// The key is read from and written to readOnlyFields, and the Int32 cast matches the type
		/// declared in the constructor.
		/// </summary>
		public int idAgentSessionTenderTotals
		{
			[DebuggerStepThrough]
			get { return (Int32)readOnlyFields[IDAGENTSESSIONTENDERTOTALS]; }
			[DebuggerStepThrough]
			set { readOnlyFields[IDAGENTSESSIONTENDERTOTALS] = value; }
		}
		/// <summary>
		/// The settable properties below cast to the exact type declared in the constructor;
		/// storing a different boxed type in fields would make these getters throw.
		/// </summary>
		public int iAgentSessionID
		{
			[DebuggerStepThrough]
			get { return (Int32)fields[IAGENTSESSIONID]; }
			[DebuggerStepThrough]
			set { fields[IAGENTSESSIONID] = value; }
		}
		public int iTenderTypeID
		{
			[DebuggerStepThrough]
			get { return (Int32)fields[ITENDERTYPEID]; }
			[DebuggerStepThrough]
			set { fields[ITENDERTYPEID] = value; }
		}
		public bool bCashTenderType
		{
			[DebuggerStepThrough]
			get { return (Boolean)fields[BCASHTENDERTYPE]; }
			[DebuggerStepThrough]
			set { fields[BCASHTENDERTYPE] = value; }
		}
		public int iTenderCount
		{
			[DebuggerStepThrough]
			get { return (Int32)fields[ITENDERCOUNT]; }
			[DebuggerStepThrough]
			set { fields[ITENDERCOUNT] = value; }
		}
		public double fTenderAmountSystem
		{
			[DebuggerStepThrough]
			get { return (Double)fields[FTENDERAMOUNTSYSTEM]; }
			[DebuggerStepThrough]
			set { fields[FTENDERAMOUNTSYSTEM] = value; }
		}
		public double fTenderAmountAdjusted
		{
			[DebuggerStepThrough]
			get { return (Double)fields[FTENDERAMOUNTADJUSTED]; }
			[DebuggerStepThrough]
			set { fields[FTENDERAMOUNTADJUSTED] = value; }
		}
		public double fTenderAmountCounted
		{
			[DebuggerStepThrough]
			get { return (Double)fields[FTENDERAMOUNTCOUNTED]; }
			[DebuggerStepThrough]
			set { fields[FTENDERAMOUNTCOUNTED] = value; }
		}
		public double fTenderAmountFinalised
		{
			[DebuggerStepThrough]
			get { return (Double)fields[FTENDERAMOUNTFINALISED]; }
			[DebuggerStepThrough]
			set { fields[FTENDERAMOUNTFINALISED] = value; }
		}
		public int _retAgentSessionTenderTotals_iBranchID
		{
			[DebuggerStepThrough]
			get { return (Int32)fields[_RETAGENTSESSIONTENDERTOTALS_IBRANCHID]; }
			[DebuggerStepThrough]
			set { fields[_RETAGENTSESSIONTENDERTOTALS_IBRANCHID] = value; }
		}
		/// <summary>
		/// After a read these columns can hold DBNull, which is turned into Defaults.NullDate; the
		/// audit properties have no setters, so Insert and Update never change them through this
		/// class.
		/// </summary>
		public DateTime _retAgentSessionTenderTotals_dCreatedDate { get { if (fields[_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RETAGENTSESSIONTENDERTOTALS_DCREATEDDATE]; } }
		public DateTime _retAgentSessionTenderTotals_dModifiedDate { get { if (fields[_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RETAGENTSESSIONTENDERTOTALS_DMODIFIEDDATE]; } }
		public int _retAgentSessionTenderTotals_iCreatedBranchID { get { return (Int32)fields[_RETAGENTSESSIONTENDERTOTALS_ICREATEDBRANCHID]; } }
		public int _retAgentSessionTenderTotals_iModifiedBranchID { get { return (Int32)fields[_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDBRANCHID]; } }
		public int _retAgentSessionTenderTotals_iCreatedAgentID { get { return (Int32)fields[_RETAGENTSESSIONTENDERTOTALS_ICREATEDAGENTID]; } }
		public int _retAgentSessionTenderTotals_iModifiedAgentID { get { return (Int32)fields[_RETAGENTSESSIONTENDERTOTALS_IMODIFIEDAGENTID]; } }
		/// <summary>
		/// Currency and exchange rate are plain settable values, stored like the tender amounts.
		/// </summary>
		public int iCurrencyID
		{
			[DebuggerStepThrough]
			get { return (Int32)fields[ICURRENCYID]; }
			[DebuggerStepThrough]
			set { fields[ICURRENCYID] = value; }
		}
		public double fExchangeRate
		{
			[DebuggerStepThrough]
			get { return (Double)fields[FEXCHANGERATE]; }
			[DebuggerStepThrough]
			set { fields[FEXCHANGERATE] = value; }
		}
		#endregion
		/// <summary>
		/// MemberwiseClone copies references, so the copy would share fieldManager with the
		/// original; it gets its own clone, and mapFieldManager runs on the copy only after that
		/// swap.
		/// </summary>
		public override object Clone()
		{
			DBRetailAgentSessionTenderTotals obj = MemberwiseClone() as DBRetailAgentSessionTenderTotals;
			obj.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			obj.mapFieldManager();
			return obj;
		}
	}
}
