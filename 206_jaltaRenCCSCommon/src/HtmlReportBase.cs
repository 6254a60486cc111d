/*
 * Builds an HTML report as an XmlDocument and writes it to a file under the user's Personal
 * folder. The base constructor creates the page skeleton: a head with the title and an inline
 * stylesheet, and a body holding one bordered table. That table's first row shows the report title
 * inside a "topOfReport" anchor. Derived reports add ReportSection objects to m_reportSections.
 * WriteReport then turns each section that has data into table rows, appends them in list order
 * and saves the document. ShowReport rebuilds the same path and opens the file, so the file must
 * already have been written by WriteReport.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;

namespace jaltaRen.CCS.Common
{
    /// <summary>
    /// Derived classes supply ReportTitle and ReportFileName and must fill m_reportSections before
    /// WriteReport is called, since WriteReport only reads that list.
    /// </summary>
    public abstract class HTMLReportBase
    {
        #region Members

        /// <summary>
        /// The whole page; any node appended into it must be created by this same XmlDocument,
        /// which is why each section is handed the document in its constructor.
        /// </summary>
        protected XmlDocument m_reportDocument;
        /// <summary>
        /// The body table that WriteReport appends section rows to, below the title row set up in
        /// the constructor.
        /// </summary>
        protected XmlElement m_documentTable;
        /// <summary>
        /// Sections in display order; a section whose HasData is false is skipped entirely, its
        /// header included.
        /// </summary>
        protected List<ReportSection> m_reportSections;

        #endregion

        /// <summary>
        /// Renders one block of the report; subclasses build their content with the Create helpers,
        /// which all use Document so the resulting nodes can be inserted into the report.
        /// </summary>
        protected abstract class ReportSection
        {
            private XmlDocument m_xmlDocument;

            public abstract bool HasData { get; }

            protected abstract XmlElement GetSectionContent();

            protected ReportSection(XmlDocument xmlDocument)
            {
                m_xmlDocument = xmlDocument;
            }

            protected XmlDocument Document
            {
                get
                {
                    return m_xmlDocument;
                }
            }

            /// <summary>
            /// Wraps the content in a single tr/td pair so it can be appended directly as one row
            /// of the body table.
            /// </summary>
            public XmlElement GetSectionNode()
            {
                XmlElement tableRow = CreateNewTableRow();
                // AppendChild returns the node it appended, so the cast yields the new td itself.
                XmlElement tableColumn = tableRow.AppendChild(CreateNewTableColumn()) as XmlElement;
                tableColumn.AppendChild(GetSectionContent());
                return tableRow;
            }

            #region Protected Methods
            /// <summary>
            /// Creates an in-page target; a link whose href is "#" followed by anchorName jumps
            /// here.
            /// </summary>
            protected XmlElement CreateNewAnchor(string anchorName, string anchorDisplayName)
            {
                XmlElement anchorNode = Document.CreateElement("a");
                anchorNode.SetAttribute("name", anchorName);
                anchorNode.InnerText = anchorDisplayName;
                return anchorNode;
            }

            protected XmlElement CreateNewLink(string linkTarget, string linkDisplayName)
            {
                XmlElement linkNode = Document.CreateElement("a");
                linkNode.SetAttribute("href", linkTarget);
                linkNode.InnerText = linkDisplayName;
                return linkNode;
            }

            protected XmlElement CreateNewTable()
            {
                XmlElement tableNode = Document.CreateElement("table");
                return tableNode;
            }

            protected XmlElement CreateNewTableRow()
            {
                XmlElement tableRowNode = Document.CreateElement("tr");
                return tableRowNode;
            }

            protected XmlElement CreateNewTableColumn()
            {
                XmlElement tableColumnNode = Document.CreateElement("td");
                return tableColumnNode;
            }

            protected XmlElement CreateNewUnorderedList()
            {
                XmlElement unorderedListNode = Document.CreateElement("ul");
                return unorderedListNode;
            }

            protected XmlElement CreateNewListItem(string listItemText)
            {
                XmlElement listItemNode = Document.CreateElement("li");
                listItemNode.InnerText = listItemText;
                return listItemNode;
            }

            protected XmlElement CreateNewParagraph(string paragraphText)
            {
                XmlElement paragraphNode = Document.CreateElement("p");
                paragraphNode.InnerText = paragraphText;
                return paragraphNode;
            }

            protected XmlElement CreateNewBreak()
            {
                XmlElement breakNode = Document.CreateElement("br");
                return breakNode;
            }
            #endregion
        }

        #region Protected Inner Classes

        /// <summary>
        /// Adds a title bar row above the section's content and a link that points at that title.
        /// </summary>
        protected abstract class ReportSectionWithHeader : ReportSection
        {
            public abstract string SectionTitle { get; }
            public abstract string SectionAnchor { get; }

            protected ReportSectionWithHeader(XmlDocument xmlDocument)
                : base(xmlDocument) { }

            /// <summary>
            /// Builds one row holding a full-width, borderless nested table: the left cell shows
            /// SectionTitle inside an anchor named SectionAnchor, and the right cell is a fixed
            /// 150px right-aligned "Back to top" link.
            /// </summary>
            public XmlElement GetSectionHeaderNode()
            {
                XmlElement tableRow = CreateNewTableRow();
                XmlElement tableColumn = tableRow.AppendChild(CreateNewTableColumn()) as XmlElement;
                XmlElement tableTitle = tableColumn.AppendChild(CreateNewTable()) as XmlElement;
                tableTitle.SetAttribute("width", "100%");
                tableTitle.SetAttribute("border", "0");
                tableTitle.SetAttribute("bordercolor", "#B0C4DE");
                tableTitle.SetAttribute("cellpadding", "0");
                tableTitle.SetAttribute("cellspacing", "0");
                XmlElement innerTableRow = tableTitle.AppendChild(CreateNewTableRow()) as XmlElement;
                XmlElement innerTableColumn = innerTableRow.AppendChild(CreateNewTableColumn()) as XmlElement;
                innerTableColumn.SetAttribute("class", "SectionTitleText");
                innerTableColumn.AppendChild(CreateNewAnchor(SectionAnchor, SectionTitle));
                XmlElement innerTableColumn2 = innerTableRow.AppendChild(CreateNewTableColumn()) as XmlElement;
                innerTableColumn2.SetAttribute("class", "SectionTitleTextBackToTop");
                innerTableColumn2.SetAttribute("width", "150px");
                innerTableColumn2.SetAttribute("align", "right");
                // This target matches the anchor name set on the report title in the constructor.
                innerTableColumn2.AppendChild(CreateNewLink("#topOfReport", "Back to top"));
                return tableRow;
            }

            public XmlElement GetSectionLinkNode()
            {
                // With a SectionAnchor of "errors" this yields href "#errors", which points at the
                // anchor created in GetSectionHeaderNode.
                return CreateNewLink(string.Format("#{0}", SectionAnchor), SectionTitle);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The title comes from the derived ReportTitle property, read while this base constructor
        /// runs, and is used both for the page title and for the top anchor.
        /// </summary>
        protected HTMLReportBase()
        {
            #region Set up the report document
            m_reportDocument = new XmlDocument();

            // html
            XmlElement rootNode = m_reportDocument.AppendChild(m_reportDocument.CreateElement("html")) as XmlElement;

            // head
            XmlElement headNode = rootNode.AppendChild(m_reportDocument.CreateElement("head")) as XmlElement;
            XmlElement titleNode = headNode.AppendChild(m_reportDocument.CreateElement("title")) as XmlElement;
            titleNode.InnerText = this.ReportTitle;
            XmlElement styleNode = headNode.AppendChild(m_reportDocument.CreateElement("style")) as XmlElement;

            // stylesheet
            StringBuilder stylesheet = new StringBuilder();
            stylesheet.Append("BODY { margin: 0; font-family: Arial,sans-serif; font-size: 10pt; color: #000000; text-decoration: none; background-color:#ffffff }").Append(Environment.NewLine);
            stylesheet.Append("TABLE {\tfont-family: Arial,sans-serif; font-size: 10pt }").Append(Environment.NewLine);
            stylesheet.Append("H1 { font-weight:bolder; font-size:10pt;  color:Cyan ; font-family:serif, Times }").Append(Environment.NewLine);
            stylesheet.Append("H2 { font-weight:bold; font-size:16pt;  color:Navy ; font-family:serif, Times }").Append(Environment.NewLine);
            stylesheet.Append("H3 { font-weight:normal; font-size:8pt; font-family:serif, Times }").Append(Environment.NewLine);
            stylesheet.Append("H4 { font-weight:bold; font-size:12pt; font-family:serif, Times; color:Navy }").Append(Environment.NewLine);
            stylesheet.Append("F1 { font-weight:normal; font-size:8pt; font-family:serif, Times }").Append(Environment.NewLine).Append(Environment.NewLine);
            stylesheet.Append(".HeaderText { font-family: Arial, Helvetica, sans-serif; background-color: #B0C4DE; font-size: 24px; color: #000000; font-weight: bold; text-align: center }").Append(Environment.NewLine);
            stylesheet.Append(".SummaryText { font-family:  Arial, Helvetica, sans-serif; font-size: 16px; color: #000000; text-decoration: none }").Append(Environment.NewLine);
            stylesheet.Append(".SectionTitleText { font-family: Arial, Helvetica, sans-serif; background-color: #B0C4DE; font-size: 16px; color: #000000; font-weight: bold }").Append(Environment.NewLine);
            stylesheet.Append(".SectionTitleTextBackToTop { font-family: Arial, Helvetica, sans-serif; background-color: #B0C4DE; font-size: 12px; color: #000000; font-weight: bold }").Append(Environment.NewLine);
            styleNode.InnerText = stylesheet.ToString();

            // body
            XmlElement bodyNode = rootNode.AppendChild(m_reportDocument.CreateElement("body")) as XmlElement;
            // This table is the only element added to the body, so all later content goes into it
            // as rows.
            m_documentTable = bodyNode.AppendChild(m_reportDocument.CreateElement("table")) as XmlElement;
            m_documentTable.SetAttribute("border", "1");
            m_documentTable.SetAttribute("bordercolor", "#B0C4DE");
            m_documentTable.SetAttribute("cellpadding", "0");
            m_documentTable.SetAttribute("cellspacing", "0");

            // document title table row
            XmlElement documentTitleRowNode = m_documentTable.AppendChild(m_reportDocument.CreateElement("tr")) as XmlElement;
            // The HeaderText class gives the title row the centred 24px bold style defined in the
            // stylesheet above.
            documentTitleRowNode.SetAttribute("class", "HeaderText");

            // document title table column
            XmlElement documentTitleColumnNode = documentTitleRowNode.AppendChild(m_reportDocument.CreateElement("td")) as XmlElement;
            XmlElement topOfReportAnchorNode = documentTitleColumnNode.AppendChild(m_reportDocument.CreateElement("a")) as XmlElement;
            topOfReportAnchorNode.SetAttribute("name", "topOfReport");
            topOfReportAnchorNode.InnerText = this.ReportTitle;
            #endregion

            #region Set up the report sections
            m_reportSections = new List<ReportSection>();
            #endregion
        }
        #endregion

        public abstract string ReportTitle { get; }
        public abstract string ReportFileName { get; }


        /// <summary>
        /// Section rows are appended to the document built in the constructor, so each call adds
        /// them again after any rows added earlier.
        /// </summary>
        public void WriteReport()
        {

            // write out report
            foreach (ReportSection reportSection in m_reportSections)
            {
                // if the report section has data
                if (reportSection.HasData)
                {
                    // if the report section type has a header
                    if (reportSection is ReportSectionWithHeader)
                    {
                        // Get the section header and add it to the Document Table
                        m_documentTable.AppendChild(
                            (reportSection as ReportSectionWithHeader).GetSectionHeaderNode());
                    }

                    // Add the section node to the Document Table
                    m_documentTable.AppendChild(reportSection.GetSectionNode());
                }
            }

            // setup report file path
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // A separator is appended only when it is missing, so "C:\Docs" and "C:\Docs\" both
            // end up with exactly one backslash before the folder name.
            if (!folderPath.EndsWith(@"\"))
            {
                folderPath += @"\";
            }

            // The ZENVAFENLogs folder is not created here, so writing fails if it does not exist.
            folderPath += string.Format(@"ZENVAFENLogs\{0}.html", this.ReportFileName);
            
            // write report to file
            XmlWriter xmlWriter = XmlWriter.Create(folderPath);
            // Serializes the document as XML, so empty elements such as br are written in
            // self-closing XML form.
            m_reportDocument.WriteTo(xmlWriter);
            xmlWriter.Flush();
            xmlWriter.Close();
        }

        /// <summary>
        /// Builds the same path as WriteReport and hands it to Process.Start to open.
        /// </summary>
        public void ShowReport()
        {
            // setup report file path
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!folderPath.EndsWith(@"\"))
            {
                folderPath += @"\";
            }

            folderPath += string.Format(@"ZENVAFENLogs\{0}.html", this.ReportFileName);

            // show it
            Process.Start(folderPath);
        }
    }
}
