using System.Security.Cryptography;
using System.Text;

namespace Belnotec.Website.Shared
{


    /// <summary>
    /// Hash Helper Class
    /// </summary>
    public static class KaHash
    {


        #region Methods (2)

        // Public Methods (1) 

        /// <summary>
        /// Creates the string to string SHA256 hash.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>System.String.</returns>
        public static string CalculateSha256Hash(string input)
        {
            // ASCII encoding turns every non-ASCII character into '?', so inputs differing only in
            // such characters hash the same. A null input throws.
            return ConvertHashToString(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(input)));
        }

        /// <summary>
        /// Converts the byte hash to string.
        /// </summary>
        /// <param name="hashArray">The hash array.</param>
        /// <returns>System.String.</returns>
        // Private Methods (1) 

        private static string ConvertHashToString(System.Collections.Generic.IEnumerable<byte> hashArray)
        {
            var sb = new StringBuilder();
            foreach (var b in hashArray)
            {
                // "X2" gives two uppercase hex digits per byte, so a SHA-256 result is always 64
                // characters long, e.g. byte 10 becomes "0A".
                sb.Append(b.ToString("X2"));
            }

            return sb.ToString();

        }

        #endregion Methods
    }
}
