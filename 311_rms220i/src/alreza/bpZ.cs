/*
 * Performs the same assign operation as bpV, but cA takes its client from bnV.X.
 */
using EvdeFen.DynamicsCRM;
namespace alreza
{
    internal class bpZ : bpV, by, bps
    {
        protected internal override bnV cA()
        {
            bnV client = bnV.X(e, this.M());

            return client;
        }
    }



}
