/*
 * Provides a dialog-style editor for card layouts. The constructor reads every state of a layout
 * provider into per-state lists of draggable field controls, and dropping an item from the palette
 * adds new controls. OK writes the edited fields back to the provider, while Cancel writes back
 * the copies saved at start. Only one state's controls sit on the card at a time:
 * StateSelector_SelectedIndexChanged swaps them and lays the locked all-states fields underneath.
 * Controls on the card are kept at the current integer zoom factor and controls off the card at
 * factor 1, so zooming, state switching and applyChanges all multiply or divide by m_zoomFactor to
 * keep that rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraNavBar;

using global::jaltaRen.Application.Data;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Summary description for CardDesigner.
    /// </summary>
    public class CardDesigner : Form
    {
        /// <summary>
        /// Integer screen scale of the card, where 1 means provider units. It must be set to 1
        /// before ZoomControl first changes selection, because the zoom handler divides by the old
        /// value.
        /// </summary>
        private int m_zoomFactor;
        /// <summary>
        /// Fixed at construction; MultiMedia is stored as Agent, and this value is given to every
        /// field control created here.
        /// </summary>
        readonly EMonitorType m_monitorType;
        private Panel CardPanel;
        private MainCard MainCard;
        private PropertyGrid CardAndFieldPropertyGrid;
        private NavBarControl navBarControl1;
        private NavBarItem StateImageField;
        private NavBarGroup Fields;
        private NavBarItem ExtensionTextField;
        private NavBarItem FullNameTextField;
        private NavBarItem MakebusyCodeTextField;
        private NavBarItem DNDCodeTextField;
        private Splitter splitter2;
        private FlowLayoutPanel StatePanel;
        private Label label1;
        private ComboBox StateSelector;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Maps each state value to an ArrayList of CardFieldControl; lists of states not shown on
        /// the card hold their controls at zoom 1.
        /// </summary>
        readonly Hashtable m_stateFields;
        /// <summary>
        /// Maps each state value to CardField clones taken at construction, shifted by the embedded
        /// offset; Cancel writes these back unchanged.
        /// </summary>
        readonly Hashtable m_originalFields;
        /// <summary>
        /// Card width read at construction (from the first inner card for embedded providers);
        /// Cancel restores it, and it stays 0 without a provider.
        /// </summary>
        readonly int m_originalWidth;
        readonly int m_originalHeight;
        /// <summary>
        /// Holds the provider as passed in, so for an embedded provider this is the outer one, not
        /// the inner card being edited.
        /// </summary>
        readonly ICardLayoutProvider m_cardLayoutProvider;
        /// <summary>
        /// Fields of the first state flagged FieldsInAllStates; other states skip building controls
        /// for fields at the same position, and it stays null when no such state exists.
        /// </summary>
        readonly CardField[] m_allStatesFields = null;
        private Panel RightPanel;
        private Splitter splitter1;
        private Panel ButtonPanel;
        private Button Cancel;
        private Button OK;
        private Label label2;
        private ComboBox ZoomControl;
        private HScrollBar HorizontalScroll;
        private VScrollBar VerticalScroll;
        private NavBarItem MakebusyTextTextField;
        private NavBarItem DNDTextTextField;
        private NavBarItem PathReportingField;
        private NavBarItem ReportingTextField;
        private NavBarItem NickNameTextField;
        private NavBarItem TimeInStateTimeField;
        private NavBarItem LoggedOutTimeTimeField;
        private NavBarItem LoggedOutDateTimeField;
        private NavBarItem ConstantStringField;
        private Button btnCopyState;
        private ContextMenuStrip copyContextMenu;
        private NavBarItem PathNameField;
        private NavBarItem IMStateField;
        private NavBarItem CommunicatorStateImageField;
        private NavBarItem CommunicatorStateTextField;
        private NavBarItem SilentMonitorStateImageField;
        private NavBarItem SilentMonitorStateTextField;

        private NavBarItem mCallerNameField;
        private NavBarItem mCallerPhoneNumberField;
        private NavBarItem mDnisField;
        private NavBarItem mCollectedDigitsField;

        /// <summary>
        /// State value of the all-states state, or null when there is none; the state switch checks
        /// it before overlaying those fields.
        /// </summary>
        readonly object m_allStatesFieldsKey;
        private NavBarItem mCallCostField;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Exact runtime type to field type, filled by SetupDirectFieldMap and checked first in
        /// SetFieldType.
        /// </summary>
        private IDictionary<Type, CardFieldControl.EFieldType> mDirectFieldMap;

        


        /// <summary>
        /// Builds the editor from a layout provider; with a null provider only the empty form is
        /// set up and the saved sizes stay 0.
        /// </summary>
        public CardDesigner(ICardLayoutProvider aCardLayoutProvider, EMonitorType aMonitorType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These four palette items are hidden, so they can't be dragged onto the card.
            SilentMonitorStateImageField.Visible = SilentMonitorStateTextField.Visible = CommunicatorStateImageField.Visible = CommunicatorStateTextField.Visible = false;

            // Must run before any control is built below, because SetFieldType reads the map.
            SetupDirectFieldMap();

            m_zoomFactor = 1;
            // Changing the selection fires ZoomControl_SelectedIndexChanged, which divides by the
            // old factor, so m_zoomFactor is set just above.
            ZoomControl.SelectedIndex = 0;

            if (aMonitorType == EMonitorType.MultiMedia)
            {
                aMonitorType = EMonitorType.Agent;
            }

            m_monitorType = aMonitorType;


            MainCard.CardDesigner = this;
            m_stateFields = new Hashtable();
            m_originalFields = new Hashtable();

            if (aCardLayoutProvider != null)
            {
                // Kept before aCardLayoutProvider is replaced by an inner card, so applyChanges
                // and Cancel can still reach every inner card.
                m_cardLayoutProvider = aCardLayoutProvider as ICardLayoutProvider;

                var lEmbeddedOrigin = new Point(0, 0);

                if (aCardLayoutProvider is IStateTriggeredEmbeddedLayoutProvider)
                {
                    var lEmbeddedLayoutProvider = aCardLayoutProvider as IStateTriggeredEmbeddedLayoutProvider;

                    // Only the first inner card is edited; its offset is subtracted from every
                    // position so fields appear relative to the card's corner.
                    aCardLayoutProvider = lEmbeddedLayoutProvider.GetInnerCards()[0];
                    lEmbeddedOrigin = lEmbeddedLayoutProvider.GetOffset(0);
                }

                // Turns off form auto-scaling so card sizes in provider units aren't changed by
                // the display's DPI.
                AutoScaleMode = AutoScaleMode.None;

                MainCard.Height = aCardLayoutProvider.CardHeight;
                this.m_originalHeight = aCardLayoutProvider.CardHeight;
                MainCard.Width = aCardLayoutProvider.CardWidth;
                this.m_originalWidth = aCardLayoutProvider.CardWidth;

                if (aCardLayoutProvider is IStateTriggeredLayoutProvider)
                {
                    // For a provider that isn't state-triggered, no field controls are built here,
                    // so m_stateFields stays empty and OK only writes the card size.
                    StateSelector.Visible = true;
                    var lStateLayoutProvider = aCardLayoutProvider as IStateTriggeredLayoutProvider;
                    var lValues = lStateLayoutProvider.GetStateValues();
                    StateSelector.Items.Clear();

                    //
                    // (TAM-483) 
                    // Get states, so we know which ones are fields in all states
                    //
                    foreach (var item in lValues)
                    {
                        // Only the first all-states entry is used; later ones are treated like
                        // ordinary states.
                        if (item.FieldsInAllStates)
                        {
                            m_allStatesFieldsKey = item.StateValue;
                            m_allStatesFields = lStateLayoutProvider.GetFields(item.StateValue);
                            break;
                        }
                    }

                    foreach (var item in lValues)
                    {
                        // Each state gets a menu item whose Tag is its state value;
                        // copyToolStripMenuItem_Click looks up the target list by that Tag.
                        StateSelector.Items.Add(item);
                       
                        //
                        // Set up copy context menu item.
                        //
                        ToolStripMenuItem copyItem = new ToolStripMenuItem()
                        {
                            Tag = item.StateValue,
                            Text = item.StateLabel
                        };
                        copyItem.Click += copyToolStripMenuItem_Click;
                        copyContextMenu.Items.Add(copyItem);

                        var lFields = lStateLayoutProvider.GetFields(item.StateValue);
                        var lOriginalFields = new CardField[lFields.Length];
                        for (int i = 0; i < lFields.Length; i++)
                        {
                            // Clones are saved so that edits to the live controls can't reach what
                            // Cancel restores.
                            var lClonedField = (CardField)lFields[i].Clone();
                            var lPosition = lClonedField.Position;
                            // The saved originals are shifted by the same embedded offset as the
                            // controls; Cancel adds each inner card's offset back when it restores
                            // them.
                            lPosition.Offset(-lEmbeddedOrigin.X, -lEmbeddedOrigin.Y);
                            lClonedField.Position = lPosition;
                            lOriginalFields[i] = lClonedField;
                        }

                        // The CardDesigner always knows the information about the current state.
                        // That is why we need to keep the 2 states.
                        m_originalFields[item.StateValue] = lOriginalFields;

                        var lFieldControls = new ArrayList();


                        foreach (var lCardField in lFields)
                        {
                            //
                            // If the field exists in an All States field, we won't create a new CardFieldControl for it.
                            //
                            if (m_allStatesFields == null ||
                                item.FieldsInAllStates ||
                                !m_allStatesFields.Any(lAllStateField => lAllStateField.Position.Equals(lCardField.Position)))
                            {
                                var lCtrl = new CardFieldControl();

                                var lLocation = lCardField.Position.Location;
                                lLocation.Offset(-lEmbeddedOrigin.X, -lEmbeddedOrigin.Y);
                                // Controls are created at zoom 1; the first state change, and
                                // later ZoomControl, scale them up.
                                lCtrl.Location = lLocation;
                                lCtrl.Size = lCardField.Position.Size;

                                // Setting Parent places every control on MainCard for now; the
                                // first state selection clears the card and adds back only the
                                // selected state's controls.
                                lCtrl.Parent = MainCard;
                                lCtrl.MonitorType = m_monitorType;
                                SetFieldType(lCtrl, lCardField);
                                SetFontFields(lCtrl, lCardField);
                                SetConstFieldText(lCtrl, lCardField);
                                SetDateTimeFields(lCtrl, lCardField);

                                // Keeps the property grid's numbers current while a field is
                                // dragged or resized.
                                lCtrl.Resize += Refresh;
                                lCtrl.Move += Refresh;

                                lFieldControls.Add(lCtrl);
                            }
                        }

                        m_stateFields[item.StateValue] = lFieldControls;
                    }
                    if (StateSelector.Items.Count > 0)
                    {
                        // Fires StateSelector_SelectedIndexChanged, which puts the first state's
                        // controls on the card.
                        StateSelector.SelectedIndex = 0;
                    }
                }
                else
                {
                    StateSelector.Visible = false;
                }
            }
        }

        public MainCard MainCardLayout
        {
            get { return MainCard; }
        }

        public Hashtable StateFields
        {
            get { return m_stateFields; }
        }

        public EMonitorType MonitorType
        {
            get
            {
                return m_monitorType;
            }
        }

        /// <summary>
        /// Shows the given control in the property grid and raises it above overlapping fields.
        /// </summary>
        public void SelectControl(Control control)
        {
            CardAndFieldPropertyGrid.SelectedObject = control;
            control.BringToFront();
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
        /// Copies the fixed text only for constant-string fields; other field types leave Constant
        /// unchanged.
        /// </summary>
        private static void SetConstFieldText(CardFieldControl aFieldControl, CardField aCardField)
        {
            if (aCardField is ConstantStringField)
            {
                aFieldControl.Constant = ((ConstantStringField)aCardField).StringConstant;
            }
        }

        /// <summary>
        /// For EventStartedAt with a format other than the date format "MMM d, yy", the custom
        /// format is copied; the date format needs no copy because SetFieldType already picks
        /// LoggedOutDate for it. For TimeInState, the leading-zero and show-days flags are copied
        /// instead.
        /// </summary>
        private static void SetDateTimeFields(CardFieldControl aFieldControl, CardField aCardField)
        {
            if (aCardField is DateTimeField)
            {
                DateTimeField lCardDateTimeField = aCardField as DateTimeField;
                if (lCardDateTimeField.FieldName.Equals("EventStartedAt") && lCardDateTimeField.TimeFormat != null &&
                    !lCardDateTimeField.TimeFormat.Equals("MMM d, yy"))
                    
                {
                    aFieldControl.TimeFormat = lCardDateTimeField.TimeFormat;
                }
                else if (lCardDateTimeField.FieldName.Equals("TimeInState"))
                {
                    aFieldControl.ShowLeadingZeros = lCardDateTimeField.ShowLeadingZero;
                    aFieldControl.ShowDays = lCardDateTimeField.ShowDays;
                }
            }
        }

        /// <summary>
        /// Applies font, color and alignment only when the field implements IFontField.
        /// </summary>
        private static void SetFontFields(CardFieldControl aFieldControl, CardField aField)
        {
            if (aField is IFontField)
                SetControlFont(aFieldControl, (IFontField)aField);
        }

        private static void SetControlFont(CardFieldControl aFieldControl, IFontField aFontField)
        {
            // Set Font Fields
            aFieldControl.Font = aFontField.Font;
            aFieldControl.ForeColor = aFontField.ForeColor;
            aFieldControl.StringAlignment = aFontField.StringAlignment;
        }

        /// <summary>
        /// Chooses the control's field type from the card field. The exact-type map is checked
        /// first, using GetType, so subclasses of mapped types fall through to the is-checks, and a
        /// mapped type never reaches them. Lookup fields named "Path" become PathReporting, names
        /// containing "DND" become DNDText, and any other name becomes MakeBusyText. String fields
        /// must be named exactly like an EFieldType member unless the name is "Path", since
        /// Enum.Parse throws ArgumentException otherwise. A DateTimeField with any other name
        /// leaves FieldType unchanged.
        /// </summary>
        private void SetFieldType(CardFieldControl aFieldControl, CardField aCardField)
        {
            if (mDirectFieldMap.ContainsKey(aCardField.GetType()))
            {
                aFieldControl.FieldType = mDirectFieldMap[aCardField.GetType()];
            }
            else if (aCardField is LookupField)
            {
                if (((LookupField)aCardField).FieldName.Equals("Path"))
                {
                    aFieldControl.FieldType = CardFieldControl.EFieldType.PathReporting;
                }
                else if (((LookupField)aCardField).FieldName.Contains("DND"))
                {
                    aFieldControl.FieldType = CardFieldControl.EFieldType.DNDText;
                }
                else
                {
                    aFieldControl.FieldType = CardFieldControl.EFieldType.MakeBusyText;
                }
            }
            else if (aCardField is PathLookupField)
            {
                aFieldControl.FieldType = ((PathLookupField) aCardField).DisplayNameValue ? CardFieldControl.EFieldType.PathName : CardFieldControl.EFieldType.PathReporting;
            }
            else if (aCardField is StringField)
            {
                String fieldStr = ((StringField)aCardField).FieldName;
                aFieldControl.FieldType = (fieldStr.Equals("Path")) ? CardFieldControl.EFieldType.PathReporting : (CardFieldControl.EFieldType)Enum.Parse(typeof(CardFieldControl.EFieldType), fieldStr);
            }
            else if (aCardField is DateTimeField)
            {
                DateTimeField lCardDateTimeField = aCardField as DateTimeField;
                if (lCardDateTimeField.FieldName.Equals("EventStartedAt"))
                {
                    // The date format "MMM d, yy" marks a logged-out date; a null or different
                    // format means a logged-out time.
                    aFieldControl.FieldType = (lCardDateTimeField.TimeFormat != null && lCardDateTimeField.TimeFormat.Equals("MMM d, yy"))
                                                ? CardFieldControl.EFieldType.LoggedOutDate
                                                : CardFieldControl.EFieldType.LoggedOutTime;

                }
                else if (lCardDateTimeField.FieldName.Equals("TimeInState"))
                {
                    aFieldControl.FieldType = CardFieldControl.EFieldType.TimeInState;
                }
            }
        }

        private void SetupDirectFieldMap()
        {
            mDirectFieldMap = new Dictionary<Type, CardFieldControl.EFieldType>
            {
                {typeof (AgentLookupField), CardFieldControl.EFieldType.Reporting},
                {typeof (StateImageField), CardFieldControl.EFieldType.State},
                {typeof (IMStateImageField), CardFieldControl.EFieldType.IMStateImage},
                {typeof (SilentMonitorStateImageField), CardFieldControl.EFieldType.SilentMonitorState},
                {typeof (ConstantStringField), CardFieldControl.EFieldType.ConstantTextField},
            };
        }

        /// <summary>
        /// Centers the card with integer division, e.g. panel 600 wide and card 400 wide gives Left
        /// = 300 - 200 = 100; a larger card gets a negative Left.
        /// </summary>
        private void CardPanel_Resize(object sender, System.EventArgs e)
        {
            MainCard.Left = CardPanel.Width / 2 - MainCard.Width / 2;
            MainCard.Top = CardPanel.Height / 2 - MainCard.Height / 2;
        }

        private void CardDesigner_Load(object sender, System.EventArgs e)
        {
            // Moves the form 75 pixels down from where it would otherwise open.
            Location = new System.Drawing.Point(Location.X, Location.Y + 75);

            MainCard.Left = CardPanel.Width / 2 - MainCard.Width / 2;
            MainCard.Top = CardPanel.Height / 2 - MainCard.Height / 2;
            // Selecting index 1 fires ZoomControl_SelectedIndexChanged, which rescales the card
            // from factor 1 to that item's factor.
            this.ZoomControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Re-centers the card and sets up the scroll bars whenever the card's size changes, for
        /// example after a zoom.
        /// </summary>
        private void MainCard_Resize(object sender, System.EventArgs e)
        {
            MainCard.Left = CardPanel.Width / 2 - MainCard.Width / 2;
            MainCard.Top = CardPanel.Height / 2 - MainCard.Height / 2;
            CardAndFieldPropertyGrid.Refresh();
            if (MainCard.Width > CardPanel.Width)
            {
                HorizontalScroll.Enabled = true;
                HorizontalScroll.Minimum = 0;
                // The range is the overflow plus a zoom-dependent margin; for a card 800 wide in a
                // 600 panel at zoom 2, Maximum = 200 + 20 + 10 = 230 and LargeChange = 20.
                HorizontalScroll.Maximum = MainCard.Width - CardPanel.Width + m_zoomFactor * 10 + 10;
                HorizontalScroll.SmallChange = m_zoomFactor;
                HorizontalScroll.LargeChange = m_zoomFactor * 10;

                // A centered card wider than the panel has a negative Left, e.g. -100, so the
                // thumb starts at 100.
                HorizontalScroll.Value = -MainCard.Location.X;
            }
            else
            {
                HorizontalScroll.Enabled = false;
            }
            if (MainCard.Height > CardPanel.Height)
            {
                VerticalScroll.Enabled = true;
                VerticalScroll.Minimum = 0;
                VerticalScroll.Maximum = MainCard.Height - CardPanel.Height + m_zoomFactor * 10 + 10;
                VerticalScroll.SmallChange = m_zoomFactor;
                VerticalScroll.LargeChange = m_zoomFactor * 10;

                VerticalScroll.Value = -MainCard.Location.Y;
            }
            else
            {
                VerticalScroll.Enabled = false;
            }
        }

        private void HorizontalScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            System.Drawing.Point MainCardLocation = MainCard.Location;
            // Moves the card left as the value grows, keeping a 5 pixel margin at value 0.
            MainCardLocation.X = -HorizontalScroll.Value + 5;
            MainCard.Location = MainCardLocation;
        }

        private void VerticalScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            System.Drawing.Point MainCardLocation = MainCard.Location;
            MainCardLocation.Y = -VerticalScroll.Value + 5;
            MainCard.Location = MainCardLocation;
        }

        /// <summary>
        /// Accepts only palette links whose item is enabled; the hidden items are still checked by
        /// Enabled, not Visible.
        /// </summary>
        private void MainCard_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetData(typeof(NavBarItemLink)) is NavBarItemLink lItemLink && lItemLink.Item.Enabled)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void MainCard_DragDrop(object sender, System.Windows.Forms.DragEventArgs args)
        {
            if (args.Data.GetData(typeof(NavBarItemLink)) is NavBarItemLink lItemLink && lItemLink.Item.Enabled)
            {
                // The drag coordinates are in screen space, so they are turned into card
                // coordinates to place the new field under the cursor.
                var lScreenPoint = new Point(args.X, args.Y);
                var lLocalPoint = MainCard.PointToClient(lScreenPoint);

                // The item's Tag is unboxed to the field type, so every draggable item needs a Tag
                // that is the enum or its underlying integer.
                var lCtrl = new CardFieldControl
                {
                    Location = lLocalPoint,
                    Size = new Size(32, 32),
                    MonitorType = MonitorType,
                    Parent = this.MainCard,
                    FieldType = (CardFieldControl.EFieldType) lItemLink.Item.Tag
                };

                // The font is scaled because the field is dropped onto the zoomed card; at zoom 2
                // an 8-point default becomes 16. The 32x32 size is not scaled.
                lCtrl.Font = new Font(lCtrl.Font.FontFamily, lCtrl.Font.Size*m_zoomFactor, lCtrl.Font.Style);

                lCtrl.Resize += Refresh;
                lCtrl.Move += Refresh;

                MainCard.AddField(lCtrl);

                // Without a selected state the field lives only on the card and isn't part of any
                // state list that applyChanges saves.
                if (StateSelector.SelectedItem != null)
                {
                    var lCurrentState = (StateItem) StateSelector.SelectedItem;
                    var lList = m_stateFields[lCurrentState.StateValue] as ArrayList;
                    lList.Add(lCtrl);
                }
            }
        }

        private void Refresh(object sender, EventArgs e)
        {
            CardAndFieldPropertyGrid.Refresh();
        }

        private void StateSelector_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < StateSelector.Items.Count)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();

                var lXceedResourceManager = new System.Resources.ResourceManager(
                    "jaltaRen.WinForm_Applications.ClientShell.WinForms.CustomControls.Xceed.Strings",
                    this.GetType().Assembly);

                using (var lBrush = new SolidBrush(e.ForeColor))
                {
                    var lCurrentSheetItem = (StateItem)StateSelector.Items[e.Index];
                    if (lCurrentSheetItem.IsDefaultState == true)
                    {
                        var font = e.Font;
                        using (var boldFont = new Font(font, FontStyle.Bold))
                        {
                            e.Graphics.DrawString(lCurrentSheetItem.StateLabel +
                                                  lXceedResourceManager.GetString("DefaultStateFields"),
                                boldFont, lBrush, e.Bounds);
                        }
                    }
                    else if (lCurrentSheetItem.FieldsInAllStates == true)
                    {
                        var font = e.Font;
                        using (var boldFont = new Font(font, FontStyle.Bold))
                        {
                            e.Graphics.DrawString(lCurrentSheetItem.StateLabel +
                                                  lXceedResourceManager.GetString("AllStatesFields"),
                                boldFont, lBrush, e.Bounds);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawString(lCurrentSheetItem.StateLabel, e.Font, lBrush, e.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the card's contents to the newly selected state while keeping the zoom rule. It
        /// first divides every control now on the card, including overlaid all-states fields, back
        /// to zoom 1, and only then clears the card and multiplies the new state's controls up.
        /// </summary>
        private void StateSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            double lZoomDenominatorFactor = 1.0 / m_zoomFactor;

            CardFieldControl[] lAllCurrentFields = MainCard.GetFields();
            foreach (var lfield in lAllCurrentFields)
            {
                Size s = lfield.Size;
                // The cast truncates, so at zoom 3 a height of 10 becomes 3 and comes back as 9.
                s.Height = (int)(s.Height * lZoomDenominatorFactor);
                s.Width = (int)(s.Width * lZoomDenominatorFactor);
                lfield.Size = s;
                
                Point p = lfield.Location;
                p.X = (int)(p.X * lZoomDenominatorFactor);
                p.Y = (int)(p.Y * lZoomDenominatorFactor);
                lfield.Location = p;
                
                lfield.Font = new Font(lfield.Font.FontFamily, (float)(lfield.Font.Size * lZoomDenominatorFactor), lfield.Font.Style);
            }

            var lCurrentState = (StateItem) StateSelector.SelectedItem;

            if (m_cardLayoutProvider is IStateTriggeredLayoutProvider)
            {
                //get the fields for the current state
                var lFields = m_stateFields[lCurrentState.StateValue] as ArrayList;

                if (lFields != null)
                {
                    MainCard.ClearFields();
                    foreach (CardFieldControl lField in lFields)
                    {
                        // (TAM-483) 
                        // Fields of the all states layout can only be edited while that state is selected.
                        if (lCurrentState.FieldsInAllStates)
                        {
                            // All-states controls are unlocked only while their own state is
                            // selected.
                            lField.IsLocked = false;
                        }

                        Size s = lField.Size;
                        s.Height = s.Height * m_zoomFactor;
                        s.Width = s.Width * m_zoomFactor;
                        lField.Size = s;

                        Point p = lField.Location;
                        p.X = p.X * m_zoomFactor;
                        p.Y = p.Y * m_zoomFactor;
                        lField.Location = p;

                        lField.Font = new Font(lField.Font.FontFamily, lField.Font.Size * m_zoomFactor, lField.Font.Style);

                        MainCard.AddField(lField);
                    }
                }

                // In any other state the all-states controls are also put on the card, locked, and
                // sent behind the state's own fields.
                if (lCurrentState.FieldsInAllStates == false && m_allStatesFieldsKey != null)
                {
                    //Put fields in all states in the card as well
                    lFields = m_stateFields[m_allStatesFieldsKey] as ArrayList;

                    foreach (CardFieldControl lField in lFields)
                    {
                        lField.IsLocked = true;


                        Size s = lField.Size;
                        s.Height = s.Height*m_zoomFactor;
                        s.Width = s.Width*m_zoomFactor;
                        lField.Size = s;

                        Point p = lField.Location;
                        p.X = p.X*m_zoomFactor;
                        p.Y = p.Y*m_zoomFactor;
                        lField.Location = p;

                        lField.Font = new Font(lField.Font.FontFamily, lField.Font.Size*m_zoomFactor,
                            lField.Font.Style);

                        MainCard.AddField(lField);
                        lField.SendToBack();
                    }
                }
            }
            // Copying is disabled while the first state is selected.
            btnCopyState.Enabled = !(StateSelector.SelectedIndex == 0);
        }

        /// <summary>
        /// Takes the new factor from the first character of the selected item, which must be a
        /// digit, and rescales the card and its current fields by new/old. For example, going from
        /// 2 to 3 scales by 1.5, so a 200-wide card becomes 300. Controls of other states stay at
        /// zoom 1 and are untouched.
        /// </summary>
        private void ZoomControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int lOldZoomFactor = m_zoomFactor;
            string lStringFactor = (string)ZoomControl.SelectedItem;

            m_zoomFactor = Convert.ToInt32(lStringFactor.Substring(0, 1));
            double lZoomNumeratorFactor = (m_zoomFactor / (double)lOldZoomFactor);

            Size s = MainCard.Size;
            s.Height = (int)(s.Height * lZoomNumeratorFactor);
            s.Width = (int)(s.Width * lZoomNumeratorFactor);
            MainCard.Size = s;

            CardFieldControl[] lAllCurrentFields = MainCard.GetFields();
            foreach (var lfield in lAllCurrentFields)
            {
                Size sf = lfield.Size;
                sf.Height = (int)(sf.Height * lZoomNumeratorFactor);
                sf.Width = (int)(sf.Width * lZoomNumeratorFactor);
                lfield.Size = sf;

                Point pf = lfield.Location;
                pf.X = (int)(pf.X * lZoomNumeratorFactor);
                pf.Y = (int)(pf.Y * lZoomNumeratorFactor);
                lfield.Location = pf;

                lfield.Font = new Font(lfield.Font.FontFamily, (float)(lfield.Font.Size * lZoomNumeratorFactor), lfield.Font.Style);
            }
        }

        private void RightPanel_Resize(object sender, EventArgs e)
        {
            // Keeps the right panel at least 168 pixels wide when the splitter is dragged.
            if (RightPanel.Width < 168) RightPanel.Width = 168;
        }

        /// <summary>
        /// The OK button also carries DialogResult.OK, so a form shown with ShowDialog closes after
        /// the changes are written.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            applyChanges();
        }

        /// <summary>
        /// Writes every state's controls back to the provider at zoom 1. Controls on the card are
        /// divided by the zoom, while controls of other states are already at factor 1 and are
        /// converted as they are. For example, at zoom 2 a field on the card at (10,20) sized 30x40
        /// with a 16-point font is saved at (5,10), 15x20, 8 points.
        /// </summary>
        private void applyChanges()
        {
            double lZoomDenominatorFactor = 1.0 / m_zoomFactor;

            //For each field in each state.
            //we need to resize the fields back to small sizes
            //and then create the array of Card Fields and resize the card.

            object[] lKeys = new object[m_stateFields.Keys.Count];
            // The keys are copied to an array before the loop walks them.
            m_stateFields.Keys.CopyTo(lKeys, 0);
            foreach (object item in lKeys)
            {
                ArrayList al = (ArrayList)m_stateFields[item];
                CardField[] lCardFields = new CardField[al.Count];

                for (int i = 0; i < al.Count; i++)
                {
                    CardFieldControl lFieldControl = (CardFieldControl)al[i];
                    CardField lCardField = lFieldControl.ConvertToCardField();

                    if (MainCard.ContainsField(lFieldControl))
                    {
                        Rectangle p = lCardField.Position;
                        p.X = (int)(p.X * lZoomDenominatorFactor);
                        p.Y = (int)(p.Y * lZoomDenominatorFactor);
                        p.Width = (int)(p.Width * lZoomDenominatorFactor);
                        p.Height = (int)(p.Height * lZoomDenominatorFactor);
                        lCardField.Position = p;
                        ZoomFonts(lZoomDenominatorFactor, lCardField);
                    }

                    lCardFields[i] = lCardField;
                }

                if (m_cardLayoutProvider is IStateTriggeredEmbeddedLayoutProvider)
                {
                    var lEmbeddedLayoutProvider = m_cardLayoutProvider as IStateTriggeredEmbeddedLayoutProvider;

                    var lInnerCards = lEmbeddedLayoutProvider.GetInnerCards();
                    var lInnerIndex = 0;

                    // Each inner card gets its own clones of the same fields, shifted by that
                    // card's offset. Every inner card is given the same unzoomed card size.
                    foreach (var layoutProvider in lInnerCards)
                    {
                        var lInnerOffset = lEmbeddedLayoutProvider.GetOffset(lInnerIndex++);
                        var lInnerCardFields = new CardField[lCardFields.Length];
                        for (int i = 0; i < lCardFields.Length; i++)
                        {
                            lInnerCardFields[i] = lCardFields[i].Clone() as CardField;
                            var lInnerPosition = lInnerCardFields[i].Position;
                            lInnerPosition.Offset(lInnerOffset.X, lInnerOffset.Y);
                            lInnerCardFields[i].Position = lInnerPosition;
                        }

                        layoutProvider.SetFields(item, lInnerCardFields);

                        layoutProvider.CardWidth = (int)(MainCard.Width * lZoomDenominatorFactor);
                        layoutProvider.CardHeight = (int)(MainCard.Height * lZoomDenominatorFactor);
                    }
                }
                else if (m_cardLayoutProvider is IStateTriggeredLayoutProvider)
                {
                    var lStateLayoutProvider =
                        m_cardLayoutProvider as IStateTriggeredLayoutProvider;

                    lStateLayoutProvider.SetFields(item, lCardFields);

                    lStateLayoutProvider.CardWidth = (int)(MainCard.Width * lZoomDenominatorFactor);
                    lStateLayoutProvider.CardHeight = (int)(MainCard.Height * lZoomDenominatorFactor);
                }
                else
                {
                    m_cardLayoutProvider.SetFields(lCardFields);
                    m_cardLayoutProvider.CardWidth = (int)(MainCard.Width * lZoomDenominatorFactor);
                    m_cardLayoutProvider.CardHeight = (int)(MainCard.Height * lZoomDenominatorFactor);
                }
            }

            // Covers a provider that isn't state-triggered, whose state table is empty so the loop
            // above never ran; only the card size is written.
            if (m_cardLayoutProvider != null &&
                !(m_cardLayoutProvider is IStateTriggeredEmbeddedLayoutProvider) &&
                !(m_cardLayoutProvider is IStateTriggeredLayoutProvider))
            {
                m_cardLayoutProvider.CardWidth = (int)(MainCard.Width * lZoomDenominatorFactor);
                m_cardLayoutProvider.CardHeight = (int)(MainCard.Height * lZoomDenominatorFactor);
            }

        }

        /// <summary>
        /// Scales the font of a field that implements IFontField by the given factor, replacing the
        /// Font object.
        /// </summary>
        private static void ZoomFonts(double aZoomFactor, CardField aCardField)
        {
            if (aCardField is IFontField)
            {
                var lFontField = (IFontField) aCardField;
                lFontField.Font = ZoomFont(aZoomFactor, lFontField.Font);
            }
        }

        private static Font ZoomFont(double aZoomFactor, Font aFont)
        {
            return new Font(aFont.FontFamily, (float)(aFont.Size*aZoomFactor), aFont.Style);
        }

        /// <summary>
        /// Raised by MainCard when a field is deleted; removes that control from the selected
        /// state's list so applyChanges no longer saves it.
        /// </summary>
        private void MainCard_FieldDeleted(CardFieldControl field)
        {
            if (StateSelector.SelectedItem == null)
            {
                return;
            }
            var lCurrentState = (StateItem)StateSelector.SelectedItem;
            var lCurrentStateCardFields = m_stateFields[lCurrentState.StateValue] as ArrayList;
            lCurrentStateCardFields.Remove(field);
        }

        /// <summary>
        /// Writes the clones saved at construction back for every state and restores the saved card
        /// size. The saved fields are in provider units, so no zoom is undone here. The button's
        /// DialogResult.Cancel closes a dialog afterwards.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            //For each field in each state.
            //we need to put the fields back into the state of the card layout
            //and then resize the card.

            object[] lKeys = new object[m_originalFields.Keys.Count];
            m_originalFields.Keys.CopyTo(lKeys, 0);
            foreach (object item in lKeys)
            {
                CardField[] lCardFields = (CardField[]) m_originalFields[item];

                if (m_cardLayoutProvider is IStateTriggeredEmbeddedLayoutProvider)
                {
                    var lEmbeddedLayoutProvider = m_cardLayoutProvider as IStateTriggeredEmbeddedLayoutProvider;

                    var lInnerCards = lEmbeddedLayoutProvider.GetInnerCards();
                    var lInnerIndex = 0;

                    foreach (var layoutProvider in lInnerCards)
                    {
                        var lInnerOffset = lEmbeddedLayoutProvider.GetOffset(lInnerIndex++);
                        var lInnerCardFields = new CardField[lCardFields.Length];
                        // The saved fields are stored relative to the edited card, so each inner
                        // card's offset is added back when restoring them.
                        for (int i = 0; i < lCardFields.Length; i++)
                        {
                            lInnerCardFields[i] = lCardFields[i].Clone() as CardField;
                            var lInnerPosition = lInnerCardFields[i].Position;
                            lInnerPosition.Offset(lInnerOffset.X, lInnerOffset.Y);
                            lInnerCardFields[i].Position = lInnerPosition;
                        }
                        layoutProvider.SetFields(item, lInnerCardFields);

                        layoutProvider.CardWidth = m_originalWidth;
                        layoutProvider.CardHeight = m_originalHeight;
                    }
                }
                else if (m_cardLayoutProvider is IStateTriggeredLayoutProvider)
                {
                    var lStateLayoutProvider =
                        m_cardLayoutProvider as IStateTriggeredLayoutProvider;

                    lStateLayoutProvider.SetFields(item, lCardFields);

                    lStateLayoutProvider.CardWidth = m_originalWidth;
                    lStateLayoutProvider.CardHeight = m_originalHeight;
                }
                else
                {
                    m_cardLayoutProvider.CardWidth = m_originalWidth;
                    m_cardLayoutProvider.CardHeight = m_originalHeight;
                }
            }

            if (m_cardLayoutProvider != null &&
                !(m_cardLayoutProvider is IStateTriggeredEmbeddedLayoutProvider) &&
                !(m_cardLayoutProvider is IStateTriggeredLayoutProvider))
            {
                m_cardLayoutProvider.CardWidth = m_originalWidth;
                m_cardLayoutProvider.CardHeight = m_originalHeight;
            }
        }

        private void btnCopyState_Click(object sender, EventArgs e)
        {
            // Opens the copy menu just below the button.
            copyContextMenu.Show(btnCopyState, 0, btnCopyState.Height);
        }

        /// <summary>
        /// Replaces the controls of the state picked in the menu with copies of the selected
        /// state's controls; picking the same state does nothing. The Tag is turned into an sbyte,
        /// and Hashtable compares boxed keys by type and value, so the target list is only found
        /// when the state values are stored as sbyte.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StateItem sourceStateItem = (StateItem)StateSelector.SelectedItem;
            ArrayList sourceFieldControls = (ArrayList)m_stateFields[sourceStateItem.StateValue];

            ToolStripDropDownItem selectedItem = (ToolStripDropDownItem)sender;
            sbyte destStateValue = Convert.ToSByte(selectedItem.Tag);
            ArrayList destFieldControls = (ArrayList)m_stateFields[destStateValue];
            if (ReferenceEquals(destFieldControls, sourceFieldControls))
            {
                return;
            }

            // The target's old controls are dropped from its list before the copies are added.
            destFieldControls.Clear();

            foreach (CardFieldControl sourceFieldControl in sourceFieldControls)
            {
                CardFieldControl lCardFieldControl = new CardFieldControl()
                {
                    Location = sourceFieldControl.Location,
                    Size = sourceFieldControl.Size,
                    Parent = sourceFieldControl.Parent,
                    MonitorType = sourceFieldControl.MonitorType,
                    FieldType = sourceFieldControl.FieldType,
                    Font = sourceFieldControl.Font,
                    ForeColor = sourceFieldControl.ForeColor,
                    StringAlignment = sourceFieldControl.StringAlignment,
                    TimeFormat = sourceFieldControl.TimeFormat,
                    ShowLeadingZeros = sourceFieldControl.ShowLeadingZeros,
                    ShowDays = sourceFieldControl.ShowDays,
                    Constant = sourceFieldControl.Constant
                };

                destFieldControls.Add(lCardFieldControl);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardDesigner));
            this.CardAndFieldPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.MainCard = new MainCard();
            this.CardPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ZoomControl = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.Fields = new DevExpress.XtraNavBar.NavBarGroup();
            this.StateImageField = new DevExpress.XtraNavBar.NavBarItem();
            this.IMStateField = new DevExpress.XtraNavBar.NavBarItem();
            this.CommunicatorStateImageField = new DevExpress.XtraNavBar.NavBarItem();
            this.CommunicatorStateTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.SilentMonitorStateImageField = new DevExpress.XtraNavBar.NavBarItem();
            this.SilentMonitorStateTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.ExtensionTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.FullNameTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.MakebusyCodeTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.MakebusyTextTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.PathReportingField = new DevExpress.XtraNavBar.NavBarItem();
            this.PathNameField = new DevExpress.XtraNavBar.NavBarItem();
            this.ReportingTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.NickNameTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.TimeInStateTimeField = new DevExpress.XtraNavBar.NavBarItem();
            this.LoggedOutTimeTimeField = new DevExpress.XtraNavBar.NavBarItem();
            this.LoggedOutDateTimeField = new DevExpress.XtraNavBar.NavBarItem();
            this.ConstantStringField = new DevExpress.XtraNavBar.NavBarItem();
            this.mCallerNameField = new DevExpress.XtraNavBar.NavBarItem();
            this.mCallerPhoneNumberField = new DevExpress.XtraNavBar.NavBarItem();
            this.mDnisField = new DevExpress.XtraNavBar.NavBarItem();
            this.mCollectedDigitsField = new DevExpress.XtraNavBar.NavBarItem();
            this.DNDCodeTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.DNDTextTextField = new DevExpress.XtraNavBar.NavBarItem();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.StatePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCopyState = new System.Windows.Forms.Button();
            this.StateSelector = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.HorizontalScroll = new System.Windows.Forms.HScrollBar();
            this.VerticalScroll = new System.Windows.Forms.VScrollBar();
            this.copyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mCallCostField = new DevExpress.XtraNavBar.NavBarItem();
            this.CardPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.StatePanel.SuspendLayout();
            this.RightPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.copyContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // CardAndFieldPropertyGrid
            // 
            resources.ApplyResources(this.CardAndFieldPropertyGrid, "CardAndFieldPropertyGrid");
            this.CardAndFieldPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.CardAndFieldPropertyGrid.Name = "CardAndFieldPropertyGrid";
            this.CardAndFieldPropertyGrid.SelectedObject = this.MainCard;
            this.CardAndFieldPropertyGrid.ToolbarVisible = false;
            // 
            // MainCard
            // 
            this.MainCard.AllowDrop = true;
            this.MainCard.BackColor = System.Drawing.Color.White;
            this.MainCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainCard.CardDesigner = null;
            this.MainCard.IsSelected = false;
            resources.ApplyResources(this.MainCard, "MainCard");
            this.MainCard.Name = "MainCard";
            this.MainCard.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainCard_DragDrop);
            this.MainCard.FieldDeleted += new FieldChangeHandler(this.MainCard_FieldDeleted);
            this.MainCard.Resize += new System.EventHandler(this.MainCard_Resize);
            this.MainCard.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainCard_DragEnter);
            // 
            // CardPanel
            // 
            this.CardPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CardPanel.Controls.Add(this.flowLayoutPanel1);
            this.CardPanel.Controls.Add(this.MainCard);
            resources.ApplyResources(this.CardPanel, "CardPanel");
            this.CardPanel.Name = "CardPanel";
            this.CardPanel.Resize += new System.EventHandler(this.CardPanel_Resize);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.ZoomControl);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ZoomControl
            // 
            this.ZoomControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ZoomControl, "ZoomControl");
            this.ZoomControl.Items.AddRange(new object[] {
            resources.GetString("ZoomControl.Items"),
            resources.GetString("ZoomControl.Items1"),
            resources.GetString("ZoomControl.Items2"),
            resources.GetString("ZoomControl.Items3")});
            this.ZoomControl.Name = "ZoomControl";
            this.ZoomControl.SelectedIndexChanged += new System.EventHandler(this.ZoomControl_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.Fields;
            resources.ApplyResources(this.navBarControl1, "navBarControl1");
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.Fields});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.StateImageField,
            this.IMStateField,
            this.CommunicatorStateImageField,
            this.CommunicatorStateTextField,
            this.SilentMonitorStateImageField,
            this.SilentMonitorStateTextField,
            this.ExtensionTextField,
            this.FullNameTextField,
            this.MakebusyCodeTextField,
            this.MakebusyTextTextField,
            this.PathReportingField,
            this.ReportingTextField,
            this.NickNameTextField,
            this.TimeInStateTimeField,
            this.LoggedOutTimeTimeField,
            this.LoggedOutDateTimeField,
            this.ConstantStringField,
            this.PathNameField,
            this.mCallerNameField,
            this.mCallerPhoneNumberField,
            this.mDnisField,
            this.mCollectedDigitsField,
            this.mCallCostField,
            this.DNDCodeTextField,
            this.DNDTextTextField});
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.VSToolBoxViewInfoRegistrator();
            // 
            // Fields
            // 
            resources.ApplyResources(this.Fields, "Fields");
            this.Fields.Expanded = true;
            this.Fields.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.StateImageField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.IMStateField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CommunicatorStateImageField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CommunicatorStateTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.SilentMonitorStateImageField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.SilentMonitorStateTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ExtensionTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.FullNameTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.MakebusyCodeTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.MakebusyTextTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PathReportingField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PathNameField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ReportingTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NickNameTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.TimeInStateTimeField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.LoggedOutTimeTimeField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.LoggedOutDateTimeField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ConstantStringField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.mCallerNameField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.mCallerPhoneNumberField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.mDnisField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.mCollectedDigitsField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.mCallCostField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DNDCodeTextField),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DNDTextTextField)});
            this.Fields.Name = "Fields";
            this.Fields.TopVisibleLinkIndex = 6;
            // 
            // StateImageField
            // 
            resources.ApplyResources(this.StateImageField, "StateImageField");
            this.StateImageField.Name = "StateImageField";
            this.StateImageField.Tag = CardFieldControl.EFieldType.State;
            // 
            // IMStateField
            // 
            resources.ApplyResources(this.IMStateField, "IMStateField");
            this.IMStateField.Name = "IMStateField";
            this.IMStateField.Tag = 13;
            // 
            // ExtensionTextField
            // 
            resources.ApplyResources(this.ExtensionTextField, "ExtensionTextField");
            this.ExtensionTextField.Name = "ExtensionTextField";
            this.ExtensionTextField.Tag = 1;
            // 
            // FullNameTextField
            // 
            resources.ApplyResources(this.FullNameTextField, "FullNameTextField");
            this.FullNameTextField.Name = "FullNameTextField";
            this.FullNameTextField.Tag = 2;
            // 
            // MakebusyCodeTextField
            // 
            resources.ApplyResources(this.MakebusyCodeTextField, "MakebusyCodeTextField");
            this.MakebusyCodeTextField.Name = "MakebusyCodeTextField";
            this.MakebusyCodeTextField.Tag = 3;
            // 
            // MakebusyTextTextField
            // 
            resources.ApplyResources(this.MakebusyTextTextField, "MakebusyTextTextField");
            this.MakebusyTextTextField.Name = "MakebusyTextTextField";
            this.MakebusyTextTextField.Tag = 4;
            // 
            // PathReportingField
            // 
            resources.ApplyResources(this.PathReportingField, "PathReportingField");
            this.PathReportingField.Name = "PathReportingField";
            this.PathReportingField.Tag = 5;
            // 
            // PathNameField
            // 
            resources.ApplyResources(this.PathNameField, "PathNameField");
            this.PathNameField.Name = "PathNameField";
            this.PathNameField.Tag = 12;
            // 
            // ReportingTextField
            // 
            resources.ApplyResources(this.ReportingTextField, "ReportingTextField");
            this.ReportingTextField.Name = "ReportingTextField";
            this.ReportingTextField.Tag = 6;
            // 
            // NickNameTextField
            // 
            resources.ApplyResources(this.NickNameTextField, "NickNameTextField");
            this.NickNameTextField.Name = "NickNameTextField";
            this.NickNameTextField.Tag = 7;
            // 
            // TimeInStateTimeField
            // 
            resources.ApplyResources(this.TimeInStateTimeField, "TimeInStateTimeField");
            this.TimeInStateTimeField.Name = "TimeInStateTimeField";
            this.TimeInStateTimeField.Tag = 8;
            // 
            // LoggedOutTimeTimeField
            // 
            resources.ApplyResources(this.LoggedOutTimeTimeField, "LoggedOutTimeTimeField");
            this.LoggedOutTimeTimeField.Name = "LoggedOutTimeTimeField";
            this.LoggedOutTimeTimeField.Tag = 9;
            // 
            // LoggedOutDateTimeField
            // 
            resources.ApplyResources(this.LoggedOutDateTimeField, "LoggedOutDateTimeField");
            this.LoggedOutDateTimeField.Name = "LoggedOutDateTimeField";
            this.LoggedOutDateTimeField.Tag = 10;
            // 
            // ConstantStringField
            // 
            resources.ApplyResources(this.ConstantStringField, "ConstantStringField");
            this.ConstantStringField.Name = "ConstantStringField";
            this.ConstantStringField.Tag = 11;
            // 
            // mCallerNameField
            // 
            resources.ApplyResources(this.mCallerNameField, "mCallerNameField");
            this.mCallerNameField.Name = "mCallerNameField";
            this.mCallerNameField.Tag = 14;
            // 
            // mCallerPhoneNumberField
            // 
            resources.ApplyResources(this.mCallerPhoneNumberField, "mCallerPhoneNumberField");
            this.mCallerPhoneNumberField.Name = "mCallerPhoneNumberField";
            this.mCallerPhoneNumberField.Tag = 15;
            // 
            // mDnisField
            // 
            resources.ApplyResources(this.mDnisField, "mDnisField");
            this.mDnisField.Name = "mDnisField";
            this.mDnisField.Tag = 16;
            // 
            // mCollectedDigitsField
            // 
            resources.ApplyResources(this.mCollectedDigitsField, "mCollectedDigitsField");
            this.mCollectedDigitsField.Name = "mCollectedDigitsField";
            this.mCollectedDigitsField.Tag = 17;
            // 
            // DNDCodeTextField
            // 
            resources.ApplyResources(this.DNDCodeTextField, "DNDCodeTextField");
            this.DNDCodeTextField.Name = "DNDCodeTextField";
            this.DNDCodeTextField.Tag = 20;
            // 
            // DNDTextTextField
            // 
            resources.ApplyResources(this.DNDTextTextField, "DNDTextTextField");
            this.DNDTextTextField.Name = "DNDTextTextField";
            this.DNDTextTextField.Tag = 21;
            // 
            // CommunicatorStateImageField
            // 
            resources.ApplyResources(this.CommunicatorStateImageField, "CommunicatorStateImageField");
            this.CommunicatorStateImageField.Name = "CommunicatorStateImageField";
            this.CommunicatorStateImageField.Tag = 22;
            // 
            // CommunicatorStateTextField
            // 
            resources.ApplyResources(this.CommunicatorStateTextField, "CommunicatorStateTextField");
            this.CommunicatorStateTextField.Name = "CommunicatorStateTextField";
            this.CommunicatorStateTextField.Tag = 23;
            // 
            // SilentMonitorStateTextField
            // 
            resources.ApplyResources(this.SilentMonitorStateTextField, "SilentMonitorStateTextField");
            this.SilentMonitorStateTextField.Name = "SilentMonitorStateTextField";
            this.SilentMonitorStateTextField.Tag = 24;
            // 
            // SilentMonitorStateImageField
            // 
            resources.ApplyResources(this.SilentMonitorStateImageField, "SilentMonitorStateImageField");
            this.SilentMonitorStateImageField.Name = "SilentMonitorStateImageField";
            this.SilentMonitorStateImageField.Tag = 25;
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // StatePanel
            // 
            this.StatePanel.Controls.Add(this.label1);
            this.StatePanel.Controls.Add(this.StateSelector);
            this.StatePanel.Controls.Add(this.btnCopyState);
            resources.ApplyResources(this.StatePanel, "StatePanel");
            this.StatePanel.Name = "StatePanel";
            // 
            // btnCopyState
            // 
            resources.ApplyResources(this.btnCopyState, "btnCopyState");
            this.btnCopyState.Name = "btnCopyState";
            this.btnCopyState.UseVisualStyleBackColor = true;
            this.btnCopyState.Click += new System.EventHandler(this.btnCopyState_Click);
            // 
            // StateSelector
            // 
            this.StateSelector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.StateSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StateSelector, "StateSelector");
            this.StateSelector.Items.AddRange(new object[] {
            resources.GetString("StateSelector.Items"),
            resources.GetString("StateSelector.Items1")});
            this.StateSelector.Name = "StateSelector";
            this.StateSelector.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.StateSelector_DrawItem);
            this.StateSelector.SelectedIndexChanged += new System.EventHandler(this.StateSelector_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RightPanel
            // 
            this.RightPanel.Controls.Add(this.CardAndFieldPropertyGrid);
            this.RightPanel.Controls.Add(this.ButtonPanel);
            resources.ApplyResources(this.RightPanel, "RightPanel");
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Resize += new System.EventHandler(this.RightPanel_Resize);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.OK);
            this.ButtonPanel.Controls.Add(this.Cancel);
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OK, "OK");
            this.OK.Name = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // HorizontalScroll
            // 
            resources.ApplyResources(this.HorizontalScroll, "HorizontalScroll");
            this.HorizontalScroll.Name = "HorizontalScroll";
            this.HorizontalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScroll_Scroll);
            // 
            // VerticalScroll
            // 
            resources.ApplyResources(this.VerticalScroll, "VerticalScroll");
            this.VerticalScroll.Name = "VerticalScroll";
            this.VerticalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalScroll_Scroll);
            // 
            // copyContextMenu
            // 
            this.copyContextMenu.Name = "copyContextMenu";
            this.copyContextMenu.ShowImageMargin = false;
            resources.ApplyResources(this.copyContextMenu, "copyContextMenu");
            // 
            // mCallCostField
            // 
            resources.ApplyResources(this.mCallCostField, "mCallCostField");
            this.mCallCostField.Name = "mCallCostField";
            this.mCallCostField.Tag = 19;
            // 
            // CardDesigner
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CardPanel);
            this.Controls.Add(this.VerticalScroll);
            this.Controls.Add(this.HorizontalScroll);
            this.Controls.Add(this.StatePanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.navBarControl1);
            this.Controls.Add(this.RightPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CardDesigner";
            this.Load += new System.EventHandler(this.CardDesigner_Load);
            this.CardPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.StatePanel.ResumeLayout(false);
            this.StatePanel.PerformLayout();
            this.RightPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.copyContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
