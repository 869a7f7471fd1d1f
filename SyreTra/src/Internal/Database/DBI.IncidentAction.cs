/*
 * Maps rows of the _rtblIncidentAction table onto a record object whose columns are declared
 * through fieldManager and then read and written through the base class's fields, readOnlyFields,
 * writableFields, modifiedFields and rawFields collections. Get loads one row by key or by
 * caller-supplied criteria and copies it into the fields with readFields. The static GetID and
 * List methods run ad hoc selects built from join, filter and order text. Insert, Update and
 * Delete build parameterised statements from the field collections, open a closed connection and
 * enlist DatabaseContext.DBTransaction whenever one is set. Update and both Delete methods hand
 * the command to Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream
 * is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBIncidentAction : RecordWrapperBase, ICacheable
	{
		#region Constants
		public const string TABLENAME			= "_rtblIncidentAction";
		public const string IDINCIDENTACTION = "idIncidentAction";
		public const string CDESCRIPTION = "cDescription";
		public const string CPDESCRIPTION = "cPDescription";
		public const string _RTBLINCIDENTACTION_IBRANCHID = "_rtblIncidentAction_iBranchID";
		public const string _RTBLINCIDENTACTION_DCREATEDDATE = "_rtblIncidentAction_dCreatedDate";
		public const string _RTBLINCIDENTACTION_DMODIFIEDDATE = "_rtblIncidentAction_dModifiedDate";
		public const string _RTBLINCIDENTACTION_ICREATEDBRANCHID = "_rtblIncidentAction_iCreatedBranchID";
		public const string _RTBLINCIDENTACTION_IMODIFIEDBRANCHID = "_rtblIncidentAction_iModifiedBranchID";
		public const string _RTBLINCIDENTACTION_ICREATEDAGENTID = "_rtblIncidentAction_iCreatedAgentID";
		public const string _RTBLINCIDENTACTION_IMODIFIEDAGENTID = "_rtblIncidentAction_iModifiedAgentID";
		#endregion


		#region Constructors
		/// <summary>
		/// Every column starts with a default: 0 for ints, string.Empty for text and
		/// Defaults.NullDate for dates. Insert and Update later bind any date still equal to
		/// Defaults.NullDate as DBNull.
		/// </summary>
		public DBIncidentAction()
			: base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentAction");

			//Declare databound fields
			fieldManager.Declare(IDINCIDENTACTION,	 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CPDESCRIPTION, string.Empty);
			fieldManager.Declare(_RTBLINCIDENTACTION_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTACTION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTACTION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTACTION_IMODIFIEDAGENTID, 0);

			// The key is declared a second time, now with a third argument of true. The
			// idIncidentAction property reads this field through readOnlyFields, and Delete()
			// builds its where clause from readOnlyFields.
			fieldManager.Declare(IDINCIDENTACTION,  0, true);
			
			tableName = "_rtblIncidentAction";
			// Points the base class at the column that holds the branch id.
			branchIDFieldName = _RTBLINCIDENTACTION_IBRANCHID;
		}
		#endregion


		#region Factory Methods
		/// <summary>
		/// Rejects id 0 before touching the database. For any other id, Get throws
		/// EvolutionDatabaseException when no row matches, so a returned record always holds loaded
		/// data.
		/// </summary>
		public static DBIncidentAction GetRecord(int idIncidentAction)
		{	//Get primary key(s)
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentAction from PK");
			//Validate
			if (idIncidentAction == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate IncidentAction with idIncidentAction == 0");
			}
			//Instantiate
			DBIncidentAction record = new DBIncidentAction();
			record.Get(idIncidentAction);
			//Return
			return record;
		}
		#endregion



		#region Methods
		/// <summary>
		/// The id is formatted into plain text rather than bound as a parameter. For id 5 the
		/// criteria becomes "idIncidentAction = 5" with surrounding whitespace, and Get(string)
		/// appends it after "where ".
		/// </summary>
		public override void Get(int idIncidentAction)
		{	string criteria = null;
			//Calculate criteria
			criteria = string.Format("\r\n\t\t\t\t" +
									"idIncidentAction = {0} \r\n\t\t\t"
										, idIncidentAction);
			Get(criteria);
		}

		/// <summary>
		/// The criteria must be non-empty text that can follow "where " directly, because it is
		/// concatenated into the select unchanged.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentAction");
			//Get connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			//Build SQL
			SqlCommand dbCmd = new SqlCommand(@"select top 1 * from [_rtblIncidentAction] " + 
												"where ", dbConn);
			// The timeout is set before the criteria check and the connection check. Either check
			// can still throw before anything is executed.
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
			{	throw new EvolutionException("Cannot retrieve _rtblIncidentAction record without criteria");}
			//Append criteria
			dbCmd.CommandText += criteria;
			//Execute command (with error checking)
			if (dbConn == null)
			{	throw new EvolutionDatabaseException("Record (_rtblIncidentAction) cannot be retrieved: database connection has not been initialised.");}
			// A closed connection is opened here but is not closed again by this method.
			if (dbConn.State == ConnectionState.Closed)
			{	dbConn.Open();}
			//Bind parameters
			//NOTE: No parameters - yet. The criteria is currently appended above just like

			//old-style ASP.net

			//If it is wrapped in transaction then add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			//Get results
			SqlDataReader dbRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
			//Check for any data
			if (!dbRdr.HasRows)
			{	dbRdr.Close();
				// The reader is closed before throwing, because the finally block below only
				// guards the read that follows.
				throw new EvolutionDatabaseException("IncidentAction record with '{0}' was not found.", criteria.Trim());
			}
			try
			{	//Read data
				// CommandBehavior.SingleRow together with "top 1" means only the first matching
				// row is read, even when the criteria match several rows.
				dbRdr.Read();
				//Sort data into respective variables
				readFields(dbRdr);
			}
			finally
			{	//Release resources
				dbRdr.Close();
			}
		}

		[DebuggerStepThrough]
		public static new int GetID(string criteria)
		{	return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// filters and order must not be null, since their Length is read. Empty strings drop the
		/// where or order by clause. For example, GetID("", "cDescription = 'A'", "") runs "select
		/// top 1 idIncidentAction from [_rtblIncidentAction] core where cDescription = 'A'". The
		/// table alias "core" lets joins refer to this table.
		/// </summary>
		[DebuggerStepThrough]
		public static new int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentAction");
			//Get connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			//Build SQL
			SqlCommand dbCmd = new SqlCommand(@"select top 1 idIncidentAction from [_rtblIncidentAction] core " + joins +
												((filters.Length > 0) ? (" where " + filters) : (string.Empty)) +
												((order.Length > 0)   ? (" order by " + order) : (string.Empty)), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//Execute command (with error checking)
			if (dbConn == null)
			{	throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");}
			// ExecuteScalar returns null when the select yields no row, so -1 means "not found".
			// It is never a real id.
			object result = null;
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			//Bind parameters
			//NOTE: No parameters - yet. The criteria is currently appended above just like

			//old-style ASP.net

			//If it is wrapped in transaction then add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			//Get ID
			result = dbCmd.ExecuteScalar();
			//Return result
			if (result == null)
			{	return -1;}
			else
			{	return (int)result;}
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{	return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Like GetID, filters and order must not be null and joins are appended verbatim. No Open
		/// call is made, because SqlDataAdapter.Fill opens a closed connection itself and closes it
		/// again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentAction");
			//Get connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			//Build SQL
			SqlCommand dbCmd = new SqlCommand("select * from [_rtblIncidentAction] core " + joins +
												((filters.Length > 0) ? (" where " + filters) : (string.Empty)) +
												((order.Length > 0)   ? (" order by " + order) : (string.Empty)), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = dbCmd;
			//If it is wrapped in transaction then add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			//Get results
			da.Fill(dt);
			//Return
			return dt;
		}
		#endregion

		#region IRecord Methods
		[DebuggerStepThrough]
		public void Insert()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentAction");
			//Get connection
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			//Build SQL
			SqlCommand dbCmd = new SqlCommand(string.Empty, dbConn);
			StringBuilder delta = new StringBuilder();
            delta.Append("insert into [_rtblIncidentAction] (\n");
			// The flag puts a space instead of a comma before the first name, so neither list
			// starts with a separator.
			bool firstFlag = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstFlag)
				{	delta.Append("\t ");}
				else
				{	delta.Append("\t,");}
				delta.Append(field + "\n");
				firstFlag = false;
			}
			delta.Append(")\nvalues (\n");
			firstFlag = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstFlag)
				{	delta.Append("\t @");}
				else
				{	delta.Append("\t,@");}
				delta.Append(field + "\n");
				firstFlag = false;
			}
			delta.Append(")\nselect scope_identity() ");
			dbCmd.CommandText = delta.ToString();
			//Bind parameters
			foreach (string field in writableFields.FieldNames)
			{
				// Dates still holding Defaults.NullDate are sent as SQL NULL rather than as that
				// sentinel date. Every other value is bound as is.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{	dbCmd.Parameters.AddWithValue("@" + field,  DBNull.Value);}
				else
				{	dbCmd.Parameters.AddWithValue("@" + field,  fields[field]);}
			}
			//Execute command (with error checking)
			if (dbConn == null)
			{	throw new EvolutionDatabaseException("Record (_rtblIncidentAction) cannot be inserted: database connection has not been initialised.");}
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			//If it is wrapped in transaction then add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			//Set timeout
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//Update read-only fields
			rawFields[IDINCIDENTACTION] = Convert.ToInt32(dbCmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{	
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentAction");
			// Only modified fields are written. A record with no changes returns without touching
			// the database or the stream.
			if (modifiedFields.Count == 0)
			{	//Unchanged
				return;
			}
			//Get connection
			SqlConnection dbConn = DatabaseContext.DBConnection;
			//Build SQL
			SqlCommand dbCmd = new SqlCommand(string.Empty, dbConn);
			StringBuilder delta = new StringBuilder();
			delta.Append("update [_rtblIncidentAction] set\n");
			bool firstFlag = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstFlag)
				{	delta.Append("\t ");}
				else
				{	delta.Append("\t,");}
				// With modified fields A and B the set clause reads "\t A = @A\n\t,B = @B\n",
				// followed by "where idIncidentAction = @idIncidentAction".
				delta.Append(field + " = @" + field + "\n");
				firstFlag = false;
			}
            delta.Append("where ");
		delta.Append("idIncidentAction = @idIncidentAction" + "\n");
			dbCmd.CommandText = delta.ToString();
			//Bind parameters
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{	dbCmd.Parameters.AddWithValue("@" + field,  DBNull.Value);}
				else
				{	dbCmd.Parameters.AddWithValue("@" + field,  fields[field]);}
			}
			// The key is bound after the modified fields. If idIncidentAction was itself among
			// them, an "@idIncidentAction" parameter is added a second time.
			dbCmd.Parameters.AddWithValue("@idIncidentAction", fields[IDINCIDENTACTION]);
			//If it is wrapped in transaction then add transaction
			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			//Set timeout
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//Execute command (with error checking)
			if (dbConn == null)
			{	throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");}
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			// In stream mode the command is only recorded, so the zero-row check below does not
			// run.
			if (Defaults.OutputSqlToStream == true)
			{	//Stream SQL
				Defaults.AddCommandToStream(dbCmd);
			}
			else
			{	//Execute SQL
				// Zero affected rows means no row had this key, and it is reported as an error
				// rather than ignored.
				if (dbCmd.ExecuteNonQuery() == 0)
				{	throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
			}
		}

        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentAction");
            //Get connection
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            //Build SQL
            SqlCommand dbCmd = new SqlCommand(string.Empty, dbConn);
            StringBuilder delta = new StringBuilder();
            delta.Append("delete from [_rtblIncidentAction] where ");
            bool firstFlag = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
                if (!firstFlag)
                    delta.Append("\n\t and ");
                delta.Append(field + " = @" + field + "\n");
                firstFlag = false;
            }
            dbCmd.CommandText = delta.ToString();
            //Bind parameters
            foreach (string field in readOnlyFields.FieldNames)
            {
                // Unlike Insert and Update, key values are bound without the NullDate-to-DBNull
                // conversion.
                dbCmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            //Execute command (with error checking)
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();
            //If it is wrapped in transaction then add transaction
            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;
            //Set timeout
            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // As in Update, stream mode records the command and skips both execution and the
            // zero-row check.
            if (Defaults.OutputSqlToStream == true)
            { //Stream SQL
                Defaults.AddCommandToStream(dbCmd);
            }
            else
            { //Execute SQL
                if (dbCmd.ExecuteNonQuery() == 0)
                {    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
            }
        }

        /// <summary>
        /// Deletes by key without loading a record first. A missing id raises the same "No records
        /// affected" exception unless stream mode is on.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delete(int idIncidentAction)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentAction");
            //Get connection
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            //Build SQL
            SqlCommand dbCmd = new SqlCommand(string.Empty, dbConn);
            dbCmd.CommandText = "delete from [_rtblIncidentAction] \r\n\t\t\t\t" +
                                "where idIncidentAction = @idIncidentAction ";
            dbCmd.Parameters.AddWithValue("@idIncidentAction", idIncidentAction);
            //Execute command (with error checking)
            if (dbConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();
            //If it is wrapped in transaction then add transaction
            if (DatabaseContext.DBTransaction != null)
                dbCmd.Transaction = DatabaseContext.DBTransaction;
            //Set timeout
            dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream == true)
            { //Stream SQL
                Defaults.AddCommandToStream(dbCmd);
            }
            else
            { //Execute SQL
                if (dbCmd.ExecuteNonQuery() == 0)
                {    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");}
            }
        }
        #endregion

		#region IClonable Members

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so without the next step the clone
		/// and the original would share one manager. mapFieldManager is then run on the clone
		/// against its own copy.
		/// </summary>
		public override object Clone()
		{	DBIncidentAction clone = (DBIncidentAction)this.MemberwiseClone();
			//Clone field collection manager
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			//Recreate local mapped references
			clone.mapFieldManager();
			//Return
			return clone;
		}

		#endregion

		#region Properties
		/// <summary>
		/// The setter writes through readOnlyFields, so the value is not tracked in modifiedFields
		/// and Update never writes it.
		/// </summary>
		public int idIncidentAction
		{	get { return (int)readOnlyFields[IDINCIDENTACTION];}
			set { readOnlyFields[IDINCIDENTACTION] = value;}
		}
		public string cDescription
		{	get { return (string)fields[CDESCRIPTION];}
			set 
			{
			    // A null value is stored as string.Empty, so the getter never returns null. Values
			    // longer than 32 characters throw rather than being truncated: 32 characters are
			    // accepted, 33 throw.
			    if (value == null)
			        fields[CDESCRIPTION] = string.Empty;
			    else if (value.Length > 32)
			        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblIncidentAction' accepts a maximum character length of 32.");
			    else
				    fields[CDESCRIPTION] = value;
			}
		}
		public string cPDescription
		{	get { return (string)fields[CPDESCRIPTION];}
			set 
			{
			    // Applies the same rules as cDescription: null becomes string.Empty, and anything
			    // over 32 characters throws.
			    if (value == null)
			        fields[CPDESCRIPTION] = string.Empty;
			    else if (value.Length > 32)
			        throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPDescription' in table '_rtblIncidentAction' accepts a maximum character length of 32.");
			    else
				    fields[CPDESCRIPTION] = value;
			}
		}
		public int _rtblIncidentAction_iBranchID
		{	get { return (int)fields[_RTBLINCIDENTACTION_IBRANCHID];}
			set { fields[_RTBLINCIDENTACTION_IBRANCHID] = value;}
		}
		/// <summary>
		/// A database NULL read into the field comes back as Defaults.NullDate, the same sentinel
		/// that Insert and Update turn back into NULL. There is no setter.
		/// </summary>
		public DateTime _rtblIncidentAction_dCreatedDate
		{	get 
            { 	if (fields[_RTBLINCIDENTACTION_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
                else
					return (DateTime)fields[_RTBLINCIDENTACTION_DCREATEDDATE];}
		}
		/// <summary>
		/// Maps NULL to Defaults.NullDate in the same way as the created date, and is likewise
		/// read-only from outside.
		/// </summary>
		public DateTime _rtblIncidentAction_dModifiedDate
		{	get 
            { 	if (fields[_RTBLINCIDENTACTION_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
                else
					return (DateTime)fields[_RTBLINCIDENTACTION_DMODIFIEDDATE];}
		}

		/// <summary>
		/// Read-only here. The value comes only from what Get loaded or from the constructor
		/// default of 0.
		/// </summary>
		public int _rtblIncidentAction_iCreatedBranchID
		{	get { return (int)fields[_RTBLINCIDENTACTION_ICREATEDBRANCHID];}
		}
		public int _rtblIncidentAction_iModifiedBranchID
		{	get { return (int)fields[_RTBLINCIDENTACTION_IMODIFIEDBRANCHID];}
		}
		public int _rtblIncidentAction_iCreatedAgentID
		{	get { return (int)fields[_RTBLINCIDENTACTION_ICREATEDAGENTID];}
		}
		/// <summary>
		/// Like the other created and modified ids, this property has no setter and stays 0 until a
		/// row is loaded.
		/// </summary>
		public int _rtblIncidentAction_iModifiedAgentID
		{	get { return (int)fields[_RTBLINCIDENTACTION_IMODIFIEDAGENTID];}
		}

		#endregion


	}
}
