/*
 * IHo request executor whose client comes from IDe.U rather than IDe.w.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHK : IHo
{
	protected internal override IDe It(IIK key)
	{
		IDe result = IDe.U(this.v, key, base.M);
		return result;
	}
}
}
