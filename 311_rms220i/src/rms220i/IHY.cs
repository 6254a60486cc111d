/*
 * IHw deletion variant whose IC builds its client with IDe.U instead of IDe.w.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHY : IHw, RY, ItN
{
	internal static int[] wq;
	protected internal override IDe IC(IIK key)
	{
		IDe result = IDe.U(((ItA)this).v, key, base.M);
		return result;
	}
}
}
