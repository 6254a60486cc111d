/*
 * Implements IQueryBuilder by forwarding both overrides to a private CamlQueryProvider: GetKeys
 * returns its view fields, and ResolveName returns what BuildQuery gives for the name and context.
 */
using System.Windows.Forms;
 

namespace SharePointOperations {
	internal class DelegatingMetadataProvider : IQueryBuilder {
		public override ItemList<string> GetKeys() {
            ItemList<string> keys = this.provider.GetViewFields();
            return keys;
		}

        public override string ResolveName(string name, QueryContext context) {
            string odgovor = this.provider.BuildQuery(name, context);
            return odgovor;
        }

		private CamlQueryProvider provider = new CamlQueryProvider();
	}
}
