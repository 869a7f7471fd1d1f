/*
 * Static pass-through layer: each method hands the number and the message reference straight to
 * the TaxIdentification method of the same name and returns its result, leaving ErrMessage as that
 * method sets it.
 */
namespace SyreTra.Internal
{
	/// <summary>
	/// Summary description for SARSTaxValidation.
	/// </summary>
	internal class SARSTaxValidation
	{
		#region "SARS Methods"

		public static bool Modules10SARSValidID(string ANumber, ref string ErrMessage)
		{
			return TaxIdentification.Modules10SARSValidID(ANumber, ref ErrMessage);
		}

		public static bool Modules10SARSValidTax(string ANumber, ref string ErrMessage)
		{	
			return TaxIdentification.Modules10SARSValidTax(ANumber, ref ErrMessage);
		}

		public static bool SARSValidRegistration(string ANumber, ref string ErrMessage)
		{
			return TaxIdentification.SARSValidRegistration(ANumber, ref ErrMessage);
		}

		#endregion



	}//End class SARS.
}//End Namespace
