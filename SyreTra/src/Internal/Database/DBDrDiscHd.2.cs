using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a record in the [DrDiscHd] database table.
	/// 
	/// This class is auto-generated.
	/// <remarks>
	/// Source file: "DBDrDiscHd.cs" 
	/// </remarks>
	/// </summary>

	internal class DBDrDiscHd : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "DrDiscHd";
		public const string IDDRDISCHD = "idDrDiscHd";
		public const string PLACE = "Place";
		public const string POSITION = "Position";
		public const string DESCRIPTION = "Description";
		public const string DRDISCHD_IBRANCHID = "DrDiscHd_iBranchID";
		public const string DRDISCHD_DCREATEDDATE = "DrDiscHd_dCreatedDate";
		public const string DRDISCHD_DMODIFIEDDATE = "DrDiscHd_dModifiedDate";
		public const string DRDISCHD_ICREATEDBRANCHID = "DrDiscHd_iCreatedBranchID";
		public const string DRDISCHD_IMODIFIEDBRANCHID = "DrDiscHd_iModifiedBranchID";
		public const string DRDISCHD_ICREATEDAGENTID = "DrDiscHd_iCreatedAgentID";
		public const string DRDISCHD_IMODIFIEDAGENTID = "DrDiscHd_iModifiedAgentID";
		
		// constructor
		public DBDrDiscHd()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscHd");
			
			fieldManager.Declare(IDDRDISCHD, 0);
			fieldManager.Declare(PLACE, string.Empty);
			fieldManager.Declare(POSITION, 0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(DRDISCHD_IBRANCHID, 0);
			fieldManager.Declare(DRDISCHD_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DRDISCHD_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DRDISCHD_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DRDISCHD_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DRDISCHD_ICREATEDAGENTID, 0);
			fieldManager.Declare(DRDISCHD_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDDRDISCHD, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = DRDISCHD_IBRANCHID;
		}

		/// <summary>
		/// Factory method to retrieve an existing record in the database based on its primary key.
		/// </summary>
		public static DBDrDiscHd GetRecord(int idDrDiscHd)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscHd from PK");
			if (idDrDiscHd == 0) throw new EvolutionDatabaseException("Cannot instantiate DrDiscHd with idDrDiscHd == 0");
			DBDrDiscHd rw = new DBDrDiscHd();
			rw.Get(idDrDiscHd);
			return rw;
		}

		/// <summary>
		/// Retrieves a DrDiscHd record from the database based on its primary key, filling the fields on this business object.
		/// </summary>
		public override void Get(int idDrDiscHd)
		{
			string criteria = null;
			
			criteria = string.Format("\r\n\t\t\t\tidDrDiscHd = {0} \r\n\t\t\t", 
				idDrDiscHd);
			
			Get(criteria);
		}

		/// <summary>
		/// Retrieves a DrDiscHd record from the database based on a criteria, filling the fields on this business object.
		/// <remarks>
		/// When filling in the criteria make sure you look for an exact match as the record returned will just be the first one
		/// that matches the supplied criteria.
		/// </remarks>
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("select top 1 * from [DrDiscHd] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve DrDiscHd record without criteria");
			
			comm.CommandText += criteria;
			
			if (conn == null) throw new EvolutionDatabaseException("Record (DrDiscHd) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) 
				conn.Open();

			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = comm.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("DrDiscHd record with '{0}' was not found.", criteria.Trim());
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

		/// <summary>
		/// Retrieves the ID for a DrDiscHd record from the database based on a criteria.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the ID for a DrDiscHd record from the database based on the supplied WHERE ORDER BY and JOIN criteria.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand(
				"select top 1 idDrDiscHd from [DrDiscHd] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object retVal = null;
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			retVal = comm.ExecuteScalar();
			if (retVal == null)
				return -1;
			else
				return (int) retVal;
		}

		/// <summary>
		/// Returns a table of DrDiscHd records from the database based on the supplied search criteria.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a table of DrDiscHd records from the database based on the supplied search criteria.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand(
				"select * from [DrDiscHd] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			
			da.SelectCommand = comm;
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
		
			return dt;
		}

		/// Persists the object to the database by performing an insert operation.
		/// <remarks>
		/// This method uses only those fields that should be stored in the database allowing the 
		/// server to generate default values when necessary. 
		/// 
		/// To reflect the changes back in this object you should retrieve the object after the modifications.
		/// </remarks>

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();

			strSQL.Append("insert into [DrDiscHd] (\n");
			bool firstPass = true;
			
			foreach (string field in writableFields.FieldNames)
			{
				if (firstPass) strSQL.Append("\t ");
				else strSQL.Append("\t,");
				strSQL.Append(field + "\n");
				firstPass = false;
			}
			
			strSQL.Append(")\nvalues (\n");
			firstPass = true;

			foreach (string field in writableFields.FieldNames)
			{
				if (firstPass) strSQL.Append("\t @");
				else strSQL.Append("\t,@");
				strSQL.Append(field + "\n");
				firstPass = false;
			}
			
			strSQL.Append(")\n");
			strSQL.Append("select scope_identity() ");
			
			comm.CommandText = strSQL.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is System.DateTime && (System.DateTime)fields[field] == Defaults.NullDate)
				{
					comm.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					comm.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			if (conn == null) throw new EvolutionDatabaseException("Record (DrDiscHd) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDDRDISCHD] = Convert.ToInt32(comm.ExecuteScalar());
		}

		/// Persists the object to the database by performing an update operation.
		/// <remarks>
		/// This method uses only those fields that are flagged as modified allowing partical updates.
		/// 
		/// To reflect the changes back in this object you should retrieve the object after the modifications.
		/// </remarks>

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating DrDiscHd");
			
			if (modifiedFields.Count == 0) return; //No need to save so short circuit the return
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();
			
			strSQL.Append("update [DrDiscHd] set\n");
			bool firstPass = true;

			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstPass) strSQL.Append("\t ");
				else strSQL.Append("\t,");
				strSQL.Append(field + " = @" + field + "\n");
				firstPass = false;
			}
			
			strSQL.Append("where ");
			strSQL.Append("idDrDiscHd = @idDrDiscHd\n");
			
			comm.CommandText = strSQL.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is System.DateTime && (System.DateTime)fields[field] == Defaults.NullDate)
				{
					comm.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					comm.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			comm.Parameters.AddWithValue("@idDrDiscHd", fields[IDDRDISCHD]);
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			if(comm.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// Removes the object as a record from the database.
		/// <remarks>
		/// It is not possible to remove records based on the current field values so you must either 
		/// call this method on a record that has been populated using the Get() method of the factory class,
		/// or use the other Delete method that takes a key value.
		/// </remarks>
		/// <seealso cref="Delete(int)"/>

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder strSQL = new StringBuilder();

			strSQL.Append("delete from [DrDiscHd] where ");
			bool firstPass = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!firstPass) strSQL.Append("\n\t and ");
				strSQL.Append(field + " = @" + field + "\n");
				firstPass = false;
			}
			
			comm.CommandText = strSQL.ToString();
			
			foreach (string field in readOnlyFields.FieldNames)
			{
				comm.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			if(comm.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// Deletes the DrDiscHd record from the database corresponding to the specified primary key.
		/// <seealso cref="Delete()"/>

		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idDrDiscHd)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscHd");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			comm.CommandText = "delete from [DrDiscHd] \r\n\t\t\t\twhere idDrDiscHd = @idDrDiscHd ";
			
			comm.Parameters.AddWithValue("@idDrDiscHd", idDrDiscHd);
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
				return;
			}
			if(comm.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <remarks>
		/// Primary Key
		/// </remarks>

		public int idDrDiscHd
		{
			get { return (int)readOnlyFields[IDDRDISCHD]; }
			set { readOnlyFields[IDDRDISCHD] = value; }
		}
		/// <remarks>
		/// Length : 1
		/// </remarks>

		public string Place
		{
			get { return (string) fields[PLACE]; }
			set 
			{ 
				if (value == null) value = string.Empty;
				else if (value.Length > 1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Place' in table 'DrDiscHd' accepts a maximum character length of 1.");
				fields[PLACE] = value; 
			}
		}

		public int Position
		{
			get { return (int) fields[POSITION]; }
			set { fields[POSITION] = value; }
		}
		/// <remarks>
		/// Length : 30
		/// </remarks>

		public string Description
		{
			get { return (string) fields[DESCRIPTION]; }
			set 
			{ 
				if (value == null) value = string.Empty;
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'DrDiscHd' accepts a maximum character length of 30.");
				fields[DESCRIPTION] = value; 
			}
		}

		public int DrDiscHd_iBranchID
		{
			get { return (int) fields[DRDISCHD_IBRANCHID]; }
			set { fields[DRDISCHD_IBRANCHID] = value; }
		}

		public DateTime DrDiscHd_dCreatedDate
		{
			get 
			{ 
				if (fields[DRDISCHD_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				else
					return (DateTime) fields[DRDISCHD_DCREATEDDATE]; 
			}
		}

		public DateTime DrDiscHd_dModifiedDate
		{
			get 
			{ 
				if (fields[DRDISCHD_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				else
					return (DateTime) fields[DRDISCHD_DMODIFIEDDATE]; 
			}
		}

		public int DrDiscHd_iCreatedBranchID
		{
			get { return (int) fields[DRDISCHD_ICREATEDBRANCHID]; }
		}

		public int DrDiscHd_iModifiedBranchID
		{
			get { return (int) fields[DRDISCHD_IMODIFIEDBRANCHID]; }
		}

		public int DrDiscHd_iCreatedAgentID
		{
			get { return (int) fields[DRDISCHD_ICREATEDAGENTID]; }
		}

		public int DrDiscHd_iModifiedAgentID
		{
			get { return (int) fields[DRDISCHD_IMODIFIEDAGENTID]; }
		}
		#region OO Helpers

		/// <summary>
		/// Makes an instance copy of a value object class.
		/// </summary>
		/// <example>
		/// 	<code>
		/// 	DBMyRecord record1 = new DBMyRecord();
		/// 	DBMyRecord record2 = record1.Clone() as DBMyRecord;
		/// 	</code>
		/// </example>
		public override object Clone()
		{
			DBDrDiscHd result = this.MemberwiseClone() as DBDrDiscHd;
			result.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}

		#endregion
	}
}
