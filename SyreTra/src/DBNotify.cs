/*
 * Maps rows of the _rtblNotify table onto a record object whose column values live in a field
 * manager inherited from RecordWrapperBase. The constructor declares every column with a default.
 * An instance is then filled either by Get, which reads one row matched by a where clause, or by
 * setting properties before calling Insert. Insert, Update and instance Delete build parameterised
 * SQL from the writable, modified or read-only field sets, while GetID and List run static queries
 * assembled from caller-supplied joins, filters and order text. Every command uses
 * DatabaseContext.DefaultCommandTimeout and enlists in DatabaseContext.DBTransaction whenever one
 * is set.
 */
namespace SyreTra
{
	using System;
	using System.Diagnostics;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;

    namespace Internal.Database
	{

		/// <summary>
		/// Wraps one _rtblNotify row. The string constants below are the column names, used both as
		/// field-manager keys and as SQL column names, so renaming one changes the SQL this class
		/// emits.
		/// </summary>
		internal class DBNotify : RecordWrapperBase, ICacheable
		{

			#region Private members and methods
			
			/// <summary>
			/// Database table name.
			/// </summary>
			public const string		TABLENAME = "_rtblNotify";

			/// <summary>
			/// Record idNotify
			/// </summary>
			public const string		IDNOTIFY = "idNotify";

			/// <summary>
			/// Record dNotifyDate
			/// </summary>
			public const string		DNOTIFYDATE = "dNotifyDate";

			/// <summary>
			/// Record iForAgentID
			/// </summary>
			public const string		IFORAGENTID = "iForAgentID";

			/// <summary>
			/// Record iIncidentID
			/// </summary>
			public const string		IINCIDENTID = "iIncidentID";

			/// <summary>
			/// Record iIncidentLogID
			/// </summary>
			public const string		IINCIDENTLOGID = "iIncidentLogID";

			/// <summary>
			/// Record bRead
			/// </summary>
			public const string		BREAD = "bRead";

			/// <summary>
			/// Record iWhseIBTID
			/// </summary>
			public const string		IWHSEIBTID = "iWhseIBTID";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_iBranchID
			/// </summary>
			public const string		_RTBLNOTIFY_IBRANCHID = "_rtblNotify_iBranchID";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_dCreatedDate
			/// </summary>
			public const string		_RTBLNOTIFY_DCREATEDDATE = "_rtblNotify_dCreatedDate";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_dModifiedDate
			/// </summary>
			public const string		_RTBLNOTIFY_DMODIFIEDDATE = "_rtblNotify_dModifiedDate";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_iCreatedBranchID
			/// </summary>
			public const string		_RTBLNOTIFY_ICREATEDBRANCHID = "_rtblNotify_iCreatedBranchID";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_iModifiedBranchID
			/// </summary>
			public const string		_RTBLNOTIFY_IMODIFIEDBRANCHID = "_rtblNotify_iModifiedBranchID";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_iCreatedAgentID
			/// </summary>
			public const string		_RTBLNOTIFY_ICREATEDAGENTID = "_rtblNotify_iCreatedAgentID";

			/// <summary>
			/// Record ctlSecurity._rtblNotify_iModifiedAgentID
			/// </summary>
			public const string		_RTBLNOTIFY_IMODIFIEDAGENTID = "_rtblNotify_iModifiedAgentID";


					
			#endregion
			
			
			
			#region Constructors
			/// <summary>
			/// Constructs and initialises a new Notify
			/// </summary>
			public DBNotify() : base()
			{
				// The declarations below give every column a starting value: 0 for ints, false for
				// bRead and Defaults.NullDate for dates. Insert and Update later send that date
				// value as database NULL.
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating Notify");

				// initialise object
				fieldManager.Declare(IDNOTIFY, (int)0);
				fieldManager.Declare(DNOTIFYDATE, (System.DateTime)Defaults.NullDate);
				fieldManager.Declare(IFORAGENTID, (int)0);
				fieldManager.Declare(IINCIDENTID, (int)0);
				fieldManager.Declare(IINCIDENTLOGID, (int)0);
				fieldManager.Declare(BREAD, false);
				fieldManager.Declare(IWHSEIBTID, (int)0);
				fieldManager.Declare(_RTBLNOTIFY_IBRANCHID, (int)0);
				fieldManager.Declare(_RTBLNOTIFY_DCREATEDDATE, (System.DateTime)Defaults.NullDate);
				fieldManager.Declare(_RTBLNOTIFY_DMODIFIEDDATE, (System.DateTime)Defaults.NullDate);
				fieldManager.Declare(_RTBLNOTIFY_ICREATEDBRANCHID, (int)0);
				fieldManager.Declare(_RTBLNOTIFY_IMODIFIEDBRANCHID, (int)0);
				fieldManager.Declare(_RTBLNOTIFY_ICREATEDAGENTID, (int)0);
				fieldManager.Declare(_RTBLNOTIFY_IMODIFIEDAGENTID, (int)0);

				// idNotify is declared a second time with a third argument of true. The idNotify
				// property and the instance Delete read the key through readOnlyFields rather than
				// fields, so both depend on how this declaration classifies the key.
				fieldManager.Declare(IDNOTIFY, (int)0, true);

				// The base class receives the table name and the name of the column holding the
				// branch ID, so both must match the constants above.
				tableName = TABLENAME;
				branchIDFieldName = _RTBLNOTIFY_IBRANCHID;
			}

			/// <summary>
			/// Constructs and initialises a Notify from the database by linking to a unique index.
			/// </summary>
			public static DBNotify GetRecord(int idNotify)
			{
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating Notify from PK");
                // An id of 0 is refused because it is the constructor's default key value.
                // Negative ids are not checked here and fail in Get only if no row matches.
                if (idNotify == 0) throw new EvolutionDatabaseException("Cannot instantiate Notify with idNotify == 0");

				DBNotify	DBNotify = new DBNotify();
	
				// Get throws when no row matches, so a returned object always holds a loaded row.
				DBNotify.Get(idNotify);
				
				return DBNotify;
			}
			#endregion
    	
    		
    		
    		
			#region Public properties and methods
   			#region public void Get(int idNotify)
			/// <summary>
			/// Gets a Notify from the database by primary key.
			/// </summary>
			public override void Get(int idNotify)
			{
				string	criteria	= null;
			
				// For idNotify 42 the criteria becomes "idNotify = 42" wrapped in whitespace. The
				// whitespace is harmless in SQL and is trimmed from the not-found message.
				criteria = string.Format("\r\n\t\t\t\tidNotify = {0} \r\n\t\t\t", idNotify);

				Get(criteria);
			}
			#endregion
   			
   			
   			
   			
			#region public void Get(string criteria)
			/// <summary>
			/// Gets the first Notify from the database that matches the criteria.
			/// </summary>
			/// <param name="criteria">
			/// SQL where clause criteria.
			/// </param>
			public override void Get(string criteria)
			{
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _rtblNotify");

				SqlConnection	conn		= dbConn;
				// The criteria is appended after "where ", so callers pass only the condition, for
				// example "iForAgentID = 7 and bRead = 0". Without an order by, top 1 returns
				// whichever qualifying row the server yields first when several match.
				SqlCommand		comm		= new SqlCommand("select top 1 * from [_rtblNotify] where ", conn);
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _rtblNotify record without criteria");
				comm.CommandText += criteria;
				// A closed connection is opened here and left open afterwards. The command joins
				// the current transaction, if any, so it runs inside that transaction's work.
				if (conn == null) throw new EvolutionDatabaseException("Record (_rtblNotify) cannot be retrieved: database connection has not been initialised.");
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;

				SqlDataReader dr = comm.ExecuteReader(CommandBehavior.SingleRow);
				// An empty result closes the reader before throwing, because the try/finally below
				// only guards the read path.
				if (!dr.HasRows)
				{
					dr.Close();
					throw new EvolutionDatabaseException("Notify record with '{0}' was not found.", criteria.Trim());
				}
				try
				{
					// SingleRow behaviour plus the HasRows check means one Read positions the
					// reader on the row, which readFields then receives; the finally closes the
					// reader even if readFields throws.
					dr.Read();
					readFields(dr);
				}
				finally
				{
					dr.Close();
				}
			}
			#endregion
			
			
			#region public int GetID(string criteria)
			[DebuggerStepThrough()]
			public static int GetID(string criteria)
			{
				// Passes no joins and no ordering, so the criteria alone becomes the where clause.
				return GetID(string.Empty, criteria, string.Empty);
			}
			#endregion
			
			#region public int GetID(string joins, string criteria, string order)
			[DebuggerStepThrough()]
			public static int GetID(string joins, string filters, string order)
			{
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblNotify");

				SqlConnection	conn		= dbConn;
				// The table is aliased as core so joins and filters can qualify its columns, e.g.
				// joins "inner join X on X.id = core.iForAgentID". An empty filters or order
				// string drops the where or order by clause. Neither may be null, since their
				// Length is read.
				SqlCommand		comm		= new SqlCommand(@"select top 1 idNotify from [_rtblNotify] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0	? " order by " + order : string.Empty), conn);
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
				object result = null;;
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;;
				result = comm.ExecuteScalar();
				// ExecuteScalar yields null when no row matches, and that case is reported as -1
				// rather than as an exception, unlike Get.
				if (result==null)
				{
					return -1;
				}
				else
				{
					return (int)result;
				}
			}
			#endregion
			
			
			//========================================================================================================
			#region public DataTable List()
			[DebuggerStepThrough()]
			public static DataTable List(string joins, string filters)
			{
				// Same as the three-argument List with no ordering.
				return List(joins, filters, string.Empty);
			}
			#endregion
			
			
			#region public DataTable List(string joins, string filters, string order)
			[DebuggerStepThrough()]
			public static DataTable List(string joins, string filters, string order)
			{
				Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _rtblNotify");

				SqlConnection		conn		= dbConn;
				// Selects every column of every matching row, using the same core alias and clause
				// rules as GetID.
				SqlCommand			comm		= new SqlCommand(@"select * from [_rtblNotify] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0	? " order by " + order : string.Empty), conn);
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

				SqlDataAdapter		da		    = new SqlDataAdapter();
				System.Data.DataTable result	= new System.Data.DataTable();				
				da.SelectCommand				= comm;
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;;
				// No explicit Open is needed, because SqlDataAdapter.Fill opens a closed
				// connection and closes it again, while an already open connection is left open.
				// No matching rows give an empty table.
				da.Fill(result);
				return result;
			}
			#endregion
			
			
			//========================================================================================================			
			#region public void Insert()
			/// <summary>
			/// Inserts a new record into the database.
			/// </summary>
			[DebuggerStepThrough()]
			public void Insert()
			{
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblNotify");

				SqlConnection	conn		= dbConn;
				SqlCommand		comm		= new SqlCommand("", conn);
				StringBuilder	sb			= new StringBuilder();

				//========================
				// Assemble the SQL
				//========================
				sb.Append("insert into [_rtblNotify] (\n");

				// The column list and the parameter list both come from writableFields.FieldNames
				// in the same order. For fields A and B this gives "insert into [_rtblNotify]
				// (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)".
				bool isFirst = true;
				foreach (string fieldName in writableFields.FieldNames)
				{
					if (isFirst) sb.Append("\t "); else sb.Append("\t,");
					sb.Append(fieldName + "\n");
					isFirst = false;
				}
				
				sb.Append(")\nvalues (\n");
				
				isFirst = true;
				foreach (string fieldName in writableFields.FieldNames)
				{
					if (isFirst) sb.Append("\t @"); else sb.Append("\t,@");
					sb.Append(fieldName + "\n");
					isFirst = false;
				}
				
				// scope_identity() returns the identity value generated by this insert in the
				// current scope, so rows inserted by triggers elsewhere do not change the id read
				// back.
				sb.Append(")\nselect scope_identity() ");
				
				comm.CommandText = sb.ToString();
			
				//========================
				// Populate the parameters
				//========================
				foreach (string fieldName in writableFields.FieldNames)
				{
					// Dates equal to Defaults.NullDate are sent as DBNull, so the column stores
					// NULL instead of that sentinel date. Every other value is passed unchanged.
					if ((fields[fieldName] is System.DateTime) && ((System.DateTime)fields[fieldName] == Defaults.NullDate))
						comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
					else
						comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
				
				//========================
				// Execute the SQL
				//========================
				if (conn == null) throw new EvolutionDatabaseException("Record (_rtblNotify) cannot be inserted: database connection has not been initialised.");
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // scope_identity() comes back as a decimal, hence Convert.ToInt32 rather than a cast,
            // and the new key is written to rawFields. Unlike Update and Delete, Insert executes
            // even when Defaults.OutputSqlToStream is set.
            rawFields[IDNOTIFY] = Convert.ToInt32(comm.ExecuteScalar()); // idNotify
            
            }
			#endregion
			
			
			#region public void Update()
			/// <summary>
			/// Updates a record in the database.
			/// </summary>
			[DebuggerStepThrough()]
			public void Update()
			{
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblNotify");

				// With no modified fields the method returns before touching the connection, so
				// Update on an unchanged record does nothing.
				if (modifiedFields.Count == 0) return;

				// This method takes DatabaseContext.DBConnection directly, where the other methods
				// use dbConn.
				SqlConnection	conn		= DatabaseContext.DBConnection;
				SqlCommand		comm		= new SqlCommand("", conn);
				StringBuilder	sb			= new StringBuilder();

				//========================
				// Assemble the SQL
				//========================
				sb.Append("update [_rtblNotify] set\n");

				bool isFirst = true;
				// Only modified columns appear in the SET list. With only bRead changed the
				// statement is "update [_rtblNotify] set\n\t bRead = @bRead\nwhere idNotify =
				// @idNotify".
				foreach (string fieldName in modifiedFields.FieldNames)
				{
					if (isFirst) sb.Append("\t "); else sb.Append("\t,");
					sb.Append(fieldName + " = @" + fieldName + "\n");
					isFirst = false;
				}
				
				// WHERE
				sb.Append("where ");
				sb.Append("idNotify = @idNotify" + "\n");
				
				comm.CommandText = sb.ToString();
			
				//========================
				// Populate the parameters
				//========================
				foreach (string fieldName in modifiedFields.FieldNames)
				{
					// Same NullDate-to-DBNull mapping as Insert, applied only to the modified
					// fields; the key parameter added after this loop is read from
					// fields[IDNOTIFY].
					if ((fields[fieldName] is System.DateTime) && ((System.DateTime)fields[fieldName] == Defaults.NullDate))
						comm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
					else
						comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}

				// Add parameters for primary key.
				comm.Parameters.AddWithValue("@idNotify", fields[IDNOTIFY]); // idNotify

				//========================
				// Execute the SQL
				//========================
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// The connection check comes after the command is built, so a missing connection
				// is reported only once the SQL and parameters are ready.
				if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
				// When Defaults.OutputSqlToStream is set, the command goes to
				// Defaults.AddCommandToStream instead of running, and the zero-row check is
				// skipped. Otherwise zero affected rows means no row had this key, which raises an
				// exception.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(comm);
				else
					if(comm.ExecuteNonQuery()==0)
					{
						throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
			}
			#endregion	
			
			
			#region public void Delete()
			/// <summary>
			/// Deletes a record from the database.
			/// </summary>
			[DebuggerStepThrough()]
			public void Delete()
			{
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblNotify");

				SqlConnection	conn		= dbConn;
				SqlCommand		comm		= new SqlCommand("", conn);
				StringBuilder	sb			= new StringBuilder();
				
				//========================
				// Assemble the SQL
				//========================

				sb.Append("delete from [_rtblNotify] where ");
				
				bool isFirst = true;
				// The where clause ANDs one equality test per read-only field. With only the key
				// in that set it reduces to "delete from [_rtblNotify] where idNotify =
				// @idNotify".
				foreach (string fieldName in readOnlyFields.FieldNames)
				{
					if (!isFirst) sb.Append("\n\t and ");
					sb.Append(fieldName + " = @" + fieldName + "\n");
					isFirst = false;
				}
				
				comm.CommandText = sb.ToString();

				//========================
				// Populate the parameters
				//========================
				foreach (string fieldName in readOnlyFields.FieldNames)
				{
					// These values are passed as stored, without the NullDate-to-DBNull mapping
					// that Insert and Update apply.
					comm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}

				//========================
				// Execute the SQL
				//========================
				if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// Same streaming and zero-row rules as Update.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(comm);
				else
					if(comm.ExecuteNonQuery()==0)
					{
						throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
			}
			#endregion
			
			
			#region public static void Delete(int idNotify)
			/// <summary>
			/// Deletes a record from the database.
			/// </summary>
			[DebuggerStepThrough()]
			public static  void Delete(int idNotify)
			{
				Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblNotify");

				SqlConnection	conn		= dbConn;
				// Deletes by key alone without loading a record. An id with no matching row raises
				// the not-found exception unless commands are being streamed.
				SqlCommand		comm		= new SqlCommand("", conn);

				//========================
				// Assemble the SQL
				//========================

				comm.CommandText = "delete from [_rtblNotify] \r\n\t\t\t\twhere idNotify = @idNotify ";

				//========================
				// Populate the parameters
				//========================
comm.Parameters.AddWithValue("@idNotify", idNotify); // idNotify

				//========================
				// Execute the SQL
				//========================
				
				if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				if (conn.State == ConnectionState.Closed) conn.Open();
				if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
				comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(comm);
				else
					if(comm.ExecuteNonQuery()==0)
					{
						throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
			}
			#endregion
			#endregion
			
			
			#region Publically exposed record fields
			/// <summary>
			/// Gets/sets the Notify.idNotify record field value.
			/// </summary>
			public int idNotify
			{
				get
				{
				// The key is read and written through readOnlyFields, unlike every other column
				// here, which goes through fields.
				return ((int)(readOnlyFields[IDNOTIFY]));
				}
				set
				{
				readOnlyFields[IDNOTIFY] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.dNotifyDate record field value.
			/// </summary>
			public System.DateTime dNotifyDate
			{
				get
				{
				// A DBNull value is presented as Defaults.NullDate, the same sentinel that Insert
				// and Update turn back into NULL when writing.
				return ((fields[DNOTIFYDATE] == System.DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[DNOTIFYDATE]);
				}
				set
				{
				fields[DNOTIFYDATE] = (System.DateTime)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.iForAgentID record field value.
			/// </summary>
			public int iForAgentID
			{
				get
				{
				return ((int)(fields[IFORAGENTID]));
				}
				set
				{
				fields[IFORAGENTID] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.iIncidentID record field value.
			/// </summary>
			public int iIncidentID
			{
				get
				{
				return ((int)(fields[IINCIDENTID]));
				}
				set
				{
				fields[IINCIDENTID] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.iIncidentLogID record field value.
			/// </summary>
			public int iIncidentLogID
			{
				get
				{
				return ((int)(fields[IINCIDENTLOGID]));
				}
				set
				{
				fields[IINCIDENTLOGID] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.bRead record field value.
			/// </summary>
			public bool bRead
			{
				get
				{
				return ((bool)(fields[BREAD]));
				}
				set
				{
				fields[BREAD] = (bool)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the Notify.iWhseIBTID record field value.
			/// </summary>
			public int iWhseIBTID
			{
				get
				{
				return ((int)(fields[IWHSEIBTID]));
				}
				set
				{
				fields[IWHSEIBTID] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets/sets the ctlSecurity._rtblNotify_iBranchID record field value.
			/// </summary>
			public int _rtblNotify_iBranchID
			{
				get
				{
				// This is the column registered with the base class as branchIDFieldName in the
				// constructor.
				return ((int)(fields[_RTBLNOTIFY_IBRANCHID]));
				}
				set
				{
				fields[_RTBLNOTIFY_IBRANCHID] = (int)value;
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_dCreatedDate record field value.
			/// </summary>
			public System.DateTime _rtblNotify_dCreatedDate
			{
				get
				{
				// The audit columns from here down have getters only, so callers of this class
				// cannot set them through properties. A NULL date reads as Defaults.NullDate.
				return ((fields[_RTBLNOTIFY_DCREATEDDATE] == System.DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[_RTBLNOTIFY_DCREATEDDATE]);
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_dModifiedDate record field value.
			/// </summary>
			public System.DateTime _rtblNotify_dModifiedDate
			{
				get
				{
				return ((fields[_RTBLNOTIFY_DMODIFIEDDATE] == System.DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[_RTBLNOTIFY_DMODIFIEDDATE]);
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_iCreatedBranchID record field value.
			/// </summary>
			public int _rtblNotify_iCreatedBranchID
			{
				get
				{
				return ((int)(fields[_RTBLNOTIFY_ICREATEDBRANCHID]));
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_iModifiedBranchID record field value.
			/// </summary>
			public int _rtblNotify_iModifiedBranchID
			{
				get
				{
				return ((int)(fields[_RTBLNOTIFY_IMODIFIEDBRANCHID]));
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_iCreatedAgentID record field value.
			/// </summary>
			public int _rtblNotify_iCreatedAgentID
			{
				get
				{
				return ((int)(fields[_RTBLNOTIFY_ICREATEDAGENTID]));
				}
			}
			
			/// <summary>
			/// Gets the ctlSecurity._rtblNotify_iModifiedAgentID record field value.
			/// </summary>
			public int _rtblNotify_iModifiedAgentID
			{
				get
				{
				return ((int)(fields[_RTBLNOTIFY_IMODIFIEDAGENTID]));
				}
			}
			#endregion


			public override object Clone()
			{
				// MemberwiseClone copies references, so the clone's fieldManager is replaced with
				// the manager's own Clone rather than shared, and mapFieldManager then runs on the
				// clone against that new manager.
				DBNotify clone = this.MemberwiseClone() as DBNotify;
				clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
				clone.mapFieldManager();
				return clone;
			}




		}
			

	}
}
