/*
 * Runs a named SAP query through the inherited query component and emits one output item per
 * result row. Exec connects, picks the workspace, sets the query name and user group, and calls
 * execute. It then applies the limit and any selection criteria, given as parallel numbered
 * inputs, before fetching results with getQueryResults. Each column of a row becomes an output
 * keyed by its normalized column name. Errors other than a no-data message are rethrown as
 * OperationException, and the finally block releases the query's resources on every path.
 */
using System;
using System.Data.RsbCommon;
using Lookups;

namespace MelmeTro.SapOps {
  public class ExecuteQuery: SapQueryBase, RSBOperation {
    /// <summary>
    /// Returns the operation's descriptor: the shared connection inputs from the base class plus
    /// the query-specific ones. Inputs ending in '#' may repeat and are read by index in Exec.
    /// </summary>
    public string Info() {
      return "<rsb:info desc='Get columns and data from a table.'>" + SapQueryBase.NS + SapQueryBase.CONNECTION + SapQueryBase.IN_PROXY + SapQueryBase.IN_FIREWALL + SapQueryBase.COMMON_INPUTS + InputNameConstants.KeepConnect +
        "<input name='usergroup' desc='The user group to return queries for.' required='true' />" + 
        "<input name='queryname' desc='The name of the query.' required='true'/>" + 
        "<input name='variant' desc='Variant value for the query.'/>" + 
        "<input name='workspace' desc='The workspace to use when executing the query.' values='Global,Local' default='Global'/>" +
        "<input name='limit' desc='The maximum number of results to return.' default='100'/>" +
        "<input name='paramindex#' desc='The index for the entered parameter.' />" +
        "<input name='paramupperlimit#' desc='The upper limit for the entered parameter.'/>" +
        "<input name='paramlowerlimit#' desc='The lower limit for the entered parameter.'/>" +
        "<input name='paramrangeoption#' desc='The range option to use for the entered parameter.' values='EQ,NE,GT,LT,GE,LE,BT,NB,CP,NP'/>" +
        "<input name='paramname#' desc='The name for the entered parameter.'/>" +
        "<output name='*' desc='The output column names will vary for each query.'/></rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      try {
        string usergroup;
        int i;
        int index;
        string paramUpperLimit;
        string paramLowerLimit;
        string rangeOpt;
        int rangeOption;
        int j;
        int resultWorkspace;
        try {
          Connect(ctx);
          
          usergroup = ctx.GetInput("usergroup");
          // An empty workspace input and 'global' in any case both select workspace 1, and 'local'
          // selects 0. Any other value leaves the workspace untouched.
          if(Conversions.IsNullOrEmpty(ctx.GetInput("workspace"))) {
            SapQuery1.setWorkspace(1);
          }
          else if(ctx.GetInput("workspace").ToLower().Equals("global")) {
            SapQuery1.setWorkspace(1);
          }
          else if(ctx.GetInput("workspace").ToLower().Equals("local")) {
            SapQuery1.setWorkspace(0);
          }
          SapQuery1.setQueryName(ctx.GetInput("queryname"));
          SapQuery1.setUserGroup(usergroup);

          // hasError is cleared on both sides of execute and getQueryResults; the catch block
          // below reads it to choose its message.
          hasError = false;
          // execute runs before the criteria loop, which checks each requested index against
          // getParameterCount.
          SapQuery1.execute();
          hasError = false;
          if(!Conversions.IsNullOrEmpty(ctx.GetInput("limit"))) {
            // setLimit is called only for a non-empty limit input; otherwise it is not called at
            // all.
            SapQuery1.setLimit(Conversions.ParseInt(ctx.GetInput("limit")));
          }
          // The numbered parameter inputs are read as parallel lists, so their counts are compared
          // first. For example, three paramindex entries with two paramupperlimit entries throw
          // before any range is set.
          if(ctx.GetInputCount("paramindex") == ctx.GetInputCount("paramupperlimit") &&
            ctx.GetInputCount("paramupperlimit") == ctx.GetInputCount("paramlowerlimit") &&
            ctx.GetInputCount("paramlowerlimit") == ctx.GetInputCount("paramrangeoption") &&
            ctx.GetInputCount("paramlowerlimit") == ctx.GetInputCount("paramname")) {
          }
          else {
            throw new OperationException("An error occurred while reading the selection criteria.");
          }
          // Each pass reads entry i from every parallel list and sets one selection range.
          for(i = 0; i < ctx.GetInputCount("paramindex"); i++) {
            index = Conversions.ParseInt(ctx.GetInput("paramindex", i));
            paramUpperLimit = ctx.GetInput("paramupperlimit", i);
            paramLowerLimit = ctx.GetInput("paramlowerlimit", i);
            rangeOpt = ctx.GetInput("paramrangeoption", i);
            rangeOption = 0;
            // The upper bound is exclusive, so an index equal to getParameterCount() is rejected.
            if(index >= 0 && index < SapQuery1.getParameterCount()) {
            }
            else {
              throw new OperationException("The specified parameter " + ctx.GetInput("paramname", i) + " is not recognized as a valid selection criteria.");
            }
            // EQ through NP map to 0 through 9, in the order Info lists them. The comparison is
            // case-sensitive, so an unrecognized or lower-case value keeps the default 0, the same
            // as EQ.
            if(rangeOpt.Equals("EQ")) {
              rangeOption = 0;
            }
            else if(rangeOpt.Equals("NE")) {
              rangeOption = 1;
            }
            else if(rangeOpt.Equals("GT")) {
              rangeOption = 2;
            }
            else if(rangeOpt.Equals("LT")) {
              rangeOption = 3;
            }
            else if(rangeOpt.Equals("GE")) {
              rangeOption = 4;
            }
            else if(rangeOpt.Equals("LE")) {
              rangeOption = 5;
            }
            else if(rangeOpt.Equals("BT")) {
              rangeOption = 6;
            }
            else if(rangeOpt.Equals("NB")) {
              rangeOption = 7;
            }
            else if(rangeOpt.Equals("CP")) {
              rangeOption = 8;
            }
            else if(rangeOpt.Equals("NP")) {
              rangeOption = 9;
            }
            // setSelIndex picks the selection parameter that the following setRange applies to.
            // The upper limit is passed before the lower limit, with a trailing 0.
            SapQuery1.setSelIndex(index);
            SapQuery1.setRange(paramUpperLimit, paramLowerLimit, rangeOption, 0);
          }
          if(!Conversions.IsNullOrEmpty(ctx.GetInput("variant"))) {
            // The variant input goes through ParseBool, so it is read as a true/false flag.
            SapQuery1.setVariant(Conversions.ParseBool(ctx.GetInput("variant")));
          }
          hasError = false;
          // Results are fetched only after every range has been set, so the row loop below sees
          // the ranged query's output.
          SapQuery1.getQueryResults();
          hasError = false;
          for(j = 0; j < SapQuery1.getRowCount(); j++) {
            // setRowIndex moves the component's current row; getValue then reads column
            // resultWorkspace of that row.
            SapQuery1.setRowIndex(j);
            for(resultWorkspace = 0; resultWorkspace < SapQuery1.getColCount(); resultWorkspace++) {
              // When the inherited charset field is non-empty, each value is decoded with it;
              // otherwise the default ParseString overload is used.
              if(!Conversions.IsNullOrEmpty(charset)) {
                ctx.SetOutput(
                  Conversions.NormalizeColumnName(SapQuery1.getColName(resultWorkspace)),
                  Conversions.ParseString(SapQuery1.getValue(resultWorkspace), charset)
                );
              }
              else {
                ctx.SetOutput(
                  Conversions.NormalizeColumnName(SapQuery1.getColName(resultWorkspace)),
                  Conversions.ParseString(SapQuery1.getValue(resultWorkspace))
                );
              }
            }
            // Each result row becomes one item.
            ctx.PushItem();
          }
        }
        catch(Exception ex) {
          string ErrorMessage = ex.Message;
          // A message containing NO_DATA_SELECTED is swallowed, so a query with no matching rows
          // ends with no items instead of an error.
          if(ErrorMessage.IndexOf("NO_DATA_SELECTED") != -1) {
          }
          else {
            // When hasError is set and an rfcurl input was given, the message is built from the
            // inherited errorCode and errorMsg rather than from the exception text.
            if(hasError && !Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")) ) {
              throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
            }
            else {
              throw new OperationException(ErrorMessage); 
            }
          }
        }
      }
      finally {
        // This also runs after a swallowed no-data result.
        SapQuery1.releaseResources();
      }
    }

  }
}
