/*
 * Maps a row of the _etblAgentDocProfiles table onto an object and loads, lists, inserts, updates
 * and deletes such rows with SqlClient commands. The constructor declares each column with a typed
 * default in the inherited field manager, marks the id as primary key and names the table and
 * branch column; the properties then read and write those field collections. Get fills the fields
 * from one matching row through readFields, Insert writes the writable fields and stores the new
 * identity, Update sends only modified fields keyed by id, and Delete matches on the read-only
 * fields. Each command that runs uses the shared connection, opens it when closed and enlists in
 * DatabaseContext.DBTransaction when one is open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Abstract representation of a record in the "_etblAgentDocProfiles" table.
	/// </summary>
	internal class DBAgentDocumentProfiles : RecordWrapperBase, ICacheable 
	{
		#region Class bootstrap

		/// <summary>
		/// Name of the database table
        /// </summary>
        public const string TABLENAME = "_etblAgentDocProfiles";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string IDAGENTDOCPROFILES = "idAgentDocProfiles";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string IAGENTID = "iAgentID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string IDOCPROFILEID = "iDocProfileID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string BACTIVEDOCPROFILE = "bActiveDocProfile";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_IBRANCHID = "_etblAgentDocProfiles_iBranchID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_DCREATEDDATE = "_etblAgentDocProfiles_dCreatedDate";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_DMODIFIEDDATE = "_etblAgentDocProfiles_dModifiedDate";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_ICREATEDBRANCHID = "_etblAgentDocProfiles_iCreatedBranchID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_IMODIFIEDBRANCHID = "_etblAgentDocProfiles_iModifiedBranchID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_ICREATEDAGENTID = "_etblAgentDocProfiles_iCreatedAgentID";
		/// <summary>
		/// Name of the database field
        /// </summary>
        public const string _ETBLAGENTDOCPROFILES_IMODIFIEDAGENTID = "_etblAgentDocProfiles_iModifiedAgentID";
		#endregion

		#region Constructors
		/// <summary>
		/// Declares every column before any load so the typed properties can cast without a missing
		/// key: ints start at 0, the flag at false and both dates at Defaults.NullDate.
		/// </summary>
		public DBAgentDocumentProfiles()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentDocumentProfiles");
			#region Field mapping
			// Make sure readonly fields are declared
			fieldManager.Declare(IDAGENTDOCPROFILES, 0);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(IDOCPROFILEID, 0);
			fieldManager.Declare(BACTIVEDOCPROFILE, false);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLAGENTDOCPROFILES_IMODIFIEDAGENTID, 0);
	
			// Declare other instance members
			fieldManager.Declare(IDAGENTDOCPROFILES, 0, true);	// Primary key
			// tableName and branchIDFieldName are inherited members; the branch column named here
			// is the _etblAgentDocProfiles_iBranchID field declared above.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLAGENTDOCPROFILES_IBRANCHID;
			#endregion
		}

		/// <summary>
		/// Rejects an id of 0 before any query is built; for any other id a missing row still
		/// throws, from Get, rather than returning an empty record.
		/// </summary>
		public static DBAgentDocumentProfiles GetRecord(int idAgentDocProfiles)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentDocumentProfiles from PK");
			if (idAgentDocProfiles == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AgentDocumentProfiles with idAgentDocProfiles == 0");
			
			DBAgentDocumentProfiles record = new DBAgentDocumentProfiles();
			record.Get(idAgentDocProfiles);
			return record;
		}

		#endregion

		#region Persistence

		public override void Get(int idAgentDocProfiles)
		{
			string sCriteria;

			// Formats the id straight into the where text, so an id of 42 yields the condition
			// "idAgentDocProfiles = 42" wrapped in whitespace that only the not-found message
			// trims.
			sCriteria = String.Format("\r\n\t\t\t\tidAgentDocProfiles = {0} \r\n\t\t\t", idAgentDocProfiles);

			Get(sCriteria);
		}

		/// <summary>
		/// criteria must be a bare SQL condition because it is appended directly after "where ";
		/// null or empty throws before the connection is touched.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			SqlDataReader dr;

			conn = dbConn;
			// top 1 together with CommandBehavior.SingleRow means that when several rows match,
			// only the first one the server returns is read.
			dc = new SqlCommand("select top 1 * from [_etblAgentDocProfiles] where ", conn);
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblAgentDocProfiles record without criteria");
			dc.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAgentDocProfiles) cannot be retrieved: database connection has not been initialised.");
			// A closed connection is opened here and is not closed again by this method.
			if (conn.State == ConnectionState.Closed) conn.Open();
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			dr = dc.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is not left holding an open
			// reader when the row is missing.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("AgentDocumentProfiles record with '{0}' was not found.", criteria.Trim());
			}

			// finally closes the reader even if readFields throws while copying the row.
			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			object obj;
			
			conn = dbConn;
			dc = new SqlCommand(@"select top 1 idAgentDocProfiles from [_etblAgentDocProfiles] core " + joins 
				+ ((filters.Length > 0) ? " where " + filters : string.Empty) 
				+ ((order.Length > 0) ? " order by " + order : string.Empty)
				, conn);
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			obj = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			obj = dc.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, so -1 signals not found, while a
			// found row returns its id.
			if (obj == null) return -1;
			return (int) obj;
		}

		/// <summary>
		/// Return a table of the matching records
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			SqlDataAdapter da;
			DataTable dt;

			conn = dbConn;

			dc = new SqlCommand(@"select * from [_etblAgentDocProfiles] core " + joins
				+ ((filters.Length > 0) ? " where " + filters : string.Empty) 
				+ ((order.Length > 0) ? " order by " + order : string.Empty)
				, conn);
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			da = new SqlDataAdapter();
			dt = new DataTable();

			da.SelectCommand = dc;

			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;

			da.Fill(dt);

			return dt;
		}
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			StringBuilder sb;

			conn = dbConn;
			dc = new SqlCommand(string.Empty, conn);
			sb = new StringBuilder();

			sb.Append("insert into [_etblAgentDocProfiles] (\n");
			bool bFirst;
			bFirst = true;
			// The column list and the parameter list walk writableFields in the same order, so
			// with iAgentID and iDocProfileID the text reads "(\n\t iAgentID\n\t,iDocProfileID\n)"
			// followed by "values (\n\t @iAgentID\n\t,@iDocProfileID\n)".
			foreach (string name in writableFields.FieldNames)
			{				
				if (bFirst)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				
				sb.Append(name + "\n");
				bFirst = false;
			}
			sb.Append(")\nvalues (\n");
			bFirst = true;
			foreach (string name in writableFields.FieldNames)
			{				
				if (bFirst)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				
				sb.Append(name + "\n");
				bFirst = false;
			}
			// scope_identity() returns the identity generated by this insert as a numeric value,
			// which is why the result is converted with Convert.ToInt32 rather than cast when
			// stored.
			sb.Append(")\nselect scope_identity() ");
			dc.CommandText = sb.ToString();
			
			foreach (string name in writableFields.FieldNames)
			{				
				// A date still equal to Defaults.NullDate is sent as DBNull so the column holds
				// NULL instead of that sentinel date.
				if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
					dc.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					dc.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAgentDocProfiles) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Store the PK if it is auto-generated
			rawFields[IDAGENTDOCPROFILES] = Convert.ToInt32(dc.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			StringBuilder sb;
			
			if (modifiedFields.Count == 0)
				return;

			// This method takes its connection from DatabaseContext.DBConnection, whereas the
			// other methods read dbConn.
			conn = DatabaseContext.DBConnection;
			dc = new SqlCommand(string.Empty, conn);
			sb = new StringBuilder();

			sb.Append("update [_etblAgentDocProfiles] set\n");
			bool bFirst;
			bFirst = true;
			foreach (string name in modifiedFields.FieldNames)
			{				
				if (bFirst)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				
				// Each modified field becomes "name = @name", so modifying only bActiveDocProfile
				// gives "update [_etblAgentDocProfiles] set\n\t bActiveDocProfile =
				// @bActiveDocProfile\nwhere idAgentDocProfiles = @idAgentDocProfiles".
				sb.Append(name + " = @" + name + "\n");
				bFirst = false;
			}
			// Update the values and the conditions
			sb.Append(@"where ");
			{
				sb.Append("idAgentDocProfiles = @idAgentDocProfiles" + "\n");
			}

			dc.CommandText = sb.ToString();

			foreach (string name in modifiedFields.FieldNames)
			{				
				if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
					dc.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					dc.Parameters.AddWithValue("@" + name, fields[name]);
			}
			dc.Parameters.AddWithValue("@" + "idAgentDocProfiles", fields[IDAGENTDOCPROFILES]);
			
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When Defaults.OutputSqlToStream is set the command is handed to
			// Defaults.AddCommandToStream instead of being executed, so the zero-rows check below
			// does not run.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dc);
			}
			else
			{
				// Zero affected rows means no row had this id, and that is reported as an
				// exception rather than ignored.
				if (dc.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;
			StringBuilder sb;

			conn = dbConn;
			dc = new SqlCommand(string.Empty, conn);
			sb = new StringBuilder();

			sb.Append("delete from [_etblAgentDocProfiles] where ");
			bool bFirst;
			bFirst = true;
			// The first condition gets no "and" prefix; later ones are joined with "\n\t and ".
			foreach (string name in readOnlyFields.FieldNames)
			{
				if (!bFirst)
					sb.Append("\n\t and ");
				sb.Append(name + " = @" + name + "\n");
				bFirst = false;
			}
			dc.CommandText = sb.ToString();
			foreach (string name in readOnlyFields.FieldNames)
			{			
				dc.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dc);
			}
			else
			{
				if (dc.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idAgentDocProfiles)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAgentDocProfiles");
			SqlConnection conn;
			SqlCommand dc;

			conn = dbConn;
			dc = new SqlCommand(string.Empty, conn);

			dc.CommandText = "delete from [_etblAgentDocProfiles] \r\n\t\t\t\twhere idAgentDocProfiles = @idAgentDocProfiles ";
			dc.Parameters.AddWithValue("@idAgentDocProfiles", idAgentDocProfiles);
		
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// If we have an open transaction then enlist the command in it
			if (DatabaseContext.DBTransaction != null)
				dc.Transaction = DatabaseContext.DBTransaction;
			dc.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dc);
			}
			else
			{
				if (dc.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// The id lives in readOnlyFields rather than fields, which is the collection the instance
		/// Delete builds its where clause from.
		/// </summary>
		public int idAgentDocProfiles
		{
			get { return (int)readOnlyFields[IDAGENTDOCPROFILES]; }
			set { readOnlyFields[IDAGENTDOCPROFILES] = value; }
		}

		public int iAgentID
		{
			get { return (int)fields[IAGENTID]; }
			set { fields[IAGENTID] = value; }
		}

		public int iDocProfileID
		{
			get { return (int)fields[IDOCPROFILEID]; }
			set { fields[IDOCPROFILEID] = value; }
		}

		public bool bActiveDocProfile
		{
			get { return (bool)fields[BACTIVEDOCPROFILE]; }
			set { fields[BACTIVEDOCPROFILE] = value; }
		}

		public int _etblAgentDocProfiles_iBranchID
		{
			get { return (int)fields[_ETBLAGENTDOCPROFILES_IBRANCHID]; }
			set { fields[_ETBLAGENTDOCPROFILES_IBRANCHID] = value; }
		}

		/// <summary>
		/// A NULL column read back as DBNull is returned as Defaults.NullDate, so callers always
		/// receive a DateTime and can compare against that sentinel.
		/// </summary>
		public DateTime _etblAgentDocProfiles_dCreatedDate
		{
			get 
			{ 
				if (fields[_ETBLAGENTDOCPROFILES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLAGENTDOCPROFILES_DCREATEDDATE]; 
			}
		}

		public DateTime _etblAgentDocProfiles_dModifiedDate
		{
			get 
			{ 
				if (fields[_ETBLAGENTDOCPROFILES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[_ETBLAGENTDOCPROFILES_DMODIFIEDDATE]; 
			}
		}

		/// <summary>
		/// The created and modified branch and agent ids have getters only, so their values come
		/// from what is loaded into fields and cannot be set through these properties.
		/// </summary>
		public int _etblAgentDocProfiles_iCreatedBranchID
		{
			get { return (int)fields[_ETBLAGENTDOCPROFILES_ICREATEDBRANCHID]; }
		}

		public int _etblAgentDocProfiles_iModifiedBranchID
		{
			get { return (int)fields[_ETBLAGENTDOCPROFILES_IMODIFIEDBRANCHID]; }
		}

		public int _etblAgentDocProfiles_iCreatedAgentID
		{
			get { return (int)fields[_ETBLAGENTDOCPROFILES_ICREATEDAGENTID]; }
		}

		public int _etblAgentDocProfiles_iModifiedAgentID
		{
			get { return (int)fields[_ETBLAGENTDOCPROFILES_IMODIFIEDAGENTID]; }
		}
	
		#endregion

		#region ICloneable members

		/// <summary>
		/// MemberwiseClone copies references, so the field manager is cloned to give the copy its
		/// own field storage, and mapFieldManager is then called on the copy so what it maps is
		/// taken from that new manager rather than the original's.
		/// </summary>
		public override object Clone()
		{
			DBAgentDocumentProfiles sibling;

			sibling = this.MemberwiseClone() as DBAgentDocumentProfiles;
			sibling.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			sibling.mapFieldManager();

			return sibling;
		}

		#endregion
	}
}
