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
	///  <p>Database access class for table: <b>PckTbl</b>.</p>
	///  <p><em>Code includes all Insert, Update, Get, Delete implementations for the record.</em></p>
	///  <h2>Column Documentation:</h2>
	/// <table><tr><th>Database Field</th><th>C# name</th>
	///  <th></th></tr><tr><td><b>idPckTbl (pk)</b>	(Autonumber, Not null)</td>
	/// <td>idPckTbl</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>Code</b>	(String, Not null), max length: 5</td>
	/// <td>Code</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PackSize</b>	(Number, Not null)</td>
	/// <td>PackSize</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>Description</b>	(String, NULL), max length: 30</td>
	/// <td>Description</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_iBranchID</b>	(Integer, Not null)</td>
	/// <td>PckTbl_iBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_dCreatedDate</b>	(DateTime)</td>
	/// <td>PckTbl_dCreatedDate</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_dModifiedDate</b>	(DateTime)</td>
	/// <td>PckTbl_dModifiedDate</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_iCreatedBranchID</b>	(Integer, Not null)</td>
	/// <td>PckTbl_iCreatedBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_iModifiedBranchID</b>	(Integer, Not null)</td>
	/// <td>PckTbl_iModifiedBranchID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_iCreatedAgentID</b>	(Integer, Not null)</td>
	/// <td>PckTbl_iCreatedAgentID</td>
	/// <td><p></p></td></tr>
	/// <tr><td><b>PckTbl_iModifiedAgentID</b>	(Integer, Not null)</td>
	/// <td>PckTbl_iModifiedAgentID</td>
	/// <td><p></p></td></tr>
	///  </table>
	/// <h2>Foreign keys Documentation:</h2>
	///  <p>This is a list of records that have a child relationship with this table.</p>
	/// <table><tr><th>Child table</th><th>FK Field</th><th>PK Field</th><th>Relationship</th></tr>
	/// </table>
	/// </summary>
	internal class DBPckTbl: SyreTra.RecordWrapperBase, ICacheable
	{

		#region Static Fields
        	
		public const string TABLENAME = "PckTbl";
        		
		#region field name declarations 
        		
		/// <summary> Database / C# field name (property name) for field: idPckTbl.
        /// True identity field. Spaces in name not allowed. Must be valid field name in C#.
        /// Must contain the text "identity" (not case sensitive) and the insert statement
        /// MUST having a column list (field names) even when inserting values for all fields.
        /// </summary>
		public const string IDPCKTBL = "idPckTbl";
        	
		/// <summary> Database / C# field name (property name) for field: Code.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string CODE = "Code";
        	
		/// <summary> Database / C# field name (property name) for field: PackSize.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PACKSIZE = "PackSize";
        	
		/// <summary> Database / C# field name (property name) for field: Description.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string DESCRIPTION = "Description";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_iBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_IBRANCHID = "PckTbl_iBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_dCreatedDate.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_DCREATEDDATE = "PckTbl_dCreatedDate";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_dModifiedDate.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_DMODIFIEDDATE = "PckTbl_dModifiedDate";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_iCreatedBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_ICREATEDBRANCHID = "PckTbl_iCreatedBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_iModifiedBranchID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_IMODIFIEDBRANCHID = "PckTbl_iModifiedBranchID";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_iCreatedAgentID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_ICREATEDAGENTID = "PckTbl_iCreatedAgentID";
        	
		/// <summary> Database / C# field name (property name) for field: PckTbl_iModifiedAgentID.
        /// Spaces in name not allowed. Must be valid field name in C#. </summary>
		public const string PCKTBL_IMODIFIEDAGENTID = "PckTbl_iModifiedAgentID";
        	
		#endregion 
        			
		#endregion Static Fields    		
        		
		#region Constructors
        		
		public DBPckTbl()
		{
			#region Field instantiation 
        			
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating PckTbl");
			
			fieldManager.Declare(DBPckTbl.IDPCKTBL, 0);
			fieldManager.Declare(DBPckTbl.CODE, string.Empty);
			fieldManager.Declare(DBPckTbl.PACKSIZE, 0d);
			fieldManager.Declare(DBPckTbl.DESCRIPTION, string.Empty);
			fieldManager.Declare(DBPckTbl.PCKTBL_IBRANCHID, 0);
			fieldManager.Declare(DBPckTbl.PCKTBL_DCREATEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBPckTbl.PCKTBL_DMODIFIEDDATE, SyreTra.Defaults.NullDate);
			fieldManager.Declare(DBPckTbl.PCKTBL_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBPckTbl.PCKTBL_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBPckTbl.PCKTBL_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBPckTbl.PCKTBL_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(DBPckTbl.IDPCKTBL, 0, true);
			 
			#endregion 
        			
			tableName = TABLENAME;
			branchIDFieldName = PCKTBL_IBRANCHID;
		}
        		

		/// <summary> Instantiate and <c>Get()</c> the record. </summary>
		/// <param name="idPckTbl">Matches field: <c>[PckTbl].[idPckTbl]</c>.</param>
		public static DBPckTbl GetRecord(int idPckTbl)
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating PckTbl from PK");

			if(idPckTbl == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PckTbl with idPckTbl == 0");

			DBPckTbl dBPckTbl = new DBPckTbl();
			dBPckTbl.Get(idPckTbl);

			return dBPckTbl;
		}
        		
		#endregion

		#region Get methods
        		
		/// <summary> Populate the object using the primary key.
        /// </summary>
		/// <param name="idPckTbl">Matches field: <c>[PckTbl].[idPckTbl]</c>.</param>
		public override void Get(int idPckTbl)
		{
			string criteria = null;
			criteria = string.Format(@"
				idPckTbl = {0} 
			", idPckTbl);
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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting PckTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select top 1 * from [PckTbl] where ", dbConn);
            cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve PckTbl record without criteria");
			
			cmd_Renamed.CommandText += criteria;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (PckTbl) cannot be retrieved: database connection has not been initialised.");
        							
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = cmd_Renamed.ExecuteReader(CommandBehavior.SingleRow);

			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("PckTbl record with '{0}' was not found.", criteria.Trim());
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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from PckTbl");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select top 1 idPckTbl from [PckTbl] core "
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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing PckTbl");
            
            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand("select * from [PckTbl] core "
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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into PckTbl");
            			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [PckTbl] (\n");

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
				throw new EvolutionDatabaseException("Record (PckTbl) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd_Renamed.Transaction = DatabaseContext.DBTransaction;

			cmd_Renamed.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set the new identity into the objects primary key field.
			rawFields[IDPCKTBL] = Convert.ToInt32(cmd_Renamed.ExecuteScalar());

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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating PckTbl");
       
			if(modifiedFields.Count == 0)
				return;
			
			SqlConnection dbConn = SyreTra.DatabaseContext.DBConnection;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("update [PckTbl] set\n");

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
			sb.Append("idPckTbl = @idPckTbl\n");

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
			cmd_Renamed.Parameters.AddWithValue("@idPckTbl", fields[IDPCKTBL]);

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
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from PckTbl");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [PckTbl] where ");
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
		public static void Delete(int idPckTbl) 
		{
			if(Defaults.TraceSwitch.TraceVerbose)
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from PckTbl");
            
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd_Renamed = new SqlCommand(string.Empty, dbConn);

			cmd_Renamed.CommandText = @"delete from [PckTbl] 
				where idPckTbl = @idPckTbl ";
			cmd_Renamed.Parameters.AddWithValue("@idPckTbl", idPckTbl);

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
		/// <p>Get/Set: <c>int idPckTbl</c>
		/// <br></br><b>idPckTbl (pk)</b>	(Autonumber, Not null)<br></br>
		/// <br></br><p></p></p>
		/// True identity field. Spaces in name not allowed. Must be valid field name in C#.
		/// Must contain the text "identity" (not case sensitive) and the insert statement 
		/// MUST having a column list (field names) even when inserting values for all fields.
		/// </summary>
		public int idPckTbl
		{
			get { return (int)readOnlyFields[IDPCKTBL]; }
			set { readOnlyFields[IDPCKTBL] = value; }
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>string Code</c>
		/// <br></br><b>Code</b>	(String, Not null), max length: 5<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public string Code
		{
			get { return (string)fields[CODE]; }
			set
			{ 
				if(value == null)
				{
					fields[CODE] = string.Empty;
					return;
				}
				if (value.Length > 5)
				{ 
					throw new EvolutionDatabaseException("Property value could not be set. "
						 + "Database field 'Code' in table 'PckTbl' "
						 + "accepts a maximum character length of 5."); 
				}
				fields[CODE] = value;
			}
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>double PackSize</c>
		/// <br></br><b>PackSize</b>	(Number, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public double PackSize
		{
			get { return (double)fields[PACKSIZE]; }
			set { fields[PACKSIZE] = value; }
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>string Description</c>
		/// <br></br><b>Description</b>	(String, NULL), max length: 30<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public string Description
		{
			get { return (string)fields[DESCRIPTION]; }
			set
			{ 
				if(value == null)
				{
					fields[DESCRIPTION] = string.Empty;
					return;
				}
				if (value.Length > 30)
				{ 
					throw new EvolutionDatabaseException("Property value could not be set. "
						 + "Database field 'Description' in table 'PckTbl' "
						 + "accepts a maximum character length of 30."); 
				}
				fields[DESCRIPTION] = value;
			}
		}
        		
		/// <summary>
		/// <p>Get/Set: <c>int PckTbl_iBranchID</c>
		/// <br></br><b>PckTbl_iBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int PckTbl_iBranchID
		{
			get { return (int)fields[PCKTBL_IBRANCHID]; }
			set { fields[PCKTBL_IBRANCHID] = value; }
		}
        		
		/// <summary>
		/// <p>Get: <c>DateTime PckTbl_dCreatedDate</c>
		/// <br></br><b>PckTbl_dCreatedDate</b>	(DateTime)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public DateTime PckTbl_dCreatedDate
		{
			get
			{ 
				if(fields[PCKTBL_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[PCKTBL_DCREATEDDATE];
			}
		}
        		
		/// <summary>
		/// <p>Get: <c>DateTime PckTbl_dModifiedDate</c>
		/// <br></br><b>PckTbl_dModifiedDate</b>	(DateTime)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public DateTime PckTbl_dModifiedDate
		{
			get
			{ 
				if(fields[PCKTBL_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[PCKTBL_DMODIFIEDDATE];
			}
		}
        		
		/// <summary>
		/// <p>Get: <c>int PckTbl_iCreatedBranchID</c>
		/// <br></br><b>PckTbl_iCreatedBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int PckTbl_iCreatedBranchID
		{
			get { return (int)fields[PCKTBL_ICREATEDBRANCHID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int PckTbl_iModifiedBranchID</c>
		/// <br></br><b>PckTbl_iModifiedBranchID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int PckTbl_iModifiedBranchID
		{
			get { return (int)fields[PCKTBL_IMODIFIEDBRANCHID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int PckTbl_iCreatedAgentID</c>
		/// <br></br><b>PckTbl_iCreatedAgentID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int PckTbl_iCreatedAgentID
		{
			get { return (int)fields[PCKTBL_ICREATEDAGENTID]; }
		}
        		
		/// <summary>
		/// <p>Get: <c>int PckTbl_iModifiedAgentID</c>
		/// <br></br><b>PckTbl_iModifiedAgentID</b>	(Integer, Not null)<br></br>
		/// <br></br><p></p></p>
		/// Spaces in name not allowed. Must be valid field name in C#.
		/// </summary>
		public int PckTbl_iModifiedAgentID
		{
			get { return (int)fields[PCKTBL_IMODIFIEDAGENTID]; }
		}
		
		#endregion 
		
		#region Clone method
        		
		public override object Clone() 
		{	
			DBPckTbl ret = this.MemberwiseClone() as DBPckTbl;
			ret.fieldManager = this.fieldManager.Clone() as FieldCollectionManager;
			ret.mapFieldManager();
			return ret;
		}
		
		#endregion 

	}
}
