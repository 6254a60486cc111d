/*
 * Loads each grid cell's fonts, alignment, formats and images from the form's resources.
 */
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueGroupNow : MonitorBase
    {
        /// <summary>
        /// Properties come from resource keys named after the cell, so appearance changes belong in
        /// the resources.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_QueueGroupNow));
            #region InitializeCells

            this.cellcolumnManagerRow1Idle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Idle.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Idle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Idle.Font")));
            this.cellcolumnManagerRow1Idle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Idle.FormatSpecifier");
            this.cellcolumnManagerRow1Idle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Idle.HorizontalAlignment")));
            this.cellcolumnManagerRow1Idle.NullText = resources.GetString("cellcolumnManagerRow1Idle.NullText");
            this.cellcolumnManagerRow1Idle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Idle.VerticalAlignment")));
            this.cellcolumnManagerRow1Idle.Initialize("Idle");

            this.cellcolumnManagerRow1NonACD.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1NonACD.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1NonACD.AccessibleDescription = resources.GetString("cellcolumnManagerRow1NonACD.AccessibleDescription");
            this.cellcolumnManagerRow1NonACD.AccessibleName = resources.GetString("cellcolumnManagerRow1NonACD.AccessibleName");
            this.cellcolumnManagerRow1NonACD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1NonACD.BackgroundImage")));
            this.cellcolumnManagerRow1NonACD.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1NonACD.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1NonACD.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1NonACD.BackgroundImageStyle")));
            this.cellcolumnManagerRow1NonACD.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1NonACD.Font")));
            this.cellcolumnManagerRow1NonACD.FormatSpecifier = resources.GetString("cellcolumnManagerRow1NonACD.FormatSpecifier");
            this.cellcolumnManagerRow1NonACD.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1NonACD.HorizontalAlignment")));
            this.cellcolumnManagerRow1NonACD.NullText = resources.GetString("cellcolumnManagerRow1NonACD.NullText");
            this.cellcolumnManagerRow1NonACD.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1NonACD.VerticalAlignment")));
            this.cellcolumnManagerRow1NonACD.Initialize("NonACD");

            this.cellcolumnManagerRow1Out.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Out.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Out.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Out.AccessibleDescription");
            this.cellcolumnManagerRow1Out.AccessibleName = resources.GetString("cellcolumnManagerRow1Out.AccessibleName");
            this.cellcolumnManagerRow1Out.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Out.BackgroundImage")));
            this.cellcolumnManagerRow1Out.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Out.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Out.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Out.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Out.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Out.Font")));
            this.cellcolumnManagerRow1Out.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Out.FormatSpecifier");
            this.cellcolumnManagerRow1Out.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Out.HorizontalAlignment")));
            this.cellcolumnManagerRow1Out.NullText = resources.GetString("cellcolumnManagerRow1Out.NullText");
            this.cellcolumnManagerRow1Out.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Out.VerticalAlignment")));
            this.cellcolumnManagerRow1Out.Initialize("Out");

            this.cellcolumnManagerRow1Unavailable.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Unavailable.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Unavailable.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Unavailable.AccessibleDescription");
            this.cellcolumnManagerRow1Unavailable.AccessibleName = resources.GetString("cellcolumnManagerRow1Unavailable.AccessibleName");
            this.cellcolumnManagerRow1Unavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Unavailable.BackgroundImage")));
            this.cellcolumnManagerRow1Unavailable.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Unavailable.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Unavailable.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Unavailable.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Unavailable.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Unavailable.Font")));
            this.cellcolumnManagerRow1Unavailable.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Unavailable.FormatSpecifier");
            this.cellcolumnManagerRow1Unavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Unavailable.HorizontalAlignment")));
            this.cellcolumnManagerRow1Unavailable.NullText = resources.GetString("cellcolumnManagerRow1Unavailable.NullText");
            this.cellcolumnManagerRow1Unavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Unavailable.VerticalAlignment")));
            this.cellcolumnManagerRow1Unavailable.Initialize("Unavailable");

            this.cellcolumnManagerRow1Offered.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Offered.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Offered.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Offered.AccessibleDescription");
            this.cellcolumnManagerRow1Offered.AccessibleName = resources.GetString("cellcolumnManagerRow1Offered.AccessibleName");
            this.cellcolumnManagerRow1Offered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Offered.BackgroundImage")));
            this.cellcolumnManagerRow1Offered.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Offered.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Offered.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Offered.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Offered.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Offered.Font")));
            this.cellcolumnManagerRow1Offered.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Offered.FormatSpecifier");
            this.cellcolumnManagerRow1Offered.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Offered.HorizontalAlignment")));
            this.cellcolumnManagerRow1Offered.NullText = resources.GetString("cellcolumnManagerRow1Offered.NullText");
            this.cellcolumnManagerRow1Offered.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Offered.VerticalAlignment")));
            this.cellcolumnManagerRow1Offered.Initialize("Offered");

            this.cellcolumnManagerRow1Handled.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Handled.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Handled.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Handled.AccessibleDescription");
            this.cellcolumnManagerRow1Handled.AccessibleName = resources.GetString("cellcolumnManagerRow1Handled.AccessibleName");
            this.cellcolumnManagerRow1Handled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImage")));
            this.cellcolumnManagerRow1Handled.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Handled.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Handled.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Handled.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Handled.Font")));
            this.cellcolumnManagerRow1Handled.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Handled.FormatSpecifier");
            this.cellcolumnManagerRow1Handled.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.HorizontalAlignment")));
            this.cellcolumnManagerRow1Handled.NullText = resources.GetString("cellcolumnManagerRow1Handled.NullText");
            this.cellcolumnManagerRow1Handled.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Handled.VerticalAlignment")));
            this.cellcolumnManagerRow1Handled.Initialize("Handled");

            this.cellcolumnManagerRow1Abandoned.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Abandoned.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Abandoned.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Abandoned.AccessibleDescription");
            this.cellcolumnManagerRow1Abandoned.AccessibleName = resources.GetString("cellcolumnManagerRow1Abandoned.AccessibleName");
            this.cellcolumnManagerRow1Abandoned.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Abandoned.BackgroundImage")));
            this.cellcolumnManagerRow1Abandoned.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Abandoned.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Abandoned.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Abandoned.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Abandoned.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Abandoned.Font")));
            this.cellcolumnManagerRow1Abandoned.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Abandoned.FormatSpecifier");
            this.cellcolumnManagerRow1Abandoned.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Abandoned.HorizontalAlignment")));
            this.cellcolumnManagerRow1Abandoned.NullText = resources.GetString("cellcolumnManagerRow1Abandoned.NullText");
            this.cellcolumnManagerRow1Abandoned.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Abandoned.VerticalAlignment")));
            this.cellcolumnManagerRow1Abandoned.Initialize("Abandoned");

            this.cellcolumnManagerRow1Interflow.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Interflow.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleDescription");
            this.cellcolumnManagerRow1Interflow.AccessibleName = resources.GetString("cellcolumnManagerRow1Interflow.AccessibleName");
            this.cellcolumnManagerRow1Interflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImage")));
            this.cellcolumnManagerRow1Interflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Interflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Interflow.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Interflow.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Interflow.Font")));
            this.cellcolumnManagerRow1Interflow.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Interflow.FormatSpecifier");
            this.cellcolumnManagerRow1Interflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.HorizontalAlignment")));
            this.cellcolumnManagerRow1Interflow.NullText = resources.GetString("cellcolumnManagerRow1Interflow.NullText");
            this.cellcolumnManagerRow1Interflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Interflow.VerticalAlignment")));
            this.cellcolumnManagerRow1Interflow.Initialize("Interflow");

            this.cellcolumnManagerRow1Requeue.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Requeue.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleDescription");
            this.cellcolumnManagerRow1Requeue.AccessibleName = resources.GetString("cellcolumnManagerRow1Requeue.AccessibleName");
            this.cellcolumnManagerRow1Requeue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImage")));
            this.cellcolumnManagerRow1Requeue.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Requeue.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Requeue.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Requeue.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Requeue.Font")));
            this.cellcolumnManagerRow1Requeue.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Requeue.FormatSpecifier");
            this.cellcolumnManagerRow1Requeue.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.HorizontalAlignment")));
            this.cellcolumnManagerRow1Requeue.NullText = resources.GetString("cellcolumnManagerRow1Requeue.NullText");
            this.cellcolumnManagerRow1Requeue.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Requeue.VerticalAlignment")));
            this.cellcolumnManagerRow1Requeue.Initialize("Requeue");

            this.cellcolumnManagerRow1AverageTTHandle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTTHandle.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1AverageTTHandle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTTHandle.AccessibleDescription");
            this.cellcolumnManagerRow1AverageTTHandle.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTTHandle.AccessibleName");
            this.cellcolumnManagerRow1AverageTTHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.BackgroundImage")));
            this.cellcolumnManagerRow1AverageTTHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1AverageTTHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.BackgroundImageStyle")));
            this.cellcolumnManagerRow1AverageTTHandle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.Font")));
            this.cellcolumnManagerRow1AverageTTHandle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTTHandle.FormatSpecifier");
            this.cellcolumnManagerRow1AverageTTHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.HorizontalAlignment")));
            this.cellcolumnManagerRow1AverageTTHandle.NullText = resources.GetString("cellcolumnManagerRow1AverageTTHandle.NullText");
            this.cellcolumnManagerRow1AverageTTHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTHandle.VerticalAlignment")));
            this.cellcolumnManagerRow1AverageTTHandle.Initialize("AverageTTHandle");

            this.cellcolumnManagerRow1AverageTTAbandon.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTTAbandon.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1AverageTTAbandon.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTTAbandon.AccessibleDescription");
            this.cellcolumnManagerRow1AverageTTAbandon.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTTAbandon.AccessibleName");
            this.cellcolumnManagerRow1AverageTTAbandon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.BackgroundImage")));
            this.cellcolumnManagerRow1AverageTTAbandon.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1AverageTTAbandon.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.BackgroundImageStyle")));
            this.cellcolumnManagerRow1AverageTTAbandon.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.Font")));
            this.cellcolumnManagerRow1AverageTTAbandon.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTTAbandon.FormatSpecifier");
            this.cellcolumnManagerRow1AverageTTAbandon.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.HorizontalAlignment")));
            this.cellcolumnManagerRow1AverageTTAbandon.NullText = resources.GetString("cellcolumnManagerRow1AverageTTAbandon.NullText");
            this.cellcolumnManagerRow1AverageTTAbandon.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTTAbandon.VerticalAlignment")));
            this.cellcolumnManagerRow1AverageTTAbandon.Initialize("AverageTTAbandon");

            this.cellcolumnManagerRow1AverageTalk.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1AverageTalk.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleDescription");
            this.cellcolumnManagerRow1AverageTalk.AccessibleName = resources.GetString("cellcolumnManagerRow1AverageTalk.AccessibleName");
            this.cellcolumnManagerRow1AverageTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImage")));
            this.cellcolumnManagerRow1AverageTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1AverageTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AverageTalk.BackgroundImageStyle")));
            this.cellcolumnManagerRow1AverageTalk.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AverageTalk.Font")));
            this.cellcolumnManagerRow1AverageTalk.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AverageTalk.FormatSpecifier");
            this.cellcolumnManagerRow1AverageTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.HorizontalAlignment")));
            this.cellcolumnManagerRow1AverageTalk.NullText = resources.GetString("cellcolumnManagerRow1AverageTalk.NullText");
            this.cellcolumnManagerRow1AverageTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AverageTalk.VerticalAlignment")));
            this.cellcolumnManagerRow1AverageTalk.Initialize("AverageTalk");

            this.cellcolumnManagerRow1ServiceLevelPercentage.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentage.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1ServiceLevelPercentage.AccessibleDescription = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentage.AccessibleDescription");
            this.cellcolumnManagerRow1ServiceLevelPercentage.AccessibleName = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentage.AccessibleName");
            this.cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImage")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.BackgroundImageStyle")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.Font")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.FormatSpecifier = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentage.FormatSpecifier");
            this.cellcolumnManagerRow1ServiceLevelPercentage.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.HorizontalAlignment")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.NullText = resources.GetString("cellcolumnManagerRow1ServiceLevelPercentage.NullText");
            this.cellcolumnManagerRow1ServiceLevelPercentage.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1ServiceLevelPercentage.VerticalAlignment")));
            this.cellcolumnManagerRow1ServiceLevelPercentage.Initialize("ServiceLevelPercentage");

            this.cellcolumnManagerRow1HandledPercentage.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandledPercentage.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandledPercentage.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandledPercentage.AccessibleDescription");
            this.cellcolumnManagerRow1HandledPercentage.AccessibleName = resources.GetString("cellcolumnManagerRow1HandledPercentage.AccessibleName");
            this.cellcolumnManagerRow1HandledPercentage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.BackgroundImage")));
            this.cellcolumnManagerRow1HandledPercentage.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandledPercentage.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandledPercentage.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.Font")));
            this.cellcolumnManagerRow1HandledPercentage.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandledPercentage.FormatSpecifier");
            this.cellcolumnManagerRow1HandledPercentage.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandledPercentage.NullText = resources.GetString("cellcolumnManagerRow1HandledPercentage.NullText");
            this.cellcolumnManagerRow1HandledPercentage.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandledPercentage.VerticalAlignment")));
            this.cellcolumnManagerRow1HandledPercentage.Initialize("HandledPercentage");

            this.cellcolumnManagerRow1HandleBy1.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy1.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy1.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy1.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy1.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy1.AccessibleName");
            this.cellcolumnManagerRow1HandleBy1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy1.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy1.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy1.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy1.Font")));
            this.cellcolumnManagerRow1HandleBy1.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy1.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy1.NullText = resources.GetString("cellcolumnManagerRow1HandleBy1.NullText");
            this.cellcolumnManagerRow1HandleBy1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy1.Initialize("HandleBy1");

            this.cellcolumnManagerRow1HandleBy2.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy2.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy2.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy2.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy2.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy2.AccessibleName");
            this.cellcolumnManagerRow1HandleBy2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy2.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy2.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy2.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy2.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy2.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy2.Font")));
            this.cellcolumnManagerRow1HandleBy2.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy2.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy2.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy2.NullText = resources.GetString("cellcolumnManagerRow1HandleBy2.NullText");
            this.cellcolumnManagerRow1HandleBy2.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy2.Initialize("HandleBy2");

            this.cellcolumnManagerRow1HandleBy3.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy3.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy3.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy3.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy3.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy3.AccessibleName");
            this.cellcolumnManagerRow1HandleBy3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy3.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy3.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy3.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy3.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy3.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy3.Font")));
            this.cellcolumnManagerRow1HandleBy3.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy3.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy3.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy3.NullText = resources.GetString("cellcolumnManagerRow1HandleBy3.NullText");
            this.cellcolumnManagerRow1HandleBy3.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy3.Initialize("HandleBy3");

            this.cellcolumnManagerRow1HandleBy4.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy4.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy4.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy4.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy4.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy4.AccessibleName");
            this.cellcolumnManagerRow1HandleBy4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy4.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy4.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy4.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy4.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy4.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy4.Font")));
            this.cellcolumnManagerRow1HandleBy4.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy4.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy4.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy4.NullText = resources.GetString("cellcolumnManagerRow1HandleBy4.NullText");
            this.cellcolumnManagerRow1HandleBy4.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy4.Initialize("HandleBy4");

            this.cellcolumnManagerRow1HandleBy1Count.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy1Count.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy1Count.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy1Count.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy1Count.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy1Count.AccessibleName");
            this.cellcolumnManagerRow1HandleBy1Count.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy1Count.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy1Count.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy1Count.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.Font")));
            this.cellcolumnManagerRow1HandleBy1Count.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy1Count.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy1Count.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy1Count.NullText = resources.GetString("cellcolumnManagerRow1HandleBy1Count.NullText");
            this.cellcolumnManagerRow1HandleBy1Count.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy1Count.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy1Count.Initialize("HandleBy1Count");

            this.cellcolumnManagerRow1HandleBy2Count.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy2Count.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy2Count.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy2Count.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy2Count.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy2Count.AccessibleName");
            this.cellcolumnManagerRow1HandleBy2Count.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy2Count.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy2Count.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy2Count.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.Font")));
            this.cellcolumnManagerRow1HandleBy2Count.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy2Count.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy2Count.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy2Count.NullText = resources.GetString("cellcolumnManagerRow1HandleBy2Count.NullText");
            this.cellcolumnManagerRow1HandleBy2Count.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy2Count.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy2Count.Initialize("HandleBy2Count");

            this.cellcolumnManagerRow1HandleBy3Count.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy3Count.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy3Count.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy3Count.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy3Count.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy3Count.AccessibleName");
            this.cellcolumnManagerRow1HandleBy3Count.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy3Count.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy3Count.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy3Count.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.Font")));
            this.cellcolumnManagerRow1HandleBy3Count.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy3Count.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy3Count.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy3Count.NullText = resources.GetString("cellcolumnManagerRow1HandleBy3Count.NullText");
            this.cellcolumnManagerRow1HandleBy3Count.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy3Count.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy3Count.Initialize("HandleBy3Count");

            this.cellcolumnManagerRow1HandleBy4Count.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1HandleBy4Count.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1HandleBy4Count.AccessibleDescription = resources.GetString("cellcolumnManagerRow1HandleBy4Count.AccessibleDescription");
            this.cellcolumnManagerRow1HandleBy4Count.AccessibleName = resources.GetString("cellcolumnManagerRow1HandleBy4Count.AccessibleName");
            this.cellcolumnManagerRow1HandleBy4Count.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.BackgroundImage")));
            this.cellcolumnManagerRow1HandleBy4Count.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1HandleBy4Count.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.BackgroundImageStyle")));
            this.cellcolumnManagerRow1HandleBy4Count.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.Font")));
            this.cellcolumnManagerRow1HandleBy4Count.FormatSpecifier = resources.GetString("cellcolumnManagerRow1HandleBy4Count.FormatSpecifier");
            this.cellcolumnManagerRow1HandleBy4Count.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.HorizontalAlignment")));
            this.cellcolumnManagerRow1HandleBy4Count.NullText = resources.GetString("cellcolumnManagerRow1HandleBy4Count.NullText");
            this.cellcolumnManagerRow1HandleBy4Count.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1HandleBy4Count.VerticalAlignment")));
            this.cellcolumnManagerRow1HandleBy4Count.Initialize("HandleBy4Count");

            this.cellcolumnManagerRow1TotalTalk.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1TotalTalk.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleDescription");
            this.cellcolumnManagerRow1TotalTalk.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalTalk.AccessibleName");
            this.cellcolumnManagerRow1TotalTalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImage")));
            this.cellcolumnManagerRow1TotalTalk.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1TotalTalk.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalTalk.BackgroundImageStyle")));
            this.cellcolumnManagerRow1TotalTalk.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalTalk.Font")));
            this.cellcolumnManagerRow1TotalTalk.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalTalk.FormatSpecifier");
            this.cellcolumnManagerRow1TotalTalk.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.HorizontalAlignment")));
            this.cellcolumnManagerRow1TotalTalk.NullText = resources.GetString("cellcolumnManagerRow1TotalTalk.NullText");
            this.cellcolumnManagerRow1TotalTalk.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalTalk.VerticalAlignment")));
            this.cellcolumnManagerRow1TotalTalk.Initialize("TotalTalk");

            this.cellcolumnManagerRow1TotalWorktimer.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1TotalWorktimer.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleDescription");
            this.cellcolumnManagerRow1TotalWorktimer.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalWorktimer.AccessibleName");
            this.cellcolumnManagerRow1TotalWorktimer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImage")));
            this.cellcolumnManagerRow1TotalWorktimer.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1TotalWorktimer.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.BackgroundImageStyle")));
            this.cellcolumnManagerRow1TotalWorktimer.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.Font")));
            this.cellcolumnManagerRow1TotalWorktimer.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalWorktimer.FormatSpecifier");
            this.cellcolumnManagerRow1TotalWorktimer.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.HorizontalAlignment")));
            this.cellcolumnManagerRow1TotalWorktimer.NullText = resources.GetString("cellcolumnManagerRow1TotalWorktimer.NullText");
            this.cellcolumnManagerRow1TotalWorktimer.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalWorktimer.VerticalAlignment")));
            this.cellcolumnManagerRow1TotalWorktimer.Initialize("TotalWorktimer");

            this.cellcolumnManagerRow1TotalMakeBusy.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1TotalMakeBusy.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleDescription");
            this.cellcolumnManagerRow1TotalMakeBusy.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.AccessibleName");
            this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImage")));
            this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1TotalMakeBusy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.BackgroundImageStyle")));
            this.cellcolumnManagerRow1TotalMakeBusy.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.Font")));
            this.cellcolumnManagerRow1TotalMakeBusy.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.FormatSpecifier");
            this.cellcolumnManagerRow1TotalMakeBusy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.HorizontalAlignment")));
            this.cellcolumnManagerRow1TotalMakeBusy.NullText = resources.GetString("cellcolumnManagerRow1TotalMakeBusy.NullText");
            this.cellcolumnManagerRow1TotalMakeBusy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalMakeBusy.VerticalAlignment")));
            this.cellcolumnManagerRow1TotalMakeBusy.Initialize("TotalMakeBusy");

            this.cellcolumnManagerRow1TotalOccupancy.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1TotalOccupancy.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleDescription");
            this.cellcolumnManagerRow1TotalOccupancy.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalOccupancy.AccessibleName");
            this.cellcolumnManagerRow1TotalOccupancy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImage")));
            this.cellcolumnManagerRow1TotalOccupancy.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1TotalOccupancy.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.BackgroundImageStyle")));
            this.cellcolumnManagerRow1TotalOccupancy.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.Font")));
            this.cellcolumnManagerRow1TotalOccupancy.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalOccupancy.FormatSpecifier");
            this.cellcolumnManagerRow1TotalOccupancy.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.HorizontalAlignment")));
            this.cellcolumnManagerRow1TotalOccupancy.NullText = resources.GetString("cellcolumnManagerRow1TotalOccupancy.NullText");
            this.cellcolumnManagerRow1TotalOccupancy.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalOccupancy.VerticalAlignment")));
            this.cellcolumnManagerRow1TotalOccupancy.Initialize("TotalOccupancy");

            this.cellcolumnManagerRow1TotalQUnavailable.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1TotalQUnavailable.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1TotalQUnavailable.AccessibleDescription = resources.GetString("cellcolumnManagerRow1TotalQUnavailable.AccessibleDescription");
            this.cellcolumnManagerRow1TotalQUnavailable.AccessibleName = resources.GetString("cellcolumnManagerRow1TotalQUnavailable.AccessibleName");
            this.cellcolumnManagerRow1TotalQUnavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.BackgroundImage")));
            this.cellcolumnManagerRow1TotalQUnavailable.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1TotalQUnavailable.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.BackgroundImageStyle")));
            this.cellcolumnManagerRow1TotalQUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.Font")));
            this.cellcolumnManagerRow1TotalQUnavailable.FormatSpecifier = resources.GetString("cellcolumnManagerRow1TotalQUnavailable.FormatSpecifier");
            this.cellcolumnManagerRow1TotalQUnavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.HorizontalAlignment")));
            this.cellcolumnManagerRow1TotalQUnavailable.NullText = resources.GetString("cellcolumnManagerRow1TotalQUnavailable.NullText");
            this.cellcolumnManagerRow1TotalQUnavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1TotalQUnavailable.VerticalAlignment")));
            this.cellcolumnManagerRow1TotalQUnavailable.Initialize("TotalQUnavailable");

            this.cellcolumnManagerRow1CurrentQUnavailable.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1CurrentQUnavailable.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1CurrentQUnavailable.AccessibleDescription = resources.GetString("cellcolumnManagerRow1CurrentQUnavailable.AccessibleDescription");
            this.cellcolumnManagerRow1CurrentQUnavailable.AccessibleName = resources.GetString("cellcolumnManagerRow1CurrentQUnavailable.AccessibleName");
            this.cellcolumnManagerRow1CurrentQUnavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.BackgroundImage")));
            this.cellcolumnManagerRow1CurrentQUnavailable.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1CurrentQUnavailable.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.BackgroundImageStyle")));
            this.cellcolumnManagerRow1CurrentQUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.Font")));
            this.cellcolumnManagerRow1CurrentQUnavailable.FormatSpecifier = resources.GetString("cellcolumnManagerRow1CurrentQUnavailable.FormatSpecifier");
            this.cellcolumnManagerRow1CurrentQUnavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.HorizontalAlignment")));
            this.cellcolumnManagerRow1CurrentQUnavailable.NullText = resources.GetString("cellcolumnManagerRow1CurrentQUnavailable.NullText");
            this.cellcolumnManagerRow1CurrentQUnavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1CurrentQUnavailable.VerticalAlignment")));
            this.cellcolumnManagerRow1CurrentQUnavailable.Initialize("CurrentQUnavailable");

            this.cellcolumnManagerRow1LastHourOffered.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourOffered.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1LastHourOffered.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourOffered.AccessibleDescription");
            #endregion
        }
    }
}
