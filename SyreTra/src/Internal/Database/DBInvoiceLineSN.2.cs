/*
 * Maps rows of the _btblInvoiceLineSN table, which ties serial numbers to invoices and invoice
 * lines, onto an object, and offers static lookups, listing and deletion by key. The constructor
 * declares every column with a default in the base class's field manager. Get fills an instance
 * through readFields, the properties read and write the field collections, and Insert, Update and
 * Delete turn those collections into parameterised SQL. Every command runs on the shared
 * connection, opening it if closed, and joins DatabaseContext.DBTransaction when one exists.
 * Update and both Deletes can hand their command to Defaults.AddCommandToStream instead of running
 * it.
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
	/// Each column name is kept as a constant so the constructor, the SQL builders and the
	/// properties all use the same key into the field collections.
	/// </summary>
	internal class DBInvoiceLineSN : RecordWrapperBase, ICacheable
	{
		//## TableName

		public	const string TABLENAME = "_btblInvoiceLineSN";


		//## idInvoiceLineSN
		public	const string IDINVOICELINESN = "idInvoiceLineSN";
		//## iSerialInvoiceID
		public	const string ISERIALINVOICEID = "iSerialInvoiceID";
		//## iSerialInvoiceLineID
		public	const string ISERIALINVOICELINEID = "iSerialInvoiceLineID";
		//## cSerialNumber
		public	const string CSERIALNUMBER = "cSerialNumber";
		//## _btblInvoiceLineSN_iBranchID
		public	const string _BTBLINVOICELINESN_IBRANCHID = "_btblInvoiceLineSN_iBranchID";
		//## _btblInvoiceLineSN_dCreatedDate
		public	const string _BTBLINVOICELINESN_DCREATEDDATE = "_btblInvoiceLineSN_dCreatedDate";
		//## _btblInvoiceLineSN_dModifiedDate
		public	const string _BTBLINVOICELINESN_DMODIFIEDDATE = "_btblInvoiceLineSN_dModifiedDate";
		//## _btblInvoiceLineSN_iCreatedBranchID
		public	const string _BTBLINVOICELINESN_ICREATEDBRANCHID = "_btblInvoiceLineSN_iCreatedBranchID";
		//## _btblInvoiceLineSN_iModifiedBranchID
		public	const string _BTBLINVOICELINESN_IMODIFIEDBRANCHID = "_btblInvoiceLineSN_iModifiedBranchID";
		//## _btblInvoiceLineSN_iCreatedAgentID
		public	const string _BTBLINVOICELINESN_ICREATEDAGENTID = "_btblInvoiceLineSN_iCreatedAgentID";
		//## _btblInvoiceLineSN_iModifiedAgentID
		public	const string _BTBLINVOICELINESN_IMODIFIEDAGENTID = "_btblInvoiceLineSN_iModifiedAgentID";
		//## iDeliveryStatus
		public	const string IDELIVERYSTATUS = "iDeliveryStatus";
		//## iSerialGroupID
		public	const string ISERIALGROUPID = "iSerialGroupID";


		/// <summary>
		/// Creates an empty _btblInvoiceLineSN object.
		/// </summary>
		public DBInvoiceLineSN()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineSN");

			//## Declare the fields with their default values
			fieldManager.Declare(IDINVOICELINESN, 0); 
			// The two serial invoice ids default to a boxed long, not an int, so their properties
			// read them with Convert.ToInt64 while the int properties unbox with a plain cast.
			fieldManager.Declare(ISERIALINVOICEID, 0L); 
			fieldManager.Declare(ISERIALINVOICELINEID, 0L); 
			fieldManager.Declare(CSERIALNUMBER, string.Empty); 
			fieldManager.Declare(_BTBLINVOICELINESN_IBRANCHID, 0); 
			// The date columns start at Defaults.NullDate; Insert and Update send that value as
			// DBNull, and the date getters turn a DBNull back into NullDate.
			fieldManager.Declare(_BTBLINVOICELINESN_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_BTBLINVOICELINESN_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_BTBLINVOICELINESN_ICREATEDBRANCHID, 0); 
			fieldManager.Declare(_BTBLINVOICELINESN_IMODIFIEDBRANCHID, 0); 
			fieldManager.Declare(_BTBLINVOICELINESN_ICREATEDAGENTID, 0); 
			fieldManager.Declare(_BTBLINVOICELINESN_IMODIFIEDAGENTID, 0); 
			fieldManager.Declare(IDELIVERYSTATUS, 0); 
			fieldManager.Declare(ISERIALGROUPID, 0); 

			// The key is declared a second time with the extra true flag; the idInvoiceLineSN
			// property and the instance Delete both reach it through readOnlyFields.
			fieldManager.Declare(IDINVOICELINESN, 0, true);

			// The table and branch column names are handed to the base class here and not used
			// elsewhere in this class.
			this.tableName = DBInvoiceLineSN.TABLENAME;
			this.branchIDFieldName = _BTBLINVOICELINESN_IBRANCHID;
		}


		/// <summary>
		/// Gets a record from the _btblInvoiceLineSN table by the primary key.
		/// </summary>
		public static DBInvoiceLineSN GetRecord(int idInvoiceLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineSN from PK");

			// A key of 0 is rejected before any object is built, so the caller gets this message
			// rather than a not-found error from Get.
			if (idInvoiceLineSN == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate InvoiceLineSN with idInvoiceLineSN == 0");
			}

			DBInvoiceLineSN newBtblInvoiceLineSN = new DBInvoiceLineSN();
			newBtblInvoiceLineSN.Get(idInvoiceLineSN);

			return newBtblInvoiceLineSN;
		}


		/// <summary>
		/// Gets a _btblInvoiceLineSN by primary key.
		/// </summary>
		public override void Get(int idInvoiceLineSN)
		{
			string criteria = null;
			// The key is formatted straight into the where text; for 42 the criteria becomes
			// "idInvoiceLineSN = 42" wrapped in newlines and tabs, which SQL ignores and Get trims
			// for its error message.
			criteria =
				string.Format(
					@"
					idInvoiceLineSN = {0} 
					", 
					idInvoiceLineSN);

			Get(criteria);
		}


		/// <summary>
		/// Gets a _btblInvoiceLineSN based on the supplied criteria.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;
			// The command ends in "where " so the criteria is appended as the whole condition, and
			// only the first matching row is read.
			SqlCommand dbCommand = new SqlCommand(@"select top 1 * from [_btblInvoiceLineSN] where ", dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throws here, before the connection is checked or opened.
			if (String.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _btblInvoiceLineSN record without criteria");
			}

			dbCommand.CommandText += criteria;

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record (_btblInvoiceLineSN) cannot be retrieved: database connection has not been initialised.");
			}

			// An open connection is reused as is; this method never closes it, only the reader.
			if (dbConnection.State == ConnectionState.Closed)
			{
				dbConnection.Open();
			}

			// Attaching the ambient transaction is needed when one is active on this connection,
			// since SqlCommand refuses to run outside it.
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider only one row is wanted, matching the top 1 in the
			// query.
			SqlDataReader reader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// No match closes the reader and throws, so a caller never gets an instance left at
			// its constructor defaults.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("InvoiceLineSN record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even when readFields throws, so the connection
			// is free for the next command.
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}


		/// <summary>
		/// Checks for existence of the record in the database based on the criteria provided.
		/// </summary>
		/// <returns>Returns the primary key value if a matching record is found or -1 if no records matched.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// The single criteria is used as the where filter, with no joins and no order.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Checks for existence of the record in the database based on the criteria provided.
		/// </summary>
		/// <returns>Returns the primary key value if a matching record is found or -1 if no records matched.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;

			// The alias core lets joins and filters name this table's columns; with empty joins
			// and order and filters "cSerialNumber = 'A1'" the text is "select top 1
			// idInvoiceLineSN from [_btblInvoiceLineSN] core  where cSerialNumber = 'A1'". Filters
			// and order must be non-null because their Length is read.
			SqlCommand dbCommand = new SqlCommand("select top 1 idInvoiceLineSN from [_btblInvoiceLineSN] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;

			result = dbCommand.ExecuteScalar();

			// ExecuteScalar gives null when no row matches, which becomes -1; a found key is never
			// -1.
			if (result == null)
			{
				return -1;
			}

			// The cast unboxes the key column's value as an int.
			return (int)result;
		}


		/// <summary>
		/// Gets a list of _btblInvoiceLineSN based on the supplied criteria as a DataTable.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Gets a list of _btblInvoiceLineSN based on the supplied criteria as a DataTable.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;

			// Builds the same core-aliased query as GetID but selects every column of all matching
			// rows.
			SqlCommand dbCommand = new SqlCommand("select * from [_btblInvoiceLineSN] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConnection);
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable resultTable = new DataTable();
			dataAdapter.SelectCommand = dbCommand;
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, so no Open
			// call is needed here.
			dataAdapter.Fill(resultTable);

			return resultTable;
		}


		/// <summary>
		/// Inserts the current record to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConnection);

			StringBuilder sqlCommand = new StringBuilder();
			sqlCommand.Append("insert into [_btblInvoiceLineSN] (\n");
			bool first = true;
			// The column list and the values list walk writableFields in the same order, so the
			// nth column lines up with the nth parameter; for fields A and B the text reads "(\n\t
			// A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)".
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append("\t ");
				}
				else
				{
					sqlCommand.Append("\t,");
				}

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}
			sqlCommand.Append(")\nvalues (\n");

			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append("\t @");
				}
				else
				{
					sqlCommand.Append("\t,@");
				}

				sqlCommand.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity returns the identity created by this insert in this scope, so the
			// same round trip yields the new key.
			sqlCommand.Append(")\nselect scope_identity() ");

			dbCommand.CommandText = sqlCommand.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// NullDate marks an unset date, so it is written as a database NULL instead of
				// that date value.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record (_btblInvoiceLineSN) cannot be inserted: database connection has not been initialised.");
			}
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so it is converted before being stored as
			// the record's key in rawFields.
			this.rawFields[IDINVOICELINESN] = Convert.ToInt32(dbCommand.ExecuteScalar());
		}


		/// <summary>
		/// Updates the current record to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLineSN");

			// With no modified fields there is nothing to send and no query is run.
			if (modifiedFields.Count == 0)
				return;

			SqlConnection dbConnection = DatabaseContext.DBConnection;
			SqlCommand dbCommand = new SqlCommand("", dbConnection);

			StringBuilder sqlCommand = new StringBuilder();
			sqlCommand.Append("update [_btblInvoiceLineSN] set\n");
			bool first = true;
			// Only modified fields go into the set list, each as "name = @name", so untouched
			// columns keep their stored values.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append("\t ");
				}
				else
				{
					sqlCommand.Append("\t,");
				}

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sqlCommand.Append("where ");
			sqlCommand.Append("idInvoiceLineSN = @idInvoiceLineSN\n");

			dbCommand.CommandText = sqlCommand.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
					dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key parameter comes from the current field value, so the row updated is the one
			// this instance was loaded or inserted as.
			dbCommand.Parameters.AddWithValue("@idInvoiceLineSN", fields[IDINVOICELINESN]);
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();

			// In stream mode the built command is handed to Defaults.AddCommandToStream and
			// returns without touching the database or the row-count check.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			// Zero affected rows means no row with this key exists, which is reported as an
			// exception rather than ignored.
			if (dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Deletes the record from the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;
			SqlCommand dbCommand = new SqlCommand(string.Empty, dbConnection);

			StringBuilder sqlCommand = new StringBuilder();
			sqlCommand.Append("delete from [_btblInvoiceLineSN] where ");
			bool first = true;
			// The where clause matches every field in readOnlyFields, joined with and; with only
			// the key it reads "delete from [_btblInvoiceLineSN] where idInvoiceLineSN =
			// @idInvoiceLineSN".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sqlCommand.Append("\n\t and ");
				}

				sqlCommand.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			dbCommand.CommandText = sqlCommand.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Stream mode hands the delete to Defaults.AddCommandToStream and skips both execution
			// and the zero-rows check.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			// A delete that affects no rows throws, so deleting an already-removed record is
			// reported.
			if (dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <summary>
		/// Deletes a row in the _btblInvoiceLineSN table by the primary key.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idInvoiceLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineSN");

			SqlConnection dbConnection = dbConn;
			SqlCommand dbCommand = new SqlCommand("", dbConnection);

			dbCommand.CommandText = @"delete from [_btblInvoiceLineSN] 
				where idInvoiceLineSN = @idInvoiceLineSN ";
			// Unlike GetRecord, this does not reject a key of 0; such a key matches no row and
			// ends in the no-records exception below.
			dbCommand.Parameters.AddWithValue("@idInvoiceLineSN", idInvoiceLineSN);

			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(dbCommand);
				return;
			}

			if (dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		//## Properties
		public int idInvoiceLineSN
		{
			// The key is read from readOnlyFields, the same collection the instance Delete uses
			// for its where clause.
			get { return (int)readOnlyFields[IDINVOICELINESN]; }
			set { readOnlyFields[IDINVOICELINESN] = value; }
		}

		public long iSerialInvoiceID
		{
			// Convert.ToInt64 accepts the declared long default and any other numeric value held
			// for this column.
			get { return Convert.ToInt64(fields[ISERIALINVOICEID]); }
			set { fields[ISERIALINVOICEID] = value; }
		}

		public long iSerialInvoiceLineID
		{
			get { return Convert.ToInt64(fields[ISERIALINVOICELINEID]); }
			set { fields[ISERIALINVOICELINEID] = value; }
		}

		public string cSerialNumber
		{
			get { return (string)fields[CSERIALNUMBER]; }
			set { 
				// A null serial number is stored as an empty string, and more than 50 characters
				// throws, so a value set here always fits the column.
				if (value == null)
				{
					fields[CSERIALNUMBER] = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSerialNumber' in table '_btblInvoiceLineSN' accepts a maximum character length of 50.");
				}
				else
				{
					fields[CSERIALNUMBER] = value; 
				}
			}
		}

		public int _btblInvoiceLineSN_iBranchID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IBRANCHID]; }
			set { fields[_BTBLINVOICELINESN_IBRANCHID] = value; }
		}

		public DateTime _btblInvoiceLineSN_dCreatedDate
		{
			get { 
				// A database NULL read into the field is returned as Defaults.NullDate, the same
				// marker Insert and Update turn back into NULL.
				if (fields[_BTBLINVOICELINESN_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLINVOICELINESN_DCREATEDDATE]; }
		}

		public DateTime _btblInvoiceLineSN_dModifiedDate
		{
			get { 
				if (fields[_BTBLINVOICELINESN_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLINVOICELINESN_DMODIFIEDDATE]; }
		}

		public int _btblInvoiceLineSN_iCreatedBranchID
		{
			// The created and modified branch and agent ids have getters only, so they can only
			// change through a load from the database.
			get { return (int)fields[_BTBLINVOICELINESN_ICREATEDBRANCHID]; }
		}

		public int _btblInvoiceLineSN_iModifiedBranchID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IMODIFIEDBRANCHID]; }
		}

		public int _btblInvoiceLineSN_iCreatedAgentID
		{
			get { return (int)fields[_BTBLINVOICELINESN_ICREATEDAGENTID]; }
		}

		public int _btblInvoiceLineSN_iModifiedAgentID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IMODIFIEDAGENTID]; }
		}

		public int iDeliveryStatus
		{
			get { return (int)fields[IDELIVERYSTATUS]; }
			set { fields[IDELIVERYSTATUS] = value; }
		}

		public int iSerialGroupID
		{
			get { return (int)fields[ISERIALGROUPID]; }
			set { fields[ISERIALGROUPID] = value; }
		}


		public override object Clone()
		{
			// MemberwiseClone copies only references, so the field manager is cloned separately
			// and mapFieldManager is then called on the copy, keeping edits to the clone off the
			// original's field store.
			DBInvoiceLineSN newObject = (DBInvoiceLineSN)this.MemberwiseClone();
			newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			newObject.mapFieldManager();
			return newObject;
		}
	}
}
