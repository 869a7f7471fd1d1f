namespace SyreTra.Internal.Database
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using SyreTra;
using SyreTra.Internal.Database;
#if !NETCF3
using System.Drawing.Design;
using System.Windows.Forms.Design;
#endif


/// <summary>
/// SqlRecord class for _rtblCompetitor
/// </summary>
internal class DBCompetitor : RecordWrapperBase, ICacheable
{
	#region Field names
	public const string TABLENAME = "_rtblCompetitor";
	public const string IDCOMPETITOR = "idCompetitor";
	public const string CCOMPANYNAME = "cCompanyName";
	public const string CDESCRIPTION = "cDescription";
	public const string _RTBLCOMPETITOR_IBRANCHID = "_rtblCompetitor_iBranchID";
	public const string _RTBLCOMPETITOR_DCREATEDDATE = "_rtblCompetitor_dCreatedDate";
	public const string _RTBLCOMPETITOR_DMODIFIEDDATE = "_rtblCompetitor_dModifiedDate";
	public const string _RTBLCOMPETITOR_ICREATEDBRANCHID = "_rtblCompetitor_iCreatedBranchID";
	public const string _RTBLCOMPETITOR_IMODIFIEDBRANCHID = "_rtblCompetitor_iModifiedBranchID";
	public const string _RTBLCOMPETITOR_ICREATEDAGENTID = "_rtblCompetitor_iCreatedAgentID";
	public const string _RTBLCOMPETITOR_IMODIFIEDAGENTID = "_rtblCompetitor_iModifiedAgentID";
	#endregion

	#region Constructors

#region Default constructor
	/// <summary>
	/// Default constructor
	/// </summary>
	public DBCompetitor()
	{
		
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Competitor");
		fieldManager.Declare(IDCOMPETITOR, 0);
		fieldManager.Declare(CCOMPANYNAME, string.Empty);
		fieldManager.Declare(CDESCRIPTION, string.Empty);
		fieldManager.Declare(_RTBLCOMPETITOR_IBRANCHID, 0);
		fieldManager.Declare(_RTBLCOMPETITOR_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RTBLCOMPETITOR_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RTBLCOMPETITOR_ICREATEDBRANCHID, 0);
		fieldManager.Declare(_RTBLCOMPETITOR_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(_RTBLCOMPETITOR_ICREATEDAGENTID, 0);
		fieldManager.Declare(_RTBLCOMPETITOR_IMODIFIEDAGENTID, 0);
		fieldManager.Declare(IDCOMPETITOR, 0, true);

		tableName = TABLENAME;
		branchIDFieldName = _RTBLCOMPETITOR_IBRANCHID;
	}
#endregion

#region Overloaded constructor
	/// <summary>
	/// Get a new instance of DBCompetitor.
	/// </summary>
	public static DBCompetitor GetRecord(int idCompetitor)
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Competitor from PK");
		if (idCompetitor == 0) throw new EvolutionDatabaseException("Cannot instantiate Competitor with idCompetitor == 0");
		
		DBCompetitor record = new DBCompetitor();
		record.Get(idCompetitor);
		return record;
	}
#endregion

	#endregion

	#region Methods
	#region Public

#region Get method

#region Get by primary key
	/// <summary>
	/// Retrieves a single record from database based on the criteria provided.
	/// </summary>
	/// <param name="idCompetitor">idCompetitor</param>
	public override void Get(int idCompetitor) 
	{
		string criteria = null;
		criteria = string.Format("\r\n\t\t\t\tidCompetitor = {0} \r\n\t\t\t", idCompetitor);
		Get(criteria);
	}
#endregion

#region Get by column values
	/// <summary>
	/// Retrieves a single record from database based on the criteria provided.
	/// </summary>
	public override void Get(string criteria)
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCompetitor");
		
		SqlConnection conn = dbConn;

		StringBuilder cmdText = new StringBuilder();
		cmdText.Append("select top 1 * from [_rtblCompetitor] where ");
		SqlCommand cmd = new SqlCommand(cmdText.ToString(), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// Check that the lookup criteria haven't been omitted
		if (string.IsNullOrEmpty(criteria))
			throw new EvolutionException("Cannot retrieve _rtblCompetitor record without criteria");
		
		cmd.CommandText += criteria;

		if (conn == null)
			throw new EvolutionDatabaseException("Record (_rtblCompetitor) cannot be retrieved: database connection has not been initialised.");

		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
		if (!dr.HasRows)
		{
			dr.Close();
			throw new EvolutionDatabaseException("Competitor record with '{0}' was not found.", criteria.Trim());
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

#endregion

#region GetID method
	/// <summary>
	/// Creates a String expression designed to search the database for a particular record, 
	/// based on the criteria applied - then returns the ID of the record found. If no record is 
	/// found, -1 is returned. 
	/// This method may be used to check for the existance of a valid record.
	/// </summary>
	 [System.Diagnostics.DebuggerStepThrough()]public static int GetID(string criteria) 
	{ 
		return GetID(string.Empty, criteria, string.Empty);
	}

	[System.Diagnostics.DebuggerStepThrough()]public static int GetID(string joins, string filters, string order) 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCompetitor");
		
		SqlConnection conn = dbConn;
		StringBuilder cmdText = new StringBuilder();
		cmdText.Append("select top 1 idCompetitor from [_rtblCompetitor] core ");
		cmdText.Append(joins);
			
		if (filters.Length > 0)
			cmdText.Append(" where " + filters);
		
		if (order.Length > 0)
			cmdText.Append(" order by " + order);
			
		SqlCommand cmd = new SqlCommand(cmdText.ToString(), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		
		object id = null;

		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		id = cmd.ExecuteScalar();
		
		if (id == null)
		{
			return -1;
		}
		else
		{
			return (int)id;
		}
	}
#endregion


#region List method
	[System.Diagnostics.DebuggerStepThrough()]public static DataTable List(string joins, string filters) 
	{
		return List(joins, filters, string.Empty);
	}

	[System.Diagnostics.DebuggerStepThrough()]public static DataTable List(string joins, string filters, string order) 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCompetitor");
		
		SqlConnection conn = dbConn;
		StringBuilder cmdText = new StringBuilder();
		cmdText.Append("select * from [_rtblCompetitor] core ");
		cmdText.Append(joins);
		
		if (filters.Length > 0)
			cmdText.Append(" where " + filters);
		
		if (order.Length > 0)
			cmdText.Append(" order by " + order);

		SqlCommand cmd = new SqlCommand(cmdText.ToString(), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
		SqlDataAdapter adapter = new SqlDataAdapter();
		DataTable dt = new DataTable();
		adapter.SelectCommand = cmd;

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		adapter.Fill(dt);

		return dt;
	}
#endregion

#region Insert method
	/// <summary>
	/// Inserts a new record
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]public void Insert() 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCompetitor");
		
		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);
		StringBuilder cmdText = new StringBuilder();

		cmdText.Append("insert into [_rtblCompetitor] (\n");
		bool first = true;
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (first) cmdText.Append("\t "); else cmdText.Append("\t,");
			cmdText.Append(fieldName + "\n");
			first = false;
		}
		
		cmdText.Append(")\nvalues (\n");
		first = true;
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (first) cmdText.Append("\t @"); else cmdText.Append("\t,@");
			cmdText.Append(fieldName + "\n");
			first = false;
		}
		
		cmdText.Append(")\nselect scope_identity() ");

		cmd.CommandText = cmdText.ToString();
		
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
			else
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record (_rtblCompetitor) cannot be inserted: database connection has not been initialised.");
		
		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		rawFields[IDCOMPETITOR] = Convert.ToInt32(cmd.ExecuteScalar());
}
#endregion

#region Update method (loaded object)
	/// <summary>
	/// Saves changes to existing record.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]public void Update() 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCompetitor");

		// If no fields have been modified, this is a meaningless operation
		if (modifiedFields.Count == 0) return;

		SqlConnection conn = DatabaseContext.DBConnection;
		SqlCommand cmd = new SqlCommand("", conn);
		StringBuilder cmdText = new StringBuilder();
				
		cmdText.Append("update [_rtblCompetitor] set\n");

		bool first = true;
		foreach (string fieldName in modifiedFields.FieldNames)
		{
			if (first) cmdText.Append("\t "); else cmdText.Append("\t,");
			cmdText.Append(fieldName + " = @" + fieldName + "\n");
			first = false;
		}
		
		cmdText.Append("where ");
		cmdText.Append("idCompetitor = @idCompetitor\n");
			
		cmd.CommandText = cmdText.ToString();
		
		foreach (string fieldName in modifiedFields.FieldNames)
		{
			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
			else
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}
		cmd.Parameters.AddWithValue("@idCompetitor", fields[IDCOMPETITOR]);

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}
#endregion

#region Delete methods

#region instance
	[System.Diagnostics.DebuggerStepThrough()]public void Delete() 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitor");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);

		StringBuilder cmdText = new StringBuilder();
		cmdText.Append("delete from [_rtblCompetitor] where ");
		bool firstField = true;
		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			if (!firstField) cmdText.Append("\n\t and ");
			cmdText.Append(fieldName + " = @" + fieldName + "\n");
			firstField = false;
		}

		cmd.CommandText = cmdText.ToString();
		
		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}
#endregion

#region Static method
	/// <summary>
	/// Deletes a single record based on the primary key provided.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]public static void Delete(int idCompetitor) 
	{
		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitor");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);

		cmd.CommandText = "delete from [_rtblCompetitor] \r\n\t\t\t\twhere idCompetitor = @idCompetitor ";
		
		cmd.Parameters.AddWithValue("@idCompetitor", idCompetitor);

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;

		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}
#endregion

#endregion
	#endregion
	#endregion

	#region Properties

#region idCompetitor
	public int idCompetitor 
	{
		get 
		{
			return (int) readOnlyFields[IDCOMPETITOR];
		}
		set 
		{
			readOnlyFields[IDCOMPETITOR] = value;
		}
	}
#endregion

#region cCompanyName
	public string cCompanyName
	{
		get 
		{
			return (string) fields[CCOMPANYNAME];	
		}

		set 
		{ 
    		if (value == null)
    		{
    			fields[CCOMPANYNAME] = string.Empty;
    			return;
    		}
			else if (value.Length > 50) 
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCompanyName' in table '_rtblCompetitor' accepts a maximum character length of 50.");

			
			fields[CCOMPANYNAME] = value;
		}
	}

#endregion

#region cDescription
	public string cDescription
	{
		get 
		{
			return (string) fields[CDESCRIPTION];	
		}

		set 
		{ 
    		if (value == null)
    		{
    			fields[CDESCRIPTION] = string.Empty;
    			return;
    		}
			else if (value.Length > 100) 
				throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblCompetitor' accepts a maximum character length of 100.");

			
			fields[CDESCRIPTION] = value;
		}
	}

#endregion

#region _rtblCompetitor_iBranchID
	public int _rtblCompetitor_iBranchID
	{
		get 
		{
			return (int) fields[_RTBLCOMPETITOR_IBRANCHID];	
		}

		set 
		{ 
			fields[_RTBLCOMPETITOR_IBRANCHID] = value;
		}
	}

#endregion

#region _rtblCompetitor_dCreatedDate
	public DateTime _rtblCompetitor_dCreatedDate
	{
		get 
		{
			if (fields[_RTBLCOMPETITOR_DCREATEDDATE] == System.DBNull.Value)
				return Defaults.NullDate;

			return (DateTime) fields[_RTBLCOMPETITOR_DCREATEDDATE];	

		}
	}

#endregion

#region _rtblCompetitor_dModifiedDate
	public DateTime _rtblCompetitor_dModifiedDate
	{
		get 
		{
			if (fields[_RTBLCOMPETITOR_DMODIFIEDDATE] == System.DBNull.Value)
				return Defaults.NullDate;

			return (DateTime) fields[_RTBLCOMPETITOR_DMODIFIEDDATE];	

		}
	}

#endregion

#region _rtblCompetitor_iCreatedBranchID
	public int _rtblCompetitor_iCreatedBranchID
	{
		get 
		{
			return (int) fields[_RTBLCOMPETITOR_ICREATEDBRANCHID];	
		}
	}

#endregion

#region _rtblCompetitor_iModifiedBranchID
	public int _rtblCompetitor_iModifiedBranchID
	{
		get 
		{
			return (int) fields[_RTBLCOMPETITOR_IMODIFIEDBRANCHID];	
		}
	}

#endregion

#region _rtblCompetitor_iCreatedAgentID
	public int _rtblCompetitor_iCreatedAgentID
	{
		get 
		{
			return (int) fields[_RTBLCOMPETITOR_ICREATEDAGENTID];	
		}
	}

#endregion

#region _rtblCompetitor_iModifiedAgentID
	public int _rtblCompetitor_iModifiedAgentID
	{
		get 
		{
			return (int) fields[_RTBLCOMPETITOR_IMODIFIEDAGENTID];	
		}
	}

#endregion

	
#region Clone
	public override Object Clone()
	{
		DBCompetitor cloned = this.MemberwiseClone() as DBCompetitor;
		cloned.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
		cloned.mapFieldManager();
		return cloned;
	}
#endregion

	#endregion

}
}
