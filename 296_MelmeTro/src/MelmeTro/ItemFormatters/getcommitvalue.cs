/*
 * Item formatter that reads propertyname, propertytype, propertyvalue and propertyvalues from the
 * item and returns Core.GetPropertyCommitValue of them. The param array is not read. Any exception
 * is rethrown as an RSBException whose two arguments come from StringHelper.cH(this) and
 * StringHelper.Hg(e).
 */
using System;
using CertificateValidation;
using MelmeTro;
using MelmeTro.DynamicscrmadoOps;

namespace MelmeTro.ItemFormatters
{
	public class getcommitvalue : RSBItemFormatter
	{
		public string Info()
		{
			string info = "<rsb:info title='[item.* | getcommitvalue()]' desc='Return the commit value from the display value of the property.'><input name='propertyname' desc='propertyname' required='true' /><input name='propertytype' desc='propertytype' required='true' /><input name='propertyvalue' desc='propertyvalue' required='true' /><input name='propertyvalues' desc='propertyvalues' required='true' /><output desc='Return the commit value from the display value of the property.' xs:type='double'/></rsb:info>";
			return info;
		}

		public string FormatItem(RSBItem item, string[] param)
		{
			try
			{
				string propname = item.GetAttr("propertyname");
				string proptype = item.GetAttr("propertytype");
				string propvalue = item.GetAttr("propertyvalue");
				string propvalues = item.GetAttr("propertyvalues");

				// The fifth argument is null here, whereas SetState passes the chosen state value
				// in that position.
				string retValue = MelmeTro.DynamicscrmadoOps.Core.GetPropertyCommitValue(propname, proptype, propvalue, propvalues, null);
				return retValue;
			}
			catch (Exception e)
			{
				throw new RSBException(StringHelper.cH(this), StringHelper.Hg(e));
			}
		}
	}
}
