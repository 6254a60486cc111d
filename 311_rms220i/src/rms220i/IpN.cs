/*
 * Same Ipp record update, with the client built by IDe.U instead.
 */
namespace rms220i
{
    internal class IpN : Ipp, RY, ItN
    {
        protected internal override IDe GetClient(IIK uiData)
        {
            IDe client = IDe.U(v, uiData, M);
            return client;
        }
    }
}
