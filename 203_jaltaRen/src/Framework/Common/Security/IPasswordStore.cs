/*
 * Exposes a password as an encrypted string, readable and settable.
 */
namespace jaltaRen.Framework.Common.Security
{
    public interface IPasswordStore
    {
        string EncryptedPassword { get; set; }
    }
}
