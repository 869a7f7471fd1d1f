/*
 * Wraps one row of the _etblWhDefaults table as an object whose column values live in the base
 * class's field collections, keyed by the column-name constants below. The constructor registers
 * every column with a typed default and marks the key. GetRecord and Get(int) turn a key into a
 * criteria string, and Get(string) runs the select on the shared connection and hands the reader
 * to readFields to fill the fields. GetID returns only the key of the first match, or -1, without
 * loading anything. Properties cast the stored objects back to their types, string setters enforce
 * column lengths, and Clone yields a copy with its own field collection.
 */
using System;
using System.Xml.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using SyreTra.Base;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Represents the '_etblWhDefaults' table in the SyreTra database.
	///     
	/// </summary>
	internal class DBWhDefaults : RecordWrapperBase, ICacheable {

#region !! Database Constants !!
		/// <summary>
		/// Each constant is used both as the SQL column name and as the key into fields or
		/// readOnlyFields. It must match the column in the table and the name passed to the
		/// constructor's Declare call.
		/// </summary>
		public const string TABLENAME = "_etblWhDefaults";
		public const string IDWHDEFAULTS = "IDWhDefaults";
		public const string BWHTFBATCHAUTONUM = "bWhTfBatchAutoNum";
		public const string CWHTFBATCHPREFIX = "cWhTfBatchPrefix";
		public const string IWHTFBATCHPADLENGTH = "iWhTfBatchPadLength";
		public const string IWHTFTRCODEID = "iWhTfTrCodeID";
		public const string BWHTFREFAUTONUM = "bWhTfRefAutoNum";
		public const string CWHTFREFPREFIX = "cWhTfRefPrefix";
		public const string IWHTFREFPADLENGTH = "iWhTfRefPadLength";
		public const string BIBTNUMAUTONUM = "bIBTNumAutoNum";
		public const string CIBTNUMPREFIX = "cIBTNumPrefix";
		public const string IIBTNUMPADLENGTH = "iIBTNumPadLength";
		public const string IIBTTRCODEID = "iIBTTrCodeID";
		public const string IIBTADDCOSTTRCODEID = "iIBTAddCostTrCodeID";
		public const string BIBTDELNOTEAUTONUM = "bIBTDelNoteAutoNum";
		public const string CIBTDELNOTEPREFIX = "cIBTDelNotePrefix";
		public const string IIBTDELNOTEPADLENGTH = "iIBTDelNotePadLength";
		public const string IDEFINTRANSITWHID = "iDefInTransitWHID";
		public const string IDEFVARIANCEWHID = "iDefVarianceWHID";
		public const string IDEFDAMAGEDWHID = "iDefDamagedWHID";
		public const string BWHSEIBTACTIVATED = "bWhseIBTActivated";
		public const string BFORCEPROJECT = "bForceProject";
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
		public const string BIBTDEFAULTCOSTTOISSUE = "bIBTDefaultCostToIssue";
		public const string BIBTALLOWOVERDELIVERY = "bIBTAllowOverDelivery";
		public const string CIBTREQUESTNUMPREFIX = "cIBTRequestNumPrefix";
		public const string IIBTREQUESTNUMPADLENGTH = "iIBTRequestNumPadLength";
		public const string BIBTREQUESTNUMAUTONUM = "bIBTRequestNumAutoNum";
		public const string BUSEMULTIBINS = "bUseMultiBins";
		public const string CBINSEPERATOR = "cBinSeperator";
		/// <summary>
		/// The audit columns carry the table name as a prefix. The branch column is also handed to
		/// the base class as branchIDFieldName in the constructor.
		/// </summary>
		public const string _ETBLWHDEFAULTS_IBRANCHID = "_etblWhDefaults_iBranchID";
		public const string _ETBLWHDEFAULTS_DCREATEDDATE = "_etblWhDefaults_dCreatedDate";
		public const string _ETBLWHDEFAULTS_DMODIFIEDDATE = "_etblWhDefaults_dModifiedDate";
		public const string _ETBLWHDEFAULTS_ICREATEDBRANCHID = "_etblWhDefaults_iCreatedBranchID";
		public const string _ETBLWHDEFAULTS_IMODIFIEDBRANCHID = "_etblWhDefaults_iModifiedBranchID";
		public const string _ETBLWHDEFAULTS_ICREATEDAGENTID = "_etblWhDefaults_iCreatedAgentID";
		public const string _ETBLWHDEFAULTS_IMODIFIEDAGENTID = "_etblWhDefaults_iModifiedAgentID";
		public const string BUSEBINLOCATIONLEVELS = "bUseBinLocationLevels";
		public const string BBINTFBATCHAUTONUM = "bBinTfBatchAutoNum";
		public const string CBINTFBATCHPREFIX = "cBinTfBatchPrefix";
		public const string IBINTFBATCHPADLENGTH = "iBinTfBatchPadLength";
		public const string IBINTFTRCODEID = "iBinTfTrCodeID";
		public const string BBINTFREFAUTONUM = "bBinTfRefAutoNum";
		public const string CBINTFREFPREFIX = "cBinTfRefPrefix";
		public const string IBINTFREFPADLENGTH = "iBinTfRefPadLength";
		public const string BBINTFFORCEPROJECT = "bBinTfForceProject";
		public const string BUPDATETOITEMCOST = "bUpdateToItemCost";
		public const string BIBTONLYSYNCPROCESSED = "bIBTOnlySyncProcessed";
#endregion

#region !! Constructors !!
	/// <summary>
	/// The default given to each Declare call sets the boxed type that the property getters later
	/// cast to. Int columns start at 0, bit columns at false, text columns at an empty string and
	/// date columns at Defaults.NullDate. A new instance therefore reads these values until a Get
	/// call loads a row.
	/// </summary>
	public DBWhDefaults() {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhDefaults");
		// Declare object fields ---------------
		fieldManager.Declare(IDWHDEFAULTS, 0);
		fieldManager.Declare(BWHTFBATCHAUTONUM, false);
		fieldManager.Declare(CWHTFBATCHPREFIX, string.Empty);
		fieldManager.Declare(IWHTFBATCHPADLENGTH, 0);
		fieldManager.Declare(IWHTFTRCODEID, 0);
		fieldManager.Declare(BWHTFREFAUTONUM, false);
		fieldManager.Declare(CWHTFREFPREFIX, string.Empty);
		fieldManager.Declare(IWHTFREFPADLENGTH, 0);
		fieldManager.Declare(BIBTNUMAUTONUM, false);
		fieldManager.Declare(CIBTNUMPREFIX, string.Empty);
		fieldManager.Declare(IIBTNUMPADLENGTH, 0);
		fieldManager.Declare(IIBTTRCODEID, 0);
		fieldManager.Declare(IIBTADDCOSTTRCODEID, 0);
		fieldManager.Declare(BIBTDELNOTEAUTONUM, false);
		fieldManager.Declare(CIBTDELNOTEPREFIX, string.Empty);
		fieldManager.Declare(IIBTDELNOTEPADLENGTH, 0);
		fieldManager.Declare(IDEFINTRANSITWHID, 0);
		fieldManager.Declare(IDEFVARIANCEWHID, 0);
		fieldManager.Declare(IDEFDAMAGEDWHID, 0);
		fieldManager.Declare(BWHSEIBTACTIVATED, false);
		fieldManager.Declare(BFORCEPROJECT, false);
		fieldManager.Declare(IBRANCHLOANACCOUNTID, 0);
		fieldManager.Declare(BIBTDEFAULTCOSTTOISSUE, false);
		fieldManager.Declare(BIBTALLOWOVERDELIVERY, false);
		fieldManager.Declare(CIBTREQUESTNUMPREFIX, string.Empty);
		fieldManager.Declare(IIBTREQUESTNUMPADLENGTH, 0);
		fieldManager.Declare(BIBTREQUESTNUMAUTONUM, false);
		fieldManager.Declare(BUSEMULTIBINS, false);
		fieldManager.Declare(CBINSEPERATOR, string.Empty);
		fieldManager.Declare(_ETBLWHDEFAULTS_IBRANCHID, 0);
		fieldManager.Declare(_ETBLWHDEFAULTS_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(_ETBLWHDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(_ETBLWHDEFAULTS_ICREATEDBRANCHID, 0);
		fieldManager.Declare(_ETBLWHDEFAULTS_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(_ETBLWHDEFAULTS_ICREATEDAGENTID, 0);
		fieldManager.Declare(_ETBLWHDEFAULTS_IMODIFIEDAGENTID, 0);
		fieldManager.Declare(BUSEBINLOCATIONLEVELS, false);
		fieldManager.Declare(BBINTFBATCHAUTONUM, false);
		fieldManager.Declare(CBINTFBATCHPREFIX, string.Empty);
		fieldManager.Declare(IBINTFBATCHPADLENGTH, 0);
		fieldManager.Declare(IBINTFTRCODEID, 0);
		fieldManager.Declare(BBINTFREFAUTONUM, false);
		fieldManager.Declare(CBINTFREFPREFIX, string.Empty);
		fieldManager.Declare(IBINTFREFPADLENGTH, 0);
		fieldManager.Declare(BBINTFFORCEPROJECT, false);
		fieldManager.Declare(BUPDATETOITEMCOST, false);
		fieldManager.Declare(BIBTONLYSYNCPROCESSED, false);

	// Declare key fields ---------------
		fieldManager.Declare(IDWHDEFAULTS, 0, true);

		// The branch column named here is the _etblWhDefaults_iBranchID audit column, not one of
		// the warehouse settings.
		tableName = TABLENAME;
		branchIDFieldName = _ETBLWHDEFAULTS_IBRANCHID;
	}

	/// <summary>
	/// Zero is rejected before any query runs, so the constructor's default key never reaches the
	/// database. Any other value, negatives included, goes to Get(int), which throws if no row
	/// matches. For example, GetRecord(3) loads the row matching 'IDWhDefaults = 3' into a fresh
	/// instance.
	/// </summary>
	public static DBWhDefaults GetRecord(int iDWhDefaults) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhDefaults from PK");
		if (iDWhDefaults == 0)
			throw new EvolutionDatabaseException("Cannot instantiate WhDefaults with iDWhDefaults == 0");
		DBWhDefaults r = new DBWhDefaults();
		r.Get(iDWhDefaults);
		return r;
	}
#endregion

#region !! DAL !!
	/// <summary>
	/// Unlike GetRecord, this overload does not check for zero. The key is formatted straight into
	/// a where-clause fragment, so Get(5) passes the text 'IDWhDefaults = 5', with surrounding
	/// whitespace from the verbatim string, to Get(string), which does the read.
	/// </summary>
	public override void Get(int iDWhDefaults) {
		string criteria = null;
		// Construct criteria ---------------
		criteria = string.Format(@"
				IDWhDefaults = {0} 
			", iDWhDefaults);
		Get(criteria);
	}

	/// <summary>
	/// The criteria must be a bare SQL condition without the 'where' keyword, because it is
	/// appended directly after 'where '. With top 1, no order by and SingleRow, only the first row
	/// the server returns is read when several rows match.
	/// </summary>
	public override void Get(string criteria) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhDefaults");
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand cmd = new SqlCommand("select top 1 * from [_etblWhDefaults] where ", conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		// This check runs before the connection is touched, so null or empty criteria throw even
		// when no connection has been set up.
		if (string.IsNullOrEmpty(criteria))
			throw new EvolutionException("Cannot retrieve _etblWhDefaults record without criteria");
		cmd.CommandText += criteria;
		// Get record ---------------
		if (conn == null)
			throw new EvolutionDatabaseException("Record (_etblWhDefaults) cannot be retrieved: database connection has not been initialised.");
		// The connection is shared through RecordWrapperBase.dbConn. It is opened here only when
		// closed and is left open for later calls.
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		// When DatabaseContext holds an active transaction, the command must be enlisted in it.
		// SqlClient refuses to execute a command on a connection with a pending local transaction
		// unless the command's Transaction is set.
		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;
		SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
		// When no row matches, the reader is closed before the throw. The message includes the
		// trimmed criteria, for example 'IDWhDefaults = 5'.
		if (!reader.HasRows) {
			reader.Close();
			throw new EvolutionDatabaseException(
				"WhDefaults record with '{0}' was not found.", 
				criteria.Trim()
			);
		}
		// readFields copies the current reader row into the field collections. The finally block
		// closes the reader even if that copy throws, which frees the shared connection for the
		// next command.
		try {
			reader.Read();
			readFields(reader);
		}
		finally { reader.Close(); }
	}

	/// <summary>
	/// Shorthand for the three-part overload with no joins and no ordering; criteria becomes the
	/// where condition.
	/// </summary>
	[DebuggerStepThrough]
	public static int GetID(string criteria) {
		return GetID(string.Empty, criteria, string.Empty);
	}

	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order) {
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhDefaults");
		SqlConnection conn = RecordWrapperBase.dbConn;
		SqlCommand cmd = new SqlCommand("select top 1 IDWhDefaults from [_etblWhDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
		object recordId = null;
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null)
			cmd.Transaction = DatabaseContext.DBTransaction;
		recordId = cmd.ExecuteScalar();
		// ExecuteScalar returns null when the query yields no row. That becomes -1, so callers
		// test for -1 instead of catching an exception as they would with Get.
		if (recordId == null) {
			return -1;
		} else
			return (int) recordId;
	}
#endregion

#region !! Object Properties !!
		/// <summary>
		/// The key is kept in readOnlyFields, apart from the fields collection that every other
		/// property uses.
		/// </summary>
		public int IDWhDefaults {
			get {return (int) readOnlyFields[IDWHDEFAULTS]; }
			set {readOnlyFields[IDWHDEFAULTS] = value; }
		}	
		public bool bWhTfBatchAutoNum {
			get {return (bool) fields[BWHTFBATCHAUTONUM]; }
			set {fields[BWHTFBATCHAUTONUM] = value; }
		}	
		public string cWhTfBatchPrefix {
			get {return (string) fields[CWHTFBATCHPREFIX]; }
			// Null is stored as an empty string, and the setter returns early. Longer than 25
			// characters throws before the field changes, so a 25-character prefix is accepted and
			// a 26-character one is rejected. The other prefix setters follow the same rule.
			set {if (value == null) {fields[CWHTFBATCHPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CWHTFBATCHPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CWHTFBATCHPREFIX] = value;
			}
		}	
		/// <summary>
		/// The pad lengths are stored with no range check, so zero, negative or large values are
		/// all accepted here.
		/// </summary>
		public int iWhTfBatchPadLength {
			get {return (int) fields[IWHTFBATCHPADLENGTH]; }
			set {fields[IWHTFBATCHPADLENGTH] = value; }
		}	
		/// <summary>
		/// The transaction code IDs are plain ints with no lookup or validation in this class. 0 is
		/// their declared default.
		/// </summary>
		public int iWhTfTrCodeID {
			get {return (int) fields[IWHTFTRCODEID]; }
			set {fields[IWHTFTRCODEID] = value; }
		}	
		public bool bWhTfRefAutoNum {
			get {return (bool) fields[BWHTFREFAUTONUM]; }
			set {fields[BWHTFREFAUTONUM] = value; }
		}	
		public string cWhTfRefPrefix {
			get {return (string) fields[CWHTFREFPREFIX]; }
			set {if (value == null) {fields[CWHTFREFPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CWHTFREFPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CWHTFREFPREFIX] = value;
			}
		}	
		public int iWhTfRefPadLength {
			get {return (int) fields[IWHTFREFPADLENGTH]; }
			set {fields[IWHTFREFPADLENGTH] = value; }
		}	
		public bool bIBTNumAutoNum {
			get {return (bool) fields[BIBTNUMAUTONUM]; }
			set {fields[BIBTNUMAUTONUM] = value; }
		}	
		/// <summary>
		/// Same null-to-empty and 25-character rule as cWhTfBatchPrefix, here for the inter-branch
		/// transfer number prefix.
		/// </summary>
		public string cIBTNumPrefix {
			get {return (string) fields[CIBTNUMPREFIX]; }
			set {if (value == null) {fields[CIBTNUMPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CIBTNUMPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CIBTNUMPREFIX] = value;
			}
		}	
		public int iIBTNumPadLength {
			get {return (int) fields[IIBTNUMPADLENGTH]; }
			set {fields[IIBTNUMPADLENGTH] = value; }
		}	
		public int iIBTTrCodeID {
			get {return (int) fields[IIBTTRCODEID]; }
			set {fields[IIBTTRCODEID] = value; }
		}	
		public int iIBTAddCostTrCodeID {
			get {return (int) fields[IIBTADDCOSTTRCODEID]; }
			set {fields[IIBTADDCOSTTRCODEID] = value; }
		}	
		public bool bIBTDelNoteAutoNum {
			get {return (bool) fields[BIBTDELNOTEAUTONUM]; }
			set {fields[BIBTDELNOTEAUTONUM] = value; }
		}	
		public string cIBTDelNotePrefix {
			get {return (string) fields[CIBTDELNOTEPREFIX]; }
			set {if (value == null) {fields[CIBTDELNOTEPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CIBTDELNOTEPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CIBTDELNOTEPREFIX] = value;
			}
		}	
		public int iIBTDelNotePadLength {
			get {return (int) fields[IIBTDELNOTEPADLENGTH]; }
			set {fields[IIBTDELNOTEPADLENGTH] = value; }
		}	
		/// <summary>
		/// The default warehouse IDs are stored as given; no check ties them to an existing
		/// warehouse here.
		/// </summary>
		public int iDefInTransitWHID {
			get {return (int) fields[IDEFINTRANSITWHID]; }
			set {fields[IDEFINTRANSITWHID] = value; }
		}	
		public int iDefVarianceWHID {
			get {return (int) fields[IDEFVARIANCEWHID]; }
			set {fields[IDEFVARIANCEWHID] = value; }
		}	
		public int iDefDamagedWHID {
			get {return (int) fields[IDEFDAMAGEDWHID]; }
			set {fields[IDEFDAMAGEDWHID] = value; }
		}	
		public bool bWhseIBTActivated {
			get {return (bool) fields[BWHSEIBTACTIVATED]; }
			set {fields[BWHSEIBTACTIVATED] = value; }
		}	
		public bool bForceProject {
			get {return (bool) fields[BFORCEPROJECT]; }
			set {fields[BFORCEPROJECT] = value; }
		}	
		public int iBranchLoanAccountID {
			get {return (int) fields[IBRANCHLOANACCOUNTID]; }
			set {fields[IBRANCHLOANACCOUNTID] = value; }
		}	
		public bool bIBTDefaultCostToIssue {
			get {return (bool) fields[BIBTDEFAULTCOSTTOISSUE]; }
			set {fields[BIBTDEFAULTCOSTTOISSUE] = value; }
		}	
		public bool bIBTAllowOverDelivery {
			get {return (bool) fields[BIBTALLOWOVERDELIVERY]; }
			set {fields[BIBTALLOWOVERDELIVERY] = value; }
		}	
		/// <summary>
		/// The request number prefix follows the same 25-character limit as the other prefixes.
		/// </summary>
		public string cIBTRequestNumPrefix {
			get {return (string) fields[CIBTREQUESTNUMPREFIX]; }
			set {if (value == null) {fields[CIBTREQUESTNUMPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CIBTREQUESTNUMPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CIBTREQUESTNUMPREFIX] = value;
			}
		}	
		public int iIBTRequestNumPadLength {
			get {return (int) fields[IIBTREQUESTNUMPADLENGTH]; }
			set {fields[IIBTREQUESTNUMPADLENGTH] = value; }
		}	
		public bool bIBTRequestNumAutoNum {
			get {return (bool) fields[BIBTREQUESTNUMAUTONUM]; }
			set {fields[BIBTREQUESTNUMAUTONUM] = value; }
		}	
		public bool bUseMultiBins {
			get {return (bool) fields[BUSEMULTIBINS]; }
			set {fields[BUSEMULTIBINS] = value; }
		}	
		/// <summary>
		/// Unlike the prefixes, the bin separator holds at most one character. For example, ';' is
		/// accepted, '::' throws, and null becomes an empty string.
		/// </summary>
		public string cBinSeperator {
			get {return (string) fields[CBINSEPERATOR]; }
			set {if (value == null) {fields[CBINSEPERATOR] = string.Empty; return;} else
				if (value.Length > 1)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CBINSEPERATOR + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 1.");
				fields[CBINSEPERATOR] = value;
			}
		}	
		/// <summary>
		/// This branch column is the one registered as branchIDFieldName in the constructor, and
		/// unlike the other audit columns it has a setter.
		/// </summary>
		public int _etblWhDefaults_iBranchID {
			get {return (int) fields[_ETBLWHDEFAULTS_IBRANCHID]; }
			set {fields[_ETBLWHDEFAULTS_IBRANCHID] = value; }
		}	
		/// <summary>
		/// The created and modified dates have getters only. If the field holds DBNull.Value,
		/// Defaults.NullDate is returned, which is also the declared default, so callers see one
		/// value for "no date" whether or not a row was loaded.
		/// </summary>
		public DateTime _etblWhDefaults_dCreatedDate {
			get {
				if (fields[_ETBLWHDEFAULTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLWHDEFAULTS_DCREATEDDATE]; }
		}	
		public DateTime _etblWhDefaults_dModifiedDate {
			get {
				if (fields[_ETBLWHDEFAULTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLWHDEFAULTS_DMODIFIEDDATE]; }
		}	
		/// <summary>
		/// The created and modified branch and agent IDs have getters only, and each getter casts
		/// the stored value straight to int.
		/// </summary>
		public int _etblWhDefaults_iCreatedBranchID {
			get {return (int) fields[_ETBLWHDEFAULTS_ICREATEDBRANCHID]; }
		}	
		public int _etblWhDefaults_iModifiedBranchID {
			get {return (int) fields[_ETBLWHDEFAULTS_IMODIFIEDBRANCHID]; }
		}	
		public int _etblWhDefaults_iCreatedAgentID {
			get {return (int) fields[_ETBLWHDEFAULTS_ICREATEDAGENTID]; }
		}	
		public int _etblWhDefaults_iModifiedAgentID {
			get {return (int) fields[_ETBLWHDEFAULTS_IMODIFIEDAGENTID]; }
		}	
		public bool bUseBinLocationLevels {
			get {return (bool) fields[BUSEBINLOCATIONLEVELS]; }
			set {fields[BUSEBINLOCATIONLEVELS] = value; }
		}	
		public bool bBinTfBatchAutoNum {
			get {return (bool) fields[BBINTFBATCHAUTONUM]; }
			set {fields[BBINTFBATCHAUTONUM] = value; }
		}	
		/// <summary>
		/// The bin transfer batch and reference prefixes repeat the 25-character limit used for the
		/// warehouse transfer prefixes.
		/// </summary>
		public string cBinTfBatchPrefix {
			get {return (string) fields[CBINTFBATCHPREFIX]; }
			set {if (value == null) {fields[CBINTFBATCHPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CBINTFBATCHPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CBINTFBATCHPREFIX] = value;
			}
		}	
		public int iBinTfBatchPadLength {
			get {return (int) fields[IBINTFBATCHPADLENGTH]; }
			set {fields[IBINTFBATCHPADLENGTH] = value; }
		}	
		public int iBinTfTrCodeID {
			get {return (int) fields[IBINTFTRCODEID]; }
			set {fields[IBINTFTRCODEID] = value; }
		}	
		public bool bBinTfRefAutoNum {
			get {return (bool) fields[BBINTFREFAUTONUM]; }
			set {fields[BBINTFREFAUTONUM] = value; }
		}	
		public string cBinTfRefPrefix {
			get {return (string) fields[CBINTFREFPREFIX]; }
			set {if (value == null) {fields[CBINTFREFPREFIX] = string.Empty; return;} else
				if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CBINTFREFPREFIX + "' in table '" + (TABLENAME.Length > 0 ? TABLENAME : "_etblWhDefaults") + "' accepts a maximum character length of 25.");
				fields[CBINTFREFPREFIX] = value;
			}
		}	
		/// <summary>
		/// As with the other pad lengths, any int is accepted.
		/// </summary>
		public int iBinTfRefPadLength {
			get {return (int) fields[IBINTFREFPADLENGTH]; }
			set {fields[IBINTFREFPADLENGTH] = value; }
		}	
		public bool bBinTfForceProject {
			get {return (bool) fields[BBINTFFORCEPROJECT]; }
			set {fields[BBINTFFORCEPROJECT] = value; }
		}	
		public bool bUpdateToItemCost {
			get {return (bool) fields[BUPDATETOITEMCOST]; }
			set {fields[BUPDATETOITEMCOST] = value; }
		}	
		public bool bIBTOnlySyncProcessed {
			get {return (bool) fields[BIBTONLYSYNCPROCESSED]; }
			set {fields[BIBTONLYSYNCPROCESSED] = value; }
		}	
#endregion
		/// <summary>
		/// MemberwiseClone copies references only, so on its own the copy would share the
		/// original's FieldCollectionManager. The manager is cloned separately and mapFieldManager
		/// is called on the copy, so that the copy works with its own collections instead of the
		/// original's.
		/// </summary>
		public override object Clone() {
		DBWhDefaults tmp = MemberwiseClone() as DBWhDefaults;
		tmp.fieldManager = (FieldCollectionManager) fieldManager.Clone();
		tmp.mapFieldManager();
		return tmp;
		}

	}
}
