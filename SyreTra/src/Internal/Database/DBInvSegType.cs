using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;


namespace SyreTra.Internal.Database
{
	///<summary>
	/// Wrapper class for the _etblInvSegType table.
	/// </summary>
	/// <history>
	/// Generated Code
	/// </history>
	internal class DBInvSegType : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblInvSegType";
		public const string IDINVSEGTYPE = "idInvSegType";
		public const string CDESCRIPTION = "cDescription";
		public const string _ETBLINVSEGTYPE_IBRANCHID = "_etblInvSegType_iBranchID";
		public const string _ETBLINVSEGTYPE_DCREATEDDATE = "_etblInvSegType_dCreatedDate";
		public const string _ETBLINVSEGTYPE_DMODIFIEDDATE = "_etblInvSegType_dModifiedDate";
		public const string _ETBLINVSEGTYPE_ICREATEDBRANCHID = "_etblInvSegType_iCreatedBranchID";
		public const string _ETBLINVSEGTYPE_IMODIFIEDBRANCHID = "_etblInvSegType_iModifiedBranchID";
		public const string _ETBLINVSEGTYPE_ICREATEDAGENTID = "_etblInvSegType_iCreatedAgentID";
		public const string _ETBLINVSEGTYPE_IMODIFIEDAGENTID = "_etblInvSegType_iModifiedAgentID";

		/// <summary>Create a new instance of InvSegType</summary>
		/// <history>
		/// Generated Code
		/// </history>
		public DBInvSegType()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating InvSegType");

			//declare fields
			fieldManager.Declare(IDINVSEGTYPE, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(_ETBLINVSEGTYPE_IBRANCHID, 0);
			fieldManager.Declare(_ETBLINVSEGTYPE_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLINVSEGTYPE_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLINVSEGTYPE_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLINVSEGTYPE_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLINVSEGTYPE_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLINVSEGTYPE_IMODIFIEDAGENTID, 0);

			fieldManager.Declare(IDINVSEGTYPE, 0, true);
			tableName = "_etblInvSegType";
			branchIDFieldName = _ETBLINVSEGTYPE_IBRANCHID;

		}


		/// <summary>
		/// Gets the InvSegType record based on the supplied arguments.
		/// </summary>
		/// <param name="idInvSegType">primary key.</param>
		/// <returns>
		/// InvSegType instance.
		/// </returns>
		/// <history>
		/// Generated Code
		/// </history>
		public static DBInvSegType GetRecord(int idInvSegType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating InvSegType from PK");
			if (idInvSegType == 0)
			{
				throw new Evolution.EvolutionDatabaseException("Cannot instantiate InvSegType with idInvSegType == 0");
			}


			DBInvSegType r = new DBInvSegType();
			r.Get(idInvSegType);


			return r;
		}


		/// <summary>
		/// Get the InvSegType record based on the supplied arguments.
		/// </summary>
		/// <param name="idInvSegType">primary key.</param>
		/// <history>
		/// Generated Code
		/// </history>
		public override  void Get(int idInvSegType)
		{
			string criteria  = null;
			criteria = String.Format(@"
				idInvSegType = {0} 
			", idInvSegType);

			Get(criteria);
		}

		/// <summary>
		/// Get the InvSegType based on the supplied parameters.
		/// </summary>
		/// <param name="criteria">criteria.</param>
		/// <history>
		/// Generated Code
		/// </history>
		public override  void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _etblInvSegType");

			//get the database connection
			SqlConnection conn = RecordWrapperBase.dbConn;


            SqlCommand sqlCommand = new SqlCommand("select top 1 * from [_etblInvSegType] where ", conn);

            sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;

			//if the criteria is empty then throw an exception
			if (string.IsNullOrEmpty(criteria))
            {
                throw new Evolution.EvolutionException("Cannot retrieve _etblInvSegType record without criteria");
            }


			sqlCommand.CommandText += criteria;

			//ensure database connection is initialised
			if (conn == null)
          	{
          		throw new EvolutionDatabaseException("Record (_etblInvSegType) cannot be retrieved: database connection has not been initialised.");
          	}
          	if (conn.State == System.Data.ConnectionState.Closed)
          	{
          		conn.Open();
          	}
			if (Internal.Database.DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
			}
          	
			SqlDataReader SqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);


			//if no records were retrieved then close the reader and throw an exception
			if (!SqlDataReader.HasRows)
			{
                SqlDataReader.Close();
                throw new EvolutionDatabaseException("InvSegType record with '{0}' was not found.", criteria.Trim());
			}

            try
            {
                SqlDataReader.Read();
                readFields(SqlDataReader);
            }
            finally 
            {
                if (SqlDataReader != null)
                {
                    SqlDataReader.Close();
                }
            }
		}



		/// <summary>
		/// Gets the InvSegType ID.
		/// </summary>
		/// <param name="criteria">SQL criteria</param>
		/// <returns>InvSegType ID.</returns>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
            return DBInvSegType.GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// Gets the InvSegType ID.
		/// </summary>
		/// <param name="joins">Optional joins.</param>
        /// <param name="filters">filter criteria</param>
        /// <param name="order">order</param>
		/// <returns>InvSegType ID.</returns>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _etblInvSegType");

			//get the database connection
			SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand sqlCommand = new SqlCommand("select top 1 idInvSegType from [_etblInvSegType] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);

            sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;


			//ensure database connection is initialised
			if (conn == null)
          	{
          		throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
          	}

			object result = null;

			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if (Internal.Database.DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
			}

			result = sqlCommand.ExecuteScalar();

			if (result == null)
			{
				return -1;
			}

            return (int)result;
		}

		/// <summary>
		/// List the InvSegType based on the supplied parameters.
		/// </summary>
        /// <param name="joins">join clauses</param>
        /// <param name="filters">filter clause</param>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
            return DBInvSegType.List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List the InvSegType based on the supplied parameters.
		/// </summary>
        /// <param name="joins">join clauses</param>
        /// <param name="filters">filter clause</param>
        /// <param name="order">order clause</param>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _etblInvSegType");

			//get the database connection
			SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand sqlCommand = new SqlCommand("select * from [_etblInvSegType] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);

            sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter sqlDataAdapter= new SqlDataAdapter();
			DataTable result = new DataTable();

			sqlDataAdapter.SelectCommand = sqlCommand;
			if (Internal.Database.DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
			}

			sqlDataAdapter.Fill(result);

			return result;
		}


		/// <summary>
		/// Insert this InvSegType into the database.
		/// </summary>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblInvSegType");

			//get the database connection
			SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand sqlCommand = new SqlCommand(string.Empty, conn);
			StringBuilder cmdText = new StringBuilder();

			cmdText.Append("insert into [_etblInvSegType] (\n");
			bool firstField = true;
			//include all the WritableFields in the insert command
			foreach (string fn in writableFields.FieldNames)
			{
				if (firstField)
				{
					cmdText.Append("\t ");
					firstField = false;
				}
				else
				{
					cmdText.Append("\t,");
				}
				cmdText.Append(fn + "\n");
			}

			cmdText.Append(")\nvalues (\n");
			firstField = true;
			foreach (string fn in writableFields.FieldNames)
			{
				if (firstField)
				{
					cmdText.Append("\t @");
					firstField = false;
				}
				else
				{
					cmdText.Append("\t,@");
				}
				cmdText.Append(fn + "\n");
			}
			cmdText.Append(")\nselect scope_identity() ");

			sqlCommand.CommandText = cmdText.ToString();


			foreach (string fn in writableFields.FieldNames)
			{
				//account for date fields set to allow nulls
				if (fields[fn] is DateTime && (DateTime)fields[fn] == Defaults.NullDate)
				{
					sqlCommand.Parameters.AddWithValue("@" + fn, System.DBNull.Value);
				}
				else
				{
                            sqlCommand.Parameters.AddWithValue("@" + fn, fields[fn]);
				}
			}

			//ensure database connection is initialised
			if (conn == null)
          	{
          		throw new EvolutionDatabaseException("Record (_etblInvSegType) cannot be inserted: database connection has not been initialised.");
          	}
          	
			if (conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			if (Internal.Database.DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
			}
            sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;


            rawFields[IDINVSEGTYPE] = Convert.ToInt32(sqlCommand.ExecuteScalar());


		}


		/// <summary>
		/// Update the database with this instance of InvSegType.
		/// </summary>
		/// <history>
		/// Generated Code
		/// </history>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _etblInvSegType");

			//if nothing has been modified then exit without updating the database
			if (modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection conn = Internal.Database.DatabaseContext.DBConnection;
            SqlCommand sqlCommand = new SqlCommand(string.Empty, conn);

			StringBuilder cmdText = new StringBuilder();

			cmdText.Append("update [_etblInvSegType] set\n");
			bool firstField = true;
			//include the modifiedFields in the set clause
			foreach (string fn in modifiedFields.FieldNames)
			{
				if (firstField)
				{
					cmdText.Append("\t ");
					firstField = false;
				}
				else
				{
					cmdText.Append("\t,");
				}
				cmdText.Append(fn + " = " + "@" + fn + "\n");
			}
			cmdText.Append("where ");


            cmdText.Append("idInvSegType = @idInvSegType\n");


			sqlCommand.CommandText = cmdText.ToString();
			foreach (string fn in modifiedFields.FieldNames)
			{
				//account for date fields set to allow nulls
				if (fields[fn] is DateTime && (DateTime)fields[fn] == Defaults.NullDate)
				{
					sqlCommand.Parameters.AddWithValue("@" + fn, System.DBNull.Value);
				}
				else
				{
                            sqlCommand.Parameters.AddWithValue("@" + fn, fields[fn]);
				}
			}


            sqlCommand.Parameters.AddWithValue("@idInvSegType", fields[IDINVSEGTYPE]);


			if (Internal.Database.DatabaseContext.DBTransaction != null)
			{
				sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
			}
			sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;

			//ensure database connection is initialised
			if (conn == null)
          	{
          		throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
          	}

			if (conn.State == System.Data.ConnectionState.Closed)
         	{
         		conn.Open();
         	}
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlCommand);
				return;
			}
			if (sqlCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}


	/// <summary>
	/// Delete the instance of this InvSegType from the database.
	/// </summary>
	/// <history>
	/// Generated Code edited
	/// </history>
	[DebuggerStepThrough]
	public void Delete()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblInvSegType");

		//get the database connection
		SqlConnection conn = RecordWrapperBase.dbConn;
        SqlCommand sqlCommand = new SqlCommand(string.Empty, conn);

        StringBuilder cmdText = new StringBuilder();
        cmdText.Append("delete from [_etblInvSegType] where ");

        bool firstField = true;
        //include the readOnlyFields in the where clause
        foreach (string fn in readOnlyFields.FieldNames)
        {
            if (!firstField)
            {
                cmdText.Append("\n\t and ");
            }
            else
            {
                firstField = false;
            }
            cmdText.Append(fn + " = " + "@" + fn + "\n");
        }

		sqlCommand.CommandText = cmdText.ToString();

        foreach (string fn in readOnlyFields.FieldNames)
        {
            sqlCommand.Parameters.AddWithValue("@" + fn, fields[fn]);
        }

		//ensure database connection is initialised
		if (conn == null)
	   	{
	   		throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	   	}

		if (conn.State == System.Data.ConnectionState.Closed)
        {
       		conn.Open();
       	}
		if (Internal.Database.DatabaseContext.DBTransaction != null)
		{
			sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
		}
		sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream)
		{
			Defaults.AddCommandToStream(sqlCommand);
			return;
		}
		if (sqlCommand.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

	}


	/// <summary>Delete the specified InvSegType from the database.</summary>
	/// <history>
	/// Generated Code
	/// </history>
	[DebuggerStepThrough]
	public static void Delete(int idInvSegType)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblInvSegType");

		//get the database connection
		SqlConnection conn = RecordWrapperBase.dbConn;
        SqlCommand sqlCommand = new SqlCommand(string.Empty, conn);


		sqlCommand.CommandText = @"delete from [_etblInvSegType] 
				where idInvSegType = @idInvSegType ";



		sqlCommand.Parameters.AddWithValue("@idInvSegType", idInvSegType);


		//ensure database connection is initialised
		if (conn == null)
	   	{
	   		throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	   	}

		if (conn.State == System.Data.ConnectionState.Closed)
        {
       		conn.Open();
       	}
		if (Internal.Database.DatabaseContext.DBTransaction != null)
		{
			sqlCommand.Transaction = Internal.Database.DatabaseContext.DBTransaction;
		}
		sqlCommand.CommandTimeout = Internal.Database.DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream)
		{
			Defaults.AddCommandToStream(sqlCommand);
			return;
		}
		
        if (sqlCommand.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}





	/// <summary>Primary key</summary>
	/// <history>
	/// Generated Code
	/// </history>
	public int idInvSegType
	{
		get
		{
			return (int)readOnlyFields[IDINVSEGTYPE];
		}
        set
        {
            readOnlyFields[IDINVSEGTYPE] = value;
        }
	}

	/// <history>
	/// Generated Code
	/// </history>
	public string cDescription
	{
		get
		{
			return (string)fields[CDESCRIPTION];
		}
		set
		{
			if (value == null)
			{
				fields[CDESCRIPTION] = string.Empty;
			}
			else if (value.Length > 50)
			{
				throw new Evolution.EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblInvSegType' accepts a maximum character length of 50.");
			}
			fields[CDESCRIPTION] = value ?? string.Empty;

		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public int _etblInvSegType_iBranchID
	{
		get
		{
			return (int)fields[_ETBLINVSEGTYPE_IBRANCHID];
		}
		set
		{
			fields[_ETBLINVSEGTYPE_IBRANCHID] = value;
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public DateTime _etblInvSegType_dCreatedDate
	{
		get
		{
			if (fields[_ETBLINVSEGTYPE_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime)fields[_ETBLINVSEGTYPE_DCREATEDDATE];
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public DateTime _etblInvSegType_dModifiedDate
	{
		get
		{
			if (fields[_ETBLINVSEGTYPE_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
			return (DateTime)fields[_ETBLINVSEGTYPE_DMODIFIEDDATE];
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public int _etblInvSegType_iCreatedBranchID
	{
		get
		{
			return (int)fields[_ETBLINVSEGTYPE_ICREATEDBRANCHID];
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public int _etblInvSegType_iModifiedBranchID
	{
		get
		{
			return (int)fields[_ETBLINVSEGTYPE_IMODIFIEDBRANCHID];
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public int _etblInvSegType_iCreatedAgentID
	{
		get
		{
			return (int)fields[_ETBLINVSEGTYPE_ICREATEDAGENTID];
		}
	}

	/// <history>
	/// Generated Code
	/// </history>
	public int _etblInvSegType_iModifiedAgentID
	{
		get
		{
			return (int)fields[_ETBLINVSEGTYPE_IMODIFIEDAGENTID];
		}
	}

		/// <summary>
		/// Replicate this object.
		/// </summary>
		/// <returns>replica of this instance.</returns>
		/// <history>
		/// Generated Code
		/// </history>
		public override object Clone()
		{
			DBInvSegType newObject = this.MemberwiseClone() as DBInvSegType;

			//new instance requires its own FieldCollectionManager
			newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			//new FieldCollection means mappings need to be re-established.
			newObject.mapFieldManager();

			return newObject;
		}
	} //class
} //namespace
