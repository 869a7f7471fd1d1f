/*
 * Wraps two SQL Server tables, _etblUnitCategory and _rtblContractTx, as record objects whose
 * column values live in field collections inherited from RecordWrapperBase. Each class declares
 * its columns with typed defaults in its constructor, loads one row by key or by criteria text
 * through Get, and writes back through Insert, which sends every writable field and reads back the
 * new identity, or Update, which sends only modified fields. Static GetID and List query the same
 * table without creating an instance. Commands run on a shared connection and enlist in
 * DatabaseContext.DBTransaction whenever one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for one _etblUnitCategory row; an instance is either filled by Get or
	/// populated through its setters and then written with Insert or Update.
	/// </summary>
	internal class DBUnitCategory : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblUnitCategory";

		public const string IDUNITCATEGORY = "idUnitCategory";
		public const string CUNITCATDESCRIPTION = "cUnitCatDescription";
		public const string _ETBLUNITCATEGORY_IBRANCHID = "_etblUnitCategory_iBranchID";
		public const string _ETBLUNITCATEGORY_DCREATEDDATE = "_etblUnitCategory_dCreatedDate";
		public const string _ETBLUNITCATEGORY_DMODIFIEDDATE = "_etblUnitCategory_dModifiedDate";
		public const string _ETBLUNITCATEGORY_ICREATEDBRANCHID = "_etblUnitCategory_iCreatedBranchID";
		public const string _ETBLUNITCATEGORY_IMODIFIEDBRANCHID = "_etblUnitCategory_iModifiedBranchID";
		public const string _ETBLUNITCATEGORY_ICREATEDAGENTID = "_etblUnitCategory_iCreatedAgentID";
		public const string _ETBLUNITCATEGORY_IMODIFIEDAGENTID = "_etblUnitCategory_iModifiedAgentID";

		/// <summary>
		/// Each default fixes the boxed type that the property getters later cast to, so an int
		/// column must default to 0 and a date column to Defaults.NullDate, or the getter casts
		/// fail before any row is read.
		/// </summary>
		public DBUnitCategory()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating UnitCategory");

			this.fieldManager.Declare(IDUNITCATEGORY, 0);
			this.fieldManager.Declare(CUNITCATDESCRIPTION, string.Empty);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_IBRANCHID, 0);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_ETBLUNITCATEGORY_IMODIFIEDAGENTID, 0);
			this.fieldManager.Declare(IDUNITCATEGORY, 0, true);
			this.tableName = TABLENAME;

			// Records which column of this table holds the branch ID.
			this.branchIDFieldName = _ETBLUNITCATEGORY_IBRANCHID;
		}

		/// <summary>
		/// Builds a new instance and loads it in one step; a missing row surfaces as the not-found
		/// exception from Get rather than as an empty object.
		/// </summary>
		public static DBUnitCategory GetRecord (int idUnitCategory)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating UnitCategory from PK");

			// Only zero is rejected here; a negative key still reaches the database and ends in
			// the not-found exception.
			if ( idUnitCategory == 0 )
			{
				throw new EvolutionDatabaseException ("Cannot instantiate UnitCategory with idUnitCategory == 0");
			}

			DBUnitCategory result = new DBUnitCategory ();
			result.Get (idUnitCategory);
			return result;
		}

		/// <summary>
		/// Turns the key into criteria text, e.g. 42 gives "idUnitCategory = 42" wrapped in
		/// newlines and tabs, which Get(string) appends straight after "where".
		/// </summary>
		public override void Get(int idUnitCategory)
		{
			string criteria = null;

			criteria = string.Format(@"
				idUnitCategory = {0} 
			", idUnitCategory);

			this.Get(criteria);
		}

		/// <summary>
		/// Loads the first row matching criteria into this instance; criteria is raw SQL text that
		/// follows "select top 1 * from [_etblUnitCategory] where ".
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting _etblUnitCategory");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblUnitCategory] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Checked before the connection is touched, so an empty criteria never opens the
			// connection.
			if ( String.IsNullOrEmpty(criteria) ) 
			{
				throw new EvolutionException("Cannot retrieve _etblUnitCategory record without criteria");
			}

			cmd.CommandText += criteria;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record (_etblUnitCategory) cannot be retrieved: database connection has not been initialised.");}

			// The connection is opened when found closed and left open afterwards for the next
			// command.
			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow tells the provider only one row is wanted, matching the "top 1" in the
			// text.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow); 

			// The reader is closed by hand here because the finally block below only covers the
			// read path; the trimmed criteria goes into the not-found message without its
			// surrounding whitespace.
			if(!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("UnitCategory record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				this.readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Shorthand for a lookup with no joins and no ordering; criteria becomes the where clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when nothing matches; joins, filters
		/// and order must be non-null, and an empty string omits that clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUnitCategory");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so joins and filters can qualify its columns; e.g. joins
			// "", filters "cUnitCatDescription = 'KG'", order "" gives "select top 1
			// idUnitCategory from [_etblUnitCategory] core  where cUnitCatDescription = 'KG'".
			SqlCommand cmd = new SqlCommand(@"select top 1 idUnitCategory from [_etblUnitCategory] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");}

			object id = null;

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar yields null when the query returns no row, which is mapped to -1
			// below.
			id = cmd.ExecuteScalar();

			if (id == null)
				return -1;

			// Unboxing needs the scalar to be exactly an int.
			return (int)id;
		}

		/// <summary>
		/// Same as the three-argument List with no order by clause.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every matching row as a DataTable, with the same clause rules and core alias as
		/// GetID.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{	
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Listing _etblUnitCategory");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"select * from [_etblUnitCategory] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The connection is not opened here; SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again when done.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Writes a new row from every writable field and stores the identity the database assigns.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUnitCategory");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			// With writable fields A and B the text becomes "insert into [_etblUnitCategory] (\n\t
			// A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect scope_identity() ", one parameter per
			// column in the same order.
			sql.Append("insert into [_etblUnitCategory] (\n");
			bool firstPass = true;
			foreach ( string key in writableFields.FieldNames )
			{
				if ( firstPass )
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				sql.Append( key + "\n");

				firstPass = false;
			}
			sql.Append(")\nvalues (\n");
			firstPass = true;
			foreach ( string key in writableFields.FieldNames )
			{
				if ( firstPass )
				{
					sql.Append("\t @");
				}
				else
				{
					sql.Append("\t,@");
				}
				sql.Append( key + "\n");

				firstPass = false;
			}
			// scope_identity returns the identity generated by this insert in the same batch, so
			// the command yields the new key as its scalar.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();
			
			foreach ( string key in writableFields.FieldNames )
			{
				if ( fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue ("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue ("@" + key, fields[key]);
				}
			}

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record (_etblUnitCategory) cannot be inserted: database connection has not been initialised.");}

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}
			
			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, hence Convert.ToInt32 rather than a cast.
			rawFields[IDUNITCATEGORY] = Convert.ToInt32(cmd.ExecuteScalar());

		}

		/// <summary>
		/// Writes only the fields marked modified back to the row with this key.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Updating _etblUnitCategory");

			// With nothing modified no command is built and the connection is not touched.
			if ( this.modifiedFields.Count == 0 )
			{
				return;
			}

			// Takes DatabaseContext.DBConnection, whereas Get, Insert, GetID and List take
			// RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblUnitCategory] set\n");
			bool firstPass = true;
			
			foreach (string key in modifiedFields.FieldNames)
			{
				if ( firstPass )
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}

				// With modified fields A and B the text becomes "update [_etblUnitCategory]
				// set\n\t A = @A\n\t,B = @B\nwhere idUnitCategory = @idUnitCategory\n".
				sql.Append(key + " = @" + key + "\n");
				firstPass = false;
			}
			
			sql.Append("where ");

			sql.Append("idUnitCategory = @idUnitCategory\n");

			cmd.CommandText = sql.ToString();

			foreach ( string key in modifiedFields.FieldNames )
			{
				if ( fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue ("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue ("@" + key, fields[key]);
				}
			}

			// The key is bound on its own after the loop so the where clause always has its
			// parameter.
			cmd.Parameters.AddWithValue ("@idUnitCategory", fields[IDUNITCATEGORY]);

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
	
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");}

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
			// and not executed, so the zero-row check is skipped; otherwise zero affected rows
			// means no row with this key exists and an exception is raised.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else if( cmd.ExecuteNonQuery() == 0 ) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// The key lives in readOnlyFields, apart from the writable columns.
		/// </summary>
		public int idUnitCategory
		{
			get { return (int)this.readOnlyFields[IDUNITCATEGORY];}
			set { this.readOnlyFields[IDUNITCATEGORY]=value;}
		}

		/// <summary>
		/// A null value is stored as string.Empty; a value longer than 20 characters throws before
		/// anything is stored, so exactly 20 is accepted.
		/// </summary>
		public string cUnitCatDescription
		{
			get { return (string)this.fields[CUNITCATDESCRIPTION];}

			set 
			{ 
				if( value == null ) { this.fields[CUNITCATDESCRIPTION] = string.Empty; return;}

				if( value.Length > 20 ) { throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUnitCatDescription' in table '_etblUnitCategory' accepts a maximum character length of 20.");}
				this.fields[CUNITCATDESCRIPTION]=value;
			}
		}

		public int _etblUnitCategory_iBranchID
		{
			get { return (int)this.fields[_ETBLUNITCATEGORY_IBRANCHID];}
			set { this.fields[_ETBLUNITCATEGORY_IBRANCHID]=value;}
		}

		/// <summary>
		/// A DBNull in the field collection is returned as Defaults.NullDate, so callers compare
		/// against that value instead of checking for null.
		/// </summary>
		public DateTime _etblUnitCategory_dCreatedDate
		{
			get { 
				if ( this.fields[_ETBLUNITCATEGORY_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_ETBLUNITCATEGORY_DCREATEDDATE];
			}
		}

		public DateTime _etblUnitCategory_dModifiedDate
		{
			get { 
				if ( this.fields[_ETBLUNITCATEGORY_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_ETBLUNITCATEGORY_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent columns have getters only, so their values
		/// come from rows read by Get.
		/// </summary>
		public int _etblUnitCategory_iCreatedBranchID
		{
			get { return (int)this.fields[_ETBLUNITCATEGORY_ICREATEDBRANCHID];}
		}

		public int _etblUnitCategory_iModifiedBranchID
		{
			get { return (int)this.fields[_ETBLUNITCATEGORY_IMODIFIEDBRANCHID];}
		}

		public int _etblUnitCategory_iCreatedAgentID
		{
			get { return (int)this.fields[_ETBLUNITCATEGORY_ICREATEDAGENTID];}
		}

		public int _etblUnitCategory_iModifiedAgentID
		{
			get { return (int)this.fields[_ETBLUNITCATEGORY_IMODIFIEDAGENTID];}
		}

		/// <summary>
		/// MemberwiseClone shares the field manager with the original, so the clone gets its own
		/// copy and mapFieldManager runs only after that copy is in place, keeping changes to the
		/// clone out of the original.
		/// </summary>
		public override object Clone ()
		{
			DBUnitCategory clone = this.MemberwiseClone () as DBUnitCategory;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone ();
			clone.mapFieldManager ();
			return clone;
		}
	}

	/// <summary>
	/// Record wrapper for one _rtblContractTx row, with the same load, insert and update flow as
	/// DBUnitCategory.
	/// </summary>
	internal class DBContractTx : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_rtblContractTx";

		public const string IDCONTRACTTX = "idContractTx";
		public const string DDATE = "dDate";
		public const string ICONTRACTID = "iContractID";
		public const string IINCIDENTID = "iIncidentID";
		public const string FAMOUNT = "fAmount";
		public const string IDURATIONMINS = "iDurationMins";
		public const string DTIMESTAMP = "dTimeStamp";
		public const string CTXINVOICE = "cTxInvoice";
		public const string _RTBLCONTRACTTX_IBRANCHID = "_rtblContractTx_iBranchID";
		public const string _RTBLCONTRACTTX_DCREATEDDATE = "_rtblContractTx_dCreatedDate";
		public const string _RTBLCONTRACTTX_DMODIFIEDDATE = "_rtblContractTx_dModifiedDate";
		public const string _RTBLCONTRACTTX_ICREATEDBRANCHID = "_rtblContractTx_iCreatedBranchID";
		public const string _RTBLCONTRACTTX_IMODIFIEDBRANCHID = "_rtblContractTx_iModifiedBranchID";
		public const string _RTBLCONTRACTTX_ICREATEDAGENTID = "_rtblContractTx_iCreatedAgentID";
		public const string _RTBLCONTRACTTX_IMODIFIEDAGENTID = "_rtblContractTx_iModifiedAgentID";

		/// <summary>
		/// fAmount defaults to 0.0 so the boxed value is a double, matching the (double) cast in
		/// its getter; an int 0 there would make the getter throw.
		/// </summary>
		public DBContractTx()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating ContractTx");

			this.fieldManager.Declare(IDCONTRACTTX, 0);
			this.fieldManager.Declare(DDATE, Defaults.NullDate);
			this.fieldManager.Declare(ICONTRACTID, 0);
			this.fieldManager.Declare(IINCIDENTID, 0);
			this.fieldManager.Declare(FAMOUNT, 0.0);
			this.fieldManager.Declare(IDURATIONMINS, 0);
			this.fieldManager.Declare(DTIMESTAMP, Defaults.NullDate);
			this.fieldManager.Declare(CTXINVOICE, string.Empty);
			this.fieldManager.Declare(_RTBLCONTRACTTX_IBRANCHID, 0);
			this.fieldManager.Declare(_RTBLCONTRACTTX_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_RTBLCONTRACTTX_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_RTBLCONTRACTTX_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_RTBLCONTRACTTX_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_RTBLCONTRACTTX_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_RTBLCONTRACTTX_IMODIFIEDAGENTID, 0);
			this.fieldManager.Declare(IDCONTRACTTX, 0, true);
			this.tableName = TABLENAME;

			this.branchIDFieldName = _RTBLCONTRACTTX_IBRANCHID;
		}

		/// <summary>
		/// Rejects only a zero key, then loads the row through Get.
		/// </summary>
		public static DBContractTx GetRecord (int idContractTx)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Creating ContractTx from PK");

			if ( idContractTx == 0 )
			{
				throw new EvolutionDatabaseException ("Cannot instantiate ContractTx with idContractTx == 0");
			}

			DBContractTx result = new DBContractTx ();
			result.Get (idContractTx);
			return result;
		}

		/// <summary>
		/// E.g. 7 gives criteria "idContractTx = 7" wrapped in newlines and tabs.
		/// </summary>
		public override void Get(int idContractTx)
		{
			string criteria = null;

			criteria = string.Format(@"
				idContractTx = {0} 
			", idContractTx);

			this.Get(criteria);
		}

		/// <summary>
		/// Appends raw criteria text after "where" and fills this instance from the first matching
		/// row.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting _rtblContractTx");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblContractTx] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( String.IsNullOrEmpty(criteria) ) 
			{
				throw new EvolutionException("Cannot retrieve _rtblContractTx record without criteria");
			}

			cmd.CommandText += criteria;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record (_rtblContractTx) cannot be retrieved: database connection has not been initialised.");}

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// Single-row read; a missing row closes the reader and raises the not-found exception
			// with the trimmed criteria.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow); 

			if(!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("ContractTx record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				this.readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the first matching idContractTx, or -1 when no row matches; filters and order
		/// must not be null.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblContractTx");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 idContractTx from [_rtblContractTx] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");}

			object id = null;

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			id = cmd.ExecuteScalar();

			if (id == null)
				return -1;

			// Unboxing needs the scalar to be exactly an int.
			return (int)id;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Fill opens and closes the connection itself, so no open or null check is done here.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{	
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Listing _rtblContractTx");

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"select * from [_rtblContractTx] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Inserts every writable field as a parameter, with Defaults.NullDate dates sent as NULL.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblContractTx");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_rtblContractTx] (\n");
			bool firstPass = true;
			foreach ( string key in writableFields.FieldNames )
			{
				if ( firstPass )
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				sql.Append( key + "\n");

				firstPass = false;
			}
			sql.Append(")\nvalues (\n");
			firstPass = true;
			foreach ( string key in writableFields.FieldNames )
			{
				if ( firstPass )
				{
					sql.Append("\t @");
				}
				else
				{
					sql.Append("\t,@");
				}
				sql.Append( key + "\n");

				firstPass = false;
			}
			// The trailing scope_identity makes ExecuteScalar return the new idContractTx.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();
			
			foreach ( string key in writableFields.FieldNames )
			{
				if ( fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue ("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue ("@" + key, fields[key]);
				}
			}

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record (_rtblContractTx) cannot be inserted: database connection has not been initialised.");}

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}
			
			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Converted from the decimal scope_identity returns and stored as this instance's key.
			rawFields[IDCONTRACTTX] = Convert.ToInt32(cmd.ExecuteScalar());

		}

		/// <summary>
		/// Sends only modified fields; nothing is run when none are modified.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf (Defaults.TraceSwitch.TraceVerbose, "Updating _rtblContractTx");

			if ( this.modifiedFields.Count == 0 )
			{
				return;
			}

			// Uses DatabaseContext.DBConnection, not the RecordWrapperBase.dbConn used by the
			// other methods.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblContractTx] set\n");
			bool firstPass = true;
			
			foreach (string key in modifiedFields.FieldNames)
			{
				if ( firstPass )
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}

				sql.Append(key + " = @" + key + "\n");
				firstPass = false;
			}
			
			sql.Append("where ");

			sql.Append("idContractTx = @idContractTx\n");

			cmd.CommandText = sql.ToString();

			foreach ( string key in modifiedFields.FieldNames )
			{
				if ( fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate )
				{
					cmd.Parameters.AddWithValue ("@" + key, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue ("@" + key, fields[key]);
				}
			}

			// Binds the key for the where clause, which the set loop never adds.
			cmd.Parameters.AddWithValue ("@idContractTx", fields[IDCONTRACTTX]);

			if( DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
	
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( dbConn == null ) {throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");}

			if( dbConn.State == ConnectionState.Closed ) 
			{
				dbConn.Open();
			}

			// Streaming mode only records the command; in normal mode zero affected rows raises an
			// exception.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else if( cmd.ExecuteNonQuery() == 0 ) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Kept in readOnlyFields like the key of DBUnitCategory.
		/// </summary>
		public int idContractTx
		{
			get { return (int)this.readOnlyFields[IDCONTRACTTX];}
			set { this.readOnlyFields[IDCONTRACTTX]=value;}
		}

		/// <summary>
		/// The setter stores any DateTime unchanged; assigning Defaults.NullDate is how a caller
		/// asks for NULL on the next Insert or Update.
		/// </summary>
		public DateTime dDate
		{
			get { 
				if ( this.fields[DDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DDATE];
			}

			set 
			{ 
				this.fields[DDATE]=value;
			}
		}

		public int iContractID
		{
			get { return (int)this.fields[ICONTRACTID];}
			set { this.fields[ICONTRACTID]=value;}
		}

		public int iIncidentID
		{
			get { return (int)this.fields[IINCIDENTID];}
			set { this.fields[IINCIDENTID]=value;}
		}

		/// <summary>
		/// Stored and read as a double; the default of 0.0 keeps the unboxing cast valid.
		/// </summary>
		public double fAmount
		{
			get { return (double)this.fields[FAMOUNT];}
			set { this.fields[FAMOUNT]=value;}
		}

		public int iDurationMins
		{
			get { return (int)this.fields[IDURATIONMINS];}
			set { this.fields[IDURATIONMINS]=value;}
		}

		public DateTime dTimeStamp
		{
			get { 
				if ( this.fields[DTIMESTAMP] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DTIMESTAMP];
			}

			set 
			{ 
				this.fields[DTIMESTAMP]=value;
			}
		}

		/// <summary>
		/// Null becomes string.Empty; more than 30 characters throws and leaves the stored value
		/// unchanged.
		/// </summary>
		public string cTxInvoice
		{
			get { return (string)this.fields[CTXINVOICE];}

			set 
			{ 
				if( value == null ) { this.fields[CTXINVOICE] = string.Empty; return;}

				if( value.Length > 30 ) { throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTxInvoice' in table '_rtblContractTx' accepts a maximum character length of 30.");}
				this.fields[CTXINVOICE]=value;
			}
		}

		/// <summary>
		/// Settable branch column; it is the one named by branchIDFieldName.
		/// </summary>
		public int _rtblContractTx_iBranchID
		{
			get { return (int)this.fields[_RTBLCONTRACTTX_IBRANCHID];}
			set { this.fields[_RTBLCONTRACTTX_IBRANCHID]=value;}
		}

		/// <summary>
		/// DBNull read from the row is mapped to Defaults.NullDate.
		/// </summary>
		public DateTime _rtblContractTx_dCreatedDate
		{
			get { 
				if ( this.fields[_RTBLCONTRACTTX_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_RTBLCONTRACTTX_DCREATEDDATE];
			}
		}

		public DateTime _rtblContractTx_dModifiedDate
		{
			get { 
				if ( this.fields[_RTBLCONTRACTTX_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[_RTBLCONTRACTTX_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Getter-only audit columns, filled only from rows read by Get.
		/// </summary>
		public int _rtblContractTx_iCreatedBranchID
		{
			get { return (int)this.fields[_RTBLCONTRACTTX_ICREATEDBRANCHID];}
		}

		public int _rtblContractTx_iModifiedBranchID
		{
			get { return (int)this.fields[_RTBLCONTRACTTX_IMODIFIEDBRANCHID];}
		}

		public int _rtblContractTx_iCreatedAgentID
		{
			get { return (int)this.fields[_RTBLCONTRACTTX_ICREATEDAGENTID];}
		}

		public int _rtblContractTx_iModifiedAgentID
		{
			get { return (int)this.fields[_RTBLCONTRACTTX_IMODIFIEDAGENTID];}
		}

		/// <summary>
		/// Copies the field manager as well as the object, so edits to the clone do not reach the
		/// original's field values.
		/// </summary>
		public override object Clone ()
		{
			DBContractTx clone = this.MemberwiseClone () as DBContractTx;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone ();
			clone.mapFieldManager ();
			return clone;
		}
	}
}
