using System;
using System.Data;
using System.Data.SqlClient; //used for accessing _etblPriceListName table
using System.Text;
using System.Diagnostics; //used for output debug (sql statements)
using System.Collections.Generic;

using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This code should never be directly used within containers. Instead, the public 
	/// interfaces should be used. This code is machine generated and will be overwritten.
	/// </summary>
	internal class DBPriceListName: RecordWrapperBase, ICacheable
	{
		/// <summary>The name of the database table that this class wraps</summary>
		public const string TABLENAME = "_etblPriceListName";
		/// <summary>Constant value containing the name of the IDPriceListName database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string IDPRICELISTNAME = "IDPriceListName";
		/// <summary>Constant value containing the name of the cName database field. The underlying field is of type String with maximum length 30 and is not nullable. The field is mapped to a writable object property.</summary>
		public const string CNAME = "cName";
		/// <summary>Constant value containing the name of the cDescription database field. The underlying field is of type String with maximum length 60 and is not nullable. The field is mapped to a writable object property.</summary>
		public const string CDESCRIPTION = "cDescription";
		/// <summary>Constant value containing the name of the bDefault database field. The underlying field is of type Boolean with maximum length 1 and is not nullable. The field is mapped to a writable object property.</summary>
		public const string BDEFAULT = "bDefault";
		/// <summary>Constant value containing the name of the iCurrencyID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a writable object property.</summary>
		public const string ICURRENCYID = "iCurrencyID";
		/// <summary>Constant value containing the name of the dPLNameTimeStamp database field. The underlying field is of type DateTime with maximum length 8 and is not nullable. The field is mapped to a writable object property.</summary>
		public const string DPLNAMETIMESTAMP = "dPLNameTimeStamp";
		/// <summary>Constant value containing the name of the _etblPriceListName_iBranchID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a writable object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_IBRANCHID = "_etblPriceListName_iBranchID";
		/// <summary>Constant value containing the name of the _etblPriceListName_dCreatedDate database field. The underlying field is of type DateTime with maximum length 8 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_DCREATEDDATE = "_etblPriceListName_dCreatedDate";
		/// <summary>Constant value containing the name of the _etblPriceListName_dModifiedDate database field. The underlying field is of type DateTime with maximum length 8 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_DMODIFIEDDATE = "_etblPriceListName_dModifiedDate";
		/// <summary>Constant value containing the name of the _etblPriceListName_iCreatedBranchID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_ICREATEDBRANCHID = "_etblPriceListName_iCreatedBranchID";
		/// <summary>Constant value containing the name of the _etblPriceListName_iModifiedBranchID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_IMODIFIEDBRANCHID = "_etblPriceListName_iModifiedBranchID";
		/// <summary>Constant value containing the name of the _etblPriceListName_iCreatedAgentID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_ICREATEDAGENTID = "_etblPriceListName_iCreatedAgentID";
		/// <summary>Constant value containing the name of the _etblPriceListName_iModifiedAgentID database field. The underlying field is of type Int32 with maximum length 4 and is not nullable. The field is mapped to a read only object property. Inherited from RootRecord.</summary>
		public const string _ETBLPRICELISTNAME_IMODIFIEDAGENTID = "_etblPriceListName_iModifiedAgentID";

		/// <summary>
		/// Initialise a new instance of the <see cref="DBPriceListName"/> class.
		/// </summary>
		public DBPriceListName()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating PriceListName");
			fieldManager.Declare(IDPRICELISTNAME, 0);
			fieldManager.Declare(CNAME, string.Empty);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(BDEFAULT, false);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(DPLNAMETIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTNAME_IBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTNAME_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTNAME_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTNAME_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTNAME_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTNAME_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLPRICELISTNAME_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDPRICELISTNAME, 0, true);

			tableName = TABLENAME;
			branchIDFieldName = _ETBLPRICELISTNAME_IBRANCHID;
		}

		/// <summary>Static method for instantiating and retrieving a database record (static override).</summary>
		public static DBPriceListName GetRecord(int iDPriceListName)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating PriceListName from PK");
			if(iDPriceListName == 0) throw new EvolutionDatabaseException("Cannot instantiate PriceListName with iDPriceListName == 0");
			DBPriceListName newInstance = new DBPriceListName();
			newInstance.Get(iDPriceListName);
			return newInstance;
		}

		/// <summary>Get implementation which retrieves the underlying database record using its primary key (override).</summary>
		public override void Get(int iDPriceListName)
		{
			string criteria = null;
			criteria = string.Format(@"
				IDPriceListName = {0} 
			",iDPriceListName);
			Get(criteria);
		}

		/// <summary>Get implementation which fills its fields using the supplied criteria (override).</summary>
		public override void Get(string criteria) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("select top 1 * from [_etblPriceListName] where ",thisConnection);
            thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(criteria == null || criteria.Length == 0) throw new EvolutionException("Cannot retrieve _etblPriceListName record without criteria");
			thisCommand.CommandText += criteria;
			if(thisConnection == null) throw new EvolutionDatabaseException("Record (_etblPriceListName) cannot be retrieved: database connection has not been initialised.");
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader thisDataReader = thisCommand.ExecuteReader(CommandBehavior.SingleRow);
			if(!thisDataReader.HasRows) 
			{
				thisDataReader.Close();
				throw new EvolutionDatabaseException("PriceListName record with '{0}' was not found.",criteria.Trim());
			}
			try 
			{
				thisDataReader.Read();
				readFields(thisDataReader);
			} 
			finally 
			{
				thisDataReader.Close();
			}
		}
		/// <summary>Retrieves the primary key of the first database record that satisfies the given set of criteria.</summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty,criteria,string.Empty);
		}
		/// <summary>Retrieves the primary key of the first database record that has the given set of joins and criteria.</summary>
		[DebuggerStepThrough]
		public static int GetID(string joins,string filters,string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("select top 1 IDPriceListName from [_etblPriceListName] core "+joins+(filters.Length > 0 ? " where "+filters : string.Empty)+(order.Length > 0 ? " order by "+order : string.Empty),thisConnection);
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(thisConnection == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			result = thisCommand.ExecuteScalar();
			if(result == null) 
			{
				return -1;
			} 
			else 
			{
				return (int)result;
			}
		}

		/// <summary>List implementation which retrieves a data table using the supplied joins and criteria.</summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters)
		{
			return List(joins,filters,string.Empty);
		}
		/// <summary>List implementation which retrieves a data table using the supplied joins, criteria and order.</summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters,string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("select * from [_etblPriceListName] core "+joins+(filters.Length > 0 ? " where "+filters : string.Empty)+(order.Length > 0 ? " order by "+order : string.Empty),thisConnection);
            thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter dad = new SqlDataAdapter();
			DataTable dt = new DataTable();
			dad.SelectCommand = thisCommand;
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			dad.Fill(dt);
			return dt;
		}

		/// <summary>Inserts updates to all modified fields to the underlying database.</summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("",thisConnection);
			StringBuilder fieldList = new StringBuilder();
			fieldList.Append("insert into [_etblPriceListName] (\n");

			bool firstTime = true;
			foreach(string fieldName in writableFields.FieldNames) 
			{
				if(firstTime) fieldList.Append("	 ");
				else fieldList.Append("	,");
				fieldList.Append(fieldName+"\n");
				firstTime = false;
			}
			fieldList.Append(")\nvalues (\n");
			firstTime = true;
			foreach(string fieldName in writableFields.FieldNames) 
			{
				if(firstTime) fieldList.Append("	 @");
				else fieldList.Append("	,@");
				fieldList.Append(fieldName+"\n");
				firstTime = false;
			}
			fieldList.Append(")\nselect scope_identity() ");
			thisCommand.CommandText = fieldList.ToString();
			foreach(string fieldName in writableFields.FieldNames) 
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					thisCommand.Parameters.AddWithValue("@"+fieldName,DBNull.Value);
				else
					thisCommand.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
			}
			if(thisConnection == null) throw new EvolutionDatabaseException("Record (_etblPriceListName) cannot be inserted: database connection has not been initialised.");			
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDPRICELISTNAME] = Convert.ToInt32(thisCommand.ExecuteScalar());
		}

		/// <summary>Updates to all modified fields to the underlying database.</summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _etblPriceListName");
			if(modifiedFields.Count == 0) return;
			SqlConnection thisConnection = DatabaseContext.DBConnection;
			SqlCommand thisCommand = new SqlCommand("",thisConnection);
			StringBuilder fieldList = new StringBuilder();
			fieldList.Append("update [_etblPriceListName] set\n");
			bool firstTime = true;
			foreach(string fieldName in modifiedFields.FieldNames) 
			{
				if(firstTime) fieldList.Append("	 ");
				else fieldList.Append("	,");
				fieldList.Append(fieldName+" = @"+fieldName+"\n");
				firstTime = false;
			}
			fieldList.Append("where ");
			fieldList.Append("IDPriceListName = @IDPriceListName\n");
			thisCommand.CommandText = fieldList.ToString();
			foreach(string fieldName in modifiedFields.FieldNames) 
			{
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					thisCommand.Parameters.AddWithValue("@"+fieldName,DBNull.Value);
				else
					thisCommand.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
			}
			thisCommand.Parameters.AddWithValue("@IDPriceListName",fields[IDPRICELISTNAME]);
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(thisConnection == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(thisCommand);
			} 
			else 
			{
				if(thisCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>Deletes an existing record (object method).</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("",thisConnection);
			StringBuilder fieldList = new StringBuilder();
			fieldList.Append("delete from [_etblPriceListName] where ");
			bool firstTime = true;
			foreach(string fieldName in readOnlyFields.FieldNames) 
			{
				if(!firstTime) fieldList.Append("\n	 and ");
				fieldList.Append(fieldName+" = @"+fieldName+"\n");
				firstTime = false;
			}
			thisCommand.CommandText = fieldList.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames) 
			{
				thisCommand.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
			}
			if(thisConnection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(thisCommand);
			} 
			else 
			{
				if(thisCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>Static method for deleting a database record using its primary key(static override).</summary>
		[DebuggerStepThrough]
		public static void Delete(int iDPriceListName)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblPriceListName");
			SqlConnection thisConnection = dbConn;
			SqlCommand thisCommand = new SqlCommand("",thisConnection);
			thisCommand.CommandText = @"delete from [_etblPriceListName] 
				where IDPriceListName = @IDPriceListName ";
			thisCommand.Parameters.AddWithValue("@IDPriceListName",iDPriceListName);
			if(thisConnection == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(thisConnection.State == ConnectionState.Closed) thisConnection.Open();
			if(DatabaseContext.DBTransaction != null) thisCommand.Transaction = DatabaseContext.DBTransaction;
			thisCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream) 
			{
				Defaults.AddCommandToStream(thisCommand);
			} 
			else 
			{
				if(thisCommand.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>Read only property mapped to the underlying database field IDPriceListName (Int32).</summary>
		public int IDPriceListName 
		{
			get { return (int)readOnlyFields[IDPRICELISTNAME]; }
			set { readOnlyFields[IDPRICELISTNAME] = value; }
		}
		/// <summary>Property mapped to the underlying database field cName (String).</summary>
		public string cName 
		{
			get { return (string)fields[CNAME]; }
			set 
			{
				if(value == null) 
				{
					fields[CNAME] = string.Empty;
					return;
				}
				if(value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cName' in table '_etblPriceListName' accepts a maximum character length of 30.");
				fields[CNAME] = value;
			}

		}
		/// <summary>Property mapped to the underlying database field cDescription (String).</summary>
		public string cDescription 
		{
			get { return (string)fields[CDESCRIPTION]; }
			set 
			{
				if(value == null) 
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				if(value.Length > 60) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblPriceListName' accepts a maximum character length of 60.");
				fields[CDESCRIPTION] = value;
			}

		}
		/// <summary>Property mapped to the underlying database field bDefault (Boolean).</summary>
		public bool bDefault 
		{
			get { return (bool)fields[BDEFAULT]; }
			set { fields[BDEFAULT] = value; }
		}
		/// <summary>Property mapped to the underlying database field iCurrencyID (Int32).</summary>
		public int iCurrencyID 
		{
			get { return (int)fields[ICURRENCYID]; }
			set { fields[ICURRENCYID] = value; }
		}
		/// <summary>Property mapped to the underlying database field dPLNameTimeStamp (DateTime).</summary>
		public DateTime dPLNameTimeStamp 
		{
			get { if(fields[DPLNAMETIMESTAMP] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DPLNAMETIMESTAMP]; }
			set { fields[DPLNAMETIMESTAMP] = value; }
		}
		/// <summary>Property mapped to the underlying database field _etblPriceListName_iBranchID (Int32).</summary>
		public int _etblPriceListName_iBranchID 
		{
			get { return (int)fields[_ETBLPRICELISTNAME_IBRANCHID]; }
			set { fields[_ETBLPRICELISTNAME_IBRANCHID] = value; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_dCreatedDate (DateTime).</summary>
		public DateTime _etblPriceListName_dCreatedDate 
		{
			get { if(fields[_ETBLPRICELISTNAME_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLPRICELISTNAME_DCREATEDDATE]; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_dModifiedDate (DateTime).</summary>
		public DateTime _etblPriceListName_dModifiedDate 
		{
			get { if(fields[_ETBLPRICELISTNAME_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLPRICELISTNAME_DMODIFIEDDATE]; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_iCreatedBranchID (Int32).</summary>
		public int _etblPriceListName_iCreatedBranchID 
		{
			get { return (int)fields[_ETBLPRICELISTNAME_ICREATEDBRANCHID]; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_iModifiedBranchID (Int32).</summary>
		public int _etblPriceListName_iModifiedBranchID 
		{
			get { return (int)fields[_ETBLPRICELISTNAME_IMODIFIEDBRANCHID]; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_iCreatedAgentID (Int32).</summary>
		public int _etblPriceListName_iCreatedAgentID 
		{
			get { return (int)fields[_ETBLPRICELISTNAME_ICREATEDAGENTID]; }
		}
		/// <summary>Read only property mapped to the underlying database field _etblPriceListName_iModifiedAgentID (Int32).</summary>
		public int _etblPriceListName_iModifiedAgentID 
		{
			get { return (int)fields[_ETBLPRICELISTNAME_IMODIFIEDAGENTID]; }
		}
		/// <summary>Required implementation of ICloneable.</summary>
		public override object Clone() 
		{
			DBPriceListName newInstance = this.MemberwiseClone() as DBPriceListName;
			newInstance.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			newInstance.mapFieldManager();
			return newInstance; 
		}
	}
}
