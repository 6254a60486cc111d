/*
 * Builds the softphone function toolbar from configuration rows and keeps it in step with each
 * button's definition. For each row a definition object is created by reflection, then a toolbar
 * item and a matching tray menu item are made for it. The definition's image, caption and flash
 * events are wired so that changes reach both items on the UI thread. Context menu entries are
 * added recursively to every item that owns a menu. Softphone state notifications are marshalled
 * to the UI thread before the view reloads data, unloads the client form, reinitialises, or
 * rebuilds its menus and toolbars.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;

using jaltaRen.WinForms.Wizards.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Realtime;
using jaltaRen.Extensions.PluginFramework;
using System.Reflection;

using jaltaRen.Monitoring.Client;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        /// <summary>
        /// Clears the current buttons, then rebuilds the strip under
        /// syncPhoneFunctionToolBarUpdate, one row of tblMainToolbarButtons at a time. Each
        /// definition is registered in m_functionsToolbar with its tray item and toolbar item so
        /// later updates can find both. An exception from any row leaves the loop, keeping the
        /// buttons added before it.
        /// </summary>
        private void loadFunctionButtons()
        {
            //  first, clear off existing buttons.
            clearFunctionsButtons();
            Logger.Log(Level.INFO, "MiniPhoneView::loadFunctionButtons - Loading softphone toolbar buttons...");
            lock (syncPhoneFunctionToolBarUpdate)
            {
                // A FunctionToolbarSize of 0 selects 32x32 images shown with text; any other value
                // selects 16x16 images shown alone. The same test is repeated for the image, the
                // display style and the image refresh below.
                phoneFunctionsStrip.ImageScalingSize = (SoftPhoneState.FunctionToolbarSize == 0 ? new Size(32, 32) : new Size(16, 16));

                //  load the buttons.
                foreach (SoftPhoneConfigData.tblMainToolbarButtonsRow buttonConfigDatum in SoftPhoneState.ConfigData.tblMainToolbarButtons)
                {
                    // Only buttons which have context menus can open the context menu from the tray.
                    Type type = Type.GetType(buttonConfigDatum.Type);

                    // The row's Type string is resolved with Type.GetType and constructed with
                    // (SoftPhoneState, Data). The resolved type needs a matching constructor and
                    // must cast to PhoneButtonDefinition, or an exception ends the load.
                    PhoneButtonDefinition buttonDefinition = (PhoneButtonDefinition)Activator.CreateInstance(type, SoftPhoneState, buttonConfigDatum.Data);
                    buttonDefinition.AlwaysVisible = buttonConfigDatum.AlwaysVisible;

                    ToolStripItem toolbarButton;
                    IEnumerator<ContextMenuItemDefinition> contextMenuItemDefinitions = buttonDefinition.ContextMenus;
                    // MoveNext here both tests for entries and leaves the enumerator on the first
                    // one. loadDropDownItems relies on this, because its do-while reads Current
                    // before it calls MoveNext again.
                    bool hasContextMenus = contextMenuItemDefinitions != null && contextMenuItemDefinitions.MoveNext();

                    // Collects every item that receives the context menu entries. The tray item is
                    // always included, and the drop-down or split button is added below; a plain
                    // ToolStripButton is never added.
                    List<ToolStripDropDownItem> trayMenuItems = new List<ToolStripDropDownItem>(2);
                    Image buttonImage = SoftPhoneState.FunctionToolbarSize == 0 ? buttonDefinition.BigButtonImage : buttonDefinition.SmallButtonImage;

                    // The tray copy always uses the small image and the definition's click
                    // handler, whatever the toolbar size is.
                    ToolStripMenuItem trayMenu = new ToolStripMenuItem(buttonDefinition.Caption, buttonDefinition.SmallButtonImage, buttonDefinition.ItemClickHandler);
                    trayMenuItems.Add(trayMenu);

                    // There are three shapes. A drop-down-only definition gets a
                    // ToolStripDropDownButton with no click action of its own. A definition with
                    // context menus gets a split button whose main part runs the click handler.
                    // Any other definition gets a plain button.
                    if(buttonDefinition.IsDropDownOnly)
                    {
                        ToolStripDropDownButton dropDownButton = new ToolStripDropDownButton(buttonDefinition.Caption, buttonImage);
                        // Just before the drop-down opens, the visibility of each first- and
                        // second-level entry is recomputed from IsContextMenuVisible, keyed by the
                        // entry's Name. Deeper levels are not touched. A failed cast or call is
                        // logged for that entry and the loop goes on with the next one.
                        dropDownButton.DropDownOpening += delegate(object senter, EventArgs e) 
                        {
                            for (int i = 0; i < dropDownButton.DropDownItems.Count; i++) 
                            {
                                try 
                                {
                                    ToolStripMenuItem subMenuItem = (ToolStripMenuItem)dropDownButton.DropDownItems[i];
                                    
                                    if (InvokeRequired) 
                                    {
                                        Invoke(new MethodInvoker(delegate {
                                            subMenuItem.Visible = buttonDefinition.IsContextMenuVisible(subMenuItem.Name);
                                        }));
                                    }
                                    else 
                                    {
                                        subMenuItem.Visible = buttonDefinition.IsContextMenuVisible(subMenuItem.Name);
                                    }

                                    for (int j = 0; j < subMenuItem.DropDownItems.Count; j++) 
                                    {
                                        ToolStripMenuItem subMenuItemChild = (ToolStripMenuItem)subMenuItem.DropDownItems[j];

                                        if (InvokeRequired) 
                                        {
                                            Invoke(new MethodInvoker(delegate {
                                                subMenuItemChild.Visible = buttonDefinition.IsContextMenuVisible(subMenuItemChild.Name);
                                            }));
                                        }
                                        else 
                                        {
                                            subMenuItemChild.Visible = buttonDefinition.IsContextMenuVisible(subMenuItemChild.Name);
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Logger.Log(Level.ERROR, "MiniPhoneView::loadFunctionButtons {0} {1}", new object[] { exception.Message, exception.StackTrace });
                                }
                            }
                        };

                        // This does the same visibility refresh for the tray copy, so both menus
                        // hide the same entries.
                        trayMenu.DropDownOpening += delegate(object senter, EventArgs e) 
                        {
                            for (int i = 0; i < trayMenu.DropDownItems.Count; i++) 
                            {
                                try 
                                {

                                    ToolStripMenuItem subMenuItem = (ToolStripMenuItem)trayMenu.DropDownItems[i];
                                    
                                    if (InvokeRequired) 
                                    {
                                        Invoke(new MethodInvoker(delegate {
                                            subMenuItem.Visible = buttonDefinition.IsContextMenuVisible(subMenuItem.Name);
                                        }));
                                    }
                                    else 
                                    {
                                        subMenuItem.Visible = buttonDefinition.IsContextMenuVisible(subMenuItem.Name);
                                    }

                                    for(int j =0; j < subMenuItem.DropDownItems.Count; j++)
                                    {

                                        ToolStripMenuItem subMenuItemChild = (ToolStripMenuItem)subMenuItem.DropDownItems[j];
                                    
                                        if (InvokeRequired) 
                                        {
                                            Invoke(new MethodInvoker(delegate {
                                                subMenuItemChild.Visible = buttonDefinition.IsContextMenuVisible(subMenuItemChild.Name);
                                            }));
                                        }
                                        else 
                                        {
                                            subMenuItemChild.Visible = buttonDefinition.IsContextMenuVisible(subMenuItemChild.Name);
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Logger.Log(Level.ERROR, "MiniPhoneView::loadFunctionButtons {0} {1}", new object[] { exception.Message, exception.StackTrace });
                                }
                            }
                        };

                        // If the definition reports no context menus, loadDropDownItems is skipped
                        // further down and this drop-down stays empty.
                        trayMenuItems.Add(dropDownButton);
                        toolbarButton = dropDownButton;
                    }
                    else if (hasContextMenus)
                    {
                        ToolStripSplitButton button = new ToolStripSplitButton(buttonDefinition.Caption, buttonImage);
                        button.ButtonClick += buttonDefinition.ItemClickHandler;
                        trayMenuItems.Add(button);
                        toolbarButton = button;
                    }
                    else
                    {
                        toolbarButton = new ToolStripButton(buttonDefinition.Caption, buttonImage, buttonDefinition.ItemClickHandler);
                    }

                    toolbarButton.TextImageRelation = TextImageRelation.ImageAboveText;
                    toolbarButton.DisplayStyle = SoftPhoneState.FunctionToolbarSize == 0 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;

                    // Refreshes both images when the definition reports a change. The toolbar size
                    // is read again at that moment rather than captured when the handler is
                    // attached.
                    buttonDefinition.ButtonImageChanged += delegate
                    {
                        if (InvokeRequired) Invoke(new MethodInvoker(delegate
                        {
                            trayMenu.Image = buttonDefinition.SmallButtonImage;
                            toolbarButton.Image = SoftPhoneState.FunctionToolbarSize == 0 ? buttonDefinition.BigButtonImage : buttonDefinition.SmallButtonImage;
                        }));
                        else
                        {
                            trayMenu.Image = buttonDefinition.SmallButtonImage;
                            toolbarButton.Image = SoftPhoneState.FunctionToolbarSize == 0 ? buttonDefinition.BigButtonImage : buttonDefinition.SmallButtonImage;
                        }
                    };
                           
                    // The button flashes only when the queue row found by the agent's Path has
                    // IsClassificationCodeMandatory set. If no row is found, only an error is
                    // logged. FlashBtnProc runs on a background thread, so this handler returns at
                    // once and the thread does not keep the process alive.
                    buttonDefinition.ButtonFlash += delegate
                    {

                        try
                        {
                            jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_QueueRow queueRow = (SoftPhoneState.GetQueueHelper().Data.tblConfig_Queue.FindByPkey(m_agentState.Path));
                            if (queueRow != null)
                            {
                                Logger.Log(Level.DEBUG, "MiniPhoneView::loadFunctionButtons - queueRow.IsClassificationCodeMandatory value is: {0}", queueRow.IsClassificationCodeMandatory);
                                if (queueRow.IsClassificationCodeMandatory == true)
                                {
                                    System.Threading.Thread thread = new System.Threading.Thread(() =>
                                    {
                                        FlashBtnProc(toolbarButton);

                                    }) { IsBackground = true };

                                    thread.Start();
                                }
                            }
                            else
                            {
                                Logger.Log(Level.ERROR, "MiniPhoneView::loadFunctionButtons - Path on which agent resides not found.");
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, "MiniPhoneView::loadFunctionButtons {0} {1}", new object[] { ex.Message, ex.StackTrace });
                        }
                    };

                    // Copies the new caption to both the toolbar item and the tray item so their
                    // texts stay identical.
                    buttonDefinition.CaptionChanged += delegate
                    {
                        string newCaption;

                        if (InvokeRequired) Invoke(new MethodInvoker(delegate
                        {
                            newCaption = buttonDefinition.Caption;
                            toolbarButton.Text = newCaption;
                            trayMenu.Text = newCaption;
                        }));
                        else
                        {
                            newCaption = buttonDefinition.Caption;
                            toolbarButton.Text = newCaption;
                            trayMenu.Text = newCaption;
                        }
                    };

                    // Passes the enumerator still positioned on its first entry. The list is then
                    // cleared because the menu items now hold their entries and the list is reused
                    // for the next row.
                    if (hasContextMenus)
                        loadDropDownItems(contextMenuItemDefinitions, trayMenuItems);
                    trayMenuItems.Clear();

                    List<ToolStripItem> items = new List<ToolStripItem> { trayMenu, toolbarButton };
                    m_functionsToolbar.Add(buttonDefinition, items);
                    phoneFunctionsStrip.Items.Add(toolbarButton);

                    // The account code button is given the current agent state right away when the
                    // agent is in ACD talk or work-timer state. In any other state it is left as
                    // constructed.
                    if (m_agentState.EventState == (sbyte)eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD || m_agentState.EventState == (sbyte)eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
                    {
                        if (buttonDefinition is AccountCodeFunctionButtonDefinition)
                        {
                            var acfbd = buttonDefinition as AccountCodeFunctionButtonDefinition;
                            acfbd.SetAgentState(new AgentStateChangedEventArgs(m_agentState));
                        }
                    }
                }
            }
            Logger.Log(Level.INFO, "MiniPhoneView::loadFunctionButtons - Finished Loading softphone toolbar buttons...");
        }

        /// <summary>
        /// Expects items to be already positioned on an entry. For each definition it creates one
        /// menu item under every parent in mainItems, so the tray and toolbar menus get identical
        /// copies. It then recurses with the children placed under the copies it just made. For
        /// example, with two parents and three entries where the second entry has two children,
        /// each parent gets three items, and each of the two copies of the second entry gets two
        /// children.
        /// </summary>
        private static void loadDropDownItems(IEnumerator<ContextMenuItemDefinition> items, IEnumerable<ToolStripDropDownItem> mainItems)
        {
            if (items != null)
            {
                var list = new List<ToolStripDropDownItem>();
                do
                {
                    // The list is reset for each definition so that child entries attach only to
                    // the copies of the current entry. The recursive call finishes using it before
                    // the next Clear.
                    list.Clear();
                    foreach (ToolStripDropDownItem main in mainItems)
                    {
                        var item = new ToolStripMenuItem(items.Current.Caption, null, items.Current.OnClickHandler);
                        main.DropDownItems.Add(item);
                        list.Add(item);
                        // The MenuKey stored as Name is what the DropDownOpening handlers pass to
                        // IsContextMenuVisible.
                        item.Name = items.Current.MenuKey;
                    }

                    IEnumerator<ContextMenuItemDefinition> subItems = items.Current.ChildMenus;
                    if (subItems != null && subItems.MoveNext())
                    {
                        loadDropDownItems(subItems, list);
                    }
                }
                while (items.MoveNext());

                list.Clear();
            }
        }

        /// <summary>
        /// Runs reInitView on the UI thread, blocking the calling thread until it finishes when a
        /// marshal is needed.
        /// </summary>
        private void invokeReinitView(bool bClearFunctionButtons)
        {
            if (InvokeRequired) Invoke(new MethodInvoker(delegate
            {
                reInitView(bClearFunctionButtons);
            }));
            else
                reInitView(bClearFunctionButtons);
        }

        /// <summary>
        /// Dispatches on e.Key and ignores any key not listed. Each handled case runs its work on
        /// the UI thread.
        /// </summary>
        private void SoftPhoneState_StateChanged(object sender, StateChangedEventArgs e)
        {
            switch (e.Key)
            {
                case "ExtensionChanged":
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(delegate
                        {
                            unloadClientForm(false);
                        }));
                    else
                        unloadClientForm(false);
                    break;

                case "SoftPhoneDataChanged":
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(delegate
                        {
                            reloadDataFromProfile(true);
                        }));
                    else
                        reloadDataFromProfile(true);
                    break;

                // The function buttons are cleared as part of the reinitialisation.
                case "RestartingPhone":
                    invokeReinitView(true);
                    break;
                case "ConfigurationDataChanged":
                    if (InvokeRequired)
                    {
                        // Re-raises this same handler on the UI thread with the original
                        // arguments, so the else branch below does the work there.
                        Invoke(new Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler(SoftPhoneState_StateChanged), new object[] { sender, e });
                    }
                    else
                    {
                        try
                        {
                            // The rebuild only happens when a device controller exists. Menus and
                            // screen pop settings are reloaded first, then the toolbar and
                            // function buttons, and updatePhoneFunctionToolbar runs last over the
                            // rebuilt buttons. If any step fails, the steps after it are skipped,
                            // the error is logged and a message box is shown.
                            if (m_deviceController != null)
                            {
                                reloadACDLoginMenu();
                                reloadHotDeskingUserLoginMenu();
                                reloadMKBMenu();
                                loadScreenPopSettings();
                                reloadDNDMenu();
                                loadToolbarButtons();
                                loadFunctionButtons();
                                updatePhoneFunctionToolbar();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, "MiniPhoneView::SoftphoneState_StateChanged (EVENT_CONFIGDATA) {0} {1}", new object[] { ex.Message, ex.StackTrace });
                            MessageBox.Show(this, jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.SoftphoneConfigUpdateErrorMessage, jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.SoftphoneFailure);
                        }
                    }
                    break;
            }
        }
    }
}
