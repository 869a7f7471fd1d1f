/*
 * Wraps one row of the _btblNotes table. The constructor declares every column with a default
 * value in the field manager. Static methods look up an id, list rows or delete by key, and
 * instance methods load, insert, update and delete the current row. Each command uses the shared
 * connection, opens it when it is closed, and joins DatabaseContext.DBTransaction when one is set.
 * Properties read and write the field collections: Insert sends writableFields, Update sends only
 * modifiedFields, and Delete matches on readOnlyFields. A date equal to Defaults.NullDate is sent
 * as database NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class DBNotes : RecordWrapperBase, ICacheable
	{
        /// <summary>
        /// Each Declare call sets the column name and its starting value, so a new, unloaded record
        /// holds 0, an empty string or Defaults.NullDate rather than null. The property getters
        /// cast these values directly, so a column left out here would fail on first read.
        /// </summary>
        public DBNotes()
            : base()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Notes");
            this.fieldManager.Declare(IDNOTES, 0);
            this.fieldManager.Declare(CNOTETBLTABLENAME, string.Empty);
            this.fieldManager.Declare(CNOTETBLTABLEID, string.Empty);
            this.fieldManager.Declare(DNOTETBLCREATED, Defaults.NullDate);
            this.fieldManager.Declare(DNOTETBLMODIFIED, Defaults.NullDate);
            this.fieldManager.Declare(INOTETBLAGENTID, 0);
            this.fieldManager.Declare(NNOTETBLTEXT, string.Empty);
            this.fieldManager.Declare(CNOTETBLTABLEKEYFIELD, string.Empty);
            this.fieldManager.Declare(_BTBLNOTES_IBRANCHID, 0);
            this.fieldManager.Declare(_BTBLNOTES_DCREATEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(_BTBLNOTES_DMODIFIEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(_BTBLNOTES_ICREATEDBRANCHID, 0);
            this.fieldManager.Declare(_BTBLNOTES_IMODIFIEDBRANCHID, 0);
            this.fieldManager.Declare(_BTBLNOTES_ICREATEDAGENTID, 0);
            this.fieldManager.Declare(_BTBLNOTES_IMODIFIEDAGENTID, 0);
            // idNotes is declared a second time, with the flag set to true, after all other
            // columns. Its property goes through readOnlyFields rather than fields, and Delete
            // builds its where clause from readOnlyFields.
            this.fieldManager.Declare(IDNOTES, 0, true);
            // The table name and branch column are stored in inherited fields for use outside the
            // methods shown here.
            tableName = DBNotes.TABLENAME;
            branchIDFieldName = DBNotes._BTBLNOTES_IBRANCHID;
        }

        public const string TABLENAME = "_btblNotes";
        
        public const string IDNOTES = "idNotes";
        
        public const string CNOTETBLTABLENAME = "cNOTETBLTableName";
        
        public const string CNOTETBLTABLEID = "cNOTETBLTableID";
        
        public const string DNOTETBLCREATED = "dNOTETBLCreated";
        
        public const string DNOTETBLMODIFIED = "dNOTETBLModified";
        
        public const string INOTETBLAGENTID = "iNOTETBLAgentID";
        
        public const string NNOTETBLTEXT = "nNOTETBLText";
        
        public const string CNOTETBLTABLEKEYFIELD = "cNOTETBLTableKeyField";
        
        public const string _BTBLNOTES_IBRANCHID = "_btblNotes_iBranchID";
        
        public const string _BTBLNOTES_DCREATEDDATE = "_btblNotes_dCreatedDate";
        
        public const string _BTBLNOTES_DMODIFIEDDATE = "_btblNotes_dModifiedDate";
        
        public const string _BTBLNOTES_ICREATEDBRANCHID = "_btblNotes_iCreatedBranchID";
        
        public const string _BTBLNOTES_IMODIFIEDBRANCHID = "_btblNotes_iModifiedBranchID";
        
        public const string _BTBLNOTES_ICREATEDAGENTID = "_btblNotes_iCreatedAgentID";
        
        public const string _BTBLNOTES_IMODIFIEDAGENTID = "_btblNotes_iModifiedAgentID";
 
		/// <summary>
		/// Loads one record by primary key. A key of 0 is rejected before any query runs. A missing
		/// row surfaces as the exception thrown by Get(string), so this never returns an empty
		/// record.
		/// </summary>
		public static DBNotes GetRecord(int idNotes)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Notes from PK");
			if (idNotes == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Notes with idNotes == 0");
			DBNotes result = new DBNotes();
			result.Get(idNotes);
			return result;
		}
        
		/// <summary>
		/// Turns the key into a criteria string. For example, idNotes 42 becomes "idNotes = 42"
		/// with surrounding whitespace, which Get(string) appends after "where".
		/// </summary>
		public override void Get(int idNotes)
		{
            string criteria = null;
            //primary keys and foreign keys
            criteria = string.Format(@"
				idNotes = {0} 
			",
				idNotes);
            Get(criteria);
		}
        
		/// <summary>
		/// Runs "select top 1 * from [_btblNotes] where " followed by the raw criteria text, so
		/// criteria must be a valid SQL condition. Null or empty criteria are rejected before the
		/// connection is touched.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand(@"select top 1 * from [_btblNotes] where ", dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblNotes record without criteria");
			dbcmd.CommandText += criteria;
			if (dbconn == null)
				throw new EvolutionDatabaseException("Record (_btblNotes) cannot be retrieved: database connection has not been initialised.");
			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the reader only one row is wanted, matching the top 1 in the query.
			SqlDataReader res = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no rows the reader is closed before throwing, so the connection is not left
			// with an open reader. The message shows the trimmed criteria, for example "idNotes =
			// 42".
			if (!res.HasRows)
			{
				res.Close();
				throw new EvolutionDatabaseException("Notes record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws while copying column
			// values into the record.
			try
			{
				res.Read();
				this.readFields(res);
			}
			finally
			{
				res.Close();
			}
		}

        /// <summary>
        /// Shorthand for a lookup with no joins and no order. The criteria string becomes the where
        /// clause.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

        /// <summary>
        /// Retrieves a complex result set. The query can contain any set of filters and joins, and can return any set of fields. It is expected that
        /// the overriding class will know how to interpret the resulting record set. This method was mainly designed for foreign key queries,
        /// where single, simple keys would not be suitable. This method can be used to provide input for a workflow's getNextRecord method.
        /// </summary>
        /// <param name="joins">optional joins</param>
        /// <param name="filters">optional filters (where clause)</param>
        /// <param name="order">optional order (order by clause)</param>
        [System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand(@"select top 1 idNotes from [_btblNotes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbconn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object res = null;
			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
			res = dbcmd.ExecuteScalar();
			// ExecuteScalar returns null when the query yields no rows, which is mapped to -1.
			// Callers must treat -1 as not found.
			if (res == null)
				return -1;
			else
				return (int)res;
		}

        /// <summary>
        /// Same as the three-argument List with no order by clause.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

        /// <summary>
        /// Lists table records of all
        /// </summary>
        /// <param name="joins">A string of joins (JOIN AgentTable at = ra.AgentID). </param>
        /// <param name="filters">Filter criteria (ra.AgentCode = 'ABC1')</param>
        /// <param name="order">The order by criteria (order by ra.AgentCode desc)</param>
        /// <returns>A read-only DataTable containing all records that match the criteria of all</returns>
        [System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand(@"select * from [_btblNotes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbconn);
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dbadp = new SqlDataAdapter();
			DataTable res = new DataTable();
			dbadp.SelectCommand = dbcmd;
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
			dbadp.Fill(res);
			return res;
		}

        [System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand("", dbconn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_btblNotes] (\n");
			bool first = true;
			foreach (string fldname in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fldname + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string fldname in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fldname + "\n");
				first = false;
			}
            sql.Append(")\nselect scope_identity() ");
            
			dbcmd.CommandText = sql.ToString();
			// A date equal to Defaults.NullDate is sent as DBNull, so the column is stored as NULL
			// rather than as that sentinel date. Every other value is passed as it stands.
			foreach (string fldname in writableFields.FieldNames)
			{
				if (fields[fldname] is DateTime && ((DateTime)fields[fldname]) == Defaults.NullDate)
				{
					dbcmd.Parameters.AddWithValue("@" + fldname, DBNull.Value);
				}
				else
				{
					dbcmd.Parameters.AddWithValue("@" + fldname, fields[fldname]);
				}
			}

			if (dbconn == null)
				throw new EvolutionDatabaseException("Record (_btblNotes) cannot be inserted: database connection has not been initialised.");

			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity returns the identity generated by this insert. Convert.ToInt32 turns
            // the result into an int, and the value is stored as the record's new key so that
            // later Update or Delete calls target this row.
            this.rawFields[DBNotes.IDNOTES] = Convert.ToInt32(dbcmd.ExecuteScalar());
		}

        [System.Diagnostics.DebuggerStepThrough]
        public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblNotes");
			if (this.modifiedFields.Count == 0)
				return;
			SqlConnection dbconn = DatabaseContext.DBConnection;
			SqlCommand dbcmd = new SqlCommand("", dbconn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_btblNotes] set\n");
			bool first = true;
			foreach (string fldname in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fldname + " = @" + fldname + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idNotes = @idNotes\n");
			dbcmd.CommandText = sql.ToString();
			foreach (string fldname in modifiedFields.FieldNames)
			{
				if (fields[fldname] is DateTime && ((DateTime)fields[fldname]) == Defaults.NullDate)
				{
					dbcmd.Parameters.AddWithValue("@" + fldname, DBNull.Value);
				}
				else
				{
					dbcmd.Parameters.AddWithValue("@" + fldname, fields[fldname]);
				}
			}
			// The key parameter is added after the set parameters. It is read from fields by
			// IDNOTES, which is why the where clause depends on the loaded or inserted key.
			dbcmd.Parameters.AddWithValue("@idNotes", fields[DBNotes.IDNOTES]);
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbconn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();

			// When SQL output is switched on, the finished command is handed to
			// Defaults.AddCommandToStream and not executed, so the row-count check below is
			// skipped too.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbcmd);
				return;
			}
			// Zero affected rows means no row with this idNotes exists any more, and this is
			// reported as an exception rather than ignored.
			if (dbcmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

        [System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand("", dbconn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_btblNotes] where ");
			bool first = true;
			foreach (string fldname in readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(fldname + " = @" + fldname + "\n");
				first = false;
			}
			dbcmd.CommandText = sql.ToString();
			foreach (string fldname in readOnlyFields.FieldNames)
			{
				dbcmd.Parameters.AddWithValue("@" + fldname, fields[fldname]);
			}

			if (dbconn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbcmd);
				return;
			}
			if (dbcmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}

        /// <summary>
        /// Deletes by key without loading the record first. The key goes in as a parameter, and the
        /// output-stream and zero-row rules match the instance Delete.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idNotes)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblNotes");
			SqlConnection dbconn = dbConn;
			SqlCommand dbcmd = new SqlCommand("", dbconn);
			dbcmd.CommandText = @"delete from [_btblNotes] 
				where idNotes = @idNotes ";
			dbcmd.Parameters.AddWithValue("@idNotes", idNotes);

			if (dbconn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbconn.State == ConnectionState.Closed)
				dbconn.Open();
			if (DatabaseContext.DBTransaction != null)
				dbcmd.Transaction = DatabaseContext.DBTransaction;
            dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbcmd);
				return;
			}
			if (dbcmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}
        
		/// <summary>
		/// The key lives in readOnlyFields, so it is not part of writableFields or modifiedFields
		/// and is never written by Insert or Update.
		/// </summary>
		public int idNotes
		{
			get { return (int)this.readOnlyFields[DBNotes.IDNOTES]; }
			set { this.readOnlyFields[DBNotes.IDNOTES] = (int)value; }
		}

		public string cNOTETBLTableName
		{
			get { return (string)this.fields[DBNotes.CNOTETBLTABLENAME]; }
			// Null is stored as an empty string. A value longer than 30 characters throws before
			// anything is written, so the previous value stays in place.
			set
			{
				if (value == null)
					this.fields[DBNotes.CNOTETBLTABLENAME] = string.Empty;
				else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableName' in table '_btblNotes' accepts a maximum character length of 30.");
				}
				this.fields[DBNotes.CNOTETBLTABLENAME] = value ?? string.Empty;
			}
		}

		public string cNOTETBLTableID
		{
			get { return (string)this.fields[DBNotes.CNOTETBLTABLEID]; }
			// Same rule as cNOTETBLTableName, with a limit of 50 characters.
			set
			{
				if (value == null)
					this.fields[DBNotes.CNOTETBLTABLEID] = string.Empty;
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableID' in table '_btblNotes' accepts a maximum character length of 50.");
				}
				this.fields[DBNotes.CNOTETBLTABLEID] = value ?? string.Empty;
			}
		}

		public DateTime dNOTETBLCreated
		{
			// A DBNull read from the database is returned as Defaults.NullDate. Insert and Update
			// turn that date back into NULL, so the round trip keeps the column empty.
			get { return this.fields[DBNotes.DNOTETBLCREATED] == DBNull.Value ? Defaults.NullDate : (DateTime)this.fields[DBNotes.DNOTETBLCREATED]; }
			set { this.fields[DBNotes.DNOTETBLCREATED] = value; }
		}

		public DateTime dNOTETBLModified
		{
			get { return this.fields[DBNotes.DNOTETBLMODIFIED] == DBNull.Value ? Defaults.NullDate : (DateTime)this.fields[DBNotes.DNOTETBLMODIFIED]; }
			set { this.fields[DBNotes.DNOTETBLMODIFIED] = value; }
		}

		public int iNOTETBLAgentID
		{
			get { return (int)this.fields[DBNotes.INOTETBLAGENTID]; }
			set { this.fields[DBNotes.INOTETBLAGENTID] = value; }
		}

		/// <summary>
		/// Null is stored as an empty string, as in the other string properties.
		/// </summary>
		public string nNOTETBLText
		{
			get { return (string)this.fields[DBNotes.NNOTETBLTEXT]; }
			set
			{
				if (value == null)
					this.fields[DBNotes.NNOTETBLTEXT] = string.Empty;
				else if (value.Length > int.MaxValue)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'nNOTETBLText' in table '_btblNotes' accepts a maximum character length of 2147483647.");
				}
				this.fields[DBNotes.NNOTETBLTEXT] = value ?? string.Empty;
			}
		}

		public string cNOTETBLTableKeyField
		{
			get { return (string)this.fields[DBNotes.CNOTETBLTABLEKEYFIELD]; }
			// Same rule as cNOTETBLTableName, with a limit of 64 characters.
			set
			{
				if (value == null)
					this.fields[DBNotes.CNOTETBLTABLEKEYFIELD] = string.Empty;
				else if (value.Length > 64)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableKeyField' in table '_btblNotes' accepts a maximum character length of 64.");
				}
				this.fields[DBNotes.CNOTETBLTABLEKEYFIELD] = value ?? string.Empty;
			}
		}

		public int _btblNotes_iBranchID
		{
			get { return (int)this.fields[DBNotes._BTBLNOTES_IBRANCHID]; }
			set { this.fields[DBNotes._BTBLNOTES_IBRANCHID] = value; }
		}

		/// <summary>
		/// This and the following date and id properties have no setters. Their values come only
		/// from the database when the record is loaded.
		/// </summary>
		public DateTime _btblNotes_dCreatedDate
		{
			get { return this.fields[DBNotes._BTBLNOTES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)this.fields[DBNotes._BTBLNOTES_DCREATEDDATE]; }
		}

		public DateTime _btblNotes_dModifiedDate
		{
			get { return this.fields[DBNotes._BTBLNOTES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)this.fields[DBNotes._BTBLNOTES_DMODIFIEDDATE]; }
		}

		public int _btblNotes_iCreatedBranchID
		{
			get { return (int)this.fields[DBNotes._BTBLNOTES_ICREATEDBRANCHID]; }
		}

		public int _btblNotes_iModifiedBranchID
		{
			get { return (int)this.fields[DBNotes._BTBLNOTES_IMODIFIEDBRANCHID]; }
		}

		public int _btblNotes_iCreatedAgentID
		{
			get { return (int)this.fields[DBNotes._BTBLNOTES_ICREATEDAGENTID]; }
		}

		public int _btblNotes_iModifiedAgentID
		{
			get { return (int)this.fields[DBNotes._BTBLNOTES_IMODIFIEDAGENTID]; }
		}

        /// <summary>
        /// MemberwiseClone copies references, so without a cloned fieldManager the copy and the
        /// original would share one set of field values, and edits to either would show in both.
        /// mapFieldManager is then run on the copy after its manager has been replaced.
        /// </summary>
        public override object Clone()
        {
            var res = MemberwiseClone() as DBNotes;
            res.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            res.mapFieldManager();
            return res;
        }
	}
}
