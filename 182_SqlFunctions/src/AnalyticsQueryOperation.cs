/*
 * Checks the query and connection settings for a Google Analytics request and turns them into
 * named request values: page size, start index, profile id, filter, metrics, dimensions and dates.
 * It then hands the work to an operation chosen by name. Execute drives the whole flow, and
 * ResolveDefaults fills the two default flags and selectColumns, which SplitSelectColumns,
 * BuildMetrics and BuildDimensions then read, so that call order matters. Paging state travels in
 * 'rows@next' as 'link|pageCount'. HandleNextPage writes it and Execute reads it back, and
 * dispatch stops once a positive limit is reached.
 */
using System;
using System.Windows.Forms;
namespace SqlFunctions{
internal class AnalyticsQueryOperation : ReportBase , IReportOperation , IReportHandler {
	/// <summary>
	/// Set at the start of each Execute call and read by every helper below.
	/// </summary>
	private ColumnInfo2 query;
	private ColumnInfo2 connection;
	/// <summary>
	/// Table column descriptions; ResolveDefaults and the builders need this filled first.
	/// </summary>
	private ColumnInfo2[] columns;
	/// <summary>
	/// Parsed from the query's 'selectcolumns' on first use and reused by every later helper.
	/// </summary>
	private string[] selectColumns;
	/// <summary>
	/// Both flags start true, so defaults apply unless ResolveDefaults or the connection turns them
	/// off.
	/// </summary>
	private bool useDefaultMetrics = true;
	private bool useDefaultDimensions = true;
	/// <summary>
	/// Pages fetched so far. On a follow-up page it is restored from 'rows@next'.
	/// </summary>
	private int pageCount = 0;
	/// <summary>
	/// Taken from the query's 'limit'; 0 or below means no limit.
	/// </summary>
	private int limit = 0;

public  AnalyticsQueryOperation() {

}

/// <summary>
/// Returns a fixed XML description of the operation's inputs and outputs.
/// </summary>
public  string GetInfo() {
		TextBuilder info = new TextBuilder();
		info.JY("<rsb:info                     desc='Perform a Google Analytics operation for the Core Reporting API.'>");
		info.JY("<input name='*'               desc='Inputs may vary for various operations.' />");
		info.JY("<output name='id'             desc='Id of the returned entity.' />");
		info.JY("<output name='*'              desc='Entities may be returned with many values.' />");
		info.JY("</rsb:info>");
		string  infoXml = info.ToString();
		return  infoXml;
	}

public  void Execute(CommandRequest  request) {
		base.JQ( request);
		QueryServiceContext  service = ( QueryServiceContext ) cqv.lH("language.service");
		 query = service.ll("_query");
		 connection = service.ll("_connection");
		 cqw.Jd("query:table", query.lZ("table"));
		 cqw.Jd("connectionobject", connection.lZ("connectionobject"));
		string  operation = cqv.lT("operation");
		string  serviceName = cqv.lT("service");
		 cqw.Jd("service", serviceName);
		bool  check = CoreHelpers.IsNullOrEmpty( operation);
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "No operation specified", new object[0]);
		}
		// Because && binds tighter than ||, this passes with an access token alone, or with both
		// email and password; anything else throws.
		check = !( !CoreHelpers.IsNullOrEmpty(cqw.lZ("oauthaccesstoken")) || !CoreHelpers.IsNullOrEmpty(cqw.lZ("email")) && !CoreHelpers.IsNullOrEmpty(cqw.lZ("password")));
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Either a User and Password or an OAuth Access Token must be set to retrieve data from Google Analytics.", new object[0]);
		}
		int  pageSize = 0;
		try {
		// An empty page size falls back to 10000. A parse failure is rethrown with a
		// connection-specific message.
		pageSize = CoreHelpers.ParseIntOrDefault(connection.lZ("pagesize"), 10000);
		}catch( ScriptException){
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "The PageSize specified in the connection is not set to a valid integer.", new object[0]);
		}
		limit = CoreHelpers.ParseIntOrDefault(query.lZ("limit"), 0);
		// A positive limit smaller than the page size replaces it. For example, limit 50 with page
		// size 10000 gives 50, while limit 20000 keeps 10000.
		check =  limit > 0 &&  limit < pageSize;
		if( check) {
		pageSize =  limit;
		}
		cqw.Jd("maxresults", pageSize.ToString());
		check = CoreHelpers.IsNullOrEmpty(query.lZ("offset"));
		if(! check) {
		cqw.Jd("startindex", query.lZ("offset"));
		}
		 // Columns must be set before ResolveDefaults, whose flags the splitting and building
		 // steps below depend on.
		 columns = cqv.lQ((IReportOperation) new LegacyCommandBase(), cqw);
		ResolveDefaults();
		TextBuilder dimensionColumns = new TextBuilder();
		TextBuilder metricColumns = new TextBuilder();
		SplitSelectColumns( dimensionColumns,  metricColumns);
		cqw.Jd("selectdimensioncolumns", dimensionColumns.ToString());
		cqw.Jd("selectmetriccolumns", metricColumns.ToString());
		check = CoreHelpers.IsNullOrEmpty(cqv.lT("rows@next"));
		if(! check) {
		// A follow-up page arrives as 'link|count'. Restoring pageCount lets the limit check at
		// the end work across pages, and the reporting setup below is skipped.
		string [] nextParts = CoreHelpers.SplitAndTrim(cqv.lT("rows@next"), true, "|");
		cqw.Jd("nextLink", nextParts[0]);
		pageCount = CoreHelpers.ParseIntOrDefault(nextParts[1], 0);
		}else{
		// The service name is matched to 'reporting' regardless of case. Other services get no
		// profile, filter, metric or date values.
		check = serviceName != null && serviceName.ToLower().Equals("reporting");
		if( check) {
		string  profileId = base.JY( cqv,  cqw);
		check = CoreHelpers.IsNullOrEmpty( profileId);
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "You must specify a profile Id to retrieve data from a Google Analytics profile.", new object[0]);
		}
		cqw.Jd("profileid", "ga:" +  profileId);
		string  filter = query.lZ("AnalyticsFilter");
		// Only a non-empty filter that ends in ';' or ',' reaches the call, which receives the
		// length minus one.
		check =  filter != null &&  filter.Length > 0 && ( filter.EndsWith(";") ||  filter.EndsWith(","));
		if( check) {
		 filter = StringUtil.H( filter, 0,  filter.Length - 1);
		}
		cqw.Jd("filter",  filter);
		cqw.Jd("segment", request.lT("segments"));
		cqw.Jd("sort", query.lZ("AnalyticsOrderBy"));
		cqw.Jd("samplinglevel", connection.lZ("samplinglevel"));
		cqw.Jd("metrics", BuildMetrics());
		cqw.Jd("dimensions", BuildDimensions());
		string  startDate = query.lZ("AnalyticsStartDate");
		string  endDate = query.lZ("AnalyticsEndDate");
		// Each date must be a single value, so a comma after the first character is rejected.
		check =  startDate != null &&  startDate.IndexOf(',') > 0;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Only one value can be set for StartDate.", new object[0]);
		}
		 check =  endDate != null &&  endDate.IndexOf(',') > 0;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Only one value can be set for EndDate.", new object[0]);
		}
		// If reformatting fails, the exception is swallowed and the raw value is kept as given.
		try {
		 startDate = CoreHelpers.ReformatDateSimple( startDate, "yyyy-MM-dd");
		}catch( System.Exception){
		}
		try {
		 endDate = CoreHelpers.ReformatDateSimple( endDate, "yyyy-MM-dd");
		}catch( System.Exception){
		}
		SmartDate today = SmartDate.Now();
		SmartDate monthAgo = SmartDate.Now();
		 monthAgo.AddMonths(- 1);
		 // A missing start date defaults to one month before today, and a missing end date
		 // defaults to today.
		 startDate = CoreHelpers.IsNullOrEmpty( startDate) ?  monthAgo.Format("yyyy-MM-dd") :  startDate;
		 endDate = CoreHelpers.IsNullOrEmpty( endDate) ?  today.Format("yyyy-MM-dd") :  endDate;
		// Lowercasing would break relative dates, so 'daysago' is turned back into 'daysAgo'. For
		// example, '30DaysAgo' becomes '30daysAgo'.
		cqw.Jd("startdate",  startDate.ToLower().Replace("daysago", "daysAgo"));
		cqw.Jd("enddate",  endDate.ToLower().Replace("daysago", "daysAgo"));
		}
		}
		// The operation runs only when there is no limit or fewer pages than the limit have been
		// fetched.
		check =  limit <= 0 ||  pageCount <  limit;
		if( check) {
		cqv.a(CreateOperation( operation), cqw, this);
		}
	}

/// <summary>
/// Builds the comma-separated 'ga:' metric list and requires between 1 and 10 entries. With
/// defaults on, it uses only columns flagged 'other:defaultmetric'. With '*' and defaults off, it
/// uses every non-dimension column plus AnalyticsMetrics. Otherwise it uses only AnalyticsMetrics.
/// </summary>
private string BuildMetrics() {
		TextBuilder result = new TextBuilder();
		short  count = (short) 0;
		TypedList<string> metrics = new TypedList<string>();
		 string [] names = CoreHelpers.SplitAndTrim(query.lZ("AnalyticsMetrics"), true, ",");
		for( int i = 0; i <  names.Length; i++){
		 string  name =  names[ i];
		 metrics.Add( name.ToLower());
		}
		bool check =  selectColumns == null;
		if( check) {
		 selectColumns = CoreHelpers.SplitAndTrim(query.lZ("selectcolumns"), true, ",");
		}
		// A '*' counts as select-all only when it is the first selected entry.
		bool selectAll =  selectColumns.Length > 0 &&  selectColumns[0].Equals("*");
		if( useDefaultMetrics) {
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		check = CoreHelpers.ParseBoolOrDefault( column.lZ("other:defaultmetric"), false);
		if( check) {
		// The separator is added only once the builder already holds text, so the list has no
		// leading comma.
		check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  column.lZ("ColumnName").ToLower());
		 count++;
		}
		}
		}else{
		 check = ! useDefaultMetrics && selectAll;
		if( check) {
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		check = ! CoreHelpers.ParseBoolOrDefault( column.lZ("other:dimension"), false);
		if( check) {
		check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  column.lZ("ColumnName").ToLower());
		 count++;
		}
		}
		foreach( string  metric in  metrics){
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  metric.ToLower());
		 count++;
		}
		}else{
		foreach( string  metric in  metrics){
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  metric.ToLower());
		 count++;
		}
		}
		}
		 // Only the number of entries appended is counted; duplicates are not removed before the 1
		 // to 10 check.
		 check =  count == 0;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "At least one metric must be specified in the query.", new object[0]);
		}
		 check =  count > (short) 10;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "At most ten metrics can be specified in the query.", new object[0]);
		}
		return  result.ToString();
	}

/// <summary>
/// Builds the comma-separated 'ga:' dimension list, capped at seven with no minimum. With defaults
/// on, AnalyticsDimensionsWhere wins if it has entries. Otherwise columns flagged
/// 'other:defaultdimension' are used when that split is null. With defaults off, either every
/// dimension column ('*') or AnalyticsDimensionsSelectCols is used, followed by the where
/// dimensions.
/// </summary>
private string BuildDimensions() {
		TextBuilder result = new TextBuilder();
		short  count = (short) 0;
		 string [] whereDimensions = CoreHelpers.SplitAndTrim(query.lZ("AnalyticsDimensionsWhere"), true, ",");
		bool check =  selectColumns == null;
		if( check) {
		 selectColumns = CoreHelpers.SplitAndTrim(query.lZ("selectcolumns"), true, ",");
		}
		bool selectAll =  selectColumns.Length > 0 &&  selectColumns[0].Equals("*");
		 check = useDefaultDimensions && whereDimensions != null &&  whereDimensions.Length > 0;
		if( check) {
		for( int i = 0; i <  whereDimensions.Length; i++){
		 string  dimension =  whereDimensions[ i];
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  dimension.ToLower());
		 count++;
		}
		}else{
		 // This branch requires the where split to be null; a non-null empty array falls through
		 // to the next test instead.
		 check = useDefaultDimensions &&  whereDimensions == null;
		if( check) {
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		check = CoreHelpers.ParseBoolOrDefault( column.lZ("other:defaultdimension"), false);
		if( check) {
		string  columnName =  column.lZ("ColumnName").ToLower();
		check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  columnName);
		 count++;
		}
		}
		}else{
		 check = ! useDefaultDimensions && selectAll;
		if( check) {
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		check = CoreHelpers.ParseBoolOrDefault( column.lZ("other:dimension"), false);
		if( check) {
		string  columnName =  column.lZ("ColumnName").ToLower();
		check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  columnName);
		 count++;
		}
		}
		check =  whereDimensions != null;
		if( check) {
		for( int i = 0; i <  whereDimensions.Length; i++){
		 string  dimension =  whereDimensions[ i];
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  dimension.ToLower());
		 count++;
		}
		}
		}else{
		 // Neither default nor '*' applies here: the explicitly selected dimensions come first,
		 // followed by the where dimensions.
		 string [] selectedDimensions = CoreHelpers.SplitAndTrim(query.lZ("AnalyticsDimensionsSelectCols"), true, ",");
		 check =  selectedDimensions != null;
		if( check) {
		for( int i = 0; i <  selectedDimensions.Length; i++){
		 string  dimension =  selectedDimensions[ i];
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  dimension.ToLower());
		 count++;
		}
		}
		 check =  whereDimensions != null;
		if( check) {
		for( int i = 0; i <  whereDimensions.Length; i++){
		 string  dimension =  whereDimensions[ i];
		 check =  result.JH() > 0;
		if( check) {
		 result.JY(",");
		}
		 result.JY("ga:" +  dimension.ToLower());
		 count++;
		}
		}
		}
		}
		}
		 // Entries from the select and where lists are counted together, so repeats add to the
		 // total.
		 check =  count > (short) 7;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "At most seven dimensions can be specified in the query.", new object[0]);
		}
		return  result.ToString();
	}

/// <summary>
/// Decides whether default metrics and dimensions replace the explicit selection. '*' keeps both
/// on. A selection that leaves out any named column turns both off. A selection with no dimension
/// column turns default dimensions back on. Connection properties can then override.
/// </summary>
private void ResolveDefaults() {
		bool check =  connection != null &&  query != null;
		if(! check) {
		 useDefaultMetrics = false;
		 useDefaultDimensions = false;
		}else{
		 check =  selectColumns == null;
		if( check) {
		 selectColumns = CoreHelpers.SplitAndTrim(query.lZ("selectcolumns"), true, ",");
		}
		 check =  selectColumns.Length > 0 &&  selectColumns[0].Equals("*");
		if( check) {
		 useDefaultMetrics = true;
		 useDefaultDimensions = true;
		}else{
		// For example, with columns date and sessions and 'sessions' selected, date is missing, so
		// both flags go false.
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		bool  found = false;
		string  columnName =  column.lZ("columnname");
		check =  columnName != null;
		if( check) {
		 columnName =  columnName.ToLower();
		}else{
		continue;
		}
		for( int j = 0; j <  selectColumns.Length; j++){
		check = selectColumns[ j].ToLower().Equals( columnName);
		if( check) {
		 found = true;
		break;
		}
		}
		check = ! found;
		if( check) {
		 useDefaultMetrics = false;
		 useDefaultDimensions = false;
		break;
		}
		}
		bool  hasDimension = false;
		// Every selected name must match a column, case-insensitively, or an 'Unrecognized column'
		// error is thrown. Only the first dimension match is kept.
		for( int j = 0; j <  selectColumns.Length; j++){
		bool  known = false;
		string  selected =  selectColumns[ j];
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		check = selected.ToLower().Equals( column.lZ("columnname").ToLower());
		if( check) {
		check = !  hasDimension;
		if( check) {
		 hasDimension = CoreHelpers.ParseBoolOrDefault( column.lZ("other:dimension"), false);
		}
		 known = true;
		break;
		}
		}
		check = !  known;
		if( check) {
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Unrecognized column {0}.", new object[] { selected });
		}
		}
		// Continuing the example, sessions is not a dimension, so default dimensions are switched
		// back on.
		check = !  hasDimension;
		if( check) {
		 useDefaultDimensions = true;
		}
		}
		// An explicit 'usedefaultmetrics' on the connection overrides the computed flag.
		// 'usedefaultdimensions' is read only when that property is empty.
		check = CoreHelpers.IsNullOrEmpty(connection.lZ("usedefaultmetrics"));
		if(! check) {
		try {
		 useDefaultMetrics = CoreHelpers.ParseBoolOrDefault(connection.lZ("usedefaultmetrics"), false);
		}catch( ScriptException){
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Value for UseDefaultMetrics connection property is not set to a valid boolean.", new object[0]);
		}
		}else{
		 check = CoreHelpers.IsNullOrEmpty(connection.lZ("usedefaultdimensions"));
		if(! check) {
		try {
		 useDefaultDimensions = CoreHelpers.ParseBoolOrDefault(connection.lZ("usedefaultdimensions"), false);
		}catch( ScriptException){
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Value for UseDefaultDimensions connection property is not set to a valid boolean.", new object[0]);
		}
		}
		}
		}
	}

/// <summary>
/// Splits column names into dimension and metric lists without the 'ga:' prefix. It uses all table
/// columns when both defaults are on, and only the selected names otherwise.
/// </summary>
private void SplitSelectColumns(TextBuilder  dimensions,TextBuilder  metrics) {
		bool check =  useDefaultMetrics &&  useDefaultDimensions;
		if(! check) {
		 check =  selectColumns == null;
		if( check) {
		 selectColumns = CoreHelpers.SplitAndTrim(query.lZ("selectcolumns"), true, ",");
		}
		for( int i = 0; i <  selectColumns.Length; i++){
		string  name = selectColumns[ i].ToLower();
		// These pseudo-columns are skipped and appear in neither list.
		check = name.Equals("startdate") || name.Equals("enddate") || name.Equals("dimensions") || name.Equals("metrics");
		if( check) {
		continue;
		}
		// A selected name that matches no column stays non-dimension and lands in the metrics
		// list.
		bool  isDimension = false;
		for( int j = 0; j <  columns.Length; j++){
		ColumnInfo2  column =  columns[ j];
		check = name.Equals( column.lZ("columnname").ToLower());
		if( check) {
		 isDimension = CoreHelpers.ParseBoolOrDefault( column.lZ("other:dimension"), false);
		break;
		}
		}
		check =  isDimension;
		if( check) {
		check =  dimensions.JH() > 0;
		if( check) {
		 dimensions.JY(",");
		}
		 dimensions.JY( name);
		}else{
		check =  metrics.JH() > 0;
		if( check) {
		 metrics.JY(",");
		}
		 metrics.JY( name);
		}
		}
		}else{
		for( int i = 0; i <  columns.Length; i++){
		ColumnInfo2  column =  columns[ i];
		string  name =  column.lZ("columnname").ToLower();
		check = name.Equals("startdate") || name.Equals("enddate") || name.Equals("dimensions") || name.Equals("metrics");
		if( check) {
		continue;
		}
		bool  isDimension = CoreHelpers.ParseBoolOrDefault( column.lZ("other:dimension"), false);
		check =  isDimension;
		if( check) {
		check =  dimensions.JH() > 0;
		if( check) {
		 dimensions.JY(",");
		}
		 dimensions.JY( name);
		}else{
		check =  metrics.JH() > 0;
		if( check) {
		 metrics.JY(",");
		}
		 metrics.JY( name);
		}
		}
		}
	}

/// <summary>
/// Maps an operation name, matched exactly including case, to one of five operation objects. Any
/// other name throws 'Unknown operation'.
/// </summary>
private IReportOperation CreateOperation(string  operation) {
		IReportOperation  result;
		bool check = operation.Equals("googleanalyticsReportingList");
		if( check) {
		 result = new SessionsQuery();
		}else{
		 check = operation.Equals("googleanalyticsAccountsList");
		if( check) {
		 result = new AccountsListOperation();
		}else{
		 check = operation.Equals("googleanalyticsProfilesList");
		if( check) {
		 result = new ProfilesQuery();
		}else{
		 check = operation.Equals("googleanalyticsSegmentsList");
		if( check) {
		 result = new SegmentsQuery();
		}else{
		 check = operation.Equals("googleanalyticsWebPropertiesList");
		if( check) {
		 result = new WebPropertiesQuery();
		}else{
		throw ErrorMessages.CreateException("GetAnalyticsDataException", "Unknown operation: {0}", new object[] { operation });
		}
		}
		}
		}
		}
		return  result;
	}

/// <summary>
/// Once a positive limit has been reached this does nothing. Otherwise it counts the page and, if
/// the row has a next link, stores it as 'link|count' for Execute. For example, link 'abc' on the
/// second page is stored as 'abc|2'.
/// </summary>
public  void HandleNextPage(ColumnInfo2  row) {
		bool check =  limit > 0 && pageCount >=  limit;
		if(! check) {
		 pageCount++;
		 string nextLink =  row.lZ("nextLink");
		check = CoreHelpers.IsNullOrEmpty( nextLink);
		if(! check) {
		 row.Jd("rows@next", nextLink + "|" +  pageCount);
		}
		 cqv.Jf();
		}
	}
}
}
