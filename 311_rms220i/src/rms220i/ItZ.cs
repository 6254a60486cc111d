/*
 * Runs ItL's option set flow with a client from IDe.U instead of IDe.w.
 */
namespace rms220i {
    internal class Itz : ItL
    {
        protected internal override IDe CreateClient()
        {
            IDe l = IDe.U(v, CreateParser(), M);
            return l;
        }
    }
}
