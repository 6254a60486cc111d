<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.manageschedule" MasterPageFile="~/MasterPage.master" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <a id="aProperties" runat="server"></a>
    <a id="aDistribution" runat="server"></a>
    <span id="tabDistribution" runat="server"></span>
    <a id="aReports" runat="server"></a>
    <span id="tabReports" runat="server"></span>
    <span id="spnTxtScheduleName" runat="server"></span>
    <asp:TextBox ID="txtScheduleName" runat="server" />
    <span id="spnRunTime" runat="server"></span>
    <asp:DropDownList ID="cboRunTime" runat="server" />
    <span id="spnAt" runat="server"></span>
    <asp:DropDownList ID="cboStartTime" runat="server" />
    <span id="spnTimeSpan" runat="server"></span>
    <asp:DropDownList ID="cboTimeSpan" runat="server" />
    <span id="spnSelectGivenDate" runat="server"></span>
    <uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
    <span id="cellGivenDateCalendar" runat="server"></span>
    <span id="spnRunNext" runat="server"></span>
    <span id="spnRunNextDate" runat="server"></span>
    <span id="spnStatusMsg" runat="server"></span>
    <span id="lblAutoDistSchedule" runat="server"></span>
    <span id="fieldset6120Legend" runat="server"></span>
    <asp:DataGrid ID="dg6120Schedules" runat="server" />
    <span id="Div1" runat="server"></span>
    <asp:CheckBox ID="chkBoxSelectAll6120Schedules" runat="server" />
    <span id="htmltbl6120AutoMailerDistribution" runat="server"></span>
    <span id="lblAgentAutoMailer" runat="server"></span>
    <asp:RadioButtonList ID="rdbListAgentMailerDeviceSelection" runat="server" />
    <span id="lblColumnHeaderInclude" runat="server"></span>
    <span id="lblColumnHeaderReporting" runat="server"></span>
    <span id="lblColumnHeaderName" runat="server"></span>
    <asp:DataGrid ID="dgTeams" runat="server" />
    <asp:DataGrid ID="dgEmployeeGroups" runat="server" />
    <asp:DataGrid ID="dgAgentGroups" runat="server" />
    <span id="divGrid" runat="server"></span>
    <asp:CheckBox ID="chkSelectAllInCurrentGrid" runat="server" />
    <span id="htmltblAgentAutoMailerDistribution" runat="server"></span>
    <uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
    <span id="htmltblStandardDistribution" runat="server"></span>
    <asp:DataGrid ID="grdReports" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkMark" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <span id="spnTotalMessage" runat="server"></span>
    <span id="spnTotalNumber" runat="server"></span>
    <asp:CheckBox ID="chkToggleMarked" runat="server" />
    <asp:Button ID="btnDeleteSelected" runat="server" />
    <asp:UpdatePanel ID="pnlSortScheduleReports" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:HyperLink ID="lnkMainMenu" runat="server" />
    <asp:HyperLink ID="spnManageSchedule" runat="server" />
    <asp:HyperLink ID="lnkAddReport" runat="server" />
    <asp:Button ID="btnSave" runat="server" />
    <asp:Button ID="linkExecuteNow" runat="server" />
    <asp:Button ID="btnDelete" runat="server" />
    <asp:RequiredFieldValidator ID="reqFieldScheduleName" runat="server" ControlToValidate="txtScheduleName" />
    <asp:CustomValidator ID="valContactSelection" runat="server" />
    <asp:ValidationSummary ID="validationSummarySchedule" runat="server" />
    <span id="tblMain" runat="server"></span>
</asp:Content>
