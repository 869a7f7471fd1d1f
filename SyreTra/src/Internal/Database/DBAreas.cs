/*
 * Maps one row of the Areas table, whose script sits just below, onto an object and moves it to
 * and from SQL Server. The constructor registers each column with fieldManager under the name
 * constants near the end of the class. GetRecord and Get load one row into those fields, and
 * Insert, Update and Delete build parameterised SQL from the base class's field lists. The static
 * GetID, List and Delete(int) query or change the table without an instance. Every command joins
 * DatabaseContext.DBTransaction when one is set and uses DatabaseContext.DefaultCommandTimeout,
 * and those that run directly open the connection first if it is closed.
 */
using System;

namespace SyreTra.Internal.Database
{
	#region Table Definition
	/*
CREATE TABLE [dbo].[Areas](
	[idAreas] [int] IDENTITY(1,1) NOT NULL,
	[Code] [varchar](10) NULL,
	[Description] [varchar](30) NULL,
	[Areas_iBranchID] [int] NOT NULL,
	[Areas_dCreatedDate] [datetime] NULL,
	[Areas_dModifiedDate] [datetime] NULL,
	[Areas_iCreatedBranchID] [int] NOT NULL,
	[Areas_iModifiedBranchID] [int] NOT NULL,
	[Areas_iCreatedAgentID] [int] NOT NULL,
	[Areas_iModifiedAgentID] [int] NOT NULL,
 CONSTRAINT [Areas_PK] PRIMARY KEY NONCLUSTERED 
(
	[idAreas] ASC
) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT ((0)) FOR [Areas_iBranchID]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT (NULL) FOR [Areas_dCreatedDate]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT (NULL) FOR [Areas_dModifiedDate]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT ((0)) FOR [Areas_iCreatedBranchID]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT ((0)) FOR [Areas_iModifiedBranchID]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT ((0)) FOR [Areas_iCreatedAgentID]

ALTER TABLE [dbo].[Areas] ADD  DEFAULT ((0)) FOR [Areas_iModifiedAgentID]

	*/
	#endregion

	internal class DBAreas : RecordWrapperBase, ICacheable
	{
		#region Class Construction

		/// <summary>
		/// Declares every column with its starting value: zero for ints, an empty string for text,
		/// and Defaults.NullDate for dates. Insert and Update turn that date marker into database
		/// NULL, which matches the nullable datetime columns in the script.
		/// </summary>
		public DBAreas()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Areas");

			fieldManager.Declare(IDAREAS, 0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(AREAS_IBRANCHID, 0);
			fieldManager.Declare(AREAS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(AREAS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(AREAS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(AREAS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(AREAS_ICREATEDAGENTID, 0);
			fieldManager.Declare(AREAS_IMODIFIEDAGENTID, 0);
			// idAreas is declared a second time with a third argument of true. The idAreas
			// property reads and writes it through readOnlyFields, and the instance Delete builds
			// its where clause from that same list.
			fieldManager.Declare(IDAREAS, 0, true);

			// Hands the table name and its branch column to the base class, which keeps them in
			// tableName and branchIDFieldName.
			tableName = TABLENAME;
			branchIDFieldName = AREAS_IBRANCHID;
		}

		/// <summary>
		/// Factory method to retrieve records.
		/// </summary>
		public static DBAreas GetRecord(int idAreas)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Areas from PK");

			// Zero is rejected before any query because it is the declared default id of a new
			// record. Any other value, negative ones included, goes on to Get, which throws if no
			// row has that key.
			if (idAreas == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Areas with idAreas == 0");

			DBAreas dbrecord = new DBAreas();
			dbrecord.Get(idAreas);
			return dbrecord;
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Formats the key into a where condition and delegates to Get(string). For 7, the criteria
		/// become idAreas = 7 wrapped in the newlines and tabs of the verbatim string, and the
		/// not-found message trims that whitespace away.
		/// </summary>
		public override void Get(int idAreas)
		{
			string where = null;
			where = string.Format(@"
				idAreas = {0} 
			", idAreas);

			Get(where);
		}


		/// <summary>
		/// Appends criteria directly after the where keyword, so the caller must pass a complete
		/// SQL condition in the column names of Areas. Only the first row returned is read into the
		/// fields.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Areas");

			System.Data.SqlClient.SqlConnection	sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand		sqlComm = new System.Data.SqlClient.SqlCommand("select top 1 * from [Areas] where ", sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throw here, before the connection is opened or any command is
			// sent.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve Areas record without criteria");
			
			sqlComm.CommandText += criteria;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record (Areas) cannot be retrieved: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks the provider for at most one row, which agrees with the top 1 in the
			// query text.
			System.Data.SqlClient.SqlDataReader dr = sqlComm.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			// The reader is closed before throwing so that the shared connection is not left
			// holding an open reader when the next command runs.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException(@"Areas record with '{0}' was not found.", criteria.Trim());
			}
            
			// The finally block closes the reader even when readFields throws while copying the
			// row into the fields.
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
		/// <returns>The value of the primary key of your Areas record.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Passes empty joins and an empty order, so the query becomes a plain filtered select
			// of the key.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the id of a specific Areas record.
		/// </summary>
		/// <param name="joins">Joins to include.</param>
		/// <param name="filters">Filters to apply.</param>
		/// <param name="order">Order to return the ID.</param>
		/// <returns>The value of the primary key of your Areas record.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Areas");

			System.Data.SqlClient.SqlConnection	sqlConn = RecordWrapperBase.dbConn;
			// Joins follow the core alias directly and must carry their own join keywords. A where
			// clause is added only when filters is non-empty, and order by only when order is
			// non-empty. For example, empty joins, the filter Code = 'N' and an empty order give
			// select top 1 idAreas from [Areas] core  where Code = 'N'. Filters and order are read
			// through Length, so they must not be null.
			System.Data.SqlClient.SqlCommand		sqlComm = new System.Data.SqlClient.SqlCommand("select top 1 idAreas from [Areas] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object idAreas = null;
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar gives null when no row matches, and this method reports that case as
			// -1. Otherwise the boxed int key of the first row is unboxed and returned.
			idAreas = sqlComm.ExecuteScalar();
			if(idAreas == null)
				return -1;
			return (int)idAreas;
		}

		/// <summary>
		/// Overload variant without order.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// Delegates with an empty order, so no order by clause is appended to the query.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns the list of Areas records.
		/// </summary>
		/// <param name="joins">Joins to include.</param>
		/// <param name="filters">Filters to apply.</param>
		/// <param name="order">Order to return the records.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Areas");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			// Uses the same rules for joins, filters and order as GetID, but selects every column
			// and returns every matching row rather than only the first key.
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("select * from [Areas] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable ds = new System.Data.DataTable();

			sda.SelectCommand = sqlComm;
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens the connection itself when it is closed and closes it
			// again afterwards, so this method has no explicit Open call.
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Areas");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			// The column list and the values list are built from the same writableFields sequence,
			// so each column lines up with its @ parameter. For writable fields Code and
			// Description, the text reads insert into [Areas] ( Code ,Description ) values ( @Code
			// ,@Description ), with newlines and tabs between the parts.
			sqlCommand.Append("insert into [Areas] (\n");

			// first suppresses the leading comma for the first name only. It is reset before the
			// values loop so that list starts the same way.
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

			// scope_identity() returns the identity value that this insert generated in the
			// current scope. The same ExecuteScalar call therefore both inserts the row and reads
			// back its new key.
			sqlCommand.Append(")\nselect scope_identity() ");
			sqlComm.CommandText = sqlCommand.ToString();

			foreach(string fieldName in this.writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate marks an unset date, so it is sent as
				// DBNull and the nullable column stores NULL. Every other value, dates included,
				// is passed unchanged.
				if(this.fields[fieldName] is System.DateTime && (System.DateTime)this.fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record (Areas) cannot be inserted: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// direct cast. The new key is written into rawFields, not through the idAreas
			// property.
			this.rawFields[IDAREAS] = Convert.ToInt32(sqlComm.ExecuteScalar());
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Areas");

			// When no field has changed, the method returns before any command is built or sent to
			// the database.
			if(this.modifiedFields.Count == 0)
				return;

			System.Data.SqlClient.SqlConnection sqlConn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			sqlCommand.Append("update [Areas] set\n");

 			bool first = true;
			// Only modified fields appear in the set list, so unchanged columns keep their stored
			// values. With only Code changed, the statement reads update [Areas] set Code = @Code
			// where idAreas = @idAreas.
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
			sqlCommand.Append("idAreas = @idAreas\n");

			sqlComm.CommandText = sqlCommand.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(this.fields[fieldName] is System.DateTime && (System.DateTime)this.fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// The where clause matches the key value currently held in fields. Changing that value
			// before calling Update therefore targets a different row.
			sqlComm.Parameters.AddWithValue("@idAreas", this.fields[IDAREAS]);

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();

			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream instead of running. In that mode the zero-rows check is
			// skipped. Otherwise, zero affected rows means no row had this key, and an exception
			// is thrown rather than the call returning quietly.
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
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Areas");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);
			System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();

			// Every entry of readOnlyFields becomes an equality test, and the tests are joined
			// with and. With idAreas as the only entry, the statement reads delete from [Areas]
			// where idAreas = @idAreas.
			sqlCommand.Append("delete from [Areas] where ");

			bool first = true;
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{
				if(!first)
					sqlCommand.Append("\n\t and ");

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
 
			sqlComm.CommandText = sqlCommand.ToString();

			// Parameter values are read from fields, using the same names that formed the where
			// clause above.
			foreach(string fieldName in this.readOnlyFields.FieldNames)
				sqlComm.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);

			if(sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open();
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Runs the delete or sends it to the output stream, following the same rules as
			// Update.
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
		public static void Delete(int idAreas)
		{
			// Deletes by key without loading the record first. The key is bound as a parameter
			// rather than formatted into the text, and a missing row raises the no-records
			// exception unless commands are being sent to the stream.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Areas");

			System.Data.SqlClient.SqlConnection sqlConn = dbConn;
			System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand("", sqlConn);

			sqlComm.CommandText = @"delete from [Areas] 
				where idAreas = @idAreas ";

			sqlComm.Parameters.AddWithValue("@idAreas", idAreas);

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
		/// Unlike the other properties, the key is held in readOnlyFields; the getter unboxes it to
		/// int.
		/// </summary>
		public int	idAreas
		{
			get
			{
				return (int)readOnlyFields[IDAREAS];
			}
			set
			{
				readOnlyFields[IDAREAS] = value;
			}
		}

		/// <summary>
		/// A null value is stored as an empty string. A value longer than 10 characters, the
		/// varchar(10) width of the column, throws before the field changes, while a value of
		/// exactly 10 characters is accepted.
		/// </summary>
		public string Code
		{
			get
			{
				return (string)fields[CODE];
			}
			set
			{
				if(value == null)
					fields[CODE] = string.Empty;
				else
				{
					if(value.Length > 10)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'Areas' accepts a maximum character length of 10.");

					fields[CODE] = value;
				}
			}
		}

		/// <summary>
		/// Applies the same rules as Code, but with the 30-character width of the Description
		/// column, so a 31-character value throws.
		/// </summary>
		public string Description
		{
			get
			{
				return (string)fields[DESCRIPTION];
			}
			set
			{
				if(value == null)
					fields[DESCRIPTION] = string.Empty;
				else
				{
					if(value.Length > 30)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'Areas' accepts a maximum character length of 30.");

					fields[DESCRIPTION] = value;
				}
			}
		}

		/// <summary>
		/// The branch column named to the base class in the constructor. Unlike the audit columns
		/// below, it can be set.
		/// </summary>
		public int Areas_iBranchID
		{
			get
			{
				return (int)fields[AREAS_IBRANCHID];
			}
			set
			{
				fields[AREAS_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// A DBNull read from the table is returned as Defaults.NullDate, the same marker that
		/// Insert and Update turn back into NULL, so callers never receive DBNull from this getter.
		/// </summary>
		public DateTime Areas_dCreatedDate
		{
			get
			{
				if(fields[AREAS_DCREATEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[AREAS_DCREATEDDATE];
			}
		}

		public DateTime Areas_dModifiedDate
		{
			get
			{
				if(fields[AREAS_DMODIFIEDDATE] == (object)DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[AREAS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent columns have getters only, and each one
		/// unboxes its value from fields as an int.
		/// </summary>
		public int Areas_iCreatedBranchID
		{
			get
			{
				return (int)fields[AREAS_ICREATEDBRANCHID];
			}
		}

		public int Areas_iModifiedBranchID
		{
			get
			{
				return (int)fields[AREAS_IMODIFIEDBRANCHID];
			}
		}

		public int Areas_iCreatedAgentID
		{
			get
			{
				return (int)fields[AREAS_ICREATEDAGENTID];
			}
		}

		public int Areas_iModifiedAgentID
		{
			get
			{
				return (int)fields[AREAS_IMODIFIEDAGENTID];
			}
		}


		#endregion

		#region Private member variable declarations and fieldNames

		/// <summary>
		/// The table name goes into every SQL text in this class. The constants that follow are
		/// column names, used both as field keys and as SQL identifiers, so each must match its
		/// column in the script.
		/// </summary>
		public const string TABLENAME = "Areas";
		
		public const string IDAREAS = "idAreas";
		public const string CODE = "Code";
		public const string DESCRIPTION = "Description";
		public const string AREAS_IBRANCHID = "Areas_iBranchID";
		public const string AREAS_DCREATEDDATE = "Areas_dCreatedDate";
		public const string AREAS_DMODIFIEDDATE = "Areas_dModifiedDate";
		public const string AREAS_ICREATEDBRANCHID = "Areas_iCreatedBranchID";
		public const string AREAS_IMODIFIEDBRANCHID = "Areas_iModifiedBranchID";
		public const string AREAS_ICREATEDAGENTID = "Areas_iCreatedAgentID";
		public const string AREAS_IMODIFIEDAGENTID = "Areas_iModifiedAgentID";
		#endregion

		#region ICacheable Members

		/// <summary>
		/// MemberwiseClone copies references, so the clone would otherwise share this record's
		/// fieldManager object. The clone is given its own copy of the manager, and mapFieldManager
		/// is called on the clone only after that copy is in place.
		/// </summary>
		public override object Clone()
		{
			DBAreas clone = this.MemberwiseClone() as DBAreas;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
      return clone;
		}

		#endregion
	}
}
