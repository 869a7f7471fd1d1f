/*
 * Forwards each SARS identity, tax and registration number check unchanged to TaxIdentification,
 * so callers receive its boolean result and its error message through the same ref parameter.
 */
namespace SyreTra.Internal {

    /// <summary>
    /// Exposes the SARS identification, tax and registration number checks
    /// </summary>
    internal class SARSTaxValidation {
        public static bool Modules10SARSValidID(string ANumber, ref string ErrMessage) {
            return TaxIdentification.Modules10SARSValidID(ANumber, ref ErrMessage);
        }

        public static bool Modules10SARSValidTax(string ANumber, ref string ErrMessage) {
            return TaxIdentification.Modules10SARSValidTax(ANumber, ref ErrMessage);
        }

        public static bool SARSValidRegistration(string ANumber, ref string ErrMessage) {
            return TaxIdentification.SARSValidRegistration(ANumber, ref ErrMessage);
        }
    }
}
