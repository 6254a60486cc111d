
namespace jaltaRen.Reporting
{
    using jaltaRen.Reporting.Properties;
    /// <summary>
    /// 1.  IReportViewerMessages exposes all the words or phrases that appear in the ReportViewer controls.
    /// 2.  You can override all the strings to use your own messages, for example to make them specific to your application.
    /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.aspx
    /// </summary>
    internal class ReportViewerCustomMessage : Microsoft.Reporting.WinForms.IReportViewerMessages
    {
        /// <summary>
        /// Gets a tool-tip for the reports back button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.backbuttontooltip.aspx
        /// </summary>
        public string BackButtonToolTip
        {
            // Every getter reads Resources on each call and nothing is cached, so the text follows
            // whichever culture the resource lookup uses when the viewer asks.
            get { return Resources.ReportViewer_BackButtonToolTip; }
        }

        /// <summary>
        /// Gets the text for an individual report's back menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.backmenuitemtext.aspx
        /// </summary>
        public string BackMenuItemText
        {
            // Shares the back-button tool-tip resource, so editing that one resource changes both
            // the tool-tip and the menu item.
            get { return Resources.ReportViewer_BackButtonToolTip; }
        }

        /// <summary>
        /// Gets the text for the security view's change credentials context menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.changecredentialstext.aspx
        /// </summary>
        public string ChangeCredentialsText
        {
            // This and the other members that return an empty string supply no resource text, so
            // only the members that read Resources change with the language.
            get { return ""; }
        }

        /// <summary>
        /// Gets a tool-tip for the report's current page text box.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.currentpagetextboxtooltip.aspx
        /// </summary>
        public string CurrentPageTextBoxToolTip
        {
            // The current-page box reads the resource named for a button, so look under that name
            // when translating it.
            get { return Resources.ReportViewer_CurrentButtonToolTip; }
        }

        /// <summary>
        /// Gets the text for the report's document map button to show the document map.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.documentmapbuttontooltip.aspx
        /// </summary>
        public string DocumentMapButtonToolTip
        {
            // The document-map button and its menu item both return an empty string and change
            // together only if both getters are edited.
            get { return ""; }
        }

        /// <summary>
        /// Gets the text for the document map sub-menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.documentmapmenuitemtext.aspx
        /// </summary>
        public string DocumentMapMenuItemText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the export button's tool-tip text.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.exportbuttontooltip.aspx
        /// </summary>
        public string ExportButtonToolTip
        {
            // The export button and the export menu item read the same resource.
            get { return Resources.ReportViewer_ExportButtonToolTip; }
        }

        /// <summary>
        /// Gets the text for the export sub-menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.exportmenuitemtext.aspx
        /// </summary>
        public string ExportMenuItemText
        {
            // Reuses the export tool-tip resource, so the menu item and the tool-tip stay
            // identical in every language.
            get { return Resources.ReportViewer_ExportButtonToolTip; }
        }

        /// <summary>
        /// Gets the text used to identify the false value in a multi-value parameter.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.falsevaluetext.aspx
        /// </summary>
        public string FalseValueText
        {
            // The true, false and null texts for parameters are all blank here, so parameter
            // prompts get no localized wording from this class.
            get { return ""; }
        }

        /// <summary>
        /// Gets the text that displays when finding within the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.findbuttontext.aspx
        /// </summary>
        public string FindButtonText
        {
            // The find button's text and its tool-tip come from one resource, so a short label for
            // the button also becomes the tool-tip.
            get { return Resources.ReportViewer_FindButtonToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for find button on the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.findbuttontooltip.aspx
        /// </summary>
        public string FindButtonToolTip
        {
            get { return Resources.ReportViewer_FindButtonToolTip; }
        }

        /// <summary>
        /// Gets the text that displays for finding the next instance of a particular text in the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.findnextbuttontext.aspx
        /// </summary>
        public string FindNextButtonText
        {
            // Find-next text and tool-tip share one resource, like the find pair above.
            get { return Resources.ReportViewer_FindNextButtonToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for the 'find next' button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.findnextbuttontooltip.aspx
        /// </summary>
        public string FindNextButtonToolTip
        {
            get { return Resources.ReportViewer_FindNextButtonToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for the report's first page button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.firstpagebuttontooltip.aspx
        /// </summary>
        public string FirstPageButtonToolTip
        {
            // The first, last, next and previous page buttons each have their own resource, so
            // they can be translated one by one.
            get { return Resources.ReportViewer_FirstButtonToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for the report's last page button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.lastpagebuttontooltip.aspx
        /// </summary>
        public string LastPageButtonToolTip
        {
            get { return Resources.ReportViewer_LastButtonToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for the report's next page button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.nextpagebuttontooltip.aspx
        /// </summary>
        public string NextPageButtonToolTip
        {
            get { return Resources.ReportViewer_NextButtonToolTip; }
        }

        /// <summary>
        /// Gets a message for report viewer 'no more matches found' text.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.nomorematches.aspx
        /// </summary>
        public string NoMoreMatches
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets text for allowing a null value.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.nullcheckboxtext.aspx
        /// </summary>
        public string NullCheckBoxText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets a tool tip for the check box for selecting null or non-null values.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.nullcheckboxtooltip.aspx
        /// </summary>
        public string NullCheckBoxToolTip
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the text used to identify the select value in a multi-value parameter.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.nullvaluetext.aspx
        /// </summary>
        public string NullValueText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets 'of' - for example, 1 of 7.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.pageof.aspx
        /// </summary>
        public string PageOf
        {
            // The viewer places this word between the current and total page numbers, as in 1 of
            // 7, so the resource should hold only the joining word.
            get { return Resources.ReportViewer_PageOfToolTip; }
        }

        /// <summary>
        /// Gets tool-tip for page set-up button of the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.pagesetupbuttontooltip.aspx
        /// </summary>
        public string PageSetupButtonToolTip
        {
            // Page setup button and menu item share one resource.
            get { return Resources.ReportViewer_PageSetupToolTip; }
        }

        /// <summary>
        /// Gets the text for the Page Setup item on the report's context menu.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.pagesetupmenuitemtext.aspx
        /// </summary>
        public string PageSetupMenuItemText
        {
            // The same resource as the page setup tool-tip.
            get { return Resources.ReportViewer_PageSetupToolTip; }
        }

        /// <summary>
        /// Gets the text for the report's show/hide parameter area.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.parameterareabuttontooltip.aspx
        /// </summary>
        public string ParameterAreaButtonToolTip
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the password text for input of credentials.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.passwordprompt.aspx
        /// </summary>
        public string PasswordPrompt
        {
            // The credential prompts, user name and password, return blank text alongside
            // ChangeCredentialsText.
            get { return ""; }
        }

        /// <summary>
        /// Gets the tool-tip for the previous page button of the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.previouspagebuttontooltip.aspx
        /// </summary>
        public string PreviousPageButtonToolTip
        {
            get { return Resources.ReportViewer_PreviousPageToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip for the report print button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.printbuttontooltip.aspx
        /// </summary>
        public string PrintButtonToolTip
        {
            // The print button and the print menu item both read this resource.
            get { return Resources.ReportViewer_PrintPageToolTip; }
        }

        /// <summary>
        /// Gets tool-tip for the print layout button of the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.printlayoutbuttontooltip.aspx
        /// </summary>
        public string PrintLayoutButtonToolTip
        {
            // The print layout button and menu item share one resource.
            get { return Resources.ReportViewer_PrintLayoutToolTip; }
        }

        /// <summary>
        /// Gets the text for the print layout item on the report's context menu.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.printlayoutmenuitemtext.aspx
        /// </summary>
        public string PrintLayoutMenuItemText
        {
            get { return Resources.ReportViewer_PrintLayoutToolTip; }
        }

        /// <summary>
        /// Gets the text for the print sub-menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.printmenuitemtext.aspx
        /// </summary>
        public string PrintMenuItemText
        {
            // Reuses the print button resource.
            get { return Resources.ReportViewer_PrintPageToolTip; }
        }

        /// <summary>
        /// Gets the text to display.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.progresstext.aspx
        /// </summary>
        public string ProgressText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets a tool-tip or the report's refresh button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.refreshbuttontooltip.aspx
        /// </summary>
        public string RefreshButtonToolTip
        {
            // Refresh reads a resource whose name has no underscore after ReportViewer, unlike the
            // navigation resources above, so search for both name patterns.
            get { return Resources.ReportViewerRefreshToolTip; }
        }

        /// <summary>
        /// Gets the text for the report's refresh item on the report's context menu.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.refreshmenuitemtext.aspx
        /// </summary>
        public string RefreshMenuItemText
        {
            // Same resource as the refresh tool-tip.
            get { return Resources.ReportViewerRefreshToolTip; }
        }

        /// <summary>
        /// Gets a tool-tip text for search text box.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.searchtextboxtooltip.aspx
        /// </summary>
        public string SearchTextBoxToolTip
        {
            get { return Resources.ReportViewerSearchTextToolTip; }
        }

        /// <summary>
        /// Gets a generic prompt to select a value to be entered as a parameterized value.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.selectavalue.aspx
        /// </summary>
        public string SelectAValue
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the prompt for the select all value for a parameter based on an available list of values.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.selectall.aspx
        /// </summary>
        public string SelectAll
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the tool-tip for the report's stop rendering button.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.stopbuttontooltip.aspx
        /// </summary>
        public string StopButtonToolTip
        {
            // The stop button and stop menu item share this resource; use the resource name
            // exactly as written.
            get { return Resources.ReportViewerStopButtontToolTip; }
        }

        /// <summary>
        /// Gets the text for the stop rendering sub-menu item.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.stopmenuitemtext.aspx
        /// </summary>
        public string StopMenuItemText
        {
            get { return Resources.ReportViewerStopButtontToolTip; }
        }

        /// <summary>
        /// Gets the message when the text is not found in the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.textnotfound.aspx
        /// </summary>
        public string TextNotFound
        {
            // This is one of the few full messages rather than a label, since it reports a failed
            // search.
            get { return Resources.ReportViewerTextNotFound; }
        }

        /// <summary>
        /// Gets tool-tip for the text box for displaying the total number of pages in a report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.totalpagestooltip.aspx
        /// </summary>
        public string TotalPagesToolTip
        {
            // The total pages tool-tip has its own resource, separate from PageOf.
            get { return Resources.ReportViewerTotalPagesToolTip; }
        }

        /// <summary>
        /// Gets the text used to identify the true value in a multi-value parameter.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.truevaluetext.aspx
        /// </summary>
        public string TrueValueText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets a prompt for ReportViewer security view's user name input control.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.usernameprompt.aspx
        /// </summary>
        public string UserNamePrompt
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the text for the ReportViewer button when viewing server side reports.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.viewreportbuttontext.aspx
        /// </summary>
        public string ViewReportButtonText
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the tool-tip for the ReportViewer button when viewing server side reports.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.viewreportbuttontooltip.aspx
        /// </summary>
        public string ViewReportButtonToolTip
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets a tool-tip for the zoom controls of the report.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.zoomcontroltooltip.aspx
        /// </summary>
        public string ZoomControlToolTip
        {
            // The zoom control and zoom menu share one resource.
            get { return Resources.ReportViewerZoomButtonToolTip; }
        }

        /// <summary>
        /// Gets text for the zoom sub-menu to choose a zoom level.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.zoommenuitemtext.aspx
        /// </summary>
        public string ZoomMenuItemText
        {
            get { return Resources.ReportViewerZoomButtonToolTip; }
        }

        /// <summary>
        /// Gets text for zoom control item of the context menu for 'zoom to page width'.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.zoomtopagewidth.aspx
        /// </summary>
        public string ZoomToPageWidth
        {
            // Page-width zoom reads the ZoomToPage resource, while whole-page zoom reads its own
            // resource.
            get { return Resources.ReportViewerZoomToPageToolTip; }
        }

        /// <summary>
        /// Gets text for zoom control item of the context menu for 'zoom to whole page'.
        /// http://msdn.microsoft.com/en-us/library/microsoft.reporting.winforms.ireportviewermessages.zoomtowholepage.aspx
        /// </summary>
        public string ZoomToWholePage
        {
            get { return Resources.ReportViewerZoomToWholePageButtontToolTip; }
        }

        /// <summary>
        /// The class has no fields, so every instance gives the same answers and one instance can
        /// serve any number of viewers.
        /// </summary>
        public ReportViewerCustomMessage()
        {
        }
    }
}
