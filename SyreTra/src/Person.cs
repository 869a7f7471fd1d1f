/*
 * Represents a contact person record with names, phone numbers, addresses, a designation and a
 * department. Addresses, designation and department are built lazily from the stored values and
 * cached. OnSave writes back any address edited in place, fills in the display name if it is
 * empty, and stamps the time on the record. _CreateLink connects a saved person to a saved
 * customer, prospect or supplier through a separate link table, adding each link only once.
 */
using System;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Summary description for People.
	/// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Person : BranchedRecordBase
	{
        #region Private Fields

        /// <summary>
        /// Caches built on first access. Designation and department are loaded from their ids, and
        /// the two addresses are parsed from the record's strings.
        /// </summary>
        private Designation designation;
        private Department department;
        private Address address;
        private Address postalAddress;
		private DBPeople record = new DBPeople();

		#endregion

		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public Person()
		{
		}

		public Person(int id)
        {
            record.Get(id);
		}

		#endregion

		#region Static methods

		public static int Find(string criteria)
        {
            return DBPeople.GetID(criteria);
        }

		/// <summary>
		/// Formats criteria with args before searching. The arguments are inserted as given,
		/// without quote escaping.
		/// </summary>
		public static int Find(string criteria, object[] args)
		{
			return Find(String.Format(criteria, args));
		}
		#endregion
        #region RecordBase methods

        protected internal override void OnSave()
        {
            // An empty display name is first rebuilt from first and last name. The save fails only
            // when both of those are empty as well.
            if (FullName.Length == 0)
            {
                GenerateFullName();
                if (FullName.Length == 0)
                {
                    throw new EvolutionException("Person's name cannot be empty");
                }
            }
            // The Address setters already write the string and clear the dirty flag. This step
            // catches addresses changed in place through the getter.
            if (address != null && address.IsDirty)
                record.cAddress = address.ToString();
            if (postalAddress != null && postalAddress.IsDirty)
                record.cPostalAddress = postalAddress.ToString();

			if (ID == 0)
            {
                record.dPeopleTimeStamp = System.DateTime.Now;
                record.Insert ();
            }
            else
            {
                record.dPeopleTimeStamp = System.DateTime.Now;
                record.Update ();
            }
        }

		public static System.Data.DataTable List(string criteria)
		{
			return DBPeople.List("", criteria);
		}

		public static System.Data.DataTable _ListCurrentBranch(string criteria)
		{
			// Narrows the criteria to the current branch through CombineBranchFilter, using the
			// people table's branch column.
			return List(CombineBranchFilter(criteria, "_rtblPeople_iBranchID"));
		}

		#endregion

        #region Properties

        public override int ID
        {
            get
            {
                return record.idPeople;
            }
        }

        public override long LongID
        {
            get
            {
                return record.idPeople;
            }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// The employee or person's address
        /// </summary>
        public Address Address
        {
            get
            {
                // Parsed from the stored string on first read and cached. Later edits to the
                // returned object reach the record only when OnSave finds it dirty.
                if (address == null)
                {
                    address = new Address(record.cAddress);
                }
                return address;
            }
            set
            {
                // The string is written at once and the dirty flag is cleared, so OnSave does not
                // write it again. The value must not be null.
                address = value;
                record.cAddress = address.ToString();
                address.IsDirty = false;
            }
        }
        /// <summary>
        /// The employee or person's full postal address
        /// </summary>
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
        public string Comments
        {
            get
            {
                return record.cComments;
            }
            set
            {
                record.cComments = value;
            }
        }
        public string Description
        {
            get
            {
                return record.cDescription;
            }
            set
            {
                record.cDescription = value;
            }
        }
        public string Initials
        {
            get
            {
                return record.cInitials;
            }

            set
            {
                record.cInitials = value;
            }
        }
        /// <summary>
        /// The employee or person's fax number
        /// </summary>
        public string Fax
        {
            get
            {
                return record.cTelFax;
            }
            set
            {
                record.cTelFax = value;
            }
        }
        public string TelHome
        {
            get
            {
                return record.cTelHome;
            }
            set
            {
                record.cTelHome = value;
            }
        }
        public string TelMobile
        {
            get
            {
                return record.cTelMobile;
            }
            set
            {
                record.cTelMobile = value;
            }
        }
        public string TelWork
        {
            get
            {
                return record.cTelWork;
            }
            set
            {
                record.cTelWork = value;
            }
        }
        public string Title
        {
            get
            {
                return record.cTitle;
            }
            set
            {
                record.cTitle = value;
            }
        }
        public string WebPage
        {
            get
            {
                return record.cWebPage;
            }
            set
            {
                record.cWebPage = value;
            }
        }
        public System.DateTime BirthDate
        {
            get
            {
                return record.dBirthDate;
            }
            set
            {
                record.dBirthDate = value;
            }
        }

        public string FullName
        {
            get
            {
                return record.cDisplayName;
            }
            set
            {
                record.cDisplayName = value;
            }
        }
        /// <summary>
        /// A calculated property containing information of the employee or person's business designation
        /// </summary>
        public Designation Designation
        {
            get
            {
                // An id of 0 or less yields null, and the lookup is tried again on each read until
                // an id is set.
                if (designation == null)
                    if (record.iBusDesigID > 0)
                        designation = new Designation(record.iBusDesigID);

                return designation;
            }
            set
            {
                // Only a saved designation may be assigned. Null clears the stored id to 0.
                RejectUnsaved(value);
                if (value == null) record.iBusDesigID = 0;
                else record.iBusDesigID = value.ID;
                designation = value;
            }
        }

        /// <summary>
        /// A calculated property containing information of the employee or person's business department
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
                // Only a saved department may be assigned. Null stores id 0.
                RejectUnsaved(value);
                if (value == null) record.iBusDeptID = 0;
                else record.iBusDeptID = value.ID;

                department = value;
            }
        }
        /// <summary>
        /// This value holds the unique id of the department
        /// </summary>
        public int DepartmentID
        {
            get
            {
                return record.iBusDeptID;
            }
            set
            {
                // The cached Department is dropped only when the id actually changes, so the next
                // read loads the new department.
                if (value != record.iBusDeptID)
                {
                    record.iBusDeptID = value;
                    department = null;
                }
            }
        }
        /// <summary>
        /// This value holds the unique id of the designation
        /// </summary>
        public int DesignationID
        {
            get
            {
                return record.iBusDesigID;
            }
            set
            {
                // Same rule as DepartmentID: a changed id clears the cached Designation.
                if (value != record.iBusDesigID)
                {
                    record.iBusDesigID = value;
                    designation = null;
                }
            }
        }
        /// <summary>
        /// This value holds the first name of the employee or person
        /// </summary>
        public string FirstName
        {
            get
            {
                return record.cFirstName;
            }
            set
            {
                record.cFirstName = value;
            }
        }

        /// <summary>
        /// This value holds the last name of the employee or person
        /// </summary>
        public string LastName
        {
            get
            {
                return record.cLastName;
            }
            set
            {
                record.cLastName = value;
            }
        }

        /// <summary>
        /// Joins the names with one space only when both are present. For example, "X" and "Y" give
        /// "X Y", "X" alone gives "X", and "Y" alone gives "Y". LastName must not be null.
        /// </summary>
        public void GenerateFullName()
        {
            FullName = FirstName;
            if (LastName.Length > 0)
                if (FullName.Length > 0)
                    FullName += " ";
            FullName += LastName;
        }
        /// <summary>
        /// This value holds the primary email address of an employee or person
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return record.cEmail;
            }
            set
            {
                record.cEmail = value;
            }
        }

        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        #endregion

        public void _CreateLink(BranchedRecordBase record)
        {
            // The module code recorded with the link depends on the account type: AR for
            // customers, CM for prospects and AP for suppliers. Any other type throws.
            string module = String.Empty;
            if (record is Customer)
                module = "AR";
            else if (record is Prospect)
                module = "CM";
            else if (record is Supplier)
                module = "AP";
            else
                throw new EvolutionException(
                    "Person records can only be linked to customers and prospects at this stage.");

            // Both records must already be saved, because their ids are stored in the link.
            RejectUnsaved(record);
            RejectUnsaved(this);

            // A link is inserted only if none exists for the same account id, person and module,
            // so repeated calls add nothing. The account's id goes into iDebtorID for all three
            // account types.
            if (DBPeopleLinks.GetID(
                String.Format(
                "iDebtorID = {0} and iPeopleID = {1} and cModule = '{2}'",
                record.ID, ID, module)) == -1)
            {
                DBPeopleLinks newLink = new DBPeopleLinks();
                newLink.iDebtorID = record.ID;
                newLink.iPeopleID = ID;
                newLink.cModule = module;
                newLink.Insert();
            }
        }
	}
}
