/*
 * Fetches an STS URL with mscrmv2GetRALRANORUrl and keeps the stsurl value of the first returned
 * record. If nothing comes back, stsurl keeps its earlier value, which is "" on a new instance.
 */
using CertificateValidation;
using MelmeTro;


namespace MelmeTro.DynamicscrmadoOps
{
	public class ExtraActions : RSBCallback
	{
		public string stsurl = "";
		private DigestList al = new DigestList();

		public void GetRalranorUrl(RSBContext ctx, RSBItem input)
		{
			ItemLookup items = ((ContextWrapper)ctx).UQ();
			CrmRecord confItem = items.UX("_connection");

			ctx.Call("mscrmv2GetRALRANORUrl", input, this);
			if (al.Ug() > 0)
			{
				CrmRecord item = (CrmRecord)al.UX(0);
				stsurl = item.Ul("stsurl");
			}
			// Clearing here leaves al empty for the next call on the same instance.
			al.Clear();
		}

		public void FireItem(RSBItem item)
		{
			CrmRecord record = ((ItemWrapper)item).UN();
			al.Add(record);
		}
	}
}
