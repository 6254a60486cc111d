/*
 * A top-most tool window that shows one phone line of a device and lets the user act on it: the
 * current party (one caller or a conference grid), a held party and a camped-on party, plus a
 * context menu, click shortcuts and drag-and-drop. The constructor captures the device state and
 * its controller, and Load does the first update, builds the forward submenu and subscribes to
 * line events. Each event is marshalled to the UI thread and runs doUpdate, which chooses
 * m_strCurrentLine and then has updateUI redraw every panel. Every menu, click and forward action
 * looks up its line controller by m_strCurrentLine at the moment it runs. FormClosing unsubscribes
 * and nulls the controller, so any later update or menu click does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.CallControl.Events;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.WinForms.SoftPhone
{
    public class frmConversation : Form
    {
        /// <summary>
        /// Grid cell viewer for the conference State column that draws an icon instead of the
        /// stored integer; only painting is customised, and both fitted-size methods return -1.
        /// </summary>
        private class ConferenceStateViewer : Xceed.Grid.ICellViewer
        {
            public int GetFittedHeight(Xceed.Grid.Cell cell, Xceed.Grid.AutoHeightMode mode)
            {
                return -1;
            }

            public int GetFittedWidth(Xceed.Grid.Cell cell)
            {
                return -1;
            }

            public bool PaintCellValue(Xceed.Grid.GridPaintEventArgs e, Xceed.Grid.Cell cell)
            {
                 // The value is the integer that updateUI stores: 0 draws the talking icon, and
                 // any other value (updateUI writes 1 for a held member) draws the hold icon.
                 int itemState = Convert.ToInt32(cell.Value);
                // The image is drawn at the top-left of the cell's client rectangle.
                e.Graphics.DrawImage((itemState == 0 ? MyResources.confMemberTalking : MyResources.confMemberHold), e.ClientRectangle.Location);
                return true;
            }
        }

        private DeviceState m_deviceState;
        private DeviceViewController m_controller;
        private SoftPhoneState m_phoneState;
        /// <summary>
        /// Rectangle around the last mouse-down point on the hold picture; Rectangle.Empty means no
        /// press is pending, and MouseMove starts a drag only when it is not empty.
        /// </summary>
        private Rectangle m_holdPictureDragRectangle = Rectangle.Empty;
        /// <summary>
        /// Key of the line this window shows and acts on; string.Empty means no line. doUpdate and
        /// updateUI rewrite it, and the action handlers only read it.
        /// </summary>
        private string m_strCurrentLine;

        private IContainer components;
        private Panel pnlHoldingParty;
        private Panel pnlCampedOnParty;
        private Panel pnlCurrentParty;
        private PictureBox holdPartyPicture;
        private PictureBox campOnPartyPicture;
        private Xceed.Grid.GridControl gridConference;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.Column colMemberState;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private ToolTip partyTooltips;
        private Label lblCurrentParty;
        private ContextMenuStrip actionsContextMenu;
        private ToolStripMenuItem mnuHangup;
        private ToolStripMenuItem mnuHold;
        private ToolStripMenuItem mnuCancel;
        private ToolStripMenuItem mnuTransfer;
        private ToolStripMenuItem mnuConference;
        private ToolStripMenuItem mnuRetreive;
        private ToolStripMenuItem mnuSplit;
        private ToolStripMenuItem mnuSwap;
        private ToolStripMenuItem mnuAnswer;
        private ToolStripMenuItem mnuForward;
        
        /// <summary>
        /// phoneState and its DeviceState are dereferenced at once, so neither may be null; the
        /// controller is taken once here and later tested for null, because FormClosing clears it.
        /// </summary>
        public frmConversation(SoftPhoneState phoneState)
        {
            m_strCurrentLine = string.Empty;
            
            m_phoneState = phoneState;
            m_deviceState = m_phoneState.DeviceState;
            m_controller = m_deviceState.Controller;
            
            InitializeComponent();
        }

        private void frmConversation_Load(object sender, EventArgs e)
        {
            // Set before doUpdate so that the first conference rows drawn already use the icon
            // viewer.
            colMemberState.CellViewer = new ConferenceStateViewer();     //Set cell viewer is not available in Xceed designer
            
            // The first update runs before the event subscriptions, so the window is filled even
            // if no line event arrives; LinePartiesChanged reuses the same handler because both
            // events need a full redraw.
            doUpdate();
            populateSubMenus();
            

            m_deviceState.LineStateChanged +=  new EventHandler<DeviceState.LineEventArgs>(m_deviceState_LineStateChanged);
            m_deviceState.LinePartiesChanged +=  new EventHandler<DeviceState.LineEventArgs>(m_deviceState_LineStateChanged);
        }

        /// <summary>
        /// Device events may be raised on a thread other than the UI thread; Invoke runs doUpdate
        /// on the form's thread and blocks the raising thread until it finishes.
        /// </summary>
        private void m_deviceState_LineStateChanged(object sender, DeviceState.LineEventArgs e)
        {
            if (this.InvokeRequired)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "frmConversation::m_deviceState_LineStateChanged - InvokeRequired.");
                this.Invoke(new MethodInvoker(doUpdate));
            }
            else
            {
                doUpdate();
            }
        }

        /// <summary>
        /// Runs once from Load, so the forward destinations are read from configuration only when
        /// the window opens.
        /// </summary>
        private void populateSubMenus()
        {
            foreach(SoftPhoneConfigData.tblCallForwardDestinationRow row in m_phoneState.ConfigData.tblCallForwardDestination)
            {
                // The number is copied into a per-iteration local so each submenu delegate keeps
                // its own destination. The line is still resolved from m_strCurrentLine when the
                // item is clicked, not when the menu is built.
                string strNumber = row.Number;
                mnuForward.DropDownItems.Add(row.Name, null, 
                    delegate(object val, EventArgs arg) 
                        {
                            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
                            {
                                LineViewController line = m_controller[m_strCurrentLine];
                                line.PerformForward(strNumber);
                            }
                        }
                    );
            }
        }

        /// <summary>
        /// Chooses the line to show: a line in Talking state always wins; otherwise the previous
        /// line is kept, unless the controller no longer knows it or it has gone Idle, in which
        /// case it is cleared. Example: line "201" is talking and becomes current; it then goes
        /// idle and nothing is talking, so it is cleared and updateUI picks the first non-idle
        /// line. After FormClosing the controller is null and nothing changes.
        /// </summary>
        private void doUpdate()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "frmConversation::doUpdate - Enter.");
            if(m_controller!= null)
            {
                string extension = m_controller.GetExtensionInState(StateOfLine.Talking);
                // we are interested in talinkg line number
                if (extension != string.Empty)
                {
                    m_strCurrentLine = extension;
                }

                // Verify if current line is still valid
                if (m_strCurrentLine != string.Empty)
                { 

                    if(m_controller[m_strCurrentLine] == null ||m_controller[m_strCurrentLine].LineState.State == StateOfLine.Idle)
                    { 
                        m_strCurrentLine = string.Empty;
                    }
                }

                // Only reached with a non-null controller, which updateUI relies on because it
                // indexes m_controller without checking it.
                updateUI();
            }

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "frmConversation::doUpdate - Exit.");
        }

        #region UI Bliding
        private void updateUI()
        {
            // The menu item visibility is computed only when the menu opens, so an open menu is
            // closed to keep it from offering actions for a state that has changed.
            actionsContextMenu.Close();

            bool bCurrentParty = false;
            bool bHeldParty = false;
            bool bCampedPartry = false;

            // The three party flags record which panels received content in this pass; the end of
            // the method clears or hides each panel whose flag stayed false, so nothing stale
            // stays on screen.
            bool bConflicts=false;

            //Search for line with call
            foreach (LineState line in m_deviceState.LineStates.Values)
            {
                // Walks LineStates.Values in its own enumeration order. With no current line, the
                // first non-idle line becomes current, and the loop stops at the next non-idle
                // line. If a current line was already chosen, it stops at the first non-idle line
                // and sets bConflicts.
                if (line.State != StateOfLine.Idle)
                {
                    if (m_strCurrentLine == string.Empty)
                    {
                        m_strCurrentLine = line.Line;
                    }
                    else if(!bConflicts)
                    {
                        bConflicts = true;
                        break;
                    }
                }
            }

            LineState lineState = null;
            // When m_strCurrentLine is empty or unknown to the controller, the indexer returns
            // null here and the key is reset to empty, so lineState stays null and the title is
            // cleared.
            if(m_controller[m_strCurrentLine] != null)
            {
                lineState = m_controller[m_strCurrentLine].LineState;
            }
            else
            {
                m_strCurrentLine = string.Empty;
            }

            if (lineState != null)
            {
                if (lineState.CurrentParty != null)
                {
                  
                    Text = string.Format(MyResources.LabelToolbarButtonLine, lineState.Line);
                    pnlCurrentParty.BackgroundImage = null;

                    bCurrentParty = true;

                    //bind conference memebers (if any)
                    if (lineState.CurrentParty.IsAConference)
                    {
                        // The grid is rebuilt from scratch on every update. Each member's State
                        // becomes 1 when held and 0 otherwise, and the Name cell's Tag keeps the
                        // member number for the hover tooltip.
                        gridConference.DataRows.Clear();

                        foreach (ConfMember member in lineState.CurrentParty.ConferenceMembers)
                        {
                            Xceed.Grid.DataRow row = gridConference.DataRows.AddNew();
                            row.Cells["State"].Value = Convert.ToInt32(member.IsHeld ? 1 : 0);//We do not want to deal with images here
                            row.Cells["Name"].Value = member.Name;
                            row.Cells["Name"].Tag = member.Number;
                            row.EndEdit();

                        }
                        gridConference.Visible = true;
                        lblCurrentParty.Text = MyResources.ConferenceLabel;
                    }
                    else
                    {
                        gridConference.Visible = false;
                        lblCurrentParty.Text = getStateDesctiption(lineState);
                        // A single party shows the state text and the single-party background; a
                        // conference clears the background and shows the grid with a fixed label
                        // instead.
                        pnlCurrentParty.BackgroundImage = MyResources.singleParty;
                    }    
                }

                if (lineState.HeldParty != null)
                {
                    bHeldParty = true;
                    pnlHoldingParty.Visible = true;
                    //check id confierence
                    if (lineState.HeldParty.IsAConference)
                    {
                        holdPartyPicture.Image = MyResources.businessmen_small;
 
                        // Builds one tooltip line per held conference member, with a line break
                        // between lines but not after the last; three members give two breaks.
                        StringBuilder strbTT = new StringBuilder();
                        for (int i = 0; i < lineState.HeldParty.ConferenceMembers.Count; i++)
                        {
                            ConfMember member = lineState.HeldParty.ConferenceMembers[i];
                            strbTT.AppendFormat(MyResources.PartyTooltipLabel, member.Name, member.Number);
                            if (i + 1 < lineState.HeldParty.ConferenceMembers.Count)
                                strbTT.AppendLine();
                        }

                        partyTooltips.SetToolTip(holdPartyPicture, strbTT.ToString());
                    }
                    else
                    {
                        holdPartyPicture.Image = MyResources.singlePartySmall;
                        partyTooltips.SetToolTip(holdPartyPicture, string.Format(MyResources.PartyTooltipLabel, lineState.HeldParty.Name, lineState.HeldParty.Number));
                    }
                }

                if (lineState.CampedOnParty != null)
                {
                    pnlCampedOnParty.Visible = true;
                    campOnPartyPicture.Image = MyResources.singlePartySmall;
                    // The camped-on tooltip fills its second slot with Dn, where the held-party
                    // tooltip uses Number.
                    partyTooltips.SetToolTip(campOnPartyPicture, string.Format(MyResources.PartyTooltipLabel, lineState.CampedOnParty.Name, lineState.CampedOnParty.Dn));
                    bCampedPartry = true;
                }

            }
            else
            {
                // No line to show: the title is cleared, and because every flag is still false all
                // three panels are reset below.
                Text = string.Empty;
            }
            if (!bCurrentParty)
            {
                pnlCurrentParty.BackgroundImage = null;
                lblCurrentParty.Text = string.Empty;
                gridConference.Visible = false;
            }

            if (!bHeldParty)
            {
                pnlHoldingParty.Visible = false;
            }

            if (!bCampedPartry)
            {
                pnlCampedOnParty.Visible = false;
            }
        }

        /// <summary>
        /// Builds the "line" prefix, a space and then text for the line state; a state without a
        /// case (for example Idle) returns only the prefix and the space. The cases dereference
        /// CurrentParty, and the method is only called after CurrentParty was checked to be
        /// non-null.
        /// </summary>
        private string getStateDesctiption(LineState lineState)
        {
            string strDescription = string.Format(MyResources.LabelToolbarButtonLine, lineState.Line);
            strDescription += " ";
            switch (lineState.State)
            {
                case StateOfLine.Calling:     
                    {
                        strDescription += string.Format(MyResources.CallingSomeoneLabel, lineState.CurrentParty.Name, lineState.CurrentParty.Number);
                        break;
                    }
                case StateOfLine.CampedOn:    
                    {
                        strDescription += string.Format(MyResources.StatusCampedOn, lineState.CurrentParty.Number);
                        break;
                    }
                case StateOfLine.Failed:      
                    {
                        strDescription += getFailedReasonDescription(lineState);
                        break;
                    }
                case StateOfLine.Held:        
                    {
                        if (lineState.CurrentParty.IsAConference)
                            strDescription += string.Format(MyResources.StatusHeld, MyResources.ConferenceLabel);
                        else
                            strDescription += string.Format(MyResources.StatusHeld, lineState.CurrentParty.Name);
                        break;
                    }
                case StateOfLine.Ringing:
                    {
                        // The ringing text comes from the shared LineViewController helper and not
                        // from a local resource string.
                        strDescription += LineViewController.GetReceivedReasonDescription(lineState, m_phoneState);
                        break;
                    }
                case StateOfLine.Talking:     
                    {
                        strDescription += string.Format(MyResources.TalkingToLabel, lineState.CurrentParty.Name, lineState.CurrentParty.Number);
                        break;
                    }

            }

            return strDescription;
        }

        /// <summary>
        /// Maps a failure cause to a resource message, with several causes sharing one message
        /// (three map to the network text); any cause not listed returns an empty string.
        /// </summary>
        private string getFailedReasonDescription(LineState lineState)
        {
            string strDescription = string.Empty;
            switch (lineState.FailedCause)
            {
                case CallFailedCause.Busy:              strDescription = MyResources.FailedCauseBusy; break;
                case CallFailedCause.DestinationDoNotDisturb:               strDescription = MyResources.FailedCauseDND; break;
                case CallFailedCause.AgentLoggedOut:
                case CallFailedCause.Head:
                case CallFailedCause.Phone_Home:        strDescription = MyResources.FailedCauseNA; break;
                case CallFailedCause.CauseUnknown1:
                case CallFailedCause.CauseUnknown2:
                case CallFailedCause.System_failure:    strDescription = MyResources.FailedCauseUnknown; break;
                case CallFailedCause.InvalidAccountCode:      strDescription = MyResources.FailedCauseAccountCode; break;
                case CallFailedCause.NetworkCongestion:
                case CallFailedCause.TR_failure:
                case CallFailedCause.Protocol_error:    strDescription = MyResources.FailedCauseNetwork; break;
                case CallFailedCause.NoAnswer:         strDescription = MyResources.FailedCauseNoAnswer; break;
                case CallFailedCause.DestinationUnavailable:    strDescription = MyResources.FailedCauseInvalidNumber; break;
            }

            return strDescription;
        }
        #endregion

     

        /// <summary>
        /// Removing a newly created delegate works because delegates compare by target and method.
        /// Nulling the controller makes every later handler, and any doUpdate still queued by
        /// Invoke, skip its work; the null check lets a second close pass without error.
        /// </summary>
        private void frmConversation_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Unsubsubscribe from events
            if(m_deviceState != null)
            {
                m_deviceState.LineStateChanged -= new EventHandler<DeviceState.LineEventArgs>(m_deviceState_LineStateChanged);
                m_deviceState.LinePartiesChanged -= new EventHandler<DeviceState.LineEventArgs>(m_deviceState_LineStateChanged);
                m_controller= null;
                m_deviceState = null;
            }
        }

        #region context menu 


        /// <summary>
        /// SourceControl is the control the menu was opened over. Each item is visible only when
        /// that control is one the action belongs to and the line allows the action, and opening is
        /// cancelled when no item is visible or there is no line. Example: right-clicking the held
        /// picture with CanSwap true and CanRetreive false shows Swap, hides Retrieve, and shows
        /// Transfer and Conference only if the line allows them.
        /// </summary>
        private void actionsContextMenu_Opening(object sender, CancelEventArgs e)
        {
            //Determine context menu enable/disable states

            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];

                bool bFromHeldPartyControl = actionsContextMenu.SourceControl == holdPartyPicture;
                bool bFromCampOnPartryControl = actionsContextMenu.SourceControl == campOnPartyPicture;
                bool bFromCurrentPartyControl = actionsContextMenu.SourceControl == pnlCurrentParty || actionsContextMenu.SourceControl == gridConference;
                bool bAllowContextMenu = false;

                bool flag;
                
                flag = (bFromCurrentPartyControl && line.CanHangup);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuHangup.Visible = flag;
                        
                flag = (bFromCurrentPartyControl && line.CanHold);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuHold.Visible = flag;
                     
                flag = (bFromCurrentPartyControl && line.CanCancel);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuCancel.Visible = flag;

                flag = ( (bFromCurrentPartyControl || bFromHeldPartyControl) && line.CanTransfer);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuTransfer.Visible = flag;


                flag = ((bFromCurrentPartyControl || bFromHeldPartyControl) && line.CanConference);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuConference.Visible = flag;

                flag = ((bFromCampOnPartryControl || bFromHeldPartyControl) && line.CanRetreive);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuRetreive.Visible = flag;


                flag = (bFromCurrentPartyControl && line.CanSplit);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuSplit.Visible = flag;

                
                flag = ((bFromCurrentPartyControl || bFromHeldPartyControl) && line.CanSwap);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuSwap.Visible = flag;

                flag = (bFromCurrentPartyControl && line.CanAnswer);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuAnswer.Visible = flag;

                flag = (bFromCurrentPartyControl && line.CanForward);
                bAllowContextMenu = bAllowContextMenu || flag;
                mnuForward.Visible = flag;

                //Actions are not allowed
                e.Cancel = ! bAllowContextMenu;

                return;
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }
        #endregion



        #region DragDrop
        /// <summary>
        /// Centres the drag threshold box on the press point. Example: with a 4x4 DragSize, a press
        /// at (10,10) gives a box at (8,8) of size 4x4, and only movement outside it starts a drag.
        /// </summary>
        private void holdPartyPicture_MouseDown(object sender, MouseEventArgs e)
        {
            // Remember the point where the mouse down occurred. The DragSize indicates
            // the size that the mouse can move before a drag event should be started.                
            Size dragSize = SystemInformation.DragSize;

            // Create a rectangle using the DragSize, with the mouse position being
            // at the center of the rectangle.
            m_holdPictureDragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                                e.Y - (dragSize.Height / 2)),
                                      dragSize);
        }

        private void holdPartyPicture_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button clears the box, so moving the mouse without a press cannot
            // start a drag.
            m_holdPictureDragRectangle = Rectangle.Empty;
        }

        /// <summary>
        /// The drag carries only a marker string, which the current-party drop handlers look for;
        /// the picture itself is not moved.
        /// </summary>
        private void holdPartyPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) &&
                (m_holdPictureDragRectangle != Rectangle.Empty) &&
                (!m_holdPictureDragRectangle.Contains(e.X, e.Y)))
            {

                // Proceed with the drag and drop, passing in the list item.                    
                holdPartyPicture.DoDragDrop("DragHoldPicture", DragDropEffects.Move);

            }
        }

        /// <summary>
        /// Shared by DragEnter and DragOver on the current panel, its label and the grid: only the
        /// marker string gets the Move effect, and any other data leaves the effect unchanged.
        /// </summary>
        private void CurrentParty_DragFeedBack(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string strData = e.Data.GetData(DataFormats.StringFormat) as string;
                if (strData == "DragHoldPicture")
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// A held party dropped on the current party joins a conference. This goes through the
        /// device-level controller and not the current line's controller, and only when
        /// CanConference allows it.
        /// </summary>
        private void CurrentParty_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string strData = e.Data.GetData(DataFormats.StringFormat) as string;
                if (strData == "DragHoldPicture" && m_controller != null && m_controller.CanConference)
                {
                    m_controller.PerformConference();
                }
            }
        }
        #endregion






        /// <summary>
        /// Shows the number stored in the Name cell's Tag by updateUI; the tooltip is set on the
        /// whole grid because the cell is not a control.
        /// </summary>
        private void celldataRowTemplate1column11_MouseEnter(object sender, EventArgs e)
        {
            partyTooltips.SetToolTip(gridConference, ((sender as Xceed.Grid.Cell).Tag).ToString());
        }

        private void celldataRowTemplate1column11_MouseLeave(object sender, EventArgs e)
        {
            // Clears the grid tooltip so a number does not stay shown after the pointer leaves the
            // cell.
            partyTooltips.SetToolTip(gridConference, string.Empty);
        }

        #region context menu item Clicks
        /// <summary>
        /// Like every action below, it looks up the line by m_strCurrentLine at click time and does
        /// nothing if the window is closed or the line is gone.
        /// </summary>
        private void mnuHangup_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformHangup();
            }
        }

        private void mnuHold_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformHold();
            }
        }

        private void mnuCancel_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformCancel();
            }
        }

        private void mnuTransfer_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformTransfer();
            }
        }

        private void mnuConference_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformConference();
            }
        }

        private void mnuRetreive_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformRetreive();
            }
        }

        private void mnuSplit_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformSplit();
            }
        }

        private void mnuSwap_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformSwap();
            }
        }

        /// <summary>
        /// A click on the held picture swaps when the line allows it and only otherwise retrieves,
        /// so swap takes precedence.
        /// </summary>
        private void holdPartyPicture_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                if(line.CanSwap)
                {
                    line.PerformSwap();
                }
                else if(line.CanRetreive)
                {
                    line.PerformRetreive();
                }
            }
        }

        /// <summary>
        /// A click on the camped-on picture only retrieves, and only when the line allows it.
        /// </summary>
        private void campOnPartyPicture_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                if(line.CanRetreive)
                {
                    line.PerformRetreive();
                }
            }
        }

        private void mnuAnswer_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformAnswer();
            }
        }

        /// <summary>
        /// The parent Forward item passes an empty number, while the submenu items built in
        /// populateSubMenus pass configured numbers; PerformForward decides what an empty number
        /// means.
        /// </summary>
        private void mnuForward_Click(object sender, EventArgs e)
        {
            if(m_controller != null && m_controller[m_strCurrentLine]!= null)
            {
                LineViewController line = m_controller[m_strCurrentLine];
                line.PerformForward(string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// components owns the context menu and the tooltip created with it, so disposing it
        /// releases them together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: layout and texts come from the form's resources. The action menu
        /// is attached to the hold picture, the camped-on picture, the current panel and the grid,
        /// which are the four controls actionsContextMenu_Opening compares against. The panel,
        /// label and grid share the drag handlers as drop targets. The form is a top-most fixed
        /// tool window that does not show in the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConversation));
            this.pnlHoldingParty = new Panel();
            this.holdPartyPicture = new PictureBox();
            this.actionsContextMenu = new ContextMenuStrip(this.components);
            this.mnuHangup = new ToolStripMenuItem();
            this.mnuHold = new ToolStripMenuItem();
            this.mnuCancel = new ToolStripMenuItem();
            this.mnuTransfer = new ToolStripMenuItem();
            this.mnuConference = new ToolStripMenuItem();
            this.mnuRetreive = new ToolStripMenuItem();
            this.mnuSplit = new ToolStripMenuItem();
            this.mnuSwap = new ToolStripMenuItem();
            this.mnuAnswer = new ToolStripMenuItem();
            this.mnuForward = new ToolStripMenuItem();
            this.pnlCampedOnParty = new Panel();
            this.campOnPartyPicture = new PictureBox();
            this.pnlCurrentParty = new Panel();
            this.lblCurrentParty = new Label();
            this.gridConference = new Xceed.Grid.GridControl();
            this.colMemberState = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.partyTooltips = new ToolTip(this.components);
            this.pnlHoldingParty.SuspendLayout();
            ((ISupportInitialize)(this.holdPartyPicture)).BeginInit();
            this.actionsContextMenu.SuspendLayout();
            this.pnlCampedOnParty.SuspendLayout();
            ((ISupportInitialize)(this.campOnPartyPicture)).BeginInit();
            this.pnlCurrentParty.SuspendLayout();
            ((ISupportInitialize)(this.gridConference)).BeginInit();
            ((ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHoldingParty
            // 
            resources.ApplyResources(this.pnlHoldingParty, "pnlHoldingParty");
            this.pnlHoldingParty.BackColor = Color.Tomato;
            this.pnlHoldingParty.Controls.Add(this.holdPartyPicture);
            this.pnlHoldingParty.Name = "pnlHoldingParty";
            // 
            // holdPartyPicture
            // 
            this.holdPartyPicture.BackColor = SystemColors.Control;
            this.holdPartyPicture.ContextMenuStrip = this.actionsContextMenu;
            resources.ApplyResources(this.holdPartyPicture, "holdPartyPicture");
            this.holdPartyPicture.Name = "holdPartyPicture";
            this.holdPartyPicture.TabStop = false;
            this.holdPartyPicture.Click += new EventHandler(this.holdPartyPicture_Click);
            this.holdPartyPicture.MouseDown += new MouseEventHandler(this.holdPartyPicture_MouseDown);
            this.holdPartyPicture.MouseMove += new MouseEventHandler(this.holdPartyPicture_MouseMove);
            this.holdPartyPicture.MouseUp += new MouseEventHandler(this.holdPartyPicture_MouseUp);
            // 
            // actionsContextMenu
            // 
            this.actionsContextMenu.Items.AddRange(new ToolStripItem[] {
                this.mnuHangup,
                this.mnuHold,
                this.mnuCancel,
                this.mnuTransfer,
                this.mnuConference,
                this.mnuRetreive,
                this.mnuSplit,
                this.mnuSwap,
                this.mnuAnswer,
                this.mnuForward});
            this.actionsContextMenu.Name = "actionsContextMenu";
            resources.ApplyResources(this.actionsContextMenu, "actionsContextMenu");
            this.actionsContextMenu.Opening += new CancelEventHandler(this.actionsContextMenu_Opening);
            // 
            // mnuHangup
            // 
            this.mnuHangup.Name = "mnuHangup";
            resources.ApplyResources(this.mnuHangup, "mnuHangup");
            this.mnuHangup.Click += new EventHandler(this.mnuHangup_Click);
            // 
            // mnuHold
            // 
            this.mnuHold.Name = "mnuHold";
            resources.ApplyResources(this.mnuHold, "mnuHold");
            this.mnuHold.Click += new EventHandler(this.mnuHold_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Name = "mnuCancel";
            resources.ApplyResources(this.mnuCancel, "mnuCancel");
            this.mnuCancel.Click += new EventHandler(this.mnuCancel_Click);
            // 
            // mnuTransfer
            // 
            this.mnuTransfer.Name = "mnuTransfer";
            resources.ApplyResources(this.mnuTransfer, "mnuTransfer");
            this.mnuTransfer.Click += new EventHandler(this.mnuTransfer_Click);
            // 
            // mnuConference
            // 
            this.mnuConference.Name = "mnuConference";
            resources.ApplyResources(this.mnuConference, "mnuConference");
            this.mnuConference.Click += new EventHandler(this.mnuConference_Click);
            // 
            // mnuRetreive
            // 
            this.mnuRetreive.Name = "mnuRetreive";
            resources.ApplyResources(this.mnuRetreive, "mnuRetreive");
            this.mnuRetreive.Click += new EventHandler(this.mnuRetreive_Click);
            // 
            // mnuSplit
            // 
            this.mnuSplit.Name = "mnuSplit";
            resources.ApplyResources(this.mnuSplit, "mnuSplit");
            this.mnuSplit.Click += new EventHandler(this.mnuSplit_Click);
            // 
            // mnuSwap
            // 
            this.mnuSwap.Name = "mnuSwap";
            resources.ApplyResources(this.mnuSwap, "mnuSwap");
            this.mnuSwap.Click += new EventHandler(this.mnuSwap_Click);
            // 
            // mnuAnswer
            // 
            this.mnuAnswer.Name = "mnuAnswer";
            resources.ApplyResources(this.mnuAnswer, "mnuAnswer");
            this.mnuAnswer.Click += new EventHandler(this.mnuAnswer_Click);
            // 
            // mnuForward
            // 
            this.mnuForward.Name = "mnuForward";
            resources.ApplyResources(this.mnuForward, "mnuForward");
            this.mnuForward.Click += new EventHandler(this.mnuForward_Click);
            // 
            // pnlCampedOnParty
            // 
            resources.ApplyResources(this.pnlCampedOnParty, "pnlCampedOnParty");
            this.pnlCampedOnParty.BackColor = Color.Gold;
            this.pnlCampedOnParty.Controls.Add(this.campOnPartyPicture);
            this.pnlCampedOnParty.Name = "pnlCampedOnParty";
            // 
            // campOnPartyPicture
            // 
            this.campOnPartyPicture.BackColor = SystemColors.Control;
            this.campOnPartyPicture.ContextMenuStrip = this.actionsContextMenu;
            resources.ApplyResources(this.campOnPartyPicture, "campOnPartyPicture");
            this.campOnPartyPicture.Name = "campOnPartyPicture";
            this.campOnPartyPicture.TabStop = false;
            this.campOnPartyPicture.Click += new EventHandler(this.campOnPartyPicture_Click);
            // 
            // pnlCurrentParty
            // 
            this.pnlCurrentParty.AllowDrop = true;
            resources.ApplyResources(this.pnlCurrentParty, "pnlCurrentParty");
            this.pnlCurrentParty.ContextMenuStrip = this.actionsContextMenu;
            this.pnlCurrentParty.Controls.Add(this.gridConference);
            this.pnlCurrentParty.Controls.Add(this.lblCurrentParty);
            this.pnlCurrentParty.Name = "pnlCurrentParty";
            this.pnlCurrentParty.DragOver += new DragEventHandler(this.CurrentParty_DragFeedBack);
            this.pnlCurrentParty.DragDrop += new DragEventHandler(this.CurrentParty_DragDrop);
            this.pnlCurrentParty.DragEnter += new DragEventHandler(this.CurrentParty_DragFeedBack);
            // 
            // lblCurrentParty
            // 
            this.lblCurrentParty.AllowDrop = true;
            resources.ApplyResources(this.lblCurrentParty, "lblCurrentParty");
            this.lblCurrentParty.AutoEllipsis = true;
            this.lblCurrentParty.Name = "lblCurrentParty";
            this.lblCurrentParty.DragOver += new DragEventHandler(this.CurrentParty_DragFeedBack);
            this.lblCurrentParty.DragDrop += new DragEventHandler(this.CurrentParty_DragDrop);
            this.lblCurrentParty.DragEnter += new DragEventHandler(this.CurrentParty_DragFeedBack);
            // 
            // gridConference
            // 
            this.gridConference.AllowDrop = true;
            resources.ApplyResources(this.gridConference, "gridConference");
            this.gridConference.Columns.Add(this.colMemberState);
            this.gridConference.Columns.Add(this.colName);
            this.gridConference.ContextMenuStrip = this.actionsContextMenu;
            this.gridConference.DataRowTemplate = this.dataRowTemplate1;
            this.gridConference.FixedColumnSplitter.Visible = false;
            this.gridConference.FixedHeaderRows.Add(this.groupByRow1);
            this.gridConference.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridConference.Name = "gridConference";
            this.gridConference.RowSelectorPane.Visible = false;
            this.gridConference.ShowTreeLines = false;
            this.gridConference.SideMargin.Visible = false;
            this.gridConference.DragOver += new DragEventHandler(this.CurrentParty_DragFeedBack);
            this.gridConference.DragDrop += new DragEventHandler(this.CurrentParty_DragDrop);
            this.gridConference.DragEnter += new DragEventHandler(this.CurrentParty_DragFeedBack);
            // 
            // colMemberState
            // 
            this.colMemberState.ReadOnly = true;
            resources.ApplyResources(this.colMemberState, "colMemberState");
            this.colMemberState.Initialize("State", typeof(int));
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Initialize("Name", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            this.celldataRowTemplate1column1.Initialize("State");
            this.celldataRowTemplate1column11.MouseLeave += new EventHandler(this.celldataRowTemplate1column11_MouseLeave);
            this.celldataRowTemplate1column11.MouseEnter += new EventHandler(this.celldataRowTemplate1column11_MouseEnter);
            this.celldataRowTemplate1column11.Initialize("Name");
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.cellcolumnManagerRow1column1.Initialize("State");
            this.cellcolumnManagerRow1column11.Initialize("Name");
            // 
            // frmConversation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlCampedOnParty);
            this.Controls.Add(this.pnlHoldingParty);
            this.Controls.Add(this.pnlCurrentParty);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmConversation";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.frmConversation_FormClosing);
            this.Load += new EventHandler(this.frmConversation_Load);
            this.pnlHoldingParty.ResumeLayout(false);
            ((ISupportInitialize)(this.holdPartyPicture)).EndInit();
            this.actionsContextMenu.ResumeLayout(false);
            this.pnlCampedOnParty.ResumeLayout(false);
            ((ISupportInitialize)(this.campOnPartyPicture)).EndInit();
            this.pnlCurrentParty.ResumeLayout(false);
            ((ISupportInitialize)(this.gridConference)).EndInit();
            ((ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
