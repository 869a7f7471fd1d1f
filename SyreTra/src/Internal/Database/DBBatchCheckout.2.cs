/*
 * Maps one row of the [_btblBatchCheckout] table onto a record object whose column values live in
 * field collections inherited from RecordWrapperBase. The constructor declares each column with a
 * default, Get loads a row through readFields, and the typed properties read and check values in
 * fields. Insert, Update and Delete build parameterised SQL from the writable, modified and
 * read-only field name sets. Most calls take the shared connection, open it if closed, join
 * DatabaseContext.DBTransaction when one is set and apply DatabaseContext.DefaultCommandTimeout.
 * The static GetID, List and Delete work without an instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

using SyreTra;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	internal class DBBatchCheckout : RecordWrapperBase, ICacheable
	{
		#region Constructors and Destructors

		public DBBatchCheckout() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BatchCheckout");
			
			// Each column is declared with the value a new record holds until it is set or loaded;
			// dates start at Defaults.NullDate, which Insert and Update send as DBNull.
			fieldManager.Declare(IDBATCHCHECKOUT, 0);
			fieldManager.Declare(CBATCHCLASS, String.Empty);
			fieldManager.Declare(IBATCHID, 0L);
			fieldManager.Declare(CNETWORKUSER, String.Empty);
			fieldManager.Declare(CAGENTNAME, String.Empty);
			fieldManager.Declare(CCHECKOUTGUID, String.Empty);
			fieldManager.Declare(BINCLUDEOPENBATCHES, false);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLBATCHCHECKOUT_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument true; the idBatchCheckout
			// property and the instance Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare(IDBATCHCHECKOUT, 0, true);
			
			// The base class receives the table name and the column that holds the branch id.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLBATCHCHECKOUT_IBRANCHID;
		}
		
		/// <summary>
		/// Builds a new record and loads it by key; a missing row makes Get throw, so no unloaded
		/// instance is returned.
		/// </summary>
		public static DBBatchCheckout GetRecord(int idBatchCheckout)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BatchCheckout from PK");
			
			// Zero is rejected before any query is built.
			if (idBatchCheckout == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate BatchCheckout with idBatchCheckout == 0");

			DBBatchCheckout newInstance = new DBBatchCheckout();

			newInstance.Get(idBatchCheckout);
			
			return newInstance;
		}

		#endregion Constructors and Destructors

		#region Instance Methods

		public override void Get(int idBatchCheckout) 
		{
			string criteria = null;
			
			// The id is formatted straight into the criteria text; for 42 the criteria is
			// whitespace around idBatchCheckout = 42, which Get(string) appends after where.
			criteria = String.Format(@"
				idBatchCheckout = {0} 
			", idBatchCheckout);
			
			this.Get(criteria);
		}

		/// <summary>
		/// Loads the first row matching criteria, a raw SQL condition appended after where, into
		/// this record's fields.
		/// </summary>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblBatchCheckout");
			
			SqlConnection conn = dbConn;
			// The command text ends in where and is only complete once criteria is appended below.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblBatchCheckout] where ", conn);
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// An empty criteria would leave a bare where, so it is rejected before the connection
			// is touched.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblBatchCheckout record without criteria");
			cmd.CommandText += criteria;
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_btblBatchCheckout) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened here if closed and is not closed again by this method.
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow plus top 1 means only the first matching row is read; with several
			// matches, which one comes back is up to the server.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// On no match the reader is closed before throwing so the connection is not left with
			// an open reader; the message carries the trimmed criteria.
			if (!reader.HasRows)
			{
				reader.Close(); 
				throw new EvolutionDatabaseException("BatchCheckout record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{ 
				// readFields copies the current row's columns into the field collections; the
				// finally closes the reader even if that copy throws.
				reader.Read();
				readFields(reader); 
			} 
			finally 
			{ 
				reader.Close(); 
			}
		}
		/// <summary>
		/// Shortcut for a filter with no joins and no order. For cBatchClass = 'A' the text becomes
		/// select top 1 idBatchCheckout from [_btblBatchCheckout] core where cBatchClass = 'A'.
		/// </summary>
		[DebuggerStepThrough]

		public static int GetID(string criteria) { return GetID(String.Empty, criteria, String.Empty); }
		[DebuggerStepThrough]

		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblBatchCheckout");
			
			SqlConnection conn = dbConn;
			// joins is inserted as raw text after the alias core, so it must carry its own join
			// keyword; filters and order get where and order by only when non-empty. All three are
			// concatenated, not parameterised.
			SqlCommand cmd = new SqlCommand("select top 1 idBatchCheckout from [_btblBatchCheckout] core " + joins + ((filters.Length > 0) ? (" where " + filters) : String.Empty) + ((order.Length > 0) ? (" order by " + order) : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object result = null;
			
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();
			
			// ExecuteScalar gives null when no row matches, which becomes -1; otherwise the value
			// is unboxed as int.
			if (result == null)
				// Return -1 for no entries
				return -1; 
			else
				return (int)result;
		}
		[DebuggerStepThrough]
		
		public static DataTable List(string joins, string filters) { return List(joins, filters, String.Empty); }
		/// <summary>
		/// Builds the same select as GetID but returns all columns of every matching row in a
		/// DataTable.
		/// </summary>
		[DebuggerStepThrough]
		
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblBatchCheckout");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_btblBatchCheckout] core " + joins + ((filters.Length > 0) ? (" where " + filters) : String.Empty) + ((order.Length > 0) ? (" order by " + order) : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			// There is no explicit open here: SqlDataAdapter.Fill opens a closed connection itself
			// and closes it again afterwards.
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}
		[DebuggerStepThrough]

		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblBatchCheckout");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sqlSB = new StringBuilder();

			sqlSB.Append("insert into [_btblBatchCheckout] (\n");
			
			bool firstEntryDone = true;

			foreach (string fieldName in writableFields.FieldNames)
			{
			  if (firstEntryDone)
			  {
				  sqlSB.Append("\t ");
			  }
			  else
			  {
				  sqlSB.Append("\t,");
			  }
			  sqlSB.Append(fieldName + "\n");
			  firstEntryDone = false;
			
			}
			sqlSB.Append(")\nvalues (\n");
			
			firstEntryDone = true;
			
			foreach (string fieldName in writableFields.FieldNames)
			{
			  if (firstEntryDone)
			  {
				  sqlSB.Append("\t @");
			  }
			  else
			  {
				  sqlSB.Append("\t,@");
			  }
			  sqlSB.Append(fieldName + "\n");
				
			  firstEntryDone = false;

			}
			
			// select scope_identity() in the same batch returns the identity value created by this
			// insert, read back below by ExecuteScalar.
			sqlSB.Append(")\nselect scope_identity() ");

			cmd.CommandText = sqlSB.ToString();
			
			foreach (string fieldName in writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate go to the database as DBNull; every other value
				// is passed as stored in fields.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_btblBatchCheckout) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SQL Server returns scope_identity as a decimal, so Convert.ToInt32 is used rather
			// than a cast; the new key is written to rawFields.
			rawFields[IDBATCHCHECKOUT] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		/// <summary>
		/// Writes only the columns in modifiedFields, keyed on idBatchCheckout. An empty modified
		/// set returns before any connection work.
		/// </summary>
		[DebuggerStepThrough]

		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblBatchCheckout");
			
			// Don't update if nothing to update
			if (modifiedFields.Count == 0)
				return;
			
			// This method takes DatabaseContext.DBConnection, where the other methods use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sqlSB = new StringBuilder();

			sqlSB.Append("update [_btblBatchCheckout] set\n");
			
			bool firstEntryDone = true;

			foreach (string fieldName in modifiedFields.FieldNames)
			{
			  if (firstEntryDone)
			  {
				  sqlSB.Append("\t ");
			  }
			  else
			  {
				  sqlSB.Append("\t,");
			  }
			  // Each modified column becomes name = @name; with cAgentName and iBatchID modified
			  // the text is update [_btblBatchCheckout] set cAgentName = @cAgentName, iBatchID =
			  // @iBatchID where idBatchCheckout = @idBatchCheckout.
			  sqlSB.Append(fieldName + " = @" + fieldName + "\n");
			  firstEntryDone = false;
			  
			}
			sqlSB.Append("where ");
			sqlSB.Append("idBatchCheckout = @idBatchCheckout\n");

			cmd.CommandText = sqlSB.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			

			// The key value for the where clause is read from fields, not readOnlyFields.
			cmd.Parameters.AddWithValue("@idBatchCheckout", fields[IDBATCHCHECKOUT]);
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			// When Defaults.OutputSqlToStream is set the command is handed to
			// Defaults.AddCommandToStream and not executed, so the zero-row check is skipped;
			// otherwise zero affected rows raises an exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		[DebuggerStepThrough]

		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBatchCheckout");

			SqlConnection conn = dbConn;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sqlSB = new StringBuilder();

			sqlSB.Append("delete from [_btblBatchCheckout] where ");
			bool firstEntryDone = true;
			// firstEntryDone is true only for the first column, so and goes between conditions but
			// not before the first.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstEntryDone)
				{
					sqlSB.Append("\n\t and ");
				}
				sqlSB.Append(fieldName + " = @" + fieldName + "\n");
				firstEntryDone = false;
				
			}

			cmd.CommandText = sqlSB.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		/// Deletes the row with the given key without loading it; like the instance methods it
		/// honours OutputSqlToStream and throws when no row is affected.
		/// </summary>
		[DebuggerStepThrough]
		
		#endregion Instance Methods
		
		#region Static Methods

		public static void Delete(int idBatchCheckout)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblBatchCheckout");

			SqlConnection conn = dbConn;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			
			cmd.CommandText = "delete from [_btblBatchCheckout] \r\n\t\t\t\t" + 
				@"where idBatchCheckout = @idBatchCheckout ";
		
			cmd.Parameters.AddWithValue("@idBatchCheckout", idBatchCheckout);

			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) 
				conn.Open();
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		#endregion Static Methods
		
		#region Clone Method

		public override object Clone() 
		{
			// MemberwiseClone copies the reference to fieldManager, so the clone would share its
			// field values with this record until the next two lines give it its own copy and
			// remap the field collections to it.
			DBBatchCheckout cloneItem = (this.MemberwiseClone() as DBBatchCheckout);

			cloneItem.fieldManager = (FieldCollectionManager)fieldManager.Clone(); // Deep clone the field manager!
			cloneItem.mapFieldManager();	// Map the new instance to the field manager.
			return cloneItem;
		}

		#endregion Clone Methods

		#region Indexers
		
		/// <summary>
		/// Reads and writes the key through readOnlyFields, which Delete uses to build its where
		/// clause.
		/// </summary>
		public int idBatchCheckout	// Primary Key										
		{
			[DebuggerStepThrough]
			get { return (int)readOnlyFields[IDBATCHCHECKOUT]; }
			[DebuggerStepThrough]
			set { readOnlyFields[IDBATCHCHECKOUT] = value; }
		}
		
		/// <summary>
		/// Setters for the string columns store null as an empty string and throw before assigning
		/// when the value is longer than the column allows, so a rejected set leaves the stored
		/// value unchanged.
		/// </summary>
		public string cBatchClass	// Maximum length of 32 characters.
		{
			[DebuggerStepThrough]
			get { return (string)fields[CBATCHCLASS]; }
			[DebuggerStepThrough]
			set 
			{ 
				if ((value == null))
					value = String.Empty;
				else if (value.Length > 32) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchClass' in table '_btblBatchCheckout' accepts a maximum character length of 32.");
				fields[CBATCHCLASS] = value; 
			}
		}
		
		/// <summary>
		/// Convert.ToInt64 accepts whatever numeric type is stored, such as the 0L default or a
		/// value read by readFields.
		/// </summary>
		public long iBatchID	
		{
			[DebuggerStepThrough]
			get { return Convert.ToInt64(fields[IBATCHID]); }
			[DebuggerStepThrough]
			set { fields[IBATCHID] = value; }
		}
		
		public string cNetworkUser	// Maximum length of 32 characters.
		{
			[DebuggerStepThrough]
			get { return (string)fields[CNETWORKUSER]; }
			[DebuggerStepThrough]
			set 
			{ 
				if ((value == null))
					value = String.Empty;
				else if (value.Length > 32) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNetworkUser' in table '_btblBatchCheckout' accepts a maximum character length of 32.");
				fields[CNETWORKUSER] = value; 
			}
		}
		
		public string cAgentName	// Maximum length of 50 characters.
		{
			[DebuggerStepThrough]
			get { return (string)fields[CAGENTNAME]; }
			[DebuggerStepThrough]
			set 
			{ 
				if ((value == null))
					value = String.Empty;
				else if (value.Length > 50) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAgentName' in table '_btblBatchCheckout' accepts a maximum character length of 50.");
				fields[CAGENTNAME] = value; 
			}
		}
		
		public string cCheckoutGUID	// Maximum length of 50 characters.
		{
			[DebuggerStepThrough]
			get { return (string)fields[CCHECKOUTGUID]; }
			[DebuggerStepThrough]
			set 
			{ 
				if ((value == null))
					value = String.Empty;
				else if (value.Length > 50) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCheckoutGUID' in table '_btblBatchCheckout' accepts a maximum character length of 50.");
				fields[CCHECKOUTGUID] = value; 
			}
		}
		
		public bool bIncludeOpenBatches	
		{
			[DebuggerStepThrough]
			get { return (bool)fields[BINCLUDEOPENBATCHES]; }
			[DebuggerStepThrough]
			set { fields[BINCLUDEOPENBATCHES] = value; }
		}
		
		/// <summary>
		/// The branch column named in the constructor as branchIDFieldName.
		/// </summary>
		public int _btblBatchCheckout_iBranchID	
		{
			[DebuggerStepThrough]
			get { return (int)fields[_BTBLBATCHCHECKOUT_IBRANCHID]; }
			[DebuggerStepThrough]
			set { fields[_BTBLBATCHCHECKOUT_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// A DBNull read from the database comes back as Defaults.NullDate, the marker Insert and
		/// Update turn into DBNull, so callers see one empty-date value.
		/// </summary>
		public DateTime _btblBatchCheckout_dCreatedDate	
		{
			[DebuggerStepThrough]
			get
			{
				if (fields[_BTBLBATCHCHECKOUT_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLBATCHCHECKOUT_DCREATEDDATE];
			}
		}
		
		public DateTime _btblBatchCheckout_dModifiedDate	
		{
			[DebuggerStepThrough]
			get
			{
				if (fields[_BTBLBATCHCHECKOUT_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLBATCHCHECKOUT_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// The created and modified branch and agent columns have getters only; nothing in this
		/// class sets them.
		/// </summary>
		public int _btblBatchCheckout_iCreatedBranchID	
		{
			[DebuggerStepThrough]
			get { return (int)fields[_BTBLBATCHCHECKOUT_ICREATEDBRANCHID]; }
		}
		
		public int _btblBatchCheckout_iModifiedBranchID	
		{
			[DebuggerStepThrough]
			get { return (int)fields[_BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID]; }
		}
	
		public int _btblBatchCheckout_iCreatedAgentID	
		{
			[DebuggerStepThrough]
			get { return (int)fields[_BTBLBATCHCHECKOUT_ICREATEDAGENTID]; }
		}
		
		public int _btblBatchCheckout_iModifiedAgentID	
		{
			[DebuggerStepThrough]
			get { return (int)fields[_BTBLBATCHCHECKOUT_IMODIFIEDAGENTID]; }
		}
	
		#endregion Indexers
		
		#region Public Constants
		
		/// <summary>
		/// Column names double as field keys, SQL column names and, with @ prepended, parameter
		/// names.
		/// </summary>
		public const string TABLENAME = @"_btblBatchCheckout";
		public const string IDBATCHCHECKOUT = @"idBatchCheckout";
		public const string CBATCHCLASS = @"cBatchClass";
		public const string IBATCHID = @"iBatchID";
		public const string CNETWORKUSER = @"cNetworkUser";
		public const string CAGENTNAME = @"cAgentName";
		public const string CCHECKOUTGUID = @"cCheckoutGUID";
		public const string BINCLUDEOPENBATCHES = @"bIncludeOpenBatches";
		public const string _BTBLBATCHCHECKOUT_IBRANCHID = @"_btblBatchCheckout_iBranchID";
		public const string _BTBLBATCHCHECKOUT_DCREATEDDATE = @"_btblBatchCheckout_dCreatedDate";
		public const string _BTBLBATCHCHECKOUT_DMODIFIEDDATE = @"_btblBatchCheckout_dModifiedDate";
		public const string _BTBLBATCHCHECKOUT_ICREATEDBRANCHID = @"_btblBatchCheckout_iCreatedBranchID";
		public const string _BTBLBATCHCHECKOUT_IMODIFIEDBRANCHID = @"_btblBatchCheckout_iModifiedBranchID";
		public const string _BTBLBATCHCHECKOUT_ICREATEDAGENTID = @"_btblBatchCheckout_iCreatedAgentID";
		public const string _BTBLBATCHCHECKOUT_IMODIFIEDAGENTID = @"_btblBatchCheckout_iModifiedAgentID";
		
		#endregion Public Constants
	}
}
