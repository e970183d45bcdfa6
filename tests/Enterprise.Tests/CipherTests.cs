/*
 * Checks that Cipher gives back text with a non-ASCII character under the same password. Under
 * another password it must either throw CryptographicException or return different text.
 */
using System.Security.Cryptography;
using Xunit;
using YoutubeVideoInfoExtractor;

namespace Enterprise.Tests
{
    public class CipherTests
    {
        [Fact]
        public void DecryptGivesTheTextBackOnlyWithTheSamePassword()
        {
            string encrypted = new Cipher("first password").Encrypt("signature: ä/42");

            Assert.Equal("signature: ä/42", new Cipher("first password").Decrypt(encrypted));
            string decryptedWithOtherPassword;
            try
            {
                decryptedWithOtherPassword = new Cipher("second password").Decrypt(encrypted);
            }
            catch (CryptographicException)
            {
                // Either outcome means the text was not recovered, so a throw is mapped to null
                // before the comparison.
                decryptedWithOtherPassword = null;
            }
            Assert.NotEqual("signature: ä/42", decryptedWithOtherPassword);
        }
    }
}
