/*
 * Wraps one row of the _btblInvoiceGrvSplit table in an object whose column values live in field
 * collections inherited from RecordWrapperBase, and builds SQL text to read, list, insert, update
 * and delete such rows. The constructor declares each column with a default value. Get loads a
 * single row into those fields. Insert writes the writable fields and stores the identity value
 * the server returns as the key. Update sends only the fields marked as modified, and Delete
 * matches on the read-only fields. Every command joins DatabaseContext.DBTransaction when one is
 * set. When Defaults.OutputSqlToStream is on, Update and both Delete methods pass their command to
 * Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;

using SyreTra;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents the database invoice GRV split loaded as a wrapper around the SqlRecordset object.
	/// </summary>
	internal class DBInvoiceGrvSplit : RecordWrapperBase, ICacheable
	{
		#region Public Consts

		public const string TABLENAME = "_btblInvoiceGrvSplit";

		/// <summary>
		/// Column names double as keys into the field collections and are pasted verbatim into the
		/// generated SQL and parameter names, so each must match the table column exactly.
		/// </summary>
		public const string IDINVOICEGRVSPLIT = "idInvoiceGrvSplit";
		public const string IGRVSPLITINVOICEID = "iGrvSplitInvoiceID";
		public const string IGRVSPLITVENDORID = "iGrvSplitVendorID";
		public const string CGRVSPLITREFERENCE = "cGRVSplitReference";
		public const string CGRVSPLITDESCRIPTION = "cGrvSplitDescription";
		public const string FGRVSPLITAMOUNT = "fGrvSplitAmount";
		public const string IGRVSPLITTAXTYPEID = "iGrvSplitTaxTypeID";
		public const string FGRVSPLITTAXAMNT = "fGrvSplitTaxAmnt";
		public const string ICURRENCYID = "iCurrencyID";
		public const string FFOREXRATE = "fForexRate";
		public const string FFOREXAMOUNT = "fForexAmount";
		public const string _BTBLINVOICEGRVSPLIT_IBRANCHID = "_btblInvoiceGrvSplit_iBranchID";
		public const string _BTBLINVOICEGRVSPLIT_DCREATEDDATE = "_btblInvoiceGrvSplit_dCreatedDate";
		public const string _BTBLINVOICEGRVSPLIT_DMODIFIEDDATE = "_btblInvoiceGrvSplit_dModifiedDate";
		public const string _BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID = "_btblInvoiceGrvSplit_iCreatedBranchID";
		public const string _BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID = "_btblInvoiceGrvSplit_iModifiedBranchID";
		public const string _BTBLINVOICEGRVSPLIT_ICREATEDAGENTID = "_btblInvoiceGrvSplit_iCreatedAgentID";
		public const string _BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID = "_btblInvoiceGrvSplit_iModifiedAgentID";
		public const string FFOREXTAXAMOUNT = "fForexTaxAmount";

		#endregion

		#region Constructors

		public DBInvoiceGrvSplit()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceGrvSplit");

			// _btblInvoiceGrvSplit
			fieldManager.Declare(IDINVOICEGRVSPLIT, 0);
			// Declared with 0L so the default is a boxed long, which the iGrvSplitInvoiceID getter
			// reads through Convert.ToInt64.
			fieldManager.Declare(IGRVSPLITINVOICEID, 0L);
			fieldManager.Declare(IGRVSPLITVENDORID, 0);
			fieldManager.Declare(CGRVSPLITREFERENCE, String.Empty);
			fieldManager.Declare(CGRVSPLITDESCRIPTION, String.Empty);
			fieldManager.Declare(FGRVSPLITAMOUNT, 0.0);
			fieldManager.Declare(IGRVSPLITTAXTYPEID, 0);
			fieldManager.Declare(FGRVSPLITTAXAMNT, 0.0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(FFOREXRATE, 0.0);
			fieldManager.Declare(FFOREXAMOUNT, 0.0);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IBRANCHID, 0);
			// Defaults.NullDate marks "no date"; Insert and Update send it as DBNull, and the date
			// getters map DBNull back to it.
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(FFOREXTAXAMOUNT, 0.0);
			// The key is declared again with a true third argument; the idInvoiceGrvSplit property
			// reads it through readOnlyFields, and the instance Delete builds its where clause
			// from readOnlyFields.
			fieldManager.Declare(IDINVOICEGRVSPLIT, 0, true);

			// Base-class settings: the table this wrapper targets and which column holds the
			// branch ID.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLINVOICEGRVSPLIT_IBRANCHID;
		}

		/// <summary>
		/// Zero is rejected before any query. Otherwise a new wrapper is filled by Get(int), which
		/// throws when no row matches, so a returned object always holds a loaded row.
		/// </summary>
		public static DBInvoiceGrvSplit GetRecord(int idInvoiceGrvSplit)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceGrvSplit from PK");

			if (idInvoiceGrvSplit == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvoiceGrvSplit with idInvoiceGrvSplit == 0");

			
			DBInvoiceGrvSplit objInvoiceGrvSplit = new DBInvoiceGrvSplit();
			objInvoiceGrvSplit.Get(idInvoiceGrvSplit);
			return objInvoiceGrvSplit;
		}

		#endregion 

		#region Public Methods


		/// <summary>
		/// Turns the key into a where fragment and delegates to Get(string); for example, 42
		/// becomes "idInvoiceGrvSplit = 42" surrounded by whitespace, which is trimmed only in the
		/// not-found message.
		/// </summary>
		public override void Get(int idInvoiceGrvSplit)
		{

			// Build the get statement.
			string criteria = null;
			
			
			criteria = String.Format(@"
				idInvoiceGrvSplit = {0} 
			", idInvoiceGrvSplit);
	

			Get(criteria);
		}

		
		/// <summary>
		/// The criteria are appended raw after "where", so they must form a complete SQL predicate.
		/// Because of "top 1", when several rows match, only the first one the server returns is
		/// loaded.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmdGet = new SqlCommand("select top 1 * from [_btblInvoiceGrvSplit] where ", cn);
			cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblInvoiceGrvSplit record without criteria");

			cmdGet.CommandText += criteria;

			if (cn == null)
				throw new EvolutionDatabaseException("Record (_btblInvoiceGrvSplit) cannot be retrieved: database connection has not been initialised.");

			// A closed connection is opened here and left open after the read; only the reader is
			// closed.
			if (cn.State == ConnectionState.Closed) 
				cn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it, so the ambient transaction is attached.
			if (DatabaseContext.DBTransaction != null)
				cmdGet.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = cmdGet.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed here by hand because the throw happens before the try/finally
			// below is reached.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("InvoiceGrvSplit record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// readFields copies the one row into the field collections; the finally block
				// closes the reader even if that copy throws.
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}
		
		/// <summary>
		/// Shorthand for a lookup with filters only: no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough] 
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Joins are placed right after the alias "core ", so filters and order can refer to core
		/// and joined tables. Empty filters or order drop the where or order by clause. None of the
		/// arguments may be null, since each Length is read.
		/// </summary>
		[DebuggerStepThrough] 
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmdGetID = new SqlCommand(
				"select top 1 idInvoiceGrvSplit " + 
				"from [_btblInvoiceGrvSplit] core " + 
				joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty)
			, cn);
			cmdGetID.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object obResult = null;
			if (cn.State == ConnectionState.Closed) 
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmdGetID.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar yields null when no row matches, which becomes -1; otherwise the boxed
			// key is unboxed to int.
			obResult = cmdGetID.ExecuteScalar();
			if (obResult == null)
				return -1;
			else
				return (int)obResult;
		}
		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough] 
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Same SQL shape as GetID, but it selects all columns of every matching row into a new
		/// DataTable.
		/// </summary>
		[DebuggerStepThrough] 
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;

			SqlCommand cmdList = new SqlCommand(
				"select * "+
				"from [_btblInvoiceGrvSplit] core " + 
				joins +  
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty)
			, cn);
			cmdList.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			
			da.SelectCommand = cmdList;
			if (DatabaseContext.DBTransaction != null)
				cmdList.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
			// afterwards.
			da.Fill(dt);

			return dt;
		}

		/// <summary>
		/// Builds the column list and the values list from two passes over writableFields in the
		/// same order, so each column lines up with its @-prefixed parameter of the same name.
		/// </summary>
		[DebuggerStepThrough] 
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmdInsert = new SqlCommand("", cn);

			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [_btblInvoiceGrvSplit] (\n");
			
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");

			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				sb.Append(field + "\n");
				first = false;
			}

			sb.Append(")\n");
			
			// Run in the same batch so scope_identity returns the identity produced by this insert
			// and not one from another scope.
			sb.Append("select scope_identity() ");
			cmdInsert.CommandText = sb.ToString();

			foreach (string field in writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate go to the database as NULL; every other value
				// is passed as stored.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmdInsert.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdInsert.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record (_btblInvoiceGrvSplit) cannot be inserted: database connection has not been initialised.");		

			if (cn.State == ConnectionState.Closed) 
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmdInsert.Transaction = DatabaseContext.DBTransaction;

			cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, hence Convert.ToInt32 rather than a cast;
			// the new key is stored so the object can later be updated or deleted by it.
			rawFields[IDINVOICEGRVSPLIT] = Convert.ToInt32(cmdInsert.ExecuteScalar());
		}

		[DebuggerStepThrough] 
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceGrvSplit");

			// With nothing modified, no command is built or run.
			if (modifiedFields.Count == 0)
				return; 

			// Takes its connection from DatabaseContext.DBConnection, whereas the other methods
			// use RecordWrapperBase.dbConn.
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmdUpdate = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_btblInvoiceGrvSplit] set\n");
			bool first = true;
			
			// One assignment per modified field; if only fGrvSplitAmount changed, the text is
			// "update [_btblInvoiceGrvSplit] set fGrvSplitAmount = @fGrvSplitAmount where
			// idInvoiceGrvSplit = @idInvoiceGrvSplit".
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}

			sb.Append("where ");
			
			sb.Append("idInvoiceGrvSplit = @idInvoiceGrvSplit\n");

			cmdUpdate.CommandText = sb.ToString();

			
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmdUpdate.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmdUpdate.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// The key parameter is added after the field parameters and matches the row on the
			// object's current key value.
			cmdUpdate.Parameters.AddWithValue("@idInvoiceGrvSplit", fields[IDINVOICEGRVSPLIT]);

			if (DatabaseContext.DBTransaction != null)
				cmdUpdate.Transaction = DatabaseContext.DBTransaction;

			cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed) 
				cn.Open();

			// In streaming mode the command is only recorded, so the zero-rows check is skipped;
			// when run, zero affected rows raises an exception.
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", cn);
			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_btblInvoiceGrvSplit] where ");
			bool first = true;
			// Every read-only field becomes an ANDed equality test; with only the key declared
			// read-only, this reduces to "idInvoiceGrvSplit = @idInvoiceGrvSplit".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
					sb.Append("\n\t and ");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}

			cmdDelete.CommandText = sb.ToString();

			foreach (string field in readOnlyFields.FieldNames)
			{
				cmdDelete.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed) 
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmdDelete.Transaction = DatabaseContext.DBTransaction;

			cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, the command is only recorded in streaming mode; otherwise a delete
			// that removes nothing throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmdDelete);
			else if (cmdDelete.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		/// <summary>
		/// Deletes by key without loading the row first, with the same transaction, streaming and
		/// zero-rows rules as the instance Delete.
		/// </summary>
		[DebuggerStepThrough] 
		public static void Delete(int idInvoiceGrvSplit)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceGrvSplit");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmdDelete = new SqlCommand("", cn);

			cmdDelete.CommandText = @"delete from [_btblInvoiceGrvSplit] 
				where idInvoiceGrvSplit = @idInvoiceGrvSplit ";

				cmdDelete.Parameters.AddWithValue("@idInvoiceGrvSplit", idInvoiceGrvSplit);

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (cn.State == ConnectionState.Closed) 
				cn.Open();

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
		#endregion 

		#region Public Properties

		public int idInvoiceGrvSplit
		{
			// Reads from readOnlyFields, unlike the other properties, which read from fields.
			get { return (int)readOnlyFields[IDINVOICEGRVSPLIT];}
			set { readOnlyFields[IDINVOICEGRVSPLIT] = value; }
		}
		public long iGrvSplitInvoiceID
		{
			// Convert.ToInt64 accepts the value whether it is stored as a long or as a narrower
			// integer type.
			get  { return Convert.ToInt64(fields[IGRVSPLITINVOICEID]); }
			set { fields[IGRVSPLITINVOICEID] = value; }
		}
		public int iGrvSplitVendorID
		{
			// These getters unbox directly, so the stored value must be exactly a boxed int or an
			// InvalidCastException follows.
			get  { return (int)fields[IGRVSPLITVENDORID]; }
			set { fields[IGRVSPLITVENDORID] = value; }
		}
		public string cGRVSplitReference
		{
			get  { return (string)fields[CGRVSPLITREFERENCE]; }
			set 
			{	
				// Null is stored as an empty string, and values longer than 20 characters throw
				// before anything is stored; exactly 20 characters is accepted.
				if (value == null)
				{
					value = String.Empty;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException(
						"Property value could not be set. " + 
						"Database field 'cGRVSplitReference' in table '_btblInvoiceGrvSplit' accepts a maximum character length of 20.");
				fields[CGRVSPLITREFERENCE] = value;
			}
		}
		public string cGrvSplitDescription
		{
			get  { return (string)fields[CGRVSPLITDESCRIPTION]; }
			set 
			{	
				// Same rule as cGRVSplitReference, but with a 30-character limit.
				if (value == null)
				{
					value = String.Empty;
				}
				else if (value.Length > 30)
					throw new EvolutionDatabaseException(
						"Property value could not be set. " + 
						"Database field 'cGrvSplitDescription' in table '_btblInvoiceGrvSplit' accepts a maximum character length of 30.");
				fields[CGRVSPLITDESCRIPTION] = value;
			}
		}
		public double fGrvSplitAmount
		{
			get  { return (double)fields[FGRVSPLITAMOUNT]; }
			set { fields[FGRVSPLITAMOUNT] = value; }
		}
		public int iGrvSplitTaxTypeID
		{
			get  { return (int)fields[IGRVSPLITTAXTYPEID]; }
			set { fields[IGRVSPLITTAXTYPEID] = value; }
		}
		public double fGrvSplitTaxAmnt
		{
			get  { return (double)fields[FGRVSPLITTAXAMNT]; }
			set { fields[FGRVSPLITTAXAMNT] = value; }
		}
		public int iCurrencyID
		{
			get  { return (int)fields[ICURRENCYID]; }
			set { fields[ICURRENCYID] = value; }
		}
		public double fForexRate
		{
			get  { return (double)fields[FFOREXRATE]; }
			set { fields[FFOREXRATE] = value; }
		}
		public double fForexAmount
		{
			get  { return (double)fields[FFOREXAMOUNT]; }
			set { fields[FFOREXAMOUNT] = value; }
		}
		public int _btblInvoiceGrvSplit_iBranchID
		{
			get  { return (int)fields[_BTBLINVOICEGRVSPLIT_IBRANCHID]; }
			set { fields[_BTBLINVOICEGRVSPLIT_IBRANCHID] = value; }
		}
		public DateTime _btblInvoiceGrvSplit_dCreatedDate
		{
			// Returns Defaults.NullDate when the stored value is DBNull, mirroring how Insert and
			// Update write NullDate as NULL.
			get  { if (fields[_BTBLINVOICEGRVSPLIT_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLINVOICEGRVSPLIT_DCREATEDDATE]; }
		}
		public DateTime _btblInvoiceGrvSplit_dModifiedDate
		{
			get  { if (fields[_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLINVOICEGRVSPLIT_DMODIFIEDDATE]; }
		}
		/// <summary>
		/// The branch and agent audit columns have no setters, so their values come from a loaded
		/// row or the declared default of 0.
		/// </summary>
		public int _btblInvoiceGrvSplit_iCreatedBranchID
		{
			get  { return (int)fields[_BTBLINVOICEGRVSPLIT_ICREATEDBRANCHID]; }
		}
		public int _btblInvoiceGrvSplit_iModifiedBranchID
		{
			get  { return (int)fields[_BTBLINVOICEGRVSPLIT_IMODIFIEDBRANCHID]; }
		}
		public int _btblInvoiceGrvSplit_iCreatedAgentID
		{
			get  { return (int)fields[_BTBLINVOICEGRVSPLIT_ICREATEDAGENTID]; }
		}
		public int _btblInvoiceGrvSplit_iModifiedAgentID
		{
			get  { return (int)fields[_BTBLINVOICEGRVSPLIT_IMODIFIEDAGENTID]; }
		}
		public double fForexTaxAmount
		{
			get  { return (double)fields[FFOREXTAXAMOUNT]; }
			set { fields[FFOREXTAXAMOUNT] = value; }
		}
		#endregion

		/// <summary>
		/// MemberwiseClone copies references, so the copy would share field storage with the
		/// original. It is given its own cloned manager, and mapFieldManager is then run on the
		/// copy against that manager.
		/// </summary>
		public override object Clone()
		{
			DBInvoiceGrvSplit tClone = MemberwiseClone() as DBInvoiceGrvSplit;
			tClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			tClone.mapFieldManager();

			return tClone;
		}

	}
}
