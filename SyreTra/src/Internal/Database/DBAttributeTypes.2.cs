/*
 * Wraps one row of the _etblAttributeTypes table: the constructor declares every column with a
 * default in the base class's field manager, and the static and instance methods build SQL text
 * from those field names. Reads (Get, GetID, List) and writes (Insert, Update, Delete) all use the
 * shared connection and, when DatabaseContext.DBTransaction is set, enlist in that transaction.
 * Insert lists writableFields, Update lists only modifiedFields, and the instance Delete matches
 * on readOnlyFields. Update and both Deletes hand the command to Defaults.AddCommandToStream
 * instead of running it when Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	internal partial class DBAttributeTypes : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblAttributeTypes";
		public const string IDATTRIBUTETYPE = "idAttributeType";
		public const string CATTRIBUTENAME = "cAttributeName";
		public const string CATTRIBUTEDESCRIPTION = "cAttributeDescription";
		public const string IATTRIBUTELINKEDID = "iAttributeLinkedID";
		public const string BACTIVEATTRIBUTE = "bActiveAttribute";
		public const string _ETBLATTRIBUTETYPES_IBRANCHID = "_etblAttributeTypes_iBranchID";
		public const string _ETBLATTRIBUTETYPES_DCREATEDDATE = "_etblAttributeTypes_dCreatedDate";
		public const string _ETBLATTRIBUTETYPES_DMODIFIEDDATE = "_etblAttributeTypes_dModifiedDate";
		public const string _ETBLATTRIBUTETYPES_ICREATEDBRANCHID = "_etblAttributeTypes_iCreatedBranchID";
		public const string _ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID = "_etblAttributeTypes_iModifiedBranchID";
		public const string _ETBLATTRIBUTETYPES_ICREATEDAGENTID = "_etblAttributeTypes_iCreatedAgentID";
		public const string _ETBLATTRIBUTETYPES_IMODIFIEDAGENTID = "_etblAttributeTypes_iModifiedAgentID";

		public DBAttributeTypes()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeTypes");

			// Each declared default sets the type of its field: the string fields start empty, and
			// the dates start as Defaults.NullDate, which Insert and Update later send as DBNull.
			fieldManager.Declare(IDATTRIBUTETYPE, 0);
			fieldManager.Declare(CATTRIBUTENAME, string.Empty);
			fieldManager.Declare(CATTRIBUTEDESCRIPTION, string.Empty);
			fieldManager.Declare(IATTRIBUTELINKEDID, 0);
			fieldManager.Declare(BACTIVEATTRIBUTE, false);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLATTRIBUTETYPES_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument of true. The idAttributeType
			// property reads it through readOnlyFields, and the instance Delete builds its where
			// clause from readOnlyFields.
			fieldManager.Declare(IDATTRIBUTETYPE, 0, true);

			// These base-class fields name the table and its branch column for code in
			// RecordWrapperBase.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLATTRIBUTETYPES_IBRANCHID;
		}

		public static DBAttributeTypes GetRecord(int idAttributeType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeTypes from PK");
			// A zero id is rejected here, before any query. Other ids that match no row make Get
			// throw instead.
			if (idAttributeType == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate AttributeTypes with idAttributeType == 0");
			}

			DBAttributeTypes dBAttributeTypes = new DBAttributeTypes();
			dBAttributeTypes.Get(idAttributeType);
			return dBAttributeTypes;
		}

		public override void Get(int idAttributeType)
		{
			string criteria = null;
			// The criteria text is padded with newlines and tabs. For 7 it reads "idAttributeType
			// = 7" with the padding, and Get(string) trims that padding for its error message.
			criteria = string.Format(@"
				idAttributeType = {0} 
			", idAttributeType);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			// The criteria are appended directly after "where ", so they must be a complete SQL
			// condition with no leading "where".
			SqlCommand sqlCommand = new SqlCommand("select top 1 * from [_etblAttributeTypes] where ", sqlConnection);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty criteria are rejected before the connection is checked. Without this check the
			// command would end in a bare "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblAttributeTypes record without criteria");
			}
			sqlCommand.CommandText += criteria;
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeTypes) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened here only if it is closed and is never closed by this
			// method, so it stays open for later calls.
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow together with "top 1" means that when several rows match, only the first
			// one the server returns is loaded.
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!sqlDataReader.HasRows)
			{
				sqlDataReader.Close();
				throw new EvolutionDatabaseException("AttributeTypes record with '{0}' was not found.", criteria.Trim());
			}
			// The reader is closed in finally even if readFields throws, because the shared
			// connection cannot run another command while a reader is open on it.
			try
			{
				sqlDataReader.Read();
				readFields(sqlDataReader);
			}
			finally
			{
				sqlDataReader.Close();
			}
		}

		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so only a where clause is added, and no where clause
			// either if the criteria string is empty.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			// The table is aliased "core" so that joins, filters and order can name its columns as
			// core.column. For example, filters "cAttributeName = 'X'" with the other arguments
			// empty gives "select top 1 idAttributeType from [_etblAttributeTypes] core  where
			// cAttributeName = 'X'".
			SqlCommand sqlCommand = new SqlCommand($"select top 1 idAttributeType from [_etblAttributeTypes] core {joins}" + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), sqlConnection);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object obj = null;
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			obj = sqlCommand.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, so -1 signals "not found" rather
			// than an exception.
			if (obj == null)
			{
				return -1;
			}
			return (int)obj;
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			// This builds the same kind of query as GetID but selects all columns and can return
			// many rows.
			SqlCommand sqlCommand = new SqlCommand($"select * from [_etblAttributeTypes] core {joins}" + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), sqlConnection);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			sqlDataAdapter.SelectCommand = sqlCommand;
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// The connection is not opened here, because SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards.
			sqlDataAdapter.Fill(dataTable);
			return dataTable;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			StringBuilder stringBuilder = new StringBuilder();
			// Field names are written once as columns and once as @parameters in the same order.
			// For writable fields cAttributeName and bActiveAttribute this gives "(cAttributeName,
			// bActiveAttribute) values (@cAttributeName, @bActiveAttribute)". The leading space or
			// comma keeps the lists valid without a trailing comma.
			stringBuilder.Append("insert into [_etblAttributeTypes] (\n");
			bool flag = true;
			string[] fieldNames = writableFields.FieldNames;
			foreach (string text in fieldNames)
			{
				if (flag)
				{
					stringBuilder.Append("\t ");
				}
				else
				{
					stringBuilder.Append("\t,");
				}
				stringBuilder.Append(text + "\n");
				flag = false;
			}
			stringBuilder.Append(")\nvalues (\n");
			flag = true;
			string[] fieldNames2 = writableFields.FieldNames;
			foreach (string text2 in fieldNames2)
			{
				if (flag)
				{
					stringBuilder.Append("\t @");
				}
				else
				{
					stringBuilder.Append("\t,@");
				}
				stringBuilder.Append(text2 + "\n");
				flag = false;
			}
			// scope_identity() returns the identity value created by this insert, which the method
			// then reads back as the new key.
			stringBuilder.Append(")\nselect scope_identity() ");
			sqlCommand.CommandText = stringBuilder.ToString();
			string[] fieldNames3 = writableFields.FieldNames;
			foreach (string text3 in fieldNames3)
			{
				// A DateTime equal to Defaults.NullDate is stored as SQL NULL rather than as that
				// sentinel date. All other values are bound unchanged.
				if (fields[text3] is DateTime && (DateTime)fields[text3] == Defaults.NullDate)
				{
					sqlCommand.Parameters.AddWithValue("@" + text3, DBNull.Value);
				}
				else
				{
					sqlCommand.Parameters.AddWithValue("@" + text3, fields[text3]);
				}
			}
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeTypes) cannot be inserted: database connection has not been initialised.");
			}
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new id is written into rawFields, so the key is set on this object after the row
			// is inserted.
			rawFields[IDATTRIBUTETYPE] = Convert.ToInt32(sqlCommand.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeTypes");
			// With no modified fields the method returns before any SQL is built or run.
			if (modifiedFields.Count == 0)
			{
				return;
			}
			SqlConnection sqlConnection = DatabaseContext.DBConnection;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("update [_etblAttributeTypes] set\n");
			bool flag = true;
			string[] fieldNames = modifiedFields.FieldNames;
			foreach (string text in fieldNames)
			{
				if (flag)
				{
					stringBuilder.Append("\t ");
				}
				else
				{
					stringBuilder.Append("\t,");
				}
				// Only the changed columns go into the set clause, for example "set cAttributeName
				// = @cAttributeName". The row is chosen by its key in the where clause below.
				stringBuilder.Append(text + " = @" + text + "\n");
				flag = false;
			}
			stringBuilder.Append("where ");
			stringBuilder.Append("idAttributeType = @idAttributeType\n");
			sqlCommand.CommandText = stringBuilder.ToString();
			string[] fieldNames2 = modifiedFields.FieldNames;
			foreach (string text2 in fieldNames2)
			{
				if (fields[text2] is DateTime && (DateTime)fields[text2] == Defaults.NullDate)
				{
					sqlCommand.Parameters.AddWithValue("@" + text2, DBNull.Value);
				}
				else
				{
					sqlCommand.Parameters.AddWithValue("@" + text2, fields[text2]);
				}
			}
			sqlCommand.Parameters.AddWithValue("@idAttributeType", fields[IDATTRIBUTETYPE]);
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			// In stream mode the command is only recorded, so the rows-affected check does not
			// run.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlCommand);
			}
			else if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("delete from [_etblAttributeTypes] where ");
			bool flag = true;
			string[] fieldNames = readOnlyFields.FieldNames;
			// Each read-only field becomes an equality test, and the tests are joined with "and".
			foreach (string text in fieldNames)
			{
				if (!flag)
				{
					stringBuilder.Append("\n\t and ");
				}
				stringBuilder.Append(text + " = @" + text + "\n");
				flag = false;
			}
			sqlCommand.CommandText = stringBuilder.ToString();
			string[] fieldNames2 = readOnlyFields.FieldNames;
			foreach (string text2 in fieldNames2)
			{
				sqlCommand.Parameters.AddWithValue("@" + text2, fields[text2]);
			}
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlCommand);
			}
			else if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idAttributeType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeTypes");
			SqlConnection sqlConnection = RecordWrapperBase.dbConn;
			SqlCommand sqlCommand = new SqlCommand("", sqlConnection);
			// This removes a row by key without loading it first. Like the instance Delete, it
			// throws if no row matched.
			sqlCommand.CommandText = "delete from [_etblAttributeTypes] \r\n\t\t\t\twhere idAttributeType = @idAttributeType ";
			sqlCommand.Parameters.AddWithValue("@idAttributeType", idAttributeType);
			if (sqlConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (sqlConnection.State == ConnectionState.Closed)
			{
				sqlConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			}
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlCommand);
			}
			else if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
	}
}
