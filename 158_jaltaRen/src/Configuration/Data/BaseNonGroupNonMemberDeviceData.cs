/*
 * Adds nothing to BaseDeviceData beyond forwarding the connection string.
 */
namespace jaltaRen.Configuration.Data
{
    public abstract class BaseNonGroupNonMemberDeviceData : BaseDeviceData
    {
        protected BaseNonGroupNonMemberDeviceData(string vstrConnString) : base(vstrConnString)
        {
        }
    }
}
