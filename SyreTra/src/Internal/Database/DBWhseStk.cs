/*
 * Maps one row of the WhseStk table to an object whose typed properties read and write values held
 * in field collections inherited from RecordWrapperBase. A new instance declares every column with
 * a default value; Get then fills them from the first matching row, Insert writes the writable
 * fields and stores the new identity as the key, Update sends only the modified fields keyed on
 * IdWhseStk, and Delete removes the row by its read-only fields or by a given id. The static GetID
 * and List methods run queries built from caller-supplied join, filter and order text. Every
 * command enlists in DatabaseContext.DBTransaction when one is set. When
 * Defaults.OutputSqlToStream is on, Update and both Delete methods pass their command to
 * Defaults.AddCommandToStream instead of executing it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper class for the WhseStk database table.
	/// </summary>
	internal class DBWhseStk : RecordWrapperBase, ICacheable
	{
		// Name of the table in the database
		public const string TABLENAME = "WhseStk";

		// Field name constants
		public const string IDWHSESTK = "IdWhseStk";
		/// <summary>
		/// Each constant is both the SQL column name and the key into the field collections, so
		/// Insert, Update and Delete put these strings directly into the SQL text. A value here
		/// must match the database column exactly.
		/// </summary>
		public const string WHWHSEID = "WHWhseID";
		public const string WHSTOCKLINK = "WHStockLink";
		public const string WHSTOCKGROUP = "WHStockGroup";
		public const string WHQTYONHAND = "WHQtyOnHand";
		public const string WHQTYONSO = "WHQtyOnSO";
		public const string WHQTYONPO = "WHQtyOnPO";
		public const string WHQTYRESERVED = "WHQtyReserved";
		public const string WHTTINV = "WHTTInv";
		public const string WHTTCRN = "WHTTCrn";
		public const string WHTTGRV = "WHTTGrv";
		public const string WHTTRTS = "WHTTRts";
		public const string WHBARCODE = "WHBarCode";
		public const string WHRE_ORD_LVL = "WHRe_Ord_Lvl";
		public const string WHRE_ORD_QTY = "WHRe_Ord_Qty";
		public const string WHMIN_LVL = "WHMin_Lvl";
		public const string WHMAX_LVL = "WHMax_Lvl";
		public const string WHUSEPRICEDEFS = "WHUsePriceDefs";
		public const string WHUSEINFODEFS = "WHUseInfoDefs";
		public const string WHUSEORDERDEFS = "WHUseOrderDefs";
		public const string WHUSEDEFAULTDEFS = "WHUseDefaultDefs";
		public const string WHPACKCODE = "WHPackCode";
		public const string WHJOBQTY = "WHJobQty";
		public const string IBINLOCATIONID = "iBinLocationID";
		public const string FLGRVCOUNT = "fLGRVCount";
		public const string WHMFPQTY = "WHMFPQty";
		public const string WHUSESUPPLIERDEFS = "WHUseSupplierDefs";
		public const string FAVERAGECOST = "fAverageCost";
		public const string FLATESTCOST = "fLatestCost";
		public const string FLOWESTCOST = "fLowestCost";
		public const string FHIGHESTCOST = "fHighestCost";
		public const string FMANUALCOST = "fManualCost";
		public const string FWHSELASTGRVCOST = "fWhseLastGRVCost";
		public const string BWHALLOWNEGSTOCK = "bWHAllowNegStock";
		public const string FWHQTYTODELIVER = "fWHQtyToDeliver";
		public const string WHSESTK_FLEADDAYS = "WhseStk_fLeadDays";
		public const string WHBUYINGAGENTID = "WHBuyingAgentID";
		public const string FIBTQTYTOISSUE = "fIBTQtyToIssue";
		public const string FIBTQTYTORECEIVE = "fIBTQtyToReceive";
		public const string WHSESTK_IBRANCHID = "WhseStk_iBranchID";
		public const string WHSESTK_DCREATEDDATE = "WhseStk_dCreatedDate";
		public const string WHSESTK_DMODIFIEDDATE = "WhseStk_dModifiedDate";
		public const string WHSESTK_ICREATEDBRANCHID = "WhseStk_iCreatedBranchID";
		public const string WHSESTK_IMODIFIEDBRANCHID = "WhseStk_iModifiedBranchID";
		public const string WHSESTK_ICREATEDAGENTID = "WhseStk_iCreatedAgentID";
		public const string WHSESTK_IMODIFIEDAGENTID = "WhseStk_iModifiedAgentID";


		/// <summary>
		/// Default constructor: create an uninitialised record (i.e. a new record)
		/// </summary>
		public DBWhseStk()
		{
			// Each column is declared with a boxed default whose type matches the cast in its
			// property getter: 0L for the key, 0 for int columns, 0.0 for double columns, empty
			// strings, false, and Defaults.NullDate for dates. Declaring WHWhseID with 0L instead
			// of 0, for example, would make the (int) cast in its getter throw
			// InvalidCastException.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseStk");
			fieldManager.Declare(IDWHSESTK, (object) 0L);
			fieldManager.Declare(WHWHSEID, (object) 0);
			fieldManager.Declare(WHSTOCKLINK, (object) 0);
			fieldManager.Declare(WHSTOCKGROUP, (object) String.Empty);
			fieldManager.Declare(WHQTYONHAND, (object) 0.0);
			fieldManager.Declare(WHQTYONSO, (object) 0.0);
			fieldManager.Declare(WHQTYONPO, (object) 0.0);
			fieldManager.Declare(WHQTYRESERVED, (object) 0.0);
			fieldManager.Declare(WHTTINV, (object) String.Empty);
			fieldManager.Declare(WHTTCRN, (object) String.Empty);
			fieldManager.Declare(WHTTGRV, (object) String.Empty);
			fieldManager.Declare(WHTTRTS, (object) String.Empty);
			fieldManager.Declare(WHBARCODE, (object) String.Empty);
			fieldManager.Declare(WHRE_ORD_LVL, (object) 0.0);
			fieldManager.Declare(WHRE_ORD_QTY, (object) 0.0);
			fieldManager.Declare(WHMIN_LVL, (object) 0.0);
			fieldManager.Declare(WHMAX_LVL, (object) 0.0);
			fieldManager.Declare(WHUSEPRICEDEFS, (object) false);
			fieldManager.Declare(WHUSEINFODEFS, (object) false);
			fieldManager.Declare(WHUSEORDERDEFS, (object) false);
			fieldManager.Declare(WHUSEDEFAULTDEFS, (object) false);
			fieldManager.Declare(WHPACKCODE, (object) String.Empty);
			fieldManager.Declare(WHJOBQTY, (object) 0.0);
			fieldManager.Declare(IBINLOCATIONID, (object) 0);
			fieldManager.Declare(FLGRVCOUNT, (object) 0.0);
			fieldManager.Declare(WHMFPQTY, (object) 0.0);
			fieldManager.Declare(WHUSESUPPLIERDEFS, (object) false);
			fieldManager.Declare(FAVERAGECOST, (object) 0.0);
			fieldManager.Declare(FLATESTCOST, (object) 0.0);
			fieldManager.Declare(FLOWESTCOST, (object) 0.0);
			fieldManager.Declare(FHIGHESTCOST, (object) 0.0);
			fieldManager.Declare(FMANUALCOST, (object) 0.0);
			fieldManager.Declare(FWHSELASTGRVCOST, (object) 0.0);
			fieldManager.Declare(BWHALLOWNEGSTOCK, (object) false);
			fieldManager.Declare(FWHQTYTODELIVER, (object) 0.0);
			fieldManager.Declare(WHSESTK_FLEADDAYS, (object) 0.0);
			fieldManager.Declare(WHBUYINGAGENTID, (object) 0);
			fieldManager.Declare(FIBTQTYTOISSUE, (object) 0.0);
			fieldManager.Declare(FIBTQTYTORECEIVE, (object) 0.0);
			fieldManager.Declare(WHSESTK_IBRANCHID, (object) 0);
			fieldManager.Declare(WHSESTK_DCREATEDDATE, (object) Defaults.NullDate);
			fieldManager.Declare(WHSESTK_DMODIFIEDDATE, (object) Defaults.NullDate);
			fieldManager.Declare(WHSESTK_ICREATEDBRANCHID, (object) 0);
			fieldManager.Declare(WHSESTK_IMODIFIEDBRANCHID, (object) 0);
			fieldManager.Declare(WHSESTK_ICREATEDAGENTID, (object) 0);
			fieldManager.Declare(WHSESTK_IMODIFIEDAGENTID, (object) 0);

			// The key is declared a second time with an extra true argument. The IdWhseStk
			// property reads and writes it through readOnlyFields, and the instance Delete builds
			// its where clause from readOnlyFields.
			fieldManager.Declare(IDWHSESTK, (object) 0L, true);

			// Sets the inherited tableName and branchIDFieldName fields to this table and its
			// branch column.
			tableName = TABLENAME;

			branchIDFieldName = WHSESTK_IBRANCHID;
		}

		/// <summary>
		/// Get a database record based on its primary key
		/// </summary>
		public static DBWhseStk GetRecord(Int64 idWhseStk)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating WhseStk from PK");
			// An id of 0 is rejected before any query runs. An id that matches no row gets past
			// this check and makes Get throw, so this method never returns null.
			if (idWhseStk == 0)
				throw new EvolutionDatabaseException("Cannot instantiate WhseStk with idWhseStk == 0");

			DBWhseStk record = new DBWhseStk();
			record.Get(idWhseStk);
			return record;
		}

		/// <summary>
		/// Inlines the numeric id into criteria text and defers to Get(string). For id 42 the query
		/// becomes "select top 1 * from [WhseStk] where", followed by whitespace and "IdWhseStk =
		/// 42".
		/// </summary>
		public override void Get(Int64 idWhseStk)
		{
			Get(String.Format(@"
				IdWhseStk = {0} 
			", idWhseStk));
		}

		/// <summary>
		/// Get a record from the database. This will take the first record it finds, so 
		/// it is possible to request multiple records, even though the method returns 
		/// only a single record.  If no records are found, an exception is thrown.
		/// </summary>
		/// <param name="criteria">Search criteria</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting WhseStk");

			SqlConnection conn = dbConn;
			// The command text starts as the fixed prefix "select top 1 * from [WhseStk] where ",
			// and the caller's criteria are appended below. The criteria must therefore be a bare
			// condition without the where keyword.
			SqlCommand comm = new SqlCommand(String.Format("select top 1 * from [WhseStk] where ", TABLENAME), conn);
			// CommandTimeout is in seconds. It is raised to at least 120 and never lowered below a
			// longer value.
			if(comm.CommandTimeout < 120)
				comm.CommandTimeout = 120;

			// This check runs before the criteria are appended; without it an empty value would
			// leave the SQL ending in "where ".
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve WhseStk record without criteria");
			comm.CommandText += criteria;

			// Open the database
			if (conn == null)
				throw new EvolutionDatabaseException("Record (WhseStk) cannot be retrieved: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;
			// SingleRow together with "top 1" means that when several rows match, only the first
			// one the server returns is read. The order is unspecified because this query has no
			// order by clause.
			SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
			// When nothing matches, the reader is closed before throwing so the connection is not
			// left with an open reader. The trimmed criteria appear in the message.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("WhseStk record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws while copying column
			// values into the fields.
			try
			{
				// Read the record and move to the first and only entry
				reader.Read();

				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Retrieves the ID field for a clause.
		/// This will return -1 if no records are found, otherwise it will return the ID.
		/// </summary>
		/// <param name="criteria">The clause.</param>
		/// <returns>long</returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			// Passes empty joins and order, so only the where clause is added. GetID("WHWhseID =
			// 3") runs "select top 1 IdWhseStk from [WhseStk] core  where WHWhseID = 3".
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Retrieves the ID field for a joining, clause and ordering.
		/// This will return -1 if no records are found, otherwise it will return the ID.
		/// </summary>
		/// <param name="joins">The table joins.</param>
		/// <param name="filters">The SQL clause (can be blank).</param>
		/// <param name="order">The SQL clause (can be blank).</param>
		/// <returns>long</returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from WhseStk");

			SqlConnection conn = dbConn;
			// The table is aliased as core so joins, filters and order can qualify columns as
			// core.X. The where and order by keywords are added only for non-empty text, and
			// .Length is read on both, so filters and order must be String.Empty rather than null.
			SqlCommand comm = new SqlCommand("select top 1 IdWhseStk from [WhseStk] core " + joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), conn);
			if(comm.CommandTimeout < 120)
				comm.CommandTimeout = 120;

			if (conn == null)
				throw (new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."));

			object retVal = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, which becomes -1. Otherwise the
			// first column of the first row is converted to Int64.
			retVal = comm.ExecuteScalar();

			if (retVal == null)
				return -1;
			else
				return Convert.ToInt64(retVal);
		}

		/// <summary>
		/// List all WhseStk records.
		/// </summary>
		/// <param name="joins">Any joins, or if no joins are required just pass string.empty.</param>
		/// <param name="filters">Any criteria required, without including the 'where' keyword.</param>
		/// <returns>DataTable of WhseStk records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Forwards with an empty order, so rows come back in whatever order the server
			// chooses.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List all WhseStk records.
		/// </summary>
		/// <param name="joins">Any joins, or if no joins are required just pass string.empty.</param>
		/// <param name="filters">Any criteria required, without including the 'where' keyword.</param>
		/// <param name="order">Any ordering required, without including the 'order by' keyword.</param>
		/// <returns>DataTable of WhseStk records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing WhseStk");

			SqlConnection conn = dbConn;
			// The select uses the same core alias and keyword rules as GetID: joins are inserted
			// as written, and filters and order must be non-null.
			SqlCommand comm = new SqlCommand("select * from [WhseStk] core " + joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), conn);
			if(comm.CommandTimeout < 120)
				comm.CommandTimeout = 120;
			// There is no explicit null or open check here. SqlDataAdapter.Fill opens a closed
			// connection for the fill and closes it again afterwards.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable results = new DataTable();

			da.SelectCommand = comm;
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;
			da.Fill(results);

			return results;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into WhseStk");

			SqlConnection conn = dbConn;
			// Column list, values list and parameters all walk writableFields.FieldNames in the
			// same order, so each column lines up with its @name parameter. With fields A and B
			// the text is "insert into [WhseStk] (\n\t A\n\t,B\n)\nvalues (\n\t
			// @A\n\t,@B\n)\nselect scope_identity() ".
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			// Create an insert command, with the FieldList and parameter list added. e.g.:
			//		NAME, 
			//		PHONENO, 
			//		SALARY)
			// VALUES ( 
			//		@Name, 
			//		@PhoneNo, 
			//		@Salary)
			sb.Append("insert into [WhseStk] (\n");
			bool isFirst = true;
			foreach (string fname in writableFields.FieldNames)
			{
				if (isFirst)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(fname + "\n");
				isFirst = false;
			}
			sb.Append(")\nvalues (\n");
			isFirst = true;
			foreach (string fname in writableFields.FieldNames)
			{
				if (isFirst)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				sb.Append(fname + "\n");
				isFirst = false;
			}
			sb.Append(")\nselect scope_identity() ");

			comm.CommandText = sb.ToString();

			// Now iterate through the fields, adding the values from our fieldManager
			foreach (string fname in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is
				// stored as SQL NULL rather than as that date value. The date getters map NULL
				// back to NullDate.
				if ((fields[fname] is DateTime) && 
					((DateTime) fields[fname] == Defaults.NullDate))
				{
					comm.Parameters.AddWithValue("@" + fname, DBNull.Value);
				}
				else
				{
					comm.Parameters.AddWithValue("@" + fname, fields[fname]);
				}
			}

			// Open the database
			if (conn == null)
				throw (new EvolutionDatabaseException("Record (WhseStk) cannot be inserted: database connection has not been initialised."));

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;

			// ID field(s)
			rawFields[IDWHSESTK] = Convert.ToInt64(comm.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating WhseStk");
		
			// If no fields were modified, don't perform the update
			if(modifiedFields.Count == 0)
				return;

			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods here use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			// Create an update command for all the fields in the table. e.g.:
			// update Salesorder set 
			//      OrderDate = @OrderDate
			// ,    CustCode = @CustCode
			// where idSalesorder = @idSalesorder
			sb.Append("update [WhseStk] set\n");

			// Iterate through the modified fields only
			bool isFirst = true;
			// Only the modified columns appear in the set list. For a change to WHQtyOnHand alone
			// the text is "update [WhseStk] set\n\t WHQtyOnHand = @WHQtyOnHand\nwhere IdWhseStk =
			// @IdWhseStk\n".
			foreach (string fname in modifiedFields.FieldNames)
			{
				if (isFirst)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(fname + " = @" + fname + "\n");
				isFirst = false;
			}

			sb.Append("where ");
			// Append the primary key condition
			sb.Append("IdWhseStk = @IdWhseStk\n");

			comm.CommandText = sb.ToString();

			// Now iterate through the fields, adding the values from our fieldManager
			foreach (string fname in modifiedFields.FieldNames)
			{
				if ((fields[fname] is DateTime) && 
					((DateTime) fields[fname] == Defaults.NullDate))
				{
					comm.Parameters.AddWithValue("@" + fname, DBNull.Value);
				}
				else
				{
					comm.Parameters.AddWithValue("@" + fname, fields[fname]);
				}
			}
			// The key value comes from fields[IDWHSESTK]. If that key is also among the modified
			// fields, its parameter is added twice under the same name.
			comm.Parameters.AddWithValue("@IdWhseStk", fields[IDWHSESTK]);
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;

			// Open the database
			if (conn == null)
				throw (new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."));

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// In stream mode the command is recorded instead of executed, so the zero-rows check
			// below is skipped.
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
			}
			else
			{
				// Zero affected rows means no row carries this IdWhseStk, for example because it
				// was deleted after this object was loaded, and it is reported as an exception.
				if (comm.ExecuteNonQuery() == 0)
					throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseStk");

			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			// Create an delete command for the fields in the table
			sb.Append("delete from [WhseStk] where ");
			bool isFirst = true;
			// Every read-only field is ANDed into the where clause. With only the key it becomes
			// "delete from [WhseStk] where IdWhseStk = @IdWhseStk\n", and each extra field adds
			// "and Name = @Name".
			foreach (string fname in readOnlyFields.FieldNames)
			{
				if(!isFirst)
					sb.Append("\n\t and ");
				sb.Append(fname + " = @" + fname + "\n");
				isFirst = false;
			}
			comm.CommandText = sb.ToString();

			// Now iterate through the fields, adding the values from our fieldManager
			foreach (string fname in readOnlyFields.FieldNames)
			{
					// Unlike Insert and Update, values are passed as stored, without mapping
					// Defaults.NullDate to DBNull.
					comm.Parameters.AddWithValue("@" + fname, fields[fname]);			
			}


			// Open the database
			if (conn == null)
				throw (new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
			}
			else
			{
				// As in Update, zero affected rows raises an exception rather than passing
				// silently.
				if (comm.ExecuteNonQuery() == 0)
					throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
			}
		}
		[DebuggerStepThrough]
		public static void Delete(long idWhseStk)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from WhseStk");

			SqlConnection conn = dbConn;
			SqlCommand comm = new SqlCommand("", conn);

			// The id is passed as a parameter rather than inlined. There is no zero check here; an
			// id matching no row ends in the zero-rows exception unless stream mode is on.
			comm.CommandText = @"delete from [WhseStk] 
				where IdWhseStk = @IdWhseStk ";
			comm.Parameters.AddWithValue("@IdWhseStk", idWhseStk);

			// Open the database
			if (conn == null)
				throw (new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));

			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				comm.Transaction = DatabaseContext.DBTransaction;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(comm);
			}
			else
			{
				if (comm.ExecuteNonQuery() == 0)
					throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
			}
		}

		public Int64 IdWhseStk
		{
			// Convert.ToInt64 accepts whichever numeric type the stored key holds, such as the 0L
			// default or a value read from the database.
			get {return Convert.ToInt64(readOnlyFields[IDWHSESTK]);}
			set {readOnlyFields[IDWHSESTK] = value;}
		}
		public int WHWhseID
		{
			// Value-type getters unbox with a direct cast, so the stored object must be exactly
			// that type; a boxed long in an int column would throw InvalidCastException.
			get {return (int) fields[WHWHSEID];}
			set {fields[WHWHSEID] = value;}
		}
		public int WHStockLink
		{
			get {return (int) fields[WHSTOCKLINK];}
			set {fields[WHSTOCKLINK] = value;}
		}
		public string WHStockGroup
		{
			get {return (string) fields[WHSTOCKGROUP];}
			// Null is stored as an empty string. A value longer than 20 characters throws before
			// anything is stored, so the field keeps its previous value: 21 characters fails, 20
			// is accepted.
			set {
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHStockGroup' in table 'WhseStk' accepts a maximum character length of 20.");
				}
				fields[WHSTOCKGROUP] = value;
			}
		}
		public double WHQtyOnHand
		{
			get {return (double) fields[WHQTYONHAND];}
			set {fields[WHQTYONHAND] = value;}
		}
		public double WHQtyOnSO
		{
			get {return (double) fields[WHQTYONSO];}
			set {fields[WHQTYONSO] = value;}
		}
		public double WHQtyOnPO
		{
			get {return (double) fields[WHQTYONPO];}
			set {fields[WHQTYONPO] = value;}
		}
		public double WHQtyReserved
		{
			get {return (double) fields[WHQTYRESERVED];}
			set {fields[WHQTYRESERVED] = value;}
		}
		public string WHTTInv
		{
			get {return (string) fields[WHTTINV];}
			// Same rule as WHStockGroup with a limit of 10 characters; the next three properties
			// follow the same pattern.
			set {
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 10)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHTTInv' in table 'WhseStk' accepts a maximum character length of 10.");
				}
				fields[WHTTINV] = value;
			}
		}
		public string WHTTCrn
		{
			get {return (string) fields[WHTTCRN];}
			set {
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 10)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHTTCrn' in table 'WhseStk' accepts a maximum character length of 10.");
				}
				fields[WHTTCRN] = value;
			}
		}
		public string WHTTGrv
		{
			get {return (string) fields[WHTTGRV];}
			set {
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 10)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHTTGrv' in table 'WhseStk' accepts a maximum character length of 10.");
				}
				fields[WHTTGRV] = value;
			}
		}
		public string WHTTRts
		{
			get {return (string) fields[WHTTRTS];}
			set {
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 10)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHTTRts' in table 'WhseStk' accepts a maximum character length of 10.");
				}
				fields[WHTTRTS] = value;
			}
		}
		public string WHBarCode
		{
			get {return (string) fields[WHBARCODE];}
			set {
				// Same null and length rule, with a limit of 400 characters.
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 400)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHBarCode' in table 'WhseStk' accepts a maximum character length of 400.");
				}
				fields[WHBARCODE] = value;
			}
		}
		public double WHRe_Ord_Lvl
		{
			get {return (double) fields[WHRE_ORD_LVL];}
			set {fields[WHRE_ORD_LVL] = value;}
		}
		public double WHRe_Ord_Qty
		{
			get {return (double) fields[WHRE_ORD_QTY];}
			set {fields[WHRE_ORD_QTY] = value;}
		}
		public double WHMin_Lvl
		{
			get {return (double) fields[WHMIN_LVL];}
			set {fields[WHMIN_LVL] = value;}
		}
		public double WHMax_Lvl
		{
			get {return (double) fields[WHMAX_LVL];}
			set {fields[WHMAX_LVL] = value;}
		}
		public bool WHUsePriceDefs
		{
			get {return (bool) fields[WHUSEPRICEDEFS];}
			set {fields[WHUSEPRICEDEFS] = value;}
		}
		public bool WHUseInfoDefs
		{
			get {return (bool) fields[WHUSEINFODEFS];}
			set {fields[WHUSEINFODEFS] = value;}
		}
		public bool WHUseOrderDefs
		{
			get {return (bool) fields[WHUSEORDERDEFS];}
			set {fields[WHUSEORDERDEFS] = value;}
		}
		public bool WHUseDefaultDefs
		{
			get {return (bool) fields[WHUSEDEFAULTDEFS];}
			set {fields[WHUSEDEFAULTDEFS] = value;}
		}
		public string WHPackCode
		{
			get {return (string) fields[WHPACKCODE];}
			set {
				// Same null and length rule, with a limit of 5 characters: "ABCDE" is accepted and
				// "ABCDEF" throws.
				if(value == null) 
					value = String.Empty;
				else if (value.Length > 5)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'WHPackCode' in table 'WhseStk' accepts a maximum character length of 5.");
				}
				fields[WHPACKCODE] = value;
			}
		}
		public double WHJobQty
		{
			get {return (double) fields[WHJOBQTY];}
			set {fields[WHJOBQTY] = value;}
		}
		public int iBinLocationID
		{
			get {return (int) fields[IBINLOCATIONID];}
			set {fields[IBINLOCATIONID] = value;}
		}
		public double fLGRVCount
		{
			get {return (double) fields[FLGRVCOUNT];}
			set {fields[FLGRVCOUNT] = value;}
		}
		public double WHMFPQty
		{
			get {return (double) fields[WHMFPQTY];}
			set {fields[WHMFPQTY] = value;}
		}
		public bool WHUseSupplierDefs
		{
			get {return (bool) fields[WHUSESUPPLIERDEFS];}
			set {fields[WHUSESUPPLIERDEFS] = value;}
		}
		public double fAverageCost
		{
			get {return (double) fields[FAVERAGECOST];}
			set {fields[FAVERAGECOST] = value;}
		}
		public double fLatestCost
		{
			get {return (double) fields[FLATESTCOST];}
			set {fields[FLATESTCOST] = value;}
		}
		public double fLowestCost
		{
			get {return (double) fields[FLOWESTCOST];}
			set {fields[FLOWESTCOST] = value;}
		}
		public double fHighestCost
		{
			get {return (double) fields[FHIGHESTCOST];}
			set {fields[FHIGHESTCOST] = value;}
		}
		public double fManualCost
		{
			get {return (double) fields[FMANUALCOST];}
			set {fields[FMANUALCOST] = value;}
		}
		public double fWhseLastGRVCost
		{
			get {return (double) fields[FWHSELASTGRVCOST];}
			set {fields[FWHSELASTGRVCOST] = value;}
		}
		public bool bWHAllowNegStock
		{
			get {return (bool) fields[BWHALLOWNEGSTOCK];}
			set {fields[BWHALLOWNEGSTOCK] = value;}
		}
		public double fWHQtyToDeliver
		{
			get {return (double) fields[FWHQTYTODELIVER];}
			set {fields[FWHQTYTODELIVER] = value;}
		}
		public double WhseStk_fLeadDays
		{
			get {return (double) fields[WHSESTK_FLEADDAYS];}
			set {fields[WHSESTK_FLEADDAYS] = value;}
		}
		public int WHBuyingAgentID
		{
			get {return (int) fields[WHBUYINGAGENTID];}
			set {fields[WHBUYINGAGENTID] = value;}
		}
		public double fIBTQtyToIssue
		{
			get {return (double) fields[FIBTQTYTOISSUE];}
			set {fields[FIBTQTYTOISSUE] = value;}
		}
		public double fIBTQtyToReceive
		{
			get {return (double) fields[FIBTQTYTORECEIVE];}
			set {fields[FIBTQTYTORECEIVE] = value;}
		}
		public int WhseStk_iBranchID
		{
			get {return (int) fields[WHSESTK_IBRANCHID];}
			set {fields[WHSESTK_IBRANCHID] = value;}
		}
		public DateTime WhseStk_dCreatedDate
		{
			get { 
				// DBNull is returned as Defaults.NullDate. Insert and Update convert NullDate back
				// to DBNull, so a NULL date round-trips.
				if(fields[WHSESTK_DCREATEDDATE] == DBNull.Value)
				return Defaults.NullDate;
				else
				return (DateTime) fields[WHSESTK_DCREATEDDATE];
			}
		}
		public DateTime WhseStk_dModifiedDate
		{
			get { 
				if(fields[WHSESTK_DMODIFIEDDATE] == DBNull.Value)
				return Defaults.NullDate;
				else
				return (DateTime) fields[WHSESTK_DMODIFIEDDATE];
			}
		}
		public int WhseStk_iCreatedBranchID
		{
			// The created and modified branch and agent ids have getters only, so they cannot be
			// set through this class.
			get {return (int) fields[WHSESTK_ICREATEDBRANCHID];}
		}
		public int WhseStk_iModifiedBranchID
		{
			get {return (int) fields[WHSESTK_IMODIFIEDBRANCHID];}
		}
		public int WhseStk_iCreatedAgentID
		{
			get {return (int) fields[WHSESTK_ICREATEDAGENTID];}
		}
		public int WhseStk_iModifiedAgentID
		{
			get {return (int) fields[WHSESTK_IMODIFIEDAGENTID];}
		}

		/// <summary>
		/// Deep clone routine.  This calls the default system ICloneable implementation, then deep clones 
		/// the internal data structures.
		/// </summary>
		/// <returns>
		/// A clone of the database wrapper, with a deep clone of the internal data to go along with it.
		/// </returns>
		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy would otherwise share fieldManager
			// with the original. Replacing it with a clone keeps edits on one instance from
			// showing up in the other, and mapFieldManager then runs on the copy once its own
			// fieldManager is in place.
			DBWhseStk dbWhseStk = this.MemberwiseClone() as DBWhseStk;
			dbWhseStk.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			dbWhseStk.mapFieldManager();
			return dbWhseStk;
		}
	} // End of class

} // End of namespace
