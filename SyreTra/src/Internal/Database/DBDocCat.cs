/*
 * Wraps one row of the _rtblDocCat table in an object whose column values live in named field
 * collections that the base class manages. The constructor declares every column with a default
 * value. GetRecord or Get then loads a row by building SQL text and copying the result through
 * readFields. Insert, Update and Delete write values back as parameterised commands. Every command
 * uses a shared static connection, opens it if it is closed, and joins
 * DatabaseContext.DBTransaction when one is set. The static GetID, List and Delete(int) work on
 * the table without a loaded instance.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a _rtblDocCat record.
	/// </summary>
	internal class DBDocCat : RecordWrapperBase, ICacheable
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public DBDocCat()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocCat");

			// Each column is declared with its default, so a fresh instance has 0 for ints, an
			// empty string for cDescription and Defaults.NullDate for dates. Insert later turns
			// those NullDate values into SQL NULL.
			this.fieldManager.Declare(IDDOCCAT, (int)0);
			this.fieldManager.Declare(CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(_RTBLDOCCAT_IBRANCHID, (int)0);
			this.fieldManager.Declare(_RTBLDOCCAT_DCREATEDDATE, (DateTime)Defaults.NullDate);
			this.fieldManager.Declare(_RTBLDOCCAT_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			this.fieldManager.Declare(_RTBLDOCCAT_ICREATEDBRANCHID, (int)0);
			this.fieldManager.Declare(_RTBLDOCCAT_IMODIFIEDBRANCHID, (int)0);
			this.fieldManager.Declare(_RTBLDOCCAT_ICREATEDAGENTID, (int)0);
			this.fieldManager.Declare(_RTBLDOCCAT_IMODIFIEDAGENTID, (int)0);

			// IDDOCCAT is declared a second time with true. The idDocCat property and the instance
			// Delete read it through readOnlyFields, not through fields.
			this.fieldManager.Declare(IDDOCCAT, (int)0, true);
			this.tableName = TABLENAME;
			this.branchIDFieldName = _RTBLDOCCAT_IBRANCHID;
		}
		#endregion


		#region Public methods
		/// <summary>
		/// Retrieves DocCat based upon the supplied primary key.
		/// </summary>
		/// <param name="idDocCat">idDocCat</param>
		/// <returns>DBDocCat</returns>
		public static DBDocCat GetRecord(int idDocCat)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocCat from PK");
			// Zero is rejected here, before any database work, so no lookup is ever sent for key
			// 0. Other values, including negatives, go straight to Get and throw there if no row
			// exists.
			if (idDocCat == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate DocCat with idDocCat == 0");
			}
			DBDocCat docCat = new DBDocCat();
			docCat.Get(idDocCat);

			return docCat;
		}

		/// <summary>
		/// Retrieves record's fields (Using Primary Key)
		/// </summary>
		/// <param name="idDocCat">idDocCat</param>
		public override void Get(int idDocCat)
		{
			string criteria = null;

			// The key is formatted into the text, not passed as a parameter. For idDocCat 5 the
			// criteria string is "idDocCat = 5", which Get(string) appends after its where
			// keyword.
			criteria = String.Format(@"
				idDocCat = {0} 
			", idDocCat);

			this.Get(criteria);
		}

		/// <summary>
		/// Retrieves record's fields based on the given criteria.
		/// </summary>
		/// <param name="criteria">SQL WHERE criteria without WHERE keyword</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblDocCat");

			SqlConnection conn = RecordWrapperBase.dbConn; 
			
			// The criteria are appended verbatim after "where ". The caller must supply a complete
			// SQL condition, and any text it contains becomes part of the statement.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblDocCat] where ", conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// This check runs after the command object is created but before anything executes. A
			// null or empty criteria throws, because the text would otherwise end in a bare
			// "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblDocCat record without criteria");
			}
			
			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblDocCat) cannot be retrieved: database connection has not been initialised.");

			// The shared connection is opened when closed but never closed here. It stays open for
			// later calls on the same static connection.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			

			// SingleRow together with "top 1" means that, if several rows match, only the first
			// one the server returns is read.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			if (!rdr.HasRows)
			{
				// The reader is closed before throwing, because the try/finally below only covers
				// the success path.
				rdr.Close();
				// The exception message echoes the trimmed criteria, for example "idDocCat = 5".
				throw new EvolutionDatabaseException("DocCat record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				rdr.Read();

				this.readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}

		/// <summary>
		/// Returns the first ID found from the given criteria
		/// </summary>
		/// <param name="criteria">SQL WHERE criteria without WHERE keyword</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so the statement has no join and no order by clause.
			return DBDocCat.GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the first ID found, including JOINS
		/// </summary>
		/// <param name="joins">SQL JOINS</param>
		/// <param name="filters">SQL WHERE criteria without WHERE keyword</param>
		/// <param name="order">SQL ORDER criteria without ORDER BY keywords</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblDocCat");

			SqlConnection conn = RecordWrapperBase.dbConn;

			// The table is aliased "core", so joins and filters can qualify its columns as
			// core.xxx. Null filters or order throw on .Length. Empty ones drop the clause, for
			// example joins "" and filters "cDescription = 'A'" give "select top 1 idDocCat from
			// [_rtblDocCat] core  where cDescription = 'A'".
			SqlCommand cmd = new SqlCommand("select top 1 idDocCat from [_rtblDocCat] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object objID = null;
			
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			objID = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case becomes -1. Callers
			// must test for -1, not 0.
			if (object.ReferenceEquals(objID, null))
			{
				return -1;
			}
			else
			{
				return (int)objID;
			}
		}

		/// <summary>
		/// Returns all records using the supplied joins and filters
		/// </summary>
		/// <param name="joins">SQL JOINS</param>
		/// <param name="filters">SQL WHERE criteria without WHERE keyword</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return DBDocCat.List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns all records using the supplied joins and filters and orders by the supplied ordering
		/// </summary>
		/// <param name="joins">SQL JOINS</param>
		/// <param name="filters">SQL WHERE criteria without WHERE keyword</param>
		/// <param name="order">SQL ORDER criteria without ORDER BY keywords</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblDocCat");

			SqlConnection conn = RecordWrapperBase.dbConn;

			// The statement is built the same way as in GetID but selects all columns of every
			// matching row. Without an order argument the row order is whatever the server
			// returns.
			SqlCommand cmd = new SqlCommand("select * from [_rtblDocCat] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// There is no null-connection check or explicit Open here. SqlDataAdapter.Fill opens a
			// closed connection itself and closes it again afterwards.
			da.Fill(dt);

			return dt;
		}
		/// <summary>
		/// Inserts the record.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblDocCat");

			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_rtblDocCat] (\n");
			bool first = true;
			// The column list and the values list below both walk writableFields.FieldNames in the
			// same order. Each column therefore lines up with its @parameter, for example "(
			// cDescription, … ) values ( @cDescription, … )".
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity value that this insert generated in the
			// current scope. ExecuteScalar below reads it as the new key.
			sql.Append(")\nselect scope_identity() ");
			cmd.CommandText = sql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so unset dates are
				// stored as SQL NULL. The date getters map NULL back to NullDate.
				if (this.fields[fieldName] is DateTime && Defaults.NullDate == (DateTime)this.fields[fieldName])
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblDocCat) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The new identity is stored in rawFields, so the instance now holds the key of the
			// row it just created. Unlike Update and Delete, Insert always executes and ignores
			// Defaults.OutputSqlToStream.
			this.rawFields[IDDOCCAT] = Convert.ToInt32(cmd.ExecuteScalar()); 
		}

		/// <summary>
		/// Updates the record.
		/// Only updates fields that have changed. If no fields have changed, then database is not updated.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblDocCat");

			// Nothing is sent when no field has changed. In that case no connection is touched and
			// no exception is raised, even if the row no longer exists.
			if (this.modifiedFields.Count == 0)
			{
				return;
			}
			
			// Update takes DatabaseContext.DBConnection, whereas the other methods use
			// RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_rtblDocCat] set\n"); 
			bool first = true;
			// Only modified fields appear in the SET list. With just cDescription changed the text
			// is "update [_rtblDocCat] set cDescription = @cDescription where idDocCat =
			// @idDocCat".
			foreach (string fieldName in this.modifiedFields.FieldNames) 
			{
				if (first) 
				{
					sql.Append("\t ");
				} 
				else 
				{
					sql.Append("\t,");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where " );
			sql.Append("idDocCat = @idDocCat\n"); 
			cmd.CommandText = sql.ToString();

			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (this.fields[fieldName] is DateTime && Defaults.NullDate == (DateTime)this.fields[fieldName])
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// The key parameter comes from fields[IDDOCCAT], the value held in memory. The row is
			// matched by the key loaded or set earlier.
			cmd.Parameters.AddWithValue("@idDocCat", this.fields[IDDOCCAT]);

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// When Defaults.OutputSqlToStream is on, the command is handed to AddCommandToStream
			// instead of being executed. No rows-affected check happens in that mode.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero rows affected means no row had that key, and it is reported as an exception
				// rather than ignored.
				if (cmd.ExecuteNonQuery() == 0) 
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes (this) record.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocCat");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_rtblDocCat] where ");
			bool first = true;
			// The WHERE clause is built from every readOnlyFields entry joined with "and". If
			// readOnlyFields holds only idDocCat, the text is "delete from [_rtblDocCat] where
			// idDocCat = @idDocCat".
			foreach (string fieldName in this.readOnlyFields.FieldNames) 
			{
				if (!first) 
					sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();

			foreach (string fieldName in this.readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the record with the given database properties.
		/// This method is implemented since the cache may not be up to date and 
		/// a record instance cannot be deleted if it is not loaded in memory.
		/// </summary>
		/// <param name="idDocCat">idDocCat</param>
		[DebuggerStepThrough]
		public static void Delete(int idDocCat)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocCat");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand("", conn);

			// This deletes by key alone, so a row can be removed without loading an instance. The
			// key is passed as a parameter, unlike Get(int).
			cmd.CommandText = @"delete from [_rtblDocCat] 
				where idDocCat = @idDocCat ";
			
			cmd.Parameters.AddWithValue("@idDocCat", idDocCat);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// As in the instance Delete, a key that matches nothing throws unless the SQL is
				// only being streamed.
				if (cmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		/// <summary>
		/// Gets or sets the idDocCat
		/// </summary>
		/// <value>int</value>
		public int idDocCat
		{
			get
			{
				// The key is read from readOnlyFields, the collection the instance Delete uses to
				// build its WHERE clause.
				return (int)readOnlyFields[IDDOCCAT];
			}
			set
			{
				readOnlyFields[IDDOCCAT] = value;
			}
		}
		/// <summary>
		/// Gets or sets the cDescription
		/// </summary>
		/// <value>string</value>
		public string cDescription
		{
			get
			{
				return (string)fields[CDESCRIPTION];
			}
			set
			{
				// Null values not allowed, but empty strings are
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 64)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblDocCat' accepts a maximum character length of 64.");
				}
				fields[CDESCRIPTION] = value;
			}
		}
		/// <summary>
		/// Gets or sets the iBranchID
		/// </summary>
		/// <value>int</value>
		public int _rtblDocCat_iBranchID
		{
			get
			{
				return (int)fields[_RTBLDOCCAT_IBRANCHID];
			}
			set
			{
				fields[_RTBLDOCCAT_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Gets the dCreatedDate
		/// </summary>
		/// <value>DateTime</value>
		public DateTime _rtblDocCat_dCreatedDate
		{
			get
			{
				// A NULL read from the database is returned as Defaults.NullDate, so callers see
				// one "no date" value whichever way the field was filled.
				if(fields[_RTBLDOCCAT_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_RTBLDOCCAT_DCREATEDDATE];
				}
			}
		}
		/// <summary>
		/// Gets the dModifiedDate
		/// </summary>
		/// <value>DateTime</value>
		public DateTime _rtblDocCat_dModifiedDate
		{
			get
			{
				if(fields[_RTBLDOCCAT_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_RTBLDOCCAT_DMODIFIEDDATE];
				}
			}
		}
		/// <summary>
		/// Gets the iCreatedBranchID
		/// </summary>
		/// <value>int</value>
		public int _rtblDocCat_iCreatedBranchID
		{
			// The created and modified branch and agent IDs have getters only. Their values arrive
			// solely through readFields when a row is loaded.
			get
			{
				return (int)fields[_RTBLDOCCAT_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the iModifiedBranchID
		/// </summary>
		/// <value>int</value>
		public int _rtblDocCat_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLDOCCAT_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the iCreatedAgentID
		/// </summary>
		/// <value>int</value>
		public int _rtblDocCat_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLDOCCAT_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Gets the iModifiedAgentID
		/// </summary>
		/// <value>int</value>
		public int _rtblDocCat_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLDOCCAT_IMODIFIEDAGENTID];
			}
		}
		#region ICloneable Members

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// MemberwiseClone copies references, so without the next line the clone and the
			// original would share one fieldManager. The manager is cloned first, and then
			// mapFieldManager runs on the clone.
			DBDocCat clone = this.MemberwiseClone() as DBDocCat;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}
		#endregion
		/// <summary>
		/// TABLENAME is stored in tableName by the constructor. The column constants below serve
		/// both as field keys and as SQL column and parameter names, so each must match the
		/// database column exactly.
		/// </summary>
		public const string TABLENAME = "_rtblDocCat";
		public const string IDDOCCAT = "idDocCat";
		public const string CDESCRIPTION = "cDescription";
		public const string _RTBLDOCCAT_IBRANCHID = "_rtblDocCat_iBranchID";
		public const string _RTBLDOCCAT_DCREATEDDATE = "_rtblDocCat_dCreatedDate";
		public const string _RTBLDOCCAT_DMODIFIEDDATE = "_rtblDocCat_dModifiedDate";
		public const string _RTBLDOCCAT_ICREATEDBRANCHID = "_rtblDocCat_iCreatedBranchID";
		public const string _RTBLDOCCAT_IMODIFIEDBRANCHID = "_rtblDocCat_iModifiedBranchID";
		public const string _RTBLDOCCAT_ICREATEDAGENTID = "_rtblDocCat_iCreatedAgentID";
		public const string _RTBLDOCCAT_IMODIFIEDAGENTID = "_rtblDocCat_iModifiedAgentID";
	}
}
