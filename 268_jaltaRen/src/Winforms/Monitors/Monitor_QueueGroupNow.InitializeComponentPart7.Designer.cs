namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Monitor
	/// </summary>
	public partial class Monitor_QueueGroupNow : MonitorBase
	{
		private void InitializeComponentPart7()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_QueueGroupNow));

			// 
			// cellcolumnManagerRow1LastHourOffered
			// 
			cellcolumnManagerRow1LastHourOffered.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourOffered.AccessibleName");
			cellcolumnManagerRow1LastHourOffered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.BackgroundImage")));
			cellcolumnManagerRow1LastHourOffered.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourOffered.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourOffered.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.Font")));
			cellcolumnManagerRow1LastHourOffered.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourOffered.FormatSpecifier");
			cellcolumnManagerRow1LastHourOffered.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourOffered.NullText = resources.GetString("cellcolumnManagerRow1LastHourOffered.NullText");
			cellcolumnManagerRow1LastHourOffered.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourOffered.VerticalAlignment")));
			cellcolumnManagerRow1LastHourOffered.Initialize("LastHourOffered");
			// 
			// cellcolumnManagerRow1LastHourTTHandle
			// 
			cellcolumnManagerRow1LastHourTTHandle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourTTHandle.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourTTHandle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourTTHandle.AccessibleDescription");
			cellcolumnManagerRow1LastHourTTHandle.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourTTHandle.AccessibleName");
			cellcolumnManagerRow1LastHourTTHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.BackgroundImage")));
			cellcolumnManagerRow1LastHourTTHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourTTHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourTTHandle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.Font")));
			cellcolumnManagerRow1LastHourTTHandle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourTTHandle.FormatSpecifier");
			cellcolumnManagerRow1LastHourTTHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourTTHandle.NullText = resources.GetString("cellcolumnManagerRow1LastHourTTHandle.NullText");
			cellcolumnManagerRow1LastHourTTHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTTHandle.VerticalAlignment")));
			cellcolumnManagerRow1LastHourTTHandle.Initialize("LastHourTTHandle");
			// 
			// cellcolumnManagerRow1LastHourHandlePerc
			// 
			cellcolumnManagerRow1LastHourHandlePerc.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourHandlePerc.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourHandlePerc.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourHandlePerc.AccessibleDescription");
			cellcolumnManagerRow1LastHourHandlePerc.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourHandlePerc.AccessibleName");
			cellcolumnManagerRow1LastHourHandlePerc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.BackgroundImage")));
			cellcolumnManagerRow1LastHourHandlePerc.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourHandlePerc.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourHandlePerc.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.Font")));
			cellcolumnManagerRow1LastHourHandlePerc.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourHandlePerc.FormatSpecifier");
			cellcolumnManagerRow1LastHourHandlePerc.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourHandlePerc.NullText = resources.GetString("cellcolumnManagerRow1LastHourHandlePerc.NullText");
			cellcolumnManagerRow1LastHourHandlePerc.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandlePerc.VerticalAlignment")));
			cellcolumnManagerRow1LastHourHandlePerc.Initialize("LastHourHandlePerc");
			// 
			// cellcolumnManagerRow1LastHourTSF
			// 
			cellcolumnManagerRow1LastHourTSF.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourTSF.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourTSF.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourTSF.AccessibleDescription");
			cellcolumnManagerRow1LastHourTSF.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourTSF.AccessibleName");
			cellcolumnManagerRow1LastHourTSF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.BackgroundImage")));
			cellcolumnManagerRow1LastHourTSF.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourTSF.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourTSF.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.Font")));
			cellcolumnManagerRow1LastHourTSF.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourTSF.FormatSpecifier");
			cellcolumnManagerRow1LastHourTSF.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourTSF.NullText = resources.GetString("cellcolumnManagerRow1LastHourTSF.NullText");
			cellcolumnManagerRow1LastHourTSF.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourTSF.VerticalAlignment")));
			cellcolumnManagerRow1LastHourTSF.Initialize("LastHourTSF");
			// 
			// cellcolumnManagerRow1LastHourHandle
			// 
			cellcolumnManagerRow1LastHourHandle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourHandle.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourHandle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourHandle.AccessibleDescription");
			cellcolumnManagerRow1LastHourHandle.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourHandle.AccessibleName");
			cellcolumnManagerRow1LastHourHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.BackgroundImage")));
			cellcolumnManagerRow1LastHourHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourHandle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.Font")));
			cellcolumnManagerRow1LastHourHandle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourHandle.FormatSpecifier");
			cellcolumnManagerRow1LastHourHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourHandle.NullText = resources.GetString("cellcolumnManagerRow1LastHourHandle.NullText");
			cellcolumnManagerRow1LastHourHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourHandle.VerticalAlignment")));
			cellcolumnManagerRow1LastHourHandle.Initialize("LastHourHandle");
			// 
			// cellcolumnManagerRow1LastHourAbdn
			// 
			cellcolumnManagerRow1LastHourAbdn.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourAbdn.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourAbdn.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourAbdn.AccessibleDescription");
			cellcolumnManagerRow1LastHourAbdn.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourAbdn.AccessibleName");
			cellcolumnManagerRow1LastHourAbdn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.BackgroundImage")));
			cellcolumnManagerRow1LastHourAbdn.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourAbdn.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourAbdn.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.Font")));
			cellcolumnManagerRow1LastHourAbdn.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourAbdn.FormatSpecifier");
			cellcolumnManagerRow1LastHourAbdn.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourAbdn.NullText = resources.GetString("cellcolumnManagerRow1LastHourAbdn.NullText");
			cellcolumnManagerRow1LastHourAbdn.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdn.VerticalAlignment")));
			cellcolumnManagerRow1LastHourAbdn.Initialize("LastHourAbdn");
			// 
			// cellcolumnManagerRow1LastHourInterflow
			// 
			cellcolumnManagerRow1LastHourInterflow.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourInterflow.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourInterflow.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourInterflow.AccessibleDescription");
			cellcolumnManagerRow1LastHourInterflow.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourInterflow.AccessibleName");
			cellcolumnManagerRow1LastHourInterflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.BackgroundImage")));
			cellcolumnManagerRow1LastHourInterflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourInterflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourInterflow.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.Font")));
			cellcolumnManagerRow1LastHourInterflow.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourInterflow.FormatSpecifier");
			cellcolumnManagerRow1LastHourInterflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourInterflow.NullText = resources.GetString("cellcolumnManagerRow1LastHourInterflow.NullText");
			cellcolumnManagerRow1LastHourInterflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourInterflow.VerticalAlignment")));
			cellcolumnManagerRow1LastHourInterflow.Initialize("LastHourInterflow");
			// 
			// cellcolumnManagerRow1LastHourUnavailable
			// 
			cellcolumnManagerRow1LastHourUnavailable.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourUnavailable.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourUnavailable.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourUnavailable.AccessibleDescription");
			cellcolumnManagerRow1LastHourUnavailable.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourUnavailable.AccessibleName");
			cellcolumnManagerRow1LastHourUnavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.BackgroundImage")));
			cellcolumnManagerRow1LastHourUnavailable.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourUnavailable.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.Font")));
			cellcolumnManagerRow1LastHourUnavailable.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourUnavailable.FormatSpecifier");
			cellcolumnManagerRow1LastHourUnavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourUnavailable.NullText = resources.GetString("cellcolumnManagerRow1LastHourUnavailable.NullText");
			cellcolumnManagerRow1LastHourUnavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourUnavailable.VerticalAlignment")));
			cellcolumnManagerRow1LastHourUnavailable.Initialize("LastHourUnavailable");
			// 
			// cellcolumnManagerRow1LastHourAvgHandle
			// 
			cellcolumnManagerRow1LastHourAvgHandle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourAvgHandle.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourAvgHandle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourAvgHandle.AccessibleDescription");
			cellcolumnManagerRow1LastHourAvgHandle.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourAvgHandle.AccessibleName");
			cellcolumnManagerRow1LastHourAvgHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.BackgroundImage")));
			cellcolumnManagerRow1LastHourAvgHandle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourAvgHandle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourAvgHandle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.Font")));
			cellcolumnManagerRow1LastHourAvgHandle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourAvgHandle.FormatSpecifier");
			cellcolumnManagerRow1LastHourAvgHandle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourAvgHandle.NullText = resources.GetString("cellcolumnManagerRow1LastHourAvgHandle.NullText");
			cellcolumnManagerRow1LastHourAvgHandle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAvgHandle.VerticalAlignment")));
			cellcolumnManagerRow1LastHourAvgHandle.Initialize("LastHourAvgHandle");
			// 
			// cellcolumnManagerRow1Last15Offered
			// 
			cellcolumnManagerRow1Last15Offered.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15Offered.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15Offered.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15Offered.AccessibleDescription");
			cellcolumnManagerRow1Last15Offered.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15Offered.AccessibleName");
			cellcolumnManagerRow1Last15Offered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15Offered.BackgroundImage")));
			cellcolumnManagerRow1Last15Offered.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Offered.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15Offered.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15Offered.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15Offered.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15Offered.Font")));
			cellcolumnManagerRow1Last15Offered.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15Offered.FormatSpecifier");
			cellcolumnManagerRow1Last15Offered.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Offered.HorizontalAlignment")));
			cellcolumnManagerRow1Last15Offered.NullText = resources.GetString("cellcolumnManagerRow1Last15Offered.NullText");
			cellcolumnManagerRow1Last15Offered.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Offered.VerticalAlignment")));
			cellcolumnManagerRow1Last15Offered.Initialize("Last15Offered");
			// 
			// cellcolumnManagerRow1Last15TT
			// 
			cellcolumnManagerRow1Last15TT.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15TT.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15TT.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15TT.AccessibleDescription");
			cellcolumnManagerRow1Last15TT.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15TT.AccessibleName");
			cellcolumnManagerRow1Last15TT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15TT.BackgroundImage")));
			cellcolumnManagerRow1Last15TT.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TT.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15TT.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15TT.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15TT.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15TT.Font")));
			cellcolumnManagerRow1Last15TT.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15TT.FormatSpecifier");
			cellcolumnManagerRow1Last15TT.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TT.HorizontalAlignment")));
			cellcolumnManagerRow1Last15TT.NullText = resources.GetString("cellcolumnManagerRow1Last15TT.NullText");
			cellcolumnManagerRow1Last15TT.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TT.VerticalAlignment")));
			cellcolumnManagerRow1Last15TT.Initialize("Last15TT");
			// 
			// cellcolumnManagerRow1Last15HandlePerc
			// 
			cellcolumnManagerRow1Last15HandlePerc.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15HandlePerc.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15HandlePerc.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15HandlePerc.AccessibleDescription");
			cellcolumnManagerRow1Last15HandlePerc.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15HandlePerc.AccessibleName");
			cellcolumnManagerRow1Last15HandlePerc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.BackgroundImage")));
			cellcolumnManagerRow1Last15HandlePerc.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15HandlePerc.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15HandlePerc.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.Font")));
			cellcolumnManagerRow1Last15HandlePerc.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15HandlePerc.FormatSpecifier");
			cellcolumnManagerRow1Last15HandlePerc.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.HorizontalAlignment")));
			cellcolumnManagerRow1Last15HandlePerc.NullText = resources.GetString("cellcolumnManagerRow1Last15HandlePerc.NullText");
			cellcolumnManagerRow1Last15HandlePerc.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandlePerc.VerticalAlignment")));
			cellcolumnManagerRow1Last15HandlePerc.Initialize("Last15HandlePerc");
			// 
			// cellcolumnManagerRow1Last15TSF
			// 
			cellcolumnManagerRow1Last15TSF.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15TSF.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15TSF.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15TSF.AccessibleDescription");
			cellcolumnManagerRow1Last15TSF.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15TSF.AccessibleName");
			cellcolumnManagerRow1Last15TSF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15TSF.BackgroundImage")));
			cellcolumnManagerRow1Last15TSF.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TSF.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15TSF.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15TSF.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15TSF.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15TSF.Font")));
			cellcolumnManagerRow1Last15TSF.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15TSF.FormatSpecifier");
			cellcolumnManagerRow1Last15TSF.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TSF.HorizontalAlignment")));
			cellcolumnManagerRow1Last15TSF.NullText = resources.GetString("cellcolumnManagerRow1Last15TSF.NullText");
			cellcolumnManagerRow1Last15TSF.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15TSF.VerticalAlignment")));
			cellcolumnManagerRow1Last15TSF.Initialize("Last15TSF");
			// 
			// cellcolumnManagerRow1Last15Handle
			// 
			cellcolumnManagerRow1Last15Handle.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15Handle.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15Handle.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15Handle.AccessibleDescription");
			cellcolumnManagerRow1Last15Handle.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15Handle.AccessibleName");
			cellcolumnManagerRow1Last15Handle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15Handle.BackgroundImage")));
			cellcolumnManagerRow1Last15Handle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Handle.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15Handle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15Handle.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15Handle.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15Handle.Font")));
			cellcolumnManagerRow1Last15Handle.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15Handle.FormatSpecifier");
			cellcolumnManagerRow1Last15Handle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Handle.HorizontalAlignment")));
			cellcolumnManagerRow1Last15Handle.NullText = resources.GetString("cellcolumnManagerRow1Last15Handle.NullText");
			cellcolumnManagerRow1Last15Handle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Handle.VerticalAlignment")));
			cellcolumnManagerRow1Last15Handle.Initialize("Last15Handle");
			// 
			// cellcolumnManagerRow1Last15Abdn
			// 
			cellcolumnManagerRow1Last15Abdn.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15Abdn.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15Abdn.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15Abdn.AccessibleDescription");
			cellcolumnManagerRow1Last15Abdn.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15Abdn.AccessibleName");
			cellcolumnManagerRow1Last15Abdn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.BackgroundImage")));
			cellcolumnManagerRow1Last15Abdn.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15Abdn.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15Abdn.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.Font")));
			cellcolumnManagerRow1Last15Abdn.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15Abdn.FormatSpecifier");
			cellcolumnManagerRow1Last15Abdn.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.HorizontalAlignment")));
			cellcolumnManagerRow1Last15Abdn.NullText = resources.GetString("cellcolumnManagerRow1Last15Abdn.NullText");
			cellcolumnManagerRow1Last15Abdn.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Abdn.VerticalAlignment")));
			cellcolumnManagerRow1Last15Abdn.Initialize("Last15Abdn");
			// 
			// cellcolumnManagerRow1Last15Interflow
			// 
			cellcolumnManagerRow1Last15Interflow.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15Interflow.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15Interflow.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15Interflow.AccessibleDescription");
			cellcolumnManagerRow1Last15Interflow.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15Interflow.AccessibleName");
			cellcolumnManagerRow1Last15Interflow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.BackgroundImage")));
			cellcolumnManagerRow1Last15Interflow.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15Interflow.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15Interflow.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.Font")));
			cellcolumnManagerRow1Last15Interflow.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15Interflow.FormatSpecifier");
			cellcolumnManagerRow1Last15Interflow.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.HorizontalAlignment")));
			cellcolumnManagerRow1Last15Interflow.NullText = resources.GetString("cellcolumnManagerRow1Last15Interflow.NullText");
			cellcolumnManagerRow1Last15Interflow.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Interflow.VerticalAlignment")));
			cellcolumnManagerRow1Last15Interflow.Initialize("Last15Interflow");
			// 
			// cellcolumnManagerRow1Last15Unavailable
			// 
			cellcolumnManagerRow1Last15Unavailable.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15Unavailable.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15Unavailable.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15Unavailable.AccessibleDescription");
			cellcolumnManagerRow1Last15Unavailable.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15Unavailable.AccessibleName");
			cellcolumnManagerRow1Last15Unavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.BackgroundImage")));
			cellcolumnManagerRow1Last15Unavailable.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15Unavailable.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15Unavailable.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.Font")));
			cellcolumnManagerRow1Last15Unavailable.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15Unavailable.FormatSpecifier");
			cellcolumnManagerRow1Last15Unavailable.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.HorizontalAlignment")));
			cellcolumnManagerRow1Last15Unavailable.NullText = resources.GetString("cellcolumnManagerRow1Last15Unavailable.NullText");
			cellcolumnManagerRow1Last15Unavailable.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15Unavailable.VerticalAlignment")));
			cellcolumnManagerRow1Last15Unavailable.Initialize("Last15Unavailable");
			// 
			// cellcolumnManagerRow1Last15HandleAvg
			// 
			cellcolumnManagerRow1Last15HandleAvg.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15HandleAvg.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15HandleAvg.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15HandleAvg.AccessibleDescription");
			cellcolumnManagerRow1Last15HandleAvg.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15HandleAvg.AccessibleName");
			cellcolumnManagerRow1Last15HandleAvg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.BackgroundImage")));
			cellcolumnManagerRow1Last15HandleAvg.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15HandleAvg.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15HandleAvg.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.Font")));
			cellcolumnManagerRow1Last15HandleAvg.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15HandleAvg.FormatSpecifier");
			cellcolumnManagerRow1Last15HandleAvg.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.HorizontalAlignment")));
			cellcolumnManagerRow1Last15HandleAvg.NullText = resources.GetString("cellcolumnManagerRow1Last15HandleAvg.NullText");
			cellcolumnManagerRow1Last15HandleAvg.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15HandleAvg.VerticalAlignment")));
			cellcolumnManagerRow1Last15HandleAvg.Initialize("Last15HandleAvg");
			// 
			// cellcolumnManagerRow1AbdnPerc
			// 
			cellcolumnManagerRow1AbdnPerc.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1AbdnPerc.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1AbdnPerc.AccessibleDescription = resources.GetString("cellcolumnManagerRow1AbdnPerc.AccessibleDescription");
			cellcolumnManagerRow1AbdnPerc.AccessibleName = resources.GetString("cellcolumnManagerRow1AbdnPerc.AccessibleName");
			cellcolumnManagerRow1AbdnPerc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.BackgroundImage")));
			cellcolumnManagerRow1AbdnPerc.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.BackgroundImageAlignment")));
			cellcolumnManagerRow1AbdnPerc.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.BackgroundImageStyle")));
			cellcolumnManagerRow1AbdnPerc.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.Font")));
			cellcolumnManagerRow1AbdnPerc.FormatSpecifier = resources.GetString("cellcolumnManagerRow1AbdnPerc.FormatSpecifier");
			cellcolumnManagerRow1AbdnPerc.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.HorizontalAlignment")));
			cellcolumnManagerRow1AbdnPerc.NullText = resources.GetString("cellcolumnManagerRow1AbdnPerc.NullText");
			cellcolumnManagerRow1AbdnPerc.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1AbdnPerc.VerticalAlignment")));
			cellcolumnManagerRow1AbdnPerc.Initialize("AbdnPerc");
			// 
			// cellcolumnManagerRow1LastHourAbdnPerc
			// 
			cellcolumnManagerRow1LastHourAbdnPerc.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1LastHourAbdnPerc.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1LastHourAbdnPerc.AccessibleDescription = resources.GetString("cellcolumnManagerRow1LastHourAbdnPerc.AccessibleDescription");
			cellcolumnManagerRow1LastHourAbdnPerc.AccessibleName = resources.GetString("cellcolumnManagerRow1LastHourAbdnPerc.AccessibleName");
			cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImage")));
			cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImageAlignment")));
			cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.BackgroundImageStyle")));
			cellcolumnManagerRow1LastHourAbdnPerc.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.Font")));
			cellcolumnManagerRow1LastHourAbdnPerc.FormatSpecifier = resources.GetString("cellcolumnManagerRow1LastHourAbdnPerc.FormatSpecifier");
			cellcolumnManagerRow1LastHourAbdnPerc.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.HorizontalAlignment")));
			cellcolumnManagerRow1LastHourAbdnPerc.NullText = resources.GetString("cellcolumnManagerRow1LastHourAbdnPerc.NullText");
			cellcolumnManagerRow1LastHourAbdnPerc.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1LastHourAbdnPerc.VerticalAlignment")));
			cellcolumnManagerRow1LastHourAbdnPerc.Initialize("LastHourAbdnPerc");
			// 
			// cellcolumnManagerRow1Last15AbdnPerc
			// 
			cellcolumnManagerRow1Last15AbdnPerc.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Last15AbdnPerc.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1Last15AbdnPerc.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Last15AbdnPerc.AccessibleDescription");
			cellcolumnManagerRow1Last15AbdnPerc.AccessibleName = resources.GetString("cellcolumnManagerRow1Last15AbdnPerc.AccessibleName");
			cellcolumnManagerRow1Last15AbdnPerc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.BackgroundImage")));
			cellcolumnManagerRow1Last15AbdnPerc.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.BackgroundImageAlignment")));
			cellcolumnManagerRow1Last15AbdnPerc.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.BackgroundImageStyle")));
			cellcolumnManagerRow1Last15AbdnPerc.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.Font")));
			cellcolumnManagerRow1Last15AbdnPerc.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Last15AbdnPerc.FormatSpecifier");
			cellcolumnManagerRow1Last15AbdnPerc.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.HorizontalAlignment")));
			cellcolumnManagerRow1Last15AbdnPerc.NullText = resources.GetString("cellcolumnManagerRow1Last15AbdnPerc.NullText");
			cellcolumnManagerRow1Last15AbdnPerc.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Last15AbdnPerc.VerticalAlignment")));
			cellcolumnManagerRow1Last15AbdnPerc.Initialize("Last15AbdnPerc");
			// 
			// cellcolumnManagerRow1RemoteCallsWaiting
			// 
			cellcolumnManagerRow1RemoteCallsWaiting.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1RemoteCallsWaiting.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1RemoteCallsWaiting.AccessibleDescription = resources.GetString("cellcolumnManagerRow1RemoteCallsWaiting.AccessibleDescription");
			cellcolumnManagerRow1RemoteCallsWaiting.AccessibleName = resources.GetString("cellcolumnManagerRow1RemoteCallsWaiting.AccessibleName");
			cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImage")));
			cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImageAlignment")));
			cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.BackgroundImageStyle")));
			cellcolumnManagerRow1RemoteCallsWaiting.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.Font")));
			cellcolumnManagerRow1RemoteCallsWaiting.FormatSpecifier = resources.GetString("cellcolumnManagerRow1RemoteCallsWaiting.FormatSpecifier");
			cellcolumnManagerRow1RemoteCallsWaiting.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.HorizontalAlignment")));
			cellcolumnManagerRow1RemoteCallsWaiting.NullText = resources.GetString("cellcolumnManagerRow1RemoteCallsWaiting.NullText");
			cellcolumnManagerRow1RemoteCallsWaiting.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteCallsWaiting.VerticalAlignment")));
			cellcolumnManagerRow1RemoteCallsWaiting.Initialize("RemoteCallsWaiting");
			// 
			// cellcolumnManagerRow1RemoteLongestWaiting
			// 
			cellcolumnManagerRow1RemoteLongestWaiting.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1RemoteLongestWaiting.AccessibleDefaultActionDescription");
			cellcolumnManagerRow1RemoteLongestWaiting.AccessibleDescription = resources.GetString("cellcolumnManagerRow1RemoteLongestWaiting.AccessibleDescription");
			cellcolumnManagerRow1RemoteLongestWaiting.AccessibleName = resources.GetString("cellcolumnManagerRow1RemoteLongestWaiting.AccessibleName");
			cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImage")));
			cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImageAlignment")));
			cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.BackgroundImageStyle")));
			cellcolumnManagerRow1RemoteLongestWaiting.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.Font")));
			cellcolumnManagerRow1RemoteLongestWaiting.FormatSpecifier = resources.GetString("cellcolumnManagerRow1RemoteLongestWaiting.FormatSpecifier");
			cellcolumnManagerRow1RemoteLongestWaiting.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.HorizontalAlignment")));
			cellcolumnManagerRow1RemoteLongestWaiting.NullText = resources.GetString("cellcolumnManagerRow1RemoteLongestWaiting.NullText");
			cellcolumnManagerRow1RemoteLongestWaiting.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1RemoteLongestWaiting.VerticalAlignment")));
			cellcolumnManagerRow1RemoteLongestWaiting.Initialize("RemoteLongestWaiting");
			// 
			// mQueueDetailGrid
			// 
			resources.ApplyResources(this.mQueueDetailGrid, "mQueueDetailGrid");
			this.mQueueDetailGrid.AllowCellNavigation = false;
			this.mQueueDetailGrid.BottomMargin.AccessibleDefaultActionDescription = resources.GetString("mQueueDetailGrid.BottomMargin.AccessibleDefaultActionDescription");
			this.mQueueDetailGrid.BottomMargin.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueDetailGrid.BottomMargin.AccessibleName = resources.GetString("mQueueDetailGrid.BottomMargin.AccessibleName");
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDefaultActionDescription = resources.GetString("mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDefaultActionDescription");
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleName = resources.GetString("mQueueDetailGrid.BottomMargin.RowSelector.AccessibleName");
			this.mQueueDetailGrid.Collapsed = true;
			this.mQueueDetailGrid.DataSource = mDSCCC.QueueNow;
			this.mQueueDetailGrid.HeaderRows.Add(this.mQueueColManager);
			this.mQueueDetailGrid.Title = "Queues";
			this.mQueueDetailGrid.TopMargin.AccessibleDefaultActionDescription = resources.GetString("mQueueDetailGrid.TopMargin.AccessibleDefaultActionDescription");
			this.mQueueDetailGrid.TopMargin.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueDetailGrid.TopMargin.AccessibleName = resources.GetString("mQueueDetailGrid.TopMargin.AccessibleName");
			this.mQueueDetailGrid.TopMargin.RowSelector.AccessibleDefaultActionDescription = resources.GetString("mQueueDetailGrid.TopMargin.RowSelector.AccessibleDefaultActionDescription");
			this.mQueueDetailGrid.TopMargin.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueDetailGrid.TopMargin.RowSelector.AccessibleName = resources.GetString("mQueueDetailGrid.TopMargin.RowSelector.AccessibleName");
			this.mQueueDetailGrid.CollapsedChanged += new System.EventHandler(this.QueueGrid_CollapsedChanged);
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDefaultActionDescription = resources.GetString("mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDefaultActionDescription");
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueDetailGrid.BottomMargin.RowSelector.AccessibleName = resources.GetString("mQueueDetailGrid.BottomMargin.RowSelector.AccessibleName");
			this.mQueueDetailGrid.Collapsed = true;
			// 
			// mQueueColManager
			// 
			resources.ApplyResources(this.mQueueColManager, "mQueueColManager");
			this.mQueueColManager.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueColManager.Height = 55;
			this.mQueueColManager.RowSelector.AccessibleDefaultActionDescription = resources.GetString("mQueueColManager.RowSelector.AccessibleDefaultActionDescription");
			this.mQueueColManager.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.mQueueColManager.RowSelector.AccessibleName = resources.GetString("mQueueColManager.RowSelector.AccessibleName");
			mQueueColManager.AllowColumnReorder = false;
			// 
			// Monitor_QueueGroupNow
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.gridQueueGroupNow);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "Monitor_QueueGroupNow";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.infoDisplayControl, 0);
			this.Controls.SetChildIndex(this.gridQueueGroupNow, 0);
			((System.ComponentModel.ISupportInitialize)(this.gridQueueGroupNow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mQueueDetailGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mQueueColManager)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
