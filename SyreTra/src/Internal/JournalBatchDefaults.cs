/*
 * Wraps one DBJrBatchDefs record and exposes the journal batch transaction code both as a lazily
 * resolved TransactionCode and as its raw ID, with setters on both that write the same column and
 * keep the cached object consistent. The four tax IDs are read-only pass-throughs of the record's
 * columns. Changes stay in the wrapped record; nothing here saves them.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
    /// <summary>Provides default settings applicable to journal batches.</summary>
    public class JournalBatchDefaults
    {
        /// <summary>
        /// Cached object for iTrCodeID; null until first resolved, or after TransactionCodeID
        /// changes the ID.
        /// </summary>
        TransactionCode tranCode;
        internal DBJrBatchDefs DefsRec;

        internal JournalBatchDefaults(DBJrBatchDefs jrDefaults)
        {
            DefsRec = jrDefaults;
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The transaction type associated with journals.</summary>
        public TransactionCode TransactionCode
        {
            get
            {
                // A non-positive ID means no default, so null is returned and the lookup is
                // retried on every read.
                if (tranCode == null)
                    if (DefsRec.iTrCodeID > 0)
                        tranCode = new TransactionCode(DefsRec.iTrCodeID);
                return tranCode;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                // Null stores 0; otherwise the object's ID is stored and the object cached, after
                // RejectUnsaved has run so that an exception from it leaves both unchanged.
                if (value == null)
                    DefsRec.iTrCodeID = 0;
                else
                    DefsRec.iTrCodeID = value.ID;
                tranCode = value;
            }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The id of the transaction type associated with journals.</summary>
        public int TransactionCodeID
        {
            get { return DefsRec.iTrCodeID; }
            set
            {
                // Writing the same ID keeps the cached object; a different ID, say 4 replacing 9,
                // clears it so the next read builds code 4.
                if (value != DefsRec.iTrCodeID)
                {
                    DefsRec.iTrCodeID = value;
                    tranCode = null;
                }
            }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The default input tax account used on journals.</summary>
        public int InputTaxAccountID
        {
            get { return DefsRec.iInputTaxAccID; }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The default input tax rate used on journals.</summary>
        public int InputTaxRateID
        {
            get { return DefsRec.iInputTaxID; }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The default output tax account used on journals.</summary>
        public int OutputTaxAccountID
        {
            get { return DefsRec.iOutputTaxAccID; }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        /// <summary>The default output tax rate used on journals.</summary>
        public int OutputTaxRateID
        {
            get { return DefsRec.iOutputTaxID; }
        }
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
    }
}
