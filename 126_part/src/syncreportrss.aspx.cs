/*
 * Builds an RSS 2.0 feed of synchronization report files and streams it as UTF-8 XML directly into
 * the HTTP response. Page_Load lists the *.xml files in the configured sync directory and hands
 * them to getTrueReportList, which drops deleted entries and pending ones already finished. It
 * then writes one item per remaining file, with a colored status description. File names are read
 * as base.status.xml, and the middle segment picks the status. Any exception in either method is
 * logged and not rethrown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections.Generic;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

public partial class SyncReportRSS : Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            //ok let's generate an rss feed for the sync reports

            //clear everything
            Response.Clear();

            //create the response content as an xml
            Response.ContentType = "text/xml";

            //use an xmltextwriterwhere the output stream is the response stream
            XmlTextWriter writer = new XmlTextWriter(Response.OutputStream, System.Text.Encoding.UTF8);

            //start writing! first 
            writer.WriteStartDocument();

            writer.WriteStartElement("rss");
            writer.WriteAttributeString("version", "2.0");

            writer.WriteStartElement("channel");
            writer.WriteElementString("title", "Synchronization and Validation reports");
            // The channel link and every item link are built from the EnterpriseIPAddress setting
            // over plain http.
            writer.WriteElementString("link", "http://" + jaltaRen.BAL.Settings.Common.EnterpriseIPAddress + "/ZENVAFENWeb");

            writer.WriteElementString("description", "This is a list of all summaries for synchronization reports available to be viewed.");

            //write all the sync report summaries one by one. 
            //you'll need a link to a page that renders the sync report!

            //get the current syncreports.
            FileInfo[] syncreports = new DirectoryInfo(jaltaRen.BAL.Settings.Common.SyncDir).GetFiles("*.xml");


            //remove any pending rssfeeds that have complete or error details
            List<FileInfo> o = getTrueReportList(syncreports);

            // This tests the unfiltered array, not the filtered list o, so an empty directory
            // skips the loop entirely. A filtered list with no entries simply writes no items.
            if (syncreports.Length > 0)
            {

                foreach (FileInfo info in o)
                {
                    writer.WriteStartElement("item");
                    writer.WriteElementString("title", info.Name);

                    // Status comes from the second dot-separated segment, lowercased; for example
                    // "run42.complete.xml" gives "complete". The filter compares segments
                    // case-sensitively, so only exact lowercase statuses reach this point.
                    string status = info.Name.Split('.')[1].ToLower();



                    if (status.Equals("complete"))
                    {
                        //however, the description will change depending on the second element of the split
                        //so a sync report with the status: complete

                        writer.WriteElementString("description", "<div style=\"color:Green\"><b>[COMPLETED]</b> " +
                        "Synchronization and Validation report for: " + info.CreationTime + "</div>");

                        // Only the text after the last dot is cut off, so "run42.complete.xml" is
                        // linked as syncreport=run42.complete. Pending items get no link.
                        writer.WriteElementString("link", "http://" + jaltaRen.BAL.Settings.Common.EnterpriseIPAddress +
                            "/ZENVAFENWeb/webforms/tools/RenderSyncReport.aspx?syncreport=" + 
                            info.Name.Remove(info.Name.LastIndexOf('.')));

                    }
                    else if (status.Equals("failed"))
                    {
                        //with the status: failure
                        writer.WriteElementString("description", "<div style=\"color:Red\"><b>[FAILED]</b> " +
                        "Synchronization and Validation report for: " + info.CreationTime + "</div>");

                        writer.WriteElementString("link", "http://" + jaltaRen.BAL.Settings.Common.EnterpriseIPAddress +
                            "/ZENVAFENWeb/webforms/tools/RenderSyncReport.aspx?syncreport=" +
                            info.Name.Remove(info.Name.LastIndexOf('.')));
                    }
                    else if (status.Equals("pending"))
                    {
                        //with the pending status
                        writer.WriteElementString("description", "<div style=\"color:Blue\"><b>[PENDING]</b> " +
                        "Synchronization and Validation report for: " + info.CreationTime + "</div>");

                    }
                    else
                    {
                        writer.WriteElementString("description", "<div style=\"color:Black\"><b>[UNRECOGNIZED STATUS]</b> " +
                        "Synchronization and Validation report for: " + info.CreationTime + "</div>");
                    }


                    // Closes the item element opened for this file; every branch above writes only
                    // a description and, for finished reports, a link.
                    writer.WriteEndElement();
                }

            }

            writer.WriteEndElement();//end the rss channel element

            writer.WriteEndElement();//end the rss element

            //end the document
            writer.WriteEndDocument();

            // Flush pushes the writer's buffered XML into the response stream before Close
            // releases it.
            writer.Flush();
            writer.Close();


        }
        catch (Exception ex)
        {
            // Only the log receives the error. Nothing is written to the response here, so the
            // client sees whatever was output before the failure.
            Logger.Log(Level.Error, "error generating rss feed", "couldn't generate the rss feed: " + ex.ToString());
        }

    }


    /// <summary>
    /// Keeps only names with exactly three dot segments whose middle segment is "complete" or
    /// "failed". It also keeps "pending" names when no file with the same first segment is complete
    /// or failed. For example, a.pending.xml plus a.complete.xml keeps just a.complete.xml, while a
    /// lone b.pending.xml is kept. "deleted" and any other status are dropped. On an exception it
    /// logs and returns null.
    /// </summary>
    private List<FileInfo> getTrueReportList(FileInfo[] syncreports)
    {

        try
        {
            List<FileInfo> filteredList = new List<FileInfo>();

            foreach (FileInfo syncreport in syncreports)
            {
                string[] split = syncreport.Name.Split('.');
                if (split.Length == 3)
                {
                    if (!split[1].Equals("deleted"))
                    {
                        if (split[1].Equals("pending"))
                        {
                            bool containsComplete = false;

                            // This rescans the whole array for each pending file, so the cost
                            // grows with the square of the file count. Matching uses only the
                            // first segment, and the pending file itself never counts because its
                            // own status is "pending".
                            foreach (FileInfo fi in syncreports)
                            {
                                string[] newSplit = fi.Name.Split('.');
                                if (newSplit[0].Equals(split[0]))
                                {
                                    if (newSplit[1].Equals("complete") || newSplit[1].Equals("failed"))
                                    {
                                        containsComplete = true;
                                    }
                                }
                            }

                            if (!containsComplete)
                            {
                                filteredList.Add(syncreport);
                            }
                        }
                        else
                        {
                            if(split[1].Equals("complete") || split[1].Equals("failed"))
                            {
                                filteredList.Add(syncreport);
                            }
                        }
                    }
                }
            }

            return filteredList;
        }
        catch (Exception ex)
        {
            Logger.Log(Level.Error, "error getting true report list", "couldn't get the true report list!" + ex.ToString());
            return null;
        }
    }
}
