<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.ManageConfigurationSchedule" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<td id="ManageScheduleCaption" runat="server"></td>
<label id="lblDescription" runat="server"></label>
<asp:DropDownList ID="cboSchedules" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<label id="lblExclusionList" runat="server"></label>
<asp:DropDownList ID="cboScheduleExclusionLists" runat="server" />
<input type="button" id="btnManageScheduleExclusionLists" runat="server" />
<input type="hidden" id="ExclusionListID" runat="server" />
<label id="lblSaveSuccessful" runat="server"></label>
<label id="lblMonday" runat="server"></label>
<label id="lblTuesday" runat="server"></label>
<label id="lblWednesday" runat="server"></label>
<label id="lblThursday" runat="server"></label>
<label id="lblFriday" runat="server"></label>
<label id="lblSaturday" runat="server"></label>
<label id="lblSunDay" runat="server"></label>
<label id="lblStartTime" runat="server"></label>
<asp:DropDownList ID="cboMonSt" runat="server" />
<asp:DropDownList ID="cboTueSt" runat="server" />
<asp:DropDownList ID="cboWedSt" runat="server" />
<asp:DropDownList ID="cboThuSt" runat="server" />
<asp:DropDownList ID="cboFriSt" runat="server" />
<asp:DropDownList ID="cboSatSt" runat="server" />
<asp:DropDownList ID="cboSunSt" runat="server" />
<label id="lblEndTime" runat="server"></label>
<asp:DropDownList ID="cboMonEnd" runat="server" />
<asp:DropDownList ID="cboTueEnd" runat="server" />
<asp:DropDownList ID="cboWedEnd" runat="server" />
<asp:DropDownList ID="cboThuEnd" runat="server" />
<asp:DropDownList ID="cboFriEnd" runat="server" />
<asp:DropDownList ID="cboSatEnd" runat="server" />
<asp:DropDownList ID="cboSunEnd" runat="server" />
<label id="lblDisable" runat="server"></label>
<input type="checkbox" id="chkDisableMonday" runat="server" />
<input type="checkbox" id="chkDisableTuesday" runat="server" />
<input type="checkbox" id="chkDisableWednesday" runat="server" />
<input type="checkbox" id="chkDisableThursday" runat="server" />
<input type="checkbox" id="chkDisableFriday" runat="server" />
<input type="checkbox" id="chkDisableSaturday" runat="server" />
<input type="checkbox" id="chkDisableSunday" runat="server" />
<asp:Button ID="btnDelete" runat="server" />
<input type="button" id="btnApplySchedule" runat="server" />
<asp:Button ID="btnAddSchedule" runat="server" />
<asp:Button ID="btnEditExistingSchedule" runat="server" />
<asp:Button ID="btnSave" runat="server" />
<input type="hidden" id="NewScheduleID" runat="server" />
<asp:RequiredFieldValidator ID="valDescription" runat="server" ControlToValidate="txtDescription" />
<pf:PFServerSideValidator ID="ucServerValidate" runat="server" />
<asp:ValidationSummary ID="valSummary" runat="server" />
<asp:Button ID="btnSaveAndAdd" runat="server" />
