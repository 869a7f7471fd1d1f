using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	///<summary>
	///Wrapper class for the '_etblDelAddressCode' database table.<p>
	///Holds object layer mappings to the underlying database schema with support for basic configurations, retrieving, inserting and updating database records within this system. For more information please see the base class <see cref='BOCore.RecordWrapperBase'/></p>
	///</summary>	
	internal class DBDelAddressCode: RecordWrapperBase, ICacheable
	{
		///<summary>
		/// Constant containing the name of the underlying database table.
		///</summary> 
		public const string TABLENAME = "_etblDelAddressCode"; 
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>   
		public const string IDDELADDRESSCODE = "IDDelAddressCode";   
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>    
		public const string CDELADDRESSCODE = "cDelAddressCode";  
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>    
		public const string CDESCRIPTION = "cDescription";             
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_IBRANCHID = "_etblDelAddressCode_iBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_DCREATEDDATE = "_etblDelAddressCode_dCreatedDate";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_DMODIFIEDDATE = "_etblDelAddressCode_dModifiedDate";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_ICREATEDBRANCHID = "_etblDelAddressCode_iCreatedBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_IMODIFIEDBRANCHID = "_etblDelAddressCode_iModifiedBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_ICREATEDAGENTID = "_etblDelAddressCode_iCreatedAgentID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _ETBLDELADDRESSCODE_IMODIFIEDAGENTID = "_etblDelAddressCode_iModifiedAgentID";

		///<summary>
		///Constructor for DBDelAddressCode.
		///Instantiates a fieldmanager, declares fields, sets record specific properties.
		///</summary>
		public DBDelAddressCode() : base()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddressCode");
			fieldManager.Declare(IDDELADDRESSCODE, 0);                          
			fieldManager.Declare(CDELADDRESSCODE, string.Empty);                
			fieldManager.Declare(CDESCRIPTION, string.Empty);      
			fieldManager.Declare(_ETBLDELADDRESSCODE_IBRANCHID, 0);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_DCREATEDDATE, Defaults.NullDate);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_DMODIFIEDDATE, Defaults.NullDate);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_ICREATEDBRANCHID, 0);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_IMODIFIEDBRANCHID, 0);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_ICREATEDAGENTID, 0);   
			fieldManager.Declare(_ETBLDELADDRESSCODE_IMODIFIEDAGENTID, 0);   
			fieldManager.Declare(IDDELADDRESSCODE, 0, true); 	     
			tableName = TABLENAME;
			branchIDFieldName = _ETBLDELADDRESSCODE_IBRANCHID;			              
		}
		
		///<summary>
		/// Overloaded method to instantiate a new DBDelAddressCode and load a specified record using the primary key.
		///</summary>
		///<param name = "iDDelAddressCode">Located in database table:'_etblDelAddressCode', Database field:'IDDelAddressCode'.</param>
		public static DBDelAddressCode  GetRecord(int iDDelAddressCode)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddressCode from PK");
			if (iDDelAddressCode == 0) throw new EvolutionDatabaseException("Cannot instantiate DelAddressCode with iDDelAddressCode == 0");
			DBDelAddressCode _instance = new DBDelAddressCode();
			_instance.Get(iDDelAddressCode);
			return _instance;
		}
		/// <summary>
		/// Overload which will get the record specified by the primary key.
		/// </summary>
		/// <param name="iDDelAddressCode">Located in database table:'_etblDelAddressCode', Database field:'IDDelAddressCode'.</param>
		public override void Get(int iDDelAddressCode)
		{    
			string criteria = null;
			criteria = string.Format(@"
				IDDelAddressCode = {0} 
			", iDDelAddressCode);
			Get(criteria);  
		}
		/// <summary>
		/// Overload which will get the record specified by a custom criteria.
		/// <param name="criteria">Sql statement: "SELECT IDCUSTOMER FROM _ETBLCUSTOMER WHERE CCUSTOMER LIKE 'AE%' "</param>
		/// </summary>
		public override void Get(string criteria)
		{
			// Create Command
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblDelAddressCode");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("select top 1 * from [_etblDelAddressCode] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Check params
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblDelAddressCode record without criteria");
			command.CommandText += criteria;
			// Do the reader
			if (conn == null) throw new EvolutionDatabaseException("Record (_etblDelAddressCode) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);		
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("DelAddressCode record with '{0}' was not found.", criteria.Trim() );
			}
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{				
				reader.Close();
			}
		}
		/// <summary>
		/// Overload which will return the ID from criteria specified.
		/// </summary>		
		/// <param name="criteria">Sql statement: "AND _ETBLCUSTOMER_CCUSTOMER LIKE AE&#037;' "</param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);																	
		}
		/// <summary>
		/// Overload which will return the ID from criteria specified.
		/// </summary>
		/// <param name="joins">string Join Clause: "JOIN _ETBLDIVISIONUSER ON IDDIVISIONUSER = iDivisionUserID"</param>
		/// <param name="filters">string Filter Clause "ccustomer LIKE 'H%'"</param>
		/// <param name="order">string Order Clause "IDControlAccount, ccustomer"</param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblDelAddressCode");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("select top 1 IDDelAddressCode from [_etblDelAddressCode] core " +joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn); 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			id = command.ExecuteScalar();
			if (id ==  null) 
			{ 
				return -1;
			}
			else 
			{ 
				return (int) id;
			}
		}


		/// <overloads>
		/// <summary>
		/// Overloaded method returning a datatable.
		/// </summary>		
		/// <returns>
		/// Datatable containing the result set.
		/// </returns>		
		/// <param name="joins">string Join Clause: "JOIN _ETBLDIVISIONUSER ON IDDIVISIONUSER = iDivisionUserID"</param>
		/// <param name="filters">string Filter Clause "ccustomer LIKE 'H%'"</param>
		/// <seealso cref='BOCore.RecordWrapperBase.List(string, string, string)'/>
		/// </overloads>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Overloaded method returning a datatable.
		/// </summary>		
		/// <returns>
		/// Datatable containing the result set.
		/// </returns>		
		/// <param name="joins">string Join Clause: "JOIN _ETBLDIVISIONUSER ON IDDIVISIONUSER = iDivisionUserID"</param>
		/// <param name="filters">string Filter Clause "ccustomer LIKE 'H%'"</param>
		/// <param name="order">string Order Clause "IDControlAccount, ccustomer"</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblDelAddressCode");
			SqlConnection conn = dbConn;
			// Setup the command and the adapter
			SqlCommand command = new SqlCommand("select * from [_etblDelAddressCode] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn); 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();
			da.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			da.Fill(result);
			return result;
		}
		///<summary>
		/// Method to persist the current DBDelAddressCode record to the database.
		/// Query executed uses SqlClient paramters of the form @paramName, built using writableFields FieldManager.
		/// See Also: <seealso cref='DebuggerStepThroughAttribute'/>
		///</summary>
		///<exception cref="EvolutionDatabaseException">Thrown if db connection is null or closed.</exception>
		[DebuggerStepThrough]
		public void Insert()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblDelAddressCode");
			// Create Command
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder commandText = new StringBuilder();
			// Build command text						
			commandText.Append("insert into [_etblDelAddressCode] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) commandText.Append("\t ");
				else commandText.Append("\t,");
				commandText.Append(fieldName + "\n");
				first = false;
			}			
			commandText.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first) commandText.Append("\t @");
				else commandText.Append("\t,@");
				commandText.Append(fieldName + "\n");
				first = false;
			}												
			commandText.Append(")\nselect scope_identity() ");						
			command.CommandText = commandText.ToString();
			// set the params
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate) command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}					
			// Do insert and default primary key
			if (conn == null) throw new EvolutionDatabaseException("Record (_etblDelAddressCode) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;	
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDDELADDRESSCODE] = Convert.ToInt32(command.ExecuteScalar());
		}					
		///<summary>
		/// Method to persist changes to the current DBDelAddressCode record to the database.
		/// Query executed uses SqlClient paramters of the form @paramName, built using modifiedFields FieldManager.
		/// See Also: <seealso cref='DebuggerStepThroughAttribute'/>
		///</summary>
		///<exception cref="EvolutionDatabaseException">Thrown if db connection is null or closed.</exception>
		[DebuggerStepThrough]
		public void Update()
		{		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblDelAddressCode");
			// bail, just for fun	
			if (modifiedFields.Count == 0) return;
			// Create Command
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder commandText = new StringBuilder();
			// Build command text						
			commandText.Append("update [_etblDelAddressCode] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first) commandText.Append("\t ");
				else commandText.Append("\t,");
				commandText.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}	
			// Build the where clause
			commandText.Append(@"where ");
			commandText.Append("IDDelAddressCode = @IDDelAddressCode\n");
			command.CommandText = commandText.ToString();
			// set the params
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate) command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}	
			command.Parameters.AddWithValue("@" + "IDDelAddressCode", fields[IDDELADDRESSCODE]);
			// Do update		
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;	
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();			

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}								

		///<summary>						
		/// PK: Primary key, identity field from the database.
		///</summary>
		public int IDDelAddressCode
		{
			get {return ((int) readOnlyFields[IDDELADDRESSCODE]);}   
			set {readOnlyFields[IDDELADDRESSCODE] = value;}
		}
		///<summary>						
		/// From database field:'cDelAddressCode', table:'_etblDelAddressCode'.
		///</summary>
		public string cDelAddressCode
		{
			get {return ((string) fields[CDELADDRESSCODE]);}
			set 
			{
				if (value == null) {fields[CDELADDRESSCODE] = string.Empty; return;}
				if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddressCode' in table '_etblDelAddressCode' accepts a maximum character length of 20.");
				fields[CDELADDRESSCODE] = value;
			}
		}
		///<summary>						
		/// From database field:'cDescription', table:'_etblDelAddressCode'.
		///</summary>
		public string cDescription
		{
			get {return ((string) fields[CDESCRIPTION]);}
			set 
			{
				if (value == null) {fields[CDESCRIPTION] = string.Empty; return;}
				if (value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblDelAddressCode' accepts a maximum character length of 100.");
				fields[CDESCRIPTION] = value;
			}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _etblDelAddressCode_iBranchID
		{
			get {return (int)fields[_ETBLDELADDRESSCODE_IBRANCHID];}
			set {fields[_ETBLDELADDRESSCODE_IBRANCHID] = value;}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public DateTime _etblDelAddressCode_dCreatedDate
		{
			get {return (DateTime.Equals(fields[_ETBLDELADDRESSCODE_DCREATEDDATE], DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_ETBLDELADDRESSCODE_DCREATEDDATE]);}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public DateTime _etblDelAddressCode_dModifiedDate
		{
			get {return (DateTime.Equals(fields[_ETBLDELADDRESSCODE_DMODIFIEDDATE], DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_ETBLDELADDRESSCODE_DMODIFIEDDATE]);}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _etblDelAddressCode_iCreatedBranchID
		{
			get {return (int)fields[_ETBLDELADDRESSCODE_ICREATEDBRANCHID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _etblDelAddressCode_iModifiedBranchID
		{
			get {return (int)fields[_ETBLDELADDRESSCODE_IMODIFIEDBRANCHID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _etblDelAddressCode_iCreatedAgentID
		{
			get {return (int)fields[_ETBLDELADDRESSCODE_ICREATEDAGENTID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _etblDelAddressCode_iModifiedAgentID
		{
			get {return (int)fields[_ETBLDELADDRESSCODE_IMODIFIEDAGENTID];}
		}
		///<summary>
		/// Overloaded method from ICloneable interface, returns an object clone of this one.		
		///</summary>
		///<returns>
		/// DBDelAddressCode.
		///</returns>		
		public override object Clone()
		{
			DBDelAddressCode record = ((DBDelAddressCode)this.MemberwiseClone());
			record.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			record.mapFieldManager();
			return record; 
		}

	}
}
