/*
 * Represents a business type record holding one text value, which is exposed as Type. Records are
 * loaded by id or by that value, with the lookup done through DBBusType.
 */
using System;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class BusinessType : BranchedRecordBase
    {
        #region Private Fields

        /// <summary>
        /// All members read and write this row. A new instance holds an unsaved row whose id is 0.
        /// </summary>
        private DBBusType record = new DBBusType();

        #endregion
        #region Construction

        public BusinessType()
        {
        }

        public BusinessType(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Finds the id by an exact cBusType match, with quotes doubled and null treated as empty,
        /// then loads that row.
        /// </summary>
        public BusinessType(string type)
        {
            record.Get(DBBusType.GetID(
                String.Format("cBusType = '{0}'", (type ?? String.Empty).Replace("'", "''"))));
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Passes the raw criteria to DBBusType.GetID unchanged.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBBusType.GetID(criteria);
        }
        #endregion

        #region Database Properties

        public override int ID
        {
            get
            {
                return record.idBusType;
            }
        }

        public override long LongID
        {
            get
            {
                return record.idBusType;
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
        /// Maps to cBusType, the same column the string constructor looks up.
        /// </summary>
        public string Type
        {
            get
            {
                return record.cBusType;
            }
            set
            {
                record.cBusType = value;
            }
        }
        #endregion
    }
}
