/*
 * Converts loose values, such as database fields, to string, integer or boolean, returning an
 * empty string, zero or false on null, DBNull or a failed conversion; also wraps a string as
 * SqlXml and passes password checks to EvolutionEncryption.
 */
namespace SyreTra.Common.Util
{
	using System;
	using System.IO;
	using System.Text;

	
	using System.Windows.Forms;
	using System.Data.SqlTypes;
	using SyreTra.Common.Encryption;

	public class Utils
	{
		public static String CastToStr(object val)
		{
			if(val == System.DBNull.Value || val==null)
				return String.Empty;
			
			try
			{
				// A direct cast, not a conversion, so a boxed 5 yields an empty string rather than
				// "5".
				return (String)val;
			}
			catch
			{
				return String.Empty;
			}

		}

		public static Int32 CastToInt32(object val)
		{
			if(val == System.DBNull.Value || val==null)
				return 0;

			try
			{
				return Convert.ToInt32(val);
			}
			catch
			{
				return 0;
			}

		}

		public static bool CastToBool(object val)
		{
			if(val == System.DBNull.Value || val == null)
				return false;
			try
			{
				return Convert.ToBoolean(val);
			}
			catch
			{
				return false;
			}
		}
		
		public static System.Data.SqlTypes.SqlXml StringToSqlXML(string xmlData)
		{
			UTF8Encoding encoding=new UTF8Encoding();
			// SqlXml reads the XML from these UTF-8 bytes.
			MemoryStream stream = new MemoryStream( encoding.GetBytes(xmlData));
			return new SqlXml(stream);
		}

        public static bool ValidatePassword(string plainPassword, string encryptedPassword)
        {
            return EvolutionEncryption.ValidatePassword(plainPassword, encryptedPassword);
        }
	}

}
