/*
 * Maps one _btblJrBatchDefs row onto a record object whose column values live in field collections
 * managed by the base class. The constructor declares every column with a default value. Get loads
 * one row, either by key or by a raw where clause, into those fields. Insert writes the writable
 * fields back as a new row and stores the generated key, and GetID returns only the key of the
 * first matching row. Every query runs on the shared dbConn, opens it if it is closed, and joins
 * DatabaseContext.DBTransaction when one is set. Clone gives a copy that holds its own field
 * manager.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper class for the _btblJrBatchDefs Table.
	/// </summary>
	internal class DBJrBatchDefs : RecordWrapperBase, ICacheable
	{
		#region Field Name Constants

		public const string TABLENAME								= "_btblJrBatchDefs";
		public const string IDBATCHDEFS								= "idBatchDefs";
		public const string BAUTONUMBERS							= "bAutoNumbers";
		public const string IPADLENGTH								= "iPadLength";
		public const string CPREFIX									= "cPrefix";
		public const string IINPUTTAXID								= "iInputTaxID";
		public const string IINPUTTAXACCID							= "iInputTaxAccID";
		public const string IOUTPUTTAXID							= "iOutputTaxID";
		public const string IOUTPUTTAXACCID							= "iOutputTaxAccID";
		public const string ITRCODEID								= "iTrCodeID";
		public const string BBATCHREFAUTONUMBERS					= "bBatchRefAutoNumbers";
		public const string IBATCHREFPADLENGTH						= "iBatchRefPadLength";
		public const string CBATCHREFPREFIX							= "cBatchRefPrefix";
		public const string INEXTBATCHREFNO							= "iNextBatchRefNo";
		public const string BFORCEBATCHREFNO						= "bForceBatchRefNo";
		public const string BFORCEPROJECT							= "bForceProject";
		public const string IREVBATCHID								= "iRevBatchID";
		public const string XINPUTTAXACCATTRIBUTE					= "xInputTaxAccAttribute";
		public const string XOUTPUTTAXACCATTRIBUTE					= "xOutputTaxAccAttribute";
		public const string _BTBLJRBATCHDEFS_IBRANCHID				= "_btblJrBatchDefs_iBranchID";
		public const string _BTBLJRBATCHDEFS_DCREATEDDATE			= "_btblJrBatchDefs_dCreatedDate";
		public const string _BTBLJRBATCHDEFS_DMODIFIEDDATE			= "_btblJrBatchDefs_dModifiedDate";
		public const string _BTBLJRBATCHDEFS_ICREATEDBRANCHID		= "_btblJrBatchDefs_iCreatedBranchID";
		public const string _BTBLJRBATCHDEFS_IMODIFIEDBRANCHID		= "_btblJrBatchDefs_iModifiedBranchID";
		public const string _BTBLJRBATCHDEFS_ICREATEDAGENTID		= "_btblJrBatchDefs_iCreatedAgentID";
		public const string _BTBLJRBATCHDEFS_IMODIFIEDAGENTID		= "_btblJrBatchDefs_iModifiedAgentID";

		#endregion

		/// <summary>
		/// Creates a new instance of JrBatchDefs.
		/// </summary>
		public DBJrBatchDefs()
			: base()
		{
			// The values declared below are what a new, unloaded record reports. Integers start at
			// 0, flags at false, prefixes at empty, the two attribute columns at null, and the
			// audit dates at Defaults.NullDate.
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchDefs" );

			// declare fields
			fieldManager.Declare( IDBATCHDEFS, 0 );
			fieldManager.Declare( BAUTONUMBERS, false );
			fieldManager.Declare( IPADLENGTH, 0 );
			fieldManager.Declare( CPREFIX, string.Empty );
			fieldManager.Declare( IINPUTTAXID, 0 );
			fieldManager.Declare( IINPUTTAXACCID, 0 );
			fieldManager.Declare( IOUTPUTTAXID, 0 );
			fieldManager.Declare( IOUTPUTTAXACCID, 0 );
			fieldManager.Declare( ITRCODEID, 0 );
			fieldManager.Declare( BBATCHREFAUTONUMBERS, false );
			fieldManager.Declare( IBATCHREFPADLENGTH, 0 );
			fieldManager.Declare( CBATCHREFPREFIX, string.Empty );
			fieldManager.Declare( INEXTBATCHREFNO, 0 );
			fieldManager.Declare( BFORCEBATCHREFNO, false );
			fieldManager.Declare( BFORCEPROJECT, false );
			fieldManager.Declare( IREVBATCHID, 0 );
			fieldManager.Declare( XINPUTTAXACCATTRIBUTE, null );
			fieldManager.Declare( XOUTPUTTAXACCATTRIBUTE, null );
			fieldManager.Declare( _BTBLJRBATCHDEFS_IBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHDEFS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _BTBLJRBATCHDEFS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _BTBLJRBATCHDEFS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHDEFS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHDEFS_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _BTBLJRBATCHDEFS_IMODIFIEDAGENTID, 0 );
		
			// The key is declared a second time, after the ordinary columns, with a third argument
			// of true. This keeps its handling apart from the other columns.
			fieldManager.Declare( IDBATCHDEFS, 0, true );
			// These set base-class state that names the table and the column holding the branch
			// id.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLJRBATCHDEFS_IBRANCHID;
		}

		/// <summary>
		/// Static factory method for instantiating and loading the class by idBatchDefs.
		/// </summary>
		/// <param name="idBatchDefs">
		/// The primary key of the record.
		/// </param>
		/// <returns>
		/// An instance of this class.
		/// </returns>
		public static DBJrBatchDefs GetRecord( int idBatchDefs )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchDefs from PK" );
			// Only zero is rejected here, before any object is built or any query runs. A negative
			// or unknown id gets as far as Get, which throws when no row matches.
			if ( idBatchDefs == 0 )
				throw new EvolutionDatabaseException( "Cannot instantiate JrBatchDefs with idBatchDefs == 0" );

			DBJrBatchDefs dbClass = new DBJrBatchDefs();
			dbClass.Get( idBatchDefs );
			return dbClass;
		}

		/// <summary>
		/// Retrieves data from the JrBatchDefs table.
		/// </summary>
		/// <param name="idBatchDefs">The unique ID of the record.</param>
		public override void Get( int idBatchDefs )
		{
			string criteria = null;
			// The key is formatted straight into the where text. For example, 42 becomes
			// "idBatchDefs = 42" with surrounding whitespace, and that text is then handled
			// exactly like caller-supplied criteria.
			criteria = String.Format
			(@"
				idBatchDefs = {0} 
			", idBatchDefs);
			
			Get( criteria );
		}

		/// <summary>
		/// Retrieves data from the JrBatchDefs table.
		/// </summary>
		/// <param name="criteria">Criteria object used to query JrBatchDefs table for values to populate properties.</param>
		public override void Get( string criteria )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatchDefs" );
			// The text ends in "where " on purpose, because the criteria string is appended to it
			// below. Top 1 together with SingleRow means only the first matching row is ever read.
			SqlCommand cmdSelect = new SqlCommand( "select top 1 * from [_btblJrBatchDefs] where ", dbConn );
			cmdSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// "Where" clause
			if ( string.IsNullOrEmpty( criteria ) ) throw new EvolutionException( "Cannot retrieve _btblJrBatchDefs record without criteria" );
			// This line is reached only after the empty check, so the query never runs with a bare
			// trailing "where".
			cmdSelect.CommandText = cmdSelect.CommandText + criteria;
			
			if ( dbConn == null ) throw new EvolutionDatabaseException( "Record (_btblJrBatchDefs) cannot be retrieved: database connection has not been initialised." );
			// The connection is opened only from the Closed state, and this method leaves it open
			// afterwards. Other states are passed on to ExecuteReader unchanged.
			if ( dbConn.State == ConnectionState.Closed ) dbConn.Open();
			if ( DatabaseContext.DBTransaction  != null )  cmdSelect.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader drTarget = cmdSelect.ExecuteReader( CommandBehavior.SingleRow );
			// The reader is closed before throwing, because the try/finally below only covers the
			// path where a row exists. The message repeats the criteria, trimmed of the padding
			// whitespace.
			if ( !drTarget.HasRows )
			{
				drTarget.Close();
				throw new EvolutionDatabaseException( "JrBatchDefs record with '{0}' was not found.", criteria.Trim() );
			}
			try
			{
				// Read moves onto the single row and readFields copies its columns into this
				// object. The finally block closes the reader even when readFields throws.
				drTarget.Read();
				readFields( drTarget );
			}
			finally
			{
				drTarget.Close();
			}
		}

		/// <summary>
		/// Retrieves ID field only from JrBatchDefs table.
		/// </summary>
		/// <param name="criteria">Criteria object used to query JrBatchDefs table for ID.</param>
		/// <returns>Returns the id field value from the JrBatchDefs table.</returns>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			// This is the same query with no joins and no ordering, so the first row SQL Server
			// returns for the filter decides the result.
			return GetID( string.Empty, criteria, string.Empty );
		}

		/// <summary>
		/// Retrieves ID field only from JrBatchDefs table.
		/// </summary>
		/// <returns>Returns the id field value from the JrBatchDefs table.</returns>
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatchDefs" );
			// The table is aliased "core" so that joins and filters can refer to its columns
			// without ambiguity. An empty filters or order string leaves out its whole clause,
			// while a null one fails at .Length. For example, ("", "cPrefix = 'JNL'", "idBatchDefs
			// desc") produces "... core  where cPrefix = 'JNL' order by idBatchDefs desc".
			SqlCommand cmdSelect = new SqlCommand( "select top 1 idBatchDefs from [_btblJrBatchDefs] core " + joins 
				+ ( filters.Length > 0 ? " where " + filters : string.Empty )
				+ ( order.Length > 0 ? " order by " + order : string.Empty ), dbConn );
			cmdSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if ( dbConn == null ) throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );
			Object scalar = null;
			if ( dbConn.State == ConnectionState.Closed ) dbConn.Open();
			if ( DatabaseContext.DBTransaction  != null )  cmdSelect.Transaction = DatabaseContext.DBTransaction;
			scalar = cmdSelect.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, so -1 means "not found". The cast
			// assumes idBatchDefs comes back as an int.
			if ( scalar == null ) return -1;
			else return (int) scalar;
		}

		/// <summary>
		/// Inserts a new record into the JrBatchDefs table.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatchDefs" );
			SqlCommand cmdInsert = new SqlCommand( "", dbConn );

			//build INSERT query
			StringBuilder sbInsertQuery = new StringBuilder();

			// The column list and the value list come from two separate loops over
			// writableFields.FieldNames, so both loops must see the same names in the same order.
			// The flag puts a leading space rather than a comma before the first entry.
			sbInsertQuery.Append( "insert into [_btblJrBatchDefs] (\n" );
			bool flag = true;
			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( flag == true ) sbInsertQuery.Append( "\t " );
				else sbInsertQuery.Append( "\t," );
				sbInsertQuery.Append( fieldName + "\n" );
				flag = false;
			}
			// With the fields bAutoNumbers and iPadLength, the text becomes "(\n\t
			// bAutoNumbers\n\t,iPadLength\n)\nvalues (\n\t @bAutoNumbers\n\t,@iPadLength\n)". Each
			// parameter is named after its column.
			sbInsertQuery.Append( ")\nvalues (\n" );
			flag = true;
			foreach ( string fieldName in writableFields.FieldNames )
			{
				if ( flag == true ) sbInsertQuery.Append( "\t @" );
				else sbInsertQuery.Append( "\t,@" );
				sbInsertQuery.Append( fieldName + "\n" );
				flag = false;
			}
			// scope_identity returns the identity created by this insert in the same scope, as a
			// decimal. That is why its result is passed through Convert.ToInt32 further down.
			sbInsertQuery.Append( ")\nselect scope_identity() " );

			cmdInsert.CommandText = sbInsertQuery.ToString();

			//add parameters
			foreach ( string fieldName in writableFields.FieldNames )
			{
				// A DateTime equal to Defaults.NullDate is stored as a database NULL. The date
				// getters map NULL back to NullDate, so this value survives a round trip.
				if ( fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate ) cmdInsert.Parameters.AddWithValue( "@" + fieldName, DBNull.Value );
				else cmdInsert.Parameters.AddWithValue( "@" + fieldName, fields[fieldName] );
			}
			if ( dbConn == null ) throw new EvolutionDatabaseException( "Record (_btblJrBatchDefs) cannot be inserted: database connection has not been initialised." );
			if ( dbConn.State == ConnectionState.Closed ) dbConn.Open();
			if ( DatabaseContext.DBTransaction  != null )  cmdInsert.Transaction = DatabaseContext.DBTransaction;
			cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new key is stored through rawFields rather than through the idBatchDefs setter.
			// Until Insert runs, the key stays at its declared default of 0.
			rawFields[IDBATCHDEFS] = Convert.ToInt32( cmdInsert.ExecuteScalar() );
		}

		#region Fields

		/// <summary>
		/// The unique ID of the record.
		/// </summary>
		public int idBatchDefs														
		{ 
			// The key is kept in readOnlyFields, apart from the fields collection that every other
			// property uses.
			get { return (int)readOnlyFields[IDBATCHDEFS]; }
			set { readOnlyFields[IDBATCHDEFS] = value; }
		}

		/// <summary>
		/// Boolean TinyInt
		/// </summary>
		public bool bAutoNumbers													
		{ 
			// Each getter casts the stored object straight to the property type. If anything of
			// another type has been put in the field, reading it throws InvalidCastException.
			get { return (bool)fields[BAUTONUMBERS]; }
			set { fields[BAUTONUMBERS] = value; }
		}

		/// <summary>
		/// SmallInt
		/// </summary>
		public int iPadLength														
		{ 
			get { return (int)fields[IPADLENGTH]; }
			set { fields[IPADLENGTH] = value; }
		}

		/// <summary>
		/// Maximum of 25 chars
		/// <para>In VB6 this field has a restricted character length of 25.</para>
		/// </summary>
		public string cPrefix														
		{ 
			get { return (string)fields[CPREFIX]; }
			set 
			{
				// A null prefix is stored as empty rather than null. A prefix of exactly 25
				// characters is accepted, while 26 or more throws and leaves the stored value
				// unchanged.
				if (value == null)
					value = string.Empty;
				else if (value.Length > 25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPrefix' in table '_btblJrBatchDefs' accepts a maximum character length of 25.");
				fields[CPREFIX] = value; 
			}
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iInputTaxID														
		{ 
			get { return (int)fields[IINPUTTAXID]; }
			set { fields[IINPUTTAXID] = value; }
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iInputTaxAccID													
		{ 
			get { return (int)fields[IINPUTTAXACCID]; }
			set { fields[IINPUTTAXACCID] = value; }
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iOutputTaxID														
		{ 
			get { return (int)fields[IOUTPUTTAXID]; }
			set { fields[IOUTPUTTAXID] = value; }
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iOutputTaxAccID													
		{ 
			get { return (int)fields[IOUTPUTTAXACCID]; }
			set { fields[IOUTPUTTAXACCID] = value; }
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iTrCodeID														
		{ 
			get { return (int)fields[ITRCODEID]; }
			set { fields[ITRCODEID] = value; }
		}

		/// <summary>
		/// Boolean TinyInt
		/// </summary>
		public bool bBatchRefAutoNumbers											
		{ 
			get { return (bool)fields[BBATCHREFAUTONUMBERS]; }
			set { fields[BBATCHREFAUTONUMBERS] = value; }
		}

		/// <summary>
		/// SmallInt
		/// </summary>
		public int iBatchRefPadLength												
		{ 
			get { return (int)fields[IBATCHREFPADLENGTH]; }
			set { fields[IBATCHREFPADLENGTH] = value; }
		}

		/// <summary>
		/// Maximum of 25 chars
		/// <para>In VB6 this field has a restricted character length of 25.</para>
		/// </summary>
		public string cBatchRefPrefix												
		{ 
			get { return (string)fields[CBATCHREFPREFIX]; }
			set 
			{
				// This follows the same rule as cPrefix: null becomes empty, and anything over 25
				// characters throws before the field is touched.
				if (value == null)
					value = string.Empty;
				else if (value.Length > 25) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRefPrefix' in table '_btblJrBatchDefs' accepts a maximum character length of 25.");
				fields[CBATCHREFPREFIX] = value; 
			}
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iNextBatchRefNo													
		{ 
			// This value is held only in this object. Nothing in this class increments it.
			get { return (int)fields[INEXTBATCHREFNO]; }
			set { fields[INEXTBATCHREFNO] = value; }
		}

		/// <summary>
		/// Boolean TinyInt
		/// </summary>
		public bool bForceBatchRefNo												
		{ 
			get { return (bool)fields[BFORCEBATCHREFNO]; }
			set { fields[BFORCEBATCHREFNO] = value; }
		}

		/// <summary>
		/// Boolean TinyInt
		/// </summary>
		public bool bForceProject													
		{ 
			get { return (bool)fields[BFORCEPROJECT]; }
			set { fields[BFORCEPROJECT] = value; }
		}

		/// <summary>
		/// Integer
		/// </summary>
		public int iRevBatchID														
		{ 
			get { return (int)fields[IREVBATCHID]; }
			set { fields[IREVBATCHID] = value; }
		}

		/// <summary> 
		/// UniqueIdentifier
		/// UniqueIdentifier
		/// </summary>
		public object xInputTaxAccAttribute											
		{ 
			// The value is stored and returned untyped, with no cast or check, and it starts out
			// as null.
			get { return fields[XINPUTTAXACCATTRIBUTE]; }
			set { fields[XINPUTTAXACCATTRIBUTE] = value; }
		}

		/// <summary> 
		/// UniqueIdentifier
		/// UniqueIdentifier
		/// </summary>
		public object xOutputTaxAccAttribute										
		{ 
			get { return fields[XOUTPUTTAXACCATTRIBUTE]; }
			set { fields[XOUTPUTTAXACCATTRIBUTE] = value; }
		}

		/// <summary>
		/// Adaptive Branch ID<val name="86"/>
		/// <para>In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public int _btblJrBatchDefs_iBranchID										
		{ 
			// This is the column the constructor names as branchIDFieldName for the base class.
			get { return (int)fields[_BTBLJRBATCHDEFS_IBRANCHID]; }
			set { fields[_BTBLJRBATCHDEFS_IBRANCHID] = value; }
		}

		/// <summary>
		/// Date MADAL Created<val name="87"/>
		/// <para>In VB6 this field has a default value of '30 December 1899'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public DateTime _btblJrBatchDefs_dCreatedDate								
		{ 
			// A database NULL is reported as Defaults.NullDate, so callers test for that value
			// instead of DBNull. There is no setter, so only a load or the declared default fills
			// this field.
			get { return ( fields[_BTBLJRBATCHDEFS_DCREATEDDATE] == DBNull.Value ) ? Defaults.NullDate 
				: (DateTime) fields[_BTBLJRBATCHDEFS_DCREATEDDATE]; }
		}

		/// <summary>
		/// Date MADAL Modified<val name="88"/>
		/// <para>In VB6 this field has a default value of '30 December 1899'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public DateTime _btblJrBatchDefs_dModifiedDate								
		{ 
			get { return ( fields[_BTBLJRBATCHDEFS_DMODIFIEDDATE] == DBNull.Value ) ? Defaults.NullDate 
				: (DateTime) fields[_BTBLJRBATCHDEFS_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// Adaptive Who Created Branch ID<val name="89"/>
		/// <para>In VB6 this field has a default value of 'zero'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public int _btblJrBatchDefs_iCreatedBranchID								
		{ 
			// This audit property is read-only. It shows what was loaded, or 0 for a record that
			// has not been loaded.
			get { return (int)fields[_BTBLJRBATCHDEFS_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Adaptive Who Modified Branch ID<val name="90"/>
		/// <para>In VB6 this field has a default value of 'zero'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public int _btblJrBatchDefs_iModifiedBranchID								
		{ 
			get { return (int)fields[_BTBLJRBATCHDEFS_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Adaptive Who Created Agent ID<val name="91"/>
		/// <para>In VB6 this field has a default value of 'zero'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public int _btblJrBatchDefs_iCreatedAgentID									
		{ 
			get { return (int)fields[_BTBLJRBATCHDEFS_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Adaptive Who Modified Agent ID<val name="92"/>
		/// <para>In VB6 this field has a default value of 'zero'.
		/// In VB6 this field has a required value (it can not be a null).
		/// In VB6 this field is marked as writeable but hidden.</para>
		/// </summary>
		public int _btblJrBatchDefs_iModifiedAgentID								
		{ 
			get { return (int)fields[_BTBLJRBATCHDEFS_IMODIFIEDAGENTID]; }
		}

		#endregion

		public override object Clone()
		{
			// MemberwiseClone copies references only, so without the separate fieldManager clone
			// both objects would share one manager and its values. mapFieldManager runs after the
			// swap, so it works on the clone's own manager.
			DBJrBatchDefs clone = this.MemberwiseClone() as DBJrBatchDefs;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

	}
}
