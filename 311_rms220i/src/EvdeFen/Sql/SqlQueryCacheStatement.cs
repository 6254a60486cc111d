using EvdeFen.Sql.Parsing;

namespace EvdeFen.Sql
{
    /// <summary>
    /// A query cache statement to store a pre-processed query for use with a query cache later.
    /// </summary>
    public class SqlQueryCacheStatement : SqlStatement
    {
        private string query;

        public SqlQueryCacheStatement(SqlTokenizer tokenizer, IDialect dialectProcessor) : base(dialectProcessor)
        {
            // Skips the current token so that the text read next begins after it.
            tokenizer.NextToken();

            // Everything left in the input becomes the cached query text, which is kept as raw
            // text rather than parsed into tokens.
            query = tokenizer.ReadRemainingText();

            SqlStatementParser.ParseStatementEnd(this, tokenizer);
        }

        private SqlQueryCacheStatement(IDialect dialectProcessor) : base(dialectProcessor)
        {
        }

        /// <summary>
        /// Visitors get no callback for this statement, so it produces no outgoing SQL.
        /// </summary>
        public override void Accept(ISqlQueryVisitor visitor)
        {
            // this is an internal only structure.
        }

        public string GetQuery()
        {
            return query;
        }

        public override object Clone()
        {
            // A null dialect is enough here because Copy brings over the base state and the query
            // text from the source.
            SqlQueryCacheStatement n = new SqlQueryCacheStatement((IDialect)null);
            n.Copy(this);
            return n;
        }

        protected override void Copy(SqlStatement obj)
        {
            base.Copy(obj);
            SqlQueryCacheStatement s = (SqlQueryCacheStatement)obj;
            this.query = s.query;            
        }        
    }
}
