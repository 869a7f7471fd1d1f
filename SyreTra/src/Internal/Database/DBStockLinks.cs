/*
 * Wraps one row of the _rtblStockLinks table. The constructor declares every column with a typed
 * default and marks idStockLinks as the key; Get and GetRecord then load a row into the field
 * collections through readFields, and the properties read and write those collections. Insert
 * writes writableFields and stores the identity it gets back, Update writes only modifiedFields
 * keyed by idStockLinks, and Delete matches on readOnlyFields. The static GetID and List build
 * select statements from SQL fragments supplied by the caller. Every command uses the shared
 * connection and joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Data structure wrapper for records in the _rtblStockLinks table.
	/// </summary>
	internal class DBStockLinks : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The table name for this DBStockLinks class.
		/// </summary>
		public const string TABLENAME = "_rtblStockLinks";

		/// <summary>
		/// Column names that serve as keys into the field collections and are spliced verbatim into
		/// SQL as column and parameter names, so each must match the table's column exactly.
		/// </summary>
		public const string IDSTOCKLINKS = "idStockLinks";
		public const string ISTOCKID = "iStockID";
		public const string IDCLINK = "iDCLink";
		public const string BITEMACTIVE = "bItemActive";
		public const string CPRODUCTREFERENCE = "cProductReference";
		public const string CMODULE = "cModule";
		public const string CSUPINVCODE = "cSupInvCode";
		public const string IWHSEID = "iWhseID";
		public const string BDEFAULTSUPPLIER = "bDefaultSupplier";
		public const string BDCONHOLD = "bDCOnHold";
		public const string DTIMESTAMP = "dTimeStamp";
		public const string FLASTGRVCOST = "fLastGRVCost";
		public const string DLASTGRVCOSTDATE = "dLastGRVCostDate";
		public const string FMANUALCOST = "fManualCost";
		public const string _RTBLSTOCKLINKS_FLEADDAYS = "_rtblStockLinks_fLeadDays";
		public const string FMINORDERQUANTITY = "fMinOrderQuantity";
		public const string _RTBLSTOCKLINKS_IBRANCHID = "_rtblStockLinks_iBranchID";
		public const string _RTBLSTOCKLINKS_DCREATEDDATE = "_rtblStockLinks_dCreatedDate";
		public const string _RTBLSTOCKLINKS_DMODIFIEDDATE = "_rtblStockLinks_dModifiedDate";
		public const string _RTBLSTOCKLINKS_ICREATEDBRANCHID = "_rtblStockLinks_iCreatedBranchID";
		public const string _RTBLSTOCKLINKS_IMODIFIEDBRANCHID = "_rtblStockLinks_iModifiedBranchID";
		public const string _RTBLSTOCKLINKS_ICREATEDAGENTID = "_rtblStockLinks_iCreatedAgentID";
		public const string _RTBLSTOCKLINKS_IMODIFIEDAGENTID = "_rtblStockLinks_iModifiedAgentID";
		public const string ITAXTYPEID = "iTaxTypeID";


		/// <summary>
		/// Default constructor
		/// </summary>
		public DBStockLinks()
		{
			// Only logged when the trace switch is at verbose level.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockLinks");

			// field declaration
			fieldManager.Declare(IDSTOCKLINKS, 0);
			// The type of each default decides which cast its property getter can use.
			// FLASTGRVCOST is declared as 0D, so the getter's (double) unbox works; declaring it
			// as the int 0 would make that cast throw InvalidCastException.
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IDCLINK, 0);
			fieldManager.Declare(BITEMACTIVE, false);
			fieldManager.Declare(CPRODUCTREFERENCE, string.Empty);
			fieldManager.Declare(CMODULE, string.Empty);
			fieldManager.Declare(CSUPINVCODE, string.Empty);
			fieldManager.Declare(IWHSEID, 0);
			fieldManager.Declare(BDEFAULTSUPPLIER, false);
			fieldManager.Declare(BDCONHOLD, false);
			// Defaults.NullDate marks an unset date: Insert and Update send DBNull for it, and the
			// date getters return it for DBNull.
			fieldManager.Declare(DTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(FLASTGRVCOST, 0D);
			fieldManager.Declare(DLASTGRVCOSTDATE, Defaults.NullDate);
			fieldManager.Declare(FMANUALCOST, 0D);
			fieldManager.Declare(_RTBLSTOCKLINKS_FLEADDAYS, 0D);
			fieldManager.Declare(FMINORDERQUANTITY, 0D);
			fieldManager.Declare(_RTBLSTOCKLINKS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLSTOCKLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLSTOCKLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ITAXTYPEID, 0);

			// field setup
			fieldManager.Declare(IDSTOCKLINKS, 0, true);
             
			// table setup
			tableName = TABLENAME;
			branchIDFieldName = _RTBLSTOCKLINKS_IBRANCHID;
		}

		/// <summary>
		/// Create an instance holding the record that is identified by the given keyField.
		/// Calls Get internally, so any exception thrown from there will be rethrown.
		/// </summary>
		public static DBStockLinks GetRecord(int idStockLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockLinks from PK");

			// Zero is the key's constructor default, so it is rejected before any query is built.
			if(idStockLinks == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate StockLinks with idStockLinks == 0");
			}

			// A fresh instance is filled by Get; if Get throws, no half-filled instance is
			// returned.
			DBStockLinks d = new DBStockLinks();
			d.Get(idStockLinks);
			return d;
		}

		/// <summary>
		/// Retrieve a record from the database using the given keyField to identify the record.
		/// Any exceptions thrown from Get(string) will be rethrown.
		/// </summary>
		/// <param name="idStockLinks">Value of keyField identifying required record</param>
		public override void Get(int idStockLinks)
		{
			string filter = null;
			// The int key is formatted straight into the filter, which Get then appends after
			// "where ". For 42 this gives "idStockLinks = 42" once the padding is trimmed for the
			// not-found message.
			filter = string.Format("\r\n\t\t\t\tidStockLinks = {0} \r\n\t\t\t", idStockLinks);
			Get(filter);
		}

		/// <summary>
		/// Retrieve a record from the database using the given criteria.
		/// </summary>
		/// <param name="criteria">Criteria identifying required record.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblStockLinks");
  
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The text ends in "where ", and the criteria are appended directly, so they must be a
			// bare condition without the where keyword.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_rtblStockLinks] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Criteria are checked before the connection, so null or empty criteria throw here
			// even when no connection exists.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblStockLinks record without criteria");
			}
			dbCommand.CommandText += criteria;
  
			// check connection and open if necessary
			if(dbConn == null)
				{
				throw new EvolutionDatabaseException("Record (_rtblStockLinks) cannot be retrieved: database connection has not been initialised.");
				}
			// The connection is opened only when Closed and is not closed again here, so it stays
			// open for later calls.
			if(dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}
            
            // Joining the ambient transaction lets this read see rows written earlier in the same
            // transaction.
            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }

			// top 1 plus SingleRow yields at most one row even when the criteria match several;
			// with no order by, which row comes back is not defined.
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
			if(!reader.HasRows)
			{
				// The reader is closed before throwing so the connection is not left holding an
				// open reader.
				reader.Close();
				throw new EvolutionDatabaseException("StockLinks record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				// Read moves onto the single row before readFields copies its columns into this
				// instance.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
  
			return;
		}

		/// <summary>
		/// Return the ID field only value from _rtblStockLinks.
		/// Any exceptions thrown from the data component will be rethrown.
		/// </summary>
		/// <returns>-1 if no ID can be retrieved from the database</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order drop out, giving "select top 1 idStockLinks from
			// [_rtblStockLinks] core where <criteria>"; empty criteria give no where clause at
			// all.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Return the ID field only value from _rtblStockLinks.
		/// Any exceptions thrown from the data component will be rethrown.
		/// </summary>
		/// <returns>-1 if no ID can be retrieved from the database</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblStockLinks");
      
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so that joins and filters can qualify its columns as
			// core.column. Joins are appended right after the alias with nothing between, so a
			// joins string must begin with a space. A null filters or order throws
			// NullReferenceException at .Length.
			SqlCommand dbCommand = new SqlCommand("select top 1 idStockLinks from [_rtblStockLinks] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
  
			// check connection and open if necessary
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object returnVal = null;
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            returnVal = dbCommand.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1. Otherwise the
			// value is unboxed, so the column must come back as an int.
			return returnVal == null ? -1 : (int)returnVal;
		}

		/// <summary>
		/// Return a datatable of records from _rtblStockLinks.
		/// Any exceptions thrown from the data component will be rethrown.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument form with no order by clause.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Return a datatable of records from _rtblStockLinks.
		/// Any exceptions thrown from the data component will be rethrown.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblStockLinks");
  
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Built the same way as in GetID, but selects every column of every matching row.
			SqlCommand dbCommand = new SqlCommand("select * from [_rtblStockLinks] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable returnTable = new DataTable();
			dbAdapter.SelectCommand = dbCommand;
            
            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            
            // Fill opens a closed connection itself and closes it again afterwards, which is why
            // there is no open step here.
            dbAdapter.Fill(returnTable);

			return returnTable;
		}

		/// <summary>
		/// Insert a record into the database using the fields that have been set.
		/// The database will throw an exception if a field's
		/// constraints are violated (Read only, Not Null, Foreign Key).
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblStockLinks");
   
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);
 
			StringBuilder sqlInsert = new StringBuilder();
			// The column list and the values list come from two passes over the same
			// writableFields collection, so their positions line up. With iStockID and iDCLink
			// this yields "insert into [_rtblStockLinks] (\n\t iStockID\n\t,iDCLink\n)\nvalues
			// (\n\t @iStockID\n\t,@iDCLink\n)\nselect scope_identity() ".
			sqlInsert.Append("insert into [_rtblStockLinks] (\n");
			bool start = true;
			foreach(string fieldName in writableFields.FieldNames)
				{
				// The first entry gets a space and every later one a leading comma, so no trailing
				// comma is left.
				if(start)
  					{
					sqlInsert.Append("\t ");
  					}
				else
					{
					sqlInsert.Append("\t,");
					}
				sqlInsert.Append(fieldName + "\n");
				
				start = false;
				}
			sqlInsert.Append(")\nvalues (\n");
			start = true;
			foreach(string fieldName in writableFields.FieldNames)
				{
				if(start)
					{
					sqlInsert.Append("\t @");
					}
				else
					{
					sqlInsert.Append("\t,@");
					}
				sqlInsert.Append(fieldName + "\n");
				start = false;
				}
			// scope_identity returns the identity generated by this insert in this scope, and
			// ExecuteScalar reads it back from the same batch.
			sqlInsert.Append(")\nselect scope_identity() ");
			
			// set the sql command
			dbCommand.CommandText = sqlInsert.ToString();

			// add the field values as parameters
			foreach(string fieldName in writableFields.FieldNames)
				{
				// The list of names comes from writableFields, but the values come from fields; an
				// unset date (NullDate) is sent as DBNull.
				if((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					{
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
					}
				else
					{
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
					}
				}

			// check connection and open if necessary
			if(dbConn == null)
				{
				throw new EvolutionDatabaseException("Record (_rtblStockLinks) cannot be inserted: database connection has not been initialised.");
				}
			if(dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// execute and read the new identity
			rawFields[IDSTOCKLINKS] = System.Convert.ToInt32(dbCommand.ExecuteScalar());
		}
		
		/// <summary>
		/// Update the record in the database that corresponds to this instance with the fields that have been modified.
		/// The database will throw an exception if constraints are violated by this record
		/// (Read only, Not Null, Foreign Key).
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblStockLinks");
     
            // With nothing modified, Update returns without building a command or touching the
            // connection.
            if (modifiedFields.Count == 0)
            {
                return;
            }

			// Update takes its connection from DatabaseContext.DBConnection, whereas the other
			// methods read RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);
 
			StringBuilder sqlUpdate = new StringBuilder();
			sqlUpdate.Append("update [_rtblStockLinks] set\n");
			bool start = true;
			foreach(string fieldName in modifiedFields.FieldNames)
				{
				if(start)
  					{
					sqlUpdate.Append("\t ");
  					}
				else
					{
					sqlUpdate.Append("\t,");
					}
				// Each modified column becomes "col = @col". A lone change to fManualCost gives
				// "update [_rtblStockLinks] set\n\t fManualCost = @fManualCost\nwhere idStockLinks
				// = @idStockLinks\n".
				sqlUpdate.Append(fieldName + " = @" + fieldName + "\n");
					
				start = false;
				}
			sqlUpdate.Append("where ");
			sqlUpdate.Append("idStockLinks = @idStockLinks\n");
			
			// set the sql command
			dbCommand.CommandText = sqlUpdate.ToString();
			
			// add the field values as parameters
			foreach(string fieldName in modifiedFields.FieldNames)
				{
				// check for null dates
				if((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					{
					dbCommand.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
					}
				else
					{
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
					}
				}
			
			// add the key field value as a parameter
			dbCommand.Parameters.AddWithValue("@idStockLinks", fields[IDSTOCKLINKS]);
 
            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            
			// check connection and open if necessary
			if(dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				}
			if(dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

			// execute non-query
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				// Zero affected rows means no row had this key, and that is reported as an error
				// rather than ignored.
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete a record using the primary key field to identify it.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblStockLinks");
  
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);
 
            StringBuilder sqlDelete = new StringBuilder();
			sqlDelete.Append("delete from [_rtblStockLinks] where ");
			bool start = true;
			// The where clause is built from readOnlyFields joined with "and"; the key lives
			// there, as the idStockLinks property shows. With only the key present, this gives
			// "delete from [_rtblStockLinks] where idStockLinks = @idStockLinks\n".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!start)
				{
					sqlDelete.Append("\n\t and ");
				}
				sqlDelete.Append(fieldName + " = @" + fieldName + "\n");

				start = false;
			}

			// set the sql command
			dbCommand.CommandText = sqlDelete.ToString();
			
			// add the parameters
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Each parameter value is read from fields under the same name used in the where
				// clause.
				dbCommand.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}

			// check connection and open if necessary
			if(dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				}
			if(dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// execute non-query
			if (Defaults.OutputSqlToStream)
			{
				// As in Update, streaming mode records the command without executing it.
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Delete a record from the database without creating a DBStockLinks instance.
		/// </summary>
		/// <param name="idStockLinks">value of keyField corresponding to the record to be deleted</param>
		[DebuggerStepThrough]
		public static void Delete(int idStockLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblStockLinks");
  
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConn);

			// set the sql command
			dbCommand.CommandText = "delete from [_rtblStockLinks] \r\n\t\t\t\twhere idStockLinks = @idStockLinks ";
			// The key is passed as a parameter, so no instance or prior Get is needed.
			dbCommand.Parameters.AddWithValue("@idStockLinks", idStockLinks);
			
			// check connection and open if necessary
			if(dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				}
			if(dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

            if (DatabaseContext.DBTransaction != null)
            {
                dbCommand.Transaction = DatabaseContext.DBTransaction;
            }
            
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// execute non-query
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
			}
			else
			{
				// A missing row gives zero affected rows and therefore an exception.
				if (dbCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		public int idStockLinks
		{
			get
			{
				// The key is read from readOnlyFields, while every other property uses fields.
				return (int)readOnlyFields[IDSTOCKLINKS];
			}
			set
			{
				readOnlyFields[IDSTOCKLINKS] = value;
			}
		}

		public int iStockID
		{
			get
			{
				return (int)fields[ISTOCKID];
			}
			set
			{
				fields[ISTOCKID] = value;
			}
		}

		public int iDCLink
		{
			get
			{
				return (int)fields[IDCLINK];
			}
			set
			{
				fields[IDCLINK] = value;
			}
		}

		public bool bItemActive
		{
			get
			{
				return (bool)fields[BITEMACTIVE];
			}
			set
			{
				fields[BITEMACTIVE] = value;
			}
		}

		public string cProductReference
		{
			get
			{
				return (string)fields[CPRODUCTREFERENCE];
			}
			set
			{
                // Null is stored as an empty string. Longer than 30 characters throws before the
                // store, so the old value is kept: 30 characters are accepted and 31 are rejected.
                if (value == null)
                {
                    fields[CPRODUCTREFERENCE] = string.Empty;
                }
                else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cProductReference' in table '_rtblStockLinks' accepts a maximum character length of 30.");
				}
                fields[CPRODUCTREFERENCE] = value ?? string.Empty;
            }
		}

		public string cModule
		{
			get
			{
				return (string)fields[CMODULE];
			}
			set
			{
                // Same null handling as cProductReference, with a limit of 2 characters.
                if (value == null)
                {
                    fields[CMODULE] = string.Empty;
                }
                else if (value.Length > 2)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cModule' in table '_rtblStockLinks' accepts a maximum character length of 2.");
				}
                fields[CMODULE] = value ?? string.Empty;
            }
		}

		public string cSupInvCode
		{
			get
			{
				return (string)fields[CSUPINVCODE];
			}
			set
			{
                // Same null handling, with a limit of 20 characters.
                if (value == null)
                {
                    fields[CSUPINVCODE] = string.Empty;
                }
                else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSupInvCode' in table '_rtblStockLinks' accepts a maximum character length of 20.");
				}
                fields[CSUPINVCODE] = value ?? string.Empty;
            }
		}

		public int iWhseID
		{
			get
			{
				return (int)fields[IWHSEID];
			}
			set
			{
				fields[IWHSEID] = value;
			}
		}

		public bool bDefaultSupplier
		{
			get
			{
				return (bool)fields[BDEFAULTSUPPLIER];
			}
			set
			{
				fields[BDEFAULTSUPPLIER] = value;
			}
		}

		public bool bDCOnHold
		{
			get
			{
				return (bool)fields[BDCONHOLD];
			}
			set
			{
				fields[BDCONHOLD] = value;
			}
		}

		public DateTime dTimeStamp
		{
			get
			{
                // DBNull is mapped to Defaults.NullDate, so callers test for NullDate; setting
                // NullDate in turn is written back as DBNull by Insert and Update.
                if (fields[DTIMESTAMP] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[DTIMESTAMP];
			}
			set
			{
				fields[DTIMESTAMP] = value;
			}
		}

		public double fLastGRVCost
		{
			get
			{
				// This is an unbox, so the stored object must be exactly a double; the
				// constructor's 0D default meets that.
				return (double)fields[FLASTGRVCOST];
			}
			set
			{
				fields[FLASTGRVCOST] = value;
			}
		}

		public DateTime dLastGRVCostDate
		{
			get
			{
                // DBNull is returned as Defaults.NullDate, the same mapping used for dTimeStamp.
                if (fields[DLASTGRVCOSTDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[DLASTGRVCOSTDATE];
			}
			set
			{
				fields[DLASTGRVCOSTDATE] = value;
			}
		}

		public double fManualCost
		{
			get
			{
				return (double)fields[FMANUALCOST];
			}
			set
			{
				fields[FMANUALCOST] = value;
			}
		}

		public double _rtblStockLinks_fLeadDays
		{
			get
			{
				// Unboxed as a double, matching the 0D default declared in the constructor.
				return (double)fields[_RTBLSTOCKLINKS_FLEADDAYS];
			}
			set
			{
				fields[_RTBLSTOCKLINKS_FLEADDAYS] = value;
			}
		}

		public double fMinOrderQuantity
		{
			get
			{
				return (double)fields[FMINORDERQUANTITY];
			}
			set
			{
				fields[FMINORDERQUANTITY] = value;
			}
		}

		public int _rtblStockLinks_iBranchID
		{
			get
			{
				// This is the column named as branchIDFieldName in the constructor.
				return (int)fields[_RTBLSTOCKLINKS_IBRANCHID];
			}
			set
			{
				fields[_RTBLSTOCKLINKS_IBRANCHID] = value;
			}
		}

		public DateTime _rtblStockLinks_dCreatedDate
		{
			// Has no setter, so it shows whatever Get loaded, or the constructor default. DBNull
			// is mapped to NullDate.
			get
			{
                if (fields[_RTBLSTOCKLINKS_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_RTBLSTOCKLINKS_DCREATEDDATE];
			}
		}   

		public DateTime _rtblStockLinks_dModifiedDate
		{
			get
			{
                if (fields[_RTBLSTOCKLINKS_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_RTBLSTOCKLINKS_DMODIFIEDDATE];
			}
		}   

		public int _rtblStockLinks_iCreatedBranchID
		{
			// Read-only through this class: it holds the loaded value or the default of 0.
			get
			{
				return (int)fields[_RTBLSTOCKLINKS_ICREATEDBRANCHID];
			}
		}   

		public int _rtblStockLinks_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLSTOCKLINKS_IMODIFIEDBRANCHID];
			}
		}   

		public int _rtblStockLinks_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLSTOCKLINKS_ICREATEDAGENTID];
			}
		}   

		public int _rtblStockLinks_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLSTOCKLINKS_IMODIFIEDAGENTID];
			}
		}   

		public int iTaxTypeID
		{
			get
			{
				return (int)fields[ITAXTYPEID];
			}
			set
			{
				fields[ITAXTYPEID] = value;
			}
		}

		#region ICloneable Members
		/// <summary>
		/// MemberwiseClone copies references, so the clone would otherwise share fieldManager with
		/// this instance. It gets its own copy, and mapFieldManager is called on the clone only
		/// after that swap.
		/// </summary>
		public override object Clone()
		{
			DBStockLinks clone = this.MemberwiseClone() as DBStockLinks;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}

}
