<%@ Control Language="C#" AutoEventWireup="false" Inherits="usercontrols_ReportFilter" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>

<asp:DropDownList ID="cboDurationOperator" runat="server" OnSelectedIndexChanged="cboDurationOperator_SelectedIndexChanged" />
<asp:DropDownList ID="cboHoldDur" runat="server" OnSelectedIndexChanged="cboHoldDur_SelectedIndexChanged" />
<ajaxToolkit:MaskedEditValidator ID="cboHoldDur2EditValidator" runat="server" ControlToValidate="txtHoldDur2" />
<ajaxToolkit:MaskedEditValidator ID="cboHoldDurEditValidator" runat="server" ControlToValidate="txtHoldDur" />
<asp:DropDownList ID="cboInQueueDur" runat="server" OnSelectedIndexChanged="cboInQueueDur_SelectedIndexChanged" />
<ajaxToolkit:MaskedEditValidator ID="cboInQueueDur2EditValidator" runat="server" ControlToValidate="txtInQueueDur2" />
<ajaxToolkit:MaskedEditValidator ID="cboInQueueDurEditValidator" runat="server" ControlToValidate="txtInQueueDur" />
<asp:CheckBoxList ID="chkDirection" runat="server" />
<asp:CheckBox ID="chkHoldAbn" runat="server" />
<asp:CheckBox ID="chkInterflow" runat="server" />
<asp:CheckBox ID="chkRecording" runat="server" />
<asp:CheckBox ID="chkRequeue" runat="server" />
<asp:CheckBox ID="chkTansferred" runat="server" />
<asp:CheckBox ID="chkUnavail" runat="server" />
<span id="spanAcct" runat="server"></span>
<span id="spanAgent" runat="server"></span>
<span id="spanDigits" runat="server"></span>
<span id="spanDirection" runat="server"></span>
<span id="spanDnis" runat="server"></span>
<span id="spanDurationAnd" runat="server"></span>
<span id="spanExtn" runat="server"></span>
<span id="spanHoldDurAnd" runat="server"></span>
<span id="spanInQueueDur" runat="server"></span>
<span id="spanInQueueDurAnd" runat="server"></span>
<span id="spanQueue" runat="server"></span>
<span id="spanTrunk" runat="server"></span>
<span id="spnDescription" runat="server"></span>
<span id="spnDuration" runat="server"></span>
<span id="spnHoldDuration" runat="server"></span>
<asp:TextBox ID="txtAcct" runat="server" />
<asp:TextBox ID="txtAgent" runat="server" />
<asp:TextBox ID="txtDigits" runat="server" />
<asp:TextBox ID="txtDnis" runat="server" />
<asp:TextBox ID="txtDurationValue1" runat="server" />
<asp:TextBox ID="txtDurationValue2" runat="server" />
<ajaxToolkit:MaskedEditValidator ID="MaskedEditValidatorDurationValue1" runat="server" ControlToValidate="txtDurationValue1" />
<ajaxToolkit:MaskedEditValidator ID="MaskedEditValidatorDurationValue2" runat="server" ControlToValidate="txtDurationValue2" />
<asp:TextBox ID="txtExtn" runat="server" />
<asp:TextBox ID="txtHoldDur" runat="server" />
<asp:TextBox ID="txtHoldDur2" runat="server" />
<asp:TextBox ID="txtInQueueDur" runat="server" />
<asp:TextBox ID="txtInQueueDur2" runat="server" />
<asp:TextBox ID="txtQueue" runat="server" />
<asp:TextBox ID="txtTrunk" runat="server" />
