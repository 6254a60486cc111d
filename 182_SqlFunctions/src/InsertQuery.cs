/*
 * Concrete INSERT statement. Parsing and rendering come from InsertQueryBase, and both
 * constructors set the keyword that Render writes to INSERT.
 */
namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class InsertQuery : InsertQueryBase {
    public InsertQuery() {
        this.keyword = "INSERT";
    }

    public InsertQuery(SqlTokenizer tokenizer) : base(tokenizer) {
        this.keyword = "INSERT";
    }

    protected internal override ResolveContext CreateEmpty() {
        return new InsertQuery();
    }
}
}
