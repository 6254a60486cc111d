/*
 * Represents a MEMORYQUERY command that names a table and a key. The tokenizer constructor reads
 * an identifier for the table, then a value for the key, then calls ReadNames. Render writes the
 * table as an identifier token and the key as a literal.
 */
namespace SqlFunctions {
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class MemoryQuery : ResolveContext {
    public string memoryKey;
    public MemoryQuery() {
    }

    public MemoryQuery(string table, string key) {
        DefaultToken = new SqlToken(table, false, ValueKind.Identifier);
        TableAlias = table;
        this.memoryKey = key;
    }

    public MemoryQuery(SqlTokenizer tokenizer) {
        DefaultToken = tokenizer.ReadIdentifier();
        TableAlias = DefaultToken.Text;
        this.memoryKey = tokenizer.NextValue();
        this.ReadNames(tokenizer);
    }

    public override string Render(NameQuoter quoter) {
        return "MEMORYQUERY " + SqlTokenizer.FormatToken(new SqlToken(TableAlias, ValueKind.Identifier), quoter) + " " + SqlTokenizer.FormatToken(new SqlToken(this.memoryKey, ValueKind.Literal), quoter);
    }

    /// <summary>
    /// Unlike LoadMemoryQuery and MetaQuery, the copy keeps the table and key by way of the
    /// two-argument constructor.
    /// </summary>
    protected internal override ResolveContext CreateEmpty() {
        return new MemoryQuery(TableAlias, this.memoryKey);
    }
}
}
