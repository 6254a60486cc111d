/*
 * Runs a bulk export and writes one page of its rows as output rows. With no continuation URL, W
 * reuses the export named by ExportToken or creates a definition and a sync, polls the sync until
 * success, and then fetches a data URL with limit=1000. With rows@next or _nextToken set, it
 * fetches that URL directly. WriteRows sets EloquaOffset on the last row of a page and, when more
 * remain, rows@next. All requests share columnPaths, repeatPaths, parseItems and results, so calls
 * on one instance must run one at a time.
 */
using EvdeFen.Eloqua.System;
using System;
using System.Linq;

namespace duo150U
{
    class IIY : IIt, Ug
    {
        /// <summary>
        /// Repeat paths for the next parse. Only "/items", for data pages, and "/fields", for
        /// definitions, are registered here.
        /// </summary>
        private Xk<string> repeatPaths = new Xk<string>();
        /// <summary>
        /// Only the oY override assigns this: it holds the parse of the latest response, or null
        /// after an empty one. EnsureResults, WriteRows and the helpers read it after each Y call,
        /// so every request replaces the previous page.
        /// </summary>
        private Xk<oM> results = null;
        /// <summary>
        /// Pairs of response path and output name. Each helper clears it and registers its own
        /// pairs before calling Y, so after a helper returns the pairs belong to that helper's
        /// request, not to the data request.
        /// </summary>
        private Xo columnPaths = new Xo();
        /// <summary>
        /// Passed to res.s in oY. It starts false and is set true before the data request in W;
        /// nothing here sets it back.
        /// </summary>
        private bool parseItems = false;

        /// <summary>
        /// The descriptor has the shared IIP.P inputs only, with no inputs or outputs of its own.
        /// </summary>
        public string r()
        {
            Fe ww = new Fe();
            ww.oY("<rsb:info                    desc='Get base url.'>");
            ww.oY(IIP.P);
            ww.oY("</rsb:info>");
            return ww.ToString();
        }

        public void W(dh maps)
        {
            // rows@next is set by WriteRows on an earlier page, and _nextToken is read only when
            // rows@next is empty. A value from either skips all export setup below.
            string url = maps.pv("rows@next");
            if (tM.eV(url))
            {
                url = maps.pv("_nextToken");
            }

            string reqUrl = null;
            // The fallbacks are 0 and 200, so without _retryCount a failed data request is never
            // retried.
            int retryCount = tM.oK(maps.pv("_retryCount"), 0);
            int retryInterval = tM.oK(maps.pv("_retryInterval"), 200);
            if (tM.eV(url))
            {
                string bulkUrl = maps.pv("bulkUrl");
                // One trailing "/" is dropped because every later path is appended as bulkUrl +
                // path. For example, bulkUrl + "/syncs" then has a single slash.
                if (bulkUrl.EndsWith("/"))
                {
                    bulkUrl = bulkUrl.O(0, bulkUrl.Length - 1);
                }
                // Procedure mode runs one export operation in ExecuteProcedure and returns without
                // fetching data rows.
                bool isProcedure = tM.oS(maps.pv("isProcedure"), false);
                if (isProcedure)
                {
                    ExecuteProcedure(maps, bulkUrl);
                    return;
                }
                else
                {
                    string name = maps.pv("elementName");
                    if (tM.eV(name))
                    {
                        throw IIz.J("Core", "You must specify an element name.");
                    }
                    // The ExportToken form "definitionPath|syncPath" is written by
                    // ExecuteProcedure. Reusing it skips creating a definition and a sync, but the
                    // requested columns are still checked against the stored definition and the
                    // sync is still waited on.
                    string exportToken = maps.pv("ExportToken");
                    if (!tM.eV(exportToken))
                    {
                        // The text before the first "|" is the definition path and the text after
                        // it is the sync path. Both are relative to bulkUrl.
                        string definitionUrl = bulkUrl + exportToken.O(0, exportToken.IndexOf("|"));
                        ValidateExportColumns(maps, definitionUrl);
                        WaitForSync(maps, bulkUrl + exportToken.R(exportToken.IndexOf("|") + 1));
                        reqUrl = definitionUrl + "/data?";
                    }
                    else
                    {
                        // Order matters here. The sync body names the new definition's uri, and
                        // the data URL is built only after WaitForSync returns, because
                        // WaitForSync throws unless the status reached "success".
                        string id = D(name, maps);
                        string definitionUrl = CreateExportDefinition(maps, bulkUrl + id);
                        string syncUrl = CreateSync(maps, bulkUrl + "/syncs", BuildSyncBody(definitionUrl));
                        WaitForSync(maps, bulkUrl + syncUrl);
                        reqUrl = bulkUrl + definitionUrl + "/data?";
                    }
                    reqUrl = AppendPaging(maps, reqUrl);
                }
            }
            else
            {
                reqUrl = url;
            }

            // The helpers above left their own paths in columnPaths, so the data request needs a
            // reset. It registers the paging fields, the "/items" repeat path and parseItems =
            // true.
            columnPaths.Clear();
            repeatPaths.Clear();
            columnPaths.M("/hasMore", "hasMore");
            columnPaths.M("/count", "count");
            columnPaths.M("/limit", "limit");
            columnPaths.M("/totalResults", "totalResults");
            columnPaths.M("/offset", "offset");
            repeatPaths.Add("/items");
            parseItems = true;
            while (true)
            {
                try
                {
                    Y(maps, "get", reqUrl, null);
                    break;
                }
                catch (System.Exception use)
                {
                    // Only a failure whose H() text contains "500" is retried, and only while
                    // retryCount > 0. For example, with _retryCount 2 there can be at most three
                    // attempts, with a sleep of retryInterval between them. Any other failure, or
                    // the failure after the last retry, becomes a BulkExport error.
                    if (retryCount > 0 && use.H().Contains("500"))
                    {
                        // IIt.R receives the logfile input and the number of retries left before
                        // the count is reduced.
                        IIt.R(maps.pv("logfile"), retryCount);
                        retryCount--;
                        try
                        {
                            // An exception from Sleep is swallowed so the loop still makes the
                            // next attempt.
                            System.Threading.Thread.Sleep(retryInterval);
                        }
                        catch (System.Exception)
                        {
                        }
                        continue;
                    }
                    throw IIz.J("BulkExport", "Bulk export failed: {0}", "Export data failed: " + use.H());
                }
            }

            WriteRows(maps, reqUrl);
        }

        private void WriteRows(dh maps, string reqUrl)
        {
            // A positive limit is turned into an absolute row position. For example, limit 50 with
            // offset 100 gives 150, which is compared with page offset + row index below.
            int limit = tM.oK(maps.pv("limit"), -1);
            if (limit > 0)
            {
                limit += tM.oK(maps.pv("offset"), 0);
            }
            // Any "&offset=" part and everything after it is cut off so rows@next can append a
            // fresh offset without repeating the old one.
            if (reqUrl.Contains("&offset="))
            {
                reqUrl = reqUrl.O(0, reqUrl.IndexOf("&offset="));
            }
            if (results != null && results.u() > 0)
            {
                var page = results.D(0);
                bool hasMore = tM.oS(page.op("hasMore"), false);
                int offset = tM.oK(page.op("offset"), 0);
                int totalResults = tM.oK(page.op("totalResults"), 0);

                Xo columnMap = (Xo)page.oI();
                XQ distinctcolumns = new XQ();
                XQ srccolumns = new XQ();
                // Builds two parallel lists: distinctcolumns[j] is the output name and
                // srccolumns[j] is the index of that column in each row's value list.
                var tmpIter = tM.Uj(columnMap);
                while (tmpIter.om())
                {
                    string cur = (string)tmpIter.ov();
                    distinctcolumns.Add(cur);
                    srccolumns.Add(columnMap.M(cur));
                }

                // hasMore is cleared when the limit ends inside this page. For example, limit 150,
                // offset 100 and 1000 rows gives 150 <= 1100, so no rows@next is written.
                if (limit > 0 && limit <= offset + results.u())
                {
                    hasMore = false;
                }
                for (int i = 0; i < results.u(); i++)
                {
                    // With limit 150 and page offset 100, rows 0 to 49 are written and the loop
                    // stops at i = 50.
                    if (limit > 0 && limit <= offset + i)
                    {
                        break;
                    }
                    oM oMap = results.D(i);
                    XQ itemsValue = (XQ)oMap.@or();
                    for (int j = 0; j < distinctcolumns.s(); j++)
                    {
                        // A row whose list is shorter than a column's index gets no value set for
                        // that column.
                        if (itemsValue.s() <= (int)srccolumns.P(j))
                        {
                            continue;
                        }
                        object v = itemsValue.s((int)srccolumns.P(j));
                        string s = null;
                        // List values go through IIt.i, string values pass as they are, and any
                        // other type is written as null.
                        if (v is XQ)
                        {
                            s = IIt.i((XQ)v);
                        }
                        else if (v is string)
                        {
                            s = (string)v;
                        }
                        maps.ph((string)distinctcolumns.P(j), s);
                    }
                    // Paging outputs go only on the page's last row. For example, offset 0 and
                    // 1000 rows gives EloquaOffset 1000 and, when hasMore holds, rows@next =
                    // reqUrl + "&offset=1000". When the limit breaks the loop early, this branch
                    // is never reached and neither output is set.
                    if (i == results.u() - 1)
                    {
                        int newOffset = offset + results.u();
                        maps.ph("EloquaOffset", "" + newOffset);
                        if (hasMore)
                        {
                            maps.ph("rows@next", reqUrl + "&offset=" + newOffset);
                        }
                    }
                    // maps.od() is called once per row, after all of that row's column values are
                    // set.
                    maps.od();
                }
            }
        }

        /// <summary>
        /// Builds the JSON body of a definition: name as "&lt;elementName&gt; export", fields, an
        /// optional Filter, and the same retention value for both autoDeleteDuration and
        /// dataRetentionDuration.
        /// </summary>
        private string BuildExportDefinition(dh maps)
        {
            string name = maps.pv("elementName");
            string criteria = maps.pv("criteria");
            bool allColumns = false;
            // Element names starting with "Activity_" take their fields from IIt.E and a base
            // filter from IIt.P instead of the fieldName inputs. Any criteria is joined to that
            // filter with " AND ".
            if (name.StartsWith("Activity_"))
            {
                allColumns = true;
            }

            Fe sb = new Fe();
            sb.oY("{");
            sb.oY(tM.eY("name")).oY(":").oY(tM.eY(name + " export")).oY(",");
            sb.oY(tM.eY("fields")).oY(":");
            if (allColumns)
            {
                sb.oY(IIt.E(name));
            }
            else
            {
                sb.oY("{");
                int maxCount = maps.pl("fieldName");
                // At most 100 fieldName entries pass; 100 itself is accepted. Each entry is
                // written as fieldName[i]:fieldStatement[i], and a larger count throws before any
                // request is made.
                if (maxCount <= 100)
                {
                    for (int i = 0; i < maxCount; i++)
                    {
                        if (i > 0)
                        {
                            sb.oY(",");
                        }
                        sb.oY(tM.eY(maps.pG("fieldName", i))).oY(":").oY(tM.eY(maps.pG("fieldStatement", i)));
                    }
                }
                else
                    throw IIz.J("BulkExport", "The selected column count must be less than 100 in Bulk API.");
                sb.oY("}");
            }
            if (allColumns)
            {
                string allColumnsFilter = IIt.P(name);
                if (!tM.eV(criteria))
                {
                    allColumnsFilter = allColumnsFilter + " AND " + criteria;
                }
                sb.oY(",").oY(tM.eY("Filter")).oY(":").oY(tM.eY(allColumnsFilter));
            }
            else if (!tM.eV(criteria))
            {
                sb.oY(",").oY(tM.eY("Filter")).oY(":").oY(tM.eY(criteria));
            }
            string duration = GetRetentionDuration(maps);
            sb.oY(",").oY(tM.eY("autoDeleteDuration")).oY(":").oY(tM.eY(duration));
            sb.oY(",").oY(tM.eY("dataRetentionDuration")).oY(":").oY(tM.eY(duration));
            sb.oY("}");
            return sb.ToString();
        }

        /// <summary>
        /// Turns hours into an ISO 8601 style duration; the fallback is 24. A negative value gives
        /// "PT1H", and above 336 the value is capped at "P2W". Otherwise the hours are split into
        /// weeks (168 h), days (24 h) and hours. For example, 200 gives 1 week, 32 left, 1 day, 8
        /// left, so the result is "P1W1DT8H", and 24 gives "P1D".
        /// </summary>
        private string GetRetentionDuration(dh maps)
        {
            int retentionTime = tM.oK(maps.pv("dataRetentionDuration"), 24);
            if (retentionTime < 0)
            {
                return "PT1H";
            }
            else if (retentionTime > 336)
            {
                // P2W
                return "P2W";
            }
            else
            {
                Fe sb = new Fe("P");
                int weeks = retentionTime / 168;
                retentionTime = retentionTime % 168;
                if (weeks > 0)
                {
                    sb.oY(weeks).oY("W");
                }
                int days = retentionTime / 24;
                retentionTime = retentionTime % 24;
                if (days > 0)
                {
                    sb.oY(days).oY("D");
                }
                if (retentionTime > 0)
                {
                    sb.oY("T").oY(retentionTime).oY("H");
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The sync body names the definition uri, which CreateSync posts to the syncs endpoint.
        /// </summary>
        private string BuildSyncBody(string s)
        {
            Fe sb = new Fe();
            sb.oY("{");
            sb.oY(tM.eY("syncedInstanceUri"));
            sb.oY(":");
            sb.oY(tM.eY(s));
            sb.oY("}");
            return sb.ToString();
        }

        /// <summary>
        /// url is bulkUrl + the path from D, and "exports" is appended with no separator. The
        /// returned uri is used later as a path relative to bulkUrl for the sync, the status check
        /// and the data URL.
        /// </summary>
        private string CreateExportDefinition(dh maps, string url)
        {
            columnPaths.Clear();
            repeatPaths.Clear();
            columnPaths.M("/uri", "uri");
            try
            {
                Y(maps, "post", url + "exports", BuildExportDefinition(maps));
                // An empty response leaves results null, and EnsureResults turns that into an
                // error. The catch wraps it with the definition-step message.
                EnsureResults();
            }
            catch (System.Exception u)
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "Failed to create export definition: " + u.H());
            }
            return results.D(0).op("uri");
        }

        /// <summary>
        /// Posts the sync body and returns the new sync's uri. ExecuteProcedure stores that uri
        /// after the "|" in ExportToken.
        /// </summary>
        private string CreateSync(dh maps, string url, string s)
        {
            columnPaths.Clear();
            repeatPaths.Clear();
            columnPaths.M("/uri", "uri");
            try
            {
                Y(maps, "post", url, s);
                EnsureResults();
            }
            catch (System.Exception u)
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "Synchronize data failed: " + u.H());
            }
            return results.D(0).op("uri");
        }

        /// <summary>
        /// syncedInstanceUri is registered too, but only the status text is returned to WaitForSync
        /// or ExecuteProcedure.
        /// </summary>
        private string GetSyncStatus(dh maps, string url)
        {
            columnPaths.Clear();
            repeatPaths.Clear();
            columnPaths.M("/status", "status");
            columnPaths.M("/syncedInstanceUri", "syncedInstanceUri");
            try
            {
                Y(maps, "get", url, null);
                EnsureResults();
            }
            catch (System.Exception u)
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "Get sync status failed: " + u.H());
            }
            return results.D(0).op("status");
        }

        /// <summary>
        /// Adds an optional orderBy, after tM.eN, and a fixed page size of 1000. An offset is added
        /// only when it is above 0, so offset 2000 ends the URL with "/limit=1000&amp;offset=2000".
        /// </summary>
        private string AppendPaging(dh maps, string reqUrl)
        {
            string orderby = maps.pv("orderBy");
            if (!tM.eV(orderby))
            {
                reqUrl = reqUrl + "/orderBy=" + tM.eN(orderby);
            }
            int offset = tM.oK(maps.pv("offset"), -1);
            reqUrl = reqUrl + "/limit=1000";
            if (offset > 0)
            {
                reqUrl = reqUrl + "&offset=" + offset;
            }
            return reqUrl;
        }

        /// <summary>
        /// Polls the sync status. "success" returns, "pending" or "active" sleeps for
        /// BulkPollingInterval (fallback 200) and polls again, and any other status throws at once.
        /// </summary>
        private void WaitForSync(dh maps, string url)
        {
            int bulkPollingInterval = tM.oK(maps.pv("BulkPollingInterval"), 200);
            // The timeout input is in minutes times 60 times 10,000,000 units. The fallback 25
            // gives 15,000,000,000, compared with differences of tg.i().L() readings.
            long maxBulktime = tM.oK(maps.pv("BulkQueryTimeout"), 25) * 60L * 10000000L;

            string status = null;
            long starttime = tg.i().L();
            while (true)
            {
                status = GetSyncStatus(maps, url);
                if (status.Equals("success"))
                {
                    break;
                }
                if (status.Equals("pending") || status.Equals("active"))
                {
                    try
                    {
                        System.Threading.Thread.Sleep(bulkPollingInterval);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    throw IIz.J("BulkExport", "Bulk export failed: {0}", "Unexpected synchronization status: [" + status + "]");
                }
                // Time is checked only after a sleep, so at least one status request is always
                // made. Leaving here keeps a pending or active status, which the check below turns
                // into an error.
                if (tg.i().L() - starttime > maxBulktime)
                {
                    break;
                }
            }
            if (status.Equals("pending") || status.Equals("active"))
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "The Eloqua server hasn't finished exporting data. Increase the BulkQueryTimeout connection property value to wait longer.");
            }
        }

        /// <summary>
        /// Loads a definition's metadata under exportDefinition* names, with "/fields" as a repeat
        /// path, into results. WriteExportDefinition and ValidateExportColumns read that as their
        /// first step.
        /// </summary>
        private void GetExportDefinition(dh maps, string url)
        {
            columnPaths.Clear();
            repeatPaths.Clear();
            columnPaths.M("/name", "exportDefinitionName");
            columnPaths.M("/filter", "exportDefinitionFilter");
            columnPaths.M("/createdBy", "exportDefinitionCreateBy");
            columnPaths.M("/createdAt", "exportDefinitionCreateAt");
            columnPaths.M("/updatedBy", "exportDefinitionUpdateBy");
            columnPaths.M("/updatedAt", "exportDefinitionUpdateAt");
            repeatPaths.Add("/fields");
            try
            {
                Y(maps, "get", url, null);
                EnsureResults();
            }
            catch (System.Exception u)
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "Get export definition failed: " + u.H());
            }
        }

        /// <summary>
        /// Copies keys that are empty or start with "exportdefinition" straight to outputs. It
        /// skips json:repeatelementorder and joins all other keys, the field names, into a comma
        /// list in exportDefinitionFields.
        /// </summary>
        private void WriteExportDefinition(dh maps)
        {
            oM res = results.D(0);
            Fe sb = new Fe();
            string[] objkeys = res.oh();
            for (int i = 0; i < objkeys.Length; i++)
            {
                string key = objkeys[i];
                if (tM.eV(key) || key.StartsWith("exportdefinition"))
                {
                    maps.ph(key, res.op(key));
                }
                else if (key.L("json:repeatelementorder"))
                {
                    continue;
                }
                else
                {
                    if (sb.ot() > 0)
                    {
                        sb.oY(",");
                    }
                    sb.oY(key);
                }
            }
            maps.ph("exportDefinitionFields", sb.ToString());
        }

        /// <summary>
        /// createExportDefinition builds a definition and a sync for tableName but does not wait.
        /// The token it returns is what W and the other operations expect in ExportToken.
        /// </summary>
        private void ExecuteProcedure(dh maps, string bulkUrl)
        {
            string operation = maps.pv("operation");
            if (operation.L("createExportDefinition"))
            {
                string name = maps.pv("tableName");
                string id = D(name, maps);
                string definitionUrl = CreateExportDefinition(maps, bulkUrl + id);
                string syncUrl = CreateSync(maps, bulkUrl + "/syncs", BuildSyncBody(definitionUrl));
                maps.ph("ExportToken", definitionUrl + "|" + syncUrl);
                maps.od();
            }
            else
            {
                string exportToken = maps.pv("ExportToken");
                if (tM.eV(exportToken))
                {
                    throw IIz.J("BulkExport", "Bulk export failed: {0}", "ExportToken should not be null or empty");
                }
                string definitionUrl = exportToken.O(0, exportToken.IndexOf("|"));
                string syncUrl = exportToken.R(exportToken.IndexOf("|") + 1);
                // The sync state is always written. Definition details are fetched and written
                // only when the getExportDefinition input is true.
                if (operation.L("getExportDefinition"))
                {
                    string state = GetSyncStatus(maps, bulkUrl + syncUrl);
                    if (tM.oS(maps.pv("getExportDefinition"), false))
                    {
                        GetExportDefinition(maps, bulkUrl + definitionUrl);
                        WriteExportDefinition(maps);
                    }
                    maps.ph("state", state);
                    maps.od();
                }
                else if (operation.L("deleteExport"))
                {
                    // The definition is deleted first and its data second. If the first delete
                    // fails, the second is not attempted.
                    try
                    {
                        Y(maps, "delete", bulkUrl + definitionUrl, null);
                        Y(maps, "delete", bulkUrl + definitionUrl + "/data", null);
                    }
                    catch (System.Exception u)
                    {
                        throw IIz.J("BulkExport", "Bulk export failed: {0}", "Delete export data failed: " + u.H());
                    }
                }
            }
        }

        /// <summary>
        /// Fails before any data request when a requested fieldName is not among the stored
        /// definition's field keys. The comparison ignores case because both sides are lowercased.
        /// </summary>
        private void ValidateExportColumns(dh maps, string url)
        {
            GetExportDefinition(maps, url);
            oM res = results.D(0);
            XA<string, string> keyNames = new XA<string, string>();
            Fe sb = new Fe();

            string key;
            string[] objkeys = res.oh();
            for (int i = 0; i < objkeys.Length; i++)
            {
                key = objkeys[i];
                if (tM.eV(key) || key.StartsWith("exportdefinition") || key.L("json:repeatelementorder"))
                {
                    continue;
                }
                keyNames.F(key.ToLower(), key);
            }

            for (int i = 0; i < maps.pl("fieldName"); i++)
            {
                string name = maps.pG("fieldName", i);
                if (!keyNames.ContainsKey(name.ToLower()))
                {
                    if (sb.ot() > 0)
                    {
                        sb.oY(",");
                    }
                    // The error lists columnName at the same index, so the fieldName and
                    // columnName inputs must line up by index.
                    sb.oY(maps.pG("columnName", i));
                }
            }
            if (sb.ot() > 0)
            {
                throw IIz.J("BulkExport", "Bulk export failed: {0}", "The following columns were in the select but not in the export:" + sb.ToString() + ".");
            }
        }

        /// <summary>
        /// Guards every results.D(0) read in the helpers: a null or empty results becomes a
        /// BulkExport "Response is empty" error.
        /// </summary>
        private void EnsureResults()
        {
            if (results == null || results.u() == 0)
                throw IIz.J("BulkExport", "Response is empty");
        }

        /// <summary>
        /// Parses a non-empty response with the current columnPaths, repeatPaths and parseItems
        /// into results. An empty response sets results to null, so an old page is never read again
        /// by mistake.
        /// </summary>
        protected internal override void oY(dh maps, string s)
        {
            if (!tM.eV(s))
            {
                IgM res = new IgM(maps);
                res.s(parseItems);
                res.k(columnPaths, repeatPaths, true);
                res.P(s);
                results = res.R();
            }
            else
            {
                results = null;
            }
        }
    }
}
