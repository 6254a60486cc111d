/*
 * Same upsert command as btK, but its channel comes from bnV.X.
 */
using alreza;
namespace alreza
{
	internal class btM:btK,by,bps
	{
		protected internal override bnV CreateChannel()
		{
			bnV wtv = bnV.X(this.e, this.CreateChannelInfo());
			return wtv;
		}
	}
}
