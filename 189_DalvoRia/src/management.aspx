<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.management" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnBackupTitle" runat="server"></span>
    <asp:Button ID="btnBackupConfig" runat="server" OnClick="btnBackupConfig_OnClick" />
    <asp:Button ID="btnCheckBackupStatus" runat="server" OnClick="btnCheckBackupStatus_OnClick" />
    <span id="lblBackupStatus" runat="server"></span>
    <asp:Button ID="btnDownloadBackupFile" runat="server" OnClick="btnDownloadBackupFile_OnClick" />
    <asp:TextBox ID="txtBackupFileName" runat="server" />
    <span id="spnUpdateLicenseTitle" runat="server"></span>
    <asp:Button ID="btnUpdateLicense" runat="server" />
    <span id="spnUpdateLicenseMessage" runat="server"></span>
    <span id="spnUpdateLicenseFail" runat="server"></span>
    <span id="spnRestoreTitle" runat="server"></span>
    <asp:DropDownList ID="ddlExistinggBackups" runat="server" />
    <asp:Button ID="btnStartRestore" runat="server" OnClick="btnStartRestore_OnClick" />
    <asp:Button ID="btnCheckRestoreStatus" runat="server" OnClick="btnCheckRestoreStatus_OnClick" />
    <span id="spnRestoreStatus" runat="server"></span>
    <span id="lblRestoreSuccessful" runat="server"></span>
    <span id="lblLastRestoreDate" runat="server"></span>
    <span id="spnUpgradeTitle" runat="server"></span>
    <span id="svgSpinner" runat="server"></span>
    <span id="pMessage" runat="server"></span>
    <span id="divMessage" runat="server"></span>
    <span id="spnUpgradeStatus" runat="server"></span>
    <asp:Label ID="lblUpgradeStatus" runat="server" />
    <span id="divUpgradeStatus" runat="server"></span>
    <span id="spnUpgradeProgress" runat="server"></span>
    <asp:Label ID="lblUpgradeProgress" runat="server" />
    <span id="divUpgradeProgress" runat="server"></span>
    <span id="spnRelease" runat="server"></span>
    <asp:DropDownList ID="DropDownListRelease" runat="server" />
    <asp:Button ID="btnUpgrade" runat="server" OnClick="btnUpgrade_Click" />
    <span id="divUpgrade" runat="server"></span>
    <span id="pUpgradeWarning" runat="server"></span>
    <span id="divUpgradeWarning" runat="server"></span>
    <asp:CheckBox ID="chkConfirm" runat="server" OnCheckedChanged="chkConfirm_OnCheckedChanged" />
    <asp:Label ID="lblConfirm" runat="server" />
    <asp:Button ID="btnCancelUpgrade" runat="server" OnClick="btnCancelUpgrade_Click" />
    <asp:Button ID="btnStartUpgrade" runat="server" />
    <span id="divConfirm" runat="server"></span>
    <asp:Button ID="btnRollback" runat="server" OnClick="btnRollback_Click" />
    <asp:Button ID="btnStartRollback" runat="server" />
    <asp:Button ID="btnCancelRollback" runat="server" OnClick="btnCancelRollback_Click" />
    <span id="spnUpdateAuthTitle" runat="server"></span>
    <span id="svgUpdateSpinner" runat="server"></span>
    <asp:DropDownList ID="ddlAuthModel" runat="server" />
    <span id="divAuthDropdown" runat="server"></span>
    <span id="spnServiceCreds" runat="server"></span>
    <asp:Label ID="lblServiceUser" runat="server" />
    <asp:TextBox ID="txtServiceUsername" runat="server" />
    <span id="divServiceUser" runat="server"></span>
    <asp:Label ID="lblServicePassword" runat="server" />
    <asp:TextBox ID="txtServicePassword" runat="server" />
    <span id="divServicePw" runat="server"></span>
    <asp:Label ID="lblServicePasswordConfirm" runat="server" />
    <asp:TextBox ID="txtServicePasswordConfrim" runat="server" />
    <span id="divServicePwConfirm" runat="server"></span>
    <span id="divServiceCreds" runat="server"></span>
    <span id="spnAdminCreds" runat="server"></span>
    <asp:Label ID="lblAdminUser" runat="server" />
    <asp:TextBox ID="txtAdminUser" runat="server" />
    <span id="divAdminUser" runat="server"></span>
    <asp:Label ID="lblAdminPassword" runat="server" />
    <asp:TextBox ID="txtAdminPassword" runat="server" />
    <span id="divAdminPw" runat="server"></span>
    <asp:Label ID="lblAdminPasswordConfirm" runat="server" />
    <asp:TextBox ID="txtAdminPasswordConfirm" runat="server" />
    <span id="divAdminPwConfirm" runat="server"></span>
    <asp:CheckBox ID="chkUseServiceAsAdmin" runat="server" />
    <span id="divAdminCreds" runat="server"></span>
    <span id="divUpdateForm" runat="server"></span>
    <span id="spnUpdateStatus" runat="server"></span>
    <asp:Label ID="lblUpdateStatus" runat="server" />
    <span id="divUpdateStatus" runat="server"></span>
    <span id="pUpdateWarning" runat="server"></span>
    <span id="divUpdateWarning" runat="server"></span>
    <span id="pUpdateMessage" runat="server"></span>
    <span id="divUpdateMessage" runat="server"></span>
    <span id="pUpdateCountdown" runat="server"></span>
    <span id="divUpdateCountdown" runat="server"></span>
    <asp:CheckBox ID="chkUpdateConfirm" runat="server" />
    <asp:Button ID="btnUpdateCancel" runat="server" />
    <asp:Button ID="btnUpdateStart" runat="server" />
    <span id="divUpdateConfirm" runat="server"></span>
    <asp:Button ID="btnUpdateAuth" runat="server" />
    <span id="divUpdateButton" runat="server"></span>
    <asp:Button ID="btnUpdateBack" runat="server" />
    <span id="divUpdateBackButton" runat="server"></span>
    <span id="lblErrorMessage" runat="server"></span>
</asp:Content>
