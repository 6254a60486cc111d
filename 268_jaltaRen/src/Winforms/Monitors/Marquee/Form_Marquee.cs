/*
 * Drives up to five scrolling marquee controls (top, left, center, right, bottom), each cycling
 * its own list of configured messages, and evaluates alarms against live data rows, all through a
 * MarqueeState held by the MarqueeController. Initialize sets everything up in order: format
 * settings, message definitions, the monitor, one enumerator per position, saved panel sizes,
 * alarm setup and a first full alarm pass, then subscriptions to data tables and the realtime
 * stream. Each time a marquee finishes its effect loop, updateMarquee moves that marquee's
 * enumerator to the next message, wrapping at the end, and updateMarqueeMessage rebuilds its
 * effects and text segments from current variable values. A row change re-evaluates only alarms
 * whose variable maps to the changed table, and auditor mode shows a banner and disables every
 * alarm action except marquee colour actions. Closing removes the event subscriptions made in
 * Initialize.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Common;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Marquee;
using jaltaRen.WinForms.Controls.MessageConfiguration;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using IXVIRA.Instruments.Common;
using jaltaRen.Application.Data.RealTime;
using IXVIRA.Instruments.Marquee;


namespace jaltaRen.WinForms.Monitors.Marquee
{
	/// <summary>
	/// Docked view whose marquee layout, colours, sizes, messages and alarms all live on
	/// MarqueeController.MarqueeState, so most members read or write that shared state rather than
	/// holding their own copy.
	/// </summary>
	public class Form_Marquee : WindowsFormView
	{
		/// <summary>
		/// Message definitions keyed by message name; updateMarquee looks up the current row's
		/// MsgName here. Replaced on every init call.
		/// </summary>
		private System.Collections.Hashtable m_hMsgDefinitions;
		/// <summary>
		/// Per-position message lists; setupMessagesForMarquee reads the rows for position ids 1 to
		/// 5 from it.
		/// </summary>
		private jaltaRen.WinForms.Controls.MessageConfiguration.MarqueeMessages m_MessageNames;
		/// <summary>
		/// A null enumerator means that position has no messages and its marquee is hidden;
		/// resizeMarqueePanels and updateMarquee both skip positions whose enumerator is null.
		/// </summary>
		private IEnumerator m_TopMsgEnum;
		private IEnumerator m_LeftMsgEnum;
		private IEnumerator m_CenterMsgEnum;
		private IEnumerator m_RightMsgEnum;
		private IEnumerator m_BottomMsgEnum;
		/// <summary>
		/// Application configuration data whose tables are set as lookup sources on each message
		/// before it is displayed.
		/// </summary>
		private ApplicationData mDSCCC;
		private ImageCollection ImageCollection1;
		private Panel marqueePanel;
		private IXVIRA.Instruments.Marquee.Marquee centerMarquee;
		private IXVIRA.Instruments.Marquee.Marquee rightMarquee;
		private IXVIRA.Instruments.Marquee.Marquee leftMarquee;
		private IXVIRA.Instruments.Marquee.Marquee bottomMarquee;
		private IXVIRA.Instruments.Marquee.Marquee topMarquee;
		/// <summary>
		/// Picks one effect per display when a message has several applied effects.
		/// </summary>
		private readonly Random random = new Random();
		private PopupMenusManager popupMenusManager1;
		private jaltaRen.WinForms.CustomControls.SyncFusion.AutoMergePopup popupMenu1;
		private ParentBarItem parentBarItem1;
		private BarItem biConfigure;
		private BarItem biMatrixStyle;
		private BarItem biMarqueeOptions;
		private Panel panel1;
		private Label label1;
		private Panel middlePanel;
		private Splitter bottomSplitter;
		private Splitter topSplitter;
		private Splitter rightSplitter;
		private Splitter leftSplitter;
		private BarItem biResizeMarquee;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Form_Marquee()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These three handlers mark the state dirty so the form's size and position are saved
			// with it.
			this.SizeChanged += new System.EventHandler(this.Form_Marquee_SizeChanged);
			this.LocationChanged += new System.EventHandler(this.Form_Marquee_LocationChanged);
			this.ParentChanged += new System.EventHandler(this.Form_Marquee_ParentChanged);
		}

		/// <summary>
		/// Setting the value stores it on the state and then restyles all five marquees, so
		/// assigning the current value also reapplies cell size, spacing and colours.
		/// </summary>
		public bool MatrixStyle
		{
			get { return MarqueeController.MarqueeState.IsMatrixStyle; }
			set
			{
				MarqueeController.MarqueeState.IsMatrixStyle = value;
				adjustAllMarquees();
			}
		}

		/// <summary>
		/// Null when the controller is not a MarqueeController, which is why the size and location
		/// handlers test it before use.
		/// </summary>
		public MarqueeController MarqueeController
		{
			get { return Controller as MarqueeController; }
		}

		/// <summary>
		/// Order matters here: definitions receive the variable definitions before init builds the
		/// enumerators, fixAlarmInfo rewrites conditions before ResetAlarms initializes the alarms,
		/// and resizeMarqueePanels must run after init because it checks which enumerators are
		/// null.
		/// </summary>
		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize(args, settings);

			// Get notified when any dialog global 
			// properties changes on docking state

			DockingState.GlobalSharedPropertyChanged
				+= DockingState_GlobalSharedPropertyChanged;

			// Initialize hour, time, day format
			setHourFormat(DockingState.GetGlobalProperty("PFHourFormat"));
			// The current global format values are applied once here; later changes arrive through
			// DockingState_GlobalSharedPropertyChanged.
			setTimeFormat(DockingState.GetGlobalProperty("PFTimeFormat"));
			setDayFormat(DockingState.GetGlobalProperty("PFDayFormat"));

			IConfigurationProvider hConfig = WinForm_Applications.ClientShell.Configuration.App.Configuration;
			mDSCCC = hConfig.GetApplicationData();

			// Every message definition shares the single variable definition collection from the
			// state.
			foreach (MessageDefinition definition in MarqueeController.MarqueeState.MessageDefinitions.Values)
			{
				definition.VariableDefinitions = MarqueeController.MarqueeState.VariableDefinitions;
			}

			// Subscribed before the monitor is created and messages are built, so a later
			// "MarqueeInfoChanged" rebuilds the enumerators and alarms.
			MarqueeController.MarqueeState.StateChanged += MarqueeState_StateChanged;

			MarqueeController.CreateMonitor();

			// Builds one enumerator per position and shows or hides each marquee depending on
			// whether it has messages.
			init(MarqueeController.MarqueeState.MessageDefinitions, MarqueeController.MarqueeState.MessageNames);

			fixAlarmInfo();
			// Uses the enumerators just built, so a marquee without messages keeps its designer
			// size.
			resizeMarqueePanels();

			ResetAlarms();
			// An empty table name makes updateAlarmStates evaluate the alarms of every variable
			// rather than one table's.
			updateAlarmStates(string.Empty);

			// Assigning through the property runs adjustAllMarquees, applying the saved style to
			// all five marquees.
			MatrixStyle = MarqueeController.MarqueeState.IsMatrixStyle;

			// Any row change in these seven tables re-runs alarm evaluation for variables mapped
			// to that table; Form_Marquee_Closing removes the same handlers.
			MarqueeController.MarqueeState.CccData.AgentState.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.AgentShift.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.EmployeeState.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.ExtensionState.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueByPeriod.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueGroupNow.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueNow.RowChanged +=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);

			// Connecting recreates the monitor and disconnecting clears its lists.
			IRealTimeClient hStream = jaltaRen.Application.Data.RealTime.RealTimeFactory.GetRealtimeClient();
			hStream.Connected += new System.EventHandler(Realtime_Connected);
			hStream.Disconnected += new System.EventHandler(Realtime_Disconnected);

			// Applies the current replay mode now; the handler below re-applies it whenever the
			// mode changes.
			checkReplayMode();
			hStream.ReplayModeChanged +=
				new System.EventHandler(Realtime_ReplayModeChanged);
			SetDefaultTitle();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		}

		/// <summary>
		/// Only fills an empty title, so a title already held by the docking state is kept.
		/// </summary>
		void SetDefaultTitle()
		{
			DockingState dockingState = (DockingState)Controller.State;
			if (string.IsNullOrEmpty(dockingState.Title))
			{
				dockingState.Title = Text;
			}
		}

		/// <summary>
		/// Restores saved marquee sizes. A negative saved value, or a position with no messages,
		/// leaves that marquee at its current size.
		/// </summary>
		private void resizeMarqueePanels()
		{
			int TopMarqueeHeight = MarqueeController.MarqueeState.TopMarqueeHeight;
			int BottomMarqueeHeight = MarqueeController.MarqueeState.BottomMarqueeHeight;
			int LeftMarqueeWidth = MarqueeController.MarqueeState.LeftMarqueeWidth;
			int RightMarqueeWidth = MarqueeController.MarqueeState.RightMarqueeWidth;

			// No messages for topmarquee so it will have no size, so don't adjust the height
			if (m_TopMsgEnum != null && TopMarqueeHeight >= 0)
			{
				topMarquee.Height = TopMarqueeHeight;
			}

			if (m_BottomMsgEnum != null && BottomMarqueeHeight >= 0)
			{
				bottomMarquee.Height = BottomMarqueeHeight;
			}

			if (m_LeftMsgEnum != null && LeftMarqueeWidth >= 0)
			{
				leftMarquee.Width = LeftMarqueeWidth;
			}

			if (m_RightMsgEnum != null && RightMarqueeWidth >= 0)
			{
				rightMarquee.Width = RightMarqueeWidth;
			}
		}

		/// <summary>
		/// A missing "IsInAuditorMode" value counts as false. In auditor mode panel1 is brought in
		/// front as a banner and alarm actions other than marquee colour actions are disabled;
		/// otherwise every action is enabled again.
		/// </summary>
		private void checkReplayMode()
		{
			object oValue = MarqueeController.MarqueeState.GetSharedProperty("IsInAuditorMode", true);
			bool fIsinAuditorMode = ((oValue != null) && (Convert.ToBoolean(oValue)));
			if (fIsinAuditorMode)
			{
				panel1.Visible = true;
				panel1.BringToFront();
				disableNonAuditorAlarms();
			}
			else
			{
				panel1.Visible = false;
				enableAllAlarms();
			}
		}

		/// <summary>
		/// Adds one segment of a single colour and font and grows the running line width and height
		/// passed by reference. Empty text adds nothing and leaves both totals unchanged.
		/// </summary>
		private void CreateMarqueeSegment(IXVIRA.Instruments.Marquee.Marquee marquee, System.Drawing.Graphics g, string textToDisplay, Color textColor, Font textFont, int offsetX, int offsetY, ref float currentLineWidth, ref float currentLineHeight)
		{
			if (textToDisplay != string.Empty)
			{
				SizeF measureSize = g.MeasureString("8", textFont);
				// A fifth of the width of "8", truncated to whole pixels; the measured width is
				// reduced by twice this amount.
				float xOffset = (int) (measureSize.Width / 5);

				SizeF size = g.MeasureString(textToDisplay, textFont);

				float fAdjustedWidth = size.Width - (xOffset * 2);
				// can only have fractional pixel offsets if the width is related to number of pixels
				// apparently we should be rounding up, so add 0.5 to force integer truncation to round up.
				currentLineWidth += (int)(fAdjustedWidth + 0.5F) + 2;
			
				// The line height is the tallest segment placed on the line so far.
				if (size.Height > currentLineHeight)
					currentLineHeight = size.Height;

				// The offsets come from the caller's line layout, not from the width just
				// measured.
				marquee.Segments.Create("[none]", textToDisplay, textColor, textFont, offsetX, offsetY);
			}
		}

		/// <summary>
		/// Every action on every alarm is visited; only MarqueeColourAction instances stay enabled.
		/// </summary>
		private void disableNonAuditorAlarms()
		{
			Hashtable hVariableAlarmList = MarqueeController.MarqueeState.Alarms;

			foreach (Guid varId in hVariableAlarmList.Keys)
			{
				AlarmCollection alarms = (AlarmCollection) hVariableAlarmList[varId];

				foreach (Alarm alarm in alarms) 
				{
					foreach (IAction action in alarm.Actions)
					{
						if (! (action is MarqueeColourAction))
						{
							action.Disabled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears Disabled on every action of every alarm, including ones that were never disabled.
		/// </summary>
		private void enableAllAlarms()
		{
			Hashtable hVariableAlarmList = MarqueeController.MarqueeState.Alarms;

			foreach (Guid varId in hVariableAlarmList.Keys)
			{
				AlarmCollection alarms = (AlarmCollection) hVariableAlarmList[varId];

				foreach (Alarm alarm in alarms) 
				{
					foreach (IAction action in alarm.Actions)
					{
						action.Disabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Rewrites list conditions that test "State" so they test "EventState", converting each
		/// listed value to a short. Once rewritten, an item no longer matches "State", so running
		/// this again changes nothing.
		/// </summary>
		private void fixAlarmInfo()
		{
			Hashtable hVariableAlarmList = MarqueeController.MarqueeState.Alarms;

			foreach (Guid varId in hVariableAlarmList.Keys)
			{
				AlarmCollection alarms = (AlarmCollection) hVariableAlarmList[varId];

				foreach (Alarm alarm in alarms)
				{
					foreach (Condition condition in alarm.Conditions)
					{
						foreach (IConditionItem conditionItem in condition.ConditionItems)
						{
							if (conditionItem is ListConditionItem &&
								conditionItem.PropertyToEvaluate == "State") 
							{
								conditionItem.PropertyToEvaluate = "EventState";							
								System.Collections.ArrayList valueList = (conditionItem as ListConditionItem).ValueList;
								for (int ix = 0; ix < valueList.Count; ix++)
								{
									// Convert.ToInt16 throws for values that cannot be converted
									// or fall outside the short range.
									short oldval = Convert.ToInt16(valueList[ix]);
									valueList[ix] = oldval;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Restyles only; messages are not advanced until updateAllMarquees or the next effect loop
		/// completes.
		/// </summary>
		private void adjustAllMarquees()
		{
			adjustMarqueeStyle(topMarquee);
			adjustMarqueeStyle(leftMarquee);
			adjustMarqueeStyle(centerMarquee);
			adjustMarqueeStyle(rightMarquee);
			adjustMarqueeStyle(bottomMarquee);
		}

		private void updateAllMarquees()
		{
			updateMarquee(topMarquee, m_TopMsgEnum);
			updateMarquee(leftMarquee, m_LeftMsgEnum);
			updateMarquee(centerMarquee, m_CenterMsgEnum);
			updateMarquee(rightMarquee, m_RightMsgEnum);
			updateMarquee(bottomMarquee, m_BottomMsgEnum);
		}

		/// <summary>
		/// Cell spacing is zero unless matrix style is on, and cells are always square with
		/// CellSize as both width and height.
		/// </summary>
		private void adjustMarqueeStyle(IXVIRA.Instruments.Marquee.Marquee marquee)
		{
			int pixelSpacing = MarqueeController.MarqueeState.IsMatrixStyle ? MarqueeController.MarqueeState.CellSpacing : 0;
			int cellSize = MarqueeController.MarqueeState.CellSize;
			marquee.CellSpacing = pixelSpacing;
			marquee.CellHeight = cellSize;
			marquee.CellWidth = cellSize;
			marquee.BackColor = MarqueeController.MarqueeState.BackgroundColor;
			marquee.CellColor = MarqueeController.MarqueeState.ForegroundColor;
		}

		/// <summary>
		/// Nothing happens for a hidden marquee or a null enumerator. At the end of the list the
		/// enumerator is reset and advanced again, so rows A, B are shown A, B, A, B and so on.
		/// </summary>
		private void updateMarquee(IXVIRA.Instruments.Marquee.Marquee marquee, IEnumerator msgEnumerator)
		{
			if (marquee.Visible && msgEnumerator != null)
			{
				bool fReturn;

				if (msgEnumerator.MoveNext())
				{
					fReturn = true;
				}
				else
				{
					msgEnumerator.Reset();
					fReturn = msgEnumerator.MoveNext();
				}

				if (fReturn)
				{
					// The row only carries the message name; the definition itself comes from
					// m_hMsgDefinitions.
					MarqueeMessages.MsgTableRow currMsgTableRow = (MarqueeMessages.MsgTableRow)msgEnumerator.Current;
					MessageDefinition msg = (MessageDefinition)m_hMsgDefinitions[currMsgTableRow.MsgName];

					// Set the Lookup sources if any as they were replaced during an
					// Xml Deserialization and the Lookup pointers were set to null

					msg.SetLookupSource("tblConfig_MakeBusyReasonCode", mDSCCC.tblConfig_MakeBusyReasonCode);
					msg.SetLookupSource("tblConfig_Agent", mDSCCC.tblConfig_Agent); 
					
					// Rebuilds this marquee's effects and segments for the chosen message.
					updateMarqueeMessage(marquee, msg);
				}
				else
				{
					// With no message to show, the marquee is cleared and given a single pause, so
					// its loop ends and this method is called again.
					marquee.Effects.RemoveAll();
					marquee.Segments.RemoveAll();
					marquee.Effects.Create(0, EffectType.Pause);
				}
			}
		}

		/// <summary>
		/// No stored value means the system short time "t". A value matching none of the three
		/// cases returns an empty string, which DateTime.ToString treats like the general format.
		/// </summary>
		private string getDateFormat()
		{
			string strTimeFormat = string.Empty;

			ePFHourFormat hourFormat = ePFHourFormat.eSysDefault;
			object oValue = MarqueeController.MarqueeState.GetSharedProperty("PFHourFormat", true);
			if (oValue != null)
				hourFormat = (ePFHourFormat) oValue;

			switch (hourFormat)
			{
				case ePFHourFormat.eSysDefault:
					strTimeFormat = "t";
					break;
				case ePFHourFormat.e12Hours:
					strTimeFormat = "h:mm tt";
					break;
				case ePFHourFormat.e24Hours:
					strTimeFormat = "HH:mm";
					break;
			}

			return strTimeFormat;
		}

		/// <summary>
		/// With nothing stored, days are hidden and leading zeros are dropped.
		/// </summary>
		private string formatTimeSpanValue(TimeSpan tsValue)
		{
			ePFDayFormat dayFormat = ePFDayFormat.eHideDay;
			ePFTimeFormat timeFormat = ePFTimeFormat.eNoLeadingZero;

			object oValue = MarqueeController.MarqueeState.GetSharedProperty("PFDayFormat", true);
			if (oValue != null)
				dayFormat = (ePFDayFormat)oValue;

			oValue = MarqueeController.MarqueeState.GetSharedProperty("PFTimeFormat", true);
			if (oValue != null)
				timeFormat = (ePFTimeFormat)oValue;

			bool fFormatDays = (dayFormat == ePFDayFormat.eShowDay);
			bool fLeadingZeros = (timeFormat == ePFTimeFormat.eLeadingZero);

			return jaltaRen.WinForms.CustomControls.TimeInStateViewer.FormatTimeSpan(tsValue, fFormatDays, fLeadingZeros);
		}

		/// <summary>
		/// Null becomes an empty string; DateTime uses the hour format, TimeSpan uses the day and
		/// leading-zero settings, and any other type uses ToString.
		/// </summary>
		private string formatVarValue(object varValue)
		{
			string strValue = string.Empty;
			if (varValue != null)
			{
				if (varValue is System.DateTime)
				{
					strValue = ((DateTime) varValue).ToString(getDateFormat());
				}
				else if (varValue is TimeSpan)
				{
					TimeSpan tsValue = (TimeSpan)varValue;
					strValue = formatTimeSpanValue(tsValue);
				}
				else
					strValue = varValue.ToString();
			}

			return strValue;
		}

		/// <summary>
		/// Clears the marquee, fills the message's variable values, picks the effects, then lays
		/// the text out into segments split by line breaks and changes of font or colour.
		/// </summary>
		private void updateMarqueeMessage(IXVIRA.Instruments.Marquee.Marquee marquee, MessageDefinition msg)
		{
			//clear out all Segments and Effects
			marquee.Effects.RemoveAll();
			marquee.Segments.RemoveAll();
			msg.SetDefaultFontAndColor(MarqueeController.MarqueeState.DefaultTextFont,
				MarqueeController.MarqueeState.DefaultTextColor);
			foreach (VariableKey key in msg.Variables)
			{
				// Values are read fresh from the variable mappings on every display, so each pass
				// through the list shows current data.
				object o = MarqueeController.MarqueeState.VarMappings.GetValueForVariable(key.deviceID, key.varName); 
				msg.VariableValues[key].Value = o;
			}

			int effectTime = MarqueeController.MarqueeState.EffectDuration;
			if (msg.AppliedEffects.Length > 0)
			{
				//just grab one effect to chose from
				int indx = random.Next(msg.AppliedEffects.Length);
				switch (msg.AppliedEffects[indx])
				{
					case eMessageEffects.eErode:
						marquee.Effects.Create(0, EffectType.Erode);
						break;
					case eMessageEffects.eFadeIn:
						marquee.Effects.Create(effectTime, EffectType.FadeIn);
						break;
					case eMessageEffects.eFadeOut:
						marquee.Effects.Create(effectTime, EffectType.FadeOut);
						break;
					case eMessageEffects.ePause:
						marquee.Effects.Create(effectTime, EffectType.Pause);
						break;
					// Scroll down, left and up pause for the effect time before scrolling, while
					// scroll right and stack play first and then pause; the scroll and stack
					// effects themselves get zero duration.
					case eMessageEffects.eScrollDown:
						marquee.Effects.Create(effectTime, EffectType.Pause);
						marquee.Effects.Create(0, EffectType.ScrollDown);
						break;
					case eMessageEffects.eScrollLeft:
						marquee.Effects.Create(effectTime, EffectType.Pause);
						marquee.Effects.Create(0, EffectType.ScrollLeft);
						break;
					case eMessageEffects.eScrollRight:
						marquee.Effects.Create(0, EffectType.ScrollRight);
						marquee.Effects.Create(effectTime, EffectType.Pause);
						break;
					case eMessageEffects.eScrollUp:
						marquee.Effects.Create(effectTime, EffectType.Pause);
						marquee.Effects.Create(0, EffectType.ScrollUp);
						break;
					case eMessageEffects.eSparkle:
						marquee.Effects.Create(effectTime, EffectType.Sparkle);
						break;
					case eMessageEffects.eStrobe:
						marquee.Effects.Create(effectTime, EffectType.Strobe);
						break;
					case eMessageEffects.eStack:
						marquee.Effects.Create(0, EffectType.Stack);
						marquee.Effects.Create(effectTime, EffectType.Pause);
						break;
				}
			}
			else
				marquee.Effects.Create(effectTime, EffectType.Pause);

			// The Graphics object is only used to measure text and is disposed when layout
			// finishes.
			using (System.Drawing.Graphics g = marquee.CreateGraphics())
			{
				// currentLineOffsetX sums the widths of all finished lines and currentLineOffsetY
				// sums their heights; together they give the offsets of the segments on the next
				// line.
				int currentLineOffsetX = 0;
				float currentLineWidth = 0;

				int currentLineOffsetY = 0;
				float currentLineHeight = 0;

				bool firstLine = true;

				Font currentFont = null;
				Color currentColor = Color.Empty;
				// Starting with the first segment's font and colour means the first text appended
				// does not trigger a flush on a style change.
				if (msg.TextSegments.Count > 0)
				{
					currentFont = msg.TextSegments[0].TextFont;
					currentColor = msg.TextSegments[0].TextColor;
				}

				StringBuilder sb = new StringBuilder();

				int marqueeSegmentOffsetX =0;
				int marqueeSegmentOffsetY = 0;

				//now create the segments for the  marqueeControl
				foreach (TextSegment seg in msg.TextSegments)
				{
					string textToDisplay;
					if (seg is VariableSegment && !(seg as VariableSegment).HasCustomFormatting)
					{
						textToDisplay = formatVarValue((seg as VariableSegment).VariableValue);
					}
					else
						textToDisplay = seg.Text;

					// Each '\n' starts a new line; a '\r' before it stays in the text.
					string[] textLines = textToDisplay.Split('\n');

					marqueeSegmentOffsetX = 0;
					marqueeSegmentOffsetY = 0;

					for (int i = 0; i < textLines.Length; i++)
					{
						// The Marquee messed up some stuff. When you have an offset other than 0
						// for both X and Y, the Marquee moved Y correctly on the monitor, but the
						// effect being used makes it appear in the wrong place in the scroll
						// window. I'm solving this by always using an X offset of 0 if there are
						// more than one line of text. This only works for "normal" text (i.e. DE14990)
						// You can still use different colors and fonts in the same Wall Display
						// Trigger.
						if(firstLine == false || i > 0)
						{
							if (i > 0)
							{
								CreateMarqueeSegment(marquee, g, sb.ToString(), currentColor, currentFont, marqueeSegmentOffsetX, marqueeSegmentOffsetY, ref currentLineWidth, ref currentLineHeight);
								sb.Clear();

								currentLineOffsetX += Convert.ToInt32(currentLineWidth);
								currentLineWidth = 0;

								currentLineOffsetY += Convert.ToInt32(currentLineHeight);
								// The next line starts with the height of "8" in the new segment's
								// font, so an empty line still moves later lines down by one line.
								currentLineHeight = g.MeasureString("8", seg.TextFont).Height;
							}
							// Later segments on the same line reuse these offsets, since only line
							// breaks change the running totals.
							marqueeSegmentOffsetX = -currentLineOffsetX;
							marqueeSegmentOffsetY = currentLineOffsetY;

							firstLine = false;
						}

						if (textLines[i] != string.Empty)
						{
							// A change of font or colour flushes the buffered text as its own
							// segment, so each marquee segment has a single style.
							if ((currentFont != seg.TextFont) ||
								(currentColor != seg.TextColor))
							{
								CreateMarqueeSegment(marquee, g, sb.ToString(), currentColor, currentFont, marqueeSegmentOffsetX, marqueeSegmentOffsetY, ref currentLineWidth, ref currentLineHeight);
								sb.Clear();
							}

							sb.Append(textLines[i]);
							currentColor = seg.TextColor;
							currentFont = seg.TextFont;
						}
					}
				}

				// Whatever text is still buffered after the last segment becomes the final
				// segment.
				if (sb.ToString() != string.Empty)
				{
					CreateMarqueeSegment(marquee, g, sb.ToString(), currentColor, currentFont, marqueeSegmentOffsetX, marqueeSegmentOffsetY, ref currentLineWidth, ref currentLineHeight);
					sb.Clear();
				}
			}
		}

		// Each marquee gets its own enumerator, so multiple messages can be
		// displayed on the various marquees.
		private void init(System.Collections.Hashtable msgDefinitions, MarqueeMessages msgNames)
		{
			// Clears all enumerators before rebuilding, so nothing from the previous configuration
			// remains if a later call throws.
			m_TopMsgEnum = null;
			m_LeftMsgEnum = null;
			m_CenterMsgEnum = null;
			m_RightMsgEnum = null;
			m_BottomMsgEnum = null;

			m_hMsgDefinitions = msgDefinitions;
			m_MessageNames = msgNames;

			// Position ids 1 to 5 are top, left, center, right and bottom.
			m_TopMsgEnum = setupMessagesForMarquee(topMarquee, 1);
			m_LeftMsgEnum = setupMessagesForMarquee(leftMarquee, 2);
			m_CenterMsgEnum = setupMessagesForMarquee(centerMarquee, 3);
			m_RightMsgEnum = setupMessagesForMarquee(rightMarquee, 4);
			m_BottomMsgEnum = setupMessagesForMarquee(bottomMarquee, 5);
		}

		/// <summary>
		/// Shows the marquee and returns an enumerator over its rows when the position has at least
		/// one message; otherwise hides it and returns null.
		/// </summary>
		private IEnumerator setupMessagesForMarquee(Control marquee, int posID)
		{
			IEnumerator enumerator = null;
			MarqueeMessages.MsgTableRow[] msgRows = m_MessageNames.LookupPosition.FindByPosID(posID).GetMsgTableRows();
			if (msgRows != null && msgRows.Length > 0)
			{
				marquee.Visible = true;
				enumerator = msgRows.GetEnumerator();
			}
			else
			{
				marquee.Visible = false;
			}
			return enumerator;
		}

		/// <summary>
		/// Rounds the form's client size down to multiples of 3 before applying it; for example 301
		/// by 200 becomes 300 by 198.
		/// </summary>
		private void marqueePanel_SizeChanged(object sender, System.EventArgs e)
		{
			Size sz = this.ClientSize;
			sz.Height -= (sz.Height % 3);
			sz.Width -= (sz.Width % 3);
			marqueePanel.Size = sz;
		}

		/// <summary>
		/// These five handlers drive the display cycle: each completed effect loop moves that
		/// marquee to its next message.
		/// </summary>
		private void topMarquee_EffectsLoopComplete(object sender, System.EventArgs e)
		{
			updateMarquee(topMarquee, m_TopMsgEnum);
		}
		private void leftMarquee_EffectsLoopComplete(object sender, System.EventArgs e)
		{
			updateMarquee(leftMarquee, m_LeftMsgEnum);
		}
		private void centerMarquee_EffectsLoopComplete(object sender, System.EventArgs e)
		{
			updateMarquee(centerMarquee, m_CenterMsgEnum);
		}
		private void rightMarquee_EffectsLoopComplete(object sender, System.EventArgs e)
		{
			updateMarquee(rightMarquee, m_RightMsgEnum);
		}
		private void bottomMarquee_EffectsLoopComplete(object sender, System.EventArgs e)
		{
			updateMarquee(bottomMarquee, m_BottomMsgEnum);
		}

		/// <summary>
		/// Rebuilds the monitors, per-position messages and alarm state after the configuration
		/// changes; sizes and style are not reapplied here.
		/// </summary>
		private void invokedMarqueeState_changed()
		{
			MarqueeController.AddRemoveMonitors();

			init(MarqueeController.MarqueeState.MessageDefinitions, MarqueeController.MarqueeState.MessageNames);

			ResetAlarms();
			updateAlarmStates(string.Empty);
		}

		/// <summary>
		/// Only the "MarqueeInfoChanged" key is acted on, and the rebuild is run through
		/// CccObjectModel.Invoke.
		/// </summary>
		private void MarqueeState_StateChanged(object sender, StateChangedEventArgs e)
		{
			string key = e.Key;
			switch (key)
			{
				case "MarqueeInfoChanged":
					CccObjectModel.Invoke(new MethodInvoker(this.invokedMarqueeState_changed));
					break;
			}
		}

		private void biConfigure_Click(object sender, System.EventArgs e)
		{
			MarqueeController.ShowMarqueeConfiguration();
		}

		/// <summary>
		/// Flips the menu check and applies it through MatrixStyle, which restyles all marquees.
		/// </summary>
		private void biMatrixStyle_Click(object sender, System.EventArgs e)
		{
			biMatrixStyle.Checked = !biMatrixStyle.Checked;
			this.MatrixStyle = biMatrixStyle.Checked;
		}
		
		/// <summary>
		/// For each alarm variable that has a definition, a mapped table and a row found by its
		/// device id as the table's key, initializes its alarms from that row. One comparison
		/// hashtable is shared by every alarm in this pass.
		/// </summary>
		private void ResetAlarms()
		{
			GetPropertyValueDelegate dlgtGetPropertyValue =
				new GetPropertyValueDelegate(VariableEditorForm.GetPropertyValue);

			Hashtable hComparisonValues = new Hashtable();
			Hashtable hVariableAlarmList = MarqueeController.MarqueeState.Alarms;
			VariableDefinitionCollection hVariables = MarqueeController.MarqueeState.VariableDefinitions;

			foreach (Guid varId in hVariableAlarmList.Keys)
			{
				if (!hVariables.ContainsVariable(varId))
					continue;

				VariableDefinitionInstance varInstance = hVariables[varId];
				AlarmCollection alarms = (AlarmCollection) hVariableAlarmList[varId];

				DataTable curTable = MarqueeController.MarqueeState.VarMappings.GetTableForVariable(varInstance.varKey.varName);
				if (curTable == null)
					continue;

				DataRow dr = curTable.Rows.Find(varInstance.varKey.deviceID);
				if (dr == null)
					continue;

				foreach (Alarm alarm in alarms)
				{
					alarm.Initialize(dr, hComparisonValues, dlgtGetPropertyValue);
				}
			}
		}
		
		/// <summary>
		/// Re-evaluates only the alarms whose variables map to the table of the changed row.
		/// </summary>
		private void dataset_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			updateAlarmStates(e.Row.Table.TableName);
		}

		/// <summary>
		/// An empty table name evaluates every variable; otherwise variables mapped to other tables
		/// are skipped. Each condition is pointed at the variable's current row before evaluation,
		/// and colour actions receive the variable list and id.
		/// </summary>
		private void updateAlarmStates(string strTableName)
		{
			Hashtable hVariableAlarmList = MarqueeController.MarqueeState.Alarms;
			VariableDefinitionCollection hVariables = MarqueeController.MarqueeState.VariableDefinitions;

			foreach (Guid varId in hVariableAlarmList.Keys)
			{
				if (hVariables.ContainsVariable(varId))
				{
					VariableDefinitionInstance varInstance = hVariables[varId];

					if (strTableName != string.Empty && MarqueeController.MarqueeState.VarMappings.GetTableNameForVariable(varInstance.varKey.varName) != strTableName)
						continue;

					AlarmCollection alarms = (AlarmCollection) hVariableAlarmList[varId];

					DataTable curTable = MarqueeController.MarqueeState.VarMappings.GetTableForVariable(varInstance.varKey.varName); 
					if (curTable == null)
						continue;

					DataRow dr = curTable.Rows.Find(varInstance.varKey.deviceID);
					if (dr == null)
						continue;

					bool firstMessageDefinition = true;
					
					foreach (Alarm alarm in alarms)
					{
						foreach (Condition condition in alarm.Conditions)
						{
							// Assign the updated datarow
							condition.ConditionTarget = dr;
						}
						
						foreach (IAction action in alarm.Actions)
						{
							if ( action is MarqueeColourAction )
							{
								MarqueeColourAction marqueeColourAction = action as MarqueeColourAction;
								marqueeColourAction.VariableList = hVariables;
								marqueeColourAction.VariableID = varId;
							}
						}

						// The flag passed to the next alarm is the opposite of the previous
						// alarm's result: the first alarm gets true, and an alarm that returns
						// true makes the next one receive false.
						firstMessageDefinition = !alarm.EvaluateAndPerform(firstMessageDefinition);
					}	
				}
			}
		}

		/// <summary>
		/// Makes the menu check match the stored matrix style, since the designer starts it
		/// checked.
		/// </summary>
		private void Form_Marquee_Load(object sender, System.EventArgs e)
		{
			popupMenu1.SynchronousPopup = false;

			biMatrixStyle.Checked = this.MatrixStyle;
		}

		/// <summary>
		/// On OK the menu check and marquee style are refreshed and every marquee moves to its next
		/// message at once; the dialog is disposed whatever the result.
		/// </summary>
		private void biMarqueeOptions_Click(object sender, EventArgs e)
		{
			MarqueeState state = MarqueeController.MarqueeState;
			Form_MarqueeOptions opts = new Form_MarqueeOptions(state);
			if (opts.ShowDialog(this)== DialogResult.OK)
			{
				this.biMatrixStyle.Checked = state.IsMatrixStyle;
				adjustAllMarquees();
				updateAllMarquees();
			}
			opts.Dispose();
		}

		private void Realtime_ReplayModeChanged(object sender, EventArgs e)
		{
			checkReplayMode();
		}

		/// <summary>
		/// Removes the handlers added in Initialize for the realtime stream, global properties and
		/// the seven data tables.
		/// </summary>
		private void Form_Marquee_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			jaltaRen.RTClient.IStream hStream = jaltaRen.Application.Data.RealTime.RealTimeFactory.GetRealtimeClient();
			hStream.Connected -= new System.EventHandler(Realtime_Connected);
			hStream.Disconnected -= new System.EventHandler(Realtime_Disconnected);

			jaltaRen.Application.Data.RealTime.RealTimeFactory.GetRealtimeClient().ReplayModeChanged -=
				new System.EventHandler(Realtime_ReplayModeChanged);

			// Stop listening to dialog global property change
			DockingState.GlobalSharedPropertyChanged
				-= DockingState_GlobalSharedPropertyChanged;

			// Stop listening to the shared data tables
			MarqueeController.MarqueeState.CccData.AgentState.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.AgentShift.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.EmployeeState.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.ExtensionState.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueByPeriod.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueGroupNow.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
			MarqueeController.MarqueeState.CccData.QueueNow.RowChanged -=
				new System.Data.DataRowChangeEventHandler(dataset_RowChanged);
		}

		private void Realtime_Connected(object sender, EventArgs e)
		{
			MarqueeController.CreateMonitor();
		}

		private void Realtime_Disconnected(object sender, EventArgs e)
		{
			MarqueeController.ClearMonitorLists();
		}

		/// <summary>
		/// Only the three format properties are handled; any other name is ignored.
		/// </summary>
		private void DockingState_GlobalSharedPropertyChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.SharedPropertyChangedEventArgs e)
		{
			var propertyName = e.Name;
			switch (propertyName)
			{
				case "PFHourFormat":
					setHourFormat(e.Value);
					break;
				case "PFTimeFormat":
					setTimeFormat(e.Value);
					break;
				case "PFDayFormat":
					setDayFormat(e.Value);
					break;
			}
		}

		// Static methods to set default formatting elements
		private static void setHourFormat(object oFormat)
		{
			if (oFormat != null)
			{
				switch ((ePFHourFormat)oFormat)
				{
					case ePFHourFormat.eSysDefault:
						DateTimeVarViewer.SetDefaultFormat("t");
						break;
					case ePFHourFormat.e12Hours:
						DateTimeVarViewer.SetDefaultFormat("h:mm tt");
						break;
					case ePFHourFormat.e24Hours:
						DateTimeVarViewer.SetDefaultFormat("HH:mm");
						break;
				}
			}
		}

		/// <summary>
		/// A null value changes nothing; otherwise the leading-zero setting is applied and the view
		/// and its children are repainted.
		/// </summary>
		private void setTimeFormat(object oFormat)
		{
			if (oFormat != null)
			{
				switch ((ePFTimeFormat)oFormat)
				{
					case ePFTimeFormat.eLeadingZero:
						TimeInStateVarViewer.ShowLeadingZeros(true);
						break;
					case ePFTimeFormat.eNoLeadingZero:
						TimeInStateVarViewer.ShowLeadingZeros(false);
						break;
					default:
						break;
				}

				Invalidate(true);
			}
		}

		/// <summary>
		/// A null value changes nothing; otherwise days are shown or hidden and the view and its
		/// children are repainted.
		/// </summary>
		private void setDayFormat(object oFormat)
		{
			if (oFormat != null)
			{
				ePFDayFormat dayFormat = (ePFDayFormat)oFormat;
				switch (dayFormat)
				{
					case ePFDayFormat.eHideDay:
						TimeInStateVarViewer.ShowDays(false);
						break;
					case ePFDayFormat.eShowDay:
						TimeInStateVarViewer.ShowDays(true);
						break;
					default:
						break;
				}

				Invalidate(true);
			}
		}

		private void Form_Marquee_SizeChanged(object sender, System.EventArgs e)
		{
			// To ensure state saved of location and size
			if (MarqueeController != null)
			{
				MarqueeController.MarqueeState.MakeStateDirty();
			}
		}

		private void Form_Marquee_LocationChanged(object sender, System.EventArgs e)
		{
			// To ensure state saved of location and size
			if(MarqueeController != null)
			{
				MarqueeController.MarqueeState.MakeStateDirty();
			}
		}

		/// <summary>
		/// When the view is placed inside a Form, moving that form also marks the state dirty.
		/// </summary>
		private void Form_Marquee_ParentChanged(object sender, System.EventArgs e)
		{
			if (Parent is Form)
			{
				((Form)Parent).LocationChanged += new System.EventHandler(this.Parent_LocationChanged);	
			}
		}

		private void Parent_LocationChanged(object sender, System.EventArgs e)
		{
			// To ensure state saved of location and size
			if(MarqueeController != null)
			{
				MarqueeController.MarqueeState.MakeStateDirty();
			}
		}

		/// <summary>
		/// The splitters are only visible while resizing is switched on from the menu.
		/// </summary>
		private void biResizeMarquee_Click(object sender, System.EventArgs e)
		{
			biResizeMarquee.Checked = !biResizeMarquee.Checked;
			topSplitter.Visible = biResizeMarquee.Checked;
			bottomSplitter.Visible = biResizeMarquee.Checked;
			leftSplitter.Visible = biResizeMarquee.Checked;
			rightSplitter.Visible = biResizeMarquee.Checked;
		}

		/// <summary>
		/// These handlers store each marquee's size on the state, which resizeMarqueePanels reads
		/// back; they also run when resizeMarqueePanels applies the saved sizes.
		/// </summary>
		private void topMarquee_SizeChanged(object sender, System.EventArgs e)
		{
			MarqueeController.MarqueeState.TopMarqueeHeight = topMarquee.Height;
		}

		private void leftMarquee_SizeChanged(object sender, System.EventArgs e)
		{
			MarqueeController.MarqueeState.LeftMarqueeWidth = leftMarquee.Width;
		}

		private void rightMarquee_SizeChanged(object sender, System.EventArgs e)
		{
			MarqueeController.MarqueeState.RightMarqueeWidth = rightMarquee.Width;
		}

		private void bottomMarquee_SizeChanged(object sender, System.EventArgs e)
		{
			MarqueeController.MarqueeState.BottomMarqueeHeight = bottomMarquee.Height;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Marquee));
			this.ImageCollection1 = new IXVIRA.Instruments.Common.ImageCollection();
			this.marqueePanel = new System.Windows.Forms.Panel();
			this.bottomSplitter = new System.Windows.Forms.Splitter();
			this.bottomMarquee = new IXVIRA.Instruments.Marquee.Marquee();
			this.topSplitter = new System.Windows.Forms.Splitter();
			this.middlePanel = new System.Windows.Forms.Panel();
			this.centerMarquee = new IXVIRA.Instruments.Marquee.Marquee();
			this.rightSplitter = new System.Windows.Forms.Splitter();
			this.leftSplitter = new System.Windows.Forms.Splitter();
			this.rightMarquee = new IXVIRA.Instruments.Marquee.Marquee();
			this.leftMarquee = new IXVIRA.Instruments.Marquee.Marquee();
			this.topMarquee = new IXVIRA.Instruments.Marquee.Marquee();
			this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biConfigure = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biMatrixStyle = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biMarqueeOptions = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biResizeMarquee = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.popupMenusManager1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
			this.popupMenu1 = new jaltaRen.WinForms.CustomControls.SyncFusion.AutoMergePopup(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.marqueePanel.SuspendLayout();
			this.middlePanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ImageCollection1
			// 
			resources.ApplyResources(this.ImageCollection1, "ImageCollection1");
			// 
			// marqueePanel
			// 
			resources.ApplyResources(this.marqueePanel, "marqueePanel");
			this.marqueePanel.Controls.Add(this.bottomSplitter);
			this.marqueePanel.Controls.Add(this.bottomMarquee);
			this.marqueePanel.Controls.Add(this.topSplitter);
			this.marqueePanel.Controls.Add(this.middlePanel);
			this.marqueePanel.Controls.Add(this.topMarquee);
			this.marqueePanel.Name = "marqueePanel";
			this.marqueePanel.SizeChanged += new System.EventHandler(this.marqueePanel_SizeChanged);
			// 
			// bottomSplitter
			// 
			resources.ApplyResources(this.bottomSplitter, "bottomSplitter");
			this.bottomSplitter.Name = "bottomSplitter";
			this.bottomSplitter.TabStop = false;
			// 
			// bottomMarquee
			// 
			this.bottomMarquee.AntiAlias = false;
			this.bottomMarquee.CellColor = System.Drawing.Color.DarkGray;
			this.bottomMarquee.CellHeight = 2;
			this.bottomMarquee.CellWidth = 2;
			this.bottomMarquee.Columns = 264;
			resources.ApplyResources(this.bottomMarquee, "bottomMarquee");
			this.bottomMarquee.Images = this.ImageCollection1;
			this.bottomMarquee.Name = "bottomMarquee";
			this.bottomMarquee.EffectsLoopComplete += new System.EventHandler(this.bottomMarquee_EffectsLoopComplete);
			this.bottomMarquee.SizeChanged += new System.EventHandler(this.bottomMarquee_SizeChanged);
			this.bottomMarquee.Effects.Create(0, EffectType.Pause);
			this.bottomMarquee.Segments.Create("[none]", "Text", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
			// 
			// topSplitter
			// 
			resources.ApplyResources(this.topSplitter, "topSplitter");
			this.topSplitter.Name = "topSplitter";
			this.topSplitter.TabStop = false;
			// 
			// middlePanel
			// 
			this.middlePanel.Controls.Add(this.centerMarquee);
			this.middlePanel.Controls.Add(this.rightSplitter);
			this.middlePanel.Controls.Add(this.leftSplitter);
			this.middlePanel.Controls.Add(this.rightMarquee);
			this.middlePanel.Controls.Add(this.leftMarquee);
			resources.ApplyResources(this.middlePanel, "middlePanel");
			this.middlePanel.Name = "middlePanel";
			// 
			// centerMarquee
			// 
			this.centerMarquee.AntiAlias = false;
			this.centerMarquee.CellColor = System.Drawing.Color.DarkGray;
			this.centerMarquee.CellHeight = 2;
			this.centerMarquee.CellWidth = 2;
			this.centerMarquee.Columns = 219;
			resources.ApplyResources(this.centerMarquee, "centerMarquee");
			this.centerMarquee.Images = this.ImageCollection1;
			this.centerMarquee.Name = "centerMarquee";
			this.centerMarquee.Rows = 39;
			this.centerMarquee.EffectsLoopComplete += new System.EventHandler(this.centerMarquee_EffectsLoopComplete);
			this.centerMarquee.Effects.Create(0, EffectType.Pause);
			this.centerMarquee.Segments.Create("[none]", "Text", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
			// 
			// rightSplitter
			// 
			resources.ApplyResources(this.rightSplitter, "rightSplitter");
			this.rightSplitter.Name = "rightSplitter";
			this.rightSplitter.TabStop = false;
			// 
			// leftSplitter
			// 
			resources.ApplyResources(this.leftSplitter, "leftSplitter");
			this.leftSplitter.Name = "leftSplitter";
			this.leftSplitter.TabStop = false;
			// 
			// rightMarquee
			// 
			this.rightMarquee.AntiAlias = false;
			this.rightMarquee.CellColor = System.Drawing.Color.DarkGray;
			this.rightMarquee.CellHeight = 2;
			this.rightMarquee.CellWidth = 2;
			this.rightMarquee.Columns = 20;
			resources.ApplyResources(this.rightMarquee, "rightMarquee");
			this.rightMarquee.Images = this.ImageCollection1;
			this.rightMarquee.Name = "rightMarquee";
			this.rightMarquee.Rows = 39;
			this.rightMarquee.EffectsLoopComplete += new System.EventHandler(this.rightMarquee_EffectsLoopComplete);
			this.rightMarquee.SizeChanged += new System.EventHandler(this.rightMarquee_SizeChanged);
			this.rightMarquee.Effects.Create(0, EffectType.Pause);
			this.rightMarquee.Segments.Create("[none]", "Text", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
			// 
			// leftMarquee
			// 
			this.leftMarquee.AntiAlias = false;
			this.leftMarquee.CellColor = System.Drawing.Color.DarkGray;
			this.leftMarquee.CellHeight = 2;
			this.leftMarquee.CellWidth = 2;
			this.leftMarquee.Columns = 22;
			resources.ApplyResources(this.leftMarquee, "leftMarquee");
			this.leftMarquee.Images = this.ImageCollection1;
			this.leftMarquee.Name = "leftMarquee";
			this.leftMarquee.Rows = 39;
			this.leftMarquee.EffectsLoopComplete += new System.EventHandler(this.leftMarquee_EffectsLoopComplete);
			this.leftMarquee.SizeChanged += new System.EventHandler(this.leftMarquee_SizeChanged);
			this.leftMarquee.Effects.Create(0, EffectType.Pause);
			this.leftMarquee.Segments.Create("[none]", "Text", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
			// 
			// topMarquee
			// 
			this.topMarquee.AntiAlias = false;
			this.topMarquee.CellColor = System.Drawing.Color.DarkGray;
			this.topMarquee.CellHeight = 2;
			this.topMarquee.CellWidth = 2;
			this.topMarquee.Columns = 264;
			resources.ApplyResources(this.topMarquee, "topMarquee");
			this.topMarquee.Images = this.ImageCollection1;
			this.topMarquee.Name = "topMarquee";
			this.topMarquee.Rows = 15;
			this.topMarquee.EffectsLoopComplete += new System.EventHandler(this.topMarquee_EffectsLoopComplete);
			this.topMarquee.SizeChanged += new System.EventHandler(this.topMarquee_SizeChanged);
			this.topMarquee.Effects.Create(0, EffectType.Pause);
			this.topMarquee.Segments.Create("[none]", "Text", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
			// 
			// parentBarItem1
			// 
			this.parentBarItem1.CategoryIndex = 0;
			this.parentBarItem1.ID = "parentItemContext";
			this.parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biConfigure,
				this.biMatrixStyle,
				this.biMarqueeOptions,
				this.biResizeMarquee});
			resources.ApplyResources(this.parentBarItem1, "parentBarItem1");
			// 
			// biConfigure
			// 
			this.biConfigure.CategoryIndex = 0;
			this.biConfigure.ID = "Configure";
			resources.ApplyResources(this.biConfigure, "biConfigure");
			this.biConfigure.Click += new System.EventHandler(this.biConfigure_Click);
			// 
			// biMatrixStyle
			// 
			this.biMatrixStyle.CategoryIndex = 0;
			this.biMatrixStyle.Checked = true;
			this.biMatrixStyle.ID = "Matrix Style";
			resources.ApplyResources(this.biMatrixStyle, "biMatrixStyle");
			this.biMatrixStyle.Click += new System.EventHandler(this.biMatrixStyle_Click);
			// 
			// biMarqueeOptions
			// 
			this.biMarqueeOptions.CategoryIndex = 0;
			this.biMarqueeOptions.ID = "Marquee Options";
			resources.ApplyResources(this.biMarqueeOptions, "biMarqueeOptions");
			this.biMarqueeOptions.Click += new System.EventHandler(this.biMarqueeOptions_Click);
			// 
			// biResizeMarquee
			// 
			this.biResizeMarquee.CategoryIndex = 0;
			this.biResizeMarquee.ID = "Resize";
			resources.ApplyResources(this.biResizeMarquee, "biResizeMarquee");
			this.biResizeMarquee.Click += new System.EventHandler(this.biResizeMarquee_Click);
			// 
			// popupMenu1
			// 
			this.popupMenu1.ParentBarItem = this.parentBarItem1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// Form_Marquee
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.marqueePanel);
			this.Controls.Add(this.panel1);
			this.Name = "Form_Marquee";
			this.popupMenusManager1.SetXPContextMenu(this, this.popupMenu1);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Marquee_Closing);
			this.Load += new System.EventHandler(this.Form_Marquee_Load);
			this.marqueePanel.ResumeLayout(false);
			this.middlePanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
