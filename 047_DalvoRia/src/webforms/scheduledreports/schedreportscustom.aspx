<%@ register src="~/Base/usercontrols/PageHeader.ascx" tagname="pageheader" tagprefix="uc1" %>
<%@ register src="~/Base/usercontrols/ScheduledFooterUC.ascx" tagname="ScheduledFooterUC" tagprefix="uc2" %>
<%@ Page Inherits="DalvoRia.schedreportscustom" MasterPageFile="~/MasterPage.master" AutoEventWireup="false" CodeBehind="schedreportscustom.aspx.cs" %>

<asp:Content runat="server" ID="Content4" ContentPlaceHolderID="head">
    <link rel="stylesheet" href="/ZENVAFENWeb/scripts/datepicker/datepicker.css" />
    <link rel="stylesheet" href="/ZENVAFENWeb/css/reportscore.css" />
</asp:Content>
<asp:Content runat="server" ID="Content2" ContentPlaceHolderID="extraScriptsPlaceholder">
    <script type="text/javascript" language="javascript">
        function Report(mode) {
            document.forms[0].action = mode;
            document.forms[0].target = "_blank";
            document.forms[0].submit();
        }
        function document.onactivate() {
            document.forms[0].action = mode;
            document.forms[0].target = "_blank";
        }
    </script>
</asp:Content>

<asp:Content runat="server" ID="Content1" ContentPlaceHolderID="bodyContent">

    <uc2:ScheduledFooterUC ID="ucFooter" runat="server" />
    <uc1:pageheader ID="pageheader" runat="server" />
    <div class="txtwrap">
        <asp:HiddenField ID="hidParams" runat="server" />

        <span id="spnMessage1" runat="server"></span>

        <div class="label-value-container">
            <p class="cond">
                <span id="spnReportType" class="label-title" runat="server">Report:</span>
                <asp:DropDownList ID="cboReportType" runat="server" DataTextField="Title" DataValueField="Identifier" CssClass="input" />
                <asp:Button ID="btnRunReport" runat="server" CssClass="button btn-primary" Text="Run Report" />
            </p>
        </div>

    </div>
</asp:Content>
