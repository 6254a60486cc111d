namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class MetaQuery : ResolveContext {
    public string metaKey;
    public MetaQuery() {
    }

    /// <summary>
    /// The key comes from the next token's value, before ReadNames runs.
    /// </summary>
    public MetaQuery(SqlTokenizer tokenizer) {
        this.metaKey = tokenizer.NextValue();
        this.ReadNames(tokenizer);
    }

    /// <summary>
    /// The key is written as a literal token.
    /// </summary>
    public override string Render(NameQuoter quoter) {
        return "METAQUERY " + SqlTokenizer.FormatToken(new SqlToken(this.metaKey, ValueKind.Literal), quoter);
    }

    protected internal override ResolveContext CreateEmpty() {
        return new MetaQuery();
    }
}
}
