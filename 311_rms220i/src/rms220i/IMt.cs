/*
 * IHL paged query whose client is built by IDe.U.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IMt : IHL
{
	protected internal override IDe Ik(IIK key)
	{
		IDe result = IDe.U(this.v, key, base.M);
		return result;
	}
}
}
