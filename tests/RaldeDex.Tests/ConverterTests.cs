/*
 * Checks that Converter's Encrypt and Decrypt round-trip a licence serialized as JSON by
 * JavaScriptSerializer. It also checks that Decrypt throws CryptographicException both for
 * ciphertext with one flipped bit and for plain text it never encrypted.
 */
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using Xunit;

namespace RaldeDex.Tests
{
    public class ConverterTests
    {
        // Serialized the way LicenseImport writes a licence and SM_List reads one.
        private static string LicenceJson()
        {
            // Each call builds the same licence, so the encrypting and decrypting tests start from
            // identical text.
            return new JavaScriptSerializer().Serialize(new ObjectLicense { CompanyName = "Trial License", Type = "Studio", MaxCores = 8, ExpirationDouble = 1767225600, ModuleJob = true });
        }

        [Fact]
        public void LicenceSurvivesEncryptAndDecrypt()
        {
            string encrypted = new Converter().Encrypt(LicenceJson());

            ObjectLicense licence = new JavaScriptSerializer().Deserialize<ObjectLicense>(new Converter().Decrypt(encrypted));

            Assert.Equal("Studio", licence.Type);
            Assert.Equal(1767225600, licence.ExpirationDouble);
            Assert.True(licence.ModuleJob);
        }

        [Fact]
        public void TextItDidNotEncryptIsRefused()
        {
            byte[] forged = System.Convert.FromBase64String(new Converter().Encrypt(LicenceJson()));
            // XOR with 1 flips the lowest bit of byte 20, so the decoded ciphertext must be at
            // least 21 bytes long or the test fails with an index error instead.
            forged[20] ^= 1;

            Assert.Throws<CryptographicException>(() => new Converter().Decrypt(System.Convert.ToBase64String(forged)));
            // Plain JSON passed as if it were ciphertext must also be refused with
            // CryptographicException, not just altered ciphertext.
            Assert.Throws<CryptographicException>(() => new Converter().Decrypt(LicenceJson()));
        }
    }
}
