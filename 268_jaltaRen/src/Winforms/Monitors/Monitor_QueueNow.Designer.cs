using System;
using Syncfusion.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using Syncfusion.Windows.Forms.Grid;
using System.Collections.Generic;
using Xceed.Grid;
using jaltaRen.WinForms.Monitors.Resources;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueNow : MonitorBase
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_QueueNow));
            parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            ClearAlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            SizeGridToFrameItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            AddRemoveItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            FilterItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            PropertieItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.gridQueueNow = new Xceed.Grid.GridControl();
            this.colPkey = new Xceed.Grid.DataBoundColumn();
            this.colMitaiQueueStatus = new Xceed.Grid.DataBoundColumn();
            this.colName = new Xceed.Grid.DataBoundColumn();
            this.colMediaServer = new Xceed.Grid.DataBoundColumn();
            this.colCallsWaiting = new Xceed.Grid.DataBoundColumn();
            this.colLongestWaiting = new Xceed.Grid.DataBoundColumn();
            this.colAgentsAvailable = new Xceed.Grid.DataBoundColumn();
            this.colACD = new Xceed.Grid.DataBoundColumn();
            this.colIdle = new Xceed.Grid.DataBoundColumn();
            this.colNonACD = new Xceed.Grid.DataBoundColumn();
            this.colOut = new Xceed.Grid.DataBoundColumn();
            this.colUnavailable = new Xceed.Grid.DataBoundColumn();
            this.colOffered = new Xceed.Grid.DataBoundColumn();
            this.colHandled = new Xceed.Grid.DataBoundColumn();
            this.colAbandoned = new Xceed.Grid.DataBoundColumn();
            this.colInterflow = new Xceed.Grid.DataBoundColumn();
            this.colDialOutOfQueue = new Xceed.Grid.DataBoundColumn();
            this.colRequeue = new Xceed.Grid.DataBoundColumn();
            this.colAverageTTHandle = new Xceed.Grid.DataBoundColumn();
            this.colAverageTTAbandon = new Xceed.Grid.DataBoundColumn();
            this.colAverageTalk = new Xceed.Grid.DataBoundColumn();
            this.colServiceLevelPercentage = new Xceed.Grid.DataBoundColumn();
            this.colHandledPercentage = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy1 = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy2 = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy3 = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy4 = new Xceed.Grid.DataBoundColumn();
            this.colTotalTalk = new Xceed.Grid.DataBoundColumn();
            this.colTotalWorktimer = new Xceed.Grid.DataBoundColumn();
            this.colTotalMakeBusy = new Xceed.Grid.DataBoundColumn();
            this.colTotalOccupancy = new Xceed.Grid.DataBoundColumn();
            this.colTotalQUnavailable = new Xceed.Grid.DataBoundColumn();
            this.colCurrentQUnavailable = new Xceed.Grid.DataBoundColumn();
            this.colLastHourOffered = new Xceed.Grid.DataBoundColumn();
            this.colLastHourTTHandle = new Xceed.Grid.DataBoundColumn();
            this.colLastHourHandlePerc = new Xceed.Grid.DataBoundColumn();
            this.colLastHourTSF = new Xceed.Grid.DataBoundColumn();
            this.colLastHourHandle = new Xceed.Grid.DataBoundColumn();
            this.colLastHourAbdn = new Xceed.Grid.DataBoundColumn();
            this.colLastHourInterflow = new Xceed.Grid.DataBoundColumn();
            this.colLastHourUnavailable = new Xceed.Grid.DataBoundColumn();
            this.colLastHourAvgHandle = new Xceed.Grid.DataBoundColumn();
            this.colLast15Offered = new Xceed.Grid.DataBoundColumn();
            this.colLast15TT = new Xceed.Grid.DataBoundColumn();
            this.colLast15HandlePerc = new Xceed.Grid.DataBoundColumn();
            this.colLast15TSF = new Xceed.Grid.DataBoundColumn();
            this.colLast15Handle = new Xceed.Grid.DataBoundColumn();
            this.colLast15Abdn = new Xceed.Grid.DataBoundColumn();
            this.colLast15Interflow = new Xceed.Grid.DataBoundColumn();
            this.colLast15Unavailable = new Xceed.Grid.DataBoundColumn();
            this.colLast15HandleAvg = new Xceed.Grid.DataBoundColumn();
            this.colAbdnPerc = new Xceed.Grid.DataBoundColumn();
            this.colLastHourAbdnPerc = new Xceed.Grid.DataBoundColumn();
            this.colLast15AbdnPerc = new Xceed.Grid.DataBoundColumn();
            this.colQueueNowtblAgentGroupShift = new Xceed.Grid.DataBoundColumn();
            this.colLoggedOut = new Xceed.Grid.DataBoundColumn();
            this.colMembersNotPresent = new Xceed.Grid.DataBoundColumn();
            this.colQueueReporting = new Xceed.Grid.DataBoundColumn();
            this.colQueueEstimatedWaitTimeForNewConversations = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy1Count = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy2Count = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy3Count = new Xceed.Grid.DataBoundColumn();
            this.colHandleBy4Count = new Xceed.Grid.DataBoundColumn();
            this.colMediaServerType = new Xceed.Grid.DataBoundColumn();
            this.queueNowRowTemplate = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1Pkey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1MitaiQueueStatus = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1MediaServer = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1CallsWaiting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LongestWaiting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AgentsAvailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1ACD = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Idle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1NonACD = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Out = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Unavailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Offered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Handled = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Abandoned = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Interflow = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Requeue = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AverageTTHandle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AverageTTAbandon = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AverageTalk = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1ServiceLevelPercentage = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandledPercentage = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy3 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy4 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalTalk = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalWorktimer = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalMakeBusy = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalOccupancy = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1TotalQUnavailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1CurrentQUnavailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourOffered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourTTHandle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourHandlePerc = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourTSF = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourHandle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourAbdn = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourInterflow = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourUnavailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourAvgHandle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15Offered = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15TT = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15HandlePerc = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15TSF = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15Handle = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15Abdn = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15Interflow = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15Unavailable = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15HandleAvg = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AbdnPerc = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1LastHourAbdnPerc = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Last15AbdnPerc = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy1Count = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy2Count = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy3Count = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1HandleBy4Count = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1QueueNowtblAgentGroupShift = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DialOutOfQueue = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateRemoteCallsWaiting = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateRemoteLongestWaiting = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateLoggedOut = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateLoggedInNotPresent = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateQueueReporting = new Xceed.Grid.DataCell();
            this.cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations = new Xceed.Grid.DataCell();
            this.colPKey1 = new Xceed.Grid.DataBoundColumn();
            this.colShiftDuration = new Xceed.Grid.DataBoundColumn();
            this.colDNDDuration = new Xceed.Grid.DataBoundColumn();
            this.colMakeBusyDuration = new Xceed.Grid.DataBoundColumn();
            this.colAgtGroupOccupancyDuration = new Xceed.Grid.DataBoundColumn();
            this.colWorkTimerDuration = new Xceed.Grid.DataBoundColumn();
            this.colACDDuration = new Xceed.Grid.DataBoundColumn();
            this.colHoldACDDuration = new Xceed.Grid.DataBoundColumn();
            this.colNonACDDuration = new Xceed.Grid.DataBoundColumn();
            this.colHoldNonACDDuration = new Xceed.Grid.DataBoundColumn();
            this.colOutDuration = new Xceed.Grid.DataBoundColumn();
            this.colHoldOutDuration = new Xceed.Grid.DataBoundColumn();
            this.colDNDCount = new Xceed.Grid.DataBoundColumn();
            this.colMKBCount = new Xceed.Grid.DataBoundColumn();
            this.colACDCount = new Xceed.Grid.DataBoundColumn();
            this.colShortACDCount = new Xceed.Grid.DataBoundColumn();
            this.colHoldACDCount = new Xceed.Grid.DataBoundColumn();
            this.colNonACDCount = new Xceed.Grid.DataBoundColumn();
            this.colHoldNonACDCount = new Xceed.Grid.DataBoundColumn();
            this.colOutCount = new Xceed.Grid.DataBoundColumn();
            this.colHoldOutCount = new Xceed.Grid.DataBoundColumn();
            this.colAvgHandled = new Xceed.Grid.DataBoundColumn();
            this.coltblAgentGroupShiftAgentShift = new Xceed.Grid.DataBoundColumn();
            this.colPKQueue = new Xceed.Grid.DataBoundColumn();
            this.colExternalOutboundCount = new Xceed.Grid.DataBoundColumn();
            this.colExternalInboundCount = new Xceed.Grid.DataBoundColumn();
            this.colExternalHandleDuration = new Xceed.Grid.DataBoundColumn();
            this.celldataRowTemplate2PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ShiftDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2DNDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2MakeBusyDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2AgtGroupOccupancyDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2WorkTimerDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2NonACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldNonACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2OutDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldOutDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2DNDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2MKBCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ShortACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2NonACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldNonACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2OutCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2HoldOutCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2AvgHandled = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2tblAgentGroupShiftAgentShift = new Xceed.Grid.DataCell();
            this.cellagentGroupRowTemplatePKQueue = new Xceed.Grid.DataCell();
            this.detailAgentShift = new Xceed.Grid.DetailGrid();
            this.colPKey2 = new Xceed.Grid.DataBoundColumn();
            this.colPresent = new Xceed.Grid.DataBoundColumn();
            this.colMediaServer1 = new Xceed.Grid.DataBoundColumn();
            this.colReporting = new Xceed.Grid.DataBoundColumn();
            this.colExtension = new Xceed.Grid.DataBoundColumn();
            this.colLogOnTime = new Xceed.Grid.DataBoundColumn();
            this.mLogOffTimeColumn = new Xceed.Grid.DataBoundColumn();
            this.colShiftDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colDNDDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colMakeBusyDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colAgentOccupancyDuration = new Xceed.Grid.DataBoundColumn();
            this.colWorkTimerDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colACDDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldACDDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colNonACDDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldNonACDDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colOutDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldOutDuration1 = new Xceed.Grid.DataBoundColumn();
            this.colMembersNotPresentDuration = new Xceed.Grid.DataBoundColumn();
            this.colDNDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colMKBCount1 = new Xceed.Grid.DataBoundColumn();
            this.colACDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colShortACDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldACDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colNonACDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldNonACDCount1 = new Xceed.Grid.DataBoundColumn();
            this.colOutCount1 = new Xceed.Grid.DataBoundColumn();
            this.colHoldOutCount1 = new Xceed.Grid.DataBoundColumn();
            this.colAgentState = new Xceed.Grid.DataBoundColumn();
            this.colAvgHandled1 = new Xceed.Grid.DataBoundColumn();
            this.colPKGroup = new Xceed.Grid.DataBoundColumn();
            this.colCallsPerHour = new Xceed.Grid.DataBoundColumn();
            this.colAgentUnavailablePercent = new Xceed.Grid.DataBoundColumn();
            this.agentRowTemplate = new Xceed.Grid.DataRow();
            this.celldataRowTemplate3PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplatePresent = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3MediaServer = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3Reporting = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3Extension = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3LogOnTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3LogOffTime = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3ShiftDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3DNDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3MakeBusyDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3AgentOccupancyDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3WorkTimerDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3ACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3NonACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldNonACDDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3OutDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldOutDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3LoggedInNotPresentDuration = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3DNDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3MKBCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3ACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3ShortACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3NonACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldNonACDCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3OutCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3HoldOutCount = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3AgentState = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3AvgHandled = new Xceed.Grid.DataCell();
            this.cellagentRowTemplatePKGroup = new Xceed.Grid.DataCell();
            this.cellagentRowTemplatePKQueue = new Xceed.Grid.DataCell();
            this.cellagentRowTemplateCallsPerHour = new Xceed.Grid.DataCell();
            this.cellagentRowTemplateAgentUnavailablePercent = new Xceed.Grid.DataCell();
            this.agentColManager = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow3PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRowPresent = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3MediaServer = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3Reporting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3Extension = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3LogOnTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3LogOffTime = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3ShiftDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3DNDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3MakeBusyDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3AgentOccupancyDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3WorkTimerDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3ACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3NonACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldNonACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3OutDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldOutDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3LoggedInNotPresentDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3DNDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3MKBCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3ACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3ShortACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3NonACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldNonACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3OutCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3HoldOutCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3AgentState = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3AvgHandled = new Xceed.Grid.ColumnManagerCell();
            this.cellagentColManagerPKGroup = new Xceed.Grid.ColumnManagerCell();
            this.cellagentColManagerPKQueue = new Xceed.Grid.ColumnManagerCell();
            this.cellagentColManagerCallsPerHour = new Xceed.Grid.ColumnManagerCell();
            this.cellagentColManagerAgentUnavailablePercent = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ShiftDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2DNDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2MakeBusyDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2AgtGroupOccupancyDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2WorkTimerDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2NonACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldNonACDDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2OutDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldOutDuration = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2DNDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2MKBCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ShortACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2NonACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldNonACDCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2OutCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2HoldOutCount = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2AvgHandled = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2tblAgentGroupShiftAgentShift = new Xceed.Grid.ColumnManagerCell();
            this.cellagentGroupColManagerPKQueue = new Xceed.Grid.ColumnManagerCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.mAgentGroupByRow = new Xceed.Grid.GroupByRow();
            this.queueNowColManager = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1Pkey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1MitaiQueueStatus = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1MediaServer = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1CallsWaiting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LongestWaiting = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AgentsAvailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1ACD = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Idle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1NonACD = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Out = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Unavailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Offered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Handled = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Abandoned = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Interflow = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DialOutOfQueue = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Requeue = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AverageTTHandle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AverageTTAbandon = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AverageTalk = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1ServiceLevelPercentage = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandledPercentage = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy4 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy1Count = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy2Count = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy3Count = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1HandleBy4Count = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalTalk = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalWorktimer = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalMakeBusy = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalOccupancy = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1TotalQUnavailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1CurrentQUnavailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourOffered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourTTHandle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourHandlePerc = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourTSF = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourHandle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourAbdn = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourInterflow = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourUnavailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourAvgHandle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15Offered = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15TT = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15HandlePerc = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15TSF = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15Handle = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15Abdn = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15Interflow = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15Unavailable = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15HandleAvg = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AbdnPerc = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1LastHourAbdnPerc = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Last15AbdnPerc = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1QueueNowtblAgentGroupShift = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerRemoteCallsWaiting = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerRemoteLongestWaiting = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerLoggedOut = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerLoggedInNotPresent = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerQueueReporting = new Xceed.Grid.ColumnManagerCell();
            this.cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations = new Xceed.Grid.ColumnManagerCell();
            this.AgentGroupProgress = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.colIsSecondary = new Xceed.Grid.DataBoundColumn();
            this.cellagentColManagerIsSecondary = new Xceed.Grid.ColumnManagerCell();
            this.cellagentRowTemplateIsSecondary = new Xceed.Grid.DataCell();

            ((System.ComponentModel.ISupportInitialize)(this.gridQueueNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueNowRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailAgentShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentColManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueNowColManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgentGroupProgress)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(infoDisplayControl, "infoDisplayControl");
            parentBarItem1.CategoryIndex = 0;
            parentBarItem1.ID = "parentBarItem1";
            parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            ClearAlarmsItem,
            SizeGridToFrameItem,
            AddRemoveItem,
            FilterItem,
            AlarmsItem,
            PropertieItem,
            PrintGridItem});
            parentBarItem1.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices2")))});
            parentBarItem1.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(parentBarItem1, "parentBarItem1");
            ClearAlarmsItem.CategoryIndex = 0;
            ClearAlarmsItem.ID = "Clear alarms";
            ClearAlarmsItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(ClearAlarmsItem, "ClearAlarmsItem");
            ClearAlarmsItem.Click += new System.EventHandler(this.ClearAlarmsItem_Click);
            SizeGridToFrameItem.CategoryIndex = 0;
            SizeGridToFrameItem.ID = "SizeGridToFrameItem";
            SizeGridToFrameItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(SizeGridToFrameItem, "SizeGridToFrameItem");
            SizeGridToFrameItem.Click += new System.EventHandler(this.OnSizeGridToFrameItemClick);
            AddRemoveItem.CategoryIndex = 0;
            AddRemoveItem.ID = "Add/Remove Device IDs";
            AddRemoveItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(AddRemoveItem, "AddRemoveItem");
            AddRemoveItem.Click += new System.EventHandler(this.AddRemoveItem_Click);
            FilterItem.CategoryIndex = 0;
            FilterItem.ID = "Filter";
            FilterItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(FilterItem, "FilterItem");
            FilterItem.Click += new System.EventHandler(this.OnFilterItemClick);
            AlarmsItem.CategoryIndex = 0;
            AlarmsItem.ID = "Alarms";
            AlarmsItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(AlarmsItem, "AlarmsItem");
            PropertieItem.CategoryIndex = 0;
            PropertieItem.ID = "Properties";
            PropertieItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(PropertieItem, "PropertieItem");
            PrintGridItem.CategoryIndex = 0;
            PrintGridItem.ID = "Print Grid";
            PrintGridItem.ShortcutText = Columnnames.HandlePercent;
            resources.ApplyResources(PrintGridItem, "PrintGridItem");
            PrintGridItem.Click += new System.EventHandler(this.PrintGridItem_Click);
			this.gridQueueNow.AllowCellNavigation = false;
			this.gridQueueNow.Columns.Add(this.colPkey);
			this.gridQueueNow.Columns.Add(this.colMitaiQueueStatus);
			this.gridQueueNow.Columns.Add(this.colName);
			this.gridQueueNow.Columns.Add(this.colMediaServer);
			this.gridQueueNow.Columns.Add(this.colCallsWaiting);
			this.gridQueueNow.Columns.Add(this.colLongestWaiting);
			this.gridQueueNow.Columns.Add(this.colAgentsAvailable);
			this.gridQueueNow.Columns.Add(this.colACD);
			this.gridQueueNow.Columns.Add(this.colIdle);
			this.gridQueueNow.Columns.Add(this.colNonACD);
			this.gridQueueNow.Columns.Add(this.colOut);
			this.gridQueueNow.Columns.Add(this.colUnavailable);
			this.gridQueueNow.Columns.Add(this.colOffered);
			this.gridQueueNow.Columns.Add(this.colHandled);
			this.gridQueueNow.Columns.Add(this.colAbandoned);
			this.gridQueueNow.Columns.Add(this.colInterflow);
			this.gridQueueNow.Columns.Add(this.colDialOutOfQueue);
			this.gridQueueNow.Columns.Add(this.colRequeue);
			this.gridQueueNow.Columns.Add(this.colAverageTTHandle);
			this.gridQueueNow.Columns.Add(this.colAverageTTAbandon);
			this.gridQueueNow.Columns.Add(this.colAverageTalk);
			this.gridQueueNow.Columns.Add(this.colServiceLevelPercentage);
			this.gridQueueNow.Columns.Add(this.colHandledPercentage);
			this.gridQueueNow.Columns.Add(this.colHandleBy1);
			this.gridQueueNow.Columns.Add(this.colHandleBy2);
			this.gridQueueNow.Columns.Add(this.colHandleBy3);
			this.gridQueueNow.Columns.Add(this.colHandleBy4);
			this.gridQueueNow.Columns.Add(this.colTotalTalk);
			this.gridQueueNow.Columns.Add(this.colTotalWorktimer);
			this.gridQueueNow.Columns.Add(this.colTotalMakeBusy);
			this.gridQueueNow.Columns.Add(this.colTotalOccupancy);
			this.gridQueueNow.Columns.Add(this.colTotalQUnavailable);
			this.gridQueueNow.Columns.Add(this.colCurrentQUnavailable);
			this.gridQueueNow.Columns.Add(this.colLastHourOffered);
			this.gridQueueNow.Columns.Add(this.colLastHourTTHandle);
			this.gridQueueNow.Columns.Add(this.colLastHourHandlePerc);
			this.gridQueueNow.Columns.Add(this.colLastHourTSF);
			this.gridQueueNow.Columns.Add(this.colLastHourHandle);
			this.gridQueueNow.Columns.Add(this.colLastHourAbdn);
			this.gridQueueNow.Columns.Add(this.colLastHourInterflow);
			this.gridQueueNow.Columns.Add(this.colLastHourUnavailable);
			this.gridQueueNow.Columns.Add(this.colLastHourAvgHandle);
			this.gridQueueNow.Columns.Add(this.colLast15Offered);
			this.gridQueueNow.Columns.Add(this.colLast15TT);
			this.gridQueueNow.Columns.Add(this.colLast15HandlePerc);
			this.gridQueueNow.Columns.Add(this.colLast15TSF);
			this.gridQueueNow.Columns.Add(this.colLast15Handle);
			this.gridQueueNow.Columns.Add(this.colLast15Abdn);
			this.gridQueueNow.Columns.Add(this.colLast15Interflow);
			this.gridQueueNow.Columns.Add(this.colLast15Unavailable);
			this.gridQueueNow.Columns.Add(this.colLast15HandleAvg);
			this.gridQueueNow.Columns.Add(this.colAbdnPerc);
			this.gridQueueNow.Columns.Add(this.colLastHourAbdnPerc);
			this.gridQueueNow.Columns.Add(this.colLast15AbdnPerc);
			this.gridQueueNow.Columns.Add(this.colQueueNowtblAgentGroupShift);
			this.gridQueueNow.Columns.Add(this.colLoggedOut);
			this.gridQueueNow.Columns.Add(this.colMembersNotPresent);
			this.gridQueueNow.Columns.Add(this.colQueueReporting);
			this.gridQueueNow.Columns.Add(this.colQueueEstimatedWaitTimeForNewConversations);
			this.gridQueueNow.Columns.Add(this.colHandleBy1Count);
			this.gridQueueNow.Columns.Add(this.colHandleBy2Count);
			this.gridQueueNow.Columns.Add(this.colHandleBy3Count);
			this.gridQueueNow.Columns.Add(this.colHandleBy4Count);
			this.gridQueueNow.DataRowTemplate = this.queueNowRowTemplate;
			this.gridQueueNow.DetailGridTemplates.Add(this.detailAgentShift);
            resources.ApplyResources(this.gridQueueNow, "gridQueueNow");
			this.gridQueueNow.FixedColumnSplitter.Visible = false;
			this.gridQueueNow.FixedHeaderRows.Add(this.groupByRow1);
			this.gridQueueNow.FixedHeaderRows.Add(this.queueNowColManager);
			this.gridQueueNow.Name = "gridQueueNow";
			this.gridQueueNow.ReadOnly = true;
			this.gridQueueNow.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.gridQueueNow.Title = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.Queue;
			// 
			// colPkey
			// 
            resources.ApplyResources(this.colPkey, "colPkey");
			this.colPkey.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colPkey.Tag = resources.GetString("colPkey.Title");
			this.colPkey.Initialize(cPkey);
			// 
			// colMitaiQueueStatus
			// 
            resources.ApplyResources(this.colMitaiQueueStatus, "colMitaiQueueStatus");
			this.colMitaiQueueStatus.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMitaiQueueStatus.Tag = resources.GetString("colMitaiQueueStatus.Title");
			this.colMitaiQueueStatus.Initialize("MitaiQueueStatus");
			// 
			// colName
			// 
            resources.ApplyResources(this.colName, "colName");
			this.colName.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colName.Tag = resources.GetString("colName.Title");
			this.colName.Initialize("Name");
			// 
			// colMediaServer
			// 
            resources.ApplyResources(this.colMediaServer, "colMediaServer");
			this.colMediaServer.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMediaServer.Tag = resources.GetString("colMediaServer.Title");
			this.colMediaServer.Initialize("FKNode");
			// 
			// colCallsWaiting
			// 
            resources.ApplyResources(this.colCallsWaiting, "colCallsWaiting");
			this.colCallsWaiting.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colCallsWaiting.Tag = resources.GetString("colCallsWaiting.Title");
			this.colCallsWaiting.Initialize("CallsWaiting");
			// 
			// colLongestWaiting
			// 
            resources.ApplyResources(this.colLongestWaiting, "colLongestWaiting");
			this.colLongestWaiting.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLongestWaiting.Tag = resources.GetString("colLongestWaiting.Title");
			this.colLongestWaiting.Initialize("LongestWaiting");
			// 
			// colAgentsAvailable
			// 
            resources.ApplyResources(this.colAgentsAvailable, "colAgentsAvailable");
			this.colAgentsAvailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAgentsAvailable.Tag = resources.GetString("colAgentsAvailable.Title");
			this.colAgentsAvailable.Initialize("AgentsAvailable");
			// 
			// colACD
			// 
            resources.ApplyResources(this.colACD, "colACD");
			this.colACD.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colACD.Tag = resources.GetString("colACD.Title");
			this.colACD.Initialize("ACD");
			// 
			// colIdle
			// 
            resources.ApplyResources(this.colIdle, "colIdle");
			this.colIdle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colIdle.Tag = resources.GetString("colIdle.Title");
			this.colIdle.Initialize("Idle");
			// 
			// colNonACD
			// 
            resources.ApplyResources(this.colNonACD, "colNonACD");
			this.colNonACD.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colNonACD.Tag = resources.GetString("colNonACD.Title");
			this.colNonACD.Initialize("NonACD");
			// 
			// colOut
			// 
            resources.ApplyResources(this.colOut, "colOut");
			this.colOut.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colOut.Tag = resources.GetString("colOut.Title");
			this.colOut.Initialize("Out");
			// 
			// colUnavailable
			// 
            resources.ApplyResources(this.colUnavailable, "colUnavailable");
			this.colUnavailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colUnavailable.Tag = resources.GetString("colUnavailable.Title");
			this.colUnavailable.Initialize("Unavailable");
			// 
			// colOffered
			// 
            resources.ApplyResources(this.colOffered, "colOffered");
			this.colOffered.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colOffered.Tag = resources.GetString("colOffered.Title");
			this.colOffered.Initialize("Offered");
			// 
			// colHandled
			// 
            resources.ApplyResources(this.colHandled, "colHandled");
			this.colHandled.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandled.Tag = resources.GetString("colHandled.Title");
			this.colHandled.Initialize("Handled");
			// 
			// colAbandoned
			// 
            resources.ApplyResources(this.colAbandoned, "colAbandoned");
			this.colAbandoned.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAbandoned.Tag = resources.GetString("colAbandoned.Title");
			this.colAbandoned.Initialize("Abandoned");
			// 
			// colInterflow
			// 
            resources.ApplyResources(this.colInterflow, "colInterflow");
			this.colInterflow.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colInterflow.Tag = resources.GetString("colInterflow.Title");
			this.colInterflow.Initialize("Interflow");
			// 
			// colDialOutOfQueue
			// 
            resources.ApplyResources(this.colDialOutOfQueue, "colDialOutOfQueue");
			this.colDialOutOfQueue.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colDialOutOfQueue.Tag = resources.GetString("colDialOutOfQueue.Title");
			this.colDialOutOfQueue.Initialize("DialOutOfQueue");
			// 
			// colRequeue
			// 
            resources.ApplyResources(this.colRequeue, "colRequeue");
			this.colRequeue.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colRequeue.Tag = resources.GetString("colRequeue.Title");
			this.colRequeue.Initialize("Requeue");
			// 
			// colAverageTTHandle
			// 
            resources.ApplyResources(this.colAverageTTHandle, "colAverageTTHandle");
			this.colAverageTTHandle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAverageTTHandle.Tag = resources.GetString("colAverageTTHandle.Title");
			this.colAverageTTHandle.Initialize("AverageTTHandle");
			// 
			// colAverageTTAbandon
			// 
            resources.ApplyResources(this.colAverageTTAbandon, "colAverageTTAbandon");
			this.colAverageTTAbandon.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAverageTTAbandon.Tag = resources.GetString("colAverageTTAbandon.Title");
			this.colAverageTTAbandon.Initialize("AverageTTAbandon");
			// 
			// colAverageTalk
			// 
            resources.ApplyResources(this.colAverageTalk, "colAverageTalk");
			this.colAverageTalk.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAverageTalk.Tag = resources.GetString("colAverageTalk.Title");
			this.colAverageTalk.Initialize("AverageTalk");
			// 
			// colServiceLevelPercentage
			// 
            resources.ApplyResources(this.colServiceLevelPercentage, "colServiceLevelPercentage");
			this.colServiceLevelPercentage.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colServiceLevelPercentage.Tag = resources.GetString("colServiceLevelPercentage.Title");
			this.colServiceLevelPercentage.Initialize("ServiceLevelPercentage");
			// 
			// colHandledPercentage
			// 
            resources.ApplyResources(this.colHandledPercentage, "colHandledPercentage");
			this.colHandledPercentage.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandledPercentage.Tag = resources.GetString("colHandledPercentage.Title");
			this.colHandledPercentage.Initialize("HandledPercentage");
			// 
			// colHandleBy1
			// 
            resources.ApplyResources(this.colHandleBy1, "colHandleBy1");
			this.colHandleBy1.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy1.Tag = resources.GetString("colHandleBy1.Title");
			this.colHandleBy1.Visible = false;
			this.colHandleBy1.Initialize("HandleBy1");
			// 
			// colHandleBy2
			// 
            resources.ApplyResources(this.colHandleBy2, "colHandleBy2");
			this.colHandleBy2.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy2.Tag = resources.GetString("colHandleBy2.Title");
			this.colHandleBy2.Visible = false;
			this.colHandleBy2.Initialize("HandleBy2");
			// 
			// colHandleBy3
			// 
            resources.ApplyResources(this.colHandleBy3, "colHandleBy3");
			this.colHandleBy3.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy3.Tag = resources.GetString("colHandleBy3.Title");
			this.colHandleBy3.Visible = false;
			this.colHandleBy3.Initialize("HandleBy3");
			// 
			// colHandleBy4
			// 
            resources.ApplyResources(this.colHandleBy4, "colHandleBy4");
			this.colHandleBy4.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy4.Tag = resources.GetString("colHandleBy4.Title");
			this.colHandleBy4.Visible = false;
			this.colHandleBy4.Initialize("HandleBy4");
			// 
			// colTotalTalk
			// 
            resources.ApplyResources(this.colTotalTalk, "colTotalTalk");
			this.colTotalTalk.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colTotalTalk.Tag = resources.GetString("colTotalTalk.Title");
			this.colTotalTalk.Visible = false;
			this.colTotalTalk.Initialize("TotalTalk");
			// 
			// colHandleBy1Count
			// 
            resources.ApplyResources(this.colHandleBy1Count, "colHandleBy1Count");
			this.colHandleBy1Count.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy1Count.Tag = resources.GetString("colHandleBy1Count.Title");
			this.colHandleBy1Count.Visible = false;
			this.colHandleBy1Count.Initialize("HandleBy1Count");
			// 
			// colHandleBy2Count
			// 
            resources.ApplyResources(this.colHandleBy2Count, "colHandleBy2Count");
			this.colHandleBy2Count.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy2Count.Tag = resources.GetString("colHandleBy2Count.Title");
			this.colHandleBy2Count.Visible = false;
			this.colHandleBy2Count.Initialize("HandleBy2Count");
			// 
			// colHandleBy3Count
			// 
            resources.ApplyResources(this.colHandleBy3Count, "colHandleBy3Count");
			this.colHandleBy3Count.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy3Count.Tag = resources.GetString("colHandleBy3Count.Title");
			this.colHandleBy3Count.Visible = false;
			this.colHandleBy3Count.Initialize("HandleBy3Count");
			// 
			// colHandleBy4Count
			// 
            resources.ApplyResources(this.colHandleBy4Count, "colHandleBy4Count");
			this.colHandleBy4Count.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHandleBy4Count.Tag = resources.GetString("colHandleBy4Count.Title");
			this.colHandleBy4Count.Visible = false;
			this.colHandleBy4Count.Initialize("HandleBy4Count");
			// 
			// colTotalQUnavailable
			// 
            resources.ApplyResources(this.colTotalQUnavailable, "colTotalQUnavailable");
			this.colTotalQUnavailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colTotalQUnavailable.Tag = resources.GetString("colTotalQUnavailable.Title");
			this.colTotalQUnavailable.Visible = false;
			this.colTotalQUnavailable.Initialize("TotalQUnavailable");
			// 
			// colCurrentQUnavailable
			// 
            resources.ApplyResources(this.colCurrentQUnavailable, "colCurrentQUnavailable");
			this.colCurrentQUnavailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colCurrentQUnavailable.Tag = resources.GetString("colCurrentQUnavailable.Title");
			this.colCurrentQUnavailable.Visible = false;
			this.colCurrentQUnavailable.Initialize("CurrentQUnavailable");
			// 
			// colLastHourOffered
			// 
            resources.ApplyResources(this.colLastHourOffered, "colLastHourOffered");
			this.colLastHourOffered.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourOffered.Tag = resources.GetString("colLastHourOffered.Title");
			this.colLastHourOffered.Visible = false;
			this.colLastHourOffered.Initialize("LastHourOffered");
			// 
			// colLastHourTTHandle
			// 
            resources.ApplyResources(this.colLastHourTTHandle, "colLastHourTTHandle");
			this.colLastHourTTHandle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourTTHandle.Tag = resources.GetString("colLastHourTTHandle.Title");
			this.colLastHourTTHandle.Visible = false;
			this.colLastHourTTHandle.Initialize("LastHourTTHandle");
			// 
			// colLastHourHandlePerc
			// 
            resources.ApplyResources(this.colLastHourHandlePerc, "colLastHourHandlePerc");
			this.colLastHourHandlePerc.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourHandlePerc.Tag = resources.GetString("colLastHourHandlePerc.Title");
			this.colLastHourHandlePerc.Visible = false;
			this.colLastHourHandlePerc.Initialize("LastHourHandlePerc");
			// 
			// colLastHourTSF
			// 
            resources.ApplyResources(this.colLastHourTSF, "colLastHourTSF");
			this.colLastHourTSF.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourTSF.Tag = resources.GetString("colLastHourTSF.Title");
			this.colLastHourTSF.Visible = false;
			this.colLastHourTSF.Initialize("LastHourTSF");
			// 
			// colLastHourHandle
			// 
            resources.ApplyResources(this.colLastHourHandle, "colLastHourHandle");
			this.colLastHourHandle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourHandle.Tag = resources.GetString("colLastHourHandle.Title");
			this.colLastHourHandle.Visible = false;
			this.colLastHourHandle.Initialize("LastHourHandle");
			// 
			// colLastHourAbdn
			// 
            resources.ApplyResources(this.colLastHourAbdn, "colLastHourAbdn");
			this.colLastHourAbdn.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourAbdn.Tag = resources.GetString("colLastHourAbdn.Title");
			this.colLastHourAbdn.Visible = false;
			this.colLastHourAbdn.Initialize("LastHourAbdn");
			// 
			// colLastHourInterflow
			// 
            resources.ApplyResources(this.colLastHourInterflow, "colLastHourInterflow");
			this.colLastHourInterflow.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourInterflow.Tag = resources.GetString("colLastHourInterflow.Title");
			this.colLastHourInterflow.Visible = false;
			this.colLastHourInterflow.Initialize("LastHourInterflow");
			// 
			// colLastHourUnavailable
			// 
            resources.ApplyResources(this.colLastHourUnavailable, "colLastHourUnavailable");
			this.colLastHourUnavailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourUnavailable.Tag = resources.GetString("colLastHourUnavailable.Title");
			this.colLastHourUnavailable.Visible = false;
			this.colLastHourUnavailable.Initialize("LastHourUnavailable");
			// 
			// colLastHourAvgHandle
			// 
            resources.ApplyResources(this.colLastHourAvgHandle, "colLastHourAvgHandle");
			this.colLastHourAvgHandle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourAvgHandle.Tag = resources.GetString("colLastHourAvgHandle.Title");
			this.colLastHourAvgHandle.Visible = false;
			this.colLastHourAvgHandle.Initialize("LastHourAvgHandle");
			// 
			// colLast15Offered
			// 
            resources.ApplyResources(this.colLast15Offered, "colLast15Offered");
			this.colLast15Offered.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15Offered.Tag = resources.GetString("colLast15Offered.Title");
			this.colLast15Offered.Visible = false;
			this.colLast15Offered.Initialize("Last15Offered");
			// 
			// colLast15TT
			// 
            resources.ApplyResources(this.colLast15TT, "colLast15TT");
			this.colLast15TT.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15TT.Tag = resources.GetString("colLast15TT.Title");
			this.colLast15TT.Visible = false;
			this.colLast15TT.Initialize("Last15TT");
			// 
			// colLast15HandlePerc
			// 
            resources.ApplyResources(this.colLast15HandlePerc, "colLast15HandlePerc");
			this.colLast15HandlePerc.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15HandlePerc.Tag = resources.GetString("colLast15HandlePerc.Title");
			this.colLast15HandlePerc.Visible = false;
			this.colLast15HandlePerc.Initialize("Last15HandlePerc");
			// 
			// colLast15TSF
			// 
            resources.ApplyResources(this.colLast15TSF, "colLast15TSF");
			this.colLast15TSF.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15TSF.Tag = resources.GetString("colLast15TSF.Title");
			this.colLast15TSF.Visible = false;
			this.colLast15TSF.Initialize("Last15TSF");
			// 
			// colLast15Handle
			// 
            resources.ApplyResources(this.colLast15Handle, "colLast15Handle");
			this.colLast15Handle.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15Handle.Tag = resources.GetString("colLast15Handle.Title");
			this.colLast15Handle.Visible = false;
			this.colLast15Handle.Initialize("Last15Handle");
			// 
			// colLast15Abdn
			// 
            resources.ApplyResources(this.colLast15Abdn, "colLast15Abdn");
			this.colLast15Abdn.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15Abdn.Tag = resources.GetString("colLast15Abdn.Title");
			this.colLast15Abdn.Visible = false;
			this.colLast15Abdn.Initialize("Last15Abdn");
			// 
			// colLast15Interflow
			// 
            resources.ApplyResources(this.colLast15Interflow, "colLast15Interflow");
			this.colLast15Interflow.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15Interflow.Tag = resources.GetString("colLast15Interflow.Title");
			this.colLast15Interflow.Visible = false;
			this.colLast15Interflow.Initialize("Last15Interflow");
			// 
			// colLast15Unavailable
			// 
            resources.ApplyResources(this.colLast15Unavailable, "colLast15Unavailable");
			this.colLast15Unavailable.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15Unavailable.Tag = resources.GetString("colLast15Unavailable.Title");
			this.colLast15Unavailable.Visible = false;
			this.colLast15Unavailable.Initialize("Last15Unavailable");
			// 
			// colLast15HandleAvg
			// 
            resources.ApplyResources(this.colLast15HandleAvg, "colLast15HandleAvg");
			this.colLast15HandleAvg.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15HandleAvg.Tag = resources.GetString("colLast15HandleAvg.Title");
			this.colLast15HandleAvg.Visible = false;
			this.colLast15HandleAvg.Initialize("Last15HandleAvg");
			// 
			// colAbdnPerc
			// 
            resources.ApplyResources(this.colAbdnPerc, "colAbdnPerc");
			this.colAbdnPerc.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colAbdnPerc.Tag = resources.GetString("colAbdnPerc.Title");
			this.colAbdnPerc.Visible = false;
			this.colAbdnPerc.Initialize("AbdnPerc");
			// 
			// colLastHourAbdnPerc
			// 
            resources.ApplyResources(this.colLastHourAbdnPerc, "colLastHourAbdnPerc");
			this.colLastHourAbdnPerc.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLastHourAbdnPerc.Tag = resources.GetString("colLastHourAbdnPerc.Title");
			this.colLastHourAbdnPerc.Visible = false;
			this.colLastHourAbdnPerc.Initialize("LastHourAbdnPerc");
			// 
			// colLast15AbdnPerc
			// 
            resources.ApplyResources(this.colLast15AbdnPerc, "colLast15AbdnPerc");
			this.colLast15AbdnPerc.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLast15AbdnPerc.Tag = resources.GetString("colLast15AbdnPerc.Title");
			this.colLast15AbdnPerc.Visible = false;
			this.colLast15AbdnPerc.Initialize("Last15AbdnPerc");
			// 
			// colQueueNowtblAgentGroupShift
			// 
			this.colQueueNowtblAgentGroupShift.SortDirection = ((Xceed.Grid.SortDirection)(0));
            resources.ApplyResources(this.colQueueNowtblAgentGroupShift, "colQueueNowtblAgentGroupShift");
			this.colQueueNowtblAgentGroupShift.Tag = resources.GetString("colQueueNowtblAgentGroupShift.Title");
			this.colQueueNowtblAgentGroupShift.Visible = false;
			this.colQueueNowtblAgentGroupShift.Initialize("QueueNowtblAgentGroupShift");
			// 
			// colLoggedOut
			// 
            resources.ApplyResources(this.colLoggedOut, "colLoggedOut");
			this.colLoggedOut.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colLoggedOut.Tag = resources.GetString("colLoggedOut.Title");
			this.colLoggedOut.Visible = true;
			this.colLoggedOut.Width = 50;
			this.colLoggedOut.Initialize("LoggedOut");
			// 
			// colMembersNotPresent
			// 
            resources.ApplyResources(this.colMembersNotPresent, "colMembersNotPresent");
			this.colMembersNotPresent.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colMembersNotPresent.Tag = resources.GetString("colMembersNotPresent.Title");
			this.colMembersNotPresent.Visible = true;
			this.colMembersNotPresent.Width = 50;
			this.colMembersNotPresent.Initialize("LoggedInNotPresent");
			// 
			// colQueueReporting
			// 
            resources.ApplyResources(this.colQueueReporting, "colQueueReporting");
			this.colQueueReporting.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colQueueReporting.Tag = resources.GetString("colQueueReporting.Title");
			this.colQueueReporting.Visible = false;
			this.colQueueReporting.Width = 50;
			this.colQueueReporting.Initialize("Reporting");
			// 
			// colQueueEstimatedWaitTimeForNewConversations
			// 
            resources.ApplyResources(this.colQueueEstimatedWaitTimeForNewConversations, "colQueueEstimatedWaitTimeForNewConversations");
			this.colQueueEstimatedWaitTimeForNewConversations.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colQueueEstimatedWaitTimeForNewConversations.Tag = resources.GetString("colQueueEstimatedWaitTimeForNewConversations.Title");
			this.colQueueEstimatedWaitTimeForNewConversations.Visible = false;
			this.colQueueEstimatedWaitTimeForNewConversations.Width = 50;
			this.colQueueEstimatedWaitTimeForNewConversations.Initialize("EstimatedWaitTimeForNewConversations");
            //
            // colTotalWorktimer
            // 
            resources.ApplyResources(this.colTotalWorktimer, "colTotalWorktimer");
            this.colTotalWorktimer.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colTotalWorktimer.Tag = resources.GetString("colTotalWorktimer.Title");
            this.colTotalWorktimer.Visible = false;
            this.colTotalWorktimer.Initialize("TotalWorktimer");
            // 
            // colTotalMakeBusy
            // 
            resources.ApplyResources(this.colTotalMakeBusy, "colTotalMakeBusy");
            this.colTotalMakeBusy.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colTotalMakeBusy.Tag = resources.GetString("colTotalMakeBusy.Title");
            this.colTotalMakeBusy.Visible = false;
            this.colTotalMakeBusy.Initialize("TotalMakeBusy");
            // 
            // colTotalOccupancy
            // 
            resources.ApplyResources(this.colTotalOccupancy, "colTotalOccupancy");
            this.colTotalOccupancy.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colTotalOccupancy.Tag = resources.GetString("colTotalOccupancy.Title");
            this.colTotalOccupancy.Visible = false;
            this.colTotalOccupancy.Initialize("TotalOccupancy");
			// 
			// queueNowRowTemplate
			// 
            resources.ApplyResources(this.queueNowRowTemplate, "queueNowRowTemplate");
			this.queueNowRowTemplate.AccessibleDescription = Columnnames.HandlePercent;
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Pkey);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1MitaiQueueStatus);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Name);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1MediaServer);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1CallsWaiting);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LongestWaiting);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1AgentsAvailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1ACD);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Idle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1NonACD);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Out);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Unavailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Offered);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Handled);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Abandoned);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Interflow);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1DialOutOfQueue);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Requeue);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1AverageTTHandle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1AverageTTAbandon);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1AverageTalk);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1ServiceLevelPercentage);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandledPercentage);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy1);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy2);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy3);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy4);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1TotalTalk);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1TotalQUnavailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1CurrentQUnavailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourOffered);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourTTHandle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourHandlePerc);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourTSF);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourHandle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourAbdn);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourInterflow);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourUnavailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourAvgHandle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15Offered);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15TT);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15HandlePerc);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15TSF);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15Handle);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15Abdn);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15Interflow);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15Unavailable);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15HandleAvg);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1AbdnPerc);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1LastHourAbdnPerc);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1Last15AbdnPerc);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1QueueNowtblAgentGroupShift);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateRemoteCallsWaiting);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateRemoteLongestWaiting);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateLoggedOut);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateLoggedInNotPresent);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateQueueReporting);
			this.queueNowRowTemplate.Cells.Add(this.cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1TotalWorktimer);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1TotalMakeBusy);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1TotalOccupancy);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy1Count);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy2Count);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy3Count);
			this.queueNowRowTemplate.Cells.Add(this.celldataRowTemplate1HandleBy4Count);
			this.queueNowRowTemplate.RowSelector.AccessibleDefaultActionDescription = resources.GetString("queueNowRowTemplate.RowSelector.AccessibleDefaultActionDescription");
			this.queueNowRowTemplate.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.queueNowRowTemplate.RowSelector.AccessibleName = resources.GetString("queueNowRowTemplate.RowSelector.AccessibleName");
			// 
			// celldataRowTemplate1Pkey
			// 
            resources.ApplyResources(this.celldataRowTemplate1Pkey, "celldataRowTemplate1Pkey");
			this.celldataRowTemplate1Pkey.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Pkey.Initialize(cPkey);
			// 
			// celldataRowTemplate1MitaiQueueStatus
			// 
            resources.ApplyResources(this.celldataRowTemplate1MitaiQueueStatus, "celldataRowTemplate1MitaiQueueStatus");
			this.celldataRowTemplate1MitaiQueueStatus.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1MitaiQueueStatus.Initialize("MitaiQueueStatus");
			// 
			// celldataRowTemplate1Name
			// 
            resources.ApplyResources(this.celldataRowTemplate1Name, "celldataRowTemplate1Name");
			this.celldataRowTemplate1Name.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Name.Initialize("Name");
			// 
			// celldataRowTemplate1MediaServer
			// 
            resources.ApplyResources(this.celldataRowTemplate1MediaServer, "celldataRowTemplate1MediaServer");
			this.celldataRowTemplate1MediaServer.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1MediaServer.Initialize("FKNode");
			// 
			// celldataRowTemplate1CallsWaiting
			// 
            resources.ApplyResources(this.celldataRowTemplate1CallsWaiting, "celldataRowTemplate1CallsWaiting");
			this.celldataRowTemplate1CallsWaiting.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1CallsWaiting.Initialize("CallsWaiting");
			// 
			// celldataRowTemplate1LongestWaiting
			// 
            resources.ApplyResources(this.celldataRowTemplate1LongestWaiting, "celldataRowTemplate1LongestWaiting");
			this.celldataRowTemplate1LongestWaiting.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LongestWaiting.Initialize("LongestWaiting");
			// 
			// celldataRowTemplate1AgentsAvailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1AgentsAvailable, "celldataRowTemplate1AgentsAvailable");
			this.celldataRowTemplate1AgentsAvailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1AgentsAvailable.Initialize("AgentsAvailable");
			// 
			// celldataRowTemplate1ACD
			// 
            resources.ApplyResources(this.celldataRowTemplate1ACD, "celldataRowTemplate1ACD");
			this.celldataRowTemplate1ACD.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1ACD.Initialize("ACD");
			// 
			// celldataRowTemplate1Idle
			// 
            resources.ApplyResources(this.celldataRowTemplate1Idle, "celldataRowTemplate1Idle");
			this.celldataRowTemplate1Idle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Idle.Initialize("Idle");
			// 
			// celldataRowTemplate1NonACD
			// 
            resources.ApplyResources(this.celldataRowTemplate1NonACD, "celldataRowTemplate1NonACD");
			this.celldataRowTemplate1NonACD.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1NonACD.Initialize("NonACD");
			// 
			// celldataRowTemplate1Out
			// 
            resources.ApplyResources(this.celldataRowTemplate1Out, "celldataRowTemplate1Out");
			this.celldataRowTemplate1Out.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Out.Initialize("Out");
			// 
			// celldataRowTemplate1Unavailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1Unavailable, "celldataRowTemplate1Unavailable");
			this.celldataRowTemplate1Unavailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Unavailable.Initialize("Unavailable");
			// 
			// celldataRowTemplate1Offered
			// 
            resources.ApplyResources(this.celldataRowTemplate1Offered, "celldataRowTemplate1Offered");
			this.celldataRowTemplate1Offered.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Offered.Initialize("Offered");
			// 
			// celldataRowTemplate1Handled
			// 
            resources.ApplyResources(this.celldataRowTemplate1Handled, "celldataRowTemplate1Handled");
			this.celldataRowTemplate1Handled.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Handled.Initialize("Handled");
			// 
			// celldataRowTemplate1Abandoned
			// 
            resources.ApplyResources(this.celldataRowTemplate1Abandoned, "celldataRowTemplate1Abandoned");
			this.celldataRowTemplate1Abandoned.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Abandoned.Initialize("Abandoned");
			// 
			// celldataRowTemplate1Interflow
			// 
            resources.ApplyResources(this.celldataRowTemplate1Interflow, "celldataRowTemplate1Interflow");
			this.celldataRowTemplate1Interflow.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Interflow.Initialize("Interflow");
			// 
			// celldataRowTemplate1DialOutOfQueue
			// 
            resources.ApplyResources(this.celldataRowTemplate1DialOutOfQueue, "celldataRowTemplate1DialOutOfQueue");
			this.celldataRowTemplate1DialOutOfQueue.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1DialOutOfQueue.Initialize("DialOutOfQueue");
			// 
			// celldataRowTemplate1Requeue
			// 
            resources.ApplyResources(this.celldataRowTemplate1Requeue, "celldataRowTemplate1Requeue");
			this.celldataRowTemplate1Requeue.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Requeue.Initialize("Requeue");
			// 
			// celldataRowTemplate1AverageTTHandle
			// 
            resources.ApplyResources(this.celldataRowTemplate1AverageTTHandle, "celldataRowTemplate1AverageTTHandle");
			this.celldataRowTemplate1AverageTTHandle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1AverageTTHandle.Initialize("AverageTTHandle");
			// 
			// celldataRowTemplate1AverageTTAbandon
			// 
            resources.ApplyResources(this.celldataRowTemplate1AverageTTAbandon, "celldataRowTemplate1AverageTTAbandon");
			this.celldataRowTemplate1AverageTTAbandon.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1AverageTTAbandon.Initialize("AverageTTAbandon");
			// 
			// celldataRowTemplate1AverageTalk
			// 
            resources.ApplyResources(this.celldataRowTemplate1AverageTalk, "celldataRowTemplate1AverageTalk");
			this.celldataRowTemplate1AverageTalk.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1AverageTalk.Initialize("AverageTalk");
			// 
			// celldataRowTemplate1ServiceLevelPercentage
			// 
            resources.ApplyResources(this.celldataRowTemplate1ServiceLevelPercentage, "celldataRowTemplate1ServiceLevelPercentage");
			this.celldataRowTemplate1ServiceLevelPercentage.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1ServiceLevelPercentage.Initialize("ServiceLevelPercentage");
			// 
			// celldataRowTemplate1HandledPercentage
			// 
            resources.ApplyResources(this.celldataRowTemplate1HandledPercentage, "celldataRowTemplate1HandledPercentage");
			this.celldataRowTemplate1HandledPercentage.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1HandledPercentage.Initialize("HandledPercentage");
			// 
			// celldataRowTemplate1HandleBy1
			// 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy1, "celldataRowTemplate1HandleBy1");
			this.celldataRowTemplate1HandleBy1.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1HandleBy1.Initialize("HandleBy1");
			// 
			// celldataRowTemplate1HandleBy2
			// 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy2, "celldataRowTemplate1HandleBy2");
			this.celldataRowTemplate1HandleBy2.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1HandleBy2.Initialize("HandleBy2");
			// 
			// celldataRowTemplate1HandleBy3
			// 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy3, "celldataRowTemplate1HandleBy3");
			this.celldataRowTemplate1HandleBy3.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1HandleBy3.Initialize("HandleBy3");
			// 
			// celldataRowTemplate1HandleBy4
			// 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy4, "celldataRowTemplate1HandleBy4");
			this.celldataRowTemplate1HandleBy4.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1HandleBy4.Initialize("HandleBy4");
			// 
			// celldataRowTemplate1TotalTalk
			// 
            resources.ApplyResources(this.celldataRowTemplate1TotalTalk, "celldataRowTemplate1TotalTalk");
			this.celldataRowTemplate1TotalTalk.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1TotalTalk.Initialize("TotalTalk");
			// 
			// celldataRowTemplate1TotalQUnavailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1TotalQUnavailable, "celldataRowTemplate1TotalQUnavailable");
			this.celldataRowTemplate1TotalQUnavailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1TotalQUnavailable.Initialize("TotalQUnavailable");
			// 
			// celldataRowTemplate1CurrentQUnavailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1CurrentQUnavailable, "celldataRowTemplate1CurrentQUnavailable");
			this.celldataRowTemplate1CurrentQUnavailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1CurrentQUnavailable.Initialize("CurrentQUnavailable");
			// 
			// celldataRowTemplate1LastHourOffered
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourOffered, "celldataRowTemplate1LastHourOffered");
			this.celldataRowTemplate1LastHourOffered.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourOffered.Initialize("LastHourOffered");
			// 
			// celldataRowTemplate1LastHourTTHandle
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourTTHandle, "celldataRowTemplate1LastHourTTHandle");
			this.celldataRowTemplate1LastHourTTHandle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourTTHandle.Initialize("LastHourTTHandle");
			// 
			// celldataRowTemplate1LastHourHandlePerc
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourHandlePerc, "celldataRowTemplate1LastHourHandlePerc");
			this.celldataRowTemplate1LastHourHandlePerc.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourHandlePerc.Initialize("LastHourHandlePerc");
			// 
			// celldataRowTemplate1LastHourTSF
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourTSF, "celldataRowTemplate1LastHourTSF");
			this.celldataRowTemplate1LastHourTSF.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourTSF.Initialize("LastHourTSF");
			// 
			// celldataRowTemplate1LastHourHandle
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourHandle, "celldataRowTemplate1LastHourHandle");
			this.celldataRowTemplate1LastHourHandle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourHandle.Initialize("LastHourHandle");
			// 
			// celldataRowTemplate1LastHourAbdn
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourAbdn, "celldataRowTemplate1LastHourAbdn");
			this.celldataRowTemplate1LastHourAbdn.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourAbdn.Initialize("LastHourAbdn");
			// 
			// celldataRowTemplate1LastHourInterflow
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourInterflow, "celldataRowTemplate1LastHourInterflow");
			this.celldataRowTemplate1LastHourInterflow.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourInterflow.Initialize("LastHourInterflow");
			// 
			// celldataRowTemplate1LastHourUnavailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourUnavailable, "celldataRowTemplate1LastHourUnavailable");
			this.celldataRowTemplate1LastHourUnavailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourUnavailable.Initialize("LastHourUnavailable");
			// 
			// celldataRowTemplate1LastHourAvgHandle
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourAvgHandle, "celldataRowTemplate1LastHourAvgHandle");
			this.celldataRowTemplate1LastHourAvgHandle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourAvgHandle.Initialize("LastHourAvgHandle");
			// 
			// celldataRowTemplate1Last15Offered
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15Offered, "celldataRowTemplate1Last15Offered");
			this.celldataRowTemplate1Last15Offered.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15Offered.Initialize("Last15Offered");
			// 
			// celldataRowTemplate1Last15TT
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15TT, "celldataRowTemplate1Last15TT");
			this.celldataRowTemplate1Last15TT.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15TT.Initialize("Last15TT");
			// 
			// celldataRowTemplate1Last15HandlePerc
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15HandlePerc, "celldataRowTemplate1Last15HandlePerc");
			this.celldataRowTemplate1Last15HandlePerc.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15HandlePerc.Initialize("Last15HandlePerc");
			// 
			// celldataRowTemplate1Last15TSF
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15TSF, "celldataRowTemplate1Last15TSF");
			this.celldataRowTemplate1Last15TSF.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15TSF.Initialize("Last15TSF");
			// 
			// celldataRowTemplate1Last15Handle
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15Handle, "celldataRowTemplate1Last15Handle");
			this.celldataRowTemplate1Last15Handle.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15Handle.Initialize("Last15Handle");
			// 
			// celldataRowTemplate1Last15Abdn
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15Abdn, "celldataRowTemplate1Last15Abdn");
			this.celldataRowTemplate1Last15Abdn.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15Abdn.Initialize("Last15Abdn");
			// 
			// celldataRowTemplate1Last15Interflow
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15Interflow, "celldataRowTemplate1Last15Interflow");
			this.celldataRowTemplate1Last15Interflow.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15Interflow.Initialize("Last15Interflow");
			// 
			// celldataRowTemplate1Last15Unavailable
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15Unavailable, "celldataRowTemplate1Last15Unavailable");
			this.celldataRowTemplate1Last15Unavailable.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15Unavailable.Initialize("Last15Unavailable");
			// 
			// celldataRowTemplate1Last15HandleAvg
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15HandleAvg, "celldataRowTemplate1Last15HandleAvg");
			this.celldataRowTemplate1Last15HandleAvg.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15HandleAvg.Initialize("Last15HandleAvg");
			// 
			// celldataRowTemplate1AbdnPerc
			// 
            resources.ApplyResources(this.celldataRowTemplate1AbdnPerc, "celldataRowTemplate1AbdnPerc");
			this.celldataRowTemplate1AbdnPerc.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1AbdnPerc.Initialize("AbdnPerc");
			// 
			// celldataRowTemplate1LastHourAbdnPerc
			// 
            resources.ApplyResources(this.celldataRowTemplate1LastHourAbdnPerc, "celldataRowTemplate1LastHourAbdnPerc");
			this.celldataRowTemplate1LastHourAbdnPerc.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1LastHourAbdnPerc.Initialize("LastHourAbdnPerc");
			// 
			// celldataRowTemplate1Last15AbdnPerc
			// 
            resources.ApplyResources(this.celldataRowTemplate1Last15AbdnPerc, "celldataRowTemplate1Last15AbdnPerc");
			this.celldataRowTemplate1Last15AbdnPerc.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1Last15AbdnPerc.Initialize("Last15AbdnPerc");
			// 
			// celldataRowTemplate1QueueNowtblAgentGroupShift
			// 
            resources.ApplyResources(this.celldataRowTemplate1QueueNowtblAgentGroupShift, "celldataRowTemplate1QueueNowtblAgentGroupShift");
			this.celldataRowTemplate1QueueNowtblAgentGroupShift.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate1QueueNowtblAgentGroupShift.Initialize("QueueNowtblAgentGroupShift");
			// 
			// cellqueueNowRowTemplateRemoteCallsWaiting
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateRemoteCallsWaiting, "cellqueueNowRowTemplateRemoteCallsWaiting");
			this.cellqueueNowRowTemplateRemoteCallsWaiting.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateRemoteCallsWaiting.Initialize("RemoteCallsWaiting");
			// 
			// cellqueueNowRowTemplateRemoteLongestWaiting
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateRemoteLongestWaiting, "cellqueueNowRowTemplateRemoteLongestWaiting");
			this.cellqueueNowRowTemplateRemoteLongestWaiting.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateRemoteLongestWaiting.Initialize("RemoteLongestWaiting");
			// 
			// cellqueueNowRowTemplateLoggedOut
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateLoggedOut, "cellqueueNowRowTemplateLoggedOut");
			this.cellqueueNowRowTemplateLoggedOut.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateLoggedOut.Initialize("LoggedOut");
			// 
			// cellqueueNowRowTemplateLoggedInNotPresent
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateLoggedInNotPresent, "cellqueueNowRowTemplateLoggedInNotPresent");
			this.cellqueueNowRowTemplateLoggedInNotPresent.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateLoggedInNotPresent.Initialize("LoggedInNotPresent");
			// 
			// cellqueueNowRowTemplateQueueReporting
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateQueueReporting, "cellqueueNowRowTemplateQueueReporting");
			this.cellqueueNowRowTemplateQueueReporting.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateQueueReporting.Initialize("Reporting");
			// 
			// cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations
			// 
            resources.ApplyResources(this.cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations, "cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations");
			this.cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations.AccessibleDescription = Columnnames.HandlePercent;
			this.cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations.Initialize("EstimatedWaitTimeForNewConversations");
            //
            // celldataRowTemplate1TotalWorktimer
            // 
            resources.ApplyResources(this.celldataRowTemplate1TotalWorktimer, "celldataRowTemplate1TotalWorktimer");
            this.celldataRowTemplate1TotalWorktimer.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1TotalWorktimer.Initialize("TotalWorktimer");
            // 
            // celldataRowTemplate1TotalMakeBusy
            // 
            resources.ApplyResources(this.celldataRowTemplate1TotalMakeBusy, "celldataRowTemplate1TotalMakeBusy");
            this.celldataRowTemplate1TotalMakeBusy.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1TotalMakeBusy.Initialize("TotalMakeBusy");
            // 
            // celldataRowTemplate1TotalOccupancy
            // 
            resources.ApplyResources(this.celldataRowTemplate1TotalOccupancy, "celldataRowTemplate1TotalOccupancy");
            this.celldataRowTemplate1TotalOccupancy.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1TotalOccupancy.Initialize("TotalOccupancy");
            // 
            // celldataRowTemplate1HandleBy1Count
            // 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy1Count, "celldataRowTemplate1HandleBy1Count");
            this.celldataRowTemplate1HandleBy1Count.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1HandleBy1Count.Initialize("HandleBy1Count");
            // 
            // celldataRowTemplate1HandleBy2Count
            // 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy2Count, "celldataRowTemplate1HandleBy2Count");
            this.celldataRowTemplate1HandleBy2Count.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1HandleBy2Count.Initialize("HandleBy2Count");
            // 
            // celldataRowTemplate1HandleBy3Count
            // 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy3Count, "celldataRowTemplate1HandleBy3Count");
            this.celldataRowTemplate1HandleBy3Count.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1HandleBy3Count.Initialize("HandleBy3Count");
            // 
            // celldataRowTemplate1HandleBy4Count
            // 
            resources.ApplyResources(this.celldataRowTemplate1HandleBy4Count, "celldataRowTemplate1HandleBy4Count");
            this.celldataRowTemplate1HandleBy4Count.AccessibleDescription = Columnnames.HandlePercent;
            this.celldataRowTemplate1HandleBy4Count.Initialize("HandleBy4Count");
			// 
			// colPKey1
			// 
            resources.ApplyResources(this.colPKey1, "colPKey1");
			this.colPKey1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colPKey1.Tag = resources.GetString("colPKey1.Title");
			this.colPKey1.Initialize(cPkey);
			// 
			// colShiftDuration
			// 
            resources.ApplyResources(this.colShiftDuration, "colShiftDuration");
			this.colShiftDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colShiftDuration.Tag = resources.GetString("colShiftDuration.Title");
			this.colShiftDuration.Initialize("ShiftDuration");
			// 
			// colDNDDuration
			// 
            resources.ApplyResources(this.colDNDDuration, "colDNDDuration");
			this.colDNDDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colDNDDuration.Tag = resources.GetString("colDNDDuration.Title");
			this.colDNDDuration.Initialize("DNDDuration");
			// 
			// colMakeBusyDuration
			// 
            resources.ApplyResources(this.colMakeBusyDuration, "colMakeBusyDuration");
			this.colMakeBusyDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMakeBusyDuration.Tag = resources.GetString("colMakeBusyDuration.Title");
			this.colMakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// colAgtGroupOccupancyDuration
			// 
            resources.ApplyResources(this.colAgtGroupOccupancyDuration, "colAgtGroupOccupancyDuration");
			this.colAgtGroupOccupancyDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAgtGroupOccupancyDuration.Tag = resources.GetString("colAgtGroupOccupancyDuration.Title");
			this.colAgtGroupOccupancyDuration.Initialize("Occupancy");
			// 
			// colWorkTimerDuration
			// 
            resources.ApplyResources(this.colWorkTimerDuration, "colWorkTimerDuration");
			this.colWorkTimerDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colWorkTimerDuration.Tag = resources.GetString("colWorkTimerDuration.Title");
			this.colWorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// colACDDuration
			// 
            resources.ApplyResources(this.colACDDuration, "colACDDuration");
			this.colACDDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colACDDuration.Tag = resources.GetString("colACDDuration.Title");
			this.colACDDuration.Initialize("ACDDuration");
			// 
			// colHoldACDDuration
			// 
            resources.ApplyResources(this.colHoldACDDuration, "colHoldACDDuration");
			this.colHoldACDDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldACDDuration.Tag = resources.GetString("colHoldACDDuration.Title");
			this.colHoldACDDuration.Initialize("HoldACDDuration");
			// 
			// colNonACDDuration
			// 
            resources.ApplyResources(this.colNonACDDuration, "colNonACDDuration");
			this.colNonACDDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colNonACDDuration.Tag = resources.GetString("colNonACDDuration.Title");
			this.colNonACDDuration.Initialize("NonACDDuration");
			// 
			// colHoldNonACDDuration
			// 
            resources.ApplyResources(this.colHoldNonACDDuration, "colHoldNonACDDuration");
			this.colHoldNonACDDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldNonACDDuration.Tag = resources.GetString("colHoldNonACDDuration.Title");
			this.colHoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// colOutDuration
			// 
            resources.ApplyResources(this.colOutDuration, "colOutDuration");
			this.colOutDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colOutDuration.Tag = resources.GetString("colOutDuration.Title");
			this.colOutDuration.Initialize("OutDuration");
			// 
			// colHoldOutDuration
			// 
            resources.ApplyResources(this.colHoldOutDuration, "colHoldOutDuration");
			this.colHoldOutDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldOutDuration.Tag = resources.GetString("colHoldOutDuration.Title");
			this.colHoldOutDuration.Initialize("HoldOutDuration");
			// 
			// colDNDCount
			// 
            resources.ApplyResources(this.colDNDCount, "colDNDCount");
			this.colDNDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colDNDCount.Tag = resources.GetString("colDNDCount.Title");
			this.colDNDCount.Initialize("DNDCount");
			// 
			// colMKBCount
			// 
            resources.ApplyResources(this.colMKBCount, "colMKBCount");
			this.colMKBCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMKBCount.Tag = resources.GetString("colMKBCount.Title");
			this.colMKBCount.Initialize("MKBCount");
			// 
			// colACDCount
			// 
            resources.ApplyResources(this.colACDCount, "colACDCount");
			this.colACDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colACDCount.Tag = resources.GetString("colACDCount.Title");
			this.colACDCount.Initialize("ACDCount");
			// 
			// colShortACDCount
			// 
            resources.ApplyResources(this.colShortACDCount, "colShortACDCount");
			this.colShortACDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colShortACDCount.Tag = resources.GetString("colShortACDCount.Title");
			this.colShortACDCount.Initialize("ShortACDCount");
			// 
			// colHoldACDCount
			// 
            resources.ApplyResources(this.colHoldACDCount, "colHoldACDCount");
			this.colHoldACDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldACDCount.Tag = resources.GetString("colHoldACDCount.Title");
			this.colHoldACDCount.Initialize("HoldACDCount");
			// 
			// colNonACDCount
			// 
            resources.ApplyResources(this.colNonACDCount, "colNonACDCount");
			this.colNonACDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colNonACDCount.Tag = resources.GetString("colNonACDCount.Title");
			this.colNonACDCount.Initialize("NonACDCount");
			// 
			// colHoldNonACDCount
			// 
            resources.ApplyResources(this.colHoldNonACDCount, "colHoldNonACDCount");
			this.colHoldNonACDCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldNonACDCount.Tag = resources.GetString("colHoldNonACDCount.Title");
			this.colHoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// colOutCount
			// 
            resources.ApplyResources(this.colOutCount, "colOutCount");
			this.colOutCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colOutCount.Tag = resources.GetString("colOutCount.Title");
			this.colOutCount.Initialize("OutCount");
			// 
			// colHoldOutCount
			// 
            resources.ApplyResources(this.colHoldOutCount, "colHoldOutCount");
			this.colHoldOutCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldOutCount.Tag = resources.GetString("colHoldOutCount.Title");
			this.colHoldOutCount.Initialize("HoldOutCount");
			// 
			// colAvgHandled
			// 
            resources.ApplyResources(this.colAvgHandled, "colAvgHandled");
			this.colAvgHandled.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAvgHandled.Tag = resources.GetString("colAvgHandled.Title");
			this.colAvgHandled.Initialize("AvgHandled");
			// 
			// coltblAgentGroupShiftAgentShift
			// 
			this.coltblAgentGroupShiftAgentShift.SortDirection = ((Xceed.Grid.SortDirection)(0));
            resources.ApplyResources(this.coltblAgentGroupShiftAgentShift, "coltblAgentGroupShiftAgentShift");
			this.coltblAgentGroupShiftAgentShift.Tag = resources.GetString("coltblAgentGroupShiftAgentShift.Title");
			this.coltblAgentGroupShiftAgentShift.Visible = false;
			this.coltblAgentGroupShiftAgentShift.Initialize("tblAgentGroupShiftAgentShift");
			// 
			// colPKQueue
			// 
            resources.ApplyResources(this.colPKQueue, "colPKQueue");
			this.colPKQueue.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colPKQueue.Tag = resources.GetString("colPKQueue.Title");
			this.colPKQueue.Visible = false;
			this.colPKQueue.Initialize("PKQueue");
			// 
			// celldataRowTemplate2PKey
			// 
            resources.ApplyResources(this.celldataRowTemplate2PKey, "celldataRowTemplate2PKey");
			this.celldataRowTemplate2PKey.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2PKey.Initialize(cPkey);
			// 
			// celldataRowTemplate2ShiftDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2ShiftDuration, "celldataRowTemplate2ShiftDuration");
			this.celldataRowTemplate2ShiftDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2ShiftDuration.Initialize("ShiftDuration");
			// 
			// celldataRowTemplate2DNDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2DNDDuration, "celldataRowTemplate2DNDDuration");
			this.celldataRowTemplate2DNDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2DNDDuration.Initialize("DNDDuration");
			// 
			// celldataRowTemplate2MakeBusyDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2MakeBusyDuration, "celldataRowTemplate2MakeBusyDuration");
			this.celldataRowTemplate2MakeBusyDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// celldataRowTemplate2AgtGroupOccupancyDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2AgtGroupOccupancyDuration, "celldataRowTemplate2AgtGroupOccupancyDuration");
			this.celldataRowTemplate2AgtGroupOccupancyDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2AgtGroupOccupancyDuration.Initialize("Occupancy");
			// 
			// celldataRowTemplate2WorkTimerDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2WorkTimerDuration, "celldataRowTemplate2WorkTimerDuration");
			this.celldataRowTemplate2WorkTimerDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// celldataRowTemplate2ACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2ACDDuration, "celldataRowTemplate2ACDDuration");
			this.celldataRowTemplate2ACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2ACDDuration.Initialize("ACDDuration");
			// 
			// celldataRowTemplate2HoldACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldACDDuration, "celldataRowTemplate2HoldACDDuration");
			this.celldataRowTemplate2HoldACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// celldataRowTemplate2NonACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2NonACDDuration, "celldataRowTemplate2NonACDDuration");
			this.celldataRowTemplate2NonACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2NonACDDuration.Initialize("NonACDDuration");
			// 
			// celldataRowTemplate2HoldNonACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldNonACDDuration, "celldataRowTemplate2HoldNonACDDuration");
			this.celldataRowTemplate2HoldNonACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// celldataRowTemplate2OutDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2OutDuration, "celldataRowTemplate2OutDuration");
			this.celldataRowTemplate2OutDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2OutDuration.Initialize("OutDuration");
			// 
			// celldataRowTemplate2HoldOutDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldOutDuration, "celldataRowTemplate2HoldOutDuration");
			this.celldataRowTemplate2HoldOutDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// celldataRowTemplate2DNDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2DNDCount, "celldataRowTemplate2DNDCount");
			this.celldataRowTemplate2DNDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2DNDCount.Initialize("DNDCount");
			// 
			// celldataRowTemplate2MKBCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2MKBCount, "celldataRowTemplate2MKBCount");
			this.celldataRowTemplate2MKBCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2MKBCount.Initialize("MKBCount");
			// 
			// celldataRowTemplate2ACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2ACDCount, "celldataRowTemplate2ACDCount");
			this.celldataRowTemplate2ACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2ACDCount.Initialize("ACDCount");
			// 
			// celldataRowTemplate2ShortACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2ShortACDCount, "celldataRowTemplate2ShortACDCount");
			this.celldataRowTemplate2ShortACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2ShortACDCount.Initialize("ShortACDCount");
			// 
			// celldataRowTemplate2HoldACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldACDCount, "celldataRowTemplate2HoldACDCount");
			this.celldataRowTemplate2HoldACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldACDCount.Initialize("HoldACDCount");
			// 
			// celldataRowTemplate2NonACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2NonACDCount, "celldataRowTemplate2NonACDCount");
			this.celldataRowTemplate2NonACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2NonACDCount.Initialize("NonACDCount");
			// 
			// celldataRowTemplate2HoldNonACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldNonACDCount, "celldataRowTemplate2HoldNonACDCount");
			this.celldataRowTemplate2HoldNonACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// celldataRowTemplate2OutCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2OutCount, "celldataRowTemplate2OutCount");
			this.celldataRowTemplate2OutCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2OutCount.Initialize("OutCount");
			// 
			// celldataRowTemplate2HoldOutCount
			// 
            resources.ApplyResources(this.celldataRowTemplate2HoldOutCount, "celldataRowTemplate2HoldOutCount");
			this.celldataRowTemplate2HoldOutCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2HoldOutCount.Initialize("HoldOutCount");
			// 
			// celldataRowTemplate2AvgHandled
			// 
            resources.ApplyResources(this.celldataRowTemplate2AvgHandled, "celldataRowTemplate2AvgHandled");
			this.celldataRowTemplate2AvgHandled.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2AvgHandled.Initialize("AvgHandled");
			// 
			// celldataRowTemplate2tblAgentGroupShiftAgentShift
			// 
            resources.ApplyResources(this.celldataRowTemplate2tblAgentGroupShiftAgentShift, "celldataRowTemplate2tblAgentGroupShiftAgentShift");
			this.celldataRowTemplate2tblAgentGroupShiftAgentShift.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate2tblAgentGroupShiftAgentShift.Initialize("tblAgentGroupShiftAgentShift");
			// 
			// cellagentGroupRowTemplatePKQueue
			// 
            resources.ApplyResources(this.cellagentGroupRowTemplatePKQueue, "cellagentGroupRowTemplatePKQueue");
			this.cellagentGroupRowTemplatePKQueue.AccessibleDescription = Columnnames.HandlePercent;
			this.cellagentGroupRowTemplatePKQueue.Initialize("PKQueue");
			// 
			// detailAgentShift
			// 
            resources.ApplyResources(this.detailAgentShift, "detailAgentShift");
			this.detailAgentShift.AllowCellNavigation = false;
			this.detailAgentShift.BottomMargin.AccessibleDefaultActionDescription = resources.GetString("detailAgentShift.BottomMargin.AccessibleDefaultActionDescription");
			this.detailAgentShift.BottomMargin.AccessibleDescription = Columnnames.HandlePercent;
			this.detailAgentShift.BottomMargin.AccessibleName = resources.GetString("detailAgentShift.BottomMargin.AccessibleName");
			this.detailAgentShift.BottomMargin.RowSelector.AccessibleDefaultActionDescription = resources.GetString("detailAgentShift.BottomMargin.RowSelector.AccessibleDefaultActionDescription");
			this.detailAgentShift.BottomMargin.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.detailAgentShift.BottomMargin.RowSelector.AccessibleName = resources.GetString("detailAgentShift.BottomMargin.RowSelector.AccessibleName");
			this.detailAgentShift.Collapsed = true;
			this.detailAgentShift.Columns.Add(this.colPKey2);
			this.detailAgentShift.Columns.Add(this.colPresent);
			this.detailAgentShift.Columns.Add(this.colMediaServer1);
			this.detailAgentShift.Columns.Add(this.colReporting);
			this.detailAgentShift.Columns.Add(this.colExtension);
			this.detailAgentShift.Columns.Add(this.colLogOnTime);
			this.detailAgentShift.Columns.Add(this.mLogOffTimeColumn);
			this.detailAgentShift.Columns.Add(this.colShiftDuration1);
			this.detailAgentShift.Columns.Add(this.colDNDDuration1);
			this.detailAgentShift.Columns.Add(this.colMakeBusyDuration1);
			this.detailAgentShift.Columns.Add(this.colWorkTimerDuration1);
			this.detailAgentShift.Columns.Add(this.colACDDuration1);
			this.detailAgentShift.Columns.Add(this.colHoldACDDuration1);
			this.detailAgentShift.Columns.Add(this.colNonACDDuration1);
			this.detailAgentShift.Columns.Add(this.colHoldNonACDDuration1);
			this.detailAgentShift.Columns.Add(this.colOutDuration1);
			this.detailAgentShift.Columns.Add(this.colHoldOutDuration1);
			this.detailAgentShift.Columns.Add(this.colMembersNotPresentDuration);
			this.detailAgentShift.Columns.Add(this.colDNDCount1);
			this.detailAgentShift.Columns.Add(this.colMKBCount1);
			this.detailAgentShift.Columns.Add(this.colACDCount1);
			this.detailAgentShift.Columns.Add(this.colShortACDCount1);
			this.detailAgentShift.Columns.Add(this.colHoldACDCount1);
			this.detailAgentShift.Columns.Add(this.colNonACDCount1);
			this.detailAgentShift.Columns.Add(this.colHoldNonACDCount1);
			this.detailAgentShift.Columns.Add(this.colOutCount1);
			this.detailAgentShift.Columns.Add(this.colHoldOutCount1);
			this.detailAgentShift.Columns.Add(this.colAgentState);
			this.detailAgentShift.Columns.Add(this.colAvgHandled1);
			this.detailAgentShift.Columns.Add(this.colPKGroup);
			this.detailAgentShift.Columns.Add(this.colCallsPerHour);
			this.detailAgentShift.Columns.Add(this.colIsSecondary);
			this.detailAgentShift.Columns.Add(this.colAgentUnavailablePercent);
			this.detailAgentShift.Columns.Add(this.colAgentOccupancyDuration);
			this.detailAgentShift.Columns.Add(this.colMediaServerType);
			this.detailAgentShift.Columns.Add(this.colExternalOutboundCount);
			this.detailAgentShift.Columns.Add(this.colExternalInboundCount);
			this.detailAgentShift.Columns.Add(this.colExternalHandleDuration);
			this.detailAgentShift.DataRowTemplate = this.agentRowTemplate;
			this.detailAgentShift.HeaderRows.Add(this.agentColManager);
			this.detailAgentShift.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colPresent,
			this.colCallsPerHour});
			this.detailAgentShift.TopMargin.AccessibleDefaultActionDescription = resources.GetString("detailAgentShift.TopMargin.AccessibleDefaultActionDescription");
			this.detailAgentShift.TopMargin.AccessibleDescription = Columnnames.HandlePercent;
			this.detailAgentShift.TopMargin.AccessibleName = resources.GetString("detailAgentShift.TopMargin.AccessibleName");
			this.detailAgentShift.Title = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.MembersTitle;

			this.detailAgentShift.TopMargin.RowSelector.AccessibleDefaultActionDescription = resources.GetString("detailAgentShift.TopMargin.RowSelector.AccessibleDefaultActionDescription");
			this.detailAgentShift.TopMargin.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.detailAgentShift.TopMargin.RowSelector.AccessibleName = resources.GetString("detailAgentShift.TopMargin.RowSelector.AccessibleName");
			this.detailAgentShift.CollapsedChanged += new System.EventHandler(this.OnDetailAgentCollapsedChanged);
			// 
			// colPKey2
			// 
            resources.ApplyResources(this.colPKey2, "colPKey2");
			this.colPKey2.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colPKey2.Tag = resources.GetString("colPKey2.Title");
			this.colPKey2.Initialize(cPkey);
			// 
			// colPresent
			// 
            resources.ApplyResources(this.colPresent, "colPresent");
			this.colPresent.SortDirection = ((Xceed.Grid.SortDirection)(1));
            this.colPresent.Tag = resources.GetString("colPresent.Title");
            this.colPresent.VisibleIndex = 2;
            this.colPresent.Width = 60;
			this.colPresent.Initialize("Present");
			// 
			// colMediaServer1
			// 
            resources.ApplyResources(this.colMediaServer1, "colMediaServer1");
			this.colMediaServer1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMediaServer1.Tag = resources.GetString("colMediaServer1.Title");
			this.colMediaServer1.Initialize("MediaServer");
			// 
			// colReporting
			// 
            resources.ApplyResources(this.colReporting, "colReporting");
			this.colReporting.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colReporting.Tag = resources.GetString("colReporting.Title");
			this.colReporting.Initialize("Reporting");
			// 
			// colExtension
			// 
            resources.ApplyResources(this.colExtension, "colExtension");
			this.colExtension.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colExtension.Tag = resources.GetString("colExtension.Title");
			this.colExtension.Initialize("Extension");
			// 
			// colLogOnTime
			// 
            resources.ApplyResources(this.colLogOnTime, "colLogOnTime");
			this.colLogOnTime.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colLogOnTime.Tag = resources.GetString("colLogOnTime.Title");
			this.colLogOnTime.Initialize("LogOnTime");
			// 
			// mLogOffTimeColumn
			// 
            resources.ApplyResources(this.mLogOffTimeColumn, "mLogOffTimeColumn");
			this.mLogOffTimeColumn.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.mLogOffTimeColumn.Tag = resources.GetString("mLogOffTimeColumn.Title");
			this.mLogOffTimeColumn.Initialize("LogOffTime");
			// 
			// colShiftDuration1
			// 
            resources.ApplyResources(this.colShiftDuration1, "colShiftDuration1");
			this.colShiftDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colShiftDuration1.Tag = resources.GetString("colShiftDuration1.Title");
			this.colShiftDuration1.Initialize("ShiftDuration");
			// 
			// colDNDDuration1
			// 
            resources.ApplyResources(this.colDNDDuration1, "colDNDDuration1");
			this.colDNDDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colDNDDuration1.Tag = resources.GetString("colDNDDuration1.Title");
			this.colDNDDuration1.Initialize("DNDDuration");
			// 
			// colMakeBusyDuration1
			// 
            resources.ApplyResources(this.colMakeBusyDuration1, "colMakeBusyDuration1");
			this.colMakeBusyDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMakeBusyDuration1.Tag = resources.GetString("colMakeBusyDuration1.Title");
			this.colMakeBusyDuration1.Initialize("MakeBusyDuration");
			// 
			// colAgentOccupancyDuration
			// 
            resources.ApplyResources(this.colAgentOccupancyDuration, "colAgentOccupancyDuration");
			this.colAgentOccupancyDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAgentOccupancyDuration.Tag = resources.GetString("colAgentOccupancyDuration.Title");
			this.colAgentOccupancyDuration.Initialize("Occupancy");
			// 
			// colWorkTimerDuration1
			// 
            resources.ApplyResources(this.colWorkTimerDuration1, "colWorkTimerDuration1");
			this.colWorkTimerDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colWorkTimerDuration1.Tag = resources.GetString("colWorkTimerDuration1.Title");
			this.colWorkTimerDuration1.Initialize("WorkTimerDuration");
			// 
			// colACDDuration1
			// 
            resources.ApplyResources(this.colACDDuration1, "colACDDuration1");
			this.colACDDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colACDDuration1.Tag = resources.GetString("colACDDuration1.Title");
			this.colACDDuration1.Initialize("ACDDuration");
			// 
			// colHoldACDDuration1
			// 
            resources.ApplyResources(this.colHoldACDDuration1, "colHoldACDDuration1");
			this.colHoldACDDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldACDDuration1.Tag = resources.GetString("colHoldACDDuration1.Title");
			this.colHoldACDDuration1.Initialize("HoldACDDuration");
			// 
			// colNonACDDuration1
			// 
            resources.ApplyResources(this.colNonACDDuration1, "colNonACDDuration1");
			this.colNonACDDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colNonACDDuration1.Tag = resources.GetString("colNonACDDuration1.Title");
			this.colNonACDDuration1.Initialize("NonACDDuration");
			// 
			// colHoldNonACDDuration1
			// 
            resources.ApplyResources(this.colHoldNonACDDuration1, "colHoldNonACDDuration1");
			this.colHoldNonACDDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colHoldNonACDDuration1.Tag = resources.GetString("colHoldNonACDDuration1.Title");
			this.colHoldNonACDDuration1.Initialize("HoldNonACDDuration");
			// 
			// colOutDuration1
			// 
            resources.ApplyResources(this.colOutDuration1, "colOutDuration1");
			this.colOutDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colOutDuration1.Tag = resources.GetString("colOutDuration1.Title");
			this.colOutDuration1.Initialize("OutDuration");
			// 
			// colHoldOutDuration1
			// 
            resources.ApplyResources(this.colHoldOutDuration1, "colHoldOutDuration1");
			this.colHoldOutDuration1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldOutDuration1.Tag = resources.GetString("colHoldOutDuration1.Title");
			this.colHoldOutDuration1.Initialize("HoldOutDuration");
			// 
			// colMembersNotPresentDuration
			// 
            resources.ApplyResources(this.colMembersNotPresentDuration, "colMembersNotPresentDuration");
			this.colMembersNotPresentDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
			this.colMembersNotPresentDuration.Tag = resources.GetString("colMembersNotPresentDuration.Title");
			this.colMembersNotPresentDuration.Initialize("LoggedInNotPresentDuration");
			// 
			// colDNDCount1
			// 
            resources.ApplyResources(this.colDNDCount1, "colDNDCount1");
			this.colDNDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colDNDCount1.Tag = resources.GetString("colDNDCount1.Title");
			this.colDNDCount1.Initialize("DNDCount");
			// 
			// colMKBCount1
			// 
            resources.ApplyResources(this.colMKBCount1, "colMKBCount1");
			this.colMKBCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMKBCount1.Tag = resources.GetString("colMKBCount1.Title");
			this.colMKBCount1.Initialize("MKBCount");
			// 
			// colACDCount1
			// 
            resources.ApplyResources(this.colACDCount1, "colACDCount1");
			this.colACDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colACDCount1.Tag = resources.GetString("colACDCount1.Title");
			this.colACDCount1.Initialize("ACDCount");
			// 
			// colShortACDCount1
			// 
            resources.ApplyResources(this.colShortACDCount1, "colShortACDCount1");
			this.colShortACDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colShortACDCount1.Tag = resources.GetString("colShortACDCount1.Title");
			this.colShortACDCount1.Initialize("ShortACDCount");
			// 
			// colHoldACDCount1
			// 
            resources.ApplyResources(this.colHoldACDCount1, "colHoldACDCount1");
			this.colHoldACDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldACDCount1.Tag = resources.GetString("colHoldACDCount1.Title");
			this.colHoldACDCount1.Initialize("HoldACDCount");
			// 
			// colNonACDCount1
			// 
            resources.ApplyResources(this.colNonACDCount1, "colNonACDCount1");
			this.colNonACDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colNonACDCount1.Tag = resources.GetString("colNonACDCount1.Title");
			this.colNonACDCount1.Initialize("NonACDCount");
			// 
			// colHoldNonACDCount1
			// 
            resources.ApplyResources(this.colHoldNonACDCount1, "colHoldNonACDCount1");
			this.colHoldNonACDCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldNonACDCount1.Tag = resources.GetString("colHoldNonACDCount1.Title");
			this.colHoldNonACDCount1.Initialize("HoldNonACDCount");
			// 
			// colOutCount1
			// 
            resources.ApplyResources(this.colOutCount1, "colOutCount1");
			this.colOutCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colOutCount1.Tag = resources.GetString("colOutCount1.Title");
			this.colOutCount1.Initialize("OutCount");
			// 
			// colHoldOutCount1
			// 
            resources.ApplyResources(this.colHoldOutCount1, "colHoldOutCount1");
			this.colHoldOutCount1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colHoldOutCount1.Tag = resources.GetString("colHoldOutCount1.Title");
			this.colHoldOutCount1.Initialize("HoldOutCount");
			// 
			// colAgentState
			// 
            resources.ApplyResources(this.colAgentState, "colAgentState");
			this.colAgentState.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAgentState.Tag = resources.GetString("colAgentState.Title");
			this.colAgentState.Initialize("AgentState");
			// 
			// colMediaServerType
			// 
            resources.ApplyResources(this.colMediaServerType, "colMediaServerType");
			this.colMediaServerType.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colMediaServerType.Tag = resources.GetString("colMediaServerType.Title");

			this.colMediaServerType.Initialize("MediaServerType");
            this.colMediaServerType.Visible = false;
			// 
			// colExternalOutboundCount
			// 
            resources.ApplyResources(this.colExternalOutboundCount, "colExternalOutboundCount");
			this.colExternalOutboundCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colExternalOutboundCount.Tag = resources.GetString("colExternalOutboundCount.Title");
			this.colExternalOutboundCount.Initialize("ExternalOutboundCount");
            this.colExternalOutboundCount.Visible = true;
			// 
			// colExternalInboundCount
			// 
            resources.ApplyResources(this.colExternalInboundCount, "colExternalInboundCount");
			this.colExternalInboundCount.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colExternalInboundCount.Tag = resources.GetString("colExternalInboundCount.Title");
			this.colExternalInboundCount.Initialize("ExternalInboundCount");
            this.colExternalInboundCount.Visible = true;
			// 
			// colExternalHandleDuration
			// 
            resources.ApplyResources(this.colExternalHandleDuration, "colExternalHandleDuration");
			this.colExternalHandleDuration.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colExternalHandleDuration.Tag = resources.GetString("colExternalHandleDuration.Title");
			this.colExternalHandleDuration.Initialize("ExternalHandleDuration");
            this.colExternalHandleDuration.Visible = true;
			// 
			// colAvgHandled1
			// 
            resources.ApplyResources(this.colAvgHandled1, "colAvgHandled1");
			this.colAvgHandled1.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAvgHandled1.Tag = resources.GetString("colAvgHandled1.Title");
			this.colAvgHandled1.Initialize("AvgHandled");
			// 
			// colPKGroup
			// 
            resources.ApplyResources(this.colPKGroup, "colPKGroup");
			this.colPKGroup.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colPKGroup.Tag = resources.GetString("colPKGroup.Title");
            this.colPKGroup.Visible = true;
            this.colPKGroup.VisibleIndex = 2;
			this.colPKGroup.Initialize("PKGroup");
			// 
			// colCallsPerHour
			// 
            resources.ApplyResources(this.colCallsPerHour, "colCallsPerHour");
			this.colCallsPerHour.SortDirection = ((Xceed.Grid.SortDirection)(1));
            this.colCallsPerHour.Tag = resources.GetString("colCallsPerHour.Title");
			this.colCallsPerHour.Initialize("CallsPerHour");
			// 
			// colAgentUnavailablePercent
			// 
            resources.ApplyResources(this.colAgentUnavailablePercent, "colAgentUnavailablePercent");
			this.colAgentUnavailablePercent.SortDirection = ((Xceed.Grid.SortDirection)(0));
            this.colAgentUnavailablePercent.Tag = resources.GetString("colAgentUnavailablePercent.Title");
			this.colAgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// agentRowTemplate
			// 
            resources.ApplyResources(this.agentRowTemplate, "agentRowTemplate");
			this.agentRowTemplate.AccessibleDescription = Columnnames.HandlePercent;
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3PKey);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplatePresent);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3MediaServer);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3Reporting);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3Extension);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3LogOnTime);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3LogOffTime);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3ShiftDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3DNDDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3MakeBusyDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3WorkTimerDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3ACDDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldACDDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3NonACDDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldNonACDDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3OutDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldOutDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3LoggedInNotPresentDuration);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3DNDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3MKBCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3ACDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3ShortACDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldACDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3NonACDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldNonACDCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3OutCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3HoldOutCount);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3AgentState);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3AvgHandled);
			this.agentRowTemplate.Cells.Add(this.cellagentRowTemplatePKGroup);
			this.agentRowTemplate.Cells.Add(this.cellagentRowTemplatePKQueue);
			this.agentRowTemplate.Cells.Add(this.cellagentRowTemplateCallsPerHour);
			this.agentRowTemplate.Cells.Add(this.cellagentRowTemplateIsSecondary);
			this.agentRowTemplate.Cells.Add(this.cellagentRowTemplateAgentUnavailablePercent);
			this.agentRowTemplate.Cells.Add(this.celldataRowTemplate3AgentOccupancyDuration);
			// 
			// agentRowTemplate.RowSelector
			// 
			this.agentRowTemplate.RowSelector.AccessibleDefaultActionDescription = resources.GetString("agentRowTemplate.RowSelector.AccessibleDefaultActionDescription");
			this.agentRowTemplate.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.agentRowTemplate.RowSelector.AccessibleName = resources.GetString("agentRowTemplate.RowSelector.AccessibleName");
			// 
			// celldataRowTemplate3PKey
			// 
            resources.ApplyResources(this.celldataRowTemplate3PKey, "celldataRowTemplate3PKey");
			this.celldataRowTemplate3PKey.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3PKey.Initialize(cPkey);
			// 
			// celldataRowTemplatePresent
			// 
            resources.ApplyResources(this.celldataRowTemplatePresent, "celldataRowTemplatePresent");
			this.celldataRowTemplatePresent.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplatePresent.Initialize("Present");
			// 
			// celldataRowTemplate3MediaServer
			// 
            resources.ApplyResources(this.celldataRowTemplate3MediaServer, "celldataRowTemplate3MediaServer");
			this.celldataRowTemplate3MediaServer.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3MediaServer.Initialize("MediaServer");
			// 
			// celldataRowTemplate3Reporting
			// 
            resources.ApplyResources(this.celldataRowTemplate3Reporting, "celldataRowTemplate3Reporting");
			this.celldataRowTemplate3Reporting.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3Reporting.Initialize("Reporting");
			// 
			// celldataRowTemplate3Extension
			// 
            resources.ApplyResources(this.celldataRowTemplate3Extension, "celldataRowTemplate3Extension");
			this.celldataRowTemplate3Extension.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3Extension.Initialize("Extension");
			// 
			// celldataRowTemplate3LogOnTime
			// 
            resources.ApplyResources(this.celldataRowTemplate3LogOnTime, "celldataRowTemplate3LogOnTime");
			this.celldataRowTemplate3LogOnTime.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3LogOnTime.Initialize("LogOnTime");
			// 
			// celldataRowTemplate3LogOffTime
			// 
            resources.ApplyResources(this.celldataRowTemplate3LogOffTime, "celldataRowTemplate3LogOffTime");
			this.celldataRowTemplate3LogOffTime.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3LogOffTime.Initialize("LogOffTime");
			// 
			// celldataRowTemplate3ShiftDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3ShiftDuration, "celldataRowTemplate3ShiftDuration");
			this.celldataRowTemplate3ShiftDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3ShiftDuration.Initialize("ShiftDuration");
			// 
			// celldataRowTemplate3DNDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3DNDDuration, "celldataRowTemplate3DNDDuration");
			this.celldataRowTemplate3DNDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3DNDDuration.Initialize("DNDDuration");
			// 
			// celldataRowTemplate3MakeBusyDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3MakeBusyDuration, "celldataRowTemplate3MakeBusyDuration");
			this.celldataRowTemplate3MakeBusyDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// celldataRowTemplate3AgentOccupancyDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3AgentOccupancyDuration, "celldataRowTemplate3AgentOccupancyDuration");
			this.celldataRowTemplate3AgentOccupancyDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3AgentOccupancyDuration.Initialize("Occupancy");
			// 
			// celldataRowTemplate3WorkTimerDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3WorkTimerDuration, "celldataRowTemplate3WorkTimerDuration");
			this.celldataRowTemplate3WorkTimerDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// celldataRowTemplate3ACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3ACDDuration, "celldataRowTemplate3ACDDuration");
			this.celldataRowTemplate3ACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3ACDDuration.Initialize("ACDDuration");
			// 
			// celldataRowTemplate3HoldACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldACDDuration, "celldataRowTemplate3HoldACDDuration");
			this.celldataRowTemplate3HoldACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// celldataRowTemplate3NonACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3NonACDDuration, "celldataRowTemplate3NonACDDuration");
			this.celldataRowTemplate3NonACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3NonACDDuration.Initialize("NonACDDuration");
			// 
			// celldataRowTemplate3HoldNonACDDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldNonACDDuration, "celldataRowTemplate3HoldNonACDDuration");
			this.celldataRowTemplate3HoldNonACDDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// celldataRowTemplate3OutDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3OutDuration, "celldataRowTemplate3OutDuration");
			this.celldataRowTemplate3OutDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3OutDuration.Initialize("OutDuration");
			// 
			// celldataRowTemplate3HoldOutDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldOutDuration, "celldataRowTemplate3HoldOutDuration");
			this.celldataRowTemplate3HoldOutDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// celldataRowTemplate3LoggedInNotPresentDuration
			// 
            resources.ApplyResources(this.celldataRowTemplate3LoggedInNotPresentDuration, "celldataRowTemplate3LoggedInNotPresentDuration");
			this.celldataRowTemplate3LoggedInNotPresentDuration.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3LoggedInNotPresentDuration.Initialize("LoggedInNotPresentDuration");
			// 
			// celldataRowTemplate3DNDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3DNDCount, "celldataRowTemplate3DNDCount");
			this.celldataRowTemplate3DNDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3DNDCount.Initialize("DNDCount");
			// 
			// celldataRowTemplate3MKBCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3MKBCount, "celldataRowTemplate3MKBCount");
			this.celldataRowTemplate3MKBCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3MKBCount.Initialize("MKBCount");
			// 
			// celldataRowTemplate3ACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3ACDCount, "celldataRowTemplate3ACDCount");
			this.celldataRowTemplate3ACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3ACDCount.Initialize("ACDCount");
			// 
			// celldataRowTemplate3ShortACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3ShortACDCount, "celldataRowTemplate3ShortACDCount");
			this.celldataRowTemplate3ShortACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3ShortACDCount.Initialize("ShortACDCount");
			// 
			// celldataRowTemplate3HoldACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldACDCount, "celldataRowTemplate3HoldACDCount");
			this.celldataRowTemplate3HoldACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldACDCount.Initialize("HoldACDCount");
			// 
			// celldataRowTemplate3NonACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3NonACDCount, "celldataRowTemplate3NonACDCount");
			this.celldataRowTemplate3NonACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3NonACDCount.Initialize("NonACDCount");
			// 
			// celldataRowTemplate3HoldNonACDCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldNonACDCount, "celldataRowTemplate3HoldNonACDCount");
			this.celldataRowTemplate3HoldNonACDCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// celldataRowTemplate3OutCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3OutCount, "celldataRowTemplate3OutCount");
			this.celldataRowTemplate3OutCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3OutCount.Initialize("OutCount");
			// 
			// celldataRowTemplate3HoldOutCount
			// 
            resources.ApplyResources(this.celldataRowTemplate3HoldOutCount, "celldataRowTemplate3HoldOutCount");
			this.celldataRowTemplate3HoldOutCount.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3HoldOutCount.Initialize("HoldOutCount");
			// 
			// celldataRowTemplate3AgentState
			// 
            resources.ApplyResources(this.celldataRowTemplate3AgentState, "celldataRowTemplate3AgentState");
			this.celldataRowTemplate3AgentState.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3AgentState.Initialize("AgentState");
			// 
			// celldataRowTemplate3AvgHandled
			// 
            resources.ApplyResources(this.celldataRowTemplate3AvgHandled, "celldataRowTemplate3AvgHandled");
			this.celldataRowTemplate3AvgHandled.AccessibleDescription = Columnnames.HandlePercent;
			this.celldataRowTemplate3AvgHandled.Initialize("AvgHandled");
			// 
			// cellagentRowTemplatePKGroup
			// 
            resources.ApplyResources(this.cellagentRowTemplatePKGroup, "cellagentRowTemplatePKGroup");
			this.cellagentRowTemplatePKGroup.AccessibleDescription = Columnnames.HandlePercent;
			this.cellagentRowTemplatePKGroup.Initialize("PKGroup");
			// 
			// cellagentRowTemplatePKQueue
			// 
            resources.ApplyResources(this.cellagentRowTemplatePKQueue, "cellagentRowTemplatePKQueue");
			this.cellagentRowTemplatePKQueue.AccessibleDescription = Columnnames.HandlePercent;
			this.cellagentRowTemplatePKQueue.Initialize("PKQueue");
			// 
			// cellagentRowTemplateCallsPerHour
			// 
            resources.ApplyResources(this.cellagentRowTemplateCallsPerHour, "cellagentRowTemplateCallsPerHour");
			this.cellagentRowTemplateCallsPerHour.AccessibleDescription = Columnnames.HandlePercent;
			this.cellagentRowTemplateCallsPerHour.Initialize("CallsPerHour");
			// 
			// cellagentRowTemplateAgentUnavailablePercent
			// 
            resources.ApplyResources(this.cellagentRowTemplateAgentUnavailablePercent, "cellagentRowTemplateAgentUnavailablePercent");
			this.cellagentRowTemplateAgentUnavailablePercent.AccessibleDescription = Columnnames.HandlePercent;
			this.cellagentRowTemplateAgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// agentColManager
			// 
            resources.ApplyResources(this.agentColManager, "agentColManager");
			this.agentColManager.AccessibleDescription = Columnnames.HandlePercent;
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3PKey);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRowPresent);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3MediaServer);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3Reporting);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3Extension);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3LogOnTime);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3LogOffTime);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3ShiftDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3DNDDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3MakeBusyDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3WorkTimerDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3ACDDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldACDDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3NonACDDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldNonACDDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3OutDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldOutDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3LoggedInNotPresentDuration);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3DNDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3MKBCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3ACDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3ShortACDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldACDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3NonACDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldNonACDCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3OutCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3HoldOutCount);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3AgentState);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3AvgHandled);
			this.agentColManager.Cells.Add(this.cellagentColManagerPKGroup);
			this.agentColManager.Cells.Add(this.cellagentColManagerPKQueue);
			this.agentColManager.Cells.Add(this.cellagentColManagerCallsPerHour);
			this.agentColManager.Cells.Add(this.cellagentColManagerIsSecondary);
			this.agentColManager.Cells.Add(this.cellagentColManagerAgentUnavailablePercent);
			this.agentColManager.Cells.Add(this.cellcolumnManagerRow3AgentOccupancyDuration);
			// 
			// agentColManager.RowSelector
			// 
			this.agentColManager.RowSelector.AccessibleDefaultActionDescription = resources.GetString("agentColManager.RowSelector.AccessibleDefaultActionDescription");
			this.agentColManager.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.agentColManager.RowSelector.AccessibleName = resources.GetString("agentColManager.RowSelector.AccessibleName");
			this.agentColManager.AllowColumnReorder = true;
			// 
			// cellcolumnManagerRow3PKey
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3PKey, "cellcolumnManagerRow3PKey");
			this.cellcolumnManagerRow3PKey.Initialize(cPkey);
			// 
			// cellcolumnManagerRowPresent
			// 
            resources.ApplyResources(this.cellcolumnManagerRowPresent, "cellcolumnManagerRowPresent");
			this.cellcolumnManagerRowPresent.Initialize("Present");
			// 
			// cellcolumnManagerRow3MediaServer
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3MediaServer, "cellcolumnManagerRow3MediaServer");
			this.cellcolumnManagerRow3MediaServer.Initialize("MediaServer");
			// 
			// cellcolumnManagerRow3Reporting
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3Reporting, "cellcolumnManagerRow3Reporting");
			this.cellcolumnManagerRow3Reporting.Initialize("Reporting");
			// 
			// cellcolumnManagerRow3Extension
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3Extension, "cellcolumnManagerRow3Extension");
			this.cellcolumnManagerRow3Extension.Initialize("Extension");
			// 
			// cellcolumnManagerRow3LogOnTime
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3LogOnTime, "cellcolumnManagerRow3LogOnTime");
			this.cellcolumnManagerRow3LogOnTime.Initialize("LogOnTime");
			// 
			// cellcolumnManagerRow3LogOffTime
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3LogOffTime, "cellcolumnManagerRow3LogOffTime");
			this.cellcolumnManagerRow3LogOffTime.Initialize("LogOffTime");
			// 
			// cellcolumnManagerRow3ShiftDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3ShiftDuration, "cellcolumnManagerRow3ShiftDuration");
			this.cellcolumnManagerRow3ShiftDuration.Initialize("ShiftDuration");
			// 
			// cellcolumnManagerRow3DNDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3DNDDuration, "cellcolumnManagerRow3DNDDuration");
			this.cellcolumnManagerRow3DNDDuration.Initialize("DNDDuration");
			// 
			// cellcolumnManagerRow3MakeBusyDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3MakeBusyDuration, "cellcolumnManagerRow3MakeBusyDuration");
			this.cellcolumnManagerRow3MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// cellcolumnManagerRow3AgentOccupancyDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3AgentOccupancyDuration, "cellcolumnManagerRow3AgentOccupancyDuration");
			this.cellcolumnManagerRow3AgentOccupancyDuration.Initialize("Occupancy");
			// 
			// cellcolumnManagerRow3WorkTimerDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3WorkTimerDuration, "cellcolumnManagerRow3WorkTimerDuration");
			this.cellcolumnManagerRow3WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// cellcolumnManagerRow3ACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3ACDDuration, "cellcolumnManagerRow3ACDDuration");
			this.cellcolumnManagerRow3ACDDuration.Initialize("ACDDuration");
			// 
			// cellcolumnManagerRow3HoldACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldACDDuration, "cellcolumnManagerRow3HoldACDDuration");
			this.cellcolumnManagerRow3HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// cellcolumnManagerRow3NonACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3NonACDDuration, "cellcolumnManagerRow3NonACDDuration");
			this.cellcolumnManagerRow3NonACDDuration.Initialize("NonACDDuration");
			// 
			// cellcolumnManagerRow3HoldNonACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldNonACDDuration, "cellcolumnManagerRow3HoldNonACDDuration");
			this.cellcolumnManagerRow3HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// cellcolumnManagerRow3OutDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3OutDuration, "cellcolumnManagerRow3OutDuration");
			this.cellcolumnManagerRow3OutDuration.Initialize("OutDuration");
			// 
			// cellcolumnManagerRow3HoldOutDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldOutDuration, "cellcolumnManagerRow3HoldOutDuration");
			this.cellcolumnManagerRow3HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// cellcolumnManagerRow3LoggedInNotPresentDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3LoggedInNotPresentDuration, "cellcolumnManagerRow3LoggedInNotPresentDuration");
			this.cellcolumnManagerRow3LoggedInNotPresentDuration.Initialize("LoggedInNotPresentDuration");
			// 
			// cellcolumnManagerRow3DNDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3DNDCount, "cellcolumnManagerRow3DNDCount");
			this.cellcolumnManagerRow3DNDCount.Initialize("DNDCount");
			// 
			// cellcolumnManagerRow3MKBCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3MKBCount, "cellcolumnManagerRow3MKBCount");
			this.cellcolumnManagerRow3MKBCount.Initialize("MKBCount");
			// 
			// cellcolumnManagerRow3ACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3ACDCount, "cellcolumnManagerRow3ACDCount");
			this.cellcolumnManagerRow3ACDCount.Initialize("ACDCount");
			// 
			// cellcolumnManagerRow3ShortACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3ShortACDCount, "cellcolumnManagerRow3ShortACDCount");
			this.cellcolumnManagerRow3ShortACDCount.Initialize("ShortACDCount");
			// 
			// cellcolumnManagerRow3HoldACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldACDCount, "cellcolumnManagerRow3HoldACDCount");
			this.cellcolumnManagerRow3HoldACDCount.Initialize("HoldACDCount");
			// 
			// cellcolumnManagerRow3NonACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3NonACDCount, "cellcolumnManagerRow3NonACDCount");
			this.cellcolumnManagerRow3NonACDCount.Initialize("NonACDCount");
			// 
			// cellcolumnManagerRow3HoldNonACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldNonACDCount, "cellcolumnManagerRow3HoldNonACDCount");
			this.cellcolumnManagerRow3HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// cellcolumnManagerRow3OutCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3OutCount, "cellcolumnManagerRow3OutCount");
			this.cellcolumnManagerRow3OutCount.Initialize("OutCount");
			// 
			// cellcolumnManagerRow3HoldOutCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3HoldOutCount, "cellcolumnManagerRow3HoldOutCount");
			this.cellcolumnManagerRow3HoldOutCount.Initialize("HoldOutCount");
			// 
			// cellcolumnManagerRow3AgentState
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3AgentState, "cellcolumnManagerRow3AgentState");
			this.cellcolumnManagerRow3AgentState.Initialize("AgentState");
			// 
			// cellcolumnManagerRow3AvgHandled
			// 
            resources.ApplyResources(this.cellcolumnManagerRow3AvgHandled, "cellcolumnManagerRow3AvgHandled");
			this.cellcolumnManagerRow3AvgHandled.Initialize("AvgHandled");
			// 
			// cellagentColManagerPKGroup
			// 
            resources.ApplyResources(this.cellagentColManagerPKGroup, "cellagentColManagerPKGroup");
			this.cellagentColManagerPKGroup.Initialize("PKGroup");
			// 
			// cellagentColManagerPKQueue
			// 
            resources.ApplyResources(this.cellagentColManagerPKQueue, "cellagentColManagerPKQueue");
			this.cellagentColManagerPKQueue.Initialize("PKQueue");
			// 
			// cellagentColManagerCallsPerHour
			// 
            resources.ApplyResources(this.cellagentColManagerCallsPerHour, "cellagentColManagerCallsPerHour");
			this.cellagentColManagerCallsPerHour.Initialize("CallsPerHour");
			// 
			// cellagentColManagerAgentUnavailablePercent
			// 
            resources.ApplyResources(this.cellagentColManagerAgentUnavailablePercent, "cellagentColManagerAgentUnavailablePercent");
			this.cellagentColManagerAgentUnavailablePercent.Initialize("AgentUnavailablePercent");
			// 
			// cellcolumnManagerRow2PKey
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2PKey, "cellcolumnManagerRow2PKey");
			this.cellcolumnManagerRow2PKey.Initialize(cPkey);
			// 
			// cellcolumnManagerRow2ShiftDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2ShiftDuration, "cellcolumnManagerRow2ShiftDuration");
			this.cellcolumnManagerRow2ShiftDuration.Initialize("ShiftDuration");
			// 
			// cellcolumnManagerRow2DNDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2DNDDuration, "cellcolumnManagerRow2DNDDuration");
			this.cellcolumnManagerRow2DNDDuration.Initialize("DNDDuration");
			// 
			// cellcolumnManagerRow2MakeBusyDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2MakeBusyDuration, "cellcolumnManagerRow2MakeBusyDuration");
			this.cellcolumnManagerRow2MakeBusyDuration.Initialize("MakeBusyDuration");
			// 
			// cellcolumnManagerRow2AgtGroupOccupancyDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2AgtGroupOccupancyDuration, "cellcolumnManagerRow2AgtGroupOccupancyDuration");
			this.cellcolumnManagerRow2AgtGroupOccupancyDuration.Initialize("Occupancy");
			// 
			// cellcolumnManagerRow2WorkTimerDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2WorkTimerDuration, "cellcolumnManagerRow2WorkTimerDuration");
			this.cellcolumnManagerRow2WorkTimerDuration.Initialize("WorkTimerDuration");
			// 
			// cellcolumnManagerRow2ACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2ACDDuration, "cellcolumnManagerRow2ACDDuration");
			this.cellcolumnManagerRow2ACDDuration.Initialize("ACDDuration");
			// 
			// cellcolumnManagerRow2HoldACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldACDDuration, "cellcolumnManagerRow2HoldACDDuration");
			this.cellcolumnManagerRow2HoldACDDuration.Initialize("HoldACDDuration");
			// 
			// cellcolumnManagerRow2NonACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2NonACDDuration, "cellcolumnManagerRow2NonACDDuration");
			this.cellcolumnManagerRow2NonACDDuration.Initialize("NonACDDuration");
			// 
			// cellcolumnManagerRow2HoldNonACDDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldNonACDDuration, "cellcolumnManagerRow2HoldNonACDDuration");
			this.cellcolumnManagerRow2HoldNonACDDuration.Initialize("HoldNonACDDuration");
			// 
			// cellcolumnManagerRow2OutDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2OutDuration, "cellcolumnManagerRow2OutDuration");
			this.cellcolumnManagerRow2OutDuration.Initialize("OutDuration");
			// 
			// cellcolumnManagerRow2HoldOutDuration
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldOutDuration, "cellcolumnManagerRow2HoldOutDuration");
			this.cellcolumnManagerRow2HoldOutDuration.Initialize("HoldOutDuration");
			// 
			// cellcolumnManagerRow2DNDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2DNDCount, "cellcolumnManagerRow2DNDCount");
			this.cellcolumnManagerRow2DNDCount.Initialize("DNDCount");
			// 
			// cellcolumnManagerRow2MKBCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2MKBCount, "cellcolumnManagerRow2MKBCount");
			this.cellcolumnManagerRow2MKBCount.Initialize("MKBCount");
			// 
			// cellcolumnManagerRow2ACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2ACDCount, "cellcolumnManagerRow2ACDCount");
			this.cellcolumnManagerRow2ACDCount.Initialize("ACDCount");
			// 
			// cellcolumnManagerRow2ShortACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2ShortACDCount, "cellcolumnManagerRow2ShortACDCount");
			this.cellcolumnManagerRow2ShortACDCount.Initialize("ShortACDCount");
			// 
			// cellcolumnManagerRow2HoldACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldACDCount, "cellcolumnManagerRow2HoldACDCount");
			this.cellcolumnManagerRow2HoldACDCount.Initialize("HoldACDCount");
			// 
			// cellcolumnManagerRow2NonACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2NonACDCount, "cellcolumnManagerRow2NonACDCount");
			this.cellcolumnManagerRow2NonACDCount.Initialize("NonACDCount");
			// 
			// cellcolumnManagerRow2HoldNonACDCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldNonACDCount, "cellcolumnManagerRow2HoldNonACDCount");
			this.cellcolumnManagerRow2HoldNonACDCount.Initialize("HoldNonACDCount");
			// 
			// cellcolumnManagerRow2OutCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2OutCount, "cellcolumnManagerRow2OutCount");
			this.cellcolumnManagerRow2OutCount.Initialize("OutCount");
			// 
			// cellcolumnManagerRow2HoldOutCount
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2HoldOutCount, "cellcolumnManagerRow2HoldOutCount");
			this.cellcolumnManagerRow2HoldOutCount.Initialize("HoldOutCount");
			// 
			// cellcolumnManagerRow2AvgHandled
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2AvgHandled, "cellcolumnManagerRow2AvgHandled");
			this.cellcolumnManagerRow2AvgHandled.Initialize("AvgHandled");
			// 
			// cellcolumnManagerRow2tblAgentGroupShiftAgentShift
			// 
            resources.ApplyResources(this.cellcolumnManagerRow2tblAgentGroupShiftAgentShift, "cellcolumnManagerRow2tblAgentGroupShiftAgentShift");
			this.cellcolumnManagerRow2tblAgentGroupShiftAgentShift.Initialize("tblAgentGroupShiftAgentShift");
			// 
			// cellagentGroupColManagerPKQueue
			// 
            resources.ApplyResources(this.cellagentGroupColManagerPKQueue, "cellagentGroupColManagerPKQueue");
			this.cellagentGroupColManagerPKQueue.Initialize("PKQueue");
			// 
			// groupByRow1
			// 
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
			this.groupByRow1.AccessibleDescription = Columnnames.HandlePercent;
			// 
			// groupByRow1.RowSelector
			// 
			this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
			this.groupByRow1.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
			// 
			// queueNowColManager
			// 
            resources.ApplyResources(this.queueNowColManager, "queueNowColManager");
			this.queueNowColManager.AccessibleDescription = Columnnames.HandlePercent;
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Pkey);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1MitaiQueueStatus);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Name);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1MediaServer);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1CallsWaiting);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LongestWaiting);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1AgentsAvailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1ACD);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Idle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1NonACD);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Out);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Unavailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Offered);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Handled);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Abandoned);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Interflow);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1DialOutOfQueue);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Requeue);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1AverageTTHandle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1AverageTTAbandon);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1AverageTalk);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1ServiceLevelPercentage);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandledPercentage);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy1);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy2);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy3);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy4);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1TotalTalk);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1TotalQUnavailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1CurrentQUnavailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourOffered);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourTTHandle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourHandlePerc);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourTSF);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourHandle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourAbdn);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourInterflow);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourUnavailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourAvgHandle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15Offered);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15TT);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15HandlePerc);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15TSF);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15Handle);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15Abdn);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15Interflow);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15Unavailable);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15HandleAvg);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1AbdnPerc);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1LastHourAbdnPerc);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1Last15AbdnPerc);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1QueueNowtblAgentGroupShift);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerRemoteCallsWaiting);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerRemoteLongestWaiting);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerLoggedOut);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerLoggedInNotPresent);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerQueueReporting);
			this.queueNowColManager.Cells.Add(this.cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1TotalWorktimer);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1TotalMakeBusy);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1TotalOccupancy);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy1Count);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy2Count);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy3Count);
			this.queueNowColManager.Cells.Add(this.cellcolumnManagerRow1HandleBy4Count);
			this.queueNowColManager.Indented = true;
			// 
			// queueNowColManager.RowSelector
			// 
			this.queueNowColManager.RowSelector.AccessibleDefaultActionDescription = resources.GetString("queueNowColManager.RowSelector.AccessibleDefaultActionDescription");
			this.queueNowColManager.RowSelector.AccessibleDescription = Columnnames.HandlePercent;
			this.queueNowColManager.RowSelector.AccessibleName = resources.GetString("queueNowColManager.RowSelector.AccessibleName");
			// 
			// cellcolumnManagerRow1Pkey
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Pkey, "cellcolumnManagerRow1Pkey");
			this.cellcolumnManagerRow1Pkey.Initialize(cPkey);
			// 
			// cellcolumnManagerRow1MitaiQueueStatus
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1MitaiQueueStatus, "cellcolumnManagerRow1MitaiQueueStatus");
			this.cellcolumnManagerRow1MitaiQueueStatus.Initialize("MitaiQueueStatus");
			// 
			// cellcolumnManagerRow1Name
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Name, "cellcolumnManagerRow1Name");
			this.cellcolumnManagerRow1Name.Initialize("Name");
			// 
			// cellcolumnManagerRow1MediaServer
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1MediaServer, "cellcolumnManagerRow1MediaServer");
			this.cellcolumnManagerRow1MediaServer.Initialize("FKNode");
			// 
			// cellcolumnManagerRow1CallsWaiting
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1CallsWaiting, "cellcolumnManagerRow1CallsWaiting");
			this.cellcolumnManagerRow1CallsWaiting.Initialize("CallsWaiting");
			// 
			// cellcolumnManagerRow1LongestWaiting
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LongestWaiting, "cellcolumnManagerRow1LongestWaiting");
			this.cellcolumnManagerRow1LongestWaiting.Initialize("LongestWaiting");
			// 
			// cellcolumnManagerRow1AgentsAvailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1AgentsAvailable, "cellcolumnManagerRow1AgentsAvailable");
			this.cellcolumnManagerRow1AgentsAvailable.Initialize("AgentsAvailable");
			// 
			// cellcolumnManagerRow1ACD
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1ACD, "cellcolumnManagerRow1ACD");
			this.cellcolumnManagerRow1ACD.Initialize("ACD");
			// 
			// cellcolumnManagerRow1Idle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Idle, "cellcolumnManagerRow1Idle");
			this.cellcolumnManagerRow1Idle.Initialize("Idle");
			// 
			// cellcolumnManagerRow1NonACD
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1NonACD, "cellcolumnManagerRow1NonACD");
			this.cellcolumnManagerRow1NonACD.Initialize("NonACD");
			// 
			// cellcolumnManagerRow1Out
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Out, "cellcolumnManagerRow1Out");
			this.cellcolumnManagerRow1Out.Initialize("Out");
			// 
			// cellcolumnManagerRow1Unavailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Unavailable, "cellcolumnManagerRow1Unavailable");
			this.cellcolumnManagerRow1Unavailable.Initialize("Unavailable");
			// 
			// cellcolumnManagerRow1Offered
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Offered, "cellcolumnManagerRow1Offered");
			this.cellcolumnManagerRow1Offered.Initialize("Offered");
			// 
			// cellcolumnManagerRow1Handled
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Handled, "cellcolumnManagerRow1Handled");
			this.cellcolumnManagerRow1Handled.Initialize("Handled");
			// 
			// cellcolumnManagerRow1Abandoned
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Abandoned, "cellcolumnManagerRow1Abandoned");
			this.cellcolumnManagerRow1Abandoned.Initialize("Abandoned");
			// 
			// cellcolumnManagerRow1Interflow
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Interflow, "cellcolumnManagerRow1Interflow");
			this.cellcolumnManagerRow1Interflow.Initialize("Interflow");
			// 
			// cellcolumnManagerRow1DialOutOfQueue
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1DialOutOfQueue, "cellcolumnManagerRow1DialOutOfQueue");
			this.cellcolumnManagerRow1DialOutOfQueue.Initialize("DialOutOfQueue");
			// 
			// cellcolumnManagerRow1Requeue
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Requeue, "cellcolumnManagerRow1Requeue");
			this.cellcolumnManagerRow1Requeue.Initialize("Requeue");
			// 
			// cellcolumnManagerRow1AverageTTHandle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1AverageTTHandle, "cellcolumnManagerRow1AverageTTHandle");
			this.cellcolumnManagerRow1AverageTTHandle.Initialize("AverageTTHandle");
			// 
			// cellcolumnManagerRow1AverageTTAbandon
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1AverageTTAbandon, "cellcolumnManagerRow1AverageTTAbandon");
			this.cellcolumnManagerRow1AverageTTAbandon.Initialize("AverageTTAbandon");
			// 
			// cellcolumnManagerRow1AverageTalk
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1AverageTalk, "cellcolumnManagerRow1AverageTalk");
			this.cellcolumnManagerRow1AverageTalk.Initialize("AverageTalk");
			// 
			// cellcolumnManagerRow1ServiceLevelPercentage
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1ServiceLevelPercentage, "cellcolumnManagerRow1ServiceLevelPercentage");
			this.cellcolumnManagerRow1ServiceLevelPercentage.Initialize("ServiceLevelPercentage");
			// 
			// cellcolumnManagerRow1HandledPercentage
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1HandledPercentage, "cellcolumnManagerRow1HandledPercentage");
			this.cellcolumnManagerRow1HandledPercentage.Initialize("HandledPercentage");
			// 
			// cellcolumnManagerRow1HandleBy1
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy1, "cellcolumnManagerRow1HandleBy1");
			this.cellcolumnManagerRow1HandleBy1.Initialize("HandleBy1");
			// 
			// cellcolumnManagerRow1HandleBy2
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy2, "cellcolumnManagerRow1HandleBy2");
			this.cellcolumnManagerRow1HandleBy2.Initialize("HandleBy2");
			// 
			// cellcolumnManagerRow1HandleBy3
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy3, "cellcolumnManagerRow1HandleBy3");
			this.cellcolumnManagerRow1HandleBy3.Initialize("HandleBy3");
			// 
			// cellcolumnManagerRow1HandleBy4
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy4, "cellcolumnManagerRow1HandleBy4");
			this.cellcolumnManagerRow1HandleBy4.Initialize("HandleBy4");
			// 
			// cellcolumnManagerRow1TotalTalk
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1TotalTalk, "cellcolumnManagerRow1TotalTalk");
			this.cellcolumnManagerRow1TotalTalk.Initialize("TotalTalk");
			// 
			// cellcolumnManagerRow1TotalQUnavailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1TotalQUnavailable, "cellcolumnManagerRow1TotalQUnavailable");
			this.cellcolumnManagerRow1TotalQUnavailable.Initialize("TotalQUnavailable");
			// 
			// cellcolumnManagerRow1CurrentQUnavailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1CurrentQUnavailable, "cellcolumnManagerRow1CurrentQUnavailable");
			this.cellcolumnManagerRow1CurrentQUnavailable.Initialize("CurrentQUnavailable");
			// 
			// cellcolumnManagerRow1LastHourOffered
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourOffered, "cellcolumnManagerRow1LastHourOffered");
			this.cellcolumnManagerRow1LastHourOffered.Initialize("LastHourOffered");
			// 
			// cellcolumnManagerRow1LastHourTTHandle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourTTHandle, "cellcolumnManagerRow1LastHourTTHandle");
			this.cellcolumnManagerRow1LastHourTTHandle.Initialize("LastHourTTHandle");
			// 
			// cellcolumnManagerRow1LastHourHandlePerc
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourHandlePerc, "cellcolumnManagerRow1LastHourHandlePerc");
			this.cellcolumnManagerRow1LastHourHandlePerc.Initialize("LastHourHandlePerc");
			// 
			// cellcolumnManagerRow1LastHourTSF
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourTSF, "cellcolumnManagerRow1LastHourTSF");
			this.cellcolumnManagerRow1LastHourTSF.Initialize("LastHourTSF");
			// 
			// cellcolumnManagerRow1LastHourHandle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourHandle, "cellcolumnManagerRow1LastHourHandle");
			this.cellcolumnManagerRow1LastHourHandle.Initialize("LastHourHandle");
			// 
			// cellcolumnManagerRow1LastHourAbdn
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourAbdn, "cellcolumnManagerRow1LastHourAbdn");
			this.cellcolumnManagerRow1LastHourAbdn.Initialize("LastHourAbdn");
			// 
			// cellcolumnManagerRow1LastHourInterflow
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourInterflow, "cellcolumnManagerRow1LastHourInterflow");
			this.cellcolumnManagerRow1LastHourInterflow.Initialize("LastHourInterflow");
			// 
			// cellcolumnManagerRow1LastHourUnavailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourUnavailable, "cellcolumnManagerRow1LastHourUnavailable");
			this.cellcolumnManagerRow1LastHourUnavailable.Initialize("LastHourUnavailable");
			// 
			// cellcolumnManagerRow1LastHourAvgHandle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourAvgHandle, "cellcolumnManagerRow1LastHourAvgHandle");
			this.cellcolumnManagerRow1LastHourAvgHandle.Initialize("LastHourAvgHandle");
			// 
			// cellcolumnManagerRow1Last15Offered
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15Offered, "cellcolumnManagerRow1Last15Offered");
			this.cellcolumnManagerRow1Last15Offered.Initialize("Last15Offered");
			// 
			// cellcolumnManagerRow1Last15TT
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15TT, "cellcolumnManagerRow1Last15TT");
			this.cellcolumnManagerRow1Last15TT.Initialize("Last15TT");
			// 
			// cellcolumnManagerRow1Last15HandlePerc
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15HandlePerc, "cellcolumnManagerRow1Last15HandlePerc");
			this.cellcolumnManagerRow1Last15HandlePerc.Initialize("Last15HandlePerc");
			// 
			// cellcolumnManagerRow1Last15TSF
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15TSF, "cellcolumnManagerRow1Last15TSF");
			this.cellcolumnManagerRow1Last15TSF.Initialize("Last15TSF");
			// 
			// cellcolumnManagerRow1Last15Handle
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15Handle, "cellcolumnManagerRow1Last15Handle");
			this.cellcolumnManagerRow1Last15Handle.Initialize("Last15Handle");
			// 
			// cellcolumnManagerRow1Last15Abdn
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15Abdn, "cellcolumnManagerRow1Last15Abdn");
			this.cellcolumnManagerRow1Last15Abdn.Initialize("Last15Abdn");
			// 
			// cellcolumnManagerRow1Last15Interflow
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15Interflow, "cellcolumnManagerRow1Last15Interflow");
			this.cellcolumnManagerRow1Last15Interflow.Initialize("Last15Interflow");
			// 
			// cellcolumnManagerRow1Last15Unavailable
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15Unavailable, "cellcolumnManagerRow1Last15Unavailable");
			this.cellcolumnManagerRow1Last15Unavailable.Initialize("Last15Unavailable");
			// 
			// cellcolumnManagerRow1Last15HandleAvg
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15HandleAvg, "cellcolumnManagerRow1Last15HandleAvg");
			this.cellcolumnManagerRow1Last15HandleAvg.Initialize("Last15HandleAvg");
			// 
			// cellcolumnManagerRow1AbdnPerc
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1AbdnPerc, "cellcolumnManagerRow1AbdnPerc");
			this.cellcolumnManagerRow1AbdnPerc.Initialize("AbdnPerc");
			// 
			// cellcolumnManagerRow1LastHourAbdnPerc
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1LastHourAbdnPerc, "cellcolumnManagerRow1LastHourAbdnPerc");
			this.cellcolumnManagerRow1LastHourAbdnPerc.Initialize("LastHourAbdnPerc");
			// 
			// cellcolumnManagerRow1Last15AbdnPerc
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1Last15AbdnPerc, "cellcolumnManagerRow1Last15AbdnPerc");
			this.cellcolumnManagerRow1Last15AbdnPerc.Initialize("Last15AbdnPerc");
			// 
			// cellcolumnManagerRow1QueueNowtblAgentGroupShift
			// 
            resources.ApplyResources(this.cellcolumnManagerRow1QueueNowtblAgentGroupShift, "cellcolumnManagerRow1QueueNowtblAgentGroupShift");
			this.cellcolumnManagerRow1QueueNowtblAgentGroupShift.Initialize("QueueNowtblAgentGroupShift");
			// 
			// cellqueueNowColManagerRemoteCallsWaiting
			// 
            resources.ApplyResources(this.cellqueueNowColManagerRemoteCallsWaiting, "cellqueueNowColManagerRemoteCallsWaiting");
			this.cellqueueNowColManagerRemoteCallsWaiting.Initialize("RemoteCallsWaiting");
			// 
			// cellqueueNowColManagerRemoteLongestWaiting
			// 
            resources.ApplyResources(this.cellqueueNowColManagerRemoteLongestWaiting, "cellqueueNowColManagerRemoteLongestWaiting");
			this.cellqueueNowColManagerRemoteLongestWaiting.Initialize("RemoteLongestWaiting");
			// 
			// cellqueueNowColManagerLoggedOut
			// 
            resources.ApplyResources(this.cellqueueNowColManagerLoggedOut, "cellqueueNowColManagerLoggedOut");
			this.cellqueueNowColManagerLoggedOut.Initialize("LoggedOut");
			// 
			// cellqueueNowColManagerLoggedInNotPresent
			// 
            resources.ApplyResources(this.cellqueueNowColManagerLoggedInNotPresent, "cellqueueNowColManagerLoggedInNotPresent");
			this.cellqueueNowColManagerLoggedInNotPresent.Initialize("LoggedInNotPresent");
			// 
			// cellqueueNowColManagerQueueReporting
			// 
            resources.ApplyResources(this.cellqueueNowColManagerQueueReporting, "cellqueueNowColManagerQueueReporting");
			this.cellqueueNowColManagerQueueReporting.Initialize("Reporting");
			// 
			// cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations
			// 
            resources.ApplyResources(this.cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations, "cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations");
			this.cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations.Initialize("EstimatedWaitTimeForNewConversations");
            //
            // cellcolumnManagerRow1TotalWorktimer
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1TotalWorktimer, "cellcolumnManagerRow1TotalWorktimer");
            this.cellcolumnManagerRow1TotalWorktimer.Initialize("TotalWorktimer");
            // 
            // cellcolumnManagerRow1TotalMakeBusy
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1TotalMakeBusy, "cellcolumnManagerRow1TotalMakeBusy");
            this.cellcolumnManagerRow1TotalMakeBusy.Initialize("TotalMakeBusy");
            // 
            // cellcolumnManagerRow1TotalOccupancy
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1TotalOccupancy, "cellcolumnManagerRow1TotalOccupancy");
            this.cellcolumnManagerRow1TotalOccupancy.Initialize("TotalOccupancy");
            // 
            // cellcolumnManagerRow1HandleBy1Count
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy1Count, "cellcolumnManagerRow1HandleBy1Count");
            this.cellcolumnManagerRow1HandleBy1Count.Initialize("HandleBy1Count");
            // 
            // cellcolumnManagerRow1HandleBy2Count
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy2Count, "cellcolumnManagerRow1HandleBy2Count");
            this.cellcolumnManagerRow1HandleBy2Count.Initialize("HandleBy2Count");
            // 
            // cellcolumnManagerRow1HandleBy3Count
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy3Count, "cellcolumnManagerRow1HandleBy3Count");
            this.cellcolumnManagerRow1HandleBy3Count.Initialize("HandleBy3Count");
            // 
            // cellcolumnManagerRow1HandleBy4Count
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1HandleBy4Count, "cellcolumnManagerRow1HandleBy4Count");
            this.cellcolumnManagerRow1HandleBy4Count.Initialize("HandleBy4Count");
            // 
            // AgentGroupProgress
            // 
            this.AgentGroupProgress.BackGradientEndColor = System.Drawing.Color.White;
            this.AgentGroupProgress.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.AgentGroupProgress.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Glossy;
            this.AgentGroupProgress.BackMultipleColors = new System.Drawing.Color[0];
            this.AgentGroupProgress.BackSegments = false;
            this.AgentGroupProgress.BackTubeEndColor = System.Drawing.Color.White;
            this.AgentGroupProgress.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.AgentGroupProgress.BorderColor = System.Drawing.Color.Black;
            this.AgentGroupProgress.CustomWaitingRender = false;
            resources.ApplyResources(this.AgentGroupProgress, "AgentGroupProgress");
            this.AgentGroupProgress.FontColor = System.Drawing.Color.White;
            this.AgentGroupProgress.ForegroundImage = null;
            this.AgentGroupProgress.ForeSegments = false;
            this.AgentGroupProgress.GradientEndColor = System.Drawing.Color.Lime;
            this.AgentGroupProgress.GradientStartColor = System.Drawing.Color.Red;
            this.AgentGroupProgress.MultipleColors = new System.Drawing.Color[0];
            this.AgentGroupProgress.Name = "AgentGroupProgress";
            this.AgentGroupProgress.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Tube;
            this.AgentGroupProgress.SegmentWidth = 12;
            this.AgentGroupProgress.Step = 1;
            this.AgentGroupProgress.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.AgentGroupProgress.ThemesEnabled = false;
            this.AgentGroupProgress.TubeEndColor = System.Drawing.Color.Yellow;
            this.AgentGroupProgress.TubeStartColor = System.Drawing.Color.Green;
            this.AgentGroupProgress.Value = 0;
            this.AgentGroupProgress.WaitingGradientWidth = 400;
            this.AgentGroupProgress.ValueChanged += new Syncfusion.Windows.Forms.Tools.ProgressBarValueChangedEventHandler(this.OnAgentGroupProgressValueChanged);
            // 
            // colIsSecondary
            // 
            resources.ApplyResources(this.colIsSecondary, "colIsSecondary");
			this.colIsSecondary.Initialize("IsSecondary");
            // 
            // cellagentColManagerIsSecondary
            // 
			this.cellagentColManagerIsSecondary.Initialize("IsSecondary");
            // 
            // cellagentRowTemplateIsSecondary
            // 
			this.cellagentRowTemplateIsSecondary.Initialize("IsSecondary");
            // 
            // Monitor_QueueNow
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridQueueNow);
            this.Controls.Add(this.AgentGroupProgress);

			this.Name = "Monitor_QueueNow";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.AgentGroupProgress, 0);
            this.Controls.SetChildIndex(this.gridQueueNow, 0);
			((System.ComponentModel.ISupportInitialize)(this.gridQueueNow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.queueNowRowTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailAgentShift)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.agentRowTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.agentColManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.queueNowColManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgentGroupProgress)).EndInit();
            this.ResumeLayout(false);
		}
	}
}
