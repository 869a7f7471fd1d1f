/*
 * Wraps one row of the stock category table and its static queries. The constructor declares every
 * column in fieldManager with a default. Get(string) then fills the fields from one row, and the
 * property setters check text lengths. Insert writes the writable fields and stores the new
 * identity, Update writes only the modified fields keyed on idStockCategories, and Delete matches
 * on the read-only fields. Every command uses the shared connection, the current DatabaseContext
 * transaction when one is open, and the default command timeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using SyreTra;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database wrapper class.
	/// Stock category table (_etblStockCategories).
	/// </summary>
	internal class DBItemCategory : RecordWrapperBase, ICacheable
	{
		/// <summary>Table Name</summary>
		public const string TABLENAME = "_etblStockCategories";
		/// <summary>Database field name</summary>
		public const string IDSTOCKCATEGORIES = "idStockCategories";
		/// <summary>Database field name</summary>
		public const string CCATEGORYNAME = "cCategoryName";
		/// <summary>Database field name</summary>
		public const string CCATEGORYDESCRIPTION = "cCategoryDescription";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_IBRANCHID = "_etblStockCategories_iBranchID";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_DCREATEDDATE = "_etblStockCategories_dCreatedDate";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_DMODIFIEDDATE = "_etblStockCategories_dModifiedDate";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_ICREATEDBRANCHID = "_etblStockCategories_iCreatedBranchID";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID = "_etblStockCategories_iModifiedBranchID";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_ICREATEDAGENTID = "_etblStockCategories_iCreatedAgentID";
		/// <summary>Database field name</summary>
		public const string _ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID = "_etblStockCategories_iModifiedAgentID";

		/// <summary>
		/// Default constructor
		/// </summary>
		public DBItemCategory() : base()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Creating ItemCategory");
			// Each column gets a default before any row is read. Dates start at Defaults.NullDate,
			// which Insert and Update send as DBNull, so a new record stores NULL dates unless
			// they are set.
			fieldManager.Declare(IDSTOCKCATEGORIES, 0);
			fieldManager.Declare(CCATEGORYNAME, string.Empty);
			fieldManager.Declare(CCATEGORYDESCRIPTION, string.Empty);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IBRANCHID , 0);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_DCREATEDDATE , Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_DMODIFIEDDATE , Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_ICREATEDBRANCHID , 0);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID , 0);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_ICREATEDAGENTID , 0);
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID , 0);

			// The key is declared again with an extra true argument. The idStockCategories
			// property reads and writes it through readOnlyFields, and Delete builds its where
			// clause from readOnlyFields.
			fieldManager.Declare(IDSTOCKCATEGORIES, 0, true);
			// Both names go into base-class members; no method in this class reads them back.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKCATEGORIES_IBRANCHID;
		}
		
		/// <summary>
		/// Retrieves the record with the given primary key
		/// </summary>
		public static DBItemCategory GetRecord(int idStockCategories)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Creating ItemCategory from PK");
			// Only zero is rejected here; any other value, negative included, is queried, and a
			// missing row surfaces as the not-found exception from Get(string).
			if (idStockCategories == 0)
				throw new EvolutionDatabaseException("Cannot instantiate ItemCategory with idStockCategories == 0");

			DBItemCategory itemCategory = new DBItemCategory();
			itemCategory.Get(idStockCategories);
			return itemCategory;
		}

		/// <summary>
		/// Refresh the object's values according with the object's primary keys
		/// </summary>
		/// <param name="idStockCategories"></param>
		public override void Get(int idStockCategories)
		{
			string criteria = null;
			// For id 5 the criteria becomes the bare condition "idStockCategories = 5" padded with
			// whitespace, which Get(string) appends after its "where ".
			criteria = string.Format(@"
				idStockCategories = {0} 
			", idStockCategories);
			
			Get(criteria);

		}
		
		/// <summary>
		/// Retrieve data
		/// </summary>
		/// <param name="criteria">Criteria to retrieve data</param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Getting _etblStockCategories");
			SqlConnection conn = dbConn;
			// The text already ends in "where ", so callers must pass a bare condition without the
			// where keyword.
			SqlCommand command = new SqlCommand("select top 1 * from [_etblStockCategories] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty criteria would leave the statement ending in "where", so it is refused
			// before the connection is touched.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblStockCategories record without criteria");

			command.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblStockCategories) cannot be retrieved: database connection has not been initialised.");
				
			// The connection is opened only when closed and is left open afterwards, so later
			// calls in the same context reuse it.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// SqlClient requires a command on a connection with an open transaction to carry that
			// transaction, so the ambient one is attached whenever it exists.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// Together with "top 1" at most one row is read; if the criteria matches several rows,
			// which one comes back is not fixed because no order is given.
			SqlDataReader dr = command.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// The reader is closed before throwing so the connection is not left holding an open
			// reader; the message echoes the trimmed criteria.
			if (! dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("ItemCategory record with '{0}' was not found.", criteria.Trim());
			}
			// The finally closes the reader even when readFields throws while copying the row into
			// the fields.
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
		
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so GetID("cCategoryName = 'A'") runs "select top 1
			// idStockCategories from [_etblStockCategories] core  where cCategoryName = 'A'".
			return GetID(string.Empty, criteria, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Getting ID from _etblStockCategories");

			SqlConnection conn = dbConn;
			// The alias core lets joins and filters qualify columns. Joins are inserted verbatim
			// and must carry their own join keyword. Where and order by are added only for
			// non-empty text, and a null filters or order throws NullReferenceException on Length.
			SqlCommand command = new SqlCommand("select top 1 idStockCategories"
				+ " from [_etblStockCategories] core " + joins
				+ (filters.Length > 0 ? (" where " + filters) : string.Empty ) + (order.Length > 0?(" order by " + order):string.Empty)
				, conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object id = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// an exception.
			id = command.ExecuteScalar();
			if (id == null)
			{
				// The record was not found, report it
				return -1;
			}
			else
			{
				// The unboxing cast needs the column to come back as an int.
				return (int) id;
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Listing _etblStockCategories");

			SqlConnection conn = dbConn;
			// Same clause building as GetID but without top. Because of select *, columns of any
			// joined tables also appear in the returned table.
			SqlCommand command = new SqlCommand("select * from [_etblStockCategories] core " + joins
				+ (filters.Length > 0 ? (" where " + filters) : string.Empty ) + (order.Length > 0?(" order by " + order):string.Empty)
				, conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adapter.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// A DataAdapter opens a closed connection for Fill and closes it again, so no explicit
			// open is needed here; no match gives an empty table with columns.
			adapter.Fill(dt);

			return dt;
		}
		
		/// <summary>
		/// Add a new record.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblStockCategories");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand(string.Empty
				, conn);
		
			StringBuilder sqlBuilder = new StringBuilder();
			// With writable fields cCategoryName and cCategoryDescription the text becomes "insert
			// into [_etblStockCategories] (\n\t cCategoryName\n\t,cCategoryDescription\n)\nvalues
			// (\n\t @cCategoryName\n\t,@cCategoryDescription\n)\nselect scope_identity()".
			sqlBuilder.Append("insert into [_etblStockCategories] (\n");
			
			// Append all fields
			bool first = true;
			// Only the first entry lacks a comma, so the list has no stray separator. Both loops
			// walk the same collection in the same order, so columns and parameter names line up.
			foreach (string field in writableFields.FieldNames)
			{
				if (first)		sqlBuilder.Append("\t ");
				else			sqlBuilder.Append("\t,");
				sqlBuilder.Append(field +"\n");
				first = false;
			}

			sqlBuilder.Append(")\nvalues (\n");

			first = true;
			// Append all fields
			foreach (string field in writableFields.FieldNames)
			{
				if (first)		sqlBuilder.Append("\t @");
				else			sqlBuilder.Append("\t,@");
				sqlBuilder.Append(field+ "\n");
				first = false;
			}
			
			// scope_identity returns the identity produced by this insert in this scope, so values
			// created by triggers on other tables do not leak in.
			sqlBuilder.Append(")\nselect scope_identity() ");

			command.CommandText = sqlBuilder.ToString();

			foreach (string field in writableFields.FieldNames)
			{
				// Dates still at the NullDate sentinel are sent as DBNull so the column stores
				// NULL; every other value is passed as is.
				if (fields[field] is DateTime 
					&& (DateTime)fields[field] == SyreTra.Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
		
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblStockCategories) cannot be inserted: database connection has not been initialised.");
				
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, hence Convert.ToInt32 rather than a cast.
			// Storing the key lets a later Update or Delete on this object target the new row.
			rawFields[IDSTOCKCATEGORIES] = System.Convert.ToInt32(command.ExecuteScalar());
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Updating _etblStockCategories");

			// With nothing modified no statement is built and the connection is not checked or
			// opened.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			
			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("update [_etblStockCategories] set\n");

			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)		sqlBuilder.Append("\t ");
				else			sqlBuilder.Append("\t,");
				// If only cCategoryName changed, the text is "update [_etblStockCategories]
				// set\n\t cCategoryName = @cCategoryName\nwhere idStockCategories =
				// @idStockCategories\n".
				sqlBuilder.Append(field + " = @" + field + "\n");
				first = false;
			}

			sqlBuilder.Append("where ");

			sqlBuilder.Append("idStockCategories = @idStockCategories"+"\n");

			command.CommandText = sqlBuilder.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime 
					&& (DateTime)fields[field] == SyreTra.Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}

			command.Parameters.AddWithValue("@idStockCategories", fields[IDSTOCKCATEGORIES]);

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When OutputSqlToStream is on, the command is handed to AddCommandToStream and not
			// executed, so the zero-row check does not run.
			if (SyreTra.Defaults.OutputSqlToStream)
				SyreTra.Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key exists any more.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblStockCategories");

			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			
			StringBuilder sqlBuilder = new StringBuilder();
			sqlBuilder.Append("delete from [_etblStockCategories] where ");

			bool first = true;
			// The conditions are joined with "and". With only the key in readOnlyFields the text
			// is "delete from [_etblStockCategories] where idStockCategories =
			// @idStockCategories\n".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)		sqlBuilder.Append("\n\t and ");

				sqlBuilder.Append(field + " = @" + field + "\n");
				first = false;
			}

			command.CommandText = sqlBuilder.ToString();
			foreach (string field in readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, no NullDate to DBNull conversion is applied to these
				// values.
				command.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (SyreTra.Defaults.OutputSqlToStream)
				SyreTra.Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		///<summary>idStockCategories</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idStockCategories)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblStockCategories");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, conn);

			// Deletes by key without loading a record first; the same stream and zero-row rules as
			// the instance Delete apply.
			command.CommandText = @"delete from [_etblStockCategories] 
				where idStockCategories = @idStockCategories ";
			command.Parameters.AddWithValue("@idStockCategories", idStockCategories);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (SyreTra.Defaults.OutputSqlToStream)
				SyreTra.Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}


		#region TABLE FIELDS

		/// <summary>
		/// (PK)  (Int)
		/// </summary>
		public int idStockCategories
		{
			// The cast requires the stored key to be an int.
			get { return (int) readOnlyFields[IDSTOCKCATEGORIES]; }
			set { readOnlyFields[IDSTOCKCATEGORIES] = value; }
		}

		/// <summary>
		/// (Text(30)) 
		/// </summary>
		public string cCategoryName
		{
			get { return (string) fields[CCATEGORYNAME]; }
			set
			{
				// Null is stored as an empty string. A value longer than 30 characters throws and
				// leaves the field unchanged: 30 characters are accepted, 31 throw.
				if (value == null)
				{
					fields[CCATEGORYNAME] = string.Empty;
					return;
				}
				else if (value.Length > 30)
					throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.", "cCategoryName", "_etblStockCategories", 30);
				fields[CCATEGORYNAME] = value; 
			}
		}

		/// <summary>
		/// (Text(100)) 
		/// </summary>
		public string cCategoryDescription
		{
			get { return (string) fields[CCATEGORYDESCRIPTION]; }
			set
			{
				// The same rule with a limit of 100 characters: null becomes empty, and 101 or
				// more throws without changing the field.
				if (value == null)
				{
					fields[CCATEGORYDESCRIPTION] = string.Empty;
					return;
				}
				else if (value.Length > 100)
					throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field '{0}' in table '{1}' accepts a maximum character length of {2}.", "cCategoryDescription", "_etblStockCategories", 100);
				fields[CCATEGORYDESCRIPTION] = value; 
			}
		}

		/// <summary>
		/// (Int) 
		/// </summary>
		public int _etblStockCategories_iBranchID 
		{ 
			get { return (int) fields[_ETBLSTOCKCATEGORIES_IBRANCHID]; }
			set { fields[_ETBLSTOCKCATEGORIES_IBRANCHID] = value; }
		}

		/// <summary>
		/// (Date) 
		/// </summary>
		public DateTime _etblStockCategories_dCreatedDate 
		{ 
			// The dates have no setter here. A DBNull from the database is mapped to
			// Defaults.NullDate, so callers test against that sentinel rather than DBNull.
			get 
			{
				if (fields[_ETBLSTOCKCATEGORIES_DCREATEDDATE] == System.DBNull.Value)
					return SyreTra.Defaults.NullDate;
				return (DateTime) fields[_ETBLSTOCKCATEGORIES_DCREATEDDATE]; 
			}	
		}

		/// <summary>
		/// (Date) 
		/// </summary>
		public DateTime _etblStockCategories_dModifiedDate 
		{ 
			get 
			{
				if (fields[_ETBLSTOCKCATEGORIES_DMODIFIEDDATE] == System.DBNull.Value)
					return SyreTra.Defaults.NullDate;
				return (DateTime) fields[_ETBLSTOCKCATEGORIES_DMODIFIEDDATE]; 
			}	
		}

		/// <summary>
		/// (Int) 
		/// </summary>
		public int _etblStockCategories_iCreatedBranchID 
		{ 
			// These audit values have getters only; they hold whatever was read from the row or
			// the constructor default of 0.
			get { return (int) fields[_ETBLSTOCKCATEGORIES_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// (Int) 
		/// </summary>
		public int _etblStockCategories_iModifiedBranchID 
		{ 
			get { return (int) fields[_ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// (Int) 
		/// </summary>
		public int _etblStockCategories_iCreatedAgentID 
		{ 
			get { return (int) fields[_ETBLSTOCKCATEGORIES_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// (Int) 
		/// </summary>
		public int _etblStockCategories_iModifiedAgentID 
		{ 
			get { return (int) fields[_ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID]; }
		}

		#endregion
		
		#region ICloneable Members

		/// <summary>
		/// Create a deep clone of the DBItemCategory
		/// </summary>
		public override object Clone()
		{
			DBItemCategory other;
			
			// MemberwiseClone copies references, so the field manager is cloned separately to keep
			// the two records from sharing field values. mapFieldManager is called only after the
			// copy has its own manager.
			other = MemberwiseClone() as DBItemCategory;
			other.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			other.mapFieldManager();
			
			return other;
		}
		
		#endregion
	}
}
