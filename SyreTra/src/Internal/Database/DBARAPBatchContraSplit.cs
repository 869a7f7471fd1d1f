/*
 * Wraps one row of the SQL Server table _etblARAPBatchContraSplit. The constructor declares every
 * column with a default in the field manager, the typed properties read and write those values,
 * and the methods turn them into SQL commands. Get fills the fields from the first matching row.
 * Insert writes the writable fields and stores the new identity, Update writes only the modified
 * fields keyed by the id, and Delete removes a row by the read-only fields or by an id. Every
 * command opens a closed connection and leaves it open, joins DatabaseContext.DBTransaction when
 * one is set, and uses DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra.Internal.Database;
using System.Collections.Generic;
#pragma warning disable 0163

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each column name in the constants at the end of the class is used three ways: as a
	/// field-manager key, as a SQL column name, and as a parameter name prefixed with @. Each name
	/// must therefore match the table column exactly.
	/// </summary>
	internal class DBARAPBatchContraSplit : RecordWrapperBase, ICacheable
	{
		public DBARAPBatchContraSplit()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchContraSplit");
			fieldManager.Declare(IDARAPBATCHCONTRASPLIT, 0);	
			fieldManager.Declare(IBATCHID, 0);	
			fieldManager.Declare(ILINEPERMID, 0);	
			fieldManager.Declare(IGLACCOUNTID, 0);	
			fieldManager.Declare(CDESCRIPTION, string.Empty);	
			fieldManager.Declare(FAMOUNT, 0.0);	
			fieldManager.Declare(FAMOUNTFOREIGN, 0.0);	
			fieldManager.Declare(IPROJECTID, 0);	
			fieldManager.Declare(ITAXTYPEID, 0);	
			fieldManager.Declare(FAMOUNTINCL, 0.0);	
			fieldManager.Declare(FAMOUNTINCLFOREIGN, 0.0);	
			fieldManager.Declare(ITAXACCOUNTID, 0);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IBRANCHID, 0);	
			// Dates default to Defaults.NullDate, and Insert and Update send that value to the
			// database as SQL NULL rather than as a real date.
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE, Defaults.NullDate);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE, Defaults.NullDate);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID, 0);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID, 0);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID, 0);	
			fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID, 0);	
			fieldManager.Declare(CTAXCOMPANYNAME, string.Empty);	
			fieldManager.Declare(CTAXCOMPANYREGISTRATION, string.Empty);	
			fieldManager.Declare(CTAXREGISTRATION, string.Empty);	
			fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);	
			// The key is declared a second time with a true flag; the id property and the instance
			// Delete both read the key from readOnlyFields.
			fieldManager.Declare(IDARAPBATCHCONTRASPLIT, 0, true);
			tableName = TABLENAME;
			// These tell the base class which table and which branch column this record uses.
			branchIDFieldName = _ETBLARAPBATCHCONTRASPLIT_IBRANCHID;
		}
		public static DBARAPBatchContraSplit GetRecord(int idARAPBatchContraSplit)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchContraSplit from PK");
			// An id of zero is rejected here before any connection or query is touched.
			if(idARAPBatchContraSplit == 0)
				throw new EvolutionDatabaseException("Cannot instantiate ARAPBatchContraSplit with idARAPBatchContraSplit == 0");
			DBARAPBatchContraSplit record = new DBARAPBatchContraSplit();
			record.Get(idARAPBatchContraSplit);
			return record;
		}
		public override void Get(int idARAPBatchContraSplit)
		{
			string criteria = null;
			// For id 42 the criteria becomes "idARAPBatchContraSplit = 42" with surrounding
			// whitespace, and Get(string) appends it after "where ".
			criteria = string.Format(@"
				idARAPBatchContraSplit = {0} 
			", idARAPBatchContraSplit);
			Get(criteria ); 
		}
		
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The criteria is appended word for word after "where ", and the query uses top 1 with
			// no order by. If several rows match, SQL Server decides which one is loaded.
			SqlCommand c = new SqlCommand("select top 1 * from [_etblARAPBatchContraSplit] where ", dbConn);
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// This check runs before the connection check, so null or empty criteria fails even
			// when no connection exists.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblARAPBatchContraSplit record without criteria");
			c.CommandText += criteria;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatchContraSplit) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when it is closed, and this method never closes it.
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = c.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before the throw, so the shared connection is not left holding
			// an open reader for the next command.
			if(!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("ARAPBatchContraSplit record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				// readFields, in the base class, copies the current row into the fields. The
				// finally block closes the reader even if that copy throws.
				readFields(reader);
				return;
			}
			finally
			{
				reader.Close();
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes no joins and no ordering, so the criteria becomes the whole where clause.
			return GetID(string.Empty, criteria, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias core lets joins and filters name this table's columns as core.column. For
			// example, filters "iBatchID = 7" and order "idARAPBatchContraSplit desc" produce
			// "select top 1 idARAPBatchContraSplit from [_etblARAPBatchContraSplit] core where
			// iBatchID = 7 order by idARAPBatchContraSplit desc". Filters and order must not be
			// null because their Length is read.
			SqlCommand c = new SqlCommand("select top 1 idARAPBatchContraSplit from [_etblARAPBatchContraSplit] core " + joins 
							+ (filters.Length > 0? " where " + filters : string.Empty) 
							+ (order.Length > 0? " order by " + order : string.Empty), dbConn);
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			result = c.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// instead of throwing.
			if(result == null)
			{
				return -1;
			}
			else
			{
				// The unboxing cast needs the column to arrive as an int.
				return (int)result;
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, "");
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// This builds the same shape of query as GetID, but selects every column of every
			// matching row.
			SqlCommand c = new SqlCommand("select * from [_etblARAPBatchContraSplit] core " + joins 
							+ (filters.Length > 0? " where " + filters : string.Empty) 
							+ (order.Length > 0? " order by " + order : string.Empty), dbConn);
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter a = new SqlDataAdapter();
			DataTable dt = new DataTable();
			a.SelectCommand = c;
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection for the duration of the call and closes it again, so
			// List does not open the connection itself.
			a.Fill(dt);
			return dt;
		}
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand c = new SqlCommand("", dbConn);
			StringBuilder b = new StringBuilder();
			b.Append("insert into [_etblARAPBatchContraSplit] (\n");
			bool first = true;
			// The column loop and the parameter loop both walk writableFields in the same order,
			// so each column lines up with its parameter. If the writable fields were iBatchID and
			// fAmount, the text would read "insert into [...] ( iBatchID ,fAmount ) values (
			// @iBatchID ,@fAmount ) select scope_identity()".
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					b.Append("	 ");
				else
					b.Append("	,");
				b.Append(fieldName + "\n");
				first = false;
			}
			b.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					b.Append("	 @");
				else
					b.Append("	,@");
				b.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity returns the identity created by this insert in this scope, and
			// ExecuteScalar below reads it back as the only result.
			b.Append(")\nselect scope_identity() ");
			c.CommandText = b.ToString();
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Defaults.NullDate is sent as DBNull, so an unset date is stored as NULL. Every
				// other value is passed as it is.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					c.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					c.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatchContraSplit) cannot be inserted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// SQL Server's SCOPE_IDENTITY returns a numeric value, which arrives as a decimal.
				// Convert.ToInt32 is used for that reason, and the result goes into rawFields so
				// the id property reflects the new row.
				rawFields[IDARAPBATCHCONTRASPLIT] =  Convert.ToInt32(c.ExecuteScalar());
		}
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatchContraSplit");
			// When no field has changed, no SQL is built or sent.
			if(modifiedFields.Count == 0)
				return;
			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection rather than RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblARAPBatchContraSplit] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					sql.Append("	 ");
				else
					sql.Append("	,");
				// Each modified field becomes one "column = @column" line, so columns that were
				// not changed are left as they are in the database.
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
		sql.Append("idARAPBatchContraSplit = @idARAPBatchContraSplit\n");
			command.CommandText = sql.ToString();
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The row is matched on the key value read from fields, and this parameter is added
			// after the modified-field parameters.
			command.Parameters.AddWithValue("@idARAPBatchContraSplit", fields[IDARAPBATCHCONTRASPLIT]);
			if(DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// In stream mode the command is handed to Defaults.AddCommandToStream instead of being
			// executed, so the zero-row check below does not run.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else if(command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand c = new SqlCommand("", dbConn);
			StringBuilder b = new StringBuilder();
			b.Append("delete from [_etblARAPBatchContraSplit] where ");
			bool first = true;
			// Each read-only field becomes an equality test, and the tests are joined with "and".
			// With only the key present the command is "delete from [_etblARAPBatchContraSplit]
			// where idARAPBatchContraSplit = @idARAPBatchContraSplit".
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if(!first)
					b.Append("\n	 and ");
				b.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			c.CommandText = b.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Parameter values are read through the fields indexer, using the same names that
				// built the where clause.
				c.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(c);
			else if(c.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idARAPBatchContraSplit)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchContraSplit");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand c = new SqlCommand("", dbConn);
			c.CommandText = @"delete from [_etblARAPBatchContraSplit] 
				where idARAPBatchContraSplit = @idARAPBatchContraSplit ";
		// Unlike Get(int), which formats the id into the SQL text, this deletes by a parameter and
		// needs no loaded record.
		c.Parameters.AddWithValue("@idARAPBatchContraSplit", idARAPBatchContraSplit);
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if(DatabaseContext.DBTransaction != null) c.Transaction = DatabaseContext.DBTransaction;
			c.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Stream mode and the zero-row rule work here exactly as they do in Update.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(c);
			else if(c.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		
		/// <summary>
		/// This is backed by readOnlyFields, and Insert stores the new identity into it through
		/// rawFields.
		/// </summary>
		public int idARAPBatchContraSplit
		{
			get
			{
				return (int)readOnlyFields[IDARAPBATCHCONTRASPLIT];			
			}
			set
			{
				readOnlyFields[IDARAPBATCHCONTRASPLIT] = value;
			}
		}
		public int iBatchID
		{
			get
			{
				return (int)fields[IBATCHID];			
			}
			set
			{
				fields[IBATCHID] = value;
			}
		}
		public int iLinePermID
		{
			get
			{
				return (int)fields[ILINEPERMID];			
			}
			set
			{
				fields[ILINEPERMID] = value;
			}
		}
		public int iGLAccountID
		{
			get
			{
				return (int)fields[IGLACCOUNTID];			
			}
			set
			{
				fields[IGLACCOUNTID] = value;
			}
		}
		public string cDescription
		{
			get
			{
				return (string)fields[CDESCRIPTION];			
			}
			set
			{
				// A null value is stored as an empty string. A value of exactly 40 characters is
				// accepted, while 41 throws before the field is changed.
				if(value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				if(value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 40.");
				fields[CDESCRIPTION] = value;
			}
		}
		public double fAmount
		{
			get
			{
				return (double)fields[FAMOUNT];			
			}
			set
			{
				fields[FAMOUNT] = value;
			}
		}
		public double fAmountForeign
		{
			get
			{
				return (double)fields[FAMOUNTFOREIGN];			
			}
			set
			{
				fields[FAMOUNTFOREIGN] = value;
			}
		}
		public int iProjectID
		{
			get
			{
				return (int)fields[IPROJECTID];			
			}
			set
			{
				fields[IPROJECTID] = value;
			}
		}
		public int iTaxTypeID
		{
			get
			{
				return (int)fields[ITAXTYPEID];			
			}
			set
			{
				fields[ITAXTYPEID] = value;
			}
		}
		public double fAmountIncl
		{
			get
			{
				return (double)fields[FAMOUNTINCL];			
			}
			set
			{
				fields[FAMOUNTINCL] = value;
			}
		}
		public double fAmountInclForeign
		{
			get
			{
				return (double)fields[FAMOUNTINCLFOREIGN];			
			}
			set
			{
				fields[FAMOUNTINCLFOREIGN] = value;
			}
		}
		public int iTaxAccountID
		{
			get
			{
				return (int)fields[ITAXACCOUNTID];			
			}
			set
			{
				fields[ITAXACCOUNTID] = value;
			}
		}
		public int _etblARAPBatchContraSplit_iBranchID
		{
			get
			{
				return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IBRANCHID];			
			}
			set
			{
				fields[_ETBLARAPBATCHCONTRASPLIT_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// This property has no setter, so the date can only come from a row loaded by readFields.
		/// A database NULL is returned as Defaults.NullDate.
		/// </summary>
		public System.DateTime _etblARAPBatchContraSplit_dCreatedDate
		{
			get
			{
				if(fields[_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (System.DateTime)fields[_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE];			
			}
		}
		public System.DateTime _etblARAPBatchContraSplit_dModifiedDate
		{
			get
			{
				if(fields[_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (System.DateTime)fields[_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE];			
			}
		}
		/// <summary>
		/// This property and the created and modified agent and branch properties after it have
		/// only getters, so their values come solely from rows read from the database.
		/// </summary>
		public int _etblARAPBatchContraSplit_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID];			
			}
		}
		public int _etblARAPBatchContraSplit_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID];			
			}
		}
		public int _etblARAPBatchContraSplit_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID];			
			}
		}
		public int _etblARAPBatchContraSplit_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID];			
			}
		}
		public string cTaxCompanyName
		{
			get
			{
				return (string)fields[CTAXCOMPANYNAME];			
			}
			set
			{
				if(value == null)
				{
					fields[CTAXCOMPANYNAME] = string.Empty;
					return;
				}
				// A null value becomes an empty string, and anything longer than 150 characters
				// throws before the field is changed.
				if(value.Length > 150)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 150.");
				fields[CTAXCOMPANYNAME] = value;
			}
		}
		public string cTaxCompanyRegistration
		{
			get
			{
				return (string)fields[CTAXCOMPANYREGISTRATION];			
			}
			set
			{
				if(value == null)
				{
					fields[CTAXCOMPANYREGISTRATION] = string.Empty;
					return;
				}
				// A null value becomes an empty string, and more than 50 characters throws.
				// cTaxRegistration below follows the same rule.
				if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 50.");
				fields[CTAXCOMPANYREGISTRATION] = value;
			}
		}
		public string cTaxRegistration
		{
			get
			{
				return (string)fields[CTAXREGISTRATION];			
			}
			set
			{
				if(value == null)
				{
					fields[CTAXREGISTRATION] = string.Empty;
					return;
				}
				if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 50.");
				fields[CTAXREGISTRATION] = value;
			}
		}
		public int iMajorIndustryCodeID
		{
			get
			{
				return (int)fields[IMAJORINDUSTRYCODEID];			
			}
			set
			{
				fields[IMAJORINDUSTRYCODEID] = value;
			}
		}
		/// <summary>
		/// These names appear word for word in SQL text and parameter names, so renaming one also
		/// changes the column the code expects.
		/// </summary>
		public const string TABLENAME = "_etblARAPBatchContraSplit";
		public const string IDARAPBATCHCONTRASPLIT = "idARAPBatchContraSplit";
		public const string IBATCHID = "iBatchID";
		public const string ILINEPERMID = "iLinePermID";
		public const string IGLACCOUNTID = "iGLAccountID";
		public const string CDESCRIPTION = "cDescription";
		public const string FAMOUNT = "fAmount";
		public const string FAMOUNTFOREIGN = "fAmountForeign";
		public const string IPROJECTID = "iProjectID";
		public const string ITAXTYPEID = "iTaxTypeID";
		public const string FAMOUNTINCL = "fAmountIncl";
		public const string FAMOUNTINCLFOREIGN = "fAmountInclForeign";
		public const string ITAXACCOUNTID = "iTaxAccountID";
		public const string _ETBLARAPBATCHCONTRASPLIT_IBRANCHID = "_etblARAPBatchContraSplit_iBranchID";
		public const string _ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE = "_etblARAPBatchContraSplit_dCreatedDate";
		public const string _ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE = "_etblARAPBatchContraSplit_dModifiedDate";
		public const string _ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID = "_etblARAPBatchContraSplit_iCreatedBranchID";
		public const string _ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID = "_etblARAPBatchContraSplit_iModifiedBranchID";
		public const string _ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID = "_etblARAPBatchContraSplit_iCreatedAgentID";
		public const string _ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID = "_etblARAPBatchContraSplit_iModifiedAgentID";
		public const string CTAXCOMPANYNAME = "cTaxCompanyName";
		public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";
		public const string CTAXREGISTRATION = "cTaxRegistration";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		#region ICloneable Members

		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so the clone is given its own
			// cloned manager before mapFieldManager runs on it. Without this, the clone and the
			// original would share field values.
			DBARAPBatchContraSplit clone = MemberwiseClone() as DBARAPBatchContraSplit;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
