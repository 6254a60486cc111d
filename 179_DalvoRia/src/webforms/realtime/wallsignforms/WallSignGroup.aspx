<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignGroup" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="advancedTitle" runat="server"></span>
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <a id="aBaseSite" runat="server"></a>
        <a id="aAdvanced" runat="server"></a>
        <span id="tabAdvanced" runat="server"></span>
        <span id="name" runat="server"></span>
        <asp:TextBox ID="nameTextBox" runat="server" />
        <span id="sitelabel" runat="server"></span>
        <asp:DropDownList ID="sitedropdown" runat="server" />
        <span id="UpdateAllWallSigns" runat="server"></span>
        <asp:DropDownList ID="UpdateWallSignsDropdown" runat="server" />
        <span id="UpdateSeconds" runat="server"></span>
        <span id="FullRefreshAllWallSigns" runat="server"></span>
        <asp:DropDownList ID="FullRefreshDropdown" runat="server" />
        <span id="FullRefreshSeconds" runat="server"></span>
        <asp:CheckBox ID="chkAllTransSingleSign" runat="server" />
        <span id="FullRefreshAllACDVariables" runat="server"></span>
        <asp:DropDownList ID="FullRefreshAllACDVariablesDropdown" runat="server" />
        <span id="FullRefreshAllACDVariablesSeconds" runat="server"></span>
        <asp:CheckBox ID="chkVariableUpdatesToSingleSign" runat="server" />
        <span id="MinQuietTimeBetweenAnyUpdateToWallboarder" runat="server"></span>
        <asp:DropDownList ID="MinQuietTimeBetweenAnyUpdateToWallboarderDropDown" runat="server" />
        <span id="MinQuietTimeBetweenAnyUpdateToWallboarderSeconds" runat="server"></span>
        <span id="MinDisplayTimeForAMessage" runat="server"></span>
        <asp:DropDownList ID="MinDisplayTimeForAMessageDropdown" runat="server" />
        <span id="MinDisplayTimeForAMessageSeconds" runat="server"></span>
        <span id="MinQuietTimeAfterBeepIsSent" runat="server"></span>
        <asp:DropDownList ID="MinQuietTimeAfterBeepIsSentDropdown" runat="server" />
        <span id="MinQuietTimeAfterBeepIsSentSeconds" runat="server"></span>
        <asp:Button ID="ApplyToAllSignsForThisSite" runat="server" />
        <asp:Button ID="ResetSignsButton" runat="server" />
        <asp:Button ID="AddButton" runat="server" />
        <asp:Button ID="DeleteButton" runat="server" />
        <a id="lnkInstructions" runat="server"></a>
        <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="nameTextBox" />
        <asp:ValidationSummary ID="valSummary" runat="server" />
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
    </form>
</body>
</html>
