namespace SyreTra.Internal {
    using Internal.Database;

    /// <summary>
    /// Tax default settings. These are a sub-set of the company default settings that are publicly available
    /// </summary>
    public class TaxDefaults {
        /// <summary>
        /// Wraps the database defaults; each property reads through, so values are not copied at
        /// construction.
        /// </summary>
        private readonly DBTaxDefaults taxDef;
        internal TaxDefaults(DBTaxDefaults taxDefaults) {
            this.taxDef = taxDefaults;
        }
        internal bool ForceClientTaxIdentification => this.taxDef.bForceClientTaxIdentification;
        internal bool ForceSupplierTaxIdentification => this.taxDef.bForceSupplierTaxIdentification;
        internal bool ValidateClientTaxIdentification => this.taxDef.bValidateClientTaxIdentification;
        internal bool ValidateSupplierTaxIdentification => this.taxDef.bValidateSupplierTaxIdentification;
        /// <summary>
        /// Identifier of the major industry code record from the company defaults.
        /// </summary>
        internal int MajorIndustryCode => this.taxDef.iMajorIndustryCodeID;
    }
}
