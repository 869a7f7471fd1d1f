/*
 * Maps one row of the _etblTerms table onto a record object whose column values live in field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a typed
 * default. Get or GetRecord fills those values from the database, the typed properties read and
 * change them, and Insert, Update or Delete turn them back into SQL. Static GetID and List query
 * the table without an instance. Every command is enlisted in DatabaseContext.DBTransaction when
 * one is set, so statements issued during a transaction take part in it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database 
{
	/// <summary>
	/// The column name constants below serve three purposes: keys into the field collections, SQL
	/// column names, and SQL parameter names. So each must match the table column exactly.
	/// </summary>
	internal class DBAgingTerm : RecordWrapperBase, ICacheable
	{
		#region Field Constants
		public const string TABLENAME = "_etblTerms";
		public const string ITERMID = "iTermID";
		public const string IMODULE = "iModule";
		public const string CCODE = "cCode";
		public const string CDESCRIPTION = "cDescription";
		public const string ITERMDESCOPTION = "iTermDescOption";
		public const string CTERMDESC1 = "cTermDesc1";
		public const string CTERMDESC2 = "cTermDesc2";
		public const string CTERMDESC3 = "cTermDesc3";
		public const string CTERMDESC4 = "cTermDesc4";
		public const string CTERMDESC5 = "cTermDesc5";
		public const string CTERMDESC6 = "cTermDesc6";
		public const string CTERMDESC7 = "cTermDesc7";
		public const string IAGETYPEOPTION = "iAgeTypeOption";
		public const string IINTERVALOPTION = "iIntervalOption";
		public const string IINTERVAL1DAYS = "iInterval1Days";
		public const string IINTERVAL2DAYS = "iInterval2Days";
		public const string IINTERVAL3DAYS = "iInterval3Days";
		public const string IINTERVAL4DAYS = "iInterval4Days";
		public const string IINTERVAL5DAYS = "iInterval5Days";
		public const string IINTERVAL6DAYS = "iInterval6Days";
		public const string IINTERVAL7DAYS = "iInterval7Days";
		public const string DSTATECLOSEDATE1 = "dStateCloseDate1";
		public const string DSTATECLOSEDATE2 = "dStateCloseDate2";
		public const string DSTATECLOSEDATE3 = "dStateCloseDate3";
		public const string DSTATECLOSEDATE4 = "dStateCloseDate4";
		public const string DSTATECLOSEDATE5 = "dStateCloseDate5";
		public const string DSTATECLOSEDATE6 = "dStateCloseDate6";
		public const string DSTATECLOSEDATE7 = "dStateCloseDate7";
		public const string BAUTOSETTOPERIOD = "bAutoSetToPeriod";
		public const string CAGE1MESSAGE1 = "cAge1Message1";
		public const string CAGE1MESSAGE2 = "cAge1Message2";
		public const string CAGE2MESSAGE1 = "cAge2Message1";
		public const string CAGE2MESSAGE2 = "cAge2Message2";
		public const string CAGE3MESSAGE1 = "cAge3Message1";
		public const string CAGE3MESSAGE2 = "cAge3Message2";
		public const string CAGE4MESSAGE1 = "cAge4Message1";
		public const string CAGE4MESSAGE2 = "cAge4Message2";
		public const string CAGE5MESSAGE1 = "cAge5Message1";
		public const string CAGE5MESSAGE2 = "cAge5Message2";
		public const string CAGE6MESSAGE1 = "cAge6Message1";
		public const string CAGE6MESSAGE2 = "cAge6Message2";
		public const string CAGE7MESSAGE1 = "cAge7Message1";
		public const string CAGE7MESSAGE2 = "cAge7Message2";
		/// <summary>
		/// These audit columns are declared like the others, but only _etblTerms_iBranchID has a
		/// setter. The created and modified date, branch and agent properties are getters only.
		/// </summary>
		public const string _ETBLTERMS_IBRANCHID = "_etblTerms_iBranchID";
		public const string _ETBLTERMS_DCREATEDDATE = "_etblTerms_dCreatedDate";
		public const string _ETBLTERMS_DMODIFIEDDATE = "_etblTerms_dModifiedDate";
		public const string _ETBLTERMS_ICREATEDBRANCHID = "_etblTerms_iCreatedBranchID";
		public const string _ETBLTERMS_IMODIFIEDBRANCHID = "_etblTerms_iModifiedBranchID";
		public const string _ETBLTERMS_ICREATEDAGENTID = "_etblTerms_iCreatedAgentID";
		public const string _ETBLTERMS_IMODIFIEDAGENTID = "_etblTerms_iModifiedAgentID";
		#endregion
		#region Constructors

		/// <summary>
		/// Each Declare supplies a column's default, and its type must agree with the cast in the
		/// matching property getter. For example, an int column given a string default would make
		/// its getter throw InvalidCastException on a record that was never loaded. Dates default
		/// to Defaults.NullDate, which Insert and Update send as SQL NULL.
		/// </summary>
		public DBAgingTerm()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgingTerm");

			fieldManager.Declare(ITERMID, 0);
			fieldManager.Declare(IMODULE, 0);
			fieldManager.Declare(CCODE, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(ITERMDESCOPTION, 0);
			fieldManager.Declare(CTERMDESC1, string.Empty);
			fieldManager.Declare(CTERMDESC2, string.Empty);
			fieldManager.Declare(CTERMDESC3, string.Empty);
			fieldManager.Declare(CTERMDESC4, string.Empty);
			fieldManager.Declare(CTERMDESC5, string.Empty);
			fieldManager.Declare(CTERMDESC6, string.Empty);
			fieldManager.Declare(CTERMDESC7, string.Empty);
			fieldManager.Declare(IAGETYPEOPTION, 0);
			fieldManager.Declare(IINTERVALOPTION, 0);
			fieldManager.Declare(IINTERVAL1DAYS, 0);
			fieldManager.Declare(IINTERVAL2DAYS, 0);
			fieldManager.Declare(IINTERVAL3DAYS, 0);
			fieldManager.Declare(IINTERVAL4DAYS, 0);
			fieldManager.Declare(IINTERVAL5DAYS, 0);
			fieldManager.Declare(IINTERVAL6DAYS, 0);
			fieldManager.Declare(IINTERVAL7DAYS, 0);
			fieldManager.Declare(DSTATECLOSEDATE1, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE2, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE3, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE4, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE5, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE6, Defaults.NullDate);
			fieldManager.Declare(DSTATECLOSEDATE7, Defaults.NullDate);
			fieldManager.Declare(BAUTOSETTOPERIOD, false);
			fieldManager.Declare(CAGE1MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE1MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE2MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE2MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE3MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE3MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE4MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE4MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE5MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE5MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE6MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE6MESSAGE2, string.Empty);
			fieldManager.Declare(CAGE7MESSAGE1, string.Empty);
			fieldManager.Declare(CAGE7MESSAGE2, string.Empty);
			fieldManager.Declare(_ETBLTERMS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLTERMS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLTERMS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLTERMS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLTERMS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLTERMS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLTERMS_IMODIFIEDAGENTID, 0);

			// Declares iTermID a second time, with an extra true argument, after all columns are
			// in place. The iTermID property goes through readOnlyFields, which the instance
			// Delete also uses to build its where clause.
			fieldManager.Declare(ITERMID, 0, true);

			// Hands the base class the table name and the name of the branch id column; neither
			// base field is read again in this file.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLTERMS_IBRANCHID;
		}

		#endregion
		#region Factory Methods

		/// <summary>
		/// Zero is rejected before any query is built. Get throws when no row matches, so a
		/// returned object always holds a loaded row. Example: GetRecord(5) runs Get(5), which
		/// selects with the predicate iTermID = 5.
		/// </summary>
		public static DBAgingTerm GetRecord(int iTermID)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgingTerm from PK");

			if(iTermID == 0) throw new EvolutionDatabaseException("Cannot instantiate AgingTerm with iTermID == 0");

			DBAgingTerm theDBAgingTerm = new DBAgingTerm();
			theDBAgingTerm.Get(iTermID);

			return theDBAgingTerm;
		}

		#endregion
		#region Reader Methods

		public override void Get(int iTermID)
		{
			string criteria = null;

			// The id is formatted straight into the predicate text; being an int, it can only
			// contribute digits and an optional minus sign. The surrounding whitespace is trimmed
			// only for the not-found message, which reads iTermID = 5 for id 5.
			criteria = $"\r\n\t\t\t\tiTermID = {iTermID} \r\n\t\t\t";

			Get(criteria);
		}

		/// <summary>
		/// criteria is a raw SQL predicate appended after where, so it may reference any _etblTerms
		/// column. For example, "cCode = 'X'" gives select top 1 * from [_etblTerms] where cCode =
		/// 'X'. When several rows match, top 1 without an order by leaves the choice of row to the
		/// server.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("select top 1 * from [_etblTerms] where ", theConnection);
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throws before the connection is touched; otherwise the
			// statement would end in a bare where.
			if(string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblTerms record without criteria");
			theSqlCommand.CommandText += criteria;

			if(theConnection == null) throw new EvolutionDatabaseException("Record (_etblTerms) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when closed and is not closed afterwards, so it stays
			// open for later commands that share it.
			if(theConnection.State == ConnectionState.Closed) theConnection.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction. That is why every method here attaches
			// it before executing.
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow lets the provider stop after the first row, matching the top 1 already in
			// the SQL.
			SqlDataReader theSqlDataReader = theSqlCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing because a connection without MARS allows only
			// one open reader. Leaving it open would make the next command on this connection
			// fail.
			if(!theSqlDataReader.HasRows)
			{
				theSqlDataReader.Close();
				throw new EvolutionDatabaseException("AgingTerm record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves onto the row that HasRows confirmed, and readFields copies its
				// columns into the field collections. The finally closes the reader even if that
				// copy throws.
				theSqlDataReader.Read();

				readFields(theSqlDataReader);
			}
			finally
			{
				theSqlDataReader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shorthand with no joins and no ordering; criteria becomes the where clause.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The three arguments are pasted into the SQL text. filters and order must be non-null
		/// because their Length is read; pass string.Empty to omit either. The table is aliased
		/// core so joins and filters can qualify columns. Example: joins "", filters "core.cCode =
		/// 'A'", order "iTermID desc" yields select top 1 iTermID from [_etblTerms] core  where
		/// core.cCode = 'A' order by iTermID desc.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("select top 1 iTermID from [_etblTerms] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), theConnection);
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(theConnection == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object iTermID = null;

			if(theConnection.State == ConnectionState.Closed) theConnection.Open();
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no row, and that case is reported
			// as -1 rather than an exception. Otherwise the first column of the first row is
			// unboxed as int.
			iTermID = theSqlCommand.ExecuteScalar();
			if(iTermID == null)
			{
				return -1;
			}
			else
			{
				return (int) iTermID;
			}
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every matching row, with all columns, in a new DataTable, using the same joins,
		/// filters, order and core alias rules as GetID. There is no connection check or Open here.
		/// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards, and
		/// leaves an already open connection open.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("select * from [_etblTerms] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), theConnection);
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter theSqlDataAdapter = new SqlDataAdapter();
			DataTable dtblList = new DataTable();

			theSqlDataAdapter.SelectCommand = theSqlCommand;
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;
			theSqlDataAdapter.Fill(dtblList);

			return dtblList;
		}

		#endregion
		#region Writer Methods

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("", theConnection);

			StringBuilder sbSQL = new StringBuilder();

			// The tabs and newlines only lay out the statement. Every name after the first is
			// preceded by a comma, and the values list below uses the same scheme.
			sbSQL.Append("insert into [_etblTerms] (\n");
			bool first = true;
			foreach(string theFieldName in writableFields.FieldNames)
			{
				if(first)
				{
					sbSQL.Append("\t ");
				}
				else
				{
					sbSQL.Append("\t,");
				}
				sbSQL.Append(theFieldName + "\n");
				first = false;
			}
			sbSQL.Append(")\nvalues (\n");

			first = true;

			foreach(string theFieldName in writableFields.FieldNames)
			{
				if(first)
				{
					sbSQL.Append("\t @");
				}
				else
				{
					sbSQL.Append("\t,@");
				}
				sbSQL.Append(theFieldName + "\n");
				first = false;
			}
			// scope_identity in the same batch returns the identity created in this scope, not one
			// created by a trigger or another session.
			sbSQL.Append(")\nselect scope_identity() ");

			theSqlCommand.CommandText = sbSQL.ToString();

			// Values come from fields, not writableFields. A DateTime equal to Defaults.NullDate
			// is sent as DBNull, so the column stores SQL NULL. The date getters turn that NULL
			// back into NullDate on read, so the value round-trips.
			foreach(string theFieldName in writableFields.FieldNames)
			{
				if(fields[theFieldName] is DateTime && ((DateTime) fields[theFieldName]) == Defaults.NullDate)
					theSqlCommand.Parameters.AddWithValue("@" + theFieldName, DBNull.Value);
				else
					theSqlCommand.Parameters.AddWithValue("@" + theFieldName, fields[theFieldName]);
			}

			if(theConnection == null) throw new EvolutionDatabaseException("Record (_etblTerms) cannot be inserted: database connection has not been initialised.");
			if(theConnection.State == ConnectionState.Closed) theConnection.Open();
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, so Convert.ToInt32 is needed; an unboxing
			// (int) cast would throw InvalidCastException. Unlike Update and Delete, Insert always
			// executes, even when Defaults.OutputSqlToStream is set.
			rawFields[ITERMID] = Convert.ToInt32(theSqlCommand.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblTerms");

			if(modifiedFields.Count == 0) return;

			// Takes DatabaseContext.DBConnection directly, whereas the other methods read dbConn.
			SqlConnection theConnection = DatabaseContext.DBConnection;
			SqlCommand theSqlCommand = new SqlCommand("", theConnection);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("update [_etblTerms] set\n");
			bool first = true;
			foreach(string theFieldName in modifiedFields.FieldNames)
			{
				if(first)
				{
					sbSQL.Append("\t ");
				}
				else
				{
					sbSQL.Append("\t,");
				}
				sbSQL.Append(theFieldName + " = @" + theFieldName + "\n");
				first = false;
			}
			sbSQL.Append("where ");
			sbSQL.Append("iTermID = @iTermID" + "\n");

			theSqlCommand.CommandText = sbSQL.ToString();

			foreach(string theFieldName in modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull rule as Insert, so setting a date property to
				// Defaults.NullDate writes NULL.
				if(fields[theFieldName] is DateTime && ((DateTime) fields[theFieldName]) == Defaults.NullDate)
					theSqlCommand.Parameters.AddWithValue("@" + theFieldName, DBNull.Value);
				else
					theSqlCommand.Parameters.AddWithValue("@" + theFieldName, fields[theFieldName]);
			}
			theSqlCommand.Parameters.AddWithValue("@iTermID", fields[ITERMID]);

			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(theConnection == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(theConnection.State == ConnectionState.Closed) theConnection.Open();

			// When OutputSqlToStream is set, the prepared command goes to
			// Defaults.AddCommandToStream instead of being run, so the affected-rows check is
			// skipped; the connection has still been opened above. Otherwise zero affected rows
			// means no row had this iTermID, and that raises an exception rather than passing
			// silently.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(theSqlCommand);
			else
				if(theSqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("", theConnection);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("delete from [_etblTerms] where ");
			bool first = true;
			foreach(string theFieldName in readOnlyFields.FieldNames)
			{
				if(!first) sbSQL.Append("\n\t and ");
				sbSQL.Append(theFieldName + " = @" + theFieldName + "\n");
				first = false;
			}

			theSqlCommand.CommandText = sbSQL.ToString();

			foreach(string theFieldName in readOnlyFields.FieldNames)
			{
				theSqlCommand.Parameters.AddWithValue("@" + theFieldName, fields[theFieldName]);
			}

			if(theConnection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(theConnection.State == ConnectionState.Closed) theConnection.Open();
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(theSqlCommand);
			else
				if(theSqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes by key without loading a record, passing the id as a parameter. It follows the
		/// same stream-or-execute rule as the instance Delete, so an unknown id throws unless
		/// commands are being streamed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int iTermID)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTerms");

			SqlConnection theConnection = dbConn;
			SqlCommand theSqlCommand = new SqlCommand("", theConnection);

			theSqlCommand.CommandText = "delete from [_etblTerms] \r\n\t\t\t\twhere iTermID = @iTermID ";

			theSqlCommand.Parameters.AddWithValue("@iTermID", iTermID);

			if(theConnection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(theConnection.State == ConnectionState.Closed) theConnection.Open();
			if(DatabaseContext.DBTransaction != null)	theSqlCommand.Transaction = DatabaseContext.DBTransaction;
			theSqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(theSqlCommand);
			else
				if(theSqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		#endregion
		#region Persistent Public Properties

		/// <summary>
		/// Primary key. Reads and writes go through readOnlyFields rather than fields, while Insert
		/// stores the new identity under the same name in rawFields.
		/// </summary>
		public int iTermID 
		{
			get {return (int)readOnlyFields[ITERMID];}
			set {readOnlyFields[ITERMID] = value;}
		}
		public int iModule 
		{
			get {return (int)fields[IMODULE];}
			set {fields[IMODULE] = value;}
		}
		/// <summary>
		/// String setters store null as string.Empty and reject values longer than the column width
		/// before anything reaches SQL. cCode allows 20 characters: a 20-character value is stored,
		/// while a 21-character value throws and leaves the previous value in place.
		/// </summary>
		public string cCode 
		{
			get {return (string)fields[CCODE];}
			set 
			{
				if(value == null) 
				{
					fields[CCODE] = string.Empty;
					return;
				}		
				else if(value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCode' in table '_etblTerms' accepts a maximum character length of 20.");
				fields[CCODE] = value;
			}
		}
		/// <summary>
		/// Same null and length rule, with a 100-character limit.
		/// </summary>
		public string cDescription 
		{
			get {return (string)fields[CDESCRIPTION];}
			set 
			{
				if(value == null) 
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CDESCRIPTION] = value;
			}
		}
		public int iTermDescOption 
		{
			get {return (int)fields[ITERMDESCOPTION];}
			set {fields[ITERMDESCOPTION] = value;}
		}
		/// <summary>
		/// cTermDesc1 to cTermDesc7 follow the same rule, with a 50-character limit.
		/// </summary>
		public string cTermDesc1 
		{
			get {return (string)fields[CTERMDESC1];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC1] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc1' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC1] = value;
			}
		}
		public string cTermDesc2 
		{
			get {return (string)fields[CTERMDESC2];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC2] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc2' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC2] = value;
			}
		}
		public string cTermDesc3 
		{
			get {return (string)fields[CTERMDESC3];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC3] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc3' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC3] = value;
			}
		}
		public string cTermDesc4 
		{
			get {return (string)fields[CTERMDESC4];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC4] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc4' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC4] = value;
			}
		}
		public string cTermDesc5 
		{
			get {return (string)fields[CTERMDESC5];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC5] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc5' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC5] = value;
			}
		}
		public string cTermDesc6 
		{
			get {return (string)fields[CTERMDESC6];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC6] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc6' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC6] = value;
			}
		}
		public string cTermDesc7 
		{
			get {return (string)fields[CTERMDESC7];}
			set 
			{
				if(value == null) 
				{
					fields[CTERMDESC7] = string.Empty;
					return;
				}		
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc7' in table '_etblTerms' accepts a maximum character length of 50.");
				fields[CTERMDESC7] = value;
			}
		}
		public int iAgeTypeOption 
		{
			get {return (int)fields[IAGETYPEOPTION];}
			set {fields[IAGETYPEOPTION] = value;}
		}
		public int iIntervalOption 
		{
			get {return (int)fields[IINTERVALOPTION];}
			set {fields[IINTERVALOPTION] = value;}
		}
		/// <summary>
		/// The interval day counts are plain int columns with no range check, so any value,
		/// including zero or negative, is passed through to Insert and Update.
		/// </summary>
		public int iInterval1Days 
		{
			get {return (int)fields[IINTERVAL1DAYS];}
			set {fields[IINTERVAL1DAYS] = value;}
		}
		public int iInterval2Days 
		{
			get {return (int)fields[IINTERVAL2DAYS];}
			set {fields[IINTERVAL2DAYS] = value;}
		}
		public int iInterval3Days 
		{
			get {return (int)fields[IINTERVAL3DAYS];}
			set {fields[IINTERVAL3DAYS] = value;}
		}
		public int iInterval4Days 
		{
			get {return (int)fields[IINTERVAL4DAYS];}
			set {fields[IINTERVAL4DAYS] = value;}
		}
		public int iInterval5Days 
		{
			get {return (int)fields[IINTERVAL5DAYS];}
			set {fields[IINTERVAL5DAYS] = value;}
		}
		public int iInterval6Days 
		{
			get {return (int)fields[IINTERVAL6DAYS];}
			set {fields[IINTERVAL6DAYS] = value;}
		}
		public int iInterval7Days 
		{
			get {return (int)fields[IINTERVAL7DAYS];}
			set {fields[IINTERVAL7DAYS] = value;}
		}
		/// <summary>
		/// The date getters map a DBNull value back to Defaults.NullDate, so callers never see
		/// DBNull. The setters store the value as given, and Insert and Update convert NullDate to
		/// SQL NULL.
		/// </summary>
		public DateTime dStateCloseDate1 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE1] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE1];
			}
			set {fields[DSTATECLOSEDATE1] = value;}
		}
		public DateTime dStateCloseDate2 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE2] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE2];
			}
			set {fields[DSTATECLOSEDATE2] = value;}
		}
		public DateTime dStateCloseDate3 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE3] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE3];
			}
			set {fields[DSTATECLOSEDATE3] = value;}
		}
		public DateTime dStateCloseDate4 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE4] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE4];
			}
			set {fields[DSTATECLOSEDATE4] = value;}
		}
		public DateTime dStateCloseDate5 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE5] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE5];
			}
			set {fields[DSTATECLOSEDATE5] = value;}
		}
		public DateTime dStateCloseDate6 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE6] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE6];
			}
			set {fields[DSTATECLOSEDATE6] = value;}
		}
		public DateTime dStateCloseDate7 
		{
			get 
			{
				if(fields[DSTATECLOSEDATE7] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DSTATECLOSEDATE7];
			}
			set {fields[DSTATECLOSEDATE7] = value;}
		}
		public bool bAutoSetToPeriod 
		{
			get {return (bool)fields[BAUTOSETTOPERIOD];}
			set {fields[BAUTOSETTOPERIOD] = value;}
		}
		/// <summary>
		/// cAge1Message1 through cAge7Message2 follow the same null and length rule, each with a
		/// 100-character limit.
		/// </summary>
		public string cAge1Message1 
		{
			get {return (string)fields[CAGE1MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE1MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge1Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE1MESSAGE1] = value;
			}
		}
		public string cAge1Message2 
		{
			get {return (string)fields[CAGE1MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE1MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge1Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE1MESSAGE2] = value;
			}
		}
		public string cAge2Message1 
		{
			get {return (string)fields[CAGE2MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE2MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge2Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE2MESSAGE1] = value;
			}
		}
		public string cAge2Message2 
		{
			get {return (string)fields[CAGE2MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE2MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge2Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE2MESSAGE2] = value;
			}
		}
		public string cAge3Message1 
		{
			get {return (string)fields[CAGE3MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE3MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge3Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE3MESSAGE1] = value;
			}
		}
		public string cAge3Message2 
		{
			get {return (string)fields[CAGE3MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE3MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge3Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE3MESSAGE2] = value;
			}
		}
		public string cAge4Message1 
		{
			get {return (string)fields[CAGE4MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE4MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge4Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE4MESSAGE1] = value;
			}
		}
		public string cAge4Message2 
		{
			get {return (string)fields[CAGE4MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE4MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge4Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE4MESSAGE2] = value;
			}
		}
		public string cAge5Message1 
		{
			get {return (string)fields[CAGE5MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE5MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge5Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE5MESSAGE1] = value;
			}
		}
		public string cAge5Message2 
		{
			get {return (string)fields[CAGE5MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE5MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge5Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE5MESSAGE2] = value;
			}
		}
		public string cAge6Message1 
		{
			get {return (string)fields[CAGE6MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE6MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge6Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE6MESSAGE1] = value;
			}
		}
		public string cAge6Message2 
		{
			get {return (string)fields[CAGE6MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE6MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge6Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE6MESSAGE2] = value;
			}
		}
		public string cAge7Message1 
		{
			get {return (string)fields[CAGE7MESSAGE1];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE7MESSAGE1] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge7Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE7MESSAGE1] = value;
			}
		}
		public string cAge7Message2 
		{
			get {return (string)fields[CAGE7MESSAGE2];}
			set 
			{
				if(value == null) 
				{
					fields[CAGE7MESSAGE2] = string.Empty;
					return;
				}		
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge7Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				fields[CAGE7MESSAGE2] = value;
			}
		}
		/// <summary>
		/// This column's name is the one handed to the base class as branchIDFieldName. Unlike the
		/// other audit columns, it has a setter.
		/// </summary>
		public int _etblTerms_iBranchID 
		{
			get {return (int)fields[_ETBLTERMS_IBRANCHID];}
			set {fields[_ETBLTERMS_IBRANCHID] = value;}
		}
		/// <summary>
		/// The created and modified properties have getters only, so they can be read after Get but
		/// not assigned through this class. The date ones map DBNull to Defaults.NullDate like the
		/// other date properties.
		/// </summary>
		public DateTime _etblTerms_dCreatedDate 
		{
			get 
			{
				if(fields[_ETBLTERMS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLTERMS_DCREATEDDATE];
			}
		}
		public DateTime _etblTerms_dModifiedDate 
		{
			get 
			{
				if(fields[_ETBLTERMS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLTERMS_DMODIFIEDDATE];
			}
		}
		public int _etblTerms_iCreatedBranchID 
		{
			get {return (int)fields[_ETBLTERMS_ICREATEDBRANCHID];}
		}
		public int _etblTerms_iModifiedBranchID 
		{
			get {return (int)fields[_ETBLTERMS_IMODIFIEDBRANCHID];}
		}
		public int _etblTerms_iCreatedAgentID 
		{
			get {return (int)fields[_ETBLTERMS_ICREATEDAGENTID];}
		}
		public int _etblTerms_iModifiedAgentID 
		{
			get {return (int)fields[_ETBLTERMS_IMODIFIEDAGENTID];}
		}
		#endregion
		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies references, so the copy would otherwise share fieldManager with
		/// the original. The copy is given a cloned manager, and mapFieldManager is then run on the
		/// copy with that new manager in place.
		/// </summary>
		public override object Clone()
		{
			DBAgingTerm clonedAgingTerm = MemberwiseClone() as DBAgingTerm;
			clonedAgingTerm.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clonedAgingTerm.mapFieldManager();
			return clonedAgingTerm;
		}
		#endregion
	}
}
