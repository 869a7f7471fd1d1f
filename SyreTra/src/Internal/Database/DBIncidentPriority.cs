/*
 * Wraps one row of the _rtblIncidentPriority table as a set of named fields and moves it between
 * those fields and SQL Server. The constructor declares every column with a default value. Reads
 * go through Get(string), which fills the fields from a single-row select. The static GetID and
 * List return a key or a DataTable without building an object. Insert, Update and Delete build
 * parameterised SQL from the writable, modified or read-only field sets of the base class. Every
 * command uses the shared connection and joins DatabaseContext.DBTransaction when one is set.
 */
#pragma warning disable
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using SyreTra;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Summary description for Incident Priority Table.
	/// </summary>
	/// <remarks>
	/// This table is used to store values for the Incident Service - Priority field.
	/// </remarks>
	internal class DBIncidentPriority : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// These column names serve as keys into the field collections, as column names in the
		/// generated SQL and, with "@" in front, as parameter names, so each must match the table
		/// exactly.
		/// </summary>
		public const string TABLENAME = "_rtblIncidentPriority";
		public const string IDINCIDENTPRIORITY = "idIncidentPriority";
		public const string CDESCRIPTION = "cDescription";
		public const string ICOLOR = "iColor";
		public const string BDEFAULT = "bDefault";
		public const string _RTBLINCIDENTPRIORITY_IBRANCHID = "_rtblIncidentPriority_iBranchID";
		public const string _RTBLINCIDENTPRIORITY_DCREATEDDATE = "_rtblIncidentPriority_dCreatedDate";
		public const string _RTBLINCIDENTPRIORITY_DMODIFIEDDATE = "_rtblIncidentPriority_dModifiedDate";
		public const string _RTBLINCIDENTPRIORITY_ICREATEDBRANCHID = "_rtblIncidentPriority_iCreatedBranchID";
		public const string _RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID = "_rtblIncidentPriority_iModifiedBranchID";
		public const string _RTBLINCIDENTPRIORITY_ICREATEDAGENTID = "_rtblIncidentPriority_iCreatedAgentID";
		public const string _RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID = "_rtblIncidentPriority_iModifiedAgentID";

		/// <summary>
		/// Default constructor. Initializes a new Record Wrapper <see cref="DBIncidentPriority"/> object with all fields initialized to their defaults.
		/// </summary>
		public DBIncidentPriority()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentPriority");

			// Each column gets a typed default, so a new object can be inserted without setting
			// every field.
			fieldManager.Declare(IDINCIDENTPRIORITY, (int)0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(ICOLOR, (int)0);
			fieldManager.Declare(BDEFAULT, (bool)false);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IBRANCHID, (int)0);
			// Dates default to Defaults.NullDate, which Insert and Update send as SQL NULL and the
			// date getters return when the column is NULL.
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID, (int)0);
			// IDINCIDENTPRIORITY is declared again with an extra true argument. The class reads
			// the key through readOnlyFields, and the instance Delete builds its WHERE clause from
			// readOnlyFields.
			fieldManager.Declare(IDINCIDENTPRIORITY, (int)0, true);

			// The base class gets the table name and the branch column name from these two fields.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLINCIDENTPRIORITY_IBRANCHID;
		}

		/// <summary>
		/// Returns an instance of the <see cref="DBIncidentPriority"/> object that represents the _rtblIncidentPriority record.
		/// </summary>
		/// <param name="idIncidentPriority">Record PK to retrieve <see cref="System.Int32"/></param>
		/// <returns><see cref="DBIncidentPriority"/> object Instance</returns>
		public static DBIncidentPriority GetRecord(int idIncidentPriority)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentPriority from PK");
			
			// A zero key is rejected before any query is sent.
			if (idIncidentPriority == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate IncidentPriority with idIncidentPriority == 0");

			// Get throws when no row matches, so a record returned from here always holds loaded
			// data.
			DBIncidentPriority record = new DBIncidentPriority();
			record.Get(idIncidentPriority);

			return record;
		}

		/// <summary>
		/// Gets the current instance of the <see cref="DBIncidentPriority"/> object from the database using the Primary Key.
		/// </summary>
		/// <param name="idIncidentPriority">Record PK <see cref="System.Int32"/></param>
		public override void Get(int idIncidentPriority)
		{
			string criteria = null;
			// For a key of 7 this gives "idIncidentPriority = 7" wrapped in newlines and tabs,
			// which Get(string) appends after "where ".
			criteria = string.Format(@"
				idIncidentPriority = {0} 
			", idIncidentPriority);

			this.Get(criteria);
		}

		/// <summary>
		/// Gets the current instance of the <see cref="DBIncidentPriority"/> object from the database using a criteria.
		/// </summary>
		/// <param name="criteria">Criteria to retrieve the record <see cref="System.String"/></param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentPriority");
			
			SqlConnection conn = RecordWrapperBase.dbConn;

			// The caller's criteria are appended after this trailing "where ", so they must be a
			// bare condition without the keyword.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidentPriority] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			// This check runs before the connection is touched, so a missing criteria string never
			// reaches the database.
			if (string.IsNullOrEmpty(criteria)) 
				throw new EvolutionException("Cannot retrieve _rtblIncidentPriority record without criteria");

			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentPriority) cannot be retrieved: database connection has not been initialised.");
			// A closed shared connection is opened and left open for later commands.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow lets the provider stop after one row, which matches the "top 1" in the
			// query.
			SqlDataReader rx = cmd.ExecuteReader(CommandBehavior.SingleRow);
	
			// The reader is closed before the exception is thrown. Otherwise an open reader would
			// stay on the shared connection and block the next command.
			if (!rx.HasRows) 
			{
				rx.Close();
				// Trim removes the newlines and tabs that Get(int) puts around the criteria, so
				// the message shows only the condition.
				throw new EvolutionDatabaseException("IncidentPriority record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				rx.Read();
				// readFields is called only after Read has moved to the first row. The finally
				// block closes the reader even if reading the fields fails.
				readFields(rx);
			}
			finally
			{
				rx.Close();
			}

		}
	
		/// <summary>
		/// Returns the record primary key.
		/// </summary>
		/// <param name="criteria">A filtering clause WITHOUT the WHERE keyword.</param>
		/// <returns>Primary key <see cref="System.Int32"/>.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the record primary key.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">A filtering clause WITHOUT the WHERE keyword.</param>
		/// <param name="order">The ordering columns of the result WITHOUT the ORDER BY clause.</param>
		/// <returns>Primary key <see cref="System.Int32"/>.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentPriority");

			SqlConnection conn = RecordWrapperBase.dbConn;

			// The table has the alias "core", so joins, filters and order can name its columns as
			// core.column. Empty filters or order strings leave out the where and order by clauses
			// completely.
			SqlCommand cmd = new SqlCommand(
				"select top 1 idIncidentPriority from [_rtblIncidentPriority] core " + 
				joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty) , conn);
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object obj = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, and that case comes back as -1
			// rather than as an exception.
			obj = cmd.ExecuteScalar();
			if (obj == null) 
				return -1;
			// The result is unboxed directly, which relies on the key column arriving as an int.
			return (int)obj;
		}

		/// <summary>
		/// Returns a <see cref="System.Data.DataTable"/> with zero or more <see cref="DBIncidentPriority"/> records.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">A filtering clause WITHOUT the WHERE keyword.</param>
		/// <returns><see cref="System.Data.DataTable"/></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a <see cref="System.Data.DataTable"/> with zero or more <see cref="DBIncidentPriority"/> records.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">A filtering clause WITHOUT the WHERE keyword.</param>
		/// <param name="order">The ordering columns of the result WITHOUT the ORDER BY clause.</param>
		/// <returns><see cref="System.Data.DataTable"/></returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentPriority");

			SqlConnection conn = RecordWrapperBase.dbConn;

			// The query uses the same "core" alias and the same rules for optional clauses as
			// GetID, but selects every column of every matching row.
			SqlCommand cmd = new SqlCommand("select * from [_rtblIncidentPriority] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection for the duration of the query and closes it again, so
			// this method does not open the connection itself.
			da.Fill(dt);
	
			return dt;
		}
	
		
		#region IRecord Members

		/// <summary>
		/// Performs an SQL INSERT operation for the current instance of the <see cref="DBIncidentPriority"/> object.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentPriority");
		
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder Qx = new StringBuilder();

			// The column list and the values list below walk writableFields in the same order, so
			// column n always pairs with parameter @n.
			Qx.Append("insert into [_rtblIncidentPriority] (\n");

			bool first = true;
			foreach (string fieldName in this.writableFields.FieldNames) 
			{
				// The first entry gets a tab and a space, and the others get a tab and a leading
				// comma. So with cDescription and iColor the list reads "cDescription" then
				// ",iColor" on separate lines.
				if (first)
					Qx.Append("	 ");
				else
					Qx.Append("	,");
				Qx.Append(fieldName + "\n");
				first = false;
			}

			Qx.Append(")\nvalues (\n");

			first = true;
			foreach (string fieldName in this.writableFields.FieldNames) 
			{
				if (first)
					Qx.Append("	 @");
				else
					Qx.Append("	,@");
				Qx.Append(fieldName + "\n");
				first = false;
			}
            
            // Return the new autoincrement value
			Qx.Append(")\nselect scope_identity() ");

			cmd.CommandText = Qx.ToString();
			foreach (string fieldName in this.writableFields.FieldNames) 
			{
				// A DateTime field that still holds Defaults.NullDate is sent as DBNull, so unset
				// dates are stored as NULL.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidentPriority) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			
			// scope_identity returns a decimal, so Convert.ToInt32 is used instead of a cast. The
			// new key is written into rawFields so the object can be updated or deleted straight
			// after the insert.
			rawFields[IDINCIDENTPRIORITY] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Performs an SQL UPDATE operation for the current instance of the <see cref="DBIncidentPriority"/> object.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentPriority");

			// When no field has changed, no command is built and the database is not contacted.
			if (this.modifiedFields.Count == 0) return;
		
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder Qx = new StringBuilder();
		
			Qx.Append("update [_rtblIncidentPriority] set\n");
			bool first = true;
			// Only modified columns appear in the SET list. Changing just iColor gives "update ...
			// set iColor = @iColor where idIncidentPriority = @idIncidentPriority".
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (first)
					Qx.Append("	 ");
				else
					Qx.Append("	,");
				Qx.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			Qx.Append("where ");

			Qx.Append("idIncidentPriority = @idIncidentPriority\n");

			cmd.CommandText = Qx.ToString();
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The WHERE parameter is added after the SET parameters and takes its value from the
			// key held in fields.
			cmd.Parameters.AddWithValue("@idIncidentPriority", fields[IDINCIDENTPRIORITY]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();

            // When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
            // and is not run, so the zero-rows check is skipped.
            if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key exists, and the update is reported
				// as a failure instead of passing silently.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Performs an SQL DELETE operation for the current instance of the <see cref="DBIncidentPriority"/> object.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentPriority");
		
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder Qx = new StringBuilder();

			Qx.Append("delete from [_rtblIncidentPriority] where ");
			bool first = true;
			// Every read-only field becomes an equality condition joined by "and". With only the
			// key present this gives "idIncidentPriority = @idIncidentPriority".
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (!first)
					Qx.Append("\n	 and ");
				Qx.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText = Qx.ToString();
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, these values are passed as they are, without turning
				// NullDate into DBNull.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 

            // This works the same as in Update: stream mode only records the command, and
            // otherwise zero affected rows raises an exception.
            if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Performs an SQL DELETE operation having as criteria the primary key.
		/// </summary>
		/// <param name="idIncidentPriority">Record PK to delete <see cref="System.Int32"/></param>
		[DebuggerStepThrough]
		public static void Delete(int idIncidentPriority)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentPriority");
		
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// This deletes by key alone and needs no loaded object. The key is passed as a
			// parameter.
			cmd.CommandText = @"delete from [_rtblIncidentPriority] 
				where idIncidentPriority = @idIncidentPriority ";
			cmd.Parameters.AddWithValue("@idIncidentPriority", idIncidentPriority);
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 

            // This works the same as the instance Delete: stream mode records the command, and a
            // missing row raises an exception.
            if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		#endregion
	
	
	
		#region Properties
		/// <summary>
		/// Gets or sets the value of the "idIncidentPriority" column of the underlying record.
		/// </summary>
		public int idIncidentPriority
		{
			// The key is read from and written to readOnlyFields, not fields.
			get {return (int)this.readOnlyFields[IDINCIDENTPRIORITY]; }
			set {this.readOnlyFields[IDINCIDENTPRIORITY] = value;}
		}

		/// <summary>
		/// Gets or sets the value of the "cDescription" column of the underlying record.
		/// </summary>
		public string cDescription
		{
			get {return (string)this.fields[CDESCRIPTION]; }
			set 
			{
				// Null is stored as an empty string, so the getter never returns null.
				if (value == null) { fields[CDESCRIPTION] = string.Empty; return;}
				// The limit is 32 characters: a 32-character value is accepted and a 33-character
				// value throws before the field changes.
				if (value.Length > 32)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentPriority' accepts a maximum character length of 32.");
				this.fields[CDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the "iColor" column of the underlying record.
		/// </summary>
		public int iColor
		{
			get {return (int)this.fields[ICOLOR]; }
			set {this.fields[ICOLOR] = value;}
		}

		/// <summary>
		/// Gets or sets the value of the "bDefault" column of the underlying record.
		/// </summary>
		public bool bDefault
		{
			get {return (bool)this.fields[BDEFAULT]; }
			set {this.fields[BDEFAULT] = value;}
		}

		/// <summary>
		/// Gets or sets the value of the "_rtblIncidentPriority_iBranchID" column of the underlying record.
		/// </summary>
		public int _rtblIncidentPriority_iBranchID
		{
			get {return (int)this.fields[_RTBLINCIDENTPRIORITY_IBRANCHID]; }
			set {this.fields[_RTBLINCIDENTPRIORITY_IBRANCHID] = value;}
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_dCreatedDate" column of the underlying record.
		/// </summary>
		public DateTime _rtblIncidentPriority_dCreatedDate
		{
			get
			{
				// A NULL column read from the database comes back as Defaults.NullDate. This is
				// the reverse of Insert and Update, which turn NullDate into NULL.
				if (fields[_RTBLINCIDENTPRIORITY_DCREATEDDATE] == DBNull.Value )
					return Defaults.NullDate;
				else 
					return (DateTime)fields[_RTBLINCIDENTPRIORITY_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_dModifiedDate" column of the underlying record.
		/// </summary>
		public DateTime _rtblIncidentPriority_dModifiedDate
		{
			get
			{
				if (fields[_RTBLINCIDENTPRIORITY_DMODIFIEDDATE] == DBNull.Value )
					return Defaults.NullDate;
				else 
					return (DateTime)fields[_RTBLINCIDENTPRIORITY_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_iCreatedBranchID" column of the underlying record.
		/// </summary>
		public int _rtblIncidentPriority_iCreatedBranchID
		{
			// These audit columns have getters only, so this class never assigns them and they are
			// set only by the constructor default or by a read from the database.
			get {return (int)this.fields[_RTBLINCIDENTPRIORITY_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_iModifiedBranchID" column of the underlying record.
		/// </summary>
		public int _rtblIncidentPriority_iModifiedBranchID
		{
			get {return (int)this.fields[_RTBLINCIDENTPRIORITY_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_iCreatedAgentID" column of the underlying record.
		/// </summary>
		public int _rtblIncidentPriority_iCreatedAgentID
		{
			get {return (int)this.fields[_RTBLINCIDENTPRIORITY_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Gets the value of the "_rtblIncidentPriority_iModifiedAgentID" column of the underlying record.
		/// </summary>
		public int _rtblIncidentPriority_iModifiedAgentID
		{
			get {return (int)this.fields[_RTBLINCIDENTPRIORITY_IMODIFIEDAGENTID]; }
		}

		#endregion
		/// <summary>
		/// Gives a copy whose field values can change without affecting the original.
		/// </summary>
		public override Object Clone()
		{
			// MemberwiseClone copies references, so without the next step the copy and the
			// original would share one field manager.
			DBIncidentPriority tableObj = this.MemberwiseClone() as DBIncidentPriority;
			
			// we need to clone the field manager
			// the memberwiseclone does not affect this
			tableObj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called on the copy after its own manager has been put in place.
			tableObj.mapFieldManager();
			return tableObj;
		}

	}
}
