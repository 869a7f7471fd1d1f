/*
 * Maps one row of the _rtblOpportunityStage table to an object whose column values live in the
 * field collections of RecordWrapperBase, keyed by the column-name constants declared below. A
 * record is loaded by key or by a raw WHERE fragment through Get, changed through the typed
 * properties, and written back with Insert, Update or Delete. The static GetID, List and
 * Delete(int) methods query the table without an instance. Every command uses the shared
 * connection, opening it if it is closed, and joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text;
using System.Timers;
using System.Collections.Generic;
using System.Linq;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Summary description for DBOpportunityStage, which represents the _rtblOpportunityStage table.
	/// </summary>
	internal class DBOpportunityStage : RecordWrapperBase, ICacheable
	{

		#region GeneratedCode

		// Construction
		public DBOpportunityStage() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityStage");
			// Each column is registered with its default value: 0 for ints, an empty string for
			// text, 0D for the double and Defaults.NullDate for dates. A new record therefore
			// reads these values until Get fills it.
			fieldManager.Declare(IDOPPORTUNITYSTAGE, 0);
			fieldManager.Declare(CSTAGENAME, string.Empty);
			fieldManager.Declare(CSTAGEDESCRIPTION, string.Empty);
			fieldManager.Declare(IOPPORTUNITYSTATUSID, 0);
			fieldManager.Declare(ISTAGESEQUENCE, 0);
			fieldManager.Declare(FDEFPROBABILITYPERC, 0D);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_IBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLOPPORTUNITYSTAGE_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDOPPORTUNITYSTAGE, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = _RTBLOPPORTUNITYSTAGE_IBRANCHID;
		}

		// Factory methods

		public static DBOpportunityStage GetRecord(int iDOpportunityStage)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating OpportunityStage from PK");
			// A key of 0 is rejected before any query runs. Because Get throws when no row
			// matches, a caller either gets a loaded record or an exception, never an empty one.
			if (iDOpportunityStage == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate OpportunityStage with iDOpportunityStage == 0");
			}

			DBOpportunityStage ret = new DBOpportunityStage();
			ret.Get(iDOpportunityStage);

			return ret;
		}



		// non static methods
		public override void Get(int iDOpportunityStage)
		{
			string strWhere = null;

			// For a key of 5 this builds the fragment "IDOpportunityStage = 5" with surrounding
			// whitespace, which Get(string) appends after "where ".
			strWhere = string.Format(@"
				IDOpportunityStage = {0} 
			",iDOpportunityStage);

			Get(strWhere);

			return;
		}




		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblOpportunityStage");
			SqlConnection connection = dbConn;

			// The criteria text is appended directly after "where ", so it must be a complete
			// condition. The column list is whatever "select *" returns, and readFields reads
			// those columns.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblOpportunityStage] where ", connection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null criteria is refused here because the command would otherwise end in
			// a bare "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _rtblOpportunityStage record without criteria");
			}

			cmd.CommandText += criteria;

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblOpportunityStage) cannot be retrieved: database connection has not been initialised.");
			}

			// An open connection is reused and is not closed afterwards; only the reader is
			// closed.
			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is given that transaction, so the ambient one is attached here.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is not left with an open
			// reader for the next command.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("OpportunityStage record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// SingleRow plus "top 1" means only the first match is loaded; when several rows
				// match the criteria, the rest are ignored.
				reader.Read();
				readFields(reader);
			}

			finally
			{
				reader.Close();
			}

			return;
		}



		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}



		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblOpportunityStage");
			SqlConnection connection = dbConn;

			// The table is aliased "core" so joins and filters can qualify its columns. Empty
			// filters or order leave out the where and order-by clauses; for filters
			// "iStageSequence = 2" the text ends "core  where iStageSequence = 2".
			SqlCommand cmd = new SqlCommand(@"select top 1 IDOpportunityStage from [_rtblOpportunityStage] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) + (order.Length > 0 ? (" order by " + order) : string.Empty), connection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object objID = null;

			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
				 
			// ExecuteScalar returns null when no row matches, which is reported as -1; otherwise
			// the first row's key is unboxed as an int.
			objID = cmd.ExecuteScalar();

			if (objID == null)
				return -1;

			return (int) objID;
		}		




		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
 


		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblOpportunityStage");
			SqlConnection connection = dbConn;
			
			// Built the same way as GetID, but returns every column of every matching row. The
			// connection is not opened here because SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards.
			SqlCommand cmd = new SqlCommand("select * from [_rtblOpportunityStage] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) + (order.Length > 0 ? (" order by " + order) : string.Empty), connection);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adp = new SqlDataAdapter();
			DataTable list = new DataTable();

			adp.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			adp.Fill(list);
			return list;
		}




		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblOpportunityStage");
			SqlConnection connection = dbConn;

			SqlCommand cmd = new SqlCommand("", connection);

			StringBuilder sb = new StringBuilder();

			// The column list and the values list both enumerate writableFields.FieldNames in the
			// same order, so each column lines up with its parameter by position. For columns
			// cStageName and iStageSequence the text is "insert into [_rtblOpportunityStage] (
			// cStageName ,iStageSequence ) values ( @cStageName ,@iStageSequence ) select
			// scope_identity()".
			sb.Append("insert into [_rtblOpportunityStage] (\n");

			bool first = true;
			foreach (string columnName in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(columnName + "\n");

				first = false;
			}

			sb.Append(")\nvalues (\n");

			first = true;
			foreach (string columnName in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}

				sb.Append(columnName + "\n");
				first = false;
			}

			sb.Append(")\nselect scope_identity() ");
				
			cmd.CommandText = sb.ToString();

			foreach (string columnName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull so the column is stored as
				// NULL instead of that sentinel date.
				if ((fields[columnName] is DateTime) && ((DateTime) fields[columnName] == Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + columnName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + columnName, fields[columnName]);
				}
			}

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblOpportunityStage) cannot be inserted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a numeric value rather than an int, so it is converted
			// instead of cast. The new key is written to rawFields so the instance can then be
			// used for Update or Delete.
			rawFields[IDOPPORTUNITYSTAGE] = Convert.ToInt32(cmd.ExecuteScalar());
		}



		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblOpportunityStage");
			// Returning early when nothing changed avoids building "update ... set where", which
			// is not valid SQL.
			if (modifiedFields.Count == 0)
				return;

			// This method takes the connection from DatabaseContext.DBConnection rather than
			// dbConn as the other methods do.
			SqlConnection connection = DatabaseContext.DBConnection;

			SqlCommand cmd = new SqlCommand("", connection);

			StringBuilder sb = new StringBuilder();

			sb.Append("update [_rtblOpportunityStage] set\n");

			bool first = true;
			// Only columns recorded in modifiedFields are set. For a changed cStageName the text
			// is "update [_rtblOpportunityStage] set cStageName = @cStageName where
			// IDOpportunityStage = @IDOpportunityStage".
			foreach (string columnName in modifiedFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(columnName + " = @" + columnName + "\n");

				first = false;
			}

			sb.Append("where ");
			sb.Append("IDOpportunityStage = @IDOpportunityStage\n");
				
			cmd.CommandText = sb.ToString();

			foreach (string columnName in modifiedFields.FieldNames)
			{
				if ((fields[columnName] is DateTime) && ((DateTime) fields[columnName] == Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + columnName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + columnName, fields[columnName]);
				}
			}

			// The key is bound after the loop, so the WHERE clause matches the row the instance
			// was loaded with or inserted as.
			cmd.Parameters.AddWithValue("@IDOpportunityStage", fields[IDOPPORTUNITYSTAGE]);

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}


			// When SQL is being sent to the output stream, the command is handed over instead of
			// executed, so the row-count check below does not run.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// No rows to update!

				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}




		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityStage");
			SqlConnection connection = dbConn;

			SqlCommand cmd = new SqlCommand("", connection);

			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_rtblOpportunityStage] where ");

			bool first = true;
			// The WHERE clause is built from the names in readOnlyFields, joined by "and". With
			// only the key present it becomes "delete from [_rtblOpportunityStage] where
			// IDOpportunityStage = @IDOpportunityStage".
			foreach (string columnName in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sb.Append("\n\t and ");
				}

				sb.Append(columnName + " = @" + columnName + "\n");
				first = false;
			}

			cmd.CommandText = sb.ToString();

			foreach (string columnName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + columnName, fields[columnName]);
			}

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}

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
				// No rows to delete!

				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}



		// static methods

		[DebuggerStepThrough]
		public static void Delete(int iDOpportunityStage)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblOpportunityStage");
			SqlConnection connection = dbConn;

			SqlCommand cmd = new SqlCommand("", connection);

			// Deletes by key without loading the record first. The stream and row-count handling
			// follow the same pattern as the instance Delete.
			cmd.CommandText =
				"delete from [_rtblOpportunityStage] \r\n" + 
				"				where IDOpportunityStage = @IDOpportunityStage ";

			cmd.Parameters.AddWithValue("@IDOpportunityStage", iDOpportunityStage);

			if (connection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}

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
				// No rows to delete!

				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}



		/// <summary>
		/// These names serve as keys into the field collections and also, in Insert and Update, as
		/// SQL column names and, prefixed with "@", as parameter names. A change here must still
		/// match the table.
		/// </summary>
		public const string TABLENAME="_rtblOpportunityStage";
		public const string IDOPPORTUNITYSTAGE="IDOpportunityStage";
		public const string CSTAGENAME="cStageName";
		public const string CSTAGEDESCRIPTION="cStageDescription";
		public const string IOPPORTUNITYSTATUSID="iOpportunityStatusID";
		public const string ISTAGESEQUENCE="iStageSequence";
		public const string FDEFPROBABILITYPERC="fDefProbabilityPerc";
		public const string _RTBLOPPORTUNITYSTAGE_IBRANCHID="_rtblOpportunityStage_iBranchID";
		public const string _RTBLOPPORTUNITYSTAGE_DCREATEDDATE="_rtblOpportunityStage_dCreatedDate";
		public const string _RTBLOPPORTUNITYSTAGE_DMODIFIEDDATE="_rtblOpportunityStage_dModifiedDate";
		public const string _RTBLOPPORTUNITYSTAGE_ICREATEDBRANCHID="_rtblOpportunityStage_iCreatedBranchID";
		public const string _RTBLOPPORTUNITYSTAGE_IMODIFIEDBRANCHID="_rtblOpportunityStage_iModifiedBranchID";
		public const string _RTBLOPPORTUNITYSTAGE_ICREATEDAGENTID="_rtblOpportunityStage_iCreatedAgentID";
		public const string _RTBLOPPORTUNITYSTAGE_IMODIFIEDAGENTID="_rtblOpportunityStage_iModifiedAgentID";




		// Properties

		public int IDOpportunityStage
		{
			get
			{
				// The key is kept in readOnlyFields, the collection Delete uses to build its WHERE
				// clause.
				return (int) readOnlyFields[IDOPPORTUNITYSTAGE];
			}

			set
			{
				readOnlyFields[IDOPPORTUNITYSTAGE] = value;
			}
		}


		public string cStageName
		{
			get
			{
				return (string) fields[CSTAGENAME];
			}

			set
			{
				// A null value is stored as an empty string. Values longer than the 50-character
				// column are rejected before they reach the field: 50 characters are accepted, 51
				// throw.
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					if (value.Length > 50)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStageName' in table '_rtblOpportunityStage' accepts a maximum character length of 50.");
					}
				}

				fields[CSTAGENAME] = value;
			}
		}


		public string cStageDescription
		{
			get
			{
				return (string) fields[CSTAGEDESCRIPTION];
			}

			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same rule as cStageName, with a limit of 100 characters.
					if (value.Length > 100)
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cStageDescription' in table '_rtblOpportunityStage' accepts a maximum character length of 100.");
					}
				}

				fields[CSTAGEDESCRIPTION] = value;
			}
		}


		public int iOpportunityStatusID
		{
			get
			{
				return (int) fields[IOPPORTUNITYSTATUSID];
			}

			set
			{
				fields[IOPPORTUNITYSTATUSID] = value;
			}
		}


		public int iStageSequence
		{
			get
			{
				return (int) fields[ISTAGESEQUENCE];
			}

			set
			{
				fields[ISTAGESEQUENCE] = value;
			}
		}


		public double fDefProbabilityPerc
		{
			get
			{
				return (double) fields[FDEFPROBABILITYPERC];
			}

			set
			{
				fields[FDEFPROBABILITYPERC] = value;
			}
		}


		public int _rtblOpportunityStage_iBranchID
		{
			get
			{
				return (int) fields[_RTBLOPPORTUNITYSTAGE_IBRANCHID];
			}

			set
			{
				fields[_RTBLOPPORTUNITYSTAGE_IBRANCHID] = value;
			}
		}


		public DateTime _rtblOpportunityStage_dCreatedDate
		{
			get
			{
				// A NULL date read from the database is returned as Defaults.NullDate, the same
				// sentinel that Insert and Update turn back into NULL. This date and the other
				// audit columns below have only getters.
				if (fields[_RTBLOPPORTUNITYSTAGE_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime) fields[_RTBLOPPORTUNITYSTAGE_DCREATEDDATE];
			}
		}


		public DateTime _rtblOpportunityStage_dModifiedDate
		{
			get
			{
				if (fields[_RTBLOPPORTUNITYSTAGE_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime) fields[_RTBLOPPORTUNITYSTAGE_DMODIFIEDDATE];
			}
		}


		public int _rtblOpportunityStage_iCreatedBranchID
		{
			get
			{
				return (int) fields[_RTBLOPPORTUNITYSTAGE_ICREATEDBRANCHID];
			}
		}


		public int _rtblOpportunityStage_iModifiedBranchID
		{
			get
			{
				return (int) fields[_RTBLOPPORTUNITYSTAGE_IMODIFIEDBRANCHID];
			}
		}


		public int _rtblOpportunityStage_iCreatedAgentID
		{
			get
			{
				return (int) fields[_RTBLOPPORTUNITYSTAGE_ICREATEDAGENTID];
			}
		}


		public int _rtblOpportunityStage_iModifiedAgentID
		{
			get
			{
				return (int) fields[_RTBLOPPORTUNITYSTAGE_IMODIFIEDAGENTID];
			}
		}

		public override object Clone()
		{
			// MemberwiseClone copies only the field manager reference, so the copy is given its
			// own cloned manager. Without this, changes to the copy's fields would also show in
			// the original. mapFieldManager then runs against the copy's new manager.
			DBOpportunityStage o = MemberwiseClone() as DBOpportunityStage;
			o.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			o.mapFieldManager();
			return o;
		}
		#endregion GeneratedCode
	}

}
