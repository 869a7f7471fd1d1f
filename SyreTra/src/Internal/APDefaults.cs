/*
 * Wraps the supplier defaults record and exposes its filter start length, its exchange profit and
 * loss transaction codes, and a four-field auto-numbering scheme. Each object-valued property is
 * built on first read and cached in its field, so later reads return the same instance.
 */
using SyreTra.Internal.Database;


namespace SyreTra.Internal
{
	public class APDefaults
	{
		#region Member Variables
		DBVenDef vendef;
		TransactionCode pexTranCode;
		TransactionCode lexTranCode;
		internal AutoNumberingScheme autonumbering;
		#endregion

		#region Constructors
		internal APDefaults(DBVenDef apDefaults)
		{
			this.vendef = apDefaults;
		}
		#endregion

		#region Properties
		public int SupplierFilterStartLength
		{
			get
			{
				return vendef.FilterStartLength;
			}
		}

		internal TransactionCode ExchangeProfitTransactionCode
		{
			get
			{
				if (pexTranCode == null)
				{
					// An ID of zero or less means no code is configured, so null is returned and
					// nothing is cached; the check runs again on the next read.
					if (vendef.iPEXTrCodeID > 0)
						pexTranCode = new TransactionCode(vendef.iPEXTrCodeID);
				}
				return pexTranCode;
			}
		}
		
		internal TransactionCode ExchangeLossTransactionCode
		{
			get
			{
				if (lexTranCode == null)
				{
					if (vendef.iLEXTrCodeID > 0)
						lexTranCode = new TransactionCode(vendef.iLEXTrCodeID);
				}
				return lexTranCode;
			}
		}

		
		public AutoNumberingScheme AutoNumbering
		{
			get
			{
				if (autonumbering == null)
				{
					autonumbering = new AutoNumberingScheme(vendef);
					autonumbering.IsEnabledFieldName = "AutoYN";
					autonumbering.UpperCaseFieldName = "UpperAccNo";
					autonumbering.PadLengthFieldName = "AutoLength";
					autonumbering.PrefixLengthFieldName = "AutoAlphaLength";
				}
				return autonumbering;
			}
		}
		#endregion
	}
}
