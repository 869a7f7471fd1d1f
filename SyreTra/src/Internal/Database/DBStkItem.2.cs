/*
 * Maps one row of the StkItem table onto an object and issues the SQL that reads, lists, inserts,
 * updates and deletes such rows. The object's values live in field collections inherited from the
 * base class. The constructor registers every column with a typed default, and Get and GetRecord
 * fill those values from one row. The typed properties then read and write them, and Insert,
 * Update and Delete turn them back into parameterised statements. Every method that reaches the
 * database enlists its command in DatabaseContext's transaction when there is one, and apart from
 * List it opens a closed connection itself and leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Columns are addressed by the name constants below. Each string serves as the SQL column
	/// name, as the parameter name after an @, and as the key into the field collections, so a
	/// constant must match its database column exactly.
	/// </summary>
	internal class DBStkItem : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Assigned to tableName in the constructor, while the SQL text in this class writes
		/// [StkItem] literally, so the table name appears in both places.
		/// </summary>
		public const string TABLENAME = "StkItem";
		public const string STOCKLINK = "StockLink";
		public const string CODE = "Code";
		public const string DESCRIPTION_1 = "Description_1";
		public const string DESCRIPTION_2 = "Description_2";
		public const string DESCRIPTION_3 = "Description_3";
		public const string SERVICEITEM = "ServiceItem";
		public const string ITEMACTIVE = "ItemActive";
		public const string WHSEITEM = "WhseItem";
		public const string SERIALITEM = "SerialItem";
		public const string DUPLICATESN = "DuplicateSN";
		public const string STRICTSN = "StrictSN";
		public const string BOMCODE = "BomCode";
		public const string SMTRXCOL = "SMtrxCol";
		public const string PMTRXCOL = "PMtrxCol";
		public const string CMODEL = "cModel";
		public const string CREVISION = "cRevision";
		public const string CCOMPONENT = "cComponent";
		public const string DDATERELEASED = "dDateReleased";
		public const string DSTKITEMTIMESTAMP = "dStkitemTimeStamp";
		public const string IINVSEGVALUE1ID = "iInvSegValue1ID";
		public const string IINVSEGVALUE2ID = "iInvSegValue2ID";
		public const string IINVSEGVALUE3ID = "iInvSegValue3ID";
		public const string IINVSEGVALUE4ID = "iInvSegValue4ID";
		public const string IINVSEGVALUE5ID = "iInvSegValue5ID";
		public const string IINVSEGVALUE6ID = "iInvSegValue6ID";
		public const string IINVSEGVALUE7ID = "iInvSegValue7ID";
		public const string CEXTDESCRIPTION = "cExtDescription";
		public const string CSIMPLECODE = "cSimpleCode";
		public const string BCOMMISSIONITEM = "bCommissionItem";
		public const string BLOTITEM = "bLotItem";
		public const string ILOTSTATUS = "iLotStatus";
		public const string BLOTMUSTEXPIRE = "bLotMustExpire";
		public const string IITEMCOSTINGMETHOD = "iItemCostingMethod";
		public const string IEUCOMMODITYID = "iEUCommodityID";
		public const string IEUSUPPLEMENTARYUNITID = "iEUSupplementaryUnitID";
		public const string FNETMASS = "fNetMass";
		public const string IUOMSTOCKINGUNITID = "iUOMStockingUnitID";
		public const string IUOMDEFPURCHASEUNITID = "iUOMDefPurchaseUnitID";
		public const string IUOMDEFSELLUNITID = "iUOMDefSellUnitID";
		public const string FSTOCKGPPERCENT = "fStockGPPercent";
		public const string CEACHDESCRIPTION = "cEachDescription";
		public const string CMEASUREMENT = "cMeasurement";
		public const string FBUYLENGTH = "fBuyLength";
		public const string FBUYWIDTH = "fBuyWidth";
		public const string FBUYHEIGHT = "fBuyHeight";
		public const string FBUYAREA = "fBuyArea";
		public const string FBUYVOLUME = "fBuyVolume";
		public const string CBUYWEIGHT = "cBuyWeight";
		public const string CBUYUNIT = "cBuyUnit";
		public const string FSELLLENGTH = "fSellLength";
		public const string FSELLWIDTH = "fSellWidth";
		public const string FSELLHEIGHT = "fSellHeight";
		public const string FSELLAREA = "fSellArea";
		public const string FSELLVOLUME = "fSellVolume";
		public const string CSELLWEIGHT = "cSellWeight";
		public const string CSELLUNIT = "cSellUnit";
		public const string BOVERRIDESELL = "bOverrideSell";
		public const string BUOMITEM = "bUOMItem";
		public const string BDIMENSIONITEM = "bDimensionItem";
		public const string BVASITEM = "bVASItem";
		public const string BAIRTIMEITEM = "bAirtimeItem";
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		public const string XATTRIBUTE = "xAttribute";
		public const string STKITEM_IBRANCHID = "StkItem_iBranchID";
		public const string STKITEM_DCREATEDDATE = "StkItem_dCreatedDate";
		public const string STKITEM_DMODIFIEDDATE = "StkItem_dModifiedDate";
		public const string STKITEM_ICREATEDBRANCHID = "StkItem_iCreatedBranchID";
		public const string STKITEM_IMODIFIEDBRANCHID = "StkItem_iModifiedBranchID";
		public const string STKITEM_ICREATEDAGENTID = "StkItem_iCreatedAgentID";
		public const string STKITEM_IMODIFIEDAGENTID = "StkItem_iModifiedAgentID";
		public const string BSYNCTOSOT = "bSyncToSOT";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string BIMPORTEDSERVICES = "bImportedServices";
		
		/// <summary>
		/// Declares every column with a default before any value is read. The getters unbox with
		/// exact casts, so each default's type (int, string, bool, double or DateTime) fixes the
		/// type its property expects. Dates start at Defaults.NullDate, which Insert and Update
		/// send as DBNull.
		/// </summary>
		public DBStkItem()
		{			
			// Written only when the trace switch is at verbose level; the same call opens every
			// method in this class.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StkItem");
			
			fieldManager.Declare(STOCKLINK, (int)0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(DESCRIPTION_1, string.Empty);
			fieldManager.Declare(DESCRIPTION_2, string.Empty);
			fieldManager.Declare(DESCRIPTION_3, string.Empty);
			fieldManager.Declare(SERVICEITEM, false);
			fieldManager.Declare(ITEMACTIVE, false);
			fieldManager.Declare(WHSEITEM, false);
			fieldManager.Declare(SERIALITEM, false);
			fieldManager.Declare(DUPLICATESN, false);
			fieldManager.Declare(STRICTSN, false);
			fieldManager.Declare(BOMCODE, string.Empty);
			fieldManager.Declare(SMTRXCOL, (int)0);
			fieldManager.Declare(PMTRXCOL, (int)0);
			fieldManager.Declare(CMODEL, string.Empty);
			fieldManager.Declare(CREVISION, string.Empty);
			fieldManager.Declare(CCOMPONENT, string.Empty);
			fieldManager.Declare(DDATERELEASED, Defaults.NullDate);
			fieldManager.Declare(DSTKITEMTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IINVSEGVALUE1ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE2ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE3ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE4ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE5ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE6ID, (int)0);
			fieldManager.Declare(IINVSEGVALUE7ID, (int)0);
			fieldManager.Declare(CEXTDESCRIPTION, string.Empty);
			fieldManager.Declare(CSIMPLECODE, string.Empty);
			fieldManager.Declare(BCOMMISSIONITEM, false);
			fieldManager.Declare(BLOTITEM, false);
			fieldManager.Declare(ILOTSTATUS, (int)0);
			fieldManager.Declare(BLOTMUSTEXPIRE, false);
			fieldManager.Declare(IITEMCOSTINGMETHOD, (int)0);
			fieldManager.Declare(IEUCOMMODITYID, (int)0);
			fieldManager.Declare(IEUSUPPLEMENTARYUNITID, (int)0);
			fieldManager.Declare(FNETMASS, (double)0);
			fieldManager.Declare(IUOMSTOCKINGUNITID, (int)0);
			fieldManager.Declare(IUOMDEFPURCHASEUNITID, (int)0);
			fieldManager.Declare(IUOMDEFSELLUNITID, (int)0);
			fieldManager.Declare(FSTOCKGPPERCENT, (double)0);
			fieldManager.Declare(CEACHDESCRIPTION, string.Empty);
			fieldManager.Declare(CMEASUREMENT, string.Empty);
			fieldManager.Declare(FBUYLENGTH, (double)0);
			fieldManager.Declare(FBUYWIDTH, (double)0);
			fieldManager.Declare(FBUYHEIGHT, (double)0);
			fieldManager.Declare(FBUYAREA, (double)0);
			fieldManager.Declare(FBUYVOLUME, (double)0);
			// cBuyWeight and cSellWeight get a double default, and their properties are typed
			// double so the unboxing cast matches.
			fieldManager.Declare(CBUYWEIGHT, (double)0);
			fieldManager.Declare(CBUYUNIT, string.Empty);
			fieldManager.Declare(FSELLLENGTH, (double)0);
			fieldManager.Declare(FSELLWIDTH, (double)0);
			fieldManager.Declare(FSELLHEIGHT, (double)0);
			fieldManager.Declare(FSELLAREA, (double)0);
			fieldManager.Declare(FSELLVOLUME, (double)0);
			fieldManager.Declare(CSELLWEIGHT, (double)0);
			fieldManager.Declare(CSELLUNIT, string.Empty);
			fieldManager.Declare(BOVERRIDESELL, false);
			fieldManager.Declare(BUOMITEM, false);
			fieldManager.Declare(BDIMENSIONITEM, false);
			fieldManager.Declare(BVASITEM, false);
			fieldManager.Declare(BAIRTIMEITEM, false);
			fieldManager.Declare(IATTRIBUTEGROUPID, (int)0);
			// xAttribute starts as null, and its property is typed object, so reading it involves
			// no cast that could fail.
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(STKITEM_IBRANCHID, (int)0);
			fieldManager.Declare(STKITEM_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(STKITEM_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(STKITEM_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(STKITEM_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(STKITEM_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(STKITEM_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(BSYNCTOSOT, false);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, (int)0);
			fieldManager.Declare(BIMPORTEDSERVICES, false);
			// StockLink is declared a second time, after all other columns, with a third argument
			// of true. The StockLink property and Delete() both reach the key through
			// readOnlyFields rather than through fields.
			fieldManager.Declare(STOCKLINK, (int)0, true);
			// Both are base-class fields: the table this wrapper maps, and the column that holds
			// the branch ID.
			tableName = TABLENAME;
			branchIDFieldName = STKITEM_IBRANCHID;
		}
		
		/// <summary>
		/// Builds a fresh instance and loads it by key. A key of zero is refused before any SQL
		/// runs, so a default StockLink never reaches the database, while a missing non-zero key
		/// still throws from Get(string). Example: GetRecord(42) runs Get(42) on a new object and
		/// returns it filled.
		/// </summary>
		public static DBStkItem GetRecord(int stockLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StkItem from PK");
	
			if (stockLink == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate StkItem with stockLink == 0");
			}
	
			DBStkItem instance = new DBStkItem();
			instance.Get(stockLink);
			return instance;
		}
	
		public override void Get(int stockLink)
		{
			string criteria = null;
			// The key is formatted into the text rather than passed as a parameter. Example: 42
			// yields "StockLink = 42" wrapped in line breaks and tabs, which Get(string) appends
			// after "where" and trims for its not-found message.
			criteria = string.Format("\r\n\t\t\t\tStockLink = {0} \r\n\t\t\t", stockLink);
			Get(criteria);
		}
		
		/// <summary>
		/// Loads the first row that matches a raw SQL condition into this object's fields. criteria
		/// is appended to the WHERE clause verbatim, so it must be a complete condition with any
		/// values already written into it. With no ORDER BY, the server chooses which of several
		/// matching rows comes back.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting StkItem");

			var conn = dbConn;
			// The command text ends in "where " so that the condition can be concatenated straight
			// on below.
			var cmd = new System.Data.SqlClient.SqlCommand("select top 1 * from [StkItem] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// A null or empty condition is refused here; otherwise the text would end in a bare
			// "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve StkItem record without criteria");
			}

			cmd.CommandText += criteria;

			// SqlCommand accepts a null connection when it is built, so a missing connection is
			// reported here with a specific message instead of failing later inside ExecuteReader.
			if(conn == null) 
                throw new EvolutionDatabaseException("Record (StkItem) cannot be retrieved: database connection has not been initialised.");  

			// Only a Closed connection is opened. A connection that is already open is reused, and
			// it stays open after the read.
			if(conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();

            // SqlClient rejects a command on a connection with a pending local transaction unless
            // the command carries that transaction, so the command is attached whenever
            // DatabaseContext holds one.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
	
			// SingleRow lets the provider stop after the first row, which the query's top 1
			// already guarantees.
			var reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
	
			// The reader is closed before throwing, because an open reader keeps the connection
			// busy for any later command on it.
			if (!reader.HasRows)
			{
				reader.Close();
				// Reports the trimmed condition, for example "StockLink = 42".
				throw new EvolutionDatabaseException("StkItem record with '{0}' was not found.", criteria.Trim());
			}
	
			// The finally block closes the reader even when readFields throws, for the same
			// reason.
			try
			{
				reader.Read();
				// Read must come first to move the reader onto the row; readFields then copies
				// that row into the field collections.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <summary>
		/// Shorthand for the three-argument form with no joins and no ordering, where criteria
		/// becomes the filter. DebuggerStepThrough makes the debugger step over these methods
		/// rather than into them.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Returns the StockLink of the first row that matches raw SQL joins, filters and ordering,
		/// or -1 when no row matches. The table is aliased core so that joins and filters can
		/// qualify its columns, as in core.Code. An empty filters or order drops its keyword, but a
		/// null one throws on .Length.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from StkItem");

			var conn = dbConn;
			// Example: joins "", filters "core.ItemActive = 1" and order "core.Code" give "select
			// top 1 StockLink from [StkItem] core  where core.ItemActive = 1 order by core.Code".
			var cmd = new System.Data.SqlClient.SqlCommand("select top 1 StockLink from [StkItem] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

	
			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object retval = null;
			
			if (conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();
            
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // ExecuteScalar returns null when the query yields no row, and that case is mapped to
            // -1 below. A found key is unboxed with (int), so StockLink must come back as an int.
            retval = cmd.ExecuteScalar();

			if (retval == null)
				return -1;
			else 
				return (int)retval;
		}
		
		/// <summary>
		/// Same as the three-argument List with no ORDER BY, so the server decides the row order.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Returns all matching rows as a DataTable. The SQL is built the same way as in GetID, but
		/// without top 1 and with select *, which also brings back the columns of any joined
		/// tables.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing StkItem");

			var conn = dbConn;
			var cmd = new System.Data.SqlClient.SqlCommand("select * from [StkItem] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			var da = new System.Data.SqlClient.SqlDataAdapter();
			var dt = new System.Data.DataTable();
			da.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
	
			// Fill opens a closed connection itself and closes it again afterwards, so no explicit
			// Open is needed here. A connection that is already open is left open.
			da.Fill(dt);
			return dt;
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into StkItem");

			var conn = dbConn;
			var cmd = new System.Data.SqlClient.SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();
			
			sb.Append("insert into [StkItem] (\n");
			var first = true;
	
			foreach(string fieldName in writableFields.FieldNames)
			{
				// first suppresses the leading comma, so the list reads "Code, ServiceItem" and
				// does not start with a comma.
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");					

				sb.Append(fieldName + "\n");
				first = false;
			}						
	
			sb.Append(")\nvalues (\n");
	
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");					

				sb.Append(fieldName + "\n");
				first = false;
			}						
	
			// scope_identity() returns the identity produced by this insert in the current scope,
			// so identities created by triggers elsewhere do not change the key read back.
			sb.Append(")\nselect scope_identity() ");
				
			cmd.CommandText = sb.ToString();
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate stands for no date and is sent as DBNull;
				// every other value is passed as stored.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if(conn == null) 
				throw new EvolutionDatabaseException("Record (StkItem) cannot be inserted: database connection has not been initialised.");

			if(conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
			// cast. The key is written to rawFields directly, not through the StockLink property.
			rawFields[STOCKLINK] = Convert.ToInt32(cmd.ExecuteScalar());	
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating StkItem");

			if (modifiedFields.Count == 0) // No fields updated
				return;

			var conn = DatabaseContext.DBConnection;
			var cmd = new System.Data.SqlClient.SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("update [StkItem] set\n");
			var first = true;
	
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");					
				// Each modified column is paired with a parameter of the same name, which the loop
				// below fills with the same NullDate-to-DBNull rule that Insert uses.
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}						
	
			sb.Append("where ");
			sb.Append("StockLink = " + "@StockLink\n");
			cmd.CommandText = sb.ToString();
	
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key is read from fields under the literal name "StockLink" and added apart from
			// the loop, because the WHERE clause needs it whether or not it was modified.
			cmd.Parameters.AddWithValue("@StockLink", fields["StockLink"]);

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();

			// When Defaults.OutputSqlToStream is set, the finished command goes to
			// Defaults.AddCommandToStream and the table is not changed. The connection has already
			// been opened by this point.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			// Zero affected rows means no row had this StockLink, and that is raised as an error
			// rather than ignored.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from StkItem");

			var conn = dbConn;
			var cmd = new System.Data.SqlClient.SqlCommand("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [StkItem] where ");
	
			var first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Each condition after the first is joined with "and", so every extra read-only
				// field narrows the match.
				if (!first)
					sb.Append("\n\t and ");

				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}	
	
			cmd.CommandText = sb.ToString();
			// Unlike Insert and Update, these values are passed without the NullDate-to-DBNull
			// conversion.
			foreach(string fieldName in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	
			if(conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The same stream diversion as in Update applies: with stream output on, nothing is
			// deleted and no row count is checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Deletes by key without loading the row first, and passes the key as a SQL parameter.
		/// Unlike GetRecord, it does not refuse a key of 0, so that key reaches the server and ends
		/// in the zero-rows exception when no row matches.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(int stockLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from StkItem");

			var conn = dbConn;
			var cmd = new System.Data.SqlClient.SqlCommand("", conn);
			
			cmd.CommandText = "delete from [StkItem] \r\n\t\t\t\twhere StockLink = @StockLink ";

			cmd.Parameters.AddWithValue("@StockLink", stockLink);

			if(conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
	
			if(conn.State == System.Data.ConnectionState.Closed) 
				conn.Open();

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

		#region Column Properties
		
		/// <summary>
		/// Reads and writes the key through readOnlyFields, the collection whose names Delete()
		/// uses for its WHERE clause. Update reads the same key from fields["StockLink"].
		/// </summary>
		public int StockLink
		{
			get { return (int)readOnlyFields[STOCKLINK]; }
			set { readOnlyFields[STOCKLINK] = value; }
		}
		
		/// <summary>
		/// The string setters in this region share one rule. Null is stored as an empty string, and
		/// a value longer than the column allows throws before anything is stored, which leaves the
		/// previous value in place. Here the limit is 400, so a 400-character code is accepted and
		/// a 401-character one throws.
		/// </summary>
		public string Code
		{		
			get { return (string)fields[CODE]; }
			set
			{
				if (value == null) 
					fields[CODE] = string.Empty;
				else
				{
					if (value.Length > 400)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'StkItem' accepts a maximum character length of 400.");
						
					fields[CODE] = value;
				}
			}
		}
		
		public string Description_1
		{		
			get { return (string)fields[DESCRIPTION_1]; }
			set
			{
				if (value == null) 
					fields[DESCRIPTION_1] = string.Empty;
				else
				{
					// The limit is 50 characters, checked against value.Length, so a 50-character
					// description is accepted and a 51-character one throws.
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description_1' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[DESCRIPTION_1] = value;
				}
			}
		}
		
		public string Description_2
		{		
			get { return (string)fields[DESCRIPTION_2]; }
			set
			{
				if (value == null) 
					fields[DESCRIPTION_2] = string.Empty;
				else
				{
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description_2' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[DESCRIPTION_2] = value;
				}
			}
		}
		
		public string Description_3
		{		
			get { return (string)fields[DESCRIPTION_3]; }
			set
			{
				if (value == null) 
					fields[DESCRIPTION_3] = string.Empty;
				else
				{
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description_3' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[DESCRIPTION_3] = value;
				}
			}
		}
		
		public bool ServiceItem
		{		
			get { return (bool)fields[SERVICEITEM]; }
			set { fields[SERVICEITEM] = value;}
		}
		
		public bool ItemActive
		{		
			get { return (bool)fields[ITEMACTIVE]; }
			set { fields[ITEMACTIVE] = value;}
		}
		
		public bool WhseItem
		{		
			get { return (bool)fields[WHSEITEM]; }
			set { fields[WHSEITEM] = value;}
		}
		
		public bool SerialItem
		{		
			get { return (bool)fields[SERIALITEM]; }
			set { fields[SERIALITEM] = value;}
		}
		
		public bool DuplicateSN
		{		
			get { return (bool)fields[DUPLICATESN]; }
			set { fields[DUPLICATESN] = value;}
		}
		
		public bool StrictSN
		{		
			get { return (bool)fields[STRICTSN]; }
			set { fields[STRICTSN] = value;}
		}
		
		/// <summary>
		/// The limit is one character: "Y" or "" is accepted, and "YN" throws.
		/// </summary>
		public string BomCode
		{		
			get { return (string)fields[BOMCODE]; }
			set
			{
				if (value == null) 
					fields[BOMCODE] = string.Empty;
				else
				{
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'BomCode' in table 'StkItem' accepts a maximum character length of 1.");
						
					fields[BOMCODE] = value;
				}
			}
		}
		
		/// <summary>
		/// The numeric getters unbox with an exact cast, so the stored object must be an int here,
		/// or a double where the constructor declared one. A DBNull in the field would throw
		/// InvalidCastException, since these getters, unlike the date getters, do not check for it.
		/// </summary>
		public int SMtrxCol
		{		
			get { return (int)fields[SMTRXCOL]; }
			set { fields[SMTRXCOL] = value;}
		}
		
		public int PMtrxCol
		{		
			get { return (int)fields[PMTRXCOL]; }
			set { fields[PMTRXCOL] = value;}
		}
		
		public string cModel
		{		
			get { return (string)fields[CMODEL]; }
			set
			{
				if (value == null) 
					fields[CMODEL] = string.Empty;
				else
				{
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cModel' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[CMODEL] = value;
				}
			}
		}
		
		public string cRevision
		{		
			get { return (string)fields[CREVISION]; }
			set
			{
				if (value == null) 
					fields[CREVISION] = string.Empty;
				else
				{
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRevision' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[CREVISION] = value;
				}
			}
		}
		
		public string cComponent
		{		
			get { return (string)fields[CCOMPONENT]; }
			set
			{
				if (value == null) 
					fields[CCOMPONENT] = string.Empty;
				else
				{
					if (value.Length > 50)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComponent' in table 'StkItem' accepts a maximum character length of 50.");
						
					fields[CCOMPONENT] = value;
				}
			}
		}
		
		/// <summary>
		/// The date getters turn a stored DBNull into Defaults.NullDate, so callers get a DateTime
		/// rather than DBNull. When NullDate is set back, Insert and Update send it as DBNull
		/// again, so the no-date case round-trips.
		/// </summary>
		public System.DateTime dDateReleased
		{		
			get 
			{
				if (fields[DDATERELEASED] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DDATERELEASED]; 
			}
			set { fields[DDATERELEASED] = value;}
		}
		
		public System.DateTime dStkitemTimeStamp
		{		
			get 
			{
				if (fields[DSTKITEMTIMESTAMP] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DSTKITEMTIMESTAMP]; 
			}
			set { fields[DSTKITEMTIMESTAMP] = value;}
		}
		
		public int iInvSegValue1ID
		{		
			get { return (int)fields[IINVSEGVALUE1ID]; }
			set { fields[IINVSEGVALUE1ID] = value;}
		}
		
		public int iInvSegValue2ID
		{		
			get { return (int)fields[IINVSEGVALUE2ID]; }
			set { fields[IINVSEGVALUE2ID] = value;}
		}
		
		public int iInvSegValue3ID
		{		
			get { return (int)fields[IINVSEGVALUE3ID]; }
			set { fields[IINVSEGVALUE3ID] = value;}
		}
		
		public int iInvSegValue4ID
		{		
			get { return (int)fields[IINVSEGVALUE4ID]; }
			set { fields[IINVSEGVALUE4ID] = value;}
		}
		
		public int iInvSegValue5ID
		{		
			get { return (int)fields[IINVSEGVALUE5ID]; }
			set { fields[IINVSEGVALUE5ID] = value;}
		}
		
		public int iInvSegValue6ID
		{		
			get { return (int)fields[IINVSEGVALUE6ID]; }
			set { fields[IINVSEGVALUE6ID] = value;}
		}
		
		public int iInvSegValue7ID
		{		
			get { return (int)fields[IINVSEGVALUE7ID]; }
			set { fields[IINVSEGVALUE7ID] = value;}
		}
		
		/// <summary>
		/// The limit is 255 characters; the same null and length rule as Code applies.
		/// </summary>
		public string cExtDescription
		{		
			get { return (string)fields[CEXTDESCRIPTION]; }
			set
			{
				if (value == null) 
					fields[CEXTDESCRIPTION] = string.Empty;
				else
				{
					if (value.Length > 255)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExtDescription' in table 'StkItem' accepts a maximum character length of 255.");
						
					fields[CEXTDESCRIPTION] = value;
				}
			}
		}
		
		public string cSimpleCode
		{		
			get { return (string)fields[CSIMPLECODE]; }
			set
			{
				if (value == null) 
					fields[CSIMPLECODE] = string.Empty;
				else
				{
					if (value.Length > 20)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSimpleCode' in table 'StkItem' accepts a maximum character length of 20.");
						
					fields[CSIMPLECODE] = value;
				}
			}
		}
		
		public bool bCommissionItem
		{		
			get { return (bool)fields[BCOMMISSIONITEM]; }
			set { fields[BCOMMISSIONITEM] = value;}
		}
		
		public bool bLotItem
		{		
			get { return (bool)fields[BLOTITEM]; }
			set { fields[BLOTITEM] = value;}
		}
		
		public int iLotStatus
		{		
			get { return (int)fields[ILOTSTATUS]; }
			set { fields[ILOTSTATUS] = value;}
		}
		
		public bool bLotMustExpire
		{		
			get { return (bool)fields[BLOTMUSTEXPIRE]; }
			set { fields[BLOTMUSTEXPIRE] = value;}
		}
		
		public int iItemCostingMethod
		{		
			get { return (int)fields[IITEMCOSTINGMETHOD]; }
			set { fields[IITEMCOSTINGMETHOD] = value;}
		}
		
		public int iEUCommodityID
		{		
			get { return (int)fields[IEUCOMMODITYID]; }
			set { fields[IEUCOMMODITYID] = value;}
		}
		
		public int iEUSupplementaryUnitID
		{		
			get { return (int)fields[IEUSUPPLEMENTARYUNITID]; }
			set { fields[IEUSUPPLEMENTARYUNITID] = value;}
		}
		
		public double fNetMass
		{		
			get { return (double)fields[FNETMASS]; }
			set { fields[FNETMASS] = value;}
		}
		
		public int iUOMStockingUnitID
		{		
			get { return (int)fields[IUOMSTOCKINGUNITID]; }
			set { fields[IUOMSTOCKINGUNITID] = value;}
		}
		
		public int iUOMDefPurchaseUnitID
		{		
			get { return (int)fields[IUOMDEFPURCHASEUNITID]; }
			set { fields[IUOMDEFPURCHASEUNITID] = value;}
		}
		
		public int iUOMDefSellUnitID
		{		
			get { return (int)fields[IUOMDEFSELLUNITID]; }
			set { fields[IUOMDEFSELLUNITID] = value;}
		}
		
		public double fStockGPPercent
		{		
			get { return (double)fields[FSTOCKGPPERCENT]; }
			set { fields[FSTOCKGPPERCENT] = value;}
		}
		
		public string cEachDescription
		{		
			get { return (string)fields[CEACHDESCRIPTION]; }
			set
			{
				if (value == null) 
					fields[CEACHDESCRIPTION] = string.Empty;
				else
				{
					// The limit is 30 characters, so a 31-character value throws and the stored
					// value stays as it was.
					if (value.Length > 30)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEachDescription' in table 'StkItem' accepts a maximum character length of 30.");
						
					fields[CEACHDESCRIPTION] = value;
				}
			}
		}
		
		public string cMeasurement
		{		
			get { return (string)fields[CMEASUREMENT]; }
			set
			{
				if (value == null) 
					fields[CMEASUREMENT] = string.Empty;
				else
				{
					// The limit is five characters, the same as for cBuyUnit and cSellUnit.
					if (value.Length > 5)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMeasurement' in table 'StkItem' accepts a maximum character length of 5.");
						
					fields[CMEASUREMENT] = value;
				}
			}
		}
		
		public double fBuyLength
		{		
			get { return (double)fields[FBUYLENGTH]; }
			set { fields[FBUYLENGTH] = value;}
		}
		
		public double fBuyWidth
		{		
			get { return (double)fields[FBUYWIDTH]; }
			set { fields[FBUYWIDTH] = value;}
		}
		
		public double fBuyHeight
		{		
			get { return (double)fields[FBUYHEIGHT]; }
			set { fields[FBUYHEIGHT] = value;}
		}
		
		public double fBuyArea
		{		
			get { return (double)fields[FBUYAREA]; }
			set { fields[FBUYAREA] = value;}
		}
		
		public double fBuyVolume
		{		
			get { return (double)fields[FBUYVOLUME]; }
			set { fields[FBUYVOLUME] = value;}
		}
		
		/// <summary>
		/// Typed double to match its double default, even though its name carries a c prefix like
		/// the string columns.
		/// </summary>
		public double cBuyWeight
		{		
			get { return (double)fields[CBUYWEIGHT]; }
			set { fields[CBUYWEIGHT] = value;}
		}
		
		public string cBuyUnit
		{		
			get { return (string)fields[CBUYUNIT]; }
			set
			{
				if (value == null) 
					fields[CBUYUNIT] = string.Empty;
				else
				{
					if (value.Length > 5)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBuyUnit' in table 'StkItem' accepts a maximum character length of 5.");
						
					fields[CBUYUNIT] = value;
				}
			}
		}
		
		public double fSellLength
		{		
			get { return (double)fields[FSELLLENGTH]; }
			set { fields[FSELLLENGTH] = value;}
		}
		
		public double fSellWidth
		{		
			get { return (double)fields[FSELLWIDTH]; }
			set { fields[FSELLWIDTH] = value;}
		}
		
		public double fSellHeight
		{		
			get { return (double)fields[FSELLHEIGHT]; }
			set { fields[FSELLHEIGHT] = value;}
		}
		
		public double fSellArea
		{		
			get { return (double)fields[FSELLAREA]; }
			set { fields[FSELLAREA] = value;}
		}
		
		public double fSellVolume
		{		
			get { return (double)fields[FSELLVOLUME]; }
			set { fields[FSELLVOLUME] = value;}
		}
		
		public double cSellWeight
		{		
			get { return (double)fields[CSELLWEIGHT]; }
			set { fields[CSELLWEIGHT] = value;}
		}
		
		public string cSellUnit
		{		
			get { return (string)fields[CSELLUNIT]; }
			set
			{
				if (value == null) 
					fields[CSELLUNIT] = string.Empty;
				else
				{
					if (value.Length > 5)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSellUnit' in table 'StkItem' accepts a maximum character length of 5.");
						
					fields[CSELLUNIT] = value;
				}
			}
		}
		
		public bool bOverrideSell
		{		
			get { return (bool)fields[BOVERRIDESELL]; }
			set { fields[BOVERRIDESELL] = value;}
		}
		
		public bool bUOMItem
		{		
			get { return (bool)fields[BUOMITEM]; }
			set { fields[BUOMITEM] = value;}
		}
		
		public bool bDimensionItem
		{		
			get { return (bool)fields[BDIMENSIONITEM]; }
			set { fields[BDIMENSIONITEM] = value;}
		}
		
		public bool bVASItem
		{		
			get { return (bool)fields[BVASITEM]; }
			set { fields[BVASITEM] = value;}
		}
		
		public bool bAirtimeItem
		{		
			get { return (bool)fields[BAIRTIMEITEM]; }
			set { fields[BAIRTIMEITEM] = value;}
		}
		
		public int iAttributeGroupID
		{		
			get { return (int)fields[IATTRIBUTEGROUPID]; }
			set { fields[IATTRIBUTEGROUPID] = value;}
		}
		
		/// <summary>
		/// Returned and stored as a plain object with no conversion, so null, the constructor's
		/// default, passes through unchanged.
		/// </summary>
		public object xAttribute
		{		
			get { return (object)fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value;}
		}
		
		/// <summary>
		/// This is the column the constructor names in branchIDFieldName.
		/// </summary>
		public int StkItem_iBranchID
		{		
			get { return (int)fields[STKITEM_IBRANCHID]; }
			set { fields[STKITEM_IBRANCHID] = value;}
		}
		
		/// <summary>
		/// This date and the branch and agent IDs below have getters only, so through these
		/// properties their values, as loaded by Get, can be read but not assigned.
		/// </summary>
		public System.DateTime StkItem_dCreatedDate
		{		
			get 
			{
				if (fields[STKITEM_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[STKITEM_DCREATEDDATE]; 
			}
			}
		
		public System.DateTime StkItem_dModifiedDate
		{		
			get 
			{
				if (fields[STKITEM_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[STKITEM_DMODIFIEDDATE]; 
			}
			}
		
		public int StkItem_iCreatedBranchID
		{		
			get { return (int)fields[STKITEM_ICREATEDBRANCHID]; }
			}
		
		public int StkItem_iModifiedBranchID
		{		
			get { return (int)fields[STKITEM_IMODIFIEDBRANCHID]; }
			}
		
		public int StkItem_iCreatedAgentID
		{		
			get { return (int)fields[STKITEM_ICREATEDAGENTID]; }
			}
		
		public int StkItem_iModifiedAgentID
		{		
			get { return (int)fields[STKITEM_IMODIFIEDAGENTID]; }
			}
		
		public bool bSyncToSOT
		{		
			get { return (bool)fields[BSYNCTOSOT]; }
			set { fields[BSYNCTOSOT] = value;}
		}
		
		public int iMajorIndustryCodeID
		{		
			get { return (int)fields[IMAJORINDUSTRYCODEID]; }
			set { fields[IMAJORINDUSTRYCODEID] = value;}
		}
		
		public bool bImportedServices
		{		
			get { return (bool)fields[BIMPORTEDSERVICES]; }
			set { fields[BIMPORTEDSERVICES] = value;}
		}
		
		#endregion
		
		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies references, so on its own it would leave the clone and the
		/// original sharing one field manager, and an edit to either would show in both. The
		/// manager is therefore cloned and assigned to the copy first, and only then does
		/// mapFieldManager run on the clone.
		/// </summary>
		public override object Clone()
		{
			DBStkItem cloned = (this.MemberwiseClone()) as DBStkItem;
			cloned.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			cloned.mapFieldManager();
			return cloned;
		}

		#endregion

	}
}
