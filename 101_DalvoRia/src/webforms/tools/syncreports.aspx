<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.SyncReports" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        <uc:pageheader ID="pageheader" runat="server" />
        <span id="spnSyncReportsInbox" runat="server"></span>
        <asp:CheckBox ID="chkRefresh" runat="server" />
        <asp:GridView ID="grdSyncReports" runat="server" />
        <asp:PlaceHolder ID="warningholder" runat="server" />
        <a id="lnkAccessRSS" runat="server"></a>
        <asp:CheckBox ID="chkToggleMarked" runat="server" />
        <asp:Button ID="btnDeleteMarked" runat="server" />
        <span id="spnTotalMessage" runat="server"></span>
        <span id="spnTotalNumber" runat="server"></span>
        <asp:TableCell ID="cellReportStateCounts" runat="server" />
        <asp:TableCell ID="cellFailed" runat="server" />
        <asp:TableCell ID="cellPending" runat="server" />
        <asp:TableCell ID="cellComplete" runat="server" />
        <asp:Table ID="tblReportStateCounts" runat="server" />
    </form>
</body>
</html>
