using System;
using System.Security.Cryptography;

namespace Belnotec.Website.Shared
{
    /// <summary>
    /// Various Shared Utility functions
    /// </summary>
    public static class SharedUtility
    {
        #region Methods (6)

        // Public Methods (6) 

        /// <summary>
        /// Compares the given strings ignoring the casing.
        /// </summary>
        /// <param name="strA">The string A.</param>
        /// <param name="strB">The string B.</param>
        /// <returns>System.Boolean.</returns>
        public static bool IsEqualString(string strA, string strB)
        {
            return string.Equals(strA, strB, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fits to length the specified input string.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <param name="maxStringLength">Length of the maximum string.</param>
        /// <returns>System.String.</returns>
        public static string FitToLength(string inputString, int maxStringLength)
        {
            // A zero or negative length returns the input unchanged, even null.
            if (maxStringLength <= 0)
            {
                return inputString;
            }

            // Longer input is cut and shorter input is padded with spaces, so the result always
            // has exactly maxStringLength characters. A null input throws.
            inputString = inputString.Length >= maxStringLength ? inputString.Substring(0, maxStringLength) : inputString.PadRight(maxStringLength);
            return inputString;
        }

        /// <summary>
        /// Generates the name of the license file.
        /// </summary>
        /// <param name="hardwareCode">The hardware code.</param>
        /// <param name="productShortName">Short name of the product.</param>
        /// <returns>System.String.</returns>
        public static string GenerateLicenseFileName(string hardwareCode, string productShortName)
        {
            // The file name is hardware code, an underscore, the short name and the ".kalicense"
            // extension.
            return hardwareCode + "_" // no dash here to match .net constraints accordingly...
                   + productShortName + ".kalicense";
        }

        /// <summary>
        /// Generates the dashed code.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="blockSize">Size of the block.</param>
        /// <param name="repeats">The repeats.</param>
        /// <returns>System.String.</returns>
        public static string GenerateDashedCode(string input, int blockSize, int repeats)
        {
            // blockSize * repeats must not exceed 64, the hash length, or Substring throws.
            var hash = KaHash.CalculateSha256Hash(input).Substring(0, blockSize * repeats);
            // The step is blockSize + 1 because each inserted dash shifts the rest. With a block
            // size of 4 and 4 repeats the result is "XXXX-XXXX-XXXX-XXXX", which matches
            // RegexHardwareCodePattern.
            for (var i = blockSize; i < hash.Length; i += blockSize + 1)
            {
                hash = hash.Insert(i, "-");
            }

            return hash;
        }

        /// <summary>
        /// Generates the new transfer code.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GenerateNewTransferCode()
        {
            return GenerateRandomString(32);
        }

        /// <summary>
        /// Generates a random string with the given length
        /// </summary>
        /// <param name="length">Size of the string</param>
        /// <returns>System.String.</returns>
        public static string GenerateRandomString(int length)
        {
            // Only uppercase letters and digits are used, so codes survive case-insensitive
            // comparisons.
            const string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            var result = new char[length];
            var buffer = new byte[4];
            using (var random = RandomNumberGenerator.Create())
            {
                for (var i = 0; i < length; i++)
                {
                    // Four fresh random bytes are drawn for each character. Taking the modulo over
                    // 36 adds a very small bias toward the first characters of the set.
                    random.GetBytes(buffer);
                    result[i] = characters[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)characters.Length)];
                }
            }

            return new string(result);
        }

        #endregion Methods
    }
}
