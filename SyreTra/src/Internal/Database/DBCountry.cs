/*
 * Maps one row of the _rtblCountry table, whose script sits just below, onto an object and reads
 * and writes it through SQL Server. The constructor declares every column in fieldManager using
 * the name constants near the end of the class. GetRecord and Get fill those fields from one row,
 * and Insert, Update and Delete turn the base class's field lists into parameterised SQL. The
 * static GetID, List and Delete(int) work on the table directly. Each command attaches
 * DatabaseContext.DBTransaction when one is active and applies
 * DatabaseContext.DefaultCommandTimeout, and the ones that execute directly open the connection if
 * it is closed.
 */
using System;

namespace SyreTra.Internal.Database
{
	#region Table Definition
	/*
CREATE TABLE [dbo].[_rtblCountry](
	[idCountry] [int] IDENTITY(1,1) NOT NULL,
	[cCountryName] [varchar](30) NULL,
	[_rtblCountry_iBranchID] [int] NOT NULL,
	[_rtblCountry_dCreatedDate] [datetime] NULL,
	[_rtblCountry_dModifiedDate] [datetime] NULL,
	[_rtblCountry_iCreatedBranchID] [int] NOT NULL,
	[_rtblCountry_iModifiedBranchID] [int] NOT NULL,
	[_rtblCountry_iCreatedAgentID] [int] NOT NULL,
	[_rtblCountry_iModifiedAgentID] [int] NOT NULL,
 CONSTRAINT [_rtblCountry_PK] PRIMARY KEY NONCLUSTERED 
(
	[idCountry] ASC
) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT ((0)) FOR [_rtblCountry_iBranchID]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT (NULL) FOR [_rtblCountry_dCreatedDate]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT (NULL) FOR [_rtblCountry_dModifiedDate]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT ((0)) FOR [_rtblCountry_iCreatedBranchID]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT ((0)) FOR [_rtblCountry_iModifiedBranchID]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT ((0)) FOR [_rtblCountry_iCreatedAgentID]

ALTER TABLE [dbo].[_rtblCountry] ADD  DEFAULT ((0)) FOR [_rtblCountry_iModifiedAgentID]

	*/
	#endregion

	internal class DBCountry : RecordWrapperBase, ICacheable
	{
		#region Class Construction

		/// <summary>
		/// Starts each column at zero, an empty string or Defaults.NullDate. Insert and Update send
		/// that date marker to the nullable datetime columns as NULL.
		/// </summary>
		public DBCountry()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Country");

			fieldManager.Declare(IDCOUNTRY, 0);
			fieldManager.Declare(CCOUNTRYNAME, string.Empty);
			fieldManager.Declare(_RTBLCOUNTRY_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOUNTRY_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOUNTRY_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCOUNTRY_IMODIFIEDAGENTID, 0);
			// idCountry is declared again with a third argument of true. The idCountry property
			// goes through readOnlyFields, and the instance Delete takes its where columns from
			// that list.
			fieldManager.Declare(IDCOUNTRY, 0, true);

			// Passes the table name and the branch column to the base class through tableName and
			// branchIDFieldName.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLCOUNTRY_IBRANCHID;
		}

		/// <summary>
		/// Factory method to retrieve records.
		/// </summary>
		public static DBCountry GetRecord(int idCountry)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Country from PK");

			// A zero key throws at once, because zero is the id every new record is declared with.
			// Other values, negative ones included, reach Get, which throws when no row matches.
			if (idCountry == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Country with idCountry == 0");

			DBCountry dbrecord = new DBCountry();
			dbrecord.Get(idCountry);
			return dbrecord;
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Wraps the key in a where condition and calls Get(string). For 12, the criteria read
		/// idCountry = 12 inside the whitespace of the verbatim string, and that whitespace is
		/// trimmed from the not-found message.
		/// </summary>
		public override void Get(int idCountry)
		{
			string where = null;
			where = string.Format(@"
				idCountry = {0} 
			", idCountry);

			Get(where);
		}


		/// <summary>
		/// criteria are appended straight after where, so they must form a whole SQL condition on
		/// _rtblCountry columns. Only the first returned row is copied into the fields.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCountry");

			System.Data.SqlClient.SqlConnection	sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand		sqlComm = new System.Data.SqlClient.SqlCommand("select top 1 * from [_rtblCountry] where ", sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throw here, before the connection is opened or any command is
			// sent.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblCountry record without criteria");
			
			sqlComm.CommandText += criteria;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record (_rtblCountry) cannot be retrieved: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks for no more than one row, in line with the top 1 in the query text.
			System.Data.SqlClient.SqlDataReader dr = sqlComm.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			// The reader is closed before the not-found exception so that the shared connection
			// does not still hold an open reader for its next command.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException(@"Country record with '{0}' was not found.", criteria.Trim());
			}
            
			// The finally block closes the reader even if readFields fails while reading the row.
			try
			{
				dr.Read();
				this.readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Overload variant without joins or order.
		/// </summary>
		/// <param name="criteria">Criteria for your filter expression</param>
		/// <returns>The value of the primary key of your _rtblCountry record.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Passes empty joins and an empty order, so only the filter shapes the query.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the id of a specific _rtblCountry record.
		/// </summary>
		/// <param name="joins">Joins to include.</param>
		/// <param name="filters">Filters to apply.</param>
		/// <param name="order">Order to return the ID.</param>
		/// <returns>The value of the primary key of your _rtblCountry record.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCountry");

			System.Data.SqlClient.SqlConnection	sqlConn = RecordWrapperBase.dbConn;
			// Joins are appended right after the core alias and must bring their own join
			// keywords. The where and order by keywords appear only when filters or order is
			// non-empty. For example, empty joins, the filter cCountryName = 'X' and an empty
			// order give select top 1 idCountry from [_rtblCountry] core  where cCountryName =
			// 'X'. filters and order must be non-null because their Length is read.
			System.Data.SqlClient.SqlCommand		sqlComm = new System.Data.SqlClient.SqlCommand("select top 1 idCountry from [_rtblCountry] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object idCountry = null;
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			// No matching row makes ExecuteScalar return null, which is turned into -1. Otherwise
			// the first row's int key is unboxed and returned.
			idCountry = sqlComm.ExecuteScalar();
			if(idCountry == null)
				return -1;
			return (int)idCountry;
		}

		/// <summary>
		/// Overload variant without order.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// Supplies an empty order, so the rows come back without an order by clause.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns the list of _rtblCountry records.
		/// </summary>
		/// <param name="joins">Joins to include.</param>
		/// <param name="filters">Filters to apply.</param>
		/// <param name="order">Order to return the records.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCountry");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			// Follows the same joins, filters and order rules as GetID, but selects all columns
			// and returns every matching row.
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("select * from [_rtblCountry] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable ds = new System.Data.DataTable();

			sda.SelectCommand = sqlComm;
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection for the fill and closes it again
			// afterwards, so there is no explicit Open call here.
			sda.Fill(ds);
			return ds;
		}

		/// <summary>
		/// Inserts a new record into the datastore.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		///		<list type="alphabetical">
		///			<item>
		///				Database connection has not been initialised.
		///			</item>
		///		</list>
		///	</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCountry");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			// The column names and the @ parameters are both taken from writableFields in the same
			// order, so they pair up one to one. For writable fields cCountryName and
			// _rtblCountry_iBranchID, the text reads insert into [_rtblCountry] ( cCountryName
			// ,_rtblCountry_iBranchID ) values ( @cCountryName ,@_rtblCountry_iBranchID ).
			sqlCommand.Append("insert into [_rtblCountry] (\n");

			// first leaves the comma off the first name only. It is set back to true before the
			// values list is built.
			bool first = true;
			foreach(string fieldName in this.writableFields.FieldNames)
			{
				if(first)
					sqlCommand.Append("\t ");
				else
					sqlCommand.Append("\t,");

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}

			sqlCommand.Append(")\nvalues (\n");

			first = true;
			foreach(string fieldName in this.writableFields.FieldNames)
			{
				if(first)
					sqlCommand.Append("\t @");
				else
					sqlCommand.Append("\t,@");

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}

			// Appending select scope_identity() makes the single ExecuteScalar call return the
			// identity value created by this insert.
			sqlCommand.Append(")\nselect scope_identity() ");
			sqlComm.CommandText = sqlCommand.ToString();

			foreach(string fieldName in this.writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate go to the database as DBNull, so the nullable
				// column stores NULL. Every other value is bound unchanged.
				if(this.fields[fieldName] is System.DateTime && (System.DateTime)this.fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record (_rtblCountry) cannot be inserted: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() yields a decimal, which is why Convert.ToInt32 is used. The new key
			// is written into rawFields rather than through the idCountry property.
			this.rawFields[IDCOUNTRY] = Convert.ToInt32(sqlComm.ExecuteScalar());
		}

		/// <summary>
		/// Updates the record to the datastore.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		///		<list type="alphabetical">
		///			<item>
		///				Database connection has not been initialised.
		///			</item>
		///			<item>
		///				No records affected: the original record has probably been removed.
		///			</item>
		///		</list>
		///	</exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCountry");

			// Returns without building a command when no field has been modified since the record
			// was loaded or created.
			if(this.modifiedFields.Count == 0)
				return;

			System.Data.SqlClient.SqlConnection sqlConn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			sqlCommand.Append("update [_rtblCountry] set\n");

 			bool first = true;
			// Only the modified fields are written, so untouched columns keep their stored values.
			// With only cCountryName changed, the statement reads update [_rtblCountry] set
			// cCountryName = @cCountryName where idCountry = @idCountry.
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					sqlCommand.Append("\t ");
				else
					sqlCommand.Append("\t,");

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			sqlCommand.Append("where ");
			sqlCommand.Append("idCountry = @idCountry\n");

			sqlComm.CommandText = sqlCommand.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(this.fields[fieldName] is System.DateTime && (System.DateTime)this.fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// The row is located by the key value currently held in fields.
			sqlComm.Parameters.AddWithValue("@idCountry", this.fields[IDCOUNTRY]);

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();

			// If Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and not executed, so no row count is checked. When the
			// command does run, zero affected rows means the key no longer exists, and an
			// exception is thrown.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else
				if( sqlComm.ExecuteNonQuery() == 0 )
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes an existing record from the datastore.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		///		<list type="alphabetical">
		///			<item>
		///				Database connection has not been initialised.
		///			</item>
		///			<item>
		///				No records affected: the original record has probably been removed.
		///			</item>
		/// </list>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCountry");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			// Each readOnlyFields entry becomes a name = @name test, and the tests are joined with
			// and. With only idCountry in that list, the statement reads delete from
			// [_rtblCountry] where idCountry = @idCountry.
			sqlCommand.Append("delete from [_rtblCountry] where ");

			bool first = true;
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{
				if(!first)
					sqlCommand.Append("\n\t and ");

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
 
			sqlComm.CommandText = sqlCommand.ToString();

			// Values are bound from fields under the same names used in the where clause above.
			foreach(string fieldName in this.readOnlyFields.FieldNames)
				sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Executes the delete, or streams it instead, following the same rule as Update.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else
				if( sqlComm.ExecuteNonQuery() == 0 )
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes an existing record from the datastore.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		///		<list type="alphabetical">
		///			<item>
		///				Database connection has not been initialised.
		///			</item>
		///			<item>
		///				No records affected: the original record has probably been removed.
		///			</item>
		/// </list>
		/// </exception>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int idCountry)
		{
			// Removes a row by key without loading the record. The key is bound as a parameter,
			// and a row count of zero throws unless commands are being sent to the stream.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCountry");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);

			sqlComm.CommandText = @"delete from [_rtblCountry] 
				where idCountry = @idCountry ";

			sqlComm.Parameters.AddWithValue("@idCountry", idCountry);

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else
				if( sqlComm.ExecuteNonQuery() == 0 )
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

		#region Class Properties

		/// <summary>
		/// The key lives in readOnlyFields rather than fields, and is unboxed to int on read.
		/// </summary>
		public int	idCountry
		{
			get
			{
				return (int)readOnlyFields[IDCOUNTRY];
			}
			set
			{
				readOnlyFields[IDCOUNTRY] = value;
			}
		}

		/// <summary>
		/// Null becomes an empty string. A value longer than 30 characters, the varchar(30) width
		/// of the column, throws before the field changes, so exactly 30 characters is the longest
		/// value accepted.
		/// </summary>
		public string cCountryName
		{
			get
			{
				return (string)fields[CCOUNTRYNAME];
			}
			set
			{
				if(value == null)
					fields[CCOUNTRYNAME] = string.Empty;
				else
				{
					if(value.Length > 30)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCountryName' in table '_rtblCountry' accepts a maximum character length of 30.");

					fields[CCOUNTRYNAME] = value;
				}
			}
		}

		/// <summary>
		/// The branch column named to the base class in the constructor; unlike the audit columns
		/// below, it has a setter.
		/// </summary>
		public int _rtblCountry_iBranchID
		{
			get
			{
				return (int)fields[_RTBLCOUNTRY_IBRANCHID];
			}
			set
			{
				fields[_RTBLCOUNTRY_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// DBNull from the table is returned as Defaults.NullDate, the marker that Insert and
		/// Update map back to NULL, so callers never see DBNull here.
		/// </summary>
		public DateTime _rtblCountry_dCreatedDate
		{
			get
			{
				if(fields[_RTBLCOUNTRY_DCREATEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLCOUNTRY_DCREATEDDATE];
			}
		}

		public DateTime _rtblCountry_dModifiedDate
		{
			get
			{
				if(fields[_RTBLCOUNTRY_DMODIFIEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLCOUNTRY_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent columns are read-only here, and each getter
		/// unboxes an int from fields.
		/// </summary>
		public int _rtblCountry_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RTBLCOUNTRY_ICREATEDBRANCHID];
			}
		}

		public int _rtblCountry_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RTBLCOUNTRY_IMODIFIEDBRANCHID];
			}
		}

		public int _rtblCountry_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RTBLCOUNTRY_ICREATEDAGENTID];
			}
		}

		public int _rtblCountry_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RTBLCOUNTRY_IMODIFIEDAGENTID];
			}
		}


		#endregion

		#region Private member variable declarations and fieldNames

		/// <summary>
		/// The table name is used in every SQL text in this class. The column constants that follow
		/// serve both as field keys and as SQL identifiers, so each must match the script exactly.
		/// </summary>
		public const string TABLENAME = "_rtblCountry";
		
		public const string IDCOUNTRY = "idCountry";
		public const string CCOUNTRYNAME = "cCountryName";
		public const string _RTBLCOUNTRY_IBRANCHID = "_rtblCountry_iBranchID";
		public const string _RTBLCOUNTRY_DCREATEDDATE = "_rtblCountry_dCreatedDate";
		public const string _RTBLCOUNTRY_DMODIFIEDDATE = "_rtblCountry_dModifiedDate";
		public const string _RTBLCOUNTRY_ICREATEDBRANCHID = "_rtblCountry_iCreatedBranchID";
		public const string _RTBLCOUNTRY_IMODIFIEDBRANCHID = "_rtblCountry_iModifiedBranchID";
		public const string _RTBLCOUNTRY_ICREATEDAGENTID = "_rtblCountry_iCreatedAgentID";
		public const string _RTBLCOUNTRY_IMODIFIEDAGENTID = "_rtblCountry_iModifiedAgentID";
		#endregion

		#region ICacheable Members

		/// <summary>
		/// A memberwise copy would share this record's fieldManager object. The clone therefore
		/// receives a copy of the manager, and only after that is mapFieldManager called on the
		/// clone.
		/// </summary>
		public override object Clone()
		{
			DBCountry clone = this.MemberwiseClone() as DBCountry;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
