/*
 * Sends a JSON request to an Analytics endpoint and turns the response into output rows. F checks
 * for an access token and prepares a connection from the thread's settings with a Bearer header.
 * It then calls y to set up a fresh parser and runs the request. Bytes passed to f with infoType 1
 * are fed to that parser; a parse error is held in parseError until CheckParseError rethrows it.
 * For the reporting service, fr records header elements in columnNames and columnTypes, then uses
 * them by position to map each data row, so headers must arrive before rows; other services copy
 * each element's fields straight to outputs.
 */
using dao160V;
using System;

namespace dao160V
{
  /**
   * Json API provider for the Google Analytics API services.
   **/
  class AnalyticsJsonOperation : Dm, Dy, Dt
  {
    /// <summary>
    /// The shared XML fragments below are concatenated by the subclasses' r methods into each
    /// operation's info block.
    /// </summary>
    public static string NamespaceInfo = "<ns prefix='ga' name='http://www.melmetro.com/ns?AnalyticsOps/v1/' />";
    public static string OAuthInput = "<input name=oauthaccesstoken            desc='The OAuth Access Token.' />";
    public static string PagingInputs = "<input name='maxresults'  desc='The maximum number of accounts to include in this response. ' /><input name='nextlink'    desc='Next link for this account collection. ' />";
    /// <summary>
    /// oauthaccesstoken is the input F refuses to run without, while maxresults and nextlink from
    /// PagingInputs are read by the subclasses' w methods.
    /// </summary>
    public static string ConnectionInputs = OAuthInput + PagingInputs +

             "<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +

             "<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
             "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
             "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
             "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
             "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +

             "<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
             "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
             "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
             "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
             "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
             "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
             "<input name='proxy_authtoken'   desc='The proxy authentication token.' />"+
			 "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>"+

             "<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>"+

             "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>";
     
     
    
    /// <summary>
    /// This is the same path that y registers for row elements when the service is reporting.
    /// </summary>
    public static string RowsPath = "/json/rows/";

    /// <summary>
    /// y replaces this on every F call; f and CheckParseError always act on whichever parser is
    /// current.
    /// </summary>
    private Dw parser;
    /// <summary>
    /// f sets this when the parser throws while data is streaming, and CheckParseError throws it
    /// after the request, so such failures surface only at the end of F.
    /// </summary>
    private by parseError;
    /// <summary>
    /// Select lists filled by y: fr gives a named dimension or metric its own output instead of
    /// folding it into the combined dimensions or metrics field.
    /// </summary>
    private Dye<string> selectedDimensions;
    private Dye<string> selectedMetrics;
    /// <summary>
    /// These are parallel lists filled from header elements: index i gives the name and type of the
    /// i-th '_' value in every later row element.
    /// </summary>
    private Dye<string> columnNames;
    private Dye<string> columnTypes;

    public AnalyticsJsonOperation()
    {
      selectedDimensions = new Dye<string>();
      selectedMetrics = new Dye<string>();
      columnNames = new Dye<string>();
      columnTypes = new Dye<string>();
    }
    
    /// <summary>
    /// Runs one request to requestUrl. The connection settings object is filled from the thread
    /// through bv.Wh, and authscheme, user and password are then set to fixed values, with the
    /// token carried in the Authorization header instead. Errors from the request are handled by
    /// falling back to parsing whatever the connection's b() returns.
    /// </summary>
    public void F(DUG rssDataThread, string requestUrl)
    {
      string accessToken = rssDataThread.Mx("oauthaccesstoken");

      // When bv.At(accessToken) is true, the call fails before any connection object is created.
      if (bv.At(accessToken))
      {
        throw AnalyticsMessages.CreateError("AnalyticsCoreException", "You must provide the OAuth access token. Refer to the help documentation to obtain the access token.");
      }

      // For example, a token abc gives the header value 'Bearer abc'.
      string auth = "Bearer " + accessToken;

      DXK abstractConnection = rssDataThread.MS();
      bv.Wh(rssDataThread.Mr(), abstractConnection, false);
      abstractConnection.nu("authscheme", "basic");
      abstractConnection.nu("user", "");
      abstractConnection.nu("password", "");

      string connectionId = null;
      // connectionid is read only when bv.H on the value under the empty key is true; otherwise
      // null goes to the Dj constructor.
      if (bv.H(rssDataThread.Mx(""), false))
      {
        connectionId = rssDataThread.Mx("connectionid");
      }

      Dj jsonHttpConnection = new Dj(abstractConnection, connectionId);

      jsonHttpConnection.G("application/json; charset=utf-8");
      jsonHttpConnection.p(requestUrl);
      jsonHttpConnection.W("Authorization", auth);
      jsonHttpConnection.k(this);

      // The parser has to exist before k() runs, because f passes incoming bytes to it and would
      // otherwise have none to use.
      y(rssDataThread);

      try
      {
        jsonHttpConnection.k();
      }
      catch (by e)
      {
        // If the request throws, p() on the parser is cleared and the result of
        // jsonHttpConnection.b() is handed to parser.e. Only when that also fails is an error
        // raised, carrying both messages joined by a space.
        try
        {
          parser.p().Clear();
          parser.e(jsonHttpConnection.b());
        }
        catch (by f)
        {
          throw new by("AnalyticsCoreException", e.Message + " " + f.Message);
        }
      }
      finally
      {
        // H is called whenever N() returns false, on the success path and the error path alike.
        if (!jsonHttpConnection.N())
        {
          jsonHttpConnection.H();
        }
      }

      // This runs after the connection is handled, so an error saved by f is raised only once the
      // request is over.
      CheckParseError();
    }

    /// <summary>
    /// Creates a new parser for this request and registers the JSON paths it should deliver. The
    /// error path and the pairing of /json/nextLink with the name nextlink are registered for every
    /// service. Reporting adds the column header and row paths and loads the select lists; any
    /// other service adds the items path instead.
    /// </summary>
    public void y(DUG rssDataThread)
    {
      parser = new Dw(rssDataThread);
      parser.s(this);


      wb<string> elementPaths = new wb<string>();
      elementPaths.Add("/json/error/errors/");

      Dyq jsonParserConfig = new Dyq();
      jsonParserConfig.F("/json/nextLink", "nextlink");

      string service = rssDataThread.Mx("service");
      string selectdimensioncolumns = rssDataThread.Mx("selectdimensioncolumns");
      string selectmetriccolumns = rssDataThread.Mx("selectmetriccolumns");

      if (service == null)
      {
        // fr later calls ToLower on the same service value, so failing here keeps a null from
        // reaching that point.
        throw AnalyticsMessages.CreateError("AnalyticsCoreException", "Service is null. Ensure the Service input is set in the schema file.");
      }

      // The comparison ignores case, so 'Reporting' and 'REPORTING' both choose the reporting
      // paths.
      if (service.ToLower().Equals("reporting"))
      {
        if (!bv.At(selectdimensioncolumns))
        {
          // Entries are compared in fr against column names that have been lower-cased and
          // stripped of a leading 'ga:'.
          foreach (string selectdimension in bv.C(selectdimensioncolumns, true, ","))
          {
            selectedDimensions.Add(selectdimension);
          }
        }

        if (!bv.At(selectmetriccolumns))
        {
          foreach (string selectmetric in bv.C(selectmetriccolumns, true, ","))
          {
            selectedMetrics.Add(selectmetric);
          }
        }

        elementPaths.Add("/json/columnHeaders/");

        elementPaths.Add("/json/rows/");
      }
      else
      {
        elementPaths.Add("/json/items/");
      }

      parser.a(false);
      parser.i(jsonParserConfig, elementPaths, true);
    }

    /// <summary>
    /// Calls parser.q() first, then throws any error that f stored while data was streaming.
    /// </summary>
    private void CheckParseError()
    {
      parser.q();
      if (parseError != null)
      {
        throw parseError;
      }
    }

    /// <summary>
    /// Recursively collects leaf values under key into appender. If Mh returns names for the
    /// pattern key + '_*', only those names are visited, one level deeper each time. Otherwise
    /// every one of the MK(key) indexed values that bv.At does not reject is added. For example, if
    /// Mh returns permissions_effective for 'permissions_*' and that key holds READ and EDIT, the
    /// result is 'READ,EDIT'.
    /// </summary>
    private void AppendNestedValues(DXK item, string key, DAt appender)
    {
      string[] strArray = item.Mh(key + "_*");
      if (strArray.Length > 0)
      {
        for (int i = 0; i < strArray.Length; i++)
        {
          AppendNestedValues(item, strArray[i], appender);
        }
      }
      else
      {
        int num = item.MK(key);
        for (int j = 0; j < num; j++)
        {
          string value = item.nE(key, j);
          if (!bv.At(value))
          {
            // A comma is written only when appender.m() is above zero, so the first value gets no
            // leading separator.
            if (appender.m() > 0)
            {
              appender.DI(",");
            }
            appender.DI(item.nE(key, j));
          }
        }
      }
    }
    
    /// <summary>
    /// Maps the element returned by rssDataThread.Mx() to outputs. A non-blank message field is
    /// raised as an error. Otherwise the fields are passed through bv.Wh into a new DXK before
    /// vdp.MA("*") is called, and only that new object is read afterwards.
    /// </summary>
    public void fr(DUG rssDataThread)
    {
      DXK vdp = rssDataThread.Mx();

      if (!bv.At(vdp.MQ("message")))
      {
        throw new by("AnalyticsCoreException", vdp.MQ("message"));
      }
      else
      {
        string service = rssDataThread.Mx("service");

        DXK inputRowToOutputRowMapping = rssDataThread.MS();
        bv.Wh(vdp, inputRowToOutputRowMapping, false);
        vdp.MA("*");

        if (service.ToLower().Equals("reporting"))
        {
          // An element with a columnType is a column header: its name and type are stored, and no
          // row is emitted for it.
          if (inputRowToOutputRowMapping.MQ("columnType") != null)
          {
            // Header names are lower-cased, and names starting with 'ga:' are reduced with DAD.N
            // from index 3 so that the prefix is dropped; rows are keyed by these stored names.
            string name = inputRowToOutputRowMapping.MQ("name").ToLower();
            if (name.StartsWith("ga:"))
            {
              columnNames.Add(DAD.N(name, 3, name.Length));
            }
            else
            {
              columnNames.Add(name);
            }
            columnTypes.Add(inputRowToOutputRowMapping.MQ("columnType").ToLower());
          }
          else
          {
            // Any other element is a data row. Its i-th '_' value belongs to header column i, so
            // fewer stored headers than row values makes columnNames.d(i) fail.
            wn<string, string> hashtable = new wn<string, string>();
            for (int i = 0; i < inputRowToOutputRowMapping.MK("_"); i++)
            {
              string infoKeyOverride = columnNames.d(i);
              String infoType = columnTypes.d(i);
              string text = inputRowToOutputRowMapping.nE("_", i);
              if (infoKeyOverride.ToLower().Equals("date"))
              {
                // A date column needs at least 8 characters; a value of the form yyyyMMdd is
                // rewritten as yyyy-MM-dd from the slices 0–4, 4–6 and 6–8.
                if (text.Length < 8)
                {
                  throw AnalyticsMessages.CreateError("AnalyticsCoreException", "The date value [{0}] could not be parsed.", text);
                }
                text = DAD.N(text, 0, 4) + "-" + DAD.N(text, 4, 6) + "-" + DAD.N(text, 6, 8);
              }
              // Dimensions and metrics missing from the select lists are joined in column order
              // into the combined dimensions and metrics fields, so unselected values US and
              // mobile give 'US,mobile'. Selected columns, and columns of any other type, are kept
              // under their own name.
              if (infoType.Equals("dimension") && !selectedDimensions.Contains(infoKeyOverride))
              {
                string text2 = hashtable.C("dimensions");
                string text3 = (text2 == null) ? text : (text2 + "," + text);
                hashtable.j("dimensions", text3);
              }
              else if (infoType.Equals("metric") && !selectedMetrics.Contains(infoKeyOverride))
              {
                string text2 = hashtable.C("metrics");
                string text3 = (text2 == null) ? text : (text2 + "," + text);
                hashtable.j("metrics", text3);
              }
              else
              {
                hashtable.j(infoKeyOverride, text);
              }
            }
            // Outputs are set in header order, followed by the combined fields, the startdate and
            // enddate inputs echoed back, and the row's ga:nextlink. Mn is called once all of them
            // are set.
            for (int j = 0; j < columnNames.R(); j++)
            {
              string name2 = columnNames.d(j);
              rssDataThread.SK(name2, hashtable.C(columnNames.d(j)));
            }
            if (hashtable.ContainsKey("dimensions"))
            {
              rssDataThread.SK("dimensions", hashtable.C("dimensions"));
            }
            if (hashtable.ContainsKey("metrics"))
            {
              rssDataThread.SK("metrics", hashtable.C("metrics"));
            }
            rssDataThread.SK("startdate", rssDataThread.Mx("startdate"));
            rssDataThread.SK("enddate", rssDataThread.Mx("enddate"));
            rssDataThread.SK("nextlink", inputRowToOutputRowMapping.MQ("ga:nextlink"));

            rssDataThread.Mn();
          }
        }
        else
        {
          // Each key is cut at its first '_', so nested names such as permissions_effective are
          // output under permissions. Keys starting with '_' and xml:repeatelementorder are
          // skipped.
          string[] infoKeys = inputRowToOutputRowMapping.Mh("*");

          foreach (string infoKey in infoKeys)
          {
            if (infoKey.Equals("xml:repeatelementorder") || infoKey.StartsWith("_"))
              continue;

            string infoKeyOverride = infoKey;
            if (infoKey.Contains("_"))
            {
              infoKeyOverride = infoKey.Substring(0, infoKey.IndexOf("_"));
            }
            string text = "";
            // childlink and parentlink output only their _href sub-value, not a joined list.
            if (infoKeyOverride.ToLower().Equals("childlink") || infoKeyOverride.ToLower().Equals("parentlink"))
            {
              text = inputRowToOutputRowMapping.MQ(infoKeyOverride + "_href");
            }
            else if (inputRowToOutputRowMapping.Mh(infoKeyOverride + "_*").Length > 0)
            {
              DAt stringAppender = new DAt();
              AppendNestedValues(inputRowToOutputRowMapping, infoKeyOverride, stringAppender);
              text = stringAppender.ToString();
            }
            else
            {
              // The indexed values of a plain key are joined with commas, so a and b give 'a,b'; a
              // key with no values yields the empty string.
              for (int j = 0; j < inputRowToOutputRowMapping.MK(infoKeyOverride); j++)
              {
                if (!text.Equals(""))
                {
                  text += ",";
                }
                text += inputRowToOutputRowMapping.nE(infoKeyOverride, j);
              }
            }
            rssDataThread.SK(infoKeyOverride, text);
          }

          rssDataThread.Mn();
        }
      }
    }

    public void fx(wb<DXK> b)
    {
    }

    public void D(int i, string s)
    {
      //nothing to do here
    }

    public void D(string s, int i, String s1)
    {
      //nothing to do here
    }

    public void P(int i, string s)
    {
      //nothing to do here
    }

    public void Y(int i)
    {
      //nothing to do here
    }

    public void Y(int i, string s)
    {
      //nothing to do here
    }

    public void E(string s, string s1)
    {
      //nothing to do here
    }

    public void P(int i, string s, string s1)
    {
      //nothing to do here
    }

    public void u(string s, bool[] b)
    {
      //nothing to do here
    }

    public void S(string s, string s1, string s2, string s3, string s4, bool b)
    {
      //nothing to do here
    }

    public void f(byte[] bytes, string s, string s1, string s2, bool[] b)
    {
      //nothing to do here
    }

    public void E(string s)
    {
      //nothing to do here
    }

    public void u(int i)
    {
      //nothing to do here
    }

    public void Y(string s, int i, string s1)
    {
      //nothing to do here
    }

    /// <summary>
    /// Only infoType 1 feeds the parser: the bytes go through bv.lR to parser.T. A parser error is
    /// stored instead of thrown, so it reaches the caller through CheckParseError after the
    /// request, and a later error replaces an earlier one.
    /// </summary>
    public void f(int infoType, long l, int b, byte[] bytes)
    {
      if (infoType == 1)
      {
        try
        {
          parser.T(bv.lR(bytes));
        }
        catch (by e)
        {
          this.parseError = e;
        }
      }
    }
  }
}
