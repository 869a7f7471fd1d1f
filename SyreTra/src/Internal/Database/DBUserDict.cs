/*
 * Maps one row of the _rtblUserDict table onto a record object whose values live in field
 * collections inherited from RecordWrapperBase, and runs the SQL that reads, lists, inserts,
 * updates and deletes such rows. The constructor declares every column with a default and marks
 * idUserDict as the key, so later commands build their column lists from the writable, modified or
 * read-only field sets rather than from fixed text. Each command takes the shared connection and
 * joins the ambient DatabaseContext transaction when one is set. Update and both deletes write the
 * command to a stream instead of running it when Defaults.OutputSqlToStream is on.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;
	
	internal class DBUserDict : RecordWrapperBase, ICacheable
	{
		#region Table and field names
		
		/// <summary>
		/// Assigned to tableName in the constructor, but every SQL string below spells the table
		/// name out again in brackets, so a rename has to touch both.
		/// </summary>
		public const string TABLENAME = "_rtblUserDict";
		public const string IDUSERDICT = "idUserDict";
		public const string CFIELDNAME = "cFieldName";
		public const string CFIELDDESCRIPTION = "cFieldDescription";
		public const string IFIELDTYPE = "iFieldType";
		public const string IFIELDSIZE = "iFieldSize";
		public const string IFIELDINDEX = "iFieldIndex";
		public const string CTABLENAME = "cTableName";
		public const string CLOOKUPOPTIONS = "cLookupOptions";
		public const string BFORCEVALUE = "bForceValue";
		public const string CDEFAULTVALUE = "cDefaultValue";
		public const string IPAGEINDEX = "iPageIndex";
		public const string CPAGENAME = "cPageName";
		public const string IFIELDDECIMALS = "iFieldDecimals";
		public const string IMODULEOPTIONS = "iModuleOptions";
		/// <summary>
		/// Registered as branchIDFieldName in the constructor; the base class works out which
		/// column holds the branch from that name.
		/// </summary>
		public const string _RTBLUSERDICT_IBRANCHID = "_rtblUserDict_iBranchID";
		/// <summary>
		/// These six audit columns are declared and loaded like the others, but their properties
		/// below have getters only.
		/// </summary>
		public const string _RTBLUSERDICT_DCREATEDDATE = "_rtblUserDict_dCreatedDate";
		public const string _RTBLUSERDICT_DMODIFIEDDATE = "_rtblUserDict_dModifiedDate";
		public const string _RTBLUSERDICT_ICREATEDBRANCHID = "_rtblUserDict_iCreatedBranchID";
		public const string _RTBLUSERDICT_IMODIFIEDBRANCHID = "_rtblUserDict_iModifiedBranchID";
		public const string _RTBLUSERDICT_ICREATEDAGENTID = "_rtblUserDict_iCreatedAgentID";
		public const string _RTBLUSERDICT_IMODIFIEDAGENTID = "_rtblUserDict_iModifiedAgentID";
		
		
		#endregion
		
		#region Default constructor
		/// <summary>
		/// Every column must be declared here before the properties cast fields[...] to int,
		/// string, bool or DateTime; the declared default sets the type the getter meets on a
		/// fresh, unloaded record.
		/// </summary>
		public DBUserDict()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDict");
			
			//Declare fields
			fieldManager.Declare(IDUSERDICT, 0);
			// Text columns start as empty strings rather than null, matching the setters, which
			// turn null into string.Empty.
			fieldManager.Declare(CFIELDNAME, string.Empty);
			fieldManager.Declare(CFIELDDESCRIPTION, string.Empty);
			fieldManager.Declare(IFIELDTYPE, 0);
			fieldManager.Declare(IFIELDSIZE, 0);
			fieldManager.Declare(IFIELDINDEX, 0);
			fieldManager.Declare(CTABLENAME, string.Empty);
			fieldManager.Declare(CLOOKUPOPTIONS, string.Empty);
			fieldManager.Declare(BFORCEVALUE, false);
			fieldManager.Declare(CDEFAULTVALUE, string.Empty);
			fieldManager.Declare(IPAGEINDEX, 0);
			fieldManager.Declare(CPAGENAME, string.Empty);
			fieldManager.Declare(IFIELDDECIMALS, 0);
			fieldManager.Declare(IMODULEOPTIONS, 0);
			fieldManager.Declare(_RTBLUSERDICT_IBRANCHID, 0);
			// Defaults.NullDate marks "no date": Insert and Update send DBNull for any DateTime
			// field still equal to it, and the date getters map DBNull back to it.
			fieldManager.Declare(_RTBLUSERDICT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLUSERDICT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLUSERDICT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLUSERDICT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLUSERDICT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLUSERDICT_IMODIFIEDAGENTID, 0);

			//Assign the special field names
			fieldManager.Declare(IDUSERDICT, 0, true);

			//Table settings
			tableName = TABLENAME;
			// With the key flagged by the second Declare call, tableName and branchIDFieldName
			// finish the settings the base class needs.
			branchIDFieldName = _RTBLUSERDICT_IBRANCHID;		
		}
		#endregion

		#region Static methods
		/// <summary>
		/// Rejects 0 because 0 is the key's declared default, i.e. a record never loaded or
		/// inserted; a missing row makes Get throw, so a returned object always holds data.
		/// </summary>
		public static DBUserDict GetRecord(int idUserDict)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating UserDict from PK");
			if (idUserDict == 0)
				throw new EvolutionDatabaseException("Cannot instantiate UserDict with idUserDict == 0");
			DBUserDict dest = new DBUserDict();
			dest.Get(idUserDict);
			return dest;
		}
		#endregion
		
		#region Get Method
		/// <summary>
		/// Builds criteria such as "idUserDict = 42" wrapped in whitespace and defers to
		/// Get(string); the whitespace is trimmed only in the not-found message.
		/// </summary>
		public override void Get(int idUserDict)
		{
			string criteria=null;
			criteria = string.Format(@"
				idUserDict = {0} 
			", idUserDict);
			Get(criteria);
		}

		/// <summary>
		/// The criteria string is pasted straight after "where ", so it must be a complete SQL
		/// predicate; with several matching rows, top 1 takes whichever the server returns first.
		/// Throws on empty criteria, a missing connection or no matching row.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblUserDict");
			SqlConnection dbConnection = dbConn;

			SqlCommand dbCommand = new SqlCommand("select top 1 * from [_rtblUserDict] where ", dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			// Checked before anything touches the connection, so an empty predicate never reaches
			// the server as "where " with nothing after it.
			if( criteria == null || criteria.Length == 0 )
				throw new EvolutionException("Cannot retrieve _rtblUserDict record without criteria");
			dbCommand.CommandText += criteria;

			//The connection must be initialised for certain types of queries

			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record (_rtblUserDict) cannot be retrieved: database connection has not been initialised.");
				
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();

			
			// A SqlCommand run on a connection with an open local transaction must carry that
			// transaction, or SqlClient refuses to execute it.
			if (DatabaseContext.DBTransaction != null)
			{
			dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow lets the provider stop after the first row, which matches top 1 in the
			// query.
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
				
			// The reader is closed before throwing so the shared connection is not left with an
			// open reader, which would block the next command on it.
			if( !reader.HasRows ) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("UserDict record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{
				reader.Read();
				// Only the first row is handed to readFields, which copies its columns into the
				// field collections.
				readFields(reader);
			}
			finally 
			{
				// Closing in finally frees the connection even when readFields throws on a bad
				// column value.
				reader.Close();
			}         

		}
		#endregion
		
		#region GetID
		/// <summary>
		/// Shortcut with no joins and no ordering; criteria becomes the where clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(String criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The table is aliased core, so joins, filters and order may refer to core.column. Empty
		/// filters or order drop their keywords: GetID("", "cFieldName = 'A'", "") runs "select top
		/// 1 idUserDict from [_rtblUserDict] core  where cFieldName = 'A'".
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(String joins, String filters, String order)
		{
			// SQL only returns the PrimaryKey
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblUserDict");
			SqlConnection dbConnection = dbConn;

			SqlCommand	dbCommand = new SqlCommand(
				"select top 1 idUserDict from [_rtblUserDict] core " + joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty), 
				dbConnection);

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//The connection must be initialised for certain types of queries
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
				
			object retVal = null;
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();

			
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar gives null when the query returns no row.
			retVal = dbCommand.ExecuteScalar();
			if( retVal == null )
			{
				// -1 rather than 0 signals "not found"; UserField tests for this value.
				return -1;
			}
			else
			{
				// A direct unbox, so this needs the idUserDict column to come back as an int.
				return (int)retVal;
			}

		}
		#endregion

		#region List
		
		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(String joins, String filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of all matching rows, or an empty table when none match. No
		/// explicit Open is needed because SqlDataAdapter.Fill opens a closed connection and closes
		/// it again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(String joins, String filters, String order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblUserDict");
			SqlConnection dbConnection = dbConn;

			SqlCommand dbCommand = new SqlCommand(
				"select * from [_rtblUserDict] core " + joins + 
				((filters.Length > 0) ? " where " + filters : string.Empty) + 
				((order.Length > 0) ? " order by " + order : string.Empty),
				dbConnection);		

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable dbTable = new DataTable();

			dbAdapter.SelectCommand = dbCommand;

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbAdapter.Fill(dbTable);
		
			return dbTable;
		}

		#endregion
		
		#region Insert
		[DebuggerStepThrough]
		public void Insert()
		{
			// Build the Insert SQL String
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblUserDict");

			// Get the connection object
			SqlConnection dbConnection = dbConn;		
		
			SqlCommand	dbCommand = new SqlCommand("", dbConnection);
		
			StringBuilder strBld = new StringBuilder();
		
			strBld.Append("insert into [_rtblUserDict] (\n");
		
			bool firstField = true;
			foreach(string field in writableFields.FieldNames)//cycle through properties of bo
			{
				// Only the first entry is written without a leading comma; the same pattern recurs
				// in the values list and in Update.
				if (firstField)  {strBld.Append(		  "\t "); firstField = false;} else strBld.Append("\t,");
				strBld.Append(field + "\n");
			}
		
			strBld.Append(")\nvalues (\n");
		
			firstField = true;
			foreach(string field in writableFields.FieldNames)
			{
				if (firstField)  {strBld.Append(		  "\t @"); firstField = false;} else strBld.Append("\t,@");
				strBld.Append(field + "\n");
			}
		
			// scope_identity returns the identity created by this insert, not one created by a
			// trigger. It comes back as a decimal, which is why the result is stored through
			// Convert.ToInt32 into rawFields.
			strBld.Append(")\nselect scope_identity() ");

			dbCommand.CommandText = strBld.ToString();
		
			foreach(string field in writableFields.FieldNames)
			{
				// A DateTime field still holding Defaults.NullDate is sent as SQL NULL rather than
				// as that sentinel value.
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}
		
		
			// The connection must be initialised for certain types of queries
			if( dbConnection == null )
				throw new EvolutionDatabaseException("Record (_rtblUserDict) cannot be inserted: database connection has not been initialised.");
				
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();		

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Insert the record
			rawFields[IDUSERDICT] = Convert.ToInt32(dbCommand.ExecuteScalar());

		}
		#endregion
		
		#region Update
		[DebuggerStepThrough]
		public void Update()
		{
			// Build the Update SQL String
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblUserDict");

			// Only update the record if it has changed
			if( modifiedFields.Count == 0 )
				return;

			// Get the connection object
			SqlConnection dbConnection = DatabaseContext.DBConnection;		

			SqlCommand	dbCommand = new SqlCommand("", dbConnection);

			StringBuilder strBld = new StringBuilder();

			strBld.Append("update [_rtblUserDict] set\n");

			bool firstField = true;
			foreach(string field in modifiedFields.FieldNames)
			{
				if (firstField)  {strBld.Append("\t "); firstField = false;} else strBld.Append("\t,");
                strBld.Append(field + " = @" + field + "\n");
			}
			
			strBld.Append("where ");
			
 			strBld.Append("idUserDict = @idUserDict\n");
			
			dbCommand.CommandText = strBld.ToString();

			foreach(string field in modifiedFields.FieldNames)
			{
 				// Same NullDate-to-DBNull rule as Insert.
 				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			dbCommand.Parameters.AddWithValue("@idUserDict", fields[IDUSERDICT]);
			
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The connection must be initialised for certain types of queries
			if( dbConnection == null )
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();

			// With streaming on, the command is only recorded: nothing runs on the server and the
			// zero-rows check below is skipped. The else applies to the if statement after the
			// comments.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else

				// Update the record
				if( dbCommand.ExecuteNonQuery() == 0 )
				{
					// There were no records affected - this is not a good thing, since
					// the only reason that we are in the ::Update function is because
					// the record has changed - surely it is still there?
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#endregion
		
		#region Delete
		[DebuggerStepThrough]
		public void Delete()
		{
			// Build the Delete SQL String
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblUserDict");

			// Get the connection object
			SqlConnection dbConnection = dbConn;		
		
			SqlCommand	dbCommand = new SqlCommand("", dbConnection);
		
			StringBuilder strBld = new StringBuilder();
		
			strBld.Append("delete from [_rtblUserDict] where ");
		
			bool firstField = true;
			foreach(string field in readOnlyFields.FieldNames)
			{
				// Every field after the first is joined with " and ", so more read-only fields
				// narrow the match.
				if (!firstField) strBld.Append("\n\t and ");
				strBld.Append(field + " = @" + field + "\n");
				firstField = false;
			}
		
			dbCommand.CommandText = strBld.ToString();
		
			foreach(string field in readOnlyFields.FieldNames)
			{
				// Values are passed as stored; no NullDate conversion is applied here.
				dbCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// The connection must be initialised for certain types of queries
			if( dbConnection == null )
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
				// Delete the record
				if( dbCommand.ExecuteNonQuery() == 0 )
				{
					// There were no records affected - the record has probably been removed already
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#endregion
		
		#region static Delete
		/// <summary>
		/// Deletes by key without loading a record first; connection, transaction, streaming and
		/// zero-row handling match the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idUserDict)
		{
			// Build the Delete SQL String
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblUserDict");

			// Get the connection object
			SqlConnection dbConnection = dbConn;		
		
			SqlCommand	dbCommand = new SqlCommand("", dbConnection);
		
			dbCommand.CommandText = @"delete from [_rtblUserDict] 
				where idUserDict = @idUserDict ";
		
			dbCommand.Parameters.AddWithValue("@idUserDict", idUserDict);

			// The connection must be initialised for certain types of queries
			if( dbConnection == null )
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				
			if( dbConnection.State == ConnectionState.Closed )
				dbConnection.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
				// Delete the record
				if( dbCommand.ExecuteNonQuery() == 0 )
				{
					// There were no records affected - the record has probably been removed already
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// Stored in readOnlyFields, the set the instance Delete builds its where clause from;
		/// Insert writes the new identity back into it.
		/// </summary>
		public int idUserDict
		{
			get { return (int)readOnlyFields[IDUSERDICT]; }
			set { readOnlyFields[IDUSERDICT] = value; }
		}
			
		/// <summary>
		/// Null is stored as an empty string; anything over 50 characters throws before the value
		/// is stored. Both branches end in the same assignment, so "" and null both leave an empty
		/// string.
		/// </summary>
		public string cFieldName
		{
			get { return (string)fields[CFIELDNAME]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CFIELDNAME] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFieldName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				fields[CFIELDNAME] = value ?? string.Empty;
			}
		}
			
		/// <summary>
		/// Same null-to-empty rule and 50-character limit as cFieldName.
		/// </summary>
		public string cFieldDescription
		{
			get { return (string)fields[CFIELDDESCRIPTION]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CFIELDDESCRIPTION] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFieldDescription' in table '_rtblUserDict' accepts a maximum character length of 50.");
				fields[CFIELDDESCRIPTION] = value ?? string.Empty;
			}
		}
			
		public int iFieldType
		{
			get { return (int)fields[IFIELDTYPE]; }
			set { fields[IFIELDTYPE] = value; }
		}
			
		public int iFieldSize
		{
			get { return (int)fields[IFIELDSIZE]; }
			set { fields[IFIELDSIZE] = value; }
		}
			
		public int iFieldIndex
		{
			get { return (int)fields[IFIELDINDEX]; }
			set { fields[IFIELDINDEX] = value; }
		}
			
		/// <summary>
		/// Holds the table name that UserField compares against the description of a UDFTableName
		/// value; limited to 50 characters.
		/// </summary>
		public string cTableName
		{
			get { return (string)fields[CTABLENAME]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CTABLENAME] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTableName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				fields[CTABLENAME] = value ?? string.Empty;
			}
		}
			
		/// <summary>
		/// Null becomes an empty string.
		/// </summary>
		public string cLookupOptions
		{
			get { return (string)fields[CLOOKUPOPTIONS]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CLOOKUPOPTIONS] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > Int32.MaxValue) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLookupOptions' in table '_rtblUserDict' accepts a maximum character length of 2147483647.");
				fields[CLOOKUPOPTIONS] = value ?? string.Empty;
			}
		}
			
		public bool bForceValue
		{
			get { return (bool)fields[BFORCEVALUE]; }
			set { fields[BFORCEVALUE] = value; }
		}
			
		/// <summary>
		/// Allows up to 250 characters, more than the 50 of the other short text columns.
		/// </summary>
		public string cDefaultValue
		{
			get { return (string)fields[CDEFAULTVALUE]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CDEFAULTVALUE] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > 250) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefaultValue' in table '_rtblUserDict' accepts a maximum character length of 250.");
				fields[CDEFAULTVALUE] = value ?? string.Empty;
			}
		}
			
		public int iPageIndex
		{
			get { return (int)fields[IPAGEINDEX]; }
			set { fields[IPAGEINDEX] = value; }
		}
			
		/// <summary>
		/// Same null-to-empty rule and 50-character limit as cFieldName.
		/// </summary>
		public string cPageName
		{
			get { return (string)fields[CPAGENAME]; }
			set 
			{
				// Check to see if the value is null, or empty (so that not to break a stored procedure or function)
				if (value == null)
				{
					fields[CPAGENAME] = string.Empty;
				} else
					// We enforce the maximum character length
					if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPageName' in table '_rtblUserDict' accepts a maximum character length of 50.");
				fields[CPAGENAME] = value ?? string.Empty;
			}
		}
			
		public int iFieldDecimals
		{
			get { return (int)fields[IFIELDDECIMALS]; }
			set { fields[IFIELDDECIMALS] = value; }
		}
			
		/// <summary>
		/// Holds a UDFModule number; UserField searches for either the module's number or 3.
		/// </summary>
		public int iModuleOptions
		{
			get { return (int)fields[IMODULEOPTIONS]; }
			set { fields[IMODULEOPTIONS] = value; }
		}
		
		
		/// <summary>
		/// The column named by branchIDFieldName in the constructor.
		/// </summary>
		public int _rtblUserDict_iBranchID
		{
			get { return (int)fields[_RTBLUSERDICT_IBRANCHID]; }
			set { fields[_RTBLUSERDICT_IBRANCHID] = value; }
		}
			
		/// <summary>
		/// DBNull is turned into Defaults.NullDate so callers always get a DateTime rather than a
		/// failed cast. There is no setter.
		/// </summary>
		public DateTime _rtblUserDict_dCreatedDate
		{
			get { if (fields[_RTBLUSERDICT_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLUSERDICT_DCREATEDDATE]; }
		}
			
		public DateTime _rtblUserDict_dModifiedDate
		{
			get { if (fields[_RTBLUSERDICT_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLUSERDICT_DMODIFIEDDATE]; }
		}
			
		/// <summary>
		/// Read-only audit value; it is loaded with the row and never set through this class.
		/// </summary>
		public int _rtblUserDict_iCreatedBranchID
		{
			get { return (int)fields[_RTBLUSERDICT_ICREATEDBRANCHID]; }
		}
			
		public int _rtblUserDict_iModifiedBranchID
		{
			get { return (int)fields[_RTBLUSERDICT_IMODIFIEDBRANCHID]; }
		}
			
		public int _rtblUserDict_iCreatedAgentID
		{
			get { return (int)fields[_RTBLUSERDICT_ICREATEDAGENTID]; }
		}
			
		public int _rtblUserDict_iModifiedAgentID
		{
			get { return (int)fields[_RTBLUSERDICT_IMODIFIEDAGENTID]; }
		}
		#endregion
		
		/// <summary>
		/// MemberwiseClone alone would leave the copy sharing this record's fieldManager, so
		/// changes to one would show in the other. The manager is cloned and mapFieldManager is
		/// called on the copy so that it works on its own manager.
		/// </summary>
		public override object Clone()
		{
			DBUserDict result = (this.MemberwiseClone() as DBUserDict);
			result.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			result.mapFieldManager();
			return result; 
		}
	}
}
