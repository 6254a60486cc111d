/*
 * Exposes query attributes by forwarding ListAttrs and GetAttr to a single static
 * FetchXmlTranslator that every instance shares.
 */
namespace MelmeTro.DynamicscrmadoOps {
public class DynamicsCRMQueryItem : QueryItemBase {
		private static FetchXmlTranslator attrs = new FetchXmlTranslator();

		public override AttributeList<string> ListAttrs() {
			AttributeList<string> oldList = attrs.ListAttrs();
			return oldList;
		}

		public override string GetAttr(string name, QueryContext qryContext) {
			string result = attrs.GetAttr(name, qryContext);
			return result;
		}
		
	}
}
