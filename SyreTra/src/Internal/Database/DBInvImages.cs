/*
 * Maps rows of the _etblInvImages table to a record object and runs its SQL on SQL Server, through
 * RecordWrapperBase.dbConn for every method except Update, which uses
 * DatabaseContext.DBConnection. The constructor declares each column with a typed default in
 * fieldManager, and the properties read and write those values through the fields and
 * readOnlyFields collections, checking string lengths as values come in. Get, GetID and List
 * append caller-supplied criteria text to a select, while Insert, Update and the Delete overloads
 * build parameterized statements from the writableFields, modifiedFields or readOnlyFields column
 * lists. Every statement joins DatabaseContext.DBTransaction when one is set, and Update and both
 * Delete overloads hand the command to Defaults.AddCommandToStream instead of running it while
 * Defaults.OutputSqlToStream is on. Update and the instance Delete match on the key held in the
 * object, so that key must already be loaded or set.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using SyreTra;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;
	internal class DBInvImages : RecordWrapperBase, ICacheable
	{
		public const string	TABLENAME						= "_etblInvImages";	///<summary>Constant for field name: _etblInvImages</summary>
		public const string	IDINVIMAGE						= "idInvImage";	///<summary>Constant for field name: idInvImage</summary>
		public const string	ISTOCKLINK						= "iStockLink";	///<summary>Constant for field name: iStockLink</summary>
		public const string	NINVIMAGE						= "nInvImage";	///<summary>Constant for field name: nInvImage</summary>
		public const string	CINVIMAGETYPE					= "cInvImageType";	///<summary>Constant for field name: cInvImageType</summary>
		public const string	CINVIMAGEDESC					= "cInvImageDesc";	///<summary>Constant for field name: cInvImageDesc</summary>
		public const string	BDISPLAYPROPORTION				= "bDisplayProportion";	///<summary>Constant for field name: bDisplayProportion</summary>
		public const string	BDISPLAYSTRETCH					= "bDisplayStretch";	///<summary>Constant for field name: bDisplayStretch</summary>
		public const string	IWIDTH							= "iWidth";	///<summary>Constant for field name: iWidth</summary>
		public const string	IHEIGHT							= "iHeight";	///<summary>Constant for field name: iHeight</summary>
		public const string	CACTUALTYPE						= "cActualType";	///<summary>Constant for field name: cActualType</summary>
		public const string	FLONGTITUDE						= "fLongtitude";	///<summary>Constant for field name: fLongtitude</summary>
		public const string	FLATITUDE						= "fLatitude";	///<summary>Constant for field name: fLatitude</summary>
		public const string	FSIZE							= "fSize";	///<summary>Constant for field name: fSize</summary>
		public const string	CTITLE							= "cTitle";	///<summary>Constant for field name: cTitle</summary>
		/// <summary>
		/// Unlike the column-name constants above, the audit constants below carry the table name
		/// as a prefix, and the branch one is what the constructor stores in branchIDFieldName.
		/// </summary>
		public const string _ETBLINVIMAGES_IBRANCHID		= "_etblInvImages_iBranchID";	///<summary>Constant for database field: _etblInvImages.iBranchID</summary>
		public const string _ETBLINVIMAGES_DCREATEDDATE		= "_etblInvImages_dCreatedDate";	///<summary>Constant for database field: _etblInvImages.dCreatedDate</summary>
		public const string _ETBLINVIMAGES_DMODIFIEDDATE	= "_etblInvImages_dModifiedDate";	///<summary>Constant for database field: _etblInvImages.dModifiedDate</summary>
		public const string _ETBLINVIMAGES_ICREATEDBRANCHID	= "_etblInvImages_iCreatedBranchID";	///<summary>Constant for database field: _etblInvImages.iCreatedBranchID</summary>
		public const string _ETBLINVIMAGES_IMODIFIEDBRANCHID= "_etblInvImages_iModifiedBranchID";	///<summary>Constant for database field: _etblInvImages.iModifiedBranchID</summary>
		public const string _ETBLINVIMAGES_ICREATEDAGENTID	= "_etblInvImages_iCreatedAgentID";	///<summary>Constant for database field: _etblInvImages.iCreatedAgentID</summary> 
		public const string _ETBLINVIMAGES_IMODIFIEDAGENTID	= "_etblInvImages_iModifiedAgentID";	///<summary>Constant for database field: _etblInvImages.iModifiedAgentID</summary>

		public DBInvImages() : base()
		{	
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Creating InvImages");
			
			// Each default's boxed type must match the cast in its property getter. For example,
			// fLongtitude unboxes with (double), and unboxing a boxed int 0 as double throws
			// InvalidCastException, which is why the double fields are declared with 0.00 and not
			// 0.
			fieldManager.Declare(	IDINVIMAGE,						0					);
			fieldManager.Declare(	ISTOCKLINK,						0					);
			fieldManager.Declare(	NINVIMAGE,						new byte[0]			);
			fieldManager.Declare(	CINVIMAGETYPE,					String.Empty		);
			fieldManager.Declare(	CINVIMAGEDESC,					String.Empty		);
			fieldManager.Declare(	BDISPLAYPROPORTION,				false				);
			fieldManager.Declare(	BDISPLAYSTRETCH,				false				);
			fieldManager.Declare(	IWIDTH,							0					);
			fieldManager.Declare(	IHEIGHT,						0					);
			fieldManager.Declare(	CACTUALTYPE,					String.Empty		);
			fieldManager.Declare(	FLONGTITUDE,					0.00				);
			fieldManager.Declare(	FLATITUDE,						0.00				);
			fieldManager.Declare(	FSIZE,							0.00				);
			fieldManager.Declare(	CTITLE,							String.Empty		);
			fieldManager.Declare(	_ETBLINVIMAGES_IBRANCHID,		0					);
			// The dates start as Defaults.NullDate, and Insert and Update send that value as
			// DBNull.Value, so an unset date is stored as SQL NULL.
			fieldManager.Declare(	_ETBLINVIMAGES_DCREATEDDATE,	Defaults.NullDate	);
			fieldManager.Declare(	_ETBLINVIMAGES_DMODIFIEDDATE,	Defaults.NullDate	);
			fieldManager.Declare(	_ETBLINVIMAGES_ICREATEDBRANCHID,0					);
			fieldManager.Declare(	_ETBLINVIMAGES_IMODIFIEDBRANCHID,0					);
			fieldManager.Declare(	_ETBLINVIMAGES_ICREATEDAGENTID,	0					);
			fieldManager.Declare(	_ETBLINVIMAGES_IMODIFIEDAGENTID,0					);

			// The key is declared a second time with a true third argument. The idInvImage
			// property and the instance Delete reach this key through readOnlyFields, not fields.
			fieldManager.Declare(	IDINVIMAGE,			0,	true);

			// Get(string) uses tableName in its error messages, and branchIDFieldName names the
			// prefixed branch field, not the bare iBranchID column.
			tableName = TABLENAME;			
			branchIDFieldName = _ETBLINVIMAGES_IBRANCHID;
		}

		///<summary>Returns a record.</summary>
		public static DBInvImages GetRecord(	int idInvImage)
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Creating InvImages from PK");
			
			// A zero key is rejected before any query runs, so GetRecord never returns an object
			// that still holds the default key of 0.
			if(idInvImage == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvImages with idInvImage == 0");

			DBInvImages	tbl = new DBInvImages();
			tbl.Get(	idInvImage	);
			
			return tbl;
									
		}

		///<summary> Gets the data for a particular single record, see <see cref="RecordWrapperBase.Get(int)">the base method</see>.</summary>
		public override void Get(	int idInvImage)
		{
			string	criteria		= null;
					
				// For idInvImage 42 the criteria is "idInvImage = 42" with surrounding whitespace,
				// which Get(string) appends directly after "where ".
				criteria = string.Format(	@"
				idInvImage = {0} 
			",					idInvImage	);
					
			
			Get(	criteria	);
		}

		///<summary> Gets the data for a particular single record, see <see cref="RecordWrapperBase.Get(string)">the base method</see>.</summary>
		public override void Get(	string criteria)
		{
			// Tracing here and in the other methods only writes when Defaults.TraceSwitch is at
			// verbose level.
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Getting _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			SqlCommand			localCommand			= new SqlCommand("select top 1 * from [_etblInvImages] where ", localConn);
			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Empty criteria would leave the text ending in "where ", so the method throws before
			// touching the connection.
			if(criteria == null || criteria.Length == 0)
				throw new EvolutionException("Cannot retrieve _etblInvImages record without criteria");

			// The criteria is raw SQL text and must not include the WHERE keyword, because the
			// command text already ends with it.
			localCommand.CommandText += criteria;

			if(localConn == null)
				throw new EvolutionDatabaseException(	string.Format("Record ({0}) cannot be retrieved: database connection has not been initialised.", this.tableName)	);
				
			// An open connection is left open, so the same shared connection is reused across
			// calls.
			if(localConn.State == ConnectionState.Closed)
				localConn.Open();

			// SqlClient refuses to run a command on a connection that has a pending local
			// transaction unless the command's Transaction is set to that transaction, so every
			// method attaches DatabaseContext.DBTransaction when present.
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow matches the "top 1" in the text; if the criteria matches several rows, SQL
			// Server picks which one comes back, since there is no order by.
			SqlDataReader	reader	= localCommand.ExecuteReader(CommandBehavior.SingleRow);
			
			// The reader is closed before throwing, because an open reader blocks further commands
			// on the same SqlConnection.
			if(!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException(	string.Format("InvImages record with '{0}' was not found.", criteria.Trim()) );
			}

			// The finally block closes the reader even if readFields throws while copying columns
			// into the fields, which keeps the shared connection usable.
			try
			{
				reader.Read();
				readFields(	reader	);
			}
			finally
			{
				reader.Close();
			}
		}
		
		///<summary>Finds an ID based on criteria given. The criteria should not include the WHERE clause.</summary>
		[DebuggerStepThrough]		
		public static int GetID(	string criteria)
		{
			// Passes empty joins and order, so the criteria becomes the where clause of
			// GetID(joins, filters, order).
			return	GetID(	string.Empty, criteria, string.Empty	);
		}

		///<summary>Finds an ID based on criteria given. The criteria should not include the WHERE clause.</summary>
		[DebuggerStepThrough]		
		public static int GetID(	string joins, string filters, string order)
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Getting ID from _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			// The table is aliased "core" so that joins and filters can qualify columns with it.
			// For joins "", filters "iStockLink = 5" and order "", the text is "select top 1
			// idInvImage from [_etblInvImages] core  where iStockLink = 5".
			SqlCommand			localCommand			= new SqlCommand("select top 1 idInvImage from [_etblInvImages] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), localConn);
			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if(localConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object	scalar	= null;
				
			if(localConn.State == ConnectionState.Closed)
				localConn.Open();

			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;
	
			// ExecuteScalar returns null when the query yields no row, and that case is reported
			// as -1 instead of throwing.
			scalar = localCommand.ExecuteScalar();

			if(scalar == null)
				return	-1;

			return	(int)scalar;
		}	
		
		///<summary>Lists records based on criteria given. The criteria should not include the WHERE clause.</summary>
		[DebuggerStepThrough]		
		public static DataTable List(	string joins, string filters)
		{
			// Delegates with an empty order, so no order by clause is added.
			return	List(	joins, filters, string.Empty	);
		}

		///<summary>Lists records based on criteria given. The criteria should not include the WHERE clause.</summary>
		[DebuggerStepThrough]		
		public static DataTable List(	string joins, string filters, string order)
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Listing _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			// The text is built the same way as in GetID, but it selects every column and every
			// matching row.
			SqlCommand			localCommand			= new SqlCommand("select * from [_etblInvImages] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), localConn);
			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		
			SqlDataAdapter	da	= new SqlDataAdapter();
			DataTable		dt	= new DataTable();
	
			da.SelectCommand = localCommand;
			
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;
				
				// The connection state is not checked here; SqlDataAdapter.Fill opens a closed
				// connection itself and closes it again afterwards, while an open one is left
				// open.
				da.Fill(dt);
			
			return	dt;
		}


		///<summary> Inserts a new record, see <see cref="RecordWrapperBase.Insert">the base method</see>.</summary>
		[DebuggerStepThrough]		
		public void Insert()
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			SqlCommand			localCommand			= new SqlCommand("", localConn);

			StringBuilder	sqlBuilder		= new StringBuilder();
			
			// With writable columns a and b, the builder produces "insert into [_etblInvImages]
			// (\n\t a\n\t,b\n)\nvalues (\n\t @a\n\t,@b\n)\nselect scope_identity() ".
			sqlBuilder.Append(	"insert into [_etblInvImages] (\n");
			
			bool	first = true;
			// The column list and the values list both walk writableFields.FieldNames, so they
			// come out in the same order and each column lines up with its parameter.
			foreach(string column in writableFields.FieldNames)
			{
				if(first) sqlBuilder.Append(	"\t ");
				else	  sqlBuilder.Append(	"\t,");
				sqlBuilder.Append(	column + "\n"	);
		
				first = false;
			}
			sqlBuilder.Append(	")\nvalues (\n");
			
			first = true;
			foreach(string column in writableFields.FieldNames)
			{
				if(first) sqlBuilder.Append(	"\t @");
				else	  sqlBuilder.Append(	"\t,@");
				sqlBuilder.Append(	column + "\n"	);
		
				first = false;
			}
			// SCOPE_IDENTITY returns the identity value generated by this insert in the current
			// scope, so identity values produced by triggers on other tables do not get in.
			sqlBuilder.Append(	")\nselect scope_identity() ");
			
			localCommand.CommandText = sqlBuilder.ToString();

			foreach(string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull.Value. Every other
				// value, including an empty nInvImage byte array, is sent as it is.
				if(fields[fieldName] is DateTime	&&
					(DateTime)fields[fieldName] == Defaults.NullDate)
					localCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					localCommand.Parameters.AddWithValue(
						"@" + fieldName,
						fields[fieldName]);
			}
			
			if(localConn == null)
				throw new EvolutionDatabaseException(	string.Format("Record ({0}) cannot be inserted: database connection has not been initialised.", this.tableName)	);

			if(localConn.State == ConnectionState.Closed)
				localConn.Open();

			
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;

			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// SCOPE_IDENTITY comes back as a SQL numeric, which SqlClient returns as decimal, so
			// Convert.ToInt32 is used instead of an (int) cast. The new key is stored in rawFields
			// under the key column name.
			rawFields[IDINVIMAGE]	= Convert.ToInt32(localCommand.ExecuteScalar());
		}

		///<summary> Updates an existing record, see <see cref="RecordWrapperBase.Update">the base method</see>.</summary>
		[DebuggerStepThrough]		
		public void Update()
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Updating _etblInvImages");

			// When nothing has changed, no command is built and the database is not contacted.
			if(modifiedFields.Count == 0)
				return;
			
			SqlConnection		localConn			= DatabaseContext.DBConnection;
			SqlCommand			localCommand			= new SqlCommand("", localConn);

			StringBuilder	sqlBuilder		= new StringBuilder();

			sqlBuilder.Append(	"update [_etblInvImages] set\n"	);
			
			bool	first = true;
			// Only columns in modifiedFields appear in the SET list. For a changed cTitle the text
			// is "update [_etblInvImages] set\n\t cTitle = @cTitle\nwhere idInvImage =
			// @idInvImage\n".
			foreach(string column in modifiedFields.FieldNames)
			{
				if(first) sqlBuilder.Append(	"\t "		);
				else	  sqlBuilder.Append(	"\t,"		);
				sqlBuilder.Append(	column + " = @" + column	+ "\n"	);
		
				first = false;
			}
			sqlBuilder.Append(	"where "	);
			sqlBuilder.Append(	"idInvImage = @" + "idInvImage" + "\n"	);
		
			localCommand.CommandText = sqlBuilder.ToString();
						
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(fields[fieldName] is DateTime	&&
					(DateTime)fields[fieldName] == Defaults.NullDate)
					localCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					localCommand.Parameters.AddWithValue(
						"@" + fieldName,
						fields[fieldName]);
			}

			// The key parameter is added after the loop because the WHERE clause always refers to
			// @idInvImage, whether or not the key is among the modified fields.
			localCommand.Parameters.AddWithValue(	"@" + IDINVIMAGE, fields[IDINVIMAGE]	);
			
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;

			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(localConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(localConn.State == ConnectionState.Closed)
				localConn.Open();

			// In stream mode the fully built command is handed to Defaults.AddCommandToStream and
			// not executed, so the zero-row check below is skipped.
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(	localCommand	);
				
				return;
			}

			// Zero affected rows means no row with the held idInvImage exists; this is also what
			// happens when the key was never loaded and is still 0.
			if(localCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<summary>Deletes a record from the database. </summary>
		[DebuggerStepThrough]		
		public void Delete()
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			SqlCommand			localCommand			= new SqlCommand("", localConn);

			StringBuilder	sqlBuilder		= new StringBuilder();
			
			sqlBuilder.Append(	"delete from [_etblInvImages] where "	);
			
			bool	first = true;
			// The WHERE clause tests every readOnlyFields column, joined with "and". With only the
			// key declared there, the text becomes "delete from [_etblInvImages] where idInvImage
			// = @idInvImage\n".
			foreach(string column in readOnlyFields.FieldNames)
			{
				if(!first) sqlBuilder.Append(	"\n\t and "	);
				sqlBuilder.Append(	column + " = @" + column + "\n"	);
		
				first = false;
			}
			localCommand.CommandText = sqlBuilder.ToString();
			
			// These values are sent as they are, without the NullDate to DBNull mapping used by
			// Insert and Update.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				localCommand.Parameters.AddWithValue(
					"@" + fieldName,
					fields[fieldName]);
			}
						
			if(localConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(localConn.State == ConnectionState.Closed)
				localConn.Open();
				
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;

			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, stream mode records the command without running it, so nothing is
			// deleted and no row check happens.
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(	localCommand	);
				
				return;
			}
			
			if(localCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		///<summary>Deletes a record from the database. </summary>
		[DebuggerStepThrough]		
		public static void Delete(	int idInvImage)
		{
			Trace.WriteLineIf(	Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _etblInvImages");

			SqlConnection		localConn			= RecordWrapperBase.dbConn;
			SqlCommand			localCommand			= new SqlCommand("", localConn);

			// Unlike the instance Delete, this overload needs no loaded record; it matches on the
			// key passed in, which is sent as a parameter.
			localCommand.CommandText = @"delete from [_etblInvImages] 
				where idInvImage = @idInvImage ";

			localCommand.Parameters.AddWithValue(	"@idInvImage", idInvImage	);
			
			if(localConn == null)
				throw new EvolutionDatabaseException(	string.Format("Record cannot be deleted: database connection has not been initialised.")	);

			if(localConn.State == ConnectionState.Closed)
				localConn.Open();
				
			if(DatabaseContext.DBTransaction != null)
				localCommand.Transaction = DatabaseContext.DBTransaction;
			
			localCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(	localCommand	);
				
				return;
			}

			// Zero affected rows, for example for a key of 0 or a row already removed, is reported
			// as an exception, not ignored.
			if(localCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}

		///<summary>Gets/Sets field value.</summary>
		public int idInvImage
		{
			// The key is read through readOnlyFields; Update and the instance Delete take its
			// value from the collections when building their WHERE clauses.
			get { return (int)readOnlyFields[IDINVIMAGE]; }
			set { readOnlyFields[IDINVIMAGE] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public int iStockLink
		{
			get { return (int)fields[ISTOCKLINK]; }
			set { fields[ISTOCKLINK] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public System.Byte[] nInvImage
		{
			// Returns the stored array itself, so changes made to its contents by a caller do not
			// go through this setter.
			get { return (Byte[])fields[NINVIMAGE]; }
			set { fields[NINVIMAGE] = value; }
		}
		///<summary>Gets/Sets field value. <remarks>The maximum length for this field is 10 character(s).</remarks></summary>
		public string cInvImageType
		{
			get { return (string)fields[CINVIMAGETYPE]; }
			set 
			{ 
				// A null value is stored as an empty string, so the getter never returns null for
				// a value set through here.
				if(value == null)
				{
					fields[CINVIMAGETYPE] = string.Empty;
					return;
				}
				// The limit is checked before the value is stored. An 11-character value such as
				// "ABCDEFGHIJ1" throws and leaves the previous value in place.
				if(value.Length	> 10	)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvImageType' in table '_etblInvImages' accepts a maximum character length of 10.");
				else 
					fields[CINVIMAGETYPE] = value; 
			}
		}
		///<summary>Gets/Sets field value. <remarks>The maximum length for this field is 50 character(s).</remarks></summary>
		public string cInvImageDesc
		{
			get { return (string)fields[CINVIMAGEDESC]; }
			set 
			{ 
				if(value == null)
				{
					fields[CINVIMAGEDESC] = string.Empty;
					return;
				}
				// Values up to 50 characters are accepted; 51 or more throw without changing the
				// field.
				if(value.Length	> 50	)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvImageDesc' in table '_etblInvImages' accepts a maximum character length of 50.");
				else 
					fields[CINVIMAGEDESC] = value; 
			}
		}
		///<summary>Gets/Sets field value.</summary>
		public bool bDisplayProportion
		{
			get { return (bool)fields[BDISPLAYPROPORTION]; }
			set { fields[BDISPLAYPROPORTION] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public bool bDisplayStretch
		{
			get { return (bool)fields[BDISPLAYSTRETCH]; }
			set { fields[BDISPLAYSTRETCH] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public int iWidth
		{
			get { return (int)fields[IWIDTH]; }
			set { fields[IWIDTH] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public int iHeight
		{
			get { return (int)fields[IHEIGHT]; }
			set { fields[IHEIGHT] = value; }
		}
		///<summary>Gets/Sets field value. <remarks>The maximum length for this field is 20 character(s).</remarks></summary>
		public string cActualType
		{
			get { return (string)fields[CACTUALTYPE]; }
			set 
			{ 
				if(value == null)
				{
					fields[CACTUALTYPE] = string.Empty;
					return;
				}
				// Values up to 20 characters are accepted; 21 or more throw without changing the
				// field.
				if(value.Length	> 20	)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cActualType' in table '_etblInvImages' accepts a maximum character length of 20.");
				else 
					fields[CACTUALTYPE] = value; 
			}
		}
		///<summary>Gets/Sets field value.</summary>
		public double fLongtitude
		{
			get { return (double)fields[FLONGTITUDE]; }
			set { fields[FLONGTITUDE] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public double fLatitude
		{
			get { return (double)fields[FLATITUDE]; }
			set { fields[FLATITUDE] = value; }
		}
		///<summary>Gets/Sets field value.</summary>
		public double fSize
		{
			get { return (double)fields[FSIZE]; }
			set { fields[FSIZE] = value; }
		}
		///<summary>Gets/Sets field value. <remarks>The maximum length for this field is 50 character(s).</remarks></summary>
		public string cTitle
		{
			get { return (string)fields[CTITLE]; }
			set 
			{ 
				if(value == null)
				{
					fields[CTITLE] = string.Empty;
					return;
				}
				// Values up to 50 characters are accepted; 51 or more throw without changing the
				// field.
				if(value.Length	> 50	)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTitle' in table '_etblInvImages' accepts a maximum character length of 50.");
				else 
					fields[CTITLE] = value; 
			}
		}
		///<summary>Gets/Sets field value.</summary>
		public int _etblInvImages_iBranchID
		{
			get { return (int)fields[_ETBLINVIMAGES_IBRANCHID]; }
			set { fields[_ETBLINVIMAGES_IBRANCHID] = value; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public DateTime _etblInvImages_dCreatedDate
		{
			// A DBNull read from the database is returned as Defaults.NullDate, which is the same
			// sentinel Insert and Update turn back into NULL.
			get { return fields[_ETBLINVIMAGES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLINVIMAGES_DCREATEDDATE]; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public DateTime _etblInvImages_dModifiedDate
		{
			get { return fields[_ETBLINVIMAGES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLINVIMAGES_DMODIFIEDDATE]; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public int _etblInvImages_iCreatedBranchID
		{
			// This audit field has no setter, so callers can only read it.
			get { return (int)fields[_ETBLINVIMAGES_ICREATEDBRANCHID]; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public int _etblInvImages_iModifiedBranchID
		{
			get { return (int)fields[_ETBLINVIMAGES_IMODIFIEDBRANCHID]; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public int _etblInvImages_iCreatedAgentID
		{
			get { return (int)fields[_ETBLINVIMAGES_ICREATEDAGENTID]; }
		}
		///<summary>Gets/Sets field value. <remarks>This is a read only field.</remarks></summary>
		public int _etblInvImages_iModifiedAgentID
		{
			get { return (int)fields[_ETBLINVIMAGES_IMODIFIEDAGENTID]; }
		}

		public override object Clone() 
		{
			// MemberwiseClone copies references, so without the next line the clone would share
			// fieldManager with this instance. The clone gets its own copy of the manager, and
			// mapFieldManager is then called on the clone.
			DBInvImages	clone = MemberwiseClone() as DBInvImages;
			clone.fieldManager		= (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			
			return clone;
		}
	}
}
