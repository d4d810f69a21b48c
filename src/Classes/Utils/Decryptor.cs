/*
 * Decrypts Base64 text with a DecryptTransformer built from the chosen algorithm, an optional IV
 * and a key given on each call.
 */
using System;
using System.Security.Cryptography;

namespace TorsaBex.Classes.Utils
{
    public class Decryptor
    {
        /// <summary>
        /// Stays null when the one-argument constructor is used, and is passed to
        /// DecryptTransformer either way.
        /// </summary>
        private byte[] iv;
        EncryptionAlgorithm algorithmID;

        public Decryptor(EncryptionAlgorithm algID)
        {
            algorithmID = algID;
        }

        public Decryptor(EncryptionAlgorithm algID, byte[] iv)
        {
            algorithmID = algID;
            this.iv = iv;
        }

        /// <summary>
        /// Decodes the trimmed Base64 input, passes it through the transform and reads the result
        /// as text. Invalid Base64 throws FormatException, and this method catches no exceptions.
        /// </summary>
        public string Decrypt(string stringToDecrypt, string key)
        {
            //Create the cryptotransformer and pass the security key to it 
            DecryptTransformer DeCryptoTransformer = new DecryptTransformer(algorithmID, iv);
            DeCryptoTransformer.SetSecurityKey(key);

            byte[] buffer = Convert.FromBase64String(stringToDecrypt.Trim());
            System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);

            CryptoStream cs = new CryptoStream(ms, DeCryptoTransformer.GetCryptoTransform(), CryptoStreamMode.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(cs);

            // The whole plaintext, less its trailing line breaks (Encryptor.Encrypt adds one).
            string val = sr.ReadToEnd().TrimEnd('\r', '\n');

            sr.Close();
            cs.Close();
            ms.Close();

            return val;
        }
    }
}
