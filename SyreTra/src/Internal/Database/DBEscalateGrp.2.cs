using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SyreTra;

// This class wraps the core database table _rtblEscalateGrp.  In addition to gaining an object interface to 
// the table's CRUD methods, it also exposes database fields in the 
// form of properties.

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Data object class for the _rtblEscalateGrp table.
	/// </summary>
	internal class DBEscalateGrp : RecordWrapperBase, ICacheable 
	{
		#region [ Field name constants ]
		/// <summary> Constant representing the name of the table. </summary>
		public const string TABLENAME = "_rtblEscalateGrp";
		/// <summary> Constant representing the name of the idEscalateGrp as it occurs in the table or view. </summary>
		public const string IDESCALATEGRP = "idEscalateGrp";
		/// <summary> Constant representing the name of the cDescription as it occurs in the table or view. </summary>
		public const string CDESCRIPTION = "cDescription";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_iBranchID as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_IBRANCHID = "_rtblEscalateGrp_iBranchID";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_dCreatedDate as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_DCREATEDDATE = "_rtblEscalateGrp_dCreatedDate";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_dModifiedDate as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_DMODIFIEDDATE = "_rtblEscalateGrp_dModifiedDate";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_iCreatedBranchID as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_ICREATEDBRANCHID = "_rtblEscalateGrp_iCreatedBranchID";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_iModifiedBranchID as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_IMODIFIEDBRANCHID = "_rtblEscalateGrp_iModifiedBranchID";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_iCreatedAgentID as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_ICREATEDAGENTID = "_rtblEscalateGrp_iCreatedAgentID";
		/// <summary> Constant representing the name of the _rtblEscalateGrp_iModifiedAgentID as it occurs in the table or view. </summary>
		public const string _RTBLESCALATEGRP_IMODIFIEDAGENTID = "_rtblEscalateGrp_iModifiedAgentID";
		#endregion

		#region [ Constructors ]

        /// <summary>
        /// Constructor with for direct creation of the record
        /// </summary>
		public DBEscalateGrp()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrp" );

			// Initialize the internal table map
			fieldManager.Declare( IDESCALATEGRP, 0 );
			fieldManager.Declare( CDESCRIPTION, string.Empty );
			fieldManager.Declare( _RTBLESCALATEGRP_IBRANCHID, 0 );
			fieldManager.Declare( _RTBLESCALATEGRP_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLESCALATEGRP_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _RTBLESCALATEGRP_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLESCALATEGRP_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _RTBLESCALATEGRP_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _RTBLESCALATEGRP_IMODIFIEDAGENTID, 0 );

			fieldManager.Declare( IDESCALATEGRP, 0, true );

			// Initialize the base class properties for this record wrapper
			tableName = TABLENAME;
			branchIDFieldName = _RTBLESCALATEGRP_IBRANCHID;
		}


		/// <summary>
		/// Retrieves a known database record by integer ID.
		/// </summary>
		/// <param name="idEscalateGrp"></param>
		public static DBEscalateGrp GetRecord( int idEscalateGrp )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Creating EscalateGrp from PK" );

			if ( idEscalateGrp == 0 )
				throw new EvolutionDatabaseException( "Cannot instantiate EscalateGrp with idEscalateGrp == 0" );

			DBEscalateGrp _EscalateGrp = new DBEscalateGrp();
			_EscalateGrp.Get( idEscalateGrp );

			return _EscalateGrp;
		}

		#endregion

		#region [ Base class abstract method implementations ]
		/// <summary>
		/// See base class.
		/// </summary>
		public override void Get( int idEscalateGrp )
		{
			string criteria = null;
			criteria = string.Format( @"
				idEscalateGrp = {0} 
			", idEscalateGrp );

			Get( criteria );
		}

		public override void Get( string criteria )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Access the database
			SqlCommand cmdSel = new SqlCommand( "select top 1 * from [_rtblEscalateGrp] where ", conn );
			cmdSel.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( string.IsNullOrEmpty( criteria ) )
				throw new EvolutionException( "Cannot retrieve _rtblEscalateGrp record without criteria" );

			cmdSel.CommandText += criteria;

                        // Open the connection if not yet open
                        if (conn == null)
                           throw new EvolutionDatabaseException("Record (_rtblEscalateGrp) cannot be retrieved: database connection has not been initialised.");
                        if (conn.State == ConnectionState.Closed)
				conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmdSel.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader rdr = cmdSel.ExecuteReader( CommandBehavior.SingleRow );
			if ( !rdr.HasRows )
			{
				rdr.Close();
				throw new EvolutionDatabaseException( "EscalateGrp record with '{0}' was not found.", criteria.Trim() );
		    }
			try
			{
				rdr.Read();

				readFields( rdr );
			}
			finally
			{
				rdr.Close();
			}

		}

		/// <summary>
		/// Overload
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID( string criteria )
		{
			return GetID( string.Empty, criteria, string.Empty );
		}

		[DebuggerStepThrough]
		public static int GetID( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Access the database
			SqlCommand cmdSel = new SqlCommand( "select top 1 idEscalateGrp from [_rtblEscalateGrp] core " + joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			cmdSel.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                        // Open the connection if not yet open
                        if (conn == null)
                           throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;

			if ( conn.State == ConnectionState.Closed )
				conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmdSel.Transaction = DatabaseContext.DBTransaction;

			// Retrieve primary key from database
			result = cmdSel.ExecuteScalar();

			// Not found
			if ( result == null )
				return -1;

			// Return primary key value
			return (int)result;

		}

		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters )
		{
			return List( joins, filters, string.Empty );
		}

		[DebuggerStepThrough]
		public static DataTable List( string joins, string filters, string order )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Listing _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Access the database
			SqlCommand cmdSel = new SqlCommand( "select * from [_rtblEscalateGrp] core " + joins + ( filters.Length > 0 ? " where " + filters : string.Empty ) + ( order.Length > 0 ? " order by " + order : string.Empty ), conn );
			cmdSel.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmdSel;

            if( DatabaseContext.DBTransaction != null )
                cmdSel.Transaction = DatabaseContext.DBTransaction;

			da.Fill( dt );

			return dt;

		}

		/// <summary>
		/// See base.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Access the database
			SqlCommand cmdIns = new SqlCommand( "", conn );

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append( "insert into [_rtblEscalateGrp] (\n" );

			bool first = true;
			foreach ( string fldName in writableFields.FieldNames )
			{
			if ( first )
				sbSQL.Append( "\t " );
			else
				sbSQL.Append( "\t," );

			sbSQL.Append( fldName + "\n" );
			first = false;
			}
			sbSQL.Append( ")\nvalues (\n" );
			first = true;
			foreach ( string fldName in writableFields.FieldNames )
			{
			if ( first )
				sbSQL.Append( "\t @" );
			else
				sbSQL.Append( "\t,@" );

			sbSQL.Append( fldName + "\n" );
			first = false;
			}
			sbSQL.Append( ")\nselect scope_identity() " );

			// Set the command text from string builder
			cmdIns.CommandText = sbSQL.ToString();

			// Go thru fields and pull data from private members
			foreach ( string fldName in writableFields.FieldNames )
			{
				// Check for '1900-01-01' values and insert them as real nulls to keep happy database
				if ( fields[fldName] is DateTime && (DateTime)fields[fldName] == Defaults.NullDate )
					cmdIns.Parameters.AddWithValue( "@" + fldName, DBNull.Value );
				else
					cmdIns.Parameters.AddWithValue( "@" + fldName, fields[fldName] );
			}



            // Open connection to database and execute the insert
            if (conn == null)
                throw new EvolutionDatabaseException("Record (_rtblEscalateGrp) cannot be inserted: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmdIns.Transaction = DatabaseContext.DBTransaction;

            cmdIns.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Retrieve primary key of saved record and assign to appropriate local class property
			rawFields[IDESCALATEGRP] = Convert.ToInt32( cmdIns.ExecuteScalar() );

            }


		/// <summary>
		/// See base.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Updating _rtblEscalateGrp" );

			// do not update with no fields
			if ( modifiedFields.Count == 0 )
				return;

			// Use the shared connection
			SqlConnection conn = DatabaseContext.DBConnection;

			// Set up the database command object
			SqlCommand cmdUpd = new SqlCommand( "", conn );

			StringBuilder sbSQL = new StringBuilder();

			// Create the update sql for this table
			sbSQL.Append( "update [_rtblEscalateGrp] set\n" );

			bool first = true;
			foreach ( string fldName in modifiedFields.FieldNames )
			{
				if ( first )
					sbSQL.Append( "\t " );
				else
					sbSQL.Append( "\t," );

				sbSQL.Append( fldName + " = @" + fldName + "\n" );
				first = false;
			}

			sbSQL.Append( "where " );
			sbSQL.Append( "idEscalateGrp = @idEscalateGrp\n" );

			// Set the command text from string builder
			cmdUpd.CommandText = sbSQL.ToString();

			// Pull the data members from the properties and insert them as parameters
			foreach ( string fldName in modifiedFields.FieldNames )
			{
				// Check for '1900-01-01' values and insert them as real nulls to keep happy database
				if ( fields[fldName] is DateTime && (DateTime)fields[fldName] == Defaults.NullDate )
					cmdUpd.Parameters.AddWithValue( "@" + fldName, DBNull.Value );
				else
					cmdUpd.Parameters.AddWithValue( "@" + fldName, fields[fldName] );
			}

			cmdUpd.Parameters.AddWithValue( "@idEscalateGrp", fields[IDESCALATEGRP] );

			if( DatabaseContext.DBTransaction != null )
			    cmdUpd.Transaction = DatabaseContext.DBTransaction;

			cmdUpd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Open connection to database and execute the update
            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
				conn.Open();

				if ( Defaults.OutputSqlToStream )
				{
					Defaults.AddCommandToStream( cmdUpd );
					return;
				}
				else
				{
				    if ( cmdUpd.ExecuteNonQuery() == 0 )
						throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}
			}

		/// <summary>
		/// See base.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Delete from database
			SqlCommand cmdDel = new SqlCommand( "", conn );

			StringBuilder sbSQL = new StringBuilder();

			// Create the delete sql for _rtblEscalateGrp
			sbSQL.Append( "delete from [_rtblEscalateGrp] where " );

			bool first = true;

			foreach ( string fldName in readOnlyFields.FieldNames )
			{
				if ( !first )
					sbSQL.Append( "\n\t and " );

				sbSQL.Append( fldName + " = @" + fldName + "\n" );
				first = false;
			}

			// Set the command text from string builder
			cmdDel.CommandText = sbSQL.ToString();

			foreach ( string fldName in readOnlyFields.FieldNames )
				cmdDel.Parameters.AddWithValue( "@" + fldName, fields[fldName] );

			// Open connection to database and execute the delete
            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
				conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmdDel.Transaction = DatabaseContext.DBTransaction;

			cmdDel.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				if ( Defaults.OutputSqlToStream )
				{
					Defaults.AddCommandToStream( cmdDel );
					return;
				}
				else
				{
				    if ( cmdDel.ExecuteNonQuery() == 0 )
						throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
				}

		}

			/// <summary>
		/// Overload.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete( int idEscalateGrp )
		{
			Trace.WriteLineIf( Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblEscalateGrp" );

			// Use the shared connection
			SqlConnection conn = dbConn;

			// Delete from database
			SqlCommand cmdDel = new SqlCommand( "", conn );

			cmdDel.CommandText = "delete from [_rtblEscalateGrp] \r\n\t\t\t\twhere idEscalateGrp = @idEscalateGrp ";

			cmdDel.Parameters.AddWithValue( "@idEscalateGrp", idEscalateGrp );


			// Open connection to database and execute the delete
            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if( DatabaseContext.DBTransaction != null )
                cmdDel.Transaction = DatabaseContext.DBTransaction;

            cmdDel.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

                if( Defaults.OutputSqlToStream ) 
                {
                    Defaults.AddCommandToStream( cmdDel );
                    return;
                }
                else 
                {
                    if ( cmdDel.ExecuteNonQuery() == 0 )
                        throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed." );
                }
                
            }
		#endregion

		#region [ Class Properties ]

		/// <summary>
		/// Primary Key ( type int ) 
		/// <para> Originating in field idEscalateGrp</para>
		/// </summary>
		public int idEscalateGrp
		{
			get 
			{
				return (int)readOnlyFields[IDESCALATEGRP];
			}
			set 
			{
				readOnlyFields[IDESCALATEGRP] = value;
			}
		}

		/// <summary> 
		/// ( type string ) 
		/// <para> Originating in field cDescription</para>
		/// </summary>
		public string cDescription
		{
			get 
			{
				return (string)fields[CDESCRIPTION];
			}

			set 
			{
				if ( value == null )
					fields[CDESCRIPTION] = string.Empty;
				else if ( value.Length > 30 )
				{
					throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cDescription' in table '_rtblEscalateGrp' accepts a maximum character length of 30." );
				}
				else
					fields[CDESCRIPTION] = value;
			}
		}

		/// <summary> 
		/// ( type int ) 
		/// <para> Originating in field _rtblEscalateGrp_iBranchID</para>
		/// </summary>
		public int _rtblEscalateGrp_iBranchID
		{
			get 
			{
				return (int)fields[_RTBLESCALATEGRP_IBRANCHID];
			}

			set 
			{
				fields[_RTBLESCALATEGRP_IBRANCHID] = value;
			}
		}

		/// <summary> 
		/// ( type DateTime ) 
		/// <para> Originating in field _rtblEscalateGrp_dCreatedDate</para>
		/// </summary>
		public DateTime _rtblEscalateGrp_dCreatedDate
		{
			get 
			{
				return fields[_RTBLESCALATEGRP_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_RTBLESCALATEGRP_DCREATEDDATE];
			}
		}

		/// <summary> 
		/// ( type DateTime ) 
		/// <para> Originating in field _rtblEscalateGrp_dModifiedDate</para>
		/// </summary>
		public DateTime _rtblEscalateGrp_dModifiedDate
		{
			get 
			{
				return fields[_RTBLESCALATEGRP_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_RTBLESCALATEGRP_DMODIFIEDDATE];
			}
		}

		/// <summary> 
		/// ( type int ) 
		/// <para> Originating in field _rtblEscalateGrp_iCreatedBranchID</para>
		/// </summary>
		public int _rtblEscalateGrp_iCreatedBranchID
		{
			get 
			{
				return (int)fields[_RTBLESCALATEGRP_ICREATEDBRANCHID];
			}
		}

		/// <summary> 
		/// ( type int ) 
		/// <para> Originating in field _rtblEscalateGrp_iModifiedBranchID</para>
		/// </summary>
		public int _rtblEscalateGrp_iModifiedBranchID
		{
			get 
			{
				return (int)fields[_RTBLESCALATEGRP_IMODIFIEDBRANCHID];
			}
		}

		/// <summary> 
		/// ( type int ) 
		/// <para> Originating in field _rtblEscalateGrp_iCreatedAgentID</para>
		/// </summary>
		public int _rtblEscalateGrp_iCreatedAgentID
		{
			get 
			{
				return (int)fields[_RTBLESCALATEGRP_ICREATEDAGENTID];
			}
		}

		/// <summary> 
		/// ( type int ) 
		/// <para> Originating in field _rtblEscalateGrp_iModifiedAgentID</para>
		/// </summary>
		public int _rtblEscalateGrp_iModifiedAgentID
		{
			get 
			{
				return (int)fields[_RTBLESCALATEGRP_IMODIFIEDAGENTID];
			}
		}

            #endregion

            #region [ ICloneable Members ]
            public override object Clone()
            {
                DBEscalateGrp _EscalateGrp = this.MemberwiseClone() as DBEscalateGrp;
                _EscalateGrp.fieldManager = (FieldCollectionManager)(this.fieldManager.Clone());
                _EscalateGrp.mapFieldManager();
                return _EscalateGrp;
            }
            #endregion
        }

}
