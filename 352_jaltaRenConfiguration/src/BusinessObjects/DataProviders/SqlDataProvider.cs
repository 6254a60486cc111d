/*
 * Turns a DataProviderCriteria into SQL Server query text and runs it on a connection opened from
 * DBConnectionManager.ConnectionString. GetResultFor selects each mapped property, joins linked
 * properties through aliases T0, T1 and so on, wraps the result as derived table X with filter and
 * sort appended, and returns a QueryResult that owns the command and connection. GetResultCountFor
 * places the same text, without its trailing ORDER BY, inside count(*). Each call opens its own
 * connection, so the instance keeps no state and Dispose and Initialize have nothing to do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    public class SqlDataProvider : IDataProvider
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Connection and command are both disposed on return. The direct cast to int fits because
        /// SQL Server's count(*) returns int.
        /// </summary>
        public int GetResultCountFor(DataProviderCriteria criteria)
        {
            using (var connection = OpenConnection())
            using (var command = connection.CreateCommand())
            {
                // Convert.ToInt32 rounds the TimeSpan's fractional seconds to the nearest whole
                // number, e.g. 90.6 s gives 91.
                command.CommandTimeout = Convert.ToInt32(Settings.Default.DataPortalInsertFetchCommandTimeout.TotalSeconds);
                command.CommandText = CreateTotalQuery(BuildCountSource(criteria));
                return (int)command.ExecuteScalar();
            }
        }

        public IQueryResult GetResultFor(DataProviderCriteria criteria)
        {
            return GetResultFor(
                aCommand => aCommand.CommandText = BuildSqlQuery(criteria));
        }

        /// <summary>
        /// Runs whatever command text the callback sets and returns a streaming reader. On success
        /// the command and connection go to the QueryResult for disposal, together with
        /// command.Cancel, so the caller must dispose the result to close the connection. On
        /// failure the text is logged at Debug level, both objects are disposed, and the exception
        /// is rethrown with its stack. A failure in OpenConnection happens before the try block and
        /// leaves nothing to dispose.
        /// </summary>
        public static IQueryResult GetResultFor(Action<SqlCommand> aSetupCommand)
        {
            var connection = OpenConnection();
            var command = connection.CreateCommand();

            try
            {
                command.CommandTimeout = Convert.ToInt32(Settings.Default.DataPortalInsertFetchCommandTimeout.TotalSeconds);
                // The callback runs after the default timeout is set, so it can override it.
                aSetupCommand(command);
                return new QueryResult(command.ExecuteReader(), command.Cancel, new IDisposable[] { command, connection });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Debug, "Error executing sql command: {0}{1}Exception message: {2}", command.CommandText, Environment.NewLine, ex.Message);
                command.Dispose();
                connection.Dispose();
                throw;
            }
        }

        public void Initialize(System.Collections.Specialized.NameValueCollection parameters)
        { }

        /// <summary>
        /// Removes the trailing sort, since SQL Server rejects ORDER BY in a derived table without
        /// TOP. The order-by text is rebuilt with no where entries and is cut only when the trimmed
        /// query ends with exactly that text; otherwise the query is used whole.
        /// </summary>
        private static string BuildCountSource(DataProviderCriteria criteria)
        {
            var mSqlQuery = BuildSqlQuery(criteria).TrimEnd();
            var mOrderBy = GetCriteriaExpression(Enumerable.Empty<WhereInfo>(), criteria.OrderByInfos).TrimEnd();
            return mOrderBy.Length > 0 && mSqlQuery.EndsWith(mOrderBy, StringComparison.Ordinal)
                ? mSqlQuery.Substring(0, mSqlQuery.Length - mOrderBy.Length)
                : mSqlQuery;
        }

        private static string CreateTotalQuery(string aSqlQuery)
        {
            return string.Format("select count(*) from ({0}) tablecount", aSqlQuery);
        }

        private static SqlConnection OpenConnection()
        {
            var connection = new SqlConnection(DBConnectionManager.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Key for the per-query alias cache, describing one join step from a table and field to a
        /// table and field. Equality and hash cover all four strings, so a step reached twice maps
        /// to the same alias.
        /// </summary>
        private class AliasSet
        {
            private readonly string PrimaryTable;
            private readonly string PrimaryJoinFieldName;
            private readonly string SecondaryTable;
            private readonly string SecondaryJoinFieldName;

            public AliasSet(string aPrimaryTable, string aPrimaryJoinFieldName, string aSecondaryTable, string aSecondaryJoinFieldName)
            {
                PrimaryTable = aPrimaryTable;
                PrimaryJoinFieldName = aPrimaryJoinFieldName;
                SecondaryTable = aSecondaryTable;
                SecondaryJoinFieldName = aSecondaryJoinFieldName;
            }

            private bool Equals(AliasSet other)
            {
                if (other == null) return false;
                if (ReferenceEquals(this, other)) return true;
                return Equals(other.PrimaryTable, PrimaryTable) && Equals(other.PrimaryJoinFieldName, PrimaryJoinFieldName) && Equals(other.SecondaryTable, SecondaryTable) && Equals(other.SecondaryJoinFieldName, SecondaryJoinFieldName);
            }

            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;
                return obj.GetType() == typeof(AliasSet) && Equals((AliasSet)obj);
            }

            public override int GetHashCode()
            {
                // unchecked lets the multiply by 397 wrap on overflow; a null string contributes
                // 0.
                unchecked
                {
                    int result = (PrimaryTable != null ? PrimaryTable.GetHashCode() : 0);
                    result = (result * 397) ^ (PrimaryJoinFieldName != null ? PrimaryJoinFieldName.GetHashCode() : 0);
                    result = (result * 397) ^ (SecondaryTable != null ? SecondaryTable.GetHashCode() : 0);
                    result = (result * 397) ^ (SecondaryJoinFieldName != null ? SecondaryJoinFieldName.GetHashCode() : 0);
                    return result;
                }
            }
        }

        /// <summary>
        /// The two passes over the properties share one alias cache and register the same AliasSet
        /// keys in chain order, so a linked column and its join get the same alias. For example,
        /// source A with links A.x to B.id and then B.y to C.id, last field n and property p, gives
        /// (T1.n) AS p, plus left outer join B T0 on A.x = T0.id and left outer join C T1 on T0.y =
        /// T1.id.
        /// </summary>
        private static string BuildSqlQuery(DataProviderCriteria criteria)
        {
            var mTableAliasCache = new Dictionary<AliasSet, int>();

            var mSqlQuery = new StringBuilder("select ");
            // Properties with neither a column name nor a link are not loaded; if none remain, no
            // query can be built.
            var mPropertiesToLoad = criteria.Properties.Values.Where(propertyInfo => !string.IsNullOrEmpty(propertyInfo.FieldName) || propertyInfo.LinkedProperty != null);
            if (!mPropertiesToLoad.Any())
                throw new PropertyException("No database properties found for " + criteria.Type);

            foreach (var loadProperty in mPropertiesToLoad)
            {
                var mLinkProperty = loadProperty.LinkedProperty;
                if (mLinkProperty == null)
                    mSqlQuery.AppendLine(string.Format("{0},", GetFieldStatement(criteria.Source, loadProperty.FieldName)));
                else
                    mSqlQuery.AppendLine(string.Format("{0} AS {1},",
                        GetFieldStatement(GetAliasFor(criteria.Source, mLinkProperty, mTableAliasCache, true), GetLastLink(mLinkProperty).FieldName),
                        loadProperty.FieldName));
            }

            // Drops the final comma together with the line break that AppendLine added. That is
            // three characters when the newline is \r\n, as on Windows.
            mSqlQuery.Remove(mSqlQuery.Length - 3, 3);
            mSqlQuery.AppendLine();
            mSqlQuery.AppendLine(string.Format("from {0} ", criteria.Source));
            foreach (var loadProperty in mPropertiesToLoad)
            {
                // mParentAlias holds the table name used for alias lookups and mParentTableName
                // holds the alias used in the ON clause; both start as the source table.
                var mParentAlias = criteria.Source;
                var mParentTableName = criteria.Source;

                var mLinkedProperty = loadProperty.LinkedProperty;
                while (mLinkedProperty != null)
                {
                    var mAlias = GetAliasFor(mParentAlias, mLinkedProperty, mTableAliasCache, false);
                    var mJoin = string.Format("left outer join {0} {1} on {2}.{3} = {1}.{4}",
                        mLinkedProperty.SecondaryTableName, mAlias, mParentTableName,
                        mLinkedProperty.PrimaryJoinFieldName, mLinkedProperty.SecondaryJoinFieldName);
                    // A join whose exact text is already present is skipped, so chain steps shared
                    // by several properties are joined only once.
                    if (!mSqlQuery.ToString().Contains(mJoin))
                        mSqlQuery.AppendLine(mJoin);

                    mParentAlias = mLinkedProperty.SecondaryTableName;
                    mParentTableName = mAlias;
                    mLinkedProperty = mLinkedProperty.LinkedProperty;
                }
            }

            // Wrapping the query as derived table X lets the filter and sort use output column
            // names, including the AS names of linked columns, without table prefixes.
            mSqlQuery.Insert(0, "select * from (");
            mSqlQuery.AppendLine(") X");
            mSqlQuery.AppendLine(GetCriteriaExpression(criteria.WhereInfos, criteria.OrderByInfos));
            return mSqlQuery.ToString();
        }

        /// <summary>
        /// Each step visited is added to the map, numbered by the map's count at that moment, so
        /// aliases are unique within one query. With aTraverseLinks true the method walks the whole
        /// chain and returns the last step's alias; with false it handles only the first step.
        /// </summary>
        private static string GetAliasFor(string aPrimaryTable, IPropertyInfo aLinkProperty, IDictionary<AliasSet, int> aAliasMap, bool aTraverseLinks)
        {
            var mPrimaryTable = aPrimaryTable;
            var mLinkProperty = aLinkProperty;

            int mAliasPostfix;
            do
            {
                var mAliasSet = new AliasSet(mPrimaryTable, mLinkProperty.PrimaryJoinFieldName,
                    mLinkProperty.SecondaryTableName, mLinkProperty.SecondaryJoinFieldName);

                int mCacheAliasPostfix;
                if (!aAliasMap.TryGetValue(mAliasSet, out mCacheAliasPostfix))
                {
                    mCacheAliasPostfix = aAliasMap.Count;
                    aAliasMap.Add(mAliasSet, mCacheAliasPostfix);
                }

                mAliasPostfix = mCacheAliasPostfix;
                mPrimaryTable = mLinkProperty.SecondaryTableName;
                mLinkProperty = mLinkProperty.LinkedProperty;
            } while (mLinkProperty != null & aTraverseLinks);

            return string.Format("T{0}", mAliasPostfix);
        }

        /// <summary>
        /// FieldName may list several comma-separated columns, which are joined with a space. For
        /// example, First,Last on T0 gives (T0.First + ' ' + T0.Last), and a single field gives
        /// (T0.Name).
        /// </summary>
        private static string GetFieldStatement(string aTableAlias, string aFieldName)
        {
            var mFieldStatement = new StringBuilder("(");
            var fieldNames = aFieldName.Split(',');
            foreach (var singleFieldName in fieldNames)
            {
                mFieldStatement.AppendFormat("{0}.{1} + ' ' + ", aTableAlias, singleFieldName);
            }
            // Removes the trailing " + ' ' + ", which is nine characters.
            mFieldStatement.Remove(mFieldStatement.Length - 9, 9);
            mFieldStatement.Append(")");
            return mFieldStatement.ToString();
        }

        /// <summary>
        /// The last link in the chain names the column read from the final joined table.
        /// </summary>
        private static IPropertyInfo GetLastLink(IPropertyInfo aLink)
        {
            while (aLink.LinkedProperty != null)
                aLink = aLink.LinkedProperty;
            return aLink;
        }

        /// <summary>
        /// Appends the SQL filter, if any, then an ORDER BY over the entries whose property has a
        /// column name; a null sort list adds nothing. For example, A asc, B desc, C asc gives
        /// "ORDER BY A ASC,B DESC, " then a line break and "C ASC". A single entry gives "ORDER BY
        /// A ASC ".
        /// </summary>
        private static string GetCriteriaExpression(IEnumerable<WhereInfo> aWhereInfos, IEnumerable<OrderByInfo> aOrderByInfos)
        {
            var mFilterExpression = new StringBuilder();
            if (aWhereInfos.Any())
                mFilterExpression.Append(DataProviderUtil.CreateFilterExpressionFrom(aWhereInfos, ExpressionType.Sql));

            var lOrderByInfos = aOrderByInfos == null ? null : aOrderByInfos.Where(aOrderBy => (aOrderBy.PropertyInfo != null && !string.IsNullOrEmpty(aOrderBy.PropertyInfo.FieldName)));
            if (lOrderByInfos != null && lOrderByInfos.Any())
            {
                if (lOrderByInfos.First().PropertyInfo != null)
                    mFilterExpression.AppendFormat("ORDER BY {0} {1}{2} ",
                                                   FormatField(lOrderByInfos.First().PropertyInfo), GetSQLSortDirection(lOrderByInfos.First().SortDirection),
                                                   lOrderByInfos.Count() > 1 ? "," : "");
                // Only the middle entries are written here; the first and last are handled
                // separately.
                foreach (var order in lOrderByInfos.Skip(1).TakeWhile((o, index) => index < lOrderByInfos.Skip(1).Count() - 1))
                {
                    mFilterExpression.AppendFormat("{0} {1}, ", FormatField(order.PropertyInfo), GetSQLSortDirection(order.SortDirection));
                    mFilterExpression.AppendLine();
                }

                if (lOrderByInfos.Count() > 1)
                    mFilterExpression.AppendFormat("{0} {1}", FormatField(lOrderByInfos.Last().PropertyInfo),
                                                   GetSQLSortDirection(lOrderByInfos.Last().SortDirection));
            }

            return mFilterExpression.ToString();
        }

        private static string FormatField(IPropertyInfo aPropertyInfo)
        {
            // Guids sort by their 36-character text form rather than by SQL Server's
            // uniqueidentifier ordering.
            return aPropertyInfo.FieldType == typeof(Guid)
                ? string.Format("convert(nvarchar(36), {0})", aPropertyInfo.FieldName)
                : aPropertyInfo.FieldName;
        }

        private static string GetSQLSortDirection(ListSortDirection aSortDirection)
        {
            // Any value other than Ascending sorts descending.
            return aSortDirection == ListSortDirection.Ascending
                ? "ASC"
                : "DESC";
        }
    }
}
