/*
 * Loads, creates, changes and removes delivery address rows in the _etblDelAddress table through
 * ADO.NET. Every column is declared with a default value in the constructor, and the typed
 * properties then read and write those values through the fields, readOnlyFields and rawFields
 * collections. Get fills an instance from the first row matching a criteria string, and GetRecord
 * wraps it for lookups by id. Insert and Update build parameterised SQL from the field
 * collections, and Delete removes a row by its key. GetID and List are static queries that never
 * fill an instance. Every query uses the shared connection, opens it when closed, and joins the
 * active DatabaseContext transaction when there is one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper class for _etblDelAddress business objects
	/// </summary>
	internal class DBDelAddress : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name for the DBDelAddress table.
		/// </summary>
		public const string TABLENAME = "_etblDelAddress";
		/// <summary>
		/// Field name for idDelAddress.
		/// </summary>
		public const string IDDELADDRESS = "idDelAddress";

		/// <summary>
		/// Core field to identify the code of the delivery address
		/// </summary>
		public const string IDELADDRESSCODEID = "iDelAddressCodeID";
		/// <summary>
		/// Column name for the account the address belongs to; it is stored as an int and defaults
		/// to 0.
		/// </summary>
		public const string IACCOUNTID = "iAccountID";

		/// <summary>
		/// Column name for iDCModule; it is held as an int and defaults to 0.
		/// </summary>
		public const string IDCMODULE = "iDCModule";
		/// <summary>
		/// Core field to contain the description/title of the delivery address
		/// </summary>
		public const string CDESCRIPTION = "cDescription";

		/// <summary>
		/// Core field to contain the 1st line of the delivery address
		/// </summary>
		public const string CDELADDRESS1 = "cDelAddress1";

		/// <summary>
		/// Core field to contain the 2nd line of the delivery address
		/// </summary>
		public const string CDELADDRESS2 = "cDelAddress2";

		/// <summary>
		/// Core field to contain the 3rd line of the delivery address
		/// </summary>
		public const string CDELADDRESS3 = "cDelAddress3";

		/// <summary>
		/// Core field to contain the 4th line of the delivery address
		/// </summary>
		public const string CDELADDRESS4 = "cDelAddress4";

		/// <summary>
		/// Core field to contain the 5th line of the delivery address
		/// </summary>
		public const string CDELADDRESS5 = "cDelAddress5";

		/// <summary>
		/// Core field to contain the postal code of the delivery address
		/// </summary>
		public const string CDELADDRESSPC = "cDelAddressPC";

		/// <summary>
		/// Core field to contain the 1st contact person for correspondence
		/// </summary>
		public const string CDELCONTACT1 = "cDelContact1";

		/// <summary>
		/// Core field to contain the 2nd contact person for correspondence
		/// </summary>
		public const string CDELCONTACT2 = "cDelContact2";

		/// <summary>
		/// Core field to contain the 1st telephone number
		/// </summary>
		public const string CDELTELEPHONE1 = "cDelTelephone1";

		/// <summary>
		/// Core field to contain the 2nd telephone number
		/// </summary>
		public const string CDELTELEPHONE2 = "cDelTelephone2";

		/// <summary>
		/// Core field to contain the cellular number
		/// </summary>
		public const string CDELCELLULAR = "cDelCellular";

		/// <summary>
		/// Core field to contain the fax number
		/// </summary>
		public const string CDELFAX = "cDelFax";

		/// <summary>
		/// Core field to contain the e-mail address
		/// </summary>
		public const string CEMAIL = "cEmail";

		/// <summary>
		/// Core field to indicate whether delivery address is the default (i.e. whether it will display when an invoice for the account is printed?)
		/// </summary>
		public const string BDEFAULT = "bDefault";

		/// <summary>
		/// Core field to distinguish who is managing the delivery address
		/// </summary>
		public const string ISALESREPID = "iSalesRepID";

		/// <summary>
		/// Core field to reference the tax charging option for the delivery address
		/// </summary>
		public const string ICHARGETAXOPT = "iChargeTaxOpt";

		/// <summary>
		/// Column name for the address timestamp; its property getter turns a DBNull value into
		/// Defaults.NullDate.
		/// </summary>
		public const string DDELADDRESSTIMESTAMP = "dDelAddressTimeStamp";

		/// <summary>
		/// Core field to reference the delivery method to be used for the delivery address by default
		/// </summary>
		public const string IDEFDELIVERYMETHODID = "iDefDeliveryMethodID";
		/// <summary>
		/// Column name for the branch id; the constructor also passes it to the base class as
		/// branchIDFieldName.
		/// </summary>
		public const string _ETBLDELADDRESS_IBRANCHID = "_etblDelAddress_iBranchID";
		/// <summary>
		/// Field name for _etblDelAddress_dCreatedDate.
		/// </summary>
		public const string _ETBLDELADDRESS_DCREATEDDATE = "_etblDelAddress_dCreatedDate";
		/// <summary>
		/// Field name for _etblDelAddress_dModifiedDate.
		/// </summary>
		public const string _ETBLDELADDRESS_DMODIFIEDDATE = "_etblDelAddress_dModifiedDate";
		/// <summary>
		/// Field name for _etblDelAddress_iCreatedBranchID.
		/// </summary>
		public const string _ETBLDELADDRESS_ICREATEDBRANCHID = "_etblDelAddress_iCreatedBranchID";
		/// <summary>
		/// Field name for _etblDelAddress_iModifiedBranchID.
		/// </summary>
		public const string _ETBLDELADDRESS_IMODIFIEDBRANCHID = "_etblDelAddress_iModifiedBranchID";
		/// <summary>
		/// Field name for _etblDelAddress_iCreatedAgentID.
		/// </summary>
		public const string _ETBLDELADDRESS_ICREATEDAGENTID = "_etblDelAddress_iCreatedAgentID";
		/// <summary>
		/// Field name for _etblDelAddress_iModifiedAgentID.
		/// </summary>
		public const string _ETBLDELADDRESS_IMODIFIEDAGENTID = "_etblDelAddress_iModifiedAgentID";

		/// <summary>
		/// Public constructor.
		/// </summary>
		public DBDelAddress()
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Creating DelAddress"));
			
			//Declare all fields with default values
			fieldManager.Declare(IDDELADDRESS, 0);
			// Each column gets a typed default: 0 for ints, String.Empty for text, false for
			// bDefault and Defaults.NullDate for dates. The property getters cast these values
			// straight back, so the defaults must match each property's type or the first read
			// throws InvalidCastException.
			fieldManager.Declare(IDELADDRESSCODEID, 0);
			fieldManager.Declare(IACCOUNTID, 0);
			fieldManager.Declare(IDCMODULE, 0);
			fieldManager.Declare(CDESCRIPTION, String.Empty);
			fieldManager.Declare(CDELADDRESS1, String.Empty);
			fieldManager.Declare(CDELADDRESS2, String.Empty);
			fieldManager.Declare(CDELADDRESS3, String.Empty);
			fieldManager.Declare(CDELADDRESS4, String.Empty);
			fieldManager.Declare(CDELADDRESS5, String.Empty);
			fieldManager.Declare(CDELADDRESSPC, String.Empty);
			fieldManager.Declare(CDELCONTACT1, String.Empty);
			fieldManager.Declare(CDELCONTACT2, String.Empty);
			fieldManager.Declare(CDELTELEPHONE1, String.Empty);
			fieldManager.Declare(CDELTELEPHONE2, String.Empty);
			fieldManager.Declare(CDELCELLULAR, String.Empty);
			fieldManager.Declare(CDELFAX, String.Empty);
			fieldManager.Declare(CEMAIL, String.Empty);
			fieldManager.Declare(BDEFAULT, false);
			fieldManager.Declare(ISALESREPID, 0);
			fieldManager.Declare(ICHARGETAXOPT, 0);
			// Dates start at Defaults.NullDate rather than null, and Insert and Update send a
			// field holding exactly that value as DBNull.
			fieldManager.Declare(DDELADDRESSTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IDEFDELIVERYMETHODID, 0);
			fieldManager.Declare(_ETBLDELADDRESS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLDELADDRESS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLDELADDRESS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLDELADDRESS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLDELADDRESS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLDELADDRESS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLDELADDRESS_IMODIFIEDAGENTID, 0);

			// The id is declared a second time with the extra true argument. The idDelAddress
			// property reads it through readOnlyFields, and Delete builds its where clause from
			// readOnlyFields.
			fieldManager.Declare(IDDELADDRESS, 0, true);

			// The table name and branch column are stored on the base class for code that works
			// with any wrapped table.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLDELADDRESS_IBRANCHID;
		}

		/// <summary>
		/// This method takes an id and retrieves the specified DBDelAddress record, creating a new instance.
		/// </summary>
		/// <param name="idDelAddress"> of the record to be retrieved.</param>
		/// <returns>A new instance of DBDelAddress for the retrieved record.</returns>
		public static DBDelAddress GetRecord(int idDelAddress)
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Creating DelAddress from PK"));

			// 0 is the default the constructor gives idDelAddress, so it is refused here before
			// any query runs.
			if(idDelAddress == 0)
				throw new EvolutionDatabaseException("Cannot instantiate DelAddress with idDelAddress == 0");
			
			// Get throws when no row matches, so this method either returns a filled instance or
			// throws.
			DBDelAddress _DBDelAddress = new DBDelAddress();
			_DBDelAddress.Get(idDelAddress);
			return _DBDelAddress;
		}

		/// <summary>
		/// Gets all the _etblDelAddress record if it exists.
		/// </summary>
		/// <param name="idDelAddress"> of the record to retrieve.</param>
		public override void Get(int idDelAddress)
		{
			// The id is formatted into a criteria string and handed to the string overload, so
			// both overloads share one query path. For example, id 42 becomes the criteria
			// "idDelAddress = 42".
			string criteria = null;
			
			criteria = String.Format(@"
				idDelAddress = {0} 
			", 
				idDelAddress);
			
			// This calls Get(string), which adds the criteria after the where keyword, reads the
			// first row and throws if none is found.
			Get(criteria);
		}

		/// <summary>
		/// Gets the first matching _etblDelAddress record if it exists.
		/// </summary>
		/// <param name="criteria">SQL criteria for the _etblDelAddress to retrieve, excluding the SQL 'where' keyword and any order by clause.</param>
		public override void Get(string criteria)
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Getting {0}", "_etblDelAddress"));
			
			// The connection comes from the shared static on RecordWrapperBase. It is opened here
			// when closed and is not closed afterwards, so later calls reuse it.
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command text ends in "where ", so the criteria appended below becomes the whole
			// filter. A null or empty criteria is rejected, which stops a query from ending in a
			// bare where.
			SqlCommand sqlComm = new SqlCommand("select top 1 * from [_etblDelAddress] where ", dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblDelAddress record without criteria");

			// The criteria is added as raw SQL. It must be a valid boolean expression on the
			// table's columns, with no where keyword and no order by clause.
			sqlComm.CommandText += criteria;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblDelAddress) cannot be retrieved: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When the connection has an open transaction, SqlCommand refuses to run unless its
			// Transaction property is set. Because of that rule, every query in this class
			// attaches DatabaseContext.DBTransaction whenever it exists.
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			
			// CommandBehavior.SingleRow tells the provider that only one row is wanted, which
			// matches the "top 1" in the command text.
			SqlDataReader sqlReader = sqlComm.ExecuteReader(CommandBehavior.SingleRow);
			// A query with no rows closes the reader before throwing. Otherwise the open reader
			// would block the shared connection from running further commands.
			if(!sqlReader.HasRows)
			{
				sqlReader.Close();
				throw new EvolutionDatabaseException("DelAddress record with '{0}' was not found.", 
															criteria.Trim());
			}
			// The reader is closed in finally, so a failure while readFields copies the columns
			// into this instance still frees the connection.
			try
			{
				sqlReader.Read();
				readFields(sqlReader);
			}
			finally
			{
				sqlReader.Close();
			}
		}		

		/// <summary>
		/// Gets the id of the first _etblDelAddress record matching the supplied criteria.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty strings for the joins and order mean that only a where clause is added. For
			// example, GetID("iAccountID = 7") runs "select top 1 idDelAddress from
			// [_etblDelAddress] core  where iAccountID = 7".
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the id of the first _etblDelAddress record matching the supplied criteria.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Getting ID from {0}", "_etblDelAddress"));
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias core lets the joins, filters and order refer to this table's columns as
			// core.column next to joined tables. The where and order by keywords are added only
			// when their strings are non-empty. A null string throws NullReferenceException on
			// .Length.
			SqlCommand sqlComm = new SqlCommand(
				"select top 1 idDelAddress from [_etblDelAddress] core " + 
				joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty),
				dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;

			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar returns null when the query yields no row, and that case is reported
			// as -1 instead of throwing.
			id = sqlComm.ExecuteScalar();
			if(id == null)
			{
				return -1;
			}
			else
			{
				// The value is unboxed directly, because the query selects only the int column
				// idDelAddress.
				return (int)id;
			}
		}


		/// <summary>
		/// Gets data of a table where field names are suffixed with _X for any joined records.
		/// </summary>
		/// <remarks>Only returns relevant columns according to permissions.</remarks>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// An empty order leaves the rows in whatever order the server returns them.
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Gets data of a table where field names are suffixed with _X for any joined records.
		/// </summary>
		/// <remarks>Only returns relevant columns according to permissions.</remarks>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Listing {0}", "_etblDelAddress"));

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// This builds the same shape of query as GetID but selects every column of every
			// matching row. For example, List("", "iAccountID = 7", "cDescription") produces
			// "select * from [_etblDelAddress] core  where iAccountID = 7 order by cDescription".
			SqlCommand sqlComm = new SqlCommand("select * from [_etblDelAddress] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty), dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// so this method needs no open or null check of its own.
			SqlDataAdapter sqlAdapter = new SqlDataAdapter();
			System.Data.DataTable table = new System.Data.DataTable();

			sqlAdapter.SelectCommand = sqlComm;
			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			// Fill creates one DataTable column for each column returned. With joins, these
			// include the joined tables' columns.
			sqlAdapter.Fill(table);
			return table;
		}

		/// <summary>
		/// Inserts the current _etblDelAddress into the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Inserting into {0}", "_etblDelAddress"));
			// Insert has no parameters. It writes every column in writableFields, not just the
			// changed ones.
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			
			SqlCommand sqlComm = new SqlCommand("", dbConn);
		
			StringBuilder sb = new StringBuilder();
			// The column list and the values list are built in two loops over the same
			// writableFields order, so column n always lines up with parameter @n. With two fields
			// A and B, the text becomes "insert into [_etblDelAddress] (\n\t A\n\t,B\n)\nvalues
			// (\n\t @A\n\t,@B\n)".
			sb.Append("insert into [_etblDelAddress] (\n");

			bool first = true;
			foreach(string field in writableFields.FieldNames )
			{
				if(first) 
					sb.Append("\t ");
				else 
					sb.Append("\t,");
				sb.Append(field + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");

			first = true;
			foreach(string field in writableFields.FieldNames )
			{
				if(first) 
					sb.Append("\t @");
				else 
					sb.Append("\t,@");

				sb.Append(field + "\n");
				first = false;
			}
			// "select scope_identity()" returns the identity value created by this insert within
			// the same scope, so ExecuteScalar below gets the new row's id.
			sb.Append(")\nselect scope_identity() ");

			sqlComm.CommandText = sb.ToString();

			// Each parameter takes its field's current value. A DateTime equal to
			// Defaults.NullDate is sent as DBNull, so unset dates are stored as NULL and not as
			// that sentinel date.
			foreach(string field in writableFields.FieldNames )
			{
				//HACK: Min Date check
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblDelAddress) cannot be inserted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SQL Server returns scope_identity() as a numeric value, which ADO.NET gives back as
			// a decimal. Convert.ToInt32 handles that, where a direct (int) unbox would fail.
			// Writing the id back gives this instance the key that Update and Delete bind.
			rawFields[IDDELADDRESS] = Convert.ToInt32(sqlComm.ExecuteScalar());
		}

		/// <summary>
		/// Updates the current DBDelAddress.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Updating {0}", "_etblDelAddress"));
			//Only update if there are fields to update
			if(modifiedFields.Count == 0)
				return;
			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods here use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
		
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblDelAddress] set\n");

			bool first = true;
			// Only fields changed since they were loaded are written. If cDescription and bDefault
			// changed, the text becomes "update [_etblDelAddress] set\n\t cDescription =
			// @cDescription\n\t,bDefault = @bDefault\nwhere idDelAddress = @idDelAddress".
			foreach(string field in modifiedFields.FieldNames )
			{
				if(first) 
					sb.Append("\t ");
				else 
					sb.Append("\t,");
				sb.Append(field + " = @" + field + "\n");
				first = false;
			}

			//NB: Primary key will always be ID, even when record is part of archive
			sb.Append("where ");
			sb.Append("idDelAddress = @idDelAddress\n");
			
			sqlComm.CommandText = sb.ToString();

			// Parameters are added in the same modifiedFields order used for the set list. The
			// same NullDate-to-DBNull rule as in Insert applies.
			foreach(string field in modifiedFields.FieldNames )
			{
				//HACK: Min Date check
				if(fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue("@" + field, fields[field]);
			}

			//NB: Add read-only fields (e.g. if these map to the primary key)
			sqlComm.Parameters.AddWithValue("@idDelAddress", fields[IDDELADDRESS]);


			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// When Defaults.OutputSqlToStream is set, the finished command goes to
			// Defaults.AddCommandToStream and is never run against the database, so the
			// affected-row check is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else if(sqlComm.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row had this id, so the update is reported as a
				// failure rather than passing silently.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the current DBDelAddress.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Deleting from {0}", "_etblDelAddress"));
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();

			// The where clause joins every field in readOnlyFields with "and". For a wrapper whose
			// only read-only field is the id, this gives "delete from [_etblDelAddress] where
			// idDelAddress = @idDelAddress".
			sb.Append("delete from [_etblDelAddress] where ");
			bool first = true;
			foreach(string field in readOnlyFields.FieldNames )
			{
				if(!first)
					sb.Append("\n\t and ");

				sb.Append(field + " = @" + field + "\n");
				first = false;
			}
			
			sqlComm.CommandText = sb.ToString();
			// Each read-only field is bound under the same @name used in the where clause built
			// above.
			foreach(string field in readOnlyFields.FieldNames )
			{
				sqlComm.Parameters.AddWithValue("@" + field, fields[field]);
			}
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Delete follows the same rule as Update: streamed commands are not run, and zero
			// deleted rows throws.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else if(sqlComm.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes a DBDelAddress given its id.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idDelAddress)
		{
			//Trace
			if(Defaults.TraceSwitch.TraceVerbose) 
				Trace.WriteLine(String.Format("Deleting from {0}", "_etblDelAddress"));

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand("", dbConn);

			// The static overload deletes by id without loading the row first. The id is passed as
			// a parameter, not formatted into the SQL.
			sqlComm.CommandText = @"delete from [_etblDelAddress] 
				where idDelAddress = @idDelAddress ";
			sqlComm.Parameters.AddWithValue("@idDelAddress", idDelAddress);
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if(DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// An id with no matching row throws, because ExecuteNonQuery reports 0 rows.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlComm);
			else if(sqlComm.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		 ///<summary>
		 ///Property for idDelAddress
		 ///</summary>
		public int idDelAddress 
		{
			get 
			{ 
				// The id lives in readOnlyFields, not in fields, so Delete's where clause picks it
				// up and Update binds it on its own.
				return (int)readOnlyFields[IDDELADDRESS]; 
			}
			set
			{
				readOnlyFields[IDDELADDRESS] = value;
			}
		}


		///<summary>
		///Core field to identify the code of the delivery address<br />
		///Property for iDelAddressCodeID
		///</summary>
		public int iDelAddressCodeID 
		{
			get 
			{ 
				// This getter and the other int getters unbox the stored object, so the stored
				// value must be an int.
				return (int)fields[IDELADDRESSCODEID]; 
			}
			set
			{
				fields[IDELADDRESSCODEID] = value;
			}
		}


		///<summary>
		///Property for iAccountID
		///</summary>
		public int iAccountID 
		{
			get 
			{ 
				return (int)fields[IACCOUNTID]; 
			}
			set
			{
				fields[IACCOUNTID] = value;
			}
		}

	/// <summary>
		/// Property for iDCModule
		/// </summary>
		public int iDCModule 
		{
			get 
			{ 
				return (int)fields[IDCMODULE]; 
			}
			set
			{
				fields[IDCMODULE] = value;
			}
		}


		///<summary>
		///Core field to contain the description/title of the delivery address<br />
		///Property for cDescription
		///</summary>
		public string cDescription 
		{
			get 
			{ 
				return (string)fields[CDESCRIPTION]; 
			}
			set
			{
				// Every text setter here stores null as String.Empty, so the text getters never
				// return null. A value longer than the column's limit throws before anything is
				// stored: a 60-character description is accepted and a 61-character one throws.
				if(value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				else if(value.Length > 60)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDescription' in table '_etblDelAddress' accepts a maximum character length of 60.");
				fields[CDESCRIPTION] = value;
			}
		}


		///<summary>
		///Core field to contain the 1st line of the delivery address<br />
		///Property for cDelAddress1
		///</summary>
		public string cDelAddress1 
		{
			get 
			{ 
				return (string)fields[CDELADDRESS1]; 
			}
			set
			{
				// The address line setters share this rule with a limit of 40 characters. A
				// 41-character line throws and leaves the previous value unchanged.
				if(value == null)
				{
					fields[CDELADDRESS1] = string.Empty;
					return;
				}
				else if(value.Length > 40)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddress1' in table '_etblDelAddress' accepts a maximum character length of 40.");
				fields[CDELADDRESS1] = value;
			}
		}


		///<summary>
		///Core field to contain the 2nd line of the delivery address<br />
		///Property for cDelAddress2
		///</summary>
		public string cDelAddress2 
		{
			get 
			{ 
				return (string)fields[CDELADDRESS2]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELADDRESS2] = string.Empty;
					return;
				}
				else if(value.Length > 40)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddress2' in table '_etblDelAddress' accepts a maximum character length of 40.");
				fields[CDELADDRESS2] = value;
			}
		}


		///<summary>
		///Core field to contain the 3rd line of the delivery address<br />
		///Property for cDelAddress3
		///</summary>
		public string cDelAddress3 
		{
			get 
			{ 
				return (string)fields[CDELADDRESS3]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELADDRESS3] = string.Empty;
					return;
				}
				else if(value.Length > 40)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddress3' in table '_etblDelAddress' accepts a maximum character length of 40.");
				fields[CDELADDRESS3] = value;
			}
		}


		///<summary>
		///Core field to contain the 4th line of the delivery address<br />
		///Property for cDelAddress4
		///</summary>
		public string cDelAddress4 
		{
			get 
			{ 
				return (string)fields[CDELADDRESS4]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELADDRESS4] = string.Empty;
					return;
				}
				else if(value.Length > 40)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddress4' in table '_etblDelAddress' accepts a maximum character length of 40.");
				fields[CDELADDRESS4] = value;
			}
		}


		///<summary>
		///Core field to contain the 5th line of the delivery address<br />
		///Property for cDelAddress5
		///</summary>
		public string cDelAddress5 
		{
			get 
			{ 
				return (string)fields[CDELADDRESS5]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELADDRESS5] = string.Empty;
					return;
				}
				else if(value.Length > 40)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddress5' in table '_etblDelAddress' accepts a maximum character length of 40.");
				fields[CDELADDRESS5] = value;
			}
		}


		///<summary>
		///Core field to contain the postal code of the delivery address<br />
		///Property for cDelAddressPC
		///</summary>
		public string cDelAddressPC 
		{
			get 
			{ 
				return (string)fields[CDELADDRESSPC]; 
			}
			set
			{
				// The postal code limit is 15 characters. An empty string passes, because only the
				// length is checked.
				if(value == null)
				{
					fields[CDELADDRESSPC] = string.Empty;
					return;
				}
				else if(value.Length > 15)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelAddressPC' in table '_etblDelAddress' accepts a maximum character length of 15.");
				fields[CDELADDRESSPC] = value;
			}
		}


		///<summary>
		///Core field to contain the 1st contact person for correspondence<br />
		///Property for cDelContact1
		///</summary>
		public string cDelContact1 
		{
			get 
			{ 
				return (string)fields[CDELCONTACT1]; 
			}
			set
			{
				// Contact names are limited to 30 characters. As with the other text setters, null
				// becomes an empty string.
				if(value == null)
				{
					fields[CDELCONTACT1] = string.Empty;
					return;
				}
				else if(value.Length > 30)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelContact1' in table '_etblDelAddress' accepts a maximum character length of 30.");
				fields[CDELCONTACT1] = value;
			}
		}


		///<summary>
		///Core field to contain the 2nd contact person for correspondence<br />
		///Property for cDelContact2
		///</summary>
		public string cDelContact2 
		{
			get 
			{ 
				return (string)fields[CDELCONTACT2]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELCONTACT2] = string.Empty;
					return;
				}
				else if(value.Length > 30)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelContact2' in table '_etblDelAddress' accepts a maximum character length of 30.");
				fields[CDELCONTACT2] = value;
			}
		}


		///<summary>
		///Core field to contain the 1st telephone number<br />
		///Property for cDelTelephone1
		///</summary>
		public string cDelTelephone1 
		{
			get 
			{ 
				return (string)fields[CDELTELEPHONE1]; 
			}
			set
			{
				// The telephone, cellular and fax setters all cap values at 25 characters.
				if(value == null)
				{
					fields[CDELTELEPHONE1] = string.Empty;
					return;
				}
				else if(value.Length > 25)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelTelephone1' in table '_etblDelAddress' accepts a maximum character length of 25.");
				fields[CDELTELEPHONE1] = value;
			}
		}


		///<summary>
		///Core field to contain the 2nd telephone number<br />
		///Property for cDelTelephone2
		///</summary>
		public string cDelTelephone2 
		{
			get 
			{ 
				return (string)fields[CDELTELEPHONE2]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELTELEPHONE2] = string.Empty;
					return;
				}
				else if(value.Length > 25)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelTelephone2' in table '_etblDelAddress' accepts a maximum character length of 25.");
				fields[CDELTELEPHONE2] = value;
			}
		}


		///<summary>
		///Core field to contain the cellular number<br />
		///Property for cDelCellular
		///</summary>
		public string cDelCellular 
		{
			get 
			{ 
				return (string)fields[CDELCELLULAR]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELCELLULAR] = string.Empty;
					return;
				}
				else if(value.Length > 25)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelCellular' in table '_etblDelAddress' accepts a maximum character length of 25.");
				fields[CDELCELLULAR] = value;
			}
		}


		///<summary>
		///Core field to contain the fax number<br />
		///Property for cDelFax
		///</summary>
		public string cDelFax 
		{
			get 
			{ 
				return (string)fields[CDELFAX]; 
			}
			set
			{
				if(value == null)
				{
					fields[CDELFAX] = string.Empty;
					return;
				}
				else if(value.Length > 25)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDelFax' in table '_etblDelAddress' accepts a maximum character length of 25.");
				fields[CDELFAX] = value;
			}
		}


		///<summary>
		///Core field to contain the e-mail address<br />
		///Property for cEmail
		///</summary>
		public string cEmail 
		{
			get 
			{ 
				return (string)fields[CEMAIL]; 
			}
			set
			{
				// The e-mail setter allows up to 200 characters and only checks the length, not
				// the format.
				if(value == null)
				{
					fields[CEMAIL] = string.Empty;
					return;
				}
				else if(value.Length > 200)
				throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cEmail' in table '_etblDelAddress' accepts a maximum character length of 200.");
		        fields[CEMAIL] = value;
			}
		}


		///<summary>
		///Core field to indicate whether delivery address is the default (i.e. whether it will display when an invoice for the account is printed?)<br />
		///Property for bDefault
		///</summary>
		public bool bDefault 
		{
			get 
			{ 
				return (bool)fields[BDEFAULT]; 
			}
			// bDefault is stored as given. This class does not check whether another address on
			// the account is also flagged as the default.
			set
			{
				fields[BDEFAULT] = value;
			}
		}


		///<summary>
		///Core field to distinguish who is managing the delivery address<br />
		///Property for iSalesRepID
		///</summary>
		public int iSalesRepID 
		{
			get 
			{ 
				return (int)fields[ISALESREPID]; 
			}
			set
			{
				fields[ISALESREPID] = value;
			}
		}


		///<summary>
		///Core field to reference the tax charging option for the delivery address<br />
		///Property for iChargeTaxOpt
		///</summary>
		public int iChargeTaxOpt 
		{
			get 
			{ 
				return (int)fields[ICHARGETAXOPT]; 
			}
			set
			{
				fields[ICHARGETAXOPT] = value;
			}
		}

		/// <summary>
		/// The timestamp getter reports a DBNull column as Defaults.NullDate, so callers compare
		/// against that value instead of testing for null. The setter stores any DateTime as given.
		/// </summary>
		public DateTime dDelAddressTimeStamp
		{
			get
			{
				if(fields[DDELADDRESSTIMESTAMP] is DBNull)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[DDELADDRESSTIMESTAMP];
			}
			set
			{
				fields[DDELADDRESSTIMESTAMP] = value;
			}
		}

		///<summary>
		///Core field to reference the delivery method to be used for the delivery address by default<br />
		///Property for iDefDeliveryMethodID
		///</summary>
		public int iDefDeliveryMethodID 
		{
			get 
			{ 
				return (int)fields[IDEFDELIVERYMETHODID]; 
			}
			set
			{
				fields[IDEFDELIVERYMETHODID] = value;
			}
		}


		///<summary>
		///Property for _etblDelAddress_iBranchID
		///</summary>
		public int _etblDelAddress_iBranchID 
		{
			// This getter reads the column that the constructor also registers with the base class
			// through branchIDFieldName.
			get 
			{ 
				return (int)fields[_ETBLDELADDRESS_IBRANCHID]; 
			}
			set
			{
				fields[_ETBLDELADDRESS_IBRANCHID] = value;
			}
		}


		///<summary>
		///Property for _etblDelAddress_dCreatedDate
		///</summary>
		public DateTime _etblDelAddress_dCreatedDate 
		{
			// The created and modified dates have getters only, so this class reads them but never
			// assigns them. DBNull comes back as Defaults.NullDate.
			get 
			{ 
				if(fields[_ETBLDELADDRESS_DCREATEDDATE] is DBNull)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[_ETBLDELADDRESS_DCREATEDDATE]; 
			}
		}


		///<summary>
		///Property for _etblDelAddress_dModifiedDate
		///</summary>
		public DateTime _etblDelAddress_dModifiedDate 
		{
			get 
			{ 
				if(fields[_ETBLDELADDRESS_DMODIFIEDDATE] is DBNull)
					return Defaults.NullDate; 
				else
					return (DateTime)fields[_ETBLDELADDRESS_DMODIFIEDDATE]; 
			}
		}


		///<summary>
		///Property for _etblDelAddress_iCreatedBranchID
		///</summary>
		public int _etblDelAddress_iCreatedBranchID 
		{
			// The created and modified branch and agent ids are read-only here as well and keep
			// the 0 default until a row is read.
			get 
			{ 
				return (int)fields[_ETBLDELADDRESS_ICREATEDBRANCHID]; 
			}
		}


		///<summary>
		///Property for _etblDelAddress_iModifiedBranchID
		///</summary>
		public int _etblDelAddress_iModifiedBranchID 
		{
			get 
			{ 
				return (int)fields[_ETBLDELADDRESS_IMODIFIEDBRANCHID]; 
			}
		}


		///<summary>
		///Property for _etblDelAddress_iCreatedAgentID
		///</summary>
		public int _etblDelAddress_iCreatedAgentID 
		{
			get 
			{ 
				return (int)fields[_ETBLDELADDRESS_ICREATEDAGENTID]; 
			}
		}


		///<summary>
		///Property for _etblDelAddress_iModifiedAgentID
		///</summary>
		public int _etblDelAddress_iModifiedAgentID 
		{
			get 
			{ 
				return (int)fields[_ETBLDELADDRESS_IMODIFIEDAGENTID]; 
			}
		}

		/// <summary>
		/// Deep clones the current DBDelAddress.
		/// </summary>
		public override object Clone()
		{
			//Shallow copy then deep copy of collections
			DBDelAddress copy = MemberwiseClone() as DBDelAddress;
			// MemberwiseClone leaves the copy sharing the original's fieldManager. Assigning a
			// cloned manager stops changes to the copy's fields from showing up in the original.
			copy.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is run on the copy after its fieldManager has been replaced, so the
			// copy works against its own cloned manager.
			copy.mapFieldManager();
			return copy;
		}

	}
}
