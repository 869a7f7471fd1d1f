/*
 * Maps rows of the _etblDelAddressCode table to an object and back, keeping each column's value in
 * field collections inherited from RecordWrapperBase under the column-name constants near the end.
 * A new instance declares every column with a default, and Get then loads one row into it through
 * readFields. The static GetID and List query the table without creating an instance. Insert and
 * Update build parameterised SQL from the inherited field collections and run it on the shared
 * connection, inside DatabaseContext.DBTransaction whenever one is set. Clone gives a copy its own
 * field manager so the two objects do not share one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for _etblDelAddressCode (DelAddressCode)
	/// </summary>
	internal class DBDelAddressCode : RecordWrapperBase, ICacheable
	{
		#region Constructors
		
		public DBDelAddressCode() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddressCode");
		
			// Declares each column with a default: 0 for integers, String.Empty for text and
			// Defaults.NullDate for dates. A new record reads these values until Get or a setter
			// replaces them.
			fieldManager.Declare(DBDelAddressCode.IDDELADDRESSCODE, 0);
			fieldManager.Declare(DBDelAddressCode.CDELADDRESSCODE, String.Empty);
			fieldManager.Declare(DBDelAddressCode.CDESCRIPTION, String.Empty);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_IBRANCHID, 0);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBDelAddressCode._ETBLDELADDRESSCODE_IMODIFIEDAGENTID, 0);

			// The key column is declared a second time, with a third argument of true. The
			// IDDelAddressCode property reads and writes it through readOnlyFields rather than
			// fields.
			fieldManager.Declare(DBDelAddressCode.IDDELADDRESSCODE, 0, true);

			// Stores the table name and the name of its branch column in inherited fields.
			tableName = DBDelAddressCode.TABLENAME;
			branchIDFieldName = DBDelAddressCode._ETBLDELADDRESSCODE_IBRANCHID;
		}
		
		
		/// <summary>
		/// Factory method
		/// </summary>
		public static DBDelAddressCode GetRecord(int iDDelAddressCode)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddressCode from PK");
		
			// An ID of 0 is rejected before any query runs. Any other value, including a negative
			// one, is passed to Get.
			if(iDDelAddressCode == 0) // don't want to do this
			{
				throw new EvolutionDatabaseException("Cannot instantiate DelAddressCode with iDDelAddressCode == 0");
			}
			// Get(int) throws when no row has this key, so the factory never returns an unloaded
			// record.
			DBDelAddressCode DelAddressCode = new DBDelAddressCode();
			DelAddressCode.Get(iDDelAddressCode);
			return DelAddressCode;
		}
		
		/// <summary>
		/// Gets a DelAddressCode by its primary key.
		/// </summary>
		public override void Get(int iDDelAddressCode)
		{
			string criteria = null;

			// Builds a bare condition such as "IDDelAddressCode = 42" wrapped in newlines and
			// tabs. The whitespace is harmless in SQL and is trimmed off again in the not-found
			// message.
			criteria = String.Format(@"
				IDDelAddressCode = {0} 
			", iDDelAddressCode);

			Get(criteria);
		}
		
		/// <summary>
		/// Gets a DelAddressCode by its criteria.
		/// </summary>
		/// <param name="criteria"> the criteria to use for retrieval.</param>
		public override void Get(String criteria)
		{
			// Loads the first row matching a raw SQL condition into this instance. The condition
			// is appended as it stands after "where", so it must be a complete predicate over the
			// table's columns.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblDelAddressCode");
			
		
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// "top 1" and CommandBehavior.SingleRow mean that when several rows match, only one is
			// read. No order is given, so which row that is is not fixed.
			SqlCommand dbComm = new SqlCommand("select top 1 * from [_etblDelAddressCode] where ", dbConn);

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty condition throws before the connection is touched, since "where "
			// with nothing after it would not be valid SQL.
			if(string.IsNullOrEmpty(criteria))
			{
				throw(new EvolutionException("Cannot retrieve _etblDelAddressCode record without criteria"));
			}
			else
			{
				dbComm.CommandText += criteria;
			}

				
			if(dbConn == null)
			{
				throw(new EvolutionDatabaseException("Record (_etblDelAddressCode) cannot be retrieved: database connection has not been initialised."));
			}
			else
			{
				// The shared connection is opened only if it is closed, and it is left open
				// afterwards for later calls.
				if(dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}
				// SqlClient refuses to run a command on a connection with a pending local
				// transaction unless the command is enlisted in it. Every command here therefore
				// joins DatabaseContext.DBTransaction when it is set.
				if(DatabaseContext.DBTransaction != null)
				{
					dbComm.Transaction = DatabaseContext.DBTransaction;
				}

				SqlDataReader dbReader = dbComm.ExecuteReader(CommandBehavior.SingleRow);
			
			
			
				// The reader is closed before throwing so the shared connection is not left
				// holding an open reader, which would block its next command.
				if(dbReader.HasRows == false)
				{
					// close the reader
					dbReader.Close();
					// throw an exception
					throw(new EvolutionDatabaseException("DelAddressCode record with '{0}' was not found.", criteria.Trim()));
				}

				// go through the results
				try
				{
					// Read moves onto the single row, and readFields copies its columns into this
					// instance. The finally block closes the reader even if readFields throws.
					dbReader.Read();
					
					this.readFields(dbReader);
				}
				finally
				{
					// close the reader
					dbReader.Close();
				}
			}
		}

		/// <summary>
		/// Gets the ID of a DelAddressCode record based on criteria
		/// </summary>
		/// <param name="criteria">criteria used to retrieve the ID.</param>
		/// <returns>the ID of the DelAddressCode record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes the condition as the filter, with no joins and no order.
			return GetID(string.Empty, criteria , string.Empty);
		}
		/// <summary>
		/// Gets the ID of a DelAddressCode record based on criteria
		/// </summary>
		/// <param name="filters">criteria used to retrieve the ID.</param>
		/// <returns>the ID of the DelAddressCode record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblDelAddressCode");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Joins, filters and order are pasted in as given, and "where" or "order by" is added
			// only when filters or order is non-empty. For example, filters "IDDelAddressCode > 5"
			// and order "IDDelAddressCode desc" give "select top 1 IDDelAddressCode from
			// [_etblDelAddressCode] core  where IDDelAddressCode > 5 order by IDDelAddressCode
			// desc". The alias core lets joins and filters name this table.
			SqlCommand dbComm = new SqlCommand("select top 1 IDDelAddressCode from [_etblDelAddressCode] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) , dbConn);

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(dbConn == null)
			{
				throw(new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."));
			}
			else
			{
				int retVal = 0;
				object scValue = null;

				if(dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}
				if(DatabaseContext.DBTransaction != null)
				{
					dbComm.Transaction = DatabaseContext.DBTransaction;
				}
				
				// ExecuteScalar returns null when no row matches, and that case is reported as -1,
				// so callers test for -1 rather than 0.
				scValue = dbComm.ExecuteScalar();

				if(scValue == null)
				{
					retVal = -1;
				}
				//there is a value, return it
				else
				{
					// The direct cast requires the key column to come back as an int.
					retVal = (int)scValue;
				}
			
				return retVal;
			}
		}

	 	/// <summary>
		/// Gets a datatable of DelAddressCode records based on criteria
		/// </summary>
		/// <param name="filters">criteria used to retrieve the records.</param>
		/// <returns>the matching DelAddressCode records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
		    // Same as the three-argument List, with no order by clause.
		    return List(joins, filters, string.Empty);
        }
        /// <summary>
        /// Gets a datatable of DelAddressCode records based on criteria
        /// </summary>
        /// <param name="filters">criteria used to retrieve the records.</param>
        /// <returns>the matching DelAddressCode records.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblDelAddressCode");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Built the same way as the GetID query, but "select *" returns every column of this
			// table plus those of any joined tables.
			SqlCommand dbComm = new SqlCommand("select * from [_etblDelAddressCode] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable dbDataTable = new DataTable();

			dbAdapter.SelectCommand = dbComm;

			// There is no Open call here because SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards. A connection that is already open is left
			// open.
			if(DatabaseContext.DBTransaction != null)
			{
				dbComm.Transaction = DatabaseContext.DBTransaction;
			}

            
			dbAdapter.Fill(dbDataTable);

			return dbDataTable;
		}
		#endregion
		
		#region Instance methods
		/// <summary>
		/// Saves the current DelAddressCode to the database - insert.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Writes this record as a new row and stores the new key back into the instance. Only
			// the columns named by writableFields are sent.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblDelAddressCode");
		
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("", dbConn);
			
			StringBuilder sqlText = new StringBuilder();

			// The column list and the values list come from two loops over the same
			// writableFields.FieldNames, so each column lines up with the parameter of the same
			// name. If those names were cDelAddressCode and cDescription, the text would read
			// "insert into [_etblDelAddressCode] ( cDelAddressCode ,cDescription ) values (
			// @cDelAddressCode ,@cDescription )", with newlines and tabs between the parts.
			sqlText.Append("insert into [_etblDelAddressCode] (\n");
			
			bool firstPass = true;
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// firstPass puts a space before the first name and a comma before each later one,
				// so the list never begins with a comma.
				if(firstPass == true)
				{
					sqlText.Append("\t ");
				}
				else
				{
					sqlText.Append("\t,");
				}
				sqlText.Append(fieldName + "\n");
				
				firstPass = false;
			}
			
			sqlText.Append(")\nvalues (\n");
			
			firstPass = true;
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(firstPass == true)
				{
					sqlText.Append("\t @");
				}
				else
				{
					sqlText.Append("\t,@");
				}
				sqlText.Append(fieldName + "\n");
				
				firstPass = false;
			}
			
			// scope_identity() yields the identity value created by this insert in this scope, and
			// ExecuteScalar returns it.
			sqlText.Append(")\nselect scope_identity() ");
			
			dbComm.CommandText = sqlText.ToString();
			
			
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as database NULL. The date getters map
				// DBNull back to Defaults.NullDate.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					dbComm.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			
			if(dbConn == null)
			{
				throw(new EvolutionDatabaseException("Record (_etblDelAddressCode) cannot be inserted: database connection has not been initialised."));
			}
			else
			{
				if(dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}
				if(DatabaseContext.DBTransaction != null)
				{
					dbComm.Transaction = DatabaseContext.DBTransaction;
				}
				
				dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
				// scope_identity() returns a numeric value rather than an int, so Convert.ToInt32
				// is used instead of a cast. The new key is written into rawFields.
				rawFields[DBDelAddressCode.IDDELADDRESSCODE] = Convert.ToInt32(dbComm.ExecuteScalar());

				
			}
		}
		
		/// <summary>
		/// Saves the current DelAddressCode to the database - update.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			// Writes back only the columns named by modifiedFields, matching the row by its key.
			// With nothing modified it returns at once without touching the database.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblDelAddressCode");
			
			if(modifiedFields.Count == 0)
			{
				return;
			}
			
			// Takes its connection from DatabaseContext.DBConnection, whereas Get, GetID, List and
			// Insert use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbComm = new SqlCommand("", dbConn);

			
			StringBuilder sqlText = new StringBuilder();

			sqlText.Append("update [_etblDelAddressCode] set\n");
			
			bool firstPass = true;
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(firstPass == true)
				{
					sqlText.Append("\t ");
				}
				else
				{
					sqlText.Append("\t,");
				}
				// Each changed column becomes "name = @name". A change to cDescription alone
				// yields "update [_etblDelAddressCode] set cDescription = @cDescription where
				// IDDelAddressCode = @IDDelAddressCode".
				sqlText.Append(fieldName + " = @" + fieldName + "\n");
				
				firstPass = false;
			}
			
			sqlText.Append("where ");
			sqlText.Append("IDDelAddressCode = @IDDelAddressCode\n");
			
			dbComm.CommandText = sqlText.ToString();
			
			
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					dbComm.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			
			// The key parameter is added after the loop, under the name the where clause uses, and
			// its value is read from fields.
			dbComm.Parameters.AddWithValue("@IDDelAddressCode", fields[DBDelAddressCode.IDDELADDRESSCODE]);
			
			
			if(DatabaseContext.DBTransaction != null)
			{
				dbComm.Transaction = DatabaseContext.DBTransaction;
			}
			
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(dbConn == null)
			{
				throw(new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."));
			}
			else
			{
				if(dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}

                // When Defaults.OutputSqlToStream is set, the command is handed to
                // Defaults.AddCommandToStream instead of being run, so the row-count check is
                // skipped.
                if (Defaults.OutputSqlToStream)
                {
                    Defaults.AddCommandToStream(dbComm);
                }
                else
                {
                    int affectedRows = dbComm.ExecuteNonQuery();

                    // Zero affected rows means no row with this key exists any more, and that is
                    // raised rather than ignored.
                    if (affectedRows == 0)
                    {
                        throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
                    }
                }
			}
		}
		#endregion
		
		#region Constants - table and field names
		/// <summary>
		/// These names are used both in SQL text and as keys into the field collections, so each
		/// must match its database column exactly.
		/// </summary>
		public const string TABLENAME = "_etblDelAddressCode";
		public const string IDDELADDRESSCODE = "IDDelAddressCode";
		public const string CDELADDRESSCODE = "cDelAddressCode";
		public const string CDESCRIPTION = "cDescription";
		public const string _ETBLDELADDRESSCODE_IBRANCHID = "_etblDelAddressCode_iBranchID";
		public const string _ETBLDELADDRESSCODE_DCREATEDDATE = "_etblDelAddressCode_dCreatedDate";
		public const string _ETBLDELADDRESSCODE_DMODIFIEDDATE = "_etblDelAddressCode_dModifiedDate";
		public const string _ETBLDELADDRESSCODE_ICREATEDBRANCHID = "_etblDelAddressCode_iCreatedBranchID";
		public const string _ETBLDELADDRESSCODE_IMODIFIEDBRANCHID = "_etblDelAddressCode_iModifiedBranchID";
		public const string _ETBLDELADDRESSCODE_ICREATEDAGENTID = "_etblDelAddressCode_iCreatedAgentID";
		public const string _ETBLDELADDRESSCODE_IMODIFIEDAGENTID = "_etblDelAddressCode_iModifiedAgentID";
		#endregion
		
		#region Properties
		/// <summary>
		/// Insert writes the new key into rawFields. This property reads and writes the key through
		/// readOnlyFields.
		/// </summary>
		public int IDDelAddressCode
		{
			get
			{
				return (int)readOnlyFields[DBDelAddressCode.IDDELADDRESSCODE];
			}
			set
			{
				readOnlyFields[DBDelAddressCode.IDDELADDRESSCODE] = value;
			}
		}
		
		public string cDelAddressCode
		{
			get
			{
				return (string)fields[DBDelAddressCode.CDELADDRESSCODE];
			}
			set
			{
				// Null is stored as String.Empty, and a value longer than 20 characters throws
				// rather than being cut. For example, 20 characters are kept, but 21 raise
				// EvolutionDatabaseException.
				if(value == null)
				{
					fields[DBDelAddressCode.CDELADDRESSCODE] = String.Empty;
				}
				else if(value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddressCode' in table '_etblDelAddressCode' accepts a maximum character length of 20.");
				}
				else
				{
					fields[DBDelAddressCode.CDELADDRESSCODE] = value;
				}
			}
		}
		
		public string cDescription
		{
			get
			{
				return (string)fields[DBDelAddressCode.CDESCRIPTION];
			}
			set
			{
				// Same rule as cDelAddressCode, with a limit of 100 characters.
				if(value == null)
				{
					fields[DBDelAddressCode.CDESCRIPTION] = String.Empty;
				}
				else if(value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblDelAddressCode' accepts a maximum character length of 100.");
				}
				else
				{
					fields[DBDelAddressCode.CDESCRIPTION] = value;
				}
			}
		}
		
		public int _etblDelAddressCode_iBranchID
		{
			get
			{
				return (int)fields[DBDelAddressCode._ETBLDELADDRESSCODE_IBRANCHID];
			}
			set
			{
				fields[DBDelAddressCode._ETBLDELADDRESSCODE_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// Has a getter only. DBNull in the field is returned as Defaults.NullDate, so callers
		/// compare against that value instead of checking for null.
		/// </summary>
		public DateTime _etblDelAddressCode_dCreatedDate
		{
			get
			{
				if(fields[DBDelAddressCode._ETBLDELADDRESSCODE_DCREATEDDATE] is DBNull) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DBDelAddressCode._ETBLDELADDRESSCODE_DCREATEDDATE];
				}
			}
		}
		
		public DateTime _etblDelAddressCode_dModifiedDate
		{
			get
			{
				if(fields[DBDelAddressCode._ETBLDELADDRESSCODE_DMODIFIEDDATE] is DBNull) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DBDelAddressCode._ETBLDELADDRESSCODE_DMODIFIEDDATE];
				}
			}
		}
		
		/// <summary>
		/// This and the other created/modified branch and agent IDs have getters only, and each
		/// casts its field straight to int.
		/// </summary>
		public int _etblDelAddressCode_iCreatedBranchID
		{
			get
			{
				return (int)fields[DBDelAddressCode._ETBLDELADDRESSCODE_ICREATEDBRANCHID];
			}
		}
		
		public int _etblDelAddressCode_iModifiedBranchID
		{
			get
			{
				return (int)fields[DBDelAddressCode._ETBLDELADDRESSCODE_IMODIFIEDBRANCHID];
			}
		}
		
		public int _etblDelAddressCode_iCreatedAgentID
		{
			get
			{
				return (int)fields[DBDelAddressCode._ETBLDELADDRESSCODE_ICREATEDAGENTID];
			}
		}
		
		public int _etblDelAddressCode_iModifiedAgentID
		{
			get
			{
				return (int)fields[DBDelAddressCode._ETBLDELADDRESSCODE_IMODIFIEDAGENTID];
			}
		}
		#endregion
		#region ICacheable Members
		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy would share this instance's
			// fieldManager. It is replaced with a clone, and mapFieldManager is then called on the
			// copy.
			DBDelAddressCode rw = (MemberwiseClone() as DBDelAddressCode);
			
			rw.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			rw.mapFieldManager();
			
			return rw;
		}


		#endregion
	}
}
