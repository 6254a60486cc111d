/*
 * Registers three named option sets for the SQL engine and picks one per connection. Initialize
 * stores them under parallelpaging, serialpaging and suiteqloptions through E, and kd returns one
 * of those keys. A schema property matching SuiteQL selects the SuiteQL set, which uses the Oracle
 * dialect and OracleFunctionNames as server-side functions. Any other schema falls back to serial
 * or parallel paging based on the concurrency worked out by GetPageConcurrency.
 */
using System;

using EvdeFen.Sql;

namespace App.Reporting.Requests {

    internal class SuiteQlDataSource : SqlDataSourceBase {
        public override void Initialize() {
            DbOptionBuilder opt = new DbOptionBuilder();

            ConfigHelper.x(opt);
            opt.Config(DbOptions.PagingMode, PagingMode.F);
            opt.Config(DbOptions.QueryEvaluation, typeof(SerialQueryEvaluation));
            this.E("parallelpaging", opt);

            DbOptionBuilder opt2 = new DbOptionBuilder();
            ConfigHelper.x(opt2);
            opt2.Config(DbOptions.QueryEvaluation, typeof(SerialQueryEvaluation));
            this.E("serialpaging", opt2);

            DbOptionBuilder opt3 = new DbOptionBuilder();
            opt3.Config(DbOptions.QueryEvaluation, typeof(SuiteQlEvaluation));
            opt3.Config(DbOptions.SourceResolvesAliases, true);
            opt3.Config(DbOptions.ExpandAsteriskColumn, true);
            opt3.Config(DbOptions.SourceResolvesFunctions, "WithPrecedence");
            opt3.Config(DbOptions.ServerSideFunctions, OracleFunctionNames);
            opt3.Config(DbOptions.CreateSchemaProcedures, null);
            opt3.Config(DbOptions.PseudoColumns, "LastModifiedDate");
            // Entries prefixed with "-" are listed next to plain ones in the single string given
            // to AddToDefaultNormalizations.
            opt3.Config(DbOptions.NormalizationOptions, NormalizationOption.AddToDefaultNormalizations("-OperationExpression,-SemiAntiJoinEXISTS,-TableExprWithQuery,RightJoin,ImplicitCommaJoin"));
            opt3.Config(DbOptions.Dialect, new OracleDialect());
            opt3.Config(DbOptions.HasEmbeddedOAuthToken, true);
            opt3.Config(DbOptions.UseOAuth, "*");
            opt3.Config(DbOptions.SupportServerFuncWithSeparateParams, true);
            ConfigHelper.x(opt3);
            this.E("suiteqloptions", opt3);
        }

        /// <summary>
        /// The returned key must match one of the names registered in Initialize. Example:
        /// concurrency 4 with another schema gives parallelpaging, while 0 or 1 gives serialpaging.
        /// </summary>
        protected internal override string kd() {
            string userSchema = GetDataConnection().GetConnectionProperty("schema");
            if (TextUtil.yp(userSchema, "SuiteQL")) {
                return "suiteqloptions";
            }

            int concurrency = GetPageConcurrency(this.GetDataConnection());
            if (concurrency <= 1) {
                return "serialpaging";
            }

            return "parallelpaging";
        }

        /// <summary>
        /// Reads the concurrency from the Sk property, with 0 as the default. When the Sa version
        /// property is recognised as current and a password is set, the result is forced to 1,
        /// which sends kd to serial paging.
        /// </summary>
        private static int GetPageConcurrency(IDataConnection connection) {
            string version = connection.GetConnectionProperty(ConnectionKeys.Sa);
            bool currentVersion = true;
            // A version counts as not current only when TextUtil.yn rejects it and it does not
            // start with "202". For example, "2019.2" is not current, while "2023.1" or an empty
            // value keeps currentVersion true.
            if (!TextUtil.yn(version) && !version.StartsWith("202")) {
                currentVersion = false;
            }

            int concurrency = 0;
            // A value that throws during parsing is swallowed, so concurrency stays 0 and leads to
            // serial paging.
            try {
                concurrency = TextUtil.yj(connection.GetConnectionProperty(ConnectionKeys.Sk), 0);
            } catch (Exception) {
            }

            if (currentVersion && !TextUtil.yn(connection.GetConnectionProperty("password"))) {
                concurrency = 1;
            }

            return concurrency;
        }

        /// <summary>
        /// Besides being passed as the server-side function list, this array is the allow-list
        /// SuiteQlSqlModifier checks formula names against. Adding a name here therefore also makes
        /// it accepted in queries.
        /// </summary>
        public static string[] OracleFunctionNames = new string[]{"ABS","ACOS","ADD_MONTHS","APPROX_COUNT_DISTINCT","ASCII","ASCIISTR","ASIN","ATAN","ATAN2","AVG","BFILENAME","BITAND","CASE","CEIL","CHARTOROWID","CHR","COALESCE","COMPOSE","CONCAT","CORR","CORR_K","CORR_S","COS","COSH","COUNT","COVAR_POP","COVAR_SAMP","CURRENT_DATE","CURRENT_TIMESTAMP","DECODE","DECOMPOSE","DENSE_RANK","EMPTY_BLOB","EMPTY_CLOB","EXP","EXPR","FLOOR","FROM_TZ","GREATEST","INITCAP","INSTR","ISNULL","LAST_DAY","LEAST","LENGTH","LENGTH2","LENGTH4","LENGTHB","LENGTHC","LN","LOCALTIMESTAMP","LOG","LOWER","LPAD","LTRIM","MAX","MEDIAN","MIN","MOD","MONTHS_BETWEEN","NANVL","NEW_TIME","NEXT_DAY","NLSSORT","NLS_INITCAP","NLS_LOWER","NLS_UPPER","NULLIF","NVL","NVL2","ORA_HASH","POWER","RANK","REGEXP_INSTR","REGEXP_REPLACE","REGEXP_SUBSTR","REMAINDER","REPLACE","ROUND","ROW_NUMBER","RPAD","RTRIM","SIGN","SIN","SINH","SOUNDEX","SQRT","SUBSTR","SUM","SYS_EXTRACT_UTC","TAN","TANH","TO_BINARY_DOUBLE","TO_BINARY_FLOAT","TO_CHAR","TO_CLOB","TO_DATE","TO_MULTI_BYTE","TO_NCHAR","TO_NCLOB","TO_NUMBER","TO_SINGLE_BYTE","TO_TIMESTAMP","TO_TIMESTAMP_TZ","TRANSLATE","TRUNC","TZ_OFFSET","UNISTR","UPPER","VSIZE","WIDTH_BUCKET"};
    }
}
