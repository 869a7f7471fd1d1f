/*
 * Maps rows of the VenClass table to an object whose columns live in field collections that the
 * constructor sets up and the typed properties read and write. Get and the static GetRecord load
 * one row into those fields; GetID and List run ad-hoc selects. Insert sends the writable fields
 * and reads back the new identity, Update sends only modified fields, and the Delete overloads
 * remove a row. Every command uses the shared connection, opens it when it is closed, and joins
 * DatabaseContext.DBTransaction when one is set. Dates equal to Defaults.NullDate are written as
 * SQL NULL, and the date getters return NullDate for DBNull.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class DBVenClass : RecordWrapperBase, ICacheable {
		
		#region Constructor & destructor
		/// <summary>
		/// Declares each column with the default a new, unsaved record carries: 0 for integers,
		/// empty string for text and Defaults.NullDate for dates.
		/// </summary>
		public DBVenClass() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenClass");
			fieldManager.Declare(IDVENCLASS, 0);
			fieldManager.Declare(CODE, String.Empty);
			fieldManager.Declare(DESCRIPTION, String.Empty);
			fieldManager.Declare(DISCMTRXROW, 0);
			fieldManager.Declare(DGROUPTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IACCOUNTSIDCONTROLACC, 0);
			fieldManager.Declare(IACCOUNTSIDPROFITACC, 0);
			fieldManager.Declare(IACCOUNTSIDLOSSACC, 0);
			fieldManager.Declare(ITAXCONTROLACCID, 0);
			fieldManager.Declare(IREVPROFITACC, 0);
			fieldManager.Declare(IREVLOSSACC, 0);
			fieldManager.Declare(IPROVFORREVACC, 0);
			fieldManager.Declare(IINVOICEDOCPROFILEID, 0);
			fieldManager.Declare(ISOINVOICEDOCPROFILEID, 0);
			fieldManager.Declare(ICREDITNOTEDOCPROFILEID, 0);
			fieldManager.Declare(IJCINVOICEDOCPROFILEID, 0);
			fieldManager.Declare(VENCLASS_IBRANCHID, 0);
			fieldManager.Declare(VENCLASS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(VENCLASS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(VENCLASS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(VENCLASS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(VENCLASS_ICREATEDAGENTID, 0);
			fieldManager.Declare(VENCLASS_IMODIFIEDAGENTID, 0);
			// idVenClass is declared a second time with the extra true argument; the idVenClass
			// property and the instance Delete go through readOnlyFields, so this key column is
			// kept out of the normal writable set.
			fieldManager.Declare(IDVENCLASS, 0, true);

			// These hand the table and branch column names to the base class members; both must
			// match the constants below.
			tableName = TABLENAME;
			branchIDFieldName = VENCLASS_IBRANCHID;
		}
		#endregion

		#region Static Access methods
		public static DBVenClass GetRecord(int idVenClass) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenClass from PK");
			// Zero is the default id of an unsaved record, so it is rejected before any query
			// runs.
			if (idVenClass == 0) throw new EvolutionDatabaseException("Cannot instantiate VenClass with idVenClass == 0");
			DBVenClass obj = new DBVenClass();
			obj.Get(idVenClass);
			return obj;
		}
		#endregion

		#region IRecordWrapper members
		/// <summary>
		/// Retrieves a single record from the database based on the primary key
		/// </summary>
		public override void Get(int idVenClass) {
			string criteria = null;

			// The id is an int, so the formatted criteria holds only digits, e.g. 5 gives
			// "idVenClass = 5" wrapped in whitespace that SQL ignores.
			criteria = String.Format("\r\n\t\t\t\tidVenClass = {0} \r\n\t\t\t", idVenClass);
			Get(criteria);
		}

		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting VenClass");

			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("select top 1 * from [" + TABLENAME + "] where " , con);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The command is built before this check, but nothing runs until the criteria is known
			// to be non-empty; a null or empty criteria raises EvolutionException, not the
			// database exception.
			if (String.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve VenClass record without criteria");
            
			command.CommandText += criteria;
            
			if (con == null) throw new EvolutionDatabaseException("Record (VenClass) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only when it is closed and is left open afterwards for
			// later calls.
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the "top 1" in the SQL; extra rows matching the criteria are
			// ignored.
			SqlDataReader dr = command.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the shared connection is not left with an
			// open reader; the message trims the criteria's whitespace, e.g. "idVenClass = 5".
			if (!dr.HasRows) {
				dr.Close();
				throw new EvolutionDatabaseException("VenClass record with '{0}' was not found.", criteria.ToString().Trim());
			}

			// readFields fills the fields from the current row, and finally closes the reader even
			// if that mapping throws.
			try {
				dr.Read();
				readFields(dr);

			} finally {
				dr.Close();
			}
		}
		#endregion

		#region Static Select method
		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			// The single argument is used as the filter, with no joins and no ordering.
			return GetID(String.Empty, criteria, String.Empty);
		}
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from VenClass");
			StringBuilder sb;
			SqlConnection con = dbConn;
			// The table is aliased "core" so joins, filters and order can name its columns as
			// core.column; joins is appended as given and must start with its own join keyword.
			sb = new StringBuilder("select top 1 " + IDVENCLASS + " from [" + TABLENAME + "] core " + joins);
			// filters and order are tested with Length, so they must be empty strings rather than
			// null, or a NullReferenceException is thrown.
			if (filters.Length > 0) sb.Append(" where " + filters);
			if (order.Length > 0) sb.Append(" order by " + order);
			SqlCommand command = new SqlCommand(sb.ToString(), con);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object id=null;
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			id=command.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1 instead of
			// an exception.
			if (id == null) return -1;
			return (int)id;
		}
		#endregion

		#region Static Select method
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			// Same as the three-argument List with no ordering.
			return List(joins, filters, String.Empty);
		}
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing VenClass");
			StringBuilder sb;
			SqlConnection con = dbConn;
			// Uses the same "core" alias as GetID, so the same joins and filters work for both.
			sb = new StringBuilder("select * from [" + TABLENAME + "] core " + joins);
			if (filters.Length > 0) sb.Append(" where " + filters);
			if (order.Length > 0) sb.Append(" order by " + order);
				SqlCommand command = new SqlCommand(sb.ToString(), con);
				command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				SqlDataAdapter da = new SqlDataAdapter();
				DataTable dt = new DataTable();
				da.SelectCommand = command;
				if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
				// Fill opens a closed connection and closes it again, so unlike the other methods
				// this one does not open the connection itself.
				da.Fill(dt);
				return dt;
		}
		#endregion

		#region Insert / Update / Delete
		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into VenClass");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [" + TABLENAME + "] (\n");
			bool first=true;
			foreach(string field in writableFields.FieldNames) {
				if (first) sb.Append("\t ");
					else sb.Append("\t,");
					sb.Append(field + "\n");
					first=false;
			}
			sb.Append(")\nvalues (\n");
			first=true;
			foreach(string field in writableFields.FieldNames) {
				if (first) sb.Append("\t @");
					else sb.Append("\t,@");
					sb.Append(field + "\n");
					first=false;
			}
			sb.Append(")\n");
			// The trailing select makes ExecuteScalar return the identity generated by this insert
			// in the current scope.
			sb.Append("select scope_identity() ");
			command.CommandText = sb.ToString();
			foreach(string field in writableFields.FieldNames) {
				// A date equal to Defaults.NullDate is sent as DBNull, so the column stores NULL
				// rather than that sentinel date.
				if ((fields[field] is DateTime) && ((DateTime)fields[field] == Defaults.NullDate)) 
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else 
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (con == null)
				throw new EvolutionDatabaseException("Record (VenClass) cannot be inserted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a decimal, so Convert.ToInt32 is needed where a plain
			// int cast would fail; the new key is written to rawFields. Insert does not check
			// OutputSqlToStream and always executes.
			rawFields[IDVENCLASS] = Convert.ToInt32(command.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating VenClass");
			// With nothing modified, no SQL is built or sent.
			if (modifiedFields.Count==0) return;
			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods use dbConn.
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("update [" + TABLENAME + "] set\n");
			bool first=true;
			foreach(string field in modifiedFields.FieldNames) {
				if (first) sb.Append("\t ");
					else sb.Append("\t,");
					sb.Append(field + " = @" + field + "\n");
					first=false;
			}
			sb.Append("where ");
			// Only the key identifies the row, so the update touches at most the one record whose
			// idVenClass matches fields[IDVENCLASS].
			sb.Append(IDVENCLASS + " = @" + IDVENCLASS + "\n");
			command.CommandText = sb.ToString();
			foreach(string field in modifiedFields.FieldNames) {
				if ((fields[field] is DateTime) && ((DateTime)fields[field] == Defaults.NullDate)) 
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else 
					command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			command.Parameters.AddWithValue("@" + IDVENCLASS, fields[IDVENCLASS]);
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// and not executed, so the zero-rows check is skipped.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if ((command.ExecuteNonQuery()==0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough()]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenClass");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [" + TABLENAME + "] where ");
			bool first=true;
			// Each key field becomes one "name = @name" term, joined with "and"; with only
			// idVenClass declared read-only this is "idVenClass = @idVenClass".
			foreach(string field in readOnlyFields.FieldNames) {
				if (!first) sb.Append("\n\t and ");
					sb.Append(field + " = @" + field + "\n");
					first=false;
			}
			command.CommandText = sb.ToString();
			foreach(string field in readOnlyFields.FieldNames) {
				// Parameter names come from readOnlyFields, but their values are read from fields.
				command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming the SQL replaces execution; otherwise zero deleted rows
			// throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if ((command.ExecuteNonQuery()==0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough()]
		public static void Delete(int idVenClass) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenClass");
			SqlConnection con = dbConn;
			SqlCommand command = new SqlCommand("", con);
			command.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idVenClass = @idVenClass ";
			command.Parameters.AddWithValue("@idVenClass", idVenClass);
			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(command);
			else if ((command.ExecuteNonQuery()==0)) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		
		#region Data Properties 
		/// <summary>
		/// Table and column names used to build SQL and as the keys of the field collections.
		/// </summary>
		public const string TABLENAME="VenClass";
		public const string IDVENCLASS="idVenClass";
		public const string CODE="Code";
		public const string DESCRIPTION="Description";
		public const string DISCMTRXROW="DiscMtrxRow";
		public const string DGROUPTIMESTAMP="dGroupTimeStamp";
		public const string IACCOUNTSIDCONTROLACC="iAccountsIDControlAcc";
		public const string IACCOUNTSIDPROFITACC="iAccountsIDProfitAcc";
		public const string IACCOUNTSIDLOSSACC="iAccountsIDLossAcc";
		public const string ITAXCONTROLACCID="iTaxControlAccID";
		public const string IREVPROFITACC="iRevProfitAcc";
		public const string IREVLOSSACC="iRevLossAcc";
		public const string IPROVFORREVACC="iProvForRevAcc";
		public const string IINVOICEDOCPROFILEID="iInvoiceDocProfileID";
		public const string ISOINVOICEDOCPROFILEID="iSOInvoiceDocProfileID";
		public const string ICREDITNOTEDOCPROFILEID="iCreditNoteDocProfileID";
		public const string IJCINVOICEDOCPROFILEID="iJCInvoiceDocProfileID";
		public const string VENCLASS_IBRANCHID="VenClass_iBranchID";
		public const string VENCLASS_DCREATEDDATE="VenClass_dCreatedDate";
		public const string VENCLASS_DMODIFIEDDATE="VenClass_dModifiedDate";
		public const string VENCLASS_ICREATEDBRANCHID="VenClass_iCreatedBranchID";
		public const string VENCLASS_IMODIFIEDBRANCHID="VenClass_iModifiedBranchID";
		public const string VENCLASS_ICREATEDAGENTID="VenClass_iCreatedAgentID";
		public const string VENCLASS_IMODIFIEDAGENTID="VenClass_iModifiedAgentID";
		#endregion

		#region Public Properties 
		/// <summary>
		/// The key is read and written through readOnlyFields; the getter casts to int, so it needs
		/// an int value already in that slot.
		/// </summary>
		public int idVenClass {
			get { return (int) readOnlyFields[IDVENCLASS]; }
			set { readOnlyFields[IDVENCLASS] = value; }
		}

		public string Code {
			get { return (string) fields[CODE]; }
			set { 
				// Null is stored as an empty string, and anything longer than the column's 20
				// characters is rejected before it reaches the fields.
				if (value == null) {
					value = String.Empty;
				} else if (value.Length > 20) throw new EvolutionDatabaseException(
					"Property value could not be set. Database field 'Code' in table 'VenClass' accepts a maximum character length of 20.");
				fields[CODE] = value; 
			}
		}

		public string Description {
			get { return (string) fields[DESCRIPTION]; }
			set { 
				// Same rule as Code, with a 100-character limit.
				if (value == null) {
					value = String.Empty;
				} else if (value.Length > 100) throw new EvolutionDatabaseException(
					"Property value could not be set. Database field 'Description' in table 'VenClass' accepts a maximum character length of 100.");
				fields[DESCRIPTION] = value; 
			}
		}

		public int DiscMtrxRow {
			get { return (int) fields[DISCMTRXROW]; }
			set { fields[DISCMTRXROW] = value; }
		}

		public DateTime dGroupTimeStamp {
			// A NULL loaded from the database comes back as Defaults.NullDate, and Insert and
			// Update turn NullDate back into NULL.
			get { if (fields[DGROUPTIMESTAMP] == DBNull.Value) return Defaults.NullDate; return (DateTime) fields[DGROUPTIMESTAMP]; }
			set { fields[DGROUPTIMESTAMP] = value; }
		}

		public int iAccountsIDControlAcc {
			get { return (int) fields[IACCOUNTSIDCONTROLACC]; }
			set { fields[IACCOUNTSIDCONTROLACC] = value; }
		}

		public int iAccountsIDProfitAcc {
			get { return (int) fields[IACCOUNTSIDPROFITACC]; }
			set { fields[IACCOUNTSIDPROFITACC] = value; }
		}

		public int iAccountsIDLossAcc {
			get { return (int) fields[IACCOUNTSIDLOSSACC]; }
			set { fields[IACCOUNTSIDLOSSACC] = value; }
		}

		public int iTaxControlAccID {
			get { return (int) fields[ITAXCONTROLACCID]; }
			set { fields[ITAXCONTROLACCID] = value; }
		}

		public int iRevProfitAcc {
			get { return (int) fields[IREVPROFITACC]; }
			set { fields[IREVPROFITACC] = value; }
		}

		public int iRevLossAcc {
			get { return (int) fields[IREVLOSSACC]; }
			set { fields[IREVLOSSACC] = value; }
		}

		public int iProvForRevAcc {
			get { return (int) fields[IPROVFORREVACC]; }
			set { fields[IPROVFORREVACC] = value; }
		}

		public int iInvoiceDocProfileID {
			get { return (int) fields[IINVOICEDOCPROFILEID]; }
			set { fields[IINVOICEDOCPROFILEID] = value; }
		}

		public int iSOInvoiceDocProfileID {
			get { return (int) fields[ISOINVOICEDOCPROFILEID]; }
			set { fields[ISOINVOICEDOCPROFILEID] = value; }
		}

		public int iCreditNoteDocProfileID {
			get { return (int) fields[ICREDITNOTEDOCPROFILEID]; }
			set { fields[ICREDITNOTEDOCPROFILEID] = value; }
		}

		public int iJCInvoiceDocProfileID {
			get { return (int) fields[IJCINVOICEDOCPROFILEID]; }
			set { fields[IJCINVOICEDOCPROFILEID] = value; }
		}

		public int VenClass_iBranchID {
			get { return (int) fields[VENCLASS_IBRANCHID]; }
			set { fields[VENCLASS_IBRANCHID] = value; }
		}

		/// <summary>
		/// The created/modified date, branch and agent columns have getters only, so callers cannot
		/// change them through these properties.
		/// </summary>
		public DateTime VenClass_dCreatedDate {
			get { if (fields[VENCLASS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime) fields[VENCLASS_DCREATEDDATE]; }
		}

		public DateTime VenClass_dModifiedDate {
			get { if (fields[VENCLASS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime) fields[VENCLASS_DMODIFIEDDATE]; }
		}

		public int VenClass_iCreatedBranchID {
			get { return (int) fields[VENCLASS_ICREATEDBRANCHID]; }
		}

		public int VenClass_iModifiedBranchID {
			get { return (int) fields[VENCLASS_IMODIFIEDBRANCHID]; }
		}

		public int VenClass_iCreatedAgentID {
			get { return (int) fields[VENCLASS_ICREATEDAGENTID]; }
		}

		public int VenClass_iModifiedAgentID {
			get { return (int) fields[VENCLASS_IMODIFIEDAGENTID]; }
		}
		#endregion

		/// <summary>
		/// MemberwiseClone copies references, so without the next line the clone and the original
		/// would share one field manager and changes to one would show in the other.
		/// </summary>
		public override object Clone() {
			DBVenClass clone = MemberwiseClone() as DBVenClass;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called only after the clone's own manager copy is in place.
			clone.mapFieldManager();
			return clone;
		}
	}
}
