/*
 * User presence states: active, inactive or offline.
 */
namespace Ccmwa.Models
{
    public enum UserStatus
    {
        Active,
        Inactive,
        Offline
    }
}
