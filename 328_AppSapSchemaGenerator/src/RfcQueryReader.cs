/*
 * Runs an SAP query and writes one record per result row. ExecuteQuery first sets up and opens the
 * connection through the inherited ApplyConnectionSettings. It then sets the workspace, query name
 * and user group, calls k, applies the optional limit, selection criteria and variant, and calls
 * G. Each result row's fields are named from QueryFieldsOriginalName. hasError is cleared around k
 * and G, so the catch block reports only sink errors raised later. Any failure except
 * NO_DATA_SELECTED becomes an exception, and connection.W runs in finally.
 */
using System;

namespace App.SapSchemaGenerator {
	internal class RfcQueryReader : RfcConnectionSetup, IMetadataReader {
    public string GetDescription() {
      string rsb = "<rsb:info desc='Get columns and data from a table.'>"
                   + RfcToolBase.H
                   + "<input name=internalconfig#     desc='Sets an internal configuration setting.'/>"
                   + "<input name='UserGroup' desc='The user group to return queries for.' required='true' />" +
                   "<input name='Queryname' desc='The name of the query.' required='true'/>" +
                   "<input name='Variant' desc='Variant value for the query.'/>" +
                   "<input name='Workspace' desc='The workspace to use when executing the query.' values='Global,Local' default='Global'/>" +
                   "<input name='Limit' desc='The maximum number of results to return.'/>" +
                   "<input name='ParamIndex#' desc='The index for the entered parameter.' />" +
                   "<input name='ParamUpperLimit#' desc='The upper limit for the entered parameter.'/>" +
                   "<input name='ParamLowerLimit#' desc='The lower limit for the entered parameter.'/>" +
                   "<input name='ParamRangeOption#' desc='The range option to use for the entered parameter.' values='EQ,NE,GT,LT,GE,LE,BT,NB,CP,NP'/>" +
                   "<input name='ParamName#' desc='The name for the entered parameter.'/>" +
                   "<output name='*' desc='The output column names will vary for each query.'/>" +
                   "</rsb:info>";
			return rsb;
    }

    public void ExecuteQuery(IRequestContext d) {
      try {
        // This try is here to ensure the disconnect occurs.
        ApplyConnectionSettings(d);
        string user_group = d.Cv("UserGroup");

        // A blank value or "global" selects 1 and "local" selects 0. Any other value sets no
        // workspace at all.
        if (StringUtil.jc(d.Cv("Workspace"))) {
          connection.pD(1);
        } else {
          if (d.Cv("Workspace").ToLower().Equals("global")) {
            connection.pD(1);
          } else if (d.Cv("Workspace").ToLower().Equals("local")) {
            connection.pD(0);
          }
        }

        connection.Z(d.Cv("Queryname"));
        connection.pv(user_group);
        // Cleared on both sides, so a sink error raised during k that did not throw is not
        // reported later by the catch block.
        hasError = false;
        connection.k();
        hasError = false;

        if (!StringUtil.jc(d.Cv("Limit"))) {
          connection.t(StringUtil.ji(d.Cv("Limit")));
        }

        // Entry i of each of the five Param groups forms one criterion, so all the counts must be
        // equal.
        if (!(d.Cj("ParamIndex") == d.Cj("ParamUpperLimit") && d.Cj("ParamUpperLimit") == d.Cj("ParamLowerLimit") &&
              d.Cj("ParamLowerLimit") == d.Cj("ParamRangeOption") && d.Cj("ParamLowerLimit") == d.Cj("ParamName")))
        {
          throw LocalizedErrors.CreateException("Execute Query", "An error occurred while reading the selection criteria.", new object[0]);
        }

        for (int i = 0; i < d.Cj("ParamIndex"); i++) {
          int n = StringUtil.ji(d.SI("ParamIndex", i));
          string upper = d.SI("ParamUpperLimit", i);
          string lower = d.SI("ParamLowerLimit", i);
          string option = d.SI("ParamRangeOption", i);
          // Options map EQ to 0 through NP to 9 in the listed order. Matching is case-sensitive,
          // and an unknown option keeps 0, the same as EQ.
          int op = 0;

          if (n < 0 || n > connection.t())
            throw LocalizedErrors.CreateException("Execute Query", "The specified parameter {0} is not recognized as a valid selection criteria.", new object[] { d.Cv("ParamName") });

          // Check for EQ
          if (option.Equals("EQ")) {
            op = 0;
          }
          else if (option.Equals("NE")) {
            op = 1;
          }
          else if (option.Equals("GT")) {
            op = 2;
          }
          else if (option.Equals("LT")) {
            op = 3;
          }
          else if (option.Equals("GE")) {
            op = 4;
          }
          else if (option.Equals("LE")) {
            op = 5;
          }
          else if (option.Equals("BT")) {
            op = 6;
          }
          else if (option.Equals("NB")) {
            op = 7;
          }
          else if (option.Equals("CP")) {
            op = 8;
          }
          else if (option.Equals("NP")) {
            op = 9;
          }

          // Selects criterion n first, then applies the upper bound, lower bound and operator to
          // it.
          connection.pN(n);
          connection.s(upper, lower, op, 0);
        }

        if (!StringUtil.jc(d.Cv("Variant")))
          connection.pM(StringUtil.jz(d.Cv("Variant")));

        hasError = false;
        connection.G();
        hasError = false;

        if ((logFilePath != null) && (logFilePath.Length > 0) && (logVerbosity > 2)) {
          LogManager.J(logFilePath).H(3, "Executed query " + d.Cv("Queryname") + ", found " + connection.H() + " results.");
        }

        for (int i = 0; i < connection.H(); i++) {
          connection.pp(i);

          for (int j = 0; j < connection.i(); j++) {
            string result = "";
            if (!StringUtil.jc(charset)) {
              result = StringUtil.Tu(connection.pb(j), charset);
              // Field names come from QueryFieldsOriginalName[j], trimmed and passed through
              // StringUtil.jr. The value is decoded with charset when set, otherwise with Wv.
              d.Sb(StringUtil.jr(connection.pE("QueryFieldsOriginalName[" + j + "]").Trim()), result);
            } else {
              result = StringUtil.Wv(connection.pb(j));
              d.Sb(StringUtil.jr(connection.pE("QueryFieldsOriginalName[" + j + "]").Trim()), result);
            }

            // Only the first row's values are logged, so the log holds one sample row per query.
            if (i == 0 && (logFilePath != null) && (logFilePath.Length > 0) && (logVerbosity > 2)) {
              LogManager.J(logFilePath).H(3, "Found result value \"" + result + "\", for SAP Query column [" + connection.pE("QueryFieldsOriginalName[" + j + "]").Trim() + "].");
            }
          }
          d.oq();
        }
      } catch (Exception ex) {
        string msg = ex.Message;
        // NO_DATA_SELECTED is swallowed, so a query with no matches returns no records instead of
        // failing.
        if (msg.IndexOf("NO_DATA_SELECTED") == -1) {
          // With an RFCUrl endpoint and a sink-reported error, the sink's code and message are
          // used instead of the exception text.
          if (hasError && !StringUtil.jc(d.Cv("RFCUrl"))) {
            throw LocalizedErrors.CreateException("Execute Query", "ERROR: {0}. Message: {1}", new object[] { errorCode, errorMessage });
          }

          throw new SapException(msg);
        }
      }
      finally {
        connection.W();
      }
    }
	}
}
