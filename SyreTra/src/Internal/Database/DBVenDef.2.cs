namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;

	/// <summary>
	/// Class that represents the table <c>VenDef</c> in the database.
	/// </summary>
	/// <remarks>
	/// This is a generated file. Do not modify as all modifications will be lost
	/// the next time this file is generated.
	/// </remarks>
	internal class DBVenDef : RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>
		/// The name of the database that is represented by this class.
		/// </summary>
		/// <remarks>
		/// If you change this value, you will also need to manually edit the stored
		/// procedures that have a reference to this class, as they are not updatable,
		/// and are not within the scope of RecordWrapper generator.
		/// </remarks>
		new public const string TABLENAME = "VenDef";

		public const string IDVENDEF = "idVenDef";

		public const string AUTOYN = "AutoYN";

		public const string AUTOLENGTH = "AutoLength";

		public const string AUTOALPHALENGTH = "AutoAlphaLength";

		public const string UPPERACCNO = "UpperAccNo";

		public const string FORCEPROJECT = "ForceProject";

		public const string DEFAULTTXDESC = "DefaultTxDesc";

		public const string LATESTVDPRICE = "LatestVDPrice";

		public const string FILTERSTARTLENGTH = "FilterStartLength";

		public const string ITAXRATEIDNOCHARGE = "iTaxRateIdNoCharge";

		public const string IPEXTRCODEID = "iPEXTrCodeID";

		public const string ILEXTRCODEID = "iLEXTrCodeID";

		public const string FTAXPROMPTAMOUNT = "fTaxPromptAmount";

		public const string IDELADDRESSCODEID1 = "iDelAddressCodeID1";

		public const string IDELADDRESSCODEID2 = "iDelAddressCodeID2";

		public const string BUSEALLOCSTOREDPROC = "bUseAllocStoredProc";

		public const string BINVTXCHECKACCAFTERCHANGE = "bInvTxCheckAccAfterChange";

		public const string IEFTSLAYOUTID = "iEFTSLayoutID";

		public const string CEFTSPATHOUTFILE = "cEFTSPathOutFile";

		public const string IDEFAULTTERMID = "iDefaultTermID";

		public const string IREVPROFITACC = "iRevProfitAcc";

		public const string IREVLOSSACC = "iRevLossAcc";

		public const string IPROVFORREVACC = "iProvForRevAcc";

		public const string IREMITBATCHMANAGEOPT = "iRemitBatchManageOpt";

		public const string VENDEF_IBRANCHID = "VenDef_iBranchID";

		public const string VENDEF_DCREATEDDATE = "VenDef_dCreatedDate";

		public const string VENDEF_DMODIFIEDDATE = "VenDef_dModifiedDate";

		public const string VENDEF_ICREATEDBRANCHID = "VenDef_iCreatedBranchID";

		public const string VENDEF_IMODIFIEDBRANCHID = "VenDef_iModifiedBranchID";

		public const string VENDEF_ICREATEDAGENTID = "VenDef_iCreatedAgentID";

		public const string VENDEF_IMODIFIEDAGENTID = "VenDef_iModifiedAgentID";

		public const string IPDAGENTID = "iPDAgentID";

		public const string IPDPROMPTOPT = "iPDPromptOpt";

		public const string DPDLASTPROMPT = "dPDLastPrompt";

		public const string CEFTSFILENAME = "cEFTSFileName";

		public const string BEFTSAUTONUMBERS = "bEFTSAutoNumbers";

		public const string IEFTSPADLENGTH = "iEFTSPadLength";

		public const string CEFTSPREFIX = "cEFTSPrefix";
		#endregion

		#region Constructors
		/// <summary>
		/// Initialises an empty instance of the <see cref="DBVenDef"/> class.
		/// </summary>
		/// <remarks>
		/// All fields are declared by passing the constant name of the column and
		/// the default value, but also containing check parameters (size) when performing
		/// updates etc.
		/// </remarks>
		public DBVenDef ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating VenDef");

			fieldManager.Declare (IDVENDEF, (int)0);
			// Text fields start as empty strings and dates as NullDate, never null, so the typed
			// getters can cast without a null check.
			fieldManager.Declare (AUTOYN, string.Empty);
			fieldManager.Declare (AUTOLENGTH, (int)0);
			fieldManager.Declare (AUTOALPHALENGTH, (int)0);
			fieldManager.Declare (UPPERACCNO, string.Empty);
			fieldManager.Declare (FORCEPROJECT, false);
			fieldManager.Declare (DEFAULTTXDESC, false);
			fieldManager.Declare (LATESTVDPRICE, false);
			fieldManager.Declare (FILTERSTARTLENGTH, (int)0);
			fieldManager.Declare (ITAXRATEIDNOCHARGE, (int)0);
			fieldManager.Declare (IPEXTRCODEID, (int)0);
			fieldManager.Declare (ILEXTRCODEID, (int)0);
			fieldManager.Declare (FTAXPROMPTAMOUNT, (double)0);
			fieldManager.Declare (IDELADDRESSCODEID1, (int)0);
			fieldManager.Declare (IDELADDRESSCODEID2, (int)0);
			fieldManager.Declare (BUSEALLOCSTOREDPROC, false);
			fieldManager.Declare (BINVTXCHECKACCAFTERCHANGE, false);
			fieldManager.Declare (IEFTSLAYOUTID, (int)0);
			fieldManager.Declare (CEFTSPATHOUTFILE, string.Empty);
			fieldManager.Declare (IDEFAULTTERMID, (int)0);
			fieldManager.Declare (IREVPROFITACC, (int)0);
			fieldManager.Declare (IREVLOSSACC, (int)0);
			fieldManager.Declare (IPROVFORREVACC, (int)0);
			fieldManager.Declare (IREMITBATCHMANAGEOPT, (int)0);
			fieldManager.Declare (VENDEF_IBRANCHID, (int)0);
			// The created and modified columns only have getters here, so their values come from
			// what is read from the database.
			fieldManager.Declare (VENDEF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare (VENDEF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare (VENDEF_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare (VENDEF_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare (VENDEF_ICREATEDAGENTID, (int)0);
			fieldManager.Declare (VENDEF_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare (IPDAGENTID, (int)0);
			fieldManager.Declare (IPDPROMPTOPT, (int)0);
			fieldManager.Declare (DPDLASTPROMPT, Defaults.NullDate);
			fieldManager.Declare (CEFTSFILENAME, string.Empty);
			fieldManager.Declare (BEFTSAUTONUMBERS, false);
			fieldManager.Declare (IEFTSPADLENGTH, (int)0);
			fieldManager.Declare (CEFTSPREFIX, string.Empty);
			// The key is declared a second time with the extra flag. The idVenDef property and the
			// instance Delete read it from readOnlyFields.
			fieldManager.Declare (IDVENDEF, (int)0, true);

			// The base class uses these two names for the table and for the branch column, so they
			// must match the constants above.
			tableName = TABLENAME;
			branchIDFieldName = VENDEF_IBRANCHID;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Initialises a new instance of the <see cref="DBVenDef"/> class.
		/// </summary>
		public static DBVenDef GetRecord (int idVenDef)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating VenDef from PK");

			// 0 is the default key of a record that has never been saved. No stored row has it, so
			// the call is refused early.
			if (idVenDef == 0)
			{
				throw new EvolutionDatabaseException ("Cannot instantiate VenDef with " +
					"idVenDef == 0");
			}

			DBVenDef temp = new DBVenDef ();
			temp.Get(idVenDef);

			return temp;
		}

		#endregion

		#region Static Retrieval Methods
		/// <summary>
		/// Retrives a record by the primary key. This method overrides the 
		/// virtual method in the <see cref="RecordWrapperBase"/> class.
		/// </summary>
		public override void Get (int idVenDef)
		{
			string criteria = null;

			// Built from an int, so the text holds only digits and a sign. For example, 12 gives
			// "idVenDef = 12".
			criteria = String.Format(@"
				idVenDef = {0} 
			",idVenDef);

			Get (criteria);
		}

		/// <summary>
		/// Gets this class with a specific SQL criteria string. This method sets
		/// all the instance variables by reading the data from the database.
		/// </summary>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting VenDef");

			SqlConnection conn	=	dbConn;
			// The criteria is appended right after "where ". It must be a bare predicate, such as
			// "idVenDef = 5", without the word "where".
			SqlCommand command	=	new SqlCommand ("select top 1 * from [VenDef] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty criteria would leave a trailing "where" with no condition, so it is
			// rejected before any SQL is sent.
			if(string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve VenDef record " +
					"without criteria");
			}

			command.CommandText += criteria;

			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record (VenDef) cannot be " + 
					"retrieved: database connection has not been " +
					"initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow lets the provider stop after the first row. "top 1" already limits the
			// result, so a criteria matching many rows loads whichever row the server returns
			// first.
			SqlDataReader dr = command.ExecuteReader (CommandBehavior.SingleRow);

			// The reader is closed before throwing, because an open reader would block further
			// commands on the same connection.
			if (!dr.HasRows)
			{
				dr.Close ();
				throw new EvolutionDatabaseException ("VenDef record with '{0}' was " + 
					"not found.",criteria.Trim());
			}

			try
			{
				// HasRows was true, so Read is known to succeed here. The finally block closes the
				// reader even if readFields throws.
				dr.Read ();
				readFields (dr);
			}
			finally
			{
				dr.Close ();
			}
		}

		/// <summary>
		/// Loads the first matching ID in the table based on the criteria 
		/// passed in. If no records were returned then -1 is returned
		/// </summary>
		[DebuggerStepThrough]public static int GetID (string criteria)
		{		
			return GetID (String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Loads the first matching ID in the table based on the values and 
		/// joins passed in.
		/// </summary>
		[DebuggerStepThrough]public static int GetID (string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from VenDef");

			SqlConnection conn	= dbConn;

			// The table is aliased "core". Filters and order strings should qualify ambiguous
			// columns as "core.x" when joins add other tables.
			SqlCommand command = new SqlCommand ("select top 1 idVenDef from [VenDef] core " +
				joins + ((filters.Length > 0)?" where "+filters:string.Empty) + 
				((order.Length > 0)?" order by "+order:string.Empty),conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be " + 
					"retrieved: database connection has not been " +
					"initialised.");
			}

			object val = null;

			if(conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}

			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			val = command.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1. Callers must test
			// for -1, not 0.
			if(val == null)
			{
				return -1;
			}

			// The cast needs idVenDef to come back as an int. A differently typed column would
			// throw here.
			return (int)val;
		}

		/// <summary>
		/// List all of the records using a combination of joins, filters and ordering.
		/// </summary>
		[DebuggerStepThrough]public static DataTable List (string joins, string filters)
		{
			return List (joins, filters, string.Empty);
		}

		/// <summary>
		/// List all of the records using a combination of joins, filters and ordering.
		/// </summary>
		[DebuggerStepThrough]public static DataTable List (string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing VenDef");

			SqlConnection conn	 = dbConn;

			// Same join, filter and order rules as GetID, but every matching row is returned. An
			// empty filters string lists the whole table.
			SqlCommand command = new SqlCommand ("select * from [VenDef] core " +
				joins + ((filters.Length > 0)?" where "+filters:string.Empty) + 
				((order.Length > 0)?" order by "+order:string.Empty),conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter da = new SqlDataAdapter ();
			DataTable dt = new DataTable ();
			da.SelectCommand = command;

			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// Fill opens and closes a closed connection itself, so this method does not open it.
			da.Fill (dt);

			return dt;
		}
		#endregion

		#region Manipulation Methods
		/// <summary>
		/// Performs an SQL insert recreating the database record using the values
		/// of this class. All updateable fields are used within the SQL insert. Upon
		/// success the insert identity is assigned to the primary key field, as
		/// it serves no value if the insert identity is passed to an insert SQL
		/// command.
		/// </summary>
		[DebuggerStepThrough]public void Insert ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into VenDef");

			SqlConnection conn	=	dbConn;
			SqlCommand command	=	new SqlCommand ("", conn);

			StringBuilder sqlCommand = new StringBuilder ();
			sqlCommand.Append ("insert into [VenDef] (\n");
			bool first = true;

			// The column list and the values list walk the same writableFields, so each column
			// lines up with its parameter by position.
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append ("\t ");
				}
				else
				{
					sqlCommand.Append ("\t,");
				}

				sqlCommand.Append(field+"\n");
				first = false;
			}

			sqlCommand.Append (")\nvalues (\n");
			first = true;

			// Gives "@Field" placeholders in the same order as the column list above. A leading
			// tab or comma keeps the first entry free of a comma.
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append ("\t @");
				}
				else
				{
					sqlCommand.Append ("\t,@");
				}

				sqlCommand.Append (field+"\n");
				first = false;
			}

			// Running SCOPE_IDENTITY in the same batch as the insert returns the identity made by
			// this insert, not one made by a trigger or another session.
			sqlCommand.Append (")\nselect scope_identity() ");

			command.CommandText = sqlCommand.ToString ();

			// Build the parameter list
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
				{
					command.Parameters.AddWithValue ("@" + field, DBNull.Value);
				}
				else
				{
					command.Parameters.AddWithValue ("@" + field, fields[field]);
				}
			}

			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record (VenDef) cannot be " +
					"inserted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}
						
			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SCOPE_IDENTITY returns a numeric value, not an int, so Convert.ToInt32 is used
			// rather than a cast. The value is written to rawFields so that setting the new key is
			// not recorded as a change for the next Update.
			rawFields[IDVENDEF] = Convert.ToInt32 (command.ExecuteScalar());			

		}

		/// <summary>
		/// Performs an SQL update recreating the database record using the values
		/// of this class . Only modified fields are used within the SQL 
		/// update. 
		/// </summary>
		[DebuggerStepThrough]public void Update ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating VenDef");
			// Sometimes records have no modified fields.
			if (modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection conn	= DatabaseContext.DBConnection;
			SqlCommand command	= new SqlCommand ("", conn);

			StringBuilder sqlCommand = new StringBuilder ();
			sqlCommand.Append ("update [VenDef] set\n");

			bool first = true;

			// The set list and the parameter list below both walk modifiedFields in the same way.
			// Each "@name" in the text has one matching parameter.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
				{
					sqlCommand.Append ("\t ");
				}
				else
				{
					sqlCommand.Append ("\t,");
				}

				sqlCommand.Append(field+" = @"+field+"\n");
				first = false;
			}

			sqlCommand.Append ("where ");
			sqlCommand.Append("idVenDef = @idVenDef\n");
			command.CommandText = sqlCommand.ToString ();

			// Build the parameter list
			foreach (string field in modifiedFields.FieldNames)
			{
				// Same date mapping as Insert. A NullDate value clears the column to NULL.
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
				{
					command.Parameters.AddWithValue ("@" + field, DBNull.Value);
				}
				else
				{
					command.Parameters.AddWithValue ("@" + field, fields[field]);
				}
			}

			// The key is bound on its own after the changed fields, because the where clause needs
			// it whatever the set list holds.
			command.Parameters.AddWithValue("@idVenDef", fields[IDVENDEF]);
			
			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be updated: " + 
					"database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}

			// When SQL output is redirected, the command is only handed to the stream and never
			// run. So the zero-rows check, and its exception, only apply on a real execution.
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{
				// Zero affected rows means no row had this key, for example because it was deleted
				// after it was read. This is reported as an error, not ignored.
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has " +
						"probably been removed.");
				}
			}
		}

		/// <summary>
		/// Performs an SQL delete removing a record representing this class.
		/// </summary>
		[DebuggerStepThrough]public void Delete ()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from VenDef");

			SqlConnection conn	=	dbConn;
			SqlCommand command	=	new SqlCommand ("", conn);

			StringBuilder sqlCommand = new StringBuilder ();
			sqlCommand.Append ("delete from [VenDef] where ");

			bool first = true;

			// Delete matches every read-only field, joined with "and". With only the key
			// read-only, this is "idVenDef = @idVenDef". Any read-only field added later narrows
			// the match.
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sqlCommand.Append ("\n\t and ");
				}

				sqlCommand.Append(field+" = @"+field+"\n");
				first = false;
			}

			command.CommandText = sqlCommand.ToString();

			// Build the parameter list
			foreach (string field in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue ("@"+field,fields[field]);
			}
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be deleted: " +
					"database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}

			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has " +
						"probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes a record by passing in the raw data.
		/// </summary>
		[DebuggerStepThrough]public static void Delete (int idVenDef)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from VenDef");

			SqlConnection conn	=	dbConn;
			// The key is passed as a parameter, so this static delete needs no loaded record. It
			// removes the single row with that id.
			SqlCommand command	=	new SqlCommand ("", conn);
			command.CommandText = "delete from [VenDef] " + 
				"\r\n\t\t\t\twhere idVenDef = @idVenDef ";
			command.Parameters.AddWithValue ("@idVenDef", idVenDef);

			if (conn == null)
			{
				throw new EvolutionDatabaseException ("Record cannot be deleted: " +
					"database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open ();
			}

			if(DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			} 
			else
			{
				// Same rule as the instance Delete. An id that no longer exists raises an error
				// instead of passing silently.
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException ("No records affected! The original record has " +
						"probably been removed.");
				}
			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Represents the database field 'idVenDef' in the record
		/// prepresented by this class.
		/// </summary>
		public int idVenDef
		{
			get
			{
				// The key lives in readOnlyFields, so assigning it here does not add it to the
				// Update set list.
				return (int)readOnlyFields[IDVENDEF];
			}
			set
			{
				readOnlyFields[IDVENDEF] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'AutoYN' in the record
		/// prepresented by this class.
		/// </summary>
		public string AutoYN
		{
			get
			{
				return (string)fields[AUTOYN];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// 1 is the column width. For example, "Y" is accepted and "YN" throws before
					// anything reaches the database.
					if (value.Length > 1)
					{
						throw new EvolutionDatabaseException("Property value could not be " +
							"set. Database field 'AutoYN' in table 'VenDef' accepts" + 
							" a maximum character length of 1.");
					}
				}

				fields[AUTOYN] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'AutoLength' in the record
		/// prepresented by this class.
		/// </summary>
		public int AutoLength
		{
			get
			{
				return (int)fields[AUTOLENGTH];
			}
			set
			{
				fields[AUTOLENGTH] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'AutoAlphaLength' in the record
		/// prepresented by this class.
		/// </summary>
		public int AutoAlphaLength
		{
			get
			{
				return (int)fields[AUTOALPHALENGTH];
			}
			set
			{
				fields[AUTOALPHALENGTH] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'UpperAccNo' in the record
		/// prepresented by this class.
		/// </summary>
		public string UpperAccNo
		{
			get
			{
				return (string)fields[UPPERACCNO];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same one-character limit as AutoYN.
					if (value.Length > 1)
					{
						throw new EvolutionDatabaseException("Property value could not be " +
							"set. Database field 'UpperAccNo' in table 'VenDef' accepts" + 
							" a maximum character length of 1.");
					}
				}

				fields[UPPERACCNO] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'ForceProject' in the record
		/// prepresented by this class.
		/// </summary>
		public bool ForceProject
		{
			get
			{
				return (bool)fields[FORCEPROJECT];
			}
			set
			{
				fields[FORCEPROJECT] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'DefaultTxDesc' in the record
		/// prepresented by this class.
		/// </summary>
		public bool DefaultTxDesc
		{
			get
			{
				return (bool)fields[DEFAULTTXDESC];
			}
			set
			{
				fields[DEFAULTTXDESC] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'LatestVDPrice' in the record
		/// prepresented by this class.
		/// </summary>
		public bool LatestVDPrice
		{
			get
			{
				return (bool)fields[LATESTVDPRICE];
			}
			set
			{
				fields[LATESTVDPRICE] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'FilterStartLength' in the record
		/// prepresented by this class.
		/// </summary>
		public int FilterStartLength
		{
			get
			{
				return (int)fields[FILTERSTARTLENGTH];
			}
			set
			{
				fields[FILTERSTARTLENGTH] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iTaxRateIdNoCharge' in the record
		/// prepresented by this class.
		/// </summary>
		public int iTaxRateIdNoCharge
		{
			get
			{
				return (int)fields[ITAXRATEIDNOCHARGE];
			}
			set
			{
				fields[ITAXRATEIDNOCHARGE] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iPEXTrCodeID' in the record
		/// prepresented by this class.
		/// </summary>
		public int iPEXTrCodeID
		{
			get
			{
				return (int)fields[IPEXTRCODEID];
			}
			set
			{
				fields[IPEXTRCODEID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iLEXTrCodeID' in the record
		/// prepresented by this class.
		/// </summary>
		public int iLEXTrCodeID
		{
			get
			{
				return (int)fields[ILEXTRCODEID];
			}
			set
			{
				fields[ILEXTRCODEID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'fTaxPromptAmount' in the record
		/// prepresented by this class.
		/// </summary>
		public double fTaxPromptAmount
		{
			get
			{
				return (double)fields[FTAXPROMPTAMOUNT];
			}
			set
			{
				fields[FTAXPROMPTAMOUNT] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iDelAddressCodeID1' in the record
		/// prepresented by this class.
		/// </summary>
		public int iDelAddressCodeID1
		{
			get
			{
				return (int)fields[IDELADDRESSCODEID1];
			}
			set
			{
				fields[IDELADDRESSCODEID1] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iDelAddressCodeID2' in the record
		/// prepresented by this class.
		/// </summary>
		public int iDelAddressCodeID2
		{
			get
			{
				return (int)fields[IDELADDRESSCODEID2];
			}
			set
			{
				fields[IDELADDRESSCODEID2] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'bUseAllocStoredProc' in the record
		/// prepresented by this class.
		/// </summary>
		public bool bUseAllocStoredProc
		{
			get
			{
				return (bool)fields[BUSEALLOCSTOREDPROC];
			}
			set
			{
				fields[BUSEALLOCSTOREDPROC] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'bInvTxCheckAccAfterChange' in the record
		/// prepresented by this class.
		/// </summary>
		public bool bInvTxCheckAccAfterChange
		{
			get
			{
				return (bool)fields[BINVTXCHECKACCAFTERCHANGE];
			}
			set
			{
				fields[BINVTXCHECKACCAFTERCHANGE] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iEFTSLayoutID' in the record
		/// prepresented by this class.
		/// </summary>
		public int iEFTSLayoutID
		{
			get
			{
				return (int)fields[IEFTSLAYOUTID];
			}
			set
			{
				fields[IEFTSLAYOUTID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'cEFTSPathOutFile' in the record
		/// prepresented by this class.
		/// </summary>
		public string cEFTSPathOutFile
		{
			get
			{
				return (string)fields[CEFTSPATHOUTFILE];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// 100 is the column width. A 101-character path throws here instead of being
					// cut short by SQL Server.
					if (value.Length > 100)
					{
						throw new EvolutionDatabaseException("Property value could not be " +
							"set. Database field 'cEFTSPathOutFile' in table 'VenDef' accepts" + 
							" a maximum character length of 100.");
					}
				}

				fields[CEFTSPATHOUTFILE] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iDefaultTermID' in the record
		/// prepresented by this class.
		/// </summary>
		public int iDefaultTermID
		{
			get
			{
				return (int)fields[IDEFAULTTERMID];
			}
			set
			{
				fields[IDEFAULTTERMID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iRevProfitAcc' in the record
		/// prepresented by this class.
		/// </summary>
		public int iRevProfitAcc
		{
			get
			{
				return (int)fields[IREVPROFITACC];
			}
			set
			{
				fields[IREVPROFITACC] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iRevLossAcc' in the record
		/// prepresented by this class.
		/// </summary>
		public int iRevLossAcc
		{
			get
			{
				return (int)fields[IREVLOSSACC];
			}
			set
			{
				fields[IREVLOSSACC] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iProvForRevAcc' in the record
		/// prepresented by this class.
		/// </summary>
		public int iProvForRevAcc
		{
			get
			{
				return (int)fields[IPROVFORREVACC];
			}
			set
			{
				fields[IPROVFORREVACC] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iRemitBatchManageOpt' in the record
		/// prepresented by this class.
		/// </summary>
		public int iRemitBatchManageOpt
		{
			get
			{
				return (int)fields[IREMITBATCHMANAGEOPT];
			}
			set
			{
				fields[IREMITBATCHMANAGEOPT] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_iBranchID' in the record
		/// prepresented by this class.
		/// </summary>
		public int VenDef_iBranchID
		{
			get
			{
				return (int)fields[VENDEF_IBRANCHID];
			}
			set
			{
				fields[VENDEF_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_dCreatedDate' in the record
		/// prepresented by this class.
		/// </summary>
		public DateTime VenDef_dCreatedDate
		{
			get
			{
				// A NULL read from the database comes back as Defaults.NullDate, so callers test
				// for "no date" by comparing with NullDate, never with DBNull.
				if (fields[VENDEF_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[VENDEF_DCREATEDDATE];
				}
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_dModifiedDate' in the record
		/// prepresented by this class.
		/// </summary>
		public DateTime VenDef_dModifiedDate
		{
			get
			{
				if (fields[VENDEF_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[VENDEF_DMODIFIEDDATE];
				}
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_iCreatedBranchID' in the record
		/// prepresented by this class.
		/// </summary>
		public int VenDef_iCreatedBranchID
		{
			get
			{
				return (int)fields[VENDEF_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_iModifiedBranchID' in the record
		/// prepresented by this class.
		/// </summary>
		public int VenDef_iModifiedBranchID
		{
			get
			{
				return (int)fields[VENDEF_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_iCreatedAgentID' in the record
		/// prepresented by this class.
		/// </summary>
		public int VenDef_iCreatedAgentID
		{
			get
			{
				return (int)fields[VENDEF_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Represents the database field 'VenDef_iModifiedAgentID' in the record
		/// prepresented by this class.
		/// </summary>
		public int VenDef_iModifiedAgentID
		{
			get
			{
				return (int)fields[VENDEF_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// Represents the database field 'iPDAgentID' in the record
		/// prepresented by this class.
		/// </summary>
		public int iPDAgentID
		{
			get
			{
				return (int)fields[IPDAGENTID];
			}
			set
			{
				fields[IPDAGENTID] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iPDPromptOpt' in the record
		/// prepresented by this class.
		/// </summary>
		public int iPDPromptOpt
		{
			get
			{
				return (int)fields[IPDPROMPTOPT];
			}
			set
			{
				fields[IPDPROMPTOPT] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'dPDLastPrompt' in the record
		/// prepresented by this class.
		/// </summary>
		public DateTime dPDLastPrompt
		{
			get
			{
				if (fields[DPDLASTPROMPT] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[DPDLASTPROMPT];
				}
			}
			set
			{
				// A NullDate assigned here is stored as NULL by Insert and Update.
				fields[DPDLASTPROMPT] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'cEFTSFileName' in the record
		/// prepresented by this class.
		/// </summary>
		public string cEFTSFileName
		{
			get
			{
				return (string)fields[CEFTSFILENAME];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Same 100-character limit as cEFTSPathOutFile.
					if (value.Length > 100)
					{
						throw new EvolutionDatabaseException("Property value could not be " +
							"set. Database field 'cEFTSFileName' in table 'VenDef' accepts" + 
							" a maximum character length of 100.");
					}
				}

				fields[CEFTSFILENAME] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'bEFTSAutoNumbers' in the record
		/// prepresented by this class.
		/// </summary>
		public bool bEFTSAutoNumbers
		{
			get
			{
				return (bool)fields[BEFTSAUTONUMBERS];
			}
			set
			{
				fields[BEFTSAUTONUMBERS] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'iEFTSPadLength' in the record
		/// prepresented by this class.
		/// </summary>
		public int iEFTSPadLength
		{
			get
			{
				return (int)fields[IEFTSPADLENGTH];
			}
			set
			{
				fields[IEFTSPADLENGTH] = value;
			}
		}

		/// <summary>
		/// Represents the database field 'cEFTSPrefix' in the record
		/// prepresented by this class.
		/// </summary>
		public string cEFTSPrefix
		{
			get
			{
				return (string)fields[CEFTSPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
				{
					// Limited to 20 characters to match the column. For example, a 21-character
					// prefix throws.
					if (value.Length > 20)
					{
						throw new EvolutionDatabaseException("Property value could not be " +
							"set. Database field 'cEFTSPrefix' in table 'VenDef' accepts" + 
							" a maximum character length of 20.");
					}
				}

				fields[CEFTSPREFIX] = value;
			}
		}

		#endregion

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies only references. Without the cloned field manager below, the
			// clone and the original would share one set of values, and a change to either would
			// show in both.
			DBVenDef clone = MemberwiseClone() as DBVenDef;

			// Create copies of the fieldManager

			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone ();

			// Set the references to the static fields 
			clone.mapFieldManager();

			return clone;
		}
	}
}
