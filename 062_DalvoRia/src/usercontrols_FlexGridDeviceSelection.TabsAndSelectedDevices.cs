/*
 * Builds the device-type tabs of a selection control and reads back which rows the user checked.
 * GetTabByType picks a data source for one type based on the naming container's client id: a
 * "ccsreports" or employee portal container, a "vwmreports" container, or any other. It then
 * either binds that type's grid or hides the grid and points the type's iframe at a
 * devices-missing page, advances the shared m_index tab counter, copies it to IndexCount and
 * returns the tab's anchor. GetCurrentGrid maps a type back to that same grid, and the two
 * selection readers walk those grids for every code in DeviceTypes, reading each row's chkMark
 * checkbox and data key. GetSelectedDevices instead returns checked items kept in session, and the
 * sorting handlers hand each grid and its type to SortDevices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Lookup;

namespace DalvoRia
{
public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
{
    /// <summary>
    /// Populates the Respective tabs based on the device type
    /// </summary>
    /// <param name="device">Device type</param>
    /// <returns>Returns the header tab which contains the list of device</returns>
    private HtmlAnchor GetTabByType(int device)
    {
        // Stays null when the reports branch binds Employee or Supervisor straight from their
        // lists. The cases below that can meet this either test for null or ignore dvDevices; all
        // other cases read dvDevices.Count directly and expect it to be set.
        DataView dvDevices = null;
        // The enum form is used only by the VWM queue test below; both switches compare the raw
        // int against enum casts.
        jaltaRen.Lookup.DeviceTypes devices = (jaltaRen.Lookup.DeviceTypes)device;
        // Returned unchanged when device matches none of the cases in the second switch, so the
        // caller gets a blank anchor and m_index is not advanced.
        HtmlAnchor tabHeader = new HtmlAnchor();

        //Bind the data to gird view based on the device type
        if (this.NamingContainer.ClientID.ToLower().Contains("ccsreports") ||
            this.NamingContainer.ClientID.ToLower() == "ctl00_bodycontent_ccsemployeeportalcontrol")
        {
            // Reached when the container's client id, lower-cased, contains "ccsreports" or equals
            // the employee portal control id. Employee and Supervisor bind from their in-memory
            // lists and leave dvDevices null; every other type goes through GetDevices.
            switch (device)
            {
                case (int)jaltaRen.Lookup.DeviceTypes.Employee:
                    // Assigning DataSource here steers the Employee case below to the
                    // business-object grid, because that case branches on whether
                    // gridEmployeeBusObject.DataSource is null. EmployeeList must be a DataView,
                    // since that case casts DataSource back to DataView. If EmployeeList is null,
                    // DataSource stays null and the Employee case takes the gridEmployee path with
                    // dvDevices null, which shows the missing-devices notice.
                    gridEmployeeBusObject.DataSource = EmployeeList;
                    
                    gridEmployeeBusObject.DataBind();
                    break;

                case (int)jaltaRen.Lookup.DeviceTypes.Supervisor:
                    // The Supervisor case below reads SupervisorList directly rather than
                    // dvDevices, so the grid is bound again there when the list has entries.
                    gridSupervisor.DataSource = SupervisorList;
                    gridSupervisor.DataBind();
                    break;

                default:
                    // Unlike the last branch, an empty result here does not call SetDeviceMissing;
                    // the switch below still shows the notice frame.
                    dvDevices = GetDevices(device);
                    break;
            }
        }
        else if (this.NamingContainer.ClientID.ToLower().Contains("vwmreports") && devices == jaltaRen.Lookup.DeviceTypes.Queue)
        {
            // Only Queue gets the VWM-specific query inside a "vwmreports" container. Other types
            // in that container fail this test and fall to the last branch, which uses GetDevices.
            // No SetDeviceMissing call is made here even when the view is empty.
            dvDevices = GetVWMQueueDevices(device);
        }
        else
        {
            // Default path for any container not matched above, including non-queue types in a
            // "vwmreports" container.
            dvDevices = GetDevices(device);
            //To notify the User that there is no device in the globals
            if (dvDevices.Count <= 0)
            {
                // Only this branch calls SetDeviceMissing, and it runs before the per-type switch
                // below sets up the notice frame for the same type.
                SetDeviceMissing(device);
            }
        }

        // The cases follow one pattern. When their data is empty, they hide the grid, show the
        // matching div and load the devices-missing page into the type's iframe, passing
        // WhatMissingDevices as Msg with Header=false. Otherwise they hide the div, show the grid
        // and bind it. Each matched case then adds one to m_index and selects its tab's anchor.
        // For example, an Agent view with 0 rows leaves gridAgent hidden, shows divAgent and
        // returns aagent.
        switch (device)
        {
            case (int)jaltaRen.Lookup.DeviceTypes.Agent:
                if (dvDevices.Count <= 0)
                {
                    gridAgent.Visible = false;
                    divAgent.Visible = true;
                    iframeAgent.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices); ;
                }
                else
                {
                    divAgent.Visible = false;
                    gridAgent.Visible = true;

                    gridAgent.DataSource = dvDevices;
                    gridAgent.DataBind();
                }
                m_index++;
                tabHeader = aagent;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.Employee:
                // A non-null DataSource, as set by the reports branch above, means the
                // business-object grid and its anchor aemployeeBusObj are used. Otherwise the
                // plain employee grid is filled from dvDevices and aemployee is returned.
                if (gridEmployeeBusObject.DataSource == null)
                {
                    // dvDevices is null-checked here because the reports branch can leave it null;
                    // a null or empty view shows the missing notice.
                    if ((dvDevices != null) && (dvDevices.Count > 0))
                    {
                        divEmployee.Visible = false;
                        gridEmployee.Visible = true;

                        gridEmployee.DataSource = dvDevices;
                        gridEmployee.DataBind();
                    }
                    else
                    {
                        gridEmployee.Visible = false;
                        divEmployee.Visible = true;
                        iframeEmployee.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                    }
                    tabHeader = aemployee;
                }
                else
                {
                    // The grid was already bound in the reports branch, so this only switches
                    // visibility; the cast throws InvalidCastException if the data source is not a
                    // DataView.
                    if (((DataView)gridEmployeeBusObject.DataSource).Count <= 0)
                    {
                        gridEmployeeBusObject.Visible = false;
                        divEmployeeBusObject.Visible = true;
                        iframeEmployeeBusObject.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices); ;
                    }
                    else
                    {
                        divEmployeeBusObject.Visible = false;
                        gridEmployeeBusObject.Visible = true;
                    }
                    tabHeader = aemployeeBusObj;
                }

                // Counted once whichever of the two employee grids was used.
                m_index++;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.EmployeeGroup:
                // Loads the view when no branch above did, so the Count check below has a view to
                // read.
                if (dvDevices == null)
                {
                    dvDevices = GetDevices(device);
                }
                if (dvDevices.Count <= 0)
                {
                    gridEmployeeGroup.Visible = false;
                    divEmployeeGroup.Visible = true;
                    iframeEmployeeGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divEmployeeGroup.Visible = false;

                    gridEmployeeGroup.Visible = true;
                    gridEmployeeGroup.DataSource = dvDevices;
                    gridEmployeeGroup.DataBind();
                }
                m_index++;
                tabHeader = aemployeeGroup;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Queue:
                // Inside a "vwmreports" container this view comes from GetVWMQueueDevices rather
                // than GetDevices.
                if (dvDevices.Count <= 0)
                {
                    gridQueue.Visible = false;
                    divQueue.Visible = true;
                    iframeQueue.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divQueue.Visible = false;
                    gridQueue.Visible = true;
                    gridQueue.DataSource = dvDevices;
                    gridQueue.DataBind();
                }
                m_index++;
                tabHeader = aqueue;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.VoiceExtension:
                if (dvDevices.Count <= 0)
                {
                    gridExtension.Visible = false;
                    divExtension.Visible = true;
                    iframeExtension.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divExtension.Visible = false;
                    gridExtension.Visible = true;

                    gridExtension.DataSource = dvDevices;
                    gridExtension.DataBind();
                }
                m_index++;
                tabHeader = aextension;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Trunk:
                if (dvDevices.Count <= 0)
                {
                    gridTrunk.Visible = false;
                    divTrunk.Visible = true;
                    iframeTrunk.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divTrunk.Visible = false;
                    gridTrunk.Visible = true;
                    // Binds the result of a second GetDevices call rather than dvDevices, which
                    // served only for the emptiness check above.
                    gridTrunk.DataSource = GetDevices(device);
                    gridTrunk.DataBind();
                }
                m_index++;
                tabHeader = atrunk;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.DNIS:
                if (dvDevices.Count <= 0)
                {
                    gridDNIS.Visible = false;
                    divDNIS.Visible = true;
                    iframeDNIS.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divDNIS.Visible = false;
                    gridDNIS.Visible = true;
                    gridDNIS.DataSource = dvDevices;
                    gridDNIS.DataBind();
                }
                m_index++;
                tabHeader = adnis;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.AgentGroup:
                if (dvDevices.Count <= 0)
                {
                    gridAgentGroup.Visible = false;
                    divAgentGroup.Visible = true;
                    iframeAgentGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divAgentGroup.Visible = false;
                    gridAgentGroup.Visible = true;
                    gridAgentGroup.DataSource = dvDevices;
                    gridAgentGroup.DataBind();
                }
                m_index++;
                tabHeader = aagentGroup;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.QueueGroup:
                if (dvDevices.Count <= 0)
                {
                    gridQueueGroup.Visible = false;
                    divQueueGroup.Visible = true;
                    iframeQueueGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divQueueGroup.Visible = false;
                    gridQueueGroup.Visible = true;
                    gridQueueGroup.DataSource = dvDevices;
                    gridQueueGroup.DataBind();
                }
                m_index++;
                tabHeader = aqueueGroup;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup:
                if (dvDevices.Count <= 0)
                {
                    gridExtensionGroup.Visible = false;
                    divExtensionGroup.Visible = true;
                    iframeExtensionGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divExtensionGroup.Visible = false;
                    gridExtensionGroup.Visible = true;
                    gridExtensionGroup.DataSource = dvDevices;
                    gridExtensionGroup.DataBind();
                }
                m_index++;
                tabHeader = aextensionGroup;
                break;
            

            case (int)jaltaRen.Lookup.DeviceTypes.TrunkGroup:
                if (dvDevices.Count <= 0)
                {
                    gridTrunkGroup.Visible = false;
                    divTrunkGroup.Visible = true;
                    iframeTrunkGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divTrunkGroup.Visible = false;
                    gridTrunkGroup.Visible = true;
                    gridTrunkGroup.DataSource = dvDevices;
                    gridTrunkGroup.DataBind();
                }
                m_index++;
                tabHeader = atrunkGroup;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.DNISGroup:          
                if (dvDevices.Count <= 0)
                {
                    gridDNISGroup.Visible = false;
                    divDNISGroup.Visible = true;
                    iframeDNISGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divDNISGroup.Visible = false;
                    gridDNISGroup.Visible = true;
                    gridDNISGroup.DataSource = dvDevices;
                    gridDNISGroup.DataBind();
                }
                m_index++;
                tabHeader = adnisGroup;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.AccountCode:
                if (dvDevices.Count <= 0)
                {
                    gridAccountCodes.Visible = false;
                    divAccountCodes.Visible = true;
                    iframeAccountCodes.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divAccountCodes.Visible = false;
                    // AccountCode also makes the accountCodes container visible; the empty branch
                    // leaves that container's visibility untouched.
                    accountCodes.Visible = true;
                    gridAccountCodes.Visible = true;
                    gridAccountCodes.DataSource = dvDevices;
                    gridAccountCodes.DataBind();
                }
                m_index++;
                tabHeader = aaccountCodes;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.ANI:
                if (dvDevices.Count <= 0)
                {
                    gridANI.Visible = false;
                    divani.Visible = true;
                    iframeANI.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divani.Visible = false;
                    // As with account codes, the ani container is made visible only when there are
                    // rows.
                    ani.Visible = true;
                    gridANI.Visible = true;
                    gridANI.DataSource = dvDevices;
                    gridANI.DataBind();
                }
                m_index++;
                tabHeader = aani;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode:
                if (dvDevices.Count <= 0)
                {
                    gridMakeBusy.Visible = false;
                    divMakeBusy.Visible = true;
                    iframeMakeBusy.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divMakeBusy.Visible = false;
                    gridMakeBusy.Visible = true;
                    gridMakeBusy.DataSource = dvDevices;
                    gridMakeBusy.DataBind();
                }
                m_index++;
                tabHeader = amakeBusy;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.PhoneNumber:
                if (dvDevices.Count <= 0)
                {
                    gridPhoneNumber.Visible = false;
                    divPhoneNumber.Visible = true;
                    iframephonenumber.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divPhoneNumber.Visible = false;
                    gridPhoneNumber.Visible = true;
                    gridPhoneNumber.DataSource = dvDevices;
                    gridPhoneNumber.DataBind();
                }
                m_index++;
                tabHeader = aphoneNumber;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.PhoneNumberGroup:
                if (dvDevices.Count <= 0)
                {
                    gridPhoneNumberGroup.Visible = false;
                    divPhoneNumberGroup.Visible = true;
                    iframePhoneNumberGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divPhoneNumberGroup.Visible = false;
                    gridPhoneNumberGroup.Visible = true;
                    gridPhoneNumberGroup.DataSource = dvDevices;
                    gridPhoneNumberGroup.DataBind();
                }
                m_index++;
                tabHeader = aphoneNumberGroup;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.Subscriber:
                if (dvDevices.Count <= 0)
                {
                    gridSubscriber.Visible = false;
                    divSubscriber.Visible = true;
                    iframeSubscriber.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divSubscriber.Visible = false;
                    gridSubscriber.Visible = true;
                    gridSubscriber.DataSource = dvDevices;
                    gridSubscriber.DataBind();
                }
                m_index++;
                tabHeader = asubscriber;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.SubscriberGroup:
                if (dvDevices.Count <= 0)
                {
                    gridSubscriberGroup.Visible = false;
                    divSubscriberGroup.Visible = true;
                    iframeSubscriberGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divSubscriberGroup.Visible = false;
                    gridSubscriberGroup.Visible = true;
                    gridSubscriberGroup.DataSource = dvDevices;
                    gridSubscriberGroup.DataBind();
                }
                m_index++;
                tabHeader = asubscriberGroup;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.Division:
                if (dvDevices.Count <= 0)
                {
                    gridDivision.Visible = false;
                    divDivision.Visible = true;
                    iframeDivision.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divDivision.Visible = false;
                    gridDivision.Visible = true;
                    gridDivision.DataSource = dvDevices;
                    gridDivision.DataBind();
                }
                m_index++;
                tabHeader = adivision;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.MediaServer:
                if (dvDevices.Count <= 0)
                {
                    gridNode.Visible = false;
                    divNode.Visible = true;
                    iframegridNode.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divNode.Visible = false;
                    gridNode.Visible = true;
                    // The filters are applied after the emptiness check on the unfiltered view, so
                    // a filter that matches no rows still shows gridNode, with no rows, rather
                    // than the notice. RowFilter holds a single expression, so when
                    // MediaServerFamily is 14 and IsLifeCycle is true, the second assignment
                    // replaces the first.
                    if (this.MediaServerFamily == 14) 
                    {
                        dvDevices.RowFilter = "FKNodeType in (20, 23)";                        
                    }
                    if (IsLifeCycle)
                    {
                       dvDevices.RowFilter = "FKNodeType in (1,2,3,4,15,16)";                      
                    }
                    gridNode.DataSource = dvDevices;
                    gridNode.DataBind();
                }
                m_index++;
                tabHeader = anode;
                break;
            case (int)jaltaRen.Lookup.DeviceTypes.Site:
                if (dvDevices.Count <= 0)
                {
                    gridSite.Visible = false;
                    divSite.Visible = true;
                    iframegridSite.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divSite.Visible = false;
                    gridSite.Visible = true;
                    gridSite.DataSource = dvDevices;
                    gridSite.DataBind();
                }
                m_index++;
                tabHeader = asite;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Supervisor:
                // Supervisor ignores dvDevices and tests SupervisorList for null or no entries, so
                // it behaves the same on the reports path, where dvDevices is null, and on the
                // default path.
                if (SupervisorList == null || SupervisorList.Count <= 0)
                {
                    gridSupervisor.Visible = false;
                    divSupervisor.Visible = true;
                    iframeSupervisor.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divSupervisor.Visible = false;

                    gridSupervisor.Visible = true;
                    gridSupervisor.DataSource = SupervisorList;
                    gridSupervisor.DataBind();
                }
                m_index++;
                tabHeader = asupervisor;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Schedule6120:
                if (dvDevices.Count <= 0)
                {
                    gridSchedule.Visible = false;
                    divSchedules.Visible = true;
                    // The notice for this type is written to iframe1, the schedules tab's iframe.
                    iframe1.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divSchedules.Visible = false;
                    gridSchedule.Visible = true;
                    gridSchedule.DataSource = dvDevices;
                    gridSchedule.DataBind();
                }
                m_index++;
                tabHeader = aschedules;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.ExtensionDivision:
                if (dvDevices.Count <= 0)
                {
                    gridExtnDiv.Visible = false;
                    divExtnDiv.Visible = true;
                    iframeExtnDiv.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divExtnDiv.Visible = false;
                    gridExtnDiv.Visible = true;
                    gridExtnDiv.DataSource = dvDevices;
                    gridExtnDiv.DataBind();
                }
                m_index++;
                tabHeader = aextnDivision;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Port:
                if (dvDevices.Count <= 0)
                {
                    gridPort.Visible = false;
                    divPort.Visible = true;
                    iframePort.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divPort.Visible = false;
                    gridPort.Visible = true;
                    gridPort.DataSource = dvDevices;
                    gridPort.DataBind();
                }
                m_index++;
                tabHeader = aport;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.HuntGroup:
                if (dvDevices.Count <= 0)
                {
                    gridHuntGroup.Visible = false;
                    divHuntGroup.Visible = true;
                    iframeHuntGroup.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divHuntGroup.Visible = false;
                    gridHuntGroup.Visible = true;
                    gridHuntGroup.DataSource = dvDevices;
                    gridHuntGroup.DataBind();
                }
                m_index++;
                tabHeader = ahuntGroup;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Callflow:
                if (dvDevices.Count <= 0)
                {
                    gridCallflow.Visible = false;
                    divCallflow.Visible = true;
                    iframeCallflow.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divCallflow.Visible = false;
                    gridCallflow.Visible = true;
                    gridCallflow.DataSource = dvDevices;
                    gridCallflow.DataBind();
                }
                m_index++;
                tabHeader = acallflow;
                break;

            case (int)jaltaRen.Lookup.DeviceTypes.Team:
                if (dvDevices.Count <= 0)
                {
                    gridTeam.Visible = false;
                    divTeam.Visible = true;
                    iframeTeam.Attributes["src"] = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", this.WhatMissingDevices);
                }
                else
                {
                    divTeam.Visible = false;
                    gridTeam.Visible = true;
                    gridTeam.DataSource = dvDevices;
                    gridTeam.DataBind();
                }
                m_index++;
                tabHeader = ateam;
                break;

        }

        // Every matched case raises m_index by one, so the field keeps a running count of tabs
        // built. For example, successive calls for Agent, Queue and Team raise it by 3 in total,
        // and IndexCount holds the latest value after each call.
        IndexCount = m_index;

        return tabHeader;
    }
    /// <summary>
    /// To create a dictionary from the Check Boxes selected in the Device Table,
    /// keyed by device type
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, string> GetSelectedDevicesForFlex()
    {
        // Rebuilt for each checked row as the row id followed by pipe-separated display cells.
        string strName = string.Empty;
        Dictionary<int, string> devicesSelected = new Dictionary<int, string>();
        // DeviceTypes supplies the int type codes to walk. Each code is mapped to its grid by
        // GetCurrentGrid; a code with no mapped grid yields a new GridView with no rows, so
        // nothing is added for it.
        foreach (int device in DeviceTypes)
        {
            GridView gridView = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)device);
            foreach (GridViewRow row in gridView.Rows)
            {
                // Each row must contain a CheckBox with id chkMark. A null result makes reading
                // Checked throw NullReferenceException, and a control of another type makes the
                // cast throw.
                CheckBox chkBox = (CheckBox)row.FindControl("chkMark");
                if (chkBox.Checked)
                {
                    // The grid must have DataKeyNames set, since DataKeys[row.RowIndex].Value
                    // supplies the id that prefixes the entry.
                    string id = gridView.DataKeys[row.RowIndex].Value.ToString();
                    // The cell layout is chosen from the grid's declared column count, with Site
                    // tested first and fixed to cell 2. Take id 5 with cells 2, 3 and 6 holding A,
                    // B and C. A grid of 7 or more columns gives 5|C|A|B, one of 4 to 6 columns
                    // gives 5|A|B, and one of 2 or 3 columns gives 5|A.
                    if (device == (int)jaltaRen.Lookup.DeviceTypes.Site)
                    {
                        strName = row.Cells[2].Text.ToString();
                    }
                    else if (gridView.Columns.Count > 6)
                    {
                        strName = row.Cells[6].Text.ToString() + "|" + row.Cells[2].Text.ToString() + "|" + row.Cells[3].Text.ToString();
                    }
                    else if (gridView.Columns.Count > 3)
                    {
                        strName = row.Cells[2].Text.ToString() + "|" + row.Cells[3].Text.ToString();
                    }
                    else if (gridView.Columns.Count > 1)
                    {
                        strName = row.Cells[2].Text.ToString();
                    }
                    strName = id + "|" + strName;
                    // The key is the device type, so each type can store only one checked row; a
                    // second checked row of the same type makes Dictionary.Add throw
                    // ArgumentException.
                    devicesSelected.Add(device, strName);
                }

            }
        }
        return devicesSelected;
    }

    /// <summary>
    /// To create a dictionary from the Check Boxes selected in the Device Table
    /// to be saved to the Portal.
    /// </summary>
    /// <returns>Selected device ids from the User Control with their device type</returns>
    public Dictionary<System.Guid, int> GetSelectedDevicesForPortal()
    {
        // Keyed by row id and valued by device type, the reverse of GetSelectedDevicesForFlex, so
        // several checked rows of one type are all kept.
        Dictionary<System.Guid, int> selectedDevices = new Dictionary<System.Guid, int>();
        foreach (int device in DeviceTypes)
        {
            GridView gridView = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)device);
            foreach (GridViewRow row in gridView.Rows)
            {
                // Same chkMark and DataKeys requirements as GetSelectedDevicesForFlex.
                CheckBox chkBox = (CheckBox)row.FindControl("chkMark");
                if (chkBox.Checked)
                {
                    // The data key must be GUID text; new Guid throws FormatException for anything
                    // else.
                    Guid guid = new Guid(gridView.DataKeys[row.RowIndex].Value.ToString());
                    // An id already added under an earlier type is skipped, so the first type in
                    // DeviceTypes order that has it checked wins. For example, a GUID checked in
                    // both the Agent and AgentGroup grids keeps whichever of those two types
                    // DeviceTypes lists first.
                    if (!selectedDevices.ContainsKey(guid))
                    {
                        selectedDevices.Add(guid, device);
                    }
                }
            }
        }

        return selectedDevices;
    }
    public Dictionary<Guid, string> GetSelectedDevices()
    {
        // Reads checked items kept in session under CHECKED_ITEMS instead of scanning the grids.
        // The result is null when nothing is stored under that key, and the cast throws
        // InvalidCastException if the stored object is not a Dictionary<Guid, string>.
        Dictionary<Guid, string> checkedItems = (Dictionary<Guid, string>)Session[usercontrols_FlexGridDeviceSelection.CHECKED_ITEMS];
        return checkedItems;
    }

    /// <summary>
    /// Returns a Gridview control of the type Device 
    /// </summary>
    /// <param name="device">DeviceType</param>
    /// <returns>GridView</returns>
    private GridView GetCurrentGrid(jaltaRen.Lookup.DeviceTypes device)
    {
        // Fallback for types without a case: a new GridView with no rows, so the selection readers
        // add nothing for such a type instead of failing.
        GridView tabGrid = new GridView();
        // Pairs each type with the grid GetTabByType binds for it, so the selection readers and
        // sorting handlers work on the rows that method bound.
        switch (device)
        {
            case jaltaRen.Lookup.DeviceTypes.Agent:
                tabGrid = gridAgent;
                break;
            case jaltaRen.Lookup.DeviceTypes.Queue:
                tabGrid = gridQueue;
                break;
            case jaltaRen.Lookup.DeviceTypes.Trunk:
                tabGrid = gridTrunk;
                break;
            case jaltaRen.Lookup.DeviceTypes.VoiceExtension:
                tabGrid = gridExtension;
                break;
            case jaltaRen.Lookup.DeviceTypes.DNIS:
                tabGrid = gridDNIS;
                break;
            case jaltaRen.Lookup.DeviceTypes.AgentGroup:
                tabGrid = gridAgentGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.QueueGroup:
                tabGrid = gridQueueGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.TrunkGroup:
                tabGrid = gridTrunkGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup:
                tabGrid = gridExtensionGroup;
                break;            
            case jaltaRen.Lookup.DeviceTypes.DNISGroup:
                tabGrid = gridDNISGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode:
                tabGrid = gridMakeBusy;
                break;

            case jaltaRen.Lookup.DeviceTypes.AccountCode:
                tabGrid = gridAccountCodes;
                break;

            case jaltaRen.Lookup.DeviceTypes.Employee:
                // Employee has two grids. The business-object grid is chosen only when it holds
                // rows, as when the reports branch of GetTabByType bound a non-empty EmployeeList
                // to it. Otherwise gridEmployee is returned, even if it is empty too.
                if (gridEmployeeBusObject.Rows.Count > 0)
                {
                    tabGrid = gridEmployeeBusObject;
                }
                else
                {
                    tabGrid = gridEmployee;
                }
                break;
            case jaltaRen.Lookup.DeviceTypes.EmployeeGroup:
                tabGrid = gridEmployeeGroup;
                break;

            case jaltaRen.Lookup.DeviceTypes.ANI:
                tabGrid = gridANI;
                break;

            case jaltaRen.Lookup.DeviceTypes.PhoneNumber:
                tabGrid = gridPhoneNumber;
                break;
            case jaltaRen.Lookup.DeviceTypes.PhoneNumberGroup:
                tabGrid = gridPhoneNumberGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.Subscriber:
                tabGrid = gridSubscriber;
                break;
            case jaltaRen.Lookup.DeviceTypes.SubscriberGroup:
                tabGrid = gridSubscriberGroup;
                break;
            case jaltaRen.Lookup.DeviceTypes.Division:
                tabGrid = gridDivision;
                break;
            case jaltaRen.Lookup.DeviceTypes.MediaServer:
                tabGrid = gridNode;
                break;
            case jaltaRen.Lookup.DeviceTypes.Site:
                tabGrid = gridSite;
                break;
            case jaltaRen.Lookup.DeviceTypes.Supervisor:
                tabGrid = gridSupervisor;
                break;
            case jaltaRen.Lookup.DeviceTypes.ExtensionDivision:
                tabGrid = gridExtnDiv;
                break;
            case jaltaRen.Lookup.DeviceTypes.Schedule6120:
                tabGrid = gridSchedule;
                break;
            case jaltaRen.Lookup.DeviceTypes.HuntGroup:
                tabGrid = gridHuntGroup;
                break;
              
            case jaltaRen.Lookup.DeviceTypes.Callflow:
                tabGrid = gridCallflow;
                break;
            case jaltaRen.Lookup.DeviceTypes.Port:
                tabGrid = gridPort;
                break;
            case jaltaRen.Lookup.DeviceTypes.Team:
                tabGrid = gridTeam;
                break;
        }
        return tabGrid;
    }
    /// <summary>
    /// Each sorting handler passes its own grid, the matching device type, the requested sort
    /// expression and the same final true to SortDevices. The grid-to-type pairs match those in
    /// GetCurrentGrid.
    /// </summary>
    protected void gridExtnDiv_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridExtnDiv, jaltaRen.Lookup.DeviceTypes.ExtensionDivision, e.SortExpression, true);
    }
    protected void gridNode_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridNode, jaltaRen.Lookup.DeviceTypes.MediaServer, e.SortExpression, true);
    }
    protected void gridSite_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridSite, jaltaRen.Lookup.DeviceTypes.Site, e.SortExpression, true);
    }
    
    protected void gridAgent_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridAgent, jaltaRen.Lookup.DeviceTypes.Agent, e.SortExpression, true);
    }
    protected void gridQueue_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridQueue, jaltaRen.Lookup.DeviceTypes.Queue, e.SortExpression, true);
    }
    protected void gridTrunk_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridTrunk, jaltaRen.Lookup.DeviceTypes.Trunk, e.SortExpression, true);
    }
    protected void gridExtension_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridExtension, jaltaRen.Lookup.DeviceTypes.VoiceExtension, e.SortExpression, true);
    }
    protected void GridDNIS_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridDNIS, jaltaRen.Lookup.DeviceTypes.DNIS, e.SortExpression, true);
    }
    protected void gridDNISGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridDNISGroup, jaltaRen.Lookup.DeviceTypes.DNISGroup, e.SortExpression, true);
    }
    protected void gridExtensionGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridExtensionGroup, jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup, e.SortExpression, true);
    }
    protected void gridQueueGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridQueueGroup, jaltaRen.Lookup.DeviceTypes.QueueGroup, e.SortExpression, true);
    }
    protected void gridAgentGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridAgentGroup, jaltaRen.Lookup.DeviceTypes.AgentGroup, e.SortExpression, true);
    }
    protected void gridTrunkGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridTrunkGroup, jaltaRen.Lookup.DeviceTypes.TrunkGroup, e.SortExpression, true);
    }   
    protected void gridAccountCodes_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridAccountCodes, jaltaRen.Lookup.DeviceTypes.AccountCode, e.SortExpression, true);
    }
    protected void gridSupervisor_Sorting(object sender, GridViewSortEventArgs e)
    {
        //Event created to handle sorting for EmployeeBusinessObject,
        ReBindCCSEmployeeEventHandler handler = ReBindCCSEmployeeEvent;
        // Copying the event to a local before the null test means a subscriber removed between the
        // test and the call cannot cause a NullReferenceException. Subscribers receive the sort
        // expression and run before SortDevices sorts gridSupervisor.
        if (handler != null)
        {
            handler(this, e.SortExpression);
        }

        // Runs whether or not any subscriber was attached, so the supervisor grid is always
        // re-sorted.
        SortDevices(gridSupervisor, jaltaRen.Lookup.DeviceTypes.Supervisor, e.SortExpression, true);
    }
    protected void gridANI_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridANI, jaltaRen.Lookup.DeviceTypes.ANI, e.SortExpression, true);
    }
    protected void gridMakeBusy_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridMakeBusy, jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode, e.SortExpression, true);
    }
    protected void gridEmployeeGroup_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridEmployeeGroup, jaltaRen.Lookup.DeviceTypes.EmployeeGroup, e.SortExpression, true);
    }
    protected void gridPhoneNumber_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortDevices(gridPhoneNumber, jaltaRen.Lookup.DeviceTypes.PhoneNumber, e.SortExpression, true);
    }
}
}
