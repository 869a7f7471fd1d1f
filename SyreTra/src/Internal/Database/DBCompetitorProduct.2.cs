using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wraps the database table _rtblCompetitorProduct
	/// </summary>
	internal class DBCompetitorProduct : RecordWrapperBase, ICacheable
	{
		#region SQL
		
		/// <summary>The database table name.</summary>
		public const string TABLENAME = "_rtblCompetitorProduct";
		
		/// <summary>Database field name for IDCompetitorProduct</summary>
		public const string IDCOMPETITORPRODUCT = "IDCompetitorProduct";

		/// <summary>Database field name for cProductName</summary>
		public const string CPRODUCTNAME = "cProductName";
		/// <summary>Database field name for cDescription</summary>
		public const string CDESCRIPTION = "cDescription";
		/// <summary>Database field name for cDetailedDescription</summary>
		public const string CDETAILEDDESCRIPTION = "cDetailedDescription";
		/// <summary>Database field name for _rtblCompetitorProduct_iBranchID</summary>
		public const string _RTBLCOMPETITORPRODUCT_IBRANCHID = "_rtblCompetitorProduct_iBranchID";
		/// <summary>Database field name for _rtblCompetitorProduct_dCreatedDate</summary>
		public const string _RTBLCOMPETITORPRODUCT_DCREATEDDATE = "_rtblCompetitorProduct_dCreatedDate";
		/// <summary>Database field name for _rtblCompetitorProduct_dModifiedDate</summary>
		public const string _RTBLCOMPETITORPRODUCT_DMODIFIEDDATE = "_rtblCompetitorProduct_dModifiedDate";
		/// <summary>Database field name for _rtblCompetitorProduct_iCreatedBranchID</summary>
		public const string _RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID = "_rtblCompetitorProduct_iCreatedBranchID";
		/// <summary>Database field name for _rtblCompetitorProduct_iModifiedBranchID</summary>
		public const string _RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID = "_rtblCompetitorProduct_iModifiedBranchID";
		/// <summary>Database field name for _rtblCompetitorProduct_iCreatedAgentID</summary>
		public const string _RTBLCOMPETITORPRODUCT_ICREATEDAGENTID = "_rtblCompetitorProduct_iCreatedAgentID";
		/// <summary>Database field name for _rtblCompetitorProduct_iModifiedAgentID</summary>
		public const string _RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID = "_rtblCompetitorProduct_iModifiedAgentID";
		#endregion
		
		#region Constructor
		/// <summary>Constructor.</summary>
		public DBCompetitorProduct()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProduct");
			fieldManager.Declare(IDCOMPETITORPRODUCT, (int)0);
			fieldManager.Declare(CPRODUCTNAME, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CDETAILEDDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IBRANCHID, (int)0);
			// Defaults.NullDate is the starting value, so a new record inserts these dates as
			// NULL.
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID, (int)0);
			// The key field is declared a second time with the extra flag set to true. The
			// IDCompetitorProduct property and Delete both read the key through readOnlyFields, so
			// this call must stay after the ordinary declarations.
			fieldManager.Declare(IDCOMPETITORPRODUCT, (int)0, true);

			tableName = TABLENAME;
			// Naming the branch column lets the base class handle the branch ID for this table.
			branchIDFieldName = _RTBLCOMPETITORPRODUCT_IBRANCHID;
		}
		#endregion Constructor
		
		#region Object Retrieval
		
		/// <summary>Return a single instance populated from the database.</summary>
		/// <param name="iDCompetitorProduct">Database field.</param>
		/// <returns>Single populated instance.</returns>
		public static DBCompetitorProduct GetRecord(int iDCompetitorProduct)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProduct from PK");
			// Zero is the default value declared for the key, so it cannot name a stored record
			// and is rejected before any query runs.
			if (iDCompetitorProduct == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate CompetitorProduct with iDCompetitorProduct == 0");
			}
			DBCompetitorProduct theInstance = new DBCompetitorProduct();
			theInstance.Get(iDCompetitorProduct);
			return theInstance;
		}
		
		
		/// <summary>Get this instance from the database by primary key.</summary>
		/// <param name="iDCompetitorProduct">IDCompetitorProduct</param>
		public override void Get(int iDCompetitorProduct)
		{
			string criteria = null;
			criteria = string.Format(
			@"
				IDCompetitorProduct = {0} 
			", iDCompetitorProduct);
			Get(criteria);
		}
		
		/// <summary>Get this instance from the database by any criteria</summary>
		/// <param name="criteria">Criteria</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			// The criteria text is added straight after "where ". Callers pass only the condition,
			// without the keyword.
			SqlCommand sql = new SqlCommand("select top 1 * from [_rtblCompetitorProduct] where ", conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// A null or empty criteria would leave the statement ending in "where", so it is
			// refused.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblCompetitorProduct record without criteria");
			}
			sql.CommandText += criteria;
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblCompetitorProduct) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow together with "top 1" means only the first matching row is read, even if
			// the criteria match several rows.
			SqlDataReader dr = sql.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is checked before Read so that a missing record gives a clear "not found"
			// error rather than an empty instance.
			if (! dr.HasRows)
			{
				// The reader is closed before throwing, because the try/finally below does not
				// cover this path and an open reader would block later commands on the same
				// connection.
				dr.Close(); // Release any source readers
				throw new EvolutionDatabaseException("CompetitorProduct record with '{0}' was not found.", criteria.Trim());
			}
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
		
		
		/// <summary>Return the first ID found for the given criteria.</summary>
		/// <param name="criteria">WHERE clause without the WHERE keyword</param>
		/// <returns>-1 if not found.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Empty joins and order strings mean a plain filtered lookup on this table alone.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>Return the first ID found for the given criteria.</summary>
		/// <param name="joins">INNER JOIN clause</param>
		/// <param name="filters">WHERE clause (without the WHERE word).</param>
		/// <param name="order">ORDER BY clause (without the ORDER BY words)</param>
		/// <returns>-1 if not found.</returns>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			// The table is aliased "core", so joins, filters and ordering text can qualify columns
			// as core.<field>.
			string SQL = "select top 1 IDCompetitorProduct from [_rtblCompetitorProduct] core "
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand sql = new SqlCommand(SQL, conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object val = null;
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			val = sql.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case maps to -1. Zero is
			// never returned for "not found".
			return (val == null) ? -1 : (int)val;
		}
		
		/// <summary>Sql List - for proving results as a data table</summary>
		/// <param name="joins">INNER JOIN clause</param>
		/// <param name="filters">WHERE clause (without the WHERE word).</param>
		/// <returns>DataTable</returns>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// An empty order string leaves the row order up to the server.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>Sql List - for proving results as a data table</summary>
		/// <param name="joins">INNER JOIN clause</param>
		/// <param name="filters">WHERE clause (without the WHERE word).</param>
		/// <param name="order">ORDER BY clause (without the ORDER BY words)</param>
		/// <returns>DataTable</returns>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			string SQL = "select * from [_rtblCompetitorProduct] core "
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand sql = new SqlCommand(SQL, conn);
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable list = new DataTable();
			adapter.SelectCommand = sql;
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			// Fill opens and closes the connection itself if it is closed, which is why no open
			// step appears here.
			adapter.Fill(list);
			return list;
		}
		#endregion
		
		#region Write
		
		/// <summary>Insert a new record into the database.</summary>
		[DebuggerStepThrough()]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand(string.Empty, conn);
			
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into [_rtblCompetitorProduct] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				// The first column gets no leading comma. Every later one is prefixed with ",".
				builder.Append(first ? "\t " : "\t,");
				builder.Append(field + "\n");
				first = false;
			}
			builder.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				// The parameter names are the field names with "@" in front, so the values list
				// matches the column list in order.
				builder.Append(first ? "\t @" : "\t,@");
				builder.Append(field + "\n");
				first = false;
				// Parameterize the value
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					sql.Parameters.AddWithValue("@"+field, DBNull.Value);
				}
				else
				{
					sql.Parameters.AddWithValue("@"+field, fields[field]);
				}
			}
			// The inserted record may well contain an IDENTITY column which requires
			// that we get back the generated ID for any records within the 
			// detail wrapper classes relate to it (so we have a muliplicity).
			builder.Append(")\nselect scope_identity() ");

			sql.CommandText = builder.ToString();
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblCompetitorProduct) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a numeric (decimal) value, not an int, so it goes
			// through Convert.ToInt32 rather than a cast. The new ID is written to rawFields so
			// the instance points at the row just inserted.
			rawFields[IDCOMPETITORPRODUCT] = Convert.ToInt32(sql.ExecuteScalar());
		}
		
		/// <summary>Update the current stored for the database record.</summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCompetitorProduct");
			// With no modified fields there is nothing to set, so no statement is built. Without
			// this check the SQL would read "set where", which is invalid.
			if (modifiedFields.Count == 0)
			{
				return;
			}
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand sql = new SqlCommand(string.Empty, conn);
			StringBuilder builder = new StringBuilder();
			builder.Append("update [_rtblCompetitorProduct] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				builder.Append(first ? "\t " : "\t,");
				// Only changed fields are written, so columns nobody touched keep whatever is
				// stored in the database.
				builder.Append(field + " = @"+field+"\n");
				first = false;
				// Parameterize the value
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					sql.Parameters.AddWithValue("@"+field, DBNull.Value);
				}
				else
				{
					sql.Parameters.AddWithValue("@"+field, fields[field]);
				}
			}
			builder.Append("where ");
			// The idPredicate is the where clause referring to the primary key
			builder.Append("IDCompetitorProduct = @IDCompetitorProduct\n");
			sql.CommandText = builder.ToString();
			// The WHERE PK parameters MUST be bound AFTER the set parameters are bound
			sql.Parameters.AddWithValue("@IDCompetitorProduct", fields[IDCOMPETITORPRODUCT]);
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// Intercept this to the record commit stream
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sql);
				return;
			}
			// Zero affected rows means no row has this key any more. The update is reported as a
			// failure rather than silently lost.
			if (sql.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>Deletes the database record where its PK fields have the same 
		/// values as this instance. The only field values that matter in this instance
		/// when calling this method are the key fieldss.</summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand(string.Empty, conn);

			StringBuilder builder = new StringBuilder();
			builder.Append("delete from [_rtblCompetitorProduct] where ");
			bool first = true;
			// The idpredicate is the where clause containing one or more constraints - the PRIMARY KEY
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (! first) 
				{
					builder.Append("\n\t and ");
				}
				builder.Append(field + " = @" + field + "\n");
				first = false;
				// Parameterize the key values
				sql.Parameters.AddWithValue("@"+field, fields[field]);
			}
			sql.CommandText = builder.ToString();
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Intercept this to the record commit stream
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sql);
				return;
			}
			// A delete that matches no row is treated as an error, the same way as in Update.
			if (sql.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>Deletes the record for the given criteria</summary>
		/// <param name="iDCompetitorProduct">The criteria.</param>
		[DebuggerStepThrough()]
		public static void Delete(int iDCompetitorProduct)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProduct");
			SqlConnection conn = dbConn;
			SqlCommand sql = new SqlCommand(string.Empty, conn);
			// This deletes by key value alone, without loading the record first.
			sql.CommandText = @"delete from [_rtblCompetitorProduct] 
				where IDCompetitorProduct = @IDCompetitorProduct ";
			sql.Parameters.AddWithValue("@IDCompetitorProduct", iDCompetitorProduct);
			// DEFENSIVE
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sql.Transaction = DatabaseContext.DBTransaction;
			}
			sql.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Intercept this to the record commit stream
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sql);
				return;
			}
			// Deleting an ID that does not exist throws here, unless stream mode returned earlier.
			if (sql.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion Write
		
		#region Data Access


		/// <summary>Gets the value in memory of the IDCompetitorProduct field. <remarks>Primary Key, Identity</remarks></summary>
		public int IDCompetitorProduct
		{
			get { return (int)readOnlyFields[IDCOMPETITORPRODUCT]; }
			set { readOnlyFields[IDCOMPETITORPRODUCT] = value; }
		}

		/// <summary>Gets/sets the value in memory (prior to save) of the cProductName field.</summary>
		/// <exception cref="DatabaseException">Will throw an exception if the new value is longer than 50 characters.</exception>
		public string cProductName
		{
			get { return (string)fields[CPRODUCTNAME]; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null. A value of
				// exactly 50 characters is accepted, and 51 throws.
				if (value == null) 
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cProductName' in table '_rtblCompetitorProduct' accepts a maximum character length of 50.");
				}
				fields[CPRODUCTNAME] = value;
			}
		}

		/// <summary>Gets/sets the value in memory (prior to save) of the cDescription field.</summary>
		/// <exception cref="DatabaseException">Will throw an exception if the new value is longer than 100 characters.</exception>
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION]; }
			set
			{
				// Null becomes an empty string here too. The limit is 100 characters, inclusive.
				if (value == null) 
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblCompetitorProduct' accepts a maximum character length of 100.");
				}
				fields[CDESCRIPTION] = value;
			}
		}

		/// <summary>Gets/sets the value in memory (prior to save) of the cDetailedDescription field.</summary>
		/// <exception cref="DatabaseException">Will throw an exception if the new value is longer than 1024 characters.</exception>
		public string cDetailedDescription
		{
			get { return (string)fields[CDETAILEDDESCRIPTION]; }
			set
			{
				// Null becomes an empty string here too. The limit is 1024 characters, inclusive.
				if (value == null) 
				{
					value = string.Empty;
				}
				else if (value.Length > 1024)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDetailedDescription' in table '_rtblCompetitorProduct' accepts a maximum character length of 1024.");
				}
				fields[CDETAILEDDESCRIPTION] = value;
			}
		}

		/// <summary>The ID of the branch in memory (prior to save).</summary>
		public int _rtblCompetitorProduct_iBranchID
		{
			get { return (int)fields[_RTBLCOMPETITORPRODUCT_IBRANCHID]; }
			set { fields[_RTBLCOMPETITORPRODUCT_IBRANCHID] = value; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_dCreatedDate field.</summary>
		public DateTime _rtblCompetitorProduct_dCreatedDate
		{
			// This reverses the write mapping: a NULL date read back from the database is shown as
			// Defaults.NullDate, never as DBNull.
			get { return (fields[_RTBLCOMPETITORPRODUCT_DCREATEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_RTBLCOMPETITORPRODUCT_DCREATEDDATE]; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_dModifiedDate field.</summary>
		public DateTime _rtblCompetitorProduct_dModifiedDate
		{
			// This uses the same NULL to Defaults.NullDate mapping as the created date.
			get { return (fields[_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_RTBLCOMPETITORPRODUCT_DMODIFIEDDATE]; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_iCreatedBranchID field.</summary>
		public int _rtblCompetitorProduct_iCreatedBranchID
		{
			get { return (int)fields[_RTBLCOMPETITORPRODUCT_ICREATEDBRANCHID]; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_iModifiedBranchID field.</summary>
		public int _rtblCompetitorProduct_iModifiedBranchID
		{
			get { return (int)fields[_RTBLCOMPETITORPRODUCT_IMODIFIEDBRANCHID]; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_iCreatedAgentID field.</summary>
		public int _rtblCompetitorProduct_iCreatedAgentID
		{
			get { return (int)fields[_RTBLCOMPETITORPRODUCT_ICREATEDAGENTID]; }
		}

		/// <summary>Gets the value in memory of the _rtblCompetitorProduct_iModifiedAgentID field.</summary>
		public int _rtblCompetitorProduct_iModifiedAgentID
		{
			get { return (int)fields[_RTBLCOMPETITORPRODUCT_IMODIFIEDAGENTID]; }
		}

		
		#endregion
		
		
		#region Clone
		
		/// <summary>Performs a Clone of this instance.</summary>
		/// <returns>An exact copy of this instance.</returns>
		public override object Clone()
		{
			DBCompetitorProduct clone = this.MemberwiseClone() as DBCompetitorProduct;
			// MemberwiseClone copies the fieldManager reference, so both objects would share the
			// same field values. Giving the clone its own copy and remapping it keeps edits on the
			// clone from reaching the original.
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			// After the fieldManager is replaced, the field maps are rebuilt so they refer to the
			// clone's copy instead of the original's.
			clone.mapFieldManager();
			return clone;
		}
				
		#endregion

	}
}
