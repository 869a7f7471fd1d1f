/*
 * Represents a business class record holding one text value, which is exposed as Type. Records are
 * loaded by id or by that value, and their ids are found through criteria passed straight to the
 * database layer.
 */
using System;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class BusinessClass : BranchedRecordBase
    {
        #region Private Fields

        /// <summary>
        /// Every property reads and writes this row. A new instance holds an unsaved row whose id
        /// is 0.
        /// </summary>
        private SyreTra.Internal.Database.DBBusClass record 
            = new SyreTra.Internal.Database.DBBusClass();

        #endregion
        #region Construction

        public BusinessClass()
        {
        }

        public BusinessClass(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Looks up the id by the cBusClass value, with quotes doubled and null treated as empty,
        /// then loads that row.
        /// </summary>
        public BusinessClass(string name)
        {
            record.Get(SyreTra.Internal.Database.DBBusClass.GetID(
                String.Format("cBusClass = '{0}'", (name ?? String.Empty).Replace("'", "''"))));
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Returns the id of the first match for the raw criteria, which is passed on unchanged.
        /// </summary>
        public static int Find(string criteria)
        {
            return SyreTra.Internal.Database.DBBusClass.GetID(criteria);
        }

        #endregion

        #region Properties

        public override int ID
        {
            get
            {
                return record.idBusClass;
            }
        }

        public override long LongID
        {
            get
            {
                return record.idBusClass;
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
        /// Maps directly to cBusClass, the same column the name constructor searches on.
        /// </summary>
        public string Type
        {
            get
            {
                return record.cBusClass;
            }
            set
            {
                record.cBusClass = value;
            }
        }

        #endregion
    }
}
