using System;
using System.IO;
using System.Security.Cryptography;

namespace Belnotec.Website.Shared
{
    /// <summary>
    /// Symmetric Cryptographics class
    /// </summary>
    public static class KaCryptoSymmetric
    {
        #region Methods (4)

        // Public Methods (4) 

        /// <summary>
        /// Decrypts the text.
        /// </summary>
        /// <param name="aesAlgorithm">The aes algorithm.</param>
        /// <param name="text">The text.</param>
        /// <returns>System.String.</returns>
        public static string DecryptText(SymmetricAlgorithm aesAlgorithm, string text)
        {

            // Key and IV are taken from the supplied algorithm, so they must be the same pair used
            // to encrypt. Mode and padding also come from that instance and must match.
            var decryptor = aesAlgorithm.CreateDecryptor(aesAlgorithm.Key, aesAlgorithm.IV);
            using (var ms = new MemoryStream(Convert.FromBase64String(text)))
            {
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                {
                    using (var stream = new StreamReader(cs))
                    {
                        // A wrong key or corrupted data usually throws during padding removal
                        // here. Text that is not valid base64 throws earlier, at FromBase64String.
                        return stream.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Encrypts the text.
        /// </summary>
        /// <param name="aesAlgorithm">The aes algorithm.</param>
        /// <param name="text">The text.</param>
        /// <returns>System.String.</returns>
        public static string EncryptText(SymmetricAlgorithm aesAlgorithm, string text)
        {

            var encryptor = aesAlgorithm.CreateEncryptor(aesAlgorithm.Key, aesAlgorithm.IV);
            using (var ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    // The writer has to be disposed first. That flushes the final padded block
                    // into ms before it is read below.
                    using (StreamWriter sw = new StreamWriter(cs))
                    {
                        sw.Write(text);
                    }
                }

                // ToArray still works after the CryptoStream has closed ms, whereas reading the
                // stream directly would not.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Generates the new aes IV.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GenerateNewAesIv()
        {
            // Each new instance fills in a random IV, so every call returns a different value. The
            // instance is never disposed.
            var aesAlgorithm = new AesManaged();
            return Convert.ToBase64String(aesAlgorithm.IV);
        }

        /// <summary>
        /// Generates the new aes key.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GenerateNewAesKey()
        {
            // The key is random and uses the default AesManaged size of 256 bits, which is 44
            // base64 characters.
            var aesAlgorithm = new AesManaged();
            return Convert.ToBase64String(aesAlgorithm.Key);
        }

        #endregion Methods
    }
}
