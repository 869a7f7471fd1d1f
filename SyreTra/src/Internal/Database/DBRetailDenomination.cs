/*
 * Maps one row of the [_retDenomination] table to an object whose column values live in a field
 * manager. The constructor declares every column with a default value, then sets the table and
 * branch column names on the base fields. Get, Insert, Update and Delete each build a SqlCommand
 * on the shared connection and join the ambient DatabaseContext.DBTransaction when one exists. Get
 * fills the fields from the first matching row. Insert writes the writable fields and stores the
 * new identity, Update writes only the modified fields, and Delete matches on the read-only key
 * fields. The static GetID, List and Delete(int) methods work on the table without a loaded
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Maps directly to database table [_retDenomination]
	/// </summary>
	internal class DBRetailDenomination : RecordWrapperBase, ICacheable
	{
		//constant table and field names
		public const string TABLENAME = "_retDenomination";
		public const string IDDENOMINATION  = "idDenomination";
		public const string CDENOMINATIONCODE  = "cDenominationCode";
		public const string MMULTIPLE  = "mMultiple";
		public const string BISCOIN  = "bIsCoin";
		public const string BACTIVE  = "bActive";
		public const string _RETDENOMINATION_IBRANCHID  = "_retDenomination_iBranchID";
		public const string _RETDENOMINATION_DCREATEDDATE  = "_retDenomination_dCreatedDate";
		public const string _RETDENOMINATION_DMODIFIEDDATE  = "_retDenomination_dModifiedDate";
		public const string _RETDENOMINATION_ICREATEDBRANCHID  = "_retDenomination_iCreatedBranchID";
		public const string _RETDENOMINATION_IMODIFIEDBRANCHID  = "_retDenomination_iModifiedBranchID";
		public const string _RETDENOMINATION_ICREATEDAGENTID  = "_retDenomination_iCreatedAgentID";
		public const string _RETDENOMINATION_IMODIFIEDAGENTID  = "_retDenomination_iModifiedAgentID";
		///<summary>
		///Defines a new instance of the DBRetailDenomination class
		///</summary>
		public DBRetailDenomination()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating RetailDenomination" );

			// These defaults are what a new record holds until Get fills it from a row or a setter
			// changes it; date columns start at Defaults.NullDate, which Insert and Update send as
			// DBNull.
			fieldManager.Declare(IDDENOMINATION, (object)0);
			fieldManager.Declare(CDENOMINATIONCODE, (object)string.Empty);
			fieldManager.Declare(MMULTIPLE, null);
			fieldManager.Declare(BISCOIN, (object)false);
			fieldManager.Declare(BACTIVE, (object)false);
			fieldManager.Declare(_RETDENOMINATION_IBRANCHID, (object)0);
			fieldManager.Declare(_RETDENOMINATION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDENOMINATION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETDENOMINATION_ICREATEDBRANCHID, (object)0);
			fieldManager.Declare(_RETDENOMINATION_IMODIFIEDBRANCHID, (object)0);
			fieldManager.Declare(_RETDENOMINATION_ICREATEDAGENTID, (object)0);
			fieldManager.Declare(_RETDENOMINATION_IMODIFIEDAGENTID, (object)0);

// The key is declared a second time with the flag set; the idDenomination property and the
// instance Delete both work through readOnlyFields.
fieldManager.Declare(IDDENOMINATION, (object)0, true);

			// The base class receives the table name and the branch column name here; they are not
			// used anywhere else in this class.
			tableName = TABLENAME;
			branchIDFieldName = _RETDENOMINATION_IBRANCHID;


		}

		///<summary>
		///Helper that returns an existing record
		///</summary>
		///<param name="idDenomination">idDenomination</param>
		public static DBRetailDenomination GetRecord(int idDenomination)
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating RetailDenomination from PK" );

			// Zero is the key every new instance starts with, so it is rejected before any query
			// runs.
			if (idDenomination == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailDenomination with idDenomination == 0");
			
			DBRetailDenomination ret = new DBRetailDenomination();
			ret.Get(idDenomination);
			return ret;
		}

		///<summary>
		///Retrieves the record by the primary key
		///</summary>
		///<param name="idDenomination">Description</param>
		public override void Get(int idDenomination)
		{
			string criteria = null;

			// For example, Get(5) yields the criteria "idDenomination = 5" padded with whitespace,
			// and Get(string) appends it to give "select top 1 * from [_retDenomination] where
			// idDenomination = 5".
			criteria = String.Format( @"
				idDenomination = {0} 
			", idDenomination);
			Get(criteria);
		}

		///<summary>
		///Retrieves the first records matching the criteria
		///</summary>
		///<param name="criteria">Criteria</param>
		public override void Get( string criteria )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _retDenomination" );

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The text ends in "where ", so the criteria must be a complete condition with no
			// leading keyword, and it is appended verbatim.
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_retDenomination] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// This check runs after the command is created but before anything executes; an empty
			// condition would leave the SQL ending in a bare "where".
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retDenomination record without criteria");
			cmd.CommandText = cmd.CommandText + criteria;

			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_retDenomination) cannot be retrieved: database connection has not been initialised.");

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			//execute and read results
			SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// The reader is closed before throwing, so the connection is not left with an open
			// reader for the next command. The message includes the trimmed criteria.
			if	(! rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("RetailDenomination record with '{0}' was not found.", criteria.Trim());
			}
			// Only rows that exist reach this point, and the finally block closes the reader even
			// if readFields throws.
			try
			{
				rdr.Read();
				readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}

		///<summary>
		///Returns first matched record ID
		///</summary>
		///<param name="criteria">Criteria</param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order mean the SQL carries only the where clause, built from
			// criteria.
			return GetID( string.Empty, criteria, string.Empty );
		}

		///<summary>
		///Returns first matched record ID
		///</summary>
		///<param name="joins">Join statements</param>
		///<param name="filters">Where clauses</param>
		///<param name="order">Order by</param>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retDenomination" );

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The table is aliased "core" so that joins, filters and order can qualify its
			// columns. For example, ("", "bActive = 1", "mMultiple desc") builds "select top 1
			// idDenomination from [_retDenomination] core  where bActive = 1 order by mMultiple
			// desc". An empty filters or order string drops that clause entirely. A null string
			// would throw on .Length.
			SqlCommand cmd = new SqlCommand(@"select top 1 idDenomination from [_retDenomination] core " + joins
				 + (filters.Length > 0 ? " where " + filters : string.Empty) 
				 + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			
			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			//declare the result
			object ret = null;

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			//execute
			ret = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, so -1 signals "not found" rather
			// than an exception.
			if (ret == null)
				return -1;
			return (int) ret;
		}

		///<summary>
		///Returns a list of records from [_retDenomination]
		///</summary>
		///<param name="joins">Join statements</param>
		///<param name="filters">Where clauses</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		///<summary>
		///Returns a list of records from [_retDenomination]
		///</summary>
		///<param name="joins">Join statements</param>
		///<param name="filters">Where clauses</param>
		///<param name="order">Order by clause</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _retDenomination" );

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The clauses are assembled the same way as in GetID, but every column is selected and
			// all matching rows are returned.
			SqlCommand cmd  = new SqlCommand(
				 "select * from [_retDenomination] core " + joins
				 + (filters.Length > 0 ? " where " + filters : string.Empty) 
				 + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Fill opens a closed connection itself and restores its state afterward, which is why
			// this method has no explicit Open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;
			
			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			da.Fill(dt);
			
			return dt;
			
		}

		///<summary>
		///Inserts a new record into the [_retDenomination] table
		///</summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _retDenomination" );

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder sqlCommandBuilder = new StringBuilder();
				// The column list and the values list are built from the same writableFields
				// sequence. That keeps column N and parameter @N aligned; the first entry gets a
				// blank in place of the comma.
				sqlCommandBuilder.Append(@"insert into [_retDenomination] (
");
			bool firstField = true;
			foreach( string f in this.writableFields.FieldNames)
			{
				if (firstField)
					sqlCommandBuilder.Append(@"	 ");
				else
					sqlCommandBuilder.Append(@"	,");
				sqlCommandBuilder.Append(f+@"
");
				firstField = false;
			}
				sqlCommandBuilder.Append(@")
values (
");
			firstField = true;
			foreach( string f in this.writableFields.FieldNames)
			{
				if (firstField)
					sqlCommandBuilder.Append(@"	 @");
				else
					sqlCommandBuilder.Append(@"	,@");
				sqlCommandBuilder.Append(f+@"
");
				firstField = false;
			}
				sqlCommandBuilder.Append(@")
");
				// The batch returns the identity value generated by this insert in the current
				// scope, so ExecuteScalar below reads the new key.
				sqlCommandBuilder.Append("select scope_identity() ");
					cmd.CommandText = sqlCommandBuilder.ToString();

			foreach( string f in writableFields.FieldNames)
			{
				// NullDate stands for "no date" in memory, so it is written as SQL NULL; the date
				// getters map DBNull back to NullDate when reading.
				if ((fields[f] is DateTime) && ((DateTime)fields[f] == Defaults.NullDate))
					cmd.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_retDenomination) cannot be inserted: database connection has not been initialised.");

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// SCOPE_IDENTITY is numeric rather than int, so it is converted. The key is stored
			// through rawFields, which leaves the instance ready for Update and Delete.
			rawFields[IDDENOMINATION] = Convert.ToInt32( cmd.ExecuteScalar() );		}

		///<summary>
		///Updates the [_retDenomination] table in the database
		///</summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _retDenomination" );
			// Nothing changed means no command is built and no database call is made.
			if (modifiedFields.Count == 0 )
				return;

			// The connection comes from DatabaseContext.DBConnection, not RecordWrapperBase.dbConn
			// as in the other methods.
			SqlConnection dbConn = DatabaseContext.DBConnection;

			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder sqlCommandBuilder = new StringBuilder();
				sqlCommandBuilder.Append(@"update [_retDenomination] set
");
			bool firstField = true;
			// Only modified fields go into the SET list. For example, if only bActive changed, the
			// SQL is "update [_retDenomination] set bActive = @bActive where idDenomination =
			// @idDenomination".
			foreach( string f in modifiedFields.FieldNames)
			{
				if (firstField)
					sqlCommandBuilder.Append(@"	 ");
				else
					sqlCommandBuilder.Append(@"	,");
				
				sqlCommandBuilder.Append(f+@" = @"+f+@"
");
				firstField = false;
			}
				sqlCommandBuilder.Append("where ");
				sqlCommandBuilder.Append(@"idDenomination = @idDenomination
");
				cmd.CommandText = sqlCommandBuilder.ToString();

			foreach(string f in modifiedFields.FieldNames)
			{
				if (fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+f, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@"+f, fields[f]);
			}
			// The key value is bound separately because the where clause always filters on
			// idDenomination.
			cmd.Parameters.AddWithValue("@idDenomination", fields[IDDENOMINATION]);

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			// When SQL streaming is on, the fully built command is handed to
			// Defaults.AddCommandToStream and returned without executing, so no row count is
			// checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			// Zero affected rows means no row had this key, so the in-memory record no longer
			// matches the table.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		///<summary>
		///Deletes the current record from the [_retDenomination] table in the database
		///</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDenomination" );
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand("", dbConn);

			StringBuilder sqlCommandBuilder = new StringBuilder();

			sqlCommandBuilder.Append(@"delete from [_retDenomination] where ");

			bool firstField = true;
			// The where clause ANDs an equality for every read-only field. With idDenomination as
			// the only one, this yields "delete from [_retDenomination] where idDenomination =
			// @idDenomination".
			foreach( string f in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sqlCommandBuilder.Append(@"
	 and ");

				sqlCommandBuilder.Append(f+@" = @"+f+@"
");
				firstField = false;
			}
			
			cmd.CommandText = sqlCommandBuilder.ToString();

			foreach( string f in readOnlyFields.FieldNames) //these are the primary keys
			{
				cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}

			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//Stream if needed
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<summary>
		///Deletes a record with the primary key from the [_retDenomination] table in the database
		///</summary>
		///<param name="idDenomination">idDenomination</param>
		[DebuggerStepThrough]
		public static void Delete(int idDenomination)
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _retDenomination" );
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand("", dbConn);

			// Unlike the instance Delete, this matches only on the key passed in and needs no
			// loaded record.
			cmd.CommandText = @"delete from [_retDenomination] 
				where idDenomination = @idDenomination ";

			cmd.Parameters.AddWithValue("@idDenomination", idDenomination);

			//check if we actually have a connection
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			//if the connection is not open, open it
			if ((dbConn.State == System.Data.ConnectionState.Closed))
				dbConn.Open();

			//use transaction if exists
			if (DatabaseContext.DBTransaction != null )
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//Stream if needed
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// The key lives in readOnlyFields, the collection the instance Delete matches on.
		/// </summary>
		public int idDenomination
		{
			get{return (int)readOnlyFields[IDDENOMINATION];}
			set{readOnlyFields[IDDENOMINATION] = value;}
		}
		public string cDenominationCode
		{
			get{return (string)fields[CDENOMINATIONCODE];}
			set
			{
				// Null is stored as an empty string, matching the constructor default. A value of
				// 11 characters or more throws before the field is touched, so the column limit of
				// 10 is enforced in memory.
				if (value == null)
					value = string.Empty;
				else if (value.Length > 10)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDenominationCode' in table '_retDenomination' accepts a maximum character length of 10.");
				fields[CDENOMINATIONCODE] = value;
			}
		}
		public double mMultiple
		{
			// The value is unboxed directly, so it must already hold a boxed double.
			get{return (double)fields[MMULTIPLE];}
			set{fields[MMULTIPLE] = value;}
		}
		public bool bIsCoin
		{
			get{return (bool)fields[BISCOIN];}
			set{fields[BISCOIN] = value;}
		}
		public bool bActive
		{
			get{return (bool)fields[BACTIVE];}
			set{fields[BACTIVE] = value;}
		}
		public int _retDenomination_iBranchID
		{
			get{return (int)fields[_RETDENOMINATION_IBRANCHID];}
			set{fields[_RETDENOMINATION_IBRANCHID] = value;}
		}
		public DateTime _retDenomination_dCreatedDate
		{
			// A DBNull read from the table is reported as Defaults.NullDate, the same "no date"
			// value that Insert and Update turn back into NULL.
			get{ if (fields[_RETDENOMINATION_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;return (DateTime)fields[_RETDENOMINATION_DCREATEDDATE];}
		}
		public DateTime _retDenomination_dModifiedDate
		{
			get{ if (fields[_RETDENOMINATION_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;return (DateTime)fields[_RETDENOMINATION_DMODIFIEDDATE];}
		}
		/// <summary>
		/// This and the other audit columns below have only getters here, so their values come from
		/// the constructor defaults or from the row that Get reads.
		/// </summary>
		public int _retDenomination_iCreatedBranchID
		{
			get{return (int)fields[_RETDENOMINATION_ICREATEDBRANCHID];}
		}
		public int _retDenomination_iModifiedBranchID
		{
			get{return (int)fields[_RETDENOMINATION_IMODIFIEDBRANCHID];}
		}
		public int _retDenomination_iCreatedAgentID
		{
			get{return (int)fields[_RETDENOMINATION_ICREATEDAGENTID];}
		}
		public int _retDenomination_iModifiedAgentID
		{
			get{return (int)fields[_RETDENOMINATION_IMODIFIEDAGENTID];}
		}


		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so the copy would share its field
			// values with the original. Cloning the manager and calling mapFieldManager on the
			// copy gives it field storage of its own, so edits to one object do not show up in the
			// other.
			DBRetailDenomination ret = (DBRetailDenomination) this.MemberwiseClone();
			ret.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			ret.mapFieldManager();
			return ret;
		}
	}
}
