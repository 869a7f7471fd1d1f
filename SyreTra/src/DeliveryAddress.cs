/*
 * Represents one delivery address that belongs to either a customer or a supplier account and is
 * identified by a delivery address code. The owning account is stored as an ID plus a module flag,
 * and the Account, Code and Address properties build their objects from the record on first read
 * and cache them. Address lines live in a separate Address object whose dirty flag decides whether
 * OnSave copies them back into the record. Saving refuses a missing code or account and checks for
 * another address with the same code on the same account; the static _Select and List methods turn
 * query results into arrays or tables with default addresses first.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
    public class DeliveryAddress : BranchedRecordBase
    {
    #region Locals...

        /// <summary>
        /// Holds the column values; the cached account, code and address objects below are built
        /// from it on demand.
        /// </summary>
        internal DBDelAddress record = new DBDelAddress();

        private Address address;
        private DeliveryAddressCode code;
        private DrCrAccount account;

        /// <summary>
        /// Values stored in iDCModule to say which kind of account iAccountID refers to: 0 for
        /// customers, 1 for suppliers.
        /// </summary>
        internal enum Module
        {
            Unknown = -1,
            AR = 0,
            AP = 1
        }
    #endregion Locals...

    #region Construction...

        public DeliveryAddress(){}
        public DeliveryAddress(int id)
        {
            record.Get(id);
        }

    #endregion Construction...

    #region Properties...

        public int AccountID
        {
            get { return record.iAccountID; }
        }

        public DrCrAccount Account
        {
            get
            {
                // The account is built only when an ID is present and the module is AR or AP; any
                // other module value leaves the result null, and the built object stays cached
                // until the setter replaces it.
                if (this.account == null)
                    if (record.iAccountID > 0)
                    {
                        if (record.iDCModule == (int)Module.AR)
                            this.account = new Customer(record.iAccountID);
                        else if (record.iDCModule == (int)Module.AP)
                            this.account = new Supplier(record.iAccountID);
                    }
                return account;
            }
            internal set
            {
                // A null account clears the ID but leaves iDCModule as it was.
                if (value == null)
                    record.iAccountID = 0;
                else
                {
                    // An account that has not been saved yet has ID 0 here; OnSave copies the ID
                    // again before inserting.
                    record.iAccountID = value.ID;
                    if (value is Customer)
                        record.iDCModule = (int)Module.AR;
                    else if (value is Supplier)
                        record.iDCModule = (int)Module.AP;
                    else throw new EvolutionException("{0} is not a valid type for a delivery address account.", value.GetType());
                }
                this.account = value;
            }
        }

        public bool IsDefault
        {
            get { return record.bDefault; }
            internal set { record.bDefault = value; }
        }

    #endregion Properties...

    #region Methods...

        internal static DeliveryAddress[] _Select(DrCrAccount account)
        {
            // A null account yields null rather than an empty array.
            if (account == null) return null;

            Module mod;
            if (account is Customer)
                mod = Module.AR;
            else if (account is Supplier)
                mod = Module.AP;
            else
                throw new EvolutionException("Invalid account type for delivery address collection.");

            // Default addresses sort first (bDefault desc), then by description.
            return _Select(string.Format("iDCModule = {0} and iAccountID = {1}", (int)mod, account.ID),
                "bDefault desc, cDescription");
        }

        public static DeliveryAddress[] _Select(string criteria)
        {
            return _Select(criteria, string.Empty);
        }

        public static DeliveryAddress[] _Select(string criteria, string sortOrder)
        {
            System.Data.DataTable dtAddresses = List(criteria, sortOrder);
            DeliveryAddress[] addresses = new DeliveryAddress[dtAddresses.Rows.Count];

            // Each row is loaded straight into a new object's record, so no further query is made
            // per address.
            for (int i = 0; i < dtAddresses.Rows.Count; i++)
            {
                DeliveryAddress addr = new DeliveryAddress();
                addr.record.Get(dtAddresses.Rows[i]);

                addresses[i] = addr;
            }

            return addresses;
        }

    #endregion Methods...

    #region Fields...

        public int CodeID
        {
            get { return record.iDelAddressCodeID; }
        }

        public DeliveryAddressCode Code
        {
            get
            {
                // Built once from iDelAddressCodeID and cached; an ID of 0 or less leaves it null.
                if (this.code == null)
                    if (record.iDelAddressCodeID > 0)
                        code = new DeliveryAddressCode(record.iDelAddressCodeID);

                return code;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iDelAddressCodeID = 0;
                else
                    record.iDelAddressCodeID = value.ID;

                this.code = value;
            }
        }

        public Address Address
        {
            get
            {
                // Built from the six address columns on first read; clearing IsDirty afterwards
                // means that merely reading the address does not make OnSave write the lines back.
                // Setting Address to null makes the next read rebuild it from the record.
                if (address == null)
                {
                    address = new Address();
                    address.Line1 = record.cDelAddress1;
                    address.Line2 = record.cDelAddress2;
                    address.Line3 = record.cDelAddress3;
                    address.Line4 = record.cDelAddress4;
                    address.Line5 = record.cDelAddress5;
                    address.PostalCode = record.cDelAddressPC;
                    // reset flag
                    address.IsDirty = false;
                }
                    
                return address;
            }
            set
            {
                // Marking the assigned address dirty makes the next OnSave copy its lines into the
                // record, even if they are not edited afterwards.
                address = value;
                if (address != null)
                    address.IsDirty = true;
            }
        }

        public string EmailAddress
        {
            get { return record.cEmail; }
            set { record.cEmail = value; }
        }

        public string Telephone1
        {
            get { return record.cDelTelephone1; }
            set { record.cDelTelephone1 = value; }
        }

        public string Telephone2
        {
            get { return record.cDelTelephone2; }
            set { record.cDelTelephone2 = value; }
        }

        public string CellPhone
        {
            get { return record.cDelCellular; }
            set { record.cDelCellular = value; }
        }

        public string Fax
        {
            get { return record.cDelFax; }
            set { record.cDelFax = value; }
        }

        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription = value; }
        }

    #endregion Fields...

    #region Evolution overrides...

        protected internal override void OnSave()
        {
            RejectNull(Code, "A delivery address requires a code.");
            RejectNull(Account, "A delivery address requires an account.");
            // If the account was assigned before it had been saved, iAccountID was stored as
            // 0; RejectUnsaved is applied to the cached account and its current ID is then
            // copied in before the duplicate check reads it.
            if (AccountID == 0)
            {
                RejectUnsaved(account);
                record.iAccountID = account.ID;
            }

            // The lookup matches module, account ID and code ID together, so the same code can be
            // used on other accounts.
            RejectDuplicate(Find(AccountID, (Module)record.iDCModule, CodeID), generateDuplException());
                        
            // Reading the Address property rather than the field guarantees an object exists here,
            // so the field used on the following lines is never null.
            if (this.Address.IsDirty)
            {
                record.cDelAddress1 = address.Line1;
                record.cDelAddress2 = address.Line2;
                record.cDelAddress3 = address.Line3;
                record.cDelAddress4 = address.Line4;
                record.cDelAddress5 = address.Line5;
                record.cDelAddressPC = address.PostalCode;
                // reset flag
                this.address.IsDirty = false;
            }

            // The timestamp is refreshed on every save, whether insert or update.
            record.dDelAddressTimeStamp = DateTime.Now;

            if (ID == 0)
            {
                record.Insert();
                
            }
            else
                record.Update();
        }

        internal EvolutionException generateDuplException()
        {
            // The module name prints as AR or AP, giving for example "... for AR account 'C001'".
            return new EvolutionException("Delivery address with code '{0}' already exists for {1} account '{2}'", Code.Code, ((Module)record.iDCModule).ToString(), Account.Code);
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        public override int ID
        {
            get { return record.idDelAddress; }
        }

        public override long LongID
        {
            get { return record.idDelAddress; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

    #endregion Evolution overrides...

        public static int Find(string criteria)
        {
            return DBDelAddress.GetID(criteria);
        }

        internal static int Find(int AccountID, Module mod, int codeID)
        {
            return DBDelAddress.GetID(string.Format("iDCModule = {0} and iDelAddressCodeID = {1} and iAccountID = {2}", (int)mod, codeID, AccountID));
        }

        public static System.Data.DataTable List(string criteria)
        {
            return List(criteria, "bDefault desc, cDescription");
        }
        
        public static System.Data.DataTable List(string criteria, string sortOrder)
        {
            return DBDelAddress.List(string.Empty, criteria, sortOrder);
        }
    }
}
