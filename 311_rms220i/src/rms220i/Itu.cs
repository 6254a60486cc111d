/*
 * FF calls Clear on q, skipping the call when q is null.
 */
namespace rms220i
{
	internal sealed class Itu : qR
	{
		public MsK q = new MsK();
		public void FF()
		{
			if (this.q != null)
			{
				this.q.Clear();
			}
		}
	}
}
