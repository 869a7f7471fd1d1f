/*
 * Maps one row of the _etblLotTrackingTx table onto a record object and reads and writes it with
 * SqlCommand text built at run time. The constructor declares every column with a typed default.
 * The typed properties read and write those values through the base class's field collections, and
 * Get, Insert and Update move them between the object and the database. Static GetID and List
 * query the table without building a record. Every command takes
 * DatabaseContext.DefaultCommandTimeout and is enlisted in DatabaseContext.DBTransaction when one
 * is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for one lot tracking transaction row; the string constants below double as
	/// SQL column names and parameter names, so each must match its table column exactly.
	/// </summary>
	class DBLotTrackingTx : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Handed to the base class through tableName; the SQL text in this class repeats the name
		/// literally in brackets, so a rename has to touch both.
		/// </summary>
		public const string TABLENAME				= "_etblLotTrackingTx";
		

		/// <summary>
		/// Column keys shared by the fieldManager declarations, the property accessors and the
		/// generated SQL; Insert and Update turn each into an @-prefixed parameter name.
		/// </summary>
		public const string IDLOTTRACKINGTX = "idLotTrackingTx";
		public const string ILOTTRACKINGID = "iLotTrackingID";
		public const string DLTTXDATE = "dLTTxDate";
		public const string ILTTXACCOUNTID = "iLTTxAccountID";
		public const string CLTTXREFERENCE = "cLTTxReference";
		public const string CLTTXREFERENCE2 = "cLTTxReference2";
		public const string ILTTXTRCODEID = "iLTTxTrCodeID";
		public const string ILTTXTRANSTYPEID = "iLTTxTransTypeID";
		public const string ILTTXWAREHOUSEID = "iLTTxWarehouseID";
		public const string CLTTXAUDITNUMBER = "cLTTxAuditNumber";
		public const string DLTTXEXPIRYDATE = "dLTTxExpiryDate";
		public const string ILTTXSTATUSID = "iLTTxStatusID";
		public const string FLTTXQTY = "fLTTxQty";
		public const string ITXBRANCHID = "iTxBranchID";
		public const string _ETBLLOTTRACKINGTX_IBRANCHID = "_etblLotTrackingTx_iBranchID";
		public const string _ETBLLOTTRACKINGTX_DCREATEDDATE = "_etblLotTrackingTx_dCreatedDate";
		public const string _ETBLLOTTRACKINGTX_DMODIFIEDDATE = "_etblLotTrackingTx_dModifiedDate";
		public const string _ETBLLOTTRACKINGTX_ICREATEDBRANCHID = "_etblLotTrackingTx_iCreatedBranchID";
		public const string _ETBLLOTTRACKINGTX_IMODIFIEDBRANCHID = "_etblLotTrackingTx_iModifiedBranchID";
		public const string _ETBLLOTTRACKINGTX_ICREATEDAGENTID = "_etblLotTrackingTx_iCreatedAgentID";
		public const string _ETBLLOTTRACKINGTX_IMODIFIEDAGENTID = "_etblLotTrackingTx_iModifiedAgentID";
		public const string ILTTXBINLOCATIONID = "iLTTxBinLocationID";
		
		#region Declarations
		public DBLotTrackingTx() 
		{ 
			#region Code
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingTx");
			
			// Declare Fields
			 
			fieldManager.Declare(IDLOTTRACKINGTX, 0L);
			// Each default fixes the boxed type of its value: int columns get 0, the quantity 0d
			// and dates Defaults.NullDate. The getters unbox with exact casts, so declaring an int
			// column with 0L would make its getter throw InvalidCastException.
			fieldManager.Declare(ILOTTRACKINGID, 0);
			fieldManager.Declare(DLTTXDATE, Defaults.NullDate);
			fieldManager.Declare(ILTTXACCOUNTID, 0);
			fieldManager.Declare(CLTTXREFERENCE, string.Empty);
			fieldManager.Declare(CLTTXREFERENCE2, string.Empty);
			fieldManager.Declare(ILTTXTRCODEID, 0);
			fieldManager.Declare(ILTTXTRANSTYPEID, 0);
			fieldManager.Declare(ILTTXWAREHOUSEID, 0);
			fieldManager.Declare(CLTTXAUDITNUMBER, string.Empty);
			fieldManager.Declare(DLTTXEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(ILTTXSTATUSID, 0);
			fieldManager.Declare(FLTTXQTY, 0d);
			fieldManager.Declare(ITXBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_IBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLLOTTRACKINGTX_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ILTTXBINLOCATIONID, 0);
			
			
			// Mark IDENTITY field
			fieldManager.Declare(IDLOTTRACKINGTX, 0L, true);
			
			// Set DB Table Name
			tableName = TABLENAME;
			// branchIDFieldName tells the base class which column holds the branch.
			branchIDFieldName = _ETBLLOTTRACKINGTX_IBRANCHID;
			

			#endregion
		}
		
		// Static helper method
		public static DBLotTrackingTx GetRecord(long idLotTrackingTx)
		{
			#region Code
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingTx from PK");
			// A zero key is rejected before any query runs; Get would otherwise search for
			// idLotTrackingTx = 0 and fail with a not-found error instead.
			if (idLotTrackingTx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate LotTrackingTx with idLotTrackingTx == 0");
			
			DBLotTrackingTx rec = new DBLotTrackingTx();
			
			// Get throws when no row matches, so GetRecord either returns a filled record or
			// throws; it never returns an unfilled one.
			rec.Get(idLotTrackingTx);
			return rec;
			#endregion
		}

		// Simple PK 
		public override void Get(long idLotTrackingTx)
		{
			#region Code
			string criteria = null;
			// The key is written into the criteria text: for id 42 the criteria is
			// "idLotTrackingTx = 42" padded with newlines and tabs, which Get(string) appends
			// after "where ".
			criteria = @"
				idLotTrackingTx = " + idLotTrackingTx + @" 
			";

			Get(criteria);
			#endregion
		}
		

		// Arbitrary criteria
		public override void Get(string criteria)
		{
			#region Code
			// Runs "select top 1 *" with the caller's predicate and no order by, so when several
			// rows match only one is read, and which one is not fixed.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblLotTrackingTx");
			
			// Setup Get order By Star
			SqlCommand oCmd = new SqlCommand(
@"select top 1 * from [_etblLotTrackingTx] where ", dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria would leave the command ending in a bare "where", so it is
			// rejected before being appended.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblLotTrackingTx record without criteria");
			
			// criteria must be a bare predicate with no leading "where", since the command text
			// already ends with that keyword.
			oCmd.CommandText += criteria;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record (_etblLotTrackingTx) cannot be retrieved: database connection has not been initialised.");
			
			// Opens the connection on demand; nothing here closes it again.
			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open();
			
			// SqlClient rejects a command that has no Transaction set while a local transaction is
			// pending on its connection, so the shared transaction is attached first.
			if (DatabaseContext.DBTransaction != null) 
				oCmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow matches the top 1 in the query; only one row is ever read.
			SqlDataReader dr = oCmd.ExecuteReader(CommandBehavior.SingleRow);
			//
			// HINT: if the following +criteria+ evaluates to "true" every time:
			//			Make sure you ONLY call Get("Criteria") from your inherited class.
			//			To do an arbitrary "Get" call your inherited class' Get() method;
			//       if the problem persists more investigation is required.						
			//
			if (!dr.HasRows)
			{
				// The reader is closed before throwing so the connection is not left holding an
				// open reader, which would block the next command on it.
				dr.Close();
				throw new EvolutionDatabaseException(
					"LotTrackingTx record with '{0}' was not found.",
					criteria.Trim());
			}

			try
			{
				dr.Read();
				readFields(dr);	// populate field data.
			}
			finally
			{
				// The finally closes the reader even when readFields throws partway through the
				// row.
				dr.Close();
			}
			#endregion
		}
				
		// GetID for given criteria on '_etblLotTrackingTx'
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			#region Code
			// Empty joins and order leave only the filter; an empty criteria means no where clause
			// at all, so the first row the server returns is used.
			return GetID(string.Empty, criteria, string.Empty);
			#endregion
		}

		// GetID for given criteria on '_etblLotTrackingTx'
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			#region Code
			// For GetID("", "iLotTrackingID = 5", "dLTTxDate desc") the text is "select top 1
			// idLotTrackingTx from [_etblLotTrackingTx] core where iLotTrackingID = 5 order by
			// dLTTxDate desc"; the alias core lets joins and filters qualify this table's columns.
			// filters and order must be non-null because their Length is read; empty strings drop
			// the clause.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblLotTrackingTx");
			
			// Setup Get order By Star
			SqlCommand oCmd = new SqlCommand(
@"select top 1 " + "idLotTrackingTx" + " from [_etblLotTrackingTx] core " + joins + 
	(filters.Length > 0 ? " where " + filters : string.Empty) + 
	(order.Length > 0 ? " order by " + order : string.Empty), 
dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised.");

			object oID = null;
			
			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null) 
				oCmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row comes back, which is reported as -1; a found
			// key is converted from the returned object to long.
			oID = oCmd.ExecuteScalar();
			
			if (oID == null)
			{
				return -1;
			}
		
			return Convert.ToInt64(oID);
			#endregion
		}

		// Get List with criteria and orber by clauses
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			#region Code
			// An empty order leaves the row order to the server.
			return List(joins, filters, string.Empty);
			#endregion
		}

		
		// Get List with criteria and orber by clauses
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			#region Code
			// Same select shape as GetID but with every column and no top limit, so all matching
			// rows are returned.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblLotTrackingTx");
			
			// Setup Get order By Star
			SqlCommand oCmd = new SqlCommand(
@"select * from [_etblLotTrackingTx] core " + joins + 
	(filters.Length > 0 ? " where " + filters : string.Empty) + 
	(order.Length > 0 ? " order by " + order : string.Empty), 
dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter myCommand = new SqlDataAdapter();
			DataTable dt = new DataTable();
			myCommand.SelectCommand = oCmd;
			
			if (DatabaseContext.DBTransaction != null) 
				oCmd.Transaction = DatabaseContext.DBTransaction;
			
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so no explicit Open is needed here; no match yields a table with its columns but no
			// rows.
			myCommand.Fill(dt);

			return dt;
			#endregion
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			#region Code
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblLotTrackingTx");
			// Set Database Conection
			SqlCommand oCmd = new SqlCommand("", dbConn);

			StringBuilder query = new StringBuilder();
			// The column list and the values list come from the same writableFields enumeration,
			// so the nth column lines up with the nth parameter; fields A and B give "(A, B)
			// values (@A, @B)" in tab-and-newline form.
			query.Append("insert into [_etblLotTrackingTx] (\n");
			
			// Column list
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first) query.Append("\t "); else query.Append("\t,");
				query.Append(fieldName + "\n");
				first = false;
			}

			query.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first) query.Append("\t @"); else query.Append("\t,@");
				query.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity returns the identity generated by this insert in the current scope,
			// so the new key comes back as the scalar result of the same command.
			query.Append(")\nselect scope_identity() ");
			
			oCmd.CommandText = query.ToString();
			
			// Set SQL Parameters based on value of columns 
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull so the database stores
				// NULL; the date getters map DBNull back to NullDate, keeping the two forms in
				// step.
				if (fields[fieldName] is DateTime &&
					(DateTime) fields[fieldName] == Defaults.NullDate)
					oCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					oCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record (_etblLotTrackingTx) cannot be inserted: database connection has not been initialised.");
			
			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null) 
				oCmd.Transaction = DatabaseContext.DBTransaction;
			// scope_identity yields a decimal, which Convert.ToInt64 turns into the long key
			// stored for idLotTrackingTx once the command runs.
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Execute insert command
			rawFields[IDLOTTRACKINGTX] = Convert.ToInt64(oCmd.ExecuteScalar());
			#endregion
		}
		
		[DebuggerStepThrough]
		public void Update()
		{
			#region Code
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblLotTrackingTx");
			
			// With nothing modified, no command is built and the connection is never touched.
			if (modifiedFields.Count == 0) 
				return;
			
			// Set Database Conection
			SqlConnection dbConn = DatabaseContext.DBConnection;
			
			// This command uses DatabaseContext.DBConnection through a local variable that hides
			// the instance dbConn used by the other methods.
			SqlCommand oCmd = new SqlCommand("", dbConn);

			StringBuilder query = new StringBuilder();
			query.Append("update [_etblLotTrackingTx] set\n");
			
			// Column list
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (first) query.Append("\t "); else query.Append("\t,");
				// Only modified columns enter the set list: changing fLTTxQty alone gives "update
				// [_etblLotTrackingTx] set fLTTxQty = @fLTTxQty where idLotTrackingTx =
				// @idLotTrackingTx".
				query.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			query.Append("where ");
			query.Append("idLotTrackingTx = @idLotTrackingTx\n");
			
			oCmd.CommandText = query.ToString();
			
			// Set SQL Parameters based on value of columns 
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime &&
					(DateTime) fields[fieldName] == Defaults.NullDate)
					oCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					oCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
						
			// The key parameter is added after the loop under the name the where clause expects.
			oCmd.Parameters.AddWithValue("@idLotTrackingTx", fields[IDLOTTRACKINGTX]);
			
			if (DatabaseContext.DBTransaction != null) 
				oCmd.Transaction = DatabaseContext.DBTransaction;
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			
			if (dbConn.State == ConnectionState.Closed) 
				dbConn.Open();
			
			// Execute update command
			if (Defaults.OutputSqlToStream)
				SyreTra.Defaults.AddCommandToStream(oCmd);
			else
			{
				// Only this path runs the update; when Defaults.OutputSqlToStream is set the
				// command goes to AddCommandToStream instead and no rows are counted.
				int recordsChanged = oCmd.ExecuteNonQuery();
				// Zero affected rows means no row with this key exists any more, so the update
				// fails loudly rather than passing silently.
				if (recordsChanged == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			#endregion
		}
		
		#endregion
		
		#region Properties
		/// <summary>
		/// The key lives in readOnlyFields and is read through Convert.ToInt64, so any numeric
		/// boxed value converts rather than needing an exact long.
		/// </summary>
		public long idLotTrackingTx
		{
			get 
			{ 
				return Convert.ToInt64(readOnlyFields[IDLOTTRACKINGTX]);
			}
			set { readOnlyFields[IDLOTTRACKINGTX] = value; }
		}
		
		
		public int iLotTrackingID
		{
			get 
			{ 
				return ((int) fields[ILOTTRACKINGID]);
			}
			set { fields[ILOTTRACKINGID] = value; }
		}
		
		
		/// <summary>
		/// A DBNull date reads as Defaults.NullDate, so callers always get a DateTime and never
		/// need to test for DBNull.
		/// </summary>
		public DateTime dLTTxDate
		{
			get 
			{ 
				if (fields[DLTTXDATE] == DBNull.Value) return Defaults.NullDate; else return ((DateTime) fields[DLTTXDATE]);
			}
			set { fields[DLTTXDATE] = value; }
		}
		
		
		public int iLTTxAccountID
		{
			get 
			{ 
				return ((int) fields[ILTTXACCOUNTID]);
			}
			set { fields[ILTTXACCOUNTID] = value; }
		}
		
		
		public string cLTTxReference
		{
			get 
			{ 
				return ((string) fields[CLTTXREFERENCE]);
			}
			set 
			{
				// null is stored as an empty string rather than rejected, so the getter's string
				// cast never returns null after a set.
				if (value == null) {
					fields[CLTTXREFERENCE] = string.Empty;
					return;
				}

				// The 50-character limit is checked before storing, so a 51-character value throws
				// and leaves the previous value in place, while exactly 50 is accepted; the other
				// text setters follow the same rules.
				if (value.Length > 50)
				    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLTTxReference' in table '_etblLotTrackingTx' accepts a maximum character length of 50.");
				fields[CLTTXREFERENCE] = value;
			}
		}
		
		
		public string cLTTxReference2
		{
			get 
			{ 
				return ((string) fields[CLTTXREFERENCE2]);
			}
			set 
			{
				if (value == null) {
					fields[CLTTXREFERENCE2] = string.Empty;
					return;
				}

				if (value.Length > 50)
				    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLTTxReference2' in table '_etblLotTrackingTx' accepts a maximum character length of 50.");
				fields[CLTTXREFERENCE2] = value;
			}
		}
		
		
		public int iLTTxTrCodeID
		{
			get 
			{ 
				return ((int) fields[ILTTXTRCODEID]);
			}
			set { fields[ILTTXTRCODEID] = value; }
		}
		
		
		public int iLTTxTransTypeID
		{
			get 
			{ 
				return ((int) fields[ILTTXTRANSTYPEID]);
			}
			set { fields[ILTTXTRANSTYPEID] = value; }
		}
		
		
		public int iLTTxWarehouseID
		{
			get 
			{ 
				return ((int) fields[ILTTXWAREHOUSEID]);
			}
			set { fields[ILTTXWAREHOUSEID] = value; }
		}
		
		
		public string cLTTxAuditNumber
		{
			get 
			{ 
				return ((string) fields[CLTTXAUDITNUMBER]);
			}
			set 
			{
				if (value == null) {
					fields[CLTTXAUDITNUMBER] = string.Empty;
					return;
				}

				if (value.Length > 50)
				    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLTTxAuditNumber' in table '_etblLotTrackingTx' accepts a maximum character length of 50.");
				fields[CLTTXAUDITNUMBER] = value;
			}
		}
		
		
		public DateTime dLTTxExpiryDate
		{
			get 
			{ 
				if (fields[DLTTXEXPIRYDATE] == DBNull.Value) return Defaults.NullDate; else return ((DateTime) fields[DLTTXEXPIRYDATE]);
			}
			set { fields[DLTTXEXPIRYDATE] = value; }
		}
		
		
		public int iLTTxStatusID
		{
			get 
			{ 
				return ((int) fields[ILTTXSTATUSID]);
			}
			set { fields[ILTTXSTATUSID] = value; }
		}
		
		
		/// <summary>
		/// The getter's (double) cast needs a boxed double, which the 0d default and the double
		/// setter provide.
		/// </summary>
		public double fLTTxQty
		{
			get 
			{ 
				return ((double) fields[FLTTXQTY]);
			}
			set { fields[FLTTXQTY] = value; }
		}
		
		
		public int iTxBranchID
		{
			get 
			{ 
				return ((int) fields[ITXBRANCHID]);
			}
			set { fields[ITXBRANCHID] = value; }
		}
		
		
		public int _etblLotTrackingTx_iBranchID
		{
			get 
			{ 
				return ((int) fields[_ETBLLOTTRACKINGTX_IBRANCHID]);
			}
			set { fields[_ETBLLOTTRACKINGTX_IBRANCHID] = value; }
		}
		
		
		/// <summary>
		/// This audit column and the ones after it have getters only, except the bin location, so
		/// callers cannot assign them through properties.
		/// </summary>
		public DateTime _etblLotTrackingTx_dCreatedDate
		{
			get 
			{ 
				if (fields[_ETBLLOTTRACKINGTX_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return ((DateTime) fields[_ETBLLOTTRACKINGTX_DCREATEDDATE]);
			}
		}
		
		
		public DateTime _etblLotTrackingTx_dModifiedDate
		{
			get 
			{ 
				if (fields[_ETBLLOTTRACKINGTX_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return ((DateTime) fields[_ETBLLOTTRACKINGTX_DMODIFIEDDATE]);
			}
		}
		
		
		public int _etblLotTrackingTx_iCreatedBranchID
		{
			get 
			{ 
				return ((int) fields[_ETBLLOTTRACKINGTX_ICREATEDBRANCHID]);
			}
		}
		
		
		public int _etblLotTrackingTx_iModifiedBranchID
		{
			get 
			{ 
				return ((int) fields[_ETBLLOTTRACKINGTX_IMODIFIEDBRANCHID]);
			}
		}
		
		
		public int _etblLotTrackingTx_iCreatedAgentID
		{
			get 
			{ 
				return ((int) fields[_ETBLLOTTRACKINGTX_ICREATEDAGENTID]);
			}
		}
		
		
		public int _etblLotTrackingTx_iModifiedAgentID
		{
			get 
			{ 
				return ((int) fields[_ETBLLOTTRACKINGTX_IMODIFIEDAGENTID]);
			}
		}
		
		
		public int iLTTxBinLocationID
		{
			get 
			{ 
				return ((int) fields[ILTTXBINLOCATIONID]);
			}
			set { fields[ILTTXBINLOCATIONID] = value; }
		}
		
		
		#endregion

		#region ICacheable Members

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so without the next line the copy and
		/// the original would share one field collection and edits to one would show in the other.
		/// </summary>
		public override object Clone()
		{
			DBLotTrackingTx newCopy = this.MemberwiseClone() as DBLotTrackingTx;
			// The manager is replaced before mapFieldManager runs, so that call works on the
			// copy's own manager.
			newCopy.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			newCopy.mapFieldManager();
			return newCopy;
		}

		#endregion
	} // end of LotTrackingTx
} // end of namespace Evolution.Internal.Database
