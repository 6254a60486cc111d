using jaltaRen.Framework.Common.Security;
using jaltaRen.Security.Cryptography;
using Xunit;

namespace jaltaRen.Tests.Framework.Security
{
    /// <summary>
    /// Employee passwords: the stored hash is an HMAC-SHA1 keyed by the employee id, and a new
    /// password must meet the strength rule.
    /// </summary>
    public class PasswordHashTests
    {
        [Fact]
        public void The_hash_repeats_for_one_salt_and_differs_for_another()
        {
            string hash = HashProvider.CreateHash("secret", HashType.HmacSHA1, "id-1");
            Assert.Equal(hash, HashProvider.CreateHash("secret", HashType.HmacSHA1, "id-1"));
            Assert.NotEqual(hash, HashProvider.CreateHash("secret", HashType.HmacSHA1, "id-2"));
            Assert.NotEqual(hash, HashProvider.CreateHash("secret", HashType.SHA1, "id-1"));
        }

        [Fact]
        public void The_hash_repeats_when_no_salt_is_given()
        {
            Assert.Equal(HashProvider.CreateHash("secret", HashType.SHA256, null), HashProvider.CreateHash("secret", HashType.SHA256, null));
        }

        [Theory]
        [InlineData("short", false)]
        [InlineData("longenough", true)]
        [InlineData(null, false)]
        public void A_password_must_have_the_minimum_length(string password, bool valid)
        {
            Assert.Equal(valid, SecurityUtils.PasswordCheck.IsValidPassword(password));
        }
    }
}
