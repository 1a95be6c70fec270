using System;
using System.Security.Cryptography;
using System.Text;

namespace Belnotec.Website.Shared
{
    /// <summary>
    /// Asymmetric Cryptographics class
    /// </summary>
    public static class KaCryptoAsymmetric
    {
        #region Methods (4)

        // Public Methods (4) 

        /// <summary>
        /// Decrypt a string.
        /// </summary>
        public static string DecryptText(string text, string privateKey)
        {
            // UnicodeEncoding is UTF-16 little-endian, and it must match the encoding EncryptText
            // uses or the decrypted text comes out garbled.
            var converter = new UnicodeEncoding();
            var dataToDecrypt = Convert.FromBase64String(text);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                // Passing false selects PKCS#1 v1.5 padding, the same as EncryptText, and the key
                // must hold private parameters or decryption throws.
                var decryptedData = rsa.Decrypt(dataToDecrypt, false);
                return converter.GetString(decryptedData);
            }
        }

        /// <summary>
        /// Encrypt a string.
        /// </summary>
        public static string EncryptText(string text, string publicKey)
        {
            var converter = new UnicodeEncoding();
            // UTF-16 uses two bytes per character, and PKCS#1 v1.5 allows only the key size in
            // bytes minus 11. For a 1024-bit key that is 117 bytes, so at most 58 characters.
            var dataToEncrypt = converter.GetBytes(text);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                var encryptedData = rsa.Encrypt(dataToEncrypt, false);
                return Convert.ToBase64String(encryptedData);
            }
        }
        /// <summary>
        /// Converts a private XML key to a public one.
        /// </summary>
        /// <param name="privateKey">The private key.</param>
        /// <returns>System.String.</returns>
        public static string ConvertPrivateKeyToPublic(string privateKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                // Passing false exports only the modulus and exponent, which can be handed out as
                // the public key.
                return rsa.ToXmlString(false);
            }

        }

        /// <summary>
        /// Generates a new asymmetric key.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GenerateNewPrivateKey()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                // Passing true includes the private parameters of the 2048-bit key.
                return rsa.ToXmlString(true);
            }
        }

        #endregion Methods
    }
}
