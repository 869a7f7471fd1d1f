/*
 * Wraps the customer defaults record and exposes its filter start length, its exchange profit and
 * loss transaction codes, and a four-field auto-numbering scheme. Each object-valued property is
 * created on first read and kept in its field, so later reads reuse that instance.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
	public class ARDefaults
	{
		#region Member Variables
		DBCliDef clidef;
		TransactionCode pexTranCode;
		TransactionCode lexTranCode;
		internal AutoNumberingScheme autonumbering;
		#endregion

		#region Constructors
		internal ARDefaults(DBCliDef arDefaults)
		{
			this.clidef = arDefaults;
		}
		#endregion

		#region Properties
		
		public int CustomerFilterStartLength
		{
			get
			{
				return clidef.FilterStartLength;
			}
		}
		
		internal TransactionCode ExchangeProfitTransactionCode
		{
			get
			{
				if (pexTranCode == null)
				{
					// A code ID of zero or less is treated as not configured: the property returns
					// null, and the lookup is tried again on the next read.
					if (clidef.iPEXTrCodeID > 0)
						pexTranCode = new TransactionCode(clidef.iPEXTrCodeID);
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
					if (clidef.iLEXTrCodeID > 0)
						lexTranCode = new TransactionCode(clidef.iLEXTrCodeID);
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
					autonumbering = new AutoNumberingScheme(clidef);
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
