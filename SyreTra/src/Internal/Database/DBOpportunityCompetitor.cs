/*
 * Maps one row of the _rtblOpportunityCompetitor table to an object whose column values live in
 * field collections managed by the base class's fieldManager. The constructor declares every
 * column with a typed default. Static GetRecord, or instance Get, loads a row by primary key or by
 * a raw where clause through readFields. Insert, Update and both Delete methods build
 * parameterised SQL from the writable, modified or read-only field sets. Static GetID and List run
 * ad-hoc queries against the same table. Every command enlists DatabaseContext.DBTransaction when
 * one is set, so all of them can join one shared transaction.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using SyreTra;



namespace SyreTra.Internal.Database
{
	///<summary>
	/// This object represents the properties and methods of a OpportunityCompetitor.
	///</summary>
internal class DBOpportunityCompetitor : RecordWrapperBase,  ICacheable
{
	/// <summary>
	/// Each column constant below is a key into the field collections and also the SQL column name,
	/// and Insert, Update and Delete prefix it with "@" to form the matching parameter name, so
	/// renaming one changes all three at once.
	/// </summary>
	public const string TABLENAME = "_rtblOpportunityCompetitor";
	public const string IDOPPORTUNITYCOMPETITOR = "idOpportunityCompetitor";
	public const string IOPPORTUNITYID = "iOpportunityID";
	public const string ICOMPETITORID = "iCompetitorID";
	public const string ICOMPETITORPRODUCTID = "iCompetitorProductID";
	public const string FPRICE = "fPrice";
	public const string BWONDEAL = "bWonDeal";
	public const string _RTBLOPPORTUNITYCOMPETITOR_IBRANCHID = "_rtblOpportunityCompetitor_iBranchID";
	public const string _RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE = "_rtblOpportunityCompetitor_dCreatedDate";
	public const string _RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE = "_rtblOpportunityCompetitor_dModifiedDate";
	public const string _RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID = "_rtblOpportunityCompetitor_iCreatedBranchID";
	public const string _RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID = "_rtblOpportunityCompetitor_iModifiedBranchID";
	public const string _RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID = "_rtblOpportunityCompetitor_iCreatedAgentID";
	public const string _RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID = "_rtblOpportunityCompetitor_iModifiedAgentID";
	
	#region constructors
	/// <summary>
	/// Each column is declared with a default of the exact CLR type its property casts to, so
	/// getters work on a fresh object before any row is loaded.
	/// </summary>
	public DBOpportunityCompetitor()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityCompetitor");
		//Build up the collection of fields
		// - first the read only PK
		//NB: the refs to the consts is deliberate.  Solves a problem with a compiler conflict and refactoring.
		fieldManager.Declare(IDOPPORTUNITYCOMPETITOR,0);
		// - the mandatory fields
		fieldManager.Declare(IOPPORTUNITYID,0);
		fieldManager.Declare(ICOMPETITORID,0);
		fieldManager.Declare(ICOMPETITORPRODUCTID,0);
		// The default must be 0.0, not 0: a boxed int cannot be unboxed by the (Double) cast in
		// fPrice, which would throw InvalidCastException.
		fieldManager.Declare(FPRICE,0.0);
		fieldManager.Declare(BWONDEAL,false);
		// - the read only fields
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID,0);
		// Dates start as Defaults.NullDate, which Insert and Update send to the database as DBNull
		// rather than as a real date.
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID,0);
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID,0);
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID,0);
		fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID,0);
		// override the primary key as being writable
		fieldManager.Declare(IDOPPORTUNITYCOMPETITOR, 0, true);
		tableName = TABLENAME;
		branchIDFieldName = _RTBLOPPORTUNITYCOMPETITOR_IBRANCHID;
	}
	
	public static DBOpportunityCompetitor GetRecord(int idOpportunityCompetitor)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityCompetitor from PK");
		// A zero key is rejected before any query is built or run.
		if(idOpportunityCompetitor == 0)
		{
			throw new EvolutionDatabaseException("Cannot instantiate OpportunityCompetitor with idOpportunityCompetitor == 0");
		}
		DBOpportunityCompetitor n = new DBOpportunityCompetitor();
		
		// Get throws when no row matches, so GetRecord never returns an unloaded object.
		n.Get(idOpportunityCompetitor);
		return n;
	}
	
	#endregion
	//----------------------------------------
	#region internal data access
#pragma warning disable 162 //suppress unreachable code warning
	//Get: this will read all the fields of a database record

	public override void Get(int idOpportunityCompetitor)
	{
		string criteria = null;
		// For example, 42 becomes the condition "idOpportunityCompetitor = 42", which Get(string)
		// appends after "where ".
		criteria = string.Format(@"
				idOpportunityCompetitor = {0} 
			", idOpportunityCompetitor);
		Get(criteria);
		return;
	}
	
	public override void Get(string criteria)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;
		// The criteria are appended as raw text after "where ", so they must form a complete SQL
		// condition; with top 1 and no order by, the server decides which row is taken when
		// several match.
		SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblOpportunityCompetitor] where ", conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// Null or empty criteria are refused because the command would otherwise end in a bare
		// "where".
		if(String.IsNullOrEmpty(criteria))
		{
		throw new SyreTra.EvolutionException("Cannot retrieve _rtblOpportunityCompetitor record without criteria");
		}
		cmd.CommandText += criteria;
		
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record (_rtblOpportunityCompetitor) cannot be retrieved: database connection has not been initialised.");
		// The connection is opened only when closed and is left open afterwards.
		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		
		SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
		// The reader is closed before throwing so the connection stays usable for the next
		// command.
		if(!rdr.HasRows) 
		{ 
			rdr.Close();
			throw new EvolutionDatabaseException("OpportunityCompetitor record with '{0}' was not found.", 
				((criteria.Trim() == null) ? "null" : criteria.Trim()));
		}

		// The finally block closes the reader even when readFields throws partway through a row.
		try
		{
			rdr.Read();
			readFields(rdr);
		}
		finally
		{
			rdr.Close();
		}

		return;
	}
	
	//Some Add-On functions... (NOT SnAgFA)
	[DebuggerStepThrough()]
	public static Int32 GetID(string criteria)
	{
		return GetID(String.Empty, criteria, String.Empty);
	}
	
	[DebuggerStepThrough()]
	public static Int32 GetID(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;
		// The table is aliased "core" so joins and filters can name core.column; for example
		// GetID("core.iOpportunityID = 5") yields "select top 1 idOpportunityCompetitor from
		// [_rtblOpportunityCompetitor] core  where core.iOpportunityID = 5"; filters and order are
		// read with .Length, so null throws NullReferenceException, and empty strings drop their
		// clause.
		SqlCommand cmd = new SqlCommand("select top 1 idOpportunityCompetitor from [_rtblOpportunityCompetitor] core " + joins +
			(filters.Length > 0 ? " where " + filters : String.Empty)  + 
			(order.Length > 0 ? " order by " + order : String.Empty), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		Object id = null;

		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		
		// ExecuteScalar returns null when the query yields no row, which maps to -1; callers must
		// test for -1, not 0.
		id = cmd.ExecuteScalar();
		
		if(id == null)
		{
			return -1;
		}
		return (Int32)id;
	}

	[DebuggerStepThrough()]
	public static DataTable List(string joins, string filters)
	{
		return List(joins, filters, String.Empty);
	}

	[DebuggerStepThrough()]
	public static DataTable List(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;
		// Same query shape as GetID but returns all columns of all matching rows; the two-argument
		// overload passes an empty order, so no order by is added.
		SqlCommand cmd = new SqlCommand("select * from [_rtblOpportunityCompetitor] core " + joins +
			(filters.Length > 0 ? " where " + filters : String.Empty)  + 
			(order.Length > 0 ? " order by " + order : String.Empty), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		SqlDataAdapter adapter = new SqlDataAdapter();
		DataTable dt = new DataTable();
		adapter.SelectCommand = cmd;
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards, so
		// List does no explicit open.
		adapter.Fill(dt);
			
		return dt;
	}
#pragma warning restore 162 //enable unreachable code warning
	//Insert: this will perform an insert query for this object.
	[DebuggerStepThrough()]
	public void Insert()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;

		SqlCommand cmd = new SqlCommand("", conn);

		StringBuilder sql = new StringBuilder();
		sql.Append("insert into [_rtblOpportunityCompetitor] (\n");
		//add the non PK read&writable fields first
		bool first = true;
		// The column list and the values list both enumerate writableFields.FieldNames, so each
		// column pairs with its @parameter by position; with fields a and b the text is "(\n\t
		// a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)".
		foreach(string field in writableFields.FieldNames)
		{
			if(first) sql.Append("\t ");
			else sql.Append("\t,");
			sql.Append(field + "\n");
			first = false;
		}
		
		sql.Append(")\nvalues (\n");

		first = true;
		//add the non PK read&writable fields first
		foreach(string field in writableFields.FieldNames)
		{
			if(first) sql.Append("\t @");
			else sql.Append("\t,@");
			sql.Append(field + "\n");
			first = false;
		}
		// scope_identity returns the identity generated by this insert in this scope; its result
		// is numeric, hence the Convert.ToInt32 below rather than a cast.
		sql.Append(")\nselect scope_identity() ");
		cmd.CommandText = sql.ToString();
		
		foreach(string field in writableFields.FieldNames)
		{
			// A DateTime equal to NullDate is sent as DBNull, so unset dates are stored as SQL
			// NULL.
			if (fields[field] is DateTime && ((DateTime)fields[field]) == SyreTra.Defaults.NullDate)
			{
				cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
			}
			else
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
		}
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record (_rtblOpportunityCompetitor) cannot be inserted: database connection has not been initialised.");
		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// The new key is written into rawFields, so the object can be passed to Update or Delete
		// straight after insertion.
		rawFields[IDOPPORTUNITYCOMPETITOR] = Convert.ToInt32(cmd.ExecuteScalar());

		return;
	}
	
	//Update: this will execute an update query for this object.

	[DebuggerStepThrough()]
	public void Update()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunityCompetitor");
		//only update if at least one field has changed!
		if(modifiedFields.Count == 0)
		{
			//skip this of nothing has changed!
			return;
		}
		// The update statement is built only when at least one field is in modifiedFields;
		// otherwise the method has returned without touching the database.
		SqlConnection conn = DatabaseContext.DBConnection;
		SqlCommand cmd = new SqlCommand("", conn);
		StringBuilder sql = new StringBuilder();
		sql.Append("update [_rtblOpportunityCompetitor] set\n");
		
		bool first = true;
		// Only modified columns are set; with fPrice and bWonDeal changed the text is "update
		// [...] set\n\t fPrice = @fPrice\n\t,bWonDeal = @bWonDeal\nwhere idOpportunityCompetitor =
		// @idOpportunityCompetitor".
		foreach(string field in modifiedFields.FieldNames)
		{
			if(first) sql.Append("\t ");
			else sql.Append("\t,");
			sql.Append(field + " = @" + field + "\n");
			first = false;
		}	
		
		sql.Append("where ");
		
		sql.Append("idOpportunityCompetitor = @idOpportunityCompetitor\n");
		
		cmd.CommandText = sql.ToString();
		foreach(string field in modifiedFields.FieldNames)
		{
			if (fields[field] is DateTime && ((DateTime)fields[field]) == SyreTra.Defaults.NullDate)
			{
				cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
			}
			else
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
		}
		// The key parameter is added after the loop, so it is present even when the key itself is
		// not among the modified fields.
		cmd.Parameters.AddWithValue("@idOpportunityCompetitor", fields[IDOPPORTUNITYCOMPETITOR]);
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		// When Defaults.OutputSqlToStream is set, the built command is handed to
		// AddCommandToStream and never executed, so no row-count check takes place.
		if(SyreTra.Defaults.OutputSqlToStream) 
		{ 
			SyreTra.Defaults.AddCommandToStream(cmd); 
			return; 
		}
		// Zero affected rows means no row had this key, and that is raised as an exception rather
		// than ignored.
		if(cmd.ExecuteNonQuery() == 0) throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		return;
	}

	//Delete: this will perform a very basic sql delete on the database for this object.
	[DebuggerStepThrough()]
	public void Delete()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;

		SqlCommand cmd = new SqlCommand("", conn);

		StringBuilder sql = new StringBuilder();
		sql.Append("delete from [_rtblOpportunityCompetitor] where ");
		
		// the rest of the delete is driven by the read only fields
		bool first = true;
		// Each read-only field becomes an AND-ed equality; with fields x and y the clause reads "x
		// = @x\n\n\t and y = @y\n", so the row is matched on all of their current values.
		foreach(string field in readOnlyFields.FieldNames)
		{
			if(!first) sql.Append("\n\t and ");
			sql.Append(field + " = @" + field + "\n");
			first = false;
		}
		cmd.CommandText = sql.ToString();

		foreach(string field in readOnlyFields.FieldNames)
		{
			// Unlike Insert and Update, values here are passed as stored, without the
			// NullDate-to-DBNull mapping.
			cmd.Parameters.AddWithValue("@" + field, fields[field]);
		}
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if(SyreTra.Defaults.OutputSqlToStream) 
		{ 
			SyreTra.Defaults.AddCommandToStream(cmd); 
			return; 
		}
		if(cmd.ExecuteNonQuery() == 0) throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		return;
	}
	
	//Do a delete based on the PK
	[DebuggerStepThrough()]
	public static void Delete(int 
		idOpportunityCompetitor)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityCompetitor");
		SqlConnection conn = dbConn;

		SqlCommand cmd = new SqlCommand("", conn);

		// Deletes by key alone, with no object loaded first; zero affected rows still throws.
		cmd.CommandText = "delete from [_rtblOpportunityCompetitor] " + 
				"where idOpportunityCompetitor = @idOpportunityCompetitor " ;
		
		cmd.Parameters.AddWithValue("@idOpportunityCompetitor",idOpportunityCompetitor);
		if(conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if(conn.State == ConnectionState.Closed)
		{
			conn.Open();
		}
		if(DatabaseContext.DBTransaction != null)
		{
			cmd.Transaction = DatabaseContext.DBTransaction;
		}
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if(SyreTra.Defaults.OutputSqlToStream) 
		{ 
			SyreTra.Defaults.AddCommandToStream(cmd); 
			return; 
		}
		if(cmd.ExecuteNonQuery() == 0) throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		return;

	}
	#endregion
	//----------------------------------------
	#region properties	

	public Int32 idOpportunityCompetitor
	{
		// The key is read through readOnlyFields, while the other properties use fields.
		get {return (Int32)readOnlyFields[IDOPPORTUNITYCOMPETITOR]; }
		set { readOnlyFields[IDOPPORTUNITYCOMPETITOR]=value; }
	}
	public Int32 iOpportunityID
	{
		get {return (Int32)fields[IOPPORTUNITYID]; }
		set { fields[IOPPORTUNITYID]=value; }
	}
	public Int32 iCompetitorID
	{
		get {return (Int32)fields[ICOMPETITORID]; }
		set { fields[ICOMPETITORID]=value; }
	}
	public Int32 iCompetitorProductID
	{
		get {return (Int32)fields[ICOMPETITORPRODUCTID]; }
		set { fields[ICOMPETITORPRODUCTID]=value; }
	}
	public Double fPrice
	{
		get {return (Double)fields[FPRICE]; }
		set { fields[FPRICE]=value; }
	}
	public Boolean bWonDeal
	{
		get {return (Boolean)fields[BWONDEAL]; }
		set { fields[BWONDEAL]=value; }
	}

	public Int32 _rtblOpportunityCompetitor_iBranchID
	{
		get {return (Int32)fields[_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID]; }
		set { fields[_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID]=value; }
	}
	public DateTime _rtblOpportunityCompetitor_dCreatedDate
	{
		get
		{
			// A DBNull read from the database is returned as Defaults.NullDate, the reverse of the
			// mapping Insert and Update apply.
			if (fields[_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE] == System.DBNull.Value)
			{
				return SyreTra.Defaults.NullDate;
			}
			else
			{
				return (DateTime)fields[_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE];
			}
		}
	}
	public DateTime _rtblOpportunityCompetitor_dModifiedDate
	{
		get
		{
			if (fields[_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE] == System.DBNull.Value)
			{
				return SyreTra.Defaults.NullDate;
			}
			else
			{
				return (DateTime)fields[_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE];
			}
		}
	}
	/// <summary>
	/// The created and modified branch and agent IDs are get-only, so code can read them but cannot
	/// set them through these properties.
	/// </summary>
	public Int32 _rtblOpportunityCompetitor_iCreatedBranchID
	{
		get {return (Int32)fields[_RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID]; }
	}
	public Int32 _rtblOpportunityCompetitor_iModifiedBranchID
	{
		get {return (Int32)fields[_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID]; }
	}
	public Int32 _rtblOpportunityCompetitor_iCreatedAgentID
	{
		get {return (Int32)fields[_RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID]; }
	}
	public Int32 _rtblOpportunityCompetitor_iModifiedAgentID
	{
		get {return (Int32)fields[_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID]; }
	}

	#endregion

	/// <summary>
	/// MemberwiseClone copies references, so the clone is given its own copy of fieldManager and
	/// then rebinds its collections with mapFieldManager; without both steps, edits to the clone
	/// would change the original's values.
	/// </summary>
	public override object Clone()
	{
		//create a shallow clone
		DBOpportunityCompetitor clone = this.MemberwiseClone() as DBOpportunityCompetitor;
		//clone the fields
		clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
		//create local copies of the field collections
		clone.mapFieldManager();
		//cloning done....

		return clone;
	}
}
}
