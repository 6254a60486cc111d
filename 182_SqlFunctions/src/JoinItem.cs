/*
 * One joined table: owner, alias, table token and an optional ON condition, which ResolveNames
 * resolves.
 */
namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class JoinItem {
    public string owner = "";
    public string alias = "";
    public SqlToken tableToken = SqlToken.Null;
    public SqlCondition onCondition = null;
    public JoinItem() {
    }
}
}
