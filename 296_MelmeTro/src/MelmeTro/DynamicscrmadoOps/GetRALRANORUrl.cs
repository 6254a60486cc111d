/*
 * Returns the STS URL for the configured CRM instance as the single output RALRANORUrl. A request
 * item is built from the connection's url, user and CRM version, with getonlinests set to "true",
 * and passed to ExtraActions. Exactly one row is always pushed; if the call returns no record,
 * RALRANORUrl is "".
 */
using CertificateValidation;
using MelmeTro;

namespace MelmeTro.DynamicscrmadoOps
{
	public class GetRALRANORUrl : RSBOperation
	{
		public string Info()
		{
			InfoBuilder info = new InfoBuilder();
			info.Uf("<rsb:info title='GetRALRANORUrl'  description='Set GetRALRANORUrl of CRM Online or 2011 IDF.'>");
			info.Uf("<output name='RALRANORUrl'        desc='STSURL for the CRM instance.'/>");
			info.Uf("</rsb:info>");
			string ret = info.HU();

			return ret;
		}

		public void Exec(RSBContext ctx)
		{
			RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem confItem = ls.GetItem("_connection");

			RSBItem item = ctx.CreateItem();
			item.SetAttr("url", confItem.GetAttr("url"));
			item.SetAttr("user", confItem.GetAttr("user"));
			item.SetAttr("crmversion", MelmeTro.Mscrmv2Ops.Core.GetCRMVersion(confItem));
			item.SetAttr("getonlinests", "true");

			ExtraActions extras = new ExtraActions();
			extras.GetRalranorUrl(ctx, item);

			ctx.SetOutput("RALRANORUrl", extras.stsurl);
			ctx.PushItem();
		}
	}
}
