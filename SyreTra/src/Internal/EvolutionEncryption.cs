using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;

using SyreTra.Internal;

namespace SyreTra.Common.Encryption
{
    /// <summary>
    /// Utility methods for password encryption
    /// </summary>
    /// 
    internal class EvolutionEncryption
    {
        static byte AdjChar = Convert.ToByte('!');
        const int StartKey = 5864;
        const int MultKey = 20674;
        const int AddKey = 21891;
        const byte MinChar = 34;
        const byte MaxChar = 253;
        const byte AdjByte = 48;
    
        #region Password Encryption

        /// <summary>
        /// Encrypt the plain text using the rijandel algorythm
        /// </summary>
        /// <param name="plainString"></param>
        /// <returns></returns>
        public static string Encrypt(string plainString)
        {
            return RijndaelEncryption.ApplyEncryption(plainString, RijndaelEncryption.EncryptionDirection.Encrypt);
        }
    
        /// <summary>
        /// Decrypt the encrypted text with the rijndael algorithm
        /// </summary>
        /// <param name="encryptedString"></param>
        /// <returns></returns>
        public static string Decrypt(string encryptedString)
        {
            if (string.IsNullOrEmpty(encryptedString))
                return string.Empty;

            return RijndaelEncryption.ApplyEncryption(encryptedString, RijndaelEncryption.EncryptionDirection.Decrypt);
        }

    	/// <summary>
    	/// Compare an unencoded password with an encoded password to see whether they are the same
    	/// </summary>
    	/// <param name="plainPassword"></param>
    	/// <param name="encryptedPassword"></param>
    	/// <returns></returns>
    	public static bool ValidatePassword(string plainPassword, string encryptedPassword)
    	{
    		return Encrypt(plainPassword) == encryptedPassword;
    	}

        #endregion



		private static string DoEncrypt(string plainString, int startKey, int multKey, int addKey)
		{
			string outString = "";
			for (int i = 0; i < plainString.Length; i++)
			{
				byte nextByte = (byte)(plainString[i] ^ (startKey >> 8));
				if (nextByte < MinChar || nextByte > MaxChar)
				{
					Debug.Assert((AdjByte + nextByte) <= 255);
					outString += (char)AdjChar + Chr((byte)(AdjByte + nextByte));
				}
				else
				{
					outString += Chr(nextByte);
				}						
				startKey = (nextByte + startKey) * multKey + addKey;
			}
			return outString;
			
		}
		private static string DoDecrypt(string encryptedString, int startKey, int multKey, int addKey)
		{
			string outString = "";
			byte adj = 0; 
			for (int i = 0; i < encryptedString.Length; i++)
			{
				int actualByte;

				if (Asc(encryptedString[i]) == AdjChar)
				{
					adj = AdjByte;
					continue;
				}
				else
				{
					actualByte =  (Asc(encryptedString[i]) - adj^(startKey >> 8));
					outString += (char)(byte)actualByte;
					startKey = ((byte)(Asc(encryptedString[i]) - adj) + startKey) * multKey + addKey;
				}
				adj = 0;
			}
			return outString;
		}
        /// <summary>
        /// Converts an integer to a character.
        /// </summary>
        /// <param name="p_intByte">The character as an integer to convert.</param>
        /// <returns>The character corresponding to the specified integer.</returns>
        internal static string Chr(int p_intByte)
        {
            if (p_intByte < 0 || p_intByte > 255)
                throw new ArgumentOutOfRangeException("p_intByte", p_intByte, "Must be between 0 and 255.");

            byte[] l_bytData = new byte[] {(byte)p_intByte};
            return Encoding.GetEncoding(1252).GetString(l_bytData);
        }
        /// <summary>
        /// Converts a character to its ASCII-integer equivalent.
        /// </summary>
        /// <param name="p_char">The character to convert.</param>
        /// <returns>The ASCII-integer equivalent.</returns>
        internal static int Asc(char p_char)
        {
            byte[] l_bytChars = Encoding.GetEncoding(1252).GetBytes(new char[] {p_char});
            return (int)l_bytChars[0];
        }

    }
}
