/*
 * Reads auto-numbering settings from any defaults record by field name, so tables with different
 * column names can share one reader. The owner must set the field-name properties before a public
 * property is read, and each read goes back to the record's Fields with no caching.
 */
using System;

namespace SyreTra.Internal
{
	public class AutoNumberingScheme
	{
		private RecordWrapperBase defaultsRecord;
		
		public AutoNumberingScheme(RecordWrapperBase defaults)
		{
			this.defaultsRecord = defaults;
		}

		#region internal properties
		internal string IsEnabledFieldName { get; set; }
		internal string UpperCaseFieldName { get; set; }
		internal string PadLengthFieldName { get; set; }
		internal string PrefixLengthFieldName { get; set; }
		#endregion internal properties

		#region public  properties

		public bool IsEnabled
		{
			get
			{
				// Flags may be stored as a Boolean or as a string: a Boolean is returned as is,
				// otherwise only "Y" in either case counts as true, so "N" or "Yes" give false.
				if (defaultsRecord.Fields[IsEnabledFieldName].GetType() == typeof(Boolean))
					return (Boolean)defaultsRecord.Fields[IsEnabledFieldName];
				return ((string)defaultsRecord.Fields[IsEnabledFieldName]).Equals("Y", StringComparison.CurrentCultureIgnoreCase);
			}
		}

		public bool UpperCaseOnly
		{
			get
			{
				if (defaultsRecord.Fields[UpperCaseFieldName].GetType() == typeof(Boolean))
					return (Boolean)defaultsRecord.Fields[UpperCaseFieldName];
				return ((string)defaultsRecord.Fields[UpperCaseFieldName]).Equals("Y", StringComparison.CurrentCultureIgnoreCase);
			}
		}

		public int PadLength
		{
			get
			{
				// The stored value is unboxed directly to int, so the column must hold an int.
				return (int)defaultsRecord.Fields[PadLengthFieldName];
			}
		}

		public int PrefixLength
		{
			get
			{
				return (int)defaultsRecord.Fields[PrefixLengthFieldName];
			}
		}
		#endregion public  properties
	}
}
