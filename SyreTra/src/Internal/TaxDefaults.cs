/*
 * Read-only view over a DBTaxDefaults record that exposes whether client and supplier tax
 * identification must be entered and validated, and the major industry code ID.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
	/// <summary>
	/// Summary description for TaxDefaults.
	/// </summary>
	public class TaxDefaults
	{
		private readonly DBTaxDefaults taxDef;

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create an instance around
		/// a record.
		/// </summary>
		internal TaxDefaults(DBTaxDefaults taxDefaults)
		{
			taxDef = taxDefaults;
		}

		
		internal bool ForceClientTaxIdentification
		{
			get
			{
				return taxDef.bForceClientTaxIdentification;
			}
		}

		
		internal bool ForceSupplierTaxIdentification
		{
			get
			{
				return taxDef.bForceSupplierTaxIdentification;
			}
		}

		
		internal bool ValidateClientTaxIdentification
		{
			get
			{
				return taxDef.bValidateClientTaxIdentification;
			}
		}

		
		internal bool ValidateSupplierTaxIdentification
		{
			get
			{
				return taxDef.bValidateSupplierTaxIdentification;
			}
		}

		
		internal int MajorIndustryCode
		{
			get
			{
				return taxDef.iMajorIndustryCodeID;
			}
		}
	}//End class TaxDefaults.
}//End Namespace
