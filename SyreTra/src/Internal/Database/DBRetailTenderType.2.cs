/*
 * Maps rows of the _retTenderType table to an object whose column values sit in field collections
 * inherited from RecordWrapperBase, with typed defaults declared in the constructor. A record is
 * loaded through GetRecord, then Get(int), then Get(string), which reads the first matching row
 * into those fields. The static GetID and List query the table without an instance. Insert sends
 * the writable fields and stores the new identity, Update sends only modified fields keyed on
 * idTenderType, and Delete removes by key. Every command uses DatabaseContext's timeout and joins
 * DatabaseContext.DBTransaction when one is open.
 */
using SyreTra;

using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database {																											  
	// Important for Pos - included dbtransaction in execute queries
	
	internal class DBRetailTenderType : RecordWrapperBase, ICacheable 
	{
		/// <summary>
		/// Column names, used both as keys into the field collections and as literal column and
		/// parameter names in the generated SQL, so each must match the table's column spelling
		/// exactly.
		/// </summary>
		public const string
			TABLENAME = "_retTenderType",
			IDTENDERTYPE = "idTenderType",
			CTENDERTYPECODE = "cTenderTypeCode",
			CTENDERTYPEDESC = "cTenderTypeDesc",
			BACTIVE = "bActive",
			IDISPLAYORDER = "iDisplayOrder",
			BALLOWOVERTENDER = "bAllowOverTender",
			BOPENDRAWER = "bOpenDrawer",
			FHOUSELIMIT = "fHouseLimit",
			BREQUIRENARRATION = "bRequireNarration",
			IRECEIPTTRCODEID = "iReceiptTrCodeID",
			IREFUNDTRCODEID = "iRefundTrCodeID",
			IDEPOSITTRCODEID = "iDepositTrCodeID",
			ITYPEOFTENDER = "iTypeOfTender",
			ICARDDISPLAYFIRST = "iCardDisplayFirst",
			ICARDDISPLAYLAST = "iCardDisplayLast",
			BFORCECARDNUMBER = "bForceCardNumber",
			BFORCECARDHOLDER = "bForceCardHolder",
			CEXPIRYFORMAT = "cExpiryFormat",
			BFORCEEXPIRY = "bForceExpiry",
			BUSEPINPAD = "bUsePinPad",
			BAPPLYDOCKETROUNDING = "bApplyDocketRounding",
			_RETTENDERTYPE_IBRANCHID = "_retTenderType_iBranchID",
			_RETTENDERTYPE_DCREATEDDATE = "_retTenderType_dCreatedDate",
			_RETTENDERTYPE_DMODIFIEDDATE = "_retTenderType_dModifiedDate",
			_RETTENDERTYPE_ICREATEDBRANCHID = "_retTenderType_iCreatedBranchID",
			_RETTENDERTYPE_IMODIFIEDBRANCHID = "_retTenderType_iModifiedBranchID",
			_RETTENDERTYPE_ICREATEDAGENTID = "_retTenderType_iCreatedAgentID",
			_RETTENDERTYPE_IMODIFIEDAGENTID = "_retTenderType_iModifiedAgentID";

		/// <summary>
		/// Declares every column with a default whose runtime type fixes how the property getters
		/// unbox it; for example FHOUSELIMIT gets 0d because its getter casts to double, and a
		/// boxed int there would make that cast throw.
		/// </summary>
		public DBRetailTenderType()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTenderType");
			fieldManager.Declare( IDTENDERTYPE,0 );
			fieldManager.Declare( CTENDERTYPECODE,"" );
			fieldManager.Declare( CTENDERTYPEDESC,"" );
			fieldManager.Declare( BACTIVE,false );
			fieldManager.Declare( IDISPLAYORDER,0 );
			fieldManager.Declare( BALLOWOVERTENDER,false );
			fieldManager.Declare( BOPENDRAWER,false );
			fieldManager.Declare( FHOUSELIMIT,0d );
			fieldManager.Declare( BREQUIRENARRATION,false );
			fieldManager.Declare( IRECEIPTTRCODEID,0 );
			fieldManager.Declare( IREFUNDTRCODEID,0 );
			fieldManager.Declare( IDEPOSITTRCODEID,0d );
			fieldManager.Declare( ITYPEOFTENDER,0 );
			fieldManager.Declare( ICARDDISPLAYFIRST,0 );
			fieldManager.Declare( ICARDDISPLAYLAST,0 );
			fieldManager.Declare( BFORCECARDNUMBER,false );
			fieldManager.Declare( BFORCECARDHOLDER,false );
			fieldManager.Declare( CEXPIRYFORMAT,"" );
			fieldManager.Declare( BFORCEEXPIRY,false );
			fieldManager.Declare( BUSEPINPAD,false );
			fieldManager.Declare( BAPPLYDOCKETROUNDING,false );
			fieldManager.Declare( _RETTENDERTYPE_IBRANCHID,0 );
			fieldManager.Declare( _RETTENDERTYPE_DCREATEDDATE,Defaults.NullDate );
			fieldManager.Declare( _RETTENDERTYPE_DMODIFIEDDATE,Defaults.NullDate );
			fieldManager.Declare( _RETTENDERTYPE_ICREATEDBRANCHID,0 );
			fieldManager.Declare( _RETTENDERTYPE_IMODIFIEDBRANCHID,0 );
			fieldManager.Declare( _RETTENDERTYPE_ICREATEDAGENTID,0 );
			fieldManager.Declare( _RETTENDERTYPE_IMODIFIEDAGENTID,0 );

			// Re-declares the key with a third argument of true after its plain declaration above;
			// the idTenderType property and the instance Delete reach this field through
			// readOnlyFields rather than fields.
			fieldManager.Declare(IDTENDERTYPE, 0, true);

			// Gives the base class the table name and the column that holds the branch id.
			tableName = TABLENAME;
			branchIDFieldName = _RETTENDERTYPE_IBRANCHID;
		}

		public static DBRetailTenderType GetRecord(int idTenderType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTenderType from PK");
			// Zero is rejected before any query runs, so a default-constructed id cannot silently
			// load an arbitrary row.
			if(idTenderType == 0) 
			{
				throw new EvolutionDatabaseException("Cannot instantiate RetailTenderType with idTenderType == 0");
			}

			DBRetailTenderType rec = new DBRetailTenderType();
			rec.Get(idTenderType);
			return rec;
		}

		public override void Get(int idTenderType)
		{
			string critera = null;
			// Builds a criteria fragment such as "idTenderType = 5" for Get(string), which appends
			// it after "where".
			critera = string.Format(@"
				idTenderType = {0} 
			",idTenderType);
			Get(critera);
		}

		public override void Get(string criteria)
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retTenderType");
			SqlConnection mConn = dbConn;
			// The command text ends in "where " and the caller's criteria is appended below, so
			// criteria must be a complete boolean SQL expression without the keyword.
			SqlCommand mCmd = new SqlCommand(
				 "select top 1 * "
				 + "from [_retTenderType] where "
				 , mConn);
			 mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty or null criteria would leave a dangling "where", so it is refused before the
			// connection is touched.
			if(String.IsNullOrEmpty(criteria)) 
			{
				throw new EvolutionException("Cannot retrieve _retTenderType record without criteria");
			}

			mCmd.CommandText = mCmd.CommandText + criteria;
						
			if( mConn == null ) throw new EvolutionDatabaseException("Record (_retTenderType) cannot be retrieved: database connection has not been initialised.");
			if( mConn.State == System.Data.ConnectionState.Closed ) mConn.Open();
			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command carries that transaction, which is why each method
			// here attaches the shared one when it exists.
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
		
			// SingleRow matches the "top 1" in the query; with several matches only the first in
			// the server's chosen order is read.
			SqlDataReader reader = mCmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the shared connection is not left with an
			// open reader, which would block the next command on it.
			if(!reader.HasRows) 
			{
				reader.Close();
				throw new EvolutionDatabaseException("RetailTenderType record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				reader.Read();
				readFields(reader);
			} 
			finally 
			{
				//This needs to occur regardless
				reader.Close();
			}
		}
		
		//Static Methods
		
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Shortcut with no joins and no ordering; an empty criteria string produces a query
			// with no where clause.
			return GetID("", criteria, "");
		}
		
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order )
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retTenderType");
			SqlConnection mConn = dbConn;
			// The table is aliased "core" so joined tables can be named in joins, filters and
			// order without clashing. For example, GetID("", "bActive = 1", "iDisplayOrder")
			// yields "select top 1 idTenderType from [_retTenderType] core  where bActive = 1
			// order by iDisplayOrder".
			SqlCommand mCmd = new SqlCommand(
				 "select top 1 idTenderType "
				 + "from [_retTenderType] core " + joins
				 + ( filters.Length > 0 ? " where " + filters : "")
				 + ( order.Length > 0 ? " order by " + order : "")	
				 , mConn);
			 mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//Open the connection and execute the reader.				
			if( mConn == null ) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			Object obj = null;

			if(mConn.State == System.Data.ConnectionState.Closed) mConn.Open();
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			obj = mCmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, and that case is reported as -1 rather
			// than an exception.
			if(obj == null) 
			{
				return -1;
			}
			return(int) obj;
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, "");
		}		

		[DebuggerStepThrough()]
		public static DataTable List( string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retTenderType");
			SqlConnection mConn = dbConn;
			// Uses the same "core" alias and optional where and order clauses as GetID, but
			// returns every matching row and all columns of the table and of any joins.
			SqlCommand mCmd = new SqlCommand(
				 "select * "
				 + "from [_retTenderType] core " + joins
				 + ( filters.Length > 0 ? " where " + filters : "")
				 + ( order.Length > 0 ? " order by " + order : "")	
				 , mConn);
			 mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adpt = new SqlDataAdapter();
			DataTable rtn = new DataTable();			
			adpt.SelectCommand = mCmd;	
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			// No open or null check happens here; SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again when it is done.
			adpt.Fill(rtn);
			return rtn;
		}

		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retTenderType");
			SqlConnection mConn = dbConn;
			SqlCommand mCmd = new SqlCommand("", mConn);
			StringBuilder strSql = new StringBuilder();

			// Lists the columns from writableFields and then the matching @ parameters. With
			// writable fields cTenderTypeCode and bActive, the text reads "insert into
			// [_retTenderType] (\n\t cTenderTypeCode\n\t,bActive\n)\nvalues (\n\t
			// @cTenderTypeCode\n\t,@bActive\n)\nselect scope_identity()".
			strSql.Append("insert into [_retTenderType] (\n");
			
			bool first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if(first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");
				strSql.Append(field + "\n");
				first = false;
			}

			strSql.Append(")\nvalues (\n");
			
			first = true;
			foreach (string field in writableFields.FieldNames) 
			{
				if(first)
					strSql.Append("\t @");
				else
					strSql.Append("\t,@");
				strSql.Append(field + "\n");
				first = false;
			}

			strSql.Append(")\n");

			// Appending scope_identity() makes the same batch return the identity created by this
			// insert, read below through ExecuteScalar.
			strSql.Append("select scope_identity() ");

			mCmd.CommandText = strSql.ToString();		
			 foreach (string field in writableFields.FieldNames) 
			{
				// Defaults.NullDate is the in-memory marker for a missing date and is sent as SQL
				// NULL, mirroring the date getters, which turn DBNull back into NullDate.
				if (this.fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					mCmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					mCmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if( mConn == null ) throw new EvolutionDatabaseException("Record (_retTenderType) cannot be inserted: database connection has not been initialised.");
			if( mConn.State == System.Data.ConnectionState.Closed ) mConn.Open();
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a SQL numeric, which arrives as a decimal, so it is
			// converted rather than cast before being stored as the key.
			rawFields[IDTENDERTYPE] = Convert.ToInt32(mCmd.ExecuteScalar());
			
		}

		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retTenderType");
			
			// With no modified fields there is nothing to set, and the "set" list would otherwise
			// be empty and invalid SQL.
			if(this.modifiedFields.Count == 0) 
			{
				return; // nothing to save
			}

			// Unlike the other methods, takes its connection straight from
			// DatabaseContext.DBConnection.
			SqlConnection mConn = DatabaseContext.DBConnection;
			SqlCommand mCmd = new SqlCommand("", mConn);
			StringBuilder strSql = new StringBuilder();

			strSql.Append("update [_retTenderType] set\n");
			
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) 
			{
				if(first)
					strSql.Append("\t ");
				else
					strSql.Append("\t,");
				// Produces one "column = @column" line per modified field, comma-led after the
				// first, for example "update [_retTenderType] set\n\t bActive = @bActive\nwhere
				// idTenderType = @idTenderType".
				strSql.Append(field + " = " + "@" + field + "\n");
				first = false;
			}

			strSql.Append("where ");
			strSql.Append("idTenderType = @idTenderType\n");

			mCmd.CommandText = strSql.ToString();
			foreach (string field in modifiedFields.FieldNames) 
			{
				if (this.fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					mCmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					mCmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			
			// The key parameter is added separately from the loop, since the where clause always
			// needs it whether or not the key is among the modified fields.
			mCmd.Parameters.AddWithValue("@idTenderType", fields[IDTENDERTYPE]);
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if( mConn == null ) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if( mConn.State == System.Data.ConnectionState.Closed ) mConn.Open();
			
			// When OutputSqlToStream is set, the prepared command is handed to
			// Defaults.AddCommandToStream and is not executed, so no row-count check happens.
			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(mCmd);
			} 
			else 
			{
				// Zero affected rows means no row had this idTenderType, and that is raised as an
				// error instead of passing silently.
				if(mCmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTenderType");
			SqlConnection mConn = dbConn;
			SqlCommand mCmd = new SqlCommand("", mConn);
			StringBuilder strSql = new StringBuilder();

			strSql.Append("delete from [_retTenderType] where ");
			
			bool first = true;
			// Builds the where clause from every readOnlyFields entry, joined with "and"; with
			// idTenderType as the sole entry it becomes "delete from [_retTenderType] where
			// idTenderType = @idTenderType".
			foreach (string field in this.readOnlyFields.FieldNames) 
			{
				if(!first)
					strSql.Append("\n\t and ");
				strSql.Append(field + " = " + "@" + field + "\n");
				first = false;
			}

			mCmd.CommandText = strSql.ToString();
			foreach (string field in this.readOnlyFields.FieldNames) 
			{
				mCmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			
			if( mConn == null ) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if( mConn.State == System.Data.ConnectionState.Closed ) mConn.Open();
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(mCmd);
			} 
			else 
			{
				if(mCmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[DebuggerStepThrough()]
		public static void Delete(int idTenderType)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTenderType");
			SqlConnection mConn = dbConn;
			SqlCommand mCmd = new SqlCommand("", mConn);
			
			mCmd.CommandText = @"delete from [_retTenderType] 
				where idTenderType = @idTenderType ";
			mCmd.Parameters.AddWithValue("@idTenderType", idTenderType);

			if( mConn == null ) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if( mConn.State == System.Data.ConnectionState.Closed ) mConn.Open();
			if (DatabaseContext.DBTransaction != null) mCmd.Transaction = DatabaseContext.DBTransaction;
			mCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(mCmd);
			} 
			else 
			{
				if(mCmd.ExecuteNonQuery() == 0) 
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		// Read/Write Properties
		
		public int idTenderType
		{
			get
			{
				// The key is kept apart from the ordinary fields and is reached through
				// readOnlyFields in both directions.
				return (int) readOnlyFields[IDTENDERTYPE];
			}
			set
			{
				readOnlyFields[IDTENDERTYPE] = value;
			}
		}

		public string cTenderTypeCode 
		{
			get
			{
				return (string) fields[CTENDERTYPECODE];
			}
			set 
			{
				//Check for max length
				if(value == null) 
				{
					fields[CTENDERTYPECODE] = "";
				}
				else if(value.Length > 10) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderTypeCode' in table '_retTenderType' accepts a maximum character length of 10.");
				}
				else
					fields[CTENDERTYPECODE] = value;
			}
		}

		public string cTenderTypeDesc 
		{
			get
			{
				return (string) fields[CTENDERTYPEDESC];
			}
			set 
			{
				//Check for max length
				if(value == null) 
				{
					fields[CTENDERTYPEDESC] = "";
				}
				else if(value.Length > 30) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderTypeDesc' in table '_retTenderType' accepts a maximum character length of 30.");
				}
				else
					fields[CTENDERTYPEDESC] = value;
			}
		}

		public bool bActive 
		{
			get
			{
				return (bool) fields[BACTIVE];
			}
			set 
			{
				fields[BACTIVE] = value;
			}
		}

		public int iDisplayOrder 
		{
			get
			{
				return (int) fields[IDISPLAYORDER];
			}
			set 
			{
				fields[IDISPLAYORDER] = value;
			}
		}

		public bool bAllowOverTender 
		{
			get
			{
				return (bool) fields[BALLOWOVERTENDER];
			}
			set 
			{
				fields[BALLOWOVERTENDER] = value;
			}
		}

		public bool bOpenDrawer 
		{
			get
			{
				return (bool) fields[BOPENDRAWER];
			}
			set 
			{
				fields[BOPENDRAWER] = value;
			}
		}

		public double fHouseLimit 
		{
			get
			{
				return (double) fields[FHOUSELIMIT];
			}
			set 
			{
				fields[FHOUSELIMIT] = value;
			}
		}

		public bool bRequireNarration 
		{
			get
			{
				return (bool) fields[BREQUIRENARRATION];
			}
			set 
			{
				fields[BREQUIRENARRATION] = value;
			}
		}

		public int iReceiptTrCodeID 
		{
			get
			{
				return (int) fields[IRECEIPTTRCODEID];
			}
			set 
			{
				fields[IRECEIPTTRCODEID] = value;
			}
		}

		public int iRefundTrCodeID 
		{
			get
			{
				return (int) fields[IREFUNDTRCODEID];
			}
			set 
			{
				fields[IREFUNDTRCODEID] = value;
			}
		}

		public double iDepositTrCodeID 
		{
			get
			{
				return Convert.ToDouble(fields[IDEPOSITTRCODEID]);
			}
			set 
			{
				fields[IDEPOSITTRCODEID] = value;
			}
		}

		public int iTypeOfTender 
		{
			get
			{
				return (int) fields[ITYPEOFTENDER];
			}
			set 
			{
				fields[ITYPEOFTENDER] = value;
			}
		}

		public int iCardDisplayFirst 
		{
			get
			{
				return (int) fields[ICARDDISPLAYFIRST];
			}
			set 
			{
				fields[ICARDDISPLAYFIRST] = value;
			}
		}

		public int iCardDisplayLast 
		{
			get
			{
				return (int) fields[ICARDDISPLAYLAST];
			}
			set 
			{
				fields[ICARDDISPLAYLAST] = value;
			}
		}

		public bool bForceCardNumber 
		{
			get
			{
				return (bool) fields[BFORCECARDNUMBER];
			}
			set 
			{
				fields[BFORCECARDNUMBER] = value;
			}
		}

		public bool bForceCardHolder 
		{
			get
			{
				return (bool) fields[BFORCECARDHOLDER];
			}
			set 
			{
				fields[BFORCECARDHOLDER] = value;
			}
		}

		public string cExpiryFormat 
		{
			get
			{
				return (string) fields[CEXPIRYFORMAT];
			}
			set 
			{
				//Check for max length
				if(value == null) 
				{
					fields[CEXPIRYFORMAT] = "";
				}
				else if(value.Length > 20) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExpiryFormat' in table '_retTenderType' accepts a maximum character length of 20.");
				}
				else
					fields[CEXPIRYFORMAT] = value;
			}
		}

		public bool bForceExpiry 
		{
			get
			{
				return (bool) fields[BFORCEEXPIRY];
			}
			set 
			{
				fields[BFORCEEXPIRY] = value;
			}
		}

		public bool bUsePinPad 
		{
			get
			{
				return (bool) fields[BUSEPINPAD];
			}
			set 
			{
				fields[BUSEPINPAD] = value;
			}
		}

		public bool bApplyDocketRounding 
		{
			get
			{
				return (bool) fields[BAPPLYDOCKETROUNDING];
			}
			set 
			{
				fields[BAPPLYDOCKETROUNDING] = value;
			}
		}

		public int _retTenderType_iBranchID 
		{
			get
			{
				return (int) fields[_RETTENDERTYPE_IBRANCHID];
			}
			set 
			{
				fields[_RETTENDERTYPE_IBRANCHID] = value;
			}
		}

		// Read-Only Properties

		public DateTime _retTenderType_dCreatedDate 
		{
			get
			{
				// A DBNull read from the row becomes Defaults.NullDate, which Insert and Update
				// send back as NULL.
				if (fields[_RETTENDERTYPE_DCREATEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime) fields[_RETTENDERTYPE_DCREATEDDATE];
			}
		}

		public DateTime _retTenderType_dModifiedDate 
		{
			get
			{
				if (fields[_RETTENDERTYPE_DMODIFIEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime) fields[_RETTENDERTYPE_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent values have no setters and can only come from
		/// the declared defaults or a loaded row.
		/// </summary>
		public int _retTenderType_iCreatedBranchID 
		{
			get
			{
				return (int) fields[_RETTENDERTYPE_ICREATEDBRANCHID];
			}
		}

		public int _retTenderType_iModifiedBranchID 
		{
			get
			{
				return (int) fields[_RETTENDERTYPE_IMODIFIEDBRANCHID];
			}
		}

		public int _retTenderType_iCreatedAgentID 
		{
			get
			{
				return (int) fields[_RETTENDERTYPE_ICREATEDAGENTID];
			}
		}

		public int _retTenderType_iModifiedAgentID 
		{
			get
			{
				return (int) fields[_RETTENDERTYPE_IMODIFIEDAGENTID];
			}
		}


		// Cloning
		public override object Clone()
		{
			// MemberwiseClone copies references only, so the field manager is cloned as well to
			// keep the copy from sharing field storage with this record; mapFieldManager is then
			// called on the copy once its own manager is in place.
			DBRetailTenderType returnRecord = this.MemberwiseClone() as DBRetailTenderType;
			returnRecord.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			returnRecord.mapFieldManager();
			return returnRecord;
		}




	}


	
}
