using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBStockQtys : RecordWrapperBase, ICacheable
	{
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
		public const string _ETBLSTOCKQTYS_IBRANCHID = "_etblStockQtys_iBranchID";
		public const string _ETBLSTOCKQTYS_DCREATEDDATE = "_etblStockQtys_dCreatedDate";
		public const string _ETBLSTOCKQTYS_DMODIFIEDDATE = "_etblStockQtys_dModifiedDate";
		public const string _ETBLSTOCKQTYS_ICREATEDBRANCHID = "_etblStockQtys_iCreatedBranchID";
		public const string _ETBLSTOCKQTYS_IMODIFIEDBRANCHID = "_etblStockQtys_iModifiedBranchID";
		public const string _ETBLSTOCKQTYS_ICREATEDAGENTID = "_etblStockQtys_iCreatedAgentID";
		public const string _ETBLSTOCKQTYS_IMODIFIEDAGENTID = "_etblStockQtys_iModifiedAgentID";

		#region Constructor
		public DBStockQtys()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockQtys");
			fieldManager.Declare(IDSTOCKQTYS, (long)0);
			fieldManager.Declare(STOCKID, (int)0);
			fieldManager.Declare(WHSEID, (int)0);
			fieldManager.Declare(LOTID, (int)0);
			fieldManager.Declare(BINLOCATIONID, (int)0);
			fieldManager.Declare(QTYONHAND, (double)0);
			fieldManager.Declare(QTYONSO, (double)0);
			fieldManager.Declare(QTYONPO, (double)0);
			fieldManager.Declare(QTYRESERVED, (double)0);
			fieldManager.Declare(QTYTODELIVER, (double)0);
			fieldManager.Declare(QTYJCWIP, (double)0);
			fieldManager.Declare(QTYMFPWIP, (double)0);
			fieldManager.Declare(QTYIBTTOISSUE, (double)0);
			fieldManager.Declare(QTYIBTTORECEIVE, (double)0);
			fieldManager.Declare(QTYLASTGRVCOUNT, (double)0);
			fieldManager.Declare(XATTRIBUTE, (object)null);
			fieldManager.Declare(QTYIBTISSUED, (double)0);
			fieldManager.Declare(QTYIBTRECEIVED, (double)0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IBRANCHID, (int)0);
			fieldManager.Declare(_ETBLSTOCKQTYS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKQTYS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKQTYS_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLSTOCKQTYS_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_ETBLSTOCKQTYS_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(IDSTOCKQTYS, (long)0, true);

			tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKQTYS_IBRANCHID;
		}

		/// <summary>Returns a new DBStockQtys object based on a existing database record.</summary>
		/// <param name="idStockQtys">The 'idStockQtys' value of the required record.</param>
		/// <returns>A new DBStockQtys object.</returns>
		public static DBStockQtys GetRecord(long idStockQtys)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockQtys from PK");
			if(idStockQtys == 0)
				throw new EvolutionDatabaseException("Cannot instantiate StockQtys with idStockQtys == 0");
			DBStockQtys result = new DBStockQtys();
			result.Get(idStockQtys);
			return result;
		}

		#endregion
		#region Overridden methods
		/// <summary>Assigns values to this record object based on <paramref name="idStockQtys">idStockQtys</paramref>.</summary>
		/// <param name="idStockQtys">The 'idStockQtys' value of the required record.</param>
		public override void Get(long idStockQtys)
		{
			// Variable declarations
			string criteria = null;
			criteria = string.Format(@"
				idStockQtys = {0} 
			", idStockQtys);
			Get(criteria);
		} // Get

		/// <summary>Assigns values to this record object based on given criteria</summary>
		/// <param name="criteria">The SQL filter to use when retrieving the record</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockQtys");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from ["+tableName+"] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(criteria == null || criteria == string.Empty) throw new EvolutionException("Cannot retrieve "+tableName+" record without criteria");
			cmd.CommandText +=  criteria;

			if(conn == null) throw new EvolutionDatabaseException("Record ("+tableName+") cannot be retrieved: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("StockQtys record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		} // Get

		/// <summary>Retrieves the ID for the record given by <paramref name="criteria">criteria</paramref>.</summary>
		/// <param name="criteria">Criteria for the filter on the StockQtys cache object.</param>
		/// <returns>The ID matching the criteria</returns>
		[DebuggerStepThrough()]public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		} //GetID

		/// <summary>Retrieves the ID for the record given by <paramref name="criteria">criteria</paramref>.</summary>
		/// <param name="joins">Custom SQL joins to be used to increase scope of search.</param>
		/// <param name="filters">Criteria for the filter on the StockQtys cache object.</param>
		/// <param name="order">The order condition for the SQL query.</param>
		/// <returns>The ID matching the criteria</returns>
		[DebuggerStepThrough()]public static long GetID(string joins, string filters, string order)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockQtys");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 idStockQtys from ["+TABLENAME+"] core " +
				joins +
				(filters != null && filters.Length	> 0 ? " where "+filters : string.Empty) +
				(order.Length	> 0 ? " order by "+order : string.Empty),conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

			result = cmd.ExecuteScalar();
			if(result == null)
				return -1;
			else
				return Convert.ToInt64(result);
		} //GetID

		/// <summary>Returns a collection of all StockQtys records in the database which matching the <paramref name="filters"/> criteria.</summary>
		/// <param name="joins">Custom SQL joins to be used to increase scope of search</param>
		/// <param name="filters">An SQL filter expression used to result the received collection.  If this is <c>null</c>, all possible records will be returned.</param>
		/// <remarks>
		/// 	<para>A <see cref="DataTable"/> is returned with the contents of the criteria as well as the ID for each record.</para>
		/// </remarks>
		[DebuggerStepThrough()]public static DataTable List(string joins,string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>Returns a collection of all StockQtys records in the database which matching the <paramref name="filters"/> criteria.</summary>
		/// <param name="joins">Custom SQL joins to be used to increase scope of search.</param>
		/// <param name="filters">An SQL filter expression used to result the received collection.  If this is <c>null</c>, all possible records will be returned.</param>
		/// <param name="order">The order condition for the SQL query.</param>
		/// <remarks>
		/// 	<para>A <see cref="DataTable"/> is returned with the contents of the criteria as well as the ID for each record.</para>
		/// </remarks>
		[DebuggerStepThrough()]public static DataTable List(string joins,string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockQtys");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from ["+TABLENAME+"] core " +
				joins +
				(filters != null && filters.Length	> 0 ? " where "+filters : string.Empty) +
				(order.Length	> 0 ? " order by "+order : string.Empty) ,conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da =	new SqlDataAdapter();
			DataTable res =	new DataTable();

			da.SelectCommand = cmd;
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(res);
			
			return res;
		}

		/// <summary>Inserts this object to database</summary>
		/// <remarks>Executes the query:
		/// <code>
		///		insert into [_etblStockQtys] (
		/// 		[StockID]
		///     ,[WhseID]
		///     ,[LotID]
		///     ,[BinLocationID]
		///     ,[QtyOnHand]
		///     ,[QtyOnSO]
		///     ,[QtyOnPO]
		///     ,[QtyReserved]
		///     ,[QtyToDeliver]
		///     ,[QtyJCWIP]
		///     ,[QtyMFPWIP]
		///     ,[QtyIBTToIssue]
		///     ,[QtyIBTToReceive]
		///     ,[QtyLastGrvCount]
		///     ,[xAttribute]
		///     ,[QtyIBTIssued]
		///     ,[QtyIBTReceived]
		///     ,[_etblStockQtys_iBranchID]
		///     ,[_etblStockQtys_dCreatedDate]
		///     ,[_etblStockQtys_dModifiedDate]
		///     ,[_etblStockQtys_iCreatedBranchID]
		///     ,[_etblStockQtys_iModifiedBranchID]
		///     ,[_etblStockQtys_iCreatedAgentID]
		///     ,[_etblStockQtys_iModifiedAgentID]
		/// 	)
		/// 	values (
		/// 		@StockID
		///     ,@WhseID
		///     ,@LotID
		///     ,@BinLocationID
		///     ,@QtyOnHand
		///     ,@QtyOnSO
		///     ,@QtyOnPO
		///     ,@QtyReserved
		///     ,@QtyToDeliver
		///     ,@QtyJCWIP
		///     ,@QtyMFPWIP
		///     ,@QtyIBTToIssue
		///     ,@QtyIBTToReceive
		///     ,@QtyLastGrvCount
		///     ,@xAttribute
		///     ,@QtyIBTIssued
		///     ,@QtyIBTReceived
		///     ,@_etblStockQtys_iBranchID
		///     ,@_etblStockQtys_dCreatedDate
		///     ,@_etblStockQtys_dModifiedDate
		///     ,@_etblStockQtys_iCreatedBranchID
		///     ,@_etblStockQtys_iModifiedBranchID
		///     ,@_etblStockQtys_iCreatedAgentID
		///     ,@_etblStockQtys_iModifiedAgentID
		/// 	)
		/// 	select scope_identity() 
		/// </code></remarks>
		[DebuggerStepThrough()]public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockQtys");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("insert into ["+tableName+"] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(fieldName+"\n");
				first = false;
			}
			cmdText.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					cmdText.Append("\t @");
				else
					cmdText.Append("\t,@");
				cmdText.Append(fieldName+"\n");
				first = false;
			}
			cmdText.Append(")\nselect scope_identity() ");
			cmd.CommandText = cmdText.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{
			if(fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@"+fieldName, DBNull.Value);
			else
				cmd.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}

			if(conn == null) throw new EvolutionDatabaseException("Record ("+tableName+") cannot be inserted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDSTOCKQTYS] = Convert.ToInt64(cmd.ExecuteScalar());
		} //Insert

		/// <summary>Updates the record represented by this object.</summary>
		/// <remarks>Updates the record in the "_etblStockQtys" table represented by <c>idStockQtys = </c>
		/// <c>.</c><br/>
		/// 	<br/>
		/// 	<para>This method uses the following update SQL query.</para>
		/// 	<code>
		/// 	update [_etblStockQtys] set
		/// 		[StockID] = @StockID
		///     ,[WhseID] = @WhseID
		///     ,[LotID] = @LotID
		///     ,[BinLocationID] = @BinLocationID
		///     ,[QtyOnHand] = @QtyOnHand
		///     ,[QtyOnSO] = @QtyOnSO
		///     ,[QtyOnPO] = @QtyOnPO
		///     ,[QtyReserved] = @QtyReserved
		///     ,[QtyToDeliver] = @QtyToDeliver
		///     ,[QtyJCWIP] = @QtyJCWIP
		///     ,[QtyMFPWIP] = @QtyMFPWIP
		///     ,[QtyIBTToIssue] = @QtyIBTToIssue
		///     ,[QtyIBTToReceive] = @QtyIBTToReceive
		///     ,[QtyLastGrvCount] = @QtyLastGrvCount
		///     ,[xAttribute] = @xAttribute
		///     ,[QtyIBTIssued] = @QtyIBTIssued
		///     ,[QtyIBTReceived] = @QtyIBTReceived
		///     ,[_etblStockQtys_iBranchID] = @_etblStockQtys_iBranchID
		///     ,[_etblStockQtys_dCreatedDate] = @_etblStockQtys_dCreatedDate
		///     ,[_etblStockQtys_dModifiedDate] = @_etblStockQtys_dModifiedDate
		///     ,[_etblStockQtys_iCreatedBranchID] = @_etblStockQtys_iCreatedBranchID
		///     ,[_etblStockQtys_iModifiedBranchID] = @_etblStockQtys_iModifiedBranchID
		///     ,[_etblStockQtys_iCreatedAgentID] = @_etblStockQtys_iCreatedAgentID
		///     ,[_etblStockQtys_iModifiedAgentID] = @_etblStockQtys_iModifiedAgentID
		/// 		where 		idStockQtys = @idStockQtys
		/// 	</code>
		/// </remarks>
		[DebuggerStepThrough()]public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockQtys");
			if(modifiedFields.Count == 0) return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("update [_etblStockQtys] set\n");
			bool first = true;
			foreach(string modifiedFieldName in modifiedFields.FieldNames)
			{
				if(first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(modifiedFieldName+" = @"+modifiedFieldName+"\n");
				first = false;
			}
			cmdText.Append("where ");
			cmdText.Append("idStockQtys = @idStockQtys\n");
			cmd.CommandText = cmdText.ToString();

			foreach(string modifiedFieldName in modifiedFields.FieldNames)
			{
				if(fields[modifiedFieldName] is DateTime && ((DateTime)fields[modifiedFieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@"+modifiedFieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@"+modifiedFieldName, fields[modifiedFieldName]);
			}
			cmd.Parameters.AddWithValue("@idStockQtys", fields[IDSTOCKQTYS]);
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();

			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		} //Update

		/// <summary>Deletes the record represented by this object.</summary>
		/// <remarks>Deletes the record in the "_etblStockQtys" table represented by <c>idStockQtys = </c>
		/// <c>.</c><br/>
		/// 	<br/>
		/// 	<para>This method uses the following delete SQL query.</para>
		/// 	<code>
		/// 	delete from [_etblStockQtys] where idStockQtys = @idStockQtys</code>
		/// </remarks>
		[DebuggerStepThrough()]public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockQtys");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("delete from [_etblStockQtys] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if(!first)
					cmdText.Append("\n\t and ");
				cmdText.Append(fieldName+" = @"+fieldName+"\n");
				first = false;
			}
			cmd.CommandText = cmdText.ToString();

			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@"+fieldName, fields[fieldName]);
			}

			if(conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		} //Delete

		/// <summary>Deletes the record given by <paramref name="idStockQtys">idStockQtys</paramref>.</summary>
		/// <param name="idStockQtys">The 'idStockQtys' value of the required record.</param>
		/// <remarks>Deletes the record in the "_etblStockQtys" table represented by <c>idStockQtys = </c>
		/// <c>idStockQtys</c>.<br/>
		/// 	<br/>
		/// 	<para>This method uses the following delete SQL query.</para>
		/// 	<code>
		/// 	delete from [_etblStockQtys] 
		/// 				where idStockQtys = @idStockQtys 
		/// 			</code>
		/// </remarks>
		[DebuggerStepThrough()]public static void Delete(long idStockQtys)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockQtys");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = @"delete from [_etblStockQtys] 
				where idStockQtys = @idStockQtys ";
			cmd.Parameters.AddWithValue("@idStockQtys", idStockQtys);

			if(conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
			else
			{
				if(cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#endregion
								
		#region Properties
		/// <summary>Gets or sets the value for the <c>idStockQtys</c> field in the database.  It is not possible to set <c>idStockQtys</c> to <c>null</c> or equal to <b>0</b>.</summary>
		/// <remarks>This property is read-only.</remarks>
		public long idStockQtys
		{
			get{return Convert.ToInt64(readOnlyFields[IDSTOCKQTYS]);}
			set{readOnlyFields[IDSTOCKQTYS] = value;}
		}
		/// <summary>The field accessor property for the "StockID" field.</summary>
		public int StockID
		{
			get{return (int)fields[STOCKID];}
			set{fields[STOCKID] = value;}
		}
		/// <summary>The field accessor property for the "WhseID" field.</summary>
		public int WhseID
		{
			get{return (int)fields[WHSEID];}
			set{fields[WHSEID] = value;}
		}
		/// <summary>The field accessor property for the "LotID" field.</summary>
		public int LotID
		{
			get{return (int)fields[LOTID];}
			set{fields[LOTID] = value;}
		}
		/// <summary>The field accessor property for the "BinLocationID" field.</summary>
		public int BinLocationID
		{
			get{return (int)fields[BINLOCATIONID];}
			set{fields[BINLOCATIONID] = value;}
		}
		/// <summary>The field accessor property for the "QtyOnHand" field.</summary>
		public double QtyOnHand
		{
			get{return (double)fields[QTYONHAND];}
			set{fields[QTYONHAND] = value;}
		}
		/// <summary>The field accessor property for the "QtyOnSO" field.</summary>
		public double QtyOnSO
		{
			get{return (double)fields[QTYONSO];}
			set{fields[QTYONSO] = value;}
		}
		/// <summary>The field accessor property for the "QtyOnPO" field.</summary>
		public double QtyOnPO
		{
			get{return (double)fields[QTYONPO];}
			set{fields[QTYONPO] = value;}
		}
		/// <summary>The field accessor property for the "QtyReserved" field.</summary>
		public double QtyReserved
		{
			get{return (double)fields[QTYRESERVED];}
			set{fields[QTYRESERVED] = value;}
		}
		/// <summary>The field accessor property for the "QtyToDeliver" field.</summary>
		public double QtyToDeliver
		{
			get{return (double)fields[QTYTODELIVER];}
			set{fields[QTYTODELIVER] = value;}
		}
		/// <summary>The field accessor property for the "QtyJCWIP" field.</summary>
		public double QtyJCWIP
		{
			get{return (double)fields[QTYJCWIP];}
			set{fields[QTYJCWIP] = value;}
		}
		/// <summary>The field accessor property for the "QtyMFPWIP" field.</summary>
		public double QtyMFPWIP
		{
			get{return (double)fields[QTYMFPWIP];}
			set{fields[QTYMFPWIP] = value;}
		}
		/// <summary>The field accessor property for the "QtyIBTToIssue" field.</summary>
		public double QtyIBTToIssue
		{
			get{return (double)fields[QTYIBTTOISSUE];}
			set{fields[QTYIBTTOISSUE] = value;}
		}
		/// <summary>The field accessor property for the "QtyIBTToReceive" field.</summary>
		public double QtyIBTToReceive
		{
			get{return (double)fields[QTYIBTTORECEIVE];}
			set{fields[QTYIBTTORECEIVE] = value;}
		}
		/// <summary>The field accessor property for the "QtyLastGrvCount" field.</summary>
		public double QtyLastGrvCount
		{
			get{return (double)fields[QTYLASTGRVCOUNT];}
			set{fields[QTYLASTGRVCOUNT] = value;}
		}
		/// <summary>The field accessor property for the "xAttribute" field.</summary>
		public object xAttribute
		{
			get{return fields[XATTRIBUTE];}
			set{fields[XATTRIBUTE] = value;}
		}
		/// <summary>The field accessor property for the "QtyIBTIssued" field.</summary>
		public double QtyIBTIssued
		{
			get{return (double)fields[QTYIBTISSUED];}
			set{fields[QTYIBTISSUED] = value;}
		}
		/// <summary>The field accessor property for the "QtyIBTReceived" field.</summary>
		public double QtyIBTReceived
		{
			get{return (double)fields[QTYIBTRECEIVED];}
			set{fields[QTYIBTRECEIVED] = value;}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_iBranchID" field.</summary>
		public int _etblStockQtys_iBranchID
		{
			get{return (int)fields[_ETBLSTOCKQTYS_IBRANCHID];}
			set{fields[_ETBLSTOCKQTYS_IBRANCHID] = value;}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_dCreatedDate" field.</summary>
		public DateTime _etblStockQtys_dCreatedDate
		{
			get{return fields[_ETBLSTOCKQTYS_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLSTOCKQTYS_DCREATEDDATE];}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_dModifiedDate" field.</summary>
		public DateTime _etblStockQtys_dModifiedDate
		{
			get{return fields[_ETBLSTOCKQTYS_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLSTOCKQTYS_DMODIFIEDDATE];}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_iCreatedBranchID" field.</summary>
		public int _etblStockQtys_iCreatedBranchID
		{
			get{return (int)fields[_ETBLSTOCKQTYS_ICREATEDBRANCHID];}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_iModifiedBranchID" field.</summary>
		public int _etblStockQtys_iModifiedBranchID
		{
			get{return (int)fields[_ETBLSTOCKQTYS_IMODIFIEDBRANCHID];}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_iCreatedAgentID" field.</summary>
		public int _etblStockQtys_iCreatedAgentID
		{
			get{return (int)fields[_ETBLSTOCKQTYS_ICREATEDAGENTID];}
		}
		/// <summary>The field accessor property for the "_etblStockQtys_iModifiedAgentID" field.</summary>
		public int _etblStockQtys_iModifiedAgentID
		{
			get{return (int)fields[_ETBLSTOCKQTYS_IMODIFIEDAGENTID];}
		}

		#endregion

		#region ICloneable methods
		/// <summary>Creates a new DBStockQtys record with the copied field values.</summary>
		/// <returns>A new DBStockQtys object record.</returns>
		public override object Clone()
		{
			DBStockQtys result = base.MemberwiseClone() as DBStockQtys;
			result.fieldManager = this.fieldManager.Clone() as FieldCollectionManager;
			result.mapFieldManager();
			return result;
		} // Clone
		
		#endregion
	}
}
