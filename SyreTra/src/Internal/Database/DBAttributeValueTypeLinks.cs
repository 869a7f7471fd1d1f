/*
 * Maps one row of the _etblAttributeValueTypeLinks table onto an object whose column values live
 * in field collections taken from the base record class. The constructor declares every column
 * with a default, then Get fills the object from the database, Insert writes the writable fields
 * and keeps the new identity, Update sends only the changed fields, and Delete matches on the
 * read-only key. Every command uses the shared DatabaseContext transaction and timeout when
 * present, and Update and Delete can be written to the Defaults stream instead of being run. An
 * object must have been read or inserted before Update or Delete, so that its key is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each instance holds one row, and the static members work directly against the table without
	/// needing an instance.
	/// </summary>
	internal class DBAttributeValueTypeLinks: RecordWrapperBase, ICacheable
	{
		#region Constant Definitions
		/// <summary>
		/// The name of the database table which this wrapper wraps
		/// </summary>
		public const string TABLENAME = "_etblAttributeValueTypeLinks";

		/// <summary>
		/// Column names of the table, used as keys into the field collections and as SQL parameter
		/// names, so they must match the database spelling exactly.
		/// </summary>
		public const string IDATTRIBUTEVALUETYPELINK = "idAttributeValueTypeLink";
		public const string IATTRIBUTETYPELINKID = "iAttributeTypeLinkID";
		public const string IATTRIBUTEVALUELINKID = "iAttributeValueLinkID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID = "_etblAttributeValueTypeLinks_iBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE = "_etblAttributeValueTypeLinks_dCreatedDate";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE = "_etblAttributeValueTypeLinks_dModifiedDate";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID = "_etblAttributeValueTypeLinks_iCreatedBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID = "_etblAttributeValueTypeLinks_iModifiedBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID = "_etblAttributeValueTypeLinks_iCreatedAgentID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID = "_etblAttributeValueTypeLinks_iModifiedAgentID";

		#endregion

		#region Constructors & Initialiser
		public DBAttributeValueTypeLinks()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValueTypeLinks");


			// Integer columns default to 0 and date columns to Defaults.NullDate. Insert and
			// Update send that date as DBNull, so an unset date is stored as NULL.
			fieldManager.Declare( IDATTRIBUTEVALUETYPELINK, 0 );
			fieldManager.Declare( IATTRIBUTETYPELINKID, 0 );
			fieldManager.Declare( IATTRIBUTEVALUELINKID, 0 );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID, 0 );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE,  Defaults.NullDate );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE,  Defaults.NullDate );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID, 0 );
			// The key is declared a second time with a third argument of true. The id property and
			// Delete both read it through readOnlyFields rather than fields.
			fieldManager.Declare(IDATTRIBUTEVALUETYPELINK,0,true);

			this.tableName = TABLENAME;
			// Gives the base class the branch column of this table.
			this.branchIDFieldName = _ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID;
		}
		#endregion
		
		#region Public Static Methods

		public static DBAttributeValueTypeLinks GetRecord( int idAttributeValueTypeLink )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValueTypeLinks from PK");
			// An id of 0 is rejected before any query runs, since it is the value the constructor
			// gives an unsaved record.
			if( idAttributeValueTypeLink == 0 )
				throw new EvolutionDatabaseException( "Cannot instantiate AttributeValueTypeLinks with idAttributeValueTypeLink == 0" );

			DBAttributeValueTypeLinks l = new DBAttributeValueTypeLinks();
			l.Get( idAttributeValueTypeLink );
			return l;
		}

		#endregion

		#region Public Get Methods
		public override void Get(  int idAttributeValueTypeLink  )
		{			
			string criteria = null;
			// For example, id 42 becomes the condition "idAttributeValueTypeLink = 42", which is
			// appended to the select statement below.
			criteria = string.Format( @"
				idAttributeValueTypeLink = {0} 
			", idAttributeValueTypeLink );
	
			Get( criteria );

		}
		public override void Get( string criteria )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeValueTypeLinks" );	
			
			SqlConnection cn = dbConn;
			// The text ends in "where " and is completed by appending criteria as written, so
			// criteria must be a whole SQL condition.
			SqlCommand cmd = new SqlCommand( "select top 1 * from [_etblAttributeValueTypeLinks] where ", cn );;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Only null or empty criteria are refused here. A whitespace-only string passes and
			// fails at the server instead.
			if( criteria == null || criteria == string.Empty )
				throw new EvolutionException( "Cannot retrieve _etblAttributeValueTypeLinks record without criteria" );

			cmd.CommandText += criteria;

			if( cn == null )
				throw new EvolutionDatabaseException( "Record (_etblAttributeValueTypeLinks) cannot be retrieved: database connection has not been initialised." );
			// The connection is opened only if it is closed, and this method leaves it open
			// afterwards.
			if( cn.State == ConnectionState.Closed )
				cn.Open();

			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command is enlisted in it.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the top 1 query. HasRows is tested before reading, so a missing
			// record raises the not-found error rather than leaving the fields at their defaults.
			SqlDataReader dr = cmd.ExecuteReader( CommandBehavior.SingleRow );
			if( ! dr.HasRows )
			{
				dr.Close();
				throw new EvolutionDatabaseException( "AttributeValueTypeLinks record with '{0}' was not found.", criteria.Trim() );
			}
				
			// The finally block closes the reader even if readFields throws, so the shared
			// connection is not left with an open reader.
			try
			{
				dr.Read();
				readFields( dr );
			}
			finally
			{
				dr.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			// Uses the criteria as a filter with no joins and no ordering.
			return GetID( string.Empty, criteria, string.Empty );
		}
		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeValueTypeLinks" );

			SqlConnection cn = dbConn;
			// The table is aliased core so joins and filters can qualify columns. For example,
			// joins "", filters "iAttributeTypeLinkID = 5" and order "" give "select top 1
			// idAttributeValueTypeLink from [_etblAttributeValueTypeLinks] core  where
			// iAttributeTypeLinkID = 5". A null filters or order throws NullReferenceException
			// when its Length is read.
			SqlCommand cmd = new SqlCommand( "select top 1 idAttributeValueTypeLink from [_etblAttributeValueTypeLinks] core " + joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty ), cn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if( cn == null )
				throw new EvolutionDatabaseException( "Record cannot be retrieved: database connection has not been initialised." );
			object o = null;

			if( cn.State == ConnectionState.Closed )
				cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, which this method reports as -1.
			// Otherwise the boxed int is unboxed.
			o = cmd.ExecuteScalar();
			if( o == null )
			{
				return -1;
			}
			else
			{
				return (int)o;
			}
		}
		#endregion

		#region Public Static List methods
		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
			// Lists with no ordering.
			return List( joins, filters, string.Empty );
		}

		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeValueTypeLinks" );

			SqlConnection cn = dbConn;
			// The query is built the same way as in GetID, but it returns every column of every
			// matching row.
			SqlCommand cmd = new SqlCommand( "select * from [_etblAttributeValueTypeLinks] core " + joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty  ), cn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			// Fill opens a closed connection itself and closes it again, which is why no Open call
			// appears here.
			da.Fill( dt );
			return dt;
		}
		#endregion

		#region Public Insert method
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeValueTypeLinks" );

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand( "", cn );

			StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_etblAttributeValueTypeLinks] (\n");
			
			bool firstTime = true;
			// The column list and the values list walk the same writableFields in the same order,
			// so each column pairs with its @parameter. With fields A and B the text is "insert
			// into [...] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)".
			foreach( string fieldName in this.writableFields.FieldNames )
			{
				if( firstTime ) sql.Append("\t ");
				else sql.Append("\t,");

				sql.Append( fieldName + "\n" );

				firstTime = false;
			}

			sql.Append(")\nvalues (\n");

			firstTime = true;
			foreach( string fieldName in this.writableFields.FieldNames )
			{
				if( firstTime ) sql.Append("\t @");
				else sql.Append("\t,@");

				sql.Append( fieldName + "\n" );

				firstTime = false;
			}

			// scope_identity returns the identity generated by this insert in the same scope, so
			// inserts made by triggers do not change it.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();

			foreach( string name in this.writableFields.FieldNames )
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull. Any other value is
				// passed with the type inferred by AddWithValue.
				if( this.fields[name] is DateTime && (DateTime)this.fields[name] == Defaults.NullDate )
					cmd.Parameters.AddWithValue( "@" + name, DBNull.Value );
				else
					cmd.Parameters.AddWithValue( "@" + name, this.fields[name] );
			}

			if( cn == null )
				throw new EvolutionDatabaseException( "Record (_etblAttributeValueTypeLinks) cannot be inserted: database connection has not been initialised." );

			if( cn.State == ConnectionState.Closed )
				cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Insert always runs its command, even in stream mode. scope_identity comes back as a
			// decimal, so it is converted before being stored as the new key in rawFields.
			this.rawFields[IDATTRIBUTEVALUETYPELINK] = System.Convert.ToInt32( cmd.ExecuteScalar() );
		}
		#endregion

		#region Public Update method
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeValueTypeLinks" );

			// When no field has changed, no command is built or sent.
			if( this.modifiedFields.Count == 0 )
				return;
			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods use dbConn.
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand( "", cn );

			StringBuilder sql = new StringBuilder();

			sql.Append("update [_etblAttributeValueTypeLinks] set\n");
			
			bool firstTime = true;
			foreach( string fieldName in this.modifiedFields.FieldNames )
			{
				if( firstTime ) sql.Append("\t ");
				else sql.Append("\t,");

				// Only the modified fields appear in the SET list. For a single change to
				// iAttributeValueLinkID this gives "update [...] set\n\t iAttributeValueLinkID =
				// @iAttributeValueLinkID\nwhere idAttributeValueTypeLink =
				// @idAttributeValueTypeLink".
				sql.Append( fieldName + " = @" + fieldName + "\n" );

				firstTime = false;
			}

			sql.Append("where ");
			sql.Append( "idAttributeValueTypeLink = @idAttributeValueTypeLink\n" );

			cmd.CommandText = sql.ToString();

			foreach( string name in this.modifiedFields.FieldNames )
			{
				if( this.fields[name] is DateTime && (DateTime)this.fields[name] == Defaults.NullDate )
					cmd.Parameters.AddWithValue( "@" + name, DBNull.Value );
				else
					cmd.Parameters.AddWithValue( "@" + name, this.fields[name] );
			}

			// The key value for the where clause is read from fields.
			cmd.Parameters.AddWithValue( "@idAttributeValueTypeLink", this.fields[IDATTRIBUTEVALUETYPELINK] );

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if( cn == null )
				throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised." );

			if( cn.State == ConnectionState.Closed )
				cn.Open();

			// In stream mode the command is only recorded, so the zero-rows check below does not
			// apply.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this key exists any more.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		#endregion

		#region Public Delete method
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValueTypeLinks" );

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand( "", cn );

			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_etblAttributeValueTypeLinks] where ");

			bool firstTime = true;
			// Every readOnlyFields entry becomes an equality joined by "and". With only the key
			// this gives "delete from [...] where idAttributeValueTypeLink =
			// @idAttributeValueTypeLink".
			foreach( string fieldName in this.readOnlyFields.FieldNames )
			{
				if( ! firstTime ) sql.Append("\n\t and ");

				sql.Append( fieldName + " = @" + fieldName + "\n" );

				firstTime = false;
			}

			cmd.CommandText = sql.ToString();
			
			foreach( string name in this.readOnlyFields.FieldNames )
			{
				// Unlike Insert and Update, these values are passed with no NullDate-to-DBNull
				// mapping.
				cmd.Parameters.AddWithValue( "@" + name, this.fields[name] );
			}

			if( cn == null )
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );

			if( cn.State == ConnectionState.Closed )
				cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode records the command without running it or checking the row
			// count.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}


		}
		[DebuggerStepThrough]
		public static void Delete( int idAttributeValueTypeLink )
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValueTypeLinks" );

			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand( "", cn );

			// Deletes by key without loading the record first. It follows the same connection,
			// transaction, stream and zero-rows rules as the instance Delete.
			cmd.CommandText = @"delete from [_etblAttributeValueTypeLinks] 
				where idAttributeValueTypeLink = @idAttributeValueTypeLink ";
			cmd.Parameters.AddWithValue( "@idAttributeValueTypeLink", idAttributeValueTypeLink );
			
			if( cn == null )
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised." );

			if( cn.State == ConnectionState.Closed )
				cn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}


		}
		
		#endregion

		#region Properties

		/// <summary>
		/// The key is read from and written to readOnlyFields, which Delete uses to build its where
		/// clause.
		/// </summary>
		public int idAttributeValueTypeLink
		{
			get
			{
				return (int)this.readOnlyFields[IDATTRIBUTEVALUETYPELINK];
			}
			set
			{
				this.readOnlyFields[IDATTRIBUTEVALUETYPELINK]= value;
			}
		}
		public int iAttributeTypeLinkID
		{
			get
			{
				return (int)this.fields[IATTRIBUTETYPELINKID];
			}
			set
			{
				this.fields[IATTRIBUTETYPELINKID]= value;
			}
		}
		public int iAttributeValueLinkID
		{
			get
			{
				return (int)this.fields[IATTRIBUTEVALUELINKID];
			}
			set
			{
				this.fields[IATTRIBUTEVALUELINKID]= value;
			}
		}
		public int _etblAttributeValueTypeLinks_iBranchID
		{
			get
			{
				return (int)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID];
			}
			set
			{
				this.fields[_ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID]= value;
			}
		}
		/// <summary>
		/// Returns Defaults.NullDate when the stored value is DBNull. There is no setter, so the
		/// created and modified dates and the created and modified branch and agent values can only
		/// come from the database.
		/// </summary>
		public DateTime _etblAttributeValueTypeLinks_dCreatedDate
		{
			get
			{
				if( this.fields[ _ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE ] == DBNull.Value )
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE];
			}
		}
		public DateTime _etblAttributeValueTypeLinks_dModifiedDate
		{
			get
			{
				if( this.fields[ _ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE ] == DBNull.Value )
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE];
			}
		}
		public int _etblAttributeValueTypeLinks_iCreatedBranchID
		{
			get
			{
				return (int)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID];
			}
		}
		public int _etblAttributeValueTypeLinks_iModifiedBranchID
		{
			get
			{
				return (int)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID];
			}
		}
		public int _etblAttributeValueTypeLinks_iCreatedAgentID
		{
			get
			{
				return (int)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID];
			}
		}
		public int _etblAttributeValueTypeLinks_iModifiedAgentID
		{
			get
			{
				return (int)this.fields[_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID];
			}
		}

		#endregion

		#region IDatabaseWrapper Members

		/// <summary>
		/// MemberwiseClone copies references, so without the next step the clone would share this
		/// record's fieldManager. The clone gets its own copy, and then mapFieldManager is called
		/// on the clone.
		/// </summary>
		public override object Clone()
		{
			DBAttributeValueTypeLinks clone = this.MemberwiseClone() as DBAttributeValueTypeLinks;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;

		}
		#endregion

	}
}
