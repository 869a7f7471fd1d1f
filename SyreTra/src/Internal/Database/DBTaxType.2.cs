/*
 * Maps one row of the TaxRate table onto an object whose column values live in field collections,
 * which the constructor fills with typed defaults. Get loads a record by primary key or by a raw
 * where clause, and GetID and List run ad hoc queries built from joins, filters and order text
 * that the caller supplies. Insert, Update and Delete build parameterised SQL from writableFields,
 * modifiedFields and readOnlyFields. Each command runs on dbConn or DatabaseContext.DBConnection
 * and joins DatabaseContext.DBTransaction when one is set, so callers control transactions from
 * outside this class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	class DBTaxType: RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>
		/// Table name assigned to tableName in the constructor; the SQL text below spells out
		/// [TaxRate] itself.
		/// </summary>
		public const string TABLENAME = "TaxRate";
		#region Field Name Constants
		/// <summary>
		/// These constants are keys into the field collections and are also used as SQL parameter
		/// names, so each must match its database column exactly.
		/// </summary>
		public const string IDTAXRATE = "idTaxRate";
		public const string CODE = "Code";
		public const string DESCRIPTION = "Description";
		public const string TAXRATE = "TaxRate";
		public const string BACTIVETAXTYPE = "bActiveTaxType";
		public const string ITRANSSOURCE = "iTransSource";
		public const string TAXRATE_IBRANCHID = "TaxRate_iBranchID";
		public const string TAXRATE_DCREATEDDATE = "TaxRate_dCreatedDate";
		public const string TAXRATE_DMODIFIEDDATE = "TaxRate_dModifiedDate";
		public const string TAXRATE_ICREATEDBRANCHID = "TaxRate_iCreatedBranchID";
		public const string TAXRATE_IMODIFIEDBRANCHID = "TaxRate_iModifiedBranchID";
		public const string TAXRATE_ICREATEDAGENTID = "TaxRate_iCreatedAgentID";
		public const string TAXRATE_IMODIFIEDAGENTID = "TaxRate_iModifiedAgentID";
		public const string BALLOWIMPORTDECLARATION = "bAllowImportDeclaration";
		public const string CFISCALTAXLABEL = "cFiscalTaxLabel";
		public const string BREQUIRERRP = "bRequireRRP";
		public const string CTAXCAT = "cTaxCat";
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// Declares every column with a typed default so the getters' casts succeed before any
		/// record is read: zero, empty string, false, or Defaults.NullDate for dates, which Insert
		/// and Update send as SQL NULL.
		/// </summary>
		public DBTaxType ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxType");

			// Declare fields
			fieldManager.Declare(IDTAXRATE, (int) 0);
			fieldManager.Declare(CODE, (string) string.Empty);
			fieldManager.Declare(DESCRIPTION, (string) string.Empty);
			fieldManager.Declare(TAXRATE, (double) 0);
			fieldManager.Declare(BACTIVETAXTYPE, (bool) false);
			fieldManager.Declare(ITRANSSOURCE, (int) 0);
			fieldManager.Declare(TAXRATE_IBRANCHID, (int) 0);
			fieldManager.Declare(TAXRATE_DCREATEDDATE, (DateTime) Defaults.NullDate);
			fieldManager.Declare(TAXRATE_DMODIFIEDDATE, (DateTime) Defaults.NullDate);
			fieldManager.Declare(TAXRATE_ICREATEDBRANCHID, (int) 0);
			fieldManager.Declare(TAXRATE_IMODIFIEDBRANCHID, (int) 0);
			fieldManager.Declare(TAXRATE_ICREATEDAGENTID, (int) 0);
			fieldManager.Declare(TAXRATE_IMODIFIEDAGENTID, (int) 0);
			fieldManager.Declare(BALLOWIMPORTDECLARATION, (bool) false);
			fieldManager.Declare(CFISCALTAXLABEL, (string) string.Empty);
			fieldManager.Declare(BREQUIRERRP, (bool) false);
			fieldManager.Declare(CTAXCAT, (string) string.Empty);

			// idTaxRate is declared a second time with a true flag; the idTaxRate property and
			// Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare(IDTAXRATE, (int) 0, true);

			// tableName and branchIDFieldName pass this table and its branch column to the base
			// class.
			tableName = TABLENAME;
			branchIDFieldName = TAXRATE_IBRANCHID;
		}
		
		#region Factory methods
		/// <summary>
		/// Instantiates a new DBTaxType object based on the primary key.
		/// </summary>
		public static DBTaxType GetRecord (int idTaxRate)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxType from PK");

			// Zero is the default id from the constructor, so it is rejected before any query
			// runs; a nonzero id that matches no row still fails, inside Get.
			if (idTaxRate == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate TaxType with idTaxRate == 0");
			}

			DBTaxType tmp = new DBTaxType();
			tmp.Get(idTaxRate);
			return tmp;
		}
		#endregion
		#endregion
		#region Standard Methods
		/// <summary>
		/// Formats the id into a where clause and passes it to Get(string); for id 5 the query
		/// becomes select top 1 * from [TaxRate] where idTaxRate = 5, with the literal's whitespace
		/// around the condition.
		/// </summary>
		public override void Get(int idTaxRate)
		{
			string criteria = null;
			criteria = string.Format(
				@"
				idTaxRate = {0} 
			", idTaxRate);
			Get(criteria);
		}

		/// <summary>
		/// Gets a record from the TaxRate table.
		/// </summary>
		/// <param name="criteria">Must contain a valid "where" clause, but not the "where" itself.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting TaxRate");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [TaxRate] where ", conn);
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// The criteria check comes after the command is built but before it runs, so a null or
			// empty clause never reaches the server.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve TaxRate record without criteria");
			}
			cmd.CommandText += criteria;
			if (conn == null)
			{
				throw (new SyreTra.EvolutionDatabaseException("Record (TaxRate) cannot be retrieved: database connection has not been initialised."));
			}
			
			// The connection is opened only if it is closed, and it is not closed afterwards.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// A command on a connection with a pending local transaction must have its Transaction
			// set, or SqlClient refuses to run it.
			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

			// SingleRow matches the top 1 in the query, so only the first row is read.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// A missing record is an error here, not a null result; the reader is closed before
			// the throw so the connection is free for its next command.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("TaxType record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
				try
				{
					reader.Read();
					// readFields copies the current row into the field collections; the finally
					// block closes the reader even if that copy throws.
					readFields(reader);
	
				}
				finally
				{
					reader.Close();
				}
			}
		}
		#endregion
		#region Statics
		/// <summary>
		/// Returns the primary key value for the record specified from the TaxRate table.
		/// </summary>
		/// <param name="criteria">Must contain a valid "where" clause, but not the "where" itself.</param>
		/// <returns>Returns the primary key value, or -1 if the record does not exist.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Delegates with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Returns the primary key value for the record specified from the TaxRate table.
		/// </summary>
		/// <param name="joins">(optional) Valid join statements in the form "left outer join ... on ...", and so on.</param>
		/// <param name="filters">(optional) Must contain a valid filter expression, but not the "where" itself.</param>
		/// <param name="order">(optional) Must contain a valid order expression, but not the "order by" itself.</param>
		/// <returns>Returns the primary key value, or -1 if the record does not exist.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from TaxRate");

			SqlConnection conn = dbConn;
			// The table is aliased core so that joins and filters can refer to it. Filters and
			// order add their keyword only when non-empty, and both must be non-null because their
			// Length is read. For example, GetID("Code = 'A'") runs select top 1 idTaxRate from
			// [TaxRate] core  where Code = 'A'.
			SqlCommand cmd = new SqlCommand("select top 1 idTaxRate from [TaxRate] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
			{
				throw (new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."));
			}
			
			object tmpObj = null;

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}
			tmpObj = cmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1; otherwise the
			// idTaxRate value is unboxed directly as an int.
			if (tmpObj == null)
			{
				return -1;
			}
			else
			{
				return (int) tmpObj;
			}
		}

		/// <summary>
		/// Lists records from the TaxRate table.
		/// </summary>
		/// <param name="joins">(optional) Valid join statements in the form "left outer join ... on ...", and so on.</param>
		/// <param name="filters">(optional) Must contain a valid filter expression, but not the "where" itself.</param>
		/// <returns>A DataTable containing all the fields in the table, or a zero-row DataTable if the record is not found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Delegates with no ordering.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Lists records from the TaxRate table.
		/// </summary>
		/// <param name="joins">(optional) Valid join statements in the form "left outer join ... on ...", and so on.</param>
		/// <param name="filters">(optional) Must contain a valid filter expression, but not the "where" itself.</param>
		/// <param name="order">(optional) Must contain a valid order expression, but not the "order by" itself.</param>
		/// <returns>A DataTable containing all the fields in the table, or a zero-row DataTable if the record is not found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing TaxRate");
			
			SqlConnection conn = dbConn;
			// Uses the same core alias and keyword rules as GetID, but returns every column of
			// every matching row.
			SqlCommand cmd = new SqlCommand("select * from [TaxRate] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			// There is no explicit open here: SqlDataAdapter.Fill opens a closed connection itself
			// and closes it again afterwards, and it leaves an already open connection open.
			da.SelectCommand = cmd;

			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

			// A query with no matches leaves dt with its columns and zero rows.
			da.Fill(dt);

			return dt;
		}
		
		#endregion
		#region Factory
		/// <summary>
		/// Inserts a new record into the TaxRate table and stores its primary key.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into TaxRate");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			
			// The column list and the value list come from the same writableFields enumeration, so
			// the nth column pairs with the nth parameter. The first item gets a space and each
			// later one a leading comma. With writable fields Code and TaxRate the text reads
			// insert into [TaxRate] ( Code ,TaxRate ) values ( @Code ,@TaxRate ), followed by
			// select scope_identity().
			sb.Append("insert into [TaxRate] (\n");
			
			bool first = true;

			foreach(string fieldName in writableFields.FieldNames)
			{
			
				if (first)
				{
					sb.Append("\t "); 
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}

				sb.Append(fieldName + "\n");
				
				first = false;
			}
			// scope_identity returns the identity value generated by this insert in the current
			// scope, so the new key comes back in the same round trip.
			sb.Append(")\nselect scope_identity() ");
			cmd.CommandText = sb.ToString();
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate marks "no date" in memory and is sent as
				// DBNull, so the column receives SQL NULL.
				if (fields[fieldName] is DateTime && ((DateTime) fields[fieldName] == Defaults.NullDate))
				{
					// Handle NULL dates
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}

			}

			if (conn == null)
			{
				throw (new EvolutionDatabaseException("Record (TaxRate) cannot be inserted: database connection has not been initialised."));
			}
			
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of an
			// unboxing cast; the key is stored in rawFields[IDTAXRATE].
			rawFields[IDTAXRATE] = System.Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates changed fields in the current instance of the TaxRate class 
		/// based on the primary key.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating TaxRate");

			// When nothing is modified, no SQL is sent and the not-found check does not run.
			if (modifiedFields.Count == 0)
			{
				return;
			}
			
			// This method takes its connection from SyreTra.DatabaseContext.DBConnection instead
			// of dbConn.
			SqlConnection conn = SyreTra.DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			sb.Append("update [TaxRate] set\n");
			bool first = true;
			
			// Only modified columns are set, each bound to a parameter of the same name. With Code
			// and TaxRate modified the text reads update [TaxRate] set Code = @Code ,TaxRate =
			// @TaxRate where idTaxRate = @idTaxRate.
			foreach(string fieldName in modifiedFields.FieldNames)
			{
			
				if (first)
				{
					sb.Append("\t "); 
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(fieldName + " = @" + fieldName + "\n");

				first = false;
			}
			sb.Append("where ");
			sb.Append("idTaxRate = @idTaxRate\n");
			cmd.CommandText = sb.ToString();
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime) fields[fieldName] == Defaults.NullDate))
				{
					// Handle NULL dates
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter is added after the loop, and its value comes from
			// fields[IDTAXRATE].
			cmd.Parameters.AddWithValue("@idTaxRate", fields[IDTAXRATE]);
			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw (new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."));
			}
			
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// When Defaults.OutputSqlToStream is set, the command is only handed to
			// Defaults.AddCommandToStream and is not executed, so the affected-row check is
			// skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means no row had this key, which is reported as an error
				// instead of being ignored.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		/// <summary>
		/// Deletes the current record from the TaxRate table based on the 
		/// primary key of the current instance.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TaxRate");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [TaxRate] where ");
			bool first = true;
			// Each entry in readOnlyFields becomes an equality condition, and the conditions are
			// joined by and. If idTaxRate is the only entry, the clause is idTaxRate = @idTaxRate.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
			
				if (!first)
				{
					sb.Append("\n\t and ");  
				}
				sb.Append(fieldName + " = @" + fieldName + "\n");

				first = false;
			}
			cmd.CommandText = sb.ToString();
			
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
			{
				throw (new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));
			}
			
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// As in Update, zero affected rows throws unless the SQL is being diverted to the
				// stream.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes a record from the table based on the primary key.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idTaxRate)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TaxRate");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// Deletes by key without loading the record first.
			cmd.CommandText = @"delete from [TaxRate] 
				where idTaxRate = @idTaxRate ";
			cmd.Parameters.AddWithValue("@" + IDTAXRATE, idTaxRate);
			if (conn == null)
			{
				throw (new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));
			}
			
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if(SyreTra.DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = SyreTra.DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion
		#region Public Properties
		public int idTaxRate
		{
			// The key is read and written through readOnlyFields, not fields.
			get { return (int) readOnlyFields[IDTAXRATE]; }
			set { readOnlyFields[IDTAXRATE] = value; }
		}
		public string Code
		{
			get { return (string) fields[CODE]; }
			set 
			{ 
				// A null value is stored as an empty string. A value longer than the column's 10
				// characters throws before the field changes, so a failed set leaves the old value
				// in place.
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					if (value.Length > 10)
					{
						throw (new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'TaxRate' accepts a maximum character length of 10."));
					}
				}
				fields[CODE] = value;
			}
		}
		public string Description
		{
			get { return (string) fields[DESCRIPTION]; }
			set 
			{ 
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same null and length rules as Code, with a limit of 100 characters.
					if (value.Length > 100)
					{
						throw (new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'TaxRate' accepts a maximum character length of 100."));
					}
				}
				fields[DESCRIPTION] = value;
			}
		}
		public double TaxRate
		{
			get { return (double) fields[TAXRATE]; }
			set { fields[TAXRATE] = value; }
		}
		public bool bActiveTaxType
		{
			get { return (bool) fields[BACTIVETAXTYPE]; }
			set { fields[BACTIVETAXTYPE] = value; }
		}
		public int iTransSource
		{
			get { return (int) fields[ITRANSSOURCE]; }
			set { fields[ITRANSSOURCE] = value; }
		}
		public int TaxRate_iBranchID
		{
			get { return (int) fields[TAXRATE_IBRANCHID]; }
			set { fields[TAXRATE_IBRANCHID] = value; }
		}
		public DateTime TaxRate_dCreatedDate
		{
			get 
			{ 
				// A DBNull read from the database is returned as Defaults.NullDate, the same
				// marker that Insert and Update write back as NULL; this property has no setter.
				if (fields[TAXRATE_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime) fields[TAXRATE_DCREATEDDATE]; 
				}
			}
		}
		public DateTime TaxRate_dModifiedDate
		{
			get 
			{ 
				if (fields[TAXRATE_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime) fields[TAXRATE_DMODIFIEDDATE]; 
				}
			}
		}
		/// <summary>
		/// The created and modified branch and agent ids have getters only, so these properties
		/// cannot assign them.
		/// </summary>
		public int TaxRate_iCreatedBranchID
		{
			get { return (int) fields[TAXRATE_ICREATEDBRANCHID]; }
		}
		public int TaxRate_iModifiedBranchID
		{
			get { return (int) fields[TAXRATE_IMODIFIEDBRANCHID]; }
		}
		public int TaxRate_iCreatedAgentID
		{
			get { return (int) fields[TAXRATE_ICREATEDAGENTID]; }
		}
		public int TaxRate_iModifiedAgentID
		{
			get { return (int) fields[TAXRATE_IMODIFIEDAGENTID]; }
		}
		public bool bAllowImportDeclaration
		{
			get { return (bool) fields[BALLOWIMPORTDECLARATION]; }
			set { fields[BALLOWIMPORTDECLARATION] = value; }
		}
		public string cFiscalTaxLabel
		{
			get { return (string) fields[CFISCALTAXLABEL]; }
			set 
			{ 
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same null and length rules as Code, with a limit of 2 characters.
					if (value.Length > 2)
					{
						throw (new EvolutionDatabaseException("Property value could not be set. Database field 'cFiscalTaxLabel' in table 'TaxRate' accepts a maximum character length of 2."));
					}
				}
				fields[CFISCALTAXLABEL] = value;
			}
		}
		public bool bRequireRRP
		{
			get { return (bool) fields[BREQUIRERRP]; }
			set { fields[BREQUIRERRP] = value; }
		}
		public string cTaxCat
		{
			get { return (string) fields[CTAXCAT]; }
			set 
			{ 
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same null and length rules as Code, with a limit of 10 characters.
					if (value.Length > 10)
					{
						throw (new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCat' in table 'TaxRate' accepts a maximum character length of 10."));
					}
				}
				fields[CTAXCAT] = value;
			}
		}
		#endregion
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so without a separate clone the
			// copy and the original would share one field store. mapFieldManager is called on the
			// copy once it has its own.
			DBTaxType result = this.MemberwiseClone() as DBTaxType;
			result.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}
	}
}
