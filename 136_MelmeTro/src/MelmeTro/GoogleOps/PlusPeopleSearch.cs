/*
 * Runs a people search against the address in TURL plus "people/". It builds a GET query from the
 * query, language, maxresults and pagetoken inputs, and turns each element of the reply's "items"
 * array into one pushed output item. The reply is loaded into an IPWorks EJSON parser kept in
 * _jparser. The item loop moves the parser's current element with setElementIndex, stepping into a
 * child and back out with "..", so that each relative path in the next step resolves from the
 * right place. Nested objects become prefixed output names, and arrays become repeated outputs
 * whose names end in "#". Info returns the rsb:info text for these inputs and outputs.
 */
using System;
using App.Pairs;
namespace MelmeTro.GoogleOps {
	public class PlusPeopleSearch :PlusCore,RSBOperation
	{
        public void Exec(RSBContext ctx) { 

            #pragma warning disable 0219
            #pragma warning disable 0168
            if (ApiHelper.jj()) {
                ApiHelper.kd(ctx, null);
            }
            this.ctu = ctx;
			string url = TURL + "people/";
			this.Client = new GoogleClient (ctx);
			string query = ctx.GetInput("query");
			// The query parameter is appended even when the input is empty. Only the three
			// optional inputs below are skipped when ApiHelper.jI reports true for them. Each
			// value goes through ApiHelper.jH before it is added.
			url += "?query=" + ApiHelper.jH(query);

			string language = ctx.GetInput("language");
			if (!ApiHelper.jI(language)) {
				url += "&language=" + ApiHelper.jH(language);
			}
			string maxResults = ctx.GetInput("maxresults");
			if (!ApiHelper.jI(maxResults)) {
				url += "&maxResults=" + ApiHelper.jH(maxResults);
			}
			string pageToken = ctx.GetInput("pagetoken");
			if (!ApiHelper.jI(pageToken)) {
				url += "&pageToken=" + ApiHelper.jH (pageToken);
			}

			// A single GET request with no body is sent, and there is no paging loop here. A
			// further page needs another call with pagetoken set to the nextpagetoken output.
			string response = HttpRequest(Core.REQUEST_GET, null, null, url);

			// A fresh parser is created on every call and replaces any earlier one in _jparser, so
			// nothing parsed by a previous Exec carries over.
			this._jparser= new nsoftware.IPWorks.EJSON();
			this._jparser.setCacheContent(true);
			this._jparser.setConfig("CacheContent=true");
			this._jparser.setConfig("ReturnRawString=false");
			this._jparser.setJSONText(response);

			// The next-page token is read once, after the text is loaded, and later written onto
			// every item. When there are no items it is never output.
			string outNextPageToken = GetJsonText ("/json/nextPageToken/");

			this._jparser.setElementIndex ("/json/items");
			// Bracket selectors such as "./[1]" count from 1, so the item loop runs from 1 to no.
			// getName and getValue take 0-based child positions, so the inner loops start at 0.
			int no = this._jparser.getCount ();
			for (int i = 1; i <= no; i++) {
				this._jparser.setElementIndex ("./[" + i + "]");
				// getCount is re-evaluated on each pass. It gives the current item's child count
				// only because every branch below climbs back with ".." before the next pass.
				for (int j = 0; j < this._jparser.getCount (); j++) {
					string outTagName = this._jparser.getName (j);
					string outValue = this._jparser.getValue (j);
					// Objects: each child becomes an output named by the parent tag followed by
					// the child tag, so name { givenName: "Ann" } yields namegivenName = "Ann".
					if (outTagName.Equals ("name") || outTagName.Equals ("image")) {
						this._jparser.setElementIndex ("./" + outTagName);
						for (int k = 0; k < this._jparser.getCount (); k++) {
							string outSubTagName = this._jparser.getName (k);
							string outSubValue = this._jparser.getValue (k);
							ctx.SetOutput (outTagName + outSubTagName, outSubValue);
						}
						this._jparser.setElementIndex ("..");
					} else if (outTagName.Equals ("emails") || outTagName.Equals ("urls") || outTagName.Equals ("organizations") 
						|| outTagName.Equals ("placesLived"))
					{
						// Arrays of objects: every field of every element is output with a
						// trailing "#", so emails with two elements that each have value produces
						// two emailsvalue# outputs. Two climbs follow, one from each element back
						// to the array and one from the array back to the person.
						this._jparser.setElementIndex ("./" + outTagName);
						for (int k = 1; k <= this._jparser.getCount (); k++) {
							this._jparser.setElementIndex ("./[" + k + "]");
							for (int n = 0; n < this._jparser.getCount (); n++) {
								string outSubTagName = this._jparser.getName (n);
								string outSubValue = this._jparser.getValue (n);
								ctx.SetOutput (outTagName + outSubTagName + "#", outSubValue);
							}
							this._jparser.setElementIndex ("..");
						}
						this._jparser.setElementIndex ("..");
					} else if (outTagName.Equals ("languagesSpoken")) {
						// languagesSpoken holds plain values, so each child's value is output
						// under the fixed name languagesspoken#, with no child name in it.
						this._jparser.setElementIndex ("./" + outTagName);
						for (int k = 0; k < this._jparser.getCount (); k++) {
							string outSubValue = this._jparser.getValue (k);
							ctx.SetOutput ("languagesspoken#", outSubValue);
						}
						this._jparser.setElementIndex ("..");
					} else {
						// Any other field is output unchanged under its own tag name. outValue is
						// read for every child but used only here.
						ctx.SetOutput (outTagName, outValue);
					}
				}
				// This is set inside the item loop, so each item repeats the same token.
				ctx.SetOutput ("nextpagetoken", outNextPageToken);
				ctx.PushItem ("People " + i, null);
				// Returns from the item to the items array, so the next "./[i]" selects a sibling
				// rather than a child of this item.
				this._jparser.setElementIndex ("..");
			}
        }

		/// <summary>
		/// Chains qB over fixed markup fragments and the shared Core input definitions, then calls
		/// jq to yield the metadata string.
		/// </summary>
		public String Info() {
			string info = new InfoBuilder()
				.qB("<rsb:info desc='Search all public profiles.'>")

				//-------------- Setup/Config Inputs -------------------
				.qB(Core.NS)
				.qB(Core.IN_AUTHTOKEN)
				.qB(Core.IN_CORE_COMMON)
				.qB(Core.IN_SHARE_AUTH_TOKEN)
				.qB(Core.IN_API_KEY)

				.qB("<input name=query                        desc='Full-text search query string.' required='true'/>")

				.qB("<input name=language                     desc='Specify the preferred language to search with.'/>")
				.qB("<input name=maxresults                   desc='The maximum number of people to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 20, inclusive. (Default: 10)' def='10'/>")
				.qB("<input name=pagetoken                    desc='The continuation token, used to page through large result sets.'/>")
				//-------------- Setup/Config Outputs -------------------
				.qB("<output name=kind                        desc='The type of the resource. Value: \"plus#person\".'/>")
				.qB("<output name=id                          desc='The ID of this person.'/>")
				.qB("<output name=displayname                 desc='The name of this person, suitable for display.'/>")
				.qB("<output name=nameformatted               desc='The full name of this person, including middle names, suffixes, etc.'/>")
				.qB("<output name=namefamilyname              desc='The family name (last name) of this person.'/>")
				.qB("<output name=namegivenname               desc='The given name (first name) of this person.'/>")
				.qB("<output name=namemiddlename              desc='The middle name of this person.'/>")
				.qB("<output name=namehonorificprefix         desc='The honorific prefixes (such as \"Dr.\" or \"Mrs.\") for this person.'/>")
				.qB("<output name=namehonorificsuffix         desc='The honorific suffixes (such as \"Jr.\") for this person.'/>")
				.qB("<output name=nickname                    desc='The nickname of this person.'/>")
				.qB("<output name=birthday                    desc='The person&apos;s date of birth, represented as YYYY-MM-DD.'/>")
				.qB("<output name=gender                      desc='The person&apos;s gender. Possible values are:\"male\" - Male gender. \"female\" - Female gender. \"other\" - Other.'/>")
				.qB("<output name=currentlocation             desc='The current location for this person.'/>")
				.qB("<output name=url                         desc='The URL of this person&apos;s profile.'/>")
				.qB("<output name=imageurl                    desc='The URL of the person&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>")
				.qB("<output name=hasapp                      desc='If \"true\", indicates that the person has installed the app that is making the request and has chosen to expose this install state to the caller. A value of \"false\" indicates that the install state cannot be determined (it is either not installed or the person has chosen to keep this information private).'/>")
				.qB("<output name=aboutme                     desc='A short biography for this person.'/>")
				.qB("<output name=relationshipstatus          desc='The person&apos;s relationship status.'/>")
				.qB("<output name=urlsvalue#                  desc='The URL value.'/>")
				.qB("<output name=urlstype#                   desc='The type of URL.'/>")
				.qB("<output name=urlsprimary#                desc='If \"true\", this URL is the person&apos;s primary URL.'/>")
				.qB("<output name=organizationsname#          desc='The name of the organization.'/>")
				.qB("<output name=organizationsdepartment#    desc='The department within the organization.'/>")
				.qB("<output name=organizationstitle#         desc='The person&apos;s job title or role within the organization.'/>")
				.qB("<output name=organizationstype#          desc='The type of organization.'/>")
				.qB("<output name=organizationsstartdate#     desc='The date the person joined this organization.'/>")
				.qB("<output name=organizationsenddate#       desc='The date the person left this organization.'/>")
				.qB("<output name=organizationslocation#      desc='The location of this organization.'/>")
				.qB("<output name=organizationsdescription#   desc='A short description of the person&apos;s role in this organization.'/>")
				.qB("<output name=organizationsprimary#       desc='If \"true\", indicates this organization is the person&apos;s primary one (typically interpreted as current one).'/>")
				.qB("<output name=placeslivedvalue#           desc='A place where this person has lived. For example: \"Seattle, WA\", \"Near Toronto\".'/>")
				.qB("<output name=placeslivedprimary#         desc='If \"true\", this place of residence is this person&apos;s primary residence.'/>")
				.qB("<output name=tagline                     desc='The brief description (tagline) of this person.'/>")
				.qB("<output name=emailsvalue#                desc='The email address.'/>")
				.qB("<output name=emailstype#                 desc='The type of address.'/>")
				.qB("<output name=emailsprimary#              desc='If \"true\", indicates this email address is the person&apos;s primary one.'/>")
				.qB("<output name=objecttype                  desc='Type of person within Google+. '/>")
				.qB("<output name=etag                        desc='ETag of this response for caching purposes.'/>")
				.qB("</rsb:info>")
				.jq();

			return info;
		}		
	}
}
