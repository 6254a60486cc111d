namespace EvdeFen.Sql
{
    /// <summary>
    /// A SQL builder that uses MySQL specific rules for creating the outgoing SQL.
    /// </summary>
    internal sealed class MySQLSqlBuilder : SqlBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySQLSqlBuilder"/> class.
        /// </summary>
        public MySQLSqlBuilder() : base(null)
        {
            // The shared MySQL options are cloned so that changes made through this builder never
            // alter the static defaults used by other builders.
            _builder.SetRebuildOptions(RebuildOptions.MySQL.Clone());
        }

        /// <summary>
        /// Returns the dialect type being processed by this builder.
        /// </summary>
        /// <returns>A string with the dialect name.</returns>
        public override string GetDialect()
        {
            return MYSQL_DIALECT;
        }

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        /// <returns>A <see cref="SqlBuilder"/>.</returns>
        public override SqlBuilder Clone()
        {
            // The clone starts from default MySQL options; any options set on this instance after
            // construction are not copied.
            return new MySQLSqlBuilder();
        }
    }
}
