/*
 * Maps one row of the _btblJrBatchDefs table onto a record object whose column values live in
 * field collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default, and the typed properties then read and write those collections. Get loads the first row
 * matching a caller-supplied SQL condition, GetID returns the key of the first matching row or -1,
 * and Insert writes the writable columns and stores the new identity. All three use the shared
 * RecordWrapperBase.dbConn, open it if it is closed, never close it, and enlist in
 * DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using SyreTra;
namespace SyreTra.Internal.Database {
	/// <summary>
	//Base Class for _btblJrBatchDefs
	///</summary>
	internal class DBJrBatchDefs:RecordWrapperBase, ICacheable
	{
		public const string	TABLENAME = "_btblJrBatchDefs";
		public const string	IDBATCHDEFS = "idBatchDefs";
		public const string	BAUTONUMBERS = "bAutoNumbers";
		public const string	IPADLENGTH = "iPadLength";
		public const string	CPREFIX = "cPrefix";
		public const string	IINPUTTAXID = "iInputTaxID";
		public const string	IINPUTTAXACCID = "iInputTaxAccID";
		public const string	IOUTPUTTAXID = "iOutputTaxID";
		public const string	IOUTPUTTAXACCID = "iOutputTaxAccID";
		public const string	ITRCODEID = "iTrCodeID";
		public const string	BBATCHREFAUTONUMBERS = "bBatchRefAutoNumbers";
		public const string	IBATCHREFPADLENGTH = "iBatchRefPadLength";
		public const string	CBATCHREFPREFIX = "cBatchRefPrefix";
		public const string	INEXTBATCHREFNO = "iNextBatchRefNo";
		public const string	BFORCEBATCHREFNO = "bForceBatchRefNo";
		public const string	BFORCEPROJECT = "bForceProject";
		public const string	IREVBATCHID = "iRevBatchID";
		public const string	XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";
		public const string	XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";
		public const string	_BTBLJRBATCHDEFS_IBRANCHID = "_btblJrBatchDefs_iBranchID";
		public const string	_BTBLJRBATCHDEFS_DCREATEDDATE = "_btblJrBatchDefs_dCreatedDate";
		public const string	_BTBLJRBATCHDEFS_DMODIFIEDDATE = "_btblJrBatchDefs_dModifiedDate";
		public const string	_BTBLJRBATCHDEFS_ICREATEDBRANCHID = "_btblJrBatchDefs_iCreatedBranchID";
		public const string	_BTBLJRBATCHDEFS_IMODIFIEDBRANCHID = "_btblJrBatchDefs_iModifiedBranchID";
		public const string	_BTBLJRBATCHDEFS_ICREATEDAGENTID = "_btblJrBatchDefs_iCreatedAgentID";
		public const string	_BTBLJRBATCHDEFS_IMODIFIEDAGENTID = "_btblJrBatchDefs_iModifiedAgentID";

		/// <summary>
		/// Each column gets a default: 0 for integers, false for bits, an empty string for the two
		/// prefixes, null for the two x attribute columns and Defaults.NullDate for the dates.
		/// </summary>
		public DBJrBatchDefs():base() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchDefs");
			fieldManager.Declare(IDBATCHDEFS, 0);
			fieldManager.Declare(BAUTONUMBERS, false);
			fieldManager.Declare(IPADLENGTH, 0);
			fieldManager.Declare(CPREFIX, String.Empty);
			fieldManager.Declare(IINPUTTAXID, 0);
			fieldManager.Declare(IINPUTTAXACCID, 0);
			fieldManager.Declare(IOUTPUTTAXID, 0);
			fieldManager.Declare(IOUTPUTTAXACCID, 0);
			fieldManager.Declare(ITRCODEID, 0);
			fieldManager.Declare(BBATCHREFAUTONUMBERS, false);
			fieldManager.Declare(IBATCHREFPADLENGTH, 0);
			fieldManager.Declare(CBATCHREFPREFIX, String.Empty);
			fieldManager.Declare(INEXTBATCHREFNO, 0);
			fieldManager.Declare(BFORCEBATCHREFNO, false);
			fieldManager.Declare(BFORCEPROJECT, false);
			fieldManager.Declare(IREVBATCHID, 0);
			fieldManager.Declare(XINPUTTAXACCATTRIBUTE, null);
			fieldManager.Declare(XOUTPUTTAXACCATTRIBUTE, null);
			fieldManager.Declare(_BTBLJRBATCHDEFS_IBRANCHID, 0);
			fieldManager.Declare(_BTBLJRBATCHDEFS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHDEFS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHDEFS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLJRBATCHDEFS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLJRBATCHDEFS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLJRBATCHDEFS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with an extra true argument; the idBatchDefs
			// property reads and writes readOnlyFields rather than fields.
			fieldManager.Declare(IDBATCHDEFS,0, true);
			tableName = TABLENAME;
			branchIDFieldName = _BTBLJRBATCHDEFS_IBRANCHID;
		}

		/// <summary>
		/// A key of 0 is the constructor's default and is refused before any query runs;
		/// GetRecord(5) builds an empty record and loads the row where idBatchDefs = 5, throwing if
		/// no such row exists.
		/// </summary>
		public static DBJrBatchDefs GetRecord(Int32 idBatchDefs) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchDefs from PK");
			if (idBatchDefs == 0) 
				throw new EvolutionDatabaseException("Cannot instantiate JrBatchDefs with idBatchDefs == 0");
			DBJrBatchDefs databaseRecord = new DBJrBatchDefs();
			databaseRecord.Get(idBatchDefs);
			return databaseRecord;
		}

		/// <summary>
		/// Turns the key into the filter text "idBatchDefs = 5" (padded with whitespace and
		/// newlines) and delegates to Get(string).
		/// </summary>
		public override void Get(Int32 idBatchDefs) {
			string strFilter = null;
			strFilter = string.Format(@"
				idBatchDefs = {0} 
			", idBatchDefs);
			Get(strFilter);
		}

		/// <summary>
		/// The criteria text is appended after "where" as it stands, so it must be a complete SQL
		/// condition on this table's columns; with top 1 and no ordering, the row chosen when
		/// several match is up to the server.
		/// </summary>
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatchDefs");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblJrBatchDefs] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblJrBatchDefs record without criteria");

			cmd.CommandText = cmd.CommandText + criteria;

			// The connection is checked only after the command exists; a closed connection is
			// opened here and left open afterwards.
			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_btblJrBatchDefs) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// SqlClient rejects a command on a connection with a pending transaction unless the
			// command carries that transaction, so the ambient one is attached whenever it is set.
			if(DatabaseContext.DBTransaction !=null) {
				cmd.Transaction= DatabaseContext.DBTransaction;
			}
			// HasRows is tested before Read so a missing record throws with the trimmed criteria
			// in the message, and the reader is closed before that throw.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(! rdr.HasRows){
				rdr.Close();
				throw new EvolutionDatabaseException("JrBatchDefs record with '{0}' was not found.", criteria.Trim());
			}
			            // The finally block closes the reader even when readFields throws, since
			            // an open reader blocks further commands on the shared connection.
			            try {
                rdr.Read();
			readFields(rdr);
            } finally {
                rdr.Close();
            }
		}

		/// <summary>
		/// Convenience overload with no joins and no ordering; criteria must not be null because
		/// the three-argument form reads its Length.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static Int32 GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static Int32 GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatchDefs");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand(@"select top 1 idBatchDefs from [_btblJrBatchDefs] core " + joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object oResult = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction !=null) {
				cmd.Transaction= DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// thrown.
			oResult = cmd.ExecuteScalar();
			if (oResult == null)
				return -1;
			return (Int32) oResult;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatchDefs");
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sbCommandText = new StringBuilder();
			sbCommandText.Append(@"insert into [_btblJrBatchDefs] (
");			bool firstField = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField)
						sbCommandText.Append("	 ");
				else
						sbCommandText.Append("	,");
				sbCommandText.Append(fieldName + @"
");				firstField = false;
			}
			sbCommandText.Append(@")
values (
");			firstField = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField)
						sbCommandText.Append("	 @");
				else
						sbCommandText.Append("	,@");
				sbCommandText.Append(fieldName + @"
");				firstField = false;
			}
			sbCommandText.Append(@")
select scope_identity() ");
			cmd.CommandText = sbCommandText.ToString();
			// A DateTime equal to Defaults.NullDate is sent as DBNull so unset dates are stored as
			// NULL; every other value is passed unchanged, and AddWithValue infers its SQL type.
			foreach (string fieldName in writableFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_btblJrBatchDefs) cannot be inserted: database connection has not been initialised.");
			
			if (conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction !=null) {
				cmd.Transaction= DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value, so Convert.ToInt32 converts it before it
			// is stored under the key column in rawFields.
			rawFields[IDBATCHDEFS] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// The key lives in readOnlyFields, unlike every other column, which is held in fields.
		/// </summary>
		public Int32 idBatchDefs {
			get {
				return ((((int)readOnlyFields[IDBATCHDEFS])));
			}
			set {
				readOnlyFields[IDBATCHDEFS] = ((((int)value)));
			}
		}

		/// <summary>
		/// The ternaries return the stored Boolean unchanged; a non-Boolean value in the field
		/// would make the cast throw.
		/// </summary>
		public Boolean bAutoNumbers {
			get {
				return (((((Boolean)fields[BAUTONUMBERS])) ? true : false));
			}
			set {
				fields[BAUTONUMBERS] = ((((Boolean)value)) ? (Boolean)true : (Boolean)false);
			}
		}

		public Int32 iPadLength {
			get {
				return (((Int32)fields[IPADLENGTH]));
			}
			set {
				fields[IPADLENGTH] = (Int32)value;
			}
		}

		/// <summary>
		/// A null value is stored as an empty string; a value longer than 25 characters throws and
		/// leaves the stored prefix unchanged, while exactly 25 characters is accepted.
		/// </summary>
		public String cPrefix {
			get {
				return (((String)fields[CPREFIX]));
			}
			set {
				if (value == null)
					fields[CPREFIX] = String.Empty;
				else 
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPrefix' in table '_btblJrBatchDefs' accepts a maximum character length of 25.");
				fields[CPREFIX] = value ?? String.Empty;
			}
		}

		public Int32 iInputTaxID {
			get {
				return (((Int32)fields[IINPUTTAXID]));
			}
			set {
				fields[IINPUTTAXID] = (Int32)value;
			}
		}

		public Int32 iInputTaxAccID {
			get {
				return (((Int32)fields[IINPUTTAXACCID]));
			}
			set {
				fields[IINPUTTAXACCID] = (Int32)value;
			}
		}

		public Int32 iOutputTaxID {
			get {
				return (((Int32)fields[IOUTPUTTAXID]));
			}
			set {
				fields[IOUTPUTTAXID] = (Int32)value;
			}
		}

		public Int32 iOutputTaxAccID {
			get {
				return (((Int32)fields[IOUTPUTTAXACCID]));
			}
			set {
				fields[IOUTPUTTAXACCID] = (Int32)value;
			}
		}

		public Int32 iTrCodeID {
			get {
				return (((Int32)fields[ITRCODEID]));
			}
			set {
				fields[ITRCODEID] = (Int32)value;
			}
		}

		public Boolean bBatchRefAutoNumbers {
			get {
				return (((((Boolean)fields[BBATCHREFAUTONUMBERS])) ? true : false));
			}
			set {
				fields[BBATCHREFAUTONUMBERS] = ((((Boolean)value)) ? (Boolean)true : (Boolean)false);
			}
		}

		public Int32 iBatchRefPadLength {
			get {
				return (((Int32)fields[IBATCHREFPADLENGTH]));
			}
			set {
				fields[IBATCHREFPADLENGTH] = (Int32)value;
			}
		}

		/// <summary>
		/// Uses the same rules as cPrefix: null becomes empty, and anything over 25 characters
		/// throws before the field is touched.
		/// </summary>
		public String cBatchRefPrefix {
			get {
				return (((String)fields[CBATCHREFPREFIX]));
			}
			set {
				if (value == null)
					fields[CBATCHREFPREFIX] = String.Empty;
				else 
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRefPrefix' in table '_btblJrBatchDefs' accepts a maximum character length of 25.");
				fields[CBATCHREFPREFIX] = value ?? String.Empty;
			}
		}

		public Int32 iNextBatchRefNo {
			get {
				return (((Int32)fields[INEXTBATCHREFNO]));
			}
			set {
				fields[INEXTBATCHREFNO] = (Int32)value;
			}
		}

		public Boolean bForceBatchRefNo {
			get {
				return (((((Boolean)fields[BFORCEBATCHREFNO])) ? true : false));
			}
			set {
				fields[BFORCEBATCHREFNO] = ((((Boolean)value)) ? (Boolean)true : (Boolean)false);
			}
		}

		public Boolean bForceProject {
			get {
				return (((((Boolean)fields[BFORCEPROJECT])) ? true : false));
			}
			set {
				fields[BFORCEPROJECT] = ((((Boolean)value)) ? (Boolean)true : (Boolean)false);
			}
		}

		public Int32 iRevBatchID {
			get {
				return (((Int32)fields[IREVBATCHID]));
			}
			set {
				fields[IREVBATCHID] = (Int32)value;
			}
		}

		/// <summary>
		/// Untyped column with a null default; values are stored and returned with no conversion or
		/// length check.
		/// </summary>
		public Object xInputTaxAccAttribute {
			get {
				return (fields[XINPUTTAXACCATTRIBUTE]);
			}
			set {
				fields[XINPUTTAXACCATTRIBUTE] = value;
			}
		}

		public Object xOutputTaxAccAttribute {
			get {
				return (fields[XOUTPUTTAXACCATTRIBUTE]);
			}
			set {
				fields[XOUTPUTTAXACCATTRIBUTE] = value;
			}
		}

		/// <summary>
		/// The branch column is read/write, while the created/modified audit columns that follow
		/// have only getters and change only when a row is read.
		/// </summary>
		public Int32 _btblJrBatchDefs_iBranchID {
			get {
				return (((Int32)fields[_BTBLJRBATCHDEFS_IBRANCHID]));
			}
			set {
				fields[_BTBLJRBATCHDEFS_IBRANCHID] = (Int32)value;
			}
		}

		/// <summary>
		/// DBNull is mapped back to Defaults.NullDate, the reverse of the substitution Insert makes
		/// when it writes.
		/// </summary>
		public DateTime _btblJrBatchDefs_dCreatedDate {
			get {
				if (fields[_BTBLJRBATCHDEFS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (((DateTime)fields[_BTBLJRBATCHDEFS_DCREATEDDATE]));
			}
		}

		public DateTime _btblJrBatchDefs_dModifiedDate {
			get {
				if (fields[_BTBLJRBATCHDEFS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (((DateTime)fields[_BTBLJRBATCHDEFS_DMODIFIEDDATE]));
			}
		}

		public Int32 _btblJrBatchDefs_iCreatedBranchID {
			get {
				return (((Int32)fields[_BTBLJRBATCHDEFS_ICREATEDBRANCHID]));
			}
		}

		public Int32 _btblJrBatchDefs_iModifiedBranchID {
			get {
				return (((Int32)fields[_BTBLJRBATCHDEFS_IMODIFIEDBRANCHID]));
			}
		}

		public Int32 _btblJrBatchDefs_iCreatedAgentID {
			get {
				return (((Int32)fields[_BTBLJRBATCHDEFS_ICREATEDAGENTID]));
			}
		}

		public Int32 _btblJrBatchDefs_iModifiedAgentID {
			get {
				return (((Int32)fields[_BTBLJRBATCHDEFS_IMODIFIEDAGENTID]));
			}
		}

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so it is replaced with its own clone
		/// and mapFieldManager is then called on the copy; otherwise both records would share one
		/// manager instance.
		/// </summary>
		public override object Clone()
		{
			DBJrBatchDefs clone = (MemberwiseClone() as DBJrBatchDefs);
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
