/*
 * Same IpM option label update, with the client built by IDe.U instead.
 */
namespace rms220i
{
    internal class IpI : IpM
    {
        protected internal override IDe GetClient()
        {
            IDe client = IDe.U(v, GetUIData(), M);

            return client;
        }
    }
}
