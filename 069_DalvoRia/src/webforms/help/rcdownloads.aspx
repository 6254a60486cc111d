<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.rcdownloads" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnElderixInstallTitle" runat="server"></span>
    <asp:HyperLink ID="lnkClientComponentPack" runat="server" />
    <span id="spnCCPInstallMessage" runat="server"></span>
    <asp:HyperLink ID="lnkRemoteServerPack" runat="server" />
    <span id="spnRSPInstallMessage" runat="server"></span>
    <div id="divRemoteServer" runat="server"></div>
    <span id="spnSupportingComponents" runat="server"></span>
    <asp:HyperLink ID="lnkAcrobat" runat="server" />
    <span id="spnAcrobat" runat="server"></span>
</asp:Content>
