using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>A strong type Delivery Method table.</summary>
	internal class DBDelTbl : RecordWrapperBase, ICacheable
	{
		/// <summary>The name of the database table this wrapper represents.</summary>
		public const string TABLENAME = "DelTbl";
		/// <summary>Constant for field name for DelTbl: Counter</summary>
		public const string COUNTER = "Counter";
		/// <summary>Constant for field name for DelTbl: Method</summary>
		public const string METHOD = "Method";
		/// <summary>Constant for field name for DelTbl: Comment</summary>
		public const string COMMENT = "Comment";
		/// <summary>Constant for field name for DelTbl: bForDelivery</summary>
		public const string BFORDELIVERY = "bForDelivery";
		/// <summary>Constant for field name for DelTbl: dEffectiveDate</summary>
		public const string DEFFECTIVEDATE = "dEffectiveDate";
		// syretra.framework additional columns.
		public const string DELTBL_IBRANCHID = "DelTbl_iBranchID";
		public const string DELTBL_DCREATEDDATE = "DelTbl_dCreatedDate";
		public const string DELTBL_DMODIFIEDDATE = "DelTbl_dModifiedDate";
		public const string DELTBL_ICREATEDBRANCHID = "DelTbl_iCreatedBranchID";
		public const string DELTBL_IMODIFIEDBRANCHID = "DelTbl_iModifiedBranchID";
		public const string DELTBL_ICREATEDAGENTID = "DelTbl_iCreatedAgentID";
		public const string DELTBL_IMODIFIEDAGENTID = "DelTbl_iModifiedAgentID";

		/// <summary>Default constructor. Sets all fields to their database defaults.</summary>
		public DBDelTbl () : base ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating DelTbl");

			fieldManager.Declare (COUNTER, 		0);
			fieldManager.Declare (METHOD, 		string.Empty);
			fieldManager.Declare (COMMENT, 		string.Empty);
			fieldManager.Declare (BFORDELIVERY, 		false);
			fieldManager.Declare (DEFFECTIVEDATE, 		Defaults.NullDate);
			fieldManager.Declare (DELTBL_IBRANCHID,    0);
			fieldManager.Declare (DELTBL_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare (DELTBL_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare (DELTBL_ICREATEDBRANCHID,    0);
			fieldManager.Declare (DELTBL_IMODIFIEDBRANCHID,    0);
			fieldManager.Declare (DELTBL_ICREATEDAGENTID,    0);
			fieldManager.Declare (DELTBL_IMODIFIEDAGENTID,    0);

			// Mark fields that are identity and therefore read-only.
			// These fields will not be included in any Inserts or Updates.
			fieldManager.Declare (COUNTER, 0, true);			//Counter

			tableName = TABLENAME;
			branchIDFieldName = DELTBL_IBRANCHID;
		}

		/// <summary>This method gets a table record depending on the value of the record key.</summary>
		/// <param name="counter">An existing value of type int.</param>
		/// <returns>An initialized record based on supplied criteria.</returns>
		public static DBDelTbl GetRecord (int counter)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating DelTbl from PK");
			if ( counter == 0 )
			{
				throw new EvolutionDatabaseException ("Cannot instantiate DelTbl with counter == 0");
			}

			DBDelTbl rec = new DBDelTbl ();
			rec.Get(counter);
			return rec;
		}

		/// <summary>This method queries the database based on the primary key.</summary>
		/// <param name="counter">An existing value of type int.</param>
		/// <returns>Initializes a record with the first key that fits the criteria.</returns>
		public override void Get (int counter)
		{
			string criteria = null;
			criteria = string.Format (@"
				Counter = {0} 
			", counter);

			Get(criteria);
		}

		/// <summary>This method retrieves an existing Delivery Method based on a SqlClient Where statement.</summary>
		/// <param name="criteria">The result of a call to this.Criteria</param>
		/// <returns>Initializes a record with the first key that fits the criteria.</returns>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("select top 1 * from [DelTbl] where ", dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty (criteria))
			{
				throw new EvolutionException ("Cannot retrieve DelTbl record without criteria");
			}
			else
			{
				dbCmd.CommandText += criteria;
			}

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record (DelTbl) cannot be retrieved: database connection has not been initialised.");
			}
			if (dbConn.State	== ConnectionState.Closed)
			{
				dbConn.Open();
			}
			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader rdr = dbCmd.ExecuteReader (CommandBehavior.SingleRow);
			if (rdr.HasRows == false)
			{
				rdr.Close();
				throw new EvolutionDatabaseException ("DelTbl record with '{0}' was not found.", criteria.Trim ());
			}
			try
			{
				rdr.Read();
				readFields (rdr);
			}
			finally
			{
				rdr.Close();
			}
		}

		/// <summary>
		/// This method retrieves the ID of a record using the specified
		/// criteria to determine a specific record.
		/// </summary>
		/// <param name="criteria">The result of a call to this.Criteria</param>
		/// <returns>The ID of the record.</returns>
		[DebuggerStepThrough]
		public static int GetID (string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// This method gets the ID of a record using the specified
		/// joins and criteria to determine a specific record.
		/// </summary>
		/// <param name="joins">The result of a call to this.JoinBuilder</param>
		/// <param name="filters">The result of a call to this.FilterBuilder</param>
		/// <param name="order">The result of a call to this.OrderByBuilder</param>
		[DebuggerStepThrough]
		public static int GetID (string joins,
			string filters,
			string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting ID from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new
			SqlCommand("select top 1 Counter from [DelTbl] core " +
				joins + 
				((filters.Length > 0) ? " where " + filters : string.Empty ) +
				((order.Length > 0) ?  " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			result = dbCmd.ExecuteScalar();
			if (result == null)
			{
				return -1;
			}
			else
			{
				return (int)result;
			}
		}

		/// <summary>
		/// This method retrieves a list of Delivery Methods
		/// as an untyped dataset based on the specified criteria.
		/// </summary>
		/// <param name="joins">The result of a call to this.JoinBuilder</param>
		/// <param name="filters">The result of a call to this.FilterBuilder</param>
		/// <returns>An untyped dataset of results.</returns>
		[DebuggerStepThrough]
		public static DataTable List (string joins,
			string filters)
		{
			return List (joins, filters, string.Empty);
		}

		/// <summary>
		/// This method retrieves a list of Delivery Methods as an untyped dataset based
		/// on the specified criteria.
		/// </summary>
		/// <param name="joins">The result of a call to this.JoinBuilder</param>
		/// <param name="filters">The result of a call to this.FilterBuilder</param>
		/// <param name="order">The result of a call to this.OrderByBuilder</param>
		/// <returns>An untyped dataset of results.</returns>
		[DebuggerStepThrough]
		public static DataTable List (string joins,
			string filters,
			string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Listing DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("select * from [DelTbl] core " + joins +
				((filters.Length > 0) ? " where " + filters : string.Empty ) +
				((order.Length > 0) ?  " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();

			adapter.SelectCommand = dbCmd;

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			adapter.Fill(result);
			return result;
		}


		/// <summary>This method inserts the record into the database.</summary>
		[DebuggerStepThrough]
		public void Insert ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Inserting into DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append ("insert into [DelTbl] (\n");
			bool first = true;
			foreach(string Field in writableFields.FieldNames)
			{
				if (first)
				{
					sql.Append ("	 ");
				}
				else
				{
					sql.Append ("	,");
				}
				sql.Append (Field + "\n");
				first = false;
			}
			sql.Append (")\nvalues (\n");
			first = true;
			foreach(string Field in writableFields.FieldNames)
			{
				if( first )
				{
					sql.Append ("	 @");
				}
				else
				{
					sql.Append ("	,@");
				}
				sql.Append (Field + "\n");
				first = false;
			}
			sql.Append (")\nselect scope_identity() ");

			dbCmd.CommandText = sql.ToString();

			foreach(string Field in writableFields.FieldNames)
			{
				if (fields[Field] is DateTime && (DateTime)fields[Field] == Defaults.NullDate)
				{
					dbCmd.Parameters.AddWithValue ("@" + Field, DBNull.Value);
				}
				else
				{
					dbCmd.Parameters.AddWithValue ("@" + Field, fields[Field]);
				}
			}

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record (DelTbl) cannot be inserted: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[COUNTER] = Convert.ToInt32 (dbCmd.ExecuteScalar());
		}


		/// <summary>This method updates the database with the record.</summary>
		[DebuggerStepThrough]
		public void Update ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Updating DelTbl");
			if(modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append ("update [DelTbl] set\n");
			bool first = true;
			foreach(string Field in modifiedFields.FieldNames)
			{
				if (first)
				{
					sql.Append ("	 ");
				}
				else
				{
					sql.Append ("	,");
				}
				sql.Append (Field + " = @" + Field + "\n");
				first = false;
			}

			sql.Append ("where ");
			sql.Append ("Counter = @Counter\n");
			dbCmd.CommandText = sql.ToString();

			foreach(string Field in modifiedFields.FieldNames)
			{
				if (fields[Field] is DateTime && (DateTime)fields[Field] == Defaults.NullDate)
				{
					dbCmd.Parameters.AddWithValue ("@" + Field, DBNull.Value);
				}
				else
				{
					dbCmd.Parameters.AddWithValue ("@" + Field, fields[Field]);
				}
			}

			dbCmd.Parameters.AddWithValue ("@Counter", fields[COUNTER]);

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be updated: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCmd);
			}
			else
			{
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>This method deletes existing record from the table.</summary>
		[DebuggerStepThrough]
		public void Delete ()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append ("delete from [DelTbl] where ");
			bool first = true;
			foreach(string Field in readOnlyFields.FieldNames)
			{
				if( first == false )
				{
					sql.Append ("\n	 and ");
				}
				sql.Append (Field + " = @" + Field + "\n");
				first = false;
			}
			dbCmd.CommandText = sql.ToString();

			foreach(string Field in readOnlyFields.FieldNames)
			{
				dbCmd.Parameters.AddWithValue ("@" + Field, fields[Field]);
			}

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCmd);
			}
			else
			{
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>This method deletes an existing record from the table based on the criteria.</summary>
		/// <param name="counter">An existing value of type int.</param>
		[DebuggerStepThrough]
		public static void Delete (int counter)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Deleting from DelTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			dbCmd.CommandText = @"delete from [DelTbl] 
				where Counter = @Counter ";

			dbCmd.Parameters.AddWithValue ("@Counter", counter);

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// If there is a transaction available, assign the command.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			}
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCmd);
			}
			else
			{
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
				}
			}
		}
		#region Properties

		/// <summary>The value of the Counter field which this record represents.</summary>
		public int Counter
		{
			set
			{
				readOnlyFields[COUNTER] = value;
			}
			get
			{
				return (int) readOnlyFields[COUNTER];
			}
		}

		/// <summary>The value of the Method field which this record represents.</summary>
		public string Method
		{
			set
			{
				if (value == null)
				{
					fields[METHOD] = string.Empty;
				}
				else if (value.Length > 35)
				{
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'Method' in table 'DelTbl' accepts a maximum character length of 35.");
				}
				else
				{
					fields[METHOD] = value;
				}
			}
			get
			{
				return ((string) fields[METHOD]);
			}
		}

		/// <summary>The value of the Comment field which this record represents.</summary>
		public string Comment
		{
			set
			{
				if (value == null)
				{
					fields[COMMENT] = string.Empty;
				}
				else if (value.Length > 80)
				{
					throw new EvolutionDatabaseException ("Property value could not be set. Database field 'Comment' in table 'DelTbl' accepts a maximum character length of 80.");
				}
				else
				{
					fields[COMMENT] = value;
				}
			}
			get
			{
				return ((string) fields[COMMENT]);
			}
		}

		/// <summary>The value of the bForDelivery field which this record represents.</summary>
		public bool bForDelivery
		{
			set
			{
				fields[BFORDELIVERY] = value;
			}
			get
			{
				return (bool) fields[BFORDELIVERY];
			}
		}

		/// <summary>The value of the dEffectiveDate field which this record represents.</summary>
		public DateTime dEffectiveDate
		{
			set
			{
				fields[DEFFECTIVEDATE] = value;
			}
			get
			{
				if (fields[DEFFECTIVEDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DEFFECTIVEDATE];
			}
		}
		public int DelTbl_iBranchID
		{
			set
			{
				fields[DELTBL_IBRANCHID] = value;
			}
			get
			{
				return (int)fields[DELTBL_IBRANCHID];
			}
		}
		public DateTime DelTbl_dCreatedDate
		{
			get
			{
				if(fields[DELTBL_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DELTBL_DCREATEDDATE];
			}
		}
		public DateTime DelTbl_dModifiedDate
		{
			get
			{
				if(fields[DELTBL_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DELTBL_DMODIFIEDDATE];
			}
		}
		public int DelTbl_iCreatedBranchID
		{
			get
			{
				return (int)fields[DELTBL_ICREATEDBRANCHID];
			}
		}
		public int DelTbl_iModifiedBranchID
		{
			get
			{
				return (int)fields[DELTBL_IMODIFIEDBRANCHID];
			}
		}
		public int DelTbl_iCreatedAgentID
		{
			get
			{
				return (int)fields[DELTBL_ICREATEDAGENTID];
			}
		}
		public int DelTbl_iModifiedAgentID
		{
			get
			{
				return (int)fields[DELTBL_IMODIFIEDAGENTID];
			}
		}

		#endregion Properties

		#region ICacheable Members

		public override object Clone()
		{
			DBDelTbl c = this.MemberwiseClone() as DBDelTbl;
			c.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			c.mapFieldManager();
			return c;
		}

		#endregion ICacheable Members
	}
}
