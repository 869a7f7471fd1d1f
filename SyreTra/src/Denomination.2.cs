/*
 * Wraps one retail denomination row, held in a DBRetailDenomination record, as a read-mostly
 * object. Instances load by ID or by code, and the static helpers return -1 from lookups or null
 * from Get calls when nothing matches. Saving and deleting through this class throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;

using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
    #region Denomination
    /// <summary>
    /// Values change only through the internal setters, and existing codes cannot be altered.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Denomination:BranchedRecordBase
    {
        internal DBRetailDenomination record = new DBRetailDenomination();

        /// <summary>
        /// A new, unloaded denomination starts out active.
        /// </summary>
        public Denomination()
        {
            record.bActive = true;
        } //constructor

        public Denomination(int id)
        {
            record.Get(id);
        } //constructor

        public Denomination(string code)
        {
            // A null code is treated as empty, and single quotes are doubled so that O'Neil
            // becomes 'O''Neil' inside the filter.
            int id = SyreTra.Internal.Database.DBRetailDenomination.GetID( String.Format("cDenominationCode = '{0}'", (code ?? string.Empty).Replace("'", "''")) );
            if (id == -1)
                throw new EvolutionException("Denomination with code '{0}' does not exist.", code);

            record.Get(id);
        } //constructor

        protected internal override void OnSave()
        {
            // Any save request fails, so denomination rows are never written through this class.
            throw new NotSupportedException();
        }

        protected internal override void OnDelete()
        {
            throw new NotSupportedException();
        }

        #region Static members

        public static DataTable List(string criteria)
        {
            return DBRetailDenomination.List(string.Empty, criteria);
        }

        /// <summary>
        /// Narrows the caller's criteria with the branch filter on _retDenomination_iBranchID
        /// before listing.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            return List(
                CombineBranchFilter(criteria, "_retDenomination_iBranchID")
            );
        }

        public static int Find(string criteria)
        {
            return DBRetailDenomination.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Uses the same quoting as the code constructor, so both lookups match the same rows.
            return Find(string.Format("cDenominationCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static Denomination Get(string criteria)
        {
            int id = Find(criteria);
            // -1 is the not-found value from GetID, and it becomes null here instead of an
            // exception.
            return id == -1 ? null : new Denomination(id);
        }

        public static Denomination GetByCode(string code)
        {
            int id = FindByCode(code);
            return id == -1 ? null : new Denomination(id);
        }

        #endregion

        #region Properties

        public override int ID
        {
            get { return record.idDenomination; }
        }

        public override long LongID
        {
            get { return record.idDenomination; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Code
        {
            get { return record.cDenominationCode; }
            internal set
            {
                // Setting the same code again on a saved record is allowed, but a different code
                // throws.
                if (ID != 0 && record.cDenominationCode != value)
                    throw new EvolutionException("An existing retail denomination code cannot be changed");

                record.cDenominationCode = value;
            }
        }

        public double Multiple
        {
            get { return record.mMultiple; }
            internal set
            {
                // On an unsaved denomination (ID 0) the assignment is silently ignored.
                if (ID != 0)  // existing denomination
                {
                    record.mMultiple = value;
                }
            }
        }

        public bool IsCoin
        {
            get { return record.bIsCoin; }
            internal set
            {
                record.bIsCoin = value;
            }
        }

        public bool Active
        {
            get { return record.bActive; }
            internal set 
            {
                record.bActive = value;
            }
        }
        #endregion
    }
    #endregion
}
