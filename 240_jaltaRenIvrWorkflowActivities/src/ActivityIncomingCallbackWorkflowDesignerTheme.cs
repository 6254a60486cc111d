/*
 * Supplies the designer theme for the incoming callback activity: a translucent blue border and a
 * forward-diagonal gradient between two half-transparent colours.
 */
using System.Drawing;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using System.Workflow.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities
{
	public class ActivityIncomingCallbackWorkflowDesignerTheme : ActivityBaseDesignerTheme
	{
		public ActivityIncomingCallbackWorkflowDesignerTheme(WorkflowTheme theme)
			: base(theme)
		{
			// Alpha 64 out of 255 makes the border mostly transparent.
			BorderColor = Color.FromArgb(64, Color.Blue);
			BackgroundStyle = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			BackColorStart = Color.FromArgb((int)128, Color.FromArgb(204, 255, 243));
			BackColorEnd = Color.FromArgb((int)128, Color.FromArgb(229, 255, 249));
		}
	}
}
