using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using BDBase;
using SyreTra;
using SyreTra.Database;
namespace SyreTra.Internal.Database
{
	/// <summary>
	///Encapsulates an [BDC._aBlnc] object.
	/// This class will contain the definition for the [BDC._aBlnc] table and perform CRUD operations.
	/// </summary>
	/// <remarks>The [BDC._aBlnc] object requires a primary key on a single field. All CRUD methods and static List methods
	/// use that mechanism to perform unique functions. For example, the Update() method will update records
	/// by using the PK as the criteria.
	/// </remarks>
	internal class DBAccBlnc : RecordWrapperBase, ICacheable
	{
		public DBAccBlnc()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccBlnc"); 

			//initialise field manager
			fieldManager.Declare(IDACCBLNC,				(int)0); //INT 
			fieldManager.Declare(IACCBLNCACCOUNTID,				(int)0); //INT 
			fieldManager.Declare(IACCBLNCPROJECTID,				(int)0); //INT 
			fieldManager.Declare(IACCBLNCPERIODID,				(int)0); //INT 
			fieldManager.Declare(IACCBLNCTXBRANCHID,				(int)0); //INT 
			fieldManager.Declare(IACCBLNCACCOUNTTYPE,				(int)0); //INT 
			fieldManager.Declare(FACTUALDEBIT,				(double)0); //FLOAT 
			fieldManager.Declare(FACTUALCREDIT,				(double)0); //FLOAT 
			fieldManager.Declare(FACTUALFOREIGNDEBIT,				(double)0); //FLOAT 
			fieldManager.Declare(FACTUALFOREIGNCREDIT,				(double)0); //FLOAT 
			fieldManager.Declare(IACCBLNCCURRENCYID,				(int)0); //INT 
			fieldManager.Declare(XATTRIBUTE,				null); //NVARCHAR 
			fieldManager.Declare(_ETBLACCBLNC_IBRANCHID,				(int)0); //INT 
			fieldManager.Declare(_ETBLACCBLNC_DCREATEDDATE,				Defaults.NullDate); //DATETIME 
			fieldManager.Declare(_ETBLACCBLNC_DMODIFIEDDATE,				Defaults.NullDate); //DATETIME 
			fieldManager.Declare(_ETBLACCBLNC_ICREATEDBRANCHID,				(int)0); //INT 
			fieldManager.Declare(_ETBLACCBLNC_IMODIFIEDBRANCHID,				(int)0); //INT 
			fieldManager.Declare(_ETBLACCBLNC_ICREATEDAGENTID,				(int)0); //INT 
			fieldManager.Declare(_ETBLACCBLNC_IMODIFIEDAGENTID,				(int)0); //INT 

			//declare PK
			fieldManager.Declare(IDACCBLNC,				(int)0, true);

			tableName = TABLENAME;
			branchIDFieldName = _ETBLACCBLNC_IBRANCHID;
		}

		#region Factory methods
		public static DBAccBlnc GetRecord(int idAccBlnc)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccBlnc from PK");
						
			//Check that the PK is not zero
			if (idAccBlnc == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AccBlnc with idAccBlnc == 0");

			DBAccBlnc o = new DBAccBlnc();
			o.Get(idAccBlnc);
			return o;
		}
		#endregion		

		#region CRUD methods
		/// <summary>
		/// Retrieves a single record from the AccBlncs table based on its PK field.
		/// </summary>
		public override void Get(int idAccBlnc)
		{
			string criteria = null;
			criteria = string.Format(@"
				idAccBlnc = {0} 
			", idAccBlnc );
			Get(criteria);
		}
		
		/// <summary>
		/// Retrieves a single record from the AccBlncs table based on given criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAccBlnc");			
			//declare objects
			SqlConnection dbConn = dbConn = RecordWrapperBase.dbConn; ;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblAccBlnc] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblAccBlnc record without criteria");
			cmd.CommandText += criteria ;

			//open connection
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblAccBlnc) cannot be retrieved: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader r = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!r.HasRows)
			{	
				r.Close();
				throw new EvolutionDatabaseException("AccBlnc record with '{0}' was not found.", criteria.Trim());
			}
			
			//populate class fields
			try
			{
				r.Read();
				readFields(r);
			}
			finally
			{
				r.Close();
			}
		}

		/// <summary>
		/// Retrieves the ID (PK value) for a record in AccBlncs.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the ID (PK value) for a record in AccBlncs.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAccBlnc");			
			
			//declare objects
			SqlConnection dbConn = RecordWrapperBase.dbConn; ;

			SqlCommand cmd = new SqlCommand(
				"select top 1 idAccBlnc from [_etblAccBlnc] core " + joins +
				(filters.Length > 0 ? " where " + filters:string.Empty) +
				(order.Length > 0 ? " order by " + order:string.Empty) , dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//open connection
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object instanceId = null;
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			instanceId = cmd.ExecuteScalar();
			if (instanceId == null)
				return -1;
			return (int) instanceId;		
		}

		/// <summary>
		/// Returns a datatable with all records stored in the AccBlncs table.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a datatable with all records stored in the AccBlncs table.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAccBlnc");			
			
			//declare objects
			SqlConnection dbConn = dbConn = RecordWrapperBase.dbConn; ;

			SqlCommand cmd = new SqlCommand("select * from [_etblAccBlnc] core " + joins +
				(filters.Length > 0 ? " where "+filters:string.Empty) +
				(order.Length > 0 ? " order by " + order:string.Empty) , dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			//retrieve all records
			da.Fill(dt);
			return dt;		
		}

		/// <summary>
		/// Inserts a new record in the AccBlncs table.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAccBlnc");			

			//declare objects
			SqlConnection dbConn = dbConn = RecordWrapperBase.dbConn; ;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder strSql = new StringBuilder();

			//open sql statement
			strSql.Append("insert into [_etblAccBlnc] (\n");
			
			//append field names
			#region fields
			bool bFirst = true;
			foreach(string fieldName in writableFields.FieldNames )
			{
				if(bFirst) strSql.Append("\t ");
				else strSql.Append("\t,");
				strSql.Append(fieldName + "\n");
				bFirst = false;
			}
			#endregion		

			//begin parameters
			strSql.Append(")\nvalues (\n");

			//append parameters
			#region parameters
			bFirst = true;
			foreach(string fieldName in writableFields.FieldNames )
			{
				if(bFirst) strSql.Append("\t @");
				else strSql.Append("\t,@");
				strSql.Append(fieldName + "\n");
				bFirst = false;
			}
			#endregion

			strSql.Append(")\nselect scope_identity() ");

			//assign commandtext
			cmd.CommandText = strSql.ToString();

			//assign parameters to command
			#region parameter names
			foreach(string fieldName in writableFields.FieldNames )
			{
				if((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName,DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName,fields[fieldName]);
			}
			#endregion

			//open connection
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblAccBlnc) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//execute query
			rawFields[IDACCBLNC] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Updates a record in the AccBlncs table based on the PK field.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAccBlnc");
			
			//declare objects
			if( modifiedFields.Count == 0) // nothing to update
				return;
			SqlConnection dbConn = dbConn = DatabaseContext.DBConnection; ;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder strSql = new StringBuilder();

			//open sql statement
			strSql.Append("update [_etblAccBlnc] set\n");
			
			//append field names
			#region parameters
			bool bFirst = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{	
				if(bFirst) strSql.Append("\t ");
				else strSql.Append("\t,");
				strSql.Append(fieldName + " = @" + fieldName + "\n");
				bFirst = false;	
			}
			#endregion

			//append where clause
			strSql.Append("where ");

			#region primarykey
			strSql.Append("idAccBlnc = @idAccBlnc\n");
			#endregion

			//assign commandtext
			cmd.CommandText = strSql.ToString();

			//assign parameters to command
			#region fields
			foreach(string fieldName in modifiedFields.FieldNames )
			{	
				if((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+fieldName,DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
			}
			#endregion
			#region primarykey
			cmd.Parameters.AddWithValue("@idAccBlnc",fields[IDACCBLNC]);
			#endregion

			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//execute query
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else 
			{
				int rowsAffected = cmd.ExecuteNonQuery();
				if(rowsAffected == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes a record in the AccBlncs table based on the PK field.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccBlnc");			
			
			//declare objects
			SqlConnection dbConn = dbConn = RecordWrapperBase.dbConn; ;

			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder strSql = new StringBuilder();

			//open sql statement
			strSql.Append("delete from [_etblAccBlnc] where ");
			
			//append field names
			#region accountid
			//use readonly fields instead of params
			bool bFirst = true;
			foreach( string fieldName in readOnlyFields.FieldNames )
			{	
				if(!bFirst) strSql.Append("\n\t and ");
				strSql.Append(fieldName + " = @" + fieldName + "\n");
				bFirst = false;	
			}
			#endregion

			//assign commandtext
			cmd.CommandText = strSql.ToString();
			
			//append parameters
			#region parameters		
			foreach( string fieldName in readOnlyFields.FieldNames )
			{	
				cmd.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);				
			}
			#endregion

			//execute query
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else 
			{
				int rowsAffected = cmd.ExecuteNonQuery();
				if(rowsAffected == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Deletes a record from the AccBlncs table by a primary key field
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAccBlnc)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccBlnc");			
			
			//declare objects
			SqlConnection dbConn = dbConn = RecordWrapperBase.dbConn; ;

			SqlCommand cmd = new SqlCommand("", dbConn);

			cmd.CommandText = @"delete from [_etblAccBlnc] 
				where idAccBlnc = @idAccBlnc ";
			
			cmd.Parameters.AddWithValue("@idAccBlnc",idAccBlnc);

			// execute
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// set connection
			if( DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else 
			{
				int rowsAffected = cmd.ExecuteNonQuery();
				if(rowsAffected == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region fields
		/// <summary>
		/// Automatically generated unique identifier for the account balance record.
		/// Primary key field mapped to the idAccBlnc column.
		/// </summary>
		public int idAccBlnc
		{
			get { return (int) readOnlyFields[IDACCBLNC]; }
			set { readOnlyFields[IDACCBLNC] = value; }
		}
		
		#endregion

		#region parent fields
		/// <summary>
		/// iAccBlncAccountID
		/// Mapped to the field iAccBlncAccountID.
		/// </summary>
		public int iAccBlncAccountID
		{
			get { return (int) fields[IACCBLNCACCOUNTID]; }
			set { fields[IACCBLNCACCOUNTID] = value; }
		}
	
		/// <summary>
		/// iAccBlncProjectID
		/// Mapped to the field iAccBlncProjectID.
		/// </summary>
		public int iAccBlncProjectID
		{
			get { return (int) fields[IACCBLNCPROJECTID]; }
			set { fields[IACCBLNCPROJECTID] = value; }
		}
	
		/// <summary>
		/// iAccBlncPeriodID
		/// Mapped to the field iAccBlncPeriodID.
		/// </summary>
		public int iAccBlncPeriodID
		{
			get { return (int) fields[IACCBLNCPERIODID]; }
			set { fields[IACCBLNCPERIODID] = value; }
		}
	
		/// <summary>
		/// iAccBlncTxBranchID
		/// Mapped to the field iAccBlncTxBranchID.
		/// </summary>
		public int iAccBlncTxBranchID
		{
			get { return (int) fields[IACCBLNCTXBRANCHID]; }
			set { fields[IACCBLNCTXBRANCHID] = value; }
		}
	
		/// <summary>
		/// iAccBlncAccountType
		/// Mapped to the field iAccBlncAccountType.
		/// </summary>
		public int iAccBlncAccountType
		{
			get { return (int) fields[IACCBLNCACCOUNTTYPE]; }
			set { fields[IACCBLNCACCOUNTTYPE] = value; }
		}
	
		/// <summary>
		/// fActualDebit
		/// Mapped to the field fActualDebit.
		/// </summary>
		public double fActualDebit
		{
			get { return (double) fields[FACTUALDEBIT]; }
			set { fields[FACTUALDEBIT] = value; }
		}
	
		/// <summary>
		/// fActualCredit
		/// Mapped to the field fActualCredit.
		/// </summary>
		public double fActualCredit
		{
			get { return (double) fields[FACTUALCREDIT]; }
			set { fields[FACTUALCREDIT] = value; }
		}
	
		/// <summary>
		/// fActualForeignDebit
		/// Mapped to the field fActualForeignDebit.
		/// </summary>
		public double fActualForeignDebit
		{
			get { return (double) fields[FACTUALFOREIGNDEBIT]; }
			set { fields[FACTUALFOREIGNDEBIT] = value; }
		}
	
		/// <summary>
		/// fActualForeignCredit
		/// Mapped to the field fActualForeignCredit.
		/// </summary>
		public double fActualForeignCredit
		{
			get { return (double) fields[FACTUALFOREIGNCREDIT]; }
			set { fields[FACTUALFOREIGNCREDIT] = value; }
		}
	
		/// <summary>
		/// iAccBlncCurrencyID
		/// Mapped to the field iAccBlncCurrencyID.
		/// </summary>
		public int iAccBlncCurrencyID
		{
			get { return (int) fields[IACCBLNCCURRENCYID]; }
			set { fields[IACCBLNCCURRENCYID] = value; }
		}
	
		/// <summary>
		/// xAttribute
		/// Mapped to the field xAttribute.
		/// </summary>
		public object xAttribute
		{
			get { return (object) fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value; }
		}
	
		#endregion

		#region hidden fields
		/// <summary>
		/// iBranchID
		/// Mapped to the field _etblAccBlnc_iBranchID.
		/// </summary>
		public int _etblAccBlnc_iBranchID
		{
			get { return (int) fields[_ETBLACCBLNC_IBRANCHID]; }
			set { fields[_ETBLACCBLNC_IBRANCHID] = value; }
		}
	
		/// <summary>
		/// dCreatedDate
		/// Mapped to the field _etblAccBlnc_dCreatedDate.
		/// </summary>
		public DateTime _etblAccBlnc_dCreatedDate
		{
			get {
				if(fields[_ETBLACCBLNC_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLACCBLNC_DCREATEDDATE];
			}
		}
	
		/// <summary>
		/// dModifiedDate
		/// Mapped to the field _etblAccBlnc_dModifiedDate.
		/// </summary>
		public DateTime _etblAccBlnc_dModifiedDate
		{
			get {
				if(fields[_ETBLACCBLNC_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLACCBLNC_DMODIFIEDDATE];
			}
		}
	
		/// <summary>
		/// iCreatedBranchID
		/// Mapped to the field _etblAccBlnc_iCreatedBranchID.
		/// </summary>
		public int _etblAccBlnc_iCreatedBranchID
		{
			get { return (int) fields[_ETBLACCBLNC_ICREATEDBRANCHID]; }
		}
	
		/// <summary>
		/// iModifiedBranchID
		/// Mapped to the field _etblAccBlnc_iModifiedBranchID.
		/// </summary>
		public int _etblAccBlnc_iModifiedBranchID
		{
			get { return (int) fields[_ETBLACCBLNC_IMODIFIEDBRANCHID]; }
		}
	
		/// <summary>
		/// iCreatedAgentID
		/// Mapped to the field _etblAccBlnc_iCreatedAgentID.
		/// </summary>
		public int _etblAccBlnc_iCreatedAgentID
		{
			get { return (int) fields[_ETBLACCBLNC_ICREATEDAGENTID]; }
		}
	
		/// <summary>
		/// iModifiedAgentID
		/// Mapped to the field _etblAccBlnc_iModifiedAgentID.
		/// </summary>
		public int _etblAccBlnc_iModifiedAgentID
		{
			get { return (int) fields[_ETBLACCBLNC_IMODIFIEDAGENTID]; }
		}
	
		#endregion hidden fields

		#region constants
		//table name
		public const string		TABLENAME						= "_etblAccBlnc";

		//field names
		public const string		IDACCBLNC						= "idAccBlnc";
		public const string		IACCBLNCACCOUNTID						= "iAccBlncAccountID";
		public const string		IACCBLNCPROJECTID						= "iAccBlncProjectID";
		public const string		IACCBLNCPERIODID						= "iAccBlncPeriodID";
		public const string		IACCBLNCTXBRANCHID						= "iAccBlncTxBranchID";
		public const string		IACCBLNCACCOUNTTYPE						= "iAccBlncAccountType";
		public const string		FACTUALDEBIT						= "fActualDebit";
		public const string		FACTUALCREDIT						= "fActualCredit";
		public const string		FACTUALFOREIGNDEBIT						= "fActualForeignDebit";
		public const string		FACTUALFOREIGNCREDIT						= "fActualForeignCredit";
		public const string		IACCBLNCCURRENCYID						= "iAccBlncCurrencyID";
		public const string		XATTRIBUTE						= "xAttribute";
		public const string		_ETBLACCBLNC_IBRANCHID						= "_etblAccBlnc_iBranchID";
		public const string		_ETBLACCBLNC_DCREATEDDATE						= "_etblAccBlnc_dCreatedDate";
		public const string		_ETBLACCBLNC_DMODIFIEDDATE						= "_etblAccBlnc_dModifiedDate";
		public const string		_ETBLACCBLNC_ICREATEDBRANCHID						= "_etblAccBlnc_iCreatedBranchID";
		public const string		_ETBLACCBLNC_IMODIFIEDBRANCHID						= "_etblAccBlnc_iModifiedBranchID";
		public const string		_ETBLACCBLNC_ICREATEDAGENTID						= "_etblAccBlnc_iCreatedAgentID";
		public const string		_ETBLACCBLNC_IMODIFIEDAGENTID						= "_etblAccBlnc_iModifiedAgentID";
		#endregion

		public override object Clone()
		{
			DBAccBlnc clone = MemberwiseClone() as DBAccBlnc;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

	 }
}
