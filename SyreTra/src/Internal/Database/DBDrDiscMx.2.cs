/*
 * Maps one row of the [DrDiscMx] table onto an object whose values live in the field collections
 * of RecordWrapperBase, and builds the SQL that reads, lists, inserts, updates and deletes such
 * rows. Every command runs on a connection that is opened on demand and joins
 * DatabaseContext.DBTransaction when one is set, so several records can share one transaction. Get
 * fills the fields from a read row and Insert stores the new identity, so the id that Update and
 * the instance Delete rely on is present. Update and both deletes can write their command to a
 * stream instead of running it, when Defaults.OutputSqlToStream is set.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBDrDiscMx : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "DrDiscMx";
		public const string IDDRDISCMX = "idDrDiscMx";
		public const string XPOS = "XPos";
		public const string YPOS = "YPos";
		public const string PERCENTAGE = "Percentage";
		public const string DRDISCMX_IBRANCHID = "DrDiscMx_iBranchID";
		public const string DRDISCMX_DCREATEDDATE = "DrDiscMx_dCreatedDate";
		public const string DRDISCMX_DMODIFIEDDATE = "DrDiscMx_dModifiedDate";
		public const string DRDISCMX_ICREATEDBRANCHID = "DrDiscMx_iCreatedBranchID";
		public const string DRDISCMX_IMODIFIEDBRANCHID = "DrDiscMx_iModifiedBranchID";
		public const string DRDISCMX_ICREATEDAGENTID = "DrDiscMx_iCreatedAgentID";
		public const string DRDISCMX_IMODIFIEDAGENTID = "DrDiscMx_iModifiedAgentID";
		public DBDrDiscMx()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscMx");
			// The default given here fixes the boxed type each getter later casts to: ints as 0,
			// Percentage as the double 0d, and the dates as Defaults.NullDate. Declaring
			// Percentage as 0 would make (double)fields[PERCENTAGE] fail on an unread record.
			fieldManager.Declare(IDDRDISCMX, 0);
			fieldManager.Declare(XPOS, 0);
			fieldManager.Declare(YPOS, 0);
			fieldManager.Declare(PERCENTAGE, 0d);
			fieldManager.Declare(DRDISCMX_IBRANCHID, 0);
			fieldManager.Declare(DRDISCMX_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(DRDISCMX_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(DRDISCMX_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DRDISCMX_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DRDISCMX_ICREATEDAGENTID, 0);
			fieldManager.Declare(DRDISCMX_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDDRDISCMX, 0, true);

			tableName = TABLENAME;
			// Naming the branch column lets the base class find this table's branch field without
			// knowing its name.
			branchIDFieldName = DRDISCMX_IBRANCHID;

		}
		public static DBDrDiscMx GetRecord
		(
			int idDrDiscMx
		)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscMx from PK");
			// An id of 0 is refused before any query runs, so no database round trip is spent on
			// it.
			if(idDrDiscMx == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate DrDiscMx with idDrDiscMx == 0");
			}
			DBDrDiscMx drdiscmx = new DBDrDiscMx();
			drdiscmx.Get(idDrDiscMx);
			return drdiscmx;
		}
		public override void Get
		(
			int idDrDiscMx
		)
		{
			string criteria = null;

			// For an id of 42 this yields criteria "idDrDiscMx = 42" (with surrounding
			// whitespace), which Get(string) appends after "where ".
			criteria = string.Format(@"
				idDrDiscMx = {0} 
			", idDrDiscMx);

			Get(criteria);
		}
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting DrDiscMx");
			SqlConnection conn = dbConn;
			// The text ends in "where ", so the caller's criteria must be a bare condition with no
			// leading keyword.
			SqlCommand cmd = new SqlCommand("select top 1 * from [DrDiscMx] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve DrDiscMx record without criteria");
			}
			cmd.CommandText += criteria;

			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record (DrDiscMx) cannot be retrieved: database connection has not been initialised.");
			}
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// SingleRow plus "top 1" means only the first match is read when the criteria fit
			// several rows.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no row the reader is closed before throwing, since the try/finally below does
			// not cover this path; the trimmed criteria go into the message.
			if(!rdr.HasRows)
			{
				rdr.Close();
				throw new EvolutionDatabaseException("DrDiscMx record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				rdr.Read();
				readFields(rdr);
			}
			finally
			{
				rdr.Close();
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from DrDiscMx");
			SqlConnection conn = dbConn;
			// The table is aliased "core", so joins, filters and order can refer to its columns as
			// core.column. With empty joins and order, filters "XPos = 3" gives "select top 1
			// idDrDiscMx from [DrDiscMx] core  where XPos = 3".
			SqlCommand cmd = new SqlCommand(
				"select top 1 idDrDiscMx from [DrDiscMx] core " + 
				joins + 
				(filters.Length > 0 ? " where " + filters: string.Empty) +
				(order.Length > 0 ? " order by " + order: string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object ret = null;
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			ret = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// thrown.
			if(ret == null)
			{
				return -1;
			}
			else
			{
				return (int)ret;
			}
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing DrDiscMx");
			SqlConnection conn = dbConn;
			// Builds the same "core" aliased query as GetID but returns every column of every
			// matching row.
			SqlCommand cmd = new SqlCommand("select * from [DrDiscMx] core " + 
				joins + 
				(filters.Length > 0 ? " where " + filters: string.Empty) +
				(order.Length > 0 ? " order by " + order: string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable results = new DataTable();

			da.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again, so no
			// explicit Open is needed here.
			da.Fill(results);
			return results;
		}
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into DrDiscMx");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sbCmd = new StringBuilder();

			// The column list and the value list both walk writableFields in the same order, so
			// each column lines up with its parameter. With XPos and YPos the text reads "insert
			// into [DrDiscMx] ( XPos ,YPos ) values ( @XPos ,@YPos ) select scope_identity()".
			sbCmd.Append("insert into [DrDiscMx] (\n");
			bool First = true;

			foreach(string f in writableFields.FieldNames)
			{
				if(First)
				{
					sbCmd.Append("\t ");
				}
				else
				{
					sbCmd.Append("\t,");
				}
				sbCmd.Append(f + "\n");
				First = false;
			}
			sbCmd.Append(")\nvalues (\n");
			First = true;
			foreach(string f in writableFields.FieldNames)
			{
				if(First)
				{
					sbCmd.Append("\t @");
				}
				else
				{
					sbCmd.Append("\t,@");
				}
				sbCmd.Append(f + "\n");
				First = false;
			}
			sbCmd.Append(")\nselect scope_identity() ");
			cmd.CommandText = sbCmd.ToString();
			foreach(string f in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as a database null rather than
				// as that placeholder date.
				if(fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + f, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + f, fields[f]);
				}
			}
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record (DrDiscMx) cannot be inserted: database connection has not been initialised.");
			}
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a SQL numeric, which arrives as a decimal, so Convert.ToInt32
			// is needed rather than a cast. The new id is written to rawFields.
			rawFields[IDDRDISCMX] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating DrDiscMx");
			if(modifiedFields.Count == 0)
			{
				// no modified fields, ok, done.
				return;
			}
			// This uses DatabaseContext.DBConnection directly, where the other methods go through
			// dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sbCmd = new StringBuilder();

			sbCmd.Append("update [DrDiscMx] set\n");
			bool First = true;
			// Only the columns in modifiedFields go into the SET list; with just Percentage
			// changed the text is "update [DrDiscMx] set Percentage = @Percentage where idDrDiscMx
			// = @idDrDiscMx".
			foreach(string f in modifiedFields.FieldNames)
			{
				if(First)
				{
					sbCmd.Append("\t ");
				}
				else
				{
					sbCmd.Append("\t,");
				}
				sbCmd.Append(f + " = @" + f + "\n");
				First = false;
			}
			sbCmd.Append("where ");
			sbCmd.Append("idDrDiscMx = @idDrDiscMx\n");
			cmd.CommandText = sbCmd.ToString();
			foreach(string f in modifiedFields.FieldNames)
			{
				if(fields[f] is DateTime && (DateTime)fields[f] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + f, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + f, fields[f]);
				}
			}
			// The key value comes from fields, so the id must already be held by the object, from
			// Get or Insert.
			cmd.Parameters.AddWithValue("@idDrDiscMx", fields[IDDRDISCMX]);
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			// When SQL goes to the stream the command is not run, so the zero-rows check below is
			// skipped.
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					// Either
					// (a) ConcurrencyManager did not do its job or
					// (b) No record in DB
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscMx");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sbCmd = new StringBuilder();

			sbCmd.Append("delete from [DrDiscMx] where ");
			bool First = true;

			// Every entry of readOnlyFields is ANDed into the WHERE clause; with only the id
			// declared there it becomes "delete from [DrDiscMx] where idDrDiscMx = @idDrDiscMx".
			foreach(string f in readOnlyFields.FieldNames)
			{
				if(!First)
				{
					sbCmd.Append("\n\t and ");
				}
				sbCmd.Append(f + " = @" + f + "\n");
				First = false;
			}
			cmd.CommandText = sbCmd.ToString();
			
			foreach(string f in readOnlyFields.FieldNames)
			{
				// Parameter values are read through fields, although the names come from
				// readOnlyFields.
				cmd.Parameters.AddWithValue("@" + f, fields[f]);
			}
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					// Either
					// (a) ConcurrencyManager did not do its job or
					// (b) No record in DB
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[DebuggerStepThrough]
		public static void Delete(int idDrDiscMx)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscMx");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			cmd.CommandText = @"delete from [DrDiscMx] 
				where idDrDiscMx = @idDrDiscMx ";
			cmd.Parameters.AddWithValue("@idDrDiscMx", idDrDiscMx);
			
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					// Either
					// (a) ConcurrencyManager did not do its job or
					// (b) No record in DB
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		//-----------------------------------------------------
		// Public properties
		//-----------------------------------------------------
		public int idDrDiscMx
		{
			get
			{
				// The id is held in readOnlyFields, the collection the instance Delete uses to
				// build its WHERE clause.
				return (int)readOnlyFields[IDDRDISCMX];
			}
			set
			{
				readOnlyFields[IDDRDISCMX] = value;
			}
		}
		public int XPos
		{
			get
			{
				return (int)fields[XPOS];
			}
			set
			{
				fields[XPOS] = value;
			}
		}
		public int YPos
		{
			get
			{
				return (int)fields[YPOS];
			}
			set
			{
				fields[YPOS] = value;
			}
		}
		public double Percentage
		{
			get
			{
				return (double)fields[PERCENTAGE];
			}
			set
			{
				fields[PERCENTAGE] = value;
			}
		}
		public int DrDiscMx_iBranchID
		{
			get
			{
				return (int)fields[DRDISCMX_IBRANCHID];
			}
			set
			{
				fields[DRDISCMX_IBRANCHID] = value;
			}
		}
		public DateTime DrDiscMx_dCreatedDate
		{
			get
			{
				// A database null in this column is returned as Defaults.NullDate, the same value
				// Insert and Update turn back into a null.
				if(fields[DRDISCMX_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DRDISCMX_DCREATEDDATE];
			}
		}
		public DateTime DrDiscMx_dModifiedDate
		{
			get
			{
				if(fields[DRDISCMX_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DRDISCMX_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// This audit value and those that follow have getters only, so they change only when the
		/// object is filled from a read row.
		/// </summary>
		public int DrDiscMx_iCreatedBranchID
		{
			get
			{
				return (int)fields[DRDISCMX_ICREATEDBRANCHID];
			}
		}
		public int DrDiscMx_iModifiedBranchID
		{
			get
			{
				return (int)fields[DRDISCMX_IMODIFIEDBRANCHID];
			}
		}
		public int DrDiscMx_iCreatedAgentID
		{
			get
			{
				return (int)fields[DRDISCMX_ICREATEDAGENTID];
			}
		}
		public int DrDiscMx_iModifiedAgentID
		{
			get
			{
				return (int)fields[DRDISCMX_IMODIFIEDAGENTID];
			}
		}

		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so without the replacement below
			// the copy and the original would share one manager and each would see the other's
			// edits. mapFieldManager is then run on the copy, after its manager has been swapped.
			DBDrDiscMx copyOfObj = this.MemberwiseClone() as DBDrDiscMx;
			copyOfObj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			copyOfObj.mapFieldManager();
			return copyOfObj;
		}
	}
}
