namespace SyreTra.Common.Encryption
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
	/// TripleDES Encryption and Decription Implemetation.
    /// This Class used to encrypt and decrypt the password using TripleDES Algorithm.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = false, Feature = "preset(normal);+rename;+anti tamper(mode=normal,key=dynamic);+anti debug;+anti ildasm;+constants;+ctrl flow;+anti dump;+invalid metadata;")]
    internal sealed class TripleDESEncryption
    {
        //*************************************************************************************
        //When creating a new tdes crypto service provider we MUST pass the same key
        //as input to encyrpt and decrypt the text.The key is calculated from the MD5 algorithm
        //
        //***************************************************************************************
        private static string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER"; // intialize an encryption key that is NOT GOING TO CHANGE 		

        //******************************************
        //	 *****Function for Decryption ***** 	
        //******************************************

        //USE: Returns the decrypted string
        //NOTES  : This function uses  the predefined key
        //to decrypt the string.
        public static string Decrypt(string encryptedString)
        {
            string plainText = null;
            byte[] bInput = null;
            try
            {
                bInput = Convert.FromBase64String(encryptedString);

                //Convert the Base64String back to a byte array

                byte[] key = null;
                //get the MD5 byte array;
                using (var md5Crypto = new MD5CryptoServiceProvider())
                {
                    key = md5Crypto.ComputeHash(Encoding.ASCII.GetBytes(EncryptionKey));
                }

                //Get the algorithm
                SymmetricAlgorithm mCSP = new TripleDESCryptoServiceProvider();
                mCSP.Key = key; // set the encryption key
                mCSP.Mode = CipherMode.ECB; // Set the Cipher mode

                var x = mCSP.CreateDecryptor();
                plainText = Encoding.ASCII.GetString(x.TransformFinalBlock(bInput, 0, bInput.Length));
            }
            catch
            {
                throw;
            }
            return plainText;
        }

        //******************************************
        //	 *****Function for Encryption ***** 	
        //******************************************

        //USE: Returns the encrypted string
        //NOTES  : This function uses  the predefined key
        //to encrypt the string.

        public static string Encrypt(string plainText)
        {
            string encryptedString = null;
            try
            {
                //convert the input plaintext string to a byte array
                byte[] bIn = Encoding.ASCII.GetBytes(plainText);
                byte[] key = null;

                MD5CryptoServiceProvider mHasher = new MD5CryptoServiceProvider();
                key = mHasher.ComputeHash(Encoding.ASCII.GetBytes(EncryptionKey));
                mHasher = null;

                //Get the algorithm
                TripleDESCryptoServiceProvider tDESCSP = new TripleDESCryptoServiceProvider();
                tDESCSP.Key = key; // set the encryption key
                tDESCSP.Mode = CipherMode.ECB; // Set the Cipher mode

                //Encrypt and write out encrypted string.
                var x = tDESCSP.CreateEncryptor();
                encryptedString = Convert.ToBase64String(x.TransformFinalBlock(bIn, 0, bIn.Length));
            }
            catch
            {
                throw;
            }
            return encryptedString;
        }
    }
}
