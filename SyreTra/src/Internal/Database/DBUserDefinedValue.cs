using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using se = System.Diagnostics.Trace;
using SyreTra.Internal;

namespace SyreTra.Internal.Database {
/// <summary>
/// Wraps the _etblUserHistLink table in the SQL Server database.
/// </summary>
internal class DBUserDefinedValue : RecordWrapperBase, ICacheable
{
	public const string TABLENAME	= "_etblUserHistLink";
	public const string IDUSERHISTLINK	= "idUserHistLink";
	public const string USERDICTID	= "UserDictID";
	public const string TABLEID	= "TableID";
	public const string USERVALUE	= "UserValue";
	public const string LASTMODIFIEDDATE	= "LastModifiedDate";
	public const string _ETBLUSERHISTLINK_IBRANCHID	= "_etblUserHistLink_iBranchID";
	public const string _ETBLUSERHISTLINK_DCREATEDDATE	= "_etblUserHistLink_dCreatedDate";
	public const string _ETBLUSERHISTLINK_DMODIFIEDDATE	= "_etblUserHistLink_dModifiedDate";
	public const string _ETBLUSERHISTLINK_ICREATEDBRANCHID	= "_etblUserHistLink_iCreatedBranchID";
	public const string _ETBLUSERHISTLINK_IMODIFIEDBRANCHID	= "_etblUserHistLink_iModifiedBranchID";
	public const string _ETBLUSERHISTLINK_ICREATEDAGENTID	= "_etblUserHistLink_iCreatedAgentID";
	public const string _ETBLUSERHISTLINK_IMODIFIEDAGENTID	= "_etblUserHistLink_iModifiedAgentID";

	#region Constructors

	public DBUserDefinedValue()
	{

		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedValue");

		fieldManager.Declare(	IDUSERHISTLINK,	0L);
		fieldManager.Declare(	USERDICTID,	0);
		fieldManager.Declare(	TABLEID,	0L);
		fieldManager.Declare(	USERVALUE,	String.Empty);
		fieldManager.Declare(	LASTMODIFIEDDATE,	Defaults.NullDate);
		fieldManager.Declare(	_ETBLUSERHISTLINK_IBRANCHID,	0);

		fieldManager.Declare(	_ETBLUSERHISTLINK_DCREATEDDATE,	Defaults.NullDate);
		fieldManager.Declare(	_ETBLUSERHISTLINK_DMODIFIEDDATE,	Defaults.NullDate);
		fieldManager.Declare(	_ETBLUSERHISTLINK_ICREATEDBRANCHID,	0);
		fieldManager.Declare(	_ETBLUSERHISTLINK_IMODIFIEDBRANCHID,	0);
		fieldManager.Declare(	_ETBLUSERHISTLINK_ICREATEDAGENTID,	0);
		fieldManager.Declare(	_ETBLUSERHISTLINK_IMODIFIEDAGENTID,	0);

		fieldManager.Declare(	IDUSERHISTLINK,	0L, true);
		tableName = TABLENAME;
		branchIDFieldName = _ETBLUSERHISTLINK_IBRANCHID;
	}


	/// <summary>
	/// Create and populate a UserDefinedValue object, using the given primary key.
	/// </summary>
	/// <param name="idUserHistLink"></param>
	/// <returns></returns>
	public static DBUserDefinedValue GetRecord(long idUserHistLink) 
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedValue from PK");

		if (idUserHistLink == 0) throw new EvolutionDatabaseException("Cannot instantiate UserDefinedValue with idUserHistLink == 0");
	
		DBUserDefinedValue dbUserDefinedValue = new DBUserDefinedValue();
		dbUserDefinedValue.Get(idUserHistLink);
		return dbUserDefinedValue;
	}
	#endregion
	#region public Get
	/// <summary>
	/// Retrieve a record from the database using the primary key.
	/// </summary>
	/// <param name="idUserHistLink"></param>
	public override void Get(long idUserHistLink)
	{
		string criteria = null;
		criteria = String.Format(@"
				idUserHistLink = {0} 
			", idUserHistLink);
		Get(criteria);
	}

	/// <summary>
	/// Retrieve the first record found which matches the given criteria.
	///
	/// If no rows are retrieved, a EvolutionDatabaseException is thrown.
	/// </summary>
	/// <param name="criteria"></param>
	public override void Get(string criteria)
	{

		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblUserHistLink");

		SqlConnection conn = dbConn;

		SqlCommand comm = new SqlCommand("select top 1 * from [_etblUserHistLink] where ", conn);

		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (String.IsNullOrEmpty(criteria))	throw new EvolutionException("Cannot retrieve _etblUserHistLink record without criteria");

		comm.CommandText += criteria;

		// check that the connection is viable
		if (conn == null) throw new EvolutionDatabaseException("Record (_etblUserHistLink) cannot be retrieved: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed) conn.Open();
		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

		// Retrieve one row only
		SqlDataReader dr = comm.ExecuteReader(CommandBehavior.SingleRow);
		if (!dr.HasRows)
		{
			dr.Close();
			throw new EvolutionDatabaseException("UserDefinedValue record with '{0}' was not found.", criteria.Trim());
		}
		try 
		{
			dr.Read();
			readFields(dr);
		} finally 
		{
			dr.Close();
		}
	}

	#endregion
	#region public static GetID
	
	/// <summary>
	/// Retrieve the first ID record found which matches the given criteria.
	/// Returns -1 if no rows are retrieved.
	/// </summary>
	/// <param name="criteria"></param>
	[System.Diagnostics.DebuggerStepThrough()]
	public static long GetID(string criteria)
	{
		return GetID(String.Empty, criteria, string.Empty);
	}
	
	/// <summary>
	/// Retrieve the first ID record found which matches the given criteria.
	/// Returns -1 if no rows are retrieved.
	/// </summary>
	/// <param name="joins"></param>
	/// <param name="filters"></param>
	/// <param name="order"></param>
	[System.Diagnostics.DebuggerStepThrough()]
	public static long GetID(string joins, string filters, string order)
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUserHistLink");

		SqlConnection conn = dbConn;

		SqlCommand comm = new SqlCommand("select top 1 idUserHistLink from [_etblUserHistLink] core " +  
			joins +  
			(filters.Length > 0 ? " where " + filters : string.Empty) + 
			(order.Length > 0 ? " order by " + order : string.Empty) +  
			string.Empty, conn);

		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// check that the connection is viable
		if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

		object objID = null;

		if (conn.State == ConnectionState.Closed) conn.Open();
		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

		// do the query for the single ID
		objID = comm.ExecuteScalar();
		if (objID == null)
		{
			return -1;
		}
		else
		{
			return Convert.ToInt64(objID);
		}
	}

	#endregion
	#region public static List
	
	/// <summary>
	/// Retrieve the a list of ID fields which matches the given criteria.
	/// If no rows are retrieved, an empty datatable is returned.
	/// </summary>
	/// <param name="joins"></param>
	/// <param name="filters"></param>
	[System.Diagnostics.DebuggerStepThrough()]
	public static DataTable List(string joins, string filters)
	{
		return List(joins, filters, string.Empty);
	}
	
	
	
	/// <summary>
	/// Retrieve the a list of ID fields which matches the given criteria.
	/// If no rows are retrieved, an empty datatable is returned.
	/// </summary>
	/// <param name="joins"></param>
	/// <param name="filters"></param>
	/// <param name="order"></param>
	[System.Diagnostics.DebuggerStepThrough()]
	public static DataTable List(string joins, string filters, string order)
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblUserHistLink");

		SqlConnection conn = dbConn;

		SqlCommand comm = new SqlCommand("select * from [_etblUserHistLink] core " + 
			joins +  
			(filters.Length > 0 ? " where " + filters : string.Empty) + 
			(order.Length > 0 ? " order by " + order : string.Empty) +  
			string.Empty, conn);

		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		SqlDataAdapter da = new SqlDataAdapter();
		DataTable dt = new DataTable();

		da.SelectCommand = comm;

		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

		da.Fill(dt);
		return dt;
	}

	#endregion
	#region public Insert

	/// <summary>
	/// Insert this _etblUserHistLink record into the database.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public void Insert()
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUserHistLink");

		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder comBuilder = new StringBuilder();

		comBuilder.Append("insert into [_etblUserHistLink] (\n");
		bool firstComma = true;
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (firstComma) 
				comBuilder.Append("\t ");
			else
				comBuilder.Append("\t,");
			comBuilder.Append(fieldName + "\n");
			firstComma = false;
		}

		comBuilder.Append(")\nvalues (\n");
		firstComma = true;
		foreach (string fieldName in writableFields.FieldNames)
		{
			if (firstComma) 
				comBuilder.Append("\t @");
			else
				comBuilder.Append("\t,@");
			comBuilder.Append(fieldName + "\n");
			firstComma = false;
		}

		comBuilder.Append(")\nselect scope_identity() ");
		comm.CommandText = comBuilder.ToString();

		foreach (string fieldName in writableFields.FieldNames)
		{
			// Convert c-sharp dates to DBNull if NullDate constant has been set
			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				comm.Parameters.AddWithValue ("@" + fieldName, DBNull.Value);
			else
				comm.Parameters.AddWithValue ("@" + fieldName, fields[fieldName]);
		}


		// check that the connection is viable
		if (conn == null) throw new EvolutionDatabaseException("Record (_etblUserHistLink) cannot be inserted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed) conn.Open();
		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		rawFields[IDUSERHISTLINK] = Convert.ToInt64(comm.ExecuteScalar());
	
	}

	#endregion
	#region public Update
	/// <summary>
	/// Update this _etblUserHistLink record in the database.
	/// All fields for this record are written back to the database, 
	/// so great care must be taken to ensure that both the correct
	/// primary key fields are being used and that there has been
	/// no modification to this record between reading it and updating it.
	///
	/// Good practice is to get a fresh instance of this record
	/// immediately before updating the record.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public void Update()
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblUserHistLink");

		// don't need to update anything
		if (modifiedFields.Count == 0) 
		{
			return;
		}
		SqlConnection conn = DatabaseContext.DBConnection;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder comBuilder = new StringBuilder();

		comBuilder.Append("update [_etblUserHistLink] set\n");
		bool firstComma = true;
		foreach (string fieldName in modifiedFields.FieldNames)
		{
			if (firstComma) 
				comBuilder.Append("\t ");
			else
				comBuilder.Append("\t,");
			comBuilder.Append(fieldName + " = @" + fieldName + "\n");
			firstComma = false;
		}

		comBuilder.Append(@"where ");
		comBuilder.Append("idUserHistLink = @idUserHistLink\n");
		comm.CommandText = comBuilder.ToString();

		foreach (string fieldName in modifiedFields.FieldNames)
		{
			// Convert c-sharp dates to DBNull if NullDate constant has been set
			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				comm.Parameters.AddWithValue ("@" + fieldName, DBNull.Value);
			else
				comm.Parameters.AddWithValue ("@" + fieldName, fields[fieldName]);
		}

		comm.Parameters.AddWithValue("@idUserHistLink", fields[IDUSERHISTLINK]);

		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
		if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed) conn.Open();
		
		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(comm);
		else
			if (comm.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		
	}
	#endregion
	#region public Delete


	/// <summary>
	/// Delete this _etblUserHistLink record from the database.
	/// To ensure that the correct record is removed, no matter what changes have been made 
	/// to this record, only the original primary keys are used in the delete statement.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public void Delete()
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblUserHistLink");

		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		StringBuilder comBuilder = new StringBuilder();

		comBuilder.Append(@"delete from [_etblUserHistLink] where ");
		bool firstAnd = true;
		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			if (!firstAnd) 
				comBuilder.Append("\n\t and ");
			comBuilder.Append(fieldName + " = @" + fieldName + "\n");
			firstAnd = false;
		}

		comm.CommandText = comBuilder.ToString();

		foreach (string fieldName in readOnlyFields.FieldNames)
		{
			comm.Parameters.AddWithValue ("@" + fieldName, fields[fieldName]);
		}


		// check that the connection is viable
		if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed) conn.Open();
		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// do the delete
		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(comm);
		else
			if (comm.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		
	}
	
	/// <summary>
	/// Delete the given _etblUserHistLink record from the database.
	/// To ensure that the correct record is removed, no matter what changes have been made 
	/// to this record, only the original primary keys are used in the delete statement.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public static void Delete(long idUserHistLink)
	{
		se.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblUserHistLink");

		SqlConnection conn = dbConn;
		SqlCommand comm = new SqlCommand("", conn);

		comm.CommandText = @"delete from [_etblUserHistLink] 
				where idUserHistLink = @idUserHistLink ";

		comm.Parameters.AddWithValue("@idUserHistLink", idUserHistLink);

		// check that the connection is viable
		if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed) conn.Open();
		// associate any transaction that exists
		if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			
		comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// do the delete
		if (Defaults.OutputSqlToStream)
			Defaults.AddCommandToStream(comm);
		else
			if (comm.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException ("No records affected! The original record has probably been removed.");
			}
		
	}
	#endregion

	#region Column Properties

	#region idUserHistLink

	/// <summary>
	/// Primary key.
	///
	///  Gets the value of idUserHistLink
	/// </summary>
	public	long	idUserHistLink
	{
		get
		{

			return Convert.ToInt64(readOnlyFields[IDUSERHISTLINK]);
		}
		set { readOnlyFields[IDUSERHISTLINK] = value; }
	}
	#endregion

	#region UserDictID

	public	int	UserDictID
	{
		get { return (int)fields[USERDICTID];}
		set
		{
			fields[USERDICTID] = value; 
		}
	}
	#endregion

	#region TableID

	public	long	TableID
	{
		get { return Convert.ToInt64(fields[TABLEID]);}
		set
		{
			fields[TABLEID] = value; 
		}
	}
	#endregion

	#region UserValue

	public	string	UserValue
	{
		get { return (string)fields[USERVALUE];}
		set
		{
			if (value == null)
				fields[USERVALUE] = String.Empty;
			else
			{
				if (value.Length > 1024) throw new EvolutionDatabaseException("Property value could not be set. Database field 'UserValue' in table '_etblUserHistLink' accepts a maximum character length of 1024.");
				fields[USERVALUE] = value; 
			}
		}
	}
	#endregion

	#region LastModifiedDate

	public	DateTime	LastModifiedDate
	{
		get { 
			if (fields[LASTMODIFIEDDATE] == System.DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[LASTMODIFIEDDATE];
		}
		set
		{
			fields[LASTMODIFIEDDATE] = value; 
		}
	}
	#endregion

	#region _etblUserHistLink_iBranchID

	public	int	_etblUserHistLink_iBranchID
	{
		get { return (int)fields[_ETBLUSERHISTLINK_IBRANCHID];}
		set
		{
			fields[_ETBLUSERHISTLINK_IBRANCHID] = value; 
		}
	}
	#endregion

	#region _etblUserHistLink_dCreatedDate

	public	DateTime	_etblUserHistLink_dCreatedDate
	{
		get { 
			if (fields[_ETBLUSERHISTLINK_DCREATEDDATE] == System.DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[_ETBLUSERHISTLINK_DCREATEDDATE];
		}
	}
	#endregion

	#region _etblUserHistLink_dModifiedDate

	public	DateTime	_etblUserHistLink_dModifiedDate
	{
		get { 
			if (fields[_ETBLUSERHISTLINK_DMODIFIEDDATE] == System.DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[_ETBLUSERHISTLINK_DMODIFIEDDATE];
		}
	}
	#endregion

	#region _etblUserHistLink_iCreatedBranchID

	public	int	_etblUserHistLink_iCreatedBranchID
	{
		get { return (int)fields[_ETBLUSERHISTLINK_ICREATEDBRANCHID];}
	}
	#endregion

	#region _etblUserHistLink_iModifiedBranchID

	public	int	_etblUserHistLink_iModifiedBranchID
	{
		get { return (int)fields[_ETBLUSERHISTLINK_IMODIFIEDBRANCHID];}
	}
	#endregion

	#region _etblUserHistLink_iCreatedAgentID

	public	int	_etblUserHistLink_iCreatedAgentID
	{
		get { return (int)fields[_ETBLUSERHISTLINK_ICREATEDAGENTID];}
	}
	#endregion

	#region _etblUserHistLink_iModifiedAgentID

	public	int	_etblUserHistLink_iModifiedAgentID
	{
		get { return (int)fields[_ETBLUSERHISTLINK_IMODIFIEDAGENTID];}
	}
	#endregion

	#endregion

	#region ICloneable methods 
	
	/// <summary>
	/// Creates a copy of the current DBUserDefinedValue object.
	/// </summary>
	/// <returns>A copy of the DBUserDefinedValue object.</returns>
	public override object Clone()
	{
		DBUserDefinedValue clone = MemberwiseClone() as DBUserDefinedValue;
		clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
		clone.mapFieldManager();
		return clone;
	}	
	#endregion 


}
}
