/*
 * Maps one row of the _etblStockQtys table onto an object whose column values live in field
 * collections inherited from RecordWrapperBase. It also offers static lookups that return a key or
 * a DataTable. The constructor declares every column with a typed default. GetRecord and Get then
 * load one row through readFields, the properties read and write the collections, and Insert,
 * Update and Delete turn the writable, modified or read-only field sets into parameterised SQL.
 * Each database method opens its connection if it is closed and enlists in
 * DatabaseContext.DBTransaction when one is set, so calls made inside a transaction share it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class DBStockQtys : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column names of the table. The same strings are the keys into the field collections and,
		/// prefixed with @, the SQL parameter names, so renaming one changes all three uses.
		/// </summary>
		public const string TABLENAME = "_etblStockQtys";
		public const string IDSTOCKQTYS = "idStockQtys";
		public const string STOCKID = "StockID";
		public const string WHSEID = "WhseID";
		public const string LOTID = "LotID";
		public const string BINLOCATIONID = "BinLocationID";
		public const string QTYONHAND = "QtyOnHand";
		public const string QTYONSO = "QtyOnSO";
		public const string QTYONPO = "QtyOnPO";
		public const string QTYRESERVED = "QtyReserved";
		public const string QTYTODELIVER = "QtyToDeliver";
		public const string QTYJCWIP = "QtyJCWIP";
		public const string QTYMFPWIP = "QtyMFPWIP";
		public const string QTYIBTTOISSUE = "QtyIBTToIssue";
		public const string QTYIBTTORECEIVE = "QtyIBTToReceive";
		public const string QTYLASTGRVCOUNT = "QtyLastGrvCount";
		public const string XATTRIBUTE = "xAttribute";
		public const string QTYIBTISSUED = "QtyIBTIssued";
		public const string QTYIBTRECEIVED = "QtyIBTReceived";
		/// <summary>
		/// Branch and audit columns. The date and created/modified columns after the first get only
		/// getters below, so callers cannot assign them.
		/// </summary>
		public const string _ETBLSTOCKQTYS_IBRANCHID = "_etblStockQtys_iBranchID";
		public const string _ETBLSTOCKQTYS_DCREATEDDATE = "_etblStockQtys_dCreatedDate";
		public const string _ETBLSTOCKQTYS_DMODIFIEDDATE = "_etblStockQtys_dModifiedDate";
		public const string _ETBLSTOCKQTYS_ICREATEDBRANCHID = "_etblStockQtys_iCreatedBranchID";
		public const string _ETBLSTOCKQTYS_IMODIFIEDBRANCHID = "_etblStockQtys_iModifiedBranchID";
		public const string _ETBLSTOCKQTYS_ICREATEDAGENTID = "_etblStockQtys_iCreatedAgentID";
		public const string _ETBLSTOCKQTYS_IMODIFIEDAGENTID = "_etblStockQtys_iModifiedAgentID";
	
		#region Constructors
	
		/// <summary>
		/// Builds an empty record that is ready for Get or Insert, with every column holding its
		/// declared default.
		/// </summary>
		public DBStockQtys()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockQtys");

			#region Declare Fields
			// Each default's boxed type must match the cast its property uses. Int columns get 0
			// and double columns get 0.0, so (int) and (double) unboxing works on a fresh record;
			// declaring a double column with 0 would make its getter throw InvalidCastException.
			fieldManager.Declare(IDSTOCKQTYS, 0L);
			fieldManager.Declare(STOCKID, 0);
			fieldManager.Declare(WHSEID, 0);
			fieldManager.Declare(LOTID, 0);
			fieldManager.Declare(BINLOCATIONID, 0);
			fieldManager.Declare(QTYONHAND, 0.0);
			fieldManager.Declare(QTYONSO, 0.0);
			fieldManager.Declare(QTYONPO, 0.0);
			fieldManager.Declare(QTYRESERVED, 0.0);
			fieldManager.Declare(QTYTODELIVER, 0.0);
			fieldManager.Declare(QTYJCWIP, 0.0);
			fieldManager.Declare(QTYMFPWIP, 0.0);
			fieldManager.Declare(QTYIBTTOISSUE, 0.0);
			fieldManager.Declare(QTYIBTTORECEIVE, 0.0);
			fieldManager.Declare(QTYLASTGRVCOUNT, 0.0);
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(QTYIBTISSUED, 0.0);
			fieldManager.Declare(QTYIBTRECEIVED, 0.0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLSTOCKQTYS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKQTYS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKQTYS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLSTOCKQTYS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with an extra true argument; the key is later read
			// through readOnlyFields, both by the idStockQtys property and by the instance Delete.
			fieldManager.Declare(IDSTOCKQTYS, 0L, true);
			#endregion

			// The base class is given the table name and the name of the branch column for its own
			// use.
			this.tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKQTYS_IBRANCHID;
		}

		#endregion
		#region Static Create Methods
		/// <summary>
		/// Get an instance of the DBStockQtys class, initialised with the data relevant to
		/// idStockQtys field.
		/// </summary>
		/// <returns>An instance of the DBStockQtys class.</returns>
		public static DBStockQtys GetRecord(long idStockQtys)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockQtys from PK");

			if (idStockQtys == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate StockQtys with idStockQtys == 0");
			}

			DBStockQtys record = new DBStockQtys();
			record.Get(idStockQtys);
			return record;
		}

		#endregion
		#region Get Methods
		/// <summary>
		/// Wraps the key in a criteria string and defers to Get(string). For example, 42 yields a
		/// WHERE body of "idStockQtys = 42" surrounded by whitespace, which the not-found message
		/// later trims away.
		/// </summary>
		public override void Get(long idStockQtys)
		{
			string crit = null;

			crit = string.Format(@"
				idStockQtys = {0} 
			", idStockQtys);

			Get(crit);
		}
		
		/// <summary>
		/// Appends criteria verbatim after "where", so the caller writes a complete SQL condition
		/// on the table's columns. Only the first matching row is read, and the order is whatever
		/// the server returns.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblStockQtys] where ", con);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty criteria would leave a bare "where" and invalid SQL, so the method
			// throws before touching the connection.
			if (criteria == null || criteria == "")
				throw new EvolutionException("Cannot retrieve _etblStockQtys record without criteria");

			cmd.CommandText += criteria;

			if (con == null)
				throw new EvolutionDatabaseException("Record (_etblStockQtys) cannot be retrieved: database connection has not been initialised.");

			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow matches the "top 1" query; at most one row is read into the fields.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			
			if (rdr.HasRows)
			{
				// there is a record in the database,
				// so retrieve the information from it
				try
				{
					// The reader is closed in the finally block even if readFields throws, so the
					// shared connection is not left with an open reader.
					rdr.Read();
					readFields(rdr);
				}
				finally
				{
					rdr.Close();
				}
			}
			else
			{
				// When no row matches, the reader is closed before throwing. The record's fields
				// keep whatever values they held before the call.
				rdr.Close();
				throw new EvolutionDatabaseException("StockQtys record with '{0}' was not found.", criteria.Trim());
			}
		}

		/// <summary>
		/// Gets the ID of the first record to match the given criteria,
		/// uses no joins.
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the ID of the first record to match the given criteria
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 idStockQtys " +
				"from [_etblStockQtys] core " +
				joins +
				(filters != null && filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty)
				, con);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object data = null;
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			data = cmd.ExecuteScalar();

			// ExecuteScalar yields null only when the query returns no rows, so -1 stands for no
			// match.
			if (data == null)
				return -1;

			return Convert.ToInt64(data);
		}

		#region List Methods
		/// <summary>
		/// List the records using the given table joins and filter, uses no order by
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List the records using the given table joins, filter and order by
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblStockQtys] core " +
				joins +
				(filters != null && filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty)
				, con);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable tbl = new DataTable();

			adap.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			adap.Fill(tbl);

			return tbl;
		}

		#endregion
		#endregion
		#region Insert Method
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand("", con);

			#region Build SQL Code
			StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_etblStockQtys] (\n");
			bool first = true;
			foreach( string theField in writableFields.FieldNames )
			{
				if( first )
					sql.Append("	 ");
				else 
					sql.Append("	,");

				sql.Append(theField + "\n");
				first = false;
			}
			sql.Append(")\n");
			sql.Append("values (\n");
			
			first = true;
			foreach( string theField in writableFields.FieldNames )
			{
				if( first )
					sql.Append("	 @");
				else 
					sql.Append("	,@");

				sql.Append(theField + "\n");
				first = false;
			}
			sql.Append(")\n");
			// scope_identity returns the identity created by this insert's scope. ExecuteScalar
			// therefore yields the new key, which is converted to long and written into rawFields.
			sql.Append("select scope_identity() ");
			#endregion
			cmd.CommandText = sql.ToString();
			
			#region Add Parameters to Command
			foreach( string theField in writableFields.FieldNames )
			{
				// Defaults.NullDate stands for "no date" in memory and is sent as SQL NULL. Any
				// other date is sent unchanged.
				if (fields[theField] is DateTime && (DateTime) fields[theField] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + theField, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + theField, fields[theField]);
			}
			#endregion

			if (con == null)
				throw new EvolutionDatabaseException("Record (_etblStockQtys) cannot be inserted: database connection has not been initialised.");

			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDSTOCKQTYS] = Convert.ToInt64(cmd.ExecuteScalar());
		}
		#endregion
		#region Update Method
		/// <summary>
		/// Writes back only the columns in modifiedFields and locates the row by the key taken from
		/// fields. When nothing has been modified it returns without touching the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockQtys");

			if (modifiedFields.Count == 0)
				return;
			
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", con);

			#region Build SQL Code
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_etblStockQtys] set\n");
			bool first = true;
			foreach( string modifiedField in modifiedFields.FieldNames )
			{
				if( first )
					sql.Append("	 ");
				else 
					sql.Append("	,");

				// Each SET entry uses the column name as its parameter name. For example, modified
				// QtyOnHand and QtyReserved give "QtyOnHand = @QtyOnHand, QtyReserved =
				// @QtyReserved".
				sql.Append(modifiedField + " = @" + modifiedField + "\n");
				first = false;
			}

			sql.Append("where ");
			sql.Append("idStockQtys = @idStockQtys\n");
			#endregion
			cmd.CommandText = sql.ToString();
			
			#region Add Parameters to Command
			foreach( string modifiedField in modifiedFields.FieldNames )
			{
				if (fields[modifiedField] is DateTime && (DateTime) fields[modifiedField] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + modifiedField, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + modifiedField, fields[modifiedField]);
			}

			cmd.Parameters.AddWithValue("@idStockQtys", fields[IDSTOCKQTYS]);
			#endregion
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (con.State == ConnectionState.Closed) con.Open();
			// When Defaults.OutputSqlToStream is set, the built command is handed to
			// Defaults.AddCommandToStream instead of being executed. No row count is checked in
			// that case.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			// Zero affected rows means no row carries this key any more, and this is reported as
			// an exception rather than ignored.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion

		#region Delete Method
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand("", con);

			#region Build SQL Code
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_etblStockQtys] where ");

			bool first = true;
			foreach( string readOnlyField in readOnlyFields.FieldNames )
			{
				if( !first ) sql.Append("\n	 and ");

				sql.Append(readOnlyField + " = @" + readOnlyField + "\n");

				first = false;
			}
			#endregion
			cmd.CommandText = sql.ToString();
			
			#region Add Parameters to Command
			foreach( string readOnlyField in readOnlyFields.FieldNames )
				cmd.Parameters.AddWithValue("@" + readOnlyField, fields[readOnlyField]);
			#endregion

			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, streaming mode records the command without running it.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}

		/// <summary>
		/// Deletes by key without loading a record first. Like the instance Delete, it throws when
		/// no row was removed, unless commands are being streamed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(long idStockQtys)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockQtys");

			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand("", con);

			#region Build SQL Code
			StringBuilder sql = new StringBuilder();

			sql.Append(@"delete from [_etblStockQtys] 
				where idStockQtys = @idStockQtys ");
			#endregion
			cmd.CommandText = sql.ToString();
			
			#region Add Parameters to Command
			cmd.Parameters.AddWithValue("@idStockQtys", idStockQtys);
			#endregion

			if (con == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion
		#region Auto-Generated Properties
		/// <summary>
		/// The key is read through readOnlyFields and converted with Convert.ToInt64 rather than
		/// unboxed, so it tolerates whichever numeric type is stored.
		/// </summary>
		public long idStockQtys
		{
			get { return Convert.ToInt64(readOnlyFields[IDSTOCKQTYS]); }
			set
			{
				readOnlyFields[IDSTOCKQTYS] = value;
			}
		}
		/// <summary>
		/// This getter and the other numeric getters unbox directly, so the stored value must have
		/// exactly the property's type.
		/// </summary>
		public int StockID
		{
			get { return (int) fields[STOCKID]; }
			set
			{
				fields[STOCKID] = value;
			}
		}
		public int WhseID
		{
			get { return (int) fields[WHSEID]; }
			set
			{
				fields[WHSEID] = value;
			}
		}
		public int LotID
		{
			get { return (int) fields[LOTID]; }
			set
			{
				fields[LOTID] = value;
			}
		}
		public int BinLocationID
		{
			get { return (int) fields[BINLOCATIONID]; }
			set
			{
				fields[BINLOCATIONID] = value;
			}
		}
		public double QtyOnHand
		{
			get { return (double) fields[QTYONHAND]; }
			set
			{
				fields[QTYONHAND] = value;
			}
		}
		public double QtyOnSO
		{
			get { return (double) fields[QTYONSO]; }
			set
			{
				fields[QTYONSO] = value;
			}
		}
		public double QtyOnPO
		{
			get { return (double) fields[QTYONPO]; }
			set
			{
				fields[QTYONPO] = value;
			}
		}
		public double QtyReserved
		{
			get { return (double) fields[QTYRESERVED]; }
			set
			{
				fields[QTYRESERVED] = value;
			}
		}
		public double QtyToDeliver
		{
			get { return (double) fields[QTYTODELIVER]; }
			set
			{
				fields[QTYTODELIVER] = value;
			}
		}
		public double QtyJCWIP
		{
			get { return (double) fields[QTYJCWIP]; }
			set
			{
				fields[QTYJCWIP] = value;
			}
		}
		public double QtyMFPWIP
		{
			get { return (double) fields[QTYMFPWIP]; }
			set
			{
				fields[QTYMFPWIP] = value;
			}
		}
		public double QtyIBTToIssue
		{
			get { return (double) fields[QTYIBTTOISSUE]; }
			set
			{
				fields[QTYIBTTOISSUE] = value;
			}
		}
		public double QtyIBTToReceive
		{
			get { return (double) fields[QTYIBTTORECEIVE]; }
			set
			{
				fields[QTYIBTTORECEIVE] = value;
			}
		}
		public double QtyLastGrvCount
		{
			get { return (double) fields[QTYLASTGRVCOUNT]; }
			set
			{
				fields[QTYLASTGRVCOUNT] = value;
			}
		}
		/// <summary>
		/// Declared with null and exposed as object, so its value is returned without any cast or
		/// null handling.
		/// </summary>
		public object xAttribute
		{
			get { return fields[XATTRIBUTE]; }
			set
			{
				fields[XATTRIBUTE] = value;
			}
		}
		public double QtyIBTIssued
		{
			get { return (double) fields[QTYIBTISSUED]; }
			set
			{
				fields[QTYIBTISSUED] = value;
			}
		}
		public double QtyIBTReceived
		{
			get { return (double) fields[QTYIBTRECEIVED]; }
			set
			{
				fields[QTYIBTRECEIVED] = value;
			}
		}
		public int _etblStockQtys_iBranchID
		{
			get { return (int) fields[_ETBLSTOCKQTYS_IBRANCHID]; }
			set
			{
				fields[_ETBLSTOCKQTYS_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// A database NULL read into this field comes back as Defaults.NullDate instead of failing
		/// the DateTime cast.
		/// </summary>
		public DateTime _etblStockQtys_dCreatedDate
		{
			get { return fields[_ETBLSTOCKQTYS_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLSTOCKQTYS_DCREATEDDATE]; }
		}
		public DateTime _etblStockQtys_dModifiedDate
		{
			get { return fields[_ETBLSTOCKQTYS_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLSTOCKQTYS_DMODIFIEDDATE]; }
		}
		public int _etblStockQtys_iCreatedBranchID
		{
			get { return (int) fields[_ETBLSTOCKQTYS_ICREATEDBRANCHID]; }
		}
		public int _etblStockQtys_iModifiedBranchID
		{
			get { return (int) fields[_ETBLSTOCKQTYS_IMODIFIEDBRANCHID]; }
		}
		public int _etblStockQtys_iCreatedAgentID
		{
			get { return (int) fields[_ETBLSTOCKQTYS_ICREATEDAGENTID]; }
		}
		public int _etblStockQtys_iModifiedAgentID
		{
			get { return (int) fields[_ETBLSTOCKQTYS_IMODIFIEDAGENTID]; }
		}
		#endregion
		#region Clone
		/// <summary>
		/// MemberwiseClone copies references only, so without cloning fieldManager the copy and the
		/// original would share one field store. mapFieldManager is called on the clone after the
		/// cloned manager is assigned.
		/// </summary>
		public override object Clone()
		{
			DBStockQtys clone = (DBStockQtys) this.MemberwiseClone();
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}//end of class
}
