/*
 * Maps one row of _btblBINLocationWhseLinks onto an object: a key, a bin location id, a warehouse
 * id, ten level value ids, five flags and seven audit columns. Reading goes through GetRecord or
 * Get(int), which turns a key into criteria for Get(string); that runs a top 1 select and hands
 * the row to readFields. The static GetID and List run selects built from caller text and return a
 * key or a DataTable without creating an object. Insert, Update and Delete build parameterized
 * statements from the writable, modified and read-only field sets, and Insert stores the new
 * identity back into the key. Every command joins DatabaseContext.DBTransaction when one is set,
 * and Update and Delete can send the command to a SQL stream instead of running it.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Text;


//========================================================
//	DBBinLocationWhseLinks.cs
//
//	Database access wrapper for _btblBINLocationWhseLinks
//========================================================
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Takes the field collections (fields, writableFields, modifiedFields, readOnlyFields,
	/// rawFields), the shared connection dbConn and readFields from RecordWrapperBase.
	/// </summary>
	internal class DBBinLocationWhseLinks : RecordWrapperBase, ICacheable
	{ 
		/// <summary>
		/// Column names are used as keys into the field collections and as SQL column and parameter
		/// names, so each must match the table column exactly.
		/// </summary>
		public const string TABLENAME = "_btblBINLocationWhseLinks";
		public const string IDBINLOCATIONWHSELINKS = "idBinLocationWhseLinks";
		public const string IBINLOCATIONID = "iBinLocationID";
		public const string IBINLEVELWAREHOUSEID = "iBinLevelWarehouseID";
		public const string IBINLEVEL0VALUEID = "iBinLevel0ValueID";
		public const string IBINLEVEL1VALUEID = "iBinLevel1ValueID";
		public const string IBINLEVEL2VALUEID = "iBinLevel2ValueID";
		public const string IBINLEVEL3VALUEID = "iBinLevel3ValueID";
		public const string IBINLEVEL4VALUEID = "iBinLevel4ValueID";
		public const string IBINLEVEL5VALUEID = "iBinLevel5ValueID";
		public const string IBINLEVEL6VALUEID = "iBinLevel6ValueID";
		public const string IBINLEVEL7VALUEID = "iBinLevel7ValueID";
		public const string IBINLEVEL8VALUEID = "iBinLevel8ValueID";
		public const string IBINLEVEL9VALUEID = "iBinLevel9ValueID";
		public const string BALLOWSALES = "bAllowSales";
		public const string BALLOWPURCHASES = "bAllowPurchases";
		public const string BALWAYSADD = "bAlwaysAdd";
		public const string BACTIVEBIN = "bActiveBin";
		public const string BALWAYSADDTOEXISTINGITEMS = "bAlwaysAddToExistingItems";
		/// <summary>
		/// Audit columns carry the table name as a prefix; the branch column is also registered as
		/// branchIDFieldName in the constructor.
		/// </summary>
		public const string _BTBLBINLOCATIONWHSELINKS_IBRANCHID = "_btblBINLocationWhseLinks_iBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_DCREATEDDATE = "_btblBINLocationWhseLinks_dCreatedDate";
		public const string _BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE = "_btblBINLocationWhseLinks_dModifiedDate";
		public const string _BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID = "_btblBINLocationWhseLinks_iCreatedBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID = "_btblBINLocationWhseLinks_iModifiedBranchID";
		public const string _BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID = "_btblBINLocationWhseLinks_iCreatedAgentID";
		public const string _BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID = "_btblBINLocationWhseLinks_iModifiedAgentID";

		
		#region Constructors

		public DBBinLocationWhseLinks()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocationWhseLinks");

			// Each column is declared with its default: 0 for ids, false for flags and
			// Defaults.NullDate for dates, so the int and bool casts in the properties succeed on
			// a fresh record.
			fieldManager.Declare(IDBINLOCATIONWHSELINKS,0);
			fieldManager.Declare(IBINLOCATIONID,0);
			fieldManager.Declare(IBINLEVELWAREHOUSEID,0);
			fieldManager.Declare(IBINLEVEL0VALUEID,0);
			fieldManager.Declare(IBINLEVEL1VALUEID,0);
			fieldManager.Declare(IBINLEVEL2VALUEID,0);
			fieldManager.Declare(IBINLEVEL3VALUEID,0);
			fieldManager.Declare(IBINLEVEL4VALUEID,0);
			fieldManager.Declare(IBINLEVEL5VALUEID,0);
			fieldManager.Declare(IBINLEVEL6VALUEID,0);
			fieldManager.Declare(IBINLEVEL7VALUEID,0);
			fieldManager.Declare(IBINLEVEL8VALUEID,0);
			fieldManager.Declare(IBINLEVEL9VALUEID,0);
			fieldManager.Declare(BALLOWSALES,false);
			fieldManager.Declare(BALLOWPURCHASES,false);
			fieldManager.Declare(BALWAYSADD,false);
			fieldManager.Declare(BACTIVEBIN,false);
			fieldManager.Declare(BALWAYSADDTOEXISTINGITEMS,false);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_IBRANCHID,0);
			// Dates start at Defaults.NullDate rather than null; Insert and Update send any field
			// equal to this value as DBNull, and the date getters turn DBNull back into it.
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_DCREATEDDATE,Defaults.NullDate);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID,0);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID,0);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID,0);
			fieldManager.Declare(_BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID,0);	

			// The key is declared again with an extra true flag; the key property and the instance
			// Delete read it through readOnlyFields, not fields.
			fieldManager.Declare(IDBINLOCATIONWHSELINKS,0, true);	

			// tableName is also used in the error messages raised by Get and Insert.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLBINLOCATIONWHSELINKS_IBRANCHID;
		
		}


		public static DBBinLocationWhseLinks GetRecord (int idBinLocationWhseLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BinLocationWhseLinks from PK");
			// Rejects 0, the default key of a new record, before any query is run.
			if (idBinLocationWhseLinks == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BinLocationWhseLinks with idBinLocationWhseLinks == 0");

			DBBinLocationWhseLinks obj = new DBBinLocationWhseLinks();
			// Get throws when no row matches, so a returned object always holds a row that was
			// read.
			obj.Get(idBinLocationWhseLinks);
			return obj;
		}

		#endregion

	#region Get Methods
		/// <summary>
		/// Get
		/// </summary>
		public override void Get(
			int idBinLocationWhseLinks) 
		{
			string url = null; 

		
			// Key 42 gives the criteria "idBinLocationWhseLinks = 42", wrapped in whitespace and
			// line breaks, which Get(string) appends after its where.
			url = string.Format(@"
				idBinLocationWhseLinks = {0} 
			", idBinLocationWhseLinks);

			Get(url);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblBINLocationWhseLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The command text ends in "where ", so criteria must be a bare condition without its
			// own where keyword.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblBINLocationWhseLinks] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave a dangling where, so they are refused.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException(@"Cannot retrieve _btblBINLocationWhseLinks record without criteria");

			//  WHERE BUILDING
			cmd.CommandText += criteria;

			//  EXECUTE
			if (conn == null)
				throw new EvolutionDatabaseException("Record ("+tableName+") cannot be retrieved: database connection has not been initialised.");

			// The shared connection is opened on demand and is not closed here.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Commands join the ambient transaction when one exists, because SqlClient refuses to
			// run a command that lacks it on a connection with a pending local transaction.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			
			// SingleRow matches the top 1 in the query.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// An empty result closes the reader before throwing, so the connection is free for the
			// next command; the message quotes the trimmed criteria.
			if (rdr.HasRows  == false)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("BinLocationWhseLinks record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even if readFields throws, since a connection
			// without Multiple Active Result Sets allows only one open reader.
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
		[DebuggerStepThrough]
		///
		/// <summary>
		/// Get with criteria to return ID
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		public static int GetID(string criteria)
		{
			// Delegates with no joins and no order, so criteria become the whole where clause.
			return GetID("", criteria, "");
		}
		[DebuggerStepThrough]
		/// 
		/// <summary>
		/// Get with criteria to return ID
		/// </summary>
		///
		/// <param name="joins"></param>
		/// <param name="filters"></param>
		/// <param name="order"></param>
		/// <returns>The ID of the first record with the criteria</returns>
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBINLocationWhseLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// Joins follow the alias core, so filters and order can refer to core columns; each
			// clause gets its keyword only when non-empty, and neither may be null because Length
			// is read. GetID("", "iBinLocationID = 7", "") runs "select top 1
			// idBinLocationWhseLinks from [_btblBINLocationWhseLinks] core  where iBinLocationID =
			// 7".
			SqlCommand cmd = new SqlCommand(
				"select top 1 idBinLocationWhseLinks from [_btblBINLocationWhseLinks] core " +
				joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//  EXECUTE
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object objID = null;

			if (conn.State == ConnectionState.Closed ) conn.Open(); 
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar returns null when the query yields no row, which is reported as -1; a
			// found key is unboxed directly as int.
			objID = cmd.ExecuteScalar();

			if (objID == null)
				return -1;
			else
				return (int)objID;
		}
		[DebuggerStepThrough]
		#endregion
		#region List Methods
		///
		/// <summary>
		/// Returns a list of all BinLocationWhseLinks records from the database Optionally with criteria
		/// </summary>
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List with no order by.
			return List(joins, filters, "");
		}	
		[DebuggerStepThrough]
		/// 
		/// <summary>
		/// Returns a list of all BinLocationWhseLinks records from the database Optionally with criteria
		/// </summary>
		///
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblBINLocationWhseLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The query is built the same way as in GetID; select * also brings back the columns
			// of any joined tables.
			SqlCommand cmd = new SqlCommand(
			"select * from [_btblBINLocationWhseLinks] core " +
                joins +  
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();

			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens the connection if it is closed and closes it again afterwards, leaving an
			// already open connection open, so no explicit check or open is needed here.
			adapter.Fill(dataTable);
			return dataTable;
		}


	#endregion

	#region Insert

       [DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBINLocationWhseLinks");

			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn );

			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			// Column and value lists are built in the same order from writableFields; fields
			// iBinLocationID and bActiveBin yield "( iBinLocationID ,bActiveBin ) values (
			// @iBinLocationID ,@bActiveBin )", one entry per line.
			sql.Append("insert into [_btblBINLocationWhseLinks] (\n");

			Boolean first = true;
			
			foreach (string fieldName in writableFields.FieldNames)
			{
                
				// first keeps the comma off the first entry only.
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				
				sql.Append(fieldName + "\n");
				first = false;
			}
			
			sql.Append(")\nvalues (\n");

			first = true;
			
			foreach (string fieldName in writableFields.FieldNames)
			{
                
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				
				sql.Append(fieldName + "\n");
				first = false;
			}
			
			// scope_identity() returns the identity created by this insert in the same scope, so
			// the new key comes back as the scalar result.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
                // A DateTime still equal to Defaults.NullDate is sent as DBNull, so unset dates
                // are stored as NULL; other values pass as they are, and AddWithValue infers the
                // SQL type from the .NET type.
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    cmd.Parameters.AddWithValue ("@" + fieldName, DBNull.Value);
                else
				    cmd.Parameters.AddWithValue ("@" + fieldName, fields[fieldName]);

			}
			


			if (conn == null)
				throw new EvolutionDatabaseException("Record ("+tableName+") cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SCOPE_IDENTITY yields a numeric value that arrives as decimal, hence Convert.ToInt32
			// rather than an unboxing cast; the new key goes into rawFields.
			rawFields[IDBINLOCATIONWHSELINKS] = Convert.ToInt32(cmd.ExecuteScalar());	
			 
		}
	#endregion	
	#region Update
   		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblBINLocationWhseLinks");

			// With nothing modified no statement is built and no connection is touched.
			if (modifiedFields.Count == 0)
				return;
			
			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn );

			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			
			sql.Append("update [_btblBINLocationWhseLinks] set\n");

			Boolean first = true;

			// Only modified columns are set; changing bActiveBin alone gives "update
			// [_btblBINLocationWhseLinks] set bActiveBin = @bActiveBin where
			// idBinLocationWhseLinks = @idBinLocationWhseLinks".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");

				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			sql.Append("where ");

            //This function only updates using the PK.
            sql.Append("idBinLocationWhseLinks = @idBinLocationWhseLinks\n");

			cmd.CommandText = sql.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
                if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
				    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);	
			}

            // The key parameter is added after the set parameters and supplies the value for the
            // where clause.
            cmd.Parameters.AddWithValue("@idBinLocationWhseLinks", fields[IDBINLOCATIONWHSELINKS]);

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// When SQL output to a stream is on, the command goes to Defaults.AddCommandToStream
			// and is not executed, so the rows-affected check is skipped.
			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			// Zero rows affected means no row had this key, which is raised as an error.
			if ( cmd.ExecuteNonQuery() == 0 )
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
   #endregion

   #region Delete
   		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocationWhseLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;;
			SqlCommand cmd = new SqlCommand("", conn );

			
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			// The where clause ANDs one equality per read-only field; with only the key it becomes
			// "idBinLocationWhseLinks = @idBinLocationWhseLinks".
			sql.Append("delete from [_btblBINLocationWhseLinks] where ");

			Boolean first = true;

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
				
				sql.Append( fieldName + " = @" + fieldName + "\n" );
				first = false;
			}

			cmd.CommandText = sql.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Read-only values are passed as they are, with no NullDate to DBNull mapping.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if ( cmd.ExecuteNonQuery() == 0 )
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		/// Deletes by key without loading the record; the stream and zero-row rules of the instance
		/// Delete apply here too.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete (
			int idBinLocationWhseLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBINLocationWhseLinks");

			SqlConnection conn = RecordWrapperBase.dbConn;;
			SqlCommand cmd = new SqlCommand("", conn );

			cmd.CommandText = @"delete from [_btblBINLocationWhseLinks] 
				where idBinLocationWhseLinks = @idBinLocationWhseLinks ";
			
			cmd.Parameters.AddWithValue("@idBinLocationWhseLinks",idBinLocationWhseLinks);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream )
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if ( cmd.ExecuteNonQuery() == 0 )
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

			
		#region Readonly Properties 
	

		/// <summary>
		/// The key lives in readOnlyFields, so setting it changes which row the instance Delete
		/// matches.
		/// </summary>
		public int idBinLocationWhseLinks
	{
		get { return (int)readOnlyFields[IDBINLOCATIONWHSELINKS]; }
 set { readOnlyFields[IDBINLOCATIONWHSELINKS] = value;  }
	}
	
		#endregion
		#region Writable Properties

	/// <summary>
	/// Writable properties unbox the stored value, so an int or bool field holding DBNull throws
	/// InvalidCastException on read.
	/// </summary>
	public int iBinLocationID
	{
		get { return (int)fields[IBINLOCATIONID]; }
 set { fields[IBINLOCATIONID] = value;  }
	}
	
	public int iBinLevelWarehouseID
	{
		get { return (int)fields[IBINLEVELWAREHOUSEID]; }
 set { fields[IBINLEVELWAREHOUSEID] = value;  }
	}
	
	public int iBinLevel0ValueID
	{
		get { return (int)fields[IBINLEVEL0VALUEID]; }
 set { fields[IBINLEVEL0VALUEID] = value;  }
	}
	
	public int iBinLevel1ValueID
	{
		get { return (int)fields[IBINLEVEL1VALUEID]; }
 set { fields[IBINLEVEL1VALUEID] = value;  }
	}
	
	public int iBinLevel2ValueID
	{
		get { return (int)fields[IBINLEVEL2VALUEID]; }
 set { fields[IBINLEVEL2VALUEID] = value;  }
	}
	
	public int iBinLevel3ValueID
	{
		get { return (int)fields[IBINLEVEL3VALUEID]; }
 set { fields[IBINLEVEL3VALUEID] = value;  }
	}
	
	public int iBinLevel4ValueID
	{
		get { return (int)fields[IBINLEVEL4VALUEID]; }
 set { fields[IBINLEVEL4VALUEID] = value;  }
	}
	
	public int iBinLevel5ValueID
	{
		get { return (int)fields[IBINLEVEL5VALUEID]; }
 set { fields[IBINLEVEL5VALUEID] = value;  }
	}
	
	public int iBinLevel6ValueID
	{
		get { return (int)fields[IBINLEVEL6VALUEID]; }
 set { fields[IBINLEVEL6VALUEID] = value;  }
	}
	
	public int iBinLevel7ValueID
	{
		get { return (int)fields[IBINLEVEL7VALUEID]; }
 set { fields[IBINLEVEL7VALUEID] = value;  }
	}
	
	public int iBinLevel8ValueID
	{
		get { return (int)fields[IBINLEVEL8VALUEID]; }
 set { fields[IBINLEVEL8VALUEID] = value;  }
	}
	
	public int iBinLevel9ValueID
	{
		get { return (int)fields[IBINLEVEL9VALUEID]; }
 set { fields[IBINLEVEL9VALUEID] = value;  }
	}
	
	public bool bAllowSales
	{
		get { return (bool)fields[BALLOWSALES]; }
 set { fields[BALLOWSALES] = value;  }
	}
	
	public bool bAllowPurchases
	{
		get { return (bool)fields[BALLOWPURCHASES]; }
 set { fields[BALLOWPURCHASES] = value;  }
	}
	
	public bool bAlwaysAdd
	{
		get { return (bool)fields[BALWAYSADD]; }
 set { fields[BALWAYSADD] = value;  }
	}
	
	public bool bActiveBin
	{
		get { return (bool)fields[BACTIVEBIN]; }
 set { fields[BACTIVEBIN] = value;  }
	}
	
	public bool bAlwaysAddToExistingItems
	{
		get { return (bool)fields[BALWAYSADDTOEXISTINGITEMS]; }
 set { fields[BALWAYSADDTOEXISTINGITEMS] = value;  }
	}
	


		#endregion

        #region _Readonly Properties 

        /// <summary>
        /// Unlike the other audit properties, the branch id has a setter.
        /// </summary>
        public int _btblBINLocationWhseLinks_iBranchID
	{
		get { return (int)fields[_BTBLBINLOCATIONWHSELINKS_IBRANCHID]; }
 set { fields[_BTBLBINLOCATIONWHSELINKS_IBRANCHID] = value;  }
	}
	
	public DateTime _btblBINLocationWhseLinks_dCreatedDate
	{
		// Maps a database NULL back to Defaults.NullDate, so callers compare against that value
		// instead of checking for DBNull.
		get
		{
			if(fields[_BTBLBINLOCATIONWHSELINKS_DCREATEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[_BTBLBINLOCATIONWHSELINKS_DCREATEDDATE];
		}
		
	}
	
	/// <summary>
	/// Same NULL to Defaults.NullDate mapping as the created date.
	/// </summary>
	public DateTime _btblBINLocationWhseLinks_dModifiedDate
	{
		get
		{
			if(fields[_BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[_BTBLBINLOCATIONWHSELINKS_DMODIFIEDDATE];
		}
		
	}
	
	/// <summary>
	/// These audit values have no setters and change only through the field collection.
	/// </summary>
	public int _btblBINLocationWhseLinks_iCreatedBranchID
	{
		get { return (int)fields[_BTBLBINLOCATIONWHSELINKS_ICREATEDBRANCHID]; }
 	}
	
	public int _btblBINLocationWhseLinks_iModifiedBranchID
	{
		get { return (int)fields[_BTBLBINLOCATIONWHSELINKS_IMODIFIEDBRANCHID]; }
 	}
	
	public int _btblBINLocationWhseLinks_iCreatedAgentID
	{
		get { return (int)fields[_BTBLBINLOCATIONWHSELINKS_ICREATEDAGENTID]; }
 	}
	
	public int _btblBINLocationWhseLinks_iModifiedAgentID
	{
		get { return (int)fields[_BTBLBINLOCATIONWHSELINKS_IMODIFIEDAGENTID]; }
 	}
	

        #endregion	
	
	
		/// <summary>
		/// MemberwiseClone is shallow, so the clone would share this record's field manager; it
		/// gets its own copy, and mapFieldManager runs after the swap so the clone's fields come
		/// from that copy.
		/// </summary>
		public override object Clone()
		{
			DBBinLocationWhseLinks clone = (this.MemberwiseClone() as DBBinLocationWhseLinks);
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}		
	}
}
