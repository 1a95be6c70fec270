using System;
using System.Security.Cryptography;
using Belnotec.Website.Shared;

// For each text given: its hardware code, and the text encrypted and decrypted with a fresh AES key and IV.
foreach (var text in args)
{
    using var aes = Aes.Create();
    aes.Key = Convert.FromBase64String(KaCryptoSymmetric.GenerateNewAesKey());
    aes.IV = Convert.FromBase64String(KaCryptoSymmetric.GenerateNewAesIv());
    var encrypted = KaCryptoSymmetric.EncryptText(aes, text);
    Console.WriteLine($"{text}: hardware code {SharedUtility.GenerateDashedCode(text, 4, 4)}");
    Console.WriteLine($"  encrypted {encrypted}");
    Console.WriteLine($"  decrypted {KaCryptoSymmetric.DecryptText(aes, encrypted)}");
}
