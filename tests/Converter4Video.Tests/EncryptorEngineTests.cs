/*
 * Checks that EncryptorEngine gives a string back when decrypted with the key it was encrypted
 * with, and not with a different key.
 */
using System.Security.Cryptography;
using Xunit;

namespace Converter4Video.Tests
{
    public class EncryptorEngineTests
    {
        [Fact]
        public void EncryptedPasswordComesBackWithTheSameKey()
        {
            string cipher = EncryptorEngine.EncryptString("secret password", "alice");

            Assert.NotEqual("secret password", cipher);
            Assert.Equal("secret password", EncryptorEngine.DecryptString(cipher, "alice"));
        }

        [Fact]
        public void AnotherKeyDoesNotGiveTheTextBack()
        {
            string cipher = EncryptorEngine.EncryptString("secret password", "alice");

            string decrypted;
            // A wrong key may either throw CryptographicException or return other text; both pass,
            // because a throw is recorded as null, which never equals the password.
            try
            {
                decrypted = EncryptorEngine.DecryptString(cipher, "bob");
            }
            catch (CryptographicException)
            {
                decrypted = null;
            }
            Assert.NotEqual("secret password", decrypted);
        }
    }
}
