using System;
using System.Web;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Summary description for AlarmHttpHandler
/// </summary>
public class AlarmHttpHandler : IHttpHandler
{

    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext aContext)
    {
        System.Web.HttpResponse aResponse = aContext.Response;
        aResponse.ContentType = "application/rss+xml";

        try
        {
            // The feed is fetched from a local alarm service on every request, so each request
            // waits on that service and any failure falls through to the error document below.
            using (XmlReader aReader = XmlReader.Create("http://localhost:8000/IWebAlarmService/GetActiveAlarms"))
            {
                XDocument aFeedDocument = XDocument.Load(aReader);
                aResponse.Write(aFeedDocument.ToString());
            }
        }
        catch (Exception aException)
        {
            // The rss reader expects a document, even if we have an error.  
            // so we will return a document that holds the error in an Exception element
            XDocument aErrorDocument = new XDocument();
            aErrorDocument.Add
                (
                    new XElement("Exception") { Value = string.Format("Error occured connecting to the alarm feed:  {0}" , aException)}                     
                );

            // The error document is still sent with the RSS content type set above, so readers
            // receive a single Exception root element instead of a feed.
            aResponse.Write(aErrorDocument.ToString());

        }
    }

}
