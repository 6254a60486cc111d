/*
 * Same IDz state change, with the client built by IDe.U instead.
 */
namespace rms220i
{
    internal class IpH : IDz, RY, ItN
    {
        protected internal override IDe GetClient()
        {
            IDe client = IDe.U(v, GetUIData(), M);

            return client;
        }
    }
}
