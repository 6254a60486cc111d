/*
 * Runs a people search against the endpoint rooted at ePB.O and turns each returned item into one
 * output row. y builds the query string from four inputs, fetches the response through the
 * inherited n method, loads it into the base.y parser, and then walks /json/items with relative
 * moves that must stay balanced. Nested objects, arrays of objects and arrays of plain values are
 * flattened into prefixed keys, and p lists those keys.
 */
namespace rgo150T {

  using System;

  using EvdeFen.Data.Xml.System;

  internal class ePP : ePB, TA {
    
    /// <summary>
    /// Process the PeopleSearch command.
    /// </summary>
    /// <param name="input">The input RSB parameters.</param>
    public void y(vs input) {
      
      string URL;
      string q;
      string language;
      string maxResults;
      string pageToken;
      string searchText;
      string nextPageToken;
      int count;
      int j;
      int i;
      string name;
      string value;
      int k;
      string subName;
      string subValue;
      int l;
    
      if (Dn.X())
        Dn.HL(input, null);
      ((eTL)this).Y = input;
      
      // query is always appended; language, maxresults and pagetoken are appended only when Dn.sI
      // returns false for them, each after going through Dn.sl.
      URL = ePB.O + "people/";
      
      q = input.WR("query");
      URL = URL + "?query=" + Dn.sl(q);
      
      language = input.WR("language");
      if (!Dn.sI(language))
        URL = URL + "&language=" + Dn.sl(language);
      
      maxResults = input.WR("maxresults");
      if (!Dn.sI(maxResults))
        URL = URL + "&maxResults=" + Dn.sl(maxResults);
      
      pageToken = input.WR("pagetoken");
      if (!Dn.sI(pageToken))
        URL = URL + "&pageToken=" + Dn.sl(pageToken);
      
      // The response text comes from the inherited n call with eTz.U and the built URL; nothing is
      // parsed until it returns.
      searchText = n(eTz.U, null, null, URL);
      
      // base.y is replaced with a new Jeu on each call, so every run of y navigates only the
      // response it just fetched.
      base.y = new Jeu();
      base.y.Y(true);
      base.y.G("CacheContent=true");
      base.y.G("ReturnRawString=false");
      base.y.r(searchText);
      
      // The next page token is fetched once, before navigation moves into the items, and is later
      // repeated on every row.
      nextPageToken = o("/json/nextPageToken/");
      
      // count is read once at the items array, while the inner loops evaluate base.y.i() after
      // each move, so each bound belongs to the node just entered. Items are selected by position
      // counting from 1 (./[1], ./[2], ...), while field loops index from 0.
      base.y.D("/json/items");
      count = base.y.i();
      for (j = 1; j <= count; j++) {
        base.y.D("./[" + j + "]");
        for (i = 0; i < base.y.i(); i++) {
          name = base.y.b(i);
          value = base.y.K(i);
          // name and image are nested objects: each child goes to input.Wt under the parent name
          // plus the child name, so a familyName child of name gives namefamilyName, and the value
          // argument is the parent's value followed by the child's.
          if (name.Equals("name") || name.Equals("image")) {
            base.y.D("./" + name);
            for (k = 0; k < base.y.i(); k++) {
              subName = base.y.b(k);
              subValue = base.y.K(k);
              input.Wt(name + subName, value + subValue);
            }
            base.y.D("..");
          } else if (name.Equals("emails") || name.Equals("urls") || name.Equals("organizations") || name.Equals("placesLived")) {
            
            // For emails, urls, organizations and placesLived, each array element is entered by
            // position counting from 1, and each of its fields goes under parent name, field name
            // and #; two email entries that each have value and type give emailsvalue# and
            // emailstype# twice, once per element and in order.
            base.y.D("./" + name);
            for (k = 1; k <= base.y.i(); k++) {
              base.y.D("./[" + k + "]");
              for (l = 0; l < base.y.i(); l++) {
                subName = base.y.b(l);
                subValue = base.y.K(l);
                input.Wt(name + subName + "#", value + subValue);
              }
              base.y.D("..");
            }
            base.y.D("..");
          } else if (name.Equals("languagesSpoken")) {
            // languagesSpoken is read as an array of plain values: only the values are used, and
            // all of them go under the single key languagesspoken#, one call per element.
            base.y.D("./" + name);
            for (k = 0; k < base.y.i(); k++) {
              subValue = base.y.K(k);
              input.Wt("languagesspoken#", subValue);
            }
            base.y.D("..");
          } else {
            // Any other field is passed under its own JSON name with its value unchanged.
            input.Wt(name, value);
          }
        }
        
        // The same nextpagetoken value is added to every item, after the item's own fields.
        input.Wt("nextpagetoken", nextPageToken);
        // input.WB is called once per item, after all its fields, with the label People plus the
        // item's position counting from 1, e.g. People 3 for the third item.
        input.WB("People " + j, null);
        
        // Returning with .. after each item puts the parser back on /json/items, which the next
        // ./[j] step needs; each inner ./name or ./[k] move is likewise matched by a .. before its
        // loop continues.
        base.y.D("..");
      }
    }

    /// <summary>
    /// Return the procedure description (required).
    /// </summary>
    public string p() {
      
      // The output names here describe the keys y produces; names ending in # match the
      // per-element keys from the array branches, and the shared eTz fragments come first.
      AQ desc = new AQ();
      desc.uB("<rsb:info desc='Search all public profiles.'>");
      
      desc.uB(eTz.W);
      desc.uB(eTz.bho);
      desc.uB(eTz.M);
      desc.uB(eTz.bhq);
      desc.uB(eTz.bhr);
      
      desc.uB("<input name=query                        desc='Full-text search query string.' required='true'/>");
      desc.uB("<input name=language                     desc='Specify the preferred language to search with.'/>");
      desc.uB("<input name=maxresults                   desc='The maximum number of people to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 20, inclusive. (Default: 10)' def='10'/>");
      desc.uB("<input name=pagetoken                    desc='The continuation token, used to page through large result sets.'/>");
      
      desc.uB("<output name=kind                        desc='The type of the resource. Value: \"plus#person\".'/>");
      desc.uB("<output name=id                          desc='The ID of this person.'/>");
      desc.uB("<output name=displayname                 desc='The name of this person, suitable for display.'/>");
      desc.uB("<output name=nameformatted               desc='The full name of this person, including middle names, suffixes, etc.'/>");
      desc.uB("<output name=namefamilyname              desc='The family name (last name) of this person.'/>");
      desc.uB("<output name=namegivenname               desc='The given name (first name) of this person.'/>");
      desc.uB("<output name=namemiddlename              desc='The middle name of this person.'/>");
      desc.uB("<output name=namehonorificprefix         desc='The honorific prefixes (such as \"Dr.\" or \"Mrs.\") for this person.'/>");
      desc.uB("<output name=namehonorificsuffix         desc='The honorific suffixes (such as \"Jr.\") for this person.'/>");
      desc.uB("<output name=nickname                    desc='The nickname of this person.'/>");
      desc.uB("<output name=birthday                    desc='The person&apos;s date of birth, represented as YYYY-MM-DD.'/>");
      desc.uB("<output name=gender                      desc='The person&apos;s gender. Possible values are:\"male\" - Male gender. \"female\" - Female gender. \"other\" - Other.'/>");
      desc.uB("<output name=currentlocation             desc='The current location for this person.'/>");
      desc.uB("<output name=url                         desc='The URL of this person&apos;s profile.'/>");
      desc.uB("<output name=imageurl                    desc='The URL of the person&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
      desc.uB("<output name=hasapp                      desc='If \"true\", indicates that the person has installed the app that is making the request and has chosen to expose this install state to the caller. A value of \"false\" indicates that the install state cannot be determined (it is either not installed or the person has chosen to keep this information private).'/>");
      desc.uB("<output name=aboutme                     desc='A short biography for this person.'/>");
      desc.uB("<output name=relationshipstatus          desc='The person&apos;s relationship status.'/>");
      desc.uB("<output name=urlsvalue#                  desc='The URL value.'/>");
      desc.uB("<output name=urlstype#                   desc='The type of URL.'/>");
      desc.uB("<output name=urlsprimary#                desc='If \"true\", this URL is the person&apos;s primary URL.'/>");
      desc.uB("<output name=organizationsname#          desc='The name of the organization.'/>");
      desc.uB("<output name=organizationsdepartment#    desc='The department within the organization.'/>");
      desc.uB("<output name=organizationstitle#         desc='The person&apos;s job title or role within the organization.'/>");
      desc.uB("<output name=organizationstype#          desc='The type of organization.'/>");
      desc.uB("<output name=organizationsstartdate#     desc='The date the person joined this organization.'/>");
      desc.uB("<output name=organizationsenddate#       desc='The date the person left this organization.'/>");
      desc.uB("<output name=organizationslocation#      desc='The location of this organization.'/>");
      desc.uB("<output name=organizationsdescription#   desc='A short description of the person&apos;s role in this organization.'/>");
      desc.uB("<output name=organizationsprimary#       desc='If \"true\", indicates this organization is the person&apos;s primary one (typically interpreted as current one).'/>");
      desc.uB("<output name=placeslivedvalue#           desc='A place where this person has lived. For example: \"Seattle, WA\", \"Near Toronto\".'/>");
      desc.uB("<output name=placeslivedprimary#         desc='If \"true\", this place of residence is this person&apos;s primary residence.'/>");
      desc.uB("<output name=tagline                     desc='The brief description (tagline) of this person.'/>");
      desc.uB("<output name=emailsvalue#                desc='The email address.'/>");
      desc.uB("<output name=emailstype#                 desc='The type of address.'/>");
      desc.uB("<output name=emailsprimary#              desc='If \"true\", indicates this email address is the person&apos;s primary one.'/>");
      desc.uB("<output name=objecttype                  desc='Type of person within Google+. '/>");
      desc.uB("<output name=etag                        desc='ETag of this response for caching purposes.'/>");
              
      desc.uB("</rsb:info>");
      
      string info = desc.ToString();
      
      return info;
    }
  }
}
