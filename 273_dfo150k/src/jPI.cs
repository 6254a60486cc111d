/*
 * Fetches XML through the inherited m and turns it into output items. K builds the type
 * description from jPG's shared fragments plus this tap's own inputs. M gets the XML text and sets
 * up a jDQ with prefix, vector-item, array, aggregate and delimited-list options. It then gathers
 * the element map and repeat elements and parses with jDQ.k. Finally it checks the mapped result
 * code or error message and throws bh when the response signals failure.
 */
using System;

namespace dfo150k {
	/// <summary>
	/// Pulls raw xml and allows you to specify outputs based on an xpath
	/// expression.
	/// </summary>
	class jPI : jPG, tj {
		/// <summary>The type description.</summary>
		public string K() {
			// The description is the info opening, then jPG's namespace, optional-input, OAuth,
			// uri and text fragments in that order, then this tap's own inputs and a wildcard
			// output.
			string ndocinfo = "<rsb:info desc='Get, put, or post a XML file using the specified URI.'> "
					+ jPG.K
					+ jPG.G
					+ jPG.R
					+ jPG.P
					+ jPG.L
					+ "<input name=user                     desc='The username used for authentication.' />"
					+ "<input name=password                 desc='The password used for authentication.' />"
					+ "<input name=authscheme               desc='The authorization method to use. Only relevant if user and password are provided.' values='BASIC,DIGEST,NONE,NTLM,NEGOTIATE' default='BASIC' />"
					+ "<input name=paramname#               desc='The name for each parameter to pass with the request.'/>"
					+ "<input name=paramvalue#              desc='The value for each parameter to pass with the request.'/>"
					+ "<input name=cookie:*                 desc='Any cookies that should be added to the request.' />"
					+ "<input name=method                   desc='The HTTP method to use.' values='GET, POST, PUT, DELETE, MERGE' default='GET'/>"
					+ "<input name=data                     desc='Data to include in the put or the post. To post a file use a file:// URI.' default='' />"
					+ "<input name=contenttype              desc='The content type of the post. Relevant only if data is specified.' default='' />"
					+ "<input name=repeatelement#           desc='The path to the element that you want to use as a row that is repeated in the document (for example, /rss/channel/item).' default='/' />"
					+ "<input name=subrepeatelement         desc='XPath of sub-repeat element.'/>"
					+ "<input name=indexparentnodes         desc='Multiple occurrences of the same element will be indexed if this is set to true.  If set to false, multiple occurrences will be combined into an array.' default='TRUE' values='TRUE, FALSE'/>"
					+ "<input name=getallrepeatelementtags  desc='Gets all elements under repeatelement regardless of whether or not they're specified in the elementmap or elementarraymap.' default='TRUE' values='TRUE, FALSE'/>"
					+ "<input name=elementmappath#          desc='The XPath to the subelement that you want to specify as columns within your chosen row. This can be relative to the item (for example, title) or absolute (for example, /rss/@version).'  default='' />"
					+ "<input name=elementmapname#          desc='The name of the chosen elementmappath. The elementmapname input can be used to give a name to the XPath chosen in elementmappath.'  default='' />"
					+ "<input name=elementarraymappath#     desc='The XPath to the element that you want to specify as an array.'/>"
					+ "<input name=elementarraymapname#     desc='The name of the chosen elementarraymappath.  The elementarraymapname input can be used to give a name to the XPath chosen in elementarraymappath.'/>"
					+ "<input name=aggregateformat          desc='The format to use with aggregate values.' values='json, xml' default='xml'/>"
					+ "<input name=aggregatepath#           desc='The XPath to the element that you want to return as an aggregate.'/>"
					+ "<input name=aggregatename#           desc='The name of the chosen aggregate.  The aggregatename input can be used to give a name to the aggregate XPath chosen in aggregatexpath.'/>"
					+ "<input name=delimitedpath#           desc='The XPath to the element that you want to return as a delimited list.'/>"
					+ "<input name=delimitedname#           desc='The name of the chosen delimited list.  The delimitedname input can be used to give a name to the delimited list XPath chosen in delimitedxpath.'/>"
					+ "<input name=fielddelimiter           desc='The field delimiter to use when creating a delimited list. default=','/>"
					+ "<input name=pushprefix               desc='The prefix to be prepended to each item attr that is pushed.'  default=''/>"
					+ "<input name=outputprefix             desc='Specifies whether the prefix should be output with each attr of an item pushed.' default='FALSE' values='TRUE, FALSE'/>"
					+ "<input name=resultcodexpath          desc='XPath of the result code element in the response.'/>"
					+ "<input name=resultsuccesscode        desc='Success code of the value located at 'resultcodexpath' that is used to verify and identify the request as being successful.'/>"
					+ "<input name=errormsgxpath            desc='XPath of the error message returned in the response.'/>"
					+ "<input name=usevectoritems           desc='Specifies whether to use vector items instead of hash items.'  default='FALSE' values='TRUE, FALSE'/>"
					+ "<output name='*'                     desc='The elements and the attributes found within each item element.' />"
					+ "</rsb:info>";
			return ndocinfo;
		}

		/// <summary>The tap engine's execution override.</summary>
		public void M(bD t) {
			// m returns the inline text or the HTTP response, and it throws before any parsing
			// when neither uri nor text is given.
			string txt = m(t);
			jDQ tmcd = new jDQ(t);
			// usevectoritems and outputprefix default to false, and pushprefix defaults to empty,
			// when those inputs are absent.
			tmcd.H(ch.m(t.Ih("usevectoritems"), false));
			tmcd.N(ch.G(t.Ih("pushprefix"), ""));
			tmcd.p(ch.m(t.Ih("outputprefix"), false));

			// inxx maps each element map xpath to its output name; the result code, success code
			// and error message inputs are added to it further down.
			RV inxx = new RV();
			// The element map path and name should be paired.
			if (t.IE("elementmappath") != t.IE("elementmapname")) {
				throw new bh("XMLGetOps", "You must specify an elementmappath for each elementmapname, and vice versa.");
			}
			for (int i = 0; i < t.Wv().WW("elementmappath"); i++) {
				inxx.H(t.In("elementmappath", i), t.In("elementmapname", i));
			}

			RV arrayMap = new RV();
			// The element map path and name should be paired.
			if (t.IE("elementarraymappath") != t.IE("elementarraymapname")) {
				throw new bh("XMLGetOps", "You must specify an elementarraymappath for each elementarraymapname, and vice versa.");
			}
			for (int i = 0; i < t.IE("elementarraymappath"); i++) {
				arrayMap.H(t.In("elementarraymappath", i), t.In("elementarraymapname", i));
			}
			// The array, aggregate and delimited maps go to jDQ through setters, while inxx is
			// passed directly to k.
			tmcd.R(arrayMap);

			RV aggregateMap = new RV();
			// The element map path and name should be paired.
			if (t.IE("aggregatepath") != t.IE("aggregatename")) {
				throw new bh("XMLGetOps", "You must specify an aggregatepath for each aggregatename, and vice versa.");
			}
			for (int i = 0; i < t.IE("aggregatepath"); i++) {
				aggregateMap.H(t.In("aggregatepath", i), t.In("aggregatename", i));
			}
			tmcd.L(aggregateMap);
			// aggregateformat falls back to jDQ.bgg, and fielddelimiter falls back to a comma.
			tmcd.B(ch.G(t.Ih("aggregateformat"), jDQ.bgg));

			RV delimtedListMap = new RV();
			// The element map path and name should be paired.
			if (t.IE("delimitedpath") != t.IE("delimitedname")) {
				throw new bh("XMLGetOps", "You must specify an delimitedpath for each delimitedname, and vice versa.");
			}
			for (int i = 0; i < t.IE("delimitedpath"); i++) {
				delimtedListMap.H(t.In("delimitedpath", i), t.In("delimitedname", i));
			}
			tmcd.C(delimtedListMap);
			tmcd.y(ch.G(t.Ih("fielddelimiter"), ","));

			// Each of these three inputs is added to inxx only when non-empty, with a fixed output
			// name, so it can be found under that name in the parsed result.
			if (!ch.fq(t.Ih("resultcodexpath"))) {
				inxx.H(t.Ih("resultcodexpath"), "resultcodexpath");
			}
			if (!ch.fq(t.Ih("resultsuccesscode"))) {
				inxx.H(t.Ih("resultsuccesscode"), "resultsuccesscode");
			}
			if (!ch.fq(t.Ih("errormsgxpath"))) {
				inxx.H(t.Ih("errormsgxpath"), "errormsgxpath");
			}

			// repeat keeps the repeatelement inputs in input order.
			Rw<string> repeat = new Rw<string>();
			for (int i = 0; i < t.Wv().WW("repeatelement"); i++) {
				repeat.Add(t.In("repeatelement", i));
			}

			// indexparentnodes and getallrepeatelementtags default to true when the inputs are
			// absent.
			tmcd.U(ch.m(t.Ih("indexparentnodes"), true));

			if (!ch.fq(t.Ih("subrepeatelement"))) {
				tmcd.V(t.Ih("subrepeatelement"));
			}
			// k is called after every setter above and receives the text, the element map, the
			// repeat list and the getallrepeatelementtags flag. m then returns each output name
			// with its list of values.
			tmcd.k(txt, inxx, repeat, ch.m(t.Ih("getallrepeatelementtags"), true));
			RN<string, Rh<string>> outxx = tmcd.m();

			// A result code output takes priority: its first value is compared with
			// resultsuccesscode ignoring case, so OK matches ok, and a mismatch throws bh. Without
			// a result code, any errormsgxpath output counts as a failure and throws bh.
			if (outxx.ContainsKey("resultcodexpath")) {
				if (!(outxx.H("resultcodexpath").i(0).ToLower().Equals(t.Ih("resultsuccesscode").ToLower()))) {
					throw new bh("XMLGetOps", outxx.H("").i(0));
				}
			} else if (outxx.ContainsKey("errormsgxpath")) {
				throw new bh("XMLGetOps", outxx.H("").i(0));
			}
		}
	}
}
