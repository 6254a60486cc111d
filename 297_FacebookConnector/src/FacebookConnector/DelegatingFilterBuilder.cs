/*
 * Forwards both filter-builder calls unchanged to a private FacebookFilterBuilder, so its date and
 * select options apply through IFilterBuilder.
 */
namespace FacebookConnector
{
    internal class DelegatingFilterBuilder : IFilterBuilder
    {
        private FacebookFilterBuilder inner = new FacebookFilterBuilder();

        public override ReadOnlyList<string> GetSelectFields()
        {
            ReadOnlyList<string> results = this.inner.GetSelectFields();
            return results;
        }

        public override string BuildCondition(string option, FilterContext context)
        {
            string name = this.inner.BuildCondition(option, context);
            return name;
        }
    }
}
