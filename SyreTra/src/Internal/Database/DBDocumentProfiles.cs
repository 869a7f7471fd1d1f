/*
 * Wraps rows of the _etblDocProfiles SQL Server table as record objects that can be loaded,
 * listed, inserted, updated and deleted. The constructor declares every column with a default
 * value in the inherited field manager. The property accessors read and write those values through
 * the base class's field collections. Each data method builds SQL text, binds parameters and opens
 * the shared connection if it is closed. When DatabaseContext.DBTransaction is set, the method
 * enlists its command in that transaction before running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// One instance holds one row. The column-name constants below are used both as keys into the
	/// inherited field collections and as SQL column names when statements are built.
	/// </summary>
	internal class DBDocumentProfiles : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblDocProfiles";
		public const string IDDOCPROFILES = "idDocProfiles";
		public const string CCODE = "cCode";
		public const string CDESCRIPTION = "cDescription";
		public const string BACTIVE = "bActive";
		public const string IDOCTYPE = "iDocType";
		public const string IDOCSUBTYPE = "iDocSubType";
		public const string BUSEDEFAULTS = "bUseDefaults";
		public const string BAUTONUM = "bAutoNum";
		public const string INEXTAUTONUM = "iNextAutoNum";
		public const string IAUTONUMPADLENGTH = "iAutoNumPadLength";
		public const string CAUTONUMPREFIX = "cAutoNumPrefix";
		public const string BUNIQUENUM = "bUniqueNum";
		public const string IDOCTRCODEID = "iDocTrCodeID";
		public const string IDOCHOMELAYOUTID = "iDocHomeLayoutID";
		public const string BDOCHOMELAYOUTPROMPT = "bDocHomeLayoutPrompt";
		public const string IDOCFOREIGNLAYOUTID = "iDocForeignLayoutID";
		public const string BDOCFOREIGNLAYOUTPROMPT = "bDocForeignLayoutPrompt";
		public const string IEXCLUSIVEDOC = "iExclusiveDoc";
		public const string ITAXPERDOC = "iTaxPerDoc";
		public const string BHASBEENUSED = "bHasBeenUsed";
		public const string BISUSERLAYOUT = "bIsUserLayout";
		public const string BISUSERFOREIGNLAYOUT = "bIsUserForeignLayout";
		public const string IDOCHOMEEMAILLAYOUTID = "iDocHomeEmailLayoutID";
		public const string BDOCHOMEEMAILLAYOUTPROMPT = "bDocHomeEmailLayoutPrompt";
		public const string BISUSEREMAILLAYOUT = "bIsUserEmailLayout";
		public const string IDOCFOREIGNEMAILLAYOUTID = "iDocForeignEmailLayoutID";
		public const string BDOCFOREIGNEMAILLAYOUTPROMPT = "bDocForeignEmailLayoutPrompt";
		public const string BISUSERFOREIGNEMAILLAYOUT = "bIsUserForeignEmailLayout";
		public const string _ETBLDOCPROFILES_IBRANCHID = "_etblDocProfiles_iBranchID";
		public const string _ETBLDOCPROFILES_DCREATEDDATE = "_etblDocProfiles_dCreatedDate";
		public const string _ETBLDOCPROFILES_DMODIFIEDDATE = "_etblDocProfiles_dModifiedDate";
		public const string _ETBLDOCPROFILES_ICREATEDBRANCHID = "_etblDocProfiles_iCreatedBranchID";
		public const string _ETBLDOCPROFILES_IMODIFIEDBRANCHID = "_etblDocProfiles_iModifiedBranchID";
		public const string _ETBLDOCPROFILES_ICREATEDAGENTID = "_etblDocProfiles_iCreatedAgentID";
		public const string _ETBLDOCPROFILES_IMODIFIEDAGENTID = "_etblDocProfiles_iModifiedAgentID";
		/// <summary>
		/// Declares each column with a typed default: 0 for ints, empty string for text, false for
		/// flags and Defaults.NullDate for the audit dates. A new unsaved record therefore reads
		/// back these defaults rather than failing on a missing key.
		/// </summary>
		public DBDocumentProfiles() :
			base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocumentProfiles");
			this.fieldManager.Declare(DBDocumentProfiles.IDDOCPROFILES, 0);
			this.fieldManager.Declare(DBDocumentProfiles.CCODE, string.Empty);
			this.fieldManager.Declare(DBDocumentProfiles.CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(DBDocumentProfiles.BACTIVE, false);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCTYPE, 0);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCSUBTYPE, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BUSEDEFAULTS, false);
			this.fieldManager.Declare(DBDocumentProfiles.BAUTONUM, false);
			this.fieldManager.Declare(DBDocumentProfiles.INEXTAUTONUM, 0);
			this.fieldManager.Declare(DBDocumentProfiles.IAUTONUMPADLENGTH, 0);
			this.fieldManager.Declare(DBDocumentProfiles.CAUTONUMPREFIX, string.Empty);
			this.fieldManager.Declare(DBDocumentProfiles.BUNIQUENUM, false);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCTRCODEID, 0);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCHOMELAYOUTID, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BDOCHOMELAYOUTPROMPT, false);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCFOREIGNLAYOUTID, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BDOCFOREIGNLAYOUTPROMPT, false);
			this.fieldManager.Declare(DBDocumentProfiles.IEXCLUSIVEDOC, 0);
			this.fieldManager.Declare(DBDocumentProfiles.ITAXPERDOC, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BHASBEENUSED, false);
			this.fieldManager.Declare(DBDocumentProfiles.BISUSERLAYOUT, false);
			this.fieldManager.Declare(DBDocumentProfiles.BISUSERFOREIGNLAYOUT, false);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCHOMEEMAILLAYOUTID, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BDOCHOMEEMAILLAYOUTPROMPT, false);
			this.fieldManager.Declare(DBDocumentProfiles.BISUSEREMAILLAYOUT, false);
			this.fieldManager.Declare(DBDocumentProfiles.IDOCFOREIGNEMAILLAYOUTID, 0);
			this.fieldManager.Declare(DBDocumentProfiles.BDOCFOREIGNEMAILLAYOUTPROMPT, false);
			this.fieldManager.Declare(DBDocumentProfiles.BISUSERFOREIGNEMAILLAYOUT, false);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_IBRANCHID, 0);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(DBDocumentProfiles._ETBLDOCPROFILES_IMODIFIEDAGENTID, 0);
			// The key column is declared a second time with an extra true argument. The
			// idDocProfiles property and the instance Delete both read the key from
			// readOnlyFields.
			this.fieldManager.Declare(DBDocumentProfiles.IDDOCPROFILES, 0, true);
			// Gives the base class the table name and the name of the branch column.
			this.tableName = DBDocumentProfiles.TABLENAME;
			this.branchIDFieldName = _ETBLDOCPROFILES_IBRANCHID;
		}

		/// <summary>
		/// A key of 0 is rejected before any query runs. Any other key is loaded through Get(int),
		/// which throws if no row matches.
		/// </summary>
		public static DBDocumentProfiles GetRecord(int idDocProfiles)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocumentProfiles from PK");
			if (idDocProfiles == 0)
				throw new EvolutionDatabaseException("Cannot instantiate DocumentProfiles with idDocProfiles == 0");
			DBDocumentProfiles rec = new DBDocumentProfiles();
			rec.Get(idDocProfiles);
			return rec;
		}

		/// <summary>
		/// Turns the key into a criteria string, for example 5 becomes "idDocProfiles = 5"
		/// surrounded by whitespace. It then delegates to Get(string), so the lookup and the
		/// not-found handling live in one place.
		/// </summary>
		public override void Get(int idDocProfiles)
		{
			string criteria = null;
			criteria = String.Format(@"
				idDocProfiles = {0} 
			", idDocProfiles);

			this.Get(criteria);
		}

		/// <summary>
		/// Loads the first row matching a raw SQL criteria fragment into this instance. The
		/// criteria is appended verbatim after "where", so it must be a complete, valid predicate
		/// on the table's columns.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdGet = new SqlCommand("select top 1 * from [_etblDocProfiles] where ", 
				dbConn);
			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The emptiness check comes before the text is appended; an empty criteria would leave
			// the statement ending in a bare "where".
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblDocProfiles record without criteria");
			cmdGet.CommandText += criteria;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblDocProfiles) cannot be retrieved: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// An open SqlTransaction on the connection requires every command on it to carry that
			// transaction, otherwise ADO.NET refuses to execute the command.
			if (DatabaseContext.DBTransaction != null)
				cmdGet.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader reader = cmdGet.ExecuteReader(CommandBehavior.SingleRow);
			// With no row, the reader is closed before throwing so the shared connection is not
			// left with an open reader. The message shows the trimmed criteria.
			if (!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("DocumentProfiles record with '{0}' was not found.",
					criteria.Trim());
			}
			// Only the first row is read; readFields copies its columns into this instance. The
			// finally block closes the reader even if readFields throws.
			try 
			{
				reader.Read();
				this.readFields(reader);
			} 
			finally 
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Shorthand for the three-argument overload with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 if none matches. The table is aliased
		/// "core" so joins and filters can qualify its columns. For example, filters "core.cCode =
		/// 'INV'" with empty joins and order gives "select top 1 idDocProfiles from
		/// [_etblDocProfiles] core where core.cCode = 'INV'". Each part is concatenated as given,
		/// and only the where and order-by keywords are added when their parts are non-empty.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdGetID = new SqlCommand("select top 1 idDocProfiles from [_etblDocProfiles] core " + joins 
				+ (filters.Length > 0 ? 
				" where " + filters : 
				String.Empty) 
				+ (order.Length > 0 ?
				" order by " + order :
				String.Empty), 
				dbConn);
			cmdGetID.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object id = null;
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmdGetID.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no rows, which is mapped to -1
			// below.
			id = cmdGetID.ExecuteScalar();
			if (id == null) 
			{
				return -1;
			} 
			else 
			{
				return (int)id;
			}
		}

		/// <summary>
		/// Same as the three-argument List with no order-by clause.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Returns every matching row as a DataTable. It builds the query the same way as GetID,
		/// with the "core" alias, but selects all columns and all rows. Unlike the other methods,
		/// it does not check or open the connection itself before filling.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdList = new SqlCommand("select * from [_etblDocProfiles] core " + joins 
				+ (filters.Length > 0 ? 
				" where " + filters : 
				String.Empty) 
				+ (order.Length > 0 ?
				" order by " + order :
				String.Empty), 
				dbConn);
			cmdList.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable resultTable = new DataTable();
			adapter.SelectCommand = cmdList;
			if (DatabaseContext.DBTransaction != null)
				cmdList.Transaction = DatabaseContext.DBTransaction;
			
			// SqlDataAdapter.Fill opens a closed connection for the fill and closes it again
			// afterwards.
			adapter.Fill(resultTable);
			return resultTable;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdInsert = new SqlCommand("", dbConn);
			StringBuilder insert = new StringBuilder();

			insert.Append("insert into [_etblDocProfiles] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) insert.Append("\t ");
				else insert.Append("\t,");
				insert.Append(field + "\n");
				first = false;
			}
			insert.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) insert.Append("\t @");
				else insert.Append("\t,@");
				insert.Append(field + "\n");
				first = false;
			}
			insert.Append(")\nselect scope_identity() ");

			cmdInsert.CommandText = insert.ToString();
			// Dates equal to Defaults.NullDate are sent as SQL NULL rather than as that date
			// value. All other values are bound as they are stored.
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmdInsert.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdInsert.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblDocProfiles) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmdInsert.Transaction = DatabaseContext.DBTransaction;

			cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns the identity created by this insert. Convert.ToInt32 turns
			// that value into an int, which is written into rawFields under the key column.
			rawFields[IDDOCPROFILES] = Convert.ToInt32(cmdInsert.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblDocProfiles");
			if (modifiedFields.Count == 0)
				return;
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmdUpdate = new SqlCommand(string.Empty, dbConn);
			StringBuilder update = new StringBuilder();

			update.Append("update [_etblDocProfiles] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					update.Append("\t ");
				else
					update.Append("\t,");
				update.Append(field + " = @" + field + "\n");
				first = false;
			}

			update.Append("where ");
			update.Append("idDocProfiles = @idDocProfiles\n");
			cmdUpdate.CommandText = update.ToString();
			// Applies the same NullDate-to-NULL mapping as Insert.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmdUpdate.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdUpdate.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter is bound separately from the modified fields and drives the where
			// clause.
			cmdUpdate.Parameters.AddWithValue("@idDocProfiles", fields[IDDOCPROFILES]);
			if (DatabaseContext.DBTransaction != null)
				cmdUpdate.Transaction = DatabaseContext.DBTransaction;
			cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;				
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and not executed, so no row count is checked. Otherwise,
			// zero affected rows raise an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmdUpdate);
			else if (cmdUpdate.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			StringBuilder delete = new StringBuilder();

			delete.Append("delete from [_etblDocProfiles] where ");
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
					delete.Append("\n\t and ");
				delete.Append(field + " = @" + field + "\n");
				first = false;
			}
			cmdDelete.CommandText = delete.ToString();
			// These values are bound without the NullDate mapping used by Insert and Update.
			foreach (string field in readOnlyFields.FieldNames)
			{
				cmdDelete.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;

			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Behaves like Update here: the command is either sent to the output stream or
			// executed, and zero affected rows raise an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmdDelete);
			else if (cmdDelete.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading the record first. It uses the same stream-or-execute rule
		/// and the same zero-rows exception as the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idDocProfiles)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDocProfiles");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", dbConn);
			cmdDelete.CommandText = @"delete from [_etblDocProfiles] 
				where idDocProfiles = @idDocProfiles ";
			cmdDelete.Parameters.AddWithValue("@idDocProfiles", idDocProfiles);
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;

			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmdDelete);
			else if (cmdDelete.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Backed by readOnlyFields rather than fields, unlike the other properties.
		/// </summary>
		public int idDocProfiles
		{
			get { return (int)readOnlyFields[IDDOCPROFILES]; }
			set { this.readOnlyFields[IDDOCPROFILES] = value; }
		}

		/// <summary>
		/// A null value is stored as an empty string. Values over 20 characters throw before
		/// anything is stored, and values up to 20 characters are stored by the statement that
		/// follows the length check.
		/// </summary>
		public string cCode
		{
			get { return (string)fields[CCODE]; }
			set
			{
				if (value == null)
				{
					fields[CCODE] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCode' in table '_etblDocProfiles' accepts a maximum character length of 20."); fields[CCODE] = value;
			}
		}

		/// <summary>
		/// Follows the same pattern with a 120-character limit. For example, a 121-character string
		/// throws and leaves the previous value in place.
		/// </summary>
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				if (value.Length > 120)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblDocProfiles' accepts a maximum character length of 120."); fields[CDESCRIPTION] = value;
			}
		}

		public bool bActive
		{
			get { return (bool)fields[BACTIVE]; }
			set { this.fields[BACTIVE] = value; }
		}

		public int iDocType
		{
			get { return (int)fields[IDOCTYPE]; }
			set { this.fields[IDOCTYPE] = value; }
		}

		public int iDocSubType
		{
			get { return (int)fields[IDOCSUBTYPE]; }
			set { this.fields[IDOCSUBTYPE] = value; }
		}

		public bool bUseDefaults
		{
			get { return (bool)fields[BUSEDEFAULTS]; }
			set { this.fields[BUSEDEFAULTS] = value; }
		}

		public bool bAutoNum
		{
			get { return (bool)fields[BAUTONUM]; }
			set { this.fields[BAUTONUM] = value; }
		}

		public int iNextAutoNum
		{
			get { return (int)fields[INEXTAUTONUM]; }
			set { this.fields[INEXTAUTONUM] = value; }
		}

		public int iAutoNumPadLength
		{
			get { return (int)fields[IAUTONUMPADLENGTH]; }
			set { this.fields[IAUTONUMPADLENGTH] = value; }
		}

		/// <summary>
		/// Follows the same pattern as cCode, with a 20-character limit.
		/// </summary>
		public string cAutoNumPrefix
		{
			get { return (string)fields[CAUTONUMPREFIX]; }
			set
			{
				if (value == null)
				{
					fields[CAUTONUMPREFIX] = string.Empty;
					return;
				}
				if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumPrefix' in table '_etblDocProfiles' accepts a maximum character length of 20."); fields[CAUTONUMPREFIX] = value;
			}
		}

		public bool bUniqueNum
		{
			get { return (bool)fields[BUNIQUENUM]; }
			set { this.fields[BUNIQUENUM] = value; }
		}

		public int iDocTrCodeID
		{
			get { return (int)fields[IDOCTRCODEID]; }
			set { this.fields[IDOCTRCODEID] = value; }
		}

		public int iDocHomeLayoutID
		{
			get { return (int)fields[IDOCHOMELAYOUTID]; }
			set { this.fields[IDOCHOMELAYOUTID] = value; }
		}

		public bool bDocHomeLayoutPrompt
		{
			get { return (bool)fields[BDOCHOMELAYOUTPROMPT]; }
			set { this.fields[BDOCHOMELAYOUTPROMPT] = value; }
		}

		public int iDocForeignLayoutID
		{
			get { return (int)fields[IDOCFOREIGNLAYOUTID]; }
			set { this.fields[IDOCFOREIGNLAYOUTID] = value; }
		}

		public bool bDocForeignLayoutPrompt
		{
			get { return (bool)fields[BDOCFOREIGNLAYOUTPROMPT]; }
			set { this.fields[BDOCFOREIGNLAYOUTPROMPT] = value; }
		}

		public int iExclusiveDoc
		{
			get { return (int)fields[IEXCLUSIVEDOC]; }
			set { this.fields[IEXCLUSIVEDOC] = value; }
		}

		public int iTaxPerDoc
		{
			get { return (int)fields[ITAXPERDOC]; }
			set { this.fields[ITAXPERDOC] = value; }
		}

		public bool bHasBeenUsed
		{
			get { return (bool)fields[BHASBEENUSED]; }
			set { this.fields[BHASBEENUSED] = value; }
		}

		public bool bIsUserLayout
		{
			get { return (bool)fields[BISUSERLAYOUT]; }
			set { this.fields[BISUSERLAYOUT] = value; }
		}

		public bool bIsUserForeignLayout
		{
			get { return (bool)fields[BISUSERFOREIGNLAYOUT]; }
			set { this.fields[BISUSERFOREIGNLAYOUT] = value; }
		}

		public int iDocHomeEmailLayoutID
		{
			get { return (int)fields[IDOCHOMEEMAILLAYOUTID]; }
			set { this.fields[IDOCHOMEEMAILLAYOUTID] = value; }
		}

		public bool bDocHomeEmailLayoutPrompt
		{
			get { return (bool)fields[BDOCHOMEEMAILLAYOUTPROMPT]; }
			set { this.fields[BDOCHOMEEMAILLAYOUTPROMPT] = value; }
		}

		public bool bIsUserEmailLayout
		{
			get { return (bool)fields[BISUSEREMAILLAYOUT]; }
			set { this.fields[BISUSEREMAILLAYOUT] = value; }
		}

		public int iDocForeignEmailLayoutID
		{
			get { return (int)fields[IDOCFOREIGNEMAILLAYOUTID]; }
			set { this.fields[IDOCFOREIGNEMAILLAYOUTID] = value; }
		}

		public bool bDocForeignEmailLayoutPrompt
		{
			get { return (bool)fields[BDOCFOREIGNEMAILLAYOUTPROMPT]; }
			set { this.fields[BDOCFOREIGNEMAILLAYOUTPROMPT] = value; }
		}

		public bool bIsUserForeignEmailLayout
		{
			get { return (bool)fields[BISUSERFOREIGNEMAILLAYOUT]; }
			set { this.fields[BISUSERFOREIGNEMAILLAYOUT] = value; }
		}

		/// <summary>
		/// This is the column the constructor registers with the base class as branchIDFieldName.
		/// </summary>
		public int _etblDocProfiles_iBranchID
		{
			get { return (int)fields[_ETBLDOCPROFILES_IBRANCHID]; }
			set { this.fields[_ETBLDOCPROFILES_IBRANCHID] = value; }
		}

		/// <summary>
		/// Returns Defaults.NullDate when the stored value is DBNull, so callers get a DateTime in
		/// every case. There is no setter for this value.
		/// </summary>
		public DateTime _etblDocProfiles_dCreatedDate
		{
			get {
				if (fields[_ETBLDOCPROFILES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLDOCPROFILES_DCREATEDDATE]; }
		}

		/// <summary>
		/// Uses the same DBNull-to-NullDate mapping as the created date, and is also read-only.
		/// </summary>
		public DateTime _etblDocProfiles_dModifiedDate
		{
			get {
				if (fields[_ETBLDOCPROFILES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLDOCPROFILES_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// The created/modified branch and agent columns expose only getters, so code using this
		/// class cannot assign them.
		/// </summary>
		public int _etblDocProfiles_iCreatedBranchID
		{
			get { return (int)fields[_ETBLDOCPROFILES_ICREATEDBRANCHID]; }
		}

		public int _etblDocProfiles_iModifiedBranchID
		{
			get { return (int)fields[_ETBLDOCPROFILES_IMODIFIEDBRANCHID]; }
		}

		public int _etblDocProfiles_iCreatedAgentID
		{
			get { return (int)fields[_ETBLDOCPROFILES_ICREATEDAGENTID]; }
		}

		public int _etblDocProfiles_iModifiedAgentID
		{
			get { return (int)fields[_ETBLDOCPROFILES_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// MemberwiseClone copies field references, so without replacing fieldManager the copy and
		/// the original would share one field collection and edits to one would show in the other.
		/// mapFieldManager runs after the swap so it works on the clone's own manager.
		/// </summary>
		public override object Clone()
		{
			DBDocumentProfiles clone = this.MemberwiseClone() as DBDocumentProfiles;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
