/*
 * Maps one row of the _rtblProspect table onto a DBProspect object whose column values live in the
 * field collections inherited from RecordWrapperBase, and builds SQL Server commands from those
 * collections. The constructor declares every column with a default. Get(int) and the static
 * GetRecord turn an IDProspect into a where clause for Get(string), which loads one row through
 * readFields. Insert sends all writable fields and stores the new identity, Update sends only
 * modified fields keyed on IDProspect, and the two Delete overloads remove a row. The static GetID
 * and List query without an instance, and every command joins DatabaseContext.DBTransaction when
 * it is set and uses DatabaseContext.DefaultCommandTimeout; warning 1591, missing XML
 * documentation, is switched off for these public members.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper for _rtblProspect table/view
	/// </summary>
	/// <remarks>
	///	<pre>
	///	This wrapper is generated from the following table definition:
	///			CREATE TABLE [dbo].[_rtblProspect]
	///			(
	///				[IDProspect] [int] IDENTITY(1, 1) NOT NULL ,
	///				[cCompanyName] [varchar] (50) DEFAULT ('') NOT NULL ,
	///				[cTelephone] [varchar] (25) DEFAULT ('') NOT NULL ,
	///				[cFax] [varchar] (25) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddress1] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddress2] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddress3] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddress4] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddress5] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPhysicalAddressPC] [varchar] (15) DEFAULT ('') NOT NULL ,
	///				[cPostalAddress1] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPostalAddress2] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPostalAddress3] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPostalAddress4] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPostalAddress5] [varchar] (40) DEFAULT ('') NOT NULL ,
	///				[cPostalAddressPC] [varchar] (15) DEFAULT ('') NOT NULL ,
	///				[cWebsite] [varchar] (60) DEFAULT ('') NOT NULL ,
	///				[cEmail] [varchar] (60) DEFAULT ('') NOT NULL ,
	///				[bChargeTax] [bit] DEFAULT (0) NOT NULL ,
	///				[iAgentID] [int] DEFAULT (0) NOT NULL ,
	///				[bPublic] [bit] DEFAULT (0) NOT NULL ,
	///				[iRepID] [int] DEFAULT (0) NOT NULL ,
	///				[_rtblProspect_iBranchID] [int] DEFAULT (0) NOT NULL ,
	///				[_rtblProspect_dCreatedDate] [datetime] NOT NULL ,
	///				[_rtblProspect_dModifiedDate] [datetime],
	///				[_rtblProspect_iCreatedBranchID] [int] DEFAULT (0) NOT NULL ,
	///				[_rtblProspect_iModifiedBranchID] [int] DEFAULT (0) NOT NULL ,
	///				[_rtblProspect_iCreatedAgentID] [int] DEFAULT (0) NOT NULL ,
	///				[_rtblProspect_iModifiedAgentID] [int] DEFAULT (0) NOT NULL
	///			)
	///
	///	</pre>
	/// </remarks>
	
	internal class DBProspect:SyreTra.Internal.Database.RecordWrapperBase, SyreTra.Internal.Database.ICacheable
	{
        #region Field declarations
		/// <summary>
		/// Each constant is the exact SQL spelling of the table or a column; the same string is the
		/// key into the field collections and, in Insert, Update and Delete, the column name and
		/// the parameter name after "@", so a constant that differs from the column breaks both
		/// lookup and SQL.
		/// </summary>
		public const string TABLENAME = "_rtblProspect";
        public const string IDPROSPECT = "IDProspect";
        public const string CCOMPANYNAME = "cCompanyName";
        public const string CTELEPHONE = "cTelephone";
        public const string CFAX = "cFax";
        public const string CPHYSICALADDRESS1 = "cPhysicalAddress1";
        public const string CPHYSICALADDRESS2 = "cPhysicalAddress2";
        public const string CPHYSICALADDRESS3 = "cPhysicalAddress3";
        public const string CPHYSICALADDRESS4 = "cPhysicalAddress4";
        public const string CPHYSICALADDRESS5 = "cPhysicalAddress5";
        public const string CPHYSICALADDRESSPC = "cPhysicalAddressPC";
        public const string CPOSTALADDRESS1 = "cPostalAddress1";
        public const string CPOSTALADDRESS2 = "cPostalAddress2";
        public const string CPOSTALADDRESS3 = "cPostalAddress3";
        public const string CPOSTALADDRESS4 = "cPostalAddress4";
        public const string CPOSTALADDRESS5 = "cPostalAddress5";
        public const string CPOSTALADDRESSPC = "cPostalAddressPC";
        public const string CWEBSITE = "cWebsite";
        public const string CEMAIL = "cEmail";
        public const string BCHARGETAX = "bChargeTax";
        public const string IAGENTID = "iAgentID";
        public const string BPUBLIC = "bPublic";
        public const string IREPID = "iRepID";
        /// <summary>
        /// This column's name is also handed to the base class through branchIDFieldName in the
        /// constructor.
        /// </summary>
        public const string _RTBLPROSPECT_IBRANCHID = "_rtblProspect_iBranchID";
        public const string _RTBLPROSPECT_DCREATEDDATE = "_rtblProspect_dCreatedDate";
        public const string _RTBLPROSPECT_DMODIFIEDDATE = "_rtblProspect_dModifiedDate";
        public const string _RTBLPROSPECT_ICREATEDBRANCHID = "_rtblProspect_iCreatedBranchID";
        public const string _RTBLPROSPECT_IMODIFIEDBRANCHID = "_rtblProspect_iModifiedBranchID";
        public const string _RTBLPROSPECT_ICREATEDAGENTID = "_rtblProspect_iCreatedAgentID";
        public const string _RTBLPROSPECT_IMODIFIEDAGENTID = "_rtblProspect_iModifiedAgentID";
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor for _rtblProspect
        /// </summary>
        public DBProspect()
		{
			// Logs only when the shared trace switch is at verbose level.
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Creating Prospect");
			// Declare columns and set default values
			fieldManager.Declare(IDPROSPECT, ((int)0));
			// Each Declare sets the default value and so the runtime type the property getters
			// later cast to; string columns start as "" to match the table's DEFAULT (''), and
			// declaring a different type would make the (string), (int) or (bool) casts in the
			// getters throw InvalidCastException.
			fieldManager.Declare(CCOMPANYNAME, ((string)""));
			fieldManager.Declare(CTELEPHONE, ((string)""));
			fieldManager.Declare(CFAX, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESS1, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESS2, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESS3, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESS4, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESS5, ((string)""));
			fieldManager.Declare(CPHYSICALADDRESSPC, ((string)""));
			fieldManager.Declare(CPOSTALADDRESS1, ((string)""));
			fieldManager.Declare(CPOSTALADDRESS2, ((string)""));
			fieldManager.Declare(CPOSTALADDRESS3, ((string)""));
			fieldManager.Declare(CPOSTALADDRESS4, ((string)""));
			fieldManager.Declare(CPOSTALADDRESS5, ((string)""));
			fieldManager.Declare(CPOSTALADDRESSPC, ((string)""));
			fieldManager.Declare(CWEBSITE, ((string)""));
			fieldManager.Declare(CEMAIL, ((string)""));
			// The bit columns are held as bool, starting false like the table's DEFAULT (0).
			fieldManager.Declare(BCHARGETAX, false);
			fieldManager.Declare(IAGENTID, ((int)0));
			fieldManager.Declare(BPUBLIC, false);
			fieldManager.Declare(IREPID, ((int)0));
			fieldManager.Declare(_RTBLPROSPECT_IBRANCHID, ((int)0));
			// Date columns start at Defaults.NullDate, the marker that Insert and Update replace
			// with DBNull.Value and that the date getters return when the stored value is DBNull.
			fieldManager.Declare(_RTBLPROSPECT_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLPROSPECT_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLPROSPECT_ICREATEDBRANCHID, ((int)0));
			fieldManager.Declare(_RTBLPROSPECT_IMODIFIEDBRANCHID, ((int)0));
			fieldManager.Declare(_RTBLPROSPECT_ICREATEDAGENTID, ((int)0));
			fieldManager.Declare(_RTBLPROSPECT_IMODIFIEDAGENTID, ((int)0));

			// IDProspect is declared a second time with a third argument of true; the IDProspect
			// property and the instance Delete reach this column through readOnlyFields rather
			// than fields.
			fieldManager.Declare(IDPROSPECT, ((int)0), true);

			// table name and writable fields
			tableName = TABLENAME;

			// The branch column name is given to the base class here, after the columns above are
			// declared.
			branchIDFieldName = _RTBLPROSPECT_IBRANCHID;

		}

		
		/// <summary>
		/// Factory that builds a wrapper and loads it at once. 0 is the default the constructor
		/// gives IDProspect, so it is rejected before any query; any other value goes to Get and
		/// throws there when no row matches.
		/// </summary>
		public static DBProspect GetRecord(int iDProspect)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose,"Creating Prospect from PK");
			if(iDProspect==0)
				throw new EvolutionDatabaseException("Cannot instantiate Prospect with iDProspect == 0");
			DBProspect r=new DBProspect();
			r.Get(iDProspect);
			return r;
		}


		/// <summary>
		/// Wraps the id in whitespace as the where clause; for 42 the criteria is "IDProspect = 42"
		/// with newlines and tabs around it, and Get(string) trims it for its not-found message,
		/// "Prospect record with 'IDProspect = 42' was not found."
		/// </summary>
		public override void Get(int iDProspect)
		{
			string s=null;
            s = string.Format("\r\n\t\t\t\tIDProspect = {0} \r\n\t\t\t", iDProspect);
			Get(s);
		}

		/// <summary>
		/// Retreives data from _rtblProspect based on criteria passed
		/// </summary>
		/// <param name="criteria">where clause for SQL query</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblProspect");



			// open connection and fill member variables
			SqlConnection cn=dbConn;
			// The text ends in "where " and the caller's criteria is appended as raw SQL; top 1
			// means that criteria matching several rows loads only the first one the server
			// returns.
			SqlCommand cmd=new SqlCommand("select top 1 * from [_rtblProspect] where ", cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// include criteria in command text
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblProspect record without criteria");
			// The empty check comes first so that a bare "where" with nothing after it is never
			// sent.
			cmd.CommandText +=criteria;

			// SqlCommand accepts a null connection, so the null check can come after the command
			// is built but must come before Open.
			if (cn==null)
				throw new EvolutionDatabaseException("Record (_rtblProspect) cannot be retrieved: database connection has not been initialised.");
			// Opens only a closed connection and leaves it open afterwards, so later commands on
			// the same connection reuse it.
			if(cn.State==ConnectionState.Closed)
				cn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the provider that only one row is wanted, matching the top 1 in the
			// query.
			SqlDataReader r=cmd.ExecuteReader(CommandBehavior.SingleRow);

			// HasRows is tested before Read so the reader can be closed before throwing; without
			// MARS an open reader blocks every other command on the connection.
			if(!r.HasRows)
			{
				r.Close();
				throw new EvolutionDatabaseException("Prospect record with '{0}' was not found.", criteria.Trim());
			}

			// The finally closes the reader even when readFields throws, for the same reason.
			try
			{
				r.Read();
				// readFields, from the base class, copies the current row's columns into the field
				// collections.
				readFields(r);

			}
			finally
			{					
				r.Close();
			}
		}

		#endregion
		#region Static members
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Shortcut with no joins and no order; criteria becomes the filters and must not be
			// null, because Length is read on it.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblProspect");

			// open connection and fill member variables
			SqlConnection cn=dbConn;
			// The alias core lets joins and filters name this table's columns as core.X; where and
			// order by are added only for non-empty strings. With filters "core.iRepID = 3" and
			// order "IDProspect desc" the text becomes "select top 1 IDProspect from
			// [_rtblProspect] core where core.iRepID = 3 order by IDProspect desc".
			SqlCommand cmd=new SqlCommand("select top 1 IDProspect from [_rtblProspect] core " +
				joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn==null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");


			object result=null;
			if(cn.State==ConnectionState.Closed)
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, which is turned into -1; otherwise
			// the int column unboxes straight to int.
			result = cmd.ExecuteScalar();

			if(result == null)
				return -1;

			return (int)result;
		}


		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List with no order by clause.
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblProspect");

			// open connection and fill member variables
			SqlConnection cn=dbConn;
			// Returns whole rows with no top limit, built from joins, filters and order in the
			// same way as GetID; filters and order must not be null.
			SqlCommand cmd=new SqlCommand("select * from [_rtblProspect] core "+joins+ (filters.Length>0? " where "+filters :string.Empty)+ (order.Length>0? " order by "+order :string.Empty),cn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adpt=new SqlDataAdapter();
			DataTable res = new DataTable();
			adpt.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// This path does not open the connection itself: SqlDataAdapter.Fill opens a closed
			// connection for the call and closes it again, and leaves an open one open.
			adpt.Fill(res);

			return res;
		}

		#endregion

		#region Save Actions
		/// <summary>
		/// Persists changes in database
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblProspect");


			// open connction and save values
			SqlConnection cn=dbConn;
			SqlCommand cmd=new SqlCommand("", cn);

			// Column names and parameter names come from two passes over writableFields, so they
			// line up by position; with cCompanyName and cTelephone the text is "insert into
			// [_rtblProspect] (\n\t cCompanyName\n\t,cTelephone\n)\nvalues (\n\t
			// @cCompanyName\n\t,@cTelephone\n)\nselect scope_identity() ".
			StringBuilder sql=new StringBuilder();
			sql.Append("insert into [_rtblProspect] (\n");
			bool first=true;
			foreach(string field in this.writableFields.FieldNames)
			{
				if(first)
					sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + "\n");
				first=false;
			}
			sql.Append(")\nvalues (\n");

			first=true;
			foreach(string field in this.writableFields.FieldNames)
			{
				if(first)
					sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(field + "\n");
				first=false;
			}
			// scope_identity returns the identity created by this insert in this scope, so the
			// batch yields the new IDProspect as its scalar result.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();

			// add parameters for sql insert/update
			foreach(string field in this.writableFields.FieldNames)
			{
				// A date still at Defaults.NullDate is sent as SQL NULL; every other value is
				// passed as-is and AddWithValue infers the SQL type from its runtime type.
				if (fields[field] is DateTime && ((DateTime)fields[field])==Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn == null)
				throw new EvolutionDatabaseException("Record (_rtblProspect) cannot be inserted: database connection has not been initialised.");

			if(cn.State==ConnectionState.Closed)
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity returns a numeric value rather than an int, hence Convert.ToInt32;
			// the new id is written into rawFields directly rather than through a property setter.
			rawFields[IDPROSPECT] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Persists changes in database
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblProspect");
			// With nothing modified the method returns without touching the database and without
			// the zero-rows exception below.
			if(modifiedFields.Count == 0)
				return;


			// open connction and save values
			SqlConnection cn=DatabaseContext.DBConnection;
			SqlCommand cmd=new SqlCommand("", cn);

			StringBuilder sql=new StringBuilder();
			// Only modified columns go into the set list, keyed on IDProspect; with just cEmail
			// changed the text is "update [_rtblProspect] set\n\t cEmail = @cEmail\nwhere
			// IDProspect = @IDProspect\n".
			sql.Append("update [_rtblProspect] set\n");
			bool first=true;
			foreach(string field in this.modifiedFields.FieldNames)
			{
				if(first)
					sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				first=false;
			}

			sql.Append("where ");
				sql.Append("IDProspect = @IDProspect\n");
			cmd.CommandText = sql.ToString();

			// add parameters for sql insert/update
			foreach(string field in this.modifiedFields.FieldNames)
			{
				// Dates at Defaults.NullDate become SQL NULL here too, so the nullable
				// modified-date column can be cleared.
				if (fields[field] is DateTime && ((DateTime)fields[field])==Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
				// The key parameter is taken from fields, the same collection the set values come
				// from.
				cmd.Parameters.AddWithValue("@IDProspect", fields[IDPROSPECT]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (cn==null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(cn.State==ConnectionState.Closed)
				cn.Open();



			// When Defaults.OutputSqlToStream is on, the command is handed to
			// Defaults.AddCommandToStream instead of being run, so the row count check below is
			// skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero affected rows, as when no row has this IDProspect, is reported as an
				// exception rather than ignored.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}



		/// <summary>
		/// Deletes the loaded row by matching every field in readOnlyFields, using their current
		/// values as parameters.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblProspect");
			// open connction and save values
			SqlConnection cn=dbConn;
			SqlCommand cmd=new SqlCommand("", cn);

			StringBuilder sql=new StringBuilder();
			// Conditions are joined with "and"; when IDProspect is the only read-only field the
			// text is "delete from [_rtblProspect] where IDProspect = @IDProspect\n".
			sql.Append("delete from [_rtblProspect] where ");
			bool first=true;
			foreach(string field in this.readOnlyFields.FieldNames)
			{
				if(!first)
					sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first=false;
			}
			cmd.CommandText = sql.ToString();

			// add parameters for sql insert/update
			foreach(string field in this.readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (cn==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(cn.State==ConnectionState.Closed)
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, streaming mode only records the command and skips the zero-rows
			// exception.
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

		/// <summary>
		/// Deletes by id without loading a record; the id is passed as a parameter, not spliced
		/// into the text.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int iDProspect)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblProspect");
			// open connction and save values
			SqlConnection cn=dbConn;
			SqlCommand cmd=new SqlCommand("", cn);
			cmd.CommandText="delete from [_rtblProspect] \r\n\t\t\t\twhere IDProspect = @IDProspect ";
				cmd.Parameters.AddWithValue("@IDProspect", iDProspect);

			if (cn==null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(cn.State==ConnectionState.Closed)
				cn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// An id with no matching row, such as 0, gives zero affected rows and so this
				// exception.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Reads and writes IDProspect through readOnlyFields rather than fields.
		/// </summary>
		public int IDProspect
		{
			get{return (int)readOnlyFields[IDPROSPECT];}
			set{readOnlyFields[IDPROSPECT] = value;}
		}

		/// <summary>
		/// The 50-character limit mirrors varchar(50); longer values throw before anything is
		/// stored, leaving the old value, and null is stored as "" because the column is NOT NULL.
		/// A 51-character name throws, a 50-character one is kept.
		/// </summary>
		public string cCompanyName
		{
			get{return (string)fields[CCOMPANYNAME];}
			set{
				if(value != null && value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCompanyName' in table '_rtblProspect' accepts a maximum character length of 50." );
				if(value == null)
					fields[CCOMPANYNAME] = string.Empty;
				else
					fields[CCOMPANYNAME] = value;}
			}

		/// <summary>
		/// Same pattern as cCompanyName with the 25-character limit of varchar(25).
		/// </summary>
		public string cTelephone
		{
			get{return (string)fields[CTELEPHONE];}
			set{
				if(value != null && value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelephone' in table '_rtblProspect' accepts a maximum character length of 25." );
				if(value == null)
					fields[CTELEPHONE] = string.Empty;
				else
					fields[CTELEPHONE] = value;}
			}

		public string cFax
		{
			get{return (string)fields[CFAX];}
			set{
				if(value != null && value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFax' in table '_rtblProspect' accepts a maximum character length of 25." );
				if(value == null)
					fields[CFAX] = string.Empty;
				else
					fields[CFAX] = value;}
			}

		/// <summary>
		/// The five address lines each follow the cCompanyName pattern with the 40-character limit
		/// of varchar(40).
		/// </summary>
		public string cPhysicalAddress1
		{
			get{return (string)fields[CPHYSICALADDRESS1];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddress1' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPHYSICALADDRESS1] = string.Empty;
				else
					fields[CPHYSICALADDRESS1] = value;}
			}

		public string cPhysicalAddress2
		{
			get{return (string)fields[CPHYSICALADDRESS2];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddress2' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPHYSICALADDRESS2] = string.Empty;
				else
					fields[CPHYSICALADDRESS2] = value;}
			}

		public string cPhysicalAddress3
		{
			get{return (string)fields[CPHYSICALADDRESS3];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddress3' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPHYSICALADDRESS3] = string.Empty;
				else
					fields[CPHYSICALADDRESS3] = value;}
			}

		public string cPhysicalAddress4
		{
			get{return (string)fields[CPHYSICALADDRESS4];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddress4' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPHYSICALADDRESS4] = string.Empty;
				else
					fields[CPHYSICALADDRESS4] = value;}
			}

		public string cPhysicalAddress5
		{
			get{return (string)fields[CPHYSICALADDRESS5];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddress5' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPHYSICALADDRESS5] = string.Empty;
				else
					fields[CPHYSICALADDRESS5] = value;}
			}

		/// <summary>
		/// Postal codes are limited to 15 characters, as varchar(15).
		/// </summary>
		public string cPhysicalAddressPC
		{
			get{return (string)fields[CPHYSICALADDRESSPC];}
			set{
				if(value != null && value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPhysicalAddressPC' in table '_rtblProspect' accepts a maximum character length of 15." );
				if(value == null)
					fields[CPHYSICALADDRESSPC] = string.Empty;
				else
					fields[CPHYSICALADDRESSPC] = value;}
			}

		public string cPostalAddress1
		{
			get{return (string)fields[CPOSTALADDRESS1];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress1' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPOSTALADDRESS1] = string.Empty;
				else
					fields[CPOSTALADDRESS1] = value;}
			}

		public string cPostalAddress2
		{
			get{return (string)fields[CPOSTALADDRESS2];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress2' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPOSTALADDRESS2] = string.Empty;
				else
					fields[CPOSTALADDRESS2] = value;}
			}

		public string cPostalAddress3
		{
			get{return (string)fields[CPOSTALADDRESS3];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress3' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPOSTALADDRESS3] = string.Empty;
				else
					fields[CPOSTALADDRESS3] = value;}
			}

		public string cPostalAddress4
		{
			get{return (string)fields[CPOSTALADDRESS4];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress4' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPOSTALADDRESS4] = string.Empty;
				else
					fields[CPOSTALADDRESS4] = value;}
			}

		public string cPostalAddress5
		{
			get{return (string)fields[CPOSTALADDRESS5];}
			set{
				if(value != null && value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress5' in table '_rtblProspect' accepts a maximum character length of 40." );
				if(value == null)
					fields[CPOSTALADDRESS5] = string.Empty;
				else
					fields[CPOSTALADDRESS5] = value;}
			}

		public string cPostalAddressPC
		{
			get{return (string)fields[CPOSTALADDRESSPC];}
			set{
				if(value != null && value.Length > 15)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddressPC' in table '_rtblProspect' accepts a maximum character length of 15." );
				if(value == null)
					fields[CPOSTALADDRESSPC] = string.Empty;
				else
					fields[CPOSTALADDRESSPC] = value;}
			}

		/// <summary>
		/// The website and email columns allow 60 characters, as varchar(60).
		/// </summary>
		public string cWebsite
		{
			get{return (string)fields[CWEBSITE];}
			set{
				if(value != null && value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWebsite' in table '_rtblProspect' accepts a maximum character length of 60." );
				if(value == null)
					fields[CWEBSITE] = string.Empty;
				else
					fields[CWEBSITE] = value;}
			}

		public string cEmail
		{
			get{return (string)fields[CEMAIL];}
			set{
				if(value != null && value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmail' in table '_rtblProspect' accepts a maximum character length of 60." );
				if(value == null)
					fields[CEMAIL] = string.Empty;
				else
					fields[CEMAIL] = value;}
			}

		/// <summary>
		/// Non-string setters store the value with no checks, since any bool or int fits the
		/// column.
		/// </summary>
		public bool bChargeTax
		{
			get{return (bool)fields[BCHARGETAX];}
			set{fields[BCHARGETAX] = value;}
			}

		public int iAgentID
		{
			get{return (int)fields[IAGENTID];}
			set{fields[IAGENTID] = value;}
			}

		public bool bPublic
		{
			get{return (bool)fields[BPUBLIC];}
			set{fields[BPUBLIC] = value;}
			}

		public int iRepID
		{
			get{return (int)fields[IREPID];}
			set{fields[IREPID] = value;}
			}

		/// <summary>
		/// Settable branch column, the same one named in branchIDFieldName.
		/// </summary>
		public int _rtblProspect_iBranchID
		{
			get{return (int)fields[_RTBLPROSPECT_IBRANCHID];}
			set{fields[_RTBLPROSPECT_IBRANCHID] = value;}
			}

		/// <summary>
		/// The date properties have no setter, so their values come only from a loaded row or the
		/// constructor default; DBNull in the field becomes Defaults.NullDate so callers always get
		/// a DateTime.
		/// </summary>
		public DateTime _rtblProspect_dCreatedDate
		{
			get
			{
				if(fields[_RTBLPROSPECT_DCREATEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLPROSPECT_DCREATEDDATE];
			}
		}

		public DateTime _rtblProspect_dModifiedDate
		{
			get
			{
				if(fields[_RTBLPROSPECT_DMODIFIEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RTBLPROSPECT_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent ids are read-only here as well, defaulting to
		/// 0 until a row is loaded.
		/// </summary>
		public int _rtblProspect_iCreatedBranchID
		{
			get{return (int)fields[_RTBLPROSPECT_ICREATEDBRANCHID];}
		}

		public int _rtblProspect_iModifiedBranchID
		{
			get{return (int)fields[_RTBLPROSPECT_IMODIFIEDBRANCHID];}
		}

		public int _rtblProspect_iCreatedAgentID
		{
			get{return (int)fields[_RTBLPROSPECT_ICREATEDAGENTID];}
		}

		public int _rtblProspect_iModifiedAgentID
		{
			get{return (int)fields[_RTBLPROSPECT_IMODIFIEDAGENTID];}
		}
	#endregion
	#region Clone members
	// This is a shallow clone only. The fieldManager is cloned.

		public override object Clone()
		{
			// MemberwiseClone copies the reference to fieldManager, so the clone gets its own copy
			// of the manager; without it a setter on the clone would change the original's values.
			DBProspect clone = this.MemberwiseClone() as DBProspect;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

			// Make all the field collections point to the new FieldCollectionManager.
			clone.mapFieldManager();

			// The clone keeps the original's IDProspect, so Update or Delete on it act on the same
			// row.
			return clone;
		}



		#endregion
	}

}
