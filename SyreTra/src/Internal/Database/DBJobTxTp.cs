using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class is reponsible for maintaining a JobTxTp record.
	/// </summary>
	internal class DBJobTxTp : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The database table name.
		/// </summary>
		public const string TABLENAME = "JobTxTp";

		/// <summary> The field name for idJobTxTp</summary>
		public const string IDJOBTXTP = "idJobTxTp";
		/// <summary> The field name for TxType</summary>
		public const string TXTYPE = "TxType";
		/// <summary> The field name for Description</summary>
		public const string DESCRIPTION = "Description";
		/// <summary> The field name for Source</summary>
		public const string SOURCE = "Source";
		/// <summary> The field name for OverheadPercent</summary>
		public const string OVERHEADPERCENT = "OverheadPercent";
		/// <summary> The field name for M1WIPLink</summary>
		public const string M1WIPLINK = "M1WIPLink";
		/// <summary> The field name for M1RecoveryLink</summary>
		public const string M1RECOVERYLINK = "M1RecoveryLink";
		/// <summary> The field name for M1StockLink</summary>
		public const string M1STOCKLINK = "M1StockLink";
		/// <summary> The field name for M1CreditorLink</summary>
		public const string M1CREDITORLINK = "M1CreditorLink";
		/// <summary> The field name for M1TaxLink</summary>
		public const string M1TAXLINK = "M1TaxLink";
		/// <summary> The field name for M1SalesLink</summary>
		public const string M1SALESLINK = "M1SalesLink";
		/// <summary> The field name for M1COSLink</summary>
		public const string M1COSLINK = "M1COSLink";
		/// <summary> The field name for M1DebtorLink</summary>
		public const string M1DEBTORLINK = "M1DebtorLink";
		/// <summary> The field name for M2WIPLink</summary>
		public const string M2WIPLINK = "M2WIPLink";
		/// <summary> The field name for M2RecoveryLink</summary>
		public const string M2RECOVERYLINK = "M2RecoveryLink";
		/// <summary> The field name for M2StockLink</summary>
		public const string M2STOCKLINK = "M2StockLink";
		/// <summary> The field name for M2CreditorLink</summary>
		public const string M2CREDITORLINK = "M2CreditorLink";
		/// <summary> The field name for M2TaxLink</summary>
		public const string M2TAXLINK = "M2TaxLink";
		/// <summary> The field name for M2SalesLink</summary>
		public const string M2SALESLINK = "M2SalesLink";
		/// <summary> The field name for M2COSLink</summary>
		public const string M2COSLINK = "M2COSLink";
		/// <summary> The field name for M2DebtorLink</summary>
		public const string M2DEBTORLINK = "M2DebtorLink";
		/// <summary> The field name for iTaxTypeIDInv</summary>
		public const string ITAXTYPEIDINV = "iTaxTypeIDInv";
		/// <summary> The field name for iTaxTypeIDGrv</summary>
		public const string ITAXTYPEIDGRV = "iTaxTypeIDGrv";
		/// <summary> The field name for bSalesFilter</summary>
		public const string BSALESFILTER = "bSalesFilter";
		/// <summary> The field name for iSellingTaxGroupID</summary>
		public const string ISELLINGTAXGROUPID = "iSellingTaxGroupID";
		/// <summary> The field name for iCostTaxGroupID</summary>
		public const string ICOSTTAXGROUPID = "iCostTaxGroupID";
		/// <summary> The field name for JobTxTp_iBranchID</summary>
		public const string JOBTXTP_IBRANCHID = "JobTxTp_iBranchID";
		/// <summary> The field name for JobTxTp_dCreatedDate</summary>
		public const string JOBTXTP_DCREATEDDATE = "JobTxTp_dCreatedDate";
		/// <summary> The field name for JobTxTp_dModifiedDate</summary>
		public const string JOBTXTP_DMODIFIEDDATE = "JobTxTp_dModifiedDate";
		/// <summary> The field name for JobTxTp_iCreatedBranchID</summary>
		public const string JOBTXTP_ICREATEDBRANCHID = "JobTxTp_iCreatedBranchID";
		/// <summary> The field name for JobTxTp_iModifiedBranchID</summary>
		public const string JOBTXTP_IMODIFIEDBRANCHID = "JobTxTp_iModifiedBranchID";
		/// <summary> The field name for JobTxTp_iCreatedAgentID</summary>
		public const string JOBTXTP_ICREATEDAGENTID = "JobTxTp_iCreatedAgentID";
		/// <summary> The field name for JobTxTp_iModifiedAgentID</summary>
		public const string JOBTXTP_IMODIFIEDAGENTID = "JobTxTp_iModifiedAgentID";



		/// <summary>
		/// Create a new object.
		/// </summary>
		public DBJobTxTp() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobTxTp");
			fieldManager.Declare(IDJOBTXTP, 0); 
			fieldManager.Declare(TXTYPE, string.Empty); 
			fieldManager.Declare(DESCRIPTION, string.Empty); 
			fieldManager.Declare(SOURCE, 0); 
			fieldManager.Declare(OVERHEADPERCENT, 0.0); 
			fieldManager.Declare(M1WIPLINK, 0); 
			fieldManager.Declare(M1RECOVERYLINK, 0); 
			fieldManager.Declare(M1STOCKLINK, 0); 
			fieldManager.Declare(M1CREDITORLINK, 0); 
			fieldManager.Declare(M1TAXLINK, 0); 
			fieldManager.Declare(M1SALESLINK, 0); 
			fieldManager.Declare(M1COSLINK, 0); 
			fieldManager.Declare(M1DEBTORLINK, 0); 
			fieldManager.Declare(M2WIPLINK, 0); 
			fieldManager.Declare(M2RECOVERYLINK, 0); 
			fieldManager.Declare(M2STOCKLINK, 0); 
			fieldManager.Declare(M2CREDITORLINK, 0); 
			fieldManager.Declare(M2TAXLINK, 0); 
			fieldManager.Declare(M2SALESLINK, 0); 
			fieldManager.Declare(M2COSLINK, 0); 
			fieldManager.Declare(M2DEBTORLINK, 0); 
			fieldManager.Declare(ITAXTYPEIDINV, 0); 
			fieldManager.Declare(ITAXTYPEIDGRV, 0); 
			fieldManager.Declare(BSALESFILTER, false); 
			fieldManager.Declare(ISELLINGTAXGROUPID, 0); 
			fieldManager.Declare(ICOSTTAXGROUPID, 0); 
			fieldManager.Declare(JOBTXTP_IBRANCHID, 0); 
			fieldManager.Declare(JOBTXTP_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(JOBTXTP_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(JOBTXTP_ICREATEDBRANCHID, 0); 
			fieldManager.Declare(JOBTXTP_IMODIFIEDBRANCHID, 0); 
			fieldManager.Declare(JOBTXTP_ICREATEDAGENTID, 0); 
			fieldManager.Declare(JOBTXTP_IMODIFIEDAGENTID, 0); 
			fieldManager.Declare(IDJOBTXTP, 0, true); 
			tableName = TABLENAME;
			branchIDFieldName = JOBTXTP_IBRANCHID;
		}

		/// <summary>
		/// Instantiate this class from an ID field.
		/// </summary>
		public static DBJobTxTp GetRecord(int idJobTxTp)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobTxTp from PK");
			if (idJobTxTp == 0) throw new EvolutionDatabaseException("Cannot instantiate JobTxTp with idJobTxTp == 0");
			DBJobTxTp self = new DBJobTxTp();
			self.Get(idJobTxTp);
			return self;
		}
		/// <summary>
		/// Populate the class from retrieved columns.
		/// </summary>
		public override void Get(int idJobTxTp)
		{
			string criteria = null;
			criteria = 
@"
				idJobTxTp = " + idJobTxTp + @" 
			";
			Get(criteria);
		}
		/// <summary>
		/// Populate the class using referent columns
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting JobTxTp");
			SqlConnection con = dbConn;
			SqlDataReader reader;
			SqlCommand command = new SqlCommand("select top 1 * from [JobTxTp] where ", con);

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve JobTxTp record without criteria");
			command.CommandText += criteria;

			if (con == null) throw new EvolutionDatabaseException("Record (JobTxTp) cannot be retrieved: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			reader = command.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("JobTxTp record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// Return a single ID based on the supplied filter(s).
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Return a single ID based on the supplied join(s) and filter(s).
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from JobTxTp");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("select top 1 idJobTxTp from [JobTxTp] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con);

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object ID = null;
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			ID = command.ExecuteScalar();
			if (ID == null) { return -1; } else { return (int)ID; }
		}

		/// <summary>
		/// Return a datatable listing based on the supplied filter(s).
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Return a datatable listing based on the supplied filter(s).
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing JobTxTp");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("select * from [JobTxTp] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Insert this record
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into JobTxTp");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder fieldString = new StringBuilder();
			fieldString.Append("insert into [JobTxTp] (\n");
			bool firstField = true;
			foreach(string f in writableFields.FieldNames)
			{
				if(firstField) fieldString.Append("\t "); else fieldString.Append("\t,");
				fieldString.Append(f + "\n");
				firstField = false;
			}
			fieldString.Append(")\nvalues (\n");
			firstField = true;
			foreach(string f in writableFields.FieldNames)
			{
				if(firstField) fieldString.Append("\t @"); else fieldString.Append("\t,@");
				fieldString.Append(f + "\n");
				firstField = false;
			}
			fieldString.Append(")\nselect scope_identity() ");
			command.CommandText = fieldString.ToString();
			foreach(string f in writableFields.FieldNames)
			{
				if ( fields[f] is DateTime && (DateTime) fields[f] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + f, fields[f]);
			}

			if (con == null) throw new EvolutionDatabaseException("Record (JobTxTp) cannot be inserted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDJOBTXTP] =  Convert.ToInt32(command.ExecuteScalar());
		}
		/// <summary>
		/// Updates the bound record
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating JobTxTp");
			if (modifiedFields.Count == 0) return;
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder commandText = new StringBuilder();
			commandText.Append("update [JobTxTp] set\n");
			bool firstField = true;
			foreach(string f in modifiedFields.FieldNames)
			{
				if(firstField) commandText.Append("\t "); else commandText.Append("\t,");
				commandText.Append(f + " = @" + f + "\n");
				firstField = false;
			}
			commandText.Append("where ");
			commandText.Append("idJobTxTp = @idJobTxTp\n");
			command.CommandText = commandText.ToString();
			foreach(string f in modifiedFields.FieldNames)
			{
				if ( fields[f] is DateTime && (DateTime) fields[f] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + f, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + f, fields[f]);
			}
			command.Parameters.AddWithValue("@idJobTxTp", fields[IDJOBTXTP]);
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		/// <summary>
		/// Delete the bound record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from JobTxTp");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder commandText = new StringBuilder();
			commandText.Append("delete from [JobTxTp] where ");
			bool firstField = true;
			foreach(string f in readOnlyFields.FieldNames)
			{
				if(! firstField) commandText.Append("\n\t and ");
				commandText.Append(f + " = @" + f + "\n");
				firstField = false;
			}
			command.CommandText = commandText.ToString();
			foreach(string f in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + f, fields[f]);
			}

			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough]
		public static void Delete(int idJobTxTp)
		{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from JobTxTp");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			command.CommandText =
@"delete from [JobTxTp] 
				where idJobTxTp = @idJobTxTp ";
			command.Parameters.AddWithValue("@idJobTxTp", idJobTxTp);

			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			if (command.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

        #region Fields

		/// <summary>
		///  This field is read-only within the context of this object. 
		///  This field does not map to a column name.
		/// </summary>
		public int idJobTxTp
		{
			get { return (int) readOnlyFields[IDJOBTXTP]; }
			set { readOnlyFields[IDJOBTXTP] = value;}
		}
		/// <summary>
		///  The property 'TxType' maps to the database table field [JobTxTp].[TxType]
		///   No field description  in the data dictionary
		/// </summary>
		public string TxType
		{
			get { return (string) fields[TXTYPE]; }
			set 
			{ 
				if (value == null) 
				{
					fields[TXTYPE] = string.Empty; 
					return;
				}
				else 
				if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'TxType' in table 'JobTxTp' accepts a maximum character length of 20.");
				fields[TXTYPE] = value;
			}
		}
		/// <summary>
		///  The property 'Description' maps to the database table field [JobTxTp].[Description]
		///   No field description  in the data dictionary
		/// </summary>
		public string Description
		{
			get { return (string) fields[DESCRIPTION]; }
			set 
			{ 
				if (value == null) 
				{
					fields[DESCRIPTION] = string.Empty; 
					return;
				}
				else 
				if (value.Length > 40) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'JobTxTp' accepts a maximum character length of 40.");
				fields[DESCRIPTION] = value;
			}
		}
		/// <summary>
		///  The property 'Source' maps to the database table field [JobTxTp].[Source]
		///   No field description  in the data dictionary
		/// </summary>
		public int Source
		{
			get { return (int) fields[SOURCE]; }
			set { fields[SOURCE] = value;}
		}
		/// <summary>
		///  The property 'OverheadPercent' maps to the database table field [JobTxTp].[OverheadPercent]
		///   No field description  in the data dictionary
		/// </summary>
		public double OverheadPercent
		{
			get { return (double) fields[OVERHEADPERCENT]; }
			set { fields[OVERHEADPERCENT] = value;}
		}
		/// <summary>
		///  The property 'M1WIPLink' maps to the database table field [JobTxTp].[M1WIPLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1WIPLink
		{
			get { return (int) fields[M1WIPLINK]; }
			set { fields[M1WIPLINK] = value;}
		}
		/// <summary>
		///  The property 'M1RecoveryLink' maps to the database table field [JobTxTp].[M1RecoveryLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1RecoveryLink
		{
			get { return (int) fields[M1RECOVERYLINK]; }
			set { fields[M1RECOVERYLINK] = value;}
		}
		/// <summary>
		///  The property 'M1StockLink' maps to the database table field [JobTxTp].[M1StockLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1StockLink
		{
			get { return (int) fields[M1STOCKLINK]; }
			set { fields[M1STOCKLINK] = value;}
		}
		/// <summary>
		///  The property 'M1CreditorLink' maps to the database table field [JobTxTp].[M1CreditorLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1CreditorLink
		{
			get { return (int) fields[M1CREDITORLINK]; }
			set { fields[M1CREDITORLINK] = value;}
		}
		/// <summary>
		///  The property 'M1TaxLink' maps to the database table field [JobTxTp].[M1TaxLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1TaxLink
		{
			get { return (int) fields[M1TAXLINK]; }
			set { fields[M1TAXLINK] = value;}
		}
		/// <summary>
		///  The property 'M1SalesLink' maps to the database table field [JobTxTp].[M1SalesLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1SalesLink
		{
			get { return (int) fields[M1SALESLINK]; }
			set { fields[M1SALESLINK] = value;}
		}
		/// <summary>
		///  The property 'M1COSLink' maps to the database table field [JobTxTp].[M1COSLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1COSLink
		{
			get { return (int) fields[M1COSLINK]; }
			set { fields[M1COSLINK] = value;}
		}
		/// <summary>
		///  The property 'M1DebtorLink' maps to the database table field [JobTxTp].[M1DebtorLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M1DebtorLink
		{
			get { return (int) fields[M1DEBTORLINK]; }
			set { fields[M1DEBTORLINK] = value;}
		}
		/// <summary>
		///  The property 'M2WIPLink' maps to the database table field [JobTxTp].[M2WIPLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2WIPLink
		{
			get { return (int) fields[M2WIPLINK]; }
			set { fields[M2WIPLINK] = value;}
		}
		/// <summary>
		///  The property 'M2RecoveryLink' maps to the database table field [JobTxTp].[M2RecoveryLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2RecoveryLink
		{
			get { return (int) fields[M2RECOVERYLINK]; }
			set { fields[M2RECOVERYLINK] = value;}
		}
		/// <summary>
		///  The property 'M2StockLink' maps to the database table field [JobTxTp].[M2StockLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2StockLink
		{
			get { return (int) fields[M2STOCKLINK]; }
			set { fields[M2STOCKLINK] = value;}
		}
		/// <summary>
		///  The property 'M2CreditorLink' maps to the database table field [JobTxTp].[M2CreditorLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2CreditorLink
		{
			get { return (int) fields[M2CREDITORLINK]; }
			set { fields[M2CREDITORLINK] = value;}
		}
		/// <summary>
		///  The property 'M2TaxLink' maps to the database table field [JobTxTp].[M2TaxLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2TaxLink
		{
			get { return (int) fields[M2TAXLINK]; }
			set { fields[M2TAXLINK] = value;}
		}
		/// <summary>
		///  The property 'M2SalesLink' maps to the database table field [JobTxTp].[M2SalesLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2SalesLink
		{
			get { return (int) fields[M2SALESLINK]; }
			set { fields[M2SALESLINK] = value;}
		}
		/// <summary>
		///  The property 'M2COSLink' maps to the database table field [JobTxTp].[M2COSLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2COSLink
		{
			get { return (int) fields[M2COSLINK]; }
			set { fields[M2COSLINK] = value;}
		}
		/// <summary>
		///  The property 'M2DebtorLink' maps to the database table field [JobTxTp].[M2DebtorLink]
		///   No field description  in the data dictionary
		/// </summary>
		public int M2DebtorLink
		{
			get { return (int) fields[M2DEBTORLINK]; }
			set { fields[M2DEBTORLINK] = value;}
		}
		/// <summary>
		///  The property 'iTaxTypeIDInv' maps to the database table field [JobTxTp].[iTaxTypeIDInv]
		///   No field description  in the data dictionary
		/// </summary>
		public int iTaxTypeIDInv
		{
			get { return (int) fields[ITAXTYPEIDINV]; }
			set { fields[ITAXTYPEIDINV] = value;}
		}
		/// <summary>
		///  The property 'iTaxTypeIDGrv' maps to the database table field [JobTxTp].[iTaxTypeIDGrv]
		///   No field description  in the data dictionary
		/// </summary>
		public int iTaxTypeIDGrv
		{
			get { return (int) fields[ITAXTYPEIDGRV]; }
			set { fields[ITAXTYPEIDGRV] = value;}
		}
		/// <summary>
		///  The property 'bSalesFilter' maps to the database table field [JobTxTp].[bSalesFilter]
		///   No field description  in the data dictionary
		/// </summary>
		public bool bSalesFilter
		{
			get { return (bool) fields[BSALESFILTER]; }
			set { fields[BSALESFILTER] = value;}
		}
		/// <summary>
		///  The property 'iSellingTaxGroupID' maps to the database table field [JobTxTp].[iSellingTaxGroupID]
		///   No field description  in the data dictionary
		/// </summary>
		public int iSellingTaxGroupID
		{
			get { return (int) fields[ISELLINGTAXGROUPID]; }
			set { fields[ISELLINGTAXGROUPID] = value;}
		}
		/// <summary>
		///  The property 'iCostTaxGroupID' maps to the database table field [JobTxTp].[iCostTaxGroupID]
		///   No field description  in the data dictionary
		/// </summary>
		public int iCostTaxGroupID
		{
			get { return (int) fields[ICOSTTAXGROUPID]; }
			set { fields[ICOSTTAXGROUPID] = value;}
		}
		/// <summary>
		///  The property 'JobTxTp_iBranchID' maps to the database table field [JobTxTp].[JobTxTp_iBranchID]
		///   No field description  in the data dictionary
		/// </summary>
		public int JobTxTp_iBranchID
		{
			get { return (int) fields[JOBTXTP_IBRANCHID]; }
			set { fields[JOBTXTP_IBRANCHID] = value;}
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_dCreatedDate]
		///   No field description  in the data dictionary
		/// </summary>
		public DateTime JobTxTp_dCreatedDate
		{
			get 
			{ 
				if (fields[JOBTXTP_DCREATEDDATE] == DBNull.Value) 
					return Defaults.NullDate; 
				else 
					return (DateTime) fields[JOBTXTP_DCREATEDDATE]; 
			}
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_dModifiedDate]
		///   No field description  in the data dictionary
		/// </summary>
		public DateTime JobTxTp_dModifiedDate
		{
			get 
			{ 
				if (fields[JOBTXTP_DMODIFIEDDATE] == DBNull.Value) 
					return Defaults.NullDate; 
				else 
					return (DateTime) fields[JOBTXTP_DMODIFIEDDATE]; 
			}
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_iCreatedBranchID]
		///   No field description  in the data dictionary
		/// </summary>
		public int JobTxTp_iCreatedBranchID
		{
			get { return (int) fields[JOBTXTP_ICREATEDBRANCHID]; }
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_iModifiedBranchID]
		///   No field description  in the data dictionary
		/// </summary>
		public int JobTxTp_iModifiedBranchID
		{
			get { return (int) fields[JOBTXTP_IMODIFIEDBRANCHID]; }
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_iCreatedAgentID]
		///   No field description  in the data dictionary
		/// </summary>
		public int JobTxTp_iCreatedAgentID
		{
			get { return (int) fields[JOBTXTP_ICREATEDAGENTID]; }
		}
		/// <summary>
		///  This field is read-only within the context of this object. It maps to the database table field [JobTxTp].[JobTxTp_iModifiedAgentID]
		///   No field description  in the data dictionary
		/// </summary>
		public int JobTxTp_iModifiedAgentID
		{
			get { return (int) fields[JOBTXTP_IMODIFIEDAGENTID]; }
		}

        #endregion





        /// <summary>
        /// Clone this object.
        /// </summary>
        public override object Clone()
		{
			DBJobTxTp retval = MemberwiseClone() as DBJobTxTp;
			retval.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			retval.mapFieldManager();
			return retval;
		}
	}
}
