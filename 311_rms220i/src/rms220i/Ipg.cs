/*
 * Same IpF batched upsert, with the client built by IDe.U instead.
 */
namespace rms220i
{
    internal class Ipg : IpF, RY, ItN
    {
        protected internal override IDe GetClient()
        {
            IDe client = IDe.U(v, GetUIData(), M);

            return client;
        }
    }
}
