/*
 * Answers attribute listings and lookups by forwarding them to a single GmailMessageQuery held in
 * a static field.
 */
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using App.Pairs;

namespace MelmeTro.GmailadoOps
{
	public class GmailQueryItem : QueryItemBase
	{
		/// <summary>
		/// This field is static, so every GmailQueryItem instance shares this one query object.
		/// </summary>
		static GmailMessageQuery DataQuery = new GmailMessageQuery();
		
		public override AttributeList<string> ListAttrs()
		{
			AttributeList<string> attrs = DataQuery.ListAttrs();
			return attrs;
		}
		
		public override string GetAttr(string name, QueryContext qryContext)
		{
			string value = DataQuery.GetAttr(name, qryContext);
			return value;
		}

    }
}
