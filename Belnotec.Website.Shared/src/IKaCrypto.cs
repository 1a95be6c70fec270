namespace Belnotec.Website.Shared
{
    /// <summary>
    /// Holds a contract of basic cryptography methods
    /// </summary>
    public interface IKaCrypto
    {
        /// <summary>
        /// Decrypts the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>System.String.</returns>
        string DecryptText(string text);

        /// <summary>
        /// Encrypts the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>System.String.</returns>
        string EncryptText(string text);
    }
}
