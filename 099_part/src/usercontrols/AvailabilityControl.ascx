<%@ Control Language="C#" AutoEventWireup="true" Inherits="usercontrols_AvailabilityControl" %>

<asp:Label ID="NewAvailability" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="LabelWorkday" runat="server" />
<asp:DropDownList ID="DDLWorkDay" runat="server" />
<asp:RadioButton ID="RBPart" runat="server" />
<asp:Label ID="LabelStartTime" runat="server" />
<asp:DropDownList ID="DDLStartTime" runat="server" />
<asp:Label ID="LabelEndTime" runat="server" />
<asp:DropDownList ID="DDLEndTime" runat="server" />
<asp:RadioButton ID="RBFull" runat="server" />
<asp:ListBox ID="LBExistingAvailability" runat="server" />
<asp:Button ID="BAddAvailability" runat="server" OnClick="BAddAvailability_Click" />
<asp:Button ID="BRemoveAvailability" runat="server" OnClick="BRemoveAvailability_Click" />
