/*
 * Maps one row of the _etblARAPBatchContraSplit table to an object and moves it to and from SQL
 * Server. The constructor declares every column with a default value in the base class's field
 * manager. Static GetRecord, GetID and List read rows, while Insert, Update and Delete write the
 * current instance's values back. Commands run on the shared dbConn connection (Update uses
 * DatabaseContext.DBConnection), enlist in DatabaseContext.DBTransaction when one is set, and use
 * the default timeout. Typed properties read and write the fields collection, the key sits in
 * readOnlyFields, and Update sends only the columns listed in modifiedFields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper for the table '_etblARAPBatchContraSplit'.
	/// </summary>
	internal class DBARAPBatchContraSplit: RecordWrapperBase, ICacheable
	{
		#region Private constants

    /// <summary>
    /// The table name is used in error messages and assigned to tableName in the constructor; the
    /// SQL text below writes the name out literally instead of using this constant.
    /// </summary>
    public const string TABLENAME = "_etblARAPBatchContraSplit";

    /// <summary>
    /// Each column-name constant is also the key into the field collections and the SQL parameter
    /// name built from it, so each value must match its database column exactly.
    /// </summary>
    public const string IDARAPBATCHCONTRASPLIT = "idARAPBatchContraSplit";
    public const string IBATCHID = "iBatchID";
    public const string ILINEPERMID = "iLinePermID";
    public const string IGLACCOUNTID = "iGLAccountID";
    public const string CDESCRIPTION = "cDescription";
    public const string FAMOUNT = "fAmount";
    public const string FAMOUNTFOREIGN = "fAmountForeign";
    public const string IPROJECTID = "iProjectID";
    public const string ITAXTYPEID = "iTaxTypeID";
    public const string FAMOUNTINCL = "fAmountIncl";
    public const string FAMOUNTINCLFOREIGN = "fAmountInclForeign";
    public const string ITAXACCOUNTID = "iTaxAccountID";
    /// <summary>
    /// The prefixed keys include the table name. The branch one is handed to the base class as
    /// branchIDFieldName, and the date, branch and agent audit ones are exposed below through
    /// getters only.
    /// </summary>
    public const string _ETBLARAPBATCHCONTRASPLIT_IBRANCHID = "_etblARAPBatchContraSplit_iBranchID";
    public const string _ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE = "_etblARAPBatchContraSplit_dCreatedDate";
    public const string _ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE = "_etblARAPBatchContraSplit_dModifiedDate";
    public const string _ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID = "_etblARAPBatchContraSplit_iCreatedBranchID";
    public const string _ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID = "_etblARAPBatchContraSplit_iModifiedBranchID";
    public const string _ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID = "_etblARAPBatchContraSplit_iCreatedAgentID";
    public const string _ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID = "_etblARAPBatchContraSplit_iModifiedAgentID";
    public const string CTAXCOMPANYNAME = "cTaxCompanyName";
    public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";
    public const string CTAXREGISTRATION = "cTaxRegistration";
    public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";

		#endregion

		#region Constructors

		public DBARAPBatchContraSplit()
		{
			// Writes only when the shared trace switch is at verbose level.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchContraSplit");

      // Each default fixes the boxed type that the property getters cast to: int for ids, double
      // for amounts, string for text and DateTime for dates. A value of another type in a slot
      // makes its getter's cast throw.
      fieldManager.Declare(IDARAPBATCHCONTRASPLIT, 0);
      fieldManager.Declare(IBATCHID, 0);
      fieldManager.Declare(ILINEPERMID, 0);
      fieldManager.Declare(IGLACCOUNTID, 0);
      fieldManager.Declare(CDESCRIPTION, string.Empty);
      fieldManager.Declare(FAMOUNT, 0d);
      fieldManager.Declare(FAMOUNTFOREIGN, 0d);
      fieldManager.Declare(IPROJECTID, 0);
      fieldManager.Declare(ITAXTYPEID, 0);
      fieldManager.Declare(FAMOUNTINCL, 0d);
      fieldManager.Declare(FAMOUNTINCLFOREIGN, 0d);
      fieldManager.Declare(ITAXACCOUNTID, 0);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IBRANCHID, 0);
      // Dates start as Defaults.NullDate, which Insert and Update send to the database as NULL.
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE, Defaults.NullDate);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE, Defaults.NullDate);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID, 0);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID, 0);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID, 0);
      fieldManager.Declare(_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID, 0);
      fieldManager.Declare(CTAXCOMPANYNAME, string.Empty);
      fieldManager.Declare(CTAXCOMPANYREGISTRATION, string.Empty);
      fieldManager.Declare(CTAXREGISTRATION, string.Empty);
      fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);

      //Identity field
      fieldManager.Declare(IDARAPBATCHCONTRASPLIT, 0, true);

			// tableName and branchIDFieldName are base-class members, set here for the base
			// class's use.
			tableName = TABLENAME;

      branchIDFieldName = _ETBLARAPBATCHCONTRASPLIT_IBRANCHID;			
		}

		#endregion
    
		#region Retrieving records

    /// <summary>
    /// Initialises wrapper from the primary key
    /// </summary>
    /// <param name="idARAPBatchContraSplit">The Primary Key of the contra split line</param>
    /// <returns>A populated ARAPBatchContraSplit class</returns>
    public static DBARAPBatchContraSplit GetRecord(int idARAPBatchContraSplit)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchContraSplit from PK");

      // Zero is rejected before any query runs, so GetRecord(0) throws instead of searching; other
      // values, including negatives, are passed on to Get.
      if (idARAPBatchContraSplit == 0)
      {
        throw new EvolutionDatabaseException("Cannot instantiate ARAPBatchContraSplit with idARAPBatchContraSplit == 0");
      }

      DBARAPBatchContraSplit ARAPBatchContraSplit = new DBARAPBatchContraSplit();
      // Get throws when no row matches, so any object returned here has been filled from a row.
      ARAPBatchContraSplit.Get(idARAPBatchContraSplit);

      return ARAPBatchContraSplit;
    }		

		/// <summary>
		/// Gets a ARAPBatchContraSplit by id (from the primary key)
		/// The PK is integer based
		/// </summary>
		/// <param name="idARAPBatchContraSplit">id</param>
    public override void Get(int idARAPBatchContraSplit)
		{
			string filter = null ;

      // For id 42 the filter becomes "idARAPBatchContraSplit = 42" surrounded by whitespace.
      // Get(string) appends it after "where" and trims it only for its error message.
      filter = string.Format(@"
				idARAPBatchContraSplit = {0} 
			", idARAPBatchContraSplit);

			Get(filter);
		}

    /// <summary>
    /// Gets a ARAPBatchContraSplit by a string filter
    /// </summary> 
    /// <param name="criteria">Filter</param>
    public override void Get(string criteria)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      // The criteria is appended to this text as raw SQL, so it must be a complete
      // where-condition. When several rows qualify, "top 1" without an order takes whichever the
      // server returns first.
      SqlCommand selectCommand = new SqlCommand(@"select top 1 * from [_etblARAPBatchContraSplit] where ", sqlConnection);
      selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // Checked after the command is built but before anything is sent; both null and empty
      // criteria throw.
      if (string.IsNullOrEmpty(criteria))
      {
        throw new EvolutionException("Cannot retrieve _etblARAPBatchContraSplit record without criteria");
      }

      selectCommand.CommandText += criteria;

      if (sqlConnection == null)
      {
        throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");
      }

      // A connection that is already open is used as it is, and nothing here closes it afterwards.
      if (sqlConnection.State == ConnectionState.Closed)
      {
        sqlConnection.Open();
      }

      // SqlClient rejects a command on a connection with a pending local transaction unless the
      // command's Transaction is set, so this step is needed whenever a transaction is active.
      if (DatabaseContext.DBTransaction != null)
      {
        selectCommand.Transaction = DatabaseContext.DBTransaction;
      }

      // SingleRow asks the provider for at most one row, matching the top 1 above.
      SqlDataReader rdrData = selectCommand.ExecuteReader(CommandBehavior.SingleRow);
      // The no-row path closes the reader itself before throwing, because the try/finally below
      // only covers the read.
      if (!rdrData.HasRows)
      {
        rdrData.Close();
        throw new EvolutionDatabaseException("ARAPBatchContraSplit record with '{0}' was not found.", criteria.Trim());
      }

      try
      {
        rdrData.Read();
        // readFields, from the base class, copies the current row into the field collections.
        readFields(rdrData);
      }
      finally
      {
        rdrData.Close();
      }
    }

		/// <summary>
		/// Returns an identity field of the ARAPBatchContraSplit record, 
		/// it uses the filter variable to determine which record to select.
		/// If more than one is found the first identity field is returned
		/// </summary>  
		/// <param name="criteria">A string representing a filter to retrieve the ids</param>
    [System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
      // Passes empty joins and order, so the query has only a where clause. Empty criteria produce
      // no where clause at all and return the id of whichever row comes first.
      return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns an identity field of the ARAPBatchContraSplit record, 
		/// it uses the filter and order variable to determine which record to select.
		/// If more than one is found the first identity field is returned
		/// </summary>
    /// <param name="joins">Complete inner join clause</param>
		/// <param name="filters">A string representing a filter to retrieve the ids</param>
    /// <param name="order">A string representing an order</param>
    [System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      // Joins follow the alias core, so filters and order can name this table's columns as core.x.
      // For example, joins "", filters "iBatchID = 3" and order "fAmount desc" build "select top 1
      // idARAPBatchContraSplit from [_etblARAPBatchContraSplit] core  where iBatchID = 3 order by
      // fAmount desc". filters and order must not be null, because their Length is read.
      SqlCommand selectCommand = new SqlCommand(
        "select top 1 idARAPBatchContraSplit from [_etblARAPBatchContraSplit] core "
        + joins 
        + (filters.Length > 0 ? " where "+filters : string.Empty) 
        + (order.Length > 0 ? " order by "+order : string.Empty)
        , sqlConnection);
      selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      if (sqlConnection == null)
      {
        throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
      }

      object idARAPBatchContraSplit = null;

      if (sqlConnection.State == ConnectionState.Closed)
      {
        sqlConnection.Open();
      }

      if (DatabaseContext.DBTransaction != null)
      {
        selectCommand.Transaction = DatabaseContext.DBTransaction;
      }

      // ExecuteScalar returns the first column of the first row, or null when no row matches.
      idARAPBatchContraSplit = selectCommand.ExecuteScalar();

      if (idARAPBatchContraSplit == null)
      {
        // No match gives -1 rather than an exception, unlike Get, so callers must test for it.
        return -1;
      }
      else
      {
        // This unboxing cast succeeds only while the returned value is a boxed int.
        return (int)idARAPBatchContraSplit;
      }
    }

		#endregion
    
		#region Listing records

    /// <summary>
    /// Lists records based on filter and joins
    /// </summary>
    /// <param name="joins">Tables to join</param>
    /// <param name="filters">Filters (where .. anded)</param>
    [System.Diagnostics.DebuggerStepThrough]
    public static DataTable List(string joins, string filters)
    {
      // Delegates with an empty order, so rows come back in whatever order the server chooses.
      return List(joins, filters, string.Empty);
    }

    /// <summary>
    /// Lists records based on filter, joins and order
    /// </summary>    
    /// <param name="joins">Tables to join</param>
    /// <param name="filters">Filters (where .. anded)</param>
    /// <param name="order">An order string (order by .. , ..)</param>
    [System.Diagnostics.DebuggerStepThrough]
    public static DataTable List(string joins, string filters, string order)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      // Same query shape as GetID, but select * also returns the columns of any joined tables, so
      // the result can hold more columns than this class declares.
      SqlCommand selectCommand = new SqlCommand("select * from [_etblARAPBatchContraSplit] core "
        + joins
        + (filters.Length > 0 ? " where " + filters : string.Empty)
        + (order.Length > 0 ? " order by " + order : string.Empty)
        , sqlConnection);
      selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      SqlDataAdapter daData = new SqlDataAdapter();
      daData.SelectCommand = selectCommand;
      DataTable dtData = new DataTable();

      // This method has no null or open check. SqlDataAdapter.Fill opens a closed connection for
      // the fill and closes it again, and it leaves an already open connection open.
      if (DatabaseContext.DBTransaction != null)
      {
        selectCommand.Transaction = DatabaseContext.DBTransaction;
      }

      // When nothing matches, Fill does not throw; it returns a table that has the columns but no
      // rows.
      daData.Fill(dtData);

      return dtData;
    }

		#endregion

		#region Inserting records

    /// <summary>
    /// Inserts record into persistant media
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public void Insert()
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      // The command text is filled in later, once the column and value lists are built.
      SqlCommand insertCommand = new SqlCommand("", sqlConnection);

      StringBuilder insertStatement = new StringBuilder();

      insertStatement.Append(@"insert into [_etblARAPBatchContraSplit] (
" // DO NOT DELETE A NEW-LINE
);

      bool firstColumn = true;
      // Column order follows writableFields, and the values loop below walks the same collection,
      // so the nth column lines up with the nth parameter.
      foreach (string fieldName in writableFields.FieldNames)
      {
        if (firstColumn)
        {
          // The first entry gets no leading comma and each later one gets one, for example "\t
          // iBatchID\n\t,iLinePermID\n".
          insertStatement.Append("	 ");
        }
        else
        {
          insertStatement.Append("	,");
        }

        insertStatement.Append(fieldName + "\n");
        firstColumn = false;
      }

      insertStatement.Append(@")
values (
" // DO NOT DELETE A NEW-LINE
);

      firstColumn = true;
      foreach (string fieldName in writableFields.FieldNames)
      {
        if (firstColumn)
        {
          insertStatement.Append("	 @");
        }
        else
        {
          insertStatement.Append("	,@");
        }

        insertStatement.Append(fieldName + "\n");
        firstColumn = false;
      }
      
      // scope_identity() returns the identity created by this insert in the current scope, so rows
      // that triggers insert into other tables do not change the returned id.
      insertStatement.Append(")\n" + "select scope_identity() ");

      insertCommand.CommandText = insertStatement.ToString();

      foreach (string fieldName in writableFields.FieldNames)
      {
        // Dates equal to Defaults.NullDate are sent as DBNull so the column stores NULL, and the
        // date getters map DBNull back to NullDate. AddWithValue types every other value from its
        // runtime type.
        if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
        {
          insertCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
        }
        else
        {
          insertCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
        }
      }

      // Reached only after the statement and parameters are built; nothing has been sent yet.
      if (sqlConnection == null)
      {
        throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");
      }

      if (sqlConnection.State == ConnectionState.Closed)
      {
        sqlConnection.Open();
      }

      if (DatabaseContext.DBTransaction != null)
      {
        insertCommand.Transaction = DatabaseContext.DBTransaction;
      }

      insertCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
      // Insert executes directly whatever Defaults.OutputSqlToStream says. scope_identity() comes
      // back as a decimal, hence Convert.ToInt32. The new key is written into rawFields under the
      // key's name.
      rawFields[IDARAPBATCHCONTRASPLIT] = Convert.ToInt32(insertCommand.ExecuteScalar());
    }
		#endregion

		#region Updating records

    /// <summary>
    /// Updates record already in persistent storage
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public void Update()
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatchContraSplit");

      // With nothing modified, no command is built or sent and no connection is touched.
      if (modifiedFields.Count == 0)
      {
        return;
      }

      // Takes its connection from DatabaseContext.DBConnection, whereas the other methods use
      // dbConn.
      SqlConnection sqlConnection = DatabaseContext.DBConnection;
      SqlCommand updateCommand = new SqlCommand("", sqlConnection);

      StringBuilder updateStatement = new StringBuilder();

      updateStatement.Append(@"update [_etblARAPBatchContraSplit] set
" // DO NOT DELETE A NEW-LINE
);

      bool firstColumn = true;
      // Only modified columns appear in the set list, for example "set\n\t fAmount =
      // @fAmount\n\t,cDescription = @cDescription\n".
      foreach (string fieldName in modifiedFields.FieldNames)
      {
        if (firstColumn)
        {
          updateStatement.Append("	 ");
        }
        else
        {
          updateStatement.Append("	,");
        }

        updateStatement.Append(fieldName + " = @" + fieldName + "\n");
        firstColumn = false;
      }

      updateStatement.Append(@"where " // DO NOT DELETE A NEW-LINE
					+ "idARAPBatchContraSplit = @idARAPBatchContraSplit\n"
);

      updateCommand.CommandText = updateStatement.ToString();

      foreach (string fieldName in modifiedFields.FieldNames)
      {
        if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
        {
          updateCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
        }
        else
        {
          updateCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
        }
      }

      // The key parameter is read from fields, while the key's property reads readOnlyFields.
      updateCommand.Parameters.AddWithValue("@idARAPBatchContraSplit", fields[IDARAPBATCHCONTRASPLIT]);

      if (DatabaseContext.DBTransaction != null)
      {
        updateCommand.Transaction = DatabaseContext.DBTransaction;
      }

      updateCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      if (sqlConnection == null)
      {
        throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
      }

      if (sqlConnection.State == ConnectionState.Closed)
      {
        sqlConnection.Open();
      }		

      // In stream mode the command is passed to Defaults.AddCommandToStream and not executed here.
      // No row count is checked in that mode, so a missing row raises no error.
      if (Defaults.OutputSqlToStream)
      {
        Defaults.AddCommandToStream(updateCommand);
      }
      else if (updateCommand.ExecuteNonQuery() == 0)
      {
        // Zero affected rows means no row with this key exists when the update runs.
        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
      }
    }
		#endregion

		#region Deleting records

    /// <summary>
    /// Deletes the current record from persistent storage
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public void Delete()
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      SqlCommand deleteCommand = new SqlCommand("", sqlConnection);

      StringBuilder deleteStatement = new StringBuilder();

      deleteStatement.Append(@"delete from [_etblARAPBatchContraSplit] where ");

      bool firstCriteria = true;
      // Every entry in readOnlyFields becomes one equality, joined with "and". With only the key
      // present, this builds "delete from [_etblARAPBatchContraSplit] where idARAPBatchContraSplit
      // = @idARAPBatchContraSplit\n".
      foreach (string fieldName in readOnlyFields.FieldNames)
      {
        if (!firstCriteria)
        {
          deleteStatement.Append("\n" + "	 and ");
        }

        deleteStatement.Append(fieldName + " = @" + fieldName + "\n");
        firstCriteria = false;
      }

      deleteCommand.CommandText = deleteStatement.ToString();

      foreach (string fieldName in readOnlyFields.FieldNames)
      {
        // Values are sent as they stand, without the NullDate-to-DBNull mapping that Insert and
        // Update apply.
        deleteCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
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
        deleteCommand.Transaction = DatabaseContext.DBTransaction;
      }

      deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // Same stream handling as Update: in that mode nothing is executed and no row count is
      // checked.
      if (Defaults.OutputSqlToStream)
      {
        Defaults.AddCommandToStream(deleteCommand);
      }
      else if (deleteCommand.ExecuteNonQuery() == 0)
      {
        throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
      }
    }

    /// <summary>
    /// Deletes the specified record from persistent storage
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public static void Delete(int idARAPBatchContraSplit)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchContraSplit");

      SqlConnection sqlConnection = dbConn;
      SqlCommand deleteCommand = new SqlCommand("", sqlConnection);

      // Deletes by key alone without loading the row; as a static method it does not touch any
      // instance's fields.
      deleteCommand.CommandText = @"delete from [_etblARAPBatchContraSplit] 
				where idARAPBatchContraSplit = @idARAPBatchContraSplit ";
			
      deleteCommand.Parameters.AddWithValue("@idARAPBatchContraSplit", idARAPBatchContraSplit);
		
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
        deleteCommand.Transaction = DatabaseContext.DBTransaction;
      }

      deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;            
			
      if (Defaults.OutputSqlToStream)
      {
        Defaults.AddCommandToStream(deleteCommand);
      }
      else if (deleteCommand.ExecuteNonQuery() == 0)
      {
          // Outside stream mode, an id with no matching row throws here.
          throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");      
      }
    }
		#endregion
		
		#region Retrieval methods
    public int idARAPBatchContraSplit
    {
      get
      {
        // Setting this changes the row that Delete() matches, because Delete() builds its filter
        // from readOnlyFields.
        return (int)readOnlyFields[IDARAPBATCHCONTRASPLIT];
      }
      set
      {
        readOnlyFields[IDARAPBATCHCONTRASPLIT] = value;
      }
    }
    public int iBatchID
    {
      get
      {
        return (int)fields[IBATCHID];
      }
      set
      {
        fields[IBATCHID] = value;
      }
    }
    public int iLinePermID
    {
      get
      {
        return (int)fields[ILINEPERMID];
      }
      set
      {
        fields[ILINEPERMID] = value;
      }
    }
    public int iGLAccountID
    {
      get
      {
        return (int)fields[IGLACCOUNTID];
      }
      set
      {
        fields[IGLACCOUNTID] = value;
      }
    }
    public string cDescription
    {
      get
      {
        return (string)fields[CDESCRIPTION];
      }
      set
      {
        // Null is stored as an empty string, so after a set the getter never returns null. A value
        // over 40 characters throws before the store and leaves the previous value in place; for
        // example, 40 characters are accepted and 41 are rejected.
        if (value == null)
        {
          value = string.Empty;
        }
        else if (value.Length > 40)
        { 
          throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 40.");
        }

        fields[CDESCRIPTION] = value;
      }
    }
    public double fAmount
    {
      get
      {
        return (double)fields[FAMOUNT];
      }
      set
      {
        fields[FAMOUNT] = value;
      }
    }
    public double fAmountForeign
    {
      get
      {
        return (double)fields[FAMOUNTFOREIGN];
      }
      set
      {
        fields[FAMOUNTFOREIGN] = value;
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
    public int iTaxTypeID
    {
      get
      {
        return (int)fields[ITAXTYPEID];
      }
      set
      {
        fields[ITAXTYPEID] = value;
      }
    }
    public double fAmountIncl
    {
      get
      {
        return (double)fields[FAMOUNTINCL];
      }
      set
      {
        fields[FAMOUNTINCL] = value;
      }
    }
    public double fAmountInclForeign
    {
      get
      {
        return (double)fields[FAMOUNTINCLFOREIGN];
      }
      set
      {
        fields[FAMOUNTINCLFOREIGN] = value;
      }
    }
    public int iTaxAccountID
    {
      get
      {
        return (int)fields[ITAXACCOUNTID];
      }
      set
      {
        fields[ITAXACCOUNTID] = value;
      }
    }
    public int _etblARAPBatchContraSplit_iBranchID
    {
      get
      {
        return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IBRANCHID];
      }
      set
      {
        fields[_ETBLARAPBATCHCONTRASPLIT_IBRANCHID] = value;
      }
    }
    public DateTime _etblARAPBatchContraSplit_dCreatedDate
    {
      get
      {
        // A NULL column read as DBNull is returned as Defaults.NullDate, mirroring what Insert and
        // Update send for NullDate. This date and the other audit properties below have no setter,
        // so their values come only from reads.
        if (fields[_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE] == DBNull.Value) 
          return Defaults.NullDate;

        return (DateTime)fields[_ETBLARAPBATCHCONTRASPLIT_DCREATEDDATE];
      }
    }
    public DateTime _etblARAPBatchContraSplit_dModifiedDate
    {
      get
      {
        if (fields[_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE] == DBNull.Value) 
          return Defaults.NullDate;

        return (DateTime)fields[_ETBLARAPBATCHCONTRASPLIT_DMODIFIEDDATE];
      }
    }
    public int _etblARAPBatchContraSplit_iCreatedBranchID
    {
      get
      {
        return (int)fields[_ETBLARAPBATCHCONTRASPLIT_ICREATEDBRANCHID];
      }
    }
    public int _etblARAPBatchContraSplit_iModifiedBranchID
    {
      get
      {
        return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDBRANCHID];
      }
    }
    public int _etblARAPBatchContraSplit_iCreatedAgentID
    {
      get
      {
        return (int)fields[_ETBLARAPBATCHCONTRASPLIT_ICREATEDAGENTID];
      }
    }
    public int _etblARAPBatchContraSplit_iModifiedAgentID
    {
      get
      {
        return (int)fields[_ETBLARAPBATCHCONTRASPLIT_IMODIFIEDAGENTID];
      }
    }
    public string cTaxCompanyName
    {
      get
      {
        return (string)fields[CTAXCOMPANYNAME];
      }
      set
      {
        // Same null-to-empty rule as cDescription, with a limit of 150 characters.
        if (value == null)
        {
          value = string.Empty;
        }
        else if (value.Length > 150)
        { 
          throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 150.");
        }

        fields[CTAXCOMPANYNAME] = value;
      }
    }
    public string cTaxCompanyRegistration
    {
      get
      {
        return (string)fields[CTAXCOMPANYREGISTRATION];
      }
      set
      {
        // Same rule with a limit of 50 characters, as for cTaxRegistration below.
        if (value == null)
        {
          value = string.Empty;
        }
        else if (value.Length > 50)
        { 
          throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 50.");
        }

        fields[CTAXCOMPANYREGISTRATION] = value;
      }
    }
    public string cTaxRegistration
    {
      get
      {
        return (string)fields[CTAXREGISTRATION];
      }
      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        else if (value.Length > 50)
        { 
          throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_etblARAPBatchContraSplit' accepts a maximum character length of 50.");
        }

        fields[CTAXREGISTRATION] = value;
      }
    }
    public int iMajorIndustryCodeID
    {
      get
      {
        return (int)fields[IMAJORINDUSTRYCODEID];
      }
      set
      {
        fields[IMAJORINDUSTRYCODEID] = value;
      }
    }

		#endregion
		
		#region Cloning

    public override object Clone()
    {
      // MemberwiseClone copies references, so without the next line the copy would share this
      // instance's fieldManager and changes to either object would show in the other.
      DBARAPBatchContraSplit arapbatchcontrasplit = MemberwiseClone() as DBARAPBatchContraSplit;
      arapbatchcontrasplit.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
      // mapFieldManager() is called on the copy after it receives its own cloned manager.
      arapbatchcontrasplit.mapFieldManager();

      return arapbatchcontrasplit;
    }

		#endregion
  }
}
