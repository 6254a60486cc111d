<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignVariable" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <a id="aBaseSite" runat="server"></a>
        <a id="aAdvanced" runat="server"></a>
        <span id="tabAdvanced" runat="server"></span>
        <span id="name" runat="server"></span>
        <asp:TextBox ID="nameTextBox" runat="server" />
        <span id="siteLabel" runat="server"></span>
        <asp:DropDownList ID="siteDropDown" runat="server" />
        <span id="selectParams" runat="server"></span>
        <span id="step1" runat="server"></span>
        <asp:RadioButtonList ID="deviceTypeRadioList" runat="server" />
        <span id="step2" runat="server"></span>
        <asp:DropDownList ID="selectADeviceDropDown" runat="server" />
        <span id="step3" runat="server"></span>
        <asp:DropDownList ID="selectAVariableDropDown" runat="server" />
        <span id="step4" runat="server"></span>
        <span id="selectDisplayOptions" runat="server"></span>
        <asp:RadioButtonList ID="displayOptionsRadioList" runat="server" />
        <span id="VariableWidth" runat="server"></span>
        <asp:DropDownList ID="VariableWidthDropDown" runat="server" />
        <span id="Colorcaption" runat="server"></span>
        <asp:CheckBox ID="colorActivatedCheckBox" runat="server" />
        <span id="ifColor1LessThan" runat="server"></span>
        <asp:TextBox ID="ifColor1LessThanTextBox" runat="server" />
        <span id="useThisColor1" runat="server"></span>
        <asp:DropDownList ID="Color1DropDown" runat="server" />
        <span id="ifColor2LessThan" runat="server"></span>
        <asp:TextBox ID="ifColor2LessThanTextBox" runat="server" />
        <span id="useThisColor2" runat="server"></span>
        <asp:DropDownList ID="Color2DropDown" runat="server" />
        <span id="elseUseThisColor" runat="server"></span>
        <asp:DropDownList ID="elseColorDropDownList" runat="server" />
        <asp:Button ID="AddButton" runat="server" />
        <asp:Button ID="DeleteButton" runat="server" />
        <a id="lnkInstructions" runat="server"></a>
        <asp:CompareValidator ID="ComValDevice" runat="server" ControlToValidate="selectADeviceDropDown" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:RequiredFieldValidator ID="reqDevice" runat="server" ControlToValidate="selectADeviceDropDown" />
        <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="nameTextBox" />
        <asp:ValidationSummary ID="valSummary" runat="server" />
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
        <span id="MainBody" runat="server"></span>
    </form>
</body>
</html>
