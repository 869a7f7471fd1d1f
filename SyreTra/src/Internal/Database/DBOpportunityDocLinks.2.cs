/*
 * Maps rows of the _rtblOpportunityDocLinks table to an object and back, holding column values in
 * field collections inherited from RecordWrapperBase and keyed by the name constants near the end.
 * The constructor declares each column with a default, and Get fills the instance from one row
 * through readFields. The static GetID and List run queries directly and return a key or a
 * DataTable. Insert and Update turn the inherited field collections into parameterised SQL and run
 * it on the shared connection, inside DatabaseContext.DBTransaction when one is set. Clone gives
 * the copy its own field manager.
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
	/// Record wrapper for _rtblOpportunityDocLinks (OpportunityDocLinks)
	/// </summary>
	internal class DBOpportunityDocLinks : RecordWrapperBase, ICacheable
	{
	    #region Constructors
	    public DBOpportunityDocLinks() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityDocLinks");
		
			// Every column starts at a default: 0 for integers and Defaults.NullDate for dates.
			// These stand until Get or a setter changes them.
			fieldManager.Declare(DBOpportunityDocLinks.IDDOCLINKS, 0);
			fieldManager.Declare(DBOpportunityDocLinks.IDOCSTOREID, 0);
			fieldManager.Declare(DBOpportunityDocLinks.ILINKSOURCE, 0);
			fieldManager.Declare(DBOpportunityDocLinks.ILINKID, 0);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IBRANCHID, 0);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID, 0);

			// The IDDocLinks column is declared again with a third argument of true. Its property
			// goes through readOnlyFields, while the other columns go through fields.
			fieldManager.Declare(DBOpportunityDocLinks.IDDOCLINKS, 0, true);

			// Stores the table name and its branch column name in inherited fields.
			tableName = DBOpportunityDocLinks.TABLENAME;
			branchIDFieldName = DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IBRANCHID;
		}
		
		
		/// <summary>
		/// Factory method
		/// </summary>
		public static DBOpportunityDocLinks GetRecord(int iDDocLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityDocLinks from PK");
		
			// A key of 0 throws before any database access. Every other value, negatives included,
			// reaches Get.
			if(iDDocLinks == 0) // don't want to do this
			{
				throw new EvolutionDatabaseException("Cannot instantiate OpportunityDocLinks with iDDocLinks == 0");
			}
			// Get(int) throws if the key is not found, so a returned instance has always been
			// loaded from a row.
			DBOpportunityDocLinks OpportunityDocLinks = new DBOpportunityDocLinks();
			OpportunityDocLinks.Get(iDDocLinks);
			return OpportunityDocLinks;
		}
		
		/// <summary>
		/// Gets a OpportunityDocLinks by its primary key.
		/// </summary>
		public override void Get(int iDDocLinks)
		{
			string criteria = null;

			// Produces a condition like "IDDocLinks = 7" surrounded by whitespace. SQL ignores the
			// whitespace, and the not-found message trims it away.
			criteria = String.Format(@"
				IDDocLinks = {0} 
			", iDDocLinks);

			Get(criteria);
		}
		
		/// <summary>
		/// Gets a OpportunityDocLinks by its criteria.
		/// </summary>
		/// <param name="criteria"> the criteria to use for retrieval.</param>
		public override void Get(String criteria)
		{
			// Fills this instance from the first row matching a raw SQL condition. The text goes
			// after "where" unchanged, so it must be a full predicate.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunityDocLinks");
		
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// With "top 1" and CommandBehavior.SingleRow, at most one row is read. Without an
			// order by, the choice among several matches is up to the server.
			SqlCommand dbComm = new SqlCommand("select top 1 * from [_rtblOpportunityDocLinks] where ", dbConn);

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null condition is refused before any connection work, since the
			// statement would end in a bare "where".
			if(string.IsNullOrEmpty(criteria))
			{
				throw(new EvolutionException("Cannot retrieve _rtblOpportunityDocLinks record without criteria"));
			}
			else
			{
				dbComm.CommandText += criteria;
			}

				
			if(dbConn == null)
			{
				throw(new EvolutionDatabaseException("Record (_rtblOpportunityDocLinks) cannot be retrieved: database connection has not been initialised."));
			}
			else
			{
				// A closed shared connection is opened here and left open after the call.
				if(dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}
				// A connection with a pending local transaction rejects commands that are not
				// enlisted in it, so the command joins DatabaseContext.DBTransaction when it is
				// set.
				if(DatabaseContext.DBTransaction != null)
				{
					dbComm.Transaction = DatabaseContext.DBTransaction;
				}

				SqlDataReader dbReader = dbComm.ExecuteReader(CommandBehavior.SingleRow);
			
			
			
				// Closing the reader before the throw keeps the shared connection free of an open
				// reader that would stop its next command.
				if(dbReader.HasRows == false)
				{
					// close the reader
					dbReader.Close();
					// throw an exception
					throw(new EvolutionDatabaseException("OpportunityDocLinks record with '{0}' was not found.", criteria.Trim()));
				}

				// go through the results
				try
				{
					// Read advances to the one row, and readFields copies it into this instance.
					// finally closes the reader whether or not that succeeds.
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
		/// Gets the ID of a OpportunityDocLinks record based on criteria
		/// </summary>
		/// <param name="criteria">criteria used to retrieve the ID.</param>
		/// <returns>the ID of the OpportunityDocLinks record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Uses the condition as the filter, with no joins or order.
			return GetID(string.Empty, criteria , string.Empty);
		}
		/// <summary>
		/// Gets the ID of a OpportunityDocLinks record based on criteria
		/// </summary>
		/// <param name="filters">criteria used to retrieve the ID.</param>
		/// <returns>the ID of the OpportunityDocLinks record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunityDocLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Joins, filters and order go into the text as given, and "where" and "order by"
			// appear only for non-empty filters and order. For example, filters "iLinkID = 3" and
			// order "IDDocLinks" give "select top 1 IDDocLinks from [_rtblOpportunityDocLinks]
			// core  where iLinkID = 3 order by IDDocLinks". core is the alias joins and filters
			// use for this table.
			SqlCommand dbComm = new SqlCommand("select top 1 IDDocLinks from [_rtblOpportunityDocLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty) , dbConn);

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
				
				// No matching row makes ExecuteScalar return null, which becomes -1. A result of
				// -1, not 0, therefore means not found.
				scValue = dbComm.ExecuteScalar();

				if(scValue == null)
				{
					retVal = -1;
				}
				//there is a value, return it
				else
				{
					// The cast succeeds only if IDDocLinks is returned as an int.
					retVal = (int)scValue;
				}
			
				return retVal;
			}
		}

	 	/// <summary>
		/// Gets a datatable of OpportunityDocLinks records based on criteria
		/// </summary>
		/// <param name="filters">criteria used to retrieve the records.</param>
		/// <returns>the matching OpportunityDocLinks records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
		    // Delegates to the three-argument List with an empty order.
		    return List(joins, filters, string.Empty);
        }
        /// <summary>
        /// Gets a datatable of OpportunityDocLinks records based on criteria
        /// </summary>
        /// <param name="filters">criteria used to retrieve the records.</param>
        /// <returns>the matching OpportunityDocLinks records.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunityDocLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Built like the GetID query, but "select *" brings back all columns, including those
			// of joined tables.
			SqlCommand dbComm = new SqlCommand("select * from [_rtblOpportunityDocLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable dbDataTable = new DataTable();

			dbAdapter.SelectCommand = dbComm;

			// List does not open the connection. SqlDataAdapter.Fill opens a closed connection for
			// the duration of the fill and closes it again, and leaves an open one open.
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
		/// Saves the current OpportunityDocLinks to the database - insert.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Inserts this record as a new row from the columns named by writableFields, then
			// keeps the key the database assigned.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunityDocLinks");
		
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("", dbConn);
			
			StringBuilder sqlText = new StringBuilder();

			// Both lists are built from writableFields.FieldNames in the same order, so column and
			// parameter pair up by position and name. If those names were iDocStoreID and iLinkID,
			// the text would read "insert into [_rtblOpportunityDocLinks] ( iDocStoreID ,iLinkID )
			// values ( @iDocStoreID ,@iLinkID )", with newlines and tabs between the parts.
			sqlText.Append("insert into [_rtblOpportunityDocLinks] (\n");
			
			bool firstPass = true;
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The first name gets a leading space and each later one a comma, giving a valid
				// comma-separated list.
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
			
			// The trailing select scope_identity() makes the insert's own identity value the
			// scalar result of the command.
			sqlText.Append(")\nselect scope_identity() ");
			
			dbComm.CommandText = sqlText.ToString();
			
			
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Dates still holding Defaults.NullDate go to the database as NULL, which the date
				// getters turn back into Defaults.NullDate.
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
				throw(new EvolutionDatabaseException("Record (_rtblOpportunityDocLinks) cannot be inserted: database connection has not been initialised."));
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
				
				// Convert.ToInt32 is needed because scope_identity() returns a numeric value,
				// which a direct int cast would reject. The key is stored in rawFields.
				rawFields[DBOpportunityDocLinks.IDDOCLINKS] = Convert.ToInt32(dbComm.ExecuteScalar());

				
			}
		}
		
		/// <summary>
		/// Saves the current OpportunityDocLinks to the database - update.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			// Sends only the columns in modifiedFields, matched by key. It returns without any
			// database call when nothing is modified.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunityDocLinks");
			
			if(modifiedFields.Count == 0)
			{
				return;
			}
			
			// Uses DatabaseContext.DBConnection, while the other methods here use
			// RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbComm = new SqlCommand("", dbConn);

			
			StringBuilder sqlText = new StringBuilder();

			sqlText.Append("update [_rtblOpportunityDocLinks] set\n");
			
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
				// Each modified column adds "name = @name". If only iLinkSource changed, the
				// statement is "update [_rtblOpportunityDocLinks] set iLinkSource = @iLinkSource
				// where IDDocLinks = @IDDocLinks".
				sqlText.Append(fieldName + " = @" + fieldName + "\n");
				
				firstPass = false;
			}
			
			sqlText.Append("where ");
			sqlText.Append("IDDocLinks = @IDDocLinks\n");
			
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
			
			// The key parameter is added separately, since the key is matched in the where clause
			// rather than set, and its value is read from fields.
			dbComm.Parameters.AddWithValue("@IDDocLinks", fields[DBOpportunityDocLinks.IDDOCLINKS]);
			
			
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

                // With Defaults.OutputSqlToStream set, the command goes to
                // Defaults.AddCommandToStream instead of the database, and no row count is
                // checked.
                if (Defaults.OutputSqlToStream)
                {
                    Defaults.AddCommandToStream(dbComm);
                }
                else
                {
                    int affectedRows = dbComm.ExecuteNonQuery();

                    // Zero rows updated means the keyed row no longer exists, which is raised as
                    // an exception.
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
		/// These names appear in SQL text and as field-collection keys, so they must match the
		/// database columns exactly.
		/// </summary>
		public const string TABLENAME = "_rtblOpportunityDocLinks";
		public const string IDDOCLINKS = "IDDocLinks";
		public const string IDOCSTOREID = "iDocStoreID";
		public const string ILINKSOURCE = "iLinkSource";
		public const string ILINKID = "iLinkID";
		public const string _RTBLOPPORTUNITYDOCLINKS_IBRANCHID = "_rtblOpportunityDocLinks_iBranchID";
		public const string _RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE = "_rtblOpportunityDocLinks_dCreatedDate";
		public const string _RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE = "_rtblOpportunityDocLinks_dModifiedDate";
		public const string _RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID = "_rtblOpportunityDocLinks_iCreatedBranchID";
		public const string _RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID = "_rtblOpportunityDocLinks_iModifiedBranchID";
		public const string _RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID = "_rtblOpportunityDocLinks_iCreatedAgentID";
		public const string _RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID = "_rtblOpportunityDocLinks_iModifiedAgentID";
		#endregion
		
		#region Properties
		/// <summary>
		/// Insert places the new key in rawFields. This property reads and writes the key through
		/// readOnlyFields.
		/// </summary>
		public int IDDocLinks
		{
			get
			{
				return (int)readOnlyFields[DBOpportunityDocLinks.IDDOCLINKS];
			}
			set
			{
				readOnlyFields[DBOpportunityDocLinks.IDDOCLINKS] = value;
			}
		}
		
		/// <summary>
		/// This integer setter and the next three store any value without a range check.
		/// </summary>
		public int iDocStoreID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks.IDOCSTOREID];
			}
			set
			{
				fields[DBOpportunityDocLinks.IDOCSTOREID] = value;
			}
		}
		
		public int iLinkSource
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks.ILINKSOURCE];
			}
			set
			{
				fields[DBOpportunityDocLinks.ILINKSOURCE] = value;
			}
		}
		
		public int iLinkID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks.ILINKID];
			}
			set
			{
				fields[DBOpportunityDocLinks.ILINKID] = value;
			}
		}
		
		public int _rtblOpportunityDocLinks_iBranchID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IBRANCHID];
			}
			set
			{
				fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// Getter only. A DBNull in the field is reported as Defaults.NullDate, so callers test for
		/// that value, not for null.
		/// </summary>
		public DateTime _rtblOpportunityDocLinks_dCreatedDate
		{
			get
			{
				if(fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE] is DBNull) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DCREATEDDATE];
				}
			}
		}
		
		public DateTime _rtblOpportunityDocLinks_dModifiedDate
		{
			get
			{
				if(fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE] is DBNull) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_DMODIFIEDDATE];
				}
			}
		}
		
		/// <summary>
		/// This and the other created/modified branch and agent IDs have getters only, and each
		/// casts its field directly to int.
		/// </summary>
		public int _rtblOpportunityDocLinks_iCreatedBranchID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_ICREATEDBRANCHID];
			}
		}
		
		public int _rtblOpportunityDocLinks_iModifiedBranchID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IMODIFIEDBRANCHID];
			}
		}
		
		public int _rtblOpportunityDocLinks_iCreatedAgentID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_ICREATEDAGENTID];
			}
		}
		
		public int _rtblOpportunityDocLinks_iModifiedAgentID
		{
			get
			{
				return (int)fields[DBOpportunityDocLinks._RTBLOPPORTUNITYDOCLINKS_IMODIFIEDAGENTID];
			}
		}
		#endregion
		#region ICacheable Members
		public override object Clone()
		{
			// A memberwise copy would keep pointing at this instance's fieldManager, so the copy
			// receives a clone of it and then calls mapFieldManager.
			DBOpportunityDocLinks rw = (MemberwiseClone() as DBOpportunityDocLinks);
			
			rw.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			rw.mapFieldManager();
			
			return rw;
		}


		#endregion
	}
}
