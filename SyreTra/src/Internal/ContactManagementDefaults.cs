/*
 * Exposes the contact management defaults held in one DBCMDefaults record as read-only values,
 * each returned straight from its column with no conversion or caching.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
    /// <summary>Represents the Contact Management Defaults Record.  This is enables access to the default settings available in the Contact Management Defaults screen in the Ui</summary>
    //-------------------------------------------------------------
    public class ContactManagementDefaults
    {
        private DBCMDefaults cmdef;
        internal ContactManagementDefaults(DBCMDefaults cmDefaults)
        {
            cmdef = cmDefaults;
        }

        /// <summary>Due date default value </summary>.
        public int DueDateIncrement
        {
            get { return cmdef.iDueDateIncrement; }
        }

        /// <summary>Due time default value </summary>.
        public int DueTimeIncrement
        {
            get { return cmdef.iDueTimeIncrement; }
        }

        /// <summary>The minimum number of letter/digits required to filter contacts</summary>.
        public int ContactFilterStartLength
        {
            // Reads iPeopleFilterStLength and passes it through unchanged, with no check that it
            // is positive.
            get { return cmdef.iPeopleFilterStLength; }
        }

        /// <summary>Document storage path</summary>.
        public string DocumentStoragePath
        {
            // Returned as stored; no check is made that the path exists.
            get { return cmdef.vDocStorePath; }
        }
    }
}
