/*
 * Tests the shared licence helpers: AES and RSA round trips, the form of the SHA-256 hash, and the
 * code, file name and string utilities.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Belnotec.Website.Shared;
using Xunit;

namespace Backend.Tests
{
    public class SharedTests
    {
        /// <summary>
        /// Builds an AES instance from a generated Base64 key and IV, so two calls give the two
        /// different keys that the wrong-key check needs.
        /// </summary>
        private static SymmetricAlgorithm NewAes()
        {
            var aes = Aes.Create();
            aes.Key = Convert.FromBase64String(KaCryptoSymmetric.GenerateNewAesKey());
            aes.IV = Convert.FromBase64String(KaCryptoSymmetric.GenerateNewAesIv());
            return aes;
        }

        [Fact]
        public void AesRoundTripsAndRefusesAnotherKey()
        {
            using var aes = NewAes();
            var encrypted = KaCryptoSymmetric.EncryptText(aes, "licence text àé");
            Assert.NotEqual("licence text àé", encrypted);
            Assert.Equal("licence text àé", KaCryptoSymmetric.DecryptText(aes, encrypted));

            using var other = NewAes();
            // Decrypting with another key must throw a CryptographicException, or a subclass of
            // it, rather than return text.
            Assert.ThrowsAny<CryptographicException>(() => KaCryptoSymmetric.DecryptText(other, encrypted));
        }

        [Fact]
        public void RsaRoundTripsWithThePublicKeyMadeFromThePrivate()
        {
            var privateKey = KaCryptoAsymmetric.GenerateNewPrivateKey();
            var publicKey = KaCryptoAsymmetric.ConvertPrivateKeyToPublic(privateKey);
            // The public key made from the private XML must not contain the <D> private exponent
            // element, and the private key must be 2048 bits long.
            Assert.DoesNotContain("<D>", publicKey);
            using (var rsa = RSA.Create())
            {
                rsa.FromXmlString(privateKey);
                Assert.Equal(2048, rsa.KeySize);
            }

            // Text encrypted with the public key must come back unchanged when decrypted with the
            // private key.
            var encrypted = KaCryptoAsymmetric.EncryptText("transfer ABC123", publicKey);
            Assert.Equal("transfer ABC123", KaCryptoAsymmetric.DecryptText(encrypted, privateKey));
        }

        [Fact]
        public void Sha256IsUppercaseHex()
        {
            // The hash is written as 64 uppercase hex characters, two for each byte of the 32-byte
            // digest.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", KaHash.CalculateSha256Hash("abc"));
        }

        [Fact]
        public void LicenceExchangeHelpers()
        {
            // A dashed code matches the hardware code pattern, is the same on every call for the
            // same input, and differs between inputs.
            var code = SharedUtility.GenerateDashedCode("PC-01", 4, 4);
            Assert.Matches(KaExchangeParameters.RegexHardwareCodePattern, code);
            Assert.Equal(code, SharedUtility.GenerateDashedCode("PC-01", 4, 4));
            Assert.NotEqual(code, SharedUtility.GenerateDashedCode("PC-02", 4, 4));

            // The licence file name is the code, an underscore, the second argument and
            // ".kalicense".
            Assert.Equal(code + "_KW.kalicense", SharedUtility.GenerateLicenseFileName(code, "KW"));

            // A transfer code is 32 uppercase letters or digits, and two calls give different
            // codes.
            var transfer = SharedUtility.GenerateNewTransferCode();
            Assert.Matches(new Regex("^[A-Z0-9]{32}$"), transfer);
            Assert.NotEqual(transfer, SharedUtility.GenerateNewTransferCode());

            // FitToLength cuts longer text, pads shorter text with spaces, and returns the text
            // unchanged for length 0; null stays null even with a length of -1.
            Assert.Equal("abc", SharedUtility.FitToLength("abcdef", 3));
            Assert.Equal("ab   ", SharedUtility.FitToLength("ab", 5));
            Assert.Equal("abcdef", SharedUtility.FitToLength("abcdef", 0));
            Assert.Null(SharedUtility.FitToLength(null, -1));

            // IsEqualString ignores letter case but still compares length.
            Assert.True(SharedUtility.IsEqualString("Transfer", "TRANSFER"));
            Assert.False(SharedUtility.IsEqualString("Transfer", "Transfers"));
        }
    }
}
