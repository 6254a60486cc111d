/*
 * Runs a SELECT against a reporting service. w takes the parsed SQL from the context, wraps it in
 * DjX together with the table info from yj.W, and turns it into request properties on v: page
 * size, start index and the selected column lists. For the reporting service it also sets profile,
 * filter, segment, sort, sampling level, metrics, dimensions and date range. The operation named
 * by s "operation" is then sent to the DR chosen by q, with this as receiver. Each returned row
 * comes back through Sr, which enforces the LIMIT and stamps a continuation value.
 * CheckDefaultMetricsAndDimensions must run before Set_ListProperties, SetMetrics and
 * SetDimensions, because all three read the flags it sets.
 */
using System;
using dao160V;

namespace dao160V
{
    internal class Djb : Djc, DR, sn
    {
        private EvdeFen.Sql.SqlParser _sqlParser;

        private tj _conn;

        private Az _tableInfo;

        private DjX _parsedQuery;

        /// <summary>
        /// Both flags start true and are finally settled by CheckDefaultMetricsAndDimensions on
        /// each w call.
        /// </summary>
        private bool _useDefaultMetrics = true;

        private bool _useDefaultDimensions = true;

        /// <summary>
        /// Counts rows across pages. It is restored from the count part of rows@next, so the LIMIT
        /// covers earlier pages as well.
        /// </summary>
        private int _rowCount = 0;

        /// <summary>
        /// The SELECT's LIMIT, where 0 means unlimited.
        /// </summary>
        private int _limit = 0;

        public Djb()
        {
        }

        public string r()
        {
            DAt info = new DAt();
            info.DI("<rsb:info                     desc='Perform a Google Analytics operation for the Core Reporting API.'>");
            info.DI("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.DI("<output name='id'             desc='Id of the returned entity.' />");
            info.DI("<output name='*'              desc='Entities may be returned with many values.' />");
            info.DI("</rsb:info>");
            return info.ToString();
        }

        public void w(DUG context)
        {
            F(context);
            _sqlParser = (EvdeFen.Sql.SqlParser)context.MM("query");
            if (_sqlParser == null)
            {
                throw DjR.T("500", "The SQL statement must not be empty.");
            }
            if (_sqlParser.GetStatementType() != EvdeFen.Sql.StatementType.SELECT)
            {
                throw DjR.T("500", "The SQL statement '{0}' is not supported.", _sqlParser.GetOriginal());
            }
            _parsedQuery = new DjX(_sqlParser.GetSelect());
            _conn = (tj)context.MM("connection");
            _tableInfo = new Az();
            _tableInfo = yj.W(context, _sqlParser.GetStatement().GetTableName());
            // The table info and the DefaultFilter connection property are handed to the parsed
            // query, and i() runs, before any of its filter, segment, sort or date getters are
            // read below.
            _parsedQuery.a(_tableInfo);
            _parsedQuery.m(_conn.GetConnectionProperty("DefaultFilter"));
            _parsedQuery.i();
            string operation = s.Mx("operation");
            string service = s.Mx("service");
            v.nu("service", service);
            if (bv.At(operation))
            {
                throw DjR.T("GetAnalyticsDataException", "No operation specified");
            }
            if (bv.At(v.MQ("oauthaccesstoken")))
            {
                throw DjR.T("GetAnalyticsDataException", "You must provide the OAuth access token. Refer to the help documentation to obtain the access token.");
            }
            int pageSize = 0;
            try
            {
                // A by failure while reading the pagesize connection property becomes a message
                // saying it is not a valid integer.
                pageSize = bv.s(_conn.GetConnectionProperty("pagesize"), 10000);
            }
            catch (by)
            {
                throw DjR.T("GetAnalyticsDataException", "The PageSize specified in the connection is not set to a valid integer.");
            }
            _limit = _sqlParser.GetSelect().GetLimit();
            // A smaller LIMIT shrinks the page. With pagesize 10000 and LIMIT 50, maxresults
            // becomes 50. With LIMIT 20000 it stays 10000, and Sr caps the rows.
            if (_limit > 0 && _limit < pageSize)
            {
                pageSize = _limit;
            }
            v.nu("maxresults", string.Concat(pageSize));
            // startindex is sent only for a positive OFFSET. OFFSET 0 omits it.
            if (_sqlParser.GetSelect().GetOffset() > 0)
            {
                v.nu("startindex", string.Concat(_sqlParser.GetSelect().GetOffset()));
            }
            // Must come before Set_ListProperties and the reporting branch, which depend on the
            // two default flags.
            CheckDefaultMetricsAndDimensions();
            DAt dimensionColumns = new DAt();
            DAt metricColumns = new DAt();
            Set_ListProperties(dimensionColumns, metricColumns);
            v.nu("selectdimensioncolumns", dimensionColumns.ToString());
            v.nu("selectmetriccolumns", metricColumns.ToString());
            // A continuation has the form "link|count", as written by Sr. For "X|500", nextLink
            // becomes X and _rowCount becomes 500. In this branch the profile, filter, metrics,
            // dimensions and dates are not set again.
            if (!bv.At(s.Mx("rows@next")))
            {
                string[] nextPage = bv.C(s.Mx("rows@next"), bAl: true, "|");
                v.nu("nextLink", nextPage[0]);
                _rowCount = bv.s(nextPage[1], 0);
            }
            else if (service != null && service.ToLower().Equals("reporting"))
            {
                // The id from the inherited F(s, v) is sent with a "ga:" prefix. If bv.At holds
                // for it, the query fails.
                string profileId = F(s, v);
                if (bv.At(profileId))
                {
                    throw DjR.T("GetAnalyticsDataException", "You must specify a profile Id to retrieve data from a Google Analytics profile.");
                }
                v.nu("profileid", "ga:" + profileId);
                string filter = _parsedQuery.F();
                // One trailing ";" or "," is dropped, so "ga:country==US;" becomes
                // "ga:country==US".
                if (filter.Length > 0 && (filter.EndsWith(";") || filter.EndsWith(",")))
                {
                    filter = DAD.N(filter, 0, filter.Length - 1);
                }
                v.nu("filter", filter);
                v.nu("segment", _parsedQuery.s());
                v.nu("sort", _parsedQuery.G());
                v.nu("samplinglevel", _conn.GetConnectionProperty("samplinglevel"));
                v.nu("metrics", SetMetrics());
                v.nu("dimensions", SetDimensions());
                string startDate = _parsedQuery.o();
                string endDate = _parsedQuery.T();
                // If bv.bz throws, the exception is swallowed and the raw text is kept, so values
                // such as "7daysAgo" reach the request unchanged.
                try
                {
                    startDate = bv.bz(startDate, "yyyy-MM-dd");
                }
                catch (Exception)
                {
                }
                try
                {
                    endDate = bv.bz(endDate, "yyyy-MM-dd");
                }
                catch (Exception)
                {
                }
                bK today = bK.v();
                bK yesterday = bK.v();
                yesterday.d(-1);
                // An empty start date falls back to the value in yesterday and an empty end date
                // to today, both formatted yyyy-MM-dd.
                startDate = (bv.At(startDate) ? yesterday.pS("yyyy-MM-dd") : startDate);
                endDate = (bv.At(endDate) ? today.pS("yyyy-MM-dd") : endDate);
                // Lowercasing and then restoring the "daysAgo" casing turns "7DAYSAGO" into
                // "7daysAgo" and "Today" into "today".
                v.nu("startdate", startDate.ToLower().Replace("daysago", "daysAgo"));
                v.nu("enddate", endDate.ToLower().Replace("daysago", "daysAgo"));
            }
            // If earlier pages have already met the LIMIT, no further request is made.
            if (_limit > 0 && _rowCount >= _limit)
            {
                return;
            }
            s.xY(q(operation), v, this);
        }

        /// <summary>
        /// There are three modes. With defaults on, only table columns marked other:defaultmetric
        /// are used. For SELECT *, every column not flagged by Djc.b (the dimension marker in
        /// Set_ListProperties) is used, plus R(). Otherwise only R() is used. Each name is
        /// lowercased and prefixed, so pageViews becomes ga:pageviews. At least one and at most ten
        /// metrics are allowed. SELECT * with nine non-dimension columns plus two from R() gives
        /// eleven and throws.
        /// </summary>
        private string SetMetrics()
        {
            DAt metrics = new DAt();
            short count = 0;
            DjX.HC firstColumn = _parsedQuery.H.d(0);
            if (_useDefaultMetrics)
            {
                for (int i = 0; i < _tableInfo.F(); i++)
                {
                    if (bv.H(_tableInfo.xS(i, "other:defaultmetric"), false))
                    {
                        if (metrics.m() > 0)
                        {
                            metrics.DI(",");
                        }
                        metrics.DI("ga:" + _tableInfo.N(i).ToLower());
                        count++;
                    }
                }
            }
            else if (firstColumn.v == DjX.Hx.All)
            {
                for (int i = 0; i < _tableInfo.F(); i++)
                {
                    if (!bv.H(_tableInfo.xS(i, Djc.b), false))
                    {
                        if (metrics.m() > 0)
                        {
                            metrics.DI(",");
                        }
                        metrics.DI("ga:" + _tableInfo.N(i).ToLower());
                        count++;
                    }
                }
                foreach (string metric in _parsedQuery.R())
                {
                    if (metrics.m() > 0)
                    {
                        metrics.DI(",");
                    }
                    metrics.DI("ga:" + metric.ToLower());
                    count++;
                }
            }
            else
            {
                foreach (string metric in _parsedQuery.R())
                {
                    if (metrics.m() > 0)
                    {
                        metrics.DI(",");
                    }
                    metrics.DI("ga:" + metric.ToLower());
                    count++;
                }
            }
            if (count == 0)
            {
                throw DjR.T("GetAnalyticsDataException", "At least one metric must be specified in the query.");
            }
            if (count > 10)
            {
                throw DjR.T("GetAnalyticsDataException", "At most ten metrics can be specified in the query.");
            }
            return metrics.ToString();
        }

        /// <summary>
        /// There are four modes. With defaults on and U() non-empty, only U() is used. With
        /// defaults on and U() empty, columns marked other:defaultdimension are used. For SELECT *,
        /// columns marked other:dimension are used, plus U(). Otherwise W(), which may be null, is
        /// used, followed by U(). There is no minimum, but more than seven dimensions throws. For
        /// example, five other:dimension columns plus three from U() gives eight.
        /// </summary>
        private string SetDimensions()
        {
            DAt dimensions = new DAt();
            short count = 0;
            DjX.HC firstColumn = _parsedQuery.H.d(0);
            if (_useDefaultDimensions && _parsedQuery.U().R() > 0)
            {
                foreach (string dimension in _parsedQuery.U())
                {
                    if (dimensions.m() > 0)
                    {
                        dimensions.DI(",");
                    }
                    dimensions.DI("ga:" + dimension.ToLower());
                    count++;
                }
            }
            else if (_useDefaultDimensions && _parsedQuery.U().R() == 0)
            {
                for (int i = 0; i < _tableInfo.F(); i++)
                {
                    if (bv.H(_tableInfo.xS(i, "other:defaultdimension"), false))
                    {
                        string columnName = _tableInfo.N(i).ToLower();
                        if (dimensions.m() > 0)
                        {
                            dimensions.DI(",");
                        }
                        dimensions.DI("ga:" + columnName);
                        count++;
                    }
                }
            }
            else if (firstColumn.v == DjX.Hx.All)
            {
                for (int i = 0; i < _tableInfo.F(); i++)
                {
                    if (bv.H(_tableInfo.xS(i, "other:dimension"), false))
                    {
                        string columnName = _tableInfo.N(i).ToLower();
                        if (dimensions.m() > 0)
                        {
                            dimensions.DI(",");
                        }
                        dimensions.DI("ga:" + columnName);
                        count++;
                    }
                }
                foreach (string dimension in _parsedQuery.U())
                {
                    if (dimensions.m() > 0)
                    {
                        dimensions.DI(",");
                    }
                    dimensions.DI("ga:" + dimension.ToLower());
                    count++;
                }
            }
            else
            {
                Dye<string> extraDimensions = _parsedQuery.W();
                if (extraDimensions != null)
                {
                    foreach (string dimension in extraDimensions)
                    {
                        if (dimensions.m() > 0)
                        {
                            dimensions.DI(",");
                        }
                        dimensions.DI("ga:" + dimension.ToLower());
                        count++;
                    }
                }
                foreach (string dimension in _parsedQuery.U())
                {
                    if (dimensions.m() > 0)
                    {
                        dimensions.DI(",");
                    }
                    dimensions.DI("ga:" + dimension.ToLower());
                    count++;
                }
            }
            if (count > 7)
            {
                throw DjR.T("GetAnalyticsDataException", "At most seven dimensions can be specified in the query.");
            }
            return dimensions.ToString();
        }

        private void CheckDefaultMetricsAndDimensions()
        {
            // Without a connection or parser, both defaults are switched off.
            if (_conn == null || _sqlParser == null)
            {
                _useDefaultMetrics = false;
                _useDefaultDimensions = false;
                return;
            }
            // SELECT * keeps both defaults on.
            if (_parsedQuery.H.R() > 0 && _parsedQuery.H.d(0).v == DjX.Hx.All)
            {
                _useDefaultMetrics = true;
                _useDefaultDimensions = true;
            }
            else
            {
                // Otherwise both defaults stay on only if every named, non-pseudo table column
                // appears in the select list, compared case-insensitively. The first unselected
                // column turns both off.
                EvdeFen.Sql.ColumnInfo[] columns = _tableInfo.m();
                foreach (EvdeFen.Sql.ColumnInfo columnInfo in columns)
                {
                    bool selected = false;
                    string columnName = columnInfo.GetColumnName();
                    if (columnName == null || bv.H(columnInfo.GetExtraInfo("IsPseudoColumn"), false))
                    {
                        continue;
                    }
                    columnName = columnName.ToLower();
                    for (int j = 0; j < _parsedQuery.H.R(); j++)
                    {
                        if (_parsedQuery.H.d(j).d.ToLower().Equals(columnName))
                        {
                            selected = true;
                            break;
                        }
                    }
                    if (!selected)
                    {
                        _useDefaultMetrics = false;
                        _useDefaultDimensions = false;
                        break;
                    }
                }
                bool hasDimension = false;
                for (int k = 0; k < _parsedQuery.H.R(); k++)
                {
                    if (_parsedQuery.H.d(k).v == DjX.Hx.Dimension)
                    {
                        hasDimension = true;
                        break;
                    }
                }
                // A select list with no Dimension column turns default dimensions back on. For a
                // table with date, country and sessions and "SELECT sessions", metrics come from
                // the query and dimensions from the defaults.
                if (!hasDimension)
                {
                    _useDefaultDimensions = true;
                }
            }
            // If set, the usedefaultmetrics and usedefaultdimensions connection properties
            // override whatever was derived above. A by failure becomes an invalid-boolean error.
            if (!bv.At(_conn.GetConnectionProperty("usedefaultmetrics")))
            {
                try
                {
                    _useDefaultMetrics = bv.H(_conn.GetConnectionProperty("usedefaultmetrics"), false);
                }
                catch (by)
                {
                    throw DjR.T("GetAnalyticsDataException", "Value for UseDefaultMetrics connection property is not set to a valid boolean.");
                }
            }
            if (!bv.At(_conn.GetConnectionProperty("usedefaultdimensions")))
            {
                try
                {
                    _useDefaultDimensions = bv.H(_conn.GetConnectionProperty("usedefaultdimensions"), false);
                }
                catch (by)
                {
                    throw DjR.T("GetAnalyticsDataException", "Value for UseDefaultDimensions connection property is not set to a valid boolean.");
                }
            }
        }

        /// <summary>
        /// Builds comma-separated, lowercase column names without the "ga:" prefix for
        /// selectdimensioncolumns and selectmetriccolumns.
        /// </summary>
        private void Set_ListProperties(DAt dimensionColumns, DAt metricColumns)
        {
            if (_useDefaultMetrics && _useDefaultDimensions)
            {
                EvdeFen.Sql.ColumnInfo[] columns = _tableInfo.m();
                foreach (EvdeFen.Sql.ColumnInfo columnInfo in columns)
                {
                    string columnName = columnInfo.GetColumnName().ToLower();
                    // Columns where _parsedQuery.o(columnInfo) is true, or that carry the Djc.X
                    // flag, are left out of both lists.
                    if (_parsedQuery.o(columnInfo) || bv.H(columnInfo.GetExtraInfo(Djc.X), false))
                    {
                        continue;
                    }
                    bool isDimension = bv.H(columnInfo.GetExtraInfo(Djc.b), false);
                    if (isDimension)
                    {
                        if (dimensionColumns.m() > 0)
                        {
                            dimensionColumns.DI(",");
                        }
                        dimensionColumns.DI(columnName);
                    }
                    else
                    {
                        if (metricColumns.m() > 0)
                        {
                            metricColumns.DI(",");
                        }
                        metricColumns.DI(columnName);
                    }
                }
            }
            else
            {
                // Without both defaults, the select list's own order and kinds are used, and Other
                // columns are skipped.
                for (int i = 0; i < _parsedQuery.H.R(); i++)
                {
                    DjX.HC selectColumn = _parsedQuery.H.d(i);
                    string columnName = selectColumn.d.ToLower();
                    if (selectColumn.v == DjX.Hx.Other)
                    {
                        continue;
                    }
                    if (selectColumn.v == DjX.Hx.Dimension)
                    {
                        if (dimensionColumns.m() > 0)
                        {
                            dimensionColumns.DI(",");
                        }
                        dimensionColumns.DI(columnName);
                    }
                    else if (selectColumn.v == DjX.Hx.Metric)
                    {
                        if (metricColumns.m() > 0)
                        {
                            metricColumns.DI(",");
                        }
                        metricColumns.DI(columnName);
                    }
                }
            }
        }

        /// <summary>
        /// The operation name must match exactly, including case. The schema template produced by
        /// DjD asks for googleanalyticsReportingList, which maps to DjL. Any other name throws.
        /// </summary>
        private DR q(string operation)
        {
            if (operation.Equals("googleanalyticsReportingList"))
            {
                return new DjL();
            }
            if (operation.Equals("googleanalyticsAccountsList"))
            {
                return new Djo();
            }
            if (operation.Equals("googleanalyticsProfilesList"))
            {
                return new DjK();
            }
            if (operation.Equals("googleanalyticsSegmentsList"))
            {
                return new Djn();
            }
            if (operation.Equals("googleanalyticsWebPropertiesList"))
            {
                return new Djj();
            }
            throw DjR.T("GetAnalyticsDataException", "Unknown operation: {0}", operation);
        }

        public void Sr(DXK record)
        {
            // Once the LIMIT is reached, further records are dropped and never passed to Mn.
            if (_limit > 0 && _rowCount >= _limit)
            {
                return;
            }
            // The count is raised before stamping, so the third row with nextLink N carries
            // rows@next "N|3". This is the value w splits on the next page.
            _rowCount++;
            string nextLink = record.MQ("nextLink");
            if (!bv.At(nextLink))
            {
                record.nu("rows@next", string.Concat(nextLink, "|", _rowCount));
            }
            s.Mn();
        }
    }
}
