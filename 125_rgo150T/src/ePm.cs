/*
 * Runs a web search against an AJAX search endpoint, parses the JSON reply and emits one output
 * row per result whose class is GwebSearch. y builds the query, sends it through an eyR client,
 * loads the reply into the json field, then reads values through GetJsonValue, which uses that
 * field and returns an empty string on any failure. String values are unescaped by UnescapeUnicode
 * with the help of HexDigit. p describes the same input and output names.
 */
namespace rgo150T {

  using System;

  using EvdeFen.Data.Xml.System;


  internal class ePm : eTz, TA {
    
    /// <summary>
    /// y sets json before any GetJsonValue call, and GetJsonValue reads it; it holds only the
    /// parser for the latest call of y.
    /// </summary>
    private Jeu json;
    
    /// <summary>
    /// Process the SearchWeb command.
    /// </summary>
    /// <param name="input">The input RSB parameters.</param>
    public void y(vs input) {
      
      eyR client;
      string referrer;
      
      AQ URI = new AQ();
      string startIndex;
      string safe;
      string apiKey;
      
      string searchResults;
      string path;
      int nrecords;
      
      string estimatedCount;
      string currentPage;
      
      int index;
      
      if (Dn.X())
        Dn.HL(input, null);
      ((eTL)this).Y = input;
      
      client = new eyR(input);
      
      // The referer input goes to client.vh only when it is non-null and not empty; the key is
      // spelled as the referer input in p.
      referrer = input.WR("referer");
      if (referrer != null && !referrer.Equals(""))
        client.vh(referrer);
      
      // results and safesearch are lowercased and not passed through Dn.sl, unlike search, start
      // and apikey; p lists their values as LARGE/SMALL and ACTIVE/MODERATE/OFF, so LARGE is sent
      // as large.
      URI.uB("http://ajax.googleapis.com/ajax/services/search/web?");
      URI.uB("v=1.0&q=" + Dn.sl(input.WR("search")));
      URI.uB("&rsz=" + input.WR("results").ToLower());
      
      startIndex = input.WR("start");
      if (!Dn.sI(startIndex))
        URI.uB("&start=" + Dn.sl(startIndex));
      
      safe = input.WR("safesearch");
      if (!Dn.sI(safe))
        URI.uB("&safe=" + safe.ToLower());
      
      apiKey = input.WR("apikey");
      if (!Dn.sI(input.WR("apikey")))
        URI.uB("&key=" + Dn.sl(apiKey));
      
      // The whole URI is sent as one request; there is no paging loop here, and start only sets
      // the offset.
      searchResults = client.ff(URI.ToString());
      
      json = new Jeu();
      json.Y(true);
      json.G("CacheContent=true");
      json.r(searchResults);
      
      // The cursor values are read once per response and copied onto every emitted row; a missing
      // field comes back as an empty string.
      estimatedCount = GetJsonValue("/json/responseData/cursor/", "estimatedResultCount");
      currentPage = GetJsonValue("/json/responseData/cursor/", "currentPageIndex");
      string moreResultsUrl = GetJsonValue("/json/responseData/cursor/", "moreResultsUrl");
      
      path = "/json/responseData/results";
      
      // If the results path cannot be reached, the exception is caught and nrecords stays 0, so
      // the loop below emits nothing.
      nrecords = 0;
      try {
        json.D(path);
        nrecords = json.i();
      }
      catch (System.Exception) {
      }
      
      for (index = 0; index < nrecords; index++) {
        // itemPath is absolute, uses a position counting from 1 and ends in / so GetJsonValue can
        // append a field name; the first result is /json/responseData/results/[1]/.
        string itemPath = path + "/[" + (index+1) + "]/";
        // Both sides are lowercased, so the class matches in any letter case; results of other
        // classes are skipped, yet labels still use index+1, so they can skip numbers.
        if (GetJsonValue(itemPath, "GsearchResultClass").ToLower().Equals("GwebSearch".ToLower())){
          string link = GetJsonValue(itemPath, "url");
          string titleNoFormatting = GetJsonValue(itemPath, "titleNoFormatting"); 
          input.Wt("unescapedurl", GetJsonValue(itemPath, "unescapedUrl"));
          input.Wt("url", link);
          input.Wt("visibleurl", GetJsonValue(itemPath, "visibleUrl"));
          input.Wt("cacheurl", GetJsonValue(itemPath, "cacheUrl"));
          input.Wt("title", GetJsonValue(itemPath, "title"));
          input.Wt("titlenoformatting", titleNoFormatting);
          input.Wt("content", GetJsonValue(itemPath, "content"));
          input.Wt("estimatedresultcount", estimatedCount);
          input.Wt("currentpageindex", currentPage);
          input.Wt("moreresultsurl", moreResultsUrl);
          // rss:guid repeats the url value.
          input.Wt("rss:guid", link);
          // input.WB is called once per accepted result, with a label counting from 1 and the
          // unformatted title.
          input.WB("SearchWeb result " + (index + 1), titleNoFormatting);
        }
      }
    }
    
    /// <summary>
    /// Navigates the shared json parser to path + part and reads json.b(); any exception during
    /// navigation or reading leaves the initial empty string as the result, so callers never see
    /// the exception.
    /// </summary>
    private string GetJsonValue(string path, string part) {
      
      string value = "";
      
      try {
        json.D(path + part);
        value = json.b();
        // Values longer than two characters, and a value made of exactly two quote characters, go
        // to AA.V with bounds 1 and Length-1 before unescaping; shorter values are unescaped as
        // read.
        if (value.Length > 2 || value == "\"\"")
          value = AA.V(value, 1, value.Length-1);
        value = this.UnescapeUnicode(value);
      }
      catch (System.Exception){
      }
      return value;
    }
    
    private string UnescapeUnicode(string inStr) {
      
      AQ result = new AQ();
      int i = 0;
      int h1, h2, h3, h4;
      
      while (i < inStr.Length) {
        // The bounds checks keep i+5 inside the string before four hex digits are read. A \ that
        // is not followed by u and four valid digits, or by a quote, slash or backslash, is copied
        // as is, and scanning moves on by one character.
        if (inStr[i] == '\\' && i < inStr.Length-1) {
          if (inStr[i+1] == '"' || inStr[i+1] == '\\' || inStr[i+1] == '/') {
            result.uB(inStr[i+1]);
            i += 2;
            continue;
          }
          if (inStr[i+1] == 'u' && i < inStr.Length-5) {
            h1 = HexDigit(inStr[i+2]);
            h2 = HexDigit(inStr[i+3]);
            h3 = HexDigit(inStr[i+4]);
            h4 = HexDigit(inStr[i+5]);
            if (h1 >= 0 && h2 >= 0 && h3 >= 0 && h4 >= 0) {
              result.uB((char)((h1 << 12) | (h2 << 8) | (h3 << 4) | h4));
              i += 6;
              continue;
            }
          }
        }
        result.uB(inStr[i]);
        i++;
      }
      
      return result.ToString();
    }
    
    /// <summary>
    /// Maps one hex digit in either case to 0–15, e.g. 'C' to 12; -1 makes the caller keep the
    /// backslash sequence as plain text.
    /// </summary>
    private int HexDigit(char c) {
      
      if (c >= '0' && c <= '9')
        return (c - '0');
      else if (c >= 'a' && c <= 'f')
        return (c - 'a' + 10);
      else if (c >= 'A' && c <= 'F')
        return (c - 'A' + 10);
      else
        return -1;  // undecodable char
    }
    /// <summary>
    /// Return the procedure description (required).
    /// </summary>
    public string p() {
      // The input names here match the keys y reads, and the outputs match the keys passed to
      // input.Wt for each accepted result, except rss:guid, which is passed but not listed.
      AQ desc = new AQ();
      desc.uB("<rsb:info desc='Search using the Google web search.'>");
      
      desc.uB(eTz.W);
      desc.uB(eTz.M);
      
      desc.uB("<input name=search                  desc='The search terms.' required=true />");
      desc.uB("<input name=results                 desc='The size of the results returned.  SMALL contains 4 results, LARGE contains 8 results.' required=true values='LARGE,SMALL' default='LARGE' />");
      desc.uB("<input name=start                   desc='The start index of the search results to return.' />");
      desc.uB("<input name=safesearch              desc='Restrict search results based on Google&apos;s safe search.' default='ACTIVE' values='ACTIVE,MODERATE,OFF' />");
      desc.uB("<input name=apikey                  desc='The API key affiliated with your search requests.' />");
      desc.uB("<input name=referer                 desc='The referer URL associated with your API key.' />");
      
      desc.uB("<output name=cacheurl               desc='The cached URL of the search result.' />");
      desc.uB("<output name=content                desc='The content of the search result.' />");
      desc.uB("<output name=title                  desc='The formatted title of the search result.' />");
      desc.uB("<output name=titlenoformatting      desc='The unformatted title of the search result.' />");
      desc.uB("<output name=unescapedurl           desc='The unescaped URL of the search result.' />");
      desc.uB("<output name=url                    desc='The URL of the search result with the query string properly URL escaped.' />");
      desc.uB("<output name=visibleurl             desc='The URL of the search result displayed to the user.' />");
      desc.uB("<output name=estimatedresultcount   desc='The estimated count of the results returned.' />");
      desc.uB("<output name=currentpageindex       desc='The current page index.' />");
      desc.uB("<output name=moreresultsurl         desc='The url to get more results.' />");
      
      desc.uB("</rsb:info>");
      
      string info = desc.ToString();
      
      return info;
    }
  }
}
