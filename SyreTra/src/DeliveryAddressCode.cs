/*
 * Wraps one delivery address code row, which is a code plus a description, so it can be loaded,
 * looked up, listed and saved. Rows are fetched through RecordCacheManager by ID, or found by code
 * through a quoted criteria string. GetDefault supplies a code for callers that need one, and
 * creates and saves a code named Main when the table yields none.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class DeliveryAddressCode : BranchedRecordBase
    {
    #region Locals...

        /// <summary>
        /// Starts as an empty record for a new code; the ID and code constructors replace it with
        /// the cached row.
        /// </summary>
        private DBDelAddressCode record = new DBDelAddressCode();

    #endregion Locals...

    #region Construction...

        public DeliveryAddressCode()
        {
        }

        public DeliveryAddressCode(int id)
        {
            record = (DBDelAddressCode)RecordCacheManager.Fetch(typeof(DBDelAddressCode), id);
        }

        public DeliveryAddressCode(string code) : this()
        {
            // Single quotes are doubled so the code can sit inside the SQL literal, and a null
            // code is searched as an empty string; GetID returns -1 when no row matches.
            int id = DBDelAddressCode.GetID(string.Format("cDelAddressCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            if (id == -1)
                throw new EvolutionException(String.Format("Delivery address code '{0}' not found.", code));

            record = (DBDelAddressCode)RecordCacheManager.Fetch(typeof(DBDelAddressCode), id);
        }

    #endregion Construction...

    #region Evolution overrides...

        protected internal override void OnSave()
        {
            RejectEmpty(Code, "A delivery address code requires a code value");
            // Looks up the ID of any row that already holds this code and hands it, with the
            // exception to raise, to RejectDuplicate before anything is written.
            RejectDuplicate(FindByCode(Code), new EvolutionException("Delivery address code '{0}' already exists", Code));

            // An ID of 0 means the row has never been stored, so it is inserted; otherwise the
            // existing row is updated.
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        public override int ID
        {
            get { return record.IDDelAddressCode; }
        }

        public override long LongID
        {
            get { return record.IDDelAddressCode; }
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

    #region Fields...

        public string Code
        {
            get { return record.cDelAddressCode; }
            set { record.cDelAddressCode = value; }
        }

        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription = value; }
        }

    #endregion Fields...

        public static int Find(string criteria)
        {
            return DBDelAddressCode.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return DBDelAddressCode.GetID(string.Format("cDelAddressCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        internal static DeliveryAddressCode GetDefault()
        {
            // An empty criteria string asks for any code; -1 means none came back, so a code named
            // Main is created, saved and returned, and a message is written to the console.
            int id = Find(string.Empty);
            if (id == -1)
            {
                Console.WriteLine("Delivery Address Code generated.");
                DeliveryAddressCode code = new DeliveryAddressCode();
                code.Code = "Main";
                code.Save();
                return code;
            }

            return new DeliveryAddressCode(id);
        }

        public static System.Data.DataTable List(string criteria)
        {
            // Rows come back ordered by code.
            return DBDelAddressCode.List(string.Empty, criteria, "cDelAddressCode");
        }
    }
}
