/*
 * Moves one CrDiscMx row, made up of XPos, YPos and a Percentage value, between the database and a
 * field-managed object. Column names are constants, and the constructor declares each column with
 * a typed default that the property getters unbox. Loading always goes through Get(string),
 * reached from GetRecord or Get(int). GetID and List run select statements built from
 * caller-supplied SQL fragments against the table aliased core. Insert, Update and both Delete
 * methods write with parameterised commands on a shared connection, and each command joins
 * DatabaseContext.DBTransaction whenever one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for the CrDiscMx table.
	/// </summary>
	internal class DBCrDiscMx: RecordWrapperBase, ICacheable
	{
		#region Member declarations(read-only with default)
		/// <summary>
		/// Given to the base class as tableName. The SQL text in this class writes [CrDiscMx] out
		/// directly, so the two must be kept in step.
		/// </summary>
		public const string TABLENAME = "CrDiscMx";
		/// <summary>
		/// These names serve as keys into the field collections, as SQL column names, and, with "@"
		/// in front, as the parameter names built in Insert, Update and Delete.
		/// </summary>
		public const string IDCRDISCMX = "idCrDiscMx";
		public const string XPOS = "XPos";
		public const string YPOS = "YPos";
		public const string PERCENTAGE = "Percentage";
		public const string CRDISCMX_IBRANCHID = "CrDiscMx_iBranchID";
		public const string CRDISCMX_DCREATEDDATE = "CrDiscMx_dCreatedDate";
		public const string CRDISCMX_DMODIFIEDDATE = "CrDiscMx_dModifiedDate";
		public const string CRDISCMX_ICREATEDBRANCHID = "CrDiscMx_iCreatedBranchID";
		public const string CRDISCMX_IMODIFIEDBRANCHID = "CrDiscMx_iModifiedBranchID";
		public const string CRDISCMX_ICREATEDAGENTID = "CrDiscMx_iCreatedAgentID";
		public const string CRDISCMX_IMODIFIEDAGENTID = "CrDiscMx_iModifiedAgentID";
		#endregion Member declarations(read-only with default)

		/// <summary>
		/// Construct/initialise a new DBCrDiscMx
		/// </summary>
		public DBCrDiscMx()
		{
			// The default given to each Declare sets its runtime type, and the getters below cast
			// to exactly that type.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscMx");

			// PK 
					fieldManager.Declare(IDCRDISCMX, 0);
					// New fields with defaults 
					fieldManager.Declare(XPOS, 0);
					// The grid coordinates default to int 0, matching the (int) unboxing in the
					// XPos and YPos getters.
					fieldManager.Declare(YPOS, 0);
					// The default is 0d, not 0. The Percentage getter unboxes with (double), and a
					// boxed int would make that cast throw InvalidCastException.
					fieldManager.Declare(PERCENTAGE, 0d);
					fieldManager.Declare(CRDISCMX_IBRANCHID, 0);
					fieldManager.Declare(CRDISCMX_DCREATEDDATE, Defaults.NullDate);
					// NullDate defaults are written as DBNull by Insert and Update and returned in
					// place of DBNull by the date getters.
					fieldManager.Declare(CRDISCMX_DMODIFIEDDATE, Defaults.NullDate);
					fieldManager.Declare(CRDISCMX_ICREATEDBRANCHID, 0);
					fieldManager.Declare(CRDISCMX_IMODIFIEDBRANCHID, 0);
					fieldManager.Declare(CRDISCMX_ICREATEDAGENTID, 0);
					fieldManager.Declare(CRDISCMX_IMODIFIEDAGENTID, 0);
					// Auto-update fields
					fieldManager.Declare(IDCRDISCMX, 0, true);


			// The key is declared again above with the extra flag. The idCrDiscMx property and
			// Delete() go through readOnlyFields.
			tableName = TABLENAME;
			// Passed to the base class; nothing in this class reads branchIDFieldName.
			branchIDFieldName = CRDISCMX_IBRANCHID;
		}


		/// <summary>
		/// Returns an initialised RecordWrapper object. 
		/// This is the preffered method of getting a record.
		/// </summary>
		/// <returns>A DBCrDiscMx object with values corresponding
		/// to the supplied PK
		/// </returns>
		public static DBCrDiscMx GetRecord(int idCrDiscMx)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscMx from PK");

			// Key 0 is the default of an unsaved instance, so it is refused without a query. Any
			// other value is looked up, and the lookup throws if no row matches.
			if(idCrDiscMx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CrDiscMx with idCrDiscMx == 0");


			// A new instance is filled from the row, so the result never carries values from an
			// earlier object.
			DBCrDiscMx record = new DBCrDiscMx();
			record.Get(idCrDiscMx);

			return record;
		}

		/// <summary>
		/// Populates the field lists from the database.
		/// </summary>
		/// <param name="idCrDiscMx"></param>
		public override void Get(int idCrDiscMx) 
		{
			string criteria = null;

            // Formats the key as where-clause text. For key 7, Get(string) runs "select top 1 *
            // from [CrDiscMx] where idCrDiscMx = 7", plus whitespace.
            criteria = string.Format(@"
				idCrDiscMx = {0} 
			", idCrDiscMx);

			this.Get(criteria);
		}

		/// <summary>
		/// Populates the field lists from the database.
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The criteria string is appended straight after "where ", so it must be a bare
			// condition such as "XPos = 1 and YPos = 2". When several rows match, top 1 loads the
			// first one the server returns.
			SqlCommand cmd = new SqlCommand("select top 1 * from [CrDiscMx] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty condition would leave the statement ending in "where", so it is rejected
			// before the connection is used.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve CrDiscMx record without criteria");

			cmd.CommandText += criteria;

			// The connection is RecordWrapperBase's static one and is null until it has been set
			// up.
			if(conn == null) 
				throw new EvolutionDatabaseException("Record (CrDiscMx) cannot be retrieved: database connection has not been initialised.");

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			// A command run on a connection with a pending local transaction must be given that
			// transaction, or execution fails.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the top 1: at most one row is read.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before the throw, freeing the shared connection, because only
			// one reader may be open on it without MARS.
			if(reader.HasRows == false) 
			{
				reader.Close();
				// The trimmed criteria in the message shows which lookup failed, for example
				// "idCrDiscMx = 7".
				throw new EvolutionDatabaseException("CrDiscMx record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				// Moves onto the row, then readFields copies each column into the field
				// collections.
				reader.Read();
				this.readFields(reader);
			} 
			finally 
			{
				// The finally block releases the reader even if readFields throws, while the
				// connection stays open for later commands.
				reader.Close();
			}
		}


		/// <summary>
		/// Returns an idCrDiscMx for a given filter string.
		/// </summary>
		/// <param name="criteria">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <returns>returns -1 if there is no matching records</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes no joins and no order. A null criteria would throw when the other overload
			// reads its Length.
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Returns an idCrDiscMx for the corresponding filters. These filters have to be constructed with regard to the supplied joins. 
		/// to get the idCrDiscMx of a transaction from the customer, both table would need to be joined and filtered accordingly. 
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscMx ON CrDiscMx.idCrDiscMx = core.relevant_Key' for example.</param>
		/// <param name="filters">A string in the format of <code>"[Customer Title] in ('Mr', 'Mr')"</code></param>
		/// <param name="order">The ordering that decides which matching record is returned first.</param>
		/// <returns>returns -1 if there is no matching records</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// The table is aliased core, so filters and order name its columns as core.Column once
			// joins add other tables. A null joins contributes nothing, while a null filters or
			// order throws. Example: filters "XPos = 1 and YPos = 2" and order "" give "select top
			// 1 idCrDiscMx from [CrDiscMx] core where XPos = 1 and YPos = 2".
			SqlCommand cmd = new SqlCommand("select top 1 idCrDiscMx from [CrDiscMx] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty ) +
			(order.Length > 0 ?  " order by " + order : string.Empty),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");


			object result = null;

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// A null scalar means no row matched, and that becomes -1.
			result = cmd.ExecuteScalar();
			if(result == null) 
			{
				return -1;
			} 
			else 
			{
				return(int)result;
			}
		}


		/// <summary>
		/// Return a DataTable with of idCrDiscMxs for a given filter string.
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscMx ON CrDiscMx.idCrDiscMx = core.relevant_Key' for example.</param>
		/// <param name="filters">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <returns>An instance of a DataTable. The table is empty if no records were found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Omits the order by, so row order is left to the server.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Return a DataTable with of idCrDiscMxs for a given filter string.
		/// </summary>
		/// <param name="joins">One or more joins suppplied as 'JOIN CrDiscMx ON CrDiscMx.idCrDiscMx = core.relevant_Key' for example.</param>
		/// <param name="filters">The critera to use to restrict the returned records. For example <code>"[Customer Tittle] in ('Mr', 'Mr')"</code></param>
		/// <param name="order"></param>
		/// <returns>An instance of a DataTable. The table is empty if no records were found.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			// Has the same shape as GetID but selects every column. With joins, the columns of the
			// joined tables also appear in the DataTable.
			SqlCommand cmd = new SqlCommand("select * from [CrDiscMx] core " + joins +
							 (filters.Length > 0 ? " where " + filters : string.Empty ) +
							 (order.Length > 0 ?  " order by " + order : string.Empty),
				conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Fill opens a closed connection itself and closes it afterwards, which is why there
			// is no explicit Open here. An open connection is left open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// When no rows match, the DataTable has its columns but no rows.
			da.Fill(dt);

			return dt;
		}


		/// <summary>
		/// Inserts the current record and stores the new identity
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);


			StringBuilder nativeBuilder = new StringBuilder();
			// Two passes over writableFields.FieldNames build the column list and then the
			// parameter list. Both walk the same collection in the same order, so each column
			// lines up with its parameter.
			nativeBuilder.Append("insert into [CrDiscMx] (\n");

			bool first = true;
			// For writable fields XPos, YPos and Percentage the text reads "insert into [CrDiscMx]
			// ( XPos ,YPos ,Percentage ) values ( @XPos ,@YPos ,@Percentage ) select
			// scope_identity()", separated by tabs and line breaks.
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Only the first item is written without a comma, so the list never ends with a
				// trailing comma.
				if(first)
					nativeBuilder.Append("\t ");
				else
					nativeBuilder.Append("\t,");	
		
				nativeBuilder.Append(fieldName + "\n");
				first = false;
			}

			nativeBuilder.Append(")\nvalues (\n");

			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					nativeBuilder.Append("\t @");
				else
					nativeBuilder.Append("\t,@");	
		
				nativeBuilder.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity() returns the identity from this insert in this scope, so identity
			// values produced by triggers on other tables do not replace it.
			nativeBuilder.Append(")\nselect scope_identity() ");

			cmd.CommandText = nativeBuilder.ToString();


			// Handling inserting null date time variables: 
			foreach(string fieldName in writableFields.FieldNames)
			{
				// The values come from fields. A DateTime equal to Defaults.NullDate becomes
				// DBNull, so SQL NULL is stored rather than that date.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}


			
			// This check comes after the command is built, so a missing connection surfaces only
			// at this point.
			if(conn == null) 
				throw new EvolutionDatabaseException("Record (CrDiscMx) cannot be inserted: database connection has not been initialised.");

			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The identity comes back as a decimal and is converted with Convert.ToInt32. The
			// resulting key is stored in rawFields.
			rawFields[IDCRDISCMX] = Convert.ToInt32(cmd.ExecuteScalar());

		}

		
		/// <summary>
		/// Update the target record against the currently
		/// available values
		/// in the DBCrDiscMx
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CrDiscMx");

			// With no modified fields, no SQL runs at all, so the zero-row error cannot occur.
			if(modifiedFields.Count == 0) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			

			StringBuilder nativeBuilder = new StringBuilder();
			nativeBuilder.Append("update [CrDiscMx] set\n");

			bool first = true;
			// The set list holds only changed columns. Changing only Percentage gives "update
			// [CrDiscMx] set Percentage = @Percentage where idCrDiscMx = @idCrDiscMx".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					nativeBuilder.Append("\t ");
				else
					nativeBuilder.Append("\t,");	
		
				nativeBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			nativeBuilder.Append("where ");
                
			nativeBuilder.Append("idCrDiscMx = @idCrDiscMx\n");

			cmd.CommandText = nativeBuilder.ToString();


			
			// Handling writing null date time variables: 
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// The changed columns get the same NullDate-to-DBNull mapping as Insert.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			
			// Where fields: 
			cmd.Parameters.AddWithValue("@" + "idCrDiscMx", fields[IDCRDISCMX]);

			// The where parameter added just above uses the current key value from fields.
			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			// With OutputSqlToStream set, the command goes to Defaults.AddCommandToStream instead
			// of being run, and no row count is checked.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					// Zero affected rows means no row had this key, and this is reported as an
					// error rather than ignored.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Delete the target record
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder nativeBuilder = new StringBuilder();
			// Each readOnlyFields entry adds an equality test, joined with "and". With only the
			// key the text is "delete from [CrDiscMx] where idCrDiscMx = @idCrDiscMx".
			nativeBuilder.Append("delete from [CrDiscMx] where ");

			bool first = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first) 
					nativeBuilder.Append("\n\t and ");

				nativeBuilder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText = nativeBuilder.ToString();

			// The parameter names come from readOnlyFields and the values from fields.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A streamed command is not run. Otherwise a delete that removes no rows throws.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		/// <summary>
		/// Delete the record with the supplied PK.
		/// DOES NOT REQUIRE THE RECORD TO HAVE BEEN INSTANTIALISED.
		/// </summary>
		/// <param name="idCrDiscMx"></param>
		[DebuggerStepThrough]
		public static void Delete(int idCrDiscMx) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscMx");

			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Deletes by key alone through a parameter, so no loaded instance is needed.
			cmd.CommandText =
				@"delete from [CrDiscMx] 
				where idCrDiscMx = @idCrDiscMx ";
			cmd.Parameters.AddWithValue("@idCrDiscMx", idCrDiscMx);

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			
			// Open the connection if it is closed:
			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming diversion and zero-row error as the instance Delete.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#region Properties

		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {yes}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int idCrDiscMx
		{
			get
			{
				// The key is read and written through readOnlyFields, unlike the other properties,
				// which use fields.
				return(int)readOnlyFields[IDCRDISCMX];
			}
			set
			{
								readOnlyFields[IDCRDISCMX] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int XPos
		{
			get
			{
				// XPos and YPos accept any int; neither setter checks the range.
				return(int)fields[XPOS];
			}
			set
			{
								fields[XPOS] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int YPos
		{
			get
			{
				return(int)fields[YPOS];
			}
			set
			{
								fields[YPOS] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public double Percentage
		{
			get
			{
				// Unboxes as double, which works only because the column was declared with 0d.
				return(double)fields[PERCENTAGE];
			}
			set
			{
								// Any double is stored as given, including negative values;
								// nothing here checks the range.
								fields[PERCENTAGE] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscMx_iBranchID
		{
			get
			{
				// The branch ID has a setter, unlike the created and modified branch and agent IDs
				// further down.
				return(int)fields[CRDISCMX_IBRANCHID];
			}
			set
			{
								fields[CRDISCMX_IBRANCHID] = value;
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {yes}
		/// Related to: 
		/// </summary>
		public DateTime CrDiscMx_dCreatedDate
		{
			get
			{
			// DBNull is returned as Defaults.NullDate, so callers always receive a DateTime. This
			// mirrors the mapping Insert and Update apply when writing.
			if(fields[CRDISCMX_DCREATEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[CRDISCMX_DCREATEDDATE];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {yes}
		/// Related to: 
		/// </summary>
		public DateTime CrDiscMx_dModifiedDate
		{
			get
			{
			// Handles DBNull the same way as the created date.
			if(fields[CRDISCMX_DMODIFIEDDATE] == DBNull.Value)
				return Defaults.NullDate;
			else
				return (DateTime)fields[CRDISCMX_DMODIFIEDDATE];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscMx_iCreatedBranchID
		{
			get
			{
				// There is no setter, so this value can only be read through this class.
				return(int)fields[CRDISCMX_ICREATEDBRANCHID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscMx_iModifiedBranchID
		{
			get
			{
				return(int)fields[CRDISCMX_IMODIFIEDBRANCHID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscMx_iCreatedAgentID
		{
			get
			{
				return(int)fields[CRDISCMX_ICREATEDAGENTID];
			}
		}
		/// <summary> 
		/// Wraps the field in DBCrDiscMx.
		/// 
		/// Primary key: {no}
		/// Auto-update: {no}
		/// Related to: 
		/// </summary>
		public int CrDiscMx_iModifiedAgentID
		{
			get
			{
				return(int)fields[CRDISCMX_IMODIFIEDAGENTID];
			}
		}
		#endregion
		#region IEvolutionWrapper Members

		/// <summary>
		/// Clones the DBCrDiscMx object.
		/// </summary>
		/// <returns>The cloned DBCrDiscMx.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy first shares this object's
			// fieldManager.
			DBCrDiscMx clonedDBDBCrDiscMx = this.MemberwiseClone() as DBCrDiscMx;

			// The shared manager is swapped for a cloned one, and mapFieldManager is then run on
			// the copy, so the copy and the original stop holding the same manager instance.
			clonedDBDBCrDiscMx.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clonedDBDBCrDiscMx.mapFieldManager();

			return clonedDBDBCrDiscMx;
		}
		#endregion
	}


}
