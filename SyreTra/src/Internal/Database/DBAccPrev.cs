/*
 * Maps one row of the _etblAccPrev table onto an object whose column values are held in field
 * collections inherited from RecordWrapperBase, and the constructor declares these with typed
 * defaults. GetRecord and the instance Get load one row, by id or by a raw where-condition, while
 * GetID and List query the table without building an object. Insert, Update and Delete write the
 * object back. Every command uses the shared connection, opens it if it is closed, and joins
 * DatabaseContext.DBTransaction when that is set, so a caller wanting several writes to commit
 * together must set the transaction first. When Defaults.OutputSqlToStream is set, Update and both
 * Delete methods pass their command to Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Acts as a wrapper around the _etblAccPrev table.
	/// </summary>
	internal class DBAccPrev : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary>
		/// The constructor hands this name to the base class, while the SQL text below names the
		/// table literally.
		/// </summary>
		public const string TABLENAME   = "_etblAccPrev";

		/// <summary>
		/// Each column name is also the key of its value in the field collections, and, with an @
		/// prefix, the name of its SQL parameter in Insert, Update and Delete.
		/// </summary>
		public const string IDACCPREV = "idAccPrev"; 
		public const string IACCPREVACCOUNTID = "iAccPrevAccountID"; 
		public const string IACCPREVPROJECTID = "iAccPrevProjectID"; 
		public const string IACCPREVPERIODID = "iAccPrevPeriodID"; 
		public const string IACCPREVTXBRANCHID = "iAccPrevTxBranchID"; 
		public const string FBFDEBIT = "fBFDebit"; 
		public const string FBFCREDIT = "fBFCredit"; 
		public const string FBFFOREIGNDEBIT = "fBFForeignDebit"; 
		public const string FBFFOREIGNCREDIT = "fBFForeignCredit"; 
		public const string IACCPREVACCOUNTTYPE = "iAccPrevAccountType"; 
		public const string IACCPREVCURRENCYID = "iAccPrevCurrencyID"; 
		public const string XATTRIBUTE = "xAttribute"; 

		/// <summary>
		/// Of these table-prefixed columns, the branch id is the one passed to the base as
		/// branchIDFieldName and the only one with a setter; the created and modified dates,
		/// branches and agents are exposed read-only.
		/// </summary>
		public const string _ETBLACCPREV_IBRANCHID = "_etblAccPrev_iBranchID"; 
		public const string _ETBLACCPREV_DCREATEDDATE = "_etblAccPrev_dCreatedDate"; 
		public const string _ETBLACCPREV_DMODIFIEDDATE = "_etblAccPrev_dModifiedDate"; 
		public const string _ETBLACCPREV_ICREATEDBRANCHID = "_etblAccPrev_iCreatedBranchID"; 
		public const string _ETBLACCPREV_IMODIFIEDBRANCHID = "_etblAccPrev_iModifiedBranchID"; 
		public const string _ETBLACCPREV_ICREATEDAGENTID = "_etblAccPrev_iCreatedAgentID"; 
		public const string _ETBLACCPREV_IMODIFIEDAGENTID = "_etblAccPrev_iModifiedAgentID"; 

		#endregion
		
		#region Construction
		
		/// <summary>
		/// Each default fixes the boxed type that the matching property later unboxes, so an int
		/// column must be declared with 0 and a double column with 0.0; declaring fBFDebit with 0
		/// would make (double)fields[FBFDEBIT] throw InvalidCastException.
		/// </summary>
		public DBAccPrev()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccPrev");
				
			fieldManager.Declare(IDACCPREV, 0); 
			fieldManager.Declare(IACCPREVACCOUNTID, 0); 
			fieldManager.Declare(IACCPREVPROJECTID, 0); 
			fieldManager.Declare(IACCPREVPERIODID, 0); 
			fieldManager.Declare(IACCPREVTXBRANCHID, 0); 
			fieldManager.Declare(FBFDEBIT, 0.0); 
			fieldManager.Declare(FBFCREDIT, 0.0); 
			fieldManager.Declare(FBFFOREIGNDEBIT, 0.0); 
			fieldManager.Declare(FBFFOREIGNCREDIT, 0.0); 
			fieldManager.Declare(IACCPREVACCOUNTTYPE, 0); 
			fieldManager.Declare(IACCPREVCURRENCYID, 0); 
			// xAttribute starts as null, so its property returns null until it is set or read from
			// a row.
			fieldManager.Declare(XATTRIBUTE, null); 			

			fieldManager.Declare(_ETBLACCPREV_IBRANCHID, Convert.ToInt32(0)); 
			// The dates start as Defaults.NullDate, which Insert and Update turn into DBNull, so
			// an unset date is stored as NULL.
			fieldManager.Declare(_ETBLACCPREV_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLACCPREV_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLACCPREV_ICREATEDBRANCHID, Convert.ToInt32(0)); 
			fieldManager.Declare(_ETBLACCPREV_IMODIFIEDBRANCHID, Convert.ToInt32(0)); 
			fieldManager.Declare(_ETBLACCPREV_ICREATEDAGENTID, Convert.ToInt32(0)); 
			fieldManager.Declare(_ETBLACCPREV_IMODIFIEDAGENTID, Convert.ToInt32(0));
			// The id is declared a second time with a third argument of true, and both the
			// idAccPrev property and the instance Delete read it through readOnlyFields.
			fieldManager.Declare(IDACCPREV, 0, true); 

			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLACCPREV_IBRANCHID;
		}
		
		public static DBAccPrev GetRecord(int idAccPrev)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccPrev from PK");
				
			// Id 0 is rejected before any database work. Other ids, negative ones included, go to
			// Get and throw there if no row matches.
			if (idAccPrev == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AccPrev with idAccPrev == 0");

			DBAccPrev rec = new DBAccPrev();
			rec.Get(idAccPrev);
			return rec;
		}
		
		/// <summary>
		/// For id 42 the criteria becomes "idAccPrev = 42" with surrounding whitespace, which the
		/// not-found message trims away.
		/// </summary>
		public override void Get(int idAccPrev)
		{
			string criteria = null;


			criteria = $@"
				idAccPrev = {idAccPrev} 
			";
			
			Get(criteria);
		}
		
		/// <summary>
		/// The criteria text is appended directly after "where ", so it must be a complete
		/// condition without the keyword. With no order by, "top 1" returns whichever row the
		/// server yields first when several rows match.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblAccPrev] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ((criteria == null) || (criteria.Length == 0))
				throw new EvolutionException("Cannot retrieve _etblAccPrev record without criteria");

			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAccPrev) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			//execute reader
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed here before the throw, because the try/finally below only
			// covers the path where a row exists.
			if (!dr.HasRows) 
			{
				dr.Close(); 
				throw new EvolutionDatabaseException("AccPrev record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dr.Read();
				// The single row is passed to readFields, which fills this object's field
				// collections from it.
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}
		
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Because no order is given, the returned id is whichever matching row the server
			// yields first.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;

			// The table is aliased "core", so joins and filters can qualify its columns as
			// core.column. The where and order by clauses are added only for non-empty strings,
			// and a null argument throws on .Length.
			SqlCommand cmd = new SqlCommand("select top 1 idAccPrev from [_etblAccPrev]" +
				" core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object field = null;

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			field = cmd.ExecuteScalar();

			// ExecuteScalar gives null when no row matches, which is reported as -1 rather than as
			// an exception.
			if (field == null)
				return -1;
			else
				return (int)field;
		}
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Rows come back in no fixed order.
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;

			// As in GetID, the alias "core" lets joins and filters name this table's columns. The
			// connection is not opened here because SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards.
			SqlCommand cmd = new SqlCommand("select * from [_etblAccPrev] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable result = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(result);
			return result;
		}

		#endregion

		#region CRUD
		
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand cmd = new SqlCommand(string.Empty, conn);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("insert into [_etblAccPrev] (\n");

			bool isFirstField = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirstField)
					sbSQL.Append("\t ");
				else
					sbSQL.Append("\t,");
				sbSQL.Append(fieldName + "\n");
				isFirstField = false;
			}
			sbSQL.Append(")\nvalues (\n");

			isFirstField = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirstField)
					sbSQL.Append("\t @");
				else
					sbSQL.Append("\t,@");
				sbSQL.Append(fieldName + "\n");
				isFirstField = false;
			}
			sbSQL.Append(")\n");
			// scope_identity returns the identity value created by this insert as a SQL numeric,
			// which reaches .NET as a decimal, hence the Convert.ToInt32 when it is stored.
			sbSQL.Append("select scope_identity() ");

			cmd.CommandText = sbSQL.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull so the column receives
				// NULL instead of that sentinel date.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblAccPrev) cannot be inserted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The generated id is written into rawFields under IDACCPREV, so later Update and
			// Delete calls target the new row.
			rawFields[ IDACCPREV] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{ 
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAccPrev");
			//No records have been modified, so we have no need to update the database.
			if (modifiedFields.Count == 0) return;

			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);

			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("update [_etblAccPrev] set\n");

			bool isFirstField = true;
			// Only modified columns are set. Changing just fBFDebit produces "update
			// [_etblAccPrev] set\n\t fBFDebit = @fBFDebit\nwhere idAccPrev = @idAccPrev".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirstField)
					sbSQL.Append("\t ");
				else
					sbSQL.Append("\t,");
				sbSQL.Append(fieldName + " = @" + fieldName + "\n");
				isFirstField = false;
			}

			sbSQL.Append("where ");
			sbSQL.Append("idAccPrev = @idAccPrev\n");

			cmd.CommandText = sbSQL.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key value comes from fields[IDACCPREV], so the object must hold the id of a
			// loaded or inserted row.
			cmd.Parameters.AddWithValue("@idAccPrev", fields[IDACCPREV]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			// In streaming mode the command is only recorded, so the affected-row check below does
			// not run.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero affected rows means no row with this id exists any more, and that is raised
				// as an exception instead of passing silently.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		 
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);

			StringBuilder sbSQL = new StringBuilder();
			sbSQL.Append("delete from [_etblAccPrev] where ");

			bool first = true;
			foreach (string readOnlyField in readOnlyFields.FieldNames)
			{
				if (!first)
					sbSQL.Append("\n\t and ");
				sbSQL.Append(readOnlyField + " = @" + readOnlyField + "\n");
				first = false;
			}

			cmd.CommandText = sbSQL.ToString();

			foreach (string readOnlyField in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + readOnlyField, fields[readOnlyField]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		[DebuggerStepThrough]
		public static void Delete(int idAccPrev)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccPrev");
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand cmd = new SqlCommand(string.Empty, conn);

			cmd.CommandText = @"delete from [_etblAccPrev] 
				where idAccPrev = @idAccPrev ";
			cmd.Parameters.AddWithValue("@idAccPrev", idAccPrev);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Unlike the other properties, the id is read from and written to readOnlyFields, the
		/// collection the instance Delete matches on.
		/// </summary>
		public int idAccPrev
		{
			get { return (int)readOnlyFields[IDACCPREV]; }
			set { readOnlyFields[IDACCPREV] = value; }
		}
		 
		/// <summary>
		/// Each getter unboxes the stored value directly, so it throws if the field holds a
		/// different type or DBNull.
		/// </summary>
		public int iAccPrevAccountID
		{
			get { return (int)fields[IACCPREVACCOUNTID]; }
			set { fields[IACCPREVACCOUNTID] = value; }
		}
		 
		public int iAccPrevProjectID
		{
			get { return (int)fields[IACCPREVPROJECTID]; }
			set { fields[IACCPREVPROJECTID] = value; }
		}
		 
		public int iAccPrevPeriodID
		{
			get { return (int)fields[IACCPREVPERIODID]; }
			set { fields[IACCPREVPERIODID] = value; }
		}
		 
		public int iAccPrevTxBranchID
		{
			get { return (int)fields[IACCPREVTXBRANCHID]; }
			set { fields[IACCPREVTXBRANCHID] = value; }
		}
		 
		public double fBFDebit
		{
			get { return (double)fields[FBFDEBIT]; }
			set { fields[FBFDEBIT] = value; }
		}
		 
		public double fBFCredit
		{
			get { return (double)fields[FBFCREDIT]; }
			set { fields[FBFCREDIT] = value; }
		}
		 
		public double fBFForeignDebit
		{
			get { return (double)fields[FBFFOREIGNDEBIT]; }
			set { fields[FBFFOREIGNDEBIT] = value; }
		}
		 
		public double fBFForeignCredit
		{
			get { return (double)fields[FBFFOREIGNCREDIT]; }
			set { fields[FBFFOREIGNCREDIT] = value; }
		}
		 
		public int iAccPrevAccountType
		{
			get { return (int)fields[IACCPREVACCOUNTTYPE]; }
			set { fields[IACCPREVACCOUNTTYPE] = value; }
		}
		 
		public int iAccPrevCurrencyID
		{
			get { return (int)fields[IACCPREVCURRENCYID]; }
			set { fields[IACCPREVCURRENCYID] = value; }
		}
		 
		public object xAttribute
		{
			get { return fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value; }
		}



		public int _etblAccPrev_iBranchID
		{
			get { return (int)fields[_ETBLACCPREV_IBRANCHID]; }
			set { fields[_ETBLACCPREV_IBRANCHID] = value; }
		}



		/// <summary>
		/// A NULL creation date read from the database is returned as Defaults.NullDate. There is
		/// no setter, so this object never changes it.
		/// </summary>
		public DateTime _etblAccPrev_dCreatedDate
		{
			get
			{
				if (fields[_ETBLACCPREV_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLACCPREV_DCREATEDDATE];
			}
		}

		public DateTime _etblAccPrev_dModifiedDate
		{
			get
			{
				if (fields[_ETBLACCPREV_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_ETBLACCPREV_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent ids have getters only, so callers cannot set
		/// them through this type.
		/// </summary>
		public int _etblAccPrev_iCreatedBranchID
		{
			get { return (int)fields[_ETBLACCPREV_ICREATEDBRANCHID]; }
		}

		public int _etblAccPrev_iModifiedBranchID
		{
			get { return (int)fields[_ETBLACCPREV_IMODIFIEDBRANCHID]; }
		}

		public int _etblAccPrev_iCreatedAgentID
		{
			get { return (int)fields[_ETBLACCPREV_ICREATEDAGENTID]; }
		}

		public int _etblAccPrev_iModifiedAgentID
		{
			get { return (int)fields[_ETBLACCPREV_IMODIFIEDAGENTID]; }
		}


		/// <summary>
		/// MemberwiseClone alone would leave both objects pointing at one fieldManager. Cloning the
		/// manager and calling mapFieldManager on the copy gives the copy its own field values.
		/// </summary>
		public override object Clone()
		{
			var newObj = MemberwiseClone() as DBAccPrev;
			newObj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			newObj.mapFieldManager();
			return newObj;
		}
		#endregion
	}
	
}
