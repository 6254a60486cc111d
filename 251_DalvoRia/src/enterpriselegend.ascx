<%@ Control Language="C#" AutoEventWireup="false" CodeBehind="enterpriselegend.ascx.cs" Inherits="DalvoRia.EnterpriseLegend" %>
<%@ OutputCache Duration="600" Shared="false" VaryByParam="none" VaryByCustom="session" %>

<!-- Enterprise Legend -->
<div class="LegendTitle" id="lblLegend" runat="server">Legend</div>
<div class="LegendContent">
    <div class="LegendContentText">
        <span class="GreenIndicatorBorder"></span><span class="GreenIndicatorLegend" id="lblGoodDesc" runat="server"></span>
    </div>
    <div class="LegendContentText">
        <span class="RedIndicatorBorder"></span><span class="RedIndicatorLegend" id="lblBadDesc" runat="server"></span>
    </div>
</div>
