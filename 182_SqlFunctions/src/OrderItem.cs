/*
 * Pairs a reference token with a sort direction. resolvedName starts as the token's text, and
 * ResolveNames may later rewrite it.
 */
namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class OrderItem {
    public SqlToken reference;
    public string resolvedName;
    public SortDirection valueSource;
    public OrderItem(SqlToken reference, SortDirection direction) {
        this.reference = reference;
        resolvedName = reference.Text;
        valueSource = direction;
    }
}
}
