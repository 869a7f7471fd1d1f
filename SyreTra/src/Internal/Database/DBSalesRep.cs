using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a record in the SalesRep table.
	/// </summary>
	internal class DBSalesRep : RecordWrapperBase, ICacheable
	{	

		#region Public Constants

		public const String TABLENAME                    = "SalesRep";
		public const String IDSALESREP                   = "idSalesRep";
		public const String CODE                         = "Code";
		public const String NAME                         = "Name";
		public const String METHOD                       = "Method";
		public const String TARGET1                      = "Target1";
		public const String COMMISSION1                  = "Commission1";
		public const String TARGET2                      = "Target2";
		public const String COMMISSION2                  = "Commission2";
		public const String TARGET3                      = "Target3";
		public const String COMMISSION3                  = "Commission3";
		public const String TARGET4                      = "Target4";
		public const String COMMISSION4                  = "Commission4";
		public const String TARGET5                      = "Target5";
		public const String COMMISSION5                  = "Commission5";
		public const String ADDRESS1                     = "Address1";
		public const String ADDRESS2                     = "Address2";
		public const String ADDRESS3                     = "Address3";
		public const String ENTITY                       = "Entity";
		public const String REP_ON_HOLD                  = "Rep_On_Hold";
		public const String BANK_ACCOUNT                 = "Bank_Account";
		public const String COMMENT1                     = "Comment1";
		public const String COMMENT2                     = "Comment2";
		public const String SALESREP_IBRANCHID           = "SalesRep_iBranchID";
		public const String SALESREP_DCREATEDDATE        = "SalesRep_dCreatedDate";
		public const String SALESREP_DMODIFIEDDATE       = "SalesRep_dModifiedDate";
		public const String SALESREP_ICREATEDBRANCHID    = "SalesRep_iCreatedBranchID";
		public const String SALESREP_IMODIFIEDBRANCHID   = "SalesRep_iModifiedBranchID";
		public const String SALESREP_ICREATEDAGENTID     = "SalesRep_iCreatedAgentID";
		public const String SALESREP_IMODIFIEDAGENTID    = "SalesRep_iModifiedAgentID";
		#endregion Public Constants

		#region Constructors 

		/// <summary>
		/// Initialise a new instance of the <see cref="DBSalesRep"/> class.
		/// </summary>
		public DBSalesRep()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating SalesRep");
			fieldManager.Declare( IDSALESREP, 0 );
			fieldManager.Declare( CODE, String.Empty );
			fieldManager.Declare( NAME, String.Empty );
			fieldManager.Declare( METHOD, (System.Int16)0 );
			fieldManager.Declare( TARGET1, 0.00000 );
			fieldManager.Declare( COMMISSION1, 0.00000 );
			fieldManager.Declare( TARGET2, 0.00000 );
			fieldManager.Declare( COMMISSION2, 0.00000 );
			fieldManager.Declare( TARGET3, 0.00000 );
			fieldManager.Declare( COMMISSION3, 0.00000 );
			fieldManager.Declare( TARGET4, 0.00000 );
			fieldManager.Declare( COMMISSION4, 0.00000 );
			fieldManager.Declare( TARGET5, 0.00000 );
			fieldManager.Declare( COMMISSION5, 0.00000 );
			fieldManager.Declare( ADDRESS1, String.Empty );
			fieldManager.Declare( ADDRESS2, String.Empty );
			fieldManager.Declare( ADDRESS3, String.Empty );
			fieldManager.Declare( ENTITY, String.Empty );
			fieldManager.Declare( REP_ON_HOLD, String.Empty );
			fieldManager.Declare( BANK_ACCOUNT, String.Empty );
			fieldManager.Declare( COMMENT1, String.Empty );
			fieldManager.Declare( COMMENT2, String.Empty );
			fieldManager.Declare( SALESREP_IBRANCHID, 0 );
			fieldManager.Declare( SALESREP_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( SALESREP_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( SALESREP_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( SALESREP_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( SALESREP_ICREATEDAGENTID, 0 );
			fieldManager.Declare( SALESREP_IMODIFIEDAGENTID, 0 );

			fieldManager.Declare( IDSALESREP, 0, true ); 
			tableName = TABLENAME;
			branchIDFieldName = SALESREP_IBRANCHID;
		}

		#endregion Constructors

		#region Public Static Methods

		/// <summary>
		/// Factory to build a SalesRep with given Id.
		/// </summary>
		/// <param name="idSalesRep">Primary key field 1.</param>
		/// <returns>
		/// An initialised instance of <see cref="DBSalesRep"/>.
		/// </returns>
		public static DBSalesRep GetRecord( Int32 idSalesRep )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SalesRep from PK");
				if( idSalesRep == 0 ) throw new EvolutionDatabaseException( "Cannot instantiate SalesRep with idSalesRep == 0" );
			DBSalesRep dbSalesRep = new DBSalesRep();
			dbSalesRep.Get( idSalesRep );
			return dbSalesRep;
		}

		#endregion Public Static Methods

		#region Get Overloads

		/// <summary>
		/// Retrieves SalesRep with given Id.
		/// </summary>
		/// <param name="idSalesRep">Primary key field 1.</param>
		public override void Get( Int32 idSalesRep )
		{
			String criteria = null;

			criteria = String.Format( @"
				idSalesRep = {0} 
			", idSalesRep );

			Get( criteria );
		}

		/// <summary>
		/// Populate instance from database record based on given filter string.
		/// </summary>
		/// <param name="criteria">Which record to retrieve.</param>
		public override void Get( String criteria )
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [SalesRep] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( String.IsNullOrEmpty( criteria ) ) throw new EvolutionException( "Cannot retrieve SalesRep record without criteria" );

			cmd.CommandText = cmd.CommandText + criteria;

			if( conn == null ) throw new EvolutionDatabaseException( "Record (SalesRep) cannot be retrieved: database connection has not been initialised." );
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmd.ExecuteReader( CommandBehavior.SingleRow);
			if( !reader.HasRows )
			{
				reader.Close();
				throw new EvolutionDatabaseException( "SalesRep record with '{0}' was not found.", criteria.Trim() );
			}

			try 
			{
				reader.Read();
				readFields( reader );
			}
			finally
			{
				reader.Close();
			}

		}

		#endregion GetOverloads

		#region GetID Overloads

		/// <summary>
		/// Retrieve an identity based upon a given SQL where clause. Returns -1 if not found.
		/// </summary>
		/// <param name="criteria">Which record to retrieve.</param>
		/// <returns>The primary key value of the matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			return GetID( String.Empty, criteria, String.Empty );
		}

		/// <summary>
		/// Retrieve an identity based upon a given SQL where clause.
		/// </summary>
		/// <param name="joins">Valid SQL join clause</param>
		/// <param name="filters">Valid SQL where clause</param>
		/// <param name="order">Valid SQL order clause</param>
		/// <returns>The primary key value of the matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order )
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idSalesRep from [SalesRep] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( conn == null ) throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );

			Object id = null;
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;
			
			id = cmd.ExecuteScalar();
			
			if( id == null ) 
			{
				return -1;
			}
			
			return (Int32)id;
		}

		#endregion

		#region List Overloads
		/// <summary>
		/// Fills a DataTable with values from all records matching a given criteria.
		/// </summary>
		/// <param name="joins">Valid SQL join clause</param>
		/// <param name="filters">Valid SQL where clause</param>
		/// <returns>DataTable containing requested data.</returns>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
			return List( joins, filters, String.Empty);
		}

		/// <summary>
		/// Fills a DataTable with values from all records matching a given criteria.
		/// </summary>
		/// <param name="joins">Valid SQL join clause</param>
		/// <param name="filters">Valid SQL where clause</param>
		/// <param name="order">Valid SQL order clause</param>
		/// <returns>DataTable containing requested data.</returns>
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [SalesRep] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();
			adapter.SelectCommand = cmd;
			
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			adapter.Fill(table);
			return table;
		}
		#endregion

		#region Insert/Update/Delete

		/// <summary>
		/// Insert representation to SalesRep table
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when one of the value constraints for the record are broken.
		/// </exception>
		/// <exception cref="SqlException">Database communication failure</exception>
		/// <exception cref="EvolutionDatabaseException">If no records were affected which probably indicates a primary key clash. This is our fail safe precaution.
		[DebuggerStepThrough]
		public void Insert()
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sb = new StringBuilder();
			sb.Append( "insert into [SalesRep] (\n" );
			Boolean firstTime = true;
			foreach( String fieldName in writableFields.FieldNames )
			{
				if( firstTime ) sb.Append("\t "); else sb.Append("\t,");
				sb.Append( fieldName + "\n");
				firstTime = false;
			}
			sb.Append(")\nvalues (\n");
			firstTime = true;
			foreach( String fieldName in writableFields.FieldNames )
			{
				if( firstTime ) sb.Append("\t @"); else sb.Append("\t,@");
				sb.Append( fieldName + "\n");
				firstTime = false;
			}
			sb.Append( ")\nselect scope_identity() " );

			cmd.CommandText = sb.ToString();
			
			foreach( String fieldName in writableFields.FieldNames )
			{
				if( fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if( conn == null ) throw new EvolutionDatabaseException( "Record (SalesRep) cannot be inserted: database connection has not been initialised." );
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			rawFields[IDSALESREP] = (Int32)Convert.ToInt32( cmd.ExecuteScalar() );
		}

		/// <summary>
		/// Update representation to SalesRep table
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when one of the value constraints for the record are broken.
		/// </exception>
		/// <exception cref="SqlException">Database communication failure</exception>
		/// <exception cref="EvolutionDatabaseException">If no records were affected which probably indicates a primary key clash. This is our fail safe precaution.
		[DebuggerStepThrough]
		public void Update()
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating SalesRep");
				if( modifiedFields.Count == 0 ) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sb = new StringBuilder();
			sb.Append( "update [SalesRep] set\n" );
			Boolean firstTime = true;
			foreach( String fieldName in modifiedFields.FieldNames )
			{
				if( firstTime ) sb.Append("\t "); else sb.Append("\t,");
				sb.Append( fieldName + " = @" + fieldName + "\n");
				firstTime = false;
			}
			sb.Append( "where " );
			sb.Append( "idSalesRep = @idSalesRep\n" );

			cmd.CommandText = sb.ToString();

			foreach( String fieldName in modifiedFields.FieldNames )
			{
				if( fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate )
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			cmd.Parameters.AddWithValue("@idSalesRep", fields[IDSALESREP]);

			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( conn == null ) throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( Defaults.OutputSqlToStream ) 
				Defaults.AddCommandToStream( cmd );
			else 
				if( cmd.ExecuteNonQuery() == 0 ) 
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		}

		/// <summary>
		/// Delete representation to SalesRep table
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when one of the value constraints for the record are broken.
		/// </exception>
		/// <exception cref="SqlException">Database communication failure</exception>
		/// <exception cref="EvolutionDatabaseException">If no records were affected which probably indicates a primary key clash. This is our fail safe precaution.
		[DebuggerStepThrough]
		public void Delete()
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append( "delete from [SalesRep] where ");
			Boolean firstTime = true;
			foreach( String fieldName in readOnlyFields.FieldNames )
			{
				if( !firstTime ) sb.Append("\n\t and ");
				sb.Append( fieldName + " = @" + fieldName + "\n");
				firstTime = false;
			}

			cmd.CommandText = sb.ToString();
		
			foreach( String fieldName in readOnlyFields.FieldNames )
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName] );
			}

			if( conn == null ) throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( Defaults.OutputSqlToStream ) 
				Defaults.AddCommandToStream( cmd );
			else
				if( cmd.ExecuteNonQuery() == 0 ) 
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		}

		/// <summary>
		/// Deletes a record from the database without needing to populate a DBSalesRep instance first.
		/// </summary>
		/// <param name="idSalesRep">unique field.</param>
		/// <exception cref="EvolutionDatabaseException">
		/// Thrown when one of the value constraints for the record are broken.
		/// </exception>
		/// <exception cref="SqlException">Database communication failure</exception>
		/// <exception cref="EvolutionDatabaseException">If no records were affected which probably indicates a primary key clash. This is our fail safe precaution.
		[DebuggerStepThrough]
		public static void Delete(Int32 idSalesRep )
		{
						
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SalesRep");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText = @"delete from [SalesRep] 
				where idSalesRep = @idSalesRep " ;
			
			cmd.Parameters.AddWithValue("@idSalesRep", idSalesRep );
			
			if( conn == null ) throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );
			if( conn.State == ConnectionState.Closed ) conn.Open();
			if( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( Defaults.OutputSqlToStream ) 
				Defaults.AddCommandToStream( cmd );
			else
				if( cmd.ExecuteNonQuery() == 0) 
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/sets the value of idSalesRep.  
		/// Primary Key Id property. Has database type 'int NOT NULL'
		/// </summary>
		public Int32 idSalesRep
		{
			get { return (Int32)readOnlyFields[IDSALESREP]; }
			set	{ readOnlyFields[IDSALESREP] = (Int32)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Code.  
		/// A code used to identify the sales reps. Has database type 'varchar(20) NOT NULL'
		/// </summary>
        public String Code
		{
			get { return (String)fields[CODE]; } 
			set 
			{
				if( value == null )
				{
					fields[CODE] = String.Empty;
					return;
				}
				if( value.Length > 20 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Code' in table 'SalesRep' accepts a maximum character length of 20." );
				fields[CODE] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Name.  
		/// The Name of the sales rep. Has database type 'varchar(30) NOT NULL'
		/// </summary>
        public String Name
		{
			get { return (String)fields[NAME]; } 
			set 
			{
				if( value == null )
				{
					fields[NAME] = String.Empty;
					return;
				}
				if( value.Length > 30 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Name' in table 'SalesRep' accepts a maximum character length of 30." );
				fields[NAME] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Method.  
		/// The method to use to determine the sales rep's commission. Has database type 'smallint NOT NULL'
		/// </summary>
        public System.Int16 Method
		{
			get { return (System.Int16)fields[METHOD]; }
			set	{ fields[METHOD] = (System.Int16)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Target1.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Target1
		{
			get { return (Double)fields[TARGET1]; }
			set	{ fields[TARGET1] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Commission1.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Commission1
		{
			get { return (Double)fields[COMMISSION1]; }
			set	{ fields[COMMISSION1] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Target2.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Target2
		{
			get { return (Double)fields[TARGET2]; }
			set	{ fields[TARGET2] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Commission2.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Commission2
		{
			get { return (Double)fields[COMMISSION2]; }
			set	{ fields[COMMISSION2] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Target3.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Target3
		{
			get { return (Double)fields[TARGET3]; }
			set	{ fields[TARGET3] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Commission3.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Commission3
		{
			get { return (Double)fields[COMMISSION3]; }
			set	{ fields[COMMISSION3] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Target4.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Target4
		{
			get { return (Double)fields[TARGET4]; }
			set	{ fields[TARGET4] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Commission4.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Commission4
		{
			get { return (Double)fields[COMMISSION4]; }
			set	{ fields[COMMISSION4] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Target5.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Target5
		{
			get { return (Double)fields[TARGET5]; }
			set	{ fields[TARGET5] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Commission5.  
		///  Has database type 'float NOT NULL'
		/// </summary>
        public Double Commission5
		{
			get { return (Double)fields[COMMISSION5]; }
			set	{ fields[COMMISSION5] = (Double)value; }
		}
		
		/// <summary>
		/// Gets/sets the value of Address1.  
		/// The postal or residential address of the sales rep. Has database type 'varchar(40) NOT NULL'
		/// </summary>
        public String Address1
		{
			get { return (String)fields[ADDRESS1]; } 
			set 
			{
				if( value == null )
				{
					fields[ADDRESS1] = String.Empty;
					return;
				}
				if( value.Length > 40 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Address1' in table 'SalesRep' accepts a maximum character length of 40." );
				fields[ADDRESS1] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Address2.  
		/// The postal or residential address of the sales rep. Has database type 'varchar(40) NOT NULL'
		/// </summary>
        public String Address2
		{
			get { return (String)fields[ADDRESS2]; } 
			set 
			{
				if( value == null )
				{
					fields[ADDRESS2] = String.Empty;
					return;
				}
				if( value.Length > 40 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Address2' in table 'SalesRep' accepts a maximum character length of 40." );
				fields[ADDRESS2] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Address3.  
		/// The postal or residential address of the sales rep. Has database type 'varchar(40) NOT NULL'
		/// </summary>
        public String Address3
		{
			get { return (String)fields[ADDRESS3]; } 
			set 
			{
				if( value == null )
				{
					fields[ADDRESS3] = String.Empty;
					return;
				}
				if( value.Length > 40 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Address3' in table 'SalesRep' accepts a maximum character length of 40." );
				fields[ADDRESS3] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Entity.  
		/// The name of the entity associated with the sales rep. In earlier versions of Evolution, Estimates may have written @ in this field and stored other information in Address3 but this is no loger done. Has database type 'varchar(40) NOT NULL'
		/// </summary>
        public String Entity
		{
			get { return (String)fields[ENTITY]; } 
			set 
			{
				if( value == null )
				{
					fields[ENTITY] = String.Empty;
					return;
				}
				if( value.Length > 40 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Entity' in table 'SalesRep' accepts a maximum character length of 40." );
				fields[ENTITY] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Rep_On_Hold.  
		/// Used to specify whether or not the Sales Rep record is on hold. Has database type 'varchar(1) NOT NULL'
		/// </summary>
        public String Rep_On_Hold
		{
			get { return (String)fields[REP_ON_HOLD]; } 
			set 
			{
				if( value == null )
				{
					fields[REP_ON_HOLD] = String.Empty;
					return;
				}
				if( value.Length > 1 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Rep_On_Hold' in table 'SalesRep' accepts a maximum character length of 1." );
				fields[REP_ON_HOLD] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Bank_Account.  
		/// The bank account for the division. Has database type 'varchar(40) NOT NULL'
		/// </summary>
        public String Bank_Account
		{
			get { return (String)fields[BANK_ACCOUNT]; } 
			set 
			{
				if( value == null )
				{
					fields[BANK_ACCOUNT] = String.Empty;
					return;
				}
				if( value.Length > 40 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Bank_Account' in table 'SalesRep' accepts a maximum character length of 40." );
				fields[BANK_ACCOUNT] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Comment1.  
		/// General comment field. Has database type 'varchar(80) NOT NULL'
		/// </summary>
        public String Comment1
		{
			get { return (String)fields[COMMENT1]; } 
			set 
			{
				if( value == null )
				{
					fields[COMMENT1] = String.Empty;
					return;
				}
				if( value.Length > 80 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Comment1' in table 'SalesRep' accepts a maximum character length of 80." );
				fields[COMMENT1] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of Comment2.  
		/// General comment field. Has database type 'varchar(80) NOT NULL'
		/// </summary>
        public String Comment2
		{
			get { return (String)fields[COMMENT2]; } 
			set 
			{
				if( value == null )
				{
					fields[COMMENT2] = String.Empty;
					return;
				}
				if( value.Length > 80 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'Comment2' in table 'SalesRep' accepts a maximum character length of 80." );
				fields[COMMENT2] = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the value of SalesRep_iBranchID.  
		/// Foreign Key property. Has database type 'int NOT NULL'
		/// </summary>
        public Int32 SalesRep_iBranchID
		{
			get { return (Int32)fields[SALESREP_IBRANCHID]; }
			set	{ fields[SALESREP_IBRANCHID] = (Int32)value; }
		}
		
		/// <summary>
		/// Gets the value of SalesRep_dCreatedDate.
		/// Has database type 'datetime NOT NULL'
		/// </summary>
        public DateTime SalesRep_dCreatedDate
		{
			get 
			{ 
				if( fields[SALESREP_DCREATEDDATE] == DBNull.Value ) return Defaults.NullDate;
				return (DateTime)fields[SALESREP_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// Gets the value of SalesRep_dModifiedDate.
		/// Has database type 'datetime NOT NULL'
		/// </summary>
        public DateTime SalesRep_dModifiedDate
		{
			get 
			{ 
				if( fields[SALESREP_DMODIFIEDDATE] == DBNull.Value ) return Defaults.NullDate;
				return (DateTime)fields[SALESREP_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// Gets the value of SalesRep_iCreatedBranchID.
		/// Has database type 'int NOT NULL'
		/// </summary>
        public Int32 SalesRep_iCreatedBranchID
		{
			get { return (Int32)fields[SALESREP_ICREATEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets the value of SalesRep_iModifiedBranchID.
		/// Has database type 'int NOT NULL'
		/// </summary>
        public Int32 SalesRep_iModifiedBranchID
		{
			get { return (Int32)fields[SALESREP_IMODIFIEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets the value of SalesRep_iCreatedAgentID.
		/// Foreign Key property. Has database type 'int NOT NULL'
		/// </summary>
        public Int32 SalesRep_iCreatedAgentID
		{
			get { return (Int32)fields[SALESREP_ICREATEDAGENTID]; }
		}
		
		/// <summary>
		/// Gets the value of SalesRep_iModifiedAgentID.
		/// Foreign Key property. Has database type 'int NOT NULL'
		/// </summary>
        public Int32 SalesRep_iModifiedAgentID
		{
			get { return (Int32)fields[SALESREP_IMODIFIEDAGENTID]; }
		}
		
		#endregion Public Properties
		
		#region Clone Support
		/// <summary>
		/// Allows user to make a copy of a database table object. Modify it's attributes and then call <see cref="Update"/>.
		/// </summary>
		/// <remarks>This is not a simple dereferenced copy. The primary key will have been preserved such that calling Update instead of Insert will overwrite the original record.</remarks>
		public override Object Clone()
		{
			DBSalesRep clone = MemberwiseClone() as DBSalesRep;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion Clone Support
	}
}
