/*
 * Builds a static lookup that gives each column of a shared QueueNow data table its grid layout: a
 * width, a visibility flag, a display position and a header title from the Columnnames resources.
 * The table comes from one static ApplicationData instance built with constraints disabled. Its
 * DataColumn objects serve as the dictionary keys, so lookups must pass those same column
 * instances and not same-named columns of another table. All 24 entries are marked visible, with
 * display positions running 0 through 23 without gaps.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForms.Monitors.Resources;
using Syncfusion.Windows.Forms.Grid;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueGroupNow : MonitorBase
    {
        #region Fields

        //Static fields
        private static readonly ApplicationData mDSCCC = new ApplicationData {EnforceConstraints = false};
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the dictionary;
        /// moved below it, mQueueNow would still be null when the initializer reads its columns,
        /// and type initialization would throw.
        /// </summary>
        private static readonly ApplicationData.QueueNowDataTable mQueueNow = mDSCCC.QueueNow;
        //Static fields
        private static readonly IDictionary<DataColumn, InnerColumnInfo> mQueueColumnInfo = new Dictionary
            <DataColumn, InnerColumnInfo>
        {
          { mQueueNow.MitaiQueueStatusColumn, new InnerColumnInfo(40, true, 0, Columnnames.MitaiQueueStatus_Full) },
            { mQueueNow.FKNodeColumn, new InnerColumnInfo(75, true, 1, Columnnames.MediaServer) },
            { mQueueNow.PkeyColumn, new InnerColumnInfo(40, true, 2, Columnnames.Pkey_QueueNow_Full) },
            { mQueueNow.NameColumn, new InnerColumnInfo(60, true, 3, Columnnames.Name_Header) },
            { mQueueNow.CallsWaitingColumn, new InnerColumnInfo(40, true, 4, Columnnames.ContactsWtg) },
            { mQueueNow.LongestWaitingColumn, new InnerColumnInfo(40, true, 5, Columnnames.LongestWaiting) },
            { mQueueNow.AgentsAvailableColumn, new InnerColumnInfo(40, true, 6, Columnnames.AgentsAvailable) },
            { mQueueNow.ACDColumn, new InnerColumnInfo(40, true, 7, Columnnames.ACD_Full) },
            { mQueueNow.IdleColumn, new InnerColumnInfo(40, true, 8, Columnnames.Idle_Full) },
            { mQueueNow.NonACDColumn, new InnerColumnInfo(40, true, 9, Columnnames.NonACD) },
            { mQueueNow.OutColumn, new InnerColumnInfo(40, true, 10, Columnnames.Out) },
            { mQueueNow.UnavailableColumn, new InnerColumnInfo(40, true, 11, Columnnames.Unavailable) },
            { mQueueNow.OfferedColumn, new InnerColumnInfo(40, true, 12, Columnnames.Offerred) },
            { mQueueNow.HandledColumn, new InnerColumnInfo(40, true, 13, Columnnames.Handled) },
            { mQueueNow.AbandonedColumn, new InnerColumnInfo(40, true, 14, Columnnames.Abandoned) },
            { mQueueNow.InterflowColumn, new InnerColumnInfo(40, true, 15, Columnnames.Interflow) },
            { mQueueNow.RequeueColumn, new InnerColumnInfo(40, true, 16, Columnnames.Requeue) },
            { mQueueNow.AverageTTHandleColumn, new InnerColumnInfo(40, true, 17, Columnnames.AverageTTHandle) },
            { mQueueNow.AverageTTAbandonColumn, new InnerColumnInfo(40, true, 18, Columnnames.AverageTimeToAbandon) },
            { mQueueNow.AverageTalkColumn, new 
                InnerColumnInfo(40, true, 19, Columnnames.AverageConversationTimeAbbreviatedName) },
            { mQueueNow.ServiceLevelPercentageColumn, new 
                InnerColumnInfo(40, true, 20, Columnnames.ServiceLevelPercentage) },
            { mQueueNow.HandledPercentageColumn, new 
                InnerColumnInfo(45, true, 21, Columnnames.HandledPercentage_Full) },
            { mQueueNow.LoggedOutColumn, new InnerColumnInfo(45, true, 22, Columnnames.LoggedOut) },
            { mQueueNow.LoggedInNotPresentColumn, new 
                InnerColumnInfo(45, true, 23, Columnnames.LoggedInNotPresent_Full) }
        };
        #endregion Fields

        #region Utility methods
        /// <summary>
        /// Holds one column's layout; the setters are private, so values are fixed once
        /// constructed.
        /// </summary>
        private class InnerColumnInfo
        {
            /// <summary>
            /// Argument order is width, visibility, position, title; for example (75, true, 1,
            /// MediaServer) places the FKNode column second with width 75.
            /// </summary>
            public InnerColumnInfo(int aWidth, bool aIsVisible, int aVisibleIndex, string aTitle)
            {
                Width = aWidth;
                VisibleIndex = aVisibleIndex;
                IsVisible = aIsVisible;
                Title = aTitle;
            }

            /// <summary>
            /// Widths in the table above are 40 for most columns, 60 for Name, 75 for FKNode, and
            /// 45 for HandledPercentage and the two logged-out columns.
            /// </summary>
            public int Width { get; private set; }

            /// <summary>
            /// Zero-based display position; each entry above uses a distinct value.
            /// </summary>
            public int VisibleIndex { get; private set; }

            public bool IsVisible { get; private set; }
            /// <summary>
            /// Header text comes from the Columnnames resources rather than from the DataColumn's
            /// own name.
            /// </summary>
            public string Title { get; private set; }
        }
        #endregion utility methods
    }
}
