/*
 * Maps one row of the WhseMst table onto a field set held by the base record class, and moves it
 * to and from SQL Server. The constructor declares every column with a default. The static
 * GetRecord and the Get overloads fill those fields from a single-row query, and the properties
 * read and check them in memory. Insert, Update and Delete build parameterised statements from the
 * writable, modified or read-only field lists, so which columns are written depends on how each
 * field was declared. Every command uses the shared connection, opens it when it is closed, and
 * joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Maps a record to the WhseMst table in the database and vice versa.
	/// </summary>
	internal class DBWhseMst: RecordWrapperBase, ICacheable
	{
		public DBWhseMst()
		{
			// A new record starts with every column declared and set to its default: strings
			// empty, ints 0, bits false and dates Defaults.NullDate. Insert and the property
			// getters rely on these types, because each getter casts straight to int, string, bool
			// or DateTime.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseMst");
			fieldManager.Declare(WHSELINK, 0);
			fieldManager.Declare(CODE, String.Empty);
			fieldManager.Declare(NAME, String.Empty);
			fieldManager.Declare(KNOWNAS, String.Empty);
			fieldManager.Declare(ADDRESS1, String.Empty);
			fieldManager.Declare(ADDRESS2, String.Empty);
			fieldManager.Declare(ADDRESS3, String.Empty);
			fieldManager.Declare(POSTCODE, String.Empty);
			fieldManager.Declare(TEL, String.Empty);
			fieldManager.Declare(MANAGER, String.Empty);
			fieldManager.Declare(BANKLINK, 0);
			fieldManager.Declare(BRANCHCODE, String.Empty);
			fieldManager.Declare(BANKACCNUM, String.Empty);
			fieldManager.Declare(BANKACCTYPE, String.Empty);
			fieldManager.Declare(EMAIL, String.Empty);
			fieldManager.Declare(MODEMTEL, String.Empty);
			fieldManager.Declare(DEFAULTWHSE, false);
			fieldManager.Declare(ADDNEWSTOCK, false);
			// Date columns default to Defaults.NullDate rather than a real date. Insert and Update
			// turn that value into SQL NULL, and the date getters turn DBNull back into it, so
			// NullDate stands for "no date" on both sides.
			fieldManager.Declare(DWAREHOUSETIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IWHSETYPEID, 0);
			fieldManager.Declare(BALLOWTOBUYINTO, false);
			fieldManager.Declare(BALLOWTOSELLFROM, false);
			fieldManager.Declare(BALLOWNEGSTOCK, false);
			fieldManager.Declare(IDEFAULTITEMGROUPID, 0);
			fieldManager.Declare(BALLOWMULTIBINLOCATIONS, false);
			fieldManager.Declare(WHSEMST_IBRANCHID, 0);
			fieldManager.Declare(WHSEMST_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(WHSEMST_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(WHSEMST_ICREATEDBRANCHID, 0);
			fieldManager.Declare(WHSEMST_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(WHSEMST_ICREATEDAGENTID, 0);
			fieldManager.Declare(WHSEMST_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BUSEDEFAULTBINLEVELS, false);
			fieldManager.Declare(IDEFAULTWHSESALESBINID, 0);
			fieldManager.Declare(IDEFAULTWHSEPURCHASEBINID, 0);
			// WhseLink is declared a second time with the extra true argument. The WhseLink
			// property and Delete go through readOnlyFields, so the key is reached through that
			// collection.
			fieldManager.Declare(WHSELINK, 0, true);
			// The base class gets the table name and the branch column here, so base-class code
			// can work on WhseMst without knowing its columns.
			tableName = TABLENAME;
			branchIDFieldName = WHSEMST_IBRANCHID;
		}
		//Static methods
		///<summary>
		/// Gets a single record from the WhseMst table using WhseLink.
		///</summary>
		/// <param name="whseLink">Mapped database field: INT</param>
		public static DBWhseMst GetRecord(int whseLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseMst from PK");
			// A key of 0 is rejected before any query runs, so the caller gets a clear exception
			// instead of a "not found" error from the database.
			if (whseLink == 0) throw new EvolutionDatabaseException("Cannot instantiate WhseMst with whseLink == 0");
			DBWhseMst retVal = new DBWhseMst();
			// Get fills the new instance in place, and any failure to find the row escapes from
			// here, so GetRecord never returns an empty record.
			retVal.Get(whseLink);
			return retVal;
		}
		
		// Instance methods

		///<summary>
		/// Populates the record using value of the Primary Key
		///</summary>
		///<param name="whseLink">Mapped database field: INT</param>
		///<remarks>
		///Because you are supplying the primary key the call will simply get the item you expect or raise an error if it doesn't exist (which is good because then you know you have a problem).
		///</remarks>
		public override void Get(int whseLink)
		{
			string criteria = null;
			
			// For whseLink 7 the criteria become "WhseLink = 7" wrapped in line breaks and tabs.
			// SQL ignores that whitespace, and the not-found message trims it away.
			criteria = String.Format("\r\n\t\t\t\tWhseLink = {0} \r\n\t\t\t", whseLink);
			Get(criteria);
		}
		/// <summary>
		/// Directly executes the specified SQL against the database and attempts to map the results (which must containg all the fields of the WhseMst table).
		/// </summary>
		/// <remarks>
		/// The WHERE clause defines the record to retrieve. Do not include the WHERE keyword.
		/// </remarks>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command text ends in "where " and the caller's criteria are appended as is. The
			// criteria must be a complete condition without the WHERE keyword, and "top 1" means
			// only the first matching row is read.
			SqlCommand dbCommand = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Empty or null criteria would leave the statement ending in "where", so they are
			// refused before the connection is touched.
			if (criteria == null || criteria.Length == 0) throw new EvolutionException("Cannot retrieve WhseMst record without criteria");
			dbCommand.CommandText += criteria;
			if (dbConn == null) throw new EvolutionDatabaseException("Record (WhseMst) cannot be retrieved: database connection has not been initialised.");
			// The connection is shared through RecordWrapperBase and is opened only when closed.
			// It is left open afterwards for later commands.
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			
			// Every command joins the ambient transaction when one exists. Without this, the
			// command would run outside the work the caller has started on the same connection.
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
			// A missing row is reported as an exception, not as an empty record. The reader is
			// closed before the throw so the shared connection is free for the next command.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("WhseMst record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				// readFields maps the columns of the current row into the field set. This is why
				// the query selects every column of WhseMst.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// Returns the WhseLink of the first WhseMst record matching a Where clause without the WHERE keyword, or -1 if none is found.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// The filter-only form passes empty joins and order, so neither a join clause nor an
			// ORDER BY is added.
			return GetID(String.Empty, criteria, String.Empty);
		}
		/// <summary>
		/// Returns the WhseLink of the first WhseMst record matching the joins, filters and order, or -1 if none is found.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased "core", so joins, filters and order can use core.Column to tell
			// WhseMst columns apart from joined ones. The WHERE and ORDER BY keywords are added
			// only when their strings are non-empty. For example, filters "core.Code = @x" with no
			// order give "select top 1 WhseLink from [WhseMst] core  where core.Code = @x". Null
			// joins add nothing, but null filters or order throw on .Length.
			SqlCommand dbCommand = new SqlCommand("select top 1 " + WHSELINK + " from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters :
				string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;			
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object result = null;
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			result = dbCommand.ExecuteScalar();
			// ExecuteScalar returns null when the query finds no rows, which becomes -1. Callers
			// must check for -1 rather than 0.
			if (result == null)
			{
				return -1;
			}
			// The result is unboxed straight to int, which holds because WhseLink is an Int
			// column.
			return (int)result;
		}
		/// <summary>
		/// Returns a DataTable of WhseMst records, given joins and a Where clause without the WHERE keyword.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// No order is passed, so there is no ORDER BY and the row order is left to the server.
			return List(joins, filters, String.Empty);
		}
		/// <summary>
		/// Returns a DataTable of WhseMst records, given a Where clause without the WHERE keyword.
		/// </summary>
		/// <remarks>Includes only the WhseMst columns (selects all columns from WhseMst) but not any linked fields.</remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Only WhseMst columns are selected, through "select core.*" on the aliased table. Columns
			// from the joined tables are not returned.
			SqlCommand dbCommand = new SqlCommand("select core.* from [" + TABLENAME + "] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;			
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable dbTable = new DataTable();
			dbAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, so no explicit
			// Open is needed here. The table gets one column per WhseMst column.
			dbAdapter.Fill(dbTable);
			return dbTable;
		}
		///<summary>
		/// Inserts WhseMst into the database.
		///</summary>
		///<remarks>
		///Updates the instance with any changes that the database might apply, such as Autonumbering columns.
		///</remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
			// The column list and the values list come from the same writableFields collection in
			// the same order. This keeps column n paired with parameter @n.
			sqlBuilder.Append("insert into [" + TABLENAME + "] (\n");
			bool first = true;
			foreach (string fld in writableFields.FieldNames)
			{
				// The first entry gets a space and each later one a leading comma, so the list
				// never starts or ends with a stray comma.
				if (first) sqlBuilder.Append("\t ");
				else
					sqlBuilder.Append("\t,");
				sqlBuilder.Append(fld + "\n");
				first = false;
			}
			sqlBuilder.Append(")\nvalues (\n");
			first = true;
			foreach (string param in writableFields.FieldNames)
			{
				if (first) sqlBuilder.Append("\t @");
				else
					sqlBuilder.Append("\t,@");
				sqlBuilder.Append(param + "\n");
				first = false;
			}
			// scope_identity() returns the identity made by this insert within this scope, so
			// triggers that insert elsewhere do not affect the value read back.
			sqlBuilder.Append(")\nselect scope_identity() ");
			dbCommand.CommandText = sqlBuilder.ToString();			
			foreach (string fldName in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull, so an unset date
				// becomes NULL in the table rather than a literal placeholder date.
				if (fields[fldName] is DateTime && (DateTime)fields[fldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fldName, DBNull.Value);
				else	
					dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
			}
			if (dbConn == null) throw new EvolutionDatabaseException("Record (WhseMst) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast. The new key is written into rawFields so this instance refers to the row just
			// created.
			rawFields[WHSELINK] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}
		///<summary>
		/// Updates WhseMst in the database.
		///</summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating WhseMst");
			// Check whether there is anything to update
			if (modifiedFields.Count == 0) return;
			// This method reads its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			
			System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
			sqlBuilder.Append("update [" + TABLENAME + "] set\n");
			bool first = true;
			// Only the changed columns appear in the SET list. For example, changing Name and Tel
			// gives "set Name = @Name, Tel = @Tel", so other columns are left as they are in the
			// row.
			foreach (string fld in modifiedFields.FieldNames)
			{
				if (first) sqlBuilder.Append("\t ");
				else
					sqlBuilder.Append("\t,");
				sqlBuilder.Append(fld + " = @" + fld + "\n");
				first = false;
			}
			
			sqlBuilder.Append("where ");
			// The row is found by its key, so WhseLink must hold the key of an existing row before
			// Update is called.
			sqlBuilder.Append(WHSELINK + " = @" + WHSELINK + "\n");

			dbCommand.CommandText = sqlBuilder.ToString();

			foreach (string fldName in modifiedFields.FieldNames)
			{
				// The same NullDate-to-NULL rule as in Insert applies to changed date columns.
				if (fields[fldName] is DateTime && (DateTime)fields[fldName] == Defaults.NullDate)
					dbCommand.Parameters.AddWithValue("@" + fldName, DBNull.Value);
				else	
					dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
			}

			// The key parameter is added on its own because WhseLink is not expected among the
			// modified fields. If it were, @WhseLink would be added twice.
			dbCommand.Parameters.AddWithValue("@WhseLink", fields[WHSELINK]);
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			
			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// and not executed, so no row count is checked in that mode.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
				if (dbCommand.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row had this key, and this is reported as an error
				// rather than ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
			
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			
			System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
			// The WHERE clause matches every field in readOnlyFields, joined by "and".
			sqlBuilder.Append("delete from [" + TABLENAME + "]" + " where ");
			bool first = true;
			// With WhseLink as the only read-only field, the statement becomes "delete from
			// [WhseMst] where WhseLink = @WhseLink".
			foreach (string fld in readOnlyFields.FieldNames)
			{
				if (!first) sqlBuilder.Append("\n\t and ");
				sqlBuilder.Append(fld + " = @" + fld + "\n");
				first = false;
			}
				
			dbCommand.CommandText = sqlBuilder.ToString();
			foreach (string fldName in readOnlyFields.FieldNames)
			{
				// Read-only values are passed as they are, without the NullDate-to-NULL step used
				// by Insert and Update.
				dbCommand.Parameters.AddWithValue("@" + fldName, fields[fldName]);
			}
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// As in Update, stream mode records the command instead of running it, and zero
			// deleted rows raises an error.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
				if (dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		///<summary>
		/// Deletes from the WhseMst table, given the WhseLink primary key.
		///</summary>
		///<remarks>
		///	It is not necessary to set any further criteria. Because you are supplying the primary key, the call will simply delete the item you expect to be deleted. If the record no longer exists an error will be raised to this effect.
		///</remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int whseLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseMst");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConn);
			// The table and key names are written directly into the text here rather than taken
			// from TABLENAME and WHSELINK, so a rename must change this statement as well.
			dbCommand.CommandText = @"delete from [WhseMst] 
				where WhseLink = @WhseLink ";
			// Unlike GetRecord, a key of 0 is not refused here. It reaches the database and ends
			// in the "No records affected" error.
			dbCommand.Parameters.AddWithValue("@WhseLink", whseLink);
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction !=null) dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;	
			
			// This uses the same stream-or-execute choice and zero-row check as the instance
			// Delete.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCommand);
			else
				if (dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		//Properties
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseLink
		{
			get
			{
				// The key is read through readOnlyFields, the collection that Delete uses to build
				// its WHERE clause.
				return (int)readOnlyFields[WHSELINK];
			}
			set
			{
				// Setting the key changes which row Update and Delete target. It does not move or
				// rename the stored row.
				readOnlyFields[WHSELINK] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (20)
		///</summary>
		public string Code
		{
			get
			{
				return (string)fields[CODE];
			}
			// Every string setter follows the same pattern: null is stored as an empty string, and
			// a value longer than the column width throws before anything is stored, so the old
			// value stays. For example, a 21-character Code throws, while a 20-character one is
			// kept.
			set
			{
				if (value == null)
				{
					fields[CODE] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'WhseMst' accepts a maximum character length of 20.");
				fields[CODE] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (50)
		///</summary>
		public string Name
		{
			get
			{
				return (string)fields[NAME];
			}
			set
			{
				if (value == null)
				{
					fields[NAME] = string.Empty;
					return;
				}
				// Name allows 50 characters, matching its VarChar (50) column, so the database
				// never truncates the value or rejects it.
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Name' in table 'WhseMst' accepts a maximum character length of 50.");
				fields[NAME] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (50)
		///</summary>
		public string KnownAs
		{
			get
			{
				return (string)fields[KNOWNAS];
			}
			set
			{
				if (value == null)
				{
					fields[KNOWNAS] = string.Empty;
					return;
				}
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'KnownAs' in table 'WhseMst' accepts a maximum character length of 50.");
				fields[KNOWNAS] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (40)
		///</summary>
		public string Address1
		{
			get
			{
				return (string)fields[ADDRESS1];
			}
			set
			{
				if (value == null)
				{
					fields[ADDRESS1] = string.Empty;
					return;
				}
				// The three address lines each allow 40 characters and are checked on their own,
				// not as a combined length.
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'WhseMst' accepts a maximum character length of 40.");
				fields[ADDRESS1] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (40)
		///</summary>
		public string Address2
		{
			get
			{
				return (string)fields[ADDRESS2];
			}
			set
			{
				if (value == null)
				{
					fields[ADDRESS2] = string.Empty;
					return;
				}
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'WhseMst' accepts a maximum character length of 40.");
				fields[ADDRESS2] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (40)
		///</summary>
		public string Address3
		{
			get
			{
				return (string)fields[ADDRESS3];
			}
			set
			{
				if (value == null)
				{
					fields[ADDRESS3] = string.Empty;
					return;
				}
				if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'WhseMst' accepts a maximum character length of 40.");
				fields[ADDRESS3] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (15)
		///</summary>
		public string PostCode
		{
			get
			{
				return (string)fields[POSTCODE];
			}
			set
			{
				if (value == null)
				{
					fields[POSTCODE] = string.Empty;
					return;
				}
				// PostCode, Tel and ModemTel share the 15-character limit of their columns.
				if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PostCode' in table 'WhseMst' accepts a maximum character length of 15.");
				fields[POSTCODE] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (15)
		///</summary>
		public string Tel
		{
			get
			{
				return (string)fields[TEL];
			}
			set
			{
				if (value == null)
				{
					fields[TEL] = string.Empty;
					return;
				}
				if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Tel' in table 'WhseMst' accepts a maximum character length of 15.");
				fields[TEL] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (30)
		///</summary>
		public string Manager
		{
			get
			{
				return (string)fields[MANAGER];
			}
			set
			{
				if (value == null)
				{
					fields[MANAGER] = string.Empty;
					return;
				}
				// Manager, BranchCode, BankAccNum and BankAccType each allow 30 characters.
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Manager' in table 'WhseMst' accepts a maximum character length of 30.");
				fields[MANAGER] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int BankLink
		{
			get
			{
				return (int)fields[BANKLINK];
			}
			// Int and bit setters store the value as given, with no range check.
			set
			{
				fields[BANKLINK] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (30)
		///</summary>
		public string BranchCode
		{
			get
			{
				return (string)fields[BRANCHCODE];
			}
			set
			{
				if (value == null)
				{
					fields[BRANCHCODE] = string.Empty;
					return;
				}
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BranchCode' in table 'WhseMst' accepts a maximum character length of 30.");
				fields[BRANCHCODE] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (30)
		///</summary>
		public string BankAccNum
		{
			get
			{
				return (string)fields[BANKACCNUM];
			}
			set
			{
				if (value == null)
				{
					fields[BANKACCNUM] = string.Empty;
					return;
				}
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccNum' in table 'WhseMst' accepts a maximum character length of 30.");
				fields[BANKACCNUM] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (30)
		///</summary>
		public string BankAccType
		{
			get
			{
				return (string)fields[BANKACCTYPE];
			}
			set
			{
				if (value == null)
				{
					fields[BANKACCTYPE] = string.Empty;
					return;
				}
				if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankAccType' in table 'WhseMst' accepts a maximum character length of 30.");
				fields[BANKACCTYPE] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (60)
		///</summary>
		public string EMail
		{
			get
			{
				return (string)fields[EMAIL];
			}
			set
			{
				if (value == null)
				{
					fields[EMAIL] = string.Empty;
					return;
				}
				// EMail allows 60 characters. Only the length is checked, not the format.
				if (value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'EMail' in table 'WhseMst' accepts a maximum character length of 60.");
				fields[EMAIL] = value;
			}
		}
		///<summary>
		/// Mapped database field: VarChar (15)
		///</summary>
		public string ModemTel
		{
			get
			{
				return (string)fields[MODEMTEL];
			}
			set
			{
				if (value == null)
				{
					fields[MODEMTEL] = string.Empty;
					return;
				}
				if (value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ModemTel' in table 'WhseMst' accepts a maximum character length of 15.");
				fields[MODEMTEL] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool DefaultWhse
		{
			get
			{
				return (bool)fields[DEFAULTWHSE];
			}
			set
			{
				fields[DEFAULTWHSE] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool AddNewStock
		{
			get
			{
				return (bool)fields[ADDNEWSTOCK];
			}
			set
			{
				fields[ADDNEWSTOCK] = value;
			}
		}
		///<summary>
		/// Mapped database field: DateTime
		///</summary>
		public DateTime dWarehouseTimeStamp
		{
			get
			{
				// A NULL read from the database comes back as Defaults.NullDate, so callers
				// compare against NullDate instead of testing for DBNull.
				if (fields[DWAREHOUSETIMESTAMP] == DBNull.Value) return Defaults.NullDate; 
				return (DateTime)fields[DWAREHOUSETIMESTAMP];
			}
			set
			{
				// Storing Defaults.NullDate here makes Insert or Update write NULL to the column.
				fields[DWAREHOUSETIMESTAMP] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int iWhseTypeID
		{
			get
			{
				return (int)fields[IWHSETYPEID];
			}
			set
			{
				fields[IWHSETYPEID] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool bAllowToBuyInto
		{
			get
			{
				return (bool)fields[BALLOWTOBUYINTO];
			}
			set
			{
				fields[BALLOWTOBUYINTO] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool bAllowToSellFrom
		{
			get
			{
				return (bool)fields[BALLOWTOSELLFROM];
			}
			set
			{
				fields[BALLOWTOSELLFROM] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool bAllowNegStock
		{
			get
			{
				return (bool)fields[BALLOWNEGSTOCK];
			}
			set
			{
				fields[BALLOWNEGSTOCK] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int iDefaultItemGroupID
		{
			get
			{
				return (int)fields[IDEFAULTITEMGROUPID];
			}
			set
			{
				fields[IDEFAULTITEMGROUPID] = value;
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool bAllowMultiBinLocations
		{
			get
			{
				return (bool)fields[BALLOWMULTIBINLOCATIONS];
			}
			set
			{
				fields[BALLOWMULTIBINLOCATIONS] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseMst_iBranchID
		{
			get
			{
				return (int)fields[WHSEMST_IBRANCHID];
			}
			set
			{
				fields[WHSEMST_IBRANCHID] = value;
			}
		}
		///<summary>
		/// Mapped database field: DateTime
		///</summary>
		public DateTime WhseMst_dCreatedDate
		{
			// The created and modified dates, branch IDs and agent IDs have getters only, so this
			// class reads them but never sets them through a property.
			get
			{
				// The same DBNull-to-NullDate mapping as dWarehouseTimeStamp applies to both audit
				// dates.
				if (fields[WHSEMST_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; 
				return (DateTime)fields[WHSEMST_DCREATEDDATE];
			}
		}
		///<summary>
		/// Mapped database field: DateTime
		///</summary>
		public DateTime WhseMst_dModifiedDate
		{
			get
			{
				if (fields[WHSEMST_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; 
				return (DateTime)fields[WHSEMST_DMODIFIEDDATE];
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseMst_iCreatedBranchID
		{
			get
			{
				// The audit ID getters unbox to int directly, so they depend on the field holding
				// an int rather than DBNull.
				return (int)fields[WHSEMST_ICREATEDBRANCHID];
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseMst_iModifiedBranchID
		{
			get
			{
				return (int)fields[WHSEMST_IMODIFIEDBRANCHID];
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseMst_iCreatedAgentID
		{
			get
			{
				return (int)fields[WHSEMST_ICREATEDAGENTID];
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int WhseMst_iModifiedAgentID
		{
			get
			{
				return (int)fields[WHSEMST_IMODIFIEDAGENTID];
			}
		}
		///<summary>
		/// Mapped database field: Bit
		///</summary>
		public bool bUseDefaultBinLevels
		{
			get
			{
				return (bool)fields[BUSEDEFAULTBINLEVELS];
			}
			set
			{
				fields[BUSEDEFAULTBINLEVELS] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int iDefaultWhseSalesBinID
		{
			get
			{
				return (int)fields[IDEFAULTWHSESALESBINID];
			}
			set
			{
				fields[IDEFAULTWHSESALESBINID] = value;
			}
		}
		///<summary>
		/// Mapped database field: Int
		///</summary>
		public int iDefaultWhsePurchaseBinID
		{
			get
			{
				return (int)fields[IDEFAULTWHSEPURCHASEBINID];
			}
			set
			{
				fields[IDEFAULTWHSEPURCHASEBINID] = value;
			}
		}
		/// <summary>
		/// MemberwiseClone copies the reference to the field manager. Without the replacement
		/// below, the clone and the original would share one field set, and a change to either
		/// would show in both.
		/// </summary>
		public override object Clone()
		{
			DBWhseMst clone = (DBWhseMst)this.MemberwiseClone();
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs on the clone after its own field manager is in place, so the
			// clone works on the copied field set rather than the original's.
			clone.mapFieldManager();
			return clone;
		}
		/// <summary>
		/// These names are used as SQL column names, as parameter names after "@" and as keys into
		/// the field collections. Changing one changes all three, so each must match the table
		/// column exactly.
		/// </summary>
		public const string TABLENAME = "WhseMst";
		public const string WHSELINK = "WhseLink";
		public const string CODE = "Code";
		public const string NAME = "Name";
		public const string KNOWNAS = "KnownAs";
		public const string ADDRESS1 = "Address1";
		public const string ADDRESS2 = "Address2";
		public const string ADDRESS3 = "Address3";
		public const string POSTCODE = "PostCode";
		public const string TEL = "Tel";
		public const string MANAGER = "Manager";
		public const string BANKLINK = "BankLink";
		public const string BRANCHCODE = "BranchCode";
		public const string BANKACCNUM = "BankAccNum";
		public const string BANKACCTYPE = "BankAccType";
		public const string EMAIL = "EMail";
		public const string MODEMTEL = "ModemTel";
		public const string DEFAULTWHSE = "DefaultWhse";
		public const string ADDNEWSTOCK = "AddNewStock";
		public const string DWAREHOUSETIMESTAMP = "dWarehouseTimeStamp";
		public const string IWHSETYPEID = "iWhseTypeID";
		public const string BALLOWTOBUYINTO = "bAllowToBuyInto";
		public const string BALLOWTOSELLFROM = "bAllowToSellFrom";
		public const string BALLOWNEGSTOCK = "bAllowNegStock";
		public const string IDEFAULTITEMGROUPID = "iDefaultItemGroupID";
		public const string BALLOWMULTIBINLOCATIONS = "bAllowMultiBinLocations";
		public const string WHSEMST_IBRANCHID = "WhseMst_iBranchID";
		public const string WHSEMST_DCREATEDDATE = "WhseMst_dCreatedDate";
		public const string WHSEMST_DMODIFIEDDATE = "WhseMst_dModifiedDate";
		public const string WHSEMST_ICREATEDBRANCHID = "WhseMst_iCreatedBranchID";
		public const string WHSEMST_IMODIFIEDBRANCHID = "WhseMst_iModifiedBranchID";
		public const string WHSEMST_ICREATEDAGENTID = "WhseMst_iCreatedAgentID";
		public const string WHSEMST_IMODIFIEDAGENTID = "WhseMst_iModifiedAgentID";
		public const string BUSEDEFAULTBINLEVELS = "bUseDefaultBinLevels";
		public const string IDEFAULTWHSESALESBINID = "iDefaultWhseSalesBinID";
		public const string IDEFAULTWHSEPURCHASEBINID = "iDefaultWhsePurchaseBinID";
	}
}
