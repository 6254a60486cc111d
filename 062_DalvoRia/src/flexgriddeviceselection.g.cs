#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using jaltaRen;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace DalvoRia {
    
    public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
    {
        protected void gridPhoneNumberGroup_Sorting(
           object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridPhoneNumberGroup, jaltaRen.Lookup.DeviceTypes.PhoneNumberGroup,
                    e.SortExpression, true);
        }

        protected void gridSubscriber_Sorting(
           object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridSubscriber, jaltaRen.Lookup.DeviceTypes.Subscriber,
                     e.SortExpression, true);
        }

        protected void gridSubscriberGroup_Sorting(
            object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridSubscriberGroup, jaltaRen.Lookup.DeviceTypes.SubscriberGroup, 
                  e.SortExpression, true);
        }

        protected void gridDivision_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridDivision, jaltaRen.Lookup.DeviceTypes.Division, 
                 e.SortExpression, true);
        }
        protected void gridSchedule_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridSchedule, jaltaRen.Lookup.DeviceTypes.Schedule6120, 
                e.SortExpression, true);
        }
        protected void gridEmployee_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridEmployee, jaltaRen.Lookup.DeviceTypes.Employee, e.SortExpression, true);
        }

        protected void gridPort_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridPort, jaltaRen.Lookup.DeviceTypes.Port, e.SortExpression, true);
        }
        protected void gridHuntGroup_Sorting(object sender,
            System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridHuntGroup, jaltaRen.Lookup.DeviceTypes.HuntGroup, 
                e.SortExpression, true);
        }

        protected void gridCallflow_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridCallflow, jaltaRen.Lookup.DeviceTypes.Callflow, 
                e.SortExpression, true);
        }

        protected void gridTeam_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            SortDevices(this.gridTeam, jaltaRen.Lookup.DeviceTypes.Team, e.SortExpression, true);
        }

        protected void gridEmployeeBusObject_Sorting(object sender,
           System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            if (ReBindCCSEmployeeEvent != null)
            {
                ReBindCCSEmployeeEvent(this, e.SortExpression);
            }
            SortDevices(this. gridEmployeeBusObject, jaltaRen.Lookup.DeviceTypes.Employee, e.SortExpression, true);
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //Resource strings
            SetupFormLanguage();

            if (!Page.IsPostBack)
            {
                Session[CHECKED_ITEMS] = null;
                YSCDevices = null;
                PageIndex = 0;
            }
            else
            {
                SetCheckedStateToSession();
            }
            if (EventSetCheckedItemsEvent != null)
            {
                EventSetCheckedItemsEvent(this, null);
            }
        }

        private void SetupFormLanguage()
        {
            this.aagent.InnerText = Resources.ZENVAFENWebstrings._2142;
            this.aqueue.InnerText = Resources.ZENVAFENWebstrings._98;
            this.atrunk.InnerText = Resources.ZENVAFENWebstrings._99;
            this.aextension.InnerText = Resources.ZENVAFENWebstrings._95;
            this.aemployee.InnerText = Resources.ZENVAFENWebstrings._2143;
            this.aemployeeBusObj.InnerText = Resources.ZENVAFENWebstrings._2143;
            this.adnis.InnerText = Resources.ZENVAFENWebstrings._106;
            this.aagentGroup.InnerText = Resources.ZENVAFENWebstrings._94;
            this.aqueueGroup.InnerText = Resources.ZENVAFENWebstrings._97;
            this.atrunkGroup.InnerText = Resources.ZENVAFENWebstrings._100;
            this.aextensionGroup.InnerText = Resources.ZENVAFENWebstrings._96;
            this.adnisGroup.InnerText = Resources.ZENVAFENWebstrings._107;
            this.amakeBusy.InnerText = Resources.ZENVAFENWebstrings._1223;
            this.aaccountCodes.InnerText = Resources.ZENVAFENWebstrings._92;
            this.aemployeeGroup.InnerText = Resources.ZENVAFENWebstrings._102;
            this.aani.InnerText = Resources.ZENVAFENWebstrings._105;
            this.aphoneNumber.InnerText = Resources.ZENVAFENWebstrings._1515;
            this.aphoneNumberGroup.InnerText = Resources.ZENVAFENWebstrings._2320;
            this.asubscriber.InnerText = Resources.ZENVAFENWebstrings._2330;
            this.asubscriberGroup.InnerText = Resources.ZENVAFENWebstrings._2331;
            this.anode.InnerText = Resources.ZENVAFENWebstrings._1067;
            this.asite.InnerText = Resources.ZENVAFENWebstrings._298;
            this.adivision.InnerText = Resources.ZENVAFENWebstrings.EmployeeDivision;
            this.asupervisor.InnerText = Resources.ZENVAFENWebstrings._1362;
            this.aextnDivision.InnerText = Resources.ZENVAFENWebstrings.ExtnDivisionReports;
            this.aschedules.InnerText = Resources.ZENVAFENWebstrings.GridDeviceScheduleTabTitle;
            this.aport.InnerText = Resources.ZENVAFENWebstrings.Port;
            this.ahuntGroup.InnerText = Resources.ZENVAFENWebstrings.HuntGroup;
            this.acallflow.InnerText = Resources.ZENVAFENWebstrings.CallflowName;
            this.ateam.InnerText = Resources.ZENVAFENWebstrings._104;
        }

        public void SelectAll(bool value)
        {
            if (SupportsMultiSelect)
            {
                GridView dummyGrid = new GridView();
                foreach (int deviceType in DeviceTypes)
                {
                    GridView currentGrid = this.GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)deviceType);
                    int rowCount = currentGrid.Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        ((CheckBox)currentGrid.Rows[i].FindControl("chkMark")).Checked = value;
                    }
                }
            }
        }

        public void SelectAllEmployees(bool value)
        {
            if (SupportsMultiSelect)
            {
                GridView dummyGrid = new GridView();
                int rowCount, i;
                GridView currentGrid = this.GetCurrentGrid(jaltaRen.Lookup.DeviceTypes.Employee);
                for (rowCount = currentGrid.Rows.Count, i = 0; i < rowCount; i++)
                {
                    ((CheckBox)currentGrid.Rows[i].FindControl("chkMark")).Checked = value;
                }
            }

            if (!value)
            {
                Session[CHECKED_ITEMS] = null;
            }
        }

        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports GetESDevices()
        {
            var service = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
            var request = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFriendlyDevicesForReportsRequest();
            request.DeviceType = DeviceTypes;
            var familyNodeTypes = new System.Collections.Generic.List<jaltaRen.Lookup.NodeFamilies>();
            familyNodeTypes.Add(jaltaRen.Lookup.NodeFamilies.CCSAO);
            familyNodeTypes.Add(jaltaRen.Lookup.NodeFamilies.YMS);
            request.FamilyNodeType = familyNodeTypes;
            request.IsCallAccounting = IsCallAccounting;
            request.IsSecurityAllowed = IsLifeCycle || IsFlexibleReporting;
            request.AssociatedSite = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
            request.UserId = LoginHelper.GetSessionUserKey();
            var response = service.GetFriendlyDevicesForReports(request);
            DSFlexibleReports devices = response.Devices;
            return devices;
        }

        private System.Data.DataView GetVWMQueueDevices(int deviceType)
        {
            var watch = new Stopwatch();
            var enDeviceType = (jaltaRen.Lookup.DeviceTypes)deviceType;
            watch.Start();
            // QueueType.CDR, TransportAny (a list nothing read) and VoiceScreenpop: this tree's QueueType has no such types, so no queue is taken out
            if (enDeviceType == jaltaRen.Lookup.DeviceTypes.Queue)
            {
                var iQueues = new List<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>();
                var queueIds = iQueues.Select(queue => queue.ID).ToList();
                try
                {
                    foreach (var colRemove in YSCDevices.tblDevices.Where(r => queueIds.Contains(r.PKey)).ToList())
                    {
                        colRemove.Delete();
                    }

                    YSCDevices.tblDevices.AcceptChanges();
                }
                catch (Exception ex)
                {
                    //catch all exceptions and consume it here.
                }
            }
            return YSCDevices.tblDevices.DefaultView;
        }

        private System.Data.DataView GetDevices(int deviceType)
        {
            var watch = new Stopwatch();
            var enDeviceType = (jaltaRen.Lookup.DeviceTypes)deviceType;
            watch.Start();
            YSCDevices.tblDevices.DefaultView.RowFilter = "";
            System.Data.DataView dv;
            string filter = string.Format("{0} = {1}", YSCDevices.tblDevices.FKDeviceTypeColumn.ToString(), deviceType);
            dv = YSCDevices.tblDevices.DefaultView;
            dv.RowFilter = filter;
            if(enDeviceType==jaltaRen.Lookup.DeviceTypes.Callflow)
            {
                dv.Sort = "FullName";
            }
            watch.Stop();
            Trace.Write("GetDevices Sort took : " + watch.Elapsed.ToString());
            return dv;
        }

        private void SortDevices(GridView currentGrid, jaltaRen.Lookup.DeviceTypes deviceType,
            string sortExp, bool changeDirection)
        {
            DataView dv;
            int curPage = currentGrid.PageIndex;
            SortExpression = sortExp;
            if (changeDirection)
            {
                if (SortDirection == ASCENDING)
                {
                    SortDirection = DESCENDING;
                }
                else
                {
                    SortDirection = ASCENDING;
                }
            }
            this.ViewState["sortExp"] = sortExp;
            if (currentGrid == this.gridEmployeeBusObject)
            {
                dv = EmployeeList;
            }
            else if (currentGrid==this.gridSupervisor)
            {
                dv = SupervisorList;
            }
            else
            {
                dv = GetDevices((int)deviceType);
            }

            dv.Sort = SortExpression + SortDirection;
            currentGrid.DataSource = dv;
            currentGrid.DataBind();
            currentGrid.PageIndex = curPage;
        }


        protected void gridExtnDiv_RowDataBound(object sender,
                            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridExtnDiv.ClientID);
        }
        protected void gridNode_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridNode.ClientID);
        }

        protected void gridSite_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridSite.ClientID);
        }

        protected void gridAgent_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridAgent.ClientID);
        }

        protected void gridEmployeeBusObject_Load(object sender, EventArgs e)
        {
        }

        protected void gridEmployeeBusObject_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("hiddenPkey")).Text = DataBinder.Eval(e.Row.DataItem, "ID").ToString();
                ((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;
                var chk = (CheckBox)e.Row.FindControl("chkMark");
                chk.Attributes.Add("onclick", "toggleSubmit('" + gridEmployeeBusObject.ClientID + "')");
            }
        }

        protected void gridEmployee_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridEmployee.ClientID);
        }

        protected void gridEmployeeGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("hiddenPkey")).Text = DataBinder.Eval(e.Row.DataItem, "PKey").ToString();
                ((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;
                var chk = (CheckBox)e.Row.FindControl("chkMark");
                if (this.ClientID == "CCSEmployeePortalReports_ucDevices")
                {
                    chk.Attributes.Add("onclick", "toggleSubmit('" + gridEmployeeGroup.ClientID + "')");
                }
                else
                {
                    SetOnClickAttribute(sender, e, gridEmployeeGroup.ClientID);
                }
            }
        }

        protected void gridQueue_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridQueue.ClientID);
        }

        protected void gridExtension_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridExtension.ClientID);
        }

        protected void gridTrunk_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridTrunk.ClientID);
        }

        protected void gridDNIS_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridDNIS.ClientID);
        }

        protected void grid_RowDataBound(object sender, GridViewRowEventArgs e, string clientId)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("hiddenPkey")).Text = DataBinder.Eval(e.Row.DataItem, "PKey").ToString();
                ((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;

                SetOnClickAttribute(sender, e, clientId);
            }
        }

        protected void SetOnClickAttribute(object sender, GridViewRowEventArgs e, string elementId)
        {
            var chk = (CheckBox)e.Row.FindControl("chkMark");
            GridView gridView = (GridView)sender;
            int pageSize = gridView.PageSize;
            if (gridView.PageIndex > 0)
            {
                int DataItemIndex = (e.Row.DataItemIndex - (gridView.PageIndex * pageSize));
                chk.Attributes.Add("onclick", "toggleSubmit('" + elementId + "'," + DataItemIndex + "," + m_index + " )");
            }
            else
            {
                chk.Attributes.Add("onclick", "toggleSubmit('" + elementId + "'," + e.Row.DataItemIndex + "," + m_index + " )");
            }
        }

        protected void gridAgentGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridAgentGroup.ClientID);
        }

        protected void gridExtensionGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridExtensionGroup.ClientID);
        }

        protected void gridQueueGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridQueueGroup.ClientID);
        }

        protected void gridTrunkGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridTrunkGroup.ClientID);
        }

        protected void gridDNISGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridDNISGroup.ClientID);
        }

        protected void gridAccountCodes_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridAccountCodes.ClientID);
        }

        protected void gridMakeBusy_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridMakeBusy.ClientID);
        }
        protected void gridPhoneNumber_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridPhoneNumber.ClientID);
        }

        protected void gridPhoneNumberGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridPhoneNumberGroup.ClientID);
        }

        protected void gridSubscriber_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridSubscriber.ClientID);
        }

        protected void gridSubscriberGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridSubscriberGroup.ClientID);
        }

        protected void gridDivision_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridDivision.ClientID);
        }

        protected void gridSupervisor_RowDataBound(object sender, 
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("hiddenPkey")).Text = DataBinder.Eval(e.Row.DataItem, "ID").ToString();
                ((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;
                var chk = (CheckBox)e.Row.FindControl("chkMark");
                chk.Attributes.Add("onclick", "toggleSubmit('" + gridSupervisor.ClientID + "')");
            }
        }

        protected void gridSchedule_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("hiddenPkey")).Text = DataBinder.Eval(e.Row.DataItem, "PKey").ToString();
                ((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;
                var chk = (CheckBox)e.Row.FindControl("chkMark");
                if (this.ClientID == "ctl00_bodyContent_CCSEmployeePortalReports_ucDevices")
                {
                    chk.Attributes.Add("onclick", "toggleSubmit('" + gridSchedule.ClientID + "')");
                }
                else
                {
                    SetOnClickAttribute(sender, e, gridSchedule.ClientID);
                }
            }
        }

        protected void gridANI_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridANI.ClientID);
        }

        protected void gridPort_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridPort.ClientID);
        }

        protected void gridHuntGroup_RowDataBound(object sender,
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridHuntGroup.ClientID);
        }

        protected void gridCallflow_RowDataBound(object sender, 
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridCallflow.ClientID);
        }

        protected void gridTeam_RowDataBound(object sender, 
            System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            grid_RowDataBound(sender, e, gridTeam.ClientID);
        }
        
        private jaltaRen.Configuration.Data.Employee GetObject()
        {
            var obj = default(jaltaRen.Configuration.Data.Employee);
            if (obj == null)
            {
                obj = new jaltaRen.Configuration.Data.Employee(SiteConfig.getConnectionString());
            }

            return obj;
        }

      protected void gridExtension_Init(object sender, EventArgs e)
      {
         if(this.IsCallAccounting)
         {
        CheckBoxField col = new CheckBoxField();
      col.DataField = "IsLicensed";
      col.SortExpression = "IsLicensed";
      col.HeaderText = Resources.ZENVAFENWebstrings.IsCosted;
      this.gridExtension.Columns.Add(col);
         }
      }
      protected void Page_PreRender(object sender, EventArgs e)
      {
         if (!Page.ClientScript.IsClientScriptBlockRegistered("index"))
         {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), "index", "<script language='javascript'>" + System.Environment.NewLine + "var indexCount = " + IndexCount + "; " + System.Environment.NewLine + "</script>");
         }
      }
    }
}
