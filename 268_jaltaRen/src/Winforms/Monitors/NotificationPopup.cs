/*
 * Shows message notifications in a Syncfusion SplashPanel through one shared static form, and
 * queues requests that arrive while a popup is showing or others are waiting. ShowSplash either
 * queues the request or passes it to PerformPopup, which sets up the panel and stores the message
 * in label4.Tag. label4's Paint handler then draws the message's text segments itself, wrapping at
 * commas, spaces, hyphens and newlines. When the splash closes, the static handler takes the next
 * queued request and runs it on its owner's thread. Once the queue is empty, the handler closes
 * the splash form and replaces the shared instance with a fresh one.
 */
#pragma warning disable IDE0039;
#pragma warning disable IDE0044;
#pragma warning disable IDE0052;
#pragma warning disable IDE1006;
#pragma warning disable IDE0003;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Controls.MessageConfiguration;
using jaltaRen.WinForms.CustomControls;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Shows message pop-dalsalor one at a time through a single shared instance; popups requested while
    /// one is visible wait in a static queue and are shown as each one closes.
    /// </summary>
    public class NotificationPopup : Form
    {
        /// <summary>
        /// Holds the arguments of one ShowSplash call so the request can wait in the queue; being a
        /// struct, it is boxed by the non-generic Queue and unboxed on Dequeue.
        /// </summary>
        private struct PopupEventInfo
        {
            public PopupEventInfo(Form owner, MessageDefinition message, SplashAlignment splashAlignment,
                                  int timerInteval, int animatedSpeed, bool suspendAutoCloseWhenMouseOver)
                : this()
            {
                Owner = owner;
                Message = message;
                SplashAlignment = splashAlignment;
                TimerInteval = timerInteval;
                AnimatedSpeed = animatedSpeed;
                SuspendAutoCloseWhenMouseOver = suspendAutoCloseWhenMouseOver;
            }

            public Form Owner { get; private set; }
            public MessageDefinition Message { get; private set; }
            public SplashAlignment SplashAlignment { get; private set; }
            public int TimerInteval { get; private set; }
            public int AnimatedSpeed { get; private set; }
            public bool SuspendAutoCloseWhenMouseOver { get; private set; }
        }

        /// <summary>
        /// Lets Control.Invoke call PerformPopup with the queued info on the owner's UI thread.
        /// </summary>
        private delegate void performPopupHandler(PopupEventInfo popupInfo);

        private SplashPanel splashPanel1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The one form whose panel shows every popup. It is replaced after the queue drains, so
        /// every use reads s_form afresh instead of keeping a reference.
        /// </summary>
        private static NotificationPopup s_form;
        /// <summary>
        /// A synchronized wrapper, so that enqueuing in ShowSplash and dequeuing in the close
        /// handler can run on different threads.
        /// </summary>
        private static readonly Queue m_popupEventQueue;

        static NotificationPopup()
        {
            m_popupEventQueue = Queue.Synchronized(new Queue()); ;

            s_form = new NotificationPopup();
        }

        public NotificationPopup()
        {
            InitializeComponent();

            // The handler is static and works on s_form, not on sender, so each new instance must
            // subscribe here for the queue to keep draining after s_form is replaced.
            splashPanel1.SplashClosed += splashPanel1_SplashClosed;
        }

        /// <summary>
        /// ShowSplash
        /// </summary>
        public static void ShowSplash(Form owner, MessageDefinition message, SplashAlignment splashAlignment,
                                      int timerInteval, int animatedSpeed, bool suspendAutoCloseWhenMouseOver)
        {
            var popupEvent = new PopupEventInfo(owner, message, splashAlignment,
                                            timerInteval, animatedSpeed, suspendAutoCloseWhenMouseOver);
            //Queue the next Popup, if we are already showing one
            if (m_popupEventQueue.Count > 0 || s_form.splashPanel1.IsShowing())
            {
                // A non-empty queue also forces queuing, even when nothing is showing, so popups
                // keep their arrival order.
                m_popupEventQueue.Enqueue(popupEvent);
            }
            else
            {
                // Runs on the caller's thread here, whereas queued popups are started through the
                // owner's Invoke.
                PerformPopup(popupEvent);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            // Hides with 80 animation steps; PerformPopup sets the count back to 10 for the next
            // popup.
            s_form.splashPanel1.AnimationSteps = 80;
            s_form.splashPanel1.HideSplash();
        }

        /// <summary>
        /// Event that is fired when the splashPanel is closed.
        /// Presents the next splashPanel event.
        /// </summary>
        private static void splashPanel1_SplashClosed(object sender, SplashClosedEventArgs args)
        {
            //Show next popup, if one exists
            if (m_popupEventQueue.Count > 0)
            {
                // A popup whose owner has no handle yet is dropped without being shown; the next
                // queued popup is tried instead.
                var popupEvent = (PopupEventInfo)m_popupEventQueue.Dequeue();
                if (popupEvent.Owner.IsHandleCreated)
                {
                    // Invoke is synchronous: PerformPopup runs on the owner's thread and this
                    // handler waits for it to return.
                    popupEvent.Owner.Invoke(new performPopupHandler(PerformPopup), popupEvent);
                }
                else
                {
                    // Each call dequeues one item, so recursion depth is bounded by the queue
                    // length; an empty queue ends in the reset branch.
                    splashPanel1_SplashClosed(sender, args);
                }
            }
            //Otherwise let the form close
            else
            {
                // Detaches the old panel before s_form is replaced; the new instance's constructor
                // subscribes its own panel.
                s_form.splashPanel1.SplashClosed -= splashPanel1_SplashClosed;
                s_form.splashPanel1.SplashForm.Close();
                s_form = new NotificationPopup();
            }
        }

        /// <summary>
        /// Perform the next popup event
        /// </summary>
        private static void PerformPopup(PopupEventInfo popupInfo)
        {
            //Config form look and feel
            s_form.splashPanel1.DesktopAlignment = popupInfo.SplashAlignment;
            // Any interval of zero or less is passed to the panel as -1; for example, both 0 and
            // -5 give -1.
            if (popupInfo.TimerInteval > 0)
            {
                s_form.splashPanel1.TimerInterval = popupInfo.TimerInteval;
            }
            else
            {
                s_form.splashPanel1.TimerInterval = -1;
            }

            s_form.splashPanel1.AnimationSpeed = popupInfo.AnimatedSpeed;
            s_form.splashPanel1.AnimationSteps = 10;
            s_form.splashPanel1.SuspendAutoCloseWhenMouseOver = popupInfo.SuspendAutoCloseWhenMouseOver;

            var location = Point.Empty;
            // Only Custom alignment uses a location: the popup appears at the current mouse
            // position. Every other alignment passes Point.Empty.
            if (s_form.splashPanel1.DesktopAlignment == SplashAlignment.Custom)
                location = MousePosition;

            // Text is cleared because label4_Paint draws the message from Tag. Tag must be set
            // before the splash is shown, since the Paint handler casts it.
            s_form.label4.Text = string.Empty;
            s_form.label4.Tag = popupInfo.Message;
            s_form.splashPanel1.ShowSplash(location, popupInfo.Owner, false);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_popupEventQueue.Clear();
            s_form.splashPanel1.HideSplash();
        }

        private void label4_Paint(object sender, PaintEventArgs e)
        {
            // Tag must hold a MessageDefinition; with a null Tag, the SetLookupSource calls below
            // throw.
            var message = (MessageDefinition)label4.Tag;
            var provider = WinForm_Applications.ClientShell.Configuration.App.Configuration;
            //Bind message variables to lookups
            message.SetLookupSource("tblConfig_MakeBusyReasonCode", provider.GetApplicationData().tblConfig_MakeBusyReasonCode);
            // Lookup sources are rebound on every paint from the current application data.
            message.SetLookupSource("tblConfig_Agent", provider.GetApplicationData().tblConfig_Agent);

            var sf = StringFormat.GenericDefault;
            var maxLineHeight = 0.0f;
            // lastPosX and lastPosY are the drawing position; maxLineHeight is the tallest piece
            // drawn so far on the current line.
            var lastPosY = 0.0f;
            var lastPosX = 0.0f;

            foreach (jaltaRen.BAL.MessageDefinition.TextSegment textSegment in message.TextSegments)
            {
                string toPrint;
                //Evaluate datetime and timespans if no custom formatting is given
                if (textSegment is jaltaRen.BAL.MessageDefinition.VariableSegment && !((jaltaRen.BAL.MessageDefinition.VariableSegment)textSegment).HasCustomFormatting)
                    toPrint = formatVarValue(((jaltaRen.BAL.MessageDefinition.VariableSegment)textSegment).VariableValue);
                else
                    toPrint = textSegment.Text;

                // At a non-zero column, a piece with no fitting break comes back empty, so nothing
                // is drawn and the loop wraps to column 0. At column 0 the piece is never empty,
                // so the loop always makes progress. Example: the label is 100 wide and lastPosX
                // is 60; "foo bar" must fit in 40, is cut to "foo " if that fits, and "bar" then
                // wraps.
                while (toPrint.Length > 0)
                {
                    string printed;
                    var lineSize = new SizeF();
                    getLongestSubstring(toPrint, textSegment.TextFont, label4.Width - lastPosX, lastPosX == 0.0f,
                                        e.Graphics, out printed, out lineSize);
                    // The rectangle uses the running maximum height, so a taller piece on the same
                    // line is not clipped.
                    maxLineHeight = System.Math.Max(lineSize.Height, maxLineHeight);
                    var rect = new RectangleF(lastPosX, lastPosY, lineSize.Width, maxLineHeight);
                    using (Brush brush = new SolidBrush(label4.ForeColor))
                    {
                        e.Graphics.DrawString(printed, textSegment.TextFont, brush, rect, sf);
                    }

                    toPrint = toPrint.Remove(0, printed.Length);
                    if (toPrint.Length <= 0)
                    {
                        // The segment ended on this line, so the next segment continues to the
                        // right of it.
                        lastPosX += lineSize.Width;
                    }
                    else
                    {
                        // The remainder wraps: reset X, move Y down by the tallest piece on the
                        // line, and start a new height maximum.
                        lastPosX = 0.0f;
                        lastPosY += maxLineHeight;
                        maxLineHeight = 0.0f;
                    }
                }
            }

        }

        /// <summary>
        /// gets the  format for date values
        /// </summary>
        private static string getDateFormat()
        {
            string format = string.Empty;
            ePFHourFormat pfHourFormat = ePFHourFormat.eSysDefault;
            // Without the global property, the system-default short time "t" is used. All three
            // formats give the time of day only; for example, 14:05 with e12Hours prints "2:05 PM"
            // in an English culture.
            object objTypePFHourFormat = DockingState.GetGlobalProperty("PFHourFormat");
            if (objTypePFHourFormat != null)
            {
                pfHourFormat = (ePFHourFormat)objTypePFHourFormat;
            }

            switch (pfHourFormat)
            {
                case ePFHourFormat.eSysDefault:
                    format = "t";
                    break;
                case ePFHourFormat.e12Hours:
                    format = "h:mm tt";
                    break;
                case ePFHourFormat.e24Hours:
                    format = "HH:mm";
                    break;
            }
            // Any enum value outside the switch leaves the format empty, which DateTime.ToString
            // treats as the general format.
            return format;
        }

        /// <summary>
        /// Formats a timespan according to current gui settings.
        /// </summary>
        /// <returns>string</returns>
        private static string formatTimeSpanValue(TimeSpan tsValue)
        {
            var dayFormat = ePFDayFormat.d;
            var timeFormat = ePFTimeFormat.HH_MM_SS_NotationLess;
            object pfTimeFormat = DockingState.GetGlobalProperty("PFDayFormat");
            if (pfTimeFormat != null)
                dayFormat = (ePFDayFormat)pfTimeFormat;
            // The same local first holds the day-format property and then the time-format
            // property.
            pfTimeFormat = DockingState.GetGlobalProperty("PFTimeFormat");
            if (pfTimeFormat != null)
                timeFormat = (ePFTimeFormat)pfTimeFormat;
            // showDays is true only for PFDayFormat h_MM_SS, and showBaseLevel only for
            // PFTimeFormat d_HH_MM_SS. With both properties absent, the defaults make both false.
            var showDays = dayFormat == ePFDayFormat.h_MM_SS;
            var showBaseLevel = timeFormat == ePFTimeFormat.d_HH_MM_SS;
            return TimeInStateViewer.FormatTimeSpan(tsValue, showDays, showBaseLevel);
        }

        /// <summary>
        /// Formats date and regular timespans according to current gui settings
        /// </summary>
        private static string formatVarValue(object varValue)
        {
            string varTextValue = string.Empty;
            // A null value gives an empty string; DateTime and TimeSpan follow the GUI settings,
            // and any other type uses its ToString.
            if (varValue != null)
            {
                if (varValue is DateTime)
                {
                    varTextValue = ((DateTime)varValue).ToString(NotificationPopup.getDateFormat());
                }
                else if (varValue is TimeSpan)
                {
                    TimeSpan tsValue = (TimeSpan)varValue;
                    varTextValue = NotificationPopup.formatTimeSpanValue(tsValue);
                }
                else
                {
                    varTextValue = varValue.ToString();
                }
            }

            return varTextValue;
        }

        /// <summary>
        /// Takes the longest fitting substring from the provided string 
        /// and returns it as out parameter
        /// </summary>
        private static void getLongestSubstring(string stringToCut, Font stringFont,
                                                float maxWidth, bool largest, System.Drawing.Graphics graphic,
                                                out string substring, out SizeF stringSize)
        {
            var toCut = stringToCut;
            var cutSize = graphic.MeasureString(toCut, stringFont);
            // Each pass cuts just after the last separator, keeping it, and measures again.
            // Example: "alpha beta gamma" becomes "alpha beta ", then "alpha ", until it fits or
            // no separator is left.
            while (cutSize.Width > maxWidth)
            {
                var lastSeperator = getLastSeperatorIndex(toCut);
                if (lastSeperator == -1)
                {
                    // With no separator left, a piece at column 0 is returned whole even if too
                    // wide. Anywhere else, the result is empty and the caller wraps.
                    if (largest)
                        break;
                    else
                        toCut = string.Empty;
                    break;
                }

                toCut = toCut.Substring(0, lastSeperator + 1);
                cutSize = graphic.MeasureString(toCut, stringFont);
            }

            substring = toCut;
            stringSize = cutSize;
        }

        /// <summary>
        /// Returns the index of the last seperator within a string
        /// </summary>
        private static int getLastSeperatorIndex(string stringWithSeperator)
        {
            var lastSeperator = -1;
            // Strings of zero or one character give -1.
            if (stringWithSeperator.Length > 1)
            {
                //Comma
                var lastComa = stringWithSeperator.LastIndexOf(',', stringWithSeperator.Length - 2);
                //Space
                var lastSpace = stringWithSeperator.LastIndexOf(' ', stringWithSeperator.Length - 2);
                //hyphen
                var lastHyphen = stringWithSeperator.LastIndexOf('-', stringWithSeperator.Length - 2);
                //newLine
                var lastNewLine = stringWithSeperator.LastIndexOf(Environment.NewLine, stringWithSeperator.Length - 2);
                // Absent separators are -1, so the maximum picks the latest separator that was
                // found.
                var maxLast = System.Math.Max(lastComa, lastSpace);
                maxLast = System.Math.Max(maxLast, lastHyphen);
                maxLast = System.Math.Max(maxLast, lastNewLine);
                lastSeperator = maxLast;
            }

            return lastSeperator;
        }

        /// <summary>
        /// Designer layout; it also wires label4's Paint and the button and link click handlers
        /// used above.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationPopup));
            this.splashPanel1 = new SplashPanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.splashPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splashPanel1
            // 
            this.splashPanel1.AnimationDirection = AnimationDirection.Default;
            this.splashPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.FromArgb(21, 50, 95));
            this.splashPanel1.Controls.Add(this.linkLabel1);
            this.splashPanel1.Controls.Add(this.label4);
            this.splashPanel1.Controls.Add(this.button5);
            this.splashPanel1.DiscreetLocation = new Point(0, 0);
            resources.ApplyResources(this.splashPanel1, "splashPanel1");
            this.splashPanel1.MarqueeDirection = SplashPanelMarqueeDirection.BottomToTop;
            this.splashPanel1.MarqueePosition = MarqueePosition.BottomRight;
            this.splashPanel1.Name = "splashPanel1";
            this.splashPanel1.SlideStyle = SlideStyle.FadeIn;
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = Color.Firebrick;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Cursor = Cursors.Hand;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = SystemColors.ButtonHighlight;
            this.label4.Name = "label4";
            this.label4.Paint += new PaintEventHandler(this.label4_Paint);
            // 
            // button5
            // 
            this.button5.BackColor = Color.Transparent;
            this.button5.Cursor = Cursors.Hand;
            this.button5.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Exit_button;
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // NotificationPopup
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splashPanel1);
            this.Name = "NotificationPopup";
            this.splashPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
