/*
 * Builds a Google Custom Search request from named inputs, fetches it through an eyR client and
 * turns each entry of the returned feed into an output row. y checks three required inputs,
 * appends each optional filter that is present, then sends either one request or a series of paged
 * requests depending on num. Every response goes through ParseFeed, which walks the feed's entry
 * elements. p returns the matching description markup, whose input and output names are the same
 * keys y reads and ParseFeed writes.
 */
namespace rgo150T {

  using System;

  using EvdeFen.Data.Xml.System;

  internal class ePC : eTz, TA {
    
    /// <summary>
    /// Process the SearchCustom command.
    /// </summary>
    /// <param name="input">The input RSB parameters.</param>
    public void y(vs input) {
      
      eyR client;
      string url;
      string search;
      string engineId;
      string apiKey;
      
      string includeTerms;
      string excludeTerms;
      string linkSite;
      string relatedSite;
      
      string fileType;
      string geoLocation;
      string safe;
      string siteSearch;
      
      string siteSearchFilter;
      int num;
      
      int page;
      int start;
      string pageUrl;
      
      if (Dn.X())
        Dn.HL(input, null);
      ((eTL)this).Y = input;
      
      // The client is built from the same input before the URL, and it sends every page request
      // below.
      client = new eyR(input);
      
      // The query starts with alt=atom so each response is a feed; ParseFeed relies on this when
      // it moves to the /feed root.
      url = "https://www.googleapis.com/customsearch/v1?alt=atom";
      
      // search, id and apikey are checked in that order before any optional filter is read; when
      // Dn.sI flags one of them, the SearchCustomException built by eLz.A is thrown and no request
      // is sent.
      search = input.WR("search");
      if (Dn.sI(search))
        throw eLz.A("SearchCustomException", "The search input must be specified.");
      url = url + "&q=" + Dn.sl(search);
      
      engineId = input.WR("id");
      if (Dn.sI(engineId))
        throw eLz.A("SearchCustomException", "The search engine Id must be specified.");
      url = url + "&cx=" + Dn.sl(engineId);
      
      apiKey = input.WR("apikey");
      if (Dn.sI(input.WR("apikey")))
        throw eLz.A("SearchCustomException", "The API key must be specified.");
      url = url + "&key=" + Dn.sl(apiKey);
      
      // Each optional filter below is appended only when Dn.sI returns false for it, so an omitted
      // input adds no parameter; values go through Dn.sl first, except for siteSearchFilter and
      // num.
      includeTerms = input.WR("includeterms");
      if (!Dn.sI(includeTerms))
        url = url + "&exactTerms=" + Dn.sl(includeTerms);
      
      excludeTerms = input.WR("excludeterms");
      if (!Dn.sI(excludeTerms))
        url = url + "&excludeTerms=" + Dn.sl(excludeTerms);
      
      linkSite = input.WR("linksite");
      if (!Dn.sI(linkSite))
        url = url + "&linkSite=" + Dn.sl(linkSite);
      
      relatedSite = input.WR("relatedsite");
      if (!Dn.sI(relatedSite))
        url = url + "&relatedSite=" + Dn.sl(relatedSite);
      
      fileType = input.WR("filetype");
      if (!Dn.sI(fileType))
        url = url + "&fileType=" + Dn.sl(fileType);
      
      geoLocation = input.WR("geolocation");
      if (!Dn.sI(geoLocation))
        url = url + "&gl=" + Dn.sl(geoLocation);
      
      safe = input.WR("safe");
      if (!Dn.sI(safe))
        url = url + "&safe=" + Dn.sl(safe);
      
      siteSearch = input.WR("sitesearch");
      if (!Dn.sI(siteSearch))
        url = url + "&siteSearch=" + Dn.sl(siteSearch);
      
      siteSearchFilter = input.WR("sitesearchfilter");
      if (!Dn.sI(siteSearchFilter)) {
        // siteSearchFilter is reduced to one letter: i when AA.o matches the value with "include",
        // and e for any other value, including "exclude".
        if (AA.o(siteSearchFilter, "include"))
          url = url + "&siteSearchFilter=i";
        else
          url = url + "&siteSearchFilter=e";
      }
      
      // Dn.w gets 10 as its second argument; the check then admits only 1 through 100, and any
      // other count throws before a request is sent.
      num = Dn.w(input.WR("num"), 10);
      if (num <= 0 || num >= 101)
        throw eLz.A("SearchCustomException", "The Num parameter must between 1 and 100");
      
      // Below 10, a single request carries the exact count and no start parameter.
      if (num < 10) {
        url = url + "&num=" + num;
        ParseFeed(input, client.ff(url));
      } else {
        // Otherwise one request is made per block of ten: (num + 9)/10 rounds up, and each page's
        // start counts from 1. For num = 25 this gives three pages with start 1, 11 and 21; the
        // first two leave num off (25 and 15 results remain), and the last adds num=5.
        for (page = 0; page < (num + 9)/10; ++page) {
          start = page * 10 + 1;
          pageUrl = url + "&start=" + start;
          // num is added only when fewer than ten results remain, so a full page is sent without
          // it; num = 10 gives one page with start=1 and no num.
          if (num - start + 1 < 10)
            pageUrl = pageUrl + "&num=" + (num - start + 1);
          // ParseFeed is called once per page with the same input, so a page's entries follow
          // those of the page before.
          ParseFeed(input, client.ff(pageUrl));
        }
      }
    }
  
    /// <summary>
    /// Loads one feed string, moves to /feed and scans its children; for each child named entry it
    /// steps into that element, passes the id, updated, title and summary child values to input.Wt,
    /// calls input.uh, and steps back out. Children other than entry, and entry children with other
    /// names, are ignored.
    /// </summary>
    protected internal void ParseFeed(vs input, string feed) {
      
      int index = 0;
      int child;
      string name;
      string value;
      
      Jez parser = new Jez();
      parser.Y(true);
      parser.o("CacheContent=true");
      parser.i(feed);
      parser.K("/feed");
      
      // index counts children of /feed from 0 when reading names, but the positional step into an
      // entry uses index+1, so the child at index 2 is selected as ./[3].
      while (index < parser.r()) {
        if (parser.X(index).Equals("entry")) {
          parser.K("./[" + (index+1) + "]");
          child = 0;
          // The bound parser.r() is evaluated after stepping into the entry, so this loop runs
          // over the entry's own children.
          while (child < parser.r()) {
            name = parser.X(child);
            value = parser.n(child);
            if (name.Equals("id")) {
              // The feed's id value is passed under the key link, matching the link output
              // declared in p.
              input.Wt("link", value);
            } else if (name.Equals("updated")) {
              input.Wt("updated", value);
            } else if (name.Equals("title")) {
              input.Wt("title", value);
            } else if (name.Equals("summary")) {
              input.Wt("summary", value);
            }
            ++child;
          }
          // input.uh runs once per entry, after all its fields, even when none of the four names
          // occurred.
          input.uh();
          // Stepping back with .. restores /feed as the current node; without it the next name
          // lookup and the next ./[n] step would resolve inside the entry just read.
          parser.K("..");
        }
        ++index;
      }
    }
    /// <summary>
    /// Return the procedure description (required).
    /// </summary>
    public string p() {
      
      // The input and output names listed here are the same strings y passes to input.WR and
      // ParseFeed passes to input.Wt, so renaming one side alone breaks the match.
      AQ desc = new AQ();
      desc.uB("<rsb:info desc='Search custom web site using the Google custom search.'>");
      
      // The shared fragments eTz.W, eTz.M and eTz.bhr come before this command's own inputs.
      desc.uB(eTz.W);
      desc.uB(eTz.M);
      desc.uB(eTz.bhr);
      
      desc.uB("<input name=search            desc='The search expression. You can use the boolean AND, OR, etc query term.' req=true/>");
      desc.uB("<input name=id                desc='The custom search engine ID to scope this search query. You can get it from http://www.google.com/cse' req=true/>");
      
      desc.uB("<input name=includeterms      desc='Identifies a phrase that all documents in the search results must contain.'/>");
      desc.uB("<input name=excludeterms      desc='Identifies a word or phrase that should not appear in any documents in the search results.'/>");
      desc.uB("<input name=linksite          desc='Specifies that all search results should contain a link to a particular URL.'/>");
      desc.uB("<input name=relatedsite       desc='A URL to a page to which all search results should be related.'/>");
      desc.uB("<input name=filetype          desc='Restricts results to files of a specified extension.' values='pdf,xls,ppt,doc,wps,swf,txt'/>");
      desc.uB("<input name=geolocation       desc='The geolocation parameter value is a two-letter country code. The gl parameter boosts search results whose country of origin matches the parameter value. See the Country Codes page https://developers.google.com/custom-search/docs/xml_results#countryCodes for a list of valid values.'/>");
      desc.uB("<input name=num               desc='Number of search results to return. Default is 10, max is 100.'/>");
      desc.uB("<input name=safe              desc='You can specify the search safety level. Possible values are: high - enables highest level of safe search filtering. medium - enables moderate safe search filtering. off - disables safe search filtering. If safe is not specified, a value of off is assumed.' values='high,medium,off'/>");
      desc.uB("<input name=sitesearch        desc='Restricts results to URLs from a specified site.'/>");
      desc.uB("<input name=sitesearchfilter  desc='Specifies whether to include or exclude results from the site named in the sitesearch parameter. Supported values are: include: include content from site, exclude: exclude content from site' values='include,exclude'/>");
      
      desc.uB("<output name=link             desc='The cached URL of the search result.' />");
      desc.uB("<output name=updated          desc='The update time of the search result.' />");
      desc.uB("<output name=title            desc='The title of the search result.' />");
      desc.uB("<output name=summary          desc='The summary of the search result.' />");
      
      desc.uB("</rsb:info>");
      
      string info = desc.ToString();
      
      return info;
    }
  }
}
