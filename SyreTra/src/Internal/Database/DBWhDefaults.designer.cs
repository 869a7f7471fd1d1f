using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Linq.Expressions;

using SyreTra;

namespace SyreTra.Internal.Database
{
	#region DBWhDefaults
	internal class DBWhDefaults : RecordWrapperBase, ICacheable
	{		
		#region constants
		
		public const string TABLENAME = "_etblWhDefaults";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// <para>Readonly</para>
		/// </summary>
		public const string IDWHDEFAULTS = "IDWhDefaults";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BWHTFBATCHAUTONUM = "bWhTfBatchAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CWHTFBATCHPREFIX = "cWhTfBatchPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IWHTFBATCHPADLENGTH = "iWhTfBatchPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IWHTFTRCODEID = "iWhTfTrCodeID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BWHTFREFAUTONUM = "bWhTfRefAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CWHTFREFPREFIX = "cWhTfRefPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IWHTFREFPADLENGTH = "iWhTfRefPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTNUMAUTONUM = "bIBTNumAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CIBTNUMPREFIX = "cIBTNumPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IIBTNUMPADLENGTH = "iIBTNumPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IIBTTRCODEID = "iIBTTrCodeID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IIBTADDCOSTTRCODEID = "iIBTAddCostTrCodeID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTDELNOTEAUTONUM = "bIBTDelNoteAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CIBTDELNOTEPREFIX = "cIBTDelNotePrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IIBTDELNOTEPADLENGTH = "iIBTDelNotePadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IDEFINTRANSITWHID = "iDefInTransitWHID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IDEFVARIANCEWHID = "iDefVarianceWHID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IDEFDAMAGEDWHID = "iDefDamagedWHID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BWHSEIBTACTIVATED = "bWhseIBTActivated";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BFORCEPROJECT = "bForceProject";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTDEFAULTCOSTTOISSUE = "bIBTDefaultCostToIssue";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTALLOWOVERDELIVERY = "bIBTAllowOverDelivery";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CIBTREQUESTNUMPREFIX = "cIBTRequestNumPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IIBTREQUESTNUMPADLENGTH = "iIBTRequestNumPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTREQUESTNUMAUTONUM = "bIBTRequestNumAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BUSEMULTIBINS = "bUseMultiBins";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 1</para>
		/// </summary>
		public const string CBINSEPERATOR = "cBinSeperator";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_IBRANCHID = "_etblWhDefaults_iBranchID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: DateTime</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The date the record was created. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_DCREATEDDATE = "_etblWhDefaults_dCreatedDate";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: DateTime</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The date the record was last modified. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_DMODIFIEDDATE = "_etblWhDefaults_dModifiedDate";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The ID of the office where this record was created. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_ICREATEDBRANCHID = "_etblWhDefaults_iCreatedBranchID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The ID of the office where this record was last modified. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_IMODIFIEDBRANCHID = "_etblWhDefaults_iModifiedBranchID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The ID of the agent who created this record. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_ICREATEDAGENTID = "_etblWhDefaults_iCreatedAgentID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// <para>Readonly</para>
		/// <para/>
		/// <para>Database field description:</para>
		/// <para>The ID of the agent who last modified this record. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public const string _ETBLWHDEFAULTS_IMODIFIEDAGENTID = "_etblWhDefaults_iModifiedAgentID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BUSEBINLOCATIONLEVELS = "bUseBinLocationLevels";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BBINTFBATCHAUTONUM = "bBinTfBatchAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CBINTFBATCHPREFIX = "cBinTfBatchPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IBINTFBATCHPADLENGTH = "iBinTfBatchPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IBINTFTRCODEID = "iBinTfTrCodeID";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BBINTFREFAUTONUM = "bBinTfRefAutoNum";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: string, max length 25</para>
		/// </summary>
		public const string CBINTFREFPREFIX = "cBinTfRefPrefix";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: int</para>
		/// </summary>
		public const string IBINTFREFPADLENGTH = "iBinTfRefPadLength";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BBINTFFORCEPROJECT = "bBinTfForceProject";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BUPDATETOITEMCOST = "bUpdateToItemCost";

		/// <summary>The name of a database field this class can read and write
		/// <para>Type: bool</para>
		/// </summary>
		public const string BIBTONLYSYNCPROCESSED = "bIBTOnlySyncProcessed";
		
		#endregion
		
		#region constructors	
		
		public DBWhDefaults()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhDefaults");
			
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
			
			fieldManager.Declare(IDWHDEFAULTS, 0, true);

			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLWHDEFAULTS_IBRANCHID;
		}
		
		/// <summary>Creates an instance of the class with the given value for the specified key</summary>
		/// <param name="iDWhDefaults">A unique key value for _etblWhDefaults</param>
		public static DBWhDefaults GetRecord(int iDWhDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhDefaults from PK");
			
			if(iDWhDefaults == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate WhDefaults with iDWhDefaults == 0");
			}
						
			DBWhDefaults result = new DBWhDefaults();
			result.Get(iDWhDefaults);
			return result;
		}
		#endregion

		#region instance methods
		
		public override void Get(int iDWhDefaults)
		{
			string _critera = null;
			_critera = string.Format(@"
				IDWhDefaults = {0} 
			", iDWhDefaults);

			Get(_critera);
		}
		
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhDefaults");
			
			SqlCommand cmd = new SqlCommand(@"select top 1 * from [_etblWhDefaults] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblWhDefaults record without criteria");
			cmd.CommandText += criteria;
			
			if(dbConn == null) throw new EvolutionDatabaseException("Record (_etblWhDefaults) cannot be retrieved: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
			
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("WhDefaults record with '{0}' was not found.", criteria.Trim());
			}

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

		/// <summary>Returns the ID of the first record found, or -1 if no record was found</summary>
		/// <param name="criteria">What field to use as criteria in the where clause. E.g."cFirstname = 'Bert' and cRefNumber = '122'"</param>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>Returns the ID of the first record found, or -1 if no record was found</summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhDefaults");
				
			SqlCommand cmd = new SqlCommand("select top 1 IDWhDefaults from [_etblWhDefaults] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(dbConn.State == ConnectionState.Closed) dbConn.Open();
				
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
				
			result = cmd.ExecuteScalar();
				
			if(result == null)
			{
				return -1;
			}
			
			return (int)result;
		}
		
		#endregion

		#region properties
		
		public int IDWhDefaults
		{
			get
			{
				return (int)readOnlyFields[IDWHDEFAULTS];
			}
			set
			{
				readOnlyFields[IDWHDEFAULTS] = value;
			}
		}

		public bool bWhTfBatchAutoNum
		{
			get
			{
				return (bool)fields[BWHTFBATCHAUTONUM];
			}
			set
			{
				fields[BWHTFBATCHAUTONUM] = value;
			}
		}
		
		public string cWhTfBatchPrefix
		{
			get
			{
				return (string)fields[CWHTFBATCHPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWhTfBatchPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CWHTFBATCHPREFIX] = value;
			}
		}		
		
		public int iWhTfBatchPadLength
		{
			get
			{
				return (int)fields[IWHTFBATCHPADLENGTH];
			}
			set
			{
				fields[IWHTFBATCHPADLENGTH] = value;
			}
		}

		public int iWhTfTrCodeID
		{
			get
			{
				return (int)fields[IWHTFTRCODEID];
			}
			set
			{
				fields[IWHTFTRCODEID] = value;
			}
		}

		public bool bWhTfRefAutoNum
		{
			get
			{
				return (bool)fields[BWHTFREFAUTONUM];
			}
			set
			{
				fields[BWHTFREFAUTONUM] = value;
			}
		}
		
		public string cWhTfRefPrefix
		{
			get
			{
				return (string)fields[CWHTFREFPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWhTfRefPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CWHTFREFPREFIX] = value;
			}
		}		
		
		public int iWhTfRefPadLength
		{
			get
			{
				return (int)fields[IWHTFREFPADLENGTH];
			}
			set
			{
				fields[IWHTFREFPADLENGTH] = value;
			}
		}

		public bool bIBTNumAutoNum
		{
			get
			{
				return (bool)fields[BIBTNUMAUTONUM];
			}
			set
			{
				fields[BIBTNUMAUTONUM] = value;
			}
		}
		
		public string cIBTNumPrefix
		{
			get
			{
				return (string)fields[CIBTNUMPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTNumPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CIBTNUMPREFIX] = value;
			}
		}		
		
		public int iIBTNumPadLength
		{
			get
			{
				return (int)fields[IIBTNUMPADLENGTH];
			}
			set
			{
				fields[IIBTNUMPADLENGTH] = value;
			}
		}

		public int iIBTTrCodeID
		{
			get
			{
				return (int)fields[IIBTTRCODEID];
			}
			set
			{
				fields[IIBTTRCODEID] = value;
			}
		}

		public int iIBTAddCostTrCodeID
		{
			get
			{
				return (int)fields[IIBTADDCOSTTRCODEID];
			}
			set
			{
				fields[IIBTADDCOSTTRCODEID] = value;
			}
		}

		public bool bIBTDelNoteAutoNum
		{
			get
			{
				return (bool)fields[BIBTDELNOTEAUTONUM];
			}
			set
			{
				fields[BIBTDELNOTEAUTONUM] = value;
			}
		}
		
		public string cIBTDelNotePrefix
		{
			get
			{
				return (string)fields[CIBTDELNOTEPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTDelNotePrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CIBTDELNOTEPREFIX] = value;
			}
		}		
		
		public int iIBTDelNotePadLength
		{
			get
			{
				return (int)fields[IIBTDELNOTEPADLENGTH];
			}
			set
			{
				fields[IIBTDELNOTEPADLENGTH] = value;
			}
		}

		public int iDefInTransitWHID
		{
			get
			{
				return (int)fields[IDEFINTRANSITWHID];
			}
			set
			{
				fields[IDEFINTRANSITWHID] = value;
			}
		}

		public int iDefVarianceWHID
		{
			get
			{
				return (int)fields[IDEFVARIANCEWHID];
			}
			set
			{
				fields[IDEFVARIANCEWHID] = value;
			}
		}

		public int iDefDamagedWHID
		{
			get
			{
				return (int)fields[IDEFDAMAGEDWHID];
			}
			set
			{
				fields[IDEFDAMAGEDWHID] = value;
			}
		}

		public bool bWhseIBTActivated
		{
			get
			{
				return (bool)fields[BWHSEIBTACTIVATED];
			}
			set
			{
				fields[BWHSEIBTACTIVATED] = value;
			}
		}

		public bool bForceProject
		{
			get
			{
				return (bool)fields[BFORCEPROJECT];
			}
			set
			{
				fields[BFORCEPROJECT] = value;
			}
		}

		public int iBranchLoanAccountID
		{
			get
			{
				return (int)fields[IBRANCHLOANACCOUNTID];
			}
			set
			{
				fields[IBRANCHLOANACCOUNTID] = value;
			}
		}

		public bool bIBTDefaultCostToIssue
		{
			get
			{
				return (bool)fields[BIBTDEFAULTCOSTTOISSUE];
			}
			set
			{
				fields[BIBTDEFAULTCOSTTOISSUE] = value;
			}
		}

		public bool bIBTAllowOverDelivery
		{
			get
			{
				return (bool)fields[BIBTALLOWOVERDELIVERY];
			}
			set
			{
				fields[BIBTALLOWOVERDELIVERY] = value;
			}
		}
		
		public string cIBTRequestNumPrefix
		{
			get
			{
				return (string)fields[CIBTREQUESTNUMPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cIBTRequestNumPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CIBTREQUESTNUMPREFIX] = value;
			}
		}		
		
		public int iIBTRequestNumPadLength
		{
			get
			{
				return (int)fields[IIBTREQUESTNUMPADLENGTH];
			}
			set
			{
				fields[IIBTREQUESTNUMPADLENGTH] = value;
			}
		}

		public bool bIBTRequestNumAutoNum
		{
			get
			{
				return (bool)fields[BIBTREQUESTNUMAUTONUM];
			}
			set
			{
				fields[BIBTREQUESTNUMAUTONUM] = value;
			}
		}

		public bool bUseMultiBins
		{
			get
			{
				return (bool)fields[BUSEMULTIBINS];
			}
			set
			{
				fields[BUSEMULTIBINS] = value;
			}
		}
		
		public string cBinSeperator
		{
			get
			{
				return (string)fields[CBINSEPERATOR];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 1)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinSeperator' in table '_etblWhDefaults' accepts a maximum character length of 1.");
				}

				fields[CBINSEPERATOR] = value;
			}
		}		
		
		public int _etblWhDefaults_iBranchID
		{
			get
			{
				return (int)fields[_ETBLWHDEFAULTS_IBRANCHID];
			}
			set
			{
				fields[_ETBLWHDEFAULTS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// <para>The date the record was created. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public DateTime _etblWhDefaults_dCreatedDate
		{
			get
			{
				if(fields[_ETBLWHDEFAULTS_DCREATEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLWHDEFAULTS_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// <para>The date the record was last modified. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public DateTime _etblWhDefaults_dModifiedDate
		{
			get
			{
				if(fields[_ETBLWHDEFAULTS_DMODIFIEDDATE] == DBNull.Value) 
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLWHDEFAULTS_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// <para>The ID of the office where this record was created. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public int _etblWhDefaults_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHDEFAULTS_ICREATEDBRANCHID];
			}
		}
		
		/// <summary>
		/// <para>The ID of the office where this record was last modified. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public int _etblWhDefaults_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHDEFAULTS_IMODIFIEDBRANCHID];
			}
		}
		
		/// <summary>
		/// <para>The ID of the agent who created this record. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public int _etblWhDefaults_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHDEFAULTS_ICREATEDAGENTID];
			}
		}
		
		/// <summary>
		/// <para>The ID of the agent who last modified this record. Not editable. Set automatically when the record is saved.</para>
		/// </summary>
		public int _etblWhDefaults_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHDEFAULTS_IMODIFIEDAGENTID];
			}
		}

		public bool bUseBinLocationLevels
		{
			get
			{
				return (bool)fields[BUSEBINLOCATIONLEVELS];
			}
			set
			{
				fields[BUSEBINLOCATIONLEVELS] = value;
			}
		}

		public bool bBinTfBatchAutoNum
		{
			get
			{
				return (bool)fields[BBINTFBATCHAUTONUM];
			}
			set
			{
				fields[BBINTFBATCHAUTONUM] = value;
			}
		}
		
		public string cBinTfBatchPrefix
		{
			get
			{
				return (string)fields[CBINTFBATCHPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinTfBatchPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CBINTFBATCHPREFIX] = value;
			}
		}		
		
		public int iBinTfBatchPadLength
		{
			get
			{
				return (int)fields[IBINTFBATCHPADLENGTH];
			}
			set
			{
				fields[IBINTFBATCHPADLENGTH] = value;
			}
		}

		public int iBinTfTrCodeID
		{
			get
			{
				return (int)fields[IBINTFTRCODEID];
			}
			set
			{
				fields[IBINTFTRCODEID] = value;
			}
		}

		public bool bBinTfRefAutoNum
		{
			get
			{
				return (bool)fields[BBINTFREFAUTONUM];
			}
			set
			{
				fields[BBINTFREFAUTONUM] = value;
			}
		}
		
		public string cBinTfRefPrefix
		{
			get
			{
				return (string)fields[CBINTFREFPREFIX];
			}
			set
			{				
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBinTfRefPrefix' in table '_etblWhDefaults' accepts a maximum character length of 25.");
				}

				fields[CBINTFREFPREFIX] = value;
			}
		}		
		
		public int iBinTfRefPadLength
		{
			get
			{
				return (int)fields[IBINTFREFPADLENGTH];
			}
			set
			{
				fields[IBINTFREFPADLENGTH] = value;
			}
		}

		public bool bBinTfForceProject
		{
			get
			{
				return (bool)fields[BBINTFFORCEPROJECT];
			}
			set
			{
				fields[BBINTFFORCEPROJECT] = value;
			}
		}

		public bool bUpdateToItemCost
		{
			get
			{
				return (bool)fields[BUPDATETOITEMCOST];
			}
			set
			{
				fields[BUPDATETOITEMCOST] = value;
			}
		}

		public bool bIBTOnlySyncProcessed
		{
			get
			{
				return (bool)fields[BIBTONLYSYNCPROCESSED];
			}
			set
			{
				fields[BIBTONLYSYNCPROCESSED] = value;
			}
		}

		#endregion

		public override object Clone()
		{
			DBWhDefaults clone = this.MemberwiseClone() as DBWhDefaults;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;				
		}
	}
	#endregion
}
