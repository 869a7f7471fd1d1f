/*
 * Maps one row of the _rtblCompetitor table onto an object whose column values live in field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default; GetRecord or Get then loads a row by key or raw criteria. Properties read and check
 * values, and Insert, Update or Delete write them back through parameterised commands. Static
 * GetID and List run ad hoc queries without an instance. Each method that builds a command enlists
 * it in DatabaseContext.DBTransaction when one is set, so the work joins the caller's transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
    internal class DBCompetitor : RecordWrapperBase, ICacheable
    {
        #region Field Name Constants

        /// <summary>
        /// These names double as field keys and SQL column names: Insert, Update and Delete put
        /// them straight into the SQL text and prefix them with @ for parameter names, so each must
        /// match its database column exactly.
        /// </summary>
        public const string TABLENAME = "_rtblCompetitor";
        public const string IDCOMPETITOR = "idCompetitor";
        public const string CCOMPANYNAME = "cCompanyName";
        public const string CDESCRIPTION = "cDescription";
        public const string _RTBLCOMPETITOR_IBRANCHID = "_rtblCompetitor_iBranchID";
        public const string _RTBLCOMPETITOR_DCREATEDDATE = "_rtblCompetitor_dCreatedDate";
        public const string _RTBLCOMPETITOR_DMODIFIEDDATE = "_rtblCompetitor_dModifiedDate";
        public const string _RTBLCOMPETITOR_ICREATEDBRANCHID = "_rtblCompetitor_iCreatedBranchID";
        public const string _RTBLCOMPETITOR_IMODIFIEDBRANCHID = "_rtblCompetitor_iModifiedBranchID";
        public const string _RTBLCOMPETITOR_ICREATEDAGENTID = "_rtblCompetitor_iCreatedAgentID";
        public const string _RTBLCOMPETITOR_IMODIFIEDAGENTID = "_rtblCompetitor_iModifiedAgentID";

        #endregion

        #region Constructor

        /// <summary>
        /// Declares each column with a starting value, so a fresh object has a complete field set
        /// before any row is loaded or inserted.
        /// </summary>
        public DBCompetitor()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Competitor");

            // Register fields
            fieldManager.Declare(IDCOMPETITOR, 0);
            fieldManager.Declare(CCOMPANYNAME, string.Empty);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(_RTBLCOMPETITOR_IBRANCHID, 0);
            // Dates start at Defaults.NullDate rather than a real date; Insert and Update send
            // that value as DBNull, and the date getters turn DBNull back into it.
            fieldManager.Declare(_RTBLCOMPETITOR_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLCOMPETITOR_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLCOMPETITOR_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLCOMPETITOR_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLCOMPETITOR_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLCOMPETITOR_IMODIFIEDAGENTID, 0);

            // and set PK field(s)
            fieldManager.Declare(IDCOMPETITOR, 0, true);

            // Set table name
            tableName = TABLENAME;

            // Set branch id field name
            branchIDFieldName = _RTBLCOMPETITOR_IBRANCHID;
        }

        #endregion

        #region Factories

		/// <summary>
		/// Rejects an id of zero before touching the database, then loads by primary key. For
		/// example, GetRecord(7) ends up running "select top 1 * from [_rtblCompetitor] where
		/// idCompetitor = 7".
		/// </summary>
		public static DBCompetitor GetRecord(int idCompetitor)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Competitor from PK");

            // Validate
            if (idCompetitor == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate Competitor with idCompetitor == 0");
            }

            DBCompetitor o = new DBCompetitor();
            o.Get(idCompetitor);
            return o;
		}

        public override void Get(int idCompetitor)
        {
			string criteria = null;

            // The id is an int, so formatting it into the SQL text yields only digits; the
            // surrounding whitespace is harmless once appended after "where".
            criteria = string.Format(@"
				idCompetitor = {0} 
			", idCompetitor);

            Get(criteria);
        }

        /// <summary>
        /// The criteria string is appended verbatim after "where", so it must be a complete SQL
        /// condition.
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCompetitor");

            // Validate
            SqlConnection cn = dbConn;
            SqlCommand cmd = new SqlCommand(@"select top 1 * from [_rtblCompetitor] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Insert criteria passed
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve _rtblCompetitor record without criteria");
            }
            cmd.CommandText += criteria;

            if (cn == null)
            {
                throw new EvolutionDatabaseException("Record (_rtblCompetitor) cannot be retrieved: database connection has not been initialised.");
            }
            else
            {
                // The connection is opened on demand and left open afterwards, so later calls
                // reuse it.
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
            }

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // SingleRow tells the provider only one row is wanted, which matches the "top 1" in
            // the query.
            SqlDataReader res =		cmd.ExecuteReader(CommandBehavior.SingleRow);
            // A missing row closes the reader before throwing so the connection is not left with
            // an open reader; the message carries the trimmed criteria to show what was searched
            // for.
            if (!res.HasRows)
            {
                res.Close();
                throw new EvolutionDatabaseException("Competitor record with '{0}' was not found.", criteria.Trim());
            }

            // The finally block closes the reader even when readFields throws, which keeps the
            // shared connection usable for the next command.
            try
            {
                res.Read();
                readFields(res);
            }
            finally
            {
                res.Close();
            }
        }
        #endregion

        #region Static helper methods

		/// <summary>
		/// Treats the single argument as the where condition, with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
            return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCompetitor");
			
			// initialise objects
			SqlConnection cn = dbConn;
				// The table is aliased "core" so callers' joins and filters can qualify its
				// columns as core.column. A where or order by clause is added only when its string
				// is non-empty. All three strings must be non-null because their Length is read.
				// For example, filters "cCompanyName = 'A'" gives "select top 1 idCompetitor from
				// [_rtblCompetitor] core  where cCompanyName = 'A'".
				SqlCommand cmd = new SqlCommand("select top 1 idCompetitor from [_rtblCompetitor] core " + 				joins + 								(filters.Length > 0 ? " where " + filters : string.Empty) +								(order.Length	> 0 ? " order by " + order : string.Empty),	cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Validate
			if (cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

            // Prep return value
			object ret = null;
			
			// Open connect
            if (cn.State == ConnectionState.Closed)
            {
                cn.Open();
            }

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            // ExecuteScalar returns null when the query yields no rows, which becomes -1 below;
            // otherwise the first column of the first row is the id.
            ret = cmd.ExecuteScalar();
                
			if (ret == null)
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

		/// <summary>
		/// Builds the same "core"-aliased select as GetID but returns every column of every
		/// matching row. No explicit open is needed, because SqlDataAdapter.Fill opens a closed
		/// connection itself and closes it again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCompetitor");
			
			// Validate
			SqlConnection cn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_rtblCompetitor] core " + 				joins + 								(filters.Length > 0 ? " where " + filters : string.Empty) +								(order.Length	> 0 ? " order by " + order : string.Empty),	cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable ret = new DataTable();

            da.SelectCommand = cmd;

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

            da.Fill(ret);

            return ret;
		}

        #endregion

        #region CRUD

        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCompetitor");
			
            // Validate
            SqlConnection cn = dbConn;
            SqlCommand cmd = new SqlCommand(@"", cn);

            // Insert fields
			StringBuilder cmdText = new StringBuilder();
			// The column list and the values list below walk the same writableFields in the same
			// order, so each @parameter lines up with its column. With two fields the text reads
			// "insert into [_rtblCompetitor] (\n\t cCompanyName\n\t,cDescription\n)\nvalues (\n\t
			// @cCompanyName\n\t,@cDescription\n)".
			cmdText.Append("insert into [_rtblCompetitor] (\n");
			bool first = true;
			foreach (string fld in writableFields.FieldNames)
			{
				if (first)
				{
					cmdText.Append("\t ");
				}
				else
				{
					cmdText.Append("\t,");
				}
				cmdText.Append(fld + "\n");
				first = false;
			}
			
			cmdText.Append(")\nvalues (\n");
			first = true;
			
			foreach (string fld in writableFields.FieldNames)
			{
				if (first)
				{
					cmdText.Append("\t @");
				}
				else
				{
					cmdText.Append("\t,@");
				}
				cmdText.Append(fld + "\n");
				first = false;
			}
			
			// scope_identity returns the identity value generated by this insert, which
			// ExecuteScalar hands back as the command's result.
			cmdText.Append(")\nselect scope_identity() ");
			cmd.CommandText = cmdText.ToString();

            // Insert parameter values
			foreach (string fld in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is stored as SQL NULL rather than as that
				// placeholder date.
				if (fields[fld] is DateTime && ((DateTime)fields[fld]) == Defaults.NullDate)
                { 
				    cmd.Parameters.AddWithValue("@" + fld, DBNull.Value); 
                }
				else
				{
				    cmd.Parameters.AddWithValue("@" + fld, fields[fld]); 
				}
			}
				
			if (cn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblCompetitor) cannot be inserted: database connection has not been initialised.");
			}
            else
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
            }

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
            // store autonumber if primary key is autonumber type
			rawFields[IDCOMPETITOR] = Convert.ToInt32(cmd.ExecuteScalar());
        }

		[DebuggerStepThrough]
		public void Update()
		{
		    Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCompetitor");

			// Nothing changed means no statement is sent, and no exception is raised for the
			// missing row count.
			if (modifiedFields.Count == 0)
			{
				return;
			}
			
		    // Validate
		    SqlConnection cn = DatabaseContext.DBConnection;
		    SqlCommand cmd = new SqlCommand(@"", cn);

		    // Set fields
			StringBuilder cmdText = new StringBuilder();
			// Only modified fields are written. Changing cCompanyName and cDescription yields
			// "update [_rtblCompetitor] set\n\t cCompanyName = @cCompanyName\n\t,cDescription =
			// @cDescription\nwhere idCompetitor = @idCompetitor\n".
			cmdText.Append("update [_rtblCompetitor] set\n");
			bool first = true;
			foreach (string fld in modifiedFields.FieldNames)
			{
				if (first)
				{
					cmdText.Append("\t ");
				}
				else
				{
					cmdText.Append("\t,");
				}
				cmdText.Append(fld + " = @" + fld + "\n");
				first = false;
			}
			
			cmdText.Append("where ");
							cmdText.Append("idCompetitor = @idCompetitor\n");
							
			cmd.CommandText = cmdText.ToString();

		    // Set parameter values
			foreach (string fld in modifiedFields.FieldNames)
			{
				if (fields[fld] is DateTime && ((DateTime)fields[fld]) == Defaults.NullDate) 
				{ 
			        cmd.Parameters.AddWithValue("@" + fld, DBNull.Value);
				}
				else
				{
			        cmd.Parameters.AddWithValue("@" + fld, fields[fld]);
			    }
			}
			
			cmd.Parameters.AddWithValue("@idCompetitor", fields[IDCOMPETITOR]);

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
            else
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
            }

			// When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
			// instead of being run, so the row-count check below does not apply.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
                // Update database
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
			}
		}
		
		[DebuggerStepThrough]
		public void Delete()
		{
		    Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitor");

		    // Validate
		    SqlConnection cn = dbConn;
		    SqlCommand cmd = new SqlCommand(@"", cn);

		    // Set fields
			StringBuilder cmdText = new StringBuilder();
			// The where clause joins one equality per read-only field with "and". With only
			// idCompetitor read-only it becomes "delete from [_rtblCompetitor] where idCompetitor
			// = @idCompetitor\n".
			cmdText.Append("delete from [_rtblCompetitor] where ");
			bool first = true;
			foreach (string fld in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					cmdText.Append("\n\t and ");
				}
				cmdText.Append(fld + " = @" + fld + "\n");
				first = false;
			}
			cmd.CommandText = cmdText.ToString();

		    // Set parameter values
			foreach (string fld in readOnlyFields.FieldNames)
			{
			    // Values come from the same field set that built the clause, so every @name in the
			    // text has a matching parameter.
			    cmd.Parameters.AddWithValue("@" + fld, fields[fld]);
			}
			
			if (cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
            else
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
            }

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
                // Update database
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
			}
		}

		/// <summary>
		/// Deletes by key without loading the row first. Calling it with an id that has no row
		/// throws after ExecuteNonQuery reports zero rows, unless the command is only streamed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idCompetitor)
		{
		    Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitor");

		    // Validate
		    SqlConnection cn = dbConn;
		    SqlCommand cmd = new SqlCommand(@"", cn);

		    // Set fields
			cmd.CommandText = @"delete from [_rtblCompetitor] 
				where idCompetitor = @idCompetitor ";
			
			// Set parameter values
			cmd.Parameters.AddWithValue("@idCompetitor", idCompetitor);
			
			if (cn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
            else
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
            }

            // Check for DB transaction
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
                // Update database
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
			}
		}
		
		#endregion

        #region Public Properties

        /// <summary>
        /// The key lives in readOnlyFields, the set that the instance Delete uses to build its
        /// where clause.
        /// </summary>
        public int idCompetitor
        {
            get { return (int)readOnlyFields[IDCOMPETITOR]; }
            set { readOnlyFields[IDCOMPETITOR] = value; }
        }
        
        public string cCompanyName
        {
            get { return (string)fields[CCOMPANYNAME]; }
            set 
            { 
                // Null is stored as an empty string instead of being rejected. Length 50 is
                // accepted, while 51 throws before the field changes.
                if (value == null)
                {
                    fields[CCOMPANYNAME] = string.Empty;
                    return;
                }
                else if (value.Length > 50)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCompanyName' in table '_rtblCompetitor' accepts a maximum character length of 50.");
                }
                fields[CCOMPANYNAME] = value;
            }
        }
        
        public string cDescription
        {
            get { return (string)fields[CDESCRIPTION]; }
            set 
            { 
                if (value == null)
                {
                    fields[CDESCRIPTION] = string.Empty;
                    return;
                }
                else if (value.Length > 100)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblCompetitor' accepts a maximum character length of 100.");
                }
                fields[CDESCRIPTION] = value;
            }
        }
        
        public int _rtblCompetitor_iBranchID
        {
            get { return (int)fields[_RTBLCOMPETITOR_IBRANCHID]; }
            set { fields[_RTBLCOMPETITOR_IBRANCHID] = value; }
        }

        /// <summary>
        /// Read-only: the value comes only from the loaded row. DBNull is reported as
        /// Defaults.NullDate, the same marker that Insert and Update turn into NULL.
        /// </summary>
        public DateTime _rtblCompetitor_dCreatedDate
        {
            get 
			{
		        if (fields[_RTBLCOMPETITOR_DCREATEDDATE] == DBNull.Value)
		        {
			        return Defaults.NullDate;
		        }
		        else
		        {
			        return (DateTime)fields[_RTBLCOMPETITOR_DCREATEDDATE];
		        }
			}
        }

        public DateTime _rtblCompetitor_dModifiedDate
        {
            get 
			{
		        if (fields[_RTBLCOMPETITOR_DMODIFIEDDATE] == DBNull.Value)
		        {
			        return Defaults.NullDate;
		        }
		        else
		        {
			        return (DateTime)fields[_RTBLCOMPETITOR_DMODIFIEDDATE];
		        }
			}
        }

        /// <summary>
        /// The created and modified branch and agent ids have getters only, so their values come
        /// from the loaded row or the declared default of zero.
        /// </summary>
        public int _rtblCompetitor_iCreatedBranchID
        {
            get { return (int)fields[_RTBLCOMPETITOR_ICREATEDBRANCHID]; }
        }

        public int _rtblCompetitor_iModifiedBranchID
        {
            get { return (int)fields[_RTBLCOMPETITOR_IMODIFIEDBRANCHID]; }
        }

        public int _rtblCompetitor_iCreatedAgentID
        {
            get { return (int)fields[_RTBLCOMPETITOR_ICREATEDAGENTID]; }
        }

        public int _rtblCompetitor_iModifiedAgentID
        {
            get { return (int)fields[_RTBLCOMPETITOR_IMODIFIEDAGENTID]; }
        }
        #endregion
        
        #region Clone
        public override object Clone()			
        {
            // MemberwiseClone copies only references, so without cloning fieldManager the copy and
            // the original would share field values, and setting a property on one would change
            // the other. mapFieldManager runs after the new manager is assigned, so it works on
            // the copy's own manager.
            DBCompetitor t = this.MemberwiseClone() as DBCompetitor;
            t.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            t.mapFieldManager();
            return t;
        }
        #endregion
    }
}
