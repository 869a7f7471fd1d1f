/*
 * Maps one row of the _rtblIncidents table onto an object whose columns are declared, with default
 * values, in the constructor and held through the base class's field collections. GetRecord and
 * the Get overloads load a single row by primary key or by a raw WHERE fragment, while the static
 * GetID and List run queries built from join, filter and order fragments. Insert, Update and
 * Delete write the object back. Each opens the shared connection if it is closed and joins
 * DatabaseContext.DBTransaction when one is set. Typed properties read and write the field
 * collections, and Clone gives the cache a copy that does not share field state with the original.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Collections.Generic;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for one incident row; the typed properties below read and write the same
	/// fields dictionary that Insert and Update turn into SQL parameters.
	/// </summary>
	internal class DBIncidents : RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>
		/// Passed to the base class as tableName in the constructor; the SQL strings in this class
		/// spell out [_rtblIncidents] themselves, so a rename has to change both.
		/// </summary>
		public const string TABLENAME = "_rtblIncidents";

		//Table column names
		public const string IDINCIDENTS = "idIncidents";
		public const string DCREATED = "dCreated";
		public const string DLASTMODIFIED = "dLastModified";
		public const string ICLASSID = "iClassID";
		public const string IINCIDENTSTATUSID = "iIncidentStatusID";
		public const string BREQUIREACK = "bRequireAck";
		public const string IDEBTORID = "iDebtorID";
		public const string IPERSONID = "iPersonID";
		public const string IINCIDENTCATID = "iIncidentCatID";
		public const string COURREF = "cOurRef";
		public const string CYOURREF = "cYourRef";
		public const string COUTLINE = "cOutline";
		public const string IPRIORITYID = "iPriorityID";
		public const string IESCALATEGRPID = "iEscalateGrpID";
		public const string IAGENTGROUPID = "iAgentGroupID";
		public const string ICURRENTAGENTID = "iCurrentAgentID";
		public const string ICONTRACTTXID = "iContractTxID";
		public const string ISTOCKID = "iStockID";
		public const string IPRIVNODE = "iPrivNode";
		public const string IINCIDENTTYPEID = "iIncidentTypeID";
		public const string DDUEBY = "dDueBy";
		public const string IDURATION = "iDuration";
		public const string ICONTRACTID = "iContractID";
		public const string CCHANGELOG = "cChangeLog";
		public const string IINCIDENTTYPEGROUPID = "iIncidentTypeGroupID";
		public const string IWORKFLOWID = "iWorkflowID";
		public const string IWORKFLOWSTATUSID = "iWorkflowStatusID";
		public const string BHASBEENREJECTED = "bHasBeenRejected";
		public const string ISUPPLIERID = "iSupplierID";
		public const string IFIXEDASSETID = "iFixedAssetID";
		public const string IEMPLOYEEID = "iEmployeeID";
		public const string IPROJECTID = "iProjectID";
		public const string IJOBCOSTINGID = "iJobCostingID";
		public const string IPROSPECTID = "iProspectID";
		public const string IOPPORTUNITYID = "iOpportunityID";
		public const string IPOINVOICEID = "iPOInvoiceID";
		public const string BPOVIEWED = "bPOViewed";
		public const string IREQUISITIONID = "iRequisitionID";
		public const string ILINKID = "iLinkID";
		public const string IRFQID = "iRfqID";
		public const string ISIMREQID = "iSIMReqID";

		/// <summary>
		/// Column names that carry the table prefix; they are declared like the others, but only
		/// the branch ID gets a setter, and the created/modified values are exposed read-only.
		/// </summary>
		public const string _RTBLINCIDENTS_IBRANCHID = "_rtblIncidents_iBranchID";
		public const string _RTBLINCIDENTS_DCREATEDDATE = "_rtblIncidents_dCreatedDate";
		public const string _RTBLINCIDENTS_DMODIFIEDDATE = "_rtblIncidents_dModifiedDate";
		public const string _RTBLINCIDENTS_ICREATEDBRANCHID = "_rtblIncidents_iCreatedBranchID";
		public const string _RTBLINCIDENTS_IMODIFIEDBRANCHID = "_rtblIncidents_iModifiedBranchID";
		public const string _RTBLINCIDENTS_ICREATEDAGENTID = "_rtblIncidents_iCreatedAgentID";
		public const string _RTBLINCIDENTS_IMODIFIEDAGENTID = "_rtblIncidents_iModifiedAgentID";
		#endregion

		#region Constructor
		public DBIncidents()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Incidents");

			// Each Declare gives a column its default and its runtime type, which the property
			// casts below depend on; e.g. iClassID is declared with the int 0, so
			// (int)fields[ICLASSID] works on a new record.
			fieldManager.Declare(IDINCIDENTS, 0);
			// DateTime columns start at Defaults.NullDate rather than DBNull; Insert and Update
			// turn that value into DBNull when they build parameters.
			fieldManager.Declare(DCREATED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(DLASTMODIFIED, (DateTime)Defaults.NullDate);
			fieldManager.Declare(ICLASSID, 0);
			fieldManager.Declare(IINCIDENTSTATUSID, 0);
			fieldManager.Declare(BREQUIREACK, false);
			fieldManager.Declare(IDEBTORID, 0);
			fieldManager.Declare(IPERSONID, 0);
			fieldManager.Declare(IINCIDENTCATID, 0);
			fieldManager.Declare(COURREF, string.Empty);
			fieldManager.Declare(CYOURREF, string.Empty);
			fieldManager.Declare(COUTLINE, string.Empty);
			fieldManager.Declare(IPRIORITYID, 0);
			fieldManager.Declare(IESCALATEGRPID, 0);
			fieldManager.Declare(IAGENTGROUPID, 0);
			fieldManager.Declare(ICURRENTAGENTID, 0);
			fieldManager.Declare(ICONTRACTTXID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IPRIVNODE, 0);
			fieldManager.Declare(IINCIDENTTYPEID, 0);
			fieldManager.Declare(DDUEBY, (DateTime)Defaults.NullDate);
			fieldManager.Declare(IDURATION, 0);
			fieldManager.Declare(ICONTRACTID, 0);
			fieldManager.Declare(CCHANGELOG, string.Empty);
			fieldManager.Declare(IINCIDENTTYPEGROUPID, 0);
			fieldManager.Declare(IWORKFLOWID, 0);
			fieldManager.Declare(IWORKFLOWSTATUSID, 0);
			fieldManager.Declare(BHASBEENREJECTED, false);
			fieldManager.Declare(ISUPPLIERID, 0);
			fieldManager.Declare(IFIXEDASSETID, 0);
			fieldManager.Declare(IEMPLOYEEID, 0);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(IJOBCOSTINGID, 0);
			fieldManager.Declare(IPROSPECTID, 0);
			fieldManager.Declare(IOPPORTUNITYID, 0);
			// Declared with a long zero, unlike the other IDs, to match the long iPOInvoiceID
			// property.
			fieldManager.Declare(IPOINVOICEID, 0L);
			fieldManager.Declare(BPOVIEWED, false);
			fieldManager.Declare(IREQUISITIONID, 0);
			fieldManager.Declare(ILINKID, 0);
			fieldManager.Declare(IRFQID, 0);
			fieldManager.Declare(ISIMREQID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTS_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time, now with a third argument of true, after every
			// other column; the idIncidents property and Delete() then work through
			// readOnlyFields.
			fieldManager.Declare(IDINCIDENTS, 0, true);
			
			tableName = TABLENAME;
			// Names the column the base class uses for the branch ID.
			branchIDFieldName = _RTBLINCIDENTS_IBRANCHID;
		}
		#endregion

		#region GetRecord
		/// <summary>
		/// Factory for an existing row: a zero key throws before any query runs, and a key with no
		/// matching row throws from Get, so a returned record is always loaded.
		/// </summary>
		public static DBIncidents GetRecord(int idIncidents)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Incidents from PK");
			//can't have a Zero OR NULL Primary Key FIELD
			if (idIncidents==0)
				throw new EvolutionDatabaseException("Cannot instantiate Incidents with idIncidents == 0");

			DBIncidents record = new DBIncidents();
			record.Get(idIncidents);
			return record;
		}

		public override void Get(int idIncidents)
		{
			string criteria = null;
			// For example Get(42) produces the criteria "idIncidents = 42" padded with whitespace;
			// the whitespace is trimmed only in the not-found message.
			criteria = string.Format(@"
				idIncidents = {0} 
			", idIncidents);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// The text ends in "where " so that the criteria fragment can be appended directly;
			// "top 1" and CommandBehavior.SingleRow both limit the read to one row.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidents] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Checked before appending; without it an empty fragment would leave a bare WHERE and
			// a SQL syntax error.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblIncidents record without criteria");
			
			cmd.CommandText += criteria;

			if (cn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidents) cannot be retrieved: database connection has not been initialised.");
			else
				if (cn.State == System.Data.ConnectionState.Closed) cn.Open();

			// Commands run inside the ambient transaction when one exists, so reads see
			// uncommitted changes made by earlier commands in that transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				// The reader is closed here by hand because the try/finally below only covers the
				// read; an open reader would block further commands on the shared connection.
				reader.Close();
				throw new EvolutionDatabaseException("Incidents record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				reader.Read();
				// Copies the current row's column values into this object's fields.
				readFields(reader);
			}

			finally
			{
				reader.Close();
			}
		}
		#endregion
		
		#region GetID
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shorthand for a bare filter: no joins and no ordering, so the row returned is
			// whichever one the server finds first.
			return DBIncidents.GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// The table is aliased core so that joins and filters can qualify its columns; e.g.
			// joins "", filters "core.iDebtorID = 5", order "core.dCreated desc" yields "select
			// top 1 idIncidents from [_rtblIncidents] core  where core.iDebtorID = 5 order by
			// core.dCreated desc". filters and order must not be null, since their Length is read.
			SqlCommand cmd = new SqlCommand( "select top 1 idIncidents from [_rtblIncidents] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn );
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object result = null;
			
			if(cn.State == System.Data.ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns null when no row matches, which becomes the -1 result below;
			// callers must test for -1 instead of catching an exception.
			result = cmd.ExecuteScalar();

			if ( result == null )
				return -1;
			else
				return (int)result;
		}
		#endregion

		#region List
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			// Built the same way as in GetID but without "top 1", so every matching row is
			// returned with all columns of the core table plus any joined columns.
			SqlCommand cmd = new SqlCommand("select * from [_rtblIncidents] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();
			adapter.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so this method needs no explicit open.
			adapter.Fill(result);
			return result;
		}
		#endregion

		#region Insert
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sql = new StringBuilder();
			// The column list and the values list are built from the same writableFields sequence,
			// so column N always pairs with parameter @N.
			sql.Append("insert into [_rtblIncidents] (\n");

			bool first = true;
			foreach (string field in writableFields.FieldNames) {
				// The first entry gets a space and later ones a leading comma, giving e.g. "\t
				// dCreated\n\t,iClassID\n".
				if (first)
					sql.Append("\t ") ;
				else
					sql.Append("\t,");
				
				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");

			first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");

				sql.Append(field + "\n");
				first = false;
			}

			// Appended in the same batch so that ExecuteScalar returns the identity generated by
			// this insert.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();

			foreach (string field in writableFields.FieldNames)
			{
				// A NullDate DateTime is sent as DBNull, so unset dates become NULL columns rather
				// than the sentinel date.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record (_rtblIncidents) cannot be inserted: database connection has not been initialised.");
			else
				if(cn.State == System.Data.ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY returns a numeric value that arrives as a decimal, hence
			// Convert.ToInt32 rather than a cast; the new key is written to rawFields.
			rawFields[IDINCIDENTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidents");
			// Nothing is sent when no field has changed, so calling Update on an unmodified record
			// is a no-op and cannot trip the zero-rows check.
			if (modifiedFields.Count == 0)	//Check for changes first!
				return;
			
			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection.
			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_rtblIncidents] set\n");

			bool first = true;
			foreach (string field in modifiedFields.FieldNames) {
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				
				// Only modified columns are written; e.g. changes to iPriorityID and cOutline give
				// "set\n\t iPriorityID = @iPriorityID\n\t,cOutline = @cOutline\n where idIncidents
				// = @idIncidents".
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			sql.Append("where ");
			sql.Append("idIncidents = @idIncidents\n");

			cmd.CommandText = sql.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// The key parameter is added after the SET parameters and takes its value from fields.
			cmd.Parameters.AddWithValue("@idIncidents", fields[IDINCIDENTS]);

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			else
				if(cn.State == System.Data.ConnectionState.Closed) cn.Open();

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// and not executed, so the zero-rows check below applies only to commands that
			// actually run.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Delete
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_rtblIncidents] where ");

			bool first = true;
			// The WHERE clause matches every column in readOnlyFields, joined with "and"; with
			// only the key there, it reads "idIncidents = @idIncidents".
			foreach (string field in readOnlyFields.FieldNames) {
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			cmd.CommandText = sql.ToString();

			foreach (string field in readOnlyFields.FieldNames)
			{
				// These parameters take field values as they are, with no NullDate-to-DBNull
				// mapping as in Insert and Update.
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			else
				if(cn.State == System.Data.ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idIncidents)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidents");
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", cn);
			// Deletes by key without loading the record first; a key with no row throws once the
			// command is executed.
			cmd.CommandText = @"delete from [_rtblIncidents] 
				where idIncidents = @idIncidents ";
			cmd.Parameters.AddWithValue("@idIncidents", idIncidents);
			
			if (cn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			else
				if(cn.State == System.Data.ConnectionState.Closed) cn.Open();

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Fields
		public int idIncidents
		{	
			get
			{
				// Read from readOnlyFields, not fields as in the other properties, which is the
				// collection Delete() matches on.
				return (int)readOnlyFields[IDINCIDENTS];
			}
			set 
			{
				readOnlyFields[IDINCIDENTS] = value;
			}
		}

		public System.DateTime dCreated
		{	
			get
			{
				// A DBNull loaded from the database is reported as Defaults.NullDate, so callers
				// compare against NullDate, never DBNull.
				if(fields[DCREATED] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DCREATED];
			}
			set 
			{
				// The value is stored as given; assigning Defaults.NullDate makes the next Insert
				// or Update write NULL.
				fields[DCREATED] = value;
			}
		}

		public System.DateTime dLastModified
		{	
			get
			{
				if(fields[DLASTMODIFIED] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DLASTMODIFIED];
			}
			set 
			{
				fields[DLASTMODIFIED] = value;
			}
		}

		public int iClassID
		{	
			get
			{
				return (int)fields[ICLASSID];
			}
			set 
			{
				fields[ICLASSID] = value;
			}
		}

		public int iIncidentStatusID
		{	
			get
			{
				return (int)fields[IINCIDENTSTATUSID];
			}
			set 
			{
				fields[IINCIDENTSTATUSID] = value;
			}
		}

		public bool bRequireAck
		{	
			get
			{
				return (bool)fields[BREQUIREACK];
			}
			set 
			{
				fields[BREQUIREACK] = value;
			}
		}

		public int iDebtorID
		{	
			get
			{
				return (int)fields[IDEBTORID];
			}
			set 
			{
				fields[IDEBTORID] = value;
			}
		}

		public int iPersonID
		{	
			get
			{
				return (int)fields[IPERSONID];
			}
			set 
			{
				fields[IPERSONID] = value;
			}
		}

		public int iIncidentCatID
		{	
			get
			{
				return (int)fields[IINCIDENTCATID];
			}
			set 
			{
				fields[IINCIDENTCATID] = value;
			}
		}

		public string cOurRef
		{	
			get
			{
				return (string)fields[COURREF];
			}
			set 
			{
				// The database will not accept null values
				if (value == null)
				{
					value = string.Empty;
				}
				else
				//Check the max db field length
				if( value.Length > 50 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOurRef' in table '_rtblIncidents' accepts a maximum character length of 50.");
				// A null reaches this point as an empty string and skips the length check; e.g. a
				// 51-character value throws, and the stored value stays unchanged.
				fields[COURREF] = value;
			}
		}

		public string cYourRef
		{	
			get
			{
				return (string)fields[CYOURREF];
			}
			set 
			{
				// The database will not accept null values
				if (value == null)
				{
					value = string.Empty;
				}
				else
				//Check the max db field length
				if( value.Length > 50 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cYourRef' in table '_rtblIncidents' accepts a maximum character length of 50.");
				fields[CYOURREF] = value;
			}
		}

		public string cOutline
		{	
			get
			{
				return (string)fields[COUTLINE];
			}
			set 
			{
				// The database will not accept null values
				if (value == null)
				{
					value = string.Empty;
				}
				else
				//Check the max db field length
				if( value.Length > 1024 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOutline' in table '_rtblIncidents' accepts a maximum character length of 1024.");
				// Same null handling as the reference columns, but with a limit of 1024
				// characters.
				fields[COUTLINE] = value;
			}
		}

		public int iPriorityID
		{	
			get
			{
				return (int)fields[IPRIORITYID];
			}
			set 
			{
				fields[IPRIORITYID] = value;
			}
		}

		public int iEscalateGrpID
		{	
			get
			{
				return (int)fields[IESCALATEGRPID];
			}
			set 
			{
				fields[IESCALATEGRPID] = value;
			}
		}

		public int iAgentGroupID
		{	
			get
			{
				return (int)fields[IAGENTGROUPID];
			}
			set 
			{
				fields[IAGENTGROUPID] = value;
			}
		}

		public int iCurrentAgentID
		{	
			get
			{
				return (int)fields[ICURRENTAGENTID];
			}
			set 
			{
				fields[ICURRENTAGENTID] = value;
			}
		}

		public int iContractTxID
		{	
			get
			{
				return (int)fields[ICONTRACTTXID];
			}
			set 
			{
				fields[ICONTRACTTXID] = value;
			}
		}

		public int iStockID
		{	
			get
			{
				return (int)fields[ISTOCKID];
			}
			set 
			{
				fields[ISTOCKID] = value;
			}
		}

		public int iPrivNode
		{	
			get
			{
				return (int)fields[IPRIVNODE];
			}
			set 
			{
				fields[IPRIVNODE] = value;
			}
		}

		public int iIncidentTypeID
		{	
			get
			{
				return (int)fields[IINCIDENTTYPEID];
			}
			set 
			{
				fields[IINCIDENTTYPEID] = value;
			}
		}

		public System.DateTime dDueBy
		{	
			get
			{
				if(fields[DDUEBY] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DDUEBY];
			}
			set 
			{
				fields[DDUEBY] = value;
			}
		}

		public int iDuration
		{	
			get
			{
				return (int)fields[IDURATION];
			}
			set 
			{
				fields[IDURATION] = value;
			}
		}

		public int iContractID
		{	
			get
			{
				return (int)fields[ICONTRACTID];
			}
			set 
			{
				fields[ICONTRACTID] = value;
			}
		}

		public string cChangeLog
		{	
			get
			{
				return (string)fields[CCHANGELOG];
			}
			set 
			{
				// The database will not accept null values
				if (value == null)
				{
					value = string.Empty;
				}
				else
				//Check the max db field length
				if( value.Length > 2147483647 )
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cChangeLog' in table '_rtblIncidents' accepts a maximum character length of 2147483647.");
				// Null is stored as an empty string, matching the other text columns.
				fields[CCHANGELOG] = value;
			}
		}

		public int iIncidentTypeGroupID
		{	
			get
			{
				return (int)fields[IINCIDENTTYPEGROUPID];
			}
			set 
			{
				fields[IINCIDENTTYPEGROUPID] = value;
			}
		}

		public int iWorkflowID
		{	
			get
			{
				return (int)fields[IWORKFLOWID];
			}
			set 
			{
				fields[IWORKFLOWID] = value;
			}
		}

		public int iWorkflowStatusID
		{	
			get
			{
				return (int)fields[IWORKFLOWSTATUSID];
			}
			set 
			{
				fields[IWORKFLOWSTATUSID] = value;
			}
		}

		public bool bHasBeenRejected
		{	
			get
			{
				return (bool)fields[BHASBEENREJECTED];
			}
			set 
			{
				fields[BHASBEENREJECTED] = value;
			}
		}

		public int iSupplierID
		{	
			get
			{
				return (int)fields[ISUPPLIERID];
			}
			set 
			{
				fields[ISUPPLIERID] = value;
			}
		}

		public int iFixedAssetID
		{	
			get
			{
				return (int)fields[IFIXEDASSETID];
			}
			set 
			{
				fields[IFIXEDASSETID] = value;
			}
		}

		public int iEmployeeID
		{	
			get
			{
				return (int)fields[IEMPLOYEEID];
			}
			set 
			{
				fields[IEMPLOYEEID] = value;
			}
		}

		public int iProjectID
		{	
			get
			{
				return (int)fields[IPROJECTID];
			}
			set 
			{
				fields[IPROJECTID] = value;
			}
		}

		public int iJobCostingID
		{	
			get
			{
				return (int)fields[IJOBCOSTINGID];
			}
			set 
			{
				fields[IJOBCOSTINGID] = value;
			}
		}

		public int iProspectID
		{	
			get
			{
				return (int)fields[IPROSPECTID];
			}
			set 
			{
				fields[IPROSPECTID] = value;
			}
		}

		public int iOpportunityID
		{	
			get
			{
				return (int)fields[IOPPORTUNITYID];
			}
			set 
			{
				fields[IOPPORTUNITYID] = value;
			}
		}

		public long iPOInvoiceID
		{	
			get
			{
				// Convert.ToInt64 accepts an int as well as a long in the field, whereas a direct
				// (long) cast of a boxed int would throw.
				return Convert.ToInt64(fields[IPOINVOICEID]);
			}
			set 
			{
				fields[IPOINVOICEID] = value;
			}
		}

		public bool bPOViewed
		{	
			get
			{
				return (bool)fields[BPOVIEWED];
			}
			set 
			{
				fields[BPOVIEWED] = value;
			}
		}

		public int iRequisitionID
		{	
			get
			{
				return (int)fields[IREQUISITIONID];
			}
			set 
			{
				fields[IREQUISITIONID] = value;
			}
		}

		public int iLinkID
		{	
			get
			{
				return (int)fields[ILINKID];
			}
			set 
			{
				fields[ILINKID] = value;
			}
		}

		public int iRfqID
		{	
			get
			{
				return (int)fields[IRFQID];
			}
			set 
			{
				fields[IRFQID] = value;
			}
		}

		public int iSIMReqID
		{	
			get
			{
				return (int)fields[ISIMREQID];
			}
			set 
			{
				fields[ISIMREQID] = value;
			}
		}

		public int _rtblIncidents_iBranchID
		{	
			get
			{	
				return (int)fields[_RTBLINCIDENTS_IBRANCHID];
			}
			set 
			{
				// Writable, unlike the other prefixed columns; this is the column the constructor
				// names as branchIDFieldName.
				fields[_RTBLINCIDENTS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// No setter: the created and modified dates and agent/branch IDs below can only be read,
		/// and DBNull dates come back as Defaults.NullDate.
		/// </summary>
		public DateTime _rtblIncidents_dCreatedDate
		{
			get
			{
				if(fields[_RTBLINCIDENTS_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLINCIDENTS_DCREATEDDATE];
			}
		}

		public DateTime _rtblIncidents_dModifiedDate
		{
			get
			{
				if(fields[_RTBLINCIDENTS_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_RTBLINCIDENTS_DMODIFIEDDATE];
			}
		}

		public int _rtblIncidents_iCreatedBranchID
		{	
			get
			{	
				return (int)fields[_RTBLINCIDENTS_ICREATEDBRANCHID];
			}
		}

		public int _rtblIncidents_iModifiedBranchID
		{	
			get
			{	
				return (int)fields[_RTBLINCIDENTS_IMODIFIEDBRANCHID];
			}
		}

		public int _rtblIncidents_iCreatedAgentID
		{	
			get
			{	
				return (int)fields[_RTBLINCIDENTS_ICREATEDAGENTID];
			}
		}

		public int _rtblIncidents_iModifiedAgentID
		{	
			get
			{	
				return (int)fields[_RTBLINCIDENTS_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region CacheUtility
		public override object Clone()
		{
			// MemberwiseClone copies references only, so without the next line the clone and the
			// original would share one field manager and edits to one would show in the other.
			var clonedObject = (DBIncidents)this.MemberwiseClone();
			clonedObject.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// Runs against the clone's own field manager once it has been swapped in.
			clonedObject.mapFieldManager();
			return clonedObject;
		}
		#endregion
	}
}
