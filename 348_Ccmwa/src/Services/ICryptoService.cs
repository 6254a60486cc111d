/*
 * Produces a salt as a string, its only operation.
 */
namespace Ccmwa.Services
{
    public interface ICryptoService
    {
        string CreateSalt();
    }
}
