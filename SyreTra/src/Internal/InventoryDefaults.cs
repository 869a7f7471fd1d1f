/*
 * Wraps two inventory defaults records, one for the current branch and one global, and exposes
 * read-only settings from them, a lazily built adjustment transaction code and a lazily configured
 * auto-numbering scheme. Only PostProjectPerLine reads the global record; every other property
 * reads the branch record.
 */
using SyreTra.Internal.Database;


namespace SyreTra.Internal
{
    //---------------------------------------------------------------------
    /// <summary>
    /// Provides default values for Warehousing which include inventory posting,
    /// dynamic control account association, transaction type defaults, price
    /// calculations and number formatting.
    /// </summary>
    public class InventoryDefaults
    {
        DBStDfTbl stDefaults;
        DBStDfTbl stDefaultsGlobal;
        TransactionCode adjTranCode;

        /// <summary>
        /// Cached AutoNumberingScheme; null until AutoNumbering is first read.
        /// </summary>
        internal AutoNumberingScheme autonumbering = null;

        internal InventoryDefaults(DBStDfTbl stDefaults, DBStDfTbl stDefaultsGlobal)
        {
            this.stDefaults = stDefaults;
            this.stDefaultsGlobal = stDefaultsGlobal;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Specifies whether the item description should be posted to the Inventory transaction description.
        /// </summary>
        public bool PostInventoryLineDescription
        {
            // Returns the inverse of the stored flag, so a stored true gives false here;
            // PostGLLineDescription below inverts its flag the same way.
            get { return !stDefaults.bInvLinePostDocDesc; }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Specifies whether the item description should be posted to the G/L transaction description.
        /// </summary>
        public bool PostGLLineDescription
        {
            get { return !stDefaults.bFinLinePostDocDesc; }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Specifies whether the project should be posted on the each item line.
        /// </summary>
        public bool PostProjectPerLine
        {
            get { return stDefaultsGlobal.bPostProjectPerLine; }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Setting of 'Negative Stock Allowed' is ignored when setting it 'Yes'.
        /// Returns true if it is allowed, false otherwise.
        /// </summary>
        public bool AllowNegativeQty
        {
            // Exact comparison with the string Y, so null, lower case or any other value counts as
            // not allowed.
            get { return stDefaults.Neg_Qty == "Y"; }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Setting of 'Negative Stock Allowed' is ignored when setting it 'Yes'.
        /// Returns true if it is allowed, false otherwise.
        /// </summary>
        public bool AllowNegStockDef
        {
            get { return stDefaults.bAllowNegStockDef; }
        }

        //---------------------------------------------------------------------
        public TransactionCode _AdjustmentTransactionCode
        {
            get
            {
                // Resolved once from AdjTrCodeID when it is above zero; there is no setter, so the
                // cache is never reset, and an ID of zero keeps returning null.
                if (adjTranCode == null)
                    if (stDefaults.AdjTrCodeID > 0)
                        adjTranCode = new TransactionCode(stDefaults.AdjTrCodeID);
                return adjTranCode;
            }
        }
        public int _AdjustmentTransactionCodeID
        {
            get { return stDefaults.AdjTrCodeID; }
        }
        public AutoNumberingScheme AutoNumbering
        {
            get
            {
                // The scheme is built on the branch record once and told which columns hold the
                // enabled flag, upper-case flag, pad length and prefix; later reads return that
                // same configured instance.
                if (autonumbering == null)
                {
                    autonumbering = new AutoNumberingScheme(stDefaults);
                    autonumbering.IsEnabledFieldName = "AutoCode";
                    autonumbering.UpperCaseFieldName = "bUseUpperItemCode";
                    autonumbering.PadLengthFieldName = "AutoCodeLength";
                    autonumbering.PrefixLengthFieldName = "AutoCodePref";
                }
                return autonumbering;
            }
        }
    }
}
