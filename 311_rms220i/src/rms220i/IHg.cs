/*
 * IHF option-value deletion with the client built by IDe.U instead of IDe.w.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHg : IHF
{
	protected internal override IDe rD()
	{
		IDe result = IDe.U(base.v, this.j(), base.M);
		return result;
	}
}
}
