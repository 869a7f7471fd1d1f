/*
 * Maps one row of the TrCodes table onto an object and runs the SQL for it. It can load a row by
 * key or by a caller-supplied where clause, look up a key, list rows, and insert, update or delete
 * a row. Each command uses RecordWrapperBase.dbConn (Update uses DatabaseContext.DBConnection),
 * opens the connection if it is closed, joins DatabaseContext.DBTransaction when one is set, and
 * uses the default command timeout. The constructor declares every column with a default in the
 * field manager, and the properties read and write those values through the base-class field
 * collections. Insert sends the writable fields, Update sends only the modified ones, and the
 * instance Delete matches on the read-only ones. When Defaults.OutputSqlToStream is set, Update
 * and both Deletes hand their command to a stream instead of running it.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each instance holds the values of a single TrCodes row, keyed by the column-name constants
	/// below.
	/// </summary>
	internal class DBTrCodes : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// TrCodes
		/// </summary>
		public const string TABLENAME				= "TrCodes";
		/// <summary>
		/// These strings are used both as field-manager keys and, in Insert, Update and Delete, as
		/// SQL column and parameter names, so each must match the table's column name exactly.
		/// </summary>
		public const string IDTRCODES				= "idTrCodes";
		public const string IMODULE				= "iModule";
		public const string CODE				= "Code";
		public const string LINKID				= "LinkID";
		public const string DESCRIPTION				= "Description";
		public const string DEBITTRANS				= "DebitTrans";
		public const string TAX				= "Tax";
		public const string REP				= "Rep";
		public const string ACCOUNT1LINK				= "Account1Link";
		public const string ACCOUNT2LINK				= "Account2Link";
		public const string TAXACCOUNTLINK				= "TaxAccountLink";
		public const string GLPROMPT				= "GLPrompt";
		public const string TAXTYPEID				= "TaxTypeID";
		public const string SPLITTR				= "SplitTr";
		public const string BSALESFILTER				= "bSalesFilter";
		public const string BALLOWSUBACCTRANS				= "bAllowSubAccTrans";
		public const string BSETTLEMENTDISC				= "bSettlementDisc";
		public const string IDTTAXGROUPID				= "iDtTaxGroupID";
		public const string ICTTAXGROUPID				= "iCtTaxGroupID";
		public const string ITAXGROUPID				= "iTaxGroupID";
		public const string IMBSERVICEID				= "iMBServiceID";
		public const string TRCODES_IBRANCHID				= "TrCodes_iBranchID";
		public const string TRCODES_DCREATEDDATE				= "TrCodes_dCreatedDate";
		public const string TRCODES_DMODIFIEDDATE				= "TrCodes_dModifiedDate";
		public const string TRCODES_ICREATEDBRANCHID				= "TrCodes_iCreatedBranchID";
		public const string TRCODES_IMODIFIEDBRANCHID				= "TrCodes_iModifiedBranchID";
		public const string TRCODES_ICREATEDAGENTID				= "TrCodes_iCreatedAgentID";
		public const string TRCODES_IMODIFIEDAGENTID				= "TrCodes_iModifiedAgentID";
		public const string BPREPAYMENT				= "bPrepayment";
		public const string BPURCHASESFILTER				= "bPurchasesFilter";

		public DBTrCodes()
		{
			// Every column starts with a typed default: 0 for ints, string.Empty for text, false
			// for flags and Defaults.NullDate for dates, so the property getters' casts succeed on
			// a new record before any load.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating TrCodes");
			fieldManager.Declare(IDTRCODES			,0);
			fieldManager.Declare(IMODULE			,0);
			fieldManager.Declare(CODE			,string.Empty);
			fieldManager.Declare(LINKID			,0);
			fieldManager.Declare(DESCRIPTION			,string.Empty);
			fieldManager.Declare(DEBITTRANS			,false);
			fieldManager.Declare(TAX			,false);
			fieldManager.Declare(REP			,false);
			fieldManager.Declare(ACCOUNT1LINK			,0);
			fieldManager.Declare(ACCOUNT2LINK			,0);
			fieldManager.Declare(TAXACCOUNTLINK			,0);
			fieldManager.Declare(GLPROMPT			,false);
			fieldManager.Declare(TAXTYPEID			,0);
			fieldManager.Declare(SPLITTR			,false);
			fieldManager.Declare(BSALESFILTER			,false);
			fieldManager.Declare(BALLOWSUBACCTRANS			,false);
			fieldManager.Declare(BSETTLEMENTDISC			,false);
			fieldManager.Declare(IDTTAXGROUPID			,0);
			fieldManager.Declare(ICTTAXGROUPID			,0);
			fieldManager.Declare(ITAXGROUPID			,0);
			fieldManager.Declare(IMBSERVICEID			,0);
			fieldManager.Declare(TRCODES_IBRANCHID			,0);
			// Defaults.NullDate is the in-memory marker for a missing date; Insert and Update turn
			// it into DBNull when they write.
			fieldManager.Declare(TRCODES_DCREATEDDATE			,Defaults.NullDate);
			fieldManager.Declare(TRCODES_DMODIFIEDDATE			,Defaults.NullDate);
			fieldManager.Declare(TRCODES_ICREATEDBRANCHID			,0);
			fieldManager.Declare(TRCODES_IMODIFIEDBRANCHID			,0);
			fieldManager.Declare(TRCODES_ICREATEDAGENTID			,0);
			fieldManager.Declare(TRCODES_IMODIFIEDAGENTID			,0);
			fieldManager.Declare(BPREPAYMENT			,false);
			fieldManager.Declare(BPURCHASESFILTER			,false);
			fieldManager.Declare(IDTRCODES	,0, true);

			// The base class is given the table name and the name of the branch column here.
			tableName = TABLENAME;
			branchIDFieldName = TRCODES_IBRANCHID;
		}

		public static DBTrCodes GetRecord(int idTrCodes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating TrCodes from PK");
			// Zero is rejected before any query is run; any other key that matches no row makes
			// Get throw a not-found exception instead of returning an empty record.
			if(idTrCodes == 0)
				throw new EvolutionDatabaseException("Cannot instantiate TrCodes with idTrCodes == 0");
			DBTrCodes t = new DBTrCodes();
			t.Get(idTrCodes);
			return t;
		}

		public override void Get(int idTrCodes)
		{
			string criteria = null;
			// For a key of 5 this produces "idTrCodes = 5" wrapped in line breaks and tabs; the
			// string-criteria overload appends it after "where ", and the not-found message trims
			// it.
			criteria =
				string.Format
				(
					"\r\n\t\t\t\tidTrCodes = {0} \r\n\t\t\t"
					,idTrCodes
				);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The command text ends in "where ", so the caller's criteria become the whole where
			// clause, and "top 1" keeps only the first match when several rows qualify.
			SqlCommand cmd = new
				SqlCommand("select top 1 * from [TrCodes] where ",conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria are rejected before the connection is checked, because the
			// command would otherwise end with a bare "where".
			if((criteria == null) || (criteria == string.Empty))
				throw
					new EvolutionException("Cannot retrieve TrCodes record without criteria");
			cmd.CommandText += criteria;

			if(conn == null)
				throw new EvolutionDatabaseException("Record (TrCodes) cannot be retrieved: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the reader to expect at most one row, which matches the "top 1" in
			// the query.
			SqlDataReader r = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, because the try/finally below only covers the
			// case where a row exists.
			if(!r.HasRows)
			{			
				r.Close();
				throw new EvolutionDatabaseException("TrCodes record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				r.Read();
				// readFields copies the columns of the current reader row into this record's
				// fields.
				readFields(r);
			}
			finally
			{
				r.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so this overload runs only a where clause.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased "core", so joins and filters can qualify columns as core.x; the
			// where and order by keywords are added only when their strings are non-empty.
			// GetID("Code = 'A'") runs "select top 1 idTrCodes from [TrCodes] core  where Code =
			// 'A'".
			SqlCommand cmd = new
				SqlCommand("select top 1 idTrCodes from [TrCodes] core " + joins + (filters.Length  > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			id = cmd.ExecuteScalar();
			// ExecuteScalar returns null when the query yields no row, and that case is reported
			// as -1 rather than an exception.
			if(id == null)
			{
				return -1;
			}
			return (int)id;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Builds the same join, where and order text as GetID, but selects all columns and
			// every matching row.
			SqlCommand cmd = new
				SqlCommand("select * from [TrCodes] core " + joins + (filters.Length  > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection and closes it again afterward, so this
			// method does not open it.
			da.Fill(dt);
			return dt;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			StringBuilder insSql = new StringBuilder();
			// The column list and the value list are built by two loops over the same
			// writableFields names, so the nth column pairs with the nth parameter. With fields A
			// and B the text is "insert into [TrCodes] (\n\t A\n\t,B\n)\nvalues (\n\t
			// @A\n\t,@B\n)\nselect scope_identity()".
			insSql.Append("insert into [TrCodes] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The first name gets a tab and a space, and every later one gets a tab and a
				// leading comma, so the list never starts or ends with a comma.
				if(first)
				 insSql.Append("\t ");
				else
					insSql.Append("\t,");
				insSql.Append(fieldName + "\n");
				first = false;
			}
			insSql.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					insSql.Append("\t @");
				else
					insSql.Append("\t,@");
				insSql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity value created by this insert in the current
			// scope, so ExecuteScalar yields the new key.
			insSql.Append(")\nselect scope_identity() ");
			cmd.CommandText = insSql.ToString();
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate are sent as DBNull, so the column stores NULL
				// instead of the marker date.
				if(
					this.fields[fieldName] is DateTime 
					&& (DateTime)this.fields[fieldName] == Defaults.NullDate
				)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName , this.fields[fieldName]);
			}
			if(conn == null)
				throw new EvolutionDatabaseException("Record (TrCodes) cannot be inserted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SQL Server returns scope_identity() as a numeric value, which arrives as a decimal;
			// Convert.ToInt32 turns it into the int key, which is then stored on the record.
			rawFields[IDTRCODES] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating TrCodes");
			// With no modified fields there is nothing to set, so no SQL is built or sent.
			if(modifiedFields.Count == 0)
				return ;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("",conn);
			StringBuilder updSql = new StringBuilder();
			updSql.Append("update [TrCodes] set\n");
			bool first = true;
			// Only fields in modifiedFields appear in the SET list. If Code and Tax changed, the
			// text is "update [TrCodes] set\n\t Code = @Code\n\t,Tax = @Tax\nwhere idTrCodes =
			// @idTrCodes".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					updSql.Append("\t ");
				else
					updSql.Append("\t,");
				updSql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			updSql.Append("where ");
			updSql.Append("idTrCodes = @idTrCodes\n");
			cmd.CommandText = updSql.ToString();
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(
					this.fields[fieldName] is DateTime 
					&& (DateTime)this.fields[fieldName] == Defaults.NullDate
					)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			// The key parameter is added separately from the loop, because the where clause always
			// refers to @idTrCodes.
			cmd.Parameters.AddWithValue("@idTrCodes", this.fields[IDTRCODES]);
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			// In stream mode the command is only recorded, not executed, so the zero-rows check
			// below does not run.
			if( Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			StringBuilder delSql = new StringBuilder();
			delSql.Append("delete from [TrCodes] where ");
			bool first = true;
			// Each read-only field becomes an equality test, joined with "and", so the row is
			// deleted only if every one of those values matches.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if( !first)
					delSql.Append("\n\t and ");
				delSql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = delSql.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Parameter values come from the current field values, in the same order as the
				// where clause.
				cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		[DebuggerStepThrough]
		public static void Delete(int idTrCodes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from TrCodes");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			// This overload deletes by key alone, with no loaded record, and passes the key as a
			// parameter.
			cmd.CommandText = "delete from [TrCodes] \r\n\t\t\t\twhere idTrCodes = @idTrCodes ";
			cmd.Parameters.AddWithValue("@idTrCodes", idTrCodes);
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
					cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}

			}

		#region Properties
		/// <summary>
		/// DBTrCodes idTrCodes Property
		/// </summary>
		public int idTrCodes
		{
			get
			{
				// The key is read from readOnlyFields, while the other properties use fields.
				return (int) readOnlyFields[IDTRCODES];
			}
			set 
			{
				readOnlyFields[IDTRCODES]=value;
			}
		}

		/// <summary>
		/// DBTrCodes iModule Property
		/// </summary>
		public int iModule
		{
			get
			{
				// Int getters unbox the stored object directly, so a stored value that is not a
				// boxed int throws InvalidCastException.
				return (int) fields[IMODULE];
			}
			set 
			{
				fields[IMODULE]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Code Property
		/// </summary>
		public string Code
		{
			get
			{
				return (string) fields[CODE];
			}
			set 
			{
				// A null Code is stored as an empty string, matching the constructor default, so
				// the getter never returns null.
				if(value == null) 
				{
					fields[CODE]=string.Empty;
					return;
				}
				// Up to 20 characters are accepted; a 21-character value throws and the field
				// keeps its previous value.
				if(value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'TrCodes' accepts a maximum character length of 20.");
				fields[CODE]=value;
			}
		}

		/// <summary>
		/// DBTrCodes LinkID Property
		/// </summary>
		public int LinkID
		{
			get
			{
				return (int) fields[LINKID];
			}
			set 
			{
				fields[LINKID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Description Property
		/// </summary>
		public string Description
		{
			get
			{
				return (string) fields[DESCRIPTION];
			}
			set 
			{
				// Null becomes an empty string, as with Code.
				if(value == null) 
				{
					fields[DESCRIPTION]=string.Empty;
					return;
				}
				// The limit here is 100 characters, and exactly 100 is allowed.
				if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'TrCodes' accepts a maximum character length of 100.");
				fields[DESCRIPTION]=value;
			}
		}

		/// <summary>
		/// DBTrCodes DebitTrans Property
		/// </summary>
		public bool DebitTrans
		{
			get
			{
				// Flag getters cast the stored object to bool, which relies on the declared
				// default false or a bool read from the row.
				return (bool) fields[DEBITTRANS];
			}
			set 
			{
				fields[DEBITTRANS]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Tax Property
		/// </summary>
		public bool Tax
		{
			get
			{
				return (bool) fields[TAX];
			}
			set 
			{
				fields[TAX]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Rep Property
		/// </summary>
		public bool Rep
		{
			get
			{
				return (bool) fields[REP];
			}
			set 
			{
				fields[REP]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Account1Link Property
		/// </summary>
		public int Account1Link
		{
			get
			{
				return (int) fields[ACCOUNT1LINK];
			}
			set 
			{
				fields[ACCOUNT1LINK]=value;
			}
		}

		/// <summary>
		/// DBTrCodes Account2Link Property
		/// </summary>
		public int Account2Link
		{
			get
			{
				return (int) fields[ACCOUNT2LINK];
			}
			set 
			{
				fields[ACCOUNT2LINK]=value;
			}
		}

		/// <summary>
		/// DBTrCodes TaxAccountLink Property
		/// </summary>
		public int TaxAccountLink
		{
			get
			{
				return (int) fields[TAXACCOUNTLINK];
			}
			set 
			{
				fields[TAXACCOUNTLINK]=value;
			}
		}

		/// <summary>
		/// DBTrCodes GLPrompt Property
		/// </summary>
		public bool GLPrompt
		{
			get
			{
				return (bool) fields[GLPROMPT];
			}
			set 
			{
				fields[GLPROMPT]=value;
			}
		}

		/// <summary>
		/// DBTrCodes TaxTypeID Property
		/// </summary>
		public int TaxTypeID
		{
			get
			{
				return (int) fields[TAXTYPEID];
			}
			set 
			{
				fields[TAXTYPEID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes SplitTr Property
		/// </summary>
		public bool SplitTr
		{
			get
			{
				return (bool) fields[SPLITTR];
			}
			set 
			{
				fields[SPLITTR]=value;
			}
		}

		/// <summary>
		/// DBTrCodes bSalesFilter Property
		/// </summary>
		public bool bSalesFilter
		{
			get
			{
				return (bool) fields[BSALESFILTER];
			}
			set 
			{
				fields[BSALESFILTER]=value;
			}
		}

		/// <summary>
		/// DBTrCodes bAllowSubAccTrans Property
		/// </summary>
		public bool bAllowSubAccTrans
		{
			get
			{
				return (bool) fields[BALLOWSUBACCTRANS];
			}
			set 
			{
				fields[BALLOWSUBACCTRANS]=value;
			}
		}

		/// <summary>
		/// DBTrCodes bSettlementDisc Property
		/// </summary>
		public bool bSettlementDisc
		{
			get
			{
				return (bool) fields[BSETTLEMENTDISC];
			}
			set 
			{
				fields[BSETTLEMENTDISC]=value;
			}
		}

		/// <summary>
		/// DBTrCodes iDtTaxGroupID Property
		/// </summary>
		public int iDtTaxGroupID
		{
			get
			{
				return (int) fields[IDTTAXGROUPID];
			}
			set 
			{
				fields[IDTTAXGROUPID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes iCtTaxGroupID Property
		/// </summary>
		public int iCtTaxGroupID
		{
			get
			{
				return (int) fields[ICTTAXGROUPID];
			}
			set 
			{
				fields[ICTTAXGROUPID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes iTaxGroupID Property
		/// </summary>
		public int iTaxGroupID
		{
			get
			{
				return (int) fields[ITAXGROUPID];
			}
			set 
			{
				fields[ITAXGROUPID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes iMBServiceID Property
		/// </summary>
		public int iMBServiceID
		{
			get
			{
				return (int) fields[IMBSERVICEID];
			}
			set 
			{
				fields[IMBSERVICEID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_iBranchID Property
		/// </summary>
		public int TrCodes_iBranchID
		{
			get
			{
				// This is the column the constructor registers as the branch field.
				return (int) fields[TRCODES_IBRANCHID];
			}
			set 
			{
				fields[TRCODES_IBRANCHID]=value;
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_dCreatedDate Property
		/// </summary>
		public DateTime TrCodes_dCreatedDate
		{
			// The audit date and agent/branch properties have getters only, so this class never
			// sets them directly.
			get
			{
				// A DBNull read from the row is reported as Defaults.NullDate, the same marker
				// Insert and Update turn back into NULL.
				if(fields[TRCODES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[TRCODES_DCREATEDDATE];
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_dModifiedDate Property
		/// </summary>
		public DateTime TrCodes_dModifiedDate
		{
			get
			{
				// Same DBNull-to-NullDate mapping as the created date.
				if(fields[TRCODES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[TRCODES_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_iCreatedBranchID Property
		/// </summary>
		public int TrCodes_iCreatedBranchID
		{
			get
			{
				// Read-only audit value with no setter; it is read directly as an int.
				return (int) fields[TRCODES_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_iModifiedBranchID Property
		/// </summary>
		public int TrCodes_iModifiedBranchID
		{
			get
			{
				return (int) fields[TRCODES_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_iCreatedAgentID Property
		/// </summary>
		public int TrCodes_iCreatedAgentID
		{
			get
			{
				return (int) fields[TRCODES_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// DBTrCodes TrCodes_iModifiedAgentID Property
		/// </summary>
		public int TrCodes_iModifiedAgentID
		{
			get
			{
				return (int) fields[TRCODES_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// DBTrCodes bPrepayment Property
		/// </summary>
		public bool bPrepayment
		{
			get
			{
				// Plain flag property with no validation.
				return (bool) fields[BPREPAYMENT];
			}
			set 
			{
				fields[BPREPAYMENT]=value;
			}
		}

		/// <summary>
		/// DBTrCodes bPurchasesFilter Property
		/// </summary>
		public bool bPurchasesFilter
		{
			get
			{
				return (bool) fields[BPURCHASESFILTER];
			}
			set 
			{
				fields[BPURCHASESFILTER]=value;
			}
		}
		#endregion

		public override object Clone()
		{
			// MemberwiseClone copies references, so without replacing fieldManager the copy and
			// the original would share one set of field values. The manager is cloned first, and
			// mapFieldManager is then called on the copy.
			DBTrCodes cloned = this.MemberwiseClone() as DBTrCodes;
			cloned.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			cloned.mapFieldManager();
			return cloned;
		}
	}
}
