<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.errorhandler1" %>

<span id="spnErrorTitle" runat="server"></span>
<span id="spnErrorPath" runat="server"></span>
<td id="cellErrorpath" runat="server"></td>
<span id="spnErrorMessage" runat="server"></span>
<td id="cellErrorMessage" runat="server"></td>
<tr id="rowErrorMessage" runat="server"></tr>
<span id="spnStackTrace" runat="server"></span>
<td id="cellStackTrace" runat="server"></td>
<tr id="rowStackTrace" runat="server"></tr>
<span id="spnNoErrorShown" runat="server"></span>
<tr id="rowErrorNotShown" runat="server"></tr>
<span id="spnEventLog" runat="server"></span>
<span id="spnContact" runat="server"></span>
<tr id="rowValidError" runat="server"></tr>
<span id="spnNoValidError" runat="server"></span>
<tr id="rowNoError" runat="server"></tr>
