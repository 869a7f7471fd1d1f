namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;
	using SyreTra;
	using System.Diagnostics;

	/// <summary>
	///  <p>Database access class for table: <b>OrdersSt</b>.</p>
	///  <p><em>Code includes all Insert, Update, Get, Delete implementations for the record.</em></p>
	///  <h2>Column Documentation:</h2>
	/// <table><tr><th>Database Field</th><th>C# name</th>
	///  <th></th></tr><tr><td><b>StatusCounter (pk)</b>	(Integer, Not null)</td>
	/// <td>StatusCounter</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>StatusDescrip</b>	(String, Not null), max length: 35</td>
	/// <td>StatusDescrip</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_iBranchID</b>	(Integer, Not null)</td>
	/// <td>OrdersSt_iBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_dCreatedDate</b>	(DateTime)</td>
	/// <td>OrdersSt_dCreatedDate</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_dModifiedDate</b>	(DateTime)</td>
	/// <td>OrdersSt_dModifiedDate</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_iCreatedBranchID</b>	(Integer, Not null)</td>
	/// <td>OrdersSt_iCreatedBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_iModifiedBranchID</b>	(Integer, Not null)</td>
	/// <td>OrdersSt_iModifiedBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_iCreatedAgentID</b>	(Integer, Not null)</td>
	/// <td>OrdersSt_iCreatedAgentID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>OrdersSt_iModifiedAgentID</b>	(Integer, Not null)</td>
	/// <td>OrdersSt_iModifiedAgentID</td>
	/// <td><p></p></td></tr>
	///  </table>
	/// <h2>Foreign keys Documentation:</h2>
	///  <p>This is a list of records that have a child relationship with this table.</p>
	/// <table><tr><th>Child table</th><th>FK Field</th><th>PK Field</th><th>Relationship</th></tr>
	/// </table>
	/// </summary>
	internal class DBOrdersSt: SyreTra.RecordWrapperBase, ICacheable
	{

		#region Static Fields
        	
		public const string TABLENAME = "OrdersSt";
        		
		#region field name declarations 
        		
		/// <summary> Database / C# field name (property name) for field: StatusCounter.
        /// True identity field. Spaces in name not allowed. Must be valid field name in C#.
        /// Must contain the text "identity" (not case sensitive) and the insert statement
        /// MUST having a column list (field names) even when inserting values for all fields.
        /// </summary>
		public const string STATUSCOUNTER = "StatusCounter";
        	
		/// <summary> Database / C# field name (property name) for field: StatusDescrip.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string STATUSDESCRIP = "StatusDescrip";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_iBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_IBRANCHID = "OrdersSt_iBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_dCreatedDate.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_DCREATEDDATE = "OrdersSt_dCreatedDate";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_dModifiedDate.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_DMODIFIEDDATE = "OrdersSt_dModifiedDate";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_iCreatedBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_ICREATEDBRANCHID = "OrdersSt_iCreatedBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_iModifiedBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_IMODIFIEDBRANCHID = "OrdersSt_iModifiedBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_iCreatedAgentID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_ICREATEDAGENTID = "OrdersSt_iCreatedAgentID";
        	
		/// <summary> Database / C# field name (property name) for field: OrdersSt_iModifiedAgentID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string ORDERSST_IMODIFIEDAGENTID = "OrdersSt_iModifiedAgentID";
        	
		#endregion 
        			
		#endregion Static Fields    		
        		
		#region Constructors
        		
		public DBOrdersSt()
		{
			#region Field instantiation 
        			
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating OrdersSt");
			
			fieldManager.Declare(DBOrdersSt.STATUSCOUNTER, 0);
			fieldManager.Declare(DBOrdersSt.STATUSDESCRIP, string.Empty);
			fieldManager.Declare(DBOrdersSt.ORDERSST_IBRANCHID, 0);
			fieldManager.Declare(DBOrdersSt.ORDERSST_DCREATEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBOrdersSt.ORDERSST_DMODIFIEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBOrdersSt.ORDERSST_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBOrdersSt.ORDERSST_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBOrdersSt.ORDERSST_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBOrdersSt.ORDERSST_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(DBOrdersSt.STATUSCOUNTER, 0, true);
			 
			#endregion 
        			
			tableName = TABLENAME;
			branchIDFieldName = ORDERSST_IBRANCHID;
		}
        		

		/// <summary> Instantiate and <c>Get()</c> the record. </summary>
		/// <param name="statusCounter">Matches field: <c>[OrdersSt].[StatusCounter]</c>.</param>
		public static DBOrdersSt GetRecord(int statusCounter)
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating OrdersSt from PK");

			if(statusCounter == 0)
				throw new EvolutionDatabaseException("Cannot instantiate OrdersSt with statusCounter == 0");

			DBOrdersSt dBOrdersSt = new DBOrdersSt();
			dBOrdersSt.Get(statusCounter);

			return dBOrdersSt;
		}
        		
		#endregion

		#region Get methods
        		
		/// <summary> Populate the object using the primary key.
        /// </summary>
		/// <param name="statusCounter">Matches field: <c>[OrdersSt].[StatusCounter]</c>.</param>
		public override void Get(int statusCounter)
		{
			string criteria = null;
			criteria = string.Format(@"
				StatusCounter = {0} 
			", statusCounter);
			Get(criteria);
        					
		}
                

		/// <summary> Populate the object according to the where clause.
        /// </summary>
		/// <remarks>
		/// All parameters added to the clause should be wrapped in the <c>SqlString()</c> method.
		/// <para> i.e Updated = " + SqlDateTime("2004-01-01") + "</para>
		/// Failing to wrap fields in these functions could lead to possible SQL injections.
		/// </remarks>
		public override void Get(string criteria)
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting OrdersSt");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select top 1 * from [OrdersSt] where ", dbConn);
            cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve OrdersSt record without criteria");
			
			cmd_Renamed.CommandText += criteria;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (OrdersSt) cannot be retrieved: database connection has not been initialised.");
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = cmd_Renamed.ExecuteReader(CommandBehavior.SingleRow);

			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("OrdersSt record with '{0}' was not found.", criteria.Trim());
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
		
		#endregion 
        		
		#region GetID methods
        		
		/// <summary> Get the ID using the where clause.
        /// </summary>
		/// <remarks>
		/// All parameters added to the clause should be wrapped in the <c>SqlString()</c> method.
		/// <para> i.e Updated = " + SqlDateTime("2004-01-01") + "</para>
		/// Failing to wrap fields in these functions could lead to possible SQL injections.
		/// <para>This method simply calls the <c>GetID(string, string, string)</c> Returns <c>-1</c> if not found.</para>
		/// </remarks>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
        		

		/// <summary> Get the ID using the where clause.
        /// </summary>
		/// <remarks>
		/// All parameters added to the clause should be wrapped in the <c>SqlString()</c> method.
		/// <para> i.e Updated = " + SqlDateTime("2004-01-01") + "</para>
		/// Failing to wrap fields in these functions could lead to possible SQL injections.
		/// </remarks>
		/// <param name="joins">Add any join statements to other tables required in the filter and order by.</param>
		/// <param name="filters">SQL filter where clause, only include valid clause i.e. do not include the word 'where'.</param>
		/// <param name="order">SQL where string, only include valid clause, i.e. do not include the words 'order by'.</param>
		/// <returns>Returns: <c>int</c>. <c>-1</c> if no records were found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from OrdersSt");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select top 1 StatusCounter from [OrdersSt] core "
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
            cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object val = null;
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			val = cmd_Renamed.ExecuteScalar();

			if(val == null)
				return -1;

			return (int)val;
		}
		
		#endregion 
        		
		#region List methods
        		
		/// <summary> Returns a list of records using the where clause.
        /// </summary>
		/// <remarks>
		/// All parameters added to the clause should be wrapped in the <c>SqlString()</c> method.
		/// <para> i.e Updated = " + SqlDateTime("2004-01-01") + "</para>
		/// Failing to wrap fields in these functions could lead to possible SQL injections.
		/// <para>This method simply calls the <c>List(string, string, string)</c> method.</para>
		/// </remarks>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}
        		

		/// <summary> Returns a list of records using the where clause.
        /// </summary>
		/// <remarks>
		/// All parameters added to the clause should be wrapped in the <c>SqlString()</c> method.
		/// <para> i.e Updated = " + SqlDateTime("2004-01-01") + "</para>
		/// Failing to wrap fields in these functions could lead to possible SQL injections.
		/// </remarks>
		/// <param name="joins">Add any join statements to other tables required in the filter and order by.</param>
		/// <param name="filters">SQL filter where clause, only include valid clause i.e. do not include the word 'where'.</param>
		/// <param name="order">SQL where string, only include valid clause, i.e. do not include the words 'order by'.</param>
		/// <returns>Returns: <c>DataTable</c>.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) 
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing OrdersSt");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select * from [OrdersSt] core "
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
            cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adpt = new SqlDataAdapter();
			DataTable dt= new DataTable();
			adpt.SelectCommand = cmd_Renamed;

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			adpt.Fill(dt);
			
			return dt;
		}
		
		#endregion 
        		
		#region Insert method
        		
		/// <summary> Inserts the current object into the database.
        /// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into OrdersSt");
            			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [OrdersSt] (\n");

			bool start = true;
			foreach (string varname in writableFields.FieldNames) 
				{
				if (start) 
					sb.Append("\t ");
				else 
					sb.Append("\t,");
           
				sb.Append(varname + "\n");
				start = false;
                
				}

			sb.Append(")\nvalues (\n");

			start = true;
			foreach (string varname in writableFields.FieldNames) 
				{
				if (start) 
					sb.Append("\t @");
				else 
					sb.Append("\t,@");
           
				sb.Append(varname + "\n");
				start = false;
			}

			sb.Append(")\n" ); 

			// Identity field
			sb.Append("select scope_identity() ");

			cmd_Renamed.CommandText = sb.ToString();

			foreach (string field in writableFields.FieldNames) 
				{
				if(this.fields[field] is DateTime)
				{
					if((DateTime)this.fields[field] == SyreTra.Defaults.NullDate)
						cmd_Renamed.Parameters.AddWithValue("@" + field,DBNull.Value);
					else
						cmd_Renamed.Parameters.AddWithValue("@" + field, this.fields[field]);
				} 
				else 
				{
					cmd_Renamed.Parameters.AddWithValue("@" + field, this.fields[field]);
				}
			}

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (OrdersSt) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set the new identity into the objects primary key field.
			rawFields[STATUSCOUNTER] = Convert.ToInt32(cmd_Renamed.ExecuteScalar());

		}
		
		#endregion 
        		
		#region Update method
        		
		/// <summary> Updates the database with the current objects values.
        /// </summary>
		/// <remarks>
		/// If you are updating a field which has a not null constraint you might have to either manually set the value 
		/// on the object or the value will be set as it was when it was last retrieved i.e. a cached version.
		/// </remarks>
		[DebuggerStepThrough]
		public void Update()
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating OrdersSt");
       
			if(modifiedFields.Count == 0)
				return;
			
			SqlConnection dbConn = SyreTra.DatabaseContext.DBConnection;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("update [OrdersSt] set\n");

			bool start = true;
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (start) 
					sb.Append("\t ");
				else
					sb.Append("\t,");
				
				sb.Append(fieldName + " = @" + fieldName + "\n");
				start = false;
			}
		
			sb.Append("where ");
			// This table doesn't have any readable fields so we'll use the primary key field(s).
			sb.Append("StatusCounter = @StatusCounter\n");

			cmd_Renamed.CommandText = sb.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				// Only able to save DateTime as a DB NULL if the DateTime field is NULLABLE
				if(this.fields[field] is DateTime && (DateTime)this.fields[field] == SyreTra.Defaults.NullDate)
					cmd_Renamed.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd_Renamed.Parameters.AddWithValue("@" + field, this.fields[field]);
			}

			// This table doesn't have any readable fields so we'll use the primary key field(s).
			cmd_Renamed.Parameters.AddWithValue("@StatusCounter", fields[STATUSCOUNTER]);

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;
			
			cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd_Renamed);
				return;
			}
			if(cmd_Renamed.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		#endregion 
        		
		#region Delete methods
		
		/// <summary> Deletes the record from the database.
        /// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersSt");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [OrdersSt] where ");
			bool start = true;
			
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (!start) sb.Append("\n\t and ");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				start = false;
			}

			cmd_Renamed.CommandText = sb.ToString();

			foreach (string field in readOnlyFields.FieldNames)
				cmd_Renamed.Parameters.AddWithValue("@" + field, this.fields[field]);

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;
      
			cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd_Renamed);
				return;
			}
			if(cmd_Renamed.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
        

		/// <summary> Deletes the record from the database according to the parameters.
        /// </summary>
		[DebuggerStepThrough]
		public static void Delete(int statusCounter) 
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from OrdersSt");
            
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			cmd_Renamed.CommandText = @"delete from [OrdersSt] 
				where StatusCounter = @StatusCounter ";
			cmd_Renamed.Parameters.AddWithValue("@StatusCounter", statusCounter);

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;
			
			cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd_Renamed);
				return;
			}
			if(cmd_Renamed.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		#endregion 
        		
		#region Properties
		
		/// <summary>
		/// <p>Get/Set: <c>int StatusCounter</c>
		/// <br></br><b>StatusCounter</b> (pk)	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// True identity field. Spaces in name not allowed. Must be valid field name in C#.
		/// Must contain the text "identity" (not case sensitive) and the insert statement 
		/// MUST having a column list (field names) even when inserting values for all fields.
		/// </summary>
		public int StatusCounter
		{
			get { return (int)readOnlyFields[STATUSCOUNTER]; }
			set { readOnlyFields[STATUSCOUNTER] = value; }
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>string StatusDescrip</c>
		/// <br></br><b>StatusDescrip</b>	(String, Not null), max length: 35<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public string StatusDescrip
		{
			get { return (string)fields[STATUSDESCRIP]; }
			set
			{ 
				if(value == null)
				{
					fields[STATUSDESCRIP] = string.Empty;
					return;
				}
				if (value.Length > 35)
				{ 
					throw new EvolutionDatabaseException("Property value could not be set. "
						 + "Database field 'StatusDescrip' in table 'OrdersSt' "
						 + "accepts a maximum character length of 35."); 
				}
				fields[STATUSDESCRIP] = value;
			}
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>int OrdersSt_iBranchID</c>
		/// <br></br><b>OrdersSt_iBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int OrdersSt_iBranchID
		{
			get { return (int)fields[ORDERSST_IBRANCHID]; }
			set { fields[ORDERSST_IBRANCHID] = value; }
		}
        		
		/// <summary>
		/// <p>Get: <c>DateTime OrdersSt_dCreatedDate</c>
		/// <br></br><b>OrdersSt_dCreatedDate</b>	(DateTime)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public DateTime OrdersSt_dCreatedDate
		{
			get
			{ 
				if(fields[ORDERSST_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ORDERSST_DCREATEDDATE];
			}
		}
        		
		/// <summary>
		/// <p>Get: <c>DateTime OrdersSt_dModifiedDate</c>
		/// <br></br><b>OrdersSt_dModifiedDate</b>	(DateTime)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public DateTime OrdersSt_dModifiedDate
		{
			get
			{ 
				if(fields[ORDERSST_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[ORDERSST_DMODIFIEDDATE];
			}
		}
        		
		/// <summary>
		/// <p>Get: <c>int OrdersSt_iCreatedBranchID</c>
		/// <br></br><b>OrdersSt_iCreatedBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int OrdersSt_iCreatedBranchID
		{
			get { return (int)fields[ORDERSST_ICREATEDBRANCHID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int OrdersSt_iModifiedBranchID</c>
		/// <br></br><b>OrdersSt_iModifiedBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int OrdersSt_iModifiedBranchID
		{
			get { return (int)fields[ORDERSST_IMODIFIEDBRANCHID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int OrdersSt_iCreatedAgentID</c>
		/// <br></br><b>OrdersSt_iCreatedAgentID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int OrdersSt_iCreatedAgentID
		{
			get { return (int)fields[ORDERSST_ICREATEDAGENTID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int OrdersSt_iModifiedAgentID</c>
		/// <br></br><b>OrdersSt_iModifiedAgentID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int OrdersSt_iModifiedAgentID
		{
			get { return (int)fields[ORDERSST_IMODIFIEDAGENTID]; }
		}
		
		#endregion 
		
		#region Clone method
        		
		public override object Clone() 
		{	
			DBOrdersSt ret = this.MemberwiseClone() as DBOrdersSt;
			ret.fieldManager = this.fieldManager.Clone() as FieldCollectionManager;
			ret.mapFieldManager();
			return ret;
		}
		
		#endregion 

	}
}
