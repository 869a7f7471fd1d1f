using System;
using System.Data;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents a person in natural language.
	/// </summary>
	/// <remarks>
	/// Each sales and purchase account can be linked to various members of staff. This class helps manage the contact side of the business parties we deal with.
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class Person : BranchedRecordBase
	{
		private Designation designation;
		private Department department;
		private Address address;
		private Address postalAddress;

		private SyreTra.Internal.Database.DBPeople record = new SyreTra.Internal.Database.DBPeople();

		/// <summary>Constructor</summary>
		public Person()
		{
		}

		/// <summary>Initializes an instance with the specified identifier.</summary>
		public Person(int id)
		{
			record.Get(id);
		}

		/// <summary>Finds a matching person's identifier.</summary>
		/// <example>
		/// <code>var id = Person.Find("RIGHT( cDisplayName, 4 ) = '5299'");</code>
		/// <para>Finds a person whose display name ends in the given characters.</para>
		/// </example>
		public static int Find(string criteria)
		{
			return DBPeople.GetID(criteria);
		}

		/// <summary>Finds a matching person's identifier.</summary>
		/// <example>
		/// <code>var id = Person.Find("RIGHT( cDisplayName, 4 ) = '{0}'", new object[]{"5299"});</code>
		/// </example>
		public static int Find(string criteria, object[] args)
		{
			// Arguments are formatted straight into the SQL text without escaping.
			return Find(string.Format(criteria, args));
		}

		/// <summary>
		/// Writes the new or changed record to the ledger.
		/// </summary>
		/// <exception cref="EvolutionException">Thrown if a person's name is not set.</exception>
		protected internal override void OnSave()
		{
			// An empty display name is rebuilt from first and last names before the save is
			// rejected.
			if (FullName.Length == 0)
			{
				GenerateFullName();

				if (FullName.Length == 0)
					throw new EvolutionException("Person's name cannot be empty");
			}

			// Only addresses changed through their own object are written back; the setters
			// already write and clear the dirty flag.
			if (address != null && address.IsDirty)
				record.cAddress = address.ToString();
			if (postalAddress != null && postalAddress.IsDirty)
				record.cPostalAddress = postalAddress.ToString();

			if (ID == 0)
			{
				// The timestamp is refreshed on both insert and update, which List filters can
				// rely on.
				record.dPeopleTimeStamp = DateTime.Now;
				record.Insert();
			}
			else
			{
				record.dPeopleTimeStamp = DateTime.Now;
				record.Update();
			}
		}

		/// <summary>Deletes records from the database.</summary>
		/// <exception cref="NotImplementedException">Thrown <i>always</i>.</exception>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}

		/// <summary>Lists people based on supplies criteria.</summary>
		/// <example>
		/// <code>
		/// var list = Person.List("dPeopleTimeStamp between '2015-07-01' and '2015-07-31'");
		/// </code>
		/// <para>Returns a list of all of new and/or updated contacts in the database for the month of July of 2015.</para>
		/// </example>
		public static DataTable List(string criteria)
		{
			return DBPeople.List("", criteria);
		}

		/// <summary>Lists the people in the branch to which the user is logged in.</summary>
		public static DataTable _ListCurrentBranch(string criteria)
		{
			// The branch filter is combined with the criteria on the person branch column.
			return List(CombineBranchFilter(criteria, "_rtblPeople_iBranchID"));
		}

		/// <summary>
		/// Gets the unique record identifier.
		/// </summary>
		/// <value>Returns the record identifier or zero if the record has not been saved yet.</value>
		public override int ID
		{
			get { return record.idPeople; }
		}
		/// <summary>
		/// Gets the unique record identifier.
		/// </summary>
		/// <value>Returns the record identifier or zero if the record has not been saved yet.</value>
		public override long LongID
		{
			get { return record.idPeople; }
		}
		/// <summary>Gets or sets the branch identifier.</summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		/// <summary>Gets or sets the branch identifier.</summary>
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>Gets or sets the address of this person.</summary>
		public Address Address
		{
			get
			{
				if (address == null)
				{
					// An address built from the stored text is cached, so later edits go through
					// this object.
					address = new Address(record.cAddress);
				}

				return address;
			}
			set
			{
				address = value;
				// Passing null throws here, since ToString is called on the value.
				record.cAddress = address.ToString();
				address.IsDirty = false;
			}
		}

		/// <summary>Gets or sets the postal address.</summary>
		public Address PostalAddress
		{
			get
			{
				if (postalAddress == null)
				{
					postalAddress = new Address(record.cPostalAddress);
				}

				return postalAddress;
			}
			set
			{
				postalAddress = value;
				record.cPostalAddress = postalAddress.ToString();
				postalAddress.IsDirty = false;
			}
		}

		/// <summary>Gets or sets the comments of this person.</summary>
		public string Comments
		{
			get { return record.cComments; }
			set { record.cComments = value; }
		}

		/// <summary>Gets or sets the description of this person.</summary>
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		/// <summary>Gets or sets the initial front names of this person.</summary>
		public string Initials
		{
			get { return record.cInitials; }
			set { record.cInitials = value; }
		}

		/// <summary>Gets or sets the fax number of this person.</summary>
		public string Fax
		{
			get { return record.cTelFax; }
			set { record.cTelFax = value; }
		}

		/// <summary>Gets or sets the home telephone number of this person.</summary>
		public string TelHome
		{
			get { return record.cTelHome; }
			set { record.cTelHome = value; }
		}

		/// <summary>Gets or sets the mobile telephone number of this person.</summary>
		public string TelMobile
		{
			get { return record.cTelMobile; }
			set { record.cTelMobile = value; }
		}

		/// <summary>Gets or sets the work telephone number of this person.</summary>
		public string TelWork
		{
			get { return record.cTelWork; }
			set { record.cTelWork = value; }
		}

		/// <summary>Gets or sets the title of this person.</summary>
		public string Title
		{
			get { return record.cTitle; }
			set { record.cTitle = value; }
		}

		/// <summary>Gets or sets the web site of this person.</summary>
		public string WebPage
		{
			get { return record.cWebPage; }
			set { record.cWebPage = value; }
		}

		/// <summary>
		/// Gets or sets the birth date of this person.
		/// </summary>
		public DateTime BirthDate
		{
			get { return record.dBirthDate; }
			set { record.dBirthDate = value; }
		}

		/// <summary>
		/// Gets or sets the display name of this person.
		/// This is normally a concatenation of the first names and last name of this person.
		/// </summary>
		public string FullName
		{
			get { return record.cDisplayName; }
			set { record.cDisplayName = value; }
		}

		#region BusinessDesignation
		/// <summary>
		/// Gets or sets this person's business function or station.
		/// </summary>
		public Designation Designation
		{
			get
			{
				if (designation == null)
					if (record.iBusDesigID > 0)
						designation = new Designation(record.iBusDesigID);
				return designation;
			}
			set
			{
				// Unsaved objects are rejected because only a saved ID can be stored.
				RejectUnsaved(value);
				if (value == null)
					record.iBusDesigID = 0;
				else
					record.iBusDesigID = value.ID;
				designation = value;
			}
		}
		#endregion
		#region BusinessDepartment
		/// <summary>
		/// Gets or sets this person's business department.
		/// </summary>
		public Department Department
		{
			get
			{
				if (department == null)
					if (record.iBusDeptID > 0)
						department = new Department(record.iBusDeptID);
				return department;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null)
					record.iBusDeptID = 0;
				else
					record.iBusDeptID = value.ID;
				department = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier of the department for which this person works.
		/// </summary>
		public int DepartmentID
		{
			get { return record.iBusDeptID; }
			set
			{
				// Setting the same ID keeps the cached object; a new ID drops it so the getter
				// reloads.
				if (value != record.iBusDeptID)
				{
					record.iBusDeptID = value;
					department = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the identifier of the business designation.
		/// </summary>
		public int DesignationID
		{
			get { return record.iBusDesigID; }
			set
			{
				if (value != record.iBusDesigID)
				{
					record.iBusDesigID = value;
					designation = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the first name of this person.
		/// </summary>
		public string FirstName
		{
			get { return record.cFirstName; }
			set { record.cFirstName = value; }
		}

		/// <summary>
		/// Gets or sets the surname of this person.
		/// </summary>
		public string LastName
		{
			get { return record.cLastName; }
			set { record.cLastName = value; }
		}

		/// <summary>
		/// Concatenates persons names.
		/// </summary>
		public void GenerateFullName()
		{
			FullName = FirstName;
			// The space is added only when both parts are present, e.g. "Ann" + "Lee" gives "Ann
			// Lee" and "" + "Lee" gives "Lee".
			if (LastName.Length > 0 && FullName.Length > 0)
				FullName += " ";
			FullName += LastName;
		}
		/// <summary>
		/// Gets or sets the Internet e-mail address of this person.
		/// </summary>
		/// <remarks>
		/// The property exposed is the cEmail field.
		/// </remarks>
		public string EmailAddress
		{
			get { return record.cEmail; }
			set { record.cEmail = value; }
		}

		/// <summary>
		/// Gets the user defined fields for this person.
		/// </summary>
		public FieldCollection UserFields
		{
			get { return record.UserFields; }
		}

		#region CreateLink( AccountBase )
		/// <summary>
		/// This function links this people record to the account specified.
		/// </summary>
		/// <param name="branchRecord">The ledger account with which to associate this contact with.</param>
		/// <exception cref="EvolutionException">
		/// If this person record or <paramref name="branchRecord"/> are not saved or if they are not customers, prospects or suppliers.
		/// </exception>
		public void _CreateLink( BranchedRecordBase branchRecord )
		{
			string module = string.Empty;
			// The module code stored on the link depends on the account kind: AR for customers, CM
			// for prospects, AP for suppliers.
			if ( branchRecord is Customer )
				module = "AR";
			else if (branchRecord is Prospect)
				module = "CM";
			else if (branchRecord is Supplier)
				module = "AP";
			else
				throw new EvolutionException("Person records can only be linked to customers and prospects at this stage.");

			RejectUnsaved(branchRecord);
			RejectUnsaved(this);

			// An existing link for the same account, person and module is not duplicated.
			if (DBPeopleLinks.GetID(string.Format("iDebtorID = {0} and iPeopleID = {1} and cModule = '{2}'", branchRecord.ID, ID, module)) == -1)
			{
				DBPeopleLinks link = new DBPeopleLinks();
				link.iDebtorID = branchRecord.ID;
				link.iPeopleID = ID;
				link.cModule = module;
				link.Insert();
			}
		}
		#endregion
	}
}
