<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.preview_devicelist" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="spnListNameLabel" runat="server"></span>
        <span id="spnListName" runat="server"></span>
        <span id="spnFilterBy" runat="server"></span>
        <asp:DropDownList ID="cboDeviceTypes" runat="server" />
        <asp:DataGrid ID="grdDevices" runat="server">
    <Columns>
                <asp:TemplateColumn><ItemTemplate><asp:Image ID="imgStatus" runat="server" /></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
