/*
 * Schema provider that answers both overridden calls by forwarding their arguments unchanged to
 * one private kDH instance.
 */
namespace Xero.Scripts
{
    internal class DelegatingSchemaProvider : DM
    {
		private kDH inner = new kDH();

		public override NJ<string> GetTableNames()
		{
			NJ<string> names = this.inner.Y();
			return names;
		}
		
		public override string GetSchemaName(string s, a op)
		{
			string name = this.inner.F(s, op);
			return name;
		}
	}
}
