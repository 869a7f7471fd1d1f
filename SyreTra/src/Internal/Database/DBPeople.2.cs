using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace SyreTra.Internal.Database {
//----------------------------------------------------------- Class Definitions

	///<summary>Manages the '_rtblPeople' database record.</summary>
	///<remarks>
	/// Use DBPeople when issuing INSERT, SELECT, UPDATE and DELETE SQL requests from the server.
	///</remarks>
	internal class DBPeople : RecordWrapperBase, ICacheable {

		public const string TABLENAME = "_rtblPeople";

		public const string IDPEOPLE = "idPeople";
		public const string CFIRSTNAME = "cFirstName";
		public const string CINITIALS = "cInitials";
		public const string CLASTNAME = "cLastName";
		public const string CDISPLAYNAME = "cDisplayName";
		public const string CTITLE = "cTitle";
		public const string CDESCRIPTION = "cDescription";
		public const string CTELWORK = "cTelWork";
		public const string CTELFAX = "cTelFax";
		public const string CTELMOBILE = "cTelMobile";
		public const string CTELHOME = "cTelHome";
		public const string CEMAIL = "cEmail";
		public const string CWEBPAGE = "cWebPage";
		public const string CCOMMENTS = "cComments";
		public const string CADDRESS = "cAddress";
		public const string CPOSTALADDRESS = "cPostalAddress";
		public const string IBUSDEPTID = "iBusDeptID";
		public const string IBUSDESIGID = "iBusDesigID";
		public const string DBIRTHDATE = "dBirthDate";
		public const string DPEOPLETIMESTAMP = "dPeopleTimeStamp";
		public const string _RTBLPEOPLE_IBRANCHID = "_rtblPeople_iBranchID";
		public const string _RTBLPEOPLE_DCREATEDDATE = "_rtblPeople_dCreatedDate";
		public const string _RTBLPEOPLE_DMODIFIEDDATE = "_rtblPeople_dModifiedDate";
		public const string _RTBLPEOPLE_ICREATEDBRANCHID = "_rtblPeople_iCreatedBranchID";
		public const string _RTBLPEOPLE_IMODIFIEDBRANCHID = "_rtblPeople_iModifiedBranchID";
		public const string _RTBLPEOPLE_ICREATEDAGENTID = "_rtblPeople_iCreatedAgentID";
		public const string _RTBLPEOPLE_IMODIFIEDAGENTID = "_rtblPeople_iModifiedAgentID";
		public const string BOBJECTTOPROCESS = "bObjectToProcess";
		public const string BSTATEMAIL = "bStatEmail";
		public const string BSOURCEDOCEMAIL = "bSourceDocEmail";

		///<summary>Initialises the database operation object (DBPeople).</summary>
		///<remarks>
		///Use to initialise the database operation object for the current '_rtblPeople'
		/// database record.
		///</remarks>
		public DBPeople() {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating People");

			fieldManager.Declare(IDPEOPLE,0);
			fieldManager.Declare(CFIRSTNAME,String.Empty);
			fieldManager.Declare(CINITIALS,String.Empty);
			fieldManager.Declare(CLASTNAME,String.Empty);
			fieldManager.Declare(CDISPLAYNAME,String.Empty);
			fieldManager.Declare(CTITLE,String.Empty);
			fieldManager.Declare(CDESCRIPTION,String.Empty);
			fieldManager.Declare(CTELWORK,String.Empty);
			fieldManager.Declare(CTELFAX,String.Empty);
			fieldManager.Declare(CTELMOBILE,String.Empty);
			fieldManager.Declare(CTELHOME,String.Empty);
			fieldManager.Declare(CEMAIL,String.Empty);
			fieldManager.Declare(CWEBPAGE,String.Empty);
			fieldManager.Declare(CCOMMENTS,String.Empty);
			fieldManager.Declare(CADDRESS,String.Empty);
			fieldManager.Declare(CPOSTALADDRESS,String.Empty);
			fieldManager.Declare(IBUSDEPTID,0);
			fieldManager.Declare(IBUSDESIGID,0);
			fieldManager.Declare(DBIRTHDATE,Defaults.NullDate);
			fieldManager.Declare(DPEOPLETIMESTAMP,Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_IBRANCHID,0);
			fieldManager.Declare(_RTBLPEOPLE_DCREATEDDATE,Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare(_RTBLPEOPLE_ICREATEDBRANCHID,0);
			fieldManager.Declare(_RTBLPEOPLE_IMODIFIEDBRANCHID,0);
			fieldManager.Declare(_RTBLPEOPLE_ICREATEDAGENTID,0);
			fieldManager.Declare(_RTBLPEOPLE_IMODIFIEDAGENTID,0);
			fieldManager.Declare(BOBJECTTOPROCESS,false);
			fieldManager.Declare(BSTATEMAIL,false);
			fieldManager.Declare(BSOURCEDOCEMAIL,false);

			fieldManager.Declare(IDPEOPLE,0,true);

			tableName=TABLENAME;
			branchIDFieldName=_RTBLPEOPLE_IBRANCHID;
		}

		///<summary>Gets the people record.</summary>
		///<param name="idPeople">The primary key of the People to retrieve.</param>
		///<returns>An initialised database operation object.</returns>
		public static DBPeople GetRecord(int idPeople) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating People from PK");
			if (idPeople==0) {
				throw new EvolutionDatabaseException("Cannot instantiate People with idPeople == 0");
			}

			DBPeople people=new DBPeople();
			people.Get(idPeople);
			return people;
		}

		///<summary>Retrieves the current '_rtblPeople' database record.</summary>
		///<remarks>
		/// The databases operation object must have been instantiated to set up the compound
		/// primary key. It is not instantiated when partially initialised by the
		/// DatabaseContext.List method.
		///</remarks>
		///<param name="idPeople">The primary key of the record to retrieve.</param>
		public override void Get(int idPeople) {
			String criteria = null;

			criteria=
			$@"
				idPeople = {idPeople} 
			";
			Get(criteria);
		}

		///<summary>Retrieves a '_rtblPeople' database record.</summary>
		///<remarks>
		/// The databases operation object must have been instantiated to set up the compound
		/// primary key. It is not instantiated when partially initialised by the
		/// DatabaseContext.List method.
		///</remarks>
		///<param name="criteria">The sql criteria text.</param>
		public override void Get(string criteria) {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("select top 1 * from [_rtblPeople] where ",connection);
			command.CommandTimeout=DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _rtblPeople record without criteria");
			}
			command.CommandText+=criteria;

			if (connection==null) {
				throw new EvolutionDatabaseException("Record (_rtblPeople) cannot be retrieved: database connection has not been initialised.");
			}
			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			SqlDataReader reader=command.ExecuteReader(CommandBehavior.SingleRow);

			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("People record with '{0}' was not found.",criteria.Trim());
			}
			try {
				reader.Read();
				readFields(reader);

			} finally {
				reader.Close();
			}
		}

		///<summary>Gets the primary key of the first record to meet the criteria.</summary>
		///<remarks>
		///Records are returned from SQL using the 'top 1' clause, so the first in the
		/// returned set will be returned.
		///</remarks>
		///<returns>A primary key value or '-1' if the criteria doesn't find the record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			return GetID(String.Empty,criteria,String.Empty);
		}

		///<summary>Gets the primary key of the first record to meet the criteria.</summary>
		///<remarks>
		///Records are returned from SQL using the 'top 1' clause, so the first in the
		/// returned set will be returned.
		///</remarks>
		///<returns>A primary key value or '-1' if the criteria doesn't find the record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins,string filters,string order) {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("select top 1 "+IDPEOPLE+" "+
			                                  "from ["+TABLENAME+"] core "+joins+
	                                          (filters.Length>0 ? " where "+filters : String.Empty)+
                                              (order.Length >0 ? " order by "+order : String.Empty)
	                                          ,connection);
			command.CommandTimeout=DatabaseContext.DefaultCommandTimeout;

			if (connection==null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result=null;

			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			result=command.ExecuteScalar();

			if (result==null) {
				return -1;
			} else {
				return (int)result;
			}
		}

		///<summary>Returns a list of '_rtblPeople' records that match a criteria.</summary>
		///<remarks>
		/// This method returns the records that match the specified criteria.
		/// The criteria is added to the "where" clause of the SQL statement.
		///</remarks>
		///<returns>A data table containing the records meeting the criteria.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters) {
			return List(joins,filters,String.Empty);
		}

		///<summary>Returns a list of '_rtblPeople' records that match a criteria.</summary>
		///<remarks>
		/// This method returns the records that match the specified criteria.
		///</remarks>
		///<returns>A data table containing the records meeting the criteria.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters,string order) {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("select * from ["+TABLENAME+"] core "+joins+
	                                          (filters.Length>0 ? " where "+filters : String.Empty)+
                                              (order.Length >0 ? " order by "+order : String.Empty)
	                                          ,connection);
			command.CommandTimeout=DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter=new SqlDataAdapter();
			DataTable table=new DataTable();

			adapter.SelectCommand=command;

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			adapter.Fill(table);

			return table;
		}

		///<summary>Inserts a '_rtblPeople' database record.</summary>
		///<remarks>
		/// Only system fields are set after execution completes. All fields and prop can be
		/// read once the operation is complete.
		///</remarks>

		[DebuggerStepThrough]
		public void Insert() {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("",connection);

			StringBuilder sql=new StringBuilder();

			sql.Append("insert into [_rtblPeople] (\n");

			bool firstField=true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField) {
					sql.Append("\t ");
				} else {
					sql.Append("\t,");
				}
				sql.Append(fieldName+"\n");
				firstField=false;
			}

			sql.Append(")\nvalues (\n");
			firstField=true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstField) {
					sql.Append("\t @");
				} else {
					sql.Append("\t,@");
				}
				sql.Append(fieldName+"\n");
				firstField=false;
			}
			sql.Append(")\nselect scope_identity() ");

			command.CommandText=sql.ToString();

			foreach (string fieldName in writableFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName]==Defaults.NullDate) {
					command.Parameters.AddWithValue("@"+fieldName,DBNull.Value);
				} else {
					command.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
				}
			}

			if (connection==null) {
				throw new EvolutionDatabaseException("Record (_rtblPeople) cannot be inserted: database connection has not been initialised.");
			}

			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			rawFields[IDPEOPLE]=Convert.ToInt32(command.ExecuteScalar());
		}

		///<summary>Updates the current '_rtblPeople' database record.</summary>
		[DebuggerStepThrough]
		public void Update() {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblPeople");

			if (modifiedFields.Count==0) {
				return;
			}

			SqlConnection connection=DatabaseContext.DBConnection;
			SqlCommand command=new SqlCommand("",connection);

			StringBuilder sql=new StringBuilder();

			sql.Append("update [_rtblPeople] set\n");

			bool firstField=true;
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (firstField) {
					sql.Append("\t ");
				} else {
					sql.Append("\t,");
				}
				sql.Append(fieldName+" = @"+fieldName+"\n");
				firstField=false;
			}

			sql.Append("where ");
			sql.Append(IDPEOPLE+" = @"+IDPEOPLE+"\n");

			command.CommandText=sql.ToString();
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName]==Defaults.NullDate) {
					command.Parameters.AddWithValue("@"+fieldName,DBNull.Value);
				} else {
					command.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
				}
			}
			command.Parameters.AddWithValue("@"+IDPEOPLE,fields[IDPEOPLE]);

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection==null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				int rowsAffected=command.ExecuteNonQuery();
				if (rowsAffected==0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}

		///<summary>Deletes the current '_rtblPeople' database record.</summary>
		[DebuggerStepThrough]
		public void Delete() {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("",connection);

			StringBuilder sql=new StringBuilder();

			sql.Append("delete from [_rtblPeople] where ");

			bool firstField=true;
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!firstField) {
					sql.Append("\n\t and ");
				}
				sql.Append(fieldName+" = @"+fieldName+"\n");
				firstField=false;
			}

			command.CommandText=sql.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames) {
				command.Parameters.AddWithValue("@"+fieldName,fields[fieldName]);
			}

			if (connection==null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				int rowsAffected=command.ExecuteNonQuery();
				if (rowsAffected==0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}

		///<summary>Deletes a '_rtblPeople' database record.</summary>
		///<param name="idPeople">The primary key of the record to delete.</param>
		[DebuggerStepThrough]
		public static void Delete(int idPeople) {

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblPeople");

			SqlConnection connection=dbConn;
			SqlCommand command=new SqlCommand("",connection);

			command.CommandText="delete from [_rtblPeople] \r\n\t\t\t\t"+
			                    "where idPeople = @idPeople ";

			command.Parameters.AddWithValue("@idPeople",idPeople);

			if (connection==null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State==ConnectionState.Closed) {
				connection.Open();
			}

			if (DatabaseContext.DBTransaction!=null) { // Check if we're running in a transaction
				command.Transaction=DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				int rowsAffected=command.ExecuteNonQuery();
				if (rowsAffected==0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}

	//--------------------------------------------------------------------------

		///<summary>Gets or sets the idPeople value.</summary>
		public int idPeople {
			get { return (int)readOnlyFields[IDPEOPLE]; }
			set { readOnlyFields[IDPEOPLE] = value; }
		}

		///<summary>Gets or sets the cFirstName value.</summary>
		public string cFirstName {
			get { return (string)fields[CFIRSTNAME]; }
			set {
				if (value==null) {
					fields[CFIRSTNAME]=String.Empty;
				} else if (value.Length>20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFirstName' in table '_rtblPeople' accepts a maximum character length of 20.");
				} else {
					fields[CFIRSTNAME]=value;
				}
			}
		}

		///<summary>Gets or sets the cInitials value.</summary>
		public string cInitials {
			get { return (string)fields[CINITIALS]; }
			set {
				if (value==null) {
					fields[CINITIALS]=String.Empty;
				} else if (value.Length>5) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInitials' in table '_rtblPeople' accepts a maximum character length of 5.");
				} else {
					fields[CINITIALS]=value;
				}
			}
		}

		///<summary>Gets or sets the cLastName value.</summary>
		public string cLastName {
			get { return (string)fields[CLASTNAME]; }
			set {
				if (value==null) {
					fields[CLASTNAME]=String.Empty;
				} else if (value.Length>30) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLastName' in table '_rtblPeople' accepts a maximum character length of 30.");
				} else {
					fields[CLASTNAME]=value;
				}
			}
		}

		///<summary>Gets or sets the cDisplayName value.</summary>
		public string cDisplayName {
			get { return (string)fields[CDISPLAYNAME]; }
			set {
				if (value==null) {
					fields[CDISPLAYNAME]=String.Empty;
				} else if (value.Length>60) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDisplayName' in table '_rtblPeople' accepts a maximum character length of 60.");
				} else {
					fields[CDISPLAYNAME]=value;
				}
			}
		}

		///<summary>Gets or sets the cTitle value.</summary>
		public string cTitle {
			get { return (string)fields[CTITLE]; }
			set {
				if (value==null) {
					fields[CTITLE]=String.Empty;
				} else if (value.Length>6) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTitle' in table '_rtblPeople' accepts a maximum character length of 6.");
				} else {
					fields[CTITLE]=value;
				}
			}
		}

		///<summary>Gets or sets the cDescription value.</summary>
		public string cDescription {
			get { return (string)fields[CDESCRIPTION]; }
			set {
				if (value==null) {
					fields[CDESCRIPTION]=String.Empty;
				} else if (value.Length>50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblPeople' accepts a maximum character length of 50.");
				} else {
					fields[CDESCRIPTION]=value;
				}
			}
		}

		///<summary>Gets or sets the cTelWork value.</summary>
		public string cTelWork {
			get { return (string)fields[CTELWORK]; }
			set {
				if (value==null) {
					fields[CTELWORK]=String.Empty;
				} else if (value.Length>20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelWork' in table '_rtblPeople' accepts a maximum character length of 20.");
				} else {
					fields[CTELWORK]=value;
				}
			}
		}

		///<summary>Gets or sets the cTelFax value.</summary>
		public string cTelFax {
			get { return (string)fields[CTELFAX]; }
			set {
				if (value==null) {
					fields[CTELFAX]=String.Empty;
				} else if (value.Length>20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelFax' in table '_rtblPeople' accepts a maximum character length of 20.");
				} else {
					fields[CTELFAX]=value;
				}
			}
		}

		///<summary>Gets or sets the cTelMobile value.</summary>
		public string cTelMobile {
			get { return (string)fields[CTELMOBILE]; }
			set {
				if (value==null) {
					fields[CTELMOBILE]=String.Empty;
				} else if (value.Length>20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelMobile' in table '_rtblPeople' accepts a maximum character length of 20.");
				} else {
					fields[CTELMOBILE]=value;
				}
			}
		}

		///<summary>Gets or sets the cTelHome value.</summary>
		public string cTelHome {
			get { return (string)fields[CTELHOME]; }
			set {
				if (value==null) {
					fields[CTELHOME]=String.Empty;
				} else if (value.Length>20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelHome' in table '_rtblPeople' accepts a maximum character length of 20.");
				} else {
					fields[CTELHOME]=value;
				}
			}
		}

		///<summary>Gets or sets the cEmail value.</summary>
		public string cEmail {
			get { return (string)fields[CEMAIL]; }
			set {
				if (value==null) {
					fields[CEMAIL]=String.Empty;
				} else if (value.Length>60) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmail' in table '_rtblPeople' accepts a maximum character length of 60.");
				} else {
					fields[CEMAIL]=value;
				}
			}
		}

		///<summary>Gets or sets the cWebPage value.</summary>
		public string cWebPage {
			get { return (string)fields[CWEBPAGE]; }
			set {
				if (value==null) {
					fields[CWEBPAGE]=String.Empty;
				} else if (value.Length>50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cWebPage' in table '_rtblPeople' accepts a maximum character length of 50.");
				} else {
					fields[CWEBPAGE]=value;
				}
			}
		}

		///<summary>Gets or sets the cComments value.</summary>
		public string cComments {
			get { return (string)fields[CCOMMENTS]; }
			set {
				if (value==null) {
					fields[CCOMMENTS]=String.Empty;
				} else if (value.Length>1024) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComments' in table '_rtblPeople' accepts a maximum character length of 1024.");
				} else {
					fields[CCOMMENTS]=value;
				}
			}
		}

		///<summary>Gets or sets the cAddress value.</summary>
		public string cAddress {
			get { return (string)fields[CADDRESS]; }
			set {
				if (value==null) {
					fields[CADDRESS]=String.Empty;
				} else if (value.Length>240) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAddress' in table '_rtblPeople' accepts a maximum character length of 240.");
				} else {
					fields[CADDRESS]=value;
				}
			}
		}

		///<summary>Gets or sets the cPostalAddress value.</summary>
		public string cPostalAddress {
			get { return (string)fields[CPOSTALADDRESS]; }
			set {
				if (value==null) {
					fields[CPOSTALADDRESS]=String.Empty;
				} else if (value.Length>240) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPostalAddress' in table '_rtblPeople' accepts a maximum character length of 240.");
				} else {
					fields[CPOSTALADDRESS]=value;
				}
			}
		}

		///<summary>Gets or sets the iBusDeptID value.</summary>
		public int iBusDeptID {
			get { return (int)fields[IBUSDEPTID]; }
			set { fields[IBUSDEPTID] = value; }
		}

		///<summary>Gets or sets the iBusDesigID value.</summary>
		public int iBusDesigID {
			get { return (int)fields[IBUSDESIGID]; }
			set { fields[IBUSDESIGID] = value; }
		}

		///<summary>Gets or sets the dBirthDate value.</summary>
		public DateTime dBirthDate {
			get {
				if (fields[DBIRTHDATE]==DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DBIRTHDATE];
				}
			}
			set { fields[DBIRTHDATE] = value; }
		}

		///<summary>Gets or sets the dPeopleTimeStamp value.</summary>
		public DateTime dPeopleTimeStamp {
			get {
				if (fields[DPEOPLETIMESTAMP]==DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[DPEOPLETIMESTAMP];
				}
			}
			set { fields[DPEOPLETIMESTAMP] = value; }
		}

		///<summary>Gets or sets the _rtblPeople_iBranchID value.</summary>
		///<remarks>
		/// System values are automatically set prior to inserting and updating the record to the
		/// database and after retrieving a record from the database.
		///</remarks>
		public int _rtblPeople_iBranchID {
			get { return (int)fields[_RTBLPEOPLE_IBRANCHID]; }
			set { fields[_RTBLPEOPLE_IBRANCHID] = value; }
		}

		///<summary>Gets the _rtblPeople_dCreatedDate value.</summary>
		public DateTime _rtblPeople_dCreatedDate {
			get {
				if (fields[_RTBLPEOPLE_DCREATEDDATE]==DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_RTBLPEOPLE_DCREATEDDATE];
				}
			}
		}

		///<summary>Gets the _rtblPeople_dModifiedDate value.</summary>
		public DateTime _rtblPeople_dModifiedDate {
			get {
				if (fields[_RTBLPEOPLE_DMODIFIEDDATE]==DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_RTBLPEOPLE_DMODIFIEDDATE];
				}
			}
		}

		///<summary>Gets the _rtblPeople_iCreatedBranchID value.</summary>
		///<remarks>
		/// System values are automatically set prior to inserting and updating the record to the
		/// database and after retrieving a record from the database.
		///</remarks>
		public int _rtblPeople_iCreatedBranchID {
			get { return (int)fields[_RTBLPEOPLE_ICREATEDBRANCHID]; }
		}

		///<summary>Gets the _rtblPeople_iModifiedBranchID value.</summary>
		///<remarks>
		/// System values are automatically set prior to inserting and updating the record to the
		/// database and after retrieving a record from the database.
		///</remarks>
		public int _rtblPeople_iModifiedBranchID {
			get { return (int)fields[_RTBLPEOPLE_IMODIFIEDBRANCHID]; }
		}

		///<summary>Gets the _rtblPeople_iCreatedAgentID value.</summary>
		///<remarks>
		/// System values are automatically set prior to inserting and updating the record to the
		/// database and after retrieving a record from the database.
		///</remarks>
		public int _rtblPeople_iCreatedAgentID {
			get { return (int)fields[_RTBLPEOPLE_ICREATEDAGENTID]; }
		}

		///<summary>Gets the _rtblPeople_iModifiedAgentID value.</summary>
		///<remarks>
		/// System values are automatically set prior to inserting and updating the record to the
		/// database and after retrieving a record from the database.
		///</remarks>
		public int _rtblPeople_iModifiedAgentID {
			get { return (int)fields[_RTBLPEOPLE_IMODIFIEDAGENTID]; }
		}

		///<summary>Gets or sets the bObjectToProcess value.</summary>
		public bool bObjectToProcess {
			get { return (bool)fields[BOBJECTTOPROCESS]; }
			set { fields[BOBJECTTOPROCESS] = value; }
		}

		///<summary>Gets or sets the bStatEmail value.</summary>
		public bool bStatEmail {
			get { return (bool)fields[BSTATEMAIL]; }
			set { fields[BSTATEMAIL] = value; }
		}

		///<summary>Gets or sets the bSourceDocEmail value.</summary>
		public bool bSourceDocEmail {
			get { return (bool)fields[BSOURCEDOCEMAIL]; }
			set { fields[BSOURCEDOCEMAIL] = value; }
		}

		///<summary>Creates a copy of this database operation object.</summary>
		///<returns>A copy of this database operation object.</returns>
		public override object Clone() {
			DBPeople res=this.MemberwiseClone() as DBPeople;

			res.fieldManager=(FieldCollectionManager)this.fieldManager.Clone();
			res.mapFieldManager();

			return res;
		}
	}
}
