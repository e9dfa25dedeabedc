using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace App641488
{
    public class Crypto
    {
        /// <summary>
        /// Returns base64 text that only Decrypt with the same pass turns back into the original
        /// string.
        /// </summary>
        public static string Encrypt(string plainText, string pass)
        {
            string cipherText = string.Empty;

            //Set up the encryption objects
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.IV = new byte[8];
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(pass, new byte[0]);
            DES.Key = deriveBytes.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);

            // The size is only an initial capacity, and the stream grows as needed.
            using (
            //This is where the data gets stored while it is being crypted
            MemoryStream ms = new MemoryStream(plainText.Length * 2))
            {

                //This is the actual crypto stream
                using (CryptoStream encStream = new CryptoStream(ms, DES.CreateEncryptor(),
                CryptoStreamMode.Write))
                {

                    //Convert the plainText string to a byte array and write it to the stream
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                    encStream.Write(plainBytes, 0, plainBytes.Length);
                    // Writes the padded last block. Without it, ms would miss the final bytes.
                    encStream.FlushFinalBlock();

                    //Read the encrypted bytes from the memory stream
                    byte[] cipherBytes = new byte[ms.Length];
                    // Writing left the position at the end, so it must be rewound before reading.
                    ms.Position = 0;
                    ms.Read(cipherBytes, 0, (int)ms.Length);

                    // The bytes were already copied out, so closing here loses nothing.
                    encStream.Close();
                    ms.Close();

                    //Convert the encrypted byte array to a base64 encoded string
                    cipherText = Convert.ToBase64String(cipherBytes);
                }
            }
            return cipherText;
        }

        /// <summary>
        /// Invalid base64 throws FormatException before any decryption starts.
        /// </summary>
        public static string Decrypt(string base64String, string pass)
        {
            string decryptedText = string.Empty;

            //Set up the encryption objects
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.IV = new byte[8];
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(pass, new byte[0]);
            DES.Key = deriveBytes.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);

            //Convert the encrypted base64 string to a byte array
            byte[] cipherBytes = Convert.FromBase64String(base64String);

            // The base64 length is always larger than the decrypted size, so it is enough as a
            // capacity.
            using (
            //This is where the data gets stored while it is being crypted
            MemoryStream ms = new MemoryStream(base64String.Length))
            {

                //This is the actual crypto stream
                using (CryptoStream decStream = new CryptoStream(ms, DES.CreateDecryptor(),
                CryptoStreamMode.Write))
                {
                    decStream.Write(cipherBytes, 0, cipherBytes.Length);
                    // A wrong pass or damaged data usually throws CryptographicException here,
                    // when the padding is checked.
                    decStream.FlushFinalBlock();

                    //Read the decrypted bytes from the memory stream
                    byte[] plainBytes = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(plainBytes, 0, (int)ms.Length);

                    //Convert the decrypted byte array to a UTF-8 string
                    decryptedText = Encoding.UTF8.GetString(plainBytes);
                }
            }
            return decryptedText;
        }
    }
}
