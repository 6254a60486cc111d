/*
 * Overrides rX so the transport is built with IDe.U instead of IDe.w.
 */
namespace rms220i
{
	internal class Ito : ItR, RY, ItN
	{
		protected internal override IDe rX()
		{
			return IDe.U(this.v, this.H(), this.M);
		}
	}
}
