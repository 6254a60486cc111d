/*
 * Parses a RESET statement in one of two forms. RESET SCHEMA CACHE sets schemaCache, and RESET MAX
 * CONNECTIONS n stores n in maxConnections, which otherwise stays -1. Anything else is a syntax
 * error naming the token.
 */
namespace SqlFunctions {
using System;
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class ResetStatement : ResolveContext {
    public bool schemaCache = false;
    public int maxConnections = -1;
    public ResetStatement() {
    }

    public ResetStatement(SqlTokenizer tokenizer) {
        this.ReadColumn(tokenizer);
    }

    public void ReadColumn(SqlTokenizer tokenizer) {
        SqlToken token = tokenizer.PeekToken();
        if (token.Equals("SCHEMA")) {
            tokenizer.NextToken();
            tokenizer.ExpectKeyword("CACHE");
            this.schemaCache = true;
        } else if (token.Equals("MAX")) {
            tokenizer.NextToken();
            tokenizer.ExpectKeyword("CONNECTIONS");
            // Any failure reading or parsing the number, such as non-digits or a value beyond int
            // range, is reported as a syntax error quoting the token.
            try {
                token = tokenizer.NextToken();
                maxConnections = int.Parse(token.Text);
            } catch (Exception) {
                throw tokenizer.CreateError(CacheErrors.Format("Syntax error near [{0}]. Expected an integer value.", token.Text));
            }
        } else {
            throw tokenizer.CreateError(CacheErrors.Format("Syntax error near [{0}]", token.Text));
        }
    }
}
}
