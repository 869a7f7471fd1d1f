/*
 * Wraps one row of the _etblPriceListName table as an object whose column values live in field
 * collections set up in the constructor. Records are loaded by key or by free-form criteria
 * through GetRecord and the two Get overloads, which position a single-row reader and pass it to
 * readFields. Static GetID and List query the table without creating a record. Insert, Update and
 * Delete build SQL text from the writable, modified and read-only field sets and bind each column
 * as a parameter. They run on the shared connection and join DatabaseContext.DBTransaction when
 * one is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace SyreTra.Internal.Database
{
	internal class DBPriceListName : RecordWrapperBase, ICacheable
	{

		/// <summary>
		/// Each constant is a key into the field collections and also a literal column name spliced
		/// into SQL text and @-parameter names, so each value must match the table column exactly.
		/// </summary>
		public const string TABLENAME = "_etblPriceListName";
		public const string IDPRICELISTNAME = "IDPriceListName";
		public const string CNAME = "cName";
		public const string CDESCRIPTION = "cDescription";
		public const string BDEFAULT = "bDefault";
		public const string ICURRENCYID = "iCurrencyID";
		public const string DPLNAMETIMESTAMP = "dPLNameTimeStamp";
		public const string _ETBLPRICELISTNAME_IBRANCHID = "_etblPriceListName_iBranchID";
		public const string _ETBLPRICELISTNAME_DCREATEDDATE = "_etblPriceListName_dCreatedDate";
		public const string _ETBLPRICELISTNAME_DMODIFIEDDATE = "_etblPriceListName_dModifiedDate";
		public const string _ETBLPRICELISTNAME_ICREATEDBRANCHID = "_etblPriceListName_iCreatedBranchID";
		public const string _ETBLPRICELISTNAME_IMODIFIEDBRANCHID = "_etblPriceListName_iModifiedBranchID";
		public const string _ETBLPRICELISTNAME_ICREATEDAGENTID = "_etblPriceListName_iCreatedAgentID";
		public const string _ETBLPRICELISTNAME_IMODIFIEDAGENTID = "_etblPriceListName_iModifiedAgentID";




		/// <summary>
		/// Declares every column with its empty value (0, empty string, false or
		/// Defaults.NullDate), so a new record reads as blank until Get fills it or Insert stores
		/// it.
		/// </summary>
		public DBPriceListName() : base()
		{

			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating PriceListName" );



			// Initialise fields
			fieldManager.Declare( IDPRICELISTNAME, 0 );
			fieldManager.Declare( CNAME, String.Empty );
			fieldManager.Declare( CDESCRIPTION, String.Empty );
			fieldManager.Declare( BDEFAULT, false );
			fieldManager.Declare( ICURRENCYID, 0 );
			fieldManager.Declare( DPLNAMETIMESTAMP, Defaults.NullDate );
			fieldManager.Declare( _ETBLPRICELISTNAME_IBRANCHID, 0 );
			fieldManager.Declare( _ETBLPRICELISTNAME_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _ETBLPRICELISTNAME_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _ETBLPRICELISTNAME_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _ETBLPRICELISTNAME_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _ETBLPRICELISTNAME_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _ETBLPRICELISTNAME_IMODIFIEDAGENTID, 0 );

			// The key is declared again with a third argument of true; the IDPriceListName
			// property and the instance Delete both reach this column through readOnlyFields, so
			// it has to end up in that set.
			fieldManager.Declare( IDPRICELISTNAME, 0 , true );


			// Database infos
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLPRICELISTNAME_IBRANCHID;


		}

		public static DBPriceListName GetRecord( int iDPriceListName )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating PriceListName from PK" );

			// Key 0 is what a freshly constructed record holds, so it is rejected here before any
			// query is sent.
			if ( iDPriceListName == 0 ) throw new EvolutionDatabaseException( "Cannot instantiate PriceListName with iDPriceListName == 0" );


			DBPriceListName rw = new DBPriceListName();
			rw.Get( iDPriceListName );
			return rw;
		}


		/// <summary>
		/// Turns the key into a criteria string and reuses Get(string); key 5 yields
		/// 'IDPriceListName = 5' wrapped in whitespace, which is appended after the 'where ' in
		/// that method's SQL.
		/// </summary>
		public override void Get( int iDPriceListName )
		{
			string Criteria = null;
			Criteria = string.Format(@"
				IDPriceListName = {0} 
			", iDPriceListName);
			Get( Criteria );
		}

		public override void Get( string criteria )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _etblPriceListName" );

			SqlConnection dbc = dbConn;
			// The text ends in 'where ' and the caller's criteria is appended verbatim, so
			// criteria must be a complete SQL condition such as 'iCurrencyID = 2'.
			SqlCommand cmd = new SqlCommand( "select top 1 * from [_etblPriceListName] where ", dbc );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave the text ending in 'where ', so it is refused
			// here, before the connection is touched.
			if ( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException( "Cannot retrieve _etblPriceListName record without criteria" );

			cmd.CommandText += criteria;

			
			#region	Get reference to _etblPriceListName
			if ( dbc == null ) throw new EvolutionDatabaseException( "Record (_etblPriceListName) cannot be retrieved: database connection has not been initialised." );

			// The connection is opened only when closed and is left open afterwards, so later
			// calls in this class find it already open.
			if ( dbc.State == ConnectionState.Closed )
				dbc.Open();


			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the top 1 in the SQL; only the first row is ever read.
			SqlDataReader dbreader = cmd.ExecuteReader(
				CommandBehavior.SingleRow
			);

			// Lets do a quick check to see if we have a row
			if ( dbreader.HasRows == false )
			{
				dbreader.Close();
				// No row means nothing matched the criteria; the reader is closed before throwing
				// so the connection can serve the next command, and the trimmed criteria goes into
				// the message.
				throw new EvolutionDatabaseException( "PriceListName record with '{0}' was not found.", criteria.Trim() );
			}


			// Get reference to the PriceListName
			try
			{
				// Read moves onto the single row so that readFields receives a reader positioned
				// on it.
				dbreader.Read();
				readFields( dbreader );
			}
			finally
			{
				// Closing in finally frees the connection even if readFields throws; an open
				// SqlDataReader blocks other commands on the same connection unless multiple
				// active result sets are enabled.
				dbreader.Close();
			}
			#endregion	// Get reference to PriceListName



		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Criteria-only form with no joins and no ordering, so when several rows match, which
			// key comes back is up to the server.
			return GetID( string.Empty, criteria, string.Empty );
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblPriceListName" );

			SqlConnection dbc = dbConn;
			// The table is aliased core so joins and filters can refer to it, and an empty filters
			// or order string drops its clause. For joins '', filters 'iCurrencyID = 2' and order
			// '' the text is 'select top 1 IDPriceListName from [_etblPriceListName] core  where
			// iCurrencyID = 2'.
			SqlCommand cmd = new SqlCommand( "select top 1 IDPriceListName from [_etblPriceListName] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, dbc );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			#region	Get reference to _etblPriceListName
			if ( dbc == null ) throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );

			object returnValue = null;


			// Open the database
			if ( dbc.State == ConnectionState.Closed )
				dbc.Open();


			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;


			returnValue = cmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches; that is reported as -1 rather than as
			// an exception, so callers must test for -1.
			if (returnValue == null) return -1;
			
			return (int) returnValue;
			#endregion	// Get reference to _etblPriceListName
			
		}

		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
			return List( joins, filters, string.Empty );
		}

		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _etblPriceListName" );

			SqlConnection dbc = dbConn;
			// Same alias and optional where and order clauses as GetID, but every matching row and
			// every column is returned.
			SqlCommand cmd = new SqlCommand(
 				"select * from [_etblPriceListName] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty ) 
				+ (order.Length > 0 ? " order by " + order : string.Empty ) 
			, dbc );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			SqlDataAdapter myDataAdapter = new SqlDataAdapter();
			DataTable myDataTable = new DataTable();
			myDataAdapter.SelectCommand = cmd;


			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;


			// Fill opens a closed connection itself and closes it again afterwards, which is why
			// this method has no explicit Open; an already open connection is left open.
			myDataAdapter.Fill(myDataTable);

			return myDataTable;
		}


		#region Database Operations
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblPriceListName" );

			SqlConnection dbc = dbConn;
			SqlCommand cmd = new SqlCommand( "", dbc );


			// ================================================================
			#region Build command
			StringBuilder insertCmd = new StringBuilder();
			insertCmd.Append( "insert into [_etblPriceListName] (\n" );
			bool first = true;
			// The column list and the value list both iterate writableFields in the same order, so
			// the nth column pairs with the nth parameter; with columns A and B the text reads
			// 'insert into [_etblPriceListName] ( A ,B ) values ( @A ,@B ) select
			// scope_identity()'.
			foreach(string colName in this.writableFields.FieldNames)
			{
				if ( first )
					insertCmd.Append( "\t " );
				else
					insertCmd.Append( "\t," );

				insertCmd.Append( colName + "\n" );
				first = false;
			}

			insertCmd.Append( ")\nvalues (\n" );
			first = true;
			foreach(string colName in this.writableFields.FieldNames)
			{
				if ( first )
					insertCmd.Append( "\t @" );
				else
					insertCmd.Append( "\t,@" );

				insertCmd.Append( colName + "\n" );
				first = false;
			}

			// scope_identity() returns the identity generated by this insert in the current scope
			// and arrives as a decimal, hence the Convert.ToInt32 when the new key is stored into
			// rawFields after execution.
			insertCmd.Append( ")\nselect scope_identity() " );

			cmd.CommandText = insertCmd.ToString();
			foreach(string colName in this.writableFields.FieldNames)
			{
				// Defaults.NullDate stands for 'no date' in memory and is sent as SQL NULL; every
				// other value, other dates included, is bound unchanged.
				if ( 
					fields[colName] is DateTime
					&& (DateTime) fields[colName] == Defaults.NullDate )
					cmd.Parameters.AddWithValue("@" + colName, DBNull.Value );
				else
					cmd.Parameters.AddWithValue("@" + colName, fields[colName] );
			}
			#endregion
			// ================================================================



			#region	Insert _etblPriceListName
			if ( dbc == null ) throw new EvolutionDatabaseException( "Record (_etblPriceListName) cannot be inserted: database connection has not been initialised." );

			if ( dbc.State == ConnectionState.Closed )
				dbc.Open();


			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			// Retrieve and return the autonumber key
			this.rawFields[IDPRICELISTNAME] = Convert.ToInt32(cmd.ExecuteScalar());
			#endregion






		}


		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _etblPriceListName" );

			// With no modified columns no statement is built or sent, so a missing row goes
			// unnoticed in that case.
			if ( modifiedFields.Count == 0 ) return;

			SqlConnection dbc = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand( "", dbc );


			// ================================================================
			#region Build command
			StringBuilder updateCmd = new StringBuilder();

			updateCmd.Append( "update [_etblPriceListName] set\n" );
			
			bool first = true;
			// Only modified columns appear in the set list, and the row is matched on
			// @IDPriceListName; changing cName alone gives 'update [_etblPriceListName] set cName
			// = @cName where IDPriceListName = @IDPriceListName'.
			foreach(string col in this.modifiedFields.FieldNames)
			{
				if ( first )
					updateCmd.Append( "\t " );
				else
					updateCmd.Append( "\t," );
				
				updateCmd.Append( col + " = @" + col + "\n" );
				first = false;
			}

			updateCmd.Append( "where " );
			updateCmd.Append( "IDPriceListName = @IDPriceListName\n" );
			cmd.CommandText = updateCmd.ToString();

			foreach(string col in this.modifiedFields.FieldNames)
			{
				if ( 
					fields[col] is DateTime
					&& (DateTime) fields[col] == Defaults.NullDate )
						cmd.Parameters.AddWithValue("@" + col, DBNull.Value );
				else
						cmd.Parameters.AddWithValue("@" + col, fields[col] );
			}
			
			cmd.Parameters.AddWithValue("@IDPriceListName", fields[IDPRICELISTNAME] );
			#endregion
			// ================================================================



			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			#region	Update _etblPriceListName
			if ( dbc == null ) throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );

			if ( dbc.State == ConnectionState.Closed )
				dbc.Open();

		
			// With OutputSqlToStream set, the command is handed to Defaults.AddCommandToStream
			// instead of being executed, so the zero-row check is skipped; otherwise zero affected
			// rows means the key matched no row and raises an error.
			if ( Defaults.OutputSqlToStream )
				Defaults.AddCommandToStream( cmd );
			else
				if ( cmd.ExecuteNonQuery() == 0 )
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
			#endregion



		}



		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListName" );

			SqlConnection dbc = dbConn;
			SqlCommand cmd = new SqlCommand( "", dbc );


			// ================================================================
			#region Build command
			StringBuilder deleteCmd = new StringBuilder();
			deleteCmd.Append( "delete from [_etblPriceListName] where " );
			bool first = true;
			// Every read-only column becomes an equality test joined by 'and'; when the key is the
			// only such column the text is 'delete from [_etblPriceListName] where IDPriceListName
			// = @IDPriceListName'.
			foreach(string col in this.readOnlyFields.FieldNames)
			{
				if ( ! first )
					deleteCmd.Append( "\n\t and " );
				
				deleteCmd.Append( col + " = @" + col + "\n" );
				first = false;
			}

			cmd.CommandText = deleteCmd.ToString();

			foreach(string col in this.readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue( "@" + col, fields[col] );
			#endregion
			// ================================================================



			#region	Delete _etblPriceListName
			if ( dbc == null ) throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );

			if ( dbc.State == ConnectionState.Closed )
				dbc.Open();


			// In the context of a transaction, ensure that this command is executed within it
			if ( DatabaseContext.DBTransaction != null ) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same stream-or-execute choice as Update; a delete that affects no row throws.
			if ( Defaults.OutputSqlToStream )
				Defaults.AddCommandToStream( cmd );
			else
				if ( cmd.ExecuteNonQuery() == 0 )
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
			#endregion




		}

		/// <summary>
		/// Deletes by key without loading a record first; a key with no row throws after execution
		/// unless SQL is being streamed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( int iDPriceListName )
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListName");

            SqlConnection dbc = dbConn;
            SqlCommand cmd = new SqlCommand("", dbc);


            #region Build command

            cmd.CommandText = @"delete from [_etblPriceListName] 
				where IDPriceListName = @IDPriceListName ";

            cmd.Parameters.AddWithValue("@IDPriceListName", iDPriceListName);
            #endregion





            #region	Delete _etblPriceListName
            if (dbc == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (dbc.State == ConnectionState.Closed)
                dbc.Open();


            // In the context of a transaction, ensure that this command is executed within it
            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			#endregion



		}
		#endregion


		public Int32 IDPriceListName
		{
			// Read and written through readOnlyFields, the set from which the instance Delete
			// builds its where clause.
			get { return (Int32) readOnlyFields[IDPRICELISTNAME]; }
			set { readOnlyFields[IDPRICELISTNAME] = value; }
		}
		public String cName
		{
			get { return (String) fields[CNAME]; }
			// Null is stored as an empty string; a value over 30 characters throws before anything
			// is stored, so the field keeps its old value, while exactly 30 is accepted.
			set
			{
				if ( value == null )
					fields[CNAME] = String.Empty;
				else
					if ( value.Length > 30 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cName' in table '_etblPriceListName' accepts a maximum character length of 30.");

				fields[CNAME] = value ?? String.Empty;
			}
		}
		public String cDescription
		{
			get { return (String) fields[CDESCRIPTION]; }
			// Same rule as cName, with a 60-character limit.
			set
			{
				if ( value == null )
					fields[CDESCRIPTION] = String.Empty;
				else
					if ( value.Length > 60 ) throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cDescription' in table '_etblPriceListName' accepts a maximum character length of 60.");

				fields[CDESCRIPTION] = value ?? String.Empty;
			}
		}
		public Boolean bDefault
		{
			get { return (Boolean) fields[BDEFAULT]; }
			set { fields[BDEFAULT] = value; }
		}
		public Int32 iCurrencyID
		{
			get { return (Int32) fields[ICURRENCYID]; }
			set { fields[ICURRENCYID] = value; }
		}
		public DateTime dPLNameTimeStamp
		{
			// A database NULL in the field comes back as Defaults.NullDate, matching how Insert
			// and Update send NullDate as NULL.
			get 
			{
				if (fields[DPLNAMETIMESTAMP] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DPLNAMETIMESTAMP]; 
			}
			set { fields[DPLNAMETIMESTAMP] = value; }
		}
		public Int32 _etblPriceListName_iBranchID
		{
			get { return (Int32) fields[_ETBLPRICELISTNAME_IBRANCHID]; }
			set { fields[_ETBLPRICELISTNAME_IBRANCHID] = value; }
		}
		/// <summary>
		/// The created and modified audit properties have getters only, so code using this class
		/// can read these columns but not set them through properties.
		/// </summary>
		public DateTime _etblPriceListName_dCreatedDate
		{
			get 
			{
				if (fields[_ETBLPRICELISTNAME_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLPRICELISTNAME_DCREATEDDATE]; 
			}
		}
		public DateTime _etblPriceListName_dModifiedDate
		{
			get 
			{
				if (fields[_ETBLPRICELISTNAME_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_ETBLPRICELISTNAME_DMODIFIEDDATE]; 
			}
		}
		public Int32 _etblPriceListName_iCreatedBranchID
		{
			get { return (Int32) fields[_ETBLPRICELISTNAME_ICREATEDBRANCHID]; }
		}
		public Int32 _etblPriceListName_iModifiedBranchID
		{
			get { return (Int32) fields[_ETBLPRICELISTNAME_IMODIFIEDBRANCHID]; }
		}
		public Int32 _etblPriceListName_iCreatedAgentID
		{
			get { return (Int32) fields[_ETBLPRICELISTNAME_ICREATEDAGENTID]; }
		}
		public Int32 _etblPriceListName_iModifiedAgentID
		{
			get { return (Int32) fields[_ETBLPRICELISTNAME_IMODIFIEDAGENTID]; }
		}


		//------------------------------
		// ICloneable implementation
		//------------------------------
		public override object Clone()
		{

			// MemberwiseClone copies the fieldManager reference, so the copy is given its own
			// cloned manager; otherwise copy and original would share one set of field values.
			// mapFieldManager then runs on the copy after that swap.
			DBPriceListName dbPriceListName = this.MemberwiseClone() as DBPriceListName;
			dbPriceListName.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			dbPriceListName.mapFieldManager();

			return dbPriceListName;
		}

	}
}
