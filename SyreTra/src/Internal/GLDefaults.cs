/*
 * Lazily loads the journal and cashbook batch defaults for the branch in
 * DatabaseContext._ContextBranch on first access and keeps each wrapper for the life of this
 * object. The branch is read only at that first access, so a later change of context branch is not
 * reflected unless a new GLDefaults is made.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
    public class GLDefaults
    {
        private JournalBatchDefaults jrDefaults;
        private CashbookBatchDefaults cbDefaults;

        internal GLDefaults()
        {
        }

        /// <summary>
        /// Provides default and global default settings applicable to all branches;
        /// within the journal module.
        /// </summary>
        public JournalBatchDefaults JournalBatches
        {
            get
            {
                if (jrDefaults == null)
                {
                    // The record is loaded before it is wrapped, so the JournalBatchDefaults
                    // always starts with filled columns.
                    DBJrBatchDefs defs = new DBJrBatchDefs();
                    defs.GetByBranch(DatabaseContext._ContextBranch.ID);
                    jrDefaults = new JournalBatchDefaults(defs);
                }
                return jrDefaults;
            }
        }

        /// <summary>
        /// Provides default and global default settings applicable to all branches;
        /// within the cashbook module.
        /// </summary>
        public CashbookBatchDefaults CashbookBatches
        {
            get
            {
                if (cbDefaults == null)
                {
                    DBCbBatchDefs defs = new DBCbBatchDefs();
                    defs.GetByBranch(DatabaseContext._ContextBranch.ID);
                    cbDefaults = new CashbookBatchDefaults(defs);
                }
                return cbDefaults;
            }
        }


    }
}
