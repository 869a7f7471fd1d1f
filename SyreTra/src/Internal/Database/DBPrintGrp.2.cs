/*
 * Maps one row of the PrintGrp table to an object whose column values live in field collections
 * inherited from RecordWrapperBase, and moves those values to and from SQL Server. The constructor
 * declares every column with a default. GetRecord and Get then load one row by key or by a raw
 * where clause, GetID and List query without loading, and Insert, Update and Delete write back.
 * Get, GetID, Insert, Update and both Delete methods open the connection when it is closed, and
 * they attach DatabaseContext.DBTransaction when one is set. Update and the Delete methods hand
 * the command to Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream
 * is on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Uses fields, readOnlyFields, writableFields, modifiedFields, rawFields and fieldManager,
	/// none of which is declared here, so they come from RecordWrapperBase.
	/// </summary>
	internal class DBPrintGrp : RecordWrapperBase, ICacheable {
		public const string TABLENAME = "PrintGrp";
	
		/// <summary>
		/// Each constant is at once the SQL column name, the key into the field collections and,
		/// with "@" in front, the parameter name that Insert, Update and Delete build.
		/// </summary>
		public const string AUTOIDX = "AutoIdx";
		public const string DESCRIP = "Descrip";
		public const string GRPLIST = "GrpList";
		public const string DOCTYPE = "DocType";
		public const string PRINTGRP_IBRANCHID = "PrintGrp_iBranchID";
		public const string PRINTGRP_DCREATEDDATE = "PrintGrp_dCreatedDate";
		public const string PRINTGRP_DMODIFIEDDATE = "PrintGrp_dModifiedDate";
		public const string PRINTGRP_ICREATEDBRANCHID = "PrintGrp_iCreatedBranchID";
		public const string PRINTGRP_IMODIFIEDBRANCHID = "PrintGrp_iModifiedBranchID";
		public const string PRINTGRP_ICREATEDAGENTID = "PrintGrp_iCreatedAgentID";
		public const string PRINTGRP_IMODIFIEDAGENTID = "PrintGrp_iModifiedAgentID";
	
		#region PrintGrp specific field declarations
	
		// Entity table PrintGrp's column AutoIdx
		public int AutoIdx {
			// The key is read and written through readOnlyFields, the collection whose names
			// Delete() turns into its where clause.
			get { return (int)readOnlyFields[AUTOIDX]; }
			set { readOnlyFields[AUTOIDX] = value; }
		}
		// Entity table PrintGrp's column Descrip
		public string Descrip {
			get { return (string)fields[DESCRIP]; }
			set {
				// Null is stored as empty text, so the getter never returns null.
				if (value == null) {
					fields[DESCRIP] = string.Empty;
				} else if (value.Length > 100) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Descrip' in table 'PrintGrp' accepts a maximum character length of 100.");
				} else fields[DESCRIP] = value;
			}
		}
		// Entity table PrintGrp's column GrpList
		public string GrpList {
			get { return (string)fields[GRPLIST]; }
			set {
				if (value == null) {
					// As with Descrip, null becomes empty text.
					fields[GRPLIST] = string.Empty;
				} else if (value.Length > 2147483647) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrpList' in table 'PrintGrp' accepts a maximum character length of 2147483647.");
				} else fields[GRPLIST] = value;
			}
		}
		// Entity table PrintGrp's column DocType
		public int DocType {
			get { return (int)fields[DOCTYPE]; }
			set { fields[DOCTYPE] = value; }
		}
		// Entity table PrintGrp's column PrintGrp_iBranchID
		public int PrintGrp_iBranchID {
			get { return (int)fields[PRINTGRP_IBRANCHID]; }
			set { fields[PRINTGRP_IBRANCHID] = value; }
		}
		// Entity table PrintGrp's column PrintGrp_dCreatedDate
		public DateTime PrintGrp_dCreatedDate {
			// A DBNull read from the database comes back as Defaults.NullDate. Insert and Update
			// turn NullDate back into DBNull, so a SQL NULL survives a round trip. These date and
			// audit-ID properties have getters only.
			get { if (fields[PRINTGRP_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate; 
				return (DateTime)fields[PRINTGRP_DCREATEDDATE]; }
		}
		// Entity table PrintGrp's column PrintGrp_dModifiedDate
		public DateTime PrintGrp_dModifiedDate {
			get { if (fields[PRINTGRP_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate; 
				return (DateTime)fields[PRINTGRP_DMODIFIEDDATE]; }
		}
		// Entity table PrintGrp's column PrintGrp_iCreatedBranchID
		public int PrintGrp_iCreatedBranchID {
			get { return (int)fields[PRINTGRP_ICREATEDBRANCHID]; }
		}
		// Entity table PrintGrp's column PrintGrp_iModifiedBranchID
		public int PrintGrp_iModifiedBranchID {
			get { return (int)fields[PRINTGRP_IMODIFIEDBRANCHID]; }
		}
		// Entity table PrintGrp's column PrintGrp_iCreatedAgentID
		public int PrintGrp_iCreatedAgentID {
			get { return (int)fields[PRINTGRP_ICREATEDAGENTID]; }
		}
		// Entity table PrintGrp's column PrintGrp_iModifiedAgentID
		public int PrintGrp_iModifiedAgentID {
			get { return (int)fields[PRINTGRP_IMODIFIEDAGENTID]; }
		}
	
		#endregion	
	
		/// <summary>
		/// PrintGrp entity constructor.
		/// </summary>
		public DBPrintGrp() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PrintGrp");
				
			// Each column starts at 0, empty text or Defaults.NullDate, and Insert sends the
			// NullDate defaults as SQL NULL.
			fieldManager.Declare(AUTOIDX, 0);
			fieldManager.Declare(DESCRIP, string.Empty);
			fieldManager.Declare(GRPLIST, string.Empty);
			fieldManager.Declare(DOCTYPE, 0);
			fieldManager.Declare(PRINTGRP_IBRANCHID, 0);
			fieldManager.Declare(PRINTGRP_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(PRINTGRP_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(PRINTGRP_ICREATEDBRANCHID, 0);
			fieldManager.Declare(PRINTGRP_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(PRINTGRP_ICREATEDAGENTID, 0);
			fieldManager.Declare(PRINTGRP_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(AUTOIDX, 0, true);
	
			// Tells the base class which table this record uses and which column holds its branch
			// ID.
			tableName = TABLENAME;
			branchIDFieldName = PRINTGRP_IBRANCHID;
		}
		
		// Static 'retrieve' method for retrieving an instance from the database.
		public static DBPrintGrp GetRecord(int autoIdx) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PrintGrp from PK");
			// Verify the specified PK is valid
			if (autoIdx == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate PrintGrp with autoIdx == 0");
			}
			// Populate the instance from the database.
			DBPrintGrp tmp = new DBPrintGrp();
			// Get(int) only builds the criteria text and leaves the query to Get(string).
			tmp.Get(autoIdx);
			return tmp;
		}
	
		/// <summary>
		/// Retrieve values from the database into all fields of this instance.
		/// </summary>
		public override void Get(int autoIdx) {
			// For autoIdx 42 the criteria is "AutoIdx = 42" wrapped in whitespace, which
			// Get(string) appends after "where".
			string criteria = null;
			// Build the record selection criteria string.
			criteria = string.Format(@"
				AutoIdx = {0} 
			", autoIdx);
			
			// Delegate to the string-based method
			Get(criteria);
		}
		
		/// <summary>
		/// The criteria is raw SQL text appended after "where". The query uses top 1 and
		/// CommandBehavior.SingleRow with no order by, so when several rows match, only the first
		/// row the server returns is loaded.
		/// </summary>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting PrintGrp");
			SqlCommand cmd;
			string commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlDataReader rdr;
			
			commandText = string.Format("select top 1 * from [PrintGrp] where ");
			// Create the command object and set the command text to retrive all values for all fields
			cmd = new SqlCommand(commandText, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty criteria would leave the command ending in "where", so it throws here, before
			// the connection is checked.
			if (string.IsNullOrEmpty(criteria)) {
				// Cannot allow a restriction-less query because we need
				// only a single record.
				throw new EvolutionException("Cannot retrieve PrintGrp record without criteria");
			} else {
				cmd.CommandText += criteria;
			}
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (PrintGrp) cannot be retrieved: database connection has not been initialised.");
			} else if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// Execute the query and test results
			rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, and the message quotes the trimmed criteria.
			if (!rdr.HasRows) {
				rdr.Close();
				throw new EvolutionDatabaseException("PrintGrp record with '{0}' was not found.", criteria.Trim());
			}
			// Read the returned values into class members
			try {
				rdr.Read();
				// Copies the single row's columns into this instance; the finally block closes the
				// reader even if this copy fails.
				this.readFields(rdr);
			} finally {
				rdr.Close();
			}
		}
		
		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			// The whole string is used as the where filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from PrintGrp");
			SqlCommand cmd;
			string commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			// With joins "", filters "DocType = 3" and order "Descrip", this gives "select top 1
			// AutoIdx from [PrintGrp] core  where DocType = 3 order by Descrip". The alias core
			// lets joins and filters qualify PrintGrp columns. Empty filters or order drop their
			// clause, and a null one throws because its Length is read.
			commandText = string.Format(@"select top 1 " + "AutoIdx" + @" from [PrintGrp] core " + joins + (filters.Length > 0?" where " + filters:string.Empty) + (order.Length > 0?" order by " + order:string.Empty));
			// Create the command object and set the command text to retrive all values for all fields
			cmd = new SqlCommand(commandText, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result = null;
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			result = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which becomes -1.
			return (result == null?-1:(int)result);
		}
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing PrintGrp");
			SqlCommand cmd;
			string commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlDataAdapter da;
			DataTable rdr;
			
			// Same query shape as GetID but without top 1, returning every column of every
			// matching row.
			commandText = string.Format(@"select * from [PrintGrp] core " + joins + (filters.Length > 0?" where " + filters:string.Empty) + (order.Length > 0?" order by " + order:string.Empty));
			// Create the command object and set the command text to retrive all values for all fields
			cmd = new SqlCommand(commandText, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// No Open call is made here: SqlDataAdapter.Fill opens a closed connection itself and
			// closes it again afterwards.
			da = new SqlDataAdapter();
			rdr = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// Execute the query and test results
			da.Fill(rdr);
			return rdr;
		}
		
		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into PrintGrp");
			SqlCommand cmd;
			StringBuilder commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			commandText = new StringBuilder();
			cmd = new SqlCommand(string.Empty, conn);
			// The column list and the values list are built from the same writableFields names in
			// the same order. For Descrip and DocType this gives "( Descrip ,DocType ) values (
			// @Descrip ,@DocType )", with a space before the first entry and a comma before each
			// later one.
			commandText.Append("insert into [PrintGrp] (\n");
			bool beDelim = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (beDelim) {
					commandText.Append("\t ");
				} else commandText.Append("\t,");
				commandText.Append(fieldName + "\n");
				beDelim = false;
			}
			commandText.Append(")\nvalues (\n");
			beDelim = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (beDelim) {
					commandText.Append("\t @");
				} else commandText.Append("\t,@");
				commandText.Append(fieldName + "\n");
				beDelim = false;
			}
			// Get autogenerated id
			commandText.Append(")\nselect scope_identity() ");
			cmd.CommandText = commandText.ToString();
			foreach (string fieldName in writableFields.FieldNames) {
				// The NullDate marker is sent as SQL NULL; every other value is sent as it stands.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			if (conn == null) {
				throw new EvolutionDatabaseException("Record (PrintGrp) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a decimal, so Convert.ToInt32 is needed before the new
			// key is stored.
			rawFields[AUTOIDX] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating PrintGrp");
			SqlCommand cmd;
			StringBuilder commandText;
			
			// With nothing modified, Update returns at once, with no command and no connection
			// use.
			if (modifiedFields.Count == 0) return;
			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection.
			SqlConnection conn = DatabaseContext.DBConnection;
			commandText = new StringBuilder();
			cmd = new SqlCommand(string.Empty, conn);
			commandText.Append("update [PrintGrp] set\n");
			bool firstDone = false;
			// Only modified columns go into the set list. With Descrip and DocType modified this
			// gives "set Descrip = @Descrip ,DocType = @DocType where AutoIdx = @AutoIdx".
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (!firstDone) {
					commandText.Append("\t ");
				} else commandText.Append("\t,");
				commandText.Append(fieldName + " = @" + fieldName + "\n");
				firstDone = true;
			}
			commandText.Append("where ");
			commandText.Append("AutoIdx = @AutoIdx\n");
			cmd.CommandText = commandText.ToString();
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) {
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			cmd.Parameters.AddWithValue("@AutoIdx", fields[AUTOIDX]);
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			// In stream mode the command is recorded but not run, so the zero-rows check below is
			// skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				// Zero affected rows means no row has this key any more, and this is reported as
				// an error.
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from PrintGrp");
			SqlCommand cmd;
			StringBuilder commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			commandText = new StringBuilder();
			cmd = new SqlCommand(string.Empty, conn);
			commandText.Append("delete from [PrintGrp] where ");
			bool firstDone = false;
			// Builds one equality per readOnlyFields name, joined with "and"; with AutoIdx as the
			// only name it reads "AutoIdx = @AutoIdx".
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (firstDone) {
					commandText.Append("\n\t and ");
				}
				commandText.Append(fieldName + " = @" + fieldName + "\n");
				firstDone = true;
			}
			cmd.CommandText = commandText.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[DebuggerStepThrough]
		public static void Delete(int autoIdx) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from PrintGrp");
			SqlCommand cmd;
			string commandText;
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			commandText = string.Format(@"delete from [PrintGrp] 
				where AutoIdx = @AutoIdx ");
			cmd = new SqlCommand(string.Empty, conn);
			cmd.CommandText = commandText;
			cmd.Parameters.AddWithValue("@AutoIdx", autoIdx);
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		public override object Clone() {
			// MemberwiseClone copies references, so without the next line the copy would share
			// this object's fieldManager.
			DBPrintGrp tmp = (this.MemberwiseClone() as DBPrintGrp);
			tmp.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// After the copy is given its own cloned manager, mapFieldManager is called on the
			// copy.
			tmp.mapFieldManager();
			return tmp;
		}
	}
}
