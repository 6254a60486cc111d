/*
 * Fetches SharePoint taxonomy data through the taxonomyclientservice.asmx SOAP endpoint under
 * siteurl and writes the returned nodes out as result values. Execute builds the endpoint address,
 * uses the termid test in IsTermSetQuery to choose a GetTermSets or a GetChildTermsInTerm body,
 * and sends that body through SoapRequest. The response is parsed once so the inner result strings
 * can be pulled out by XPath, and each of those is parsed again as its own XML document whose
 * selected nodes WriteNodes passes to inputs.tm. GetDescription only declares the inputs and
 * outputs and takes no part in that flow.
 */
using System;

namespace SharePointOperations {

	using WN = System.String; 

	/// <summary>
	/// Has no fields: every value Execute uses comes from the RequestContext passed in, so one
	/// instance can serve repeated calls.
	/// </summary>
	internal class GetTermSetsOperation : IOperation {
		/// <summary>
		/// The defaults listed here (lcid 1033, datetime, version 1) are declarations only; Execute
		/// adds no fallback values of its own.
		/// </summary>
		public WN GetDescription() {
			return "<rsb:info desc='Get Term sets from a specified term.'>" +
				ResourceStrings.bG(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + ResourceStrings.W + ResourceStrings.m +
				"<input name=termsetid              desc='The termSetId of the specified term.' required='true'/>" +
				"<input name=termstoreid            desc='TermStore IDs that TermSets belong to.' required='true'/>" +
				"<input name=termid                 desc='Term ID in this termSet, this input is required if you want to get child terms in a specified term.'/>" +
				"<input name=lcid                   desc='Locale ID.' default='1033'/>" +
				"<input name=datetime               desc='The last edit time of TermSets stored on the client (Format:YYYY-MM-DDThh:mm:ss).' default='1900-01-01T00:00:00'/>" +
				"<input name=version                desc='The version of the server that each TermSet was downloaded from (always 1 unless the client doesn't have the TermSet, then it is 0).' default='1'/>" +
				"<output name=id                    desc='Identifier of term.' />" +
				"<output name=description           desc='Term set description.' />" +
				"<output name=nameinrequestedlang   desc='Term set name in the language requested by the client.' />" +
				"<output name=isopen                desc='Boolean describing if the term set is open.' />" +
				"<output name=deprecated            desc='Boolean describing if the term is deprecated.' />" +
				"<output name=internalid            desc='Internal identifier for term.' />" +
				"<output name=termsetcontact        desc='Term set contact.' />" +
				"<output name=containerdesc         desc='Container node for description.' />" +
				"<output name=singletermlabeldesc   desc='This fully describes a single term label.' />" +
				"<output name=isdefaultlabel        desc='Boolean describing if the term label is the default term label.' />" +
				"<output name=termlabelvalue        desc='Term label value. ' />" +
				"<output name=belongsto             desc='This item describes a term set to which a term belongs.' />" +
				"<output name=istaggingavailable    desc='Boolean describing if the term set is available for tagging.' />" +
				"<output name=termsetid             desc='Identifier of term set.' />" +
				"<output name=pertainingtoterm      desc='Identifier of term that this term set information is pertaining to.' />" +
				"<output name=termpath              desc='Term path of term with term labels.' />" +
				"<output name=termpathoftermwithIds desc='Term path of term with identifiers.' />" +
				"<output name=childterms            desc='A string value that indicates a custom sort order for the child terms of the term identified by pertainingToTerm.' />" +
				"<output name=haschildterms         desc='Be true if the term has child terms.' />" +
				"<output name=wssidlist             desc='List of WssIds.' />" +
				"</rsb:info>";
		}

		public void Execute(RequestContext inputs) {
			WN siteurl = inputs.te("siteurl");
			// A trailing slash is ensured before the service path is appended, so 'sites/a' and
			// 'sites/a/' both become 'sites/a/_vti_bin/taxonomyclientservice.asmx' with a single
			// separator.
			if (!siteurl.EndsWith("/")) {
				siteurl += '/';
			}
			siteurl += "_vti_bin/taxonomyclientservice.asmx";

			WN termSetId = inputs.te("termSetId");
			// termStoreId is later passed as the sspId argument of whichever request builder runs.
			WN termStoreId = inputs.te("termStoreId");
			WN lCID = inputs.te("lcid");
			WN dateTime = inputs.te("dateTime");
			WN version = inputs.te("version");
			WN termID = inputs.te("termid");
			// siteurl is passed to wt.Id and the SOAP 1.2 media type string to wt.@do, matching
			// the soap12 envelope both builders produce.
			SoapRequest wt = new SoapRequest(inputs);
			wt.Id(siteurl);
			wt.@do("application/soap+xml");
			// The body sent here and the response path read further down both depend on the same
			// IsTermSetQuery result, so they stay paired: a GetTermSets body is read back under
			// GetTermSetsResponse, a GetChildTermsInTerm body under GetChildTermsInTermResponse.
			if (IsTermSetQuery(inputs)) {
				wt.Ia(BuildTermSetsRequest(termStoreId, termSetId, lCID, dateTime, version));
			} else {
				wt.Ia(BuildChildTermsRequest(termStoreId, termSetId, lCID, termID));
			}

			// Any exception from wt.bv() is rethrown as an ActionException; CommonHelper.IQ on
			// wt.Iy() decides whether it wraps the caught exception or the value of wt.Iy()
			// instead.
			try {
				wt.bv();
			}
			catch (System.Exception ex) {
				if (CommonHelper.IQ(wt.Iy()))
				{
					throw new ActionException(ex);
				}
				else
				{
					throw new ActionException(wt.Iy());
				}
			}
			// The same IQ test on wt.Iy() after a call that did not throw ends Execute before any
			// value is written.
			if (CommonHelper.IQ(wt.Iy())) {
				// no results
				return;
			}

			// The outer response is parsed only so the inner result strings can be extracted; each
			// extracted string for which CommonHelper.IQ is false is parsed again as a separate
			// document that replaces tmp.
			XmlResultDocument tmp = new XmlResultDocument(inputs, wt.Iy());
			if (IsTermSetQuery(inputs)) {
				// A GetTermSets response carries two separate payloads, the term sets and the
				// server time stamps; each is handled on its own, so either, both or neither may
				// produce values, term set nodes coming first.
				WN a = CommonHelper.In(tmp.dX("/soap:Envelope/soap:Body/GetTermSetsResponse/GetTermSetsResult"));
				WN tmpTime = CommonHelper.In(tmp.dX("/soap:Envelope/soap:Body/GetTermSetsResponse/serverTermSetTimeStampXml"));
				if (!CommonHelper.IQ(a)) {
					tmp = new XmlResultDocument(inputs, a);
					tmp.dG("DefaultOutputAll=true");
					ObjectList Col = tmp.dn("/Container/TermStore/T");
					WriteNodes(inputs, Col);
				}
				if (!CommonHelper.IQ(tmpTime))
				{
					tmp = new XmlResultDocument(inputs, tmpTime);
					tmp.dG("DefaultOutputAll=true");
					// Time stamp payloads are selected at /Container/Node rather than
					// /Container/TermStore/T but go through the same WriteNodes mapping.
					ObjectList Col = tmp.dn("/Container/Node");
					WriteNodes(inputs, Col);
				}
			} else {
				// The child terms payload is selected from a TermStore root, with no Container
				// level above it.
				WN a = CommonHelper.In(tmp.dX("/soap:Envelope/soap:Body/GetChildTermsInTermResponse/GetChildTermsInTermResult"));
				if (!CommonHelper.IQ(a)) {
					tmp = new XmlResultDocument(inputs, a);
					tmp.dG("DefaultOutputAll=true");
					ObjectList Col = tmp.dn("/TermStore/T");
					WriteNodes(inputs, Col);
				}
			}
		}

		/// <summary>
		/// Whether term sets are requested rather than the child terms of a term.
		/// </summary>
		private bool IsTermSetQuery(RequestContext inputs) {
			// Execute calls this twice, before sending and after receiving, so it must keep
			// testing only termid for the request and response branches to agree.
			return 
				CommonHelper.IQ(inputs.te("termid"));
		}

		/// <summary>
		/// Builds a SOAP 1.2 GetTermSets envelope. Every parameter element (sharedServiceIds,
		/// termSetIds, lcid, clientTimeStamps, clientVersions) is written even when CommonHelper.IQ
		/// is true for its value, leaving it empty; otherwise the wrapped markup goes through
		/// CommonHelper.IJ, except lcid, which is inserted as is.
		/// </summary>
		private WN BuildTermSetsRequest(WN sspId, WN termSetId, WN lCID, WN clientTimeStamp, WN clientVersion) {
			XmlBuilder _sb = new XmlBuilder();
			_sb.bs(@"<?xml version=""1.0"" encoding=""utf-8""?>");
			_sb.bs(@"<soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">");
			_sb.bs(@"<soap12:Body>");
			_sb.bs(@"<GetTermSets xmlns=""http://schemas.microsoft.com/sharepoint/taxonomy/soap/"">");

			_sb.bs(@"<sharedServiceIds>");
			if (!CommonHelper.IQ(sspId)) {
				_sb.bs(CommonHelper.IJ(@"<sspIds><sspId>" + sspId + @"</sspId></sspIds>"));
			}
			_sb.bs(@"</sharedServiceIds>");

			_sb.bs(@"<termSetIds>");
			if (!CommonHelper.IQ(termSetId)) {
				_sb.bs(CommonHelper.IJ(@"<termSetIds><termSetId>" + termSetId + @"</termSetId></termSetIds>"));
			}
			_sb.bs(@"</termSetIds>");

			_sb.bs(@"<lcid>");
			if (!CommonHelper.IQ(lCID)) {
				_sb.bs(@"" + lCID + @"");
			}
			_sb.bs(@"</lcid>");

			_sb.bs(@"<clientTimeStamps>");
			if (!CommonHelper.IQ(clientTimeStamp)) {
				_sb.bs(CommonHelper.IJ(@"<dateTimes><dateTime>" + clientTimeStamp + @"</dateTime></dateTimes>"));
			}
			_sb.bs(@"</clientTimeStamps>");

			_sb.bs(@"<clientVersions>");
			if (!CommonHelper.IQ(clientVersion)) {
				_sb.bs(CommonHelper.IJ(@"<versions><version>" + clientVersion + @"</version></versions>"));
			}
			_sb.bs(@"</clientVersions>");

			_sb.bs(@"</GetTermSets></soap12:Body></soap12:Envelope>");
			WN soapreq = _sb.bK();
			return soapreq;
		}

		/// <summary>
		/// Builds a SOAP 1.2 GetChildTermsInTerm envelope; unlike BuildTermSetsRequest, termSetId,
		/// lcid and termID are placed directly between their tags with no CommonHelper.IJ step, and
		/// each tag pair is still written when its value is skipped.
		/// </summary>
		private WN BuildChildTermsRequest(WN sspId, WN termSetId, WN lCID, WN termID) {
			XmlBuilder _sb = new XmlBuilder();
			_sb.bs(@"<?xml version=""1.0"" encoding=""utf-8""?>");
			_sb.bs(@"<soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">");
			_sb.bs(@"<soap12:Body>");
			_sb.bs(@"<GetChildTermsInTerm xmlns=""http://schemas.microsoft.com/sharepoint/taxonomy/soap/"">");
			_sb.bs(@"");
			if (!CommonHelper.IQ(sspId)) {
				_sb.bs(@"" + sspId + @"");
			}
			_sb.bs(@"");

			_sb.bs(@"<termSetId>");
			if (!CommonHelper.IQ(termSetId)) {
				_sb.bs(@"" + termSetId + @"");
			}
			_sb.bs(@"</termSetId>");

			_sb.bs(@"<lcid>");
			if (!CommonHelper.IQ(lCID)) {
				_sb.bs(@"" + lCID + @"");
			}
			_sb.bs(@"</lcid>");

			_sb.bs(@"<termId>");
			// termID is the same termid input that IsTermSetQuery tested to choose this builder.
			if (!CommonHelper.IQ(termID)) {
				_sb.bs(@"" + termID + @"");
			}
			_sb.bs(@"</termId>");

			_sb.bs(@"</GetChildTermsInTerm></soap12:Body></soap12:Envelope>");
			WN soapreq = _sb.bK();
			return soapreq;
		}

		/// <summary>
		/// Writes the values of each node as an output item.
		/// </summary>
		private void WriteNodes(RequestContext inputs, ObjectList Col) {
			// Each element of Col is cast to CounterDictionary, so the list must hold only such
			// objects; the three XPath selections in Execute are the only callers.
			for (int _x = 0; _x < Col.be(); _x++) {
				CounterDictionary node = (CounterDictionary)Col.bn(_x);
				MapEnumerator dict = node.bW();

				// Every key of a node is written out: the key text is checked with StringSlicer.bF
				// against the listed names in order, the first match writes under that lowercase
				// literal, and any other key falls through to the last branch under its own text.
				// Values are always written as namer.ToString().
				while (dict.bX()) {
					object name = dict.be();
					WN value = name.ToString();
					object namer = node.bs(name);
					if (StringSlicer.bF(value, "id")) {
						inputs.tm("id", namer.ToString());
					} else if (StringSlicer.bF(value, "description")) {
						inputs.tm("description", namer.ToString());
					} else if (StringSlicer.bF(value, "nameinrequestedlang")) {
						inputs.tm("nameinrequestedlang", namer.ToString());
					} else if (StringSlicer.bF(value, "isopen")) {
						inputs.tm("isopen", namer.ToString());
					} else if (StringSlicer.bF(value, "istaggingavailable")) {
						inputs.tm("istaggingavailable", namer.ToString());
					} else if (StringSlicer.bF(value, "deprecated")) {
						inputs.tm("deprecated", namer.ToString());
					} else if (StringSlicer.bF(value, "internalid")) {
						inputs.tm("internalid", namer.ToString());
					} else if (StringSlicer.bF(value, "termsetcontact")) {
						inputs.tm("termsetcontact", namer.ToString());
					} else if (StringSlicer.bF(value, "wssidlist")) {
						inputs.tm("wssidlist", namer.ToString());
					} else if (StringSlicer.bF(value, "containerdesc")) {
						inputs.tm("containerdesc", namer.ToString());
					} else if (StringSlicer.bF(value, "singletermlabeldesc")) {
						inputs.tm("singletermlabeldesc", namer.ToString());
					} else if (StringSlicer.bF(value, "isdefaultlabel")) {
						inputs.tm("isdefaultlabel", namer.ToString());
					} else if (StringSlicer.bF(value, "termlabelvalue")) {
						inputs.tm("termlabelvalue", namer.ToString());
					} else if (StringSlicer.bF(value, "belongsto")) {
						inputs.tm("belongsto", namer.ToString());
					} else if (StringSlicer.bF(value, "nameinrequestedlang")) {
						inputs.tm("nameinrequestedlang", namer.ToString());
					} else if (StringSlicer.bF(value, "istaggingavailable")) {
						inputs.tm("istaggingavailable", namer.ToString());
					} else if (StringSlicer.bF(value, "termsetid")) {
						inputs.tm("termsetid", namer.ToString());
					} else if (StringSlicer.bF(value, "pertainingtoterm")) {
						inputs.tm("pertainingtoterm", namer.ToString());
					} else if (StringSlicer.bF(value, "termpath")) {
						inputs.tm("termpath", namer.ToString());
					} else if (StringSlicer.bF(value, "termpathoftermwithids")) {
						inputs.tm("termpathoftermwithids", namer.ToString());
					} else if (StringSlicer.bF(value, "childterms")) {
						inputs.tm("childterms", namer.ToString());
					} else if (StringSlicer.bF(value, "haschildterms")) {
						inputs.tm("haschildterms", namer.ToString());
					} else if (StringSlicer.bF(value, "termsetid")) {
						inputs.tm("termsetid", namer.ToString());
					} else {
						// Unlisted keys are kept rather than dropped, so a node can produce
						// outputs beyond those declared in GetDescription.
						inputs.tm(value, namer.ToString());
					}
				}
				// inputs.bQ() is called at most once per node, and only when node.bU() is not
				// zero.
				if (node.bU() != 0) {
					inputs.bQ();
				}
			}
		}
	}
}
