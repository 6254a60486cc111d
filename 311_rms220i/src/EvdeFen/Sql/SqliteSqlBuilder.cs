namespace EvdeFen.Sql
{
    /// <summary>
    /// A SQL builder that uses SQLite specific rules for creating the outgoing SQL.
    /// </summary>
    internal sealed class SqliteSqlBuilder : SqlBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SqliteSqlBuilder"/> class.
        /// </summary>
        public SqliteSqlBuilder() : base(null)
        {
            // Each instance gets its own clone of the shared SQLite options, so changing options
            // on one builder leaves the static defaults and other builders untouched.
            _builder.SetRebuildOptions(RebuildOptions.SQLite.Clone());
        }

        /// <summary>
        /// Returns the dialect type being processed by this builder.
        /// </summary>
        /// <returns>A string with the dialect name.</returns>
        public override string GetDialect()
        {
            return DEFAULT_DIALECT; 
        }

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        /// <returns>A <see cref="SqlBuilder"/>.</returns>
        public override SqlBuilder Clone()
        {
            // A clone is a fresh builder with default SQLite options, so option changes made on
            // this instance are not carried over.
            return new SqliteSqlBuilder();
        }
    }
}
