/*
 * Maps rows of the _etblDelAddress table onto a record object and runs its SQL Server reads and
 * writes. The constructor declares each column with a default in the inherited field manager, and
 * typed properties then read and write those values. String setters turn null into an empty string
 * and reject text longer than the column. Get loads one row by key or by criteria through
 * readFields; Insert sends the writable fields and keeps the new identity; Update sends only
 * modified fields, keyed by idDelAddress; Delete matches on the read-only fields. Each command
 * joins DatabaseContext.DBTransaction when one is set, and Update and both Delete methods only
 * queue their command when Defaults.OutputSqlToStream is on.
 */
namespace SyreTra.Internal.Database {
	using System;
	using System.Diagnostics;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using SyreTra;

	internal class DBDelAddress: RecordWrapperBase, ICacheable {
		public const string TABLENAME = "_etblDelAddress";
		public const string IDDELADDRESS = "idDelAddress";
		public const string IDELADDRESSCODEID = "iDelAddressCodeID";
		public const string IACCOUNTID = "iAccountID";
		public const string IDCMODULE = "iDCModule";
		public const string CDESCRIPTION = "cDescription";
		public const string CDELADDRESS1 = "cDelAddress1";
		public const string CDELADDRESS2 = "cDelAddress2";
		public const string CDELADDRESS3 = "cDelAddress3";
		public const string CDELADDRESS4 = "cDelAddress4";
		public const string CDELADDRESS5 = "cDelAddress5";
		public const string CDELADDRESSPC = "cDelAddressPC";
		public const string CDELCONTACT1 = "cDelContact1";
		public const string CDELCONTACT2 = "cDelContact2";
		public const string CDELTELEPHONE1 = "cDelTelephone1";
		public const string CDELTELEPHONE2 = "cDelTelephone2";
		public const string CDELCELLULAR = "cDelCellular";
		public const string CDELFAX = "cDelFax";
		public const string CEMAIL = "cEmail";
		public const string BDEFAULT = "bDefault";
		public const string ISALESREPID = "iSalesRepID";
		public const string ICHARGETAXOPT = "iChargeTaxOpt";
		public const string DDELADDRESSTIMESTAMP = "dDelAddressTimeStamp";
		public const string IDEFDELIVERYMETHODID = "iDefDeliveryMethodID";
		public const string _ETBLDELADDRESS_IBRANCHID = "_etblDelAddress_iBranchID";
		public const string _ETBLDELADDRESS_DCREATEDDATE = "_etblDelAddress_dCreatedDate";
		public const string _ETBLDELADDRESS_DMODIFIEDDATE = "_etblDelAddress_dModifiedDate";
		public const string _ETBLDELADDRESS_ICREATEDBRANCHID = "_etblDelAddress_iCreatedBranchID";
		public const string _ETBLDELADDRESS_IMODIFIEDBRANCHID = "_etblDelAddress_iModifiedBranchID";
		public const string _ETBLDELADDRESS_ICREATEDAGENTID = "_etblDelAddress_iCreatedAgentID";
		public const string _ETBLDELADDRESS_IMODIFIEDAGENTID = "_etblDelAddress_iModifiedAgentID";

		public DBDelAddress() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddress");
		
			// Each default fixes the boxed type that the property getters later cast to: 0 for int
			// columns, an empty string for text, false for the flag and Defaults.NullDate for
			// dates. Changing a default's type would make the matching getter's cast throw.
			this.fieldManager.Declare(IDDELADDRESS, 0);
			this.fieldManager.Declare(IDELADDRESSCODEID, 0);
			this.fieldManager.Declare(IACCOUNTID, 0);
			this.fieldManager.Declare(IDCMODULE, 0);
			this.fieldManager.Declare(CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(CDELADDRESS1, string.Empty);
			this.fieldManager.Declare(CDELADDRESS2, string.Empty);
			this.fieldManager.Declare(CDELADDRESS3, string.Empty);
			this.fieldManager.Declare(CDELADDRESS4, string.Empty);
			this.fieldManager.Declare(CDELADDRESS5, string.Empty);
			this.fieldManager.Declare(CDELADDRESSPC, string.Empty);
			this.fieldManager.Declare(CDELCONTACT1, string.Empty);
			this.fieldManager.Declare(CDELCONTACT2, string.Empty);
			this.fieldManager.Declare(CDELTELEPHONE1, string.Empty);
			this.fieldManager.Declare(CDELTELEPHONE2, string.Empty);
			this.fieldManager.Declare(CDELCELLULAR, string.Empty);
			this.fieldManager.Declare(CDELFAX, string.Empty);
			this.fieldManager.Declare(CEMAIL, string.Empty);
			this.fieldManager.Declare(BDEFAULT, false);
			this.fieldManager.Declare(ISALESREPID, 0);
			this.fieldManager.Declare(ICHARGETAXOPT, 0);
			this.fieldManager.Declare(DDELADDRESSTIMESTAMP, Defaults.NullDate);
			this.fieldManager.Declare(IDEFDELIVERYMETHODID, 0);
			this.fieldManager.Declare(_ETBLDELADDRESS_IBRANCHID, 0);
			this.fieldManager.Declare(_ETBLDELADDRESS_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_ETBLDELADDRESS_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_ETBLDELADDRESS_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_ETBLDELADDRESS_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_ETBLDELADDRESS_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_ETBLDELADDRESS_IMODIFIEDAGENTID, 0);
			
			// This is the only declaration that passes true. The idDelAddress property reads the
			// key through readOnlyFields, and the instance Delete builds its WHERE clause from
			// readOnlyFields, so both depend on this call.
			this.fieldManager.Declare(IDDELADDRESS, 0, true);
			// The table name and branch column are handed to the base class here, after every
			// field has been declared.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLDELADDRESS_IBRANCHID;
		}

		/// <summary>
		/// The caller gets a loaded record or an exception, never a blank one. An id of 0 is
		/// rejected before any query runs, and an id with no row makes Get throw.
		/// </summary>
		public static DBDelAddress GetRecord(int idDelAddress) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DelAddress from PK");

			if (idDelAddress == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate DelAddress with idDelAddress == 0");
			}
			
			DBDelAddress record = new DBDelAddress();
			record.Get(idDelAddress);
			return record;
		}

		/// <summary>
		/// The key lives in readOnlyFields, not in fields, so assigning it here does not add it to
		/// the SET list that Update builds from modifiedFields.
		/// </summary>
		public int idDelAddress {
			get {return (int)this.readOnlyFields[IDDELADDRESS];}
			set {this.readOnlyFields[IDDELADDRESS] = value;}
		}

		public int iDelAddressCodeID {
			get {return (int)this.fields[IDELADDRESSCODEID];}
			set {this.fields[IDELADDRESSCODEID] = value;}
		}

		public int iAccountID {
			get {return (int)this.fields[IACCOUNTID];}
			set {this.fields[IACCOUNTID] = value;}
		}

		public int iDCModule {
			get {return (int)this.fields[IDCMODULE];}
			set {this.fields[IDCMODULE] = value;}
		}

		/// <summary>
		/// For example, a 61-character description throws and leaves the stored value unchanged, a
		/// 60-character one is stored, and null is stored as an empty string.
		/// </summary>
		public string cDescription {
			get { return (string)this.fields[CDESCRIPTION]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 60) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblDelAddress' accepts a maximum character length of 60.");
				}
				this.fields[CDESCRIPTION] = value;}
		}

		/// <summary>
		/// The four address lines below follow the same null and length rule with a limit of 40.
		/// Each limit is written both in the comparison and in the message, so change the two
		/// together.
		/// </summary>
		public string cDelAddress1 {
			get { return (string)this.fields[CDELADDRESS1]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddress1' in table '_etblDelAddress' accepts a maximum character length of 40.");
				}
				this.fields[CDELADDRESS1] = value;}
		}

		public string cDelAddress2 {
			get { return (string)this.fields[CDELADDRESS2]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddress2' in table '_etblDelAddress' accepts a maximum character length of 40.");
				}
				this.fields[CDELADDRESS2] = value;}
		}

		public string cDelAddress3 {
			get { return (string)this.fields[CDELADDRESS3]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddress3' in table '_etblDelAddress' accepts a maximum character length of 40.");
				}
				this.fields[CDELADDRESS3] = value;}
		}

		public string cDelAddress4 {
			get { return (string)this.fields[CDELADDRESS4]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddress4' in table '_etblDelAddress' accepts a maximum character length of 40.");
				}
				this.fields[CDELADDRESS4] = value;}
		}

		public string cDelAddress5 {
			get { return (string)this.fields[CDELADDRESS5]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 40) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddress5' in table '_etblDelAddress' accepts a maximum character length of 40.");
				}
				this.fields[CDELADDRESS5] = value;}
		}

		/// <summary>
		/// Limit here is 15. The contact setters use 30, the phone, cellular and fax setters use
		/// 25, and cEmail uses 200.
		/// </summary>
		public string cDelAddressPC {
			get { return (string)this.fields[CDELADDRESSPC]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 15) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelAddressPC' in table '_etblDelAddress' accepts a maximum character length of 15.");
				}
				this.fields[CDELADDRESSPC] = value;}
		}

		public string cDelContact1 {
			get { return (string)this.fields[CDELCONTACT1]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelContact1' in table '_etblDelAddress' accepts a maximum character length of 30.");
				}
				this.fields[CDELCONTACT1] = value;}
		}

		public string cDelContact2 {
			get { return (string)this.fields[CDELCONTACT2]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelContact2' in table '_etblDelAddress' accepts a maximum character length of 30.");
				}
				this.fields[CDELCONTACT2] = value;}
		}

		public string cDelTelephone1 {
			get { return (string)this.fields[CDELTELEPHONE1]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 25) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelTelephone1' in table '_etblDelAddress' accepts a maximum character length of 25.");
				}
				this.fields[CDELTELEPHONE1] = value;}
		}

		public string cDelTelephone2 {
			get { return (string)this.fields[CDELTELEPHONE2]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 25) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelTelephone2' in table '_etblDelAddress' accepts a maximum character length of 25.");
				}
				this.fields[CDELTELEPHONE2] = value;}
		}

		public string cDelCellular {
			get { return (string)this.fields[CDELCELLULAR]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 25) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelCellular' in table '_etblDelAddress' accepts a maximum character length of 25.");
				}
				this.fields[CDELCELLULAR] = value;}
		}

		public string cDelFax {
			get { return (string)this.fields[CDELFAX]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 25) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDelFax' in table '_etblDelAddress' accepts a maximum character length of 25.");
				}
				this.fields[CDELFAX] = value;}
		}

		public string cEmail {
			get { return (string)this.fields[CEMAIL]; }
			set {
				if (value == null) { 
					value = string.Empty;
				} else if (value.Length > 200) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmail' in table '_etblDelAddress' accepts a maximum character length of 200.");
				}
				this.fields[CEMAIL] = value;}
		}

		/// <summary>
		/// The int and bool setters below store values with no range check.
		/// </summary>
		public bool bDefault {
			get {return (bool)this.fields[BDEFAULT];}
			set {this.fields[BDEFAULT] = value;}
		}

		public int iSalesRepID {
			get {return (int)this.fields[ISALESREPID];}
			set {this.fields[ISALESREPID] = value;}
		}

		public int iChargeTaxOpt {
			get {return (int)this.fields[ICHARGETAXOPT];}
			set {this.fields[ICHARGETAXOPT] = value;}
		}

		public DateTime dDelAddressTimeStamp {
			// A database NULL is read back as Defaults.NullDate. Insert and Update send
			// Defaults.NullDate as DBNull, so a missing date survives the round trip.
			get { return (this.fields[DDELADDRESSTIMESTAMP] == DBNull.Value) ? Defaults.NullDate : (DateTime)this.fields[DDELADDRESSTIMESTAMP]; }
			set {
				this.fields[DDELADDRESSTIMESTAMP] = value;}
		}

		public int iDefDeliveryMethodID {
			get {return (int)this.fields[IDEFDELIVERYMETHODID];}
			set {this.fields[IDEFDELIVERYMETHODID] = value;}
		}

		public int _etblDelAddress_iBranchID {
			get {return (int)this.fields[_ETBLDELADDRESS_IBRANCHID];}
			set {this.fields[_ETBLDELADDRESS_IBRANCHID] = value;}
		}

		/// <summary>
		/// The created and modified dates and the branch and agent ids below have getters only, so
		/// this class can read them but never assigns them.
		/// </summary>
		public DateTime _etblDelAddress_dCreatedDate {
			get { return (this.fields[_ETBLDELADDRESS_DCREATEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)this.fields[_ETBLDELADDRESS_DCREATEDDATE]; }
		}

		public DateTime _etblDelAddress_dModifiedDate {
			get { return (this.fields[_ETBLDELADDRESS_DMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)this.fields[_ETBLDELADDRESS_DMODIFIEDDATE]; }
		}

		public int _etblDelAddress_iCreatedBranchID {
			get {return (int)this.fields[_ETBLDELADDRESS_ICREATEDBRANCHID];}
		}

		public int _etblDelAddress_iModifiedBranchID {
			get {return (int)this.fields[_ETBLDELADDRESS_IMODIFIEDBRANCHID];}
		}

		public int _etblDelAddress_iCreatedAgentID {
			get {return (int)this.fields[_ETBLDELADDRESS_ICREATEDAGENTID];}
		}

		public int _etblDelAddress_iModifiedAgentID {
			get {return (int)this.fields[_ETBLDELADDRESS_IMODIFIEDAGENTID];}
		}


		
		/// <summary>
		/// Builds criteria such as "idDelAddress = 42" wrapped in whitespace. The exception message
		/// in Get trims that whitespace.
		/// </summary>
		public override void Get(int idDelAddress) {
			string criteria = null;
			criteria = string.Format(@"
				idDelAddress = {0} 
			",
			idDelAddress);
			this.Get(criteria);
		}

		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblDelAddress");

			SqlConnection conn = dbConn;
			// The criteria text is appended straight onto this WHERE. Callers must pass a complete
			// SQL condition with any values already formatted in, because no parameters are added.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblDelAddress] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// This check comes before the append, because an empty criteria would leave a
			// statement ending in "where".
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _etblDelAddress record without criteria");
			}
			
			cmd.CommandText += criteria;

			if (conn == null) { throw new EvolutionDatabaseException("Record (_etblDelAddress) cannot be retrieved: database connection has not been initialised."); }
			// A closed connection is opened here and not closed again, so later calls reuse it.
			if (conn.State == ConnectionState.Closed) {conn.Open();}
			if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }

			// SingleRow together with top 1 loads just the first match. With no ORDER BY, the row
			// chosen among several matches is up to the server.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, because the try/finally below does not cover
			// this path.
			if (reader.HasRows == false) {
				reader.Close();
				throw new EvolutionDatabaseException("DelAddress record with '{0}' was not found.", criteria.Trim());
			}
			try{
				reader.Read();
				// readFields copies the current row's columns into the record's fields.
				this.readFields(reader);
			} finally {
				reader.Close();
			}
		}

		/// <summary>
		/// Shortcut for GetID with no joins and no ordering. The filters must not be null, because
		/// GetID reads their Length.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// joins is placed after the table alias "core", so filters and order can name core.column
		/// alongside joined tables. For example, ("", "iAccountID = 7", "bDefault desc") builds
		/// "select top 1 idDelAddress from [_etblDelAddress] core  where iAccountID = 7 order by
		/// bDefault desc". None of the three arguments may be null.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblDelAddress");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idDelAddress from [_etblDelAddress] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) { throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."); }
			object val = null;
			if (conn.State == ConnectionState.Closed) {conn.Open();}
			if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }

			val = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, so -1 means "not found". Callers
			// must check for -1, not for 0.
			if (val == null) { return -1; }
			return (int) val;
		}
		
		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns every column of each matching row. With joins, select * also brings in the
		/// columns of the joined tables. Unlike the other methods, this one never opens the
		/// connection itself; SqlDataAdapter.Fill opens a closed connection for the fill and closes
		/// it again.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblDelAddress");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblDelAddress] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adapter.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null) { cmd.Transaction = DatabaseContext.DBTransaction; }

			adapter.Fill(dt);
			return dt;
		}

		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblDelAddress");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sbSql = new StringBuilder();
			sbSql.Append("insert into [_etblDelAddress] (\n");
			bool insertFieldNameNeedsComma = true;

			foreach (string key in this.writableFields.FieldNames) {
				
				if (insertFieldNameNeedsComma) {
					sbSql.Append("	 " );
				} else {
					sbSql.Append("	," );
				}
				sbSql.Append(key + "\n");
				insertFieldNameNeedsComma = false;
			}
			sbSql.Append(")\nvalues (\n");
			insertFieldNameNeedsComma = true;
			
			foreach (string key in this.writableFields.FieldNames) {
				
				if (insertFieldNameNeedsComma) {
					sbSql.Append("	 @");
				} else {
					sbSql.Append("	,@");
				}
				sbSql.Append(key + "\n");
				insertFieldNameNeedsComma = false;
			}
			// scope_identity returns the identity generated by this insert, in this scope, and not
			// one produced by a trigger.
			sbSql.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sbSql.ToString();

			foreach (string key in this.writableFields.FieldNames) {
				// A date still at Defaults.NullDate is sent as DBNull, so the column stores NULL
				// instead of that placeholder date.
				if (this.fields[key] is DateTime && (DateTime)this.fields[key] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + key, System.DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + key, this.fields[key]);
				}
			}

			if (conn == null) { throw new EvolutionDatabaseException("Record (_etblDelAddress) cannot be inserted: database connection has not been initialised."); }
			if (conn.State == ConnectionState.Closed) {conn.Open();}

			if (DatabaseContext.DBTransaction != null) {cmd.Transaction = DatabaseContext.DBTransaction;}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so Convert.ToInt32 is used instead of a
			// cast. The new key is stored in rawFields, which lets idDelAddress read it
			// afterwards.
			this.rawFields[IDDELADDRESS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Only the fields listed in modifiedFields go into the SET list, so unchanged columns are
		/// not written. This method uses DatabaseContext.DBConnection directly instead of dbConn.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblDelAddress");

			// Returning early here also skips the null-connection check and the zero-rows
			// exception.
			if (this.modifiedFields.Count == 0) { return; } // nothing to do

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sbSql = new StringBuilder();
			bool updateFieldNameNeedsComma = true;

			sbSql.Append("update [_etblDelAddress] set\n");
			foreach (string key in this.modifiedFields.FieldNames) {
				
				if (updateFieldNameNeedsComma) {
					sbSql.Append("	 " );
				} else {
					sbSql.Append("	," );
				}
				// Each entry has the form "col = @col", one per line, with a leading comma after
				// the first.
				sbSql.Append( key + " = @" + key + "\n" );
				updateFieldNameNeedsComma = false;
			}
			
			sbSql.Append("where ");
			sbSql.Append("idDelAddress = @idDelAddress\n");
			cmd.CommandText = sbSql.ToString();
			
			foreach (string key in this.modifiedFields.FieldNames) {
				if (this.fields[key] is DateTime && (DateTime)this.fields[key] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + key, System.DBNull.Value);
				} else { 
					cmd.Parameters.AddWithValue("@" + key, this.fields[key]);
				}
			}

			// The WHERE parameter takes the key from fields, while the property reads it from
			// readOnlyFields.
			cmd.Parameters.AddWithValue("@idDelAddress", this.fields[IDDELADDRESS]);

			if (DatabaseContext.DBTransaction != null) {cmd.Transaction = DatabaseContext.DBTransaction;}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) { throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."); }
			if (conn.State == ConnectionState.Closed) {conn.Open();}			

			// In stream mode the finished command is handed to Defaults.AddCommandToStream and
			// never executed, so no row count is checked.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			// Zero rows affected means no row with this key exists any more, and that is reported
			// as an exception.
			if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough()]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDelAddress");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sbSql = new StringBuilder();
			
			sbSql.Append("delete from [_etblDelAddress] where ");
			bool andRequired = false;
			foreach (string key in this.readOnlyFields.FieldNames) {
				if (andRequired) { sbSql.Append("\n	 and "); }
				sbSql.Append(key + " = @" + key + "\n");
				andRequired = true;
			}
			
			cmd.CommandText = sbSql.ToString();
			foreach (string key in this.readOnlyFields.FieldNames) {
				// Parameter values come from fields, under the same names used in the WHERE
				// clause.
				cmd.Parameters.AddWithValue("@" + key, this.fields[key]);
			}

			if (conn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); }
			if (conn.State == ConnectionState.Closed) {conn.Open();}
			if (DatabaseContext.DBTransaction != null) {cmd.Transaction = DatabaseContext.DBTransaction;}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading a record first. An id with no row throws after the
		/// command runs, unless stream mode only queues the command.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idDelAddress) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblDelAddress");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			
			cmd.CommandText = @"delete from [_etblDelAddress] 
				where idDelAddress = @idDelAddress ";
			cmd.Parameters.AddWithValue("@idDelAddress", idDelAddress);

			if (conn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); }
			if (conn.State == ConnectionState.Closed) {conn.Open();}
			if (DatabaseContext.DBTransaction != null) {cmd.Transaction = DatabaseContext.DBTransaction;}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			if (cmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}



		/// <summary>
		/// MemberwiseClone copies references, so without the next step the copy would share the
		/// original's field manager and each edit would show up in both objects.
		/// </summary>
		public override object Clone() {
			DBDelAddress record = (DBDelAddress)this.MemberwiseClone();
			// mapFieldManager runs on the copy after this swap, so whatever it maps is drawn from
			// the cloned manager and not from the original's.
			record.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			record.mapFieldManager();

			return record;
		}
	}
}
