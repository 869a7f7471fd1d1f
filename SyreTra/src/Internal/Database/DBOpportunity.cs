/*
 * Maps one opportunity row of the [_rtblOpportunity] table onto a typed record and runs its SQL
 * reads, lookups, lists, inserts, updates and deletes. The constructor declares every column with
 * a typed default. Get loads a row into those fields, and the typed properties read and write
 * them. Insert sends the writable fields, Update sends only the modified ones, and Delete matches
 * on the read-only ones. Every command uses the shared connection, opens it if it is closed, joins
 * DatabaseContext.DBTransaction when one exists and uses DatabaseContext.DefaultCommandTimeout.
 * Date fields hold Defaults.NullDate in memory and are written to the database as NULL.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using System.Linq;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record class for one [_rtblOpportunity] row; column values live in the inherited field
	/// collections, keyed by the column-name constants below, and Clone gives each copy its own
	/// field manager.
	/// </summary>
	internal class DBOpportunity : RecordWrapperBase, ICacheable
	{
		#region public static className TABLENAME = "_rtblOpportunity";
		
		public const string TABLENAME = "_rtblOpportunity";
		#endregion

		#region public static class COLUMN NAMES +++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		
		/// <summary>
		/// Each constant is used as the in-memory field key, as the SQL column name and, with an @
		/// prefix, as the parameter name in Insert, Update and Delete, so it must match the table
		/// column exactly.
		/// </summary>
		public const string IDOPPORTUNITY = "IDOpportunity";
		public const string COPPORTUNITYNUMBER = "cOpportunityNumber";
		public const string ICLIENTID = "iClientID";
		public const string IPROSPECTID = "iProspectID";
		public const string IPEOPLEID = "iPeopleID";
		public const string IAGENTID = "iAgentID";
		public const string IOPPORTUNITYSTAGEID = "iOpportunityStageID";
		public const string IOPPORTUNITYSTATUSID = "iOpportunityStatusID";
		public const string IOPPORTUNITYSOURCEID = "iOpportunitySourceID";
		public const string IOPPSOURCECLIENTID = "iOppSourceClientID";
		public const string IOPPSOURCESUPPLIERID = "iOppSourceSupplierID";
		public const string IOPPSOURCEAGENTID = "iOppSourceAgentID";
		public const string DDATESTART = "dDateStart";
		public const string DDATECLOSE = "dDateClose";
		public const string DDATEACTUALCLOSE = "dDateActualClose";
		public const string FCLOSEDAMOUNT = "fClosedAmount";
		public const string FPROBABILITYPERC = "fProbabilityPerc";
		public const string BPUBLIC = "bPublic";
		public const string IACTIVEINVNUMID = "iActiveInvNumID";
		public const string FFORECASTAMOUNT = "fForecastAmount";
		public const string FBUDGETEDAMOUNT = "fBudgetedAmount";
		public const string COPPORTUNITYDESCRIPTION = "cOpportunityDescription";
		public const string IPROJECTID = "iProjectID";
		/// <summary>
		/// The branch and audit columns carry the table name as a prefix; the audit ones are
		/// exposed only through getters further down.
		/// </summary>
		public const string _RTBLOPPORTUNITY_IBRANCHID = "_rtblOpportunity_iBranchID";
		public const string _RTBLOPPORTUNITY_DCREATEDDATE = "_rtblOpportunity_dCreatedDate";
		public const string _RTBLOPPORTUNITY_DMODIFIEDDATE = "_rtblOpportunity_dModifiedDate";
		public const string _RTBLOPPORTUNITY_ICREATEDBRANCHID = "_rtblOpportunity_iCreatedBranchID";
		public const string _RTBLOPPORTUNITY_IMODIFIEDBRANCHID = "_rtblOpportunity_iModifiedBranchID";
		public const string _RTBLOPPORTUNITY_ICREATEDAGENTID = "_rtblOpportunity_iCreatedAgentID";
		public const string _RTBLOPPORTUNITY_IMODIFIEDAGENTID = "_rtblOpportunity_iModifiedAgentID";
		#endregion

		#region public constructors ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		/// <summary>
		/// Declares every column with a default whose boxed type matches the cast in its property
		/// getter, then hands the table name and the branch column name to the inherited fields.
		/// </summary>
		public DBOpportunity()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Opportunity");

			fieldManager.Declare(IDOPPORTUNITY, 0);
			fieldManager.Declare(COPPORTUNITYNUMBER, string.Empty);
			fieldManager.Declare(ICLIENTID, 0);
			fieldManager.Declare(IPROSPECTID, 0);
			fieldManager.Declare(IPEOPLEID, 0);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(IOPPORTUNITYSTAGEID, 0);
			fieldManager.Declare(IOPPORTUNITYSTATUSID, 0);
			fieldManager.Declare(IOPPORTUNITYSOURCEID, 0);
			fieldManager.Declare(IOPPSOURCECLIENTID, 0);
			fieldManager.Declare(IOPPSOURCESUPPLIERID, 0);
			fieldManager.Declare(IOPPSOURCEAGENTID, 0);
			fieldManager.Declare(DDATESTART, Defaults.NullDate);
			fieldManager.Declare(DDATECLOSE, Defaults.NullDate);
			fieldManager.Declare(DDATEACTUALCLOSE, Defaults.NullDate);
			// Amount and percentage defaults are 0.0, not 0, because the getters unbox with
			// (double), and a boxed int would throw InvalidCastException there.
			fieldManager.Declare(FCLOSEDAMOUNT, 0.0);
			fieldManager.Declare(FPROBABILITYPERC, 0.0);
			fieldManager.Declare(BPUBLIC, false);
			// Declared as a long (0L); its getter uses Convert.ToInt64, so it also reads correctly
			// if an int is stored under this key.
			fieldManager.Declare(IACTIVEINVNUMID, 0L);
			fieldManager.Declare(FFORECASTAMOUNT, 0.0);
			fieldManager.Declare(FBUDGETEDAMOUNT, 0.0);
			fieldManager.Declare(COPPORTUNITYDESCRIPTION, string.Empty);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITY_IBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLOPPORTUNITY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLOPPORTUNITY_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITY_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITY_IMODIFIEDAGENTID, 0);
			// The primary key is declared a second time with true; the IDOpportunity property and
			// Delete() reach this column through readOnlyFields rather than fields.
			fieldManager.Declare(IDOPPORTUNITY, 0, true);

			// Table name and branch column name are set only after all fields are declared.
			tableName = DBOpportunity.TABLENAME;
			branchIDFieldName = _RTBLOPPORTUNITY_IBRANCHID;
		}
		#endregion

		#region public static instantiators +++++++++++++++++++++++++++++++++++++++++++++++++

		/// <summary>
		/// Create an instance from the specified iDOpportunity.
		/// </summary>
		/// <param name="iDOpportunity">iDOpportunity.</param>
		public static DBOpportunity GetRecord(int iDOpportunity)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Opportunity from PK");

			// Zero is rejected before any query runs; any other key that matches no row makes Get
			// throw "not found", so the caller never gets an unloaded record.
			if (iDOpportunity == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Opportunity with iDOpportunity == 0");

			DBOpportunity result = new DBOpportunity();
			result.Get(iDOpportunity);
			return result;
		}
		#endregion

		#region readRecord methods +++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		/// <summary>
		/// Reads a record specified by the 'iDOpportunity'.
		/// </summary>
		/// <param name="iDOpportunity">Value of primary key.</param>
		public override void Get(int iDOpportunity)
		{
			// Builds a plain criteria string from the key; for example, 42 gives "IDOpportunity =
			// 42", and Get(string) appends it to its where clause.
			string where = null;
			where = string.Format(@"
				IDOpportunity = {0} 
			", iDOpportunity);
			Get(where);
		}

		/// <summary>
		/// Reads a record specified by an arbitary criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunity");

			SqlConnection sqlConn = RecordWrapperBase.dbConn;
			// The where keyword is already in the text, so the criteria must be a bare predicate
			// such as "iClientID = 5", without a leading "where".
			SqlCommand sqlCmd = new SqlCommand("select top 1 * from [_rtblOpportunity] where ", sqlConn);
			sqlCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null criteria would leave the statement ending in "where", so it is
			// refused before the connection is touched.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblOpportunity record without criteria");

			sqlCmd.CommandText += criteria;
			
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record (_rtblOpportunity) cannot be retrieved: database connection has not been initialised.");

			// A closed shared connection is opened here and left open after the read; an already
			// open one is reused as it is.
			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();

			// SqlClient rejects a command on a connection that has a pending transaction unless
			// the command is enlisted in it, so the ambient transaction is attached whenever one
			// exists.
			if (DatabaseContext.DBTransaction != null)
				sqlCmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow together with "top 1" reads at most one row; when the criteria match
			// several rows, which one is loaded depends on the server's row order.
			SqlDataReader reader = sqlCmd.ExecuteReader(CommandBehavior.SingleRow);

			// No matching row: the reader is closed first so the shared connection can run the
			// next command, then a not-found error is raised that includes the trimmed criteria.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("Opportunity record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Moves to the only row before readFields copies the columns into the record; the
				// finally block closes the reader even if readFields throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		#endregion

		#region GetID methods ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Selects the first primary key from the database that fits the criteria.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shorthand with no joins and no ordering, so the first key found depends on the
			// server's row order.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Selects the first primary key from the database that fits the criteria.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunity");

			SqlConnection cnn = RecordWrapperBase.dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns; for
			// example, filters "core.iClientID = 5" and order "dDateStart desc" produce "... from
			// [_rtblOpportunity] core  where core.iClientID = 5 order by dDateStart desc". filters
			// and order must be non-null, since their Length is read.
			SqlCommand cmd = new SqlCommand("select top 1 IDOpportunity from [_rtblOpportunity] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cnn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object pk = null;

			// The connection is opened only after the null check above, and stays open afterwards.
			if (cnn.State == System.Data.ConnectionState.Closed)
				cnn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns the first column of the first row, or null when the query
			// returns no rows.
			pk = cmd.ExecuteScalar();

			// -1 signals "no match"; a found key is unboxed directly as an int.
			if (pk == null)
				return -1;
			else
				return (int)pk;
		}
		#endregion

		#region public static List methods +++++++++++++++++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Selects an entire table from the database and returns a collection.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Selects an entire table from the database and returns a collection.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunity");

			SqlConnection cnn = RecordWrapperBase.dbConn;
			// Same statement shape as GetID, but it returns every column of every matching row;
			// joins may add columns from other tables to the result.
			SqlCommand cmd = new SqlCommand("select * from [_rtblOpportunity] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cnn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adp = new SqlDataAdapter();
			DataTable tbl = new DataTable();

			adp.SelectCommand = cmd;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so this method does not open it; the transaction is still attached so the read takes
			// part in it.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// The DataTable is filled whole; an empty result yields a table with the columns and
			// no rows.
			adp.Fill(tbl);

			return tbl;
		}
		#endregion

		#region Insert method ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Inserts a record into the database based on the fields marked as writable.
		/// </summary>		
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunity");

			SqlConnection cnn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cnn);
			StringBuilder sql = new StringBuilder();

			// The column list and the values list are built from the same writableFields sequence,
			// so the n-th column always pairs with the n-th parameter; with two fields the text
			// reads "insert into [_rtblOpportunity] (\n\t
			// cOpportunityNumber\n\t,iClientID\n)\nvalues (\n\t
			// @cOpportunityNumber\n\t,@iClientID\n)".
			sql.Append("insert into [_rtblOpportunity] (\n");
			bool first = true;
			foreach (string f in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(f + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			// Each parameter name is the column name with an @ prefix, matching the names added to
			// cmd.Parameters below.
			foreach (string f in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(f + "\n");
				first = false;
			}
			// scope_identity() returns the identity generated by this insert in the current scope,
			// which ExecuteScalar then returns as the command's result.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();
			foreach (string f in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so unset dates are
				// stored as SQL NULL; the getters turn NULL read back by Get into NullDate again.
				if (fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			if (cnn == null)
				throw new EvolutionDatabaseException("Record (_rtblOpportunity) cannot be inserted: database connection has not been initialised.");
			if (cnn.State == System.Data.ConnectionState.Closed)
				cnn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast; the new key is stored through rawFields under the primary-key name.
			rawFields[IDOPPORTUNITY] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update method +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Updates a record from the database based on the modified fields.
		/// </summary>		
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunity");

			// only update record when there are modified fields.
			if (modifiedFields.Count == 0)
				return;

			// Takes its connection from DatabaseContext.DBConnection, unlike the other methods
			// here, which use RecordWrapperBase.dbConn.
			SqlConnection cnn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, cnn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_rtblOpportunity] set\n");
			bool first = true;
			foreach (string f in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				// Only fields in modifiedFields go into the SET list; for example, changing
				// fProbabilityPerc alone gives "update [_rtblOpportunity] set\n\t fProbabilityPerc
				// = @fProbabilityPerc\nwhere IDOpportunity = @IDOpportunity".
				sql.Append(f + " = @" + f + "\n");
				first = false;
			}

			sql.Append("where ");
			// The row is found by its primary key alone, whatever else changed.
			sql.Append("IDOpportunity = @IDOpportunity\n");

			cmd.CommandText = sql.ToString();
			foreach (string f in modifiedFields.FieldNames)
			{
				if (fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			// The key parameter takes its value from fields[IDOPPORTUNITY], the same key store the
			// column list is built from.
			cmd.Parameters.AddWithValue("@IDOpportunity", fields[IDOPPORTUNITY]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cnn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (cnn.State == System.Data.ConnectionState.Closed)
				cnn.Open();
			// With OutputSqlToStream set, the command is only added to the output stream and not
			// run, so the row-count check below does not apply.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				int rows = cmd.ExecuteNonQuery();
				// Zero affected rows means no row with this key exists any more, and this is
				// reported as an error instead of passing silently.
				if (rows == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Delete method +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// Deletes a record from the database based on the read-only fields.
		/// </summary>		
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunity");

			SqlConnection cnn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cnn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_rtblOpportunity] where ");
			bool first = true;
			// The where clause ANDs together one equality per read-only field; with only the
			// primary key it reads "delete from [_rtblOpportunity] where IDOpportunity =
			// @IDOpportunity".
			foreach (string f in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(f + " = @" + f + "\n");
				first = false;
			}

			cmd.CommandText = sql.ToString();
			foreach (string f in readOnlyFields.FieldNames)
			{
				// Values are sent unchanged here, so NullDate is not converted to DBNull as it is
				// in Insert and Update.
				cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			if (cnn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cnn.State == System.Data.ConnectionState.Closed)
				cnn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update: when OutputSqlToStream is set the delete is only added to the stream,
			// and when it runs, zero affected rows raises an error.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				int rows = cmd.ExecuteNonQuery();
				if (rows == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes a record from the database based on the 'iDOpportunity'.
		/// </summary>		
		[DebuggerStepThrough]
		public static void Delete(int iDOpportunity)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunity");

			SqlConnection cnn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, cnn);

			// Deletes by key alone, with no record loaded; the key is passed as a parameter, not
			// formatted into the text.
			cmd.CommandText = @"delete from [_rtblOpportunity] 
				where IDOpportunity = @IDOpportunity ";

			cmd.Parameters.AddWithValue("@IDOpportunity", iDOpportunity);

			if (cnn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cnn.State == System.Data.ConnectionState.Closed)
				cnn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// A key that matches no row raises the same error as the instance Delete.
				int rows = cmd.ExecuteNonQuery();
				if (rows == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region public properties ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		#region public int IDOpportunity property
		/// <summary>
		/// Gets or sets the IDOpportunity, the primary key of this Opportunity.
		/// </summary>
		public int IDOpportunity
		{
			// Reads and writes through readOnlyFields, the same values Delete() uses to build its
			// where clause.
			get { return (int)readOnlyFields[IDOPPORTUNITY]; }
			set { readOnlyFields[IDOPPORTUNITY] = value; }
		}
		#endregion

		#region public string cOpportunityNumber property
		/// <summary>
		/// Gets or sets the cOpportunityNumber (maximum 50 characters).
		/// </summary>
		public string cOpportunityNumber
		{
			get { return (string)fields[COPPORTUNITYNUMBER]; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null for this
				// field.
				if (value == null)
				{
					fields[COPPORTUNITYNUMBER] = string.Empty;
					return;
				}
				// Longer values are rejected before they reach the field; exactly 50 characters is
				// accepted.
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOpportunityNumber' in table '_rtblOpportunity' accepts a maximum character length of 50.");
				fields[COPPORTUNITYNUMBER] = value;
			}
		}
		#endregion

		#region public int iClientID property
		/// <summary>
		/// Gets or sets the iClientID.  Gets or sets the ClientID for this Opportunity.
		/// </summary>
		public int iClientID
		{
			// Like the other plain getters, this unboxes directly, so the stored value must be a
			// boxed int or an InvalidCastException is thrown.
			get { return (int)fields[ICLIENTID]; }
			set { fields[ICLIENTID] = value; }
		}
		#endregion

		#region public int iProspectID property
		/// <summary>
		/// Gets or sets the iProspectID.  Gets or sets the ID of the prospect this Opportunity is associated with.
		/// </summary>
		public int iProspectID
		{
			get { return (int)fields[IPROSPECTID]; }
			set { fields[IPROSPECTID] = value; }
		}
		#endregion

		#region public int iPeopleID property
		/// <summary>
		/// Gets or sets the iPeopleID.  Gets or sets the ID of the people this Opportunity is associated with.
		/// </summary>
		public int iPeopleID
		{
			get { return (int)fields[IPEOPLEID]; }
			set { fields[IPEOPLEID] = value; }
		}
		#endregion

		#region public int iAgentID property
		/// <summary>
		/// Gets or sets the iAgentID.  Gets or sets the AgentID for this Opportunity.
		/// </summary>
		public int iAgentID
		{
			get { return (int)fields[IAGENTID]; }
			set { fields[IAGENTID] = value; }
		}
		#endregion

		#region public int iOpportunityStageID property
		/// <summary>
		/// Gets or sets the iOpportunityStageID.  Gets or sets the OpportunityStageID for this Opportunity.
		/// </summary>
		public int iOpportunityStageID
		{
			get { return (int)fields[IOPPORTUNITYSTAGEID]; }
			set { fields[IOPPORTUNITYSTAGEID] = value; }
		}
		#endregion

		#region public int iOpportunityStatusID property
		/// <summary>
		/// Gets or sets the iOpportunityStatusID.  Gets or sets the OpportunityStatusID for this Opportunity.
		/// </summary>
		public int iOpportunityStatusID
		{
			get { return (int)fields[IOPPORTUNITYSTATUSID]; }
			set { fields[IOPPORTUNITYSTATUSID] = value; }
		}
		#endregion

		#region public int iOpportunitySourceID property
		/// <summary>
		/// Gets or sets the iOpportunitySourceID.  Gets or sets the OpportunitySourceID for this Opportunity.
		/// </summary>
		public int iOpportunitySourceID
		{
			get { return (int)fields[IOPPORTUNITYSOURCEID]; }
			set { fields[IOPPORTUNITYSOURCEID] = value; }
		}
		#endregion

		#region public int iOppSourceClientID property
		/// <summary>
		/// Gets or sets the iOppSourceClientID.  Gets or sets the OppSourceClientID for this Opportunity.
		/// </summary>
		public int iOppSourceClientID
		{
			get { return (int)fields[IOPPSOURCECLIENTID]; }
			set { fields[IOPPSOURCECLIENTID] = value; }
		}
		#endregion

		#region public int iOppSourceSupplierID property
		/// <summary>
		/// Gets or sets the iOppSourceSupplierID.  Gets or sets the OppSourceSupplierID for this Opportunity.
		/// </summary>
		public int iOppSourceSupplierID
		{
			get { return (int)fields[IOPPSOURCESUPPLIERID]; }
			set { fields[IOPPSOURCESUPPLIERID] = value; }
		}
		#endregion

		#region public int iOppSourceAgentID property
		/// <summary>
		/// Gets or sets the iOppSourceAgentID.  Gets or sets the OppSourceAgentID for this Opportunity.
		/// </summary>
		public int iOppSourceAgentID
		{
			get { return (int)fields[IOPPSOURCEAGENTID]; }
			set { fields[IOPPSOURCEAGENTID] = value; }
		}
		#endregion

		#region public DateTime dDateStart property
		/// <summary>
		/// Gets or sets the dDateStart.  Gets or sets the StartDate for this Opportunity.
		/// </summary>
		public DateTime dDateStart
		{
			get
			{
				// A database NULL read into the field is reported as Defaults.NullDate, the same
				// value the field is declared with.
				if (fields[DDATESTART] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DDATESTART];
			}
			// The setter stores any DateTime; assigning Defaults.NullDate makes Insert and Update
			// write NULL.
			set { fields[DDATESTART] = value; }
		}
		#endregion

		#region public DateTime dDateClose property
		/// <summary>
		/// Gets or sets the dDateClose.  Gets or sets the CloseDate for this Opportunity.
		/// </summary>
		public DateTime dDateClose
		{
			get
			{
				if (fields[DDATECLOSE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DDATECLOSE];
			}
			set { fields[DDATECLOSE] = value; }
		}
		#endregion

		#region public DateTime dDateActualClose property
		/// <summary>
		/// Gets or sets the dDateActualClose.  Gets or sets the ActualCloseDate for this Opportunity.
		/// </summary>
		public DateTime dDateActualClose
		{
			get
			{
				if (fields[DDATEACTUALCLOSE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DDATEACTUALCLOSE];
			}
			set { fields[DDATEACTUALCLOSE] = value; }
		}
		#endregion

		#region public double fClosedAmount property
		/// <summary>
		/// Gets or sets the fClosedAmount.  Gets or sets the ClosedAmount for this Opportunity.
		/// </summary>
		public double fClosedAmount
		{
			// Unboxed directly as a double, which relies on the 0.0 default and on the column
			// being read back as a double.
			get { return (double)fields[FCLOSEDAMOUNT]; }
			set { fields[FCLOSEDAMOUNT] = value; }
		}
		#endregion

		#region public double fProbabilityPerc property
		/// <summary>
		/// Gets or sets the fProbabilityPerc.  Gets or sets the ProbabilityPerc for this Opportunity.
		/// </summary>
		public double fProbabilityPerc
		{
			get { return (double)fields[FPROBABILITYPERC]; }
			set { fields[FPROBABILITYPERC] = value; }
		}
		#endregion

		#region public bool bPublic property
		/// <summary>
		/// Gets or sets the bPublic.  Gets or sets the Public flag for this Opportunity.
		/// </summary>
		public bool bPublic
		{
			get { return (bool)fields[BPUBLIC]; }
			set { fields[BPUBLIC] = value; }
		}
		#endregion

		#region public long iActiveInvNumID property
		/// <summary>
		/// Gets or sets the iActiveInvNumID.  Gets or sets the iActiveInvNumID for this Opportunity.
		/// </summary>
		public long iActiveInvNumID
		{
			// Convert.ToInt64 accepts any numeric boxed type under this key, not only a long.
			get { return Convert.ToInt64(fields[IACTIVEINVNUMID]); }
			set { fields[IACTIVEINVNUMID] = value; }
		}
		#endregion

		#region public double fForecastAmount property
		/// <summary>
		/// Gets or sets the fForecastAmount.  Gets or sets the ForecastAmount for this Opportunity.
		/// </summary>
		public double fForecastAmount
		{
			get { return (double)fields[FFORECASTAMOUNT]; }
			set { fields[FFORECASTAMOUNT] = value; }
		}
		#endregion

		#region public double fBudgetedAmount property
		/// <summary>
		/// Gets or sets the fBudgetedAmount.  Gets or sets the BudgetedAmount for this Opportunity.
		/// </summary>
		public double fBudgetedAmount
		{
			get { return (double)fields[FBUDGETEDAMOUNT]; }
			set { fields[FBUDGETEDAMOUNT] = value; }
		}
		#endregion

		#region public string cOpportunityDescription property
		/// <summary>
		/// Gets or sets the cOpportunityDescription (maximum 100 characters).
		/// </summary>
		public string cOpportunityDescription
		{
			get { return (string)fields[COPPORTUNITYDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[COPPORTUNITYDESCRIPTION] = string.Empty;
					return;
				}
				// Longer values throw; up to and including 100 characters is accepted.
				if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOpportunityDescription' in table '_rtblOpportunity' accepts a maximum character length of 100.");
				fields[COPPORTUNITYDESCRIPTION] = value;
			}
		}
		#endregion

		#region public int iProjectID property
		/// <summary>
		/// Gets or sets the iProjectID.  Gets or sets the ProjectID for this Opportunity.
		/// </summary>
		public int iProjectID
		{
			get { return (int)fields[IPROJECTID]; }
			set { fields[IPROJECTID] = value; }
		}
		#endregion

		#region public int _rtblOpportunity_iBranchID property
		/// <summary>
		/// Gets or sets the _rtblOpportunity_iBranchID.  This field is the branch-id of the user who has attached this record to the system.
		/// </summary>
		public int _rtblOpportunity_iBranchID
		{
			get { return (int)fields[_RTBLOPPORTUNITY_IBRANCHID]; }
			set { fields[_RTBLOPPORTUNITY_IBRANCHID] = value; }
		}
		#endregion

		#region public DateTime _rtblOpportunity_dCreatedDate property
		/// <summary>
		/// Gets the _rtblOpportunity_dCreatedDate, which is Read Only.  Gets the date of the creation of this document.
		/// </summary>
		public DateTime _rtblOpportunity_dCreatedDate
		{
			// The audit fields have no setter: their values come only from Get, and a new record
			// reports Defaults.NullDate or 0 until it is read back.
			get
			{
				if (fields[_RTBLOPPORTUNITY_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLOPPORTUNITY_DCREATEDDATE];
			}
		}
		#endregion

		#region public DateTime _rtblOpportunity_dModifiedDate property
		/// <summary>
		/// Gets the _rtblOpportunity_dModifiedDate, which is Read Only.  Gets the date of the last modify of this document.
		/// </summary>
		public DateTime _rtblOpportunity_dModifiedDate
		{
			get
			{
				if (fields[_RTBLOPPORTUNITY_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLOPPORTUNITY_DMODIFIEDDATE];
			}
		}
		#endregion

		#region public int _rtblOpportunity_iCreatedBranchID property
		/// <summary>
		/// Gets the _rtblOpportunity_iCreatedBranchID, which is Read Only.  Gets the branch id of the user that created this document.
		/// </summary>
		public int _rtblOpportunity_iCreatedBranchID
		{
			// Read-only, as are the other audit IDs; the value is the one last loaded by Get, or 0
			// on a new record.
			get { return (int)fields[_RTBLOPPORTUNITY_ICREATEDBRANCHID]; }
		}
		#endregion

		#region public int _rtblOpportunity_iModifiedBranchID property
		/// <summary>
		/// Gets the _rtblOpportunity_iModifiedBranchID, which is Read Only.  Gets the branch id of the user that modified this document.
		/// </summary>
		public int _rtblOpportunity_iModifiedBranchID
		{
			get { return (int)fields[_RTBLOPPORTUNITY_IMODIFIEDBRANCHID]; }
		}
		#endregion

		#region public int _rtblOpportunity_iCreatedAgentID property
		/// <summary>
		/// Gets the _rtblOpportunity_iCreatedAgentID, which is Read Only.  Gets the agent id of the user that created this document.
		/// </summary>
		public int _rtblOpportunity_iCreatedAgentID
		{
			get { return (int)fields[_RTBLOPPORTUNITY_ICREATEDAGENTID]; }
		}
		#endregion

		#region public int _rtblOpportunity_iModifiedAgentID property
		/// <summary>
		/// Gets the _rtblOpportunity_iModifiedAgentID, which is Read Only.  Gets the agent id of the user that modified this document.
		/// </summary>
		public int _rtblOpportunity_iModifiedAgentID
		{
			get { return (int)fields[_RTBLOPPORTUNITY_IMODIFIEDAGENTID]; }
		}
		#endregion
		#endregion

		#region public override object Clone() method +++++++++++++++++++++++++++++
		public override object Clone()
		{
			// MemberwiseClone copies references, so at this point the copy still shares the
			// original's fieldManager.
			DBOpportunity result = this.MemberwiseClone() as DBOpportunity;
			// Giving the copy its own cloned manager means that changing a field on one record
			// does not change the other.
			result.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is run on the copy after its manager is replaced, so the copy works
			// against the cloned manager rather than the original's.
			result.mapFieldManager();
			return result;
		}
		#endregion
	}
}
