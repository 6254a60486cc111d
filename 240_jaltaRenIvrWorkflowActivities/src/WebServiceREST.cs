/*
 * Calls a REST web service with an HTTP GET and turns the returned XML into an ExecutionResult.
 * LoadXml builds the query string from the process and its input values, sends the request with
 * the process's user name and password, and returns the response body as an XElement. FindResults
 * takes that element, finds the configured node, and gathers name/value outputs from it. LoadXml
 * logs any failure and throws it again. FindResults instead stores its exceptions in the result,
 * and these make ReturnCode Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Microsoft.Http;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class WebServiceREST
    {
            public WebServiceREST() { }
        public XElement LoadXml(ExecuteProcessWebService process, Dictionary<ExecutionInputParameter, object> inputParameters)
        {
            try
            {
                using (HttpClient xmlCient = new HttpClient(process.WebServiceURI))
                {
                xmlCient.TransportSettings.Credentials = new NetworkCredential(process.Username, process.Password);
                HttpResponseMessage wbRec = null;
                wbRec = xmlCient.Get(ExecuteProcessWebService.FormatInputParametersToQueryString(process, inputParameters));
                using (wbRec)
                {
                // A response without a success status throws here, and the catch logs and rethrows
                // it.
                wbRec.EnsureStatusIsSuccessful();
                // Buffers the body before it is read as XML.
                wbRec.Content.LoadIntoBuffer();
                return wbRec.Content.ReadAsXElement();
                }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, e.Message);
                throw e;
            }
        }

        public ExecutionResult FindResults(ExecuteProcessWebService process, XElement XMLResult)
        {
            List<ExecutionOutput> localValue = new List<ExecutionOutput>();
            List<Exception> localException = new List<Exception>();
            try
            {
            // Derives the element name to search for. For example, "<Location id=\"1\">" loses its
            // "<" and is cut at the first space, giving "Location". When XmlSelectedNode is null,
            // the name is taken from the start of the whole response text instead.
            string xmlSelectedNode = (process.XmlSelectedNode == null) ? XMLResult.ToString().Replace("<", "") : process.XmlSelectedNode.Replace("<", "");

            int index = xmlSelectedNode.IndexOf(" ");
            // An index of 0, from a leading space, leaves the text uncut.
            if (index > 0)
            {
                xmlSelectedNode = xmlSelectedNode.Substring(0, xmlSelectedNode.IndexOf(" "));
            }

            // get the element out of the XML
            IEnumerable<XElement> xmlNode = XMLResult.Descendants(xmlSelectedNode);



            // Attributes of every matched element are kept only when that element's parent is
            // named XmlSelectedNodeParentName. Each one becomes an output named after the element,
            // with the attribute's value.
            foreach (var item in xmlNode.Attributes())
            {
                if (process.XmlSelectedNodeParentName == item.Parent.Parent.Name.LocalName)
                {
                    localValue.Add(new ExecutionOutput(item.Parent.Name.LocalName, item.Value));
                }
            }

            if (xmlNode.Nodes().Any())
            {
                foreach (XElement item in xmlNode.Nodes())
                {
                    // A child with attributes gives one output per attribute, and its text is
                    // skipped. A child without attributes gives a single output holding its text.
                    if (item.HasAttributes)
                    {
                        foreach (var att in item.Attributes())
                        {

                            localValue.Add(new ExecutionOutput(item.Name.LocalName, att.Value));
                        }
                        continue;
                    }
                    localValue.Add(new ExecutionOutput(item.Name.LocalName, item.Value));
                }
            }
            }
            catch (Exception ex)
            {
                // Outputs gathered before the failure stay in the result next to the exception.
                localException.Add(ex);
                Logger.Log(Level.Error, ex.Message);
            }
            // ReturnCode is worked out each time it is read: Error if any exception was recorded,
            // otherwise Complete.
            return new ExecutionResult(process, new List<ExecutionOutput>(localValue), new List<Exception>(localException), (ExecutionResult res) => { return res.HasErrors ? eActivityReturns.Error : eActivityReturns.Complete; });
        }
    }
}
