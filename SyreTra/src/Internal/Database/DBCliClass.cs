/*
 * Maps one row of the CliClass table to an object whose column values are held in field
 * collections from RecordWrapperBase. The constructor declares each column with a default and
 * makes IdCliClass the key. The properties read and write those collections. Get and GetRecord
 * load one row into them, while GetID and List run ad-hoc queries without building an object.
 * Insert sends the writable fields and stores the new identity, Update sends only modified fields
 * keyed by IdCliClass, and the two Delete methods remove rows. Every command opens the shared
 * connection if it is closed and enlists in DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class DBCliClass : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column names of the CliClass table; each is used both as the key into the field
		/// collections and as the SQL identifier when statements are built.
		/// </summary>
		public const string TABLENAME				    = "CliClass";
		public const string IDCLICLASS				    = "IdCliClass";
		public const string CODE				        = "Code";
		public const string DESCRIPTION				    = "Description";
		public const string DISCMTRXROW				    = "DiscMtrxRow";
		public const string DGROUPTIMESTAMP				= "dGroupTimeStamp";
		public const string IACCOUNTSIDCONTROLACC		= "iAccountsIDControlAcc";
		public const string IACCOUNTSIDPROFITACC		= "iAccountsIDProfitAcc";
		public const string IACCOUNTSIDLOSSACC			= "iAccountsIDLossAcc";
		public const string ITAXCONTROLACCID			= "iTaxControlAccID";
		public const string IREVPROFITACC				= "iRevProfitAcc";
		public const string IREVLOSSACC					= "iRevLossAcc";
		public const string IPROVFORREVACC				= "iProvForRevAcc";
		public const string IINVOICEDOCPROFILEID		= "iInvoiceDocProfileID";
		public const string ISOINVOICEDOCPROFILEID		= "iSOInvoiceDocProfileID";
		public const string ICREDITNOTEDOCPROFILEID		= "iCreditNoteDocProfileID";
		public const string IJCINVOICEDOCPROFILEID      = "iJCInvoiceDocProfileID";
		public const string CLICLASS_IBRANCHID				= "CliClass_iBranchID";
		public const string CLICLASS_DCREATEDDATE			= "CliClass_dCreatedDate";
		public const string CLICLASS_DMODIFIEDDATE			= "CliClass_dModifiedDate";
		public const string CLICLASS_ICREATEDBRANCHID		= "CliClass_iCreatedBranchID";
		public const string CLICLASS_IMODIFIEDBRANCHID		= "CliClass_iModifiedBranchID";
		public const string CLICLASS_ICREATEDAGENTID		= "CliClass_iCreatedAgentID";
		public const string CLICLASS_IMODIFIEDAGENTID		= "CliClass_iModifiedAgentID";

		/// <summary>
		/// Every column is declared before any property is used. Int columns default to 0, strings
		/// to String.Empty and dates to Defaults.NullDate, so getters can cast without meeting a
		/// missing key.
		/// </summary>
		public DBCliClass()
		{
			Trace.WriteLineIf	(Defaults.TraceSwitch.TraceVerbose,	"Creating CliClass");

			fieldManager.Declare (IDCLICLASS, 0);
			fieldManager.Declare (CODE, String.Empty );
			fieldManager.Declare (DESCRIPTION, String.Empty );
			fieldManager.Declare (DISCMTRXROW, 0 );
			fieldManager.Declare (DGROUPTIMESTAMP, Defaults.NullDate );
			fieldManager.Declare (IACCOUNTSIDCONTROLACC, 0 );
			fieldManager.Declare (IACCOUNTSIDPROFITACC, 0 );
			fieldManager.Declare (IACCOUNTSIDLOSSACC, 0 );
			fieldManager.Declare (ITAXCONTROLACCID, 0 );
			fieldManager.Declare (IREVPROFITACC, 0 );
			fieldManager.Declare (IREVLOSSACC, 0 );
			fieldManager.Declare (IPROVFORREVACC, 0 );
			fieldManager.Declare (IINVOICEDOCPROFILEID, 0 );
			fieldManager.Declare (ISOINVOICEDOCPROFILEID, 0 );
			fieldManager.Declare (ICREDITNOTEDOCPROFILEID, 0 );
			fieldManager.Declare (IJCINVOICEDOCPROFILEID, 0 );
			fieldManager.Declare (CLICLASS_IBRANCHID, 0 );

			fieldManager.Declare (CLICLASS_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare (CLICLASS_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare (CLICLASS_ICREATEDBRANCHID, 0 );
			fieldManager.Declare (CLICLASS_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare (CLICLASS_ICREATEDAGENTID, 0 );
			fieldManager.Declare (CLICLASS_IMODIFIEDAGENTID, 0 );

			// IdCliClass is declared a second time with the extra true argument. It matches the
			// IdCliClass property reading it from readOnlyFields and Delete() building its WHERE
			// clause from readOnlyFields.
			fieldManager.Declare(IDCLICLASS, 0, true);

			tableName = TABLENAME;

			// Tells the base class which column of this table holds the branch ID.
			this.branchIDFieldName = CLICLASS_IBRANCHID;
		}

		/// <summary>
		/// Rejects 0 before touching the database, then delegates to Get(int). For example,
		/// GetRecord(5) returns a populated instance, or Get throws if no row has IdCliClass 5.
		/// </summary>
		public static DBCliClass GetRecord (int idCliClass)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CliClass from PK");

			if (idCliClass == 0)
				throw new EvolutionDatabaseException ("Cannot instantiate CliClass with idCliClass == 0");

			DBCliClass cliClass = new DBCliClass();

			cliClass.Get (idCliClass);

			return cliClass;
		}

		/// <summary>
		/// Turns the key into a criteria string, so Get(7) becomes Get("IdCliClass = 7") padded
		/// with whitespace.
		/// </summary>
		public override void Get(int idCliClass)
		{
			string criteria = null;

			criteria = String.Format(
			@"
				IdCliClass = {0} 
			", idCliClass);

			this.Get (criteria);
		}

		/// <summary>
		/// The criteria text is appended directly after "where", so it must be a complete
		/// condition. It is checked for null or empty before any connection work.
		/// </summary>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting CliClass");

			SqlConnection       sqlConn         = RecordWrapperBase.dbConn;
			SqlCommand          sqlCommand      = new SqlCommand("select top 1 * from [CliClass] where ", sqlConn);
			sqlCommand.CommandTimeout           = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException ("Cannot retrieve CliClass record without criteria");

			// The final text reads "select top 1 * from [CliClass] where " followed by the
			// criteria.
			sqlCommand.CommandText += criteria;

			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record (CliClass) cannot be retrieved: database connection has not been initialised.");

			// Opens the shared connection only if it is closed, so an already open connection is
			// reused as is.
			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			// CommandBehavior.SingleRow matches the top 1 query; at most one row is read.
			SqlDataReader	sqlDR = sqlCommand.ExecuteReader (CommandBehavior.SingleRow);

			// When no row matches, the reader is closed before throwing so it does not stay
			// attached to the shared connection. The message carries the trimmed criteria.
			if (!sqlDR.HasRows)
			{
				sqlDR.Close();

				throw new EvolutionDatabaseException ("CliClass record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// move to the first records
				sqlDR.Read();

				// populate the field stack
				readFields (sqlDR);
			}
			finally
			{
				// Closing in finally releases the reader even if readFields throws.
				sqlDR.Close();
			}
		}

		/// <summary>
		/// Shortcut with no joins and no ordering, so only a where clause is added when criteria is
		/// non-empty.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID (String.Empty,criteria,String.Empty);
		}

		/// <summary>
		/// The table is aliased core so that joins and filters can qualify its columns. For
		/// example, joins "" with filters "Code = 'A'" and order "" gives "select top 1 IdCliClass
		/// from [CliClass] core  where Code = 'A'". Empty filters or order add no where or order by
		/// clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from CliClass");

			SqlConnection	sqlConn		= RecordWrapperBase.dbConn;
			SqlCommand		sqlCommand	= new SqlCommand("select top 1 IdCliClass from [CliClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlCommand.CommandTimeout   = DatabaseContext.DefaultCommandTimeout;

			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;	

			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no row. That case is reported as -1
			// and never as an exception.
			result = sqlCommand.ExecuteScalar();

			if (result == null)
			{
				return -1;
			}
			else
			{
				return (int)result;
			}
		}

		/// <summary>
		/// Overload with no ordering; it forwards an empty order string.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}


		/// <summary>
		/// Builds the same core-aliased select as GetID but returns every column of every matching
		/// row. Unlike the other methods it does not open the connection itself;
		/// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing CliClass");

			SqlConnection	sqlConn		= RecordWrapperBase.dbConn;
			SqlCommand		sqlCommand	= new SqlCommand("select * from [CliClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlCommand.CommandTimeout   = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter	resultsDA	 = new SqlDataAdapter();
			DataTable		resultsDT	 = new DataTable();
		
			resultsDA.SelectCommand = sqlCommand;

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			resultsDA.Fill(resultsDT);

			return resultsDT;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CliClass");

			SqlConnection	sqlConn		= RecordWrapperBase.dbConn;
			SqlCommand		sqlCommand  = new SqlCommand("", sqlConn);
			StringBuilder	sqlStr		= new StringBuilder();

			sqlStr.Append ("insert into [CliClass] (\n");

			bool firstField = true;

			// The first entry gets a space and later ones a leading comma, which leaves no
			// trailing comma.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstField)
					sqlStr.Append ("\t ");
				else
					sqlStr.Append ("\t,");				

				sqlStr.Append (fieldName + "\n");
				
				firstField = false;
			}

			sqlStr.Append (")\nvalues (\n");

			firstField = true;

			// The second loop walks the same writableFields in the same order, so each parameter
			// lines up with its column.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstField)
					sqlStr.Append ("\t @");
				else
					sqlStr.Append ("\t,@");				

				sqlStr.Append (fieldName + "\n");
				
				firstField = false;
			}

			// scope_identity() returns the identity created by this insert, which ExecuteScalar
			// reads back as the new key.
			sqlStr.Append (")\nselect scope_identity() ");

			sqlCommand.CommandText = sqlStr.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// Dates equal to Defaults.NullDate are sent as DBNull, so the sentinel is stored
				// as SQL NULL rather than as a real date.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}			
			
			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record (CliClass) cannot be inserted: database connection has not been initialised.");

			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The new key is written to rawFields and not through the IdCliClass property.
			rawFields[IDCLICLASS] = Convert.ToInt32 (sqlCommand.ExecuteScalar());
		}

		
		
		/// <summary>
		/// Sends only columns in modifiedFields, so unchanged columns keep their database values.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CliClass");

			// With nothing modified, no statement is built and the database is not contacted.
			if (modifiedFields.Count == 0)
				return;

			// Unlike the other methods, Update takes its connection from
			// DatabaseContext.DBConnection rather than RecordWrapperBase.dbConn.
			SqlConnection	sqlConn		= DatabaseContext.DBConnection;
			SqlCommand		sqlCommand	= new SqlCommand("", sqlConn);
			StringBuilder	sqlStr		= new StringBuilder();

			sqlStr.Append ("update [CliClass] set\n");

			bool firstField = true;

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (firstField)
					sqlStr.Append ("\t ");
				else
					sqlStr.Append ("\t,");				

				// Each modified column becomes "col = @col". Code and Description give "set Code =
				// @Code, Description = @Description where IdCliClass = @IdCliClass".
				sqlStr.Append (fieldName + " = @" + fieldName + "\n");
				
				firstField = false;
			}

			sqlStr.Append ("where ");

			sqlStr.Append ("IdCliClass = @IdCliClass\n");

			sqlCommand.CommandText = sqlStr.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key parameter is added after the loop because the where clause always names
			// @IdCliClass, whether or not the key is among the modified fields.
			sqlCommand.Parameters.AddWithValue("@IdCliClass", fields[IDCLICLASS]);
			
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			
			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			// When Defaults.OutputSqlToStream is set, the command is handed to the stream and not
			// executed, so the zero-row check is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if (sqlCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CliClass");

			SqlConnection	sqlConn		= RecordWrapperBase.dbConn;
			SqlCommand		sqlCommand	= new SqlCommand("", sqlConn);
			StringBuilder	sqlStr		= new StringBuilder();

			sqlStr.Append("delete from [CliClass] where ");

			bool firstField = true;

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sqlStr.Append ("\n\t and ");

				sqlStr.Append(fieldName + " = @" + fieldName + "\n");
			
				firstField = false;
			}

			sqlCommand.CommandText = sqlStr.ToString();

			// Values are bound unchanged here, without the NullDate-to-DBNull mapping used by
			// Insert and Update.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{					
				sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}			

			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream output replaces execution, and zero affected rows raise an
			// exception.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if (sqlCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes by key without loading a record first. It follows the same stream-or-execute
		/// rule and the same zero-row exception as the instance Delete.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete (int idCliClass)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CliClass");

			SqlConnection	sqlConn		= RecordWrapperBase.dbConn;
			SqlCommand		sqlCommand	= new SqlCommand("", sqlConn);

			sqlCommand.CommandText = @"delete from [CliClass] 
				where IdCliClass = @IdCliClass ";

			sqlCommand.Parameters.AddWithValue("@IdCliClass", idCliClass);

			if (sqlConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (sqlConn.State == System.Data.ConnectionState.Closed)
				sqlConn.Open ();

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction =  DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
				if (sqlCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Reads and writes the key through readOnlyFields, the same collection Delete uses for its
		/// where clause.
		/// </summary>
		public int IdCliClass
		{
			get{return (int)readOnlyFields[IDCLICLASS];}
			set{readOnlyFields[IDCLICLASS] = value;}
		}

		/// <summary>
		/// Null is stored as an empty string. More than 20 characters throws before anything is
		/// stored, so the field keeps its previous value.
		/// </summary>
		public string Code
		{
			get{return (string)fields[CODE];}
			set
			{
				if (value == null) value = string.Empty;
				else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'CliClass' accepts a maximum character length of 20.");
				fields[CODE] = value;
			}
		}

		/// <summary>
		/// Same rule as Code, with a limit of 100 characters.
		/// </summary>
		public string Description
		{
			get{return (string)fields[DESCRIPTION];}
			set
			{
				if (value == null) value = string.Empty;
				else if (value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'CliClass' accepts a maximum character length of 100.");
				fields[DESCRIPTION] = value;
			}
		}

		public int DiscMtrxRow
		{
			get{return (int)fields[DISCMTRXROW];}
			set{fields[DISCMTRXROW] = value;}
		}

		/// <summary>
		/// A DBNull in the field is read back as Defaults.NullDate, the same sentinel Insert and
		/// Update turn into NULL.
		/// </summary>
		public DateTime dGroupTimeStamp
		{
			get 
			{
				if (fields[DGROUPTIMESTAMP] == System.DBNull.Value)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[DGROUPTIMESTAMP];
			}
			set{fields[DGROUPTIMESTAMP] = value;}
		}

		public int iAccountsIDControlAcc
		{
			get{return (int)fields[IACCOUNTSIDCONTROLACC];}
			set{fields[IACCOUNTSIDCONTROLACC] = value;}
		}

		public int iAccountsIDProfitAcc
		{
			get{return (int)fields[IACCOUNTSIDPROFITACC];}
			set{fields[IACCOUNTSIDPROFITACC] = value;}
		}

		public int iAccountsIDLossAcc
		{
			get{return (int)fields[IACCOUNTSIDLOSSACC];}
			set{fields[IACCOUNTSIDLOSSACC] = value;}
		}

		public int iTaxControlAccID
		{
			get{return (int)fields[ITAXCONTROLACCID];}
			set{fields[ITAXCONTROLACCID] = value;}
		}

		public int iRevProfitAcc
		{
			get{return (int)fields[IREVPROFITACC];}
			set{fields[IREVPROFITACC] = value;}
		}

		public int iRevLossAcc
		{
			get{return (int)fields[IREVLOSSACC];}
			set{fields[IREVLOSSACC] = value;}
		}

		public int iProvForRevAcc
		{
			get{return (int)fields[IPROVFORREVACC];}
			set{fields[IPROVFORREVACC] = value;}
		}

		public int iInvoiceDocProfileID
		{
			get{return (int)fields[IINVOICEDOCPROFILEID];}
			set{fields[IINVOICEDOCPROFILEID] = value;}
		}

		public int iSOInvoiceDocProfileID
		{
			get{return (int)fields[ISOINVOICEDOCPROFILEID];}
			set{fields[ISOINVOICEDOCPROFILEID] = value;}
		}

		public int iCreditNoteDocProfileID
		{
			get{return (int)fields[ICREDITNOTEDOCPROFILEID];}
			set{fields[ICREDITNOTEDOCPROFILEID] = value;}
		}

		public int iJCInvoiceDocProfileID
		{
			get{return (int)fields[IJCINVOICEDOCPROFILEID];}
			set{fields[IJCINVOICEDOCPROFILEID] = value;}
		}

		public int CliClass_iBranchID
		{
			get{return (int)fields[CLICLASS_IBRANCHID];}
			set{fields[CLICLASS_IBRANCHID] = value;}
		}

		/// <summary>
		/// The audit columns from here on have getters only, so callers can read but not set them;
		/// the date getters map DBNull to Defaults.NullDate.
		/// </summary>
		public DateTime CliClass_dCreatedDate
		{
			get 
			{
				if (fields[CLICLASS_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[CLICLASS_DCREATEDDATE];
			}
		}

		public DateTime CliClass_dModifiedDate
		{
			get 
			{
				if (fields[CLICLASS_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[CLICLASS_DMODIFIEDDATE];
			}
		}

		public int CliClass_iCreatedBranchID
		{
			get{return (int)fields[CLICLASS_ICREATEDBRANCHID];}
		}

		public int CliClass_iModifiedBranchID
		{
			get{return (int)fields[CLICLASS_IMODIFIEDBRANCHID];}
		}

		public int CliClass_iCreatedAgentID
		{
			get{return (int)fields[CLICLASS_ICREATEDAGENTID];}
		}

		public int CliClass_iModifiedAgentID
		{
			get{return (int)fields[CLICLASS_IMODIFIEDAGENTID];}
		}

		/// <summary>
		/// MemberwiseClone copies only the reference to fieldManager, so without cloning it the
		/// copy and the original would share field values. mapFieldManager is then run on the clone
		/// against its new manager.
		/// </summary>
		public override object Clone()
		{
			DBCliClass clone	= (this.MemberwiseClone() as DBCliClass);
			
			// the field manager and its fields need to be cloned as well
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}
	}
}
