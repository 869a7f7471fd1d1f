using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	///<summary>
	///Wrapper class for the DocLinks database table.<p>
	///Holds object layer mappings to the underlying database schema with support for basic configurations, retrieving, inserting and updating database records within this system. For more information please see the base class <see cref='BOCore.RecordWrapperBase'/></p>
	///</summary>	
	internal class DBOpportunityDocLinks: RecordWrapperBase, ICacheable
	{
		///<summary>
		/// Constant containing the name of the underlying database table.
		///</summary> 
		public const string TABLENAME = "_rtblOpportunityDocLinks"; 
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>   
		public const string IDDOCLINKS = "IDDocLinks";   
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>    
		public const string IDOCSTOREID = "iDocStoreID";  
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>    
		public const string ILINKSOURCE = "iLinkSource";  
		///<summary>
		/// Constant containing the name of the underlying database field.
		///</summary>    
		public const string ILINKID = "iLinkID";                 
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_IBRANCHID = "_rtblOpportunityDocLinks_iBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE = "_rtblOpportunityDocLinks_dCreatedDate";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE = "_rtblOpportunityDocLinks_dModifiedDate";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID = "_rtblOpportunityDocLinks_iCreatedBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID = "_rtblOpportunityDocLinks_iModifiedBranchID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID = "_rtblOpportunityDocLinks_iCreatedAgentID";
		///<summary>
		/// Utility field for Evolution internal use, do not update this field.
		///</summary>	
		public const string _RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID = "_rtblOpportunityDocLinks_iModifiedAgentID";

		///<summary>
		///Constructor for DBOpportunityDocLinks.
		///Instantiates a fieldmanager, declares fields, sets record specific properties.
		///</summary>
		public DBOpportunityDocLinks() : base()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityDocLinks");
			fieldManager.Declare(IDDOCLINKS, 0);                          
			fieldManager.Declare(IDOCSTOREID, 0);                
			fieldManager.Declare(ILINKSOURCE, 0);      
			fieldManager.Declare(ILINKID, 0);      
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_IBRANCHID, 0);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE, Defaults.NullDate);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE, Defaults.NullDate);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID, 0);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID, 0);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID, 0);   
			fieldManager.Declare(_RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID, 0);   
			fieldManager.Declare(IDDOCLINKS, 0, true); 	     
			tableName = TABLENAME;
			branchIDFieldName = _RTBLOPPORTUNITYDOCLINKS_IBRANCHID;			              
		}
		
		///<summary>
		/// Overloaded method to instantiate a new DBOpportunityDocLinks and load a specified record using the primary key.
		///</summary>
		///<param name = "iDDocLinks">Located in database table'_rtblOpportunityDocLinks', Database field:'IDDocLinks'.</param>
		public static DBOpportunityDocLinks GetRecord(int iDDocLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityDocLinks from PK");
			if (iDDocLinks == 0) throw new EvolutionDatabaseException("Cannot instantiate OpportunityDocLinks with iDDocLinks == 0");
			DBOpportunityDocLinks _instance = new DBOpportunityDocLinks();
			_instance.Get(iDDocLinks);
			return _instance;
		}
		/// <summary>
		/// Overload which will get the record specified by the primary key.
		/// </summary>
		/// <param name="iDDocLinks">Located in database table'_rtblOpportunityDocLinks', Database field:'IDDocLinks'.</param>
		public override void Get(int iDDocLinks)
		{    
			string criteria = null;
			criteria = string.Format(@"
				IDDocLinks = {0} 
			", iDDocLinks);
			Get(criteria);  
		}
		/// <summary>
		/// Overload which will get the record specified by a custom criteria.
		/// <param name="criteria">Sql statement: "SELECT IDCUSTOMER FROM _ETBLCUSTOMER WHERE CCUSTOMER LIKE 'AE%' "</param>
		/// </summary>
		public override void Get(string criteria)
		{
			// Create Command
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunityDocLinks");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("select top 1 * from [_rtblOpportunityDocLinks] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Check params
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _rtblOpportunityDocLinks record without criteria");
			command.CommandText += criteria;
			// Do the reader
			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblOpportunityDocLinks) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);		
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("OpportunityDocLinks record with '{0}' was not found.",criteria.Trim());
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunityDocLinks");
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("select top 1 IDDocLinks from [_rtblOpportunityDocLinks] core " +joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),conn); 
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunityDocLinks");
			SqlConnection conn = dbConn;
			// Setup the command and the adapter
			SqlCommand command = new SqlCommand("select * from [_rtblOpportunityDocLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn); 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();
			da.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			da.Fill(result);
			return result;
		}
		///<summary>
		/// Method to persist the current DBOpportunityDocLinks record to the database.
		/// Query executed uses SqlClient paramters of the form @paramName, built using writableFields FieldManager.
		/// See Also: <seealso cref='DebuggerStepThroughAttribute'/>
		///</summary>
		///<exception cref="EvolutionDatabaseException">Thrown if db connection is null or closed.</exception>
		[DebuggerStepThrough]
		public void Insert()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunityDocLinks");
			// Create Command
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder commandText = new StringBuilder();
			// Build command text						
			commandText.Append("insert into [_rtblOpportunityDocLinks] (\n");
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
			if (conn == null) throw new EvolutionDatabaseException("Record (_rtblOpportunityDocLinks) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;	
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDDOCLINKS] = Convert.ToInt32(command.ExecuteScalar());
		}					
		///<summary>
		/// Method to persist changes to the current DBOpportunityDocLinks record to the database.
		/// Query executed uses SqlClient paramters of the form @paramName, built using modifiedFields FieldManager.
		/// See Also: <seealso cref='DebuggerStepThroughAttribute'/>
		///</summary>
		///<exception cref="EvolutionDatabaseException">Thrown if db connection is null or closed.</exception>
		[DebuggerStepThrough]
		public void Update()
		{		
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunityDocLinks");
			// bail, just for fun	
			if (modifiedFields.Count == 0) return;
			// Create Command
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", conn);
			StringBuilder commandText = new StringBuilder();
			// Build command text						
			commandText.Append("update [_rtblOpportunityDocLinks] set\n");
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
			commandText.Append("IDDocLinks = @IDDocLinks\n");
			command.CommandText = commandText.ToString();
			// set the params
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate) command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}	
			command.Parameters.AddWithValue("@" + "IDDocLinks", fields[IDDOCLINKS]);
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
		public int IDDocLinks
		{
			get {return ((int) readOnlyFields[IDDOCLINKS]);}   
			set {readOnlyFields[IDDOCLINKS] = value;}
		}
		///<summary>						
		/// From database field:'iDocStoreID', table:'_rtblOpportunityDocLinks'.
		///</summary>
		public int iDocStoreID
		{
			get {return ((int) fields[IDOCSTOREID]);}
			set 
			{
				fields[IDOCSTOREID] = value;
			}
		}
		///<summary>						
		/// From database field:'iLinkSource', table:'_rtblOpportunityDocLinks'.
		///</summary>
		public int iLinkSource
		{
			get {return ((int) fields[ILINKSOURCE]);}
			set 
			{
				fields[ILINKSOURCE] = value;
			}
		}
		///<summary>						
		/// From database field:'iLinkID', table:'_rtblOpportunityDocLinks'.
		///</summary>
		public int iLinkID
		{
			get {return ((int) fields[ILINKID]);}
			set 
			{
				fields[ILINKID] = value;
			}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _rtblOpportunityDocLinks_iBranchID
		{
			get {return (int)fields[_RTBLOPPORTUNITYDOCLINKS_IBRANCHID];}
			set {fields[_RTBLOPPORTUNITYDOCLINKS_IBRANCHID] = value;}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public DateTime _rtblOpportunityDocLinks_dCreatedDate
		{
			get {return (DateTime.Equals(fields[_RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE], DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE]);}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public DateTime _rtblOpportunityDocLinks_dModifiedDate
		{
			get {return (DateTime.Equals(fields[_RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE], DBNull.Value) ? Defaults.NullDate : (DateTime)fields[_RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE]);}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _rtblOpportunityDocLinks_iCreatedBranchID
		{
			get {return (int)fields[_RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _rtblOpportunityDocLinks_iModifiedBranchID
		{
			get {return (int)fields[_RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _rtblOpportunityDocLinks_iCreatedAgentID
		{
			get {return (int)fields[_RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID];}
		}
		///<summary>
		/// Utility field for Evolution internal use, do not update this field!
		///</summary>		
		public int _rtblOpportunityDocLinks_iModifiedAgentID
		{
			get {return (int)fields[_RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID];}
		}
		///<summary>
		/// Overloaded method from ICloneable interface, returns an object clone of this one.		
		///</summary>
		///<returns>
		/// DBOpportunityDocLinks.
		///</returns>		
		public override object Clone()
		{
			DBOpportunityDocLinks record = ((DBOpportunityDocLinks)this.MemberwiseClone());
			record.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			record.mapFieldManager();
			return record; 
		}

	}
}
