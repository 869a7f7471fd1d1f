using System;
using System.Security.Cryptography;
using System.Text;

namespace SyreTra.Internal
{
    /// <summary>
    /// A static class that can be used to encrypt and decrypt some data.
    /// </summary>
    /// 
    /// Example of usage:
    /// 
    ///        public void EncryptionSample()
    ///        {
    ///            string plainText = "Some Data";
    ///            string encryptedString = TripleDESEncryption.Encrypt(plainText);
    ///            //Send (maybe) the encryptedString to another aplication/client
    ///           //On the destination
    ///           string Decrypted = TripleDESEncryption.Decrypt(encryptedString);
    ///        }
    /// 
    /// 
    internal sealed class TripleDESEncryption
    {
        // Key to encrypt and decrypt info with.
        private static string key = "TRIPLEDES_KEY_PLACEHOLDER";  

        public TripleDESEncryption()
        {
        }

        /// <summary>
        /// Encrypt the given plaintext with 3DES
        /// </summary>
        /// <param name="plainText">The text string to encrypt</param>
        /// <returns>Encryptedstring or null</returns>
        public static string Encrypt(string plainText)
        {
            string encryptedString = null;

            try
            {
                // Get the byte string of the string to be encrypted using ASCII encoding
                byte[] plainBytes = Encoding.ASCII.GetBytes(plainText);

                // Hash the given key and save it in a byte array
                byte[] keyHash = null;
#pragma warning disable 0618
                MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
#pragma warning restore 0618
                keyHash = hasher.ComputeHash(System.Text.Encoding.ASCII.GetBytes(key));
                hasher = null;

                // Create our encrypting object
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                //Assign the key to the encryption object
                des.Key = keyHash;

                des.Mode = CipherMode.ECB;

                // Encrypt the plain string 
                encryptedString = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(
                                                    plainBytes, 0, plainBytes.Length));
            }
            catch (Exception e)
            {
                string err = e.Message;
                throw;
            }

            // return the encrypted string
            return encryptedString;
        }

        /// <summary>
        /// Decrypt the given encrypted string with 3DES
        /// </summary>
        /// <param name="encryptedString">Encrypted string to decrypt</param>
        /// <returns>The decrypted string or null</returns>
        public static string Decrypt(string encryptedString)
        {
            string decryptedString = null;
            byte[] plainBytes = null;

            try
            {
                plainBytes = Convert.FromBase64String(encryptedString);

                // Hash the given key and save it in a byte array
                byte[] keyHash = null;
#pragma warning disable 0618
                MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
#pragma warning restore 0618
                keyHash = hasher.ComputeHash(System.Text.Encoding.ASCII.GetBytes(key));
                hasher = null;

                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                des.Key = keyHash;
                des.Mode = CipherMode.ECB;

                decryptedString = Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(
                                                plainBytes, 0, plainBytes.Length));
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }

            return decryptedString;
        }
    }
}
