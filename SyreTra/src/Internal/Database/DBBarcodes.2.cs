using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	///<Summary> 
	/// Wrapper over the database table [_etblBarcodes].
	/// See the main database for description of the table.
	///</Summary>
	internal class DBBarcodes : RecordWrapperBase, ICacheable
	{
		///<Summary>
		/// The name of the table this class wraps.
		///</Summary>
		public const string TABLENAME = "_etblBarcodes"; 
		
		///<Summary>
		/// Field name for [_etblBarcodes].[idBarcode]
		///</Summary>
		public const string IDBARCODE = "idBarcode";
		///<Summary>
		/// Field name for [_etblBarcodes].[Barcode]
		///</Summary>
		public const string BARCODE = "Barcode";
		///<Summary>
		/// Field name for [_etblBarcodes].[StockID]
		///</Summary>
		public const string STOCKID = "StockID";
		///<Summary>
		/// Field name for [_etblBarcodes].[WhseID]
		///</Summary>
		public const string WHSEID = "WhseID";
		///<Summary>
		/// Field name for [_etblBarcodes].[UOMID]
		///</Summary>
		public const string UOMID_ = "UOMID";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_iBranchID]
		///</Summary>
		public const string _ETBLBARCODES_IBRANCHID = "_etblBarcodes_iBranchID";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_dCreatedDate]
		///</Summary>
		public const string _ETBLBARCODES_DCREATEDDATE = "_etblBarcodes_dCreatedDate";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_dModifiedDate]
		///</Summary>
		public const string _ETBLBARCODES_DMODIFIEDDATE = "_etblBarcodes_dModifiedDate";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_iCreatedBranchID]
		///</Summary>
		public const string _ETBLBARCODES_ICREATEDBRANCHID = "_etblBarcodes_iCreatedBranchID";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_iModifiedBranchID]
		///</Summary>
		public const string _ETBLBARCODES_IMODIFIEDBRANCHID = "_etblBarcodes_iModifiedBranchID";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_iCreatedAgentID]
		///</Summary>
		public const string _ETBLBARCODES_ICREATEDAGENTID = "_etblBarcodes_iCreatedAgentID";
		///<Summary>
		/// Field name for [_etblBarcodes].[_etblBarcodes_iModifiedAgentID]
		///</Summary>
		public const string _ETBLBARCODES_IMODIFIEDAGENTID = "_etblBarcodes_iModifiedAgentID";

		///<Summary>
        /// Initializes a new instance of the <see cref="DBBarcodes"/> class.
		///</Summary>
		public DBBarcodes()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Barcodes");

			fieldManager.Declare(IDBARCODE, 0); 
			fieldManager.Declare(BARCODE, string.Empty); 
			fieldManager.Declare(STOCKID, 0); 
			fieldManager.Declare(WHSEID, 0); 
			fieldManager.Declare(UOMID_, 0); 
			fieldManager.Declare(_ETBLBARCODES_IBRANCHID, 0); 
			fieldManager.Declare(_ETBLBARCODES_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLBARCODES_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLBARCODES_ICREATEDBRANCHID, 0); 
			fieldManager.Declare(_ETBLBARCODES_IMODIFIEDBRANCHID, 0); 
			fieldManager.Declare(_ETBLBARCODES_ICREATEDAGENTID, 0); 
			fieldManager.Declare(_ETBLBARCODES_IMODIFIEDAGENTID, 0); 

			fieldManager.Declare(IDBARCODE, 0, true); 
			
			tableName = TABLENAME;
			branchIDFieldName = _ETBLBARCODES_IBRANCHID;
		}
		
		///<Summary>
		/// Static Method to retrieve a <see cref="DBBarcodes"/> instance determined by the specified properties.
		///</Summary>
		///<returns><c>DBBarcodes</c> type instance</returns>
		public static DBBarcodes GetRecord(int idBarcode)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Barcodes from PK");

			if(idBarcode == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate Barcodes with idBarcode == 0");
			}

			DBBarcodes obj = new DBBarcodes();
			obj.Get(idBarcode);
			return obj;
		}

		///<Summary>
		/// Retrieve one row from the [_etblBarcodes] table matching the specified primary key value.
		/// <seealso cref="SyreTra.Internal.RecordWrapperBase.Get(int id)"/> 
		///</Summary>
		public override void Get(int idBarcode)
		{
			string criteria  = null;
			
			criteria = string.Format(@"
				idBarcode = {0} 
			", idBarcode);
			
			Get(criteria);
		}

		///<Summary>
		/// Retrieve one row from the database matching the specified criteria.
		/// <seealso cref="SyreTra.Internal.RecordWrapperBase.Get(string criteria)"/> 
		///</Summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;
            
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblBarcodes] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;;

			if(string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblBarcodes record without criteria");
			}

			cmd.CommandText += criteria;

			if(conn == null)
				throw new EvolutionDatabaseException("Record (_etblBarcodes) cannot be retrieved: database connection has not been initialised.");

			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			
			SqlDataReader r = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!r.HasRows)
			{
				r.Close();
				throw new EvolutionDatabaseException("Barcodes record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				r.Read();
				readFields(r);
			}
			finally
			{
				r.Close();
			}
		}

		///<Summary>
		/// Retrieve the primary key (unique integer id) of a record that matches the specified criteria
		///</Summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

        ///<Summary>
        /// Retrieve the primary key (unique integer id) of a record that matches the specified criteria
        /// and the given sort order.
        ///</Summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand cmd = new SqlCommand(""
                + "select top 1 idBarcode from [_etblBarcodes] core "
                + joins
                + ((filters.Length > 0) ? " where " + filters : string.Empty)
                + ((order.Length > 0) ? " order by " + order : string.Empty)
                , conn);

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object result = null;

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            result = cmd.ExecuteScalar();

            if (result == null)
            {
                return -1;
            }
            else
            { 
                return (int)result; 
            }

        }

        ///<Summary>
        /// Retrieve a generic <c>System.Data.DataTable</c> instance containing the results of a query.
        ///</Summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }
		
        ///<Summary>
        /// Retrieve a generic <c>System.Data.DataTable</c> instance containing the results of a query
        ///</Summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;

            SqlCommand cmd = new SqlCommand(""
                + "select * from [_etblBarcodes] core "
                + joins
                + ((filters.Length > 0) ? " where " + filters : string.Empty)
                + ((order.Length > 0) ? " order by " + order : string.Empty)
                , conn);

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
            SqlDataAdapter adp = new SqlDataAdapter();
            DataTable result= new DataTable();

            adp.SelectCommand = cmd;

            if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;

            adp.Fill(result);

            return result;
        }

		///<Summary>
		/// Insert this record to the [_etblBarcodes] table in the database, prefilling any defaults specified.
		///</Summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;
            
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sqlFields = new StringBuilder();
			
			sqlFields.Append("insert into [_etblBarcodes] (\n");
			{
				bool first = true;

				foreach(string fieldName in writableFields.FieldNames)
				{
					if(first)
					{
						sqlFields.Append("	 ");
					}
					else
					{
						sqlFields.Append("	,");
					}

					sqlFields.Append(fieldName + "\n");
					first = false;
				}
			}

			sqlFields.Append(")\n");
			sqlFields.Append("values (\n");
			{
				bool first = true;

				foreach(string fieldName in writableFields.FieldNames)
				{
					if(first)
					{
						sqlFields.Append("	 @");
					}
					else
					{
						sqlFields.Append("	,@");
					}

					sqlFields.Append(fieldName + "\n");
					first = false;
				}
			}
			sqlFields.Append(")\n");
			sqlFields.Append("select scope_identity() ");
			

			cmd.CommandText = sqlFields.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{
				if(fields[fieldName] is System.DateTime 
					&& ((System.DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			if(conn == null)
				throw new EvolutionDatabaseException("Record (_etblBarcodes) cannot be inserted: database connection has not been initialised.");

			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;;

			rawFields[IDBARCODE] = Convert.ToInt32(cmd.ExecuteScalar());		
		}

		///<Summary>
		/// Update this record in the database.
		///</Summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBarcodes");

            if (modifiedFields.Count == 0)
            {
                return;
            }

            SqlConnection conn = DatabaseContext.DBConnection;
            
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sqlFields = new StringBuilder();
			
			sqlFields.Append("update [_etblBarcodes] set\n");
			{
				bool first = true;

				foreach(string fieldName in modifiedFields.FieldNames)
				{
					if(first)
					{
						sqlFields.Append("	 ");
					}
					else
					{
						sqlFields.Append("	,");
					}

					sqlFields.Append(fieldName + " = @" + fieldName + "\n");
					first = false;
				}
			}

			sqlFields.Append("where ");

			sqlFields.Append("idBarcode = @idBarcode\n");

			cmd.CommandText = sqlFields.ToString();

			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is System.DateTime 
					&& ((System.DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			
					cmd.Parameters.AddWithValue("@idBarcode", fields[IDBARCODE]);
			
			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<Summary>
		/// Delete this record from the database.
		///</Summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;
            
			SqlCommand cmd = new SqlCommand("", conn);
			
			StringBuilder sqlFields = new StringBuilder();
			
			sqlFields.Append("delete from [_etblBarcodes] where ");
			
			{
				bool first = true;
				foreach(string fieldName in readOnlyFields.FieldNames)
				{
					if(!first)
					{
						sqlFields.Append("\n	 and ");
					}

					sqlFields.Append(fieldName + " = @" + fieldName + "\n");
					first = false;
				}
			}

			cmd.CommandText = sqlFields.ToString();
			
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<Summary>
		/// Static Method to delete a <c>_etblBarcodes</c> record.
		///</Summary>
		[DebuggerStepThrough]
		public static void Delete(int idBarcode)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBarcodes");

            SqlConnection conn = RecordWrapperBase.dbConn;
            
			SqlCommand cmd = new SqlCommand("", conn);			
			cmd.CommandText = @"delete from [_etblBarcodes] 
				where idBarcode = @idBarcode ";
			
			cmd.Parameters.AddWithValue("@idBarcode", idBarcode);
			
			if(conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(conn.State == ConnectionState.Closed)
				conn.Open();

			if(DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;;
			
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if(cmd.ExecuteNonQuery() == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[idBarcode]. The primary key for this table.
		///</Summary>
		public int idBarcode
		{
			get
			{
				return (int)readOnlyFields[IDBARCODE];
			}
			set
			{
				readOnlyFields[IDBARCODE] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[Barcode]. [Max characters: 400]
		///</Summary>
		public string Barcode
		{
			get
			{
				return (string)fields[BARCODE];
			}
			set
			{
				if(value == null)
				{
					fields[BARCODE] = string.Empty;
					return;
				}
				else if(value.Length > 400)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Barcode' in table '_etblBarcodes' accepts a maximum character length of 400."); 
				}

				fields[BARCODE] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[StockID]. 
		///</Summary>
		public int StockID
		{
			get
			{
				return (int)fields[STOCKID];
			}
			set
			{
				fields[STOCKID] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[WhseID]. 
		///</Summary>
		public int WhseID
		{
			get
			{
				return (int)fields[WHSEID];
			}
			set
			{
				fields[WHSEID] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[UOMID]. 
		///</Summary>
		public int UOMID
		{
			get
			{
				return (int)fields[UOMID_];
			}
			set
			{
				fields[UOMID_] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_iBranchID]. 
		///</Summary>
		public int _etblBarcodes_iBranchID
		{
			get
			{
				return (int)fields[_ETBLBARCODES_IBRANCHID];
			}
			set
			{
				fields[_ETBLBARCODES_IBRANCHID] = value;
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_dCreatedDate]. 
		///</Summary>
		public DateTime _etblBarcodes_dCreatedDate
		{
			get
			{
				if(fields[_ETBLBARCODES_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (System.DateTime)fields[_ETBLBARCODES_DCREATEDDATE];
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_dModifiedDate]. 
		///</Summary>
		public DateTime _etblBarcodes_dModifiedDate
		{
			get
			{
				if(fields[_ETBLBARCODES_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (System.DateTime)fields[_ETBLBARCODES_DMODIFIEDDATE];
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_iCreatedBranchID]. 
		///</Summary>
		public int _etblBarcodes_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLBARCODES_ICREATEDBRANCHID];
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_iModifiedBranchID]. 
		///</Summary>
		public int _etblBarcodes_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLBARCODES_IMODIFIEDBRANCHID];
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_iCreatedAgentID]. 
		///</Summary>
		public int _etblBarcodes_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLBARCODES_ICREATEDAGENTID];
			}
		}

		///<Summary>
		/// Property wrapper for database  table field [_etblBarcodes].[_etblBarcodes_iModifiedAgentID]. 
		///</Summary>
		public int _etblBarcodes_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLBARCODES_IMODIFIEDAGENTID];
			}
		}
        
		public override object Clone()
		{
			DBBarcodes obj = MemberwiseClone() as DBBarcodes;
			obj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			obj.mapFieldManager();
			return obj;								 
		}

	} //End of class DBBarcodes
	
} //End of namespace SyreTra.Internal.Database
