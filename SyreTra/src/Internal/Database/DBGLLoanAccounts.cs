/*
 * Maps one row of _etblGLLoanAccountLinks to an object whose values sit in field collections kept
 * by the base record wrapper, and moves rows between that object and SQL Server. Every key lookup
 * funnels into Get(string), while GetID and List run free-form queries built from caller-supplied
 * SQL fragments against the table aliased core. Insert writes the writableFields set and keeps the
 * generated key, Update writes only modifiedFields, and Delete matches on readOnlyFields. All
 * commands share one connection, open it when it is closed, and join DatabaseContext.DBTransaction
 * when one is set, so work that must be atomic needs that transaction started first. Update and
 * both deletes only pass their command to a stream, without running it, when
 * Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>The _etblGLLoanAccountLinks Entity.<br/>
	/// <br/>
	/// - Do not write application logic in this file as any code
	/// modifications will be lost when this file is regenerated.<br/>
	/// <br/>
	/// - Ensure that IEvolutionTable is kept up to date
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Entity Class")]
	internal class DBGLLoanAccounts : RecordWrapperBase, ICacheable {
		/// <summary>Table name</summary>
		public const string TABLENAME = "_etblGLLoanAccountLinks";
		/// <summary>Field with the name of idGLLoanAccountLinks</summary>
		public const string IDGLLOANACCOUNTLINKS = "idGLLoanAccountLinks";
		/// <summary>Field with the name of iABLoanAccountID</summary>
		public const string IABLOANACCOUNTID = "iABLoanAccountID";
		/// <summary>Field with the name of iBranchLoanAccountID</summary>
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_iBranchID</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_IBRANCHID = "_etblGLLoanAccountLinks_iBranchID";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_dCreatedDate</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_DCREATEDDATE = "_etblGLLoanAccountLinks_dCreatedDate";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_dModifiedDate</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE = "_etblGLLoanAccountLinks_dModifiedDate";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_iCreatedBranchID</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID = "_etblGLLoanAccountLinks_iCreatedBranchID";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_iModifiedBranchID</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID = "_etblGLLoanAccountLinks_iModifiedBranchID";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_iCreatedAgentID</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID = "_etblGLLoanAccountLinks_iCreatedAgentID";
		/// <summary>Field with the name of _etblGLLoanAccountLinks_iModifiedAgentID</summary>
		public const string _ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID = "_etblGLLoanAccountLinks_iModifiedAgentID";


		/// <summary>Default constructor</summary>
		public DBGLLoanAccounts() : base() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GLLoanAccounts");

			// fields
			fieldManager.Declare(IDGLLOANACCOUNTLINKS, 0);
			// Each default also fixes the boxed type the getters later unbox: integer columns
			// start as 0, so the (int) casts hold on a fresh record, and date columns start as
			// Defaults.NullDate.
			fieldManager.Declare(IABLOANACCOUNTID, 0);
			fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IBRANCHID, 0);
			// Defaults.NullDate is the "no date" value: Insert and Update turn it into DBNull, and
			// the date getters turn DBNull back into it.
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID, 0);

			// The key is declared a second time with the third argument true, after the plain
			// declarations. The id property and Delete() read it through readOnlyFields, Insert
			// stores the new key through rawFields, and Update takes it from fields.
			fieldManager.Declare(IDGLLOANACCOUNTLINKS, 0, true); // DB generated field


			// table name
			tableName = TABLENAME;
			// branch id field
			branchIDFieldName = _ETBLGLLOANACCOUNTLINKS_IBRANCHID;
		}

		/// <summary>Get By Primary Key Constructor</summary>
		/// <param name="idGLLoanAccountLinks">idGLLoanAccountLinks</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="0", Justification="validateNotNull cannot be used for this parameter")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
						 Justification="This will be fixed when the EvolutionCommon tests are written")]
		public static DBGLLoanAccounts GetRecord(int idGLLoanAccountLinks)
		{
			// A zero key is refused before any database work, so a record that was never saved
			// cannot be fetched by its default id.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GLLoanAccounts from PK");
			if (idGLLoanAccountLinks == 0) throw new EvolutionDatabaseException("Cannot instantiate GLLoanAccounts with idGLLoanAccountLinks == 0");
			DBGLLoanAccounts dbo = new DBGLLoanAccounts();
			// Get either fills the new object or throws, so the caller never receives a
			// half-loaded record.
			dbo.Get(idGLLoanAccountLinks);
			return dbo;
		}

		/// <summary>Gets a record</summary>
		/// <param name="idGLLoanAccountLinks">idGLLoanAccountLinks</param>
		public override void Get(int idGLLoanAccountLinks)
		{
			string criteria = null;

			// The int is formatted into the text, so the criteria holds only digits and a sign.
			// For example, 42 gives the predicate "idGLLoanAccountLinks = 42", which Get(string)
			// appends after "where ".
			criteria = string.Format(@"
				idGLLoanAccountLinks = {0} 
			", idGLLoanAccountLinks);

			Get(criteria);
		}


		/// <summary>Gets a record</summary>
		/// <param name="criteria">criteria</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblGLLoanAccountLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The criteria is appended as raw SQL after "where ", so it must be a complete
			// predicate on this table's columns. With top 1 and no order by, a predicate that
			// matches several rows loads whichever row the server returns first.
			SqlCommand cmd = new SqlCommand("select top 1 * from [" + DBGLLoanAccounts.TABLENAME + "] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria is rejected before the connection is checked or opened,
			// because the command text would otherwise end in a bare "where ".
			if(string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblGLLoanAccountLinks record without criteria");
			cmd.CommandText += criteria;

			if(dbConn == null) throw new EvolutionDatabaseException("Record (_etblGLLoanAccountLinks) cannot be retrieved: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
            // The command joins the current transaction so it can see that transaction's
            // uncommitted rows.
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// With no matching row, the reader is closed before the throw so the shared connection
			// is not left holding an open reader.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("GLLoanAccounts record with '{0}' was not found.", criteria.Trim());
            }

			try
			{
				// The no-rows case has already thrown, so this Read always lands on a row, and
				// readFields copies its columns into the field collections.
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}


		/// <summary>Gets an ID</summary>
		/// <param name="criteria">criteria</param>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="0", Justification="Not public API")]
		public static int GetID(string criteria)
		{
			// The criteria becomes the filters argument with no joins and no order, so
			// GetID("iABLoanAccountID = 7") runs "select top 1 idGLLoanAccountLinks from [...]
			// core  where iABLoanAccountID = 7".
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>Gets an ID</summary>
		/// <param name="joins">joins</param>
		/// <param name="filters">filters</param>
		/// <param name="order">order</param>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="0", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="joins", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="filters", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="order", Justification="Not public API")]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblGLLoanAccountLinks");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so joins, filters and order can name its columns as
			// core.column. A null joins concatenates as empty, but a null filters or order fails
			// at .Length, and an empty one adds no clause.
			SqlCommand cmd = new SqlCommand("select top 1 idGLLoanAccountLinks from [" + DBGLLoanAccounts.TABLENAME + "] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if(dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object val = null;
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, which becomes -1 below. A matched
			// key is unboxed directly as int, so the selected column must be an int.
			val = cmd.ExecuteScalar();

			if (val == null) {
				return -1;
			} else {
				return (int)val;
			}
		}


		/// <summary>Gets a list of records</summary>
		/// <param name="joins">joins</param>
		/// <param name="filters">filters</param>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="0", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="joins", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="filters", Justification="Not public API")]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}


		/// <summary>Gets a list of records</summary>
		/// <param name="joins">joins</param>
		/// <param name="filters">filters</param>
		/// <param name="order">order</param>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="0", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="joins", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="filters", Justification="Not public API")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
						 MessageId="order", Justification="Not public API")]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblGLLoanAccountLinks");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The statement is built in the same way as in GetID, but it returns every column of
			// every matching row, with any joined tables' columns added by a select *.
			SqlCommand cmd = new SqlCommand("select * from [" + DBGLLoanAccounts.TABLENAME + "] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The adapter opens a closed connection for Fill and closes it again afterwards, which
			// is why no explicit Open appears here.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// An empty result still returns a DataTable whose columns come from the query schema,
			// with no rows.
			da.Fill(dt);
			return dt;
		}


		/// <summary>Insert</summary>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
						 MessageId="1", Justification="Not public API")]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblGLLoanAccountLinks");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			// Column names and parameter names come from two passes over the same writableFields
			// collection, so each column lines up with its @parameter by position. With two fields
			// the text reads "insert into [...] (\n\t
			// iABLoanAccountID\n\t,iBranchLoanAccountID\n)\nvalues (\n\t
			// @iABLoanAccountID\n\t,@iBranchLoanAccountID\n)".
			sql.Append("insert into [" + DBGLLoanAccounts.TABLENAME + "] (\n");

			bool firstCol = true;
			foreach(string f in writableFields.FieldNames)
			{
				// The first entry gets a space and every later one a leading comma, which avoids a
				// trailing comma in the list.
				if(firstCol) sql.Append("\t ");
				else sql.Append("\t,");

				sql.Append(f + "\n");
				firstCol = false;
			}
			sql.Append(")\nvalues (\n");

			firstCol = true;
			foreach(string f in writableFields.FieldNames)
			{
				if(firstCol) sql.Append("\t @");
				else sql.Append("\t,@");

				sql.Append(f + "\n");
				firstCol = false;
			}

			// scope_identity() returns the identity value created by this insert's own scope, so
			// the new key comes back in the same round trip.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{
				// A date still holding Defaults.NullDate is sent as DBNull, so the column stores
				// NULL rather than that sentinel date.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblGLLoanAccountLinks) cannot be inserted: database connection has not been initialised.");			
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a numeric value, not an int, so Convert.ToInt32 is
			// used instead of a cast. The new key is written to rawFields under the key field
			// name.
			rawFields[IDGLLOANACCOUNTLINKS] = Convert.ToInt32(cmd.ExecuteScalar());
		}


		/// <summary>Update</summary>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
						 MessageId="1", Justification="Not public API")]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblGLLoanAccountLinks");
			// With no modified fields the method returns without touching the database, so saving
			// an unchanged record costs no round trip.
			if(modifiedFields.Count == 0) return;

			// This connection comes from DatabaseContext.DBConnection rather than
			// RecordWrapperBase.dbConn. The as cast yields null for a connection that is not a
			// SqlConnection, which then reaches the null check below.
			SqlConnection dbConn = DatabaseContext.DBConnection as SqlConnection;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [" + DBGLLoanAccounts.TABLENAME + "] set\n");

			bool firstCol = true;
			foreach(string f in modifiedFields.FieldNames)
			{
				if(firstCol) sql.Append("\t ");
				else sql.Append("\t,");

				// Only the fields in modifiedFields are set, so columns nobody changed keep their
				// stored values. For example, changing iBranchLoanAccountID alone gives "update
				// [...] set\n\t iBranchLoanAccountID = @iBranchLoanAccountID\nwhere
				// idGLLoanAccountLinks = @idGLLoanAccountLinks".
				sql.Append(f + " = @" + f + "\n");
				firstCol = false;
			}
			
			sql.Append("where ");
			sql.Append("idGLLoanAccountLinks = @idGLLoanAccountLinks\n");

			cmd.CommandText = sql.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key parameter is added after the loop and bound from
			// fields[IDGLLOANACCOUNTLINKS].
			cmd.Parameters.AddWithValue("@idGLLoanAccountLinks", fields[IDGLLOANACCOUNTLINKS]);

            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
			// In stream mode the command is recorded instead of run, so the zero-row check below
			// never fires in that mode.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) {
					// Zero affected rows means no row had this key, so the update is reported as a
					// failure instead of passing silently.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}


		/// <summary>Deletes the record against the current instance</summary>
		[DebuggerStepThrough]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
						 MessageId="1", Justification="Not public API")]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblGLLoanAccountLinks");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

            sql.Append("delete from [" + DBGLLoanAccounts.TABLENAME + "] where ");
			bool firstCol = true;
			// The where clause joins every readOnlyFields entry with "and". With only the key in
			// that set, it reduces to "idGLLoanAccountLinks = @idGLLoanAccountLinks".
			foreach(string f in readOnlyFields.FieldNames)
			{
				if(!firstCol) sql.Append("\n\t and ");
				
				sql.Append(f + " = @" + f + "\n");
				firstCol = false;
			}

			cmd.CommandText = sql.ToString();

			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Delete values are bound as they stand, with no NullDate-to-DBNull mapping.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if(dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// In stream mode the command is recorded instead of run, so in that mode a missing row
			// is not detected.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}


		/// <summary>Deletes the specified idGLLoanAccountLinks</summary>
		/// <param name="idGLLoanAccountLinks">idGLLoanAccountLinks</param>
		[DebuggerStepThrough]
		public static void Delete(int idGLLoanAccountLinks)
		{
			// This static delete needs no loaded record, only a key. It has no zero-key guard like
			// GetRecord's, so a key that matches nothing ends in the zero-row exception.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblGLLoanAccountLinks");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);

			cmd.CommandText = 
				@"delete from [" + DBGLLoanAccounts.TABLENAME + @"] 
				where idGLLoanAccountLinks = @idGLLoanAccountLinks ";
			// The key is bound as a parameter rather than formatted into the SQL text as Get(int)
			// does.
			cmd.Parameters.AddWithValue("@idGLLoanAccountLinks", idGLLoanAccountLinks);

			if(dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The stream rule is the same as in Delete(): when stream mode is on, the command is
			// recorded and not executed.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		#region Properties ----------------------------------------------------
		/// <summary>Gets and sets the idGLLoanAccountLinks</summary>
		public int idGLLoanAccountLinks
		{
			// The key is read from and written to readOnlyFields, which is the collection Delete()
			// builds its where clause from.
			get
			{
				return (int)readOnlyFields[IDGLLOANACCOUNTLINKS]; // DB Generated Key
			}
			set
			{
			 	readOnlyFields[IDGLLOANACCOUNTLINKS] = value;; // DB Generated Key
			}
		}



		/// <summary>Gets and sets the iABLoanAccountID</summary>
		public int iABLoanAccountID
		{
			get
			{
				// The unbox assumes the stored value is an int, which the constructor's 0 default
				// and an int column both provide.
				return (int)fields[IABLOANACCOUNTID];
			}
			set
			{
			 	fields[IABLOANACCOUNTID] = value;;
			}
		}



		/// <summary>Gets and sets the iBranchLoanAccountID</summary>
		public int iBranchLoanAccountID
		{
			get
			{
				return (int)fields[IBRANCHLOANACCOUNTID];
			}
			set
			{
			 	fields[IBRANCHLOANACCOUNTID] = value;;
			}
		}



		/// <summary>Gets and sets the _etblGLLoanAccountLinks_iBranchID</summary>
		public int _etblGLLoanAccountLinks_iBranchID
		{
			get
			{
				// This is the column named as branchIDFieldName in the constructor.
				return (int)fields[_ETBLGLLOANACCOUNTLINKS_IBRANCHID];
			}
			set
			{
			 	fields[_ETBLGLLOANACCOUNTLINKS_IBRANCHID] = value;;
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_dCreatedDate</summary>
		public System.DateTime _etblGLLoanAccountLinks_dCreatedDate
		{
			get
			{
				// DBNull is read back as Defaults.NullDate, matching how Insert and Update write
				// that value, so a NULL date reads as NullDate here.
				if(fields[_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_ETBLGLLOANACCOUNTLINKS_DCREATEDDATE];
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_dModifiedDate</summary>
		public System.DateTime _etblGLLoanAccountLinks_dModifiedDate
		{
			get
			{
				// The same NULL-to-NullDate mapping as the created date applies, and like the
				// other audit fields this property has no setter.
				if(fields[_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_ETBLGLLOANACCOUNTLINKS_DMODIFIEDDATE];
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_iCreatedBranchID</summary>
		public int _etblGLLoanAccountLinks_iCreatedBranchID
		{
			get
			{
				// The created/modified branch and agent fields have getters only, so this type
				// gives them no public way to be set.
				return (int)fields[_ETBLGLLOANACCOUNTLINKS_ICREATEDBRANCHID];
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_iModifiedBranchID</summary>
		public int _etblGLLoanAccountLinks_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLGLLOANACCOUNTLINKS_IMODIFIEDBRANCHID];
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_iCreatedAgentID</summary>
		public int _etblGLLoanAccountLinks_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLGLLOANACCOUNTLINKS_ICREATEDAGENTID];
			}
		}



		/// <summary>Gets the _etblGLLoanAccountLinks_iModifiedAgentID</summary>
		public int _etblGLLoanAccountLinks_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLGLLOANACCOUNTLINKS_IMODIFIEDAGENTID];
			}
		}


		#endregion
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public override object Clone() 
		{
			// MemberwiseClone is shallow, so until the next line the copy still shares the
			// original's fieldManager.
			DBGLLoanAccounts d = this.MemberwiseClone() as DBGLLoanAccounts;

			// Without the cloned manager, a value set through the copy would also show in the
			// original. mapFieldManager runs after the new manager is assigned, so whatever it
			// maps comes from the copy's own manager.
			d.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			d.mapFieldManager();
			return d;
		}
	}
}
