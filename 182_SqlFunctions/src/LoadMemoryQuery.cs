namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class LoadMemoryQuery : ResolveContext {
    public string loadKey;
    public LoadMemoryQuery() {
    }

    /// <summary>
    /// The key is taken from the next token's value before ReadNames reads anything further.
    /// </summary>
    public LoadMemoryQuery(SqlTokenizer tokenizer) {
        this.loadKey = tokenizer.NextValue();
        this.ReadNames(tokenizer);
    }

    /// <summary>
    /// The key is written as a literal, not as an identifier.
    /// </summary>
    public override string Render(NameQuoter quoter) {
        return "LOADMEMORYQUERY " + SqlTokenizer.FormatToken(new SqlToken(this.loadKey, ValueKind.Literal), quoter);
    }

    protected internal override ResolveContext CreateEmpty() {
        return new LoadMemoryQuery();
    }
}
}
