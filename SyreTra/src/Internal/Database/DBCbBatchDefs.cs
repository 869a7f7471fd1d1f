/*
 * Maps one row of the _btblCbBatchDefs table onto a record object whose column values are held in
 * field collections inherited from RecordWrapperBase. The constructor declares every column with a
 * default value. GetRecord or Get then loads a single row by id or by a raw where-clause, and
 * Insert writes the writable fields back as a new row and stores the generated identity. GetID
 * returns only the id of the first matching row without building a record. Each database call uses
 * the shared connection, opens it if it is closed, enlists the current DatabaseContext transaction
 * when one exists, and applies the default command timeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{		
	# region CbBatchDefs

	/// <summary>
	/// This class is responsible for managing the database record associated with instances of the CbBatchDefs class.
	/// </summary>
    internal class DBCbBatchDefs : RecordWrapperBase, ICacheable
	{
	
		# region Field names

		/// <summary>
		/// Column names of the table, used as keys into the field collections and as SQL
		/// identifiers; the audit columns carry the table name as a prefix, so their keys differ
		/// from the bare column names.
		/// </summary>
		public const string TABLENAME = "_btblCbBatchDefs";
		public const string IDBATCHDEFS = "idBatchDefs";
		public const string BAUTONUMBERS = "bAutoNumbers";
		public const string IPADLENGTH = "iPadLength";
		public const string CPREFIX = "cPrefix";
		public const string IINPUTTAXID = "iInputTaxID";
		public const string IINPUTTAXACCID = "iInputTaxAccID";
		public const string IOUTPUTTAXID = "iOutputTaxID";
		public const string IOUTPUTTAXACCID = "iOutputTaxAccID";
		public const string ITRCODEID = "iTrCodeID";
		public const string IGLBANKACCID = "iGLBankAccID";
		public const string IGLARACCID = "iGLARAccID";
		public const string IGLAPACCID = "iGLAPAccID";
		public const string IARDISCTRCODEID = "iARDiscTrCodeID";
		public const string IAPDISCTRCODEID = "iAPDiscTrCodeID";
		public const string BBATCHREFAUTONUMBERS = "bBatchRefAutoNumbers";
		public const string IBATCHREFPADLENGTH = "iBatchRefPadLength";
		public const string CBATCHREFPREFIX = "cBatchRefPrefix";
		public const string INEXTBATCHREFNO = "iNextBatchRefNo";
		public const string BFORCEBATCHREFNO = "bForceBatchRefNo";
		public const string ICURRENCYID = "iCurrencyID";
		public const string BFORCEPROJECT = "bForceProject";
		public const string BFORCEREP = "bForceRep";
		public const string IEFTSLAYOUTID = "iEFTSLayoutID";
		public const string CEFTSPATHOUTFILE = "cEFTSPathOutFile";
		public const string XBANKACCATTRIBUTE = "xBankAccAttribute";
		public const string XARACCATTRIBUTE = "xARAccAttribute";
		public const string XAPACCATTRIBUTE = "xAPAccAttribute";
		public const string XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";
		public const string XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";
		public const string _BTBLCBBATCHDEFS_IBRANCHID = "_btblCbBatchDefs_iBranchID";
		public const string _BTBLCBBATCHDEFS_DCREATEDDATE = "_btblCbBatchDefs_dCreatedDate";
		public const string _BTBLCBBATCHDEFS_DMODIFIEDDATE = "_btblCbBatchDefs_dModifiedDate";
		public const string _BTBLCBBATCHDEFS_ICREATEDBRANCHID = "_btblCbBatchDefs_iCreatedBranchID";
		public const string _BTBLCBBATCHDEFS_IMODIFIEDBRANCHID = "_btblCbBatchDefs_iModifiedBranchID";
		public const string _BTBLCBBATCHDEFS_ICREATEDAGENTID = "_btblCbBatchDefs_iCreatedAgentID";
		public const string _BTBLCBBATCHDEFS_IMODIFIEDAGENTID = "_btblCbBatchDefs_iModifiedAgentID";

		# endregion 

		# region Constructors

		/// <summary>
		/// Declares each column with its unloaded default: 0 for ints, false for flags,
		/// String.Empty for text, null for the x attribute columns, and Defaults.NullDate for
		/// dates, so the typed getters can cast before any row is read.
		/// </summary>
		public DBCbBatchDefs()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatchDefs");

			this.fieldManager.Declare(IDBATCHDEFS, 0);
			this.fieldManager.Declare(BAUTONUMBERS, false);
			this.fieldManager.Declare(IPADLENGTH, 0);
			this.fieldManager.Declare(CPREFIX, String.Empty);
			this.fieldManager.Declare(IINPUTTAXID, 0);
			this.fieldManager.Declare(IINPUTTAXACCID, 0);
			this.fieldManager.Declare(IOUTPUTTAXID, 0);
			this.fieldManager.Declare(IOUTPUTTAXACCID, 0);
			this.fieldManager.Declare(ITRCODEID, 0);
			this.fieldManager.Declare(IGLBANKACCID, 0);
			this.fieldManager.Declare(IGLARACCID, 0);
			this.fieldManager.Declare(IGLAPACCID, 0);
			this.fieldManager.Declare(IARDISCTRCODEID, 0);
			this.fieldManager.Declare(IAPDISCTRCODEID, 0);
			this.fieldManager.Declare(BBATCHREFAUTONUMBERS, false);
			this.fieldManager.Declare(IBATCHREFPADLENGTH, 0);
			this.fieldManager.Declare(CBATCHREFPREFIX, String.Empty);
			this.fieldManager.Declare(INEXTBATCHREFNO, 0);
			this.fieldManager.Declare(BFORCEBATCHREFNO, false);
			this.fieldManager.Declare(ICURRENCYID, 0);
			this.fieldManager.Declare(BFORCEPROJECT, false);
			this.fieldManager.Declare(BFORCEREP, false);
			this.fieldManager.Declare(IEFTSLAYOUTID, 0);
			this.fieldManager.Declare(CEFTSPATHOUTFILE, String.Empty);
			this.fieldManager.Declare(XBANKACCATTRIBUTE, null);
			this.fieldManager.Declare(XARACCATTRIBUTE, null);
			this.fieldManager.Declare(XAPACCATTRIBUTE, null);
			this.fieldManager.Declare(XINPUTTAXACCATTRIBUTE, null);
			this.fieldManager.Declare(XOUTPUTTAXACCATTRIBUTE, null);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_IBRANCHID, 0);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_BTBLCBBATCHDEFS_IMODIFIEDAGENTID, 0);
			// The id is declared a second time with an extra true argument; the idBatchDefs
			// property reads and writes it through readOnlyFields rather than fields.
			this.fieldManager.Declare(IDBATCHDEFS, 0, true);
			
			// Gives the base class the table name and the name of the branch column for this
			// record type.
			this.tableName = TABLENAME; 
			this.branchIDFieldName = _BTBLCBBATCHDEFS_IBRANCHID;
			
		}
		
		# endregion 
		
		# region Static creator 
	
		/// <summary>
		/// Builds a record and loads it by primary key; it throws at once for id 0, and Get throws
		/// if no row has that id, so a returned object always holds a loaded row.
		/// </summary>
		public static DBCbBatchDefs GetRecord(int idBatchDefs)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatchDefs from PK");
	
			if (idBatchDefs == 0)
				{
					throw new	EvolutionDatabaseException("Cannot instantiate CbBatchDefs with idBatchDefs == 0");
				}
			
			DBCbBatchDefs obj = new DBCbBatchDefs();
			obj.Get(idBatchDefs);
			return(obj);
		}
		
		# endregion 
		 
		# region Data retrieval methods 
		/// <summary>
		/// Turns the key into a where-clause and passes it to Get(string); for id 5 the clause is
		/// "idBatchDefs = 5" wrapped in whitespace, which the "where " prefix tolerates.
		/// </summary>
		public override void Get(int idBatchDefs)
		{
			string filter = null;
			
			filter = String.Format(@"
				idBatchDefs = {0} 
			", idBatchDefs);
			Get(filter);
		}
		
		/// <summary>
		/// Loads the first row matching a raw SQL condition and copies its columns into the field
		/// collections via readFields; it throws on empty criteria, a missing connection, or no
		/// match.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCbBatchDefs");
			SqlConnection conn = dbConn;
			
			// The text ends with "where ", so the criteria appended below must be a complete SQL
			// condition; with "top 1" and no order by, any one of several matching rows may be
			// returned.
			SqlCommand cmd = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty condition would leave the statement ending in "where " and fail in SQL, so
			// it is rejected here with a clearer message.
			if (String.IsNullOrEmpty(criteria))
			{ 
				throw new EvolutionException("Cannot retrieve _btblCbBatchDefs record without criteria");
			}

			cmd.CommandText += criteria;

			if(conn == null)
			{
			throw new EvolutionDatabaseException("Record (_btblCbBatchDefs) cannot be retrieved: database connection has not been initialised.");
			}
			
			// The connection is opened only when it is Closed, and it is not closed again by this
			// method.
			if (conn.State == ConnectionState.Closed)
			{ 
				conn.Open();
			}
			
			//
			// Inject the current transaction into the sql command
			//
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			// Joining the command to the ambient transaction is required when the connection has a
			// pending local transaction; SingleRow matches the "top 1" in the query.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the shared connection is not left with an
			// open reader.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("CbBatchDefs record with '{0}' was not found.", criteria.Trim());
			} 
				
			try
			{
				// Read moves to the single row; the finally block closes the reader even when
				// readFields throws.
				dr.Read(); 
				readFields(dr);
			}
			finally
			{
				dr.Close(); 
			}
		}
	
		/// <summary>
		/// Shorthand for GetID with no joins and no ordering, only a filter.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}
	
		/// <summary>
		/// Returns the id of the first row matching optional joins, filters and ordering, or -1
		/// when nothing matches. The table is aliased core so joins and filters can refer to it.
		/// For example, with no joins, filters "cPrefix = 'A'" and an empty order, the text is
		/// "select top 1 idBatchDefs from [_btblCbBatchDefs] core  where cPrefix = 'A'".
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCbBatchDefs");
			SqlConnection conn = dbConn;
	
			// The where and order by keywords are added only when their parts are non-empty, so an
			// empty filters string selects from the whole table.
			SqlCommand cmd = new SqlCommand( 
				"select top 1 idBatchDefs from [" + TABLENAME + "] core " + 
				joins + 
				(filters.Length > 0 ? " where " + filters : String.Empty) +
				(order.Length > 0 ? " order by " + order : String.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
			{
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			
			object result = null;
			
			if (conn.State == ConnectionState.Closed)
			{ 
				conn.Open();
			}
			
			//
			// Inject the current transaction into the sql command
			//
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			 result = cmd.ExecuteScalar();
			 
			// ExecuteScalar yields null when the query returns no rows, which is reported as -1
			// rather than as an exception.
			if (result == null)
			{
				return -1;
			}
			return (int)result;

		}		
		# endregion 
		# region Data update methods
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCbBatchDefs");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder insert = new StringBuilder();

			insert.Append("insert into [" + TABLENAME + "] (\n");
			bool first = true; 
			// The first entry gets no leading comma; each later one is prefixed with ",".
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
				{
					insert.Append("\t ");
				}
				else
				{
					insert.Append("\t,");
				}
				insert.Append(field + "\n");
				first = false;
			}
			insert.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{ 
				if (first)
				{
					insert.Append("\t @");
				}
				else
				{
					insert.Append("\t,@");
				}

				insert.Append(field + "\n");
				first = false;
			}
			// The trailing select returns the identity generated by this insert within the current
			// scope, which ExecuteScalar reads below.
			insert.Append(")\nselect scope_identity() ");
			cmd.CommandText = insert.ToString();
			
			foreach (string field in writableFields.FieldNames)
			{ 
				// A DateTime equal to Defaults.NullDate marks an unset date and is sent as SQL
				// NULL; any other value is passed as it is.
				if ((fields[field] is DateTime) && ((DateTime)fields[field] == Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + field, DBNull.Value); 
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]); 
				}
			}

			if(conn == null)
			{
			throw new EvolutionDatabaseException("Record (_btblCbBatchDefs) cannot be inserted: database connection has not been initialised.");
			}
			
			if (conn.State == ConnectionState.Closed)
			{ 
				conn.Open();

			}
			
			//
			// Inject the current transaction into the sql command
			//
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			//
			// Set execute timeout period.
			//
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric value, not an int, so Convert.ToInt32 is used
			// instead of a direct cast.
			rawFields["idBatchDefs"] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		# endregion 
		# region Data integrity methods 

		/// <summary>
		/// The primary key, held in readOnlyFields rather than in fields; Insert sets it through
		/// rawFields once the row exists.
		/// </summary>
		public int idBatchDefs
		{
			get
			{
				return (int)this.readOnlyFields[IDBATCHDEFS];
			} 
			set
			{ 
				this.readOnlyFields[IDBATCHDEFS] = value; 
			}
		}

		public Boolean bAutoNumbers
		{
			get
			{
				return (Boolean)this.fields[BAUTONUMBERS];
			} 
			set
			{ 
				this.fields[BAUTONUMBERS] = value; 
			}
		}

		public Int32 iPadLength
		{
			get
			{
				return (Int32)this.fields[IPADLENGTH];
			} 
			set
			{ 
				this.fields[IPADLENGTH] = value; 
			}
		}

		/// <summary>
		/// A null value is stored as String.Empty; values longer than 25 characters throw, so an
		/// overlong value is refused here before any SQL statement is sent.
		/// </summary>
		public String cPrefix
		{
			get
			{
				return (String)this.fields[CPREFIX];
			} 
			set
			{ 
				if (value == null)
				{
					this.fields[CPREFIX] = string.Empty; 
					return;
				}
				else if (value.Length>25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPrefix' in table '_btblCbBatchDefs' accepts a maximum character length of 25.");
				}
				this.fields[CPREFIX] = value; 
			}
		}

		public Int32 iInputTaxID
		{
			get
			{
				return (Int32)this.fields[IINPUTTAXID];
			} 
			set
			{ 
				this.fields[IINPUTTAXID] = value; 
			}
		}

		public Int32 iInputTaxAccID
		{
			get
			{
				return (Int32)this.fields[IINPUTTAXACCID];
			} 
			set
			{ 
				this.fields[IINPUTTAXACCID] = value; 
			}
		}

		public Int32 iOutputTaxID
		{
			get
			{
				return (Int32)this.fields[IOUTPUTTAXID];
			} 
			set
			{ 
				this.fields[IOUTPUTTAXID] = value; 
			}
		}

		public Int32 iOutputTaxAccID
		{
			get
			{
				return (Int32)this.fields[IOUTPUTTAXACCID];
			} 
			set
			{ 
				this.fields[IOUTPUTTAXACCID] = value; 
			}
		}

		public Int32 iTrCodeID
		{
			get
			{
				return (Int32)this.fields[ITRCODEID];
			} 
			set
			{ 
				this.fields[ITRCODEID] = value; 
			}
		}

		public Int32 iGLBankAccID
		{
			get
			{
				return (Int32)this.fields[IGLBANKACCID];
			} 
			set
			{ 
				this.fields[IGLBANKACCID] = value; 
			}
		}

		public Int32 iGLARAccID
		{
			get
			{
				return (Int32)this.fields[IGLARACCID];
			} 
			set
			{ 
				this.fields[IGLARACCID] = value; 
			}
		}

		public Int32 iGLAPAccID
		{
			get
			{
				return (Int32)this.fields[IGLAPACCID];
			} 
			set
			{ 
				this.fields[IGLAPACCID] = value; 
			}
		}

		public Int32 iARDiscTrCodeID
		{
			get
			{
				return (Int32)this.fields[IARDISCTRCODEID];
			} 
			set
			{ 
				this.fields[IARDISCTRCODEID] = value; 
			}
		}

		public Int32 iAPDiscTrCodeID
		{
			get
			{
				return (Int32)this.fields[IAPDISCTRCODEID];
			} 
			set
			{ 
				this.fields[IAPDISCTRCODEID] = value; 
			}
		}

		public Boolean bBatchRefAutoNumbers
		{
			get
			{
				return (Boolean)this.fields[BBATCHREFAUTONUMBERS];
			} 
			set
			{ 
				this.fields[BBATCHREFAUTONUMBERS] = value; 
			}
		}

		public Int32 iBatchRefPadLength
		{
			get
			{
				return (Int32)this.fields[IBATCHREFPADLENGTH];
			} 
			set
			{ 
				this.fields[IBATCHREFPADLENGTH] = value; 
			}
		}

		/// <summary>
		/// Same rule as cPrefix: null becomes String.Empty and more than 25 characters throws.
		/// </summary>
		public String cBatchRefPrefix
		{
			get
			{
				return (String)this.fields[CBATCHREFPREFIX];
			} 
			set
			{ 
				if (value == null)
				{
					this.fields[CBATCHREFPREFIX] = string.Empty; 
					return;
				}
				else if (value.Length>25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRefPrefix' in table '_btblCbBatchDefs' accepts a maximum character length of 25.");
				}
				this.fields[CBATCHREFPREFIX] = value; 
			}
		}

		public Int32 iNextBatchRefNo
		{
			get
			{
				return (Int32)this.fields[INEXTBATCHREFNO];
			} 
			set
			{ 
				this.fields[INEXTBATCHREFNO] = value; 
			}
		}

		public Boolean bForceBatchRefNo
		{
			get
			{
				return (Boolean)this.fields[BFORCEBATCHREFNO];
			} 
			set
			{ 
				this.fields[BFORCEBATCHREFNO] = value; 
			}
		}

		public Int32 iCurrencyID
		{
			get
			{
				return (Int32)this.fields[ICURRENCYID];
			} 
			set
			{ 
				this.fields[ICURRENCYID] = value; 
			}
		}

		public Boolean bForceProject
		{
			get
			{
				return (Boolean)this.fields[BFORCEPROJECT];
			} 
			set
			{ 
				this.fields[BFORCEPROJECT] = value; 
			}
		}

		public Boolean bForceRep
		{
			get
			{
				return (Boolean)this.fields[BFORCEREP];
			} 
			set
			{ 
				this.fields[BFORCEREP] = value; 
			}
		}

		public Int32 iEFTSLayoutID
		{
			get
			{
				return (Int32)this.fields[IEFTSLAYOUTID];
			} 
			set
			{ 
				this.fields[IEFTSLAYOUTID] = value; 
			}
		}

		/// <summary>
		/// Null becomes String.Empty; the limit here is 100 characters.
		/// </summary>
		public String cEFTSPathOutFile
		{
			get
			{
				return (String)this.fields[CEFTSPATHOUTFILE];
			} 
			set
			{ 
				if (value == null)
				{
					this.fields[CEFTSPATHOUTFILE] = string.Empty; 
					return;
				}
				else if (value.Length>100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEFTSPathOutFile' in table '_btblCbBatchDefs' accepts a maximum character length of 100.");
				}
				this.fields[CEFTSPATHOUTFILE] = value; 
			}
		}

		/// <summary>
		/// Untyped column value, declared as null and passed back unchanged, so callers must handle
		/// null and cast it themselves.
		/// </summary>
		public Object xBankAccAttribute
		{
			get
			{
				return this.fields[XBANKACCATTRIBUTE];
			} 
			set
			{ 
				this.fields[XBANKACCATTRIBUTE] = value; 
			}
		}

		public Object xARAccAttribute
		{
			get
			{
				return this.fields[XARACCATTRIBUTE];
			} 
			set
			{ 
				this.fields[XARACCATTRIBUTE] = value; 
			}
		}

		public Object xAPAccAttribute
		{
			get
			{
				return this.fields[XAPACCATTRIBUTE];
			} 
			set
			{ 
				this.fields[XAPACCATTRIBUTE] = value; 
			}
		}

		public Object xInputTaxAccAttribute
		{
			get
			{
				return this.fields[XINPUTTAXACCATTRIBUTE];
			} 
			set
			{ 
				this.fields[XINPUTTAXACCATTRIBUTE] = value; 
			}
		}

		public Object xOutputTaxAccAttribute
		{
			get
			{
				return this.fields[XOUTPUTTAXACCATTRIBUTE];
			} 
			set
			{ 
				this.fields[XOUTPUTTAXACCATTRIBUTE] = value; 
			}
		}

		/// <summary>
		/// The branch column the constructor registers as branchIDFieldName for the base class.
		/// </summary>
		public Int32 _btblCbBatchDefs_iBranchID
		{
			get
			{
				return (Int32)this.fields[_BTBLCBBATCHDEFS_IBRANCHID];
			} 
			set
			{ 
				this.fields[_BTBLCBBATCHDEFS_IBRANCHID] = value; 
			}
		}

		/// <summary>
		/// A database NULL is returned as Defaults.NullDate, the same value Insert turns back into
		/// NULL; there is no setter, so this audit column cannot be set through this class.
		/// </summary>
		public DateTime _btblCbBatchDefs_dCreatedDate
		{
			get
			{
				if (fields[_BTBLCBBATCHDEFS_DCREATEDDATE] == System.DBNull.Value)
				{
				return Defaults.NullDate;
				}
				return (DateTime)this.fields[_BTBLCBBATCHDEFS_DCREATEDDATE];
			}
		}

		public DateTime _btblCbBatchDefs_dModifiedDate
		{
			get
			{
				if (fields[_BTBLCBBATCHDEFS_DMODIFIEDDATE] == System.DBNull.Value)
				{
				return Defaults.NullDate;
				}
				return (DateTime)this.fields[_BTBLCBBATCHDEFS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created/modified branch and agent columns are exposed read-only; their values come
		/// only from a loaded row or from the 0 default.
		/// </summary>
		public Int32 _btblCbBatchDefs_iCreatedBranchID
		{
			get
			{
				return (Int32)this.fields[_BTBLCBBATCHDEFS_ICREATEDBRANCHID];
			}
		}

		public Int32 _btblCbBatchDefs_iModifiedBranchID
		{
			get
			{
				return (Int32)this.fields[_BTBLCBBATCHDEFS_IMODIFIEDBRANCHID];
			}
		}

		public Int32 _btblCbBatchDefs_iCreatedAgentID
		{
			get
			{
				return (Int32)this.fields[_BTBLCBBATCHDEFS_ICREATEDAGENTID];
			}
		}

		public Int32 _btblCbBatchDefs_iModifiedAgentID
		{
			get
			{
				return (Int32)this.fields[_BTBLCBBATCHDEFS_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so a new manager is cloned and
		/// assigned, and only then is mapFieldManager called on the copy; without this the clone
		/// and the original would share one field manager.
		/// </summary>
		public override object Clone()
		{
			DBCbBatchDefs clone = (DBCbBatchDefs)this.MemberwiseClone();

			clone.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
			
		# endregion 
		
	}
		
	# endregion 
		
}
