/*
 * Maps rows of the SerialMF table to an object whose column values live in field collections
 * inherited from RecordWrapperBase. The constructor declares every column with a default; Get, or
 * the static GetRecord, then loads one row through readFields, and the typed properties read and
 * write those collections. Insert, Update and Delete turn the collections back into parameterised
 * SQL. Every query runs on a shared connection, opening it when it is closed, and joins
 * DatabaseContext.DBTransaction when one is set. GetID and List query by caller-supplied SQL
 * fragments without creating a record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	internal class DBSerialMF : RecordWrapperBase, ICacheable 
	{
		#region Constants
		
		public const string TABLENAME = "SerialMF";
		
		public const string SERIALCOUNTER = "SerialCounter";
		public const string SERIALNUMBER = "SerialNumber";
		public const string SNSTOCKLINK = "SNStockLink";
		public const string SNDATELMOVE = "SNDateLMove";
		public const string CURRENTLOC = "CurrentLoc";
		public const string CURRENTACCLINK = "CurrentAccLink";
		public const string ISNLOTID = "iSNLotID";
		public const string ISNMFPID = "iSNMFPID";
		public const string ISNMFPLINEID = "iSNMFPLineID";
		public const string SERIALMF_IBRANCHID = "SerialMF_iBranchID";
		public const string SERIALMF_DCREATEDDATE = "SerialMF_dCreatedDate";
		public const string SERIALMF_DMODIFIEDDATE = "SerialMF_dModifiedDate";
		public const string SERIALMF_ICREATEDBRANCHID = "SerialMF_iCreatedBranchID";
		public const string SERIALMF_IMODIFIEDBRANCHID = "SerialMF_iModifiedBranchID";
		public const string SERIALMF_ICREATEDAGENTID = "SerialMF_iCreatedAgentID";
		public const string SERIALMF_IMODIFIEDAGENTID = "SerialMF_iModifiedAgentID";
		public const string ISNBINLOCATIONID = "iSNBinLocationID";

		#endregion
		
		#region Constructors
	
		public DBSerialMF()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Creating SerialMF");

			// Each column gets a typed default, so the property casts work before any row is read:
			// 0 for ints, an empty string for text and Defaults.NullDate for dates.
			fieldManager.Declare(SERIALCOUNTER, 0);
			fieldManager.Declare(SERIALNUMBER, "");
			fieldManager.Declare(SNSTOCKLINK, 0);
			fieldManager.Declare(SNDATELMOVE, Defaults.NullDate);
			fieldManager.Declare(CURRENTLOC, 0);
			fieldManager.Declare(CURRENTACCLINK, 0);
			fieldManager.Declare(ISNLOTID, 0);
			fieldManager.Declare(ISNMFPID, 0);
			// Declared as 0L rather than 0 so the stored default for this column is a long, not an
			// int.
			fieldManager.Declare(ISNMFPLINEID, 0L);
			fieldManager.Declare(SERIALMF_IBRANCHID, 0);
			fieldManager.Declare(SERIALMF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALMF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALMF_ICREATEDBRANCHID, 0);
			fieldManager.Declare(SERIALMF_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(SERIALMF_ICREATEDAGENTID, 0);
			fieldManager.Declare(SERIALMF_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ISNBINLOCATIONID, 0);


			// SerialCounter is declared a second time with an extra true argument. The
			// SerialCounter property and both Delete forms go through readOnlyFields rather than
			// fields.
			fieldManager.Declare(SERIALCOUNTER, 0, true);
			// Stores the table name and branch column on members of the base class.
			tableName = TABLENAME;
			branchIDFieldName = SERIALMF_IBRANCHID;
		}
		
		public static DBSerialMF GetRecord(int serialCounter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Creating SerialMF from PK");
				
			// A key of zero is rejected before any query is built, so a zero key never reaches the
			// database.
			if(serialCounter == 0)
				throw (new EvolutionDatabaseException("Cannot instantiate SerialMF with serialCounter == 0"));
			DBSerialMF rec = new DBSerialMF();
			rec.Get(serialCounter);
			return rec;
		}
		
		public override void Get(int serialCounter)
		{
			string criteria = null;
			// The key is formatted straight into the criteria text. For example, 42 gives a where
			// clause of "SerialCounter = 42" for the overload below.
			criteria = string.Format(@"
				SerialCounter = {0} 
			", serialCounter);
			Get(criteria);
		}
		
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Getting SerialMF");

			SqlConnection myConn = RecordWrapperBase.dbConn;

			// The criteria are appended after "where ", so callers pass only the condition and
			// never the keyword itself.
			SqlCommand selCmd = new SqlCommand("select top 1 * from [SerialMF] where ", myConn);
			selCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria are rejected here, before the connection is checked or
			// opened.
			if(criteria == null || criteria == string.Empty)
				throw new EvolutionException("Cannot retrieve SerialMF record without criteria");

			selCmd.CommandText = selCmd.CommandText + criteria ;
								
			if(myConn == null)
				throw (new EvolutionDatabaseException("Record (SerialMF) cannot be retrieved: database connection has not been initialised."));
			// A closed shared connection is opened here and is never closed by this method.
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			if(DatabaseContext.DBTransaction != null)
				selCmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow, together with "top 1", means only the first matching row is read when
			// several match.
			SqlDataReader sqlReader = selCmd.ExecuteReader(CommandBehavior.SingleRow);

			// When no row matches, the reader is closed before the exception is thrown, because
			// the try/finally below only covers the read itself.
			if(sqlReader.HasRows == false)
			{
				sqlReader.Close();
				throw new EvolutionDatabaseException("SerialMF record with '{0}' was not found.", criteria.Trim());
			}
			// The finally closes the reader even when readFields throws, which frees the shared
			// connection for the next command.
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
		
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so only a where clause is added when the criteria are
			// not empty.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Getting ID from SerialMF");

			SqlConnection myConn = RecordWrapperBase.dbConn;
			
			// The table carries the alias "core", so joins and filters can name its columns as
			// core.Column. For example, filters "SerialNumber = 'A1'" with empty joins and order
			// gives "select top 1 SerialCounter from [SerialMF] core  where SerialNumber = 'A1'".
			SqlCommand selCmd = new SqlCommand("select top 1 SerialCounter from [SerialMF] core " + joins +
			                                   (filters.Length > 0 ? " where " + filters : string.Empty) +
			                                   (order.Length > 0 ? " order by " + order : string.Empty), myConn);
			selCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(myConn == null)
				throw(new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."));
			
			object returnValue = null;
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			if(DatabaseContext.DBTransaction != null)
				selCmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when the query yields no row, and that case becomes the
			// -1 result below.
			returnValue = selCmd.ExecuteScalar();
			if(returnValue == null)
			{
				return -1;
			}
			else
			{
				return (int) returnValue;
			}			
		}
			
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Listing SerialMF");

			SqlConnection myConn = RecordWrapperBase.dbConn;
			
			// Built like the GetID query, with the same "core" alias, but it selects every column
			// of every matching row.
			SqlCommand selCmd = new SqlCommand("select * from [SerialMF] core " + joins +
			                                   (filters.Length > 0 ? " where " + filters : string.Empty) +
			                                   (order.Length > 0 ? " order by " + order : string.Empty), myConn);
			selCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter myAdapter = new SqlDataAdapter();
			DataTable myTable = new DataTable();
			
			myAdapter.SelectCommand = selCmd;
				
			// The command joins the ambient transaction when one exists, so rows written earlier
			// in that transaction are visible to this read.
			if(DatabaseContext.DBTransaction != null)
				selCmd.Transaction = DatabaseContext.DBTransaction;

			// Fill loads every matching row into a new DataTable. An empty result gives a table
			// with no rows, not an exception.
			myAdapter.Fill(myTable);
			return myTable;
		}
		#endregion
		
		#region Save functionality
		
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Inserting into SerialMF");

			SqlConnection myConn = RecordWrapperBase.dbConn;
			SqlCommand updCommand = new SqlCommand("", myConn);
			StringBuilder adder = new StringBuilder();
				
			// Column and parameter lists come from writableFields in the same order. With fields A
			// and B, the text is "insert into [SerialMF] (\n\t A\n\t,B\n)\nvalues (\n\t
			// @A\n\t,@B\n)\nselect scope_identity() ".
			adder.Append("insert into [SerialMF] (\n");
			bool first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					adder.Append("\t ");
				else
					adder.Append("\t,");
				adder.Append(fieldName + "\n");
				first = false;
			}
			adder.Append(")\nvalues (\n");
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if(first)
					adder.Append("\t @");
				else
					adder.Append("\t,@");
				adder.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() makes ExecuteScalar return the identity value generated by this
			// insert.
			adder.Append(")\nselect scope_identity() ");
			updCommand.CommandText = adder.ToString();
			
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Defaults.NullDate is the in-memory marker for a missing date. It is sent as
				// DBNull so the column is stored as SQL NULL and not as that date.
				if((fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate))
					updCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					updCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if(myConn == null)
				throw(new EvolutionDatabaseException("Record (SerialMF) cannot be inserted: database connection has not been initialised."));
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			if(DatabaseContext.DBTransaction != null)
				updCommand.Transaction = DatabaseContext.DBTransaction;				
			updCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, so Convert.ToInt32 converts it before it
			// is stored as the new key in rawFields.
			rawFields[SERIALCOUNTER] = Convert.ToInt32(updCommand.ExecuteScalar());
		}
		
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Updating SerialMF");

			// With no modified fields there is nothing to set, so no SQL is built and no
			// connection is touched.
			if(modifiedFields.Count == 0)
				return;
				
			SqlConnection myConn = DatabaseContext.DBConnection;
			SqlCommand updCommand = new SqlCommand("", myConn);
			StringBuilder adder = new StringBuilder();
				
			adder.Append("update [SerialMF] set\n");
			bool first = true;
			// Only the modified columns go into the SET list, and each one gets a parameter named
			// after its column. The row is matched by its SerialCounter key.
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first)
					adder.Append("\t ");
				else
					adder.Append("\t,");
				adder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			adder.Append("where ");
			adder.Append("SerialCounter = @SerialCounter\n");
			
			updCommand.CommandText = adder.ToString();
			
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if((fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate))
					updCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					updCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added after the SET parameters and takes its value from fields.
			updCommand.Parameters.AddWithValue("@SerialCounter", fields[SERIALCOUNTER]);
			if(DatabaseContext.DBTransaction != null)
				updCommand.Transaction = DatabaseContext.DBTransaction;
			updCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(myConn == null)
				throw(new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."));
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			// When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
			// instead of being run, and the row-count check below is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(updCommand);
			else
			{
				// Zero affected rows means no row had this key, and that is reported as an
				// exception instead of passing silently.
				if(updCommand.ExecuteNonQuery() == 0)
				{
					//trap for concurrency exceptions
					throw(new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
				}
			}
		}
		
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, 
				"Deleting from SerialMF");


			SqlConnection myConn = RecordWrapperBase.dbConn;
			SqlCommand updCommand = new SqlCommand("", myConn);
			StringBuilder adder = new StringBuilder();
			// Each entry in readOnlyFields becomes one equality condition, joined with "and". With
			// only SerialCounter the text is "delete from [SerialMF] where SerialCounter =
			// @SerialCounter\n".
			adder.Append("delete from [SerialMF] where ");
			bool first = true;
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if(first == false)
					adder.Append("\n\t and ");
				adder.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			updCommand.CommandText = adder.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				updCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if(myConn == null)
				throw(new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			if(DatabaseContext.DBTransaction != null)
				updCommand.Transaction = DatabaseContext.DBTransaction;
			updCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode passes the command on without running it and skips the
			// affected-rows check.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(updCommand);
			else
			{
				if(updCommand.ExecuteNonQuery() == 0)
				{
					//trap for concurrency exceptions
					throw(new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
				}
			}
		}
		
		[DebuggerStepThrough]
		public static void Delete(int serialCounter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
							  "Deleting from SerialMF");


			SqlConnection myConn = RecordWrapperBase.dbConn;
			SqlCommand updCommand = new SqlCommand("", myConn);
			// Deletes by key without loading the record first. The key is sent as a parameter.
			updCommand.CommandText = @"delete from [SerialMF] 
				where SerialCounter = @SerialCounter ";
			updCommand.Parameters.AddWithValue("@SerialCounter", serialCounter);
			if(myConn == null)
				throw(new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."));
			if(myConn.State == ConnectionState.Closed)
				myConn.Open();
			if(DatabaseContext.DBTransaction != null)
				updCommand.Transaction = DatabaseContext.DBTransaction;
			updCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(updCommand);
			else
			{
				// Zero affected rows, for example when the key does not exist, throws just as the
				// instance Delete does.
				if(updCommand.ExecuteNonQuery() == 0)
				{
					//trap for concurrency exceptions
					throw(new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
				}
			}
		}

		#endregion

		#region Getters / Setters

		public int SerialCounter
		{
			// The key is read from readOnlyFields, the collection the instance Delete uses to
			// build its where clause.
			get { return (int)readOnlyFields[SERIALCOUNTER]; }
			set { readOnlyFields[SERIALCOUNTER] = value; }
		}
		
		public string SerialNumber
		{
			get { return (string)fields[SERIALNUMBER]; }
			set 
			{
				// Null is stored as an empty string, so the getter never returns null after a set.
				// A length of 30 is accepted and 31 throws, which matches the column limit named
				// in the message.
				if(value == null)
				{
					fields[SERIALNUMBER] = string.Empty;
					return;
				}
				else if(value.Length > 30)
					throw(new EvolutionDatabaseException("Property value could not be set. Database field 'SerialNumber' in table 'SerialMF' accepts a maximum character length of 30."));
				fields[SERIALNUMBER] = value;
			}
		}
		
		public int SNStockLink
		{
			get { return (int)fields[SNSTOCKLINK]; }
			set { fields[SNSTOCKLINK] = value; }
		}
		
		public DateTime SNDateLMove
		{
			get
			{
				// A database NULL read into the field comes back as Defaults.NullDate, the same
				// marker that Insert and Update turn back into NULL.
				if(fields[SNDATELMOVE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[SNDATELMOVE];
			}
			set
			{
				// The value is stored as given, and Insert or Update turns Defaults.NullDate into
				// a database NULL.
				fields[SNDATELMOVE] = value;
			}
		}
		
		public int CurrentLoc
		{
			get { return (int)fields[CURRENTLOC]; }
			set { fields[CURRENTLOC] = value; }
		}
		
		public int CurrentAccLink
		{
			get { return (int)fields[CURRENTACCLINK]; }
			set { fields[CURRENTACCLINK] = value; }
		}
		
		public int iSNLotID
		{
			get { return (int)fields[ISNLOTID]; }
			set { fields[ISNLOTID] = value; }
		}
		
		public int iSNMFPID
		{
			get { return (int)fields[ISNMFPID]; }
			set { fields[ISNMFPID] = value; }
		}
		
		public long iSNMFPLineID
		{
			// Convert.ToInt64 reads the value whether the stored object is an int or a long. A
			// direct cast to long would throw on a boxed int.
			get { return Convert.ToInt64(fields[ISNMFPLINEID]); }
			set { fields[ISNMFPLINEID] = value; }
		}
		
		public int SerialMF_iBranchID
		{
			get { return (int)fields[SERIALMF_IBRANCHID]; }
			set { fields[SERIALMF_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// The audit columns below have getters only, so this class exposes them for reading but
		/// never sets them itself.
		/// </summary>
		public DateTime SerialMF_dCreatedDate
		{
			get
			{
				if(fields[SERIALMF_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[SERIALMF_DCREATEDDATE];
			}
		}
		
		public DateTime SerialMF_dModifiedDate
		{
			get
			{
				if(fields[SERIALMF_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime) fields[SERIALMF_DMODIFIEDDATE];
			}
		}
		
		public int SerialMF_iCreatedBranchID
		{
			get { return (int)fields[SERIALMF_ICREATEDBRANCHID]; }
		}
		
		public int SerialMF_iModifiedBranchID
		{
			get { return (int)fields[SERIALMF_IMODIFIEDBRANCHID]; }
		}
		
		public int SerialMF_iCreatedAgentID
		{
			get { return (int)fields[SERIALMF_ICREATEDAGENTID]; }
		}
		
		public int SerialMF_iModifiedAgentID
		{
			get { return (int)fields[SERIALMF_IMODIFIEDAGENTID]; }
		}
		
		public int iSNBinLocationID
		{
			get { return (int)fields[ISNBINLOCATIONID]; }
			set { fields[ISNBINLOCATIONID] = value; }
		}

		#endregion
		
		#region ICacheable Members

		public override object Clone()
		{
			// MemberwiseClone copies references, so the copy would share its field manager with
			// the original. Giving it a cloned manager keeps edits to the copy out of the
			// original.
			DBSerialMF clone = this.MemberwiseClone() as DBSerialMF;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called only after the copy's own manager has been assigned.
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
