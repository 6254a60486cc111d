/*
 * IHC organization lookup with its client built by IDe.U instead of IDe.w.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHj : IHC
{
	protected internal override IDe rl()
	{
		IDe result = IDe.U(this.v, new IDD(this), ((ItA)this).M);
		return result;
	}
}
}
