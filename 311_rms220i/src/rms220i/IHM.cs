/*
 * Runs IHH's CreateAttribute flow with a client from IDe.U instead of IDe.w.
 */
namespace rms220i {
    internal class IHM : IHH
    {
        protected internal override IDe CreateClient()
        {
            IDe l = IDe.U(v, this.CreateParser(), M);
            return l;
        }
    }
}
