/*
 * Maps one row of the _etblPostDatedCheques table onto an in-memory record and moves it to and
 * from SQL Server. The constructor declares every column with a default in the inherited field
 * manager. Get loads a row into those fields, the property setters change them, and Insert or
 * Update write them back as parameterised commands, while the static GetID, List and Delete(int)
 * work on the table without an instance. Commands run on the shared connection and join
 * DatabaseContext.DBTransaction when one exists. Dates equal to SyreTra.Defaults.NullDate are
 * written as SQL NULL, and NULL dates read back through the getters as NullDate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// One instance holds the values of one row. The field collections it uses (fields,
	/// readOnlyFields, writableFields, modifiedFields, rawFields) come from RecordWrapperBase and
	/// are filled from the fieldManager declarations below.
	/// </summary>
	internal class DBPostDatedCheques : RecordWrapperBase, ICacheable
	{
		#region Field names

		/// <summary>
		/// TABLENAME is handed to the base class as tableName. Every other constant is a column
		/// name used three ways: as the key into the field collections, as the SQL column name, and
		/// (with an @ prefix) as the parameter name. Each must therefore match the database
		/// spelling exactly.
		/// </summary>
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
		/// This branch column is also assigned to branchIDFieldName in the constructor. Of these
		/// last seven audit and branch columns, only the branch id has a property setter; the
		/// created and modified ones are exposed read-only.
		/// </summary>
		public const string _ETBLPOSTDATEDCHEQUES_IBRANCHID = "_etblPostDatedCheques_iBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_DCREATEDDATE = "_etblPostDatedCheques_dCreatedDate";
		public const string _ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE = "_etblPostDatedCheques_dModifiedDate";
		public const string _ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID = "_etblPostDatedCheques_iCreatedBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID = "_etblPostDatedCheques_iModifiedBranchID";
		public const string _ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID = "_etblPostDatedCheques_iCreatedAgentID";
		public const string _ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID = "_etblPostDatedCheques_iModifiedAgentID";

		#endregion

		#region Private constructs
			
		/// <summary>
		/// Initializes the object when it is constructed.
		/// </summary>
		public DBPostDatedCheques()
		{
			// Tracing only writes when the shared switch is at verbose level, so in normal runs
			// these calls cost a flag check.
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating PostDatedCheques");
				
			//mapping constants to fields
			fieldManager.Declare(IDPOSTDATEDCHEQUES, 0);
			// Each Declare pairs a column with its default, and that default fixes the boxed type
			// the getters cast to: int 0, double 0d, string.Empty, false, or NullDate for dates. A
			// default of another type, such as 0 for a double column, would make that property's
			// cast throw on a fresh record.
			fieldManager.Declare(DPDCDATE, SyreTra.Defaults.NullDate);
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
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_DCREATEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID, 0);

			

			//setup read-only fields
			fieldManager.Declare(IDPOSTDATEDCHEQUES, 0, true);


			//the identifier of this dbset
			tableName = TABLENAME;

			//The branch field in the db
			branchIDFieldName = _ETBLPOSTDATEDCHEQUES_IBRANCHID;


		}

		#endregion

		#region CRUD Methods

		/// <summary>
		/// Builds a record and loads it by primary key in one step. Zero is rejected up front
		/// because this code never uses it as a real key. A key with no row makes Get throw, so a
		/// returned object is always populated.
		/// </summary>
		public static DBPostDatedCheques GetRecord(int idPostDatedCheques)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating PostDatedCheques from PK");
				
			//test request
			if(idPostDatedCheques == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PostDatedCheques with idPostDatedCheques == 0");
		
			// Construction runs all the field declarations first, so Get has somewhere to read the
			// row into.
			DBPostDatedCheques postdatedcheques = new DBPostDatedCheques();
			postdatedcheques.Get(idPostDatedCheques);
			return postdatedcheques;
		}

		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the connection has not been initialised.</para>
		/// <para>Raised when no records were found.</para>
		/// </exception>
		public override void Get(int idPostDatedCheques)
		{
			// The key is formatted straight into the criteria text. For example, 42 becomes
			// "idPostDatedCheques = 42" (with surrounding whitespace), which Get(string) appends
			// after "where".
			string criteria = null;
			
			criteria = string.Format(@"
				idPostDatedCheques = {0} 
			", idPostDatedCheques);

			// Delegates to the criteria overload so both paths share one connection, transaction
			// and not-found handling.
			Get(criteria);			
		}
	
		/// <summary>
		/// Loads the first row matching a raw SQL condition into this instance's fields. It throws
		/// if the criteria is empty, if there is no connection, or if no row matches.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _etblPostDatedCheques");
		
			SqlConnection conn = dbConn;
			// The command text deliberately ends in "where ". That is why empty criteria must be
			// rejected before appending, since the command would otherwise end in a bare where.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblPostDatedCheques] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblPostDatedCheques record without criteria");

			cmd.CommandText += criteria;

			if(conn == null)
				throw new EvolutionDatabaseException("Record (_etblPostDatedCheques) cannot be retrieved: database connection has not been initialised.");
			// Only a Closed connection is opened. An already open one is reused and left open
			// after the read.
			if(conn.State == ConnectionState.Closed)
				conn.Open();
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so the shared transaction is attached whenever
			// one exists.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// SingleRow matches the "top 1" in the query and lets the provider stop after the
			// first row.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing. The trimmed criteria in the message shows
			// which condition found nothing, for example "idPostDatedCheques = 42".
			if(!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("PostDatedCheques record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
				// The finally block closes the reader even if readFields throws, so the shared
				// connection is not left with an open reader that would block later commands.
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
		
		}
		
		




		/// <summary>
		/// Shorthand for the three-part overload with no joins and no ordering. The criteria
		/// becomes the where clause, or the whole table is searched if it is empty.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}





		/// <summary>
		/// Returns the key of the first matching row, or -1 when none matches. The table is aliased
		/// "core" so joins and filters can refer to it. For example, joins "", filters
		/// "ipdcAccountID = 7" and order "dpdcDate desc" give "select top 1 idPostDatedCheques from
		/// [_etblPostDatedCheques] core  where ipdcAccountID = 7 order by dpdcDate desc".
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblPostDatedCheques");
			
			SqlConnection conn = dbConn;
			// Filters and order are checked with .Length, so callers must pass string.Empty rather
			// than null for unused parts.
			SqlCommand cmd = new SqlCommand(
				"select top 1 idPostDatedCheques" + 
					" from [_etblPostDatedCheques] core " + joins + 
					(filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty)
				, conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		
			object returnValue = null;

			if(conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar yields null when the query returns no row. That case becomes -1, which
			// cannot be confused with a real key, since GetRecord refuses 0 and keys are taken as
			// positive here.
			returnValue = cmd.ExecuteScalar();
			if(returnValue == null)
				return -1;
			else
				return (int)returnValue;
		}





		/// <summary>
		/// Same as the three-part overload with no ordering.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}





		/// <summary>
		/// Returns every matching row as a DataTable, using the same "core" alias and where/order
		/// assembly as GetID. Because it selects *, columns from any joined tables are included
		/// too. No match gives an empty table rather than an exception.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _etblPostDatedCheques");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_etblPostDatedCheques] core " + joins + 
					(filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty)
				, conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Unlike the other methods, this one does not open the connection itself.
			// SqlDataAdapter.Fill opens a closed connection for the duration of the fill and
			// closes it again, while an already open one stays open.
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable results = new DataTable();
			adap.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			adap.Fill(results);

			return results;
		}


		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the connection has not been initialised.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblPostDatedCheques");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			bool first;

		
			//compile command
			sb.Append("insert into [_etblPostDatedCheques] (\n");
			first = true;
			// The first column gets a leading space and later ones a leading comma. With columns a
			// and b the text becomes "insert into [_etblPostDatedCheques] (\n\t a\n\t,b\n)\nvalues
			// (\n\t @a\n\t,@b\n)".
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					sb.Append("\t "); 
				else
					sb.Append("\t,");
				
				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			// The values list is built from the same collection in the same order, so each
			// parameter lines up with its column.
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");

				sb.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity created by this insert in the current scope,
			// as the single scalar of the batch.
			sb.Append(")\nselect scope_identity() ");
			cmd.CommandText = sb.ToString();

			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// NullDate is the in-memory marker for "no date", so it is sent as DBNull and
				// stored as SQL NULL. Other values, including empty strings and zeros, are sent as
				// they are.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == SyreTra.Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if(conn == null)
				throw new EvolutionDatabaseException("Record (_etblPostDatedCheques) cannot be inserted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used instead of a
			// cast. The value is written through rawFields, which is how the read-only key gets
			// set after the insert.
			rawFields[IDPOSTDATEDCHEQUES] = Convert.ToInt32(cmd.ExecuteScalar());
		}
	
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the connection has not been initialised.</para>
		/// <para>Raised when no records have been updated, i.e. the original record has probably been changed or deleted.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _etblPostDatedCheques");
		
			if(modifiedFields.Count == 0)
				return;

			// This method takes its connection from DatabaseContext.DBConnection, where the others
			// use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sb = new StringBuilder();
			bool first;

			//compile command 
			sb.Append("update [_etblPostDatedCheques] set\n");
			first = true;
			// Each changed column becomes "name = @name". With two changes, a and b, the set list
			// reads "\t a = @a\n\t,b = @b\n", followed by "where idPostDatedCheques =
			// @idPostDatedCheques".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					sb.Append("\t "); 
				else
					sb.Append("\t,");

				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sb.Append("where ");
			
			sb.Append("idPostDatedCheques = @idPostDatedCheques\n");
			cmd.CommandText = sb.ToString();
		
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == SyreTra.Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
		
			// The key parameter is taken from fields, so it is the value currently held by this
			// instance.
			cmd.Parameters.AddWithValue("@idPostDatedCheques", fields[IDPOSTDATEDCHEQUES]);


			//execute command
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed)
				conn.Open();
			// When SQL output to a stream is switched on, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and the zero-rows check is
			// skipped. Otherwise a statement that touches no row throws, because that means the
			// keyed row no longer exists.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes a record from the database represented by the current instance.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the connection has not been initialised.</para>
		/// <para>Raised when no records have been deleted, i.e. the original record has probably been removed already.</para>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPostDatedCheques");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			bool first = true;
			
			
			//compile command 
			sb.Append("delete from [_etblPostDatedCheques] where ");
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if(!first)
					sb.Append("\n\t and ");
				
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sb.ToString();

			// Read-only values are sent as they are, with no NullDate conversion, since the only
			// such field is an int key.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			//execute command
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode records the command without running it. Otherwise a
			// delete that removes nothing throws rather than passing silently.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}


		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idPostDatedCheques)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPostDatedCheques");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			
			
			//compile command 
			cmd.CommandText = @"delete from [_etblPostDatedCheques] 
				where idPostDatedCheques = @idPostDatedCheques ";

			cmd.Parameters.AddWithValue("@idPostDatedCheques", idPostDatedCheques);
			
			//execute command
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}


		#endregion

		#region Public properties 
		
		/// <summary>
		/// The key is kept in readOnlyFields, so it is excluded from the insert column list, and
		/// Delete() matches on it. Setting it points this instance at another row for Update or
		/// Delete() without reloading the rest of the fields.
		/// </summary>
		public int idPostDatedCheques
		{
			get 
			{
				return (int)readOnlyFields[IDPOSTDATEDCHEQUES]; 
			}
			set 
			{ 
				readOnlyFields[IDPOSTDATEDCHEQUES] = value; 
			}
		}		
		
		/// <summary>
		/// A DBNull read from the database comes back as NullDate. Together with the
		/// NullDate-to-NULL mapping in Insert and Update, a missing date therefore round-trips
		/// between code and database.
		/// </summary>
		public DateTime dpdcDate
		{
			get 
			{
				if(fields[DPDCDATE] == DBNull.Value)
					return SyreTra.Defaults.NullDate;
				else
					return (DateTime)fields[DPDCDATE]; 
			}
			set 
			{ 
				fields[DPDCDATE] = value; 
			}
		}		
		
		/// <summary>
		/// Integer properties unbox the stored value directly, so what is stored under the key must
		/// be a boxed int.
		/// </summary>
		public int ipdcAccountID
		{
			get 
			{
				return (int)fields[IPDCACCOUNTID]; 
			}
			set 
			{ 
				fields[IPDCACCOUNTID] = value; 
			}
		}		
		
		public int ipdcTrCodeID
		{
			get 
			{
				return (int)fields[IPDCTRCODEID]; 
			}
			set 
			{ 
				fields[IPDCTRCODEID] = value; 
			}
		}		
		
		public int ipdcTaxTypeID
		{
			get 
			{
				return (int)fields[IPDCTAXTYPEID]; 
			}
			set 
			{ 
				fields[IPDCTAXTYPEID] = value; 
			}
		}		
		
		public int ipdcProjectID
		{
			get 
			{
				return (int)fields[IPDCPROJECTID]; 
			}
			set 
			{ 
				fields[IPDCPROJECTID] = value; 
			}
		}		
		
		public int ipdcRepID
		{
			get 
			{
				return (int)fields[IPDCREPID]; 
			}
			set 
			{ 
				fields[IPDCREPID] = value; 
			}
		}		
		
		public int ipdcContraLedgerID
		{
			get 
			{
				return (int)fields[IPDCCONTRALEDGERID]; 
			}
			set 
			{ 
				fields[IPDCCONTRALEDGERID] = value; 
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcReference
		{
			get 
			{
				return (string)fields[CPDCREFERENCE]; 
			}
			// Null is stored as an empty string, and anything longer than the column width throws
			// before the field changes. For example, a 50-character reference is accepted, while
			// 51 characters raises EvolutionDatabaseException and leaves the old value in place.
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcReference' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");

				fields[CPDCREFERENCE] = value;
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcReference2
		{
			get 
			{
				return (string)fields[CPDCREFERENCE2]; 
			}
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcReference2' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");

				fields[CPDCREFERENCE2] = value;
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcDescription
		{
			get 
			{
				return (string)fields[CPDCDESCRIPTION]; 
			}
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcDescription' in table '_etblPostDatedCheques' accepts a maximum character length of 100.");

				fields[CPDCDESCRIPTION] = value;
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcOrderNo
		{
			get 
			{
				return (string)fields[CPDCORDERNO]; 
			}
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcOrderNo' in table '_etblPostDatedCheques' accepts a maximum character length of 50.");

				fields[CPDCORDERNO] = value;
			}
		}		
		
		/// <summary>
		/// Money and rate amounts are held as double. The plain, FC and Disc variants are separate
		/// columns that no setter here keeps in step with one another.
		/// </summary>
		public double fpdcInclusive
		{
			get 
			{
				return (double)fields[FPDCINCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCINCLUSIVE] = value; 
			}
		}		
		
		public double fpdcExclusive
		{
			get 
			{
				return (double)fields[FPDCEXCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCEXCLUSIVE] = value; 
			}
		}		
		
		public double fpdcTax
		{
			get 
			{
				return (double)fields[FPDCTAX]; 
			}
			set 
			{ 
				fields[FPDCTAX] = value; 
			}
		}		
		
		public double fpdcFCInclusive
		{
			get 
			{
				return (double)fields[FPDCFCINCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCFCINCLUSIVE] = value; 
			}
		}		
		
		public double fpdcFCExclusive
		{
			get 
			{
				return (double)fields[FPDCFCEXCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCFCEXCLUSIVE] = value; 
			}
		}		
		
		public double fpdcFCTax
		{
			get 
			{
				return (double)fields[FPDCFCTAX]; 
			}
			set 
			{ 
				fields[FPDCFCTAX] = value; 
			}
		}		
		
		public int ipdcDiscTrCodeID
		{
			get 
			{
				return (int)fields[IPDCDISCTRCODEID]; 
			}
			set 
			{ 
				fields[IPDCDISCTRCODEID] = value; 
			}
		}		
		
		public int ipdcDiscTaxTypeID
		{
			get 
			{
				return (int)fields[IPDCDISCTAXTYPEID]; 
			}
			set 
			{ 
				fields[IPDCDISCTAXTYPEID] = value; 
			}
		}		
		
		public int ipdcDiscTaxLedgerID
		{
			get 
			{
				return (int)fields[IPDCDISCTAXLEDGERID]; 
			}
			set 
			{ 
				fields[IPDCDISCTAXLEDGERID] = value; 
			}
		}		
		
		public int ipdcDiscContraLedgerID
		{
			get 
			{
				return (int)fields[IPDCDISCCONTRALEDGERID]; 
			}
			set 
			{ 
				fields[IPDCDISCCONTRALEDGERID] = value; 
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcDiscDescription
		{
			get 
			{
				return (string)fields[CPDCDISCDESCRIPTION]; 
			}
			// This column's limit is 35 characters, narrower than the 50 and 100 used by the other
			// text fields, and a value of 36 characters throws.
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 35)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcDiscDescription' in table '_etblPostDatedCheques' accepts a maximum character length of 35.");

				fields[CPDCDISCDESCRIPTION] = value;
			}
		}		
		
		public double fpdcDiscInclusive
		{
			get 
			{
				return (double)fields[FPDCDISCINCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCDISCINCLUSIVE] = value; 
			}
		}		
		
		public double fpdcDiscExclusive
		{
			get 
			{
				return (double)fields[FPDCDISCEXCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCDISCEXCLUSIVE] = value; 
			}
		}		
		
		public double fpdcDiscTax
		{
			get 
			{
				return (double)fields[FPDCDISCTAX]; 
			}
			set 
			{ 
				fields[FPDCDISCTAX] = value; 
			}
		}		
		
		public double fpdcDiscFCInclusive
		{
			get 
			{
				return (double)fields[FPDCDISCFCINCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCDISCFCINCLUSIVE] = value; 
			}
		}		
		
		public double fpdcDiscFCExclusive
		{
			get 
			{
				return (double)fields[FPDCDISCFCEXCLUSIVE]; 
			}
			set 
			{ 
				fields[FPDCDISCFCEXCLUSIVE] = value; 
			}
		}		
		
		public double fpdcDiscFCTax
		{
			get 
			{
				return (double)fields[FPDCDISCFCTAX]; 
			}
			set 
			{ 
				fields[FPDCDISCFCTAX] = value; 
			}
		}		
		
		public double fpdcExchangeRate
		{
			get 
			{
				return (double)fields[FPDCEXCHANGERATE]; 
			}
			set 
			{ 
				fields[FPDCEXCHANGERATE] = value; 
			}
		}		
		
		public int ipdcGLControlID
		{
			get 
			{
				return (int)fields[IPDCGLCONTROLID]; 
			}
			set 
			{ 
				fields[IPDCGLCONTROLID] = value; 
			}
		}		
		
		/// <summary>
		/// Stored as a boxed bool with default false, so a new record starts not cancelled.
		/// </summary>
		public bool bpdcCancelled
		{
			get 
			{
				return (bool)fields[BPDCCANCELLED]; 
			}
			set 
			{ 
				fields[BPDCCANCELLED] = value; 
			}
		}		
		
		/// <exception cref="EvolutionDatabaseException">
		/// <para>Raised when the actual value has a length violation.</para>
		/// </exception>
		public string cpdcCancellationReason
		{
			get 
			{
				return (string)fields[CPDCCANCELLATIONREASON]; 
			}
			// Limited to 40 characters, with null becoming an empty string as in the other text
			// setters.
			set 
			{
				//validate length of string
				if(value == null)
				{
					value = string.Empty; 
				}
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cpdcCancellationReason' in table '_etblPostDatedCheques' accepts a maximum character length of 40.");

				fields[CPDCCANCELLATIONREASON] = value;
			}
		}		
		
		public int iVMVoucherID
		{
			get 
			{
				return (int)fields[IVMVOUCHERID]; 
			}
			set 
			{ 
				fields[IVMVOUCHERID] = value; 
			}
		}		
		
		public int ipdcDCModule
		{
			get 
			{
				return (int)fields[IPDCDCMODULE]; 
			}
			set 
			{ 
				fields[IPDCDCMODULE] = value; 
			}
		}		
		
		public int _etblPostDatedCheques_iBranchID
		{
			get 
			{
				return (int)fields[_ETBLPOSTDATEDCHEQUES_IBRANCHID]; 
			}
			set 
			{ 
				fields[_ETBLPOSTDATEDCHEQUES_IBRANCHID] = value; 
			}
		}		
		
		/// <summary>
		/// The created and modified dates and the agent and branch ids that follow have getters
		/// only. Their values come from the row loaded by Get and cannot be set through these
		/// properties.
		/// </summary>
		public DateTime _etblPostDatedCheques_dCreatedDate
		{
			get 
			{
				if(fields[_ETBLPOSTDATEDCHEQUES_DCREATEDDATE] == DBNull.Value)
					return SyreTra.Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLPOSTDATEDCHEQUES_DCREATEDDATE]; 
			}
		}		
		
		public DateTime _etblPostDatedCheques_dModifiedDate
		{
			get 
			{
				if(fields[_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE] == DBNull.Value)
					return SyreTra.Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLPOSTDATEDCHEQUES_DMODIFIEDDATE]; 
			}
		}		
		
		/// <summary>
		/// Read-only audit value that unboxes directly like the other integer getters.
		/// </summary>
		public int _etblPostDatedCheques_iCreatedBranchID
		{
			get 
			{
				return (int)fields[_ETBLPOSTDATEDCHEQUES_ICREATEDBRANCHID]; 
			}
		}		
		
		public int _etblPostDatedCheques_iModifiedBranchID
		{
			get 
			{
				return (int)fields[_ETBLPOSTDATEDCHEQUES_IMODIFIEDBRANCHID]; 
			}
		}		
		
		public int _etblPostDatedCheques_iCreatedAgentID
		{
			get 
			{
				return (int)fields[_ETBLPOSTDATEDCHEQUES_ICREATEDAGENTID]; 
			}
		}		
		
		public int _etblPostDatedCheques_iModifiedAgentID
		{
			get 
			{
				return (int)fields[_ETBLPOSTDATEDCHEQUES_IMODIFIEDAGENTID]; 
			}
		}		
		
		#endregion
		
		#region Misc

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, which would leave both records
		/// sharing one field store. The manager is therefore cloned, and mapFieldManager() is
		/// called on the copy so that it works against its own manager from then on.
		/// </summary>
		public override object Clone()
		{
			DBPostDatedCheques record = MemberwiseClone() as DBPostDatedCheques;
			record.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			record.mapFieldManager();
			return record;
		}

		#endregion
	}
}
