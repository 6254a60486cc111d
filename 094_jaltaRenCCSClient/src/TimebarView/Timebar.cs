/*
 * Draws one time event as a rounded, bevelled bar into a private bitmap and copies that bitmap
 * onto a caller's Graphics. The constructor picks colours, icon and content flags by event type
 * from the scheduling configuration tables. Most property setters rebuild their brushes or pens
 * and then re-render the bitmap. SuspendPaintingToBackBuffer and ResumePaintingToBackBuffer form a
 * nesting counter, so a batch of changes costs a single render. Job and break bars are held as
 * embedded timebars and paint themselves into their parent's bitmap, so a change to a child also
 * re-renders the parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using System.Data;
using System.Text;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Client.Properties;

namespace jaltaRen.CCS.Client.TimebarView
{
    /// <summary>
    /// This class represents each individual time interval for each position.
    /// </summary>
    public class Timebar
    {
        #region Members
        //Constructor Members
        private Bitmap m_backBuffer;
        /// <summary>
        /// Stored one pixel narrower and shorter than the value assigned; the ClientRectangle
        /// getter adds the pixel back.
        /// </summary>
        private Rectangle m_clientRectangle;
        /// <summary>
        /// Kept as given, without the one-pixel adjustment that ClientRectangle applies.
        /// </summary>
        private Rectangle m_prevClientRectangle;

        /// <summary>
        /// These paths are built in the ClientRectangle setter in local coordinates starting at
        /// (0,0), because they are drawn into the back buffer and not onto the container.
        /// </summary>
        private GraphicsPath m_controlPath;
        private GraphicsPath m_lightPath;
        private GraphicsPath m_darkPath;
        /// <summary>
        /// Ends of the bottom dark bevel line, at the stored height minus one.
        /// </summary>
        private PointF m_darkLineStart;
        private PointF m_darkLineEnd;

        private Color m_backColor = Color.SteelBlue;
        /// <summary>
        /// Holds BackColor with Opacity as its alpha; the BackColor and Opacity setters recreate
        /// it.
        /// </summary>
        private Brush m_backColorBrush;

        private Color m_foreColor = Color.Black;
        private Brush m_foreColorBrush;

        /// <summary>
        /// Three-pixel bevel pens made from a paler and a darker shade of BackColor; InverseShading
        /// swaps which shade goes on which pen.
        /// </summary>
        private Pen m_lightPen;
        private Pen m_darkPen;
        private Pen m_outlinePen;
        /// <summary>
        /// Dotted hatch laid over the whole bar shape while Selected is true.
        /// </summary>
        private HatchBrush m_selectionBrush;

        private Image m_image;
        /// <summary>
        /// Icon slots are all placed at X = 6 and vertically centred; the locked slot's X is
        /// overwritten at paint time to follow the icons before it.
        /// </summary>
        private RectangleF m_imageRectangle;
        private RectangleF m_recurrenceImageRectangle;
        private RectangleF m_lockedImageRectangle;

        private string m_text;
        private string m_textNotes;
        private Font m_font;
        private bool m_inverseShading;

        /// <summary>
        /// Current alpha applied to fill, bevel and outline; m_originalOpacityValue is the per-type
        /// value that Show restores after Hide forces 0.
        /// </summary>
        private int m_opacity = 255;
        private int m_originalOpacityValue = 255;

        /// <summary>
        /// Nesting depth of suspend calls; rendering to the back buffer happens only while it is 0.
        /// </summary>
        private byte m_suspendPaintingToBackBuffer;

        private bool m_selected;
        /// <summary>
        /// m_embeddedTimebars holds every child. m_jobTimebars and m_breakTimebars split the same
        /// children by kind and set the order in which they paint.
        /// </summary>
        private List<Timebar> m_embeddedTimebars;
        private List<Timebar> m_breakTimebars;
        private List<Timebar> m_jobTimebars;
        private TimeEvent m_timeEvent;
        private Timebar m_parentTimebar;
        private bool m_paintEmbeddedTimebars = true;

        /// <summary>
        /// Requested visibility; IsVisible combines it with the parent's visibility for job and
        /// break bars.
        /// </summary>
        private bool m_showTimebar = true;
        private bool m_locked;
        private bool m_isRecurringExempted;

        private bool m_drawText = true;
        private bool m_drawImage = true;
        private bool m_drawTextNotes = true;
        private TimebarContainer m_timebarContainer;
        #endregion

        /// <summary>
        /// Raised by the Selected setter after the new state has been rendered; a parent subscribes
        /// in AddEmbeddedTimebar so it can re-render itself.
        /// </summary>
        public event EventHandler SelectedChanged;

        /// <summary>
        /// Raises the SelectedChanged event.
        /// </summary>
        protected virtual void OnSelectedChanged()
        {
            // Guards against raising the event when nothing has subscribed.
            if (SelectedChanged != null)
            {
                SelectedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates a new Timebar based on a TimeEvent
        /// </summary>
        /// <param name="timeEvent"></param>
        /// <param name="clientRectangle"></param>
        /// <param name="parentTimebar"></param>
        /// <param name="font"></param>
        /// <param name="timebarContainer">The container that displays the timebar</param>
        /// <param name="showTimebar">Indicates if the timebar should be shown or not</param>
        public Timebar(TimeEvent timeEvent, Rectangle clientRectangle, Timebar parentTimebar, Font font, TimebarContainer timebarContainer, bool showTimebar)
            :this(timeEvent.EventType, timeEvent.EventTypeID, clientRectangle, font, timeEvent, parentTimebar, timebarContainer, showTimebar)
        {
            
        }

        /// <summary>
        /// Creates a new Timebar based on an event type
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="clientRectangle"></param>
        /// <param name="font"></param>
        /// <param name="timebarContainer">The container that displays the timebar</param>
        /// <param name="showTimebar">Indicates if the timebar should be shown or not</param>
        public Timebar(jaltaRen.CCS.Common.EventType eventType, Guid eventTypeID, Rectangle clientRectangle, Font font, TimebarContainer timebarContainer, bool showTimebar)
            :this(eventType, eventTypeID, clientRectangle, font, null, null, timebarContainer, showTimebar)
        {
        }

        /// <summary>
        /// Every property set in here would normally trigger a render, so painting is suspended for
        /// the whole body and resumed with force at the end, giving one render. Colours come from
        /// the type's row in the configuration table; when that row's colour is null, the
        /// default-colour preference is used, stored as text and parsed as an ARGB int.
        /// </summary>
        public Timebar(jaltaRen.CCS.Common.EventType eventType, Guid eventTypeID, Rectangle clientRectangle, Font font, TimeEvent timeEvent, Timebar parentTimebar, TimebarContainer timebarContainer, bool showTimebar)
        {

            // Must come first: the BackColor, Opacity, Image and Draw* setters below each call
            // paintTimebarToBackBuffer.
            SuspendPaintingToBackBuffer();

            m_timeEvent = timeEvent;
            m_parentTimebar = parentTimebar;
            m_timebarContainer = timebarContainer;

            // Lock and recurrence-exemption flags exist only on primary events; other bars keep
            // false.
            if (m_timeEvent != null && m_timeEvent is PrimaryTimeEvent)
            {
                m_locked = (m_timeEvent as PrimaryTimeEvent).Locked;
                m_isRecurringExempted = (m_timeEvent as PrimaryTimeEvent).IsRecurringExempted;
            }

            // The lists must exist before any Opacity assignment below, because the Opacity setter
            // walks m_embeddedTimebars.
            m_embeddedTimebars = new System.Collections.Generic.List<Timebar>();
            m_jobTimebars = new System.Collections.Generic.List<Timebar>();
            m_breakTimebars = new System.Collections.Generic.List<Timebar>();
            // The setter builds the bar geometry from the size, so it has to run before anything
            // is rendered.
            ClientRectangle = clientRectangle;
            PrevClientRectangle = Rectangle.Empty;

            m_font = font;
            // Opacity is still 255 here, so the outline starts fully opaque; the Opacity setter
            // rebuilds it when a type case changes the alpha.
            m_outlinePen = new Pen(Color.FromArgb(this.Opacity, Color.Black), 1F);

            m_selectionBrush = new HatchBrush(HatchStyle.DottedDiamond, Color.Black, Color.Transparent);

            m_showTimebar = showTimebar;
			switch (eventType)
			{
				// Break and job bars get inverse shading so their bevel looks sunken inside the
				// parent shift, and they never paint children of their own.
				case EventType.Break:
					ConfigurationData.tblBreakTypeRow breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(eventTypeID);
					if (breakType.IsColorNull())
					{
						// The preference value is a string holding a signed ARGB int, parsed and
						// used as is, alpha included.
						BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short) Preference.Display_DefaultColor_Break).Value));
					}
					else
					{
						BackColor = Color.FromArgb(breakType.Color);
					}
					InverseShading = true;
					PaintEmbeddedTimebars = false;
					break;
				case EventType.Job:
					ConfigurationData.tblJobTypeRow jobType = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(eventTypeID);
					if (jobType.IsColorNull())
					{
						BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short) Preference.Display_DefaultColor_Job).Value));
					}
					else
					{
						BackColor = Color.FromArgb(jobType.Color);
					}
					InverseShading = true;
					PaintEmbeddedTimebars = false;
					break;
				// Vacation days use a fixed light grey at alpha 70. The value is also saved as the
				// original opacity so that Show restores 70 and not 255.
				case EventType.VacationDay:
					BackColor = System.Drawing.Color.LightGray;
					m_originalOpacityValue = 70;
					this.Opacity = 70;
					break;
				// Transfers are drawn at alpha 100 with black text, then fall through to the shift
				// case for colour, icon and content flags. The ForeColor setter keeps black for
				// transfer events even when BackColor later picks white for a dark colour.
				case EventType.Transfer:
					m_originalOpacityValue = 100;
					this.Opacity = 100;
					this.ForeColor = Color.Black;
					goto case EventType.Shift;
				case EventType.Shift:
					ConfigurationData.tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(eventTypeID);
					if (shiftType.IsColorNull())
					{
						BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short) Preference.Display_DefaultColor_Shift).Value));
					}
					else
					{
						BackColor = Color.FromArgb(shiftType.Color);
					}

					this.Image = global::jaltaRen.CCS.Client.Properties.Resources.Shift;
					// The content preference is a byte read as TimebarContent flags; each of the
					// Icon, TypeName and TypeNotes bits turns on one element. For example, Icon
					// together with TypeName would show the icon and the type name but not the
					// notes.
					var timebarContent = (jaltaRen.CCS.Common.TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_Shift).Value);
					this.DrawImage = ((timebarContent & jaltaRen.CCS.Common.TimebarContent.Icon) == jaltaRen.CCS.Common.TimebarContent.Icon);
					this.DrawText = ((timebarContent & jaltaRen.CCS.Common.TimebarContent.TypeName) == jaltaRen.CCS.Common.TimebarContent.TypeName);
					this.DrawTextNotes = ((timebarContent & jaltaRen.CCS.Common.TimebarContent.TypeNotes) == jaltaRen.CCS.Common.TimebarContent.TypeNotes);
					// Only primary events supply a type name and notes; other bars keep empty
					// text.
					if (m_timeEvent != null && m_timeEvent is PrimaryTimeEvent)
					{
						this.Text = m_timeEvent.EventTypeName;
						this.TextNotes = m_timeEvent.Notes;
					}
					break;
				case EventType.Timeoff:
					ConfigurationData.tblTimeOffTypeRow timeoffType = SchedulingData.Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(eventTypeID);
					if (timeoffType.IsColorNull())
					{
						BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_TimeOff).Value));
					}
					else
					{
						BackColor = Color.FromArgb(timeoffType.Color);
					}

					this.Image = global::jaltaRen.CCS.Client.Properties.Resources.Timeoff;
					var timeoffTimebarContent = (jaltaRen.CCS.Common.TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_TimeOff).Value);
					this.DrawImage = ((timeoffTimebarContent & jaltaRen.CCS.Common.TimebarContent.Icon) == jaltaRen.CCS.Common.TimebarContent.Icon);
					this.DrawText = ((timeoffTimebarContent & jaltaRen.CCS.Common.TimebarContent.TypeName) == jaltaRen.CCS.Common.TimebarContent.TypeName);
					this.DrawTextNotes = ((timeoffTimebarContent & jaltaRen.CCS.Common.TimebarContent.TypeNotes) == jaltaRen.CCS.Common.TimebarContent.TypeNotes);
					if (m_timeEvent != null && m_timeEvent is PrimaryTimeEvent)
					{
						this.Text = m_timeEvent.EventTypeName;
						this.TextNotes = m_timeEvent.Notes;
					}
					break;
				case EventType.Unavailable:
					BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_Unavailable).Value));
					this.Image = global::jaltaRen.CCS.Client.Properties.Resources.Unavailable;
					var unavailabilityTimebarContent = (jaltaRen.CCS.Common.TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_Unavailable).Value);
					this.DrawImage = ((unavailabilityTimebarContent & jaltaRen.CCS.Common.TimebarContent.Icon) == jaltaRen.CCS.Common.TimebarContent.Icon);
					this.DrawText = ((unavailabilityTimebarContent & jaltaRen.CCS.Common.TimebarContent.TypeName) == jaltaRen.CCS.Common.TimebarContent.TypeName);
					this.DrawTextNotes = ((unavailabilityTimebarContent & jaltaRen.CCS.Common.TimebarContent.TypeNotes) == jaltaRen.CCS.Common.TimebarContent.TypeNotes);
					if (m_timeEvent != null && m_timeEvent is PrimaryTimeEvent)
					{
						this.Text = m_timeEvent.EventTypeName;
						this.TextNotes = m_timeEvent.Notes;
					}
					break;
				// Any other event type falls back to the shift default colour, with no icon or
				// text.
				default:
					BackColor = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short) Preference.Display_DefaultColor_Shift).Value));
					break;
			}

            // A bar created hidden gets alpha 0, which the Opacity setter also pushes to its
            // embedded bars.
            if (!IsVisible)
            {
                this.Opacity = 0;
            }

            // Outermost resume with force, so the single render of the fully configured bar
            // happens here.
            ResumePaintingToBackBuffer(true);
        }

        /// <summary>
        /// Gets or sets the BackColor for this Timebar.
        /// </summary>
        /// <value>The BackColor for this Timebar.</value>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                // Setting the same colour does nothing, so no render takes place.
                if (m_backColor != value)
                {
                    SuspendPaintingToBackBuffer();
                    m_backColor = value;
                    if (m_backColorBrush != null)
                    {
                        m_backColorBrush.Dispose();
                    }
                    // Brush and pens all carry the current Opacity as alpha, so BackColor and
                    // Opacity must stay in step through these rebuilds.
                    m_backColorBrush = new SolidBrush(Color.FromArgb(Opacity, m_backColor));

                    if (m_lightPen != null)
                    {
                        m_lightPen.Dispose();
                    }
                    if (m_darkPen != null)
                    {
                        m_darkPen.Dispose();
                    }

                    m_lightPen = new Pen(Color.FromArgb(Opacity, (InverseShading ? adjustColorDark(m_backColor) : adjustColorPale(m_backColor))), 3);
                    m_darkPen = new Pen(Color.FromArgb(Opacity, (InverseShading ? adjustColorPale(m_backColor) : adjustColorDark(m_backColor))), 3);

                    // Picks the text colour from the integer mean of the RGB channels. SteelBlue
                    // (70,130,180) averages 380/3 = 126, so its text is white; (200,200,100)
                    // averages 166, giving black.
                    if ((m_backColor.B + m_backColor.G + m_backColor.R) / 3 > 127)
                    {
                        this.ForeColor = Color.Black;
                    }
                    else
                    {
                        this.ForeColor = Color.White;
                    }

                    ResumePaintingToBackBuffer(true);

                    // A child's image is composited into its parent's buffer, so the parent must
                    // re-render to show the new colour.
                    if (m_parentTimebar != null)
                    {
                        m_parentTimebar.paintTimebarToBackBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ClientRectangle for this Timebar.
        /// </summary>
        /// <value>The ClientRectangle for this Timebar.</value>
        public Rectangle ClientRectangle
        {
            get
            {
                // Adds back the pixel removed in the setter. Assigning 100x20 stores 99x19, and
                // this returns 100x20 again.
                return new Rectangle(m_clientRectangle.X, m_clientRectangle.Y, m_clientRectangle.Width + 1, m_clientRectangle.Height + 1);
            }
            set
            {
                if (m_clientRectangle == value)
                    return;

                System.Drawing.RectangleF oldRect = m_clientRectangle;
                m_clientRectangle = new Rectangle(value.X, value.Y, value.Width - 1, value.Height - 1);
                // Geometry depends only on size, so a pure move skips the rebuild and goes
                // straight to the parent repaint.
                if (oldRect.Size != m_clientRectangle.Size)
                {
                    SuspendPaintingToBackBuffer();

                    // Corner arcs are drawn in squares whose side is half the stored height. With
                    // a stored size of 99x19, the side is 9.5 and the right-hand arcs start at x =
                    // 89.5. The four arcs, bottom-left, top-left, top-right and bottom-right, form
                    // a rounded outline that CloseFigure joins.
                    float border = m_clientRectangle.Height / 2.0F;

                    m_controlPath = new GraphicsPath();
                    m_controlPath.AddArc(new RectangleF(0.0F, border, border, border), 90.0F, 90.0F);
                    m_controlPath.AddArc(new RectangleF(0.0F, 0.0F, border, border), 180.0F, 90.0F);
                    m_controlPath.AddArc(new RectangleF(m_clientRectangle.Width - border, 0.0F, border, border), -90.0F, 90.0F);
                    m_controlPath.AddArc(new RectangleF(m_clientRectangle.Width - border, border, border, border), 0.0F, 90.0F);
                    m_controlPath.CloseFigure();

                    // The light bevel traces the left curve and the top edge one pixel inside the
                    // outline; the dark bevel traces the right curve, and the bottom is a separate
                    // dark line.
                    m_lightPath = new GraphicsPath();
                    m_lightPath.AddArc(new RectangleF(1.0F, border, border - 1.0F, border - 1.0F), 90.0F, 90.0F);
                    m_lightPath.AddArc(new RectangleF(1.0F, 1.0F, border - 2.0F, border - 2.0F), 180.0F, 90.0F);
                    m_lightPath.AddLine(1.0F + (border / 2.0F), 1.0F, m_clientRectangle.Width - (border / 2.0F), 1.0F);

                    m_darkPath = new GraphicsPath();
                    m_darkPath.AddArc(new RectangleF(m_clientRectangle.Width - border - 1.0F, 1.0F, border, border), -90.0F, 90.0F);
                    m_darkPath.AddArc(new RectangleF(m_clientRectangle.Width - border - 1.0F, border - 1.0F, border, border), 0.0F, 90.0F);

                    m_darkLineStart = new PointF(m_clientRectangle.Width - (border / 2.0F), (float)(m_clientRectangle.Height - 1));
                    m_darkLineEnd = new PointF(1.0F + (border / 2.0F), (float)(m_clientRectangle.Height - 1));

                    // The image height is capped at the bar height minus 4, the width is scaled to
                    // keep the aspect ratio, and the image is centred vertically at x = 6. A 16x16
                    // image in a bar 14 high becomes 10x10 at y = 2.
                    if (m_image != null)
                    {
                        float maxHeight = ((m_image.Height > ClientRectangle.Height - 4) ? ClientRectangle.Height - 4 : m_image.Height);
                        float maxWidth = m_image.Width * (maxHeight / m_image.Height);
                        float imageX = (ClientRectangle.Height - maxHeight) / 2;
                        m_imageRectangle = new RectangleF(6, imageX, maxWidth, maxHeight);
                    }
                    else
                    {
                        m_imageRectangle = RectangleF.Empty;
                    }

                    // Recurring and locked icons share one size, computed the same way as the main
                    // image from the recurring resource.
                    var recurrentImage = global::jaltaRen.CCS.Client.Properties.Resources.Recurring;
                    float maxRecurringHeight = ((recurrentImage.Height > ClientRectangle.Height - 4) ? ClientRectangle.Height - 4 : recurrentImage.Height);
                    float maxRecurringWidth = recurrentImage.Width * (maxRecurringHeight / recurrentImage.Height);
                    float imageRecurringX = (ClientRectangle.Height - maxRecurringHeight) / 2;
                    m_recurrenceImageRectangle = new RectangleF(6, imageRecurringX, maxRecurringWidth, maxRecurringHeight);
                    m_lockedImageRectangle = new RectangleF(6, imageRecurringX, maxRecurringWidth, maxRecurringHeight);

                    ResumePaintingToBackBuffer(true);
                }

                // Runs even when only the position changed, because the parent's buffer shows this
                // bar at its old place.
                if (m_parentTimebar != null)
                {
                    m_parentTimebar.paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PrevClientRectangle for this Timebar.
        /// </summary>
        /// <value>The PrevClientRectangle for this Timebar.</value>
        public Rectangle PrevClientRectangle
        {
            get
            {
                // Returns a copy, so changing the result does not alter the stored value.
                return new Rectangle(m_prevClientRectangle.X, m_prevClientRectangle.Y, m_prevClientRectangle.Width, m_prevClientRectangle.Height);
            }
            set
            {
                m_prevClientRectangle = new Rectangle(value.X, value.Y, value.Width, value.Height);
            }
        }

        /// <summary>
        /// Determines if this instance of a timebar should draw or hide the Image that it contains.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool DrawImage
        {
            get { return m_drawImage; }
            set
            {
                // Each of these flags re-renders only when its value actually changes.
                if (m_drawImage != value)
                {
                    m_drawImage = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Determines if this instance of a timebar should draw or hide the Text that it contains.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool DrawText
        {
            get { return m_drawText; }
            set
            {
                if (m_drawText != value)
                {
                    m_drawText = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Determines if this instance of a timebar should draw or hide the Text Notes that it contains.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool DrawTextNotes
        {
            get { return m_drawTextNotes; }
            set
            {
                if (m_drawTextNotes != value)
                {
                    m_drawTextNotes = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Font used for this Timebar.
        /// </summary>
        public Font Font
        {
            get
            {
                return m_font;
            }
            set
            {
                if (m_font != value)
                {
                    // Compared by reference, so assigning a different Font instance re-renders
                    // even when the font looks the same.
                    m_font = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ForeColor for this Timebar.
        /// </summary>
        public virtual Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
            set
            {
                // Also runs when the brush is still null, so the first assignment of the default
                // black creates the brush.
                if (m_foreColor != value || m_foreColorBrush == null)
                {
                    // A transfer event's text stays black: any other colour is ignored without a
                    // render.
                    if (m_timeEvent != null && m_timeEvent.EventType == Common.EventType.Transfer)
                    {
                        if (value != Color.Black)
                        {
                            return;
                        }
                    }
                    m_foreColor = value;
                    // Built from the getter, which has just been updated to the new value.
                    m_foreColorBrush = new SolidBrush(this.ForeColor);
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Image used for this Timebar.
        /// </summary>
        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                // With no current image this always proceeds, even when null is assigned again.
                if (m_image == null || !m_image.Equals(value))
                {
                    m_image = value;
                    if (m_image != null)
                    {
                        // Same sizing as in the ClientRectangle setter, so a resize and a new
                        // image give the same rectangle.
                        float maxHeight = ((m_image.Height > ClientRectangle.Height - 4) ? ClientRectangle.Height - 4 : m_image.Height);
                        float maxWidth = m_image.Width * (maxHeight / m_image.Height);
                        float imageX = (ClientRectangle.Height - maxHeight) / 2;
                        m_imageRectangle = new RectangleF(6, imageX, maxWidth, maxHeight);
                    }
                    else
                    {
                        m_imageRectangle = RectangleF.Empty;
                    }

                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the InverseShading for this Timebar.
        /// </summary>
        /// <value>The InverseShading for this Timebar.</value>
        [System.ComponentModel.DefaultValue(false)]
        public bool InverseShading
        {
            get
            {
                return m_inverseShading;
            }
            set
            {
                // Swaps the paler and darker shades between the two bevel pens and keeps the
                // current alpha.
                if (m_inverseShading != value)
                {
                    m_inverseShading = value;

                    m_lightPen = new Pen(Color.FromArgb(Opacity, (m_inverseShading ? adjustColorDark(BackColor) : adjustColorPale(BackColor))), 3);
                    m_darkPen = new Pen(Color.FromArgb(Opacity, (m_inverseShading ? adjustColorPale(BackColor) : adjustColorDark(BackColor))), 3);

                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Opacity for this Timebar.  This propagates to all embedded timebars.
        /// </summary>
        /// <value>The Opacity for this Timebar.</value>
        [System.ComponentModel.DefaultValue(255)]
        public int Opacity
        {
            get
            {
                return m_opacity;
            }
            set
            {
                if (m_opacity != value)
                {
                    // Alpha for Color.FromArgb must lie between 0 and 255, so other values are
                    // rejected before anything changes.
                    if (value < 0 || value > 255)
                    {
                        throw new ArgumentOutOfRangeException("Opacity", value, "Opacity must be set between 0 and 255");
                    }
                    // Suspending here also collects the renders triggered by the child Opacity
                    // sets, leaving one render on resume.
                    SuspendPaintingToBackBuffer();
                    m_opacity = value;
                    if (m_backColorBrush != null)
                    {
                        m_backColorBrush.Dispose();
                    }

                    m_backColorBrush = new SolidBrush(Color.FromArgb(m_opacity, this.BackColor));
                    m_lightPen = new Pen(Color.FromArgb(m_opacity, (InverseShading ? adjustColorDark(BackColor) : adjustColorPale(BackColor))), 3);
                    m_darkPen = new Pen(Color.FromArgb(m_opacity, (InverseShading ? adjustColorPale(BackColor) : adjustColorDark(BackColor))), 3);
                    m_outlinePen = new Pen(Color.FromArgb(m_opacity, System.Drawing.Color.Black), 1);

                    // A child takes the parent's alpha when the parent is going transparent or the
                    // child is itself visible, so hidden children stay at 0 when the parent is
                    // shown again.
                    foreach (Timebar timebar in m_embeddedTimebars)
                    {
                        if (m_opacity == 0 || timebar.IsVisible)
                        {
                            timebar.Opacity = m_opacity;
                        }
                    }
                    ResumePaintingToBackBuffer(true);
                }
            }
        }

        /// <summary>
        /// False whenever the bar itself is hidden. Job and break bars are also hidden when their
        /// parent chain is, which needs m_parentTimebar to be set for those event types.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // A bar built from an event type alone has no TimeEvent and depends only on
                // m_showTimebar.
                if (m_showTimebar)
                {
                    if (TimeEvent != null)
                    {
                        if (TimeEvent.EventType == jaltaRen.CCS.Common.EventType.Break || TimeEvent.EventType == jaltaRen.CCS.Common.EventType.Job)
                        {
                            return m_parentTimebar.IsVisible;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether embedded timebars are painted.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool PaintEmbeddedTimebars
        {
            get { return m_paintEmbeddedTimebars; }
            set
            {
                if (m_paintEmbeddedTimebars != value)
                {
                    m_paintEmbeddedTimebars = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Timebar"/> is selected.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public virtual bool Selected
        {
            get
            {
                return m_selected;
            }
            set
            {
                if (m_selected != value)
                {
                    // Renders before raising the event, so a parent that re-renders in its handler
                    // picks up this bar's new buffer.
                    m_selected = value;
                    paintTimebarToBackBuffer();
                    OnSelectedChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to locked.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public virtual bool Locked
        {
            get { return m_locked; }
            set
            {
                if (m_locked != value)
                {
                    // Drives the lock icon drawn in paintTimebarToBackBuffer.
                    m_locked = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to isRecurringExempted.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public virtual bool IsRecurringExempted
        {
            // The recurring icon choice at paint time reads the event's own IsRecurringExempted
            // flag, not this property; setting it only triggers a re-render.
            get { return m_isRecurringExempted; }
            set
            {
                if (m_isRecurringExempted != value)
                {
                    m_isRecurringExempted = value;
                    paintTimebarToBackBuffer();
                }
            }
        }


        /// <summary>
        /// Gets or sets the Text for this Timebar.
        /// </summary>
        /// <value>This Timebar's Text value.</value>
        public string Text
        {
            get
            {
                // Null is exposed as an empty string, so callers never receive null.
                return (this.m_text != null) ? this.m_text : String.Empty;
            }
            set
            {
                // Assigning null over a non-null value also counts as a change and re-renders.
                if (m_text == null || m_text != value)
                {
                    this.m_text = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Notes for this Timebar.
        /// </summary>
        public string TextNotes
        {
            get
            {
                return (this.m_textNotes != null) ? this.m_textNotes : String.Empty;
            }
            set
            {
                if (m_textNotes == null || m_textNotes != value)
                {
                    this.m_textNotes = value;
                    paintTimebarToBackBuffer();
                }
            }
        }

        public TimeEvent TimeEvent
        {
            get { return m_timeEvent; }
        }

        /// <summary>
        /// Live list: adding or removing through it does not re-render or update the job and break
        /// lists, unlike AddEmbeddedTimebar and RemoveEmbeddedTimebar.
        /// </summary>
        public List<Timebar> EmbeddedTimebarList
        {
            get
            {
                return m_embeddedTimebars;
            }
        }

        public List<Timebar> JobTimebarList
        {
            get
            {
                return m_jobTimebars;
            }
        }

        public List<Timebar> BreakTimebarList
        {
            get
            {
                return m_breakTimebars;
            }
        }

        public Timebar ParentTimebar
        {
            get
            {
                return m_parentTimebar;
            }
        }
        /// <summary>
        /// Suspends so that restoring the flag and the type's original alpha produces a single
        /// render.
        /// </summary>
        internal void Show()
        {
            if (!m_showTimebar)
            {
                SuspendPaintingToBackBuffer();
                m_showTimebar = true;
                Opacity = m_originalOpacityValue;
                ResumePaintingToBackBuffer(true);
            }
        }

        /// <summary>
        /// Alpha 0 also passes to every embedded bar through the Opacity setter.
        /// </summary>
        internal void Hide()
        {
            if (m_showTimebar)
            {
                SuspendPaintingToBackBuffer();
                m_showTimebar = false;
                Opacity = 0;
                ResumePaintingToBackBuffer(true);
            }
        }

        #region Public Methods
        public virtual void PaintTimebar(System.Drawing.Graphics graphics)
        {
            PaintTimebar(false, graphics);
        }

        /// <summary>
        /// Copies the existing buffer unless forced. The buffer is the same size as
        /// ClientRectangle, so the normal path draws it one to one at the bar's position.
        /// </summary>
        public virtual void PaintTimebar(bool forceRepaintToBackBuffer, System.Drawing.Graphics graphics)
        {
            if (forceRepaintToBackBuffer)
            {
                paintTimebarToBackBuffer();
            }

            // Bars at least 32767 pixels wide are not drawn whole; only the part that overlaps the
            // visible area is copied.
            if (ClientRectangle.Width < 32767) //the maximum size of the bitmap por drawImage
            {
                if (ClientRectangle.Width > 0)
                {
                    if (ClientRectangle.Height > 0 && m_backBuffer != null)
                    {
                        graphics.DrawImage(m_backBuffer, ClientRectangle);
                    }
                }
            }
            else
            {
                // Crops to the container's bounds, expressed in the same coordinates as
                // ClientRectangle.
                Rectangle repaintRegion = Rectangle.Intersect(ClientRectangle, new Rectangle(0, 0, m_timebarContainer.Width, m_timebarContainer.Height));
                
                // An embedded bar is drawn into its parent's buffer, so the visible window is the
                // container moved by the negative of the parent's position.
                if (TimeEvent is EmbeddedTimeEvent)
                {
                    Point parentXY = new Point(0 - m_parentTimebar.ClientRectangle.X, 0 - m_parentTimebar.ClientRectangle.Y);
                    repaintRegion = Rectangle.Intersect(ClientRectangle, new Rectangle(parentXY, m_timebarContainer.ClientRectangle.Size));
                }

                if (repaintRegion != Rectangle.Empty && repaintRegion.Width > 0 && repaintRegion.Height > 0 && m_backBuffer != null)
                {
                    // When the bar starts left of zero, copying begins that many pixels into the
                    // buffer. For example, X = -500 begins at source pixel 500.
                    int left = ClientRectangle.X < 0 ? 0 - ClientRectangle.X : 0;
                    graphics.DrawImage(m_backBuffer, repaintRegion, left, 0, repaintRegion.Width, repaintRegion.Height, GraphicsUnit.Pixel);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Suspendings the painting to the back buffer.
        /// </summary>
        public void SuspendPaintingToBackBuffer()
        {
            // Each call must be matched by a ResumePaintingToBackBuffer call; nested pairs only
            // render at the outermost resume.
            m_suspendPaintingToBackBuffer++;
        }

        /// <summary>
        /// Resumes the painting to back buffer.
        /// </summary>
        /// <param name="forceRebuffering">if set to <c>true</c> [force rebuffering].</param>
        public void ResumePaintingToBackBuffer(bool forceRebuffering)
        {
            // Matches a previous Suspend call; render requests made in between were dropped, not
            // queued.
            m_suspendPaintingToBackBuffer--;

            if (m_suspendPaintingToBackBuffer < 0)
            {
                throw new System.InvalidOperationException("resumePaintingToBackBuffer called more than suspendPaitingToBackBuffer");
            }

            // Inner resumes, or resumes without force, leave the buffer as it is even after
            // changes were made.
            if (forceRebuffering && m_suspendPaintingToBackBuffer == 0)
            {
                paintTimebarToBackBuffer();
            }
        }

        /// <summary>
        /// Rebuilds the whole bitmap: fill, overtime, bevel, selection, outline, children, then
        /// icons and text from left to right. Does nothing while suspended.
        /// </summary>
        private void paintTimebarToBackBuffer()
        {
            if (m_suspendPaintingToBackBuffer != 0)
            {
                return;
            }

            if (m_backBuffer != null)
            {
                m_backBuffer.Dispose();
            }

            // After the old buffer is disposed, a bar with no area ends without a new one;
            // PaintTimebar checks the size before drawing.
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
            {
                return;
            }

            // Sized from the getter, which includes the extra pixel, so the outline's right and
            // bottom edges fit inside.
            m_backBuffer = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(m_backBuffer);

            graphics.FillPath(m_backColorBrush, m_controlPath);
            // Overtime is drawn only for shift events whose data row is still attached.
            if (m_timeEvent != null && m_timeEvent is ShiftTimeEvent && m_timeEvent.RowState != DataRowState.Detached)
            {
                ShiftTimeEvent shiftEvent = m_timeEvent as ShiftTimeEvent;

                //Paint the overtime items onto the timebar according to their start time and color
                for (int i = 0; i < shiftEvent.OvertimeItemList.Count; i++)
                {
                    OvertimeItem overtimeItem = shiftEvent.OvertimeItemList[i];
                    TimeSpan overtimeStartDifference = overtimeItem.StartDateTime - shiftEvent.StartDateTime;
                    // Each overtime item fills from its start to the right end of the bar. For a
                    // 480-minute shift with overtime starting at minute 420, the ratio is 0.875;
                    // on a 200-pixel bar the fill runs from x = 175 to 200, inset 3 pixels top and
                    // bottom.
                    float percentileDifference = (float)(overtimeStartDifference.TotalMinutes / shiftEvent.Duration.TotalMinutes);
                    float overtimeX = ClientRectangle.Width * percentileDifference;
                    RectangleF overtimeBar = new RectangleF(overtimeX, 3F, ClientRectangle.Width - overtimeX, ClientRectangle.Height - 6);
                    using (SolidBrush overtimeBrush = new SolidBrush(Color.FromArgb(Opacity, overtimeItem.Color)))
                    {
                        graphics.FillRectangle(overtimeBrush, overtimeBar);
                    }
                }

                
            }

            // Clips to the bar shape so that the three-pixel bevel pens cannot spill outside the
            // rounded outline; the old clip is restored so later drawing is not cut.
            GraphicsPath tempPath = m_controlPath.Clone() as GraphicsPath;
            Region oldClip = graphics.Clip;
            graphics.Clip = new Region(tempPath);
            graphics.DrawPath(m_lightPen, m_lightPath);
            graphics.DrawPath(m_darkPen, m_darkPath);
            graphics.DrawLine(m_darkPen, m_darkLineStart, m_darkLineEnd);
            graphics.Clip = oldClip;

            // The hatch goes over the fill and bevel but under the outline and content.
            if (Selected)
            {
                graphics.FillPath(m_selectionBrush, m_controlPath);
            }

            graphics.DrawPath(this.m_outlinePen, m_controlPath);

            // Children draw their own buffers into this bitmap at their ClientRectangle, which is
            // relative to this bar; jobs are drawn first, so breaks appear on top.
            if (m_paintEmbeddedTimebars)
            {
                if (m_jobTimebars != null)
                {
                    foreach (Timebar jobTimebar in m_jobTimebars)
                    {

                        jobTimebar.PaintTimebar(graphics);
                    }
                }
                if (m_breakTimebars != null)
                {
                    foreach (Timebar breakTimebar in m_breakTimebars)
                    {

                        breakTimebar.PaintTimebar(graphics);
                    }
                }
            }

            // Running x position for content. Each drawn element adds its width plus 2, so the
            // next one starts to its right.
            int contentOffset = 0;

            if (IsVisible && DrawImage && Image != null)
            {
                graphics.DrawImage(Image, m_imageRectangle);
                // A 10-pixel-wide image moves the offset to 12.
                contentOffset = (int) System.Math.Ceiling(m_imageRectangle.Width + 2);
            }

            //Draws the recurring and locked icons
            if (m_timeEvent is PrimaryTimeEvent && IsVisible)
            {
                // Recurring icon only for attached rows that belong to a recurrence; the exempted
                // variant is chosen by the event's own flag.
                if (m_timeEvent.RowState != DataRowState.Detached && (m_timeEvent as PrimaryTimeEvent).RecurrenceID != Guid.Empty)
                {
                    var recurrentIcon = (m_timeEvent as PrimaryTimeEvent).IsRecurringExempted ?
                        global::jaltaRen.CCS.Client.Properties.Resources.RecurringExempted :
                        global::jaltaRen.CCS.Client.Properties.Resources.Recurring;
                    var recurrentRectangle = new RectangleF(m_recurrenceImageRectangle.X + contentOffset, m_recurrenceImageRectangle.Y, m_recurrenceImageRectangle.Width, m_recurrenceImageRectangle.Height);
                    if (recurrentRectangle.Height > 0 && recurrentRectangle.Width > 0)
                    {
                        graphics.DrawImage(recurrentIcon, recurrentRectangle);
                        contentOffset += (int) System.Math.Ceiling(m_recurrenceImageRectangle.Width + 2);
                    }
                }

                if (Locked)
                {
                    Image lockedIcon = global::jaltaRen.CCS.Client.Properties.Resources.Locked;
                    // Unlike the recurring icon, which adds the offset to X = 6, the lock is
                    // placed at offset + 2. With no image and a 10-pixel recurring icon, the
                    // recurring icon sits at 6, the offset becomes 12, and the lock is at 14.
                    m_lockedImageRectangle.X = contentOffset + 2;
                    if (m_lockedImageRectangle.Height > 0 && m_lockedImageRectangle.Width > 0)
                    {
                        graphics.DrawImage(lockedIcon, m_lockedImageRectangle);
                        contentOffset += (int)System.Math.Ceiling(m_lockedImageRectangle.Width + 2);
                    }
                }
            }

            if (IsVisible && DrawText && !String.IsNullOrEmpty(Text))
            {
                contentOffset = PaintTextOnTimebar(graphics, contentOffset, Text);
            }

            // Notes follow the type name, each in its own brackets, and are trimmed with an
            // ellipsis when space runs out.
            if (IsVisible && DrawTextNotes && Text != null && !String.IsNullOrEmpty(TextNotes))
            {
                contentOffset = PaintTextOnTimebar(graphics, contentOffset, TextNotes);
            }

            // The Graphics wraps the bitmap and is released here; the bitmap stays as m_backBuffer
            // for PaintTimebar.
            graphics.Dispose();
        }

        /// <summary>
        /// Draws "[text]" from contentOffset to the right edge, inset 6 pixels on each side and 3
        /// pixels top and bottom, centred vertically with ellipsis trimming. Returns the offset
        /// moved past the measured width plus 2. The measurement uses the full-width inset box, not
        /// the space left after the offset.
        /// </summary>
        private int PaintTextOnTimebar(System.Drawing.Graphics graphics, int contentOffset, string text)
        {
            RectangleF textRect = new Rectangle(Point.Empty, ClientRectangle.Size);
            textRect.X += contentOffset;
            textRect.Width -= contentOffset;
            textRect.Inflate(-6, -3);

            StringFormat testFormat = new StringFormat(StringFormat.GenericDefault);
            testFormat.LineAlignment = StringAlignment.Center;
            testFormat.Alignment = StringAlignment.Near;
            testFormat.Trimming = StringTrimming.EllipsisCharacter;

            StringBuilder painterText = new StringBuilder("[");
            painterText.Append(text).Append("]");

            graphics.DrawString(painterText.ToString(), Font, m_foreColorBrush, textRect, testFormat);

            RectangleF containerRect = new Rectangle(Point.Empty, ClientRectangle.Size);
            containerRect.Inflate(-6, -3);

            SizeF textSize = graphics.MeasureString(painterText.ToString(), Font, containerRect.Size, testFormat);
            contentOffset += (int) System.Math.Ceiling(textSize.Width + 2);

            return contentOffset;
        }

        /// <summary>
        /// Lightens each channel by 40, capped at 255: channels above 215 go straight to 255, so
        /// (200,230,100) becomes (240,255,140). The alpha is dropped; callers apply Opacity
        /// afterwards.
        /// </summary>
        private Color adjustColorPale(Color baseColor)
        {
            int newR = baseColor.R > 215 ? 255 : baseColor.R + 40;
            int newG = baseColor.G > 215 ? 255 : baseColor.G + 40;
            int newB = baseColor.B > 215 ? 255 : baseColor.B + 40;
            return Color.FromArgb(newR, newG, newB);
        }

        /// <summary>
        /// Darkens each channel by 40, with a floor of 0: (70,130,180) becomes (30,90,140). The
        /// alpha is dropped here too.
        /// </summary>
        private Color adjustColorDark(Color baseColor)
        {
            int newR = baseColor.R < 40 ? 0 : baseColor.R - 40;
            int newG = baseColor.G < 40 ? 0 : baseColor.G - 40;
            int newB = baseColor.B < 40 ? 0 : baseColor.B - 40;
            return Color.FromArgb(newR, newG, newB);
        }
        #endregion

        #region Embedded Timebars Methods
        /// <summary>
        /// Files the child by the eventType argument and not by its TimeEvent, and sets this bar's
        /// own parent to parentTimebar. It does not copy opacity or subscribe to selection, unlike
        /// AddEmbeddedTimebar.
        /// </summary>
        public void AddFixedInsertEmbeddedTimebar(Timebar embeddedTimebar, Timebar parentTimebar, jaltaRen.CCS.Common.EventType eventType)
        {
            this.m_embeddedTimebars.Add(embeddedTimebar);
            if (eventType == jaltaRen.CCS.Common.EventType.Job)
            {
                this.m_jobTimebars.Add(embeddedTimebar);
            }
            else
            {
                this.m_breakTimebars.Add(embeddedTimebar);
            }
            m_parentTimebar = parentTimebar;
            paintTimebarToBackBuffer();
        }

        public void AddEmbeddedTimebar(Timebar embeddedTimebar)
        {
            // Aligns the child's alpha with this bar under the same rule as the Opacity setter:
            // hidden children keep their own alpha unless this bar is transparent.
            if (this.Opacity == 0 || embeddedTimebar.IsVisible)
            {
                embeddedTimebar.Opacity = this.Opacity;
            }
            this.m_embeddedTimebars.Add(embeddedTimebar);
            // Subscribes so that selecting the child re-renders this bar's buffer.
            embeddedTimebar.SelectedChanged += new EventHandler(embeddedTimebar_SelectedChanged);

            // Anything that is not a JobTimeEvent, including a null TimeEvent, is filed as a
            // break.
            if (embeddedTimebar.TimeEvent is JobTimeEvent)
            {
                this.m_jobTimebars.Add(embeddedTimebar);
            }
            else
            {
                this.m_breakTimebars.Add(embeddedTimebar);
            }
            paintTimebarToBackBuffer();
        }

        public void RemoveEmbeddedTimebar(Timebar embeddedTimebar)
        {
            this.m_embeddedTimebars.Remove(embeddedTimebar);
            // Unsubscribing with a new delegate works because delegates compare equal when their
            // target and method are the same.
            embeddedTimebar.SelectedChanged -= new EventHandler(embeddedTimebar_SelectedChanged);
            if (embeddedTimebar.TimeEvent is JobTimeEvent)
            {
                this.m_jobTimebars.Remove(embeddedTimebar);
            }
            else
            {
                this.m_breakTimebars.Remove(embeddedTimebar);
            }
            paintTimebarToBackBuffer();
        }

        /// <summary>
        /// The child has already re-rendered its own buffer before raising the event, so
        /// re-rendering here picks up the new selection hatch.
        /// </summary>
        void embeddedTimebar_SelectedChanged(object sender, EventArgs e)
        {
            paintTimebarToBackBuffer();
        }
        #endregion
    }
}
