/*
 * Wraps an AP batch-defaults record and exposes its auto-numbering settings through an
 * AutoNumberingScheme that reads the on/off flag and pad length from that record.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
	public class APBatchDefaults
	{
		#region Member Variables
		DBARAPBatchDefaults apBatchDef;
		internal AutoNumberingScheme autonumbering;
		#endregion

		#region Constructors
		internal APBatchDefaults(DBARAPBatchDefaults apBatchDefaults)
		{
			this.apBatchDef = apBatchDefaults;
		}
		#endregion

		#region Properties

		public AutoNumberingScheme AutoNumbering
		{
			get
			{
				if (autonumbering == null)
				{
					// Built once on first read and cached; only the enable and pad-length field
					// names are mapped, so the upper-case and prefix names stay unset.
					autonumbering = new AutoNumberingScheme(apBatchDef);
					autonumbering.IsEnabledFieldName = "bAutoNumbers";
					autonumbering.PadLengthFieldName = "iAutoNumPadLength";
				}
				return autonumbering;
			}
		}
		#endregion
	}
}
