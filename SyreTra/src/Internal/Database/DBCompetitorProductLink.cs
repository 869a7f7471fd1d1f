/*
 * Maps one row of the _rtblCompetitorProductLink table onto a record object whose column values
 * live in field collections inherited from RecordWrapperBase, and runs the select, insert, update
 * and delete SQL for that table. The constructor declares every column with a typed default. Get
 * or GetRecord then fills the fields from a single row, Insert writes the writable columns and
 * stores the new key, Update writes only changed columns, and Delete removes the row. Commands run
 * on the shared connection, opening it when it is closed, and join DatabaseContext.DBTransaction
 * when one is set. Defaults.NullDate on the object side corresponds to SQL NULL for date columns.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	#region CompetitorProductLink DBEntity class
	/// <summary>
	/// An object representation of the _rtblCompetitorProductLink table in the Evolution database.
	/// </summary>
	internal class DBCompetitorProductLink : RecordWrapperBase, ICacheable
	{
		#region Constants

		/// <summary>
		/// Assigned to the base class's tableName in the constructor, while the SQL text below
		/// spells the table name out directly, so renaming the table means changing both places.
		/// </summary>
		public const string TABLENAME = "_rtblCompetitorProductLink";

		// COLUMN NAME constants

		public const string IDCOMPETITORPRODUCTLINK = "idCompetitorProductLink";
		public const string ICOMPETITORID = "iCompetitorID";
		public const string ICOMPETITORPRODUCTID = "iCompetitorProductID";
		public const string FPRODUCTPRICE = "fProductPrice";
		public const string DDTPRICEUPDATED = "dDtPriceUpdated";
		/// <summary>
		/// Besides being an ordinary column, this name is handed to the base class as
		/// branchIDFieldName in the constructor.
		/// </summary>
		public const string _RTBLCOMPETITORPRODUCTLINK_IBRANCHID = "_rtblCompetitorProductLink_iBranchID";
		/// <summary>
		/// These audit columns are exposed below through getter-only properties, so callers can
		/// read them but cannot set them through this class.
		/// </summary>
		public const string _RTBLCOMPETITORPRODUCTLINK_DCREATEDDATE = "_rtblCompetitorProductLink_dCreatedDate";
		public const string _RTBLCOMPETITORPRODUCTLINK_DMODIFIEDDATE = "_rtblCompetitorProductLink_dModifiedDate";
		public const string _RTBLCOMPETITORPRODUCTLINK_ICREATEDBRANCHID = "_rtblCompetitorProductLink_iCreatedBranchID";
		public const string _RTBLCOMPETITORPRODUCTLINK_IMODIFIEDBRANCHID = "_rtblCompetitorProductLink_iModifiedBranchID";
		public const string _RTBLCOMPETITORPRODUCTLINK_ICREATEDAGENTID = "_rtblCompetitorProductLink_iCreatedAgentID";
		public const string _RTBLCOMPETITORPRODUCTLINK_IMODIFIEDAGENTID = "_rtblCompetitorProductLink_iModifiedAgentID";
		#endregion


		#region Constructors

		public DBCompetitorProductLink()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProductLink");

			// The default passed to Declare fixes the boxed type each getter later unboxes; for
			// example, price is declared with 0d because the (double) cast in fProductPrice would
			// throw InvalidCastException on a boxed int 0.
			fieldManager.Declare(IDCOMPETITORPRODUCTLINK, 0);
			fieldManager.Declare(ICOMPETITORID, 0);
			fieldManager.Declare(ICOMPETITORPRODUCTID, 0);
			fieldManager.Declare(FPRODUCTPRICE, 0d);
			// Dates start at Defaults.NullDate, which Insert and Update send to the database as
			// DBNull.
			fieldManager.Declare(DDTPRICEUPDATED, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCOMPETITORPRODUCTLINK_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument of true; the key property
			// and Delete reach it through readOnlyFields rather than fields.
			fieldManager.Declare(IDCOMPETITORPRODUCTLINK, 0, true);
			this.tableName = TABLENAME;
			this.branchIDFieldName = _RTBLCOMPETITORPRODUCTLINK_IBRANCHID;
		}
		#endregion

		#region Static methods

		/// <summary>
		/// Get a CompetitorProductLink record object from an ID.
		/// </summary>
		public static DBCompetitorProductLink GetRecord(int idCompetitorProductLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CompetitorProductLink from PK");
			// Zero is the key's declared default, which a record holds before it has been
			// inserted, so it is refused here instead of being sent as a lookup.
			if (idCompetitorProductLink == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate CompetitorProductLink with idCompetitorProductLink == 0");
			}

			DBCompetitorProductLink r = new DBCompetitorProductLink();
			// Get(int) turns the id into a criteria string and then does the single-row read,
			// throwing if no row matches.
			r.Get(idCompetitorProductLink);
			return r;
		}
		#endregion

		#region Get methods

		/// <summary>
		/// Populates the object with a record from the database according to the ID.
		/// </summary>
		public override void Get (int idCompetitorProductLink)
		{
			string criteria = null;

			// Use PK
			criteria = $@"
				idCompetitorProductLink = {idCompetitorProductLink} 
			";

			// Get record
			Get(criteria);
		}

		/// <summary>
		/// Populates the object with a record from the database according to the where criteria provided.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblCompetitorProductLink");

			// create the command object
			SqlConnection conn = dbConn;
			// The command text already ends in "where ", so criteria must be a bare condition
			// without that keyword.
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblCompetitorProductLink] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria is rejected before the connection is touched, because
			// appending nothing would leave an incomplete "where" clause.
			if( criteria == null || criteria == string.Empty)
			{
				throw new EvolutionException("Cannot retrieve _rtblCompetitorProductLink record without criteria");
			}

			cmd.CommandText += criteria;

			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblCompetitorProductLink) cannot be retrieved: database connection has not been initialised.");
			}
			// A closed connection is opened here and left open afterwards; nothing in this class
			// closes it.
			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// execute reader
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// A missing row is reported as an exception carrying the trimmed criteria, not as an
			// object left with default values; the reader is closed first so the connection stays
			// usable.
			if(dr.HasRows == false)
			{
				dr.Close();
				throw new EvolutionDatabaseException("CompetitorProductLink record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even if readFields throws, since an open reader
			// would block further commands on the same connection.
			try
			{
				// move to the first row
				dr.Read();		

				// readFields copies the current row's column values into this object's field
				// collections.
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}

		#endregion

		#region GetID methods

		/// <summary>
		/// Gets the ID of a database record given an where clause.
		/// </summary>
		/// <returns>-1 when no matching record is found.</returns>
		[DebuggerStepThrough]
		public static int GetID( string criteria)
		{
			// Shorthand for a lookup with no joins and no ordering.
			return GetID( string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the ID of a database record given joins,
		///  where clause deliminated by the word "where", and orderby clause delimited 
		///  by the words "order by".
		/// </summary>
		/// <returns>-1 when no matching record is found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblCompetitorProductLink");

			// create the command object
			SqlConnection conn = dbConn;
			// The table is aliased "core" so that joins and filters can qualify its columns, and
			// the where and order by keywords are added here; for example, filters "iCompetitorID
			// = 5" and order "dDtPriceUpdated desc" produce "... core  where iCompetitorID = 5
			// order by dDtPriceUpdated desc". Filters and order must not be null because their
			// Length is read.
			SqlCommand cmd = new SqlCommand("select top 1 idCompetitorProductLink from [_rtblCompetitorProductLink] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			// get returned scalar and cast to int
			object returnValue = null;

			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// ExecuteScalar returns null when the query produces no rows, which is turned into -1
			// below.
			returnValue = cmd.ExecuteScalar();

			if(returnValue == null)
			{
				return -1;
			}

			// A direct unboxing cast, so it works only while the key column comes back as an int.
			return (int) returnValue;
		}
		#endregion

		#region List methods

		/// <summary>
		/// Lists child records via a DataTable
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists child records via a DataTable
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblCompetitorProductLink");

			// create the command object
			SqlConnection conn = dbConn;
			// Builds the same joins, filters and ordering as GetID but selects every column and
			// returns all matching rows.
			SqlCommand cmd = new SqlCommand("select * from [_rtblCompetitorProductLink] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();

			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
			da.Fill(dt);
			return dt;

		}
		#endregion

		#region Insert methods

		/// <summary>
		/// Inserts a new _rtblCompetitorProductLink record based on this object's properties.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblCompetitorProductLink");

			// create the command object
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sb = new StringBuilder();

			// add SQL
			sb.Append("insert into [_rtblCompetitorProductLink] (\n");

			bool first = true;;
			// The first column is prefixed with a space and later ones with a comma; for fields a
			// and b this gives "\t a\n\t,b\n".
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(fieldName + "\n");
				first = false;
			}

			sb.Append(")\nvalues (\n");

			// add field list
			first = true;
			// Iterates the same collection as the column list, so the parameters line up with
			// their columns by position.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}

				sb.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity returns the identity value generated by this insert, which
			// ExecuteScalar reads back.
			sb.Append(")\n" + "select scope_identity() "); // fetch primary key.

			cmd.CommandText = sb.ToString();

			// add parameters
			foreach (string fieldName in writableFields.FieldNames)
			{
				// Date fields holding Defaults.NullDate are sent as DBNull; every other value is
				// passed as it stands.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// execute the command
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblCompetitorProductLink) cannot be inserted: database connection has not been initialised.");
			}
			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity comes back as a decimal, so Convert.ToInt32 is needed rather than a
			// cast; the new key is written into rawFields.
			rawFields[IDCOMPETITORPRODUCTLINK] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update methods

		/// <summary>
		/// Updates a _rtblCompetitorProductLink record based on the values of this object.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblCompetitorProductLink");

			// When nothing has changed, no SQL is built or run and no exception is raised.
			if (modifiedFields.Count == 0) return;
			// create the command object
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sb = new StringBuilder();

			// add SQL
			sb.Append("update [_rtblCompetitorProductLink] set\n");
			bool first = true;
			// Only modified columns appear in the SET list; if only the price changed, the text
			// becomes "update ... set\n\t fProductPrice = @fProductPrice\nwhere
			// idCompetitorProductLink = @idCompetitorProductLink".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}

				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("idCompetitorProductLink = @idCompetitorProductLink\n");
			cmd.CommandText = sb.ToString();

			// add parameters
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter is added after the modified fields and takes its value from the
			// fields collection.
			cmd.Parameters.AddWithValue("@idCompetitorProductLink", fields[IDCOMPETITORPRODUCTLINK]);
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// execute the command
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// In stream mode the command is handed to Defaults.AddCommandToStream and never
			// executed, so the rows-affected check below is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			// Zero affected rows means no row carried this key, which is treated as an error.
			if(cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.")
					;
			}
		}
		#endregion

		#region Delete methods

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProductLink");

			// create the command object
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			StringBuilder sb = new StringBuilder();

			// add SQL
			sb.Append("delete from [_rtblCompetitorProductLink] where ");

			bool first = true;
			// Every name in readOnlyFields becomes an equality joined by "and"; when that set
			// holds only the key, the text is "delete from ... where idCompetitorProductLink =
			// @idCompetitorProductLink".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sb.Append("\n\t and ");
				}

				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			cmd.CommandText = sb.ToString();

			// add parameters
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, these parameter values are not checked for
				// Defaults.NullDate.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// execute the command
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode queues the command instead of running it, and it returns
			// before any rows are counted.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if(cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.")
					;
			}
		}

		[DebuggerStepThrough]
		public static void Delete(int idCompetitorProductLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblCompetitorProductLink");


			// create the command object
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
			cmd.CommandText = @"delete from [_rtblCompetitorProductLink] 
				where idCompetitorProductLink = @idCompetitorProductLink ";

			// add parameters
			cmd.Parameters.AddWithValue("@idCompetitorProductLink", idCompetitorProductLink);

			// execute the command
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if(conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if(cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// The key is read and written through readOnlyFields, while the other properties use
		/// fields.
		/// </summary>
		public int idCompetitorProductLink
		{
			get
			{
				return (int) readOnlyFields[IDCOMPETITORPRODUCTLINK];
			}
			set
			{
				readOnlyFields[IDCOMPETITORPRODUCTLINK] = value;
			}
		}

		public int iCompetitorID
		{
			get
			{
				return (int) fields[ICOMPETITORID];
			}
			set
			{
				fields[ICOMPETITORID] = value;
			}
		}

		public int iCompetitorProductID
		{
			get
			{
				return (int) fields[ICOMPETITORPRODUCTID];
			}
			set
			{
				fields[ICOMPETITORPRODUCTID] = value;
			}
		}

		public double fProductPrice
		{
			get
			{
				return (double) fields[FPRODUCTPRICE];
			}
			set
			{
				fields[FPRODUCTPRICE] = value;
			}
		}

		/// <summary>
		/// A DBNull value read from the database is reported as Defaults.NullDate; the setter
		/// stores whatever DateTime it is given.
		/// </summary>
		public DateTime dDtPriceUpdated
		{
			get
			{
				if(fields[DDTPRICEUPDATED] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime) fields[DDTPRICEUPDATED];
			}
			set
			{
				fields[DDTPRICEUPDATED] = value;
			}
		}

		public int _rtblCompetitorProductLink_iBranchID
		{
			get
			{
				return (int) fields[_RTBLCOMPETITORPRODUCTLINK_IBRANCHID];
			}
			set
			{
				fields[_RTBLCOMPETITORPRODUCTLINK_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// The created and modified audit values have getters only, so they can be read from a
		/// loaded row but not set through this class.
		/// </summary>
		public DateTime _rtblCompetitorProductLink_dCreatedDate
		{
			get
			{
				if(fields[_RTBLCOMPETITORPRODUCTLINK_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime) fields[_RTBLCOMPETITORPRODUCTLINK_DCREATEDDATE];
			}
		}

		public DateTime _rtblCompetitorProductLink_dModifiedDate
		{
			get
			{
				if(fields[_RTBLCOMPETITORPRODUCTLINK_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime) fields[_RTBLCOMPETITORPRODUCTLINK_DMODIFIEDDATE];
			}
		}

		public int _rtblCompetitorProductLink_iCreatedBranchID
		{
			get
			{
				return (int) fields[_RTBLCOMPETITORPRODUCTLINK_ICREATEDBRANCHID];
			}
		}

		public int _rtblCompetitorProductLink_iModifiedBranchID
		{
			get
			{
				return (int) fields[_RTBLCOMPETITORPRODUCTLINK_IMODIFIEDBRANCHID];
			}
		}

		public int _rtblCompetitorProductLink_iCreatedAgentID
		{
			get
			{
				return (int) fields[_RTBLCOMPETITORPRODUCTLINK_ICREATEDAGENTID];
			}
		}

		public int _rtblCompetitorProductLink_iModifiedAgentID
		{
			get
			{
				return (int) fields[_RTBLCOMPETITORPRODUCTLINK_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region Other methods

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so the copy is given its own cloned
		/// manager and then mapFieldManager is called on it; without this step both objects would
		/// share one FieldCollectionManager.
		/// </summary>
		public override object Clone()
		{
			DBCompetitorProductLink tmp = (this.MemberwiseClone() as DBCompetitorProductLink);
			tmp.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			tmp.mapFieldManager();
			return tmp;
		}
		#endregion
	}
	#endregion
}
