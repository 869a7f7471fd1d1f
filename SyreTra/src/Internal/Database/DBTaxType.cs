/*
 * Maps one row of the TaxRate table to an object and runs its SQL Server reads and writes. The
 * constructor declares every column with a typed default in the inherited field manager, and the
 * typed properties read and write those field collections, checking string lengths against the
 * column sizes. Get and the static GetRecord load one row into the fields, either by id or by a
 * raw WHERE criteria string, while GetID and List run queries against the table aliased as core.
 * Insert, Update and Delete build parameterised SQL from the writable, modified or read-only field
 * sets. Every command enlists in DatabaseContext.DBTransaction when one is set and uses
 * DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Data wrapper that gets/sets tax type records
	/// </summary>
	internal class DBTaxType : RecordWrapperBase, ICacheable
	{
		#region DB Field Constants
		/// <summary>
		/// The table and one of its columns share the name "TaxRate", so TABLENAME and TAXRATE hold
		/// the same text but are used for different purposes.
		/// </summary>
		public const string TABLENAME = "TaxRate";
		public const string IDTAXRATE = "idTaxRate";
		public const string CODE = "Code";
		public const string DESCRIPTION = "Description";
		public const string TAXRATE = "TaxRate";
		public const string BACTIVETAXTYPE = "bActiveTaxType";
		public const string ITRANSSOURCE = "iTransSource";
		public const string TAXRATE_IBRANCHID = "TaxRate_iBranchID";
		public const string TAXRATE_DCREATEDDATE = "TaxRate_dCreatedDate";
		public const string TAXRATE_DMODIFIEDDATE = "TaxRate_dModifiedDate";
		public const string TAXRATE_ICREATEDBRANCHID = "TaxRate_iCreatedBranchID";
		public const string TAXRATE_IMODIFIEDBRANCHID = "TaxRate_iModifiedBranchID";
		public const string TAXRATE_ICREATEDAGENTID = "TaxRate_iCreatedAgentID";
		public const string TAXRATE_IMODIFIEDAGENTID = "TaxRate_iModifiedAgentID";
        public const string BALLOWIMPORTDECLARATION = "bAllowImportDeclaration";
        public const string CFISCALTAXLABEL = "cFiscalTaxLabel";
        public const string BREQUIRERRP = "bRequireRRP";
        public const string CTAXCAT = "cTaxCat";
        #endregion

		#region Constructor
		/// <summary>
		/// Commnon constructor
		/// </summary>
		public DBTaxType()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxType");

			// Each default also fixes the boxed type a field starts with, and the getters below
			// unbox with an exact cast. TaxRate is declared with 0d rather than 0 because a boxed
			// int cast to double throws InvalidCastException.
			fieldManager.Declare(IDTAXRATE,0);
			fieldManager.Declare(CODE,string.Empty);
			fieldManager.Declare(DESCRIPTION,string.Empty);
			fieldManager.Declare(TAXRATE,0d);
			fieldManager.Declare(BACTIVETAXTYPE,false);
			fieldManager.Declare(ITRANSSOURCE,0);
			fieldManager.Declare(TAXRATE_IBRANCHID,0);
			fieldManager.Declare(TAXRATE_DCREATEDDATE,Defaults.NullDate);
			fieldManager.Declare(TAXRATE_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare(TAXRATE_ICREATEDBRANCHID,0);
			fieldManager.Declare(TAXRATE_IMODIFIEDBRANCHID,0);
			fieldManager.Declare(TAXRATE_ICREATEDAGENTID,0);
			fieldManager.Declare(TAXRATE_IMODIFIEDAGENTID,0);
            fieldManager.Declare(BALLOWIMPORTDECLARATION,false);
            fieldManager.Declare(CFISCALTAXLABEL,string.Empty);
            fieldManager.Declare(BREQUIRERRP,false);
            fieldManager.Declare(CTAXCAT, string.Empty);

			// Declares the id a second time, with a third argument of true, after all other
			// fields. The idTaxRate property and Delete() read it through readOnlyFields rather
			// than fields.
			fieldManager.Declare(IDTAXRATE,0,true);

			// tableName is used by Get(string) to build its SELECT, and branchIDFieldName names
			// the branch column.
			tableName = TABLENAME;
			branchIDFieldName = TAXRATE_IBRANCHID;
		}

		/// <summary>
		/// Gets a record of TaxType based on the primary key.
		/// </summary>
		public static DBTaxType GetRecord(int idTaxRate)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating TaxType from PK");

			// Zero is rejected before any query is sent, so a default or unset id never reaches
			// the database.
			if(idTaxRate == 0)
				throw new EvolutionDatabaseException("Cannot instantiate TaxType with idTaxRate == 0");

			DBTaxType obj = new DBTaxType();
			obj.Get(idTaxRate);
			return obj;
		}
		#endregion

		#region Get methods

		/// <summary>
		/// Turns the key into WHERE text and delegates to Get(string). For example, Get(5) produces
		/// "select top 1 * from [TaxRate] where idTaxRate = 5", with the tabs and line breaks of
		/// the format string kept inside.
		/// </summary>
		public override void Get(int idTaxRate)
		{
			string criteria = null;

			criteria = String.Format("\r\n\t\t\t\tidTaxRate = {0} \r\n\t\t\t",idTaxRate);
			Get(criteria);
		}

		/// <summary>
		/// Appends the caller's criteria directly after "where", so the string must be a complete
		/// SQL condition. Only the first row that matches is loaded.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting TaxRate");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from ["+tableName+"] where ",conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null criteria is rejected because it would leave a dangling "where" in
			// the SQL.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve TaxRate record without criteria");

			cmd.CommandText += criteria;

			if(conn == null)
				throw new EvolutionDatabaseException("Record (TaxRate) cannot be retrieved: database connection has not been initialised.");
			// A closed connection is opened here and is left open afterwards; other connection
			// states are used as they are.
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that one row is enough. HasRows is checked before Read,
			// so a missing record raises an exception instead of leaving the fields at their
			// defaults.
			SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			if(!reader.HasRows)
			{
				reader.Close();
				// The reader is closed before the throw because the try/finally below does not
				// cover this path.
				throw new EvolutionDatabaseException("TaxType record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// readFields copies the current row into the field collections. The finally block
				// closes the reader even if that copy throws, which frees the connection for the
				// next command.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty,criteria,string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from TaxRate");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idTaxRate from ["+TABLENAME+"] core "+joins + (filters.Length>0 ? " where "+filters : string.Empty) + (order.Length>0 ? " order by "+order : string.Empty),conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object retvar = null;
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			retvar = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than throwing. A found id is unboxed directly as int.
			if(retvar != null)
				return (int)retvar;
			else
				return -1;
		}

		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins,filters,string.Empty);
		}

		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing TaxRate");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from ["+TABLENAME+"] core "+joins + (filters.Length>0 ? " where "+filters : string.Empty) + (order.Length>0 ? " order by "+order : string.Empty),conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			adapter.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			adapter.Fill(dataTable);
			return dataTable;
		}
		#endregion

		#region Insert/Update/Delete methods

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into TaxRate");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into ["+TABLENAME+"] (\n");
			bool firstTime = true;
			// The column list and the value list below walk writableFields.FieldNames in the same
			// order, so each column lines up with its @parameter. With fields Code and Description
			// the text becomes "insert into [TaxRate] ( Code ,Description ) values ( @Code
			// ,@Description ) select scope_identity()".
			foreach(string key in writableFields.FieldNames)
			{
				if(firstTime)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(key+"\n");
				firstTime = false;
			}
			sb.Append(")\nvalues (\n");

			firstTime = true;
			foreach(string key in writableFields.FieldNames)
			{
				if(firstTime)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				sb.Append(key+"\n");
				firstTime = false;
			}
			sb.Append(")\nselect scope_identity() ");

			cmd.CommandText = sb.ToString();
			foreach(string key in writableFields.FieldNames)
			{
				if(fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+key,DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@"+key,fields[key]);
			}

			if(conn == null)
				throw new EvolutionDatabaseException("Record ("+TABLENAME+") cannot be inserted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() returns a numeric value, so Convert.ToInt32 is used rather than a
			// direct cast. The new id is written into rawFields.
			rawFields[IDTAXRATE] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating TaxRate");

			// Returns without contacting the database when nothing has changed.
			if(modifiedFields.Count == 0)
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("",conn);
			
			StringBuilder sb = new StringBuilder();
			sb.Append("update ["+TABLENAME+"] set\n");
			bool firstTime = true;
			// Only the modified fields appear in the SET list, so unchanged columns are left as
			// they are in the database.
			foreach(string key in modifiedFields.FieldNames)
			{
				if(firstTime)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(key+" = @"+key+"\n");
				firstTime = false;
			}

			sb.Append("where ");
			sb.Append("idTaxRate = @idTaxRate\n");
			cmd.CommandText = sb.ToString();
			foreach(string key in modifiedFields.FieldNames)
			{
				if(fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+key,DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@"+key,fields[key]);
			}
			// The row is matched by the id currently held in fields, so that id must match a row
			// that already exists.
			cmd.Parameters.AddWithValue("@idTaxRate",fields[IDTAXRATE]);

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being executed, and the affected-rows check is skipped. Otherwise, zero
			// affected rows means no row had that id and an exception is thrown.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() ==0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TaxRate");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from ["+TABLENAME+"] where ");
			bool firstTime = true;
			foreach(string key in readOnlyFields.FieldNames)
			{
				if(!firstTime)
					sb.Append("\n\t and ");
				sb.Append(key+" = @"+key+"\n");
				firstTime = false;
			}
			cmd.CommandText = sb.ToString();
			foreach(string key in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@"+key,fields[key]);
			}

			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() ==0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[DebuggerStepThrough]
		public static void Delete(int idTaxRate)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from TaxRate");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("",conn);
			
			cmd.CommandText = "delete from ["+TABLENAME+"] \r\n\t\t\t\twhere idTaxRate = @idTaxRate ";
            cmd.Parameters.AddWithValue("@idTaxRate", idTaxRate);
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if(cmd.ExecuteNonQuery() ==0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

		#region Field Access

		/// <summary>
		/// The key lives in readOnlyFields, the same collection that Delete() uses for its WHERE
		/// clause.
		/// </summary>
		public int idTaxRate
		{
			get	{ return (int)readOnlyFields[IDTAXRATE];}
			set	{readOnlyFields[IDTAXRATE] = value;}
		}
		public string Code
		{
			get { return (string)fields[CODE];}
			// A null value is stored as an empty string, so the getter never returns null once a
			// value has been set. Text longer than the 10-character column throws before anything
			// is stored.
			set
			{
				if(value == null)
					fields[CODE] = string.Empty;
				else
				{
					if(value.Length > 10)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'TaxRate' accepts a maximum character length of 10.");
					fields[CODE] = value;
				}
			}
		}
		public string Description
		{
			get { return (string)fields[DESCRIPTION];}
			set
			{
				if(value == null)
					fields[DESCRIPTION] = string.Empty;
				else
				{
					if(value.Length > 100)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'TaxRate' accepts a maximum character length of 100.");
					fields[DESCRIPTION] = value;
				}
			}
		}
		public double TaxRate
		{
			// Uses the literal "TaxRate", which has the same value as the TAXRATE constant.
			get { return (double)fields["TaxRate"];}
			set	{fields["TaxRate"] = value;}
		}
		public bool bActiveTaxType
		{
			get { return (bool)fields[BACTIVETAXTYPE];}
			set	{fields[BACTIVETAXTYPE] = value;}
		}
		public int iTransSource
		{
			get { return (int)fields[ITRANSSOURCE];}
			set	{fields[ITRANSSOURCE] = value;}
		}
		public int TaxRate_iBranchID
		{
			get { return (int)fields[TAXRATE_IBRANCHID];}
			set	{fields[TAXRATE_IBRANCHID] = value;}
		}
		/// <summary>
		/// The audit dates have getters only. A DBNull value read from the database is returned as
		/// Defaults.NullDate, the same value Insert and Update turn back into NULL.
		/// </summary>
		public DateTime TaxRate_dCreatedDate
		{
			get	
			{
				if(fields[TAXRATE_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[TAXRATE_DCREATEDDATE];
			}
		}
		public DateTime TaxRate_dModifiedDate
		{
			get
			{ 
				if(fields[TAXRATE_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[TAXRATE_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// The created and modified branch and agent ids are exposed read-only and can only be set
		/// through the field collections.
		/// </summary>
		public int TaxRate_iCreatedBranchID
		{
			get { return (int)fields[TAXRATE_ICREATEDBRANCHID];}
		}
		public int TaxRate_iModifiedBranchID
		{
			get { return (int)fields[TAXRATE_IMODIFIEDBRANCHID];}
		}
		public int TaxRate_iCreatedAgentID
		{
			get { return (int)fields[TAXRATE_ICREATEDAGENTID];}
		}
		public int TaxRate_iModifiedAgentID
		{
			get { return (int)fields[TAXRATE_IMODIFIEDAGENTID];}
		}
        public bool bAllowImportDeclaration
        {
            get { return (bool)fields[BALLOWIMPORTDECLARATION]; }
            set { fields[BALLOWIMPORTDECLARATION] = value; }
        } 
        public string cFiscalTaxLabel
        {
            get { return (string)fields[CFISCALTAXLABEL]; }
            // The column holds at most two characters, so a three-character label throws, while
            // null becomes an empty string.
            set
            {
                if (value == null)
                    fields[CFISCALTAXLABEL] = string.Empty;
                else
                {
                    if (value.Length > 2)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFiscalTaxLabel' in table 'TaxRate' accepts a maximum character length of 2.");
                    fields[CFISCALTAXLABEL] = value;
                }
            }
        }
        public bool bRequireRRP
        {
            get { return (bool)fields[BREQUIRERRP]; }
            set { fields[BREQUIRERRP] = value; }
        }
        /// <summary>
        /// Uses the same null-to-empty and 10-character rules as Code.
        /// </summary>
        public string cTaxCat
        {
            get { return (string)fields[CTAXCAT]; }
            set
            {
                if (value == null)
                    fields[CTAXCAT] = string.Empty;
                else
                {
                    if (value.Length > 10)
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCat' in table 'TaxRate' accepts a maximum character length of 10.");
                    fields[CTAXCAT] = value;
                }
            }
        } 
       #endregion

		#region Clone
		/// <summary>
		/// Clones the database wrapper object
		/// </summary>
		public override Object Clone()
		{
			// MemberwiseClone is shallow, so the copy still points at this object's
			// FieldCollectionManager. The next line gives it a separate cloned manager, and
			// mapFieldManager is then called on the copy so it works against that new manager.
			DBTaxType obj = this.MemberwiseClone() as DBTaxType;
			obj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			obj.mapFieldManager();
			return obj;
		}
		#endregion
	}
}
