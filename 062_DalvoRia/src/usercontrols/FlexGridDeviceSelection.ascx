<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.usercontrols_FlexGridDeviceSelection" %>

<iframe id="iframeSubscriber" runat="server"></iframe>
<div id="divSubscriber" runat="server"></div>
<asp:GridView ID="gridSubscriber" runat="server" />
<span id="subscriber" runat="server"></span>
<iframe id="iframeSubscriberGroup" runat="server"></iframe>
<div id="divSubscriberGroup" runat="server"></div>
<asp:GridView ID="gridSubscriberGroup" runat="server" />
<span id="subscriberGroup" runat="server"></span>
<iframe id="iframeDivision" runat="server"></iframe>
<div id="divDivision" runat="server"></div>
<asp:GridView ID="gridDivision" runat="server" />
<div id="division" runat="server"></div>
<iframe id="iframeExtnDiv" runat="server"></iframe>
<div id="divExtnDiv" runat="server"></div>
<asp:GridView ID="gridExtnDiv" runat="server" />
<span id="extnDivision" runat="server"></span>
<iframe id="iframegridNode" runat="server"></iframe>
<div id="divNode" runat="server"></div>
<asp:GridView ID="gridNode" runat="server" />
<span id="node" runat="server"></span>
<iframe id="iframegridSite" runat="server"></iframe>
<div id="divSite" runat="server"></div>
<asp:GridView ID="gridSite" runat="server" />
<span id="site" runat="server"></span>
<iframe id="iframeSupervisor" runat="server"></iframe>
<div id="divSupervisor" runat="server"></div>
<asp:GridView ID="gridSupervisor" runat="server" />
<span id="supervisor" runat="server"></span>
<iframe id="iframeEmployeeBusObject" runat="server"></iframe>
<div id="divEmployeeBusObject" runat="server"></div>
<asp:GridView ID="gridEmployeeBusObject" runat="server" />
<span id="employeeBusObj" runat="server"></span>
<iframe id="iframe1" runat="server"></iframe>
<div id="divSchedules" runat="server"></div>
<asp:GridView ID="gridSchedule" runat="server" />
<span id="schedules" runat="server"></span>
<iframe id="iframeHuntGroup" runat="server"></iframe>
<div id="divHuntGroup" runat="server"></div>
<asp:GridView ID="gridHuntGroup" runat="server" />
<span id="huntGroup" runat="server"></span>
<iframe id="iframePort" runat="server"></iframe>
<div id="divPort" runat="server"></div>
<asp:GridView ID="gridPort" runat="server" />
<span id="port" runat="server"></span>
<iframe id="iframeCallflow" runat="server"></iframe>
<div id="divCallflow" runat="server"></div>
<asp:GridView ID="gridCallflow" runat="server" />
<span id="callflow" runat="server"></span>
<iframe id="iframeTeam" runat="server"></iframe>
<div id="divTeam" runat="server"></div>
<asp:GridView ID="gridTeam" runat="server" />
<span id="team" runat="server"></span>
<span id="gridDeviceTabs" runat="server"></span>
<div id="divErrorSection" runat="server"></div>
<a id="ana" runat="server"></a>
<span id="naTab" runat="server"></span>
<a id="aagent" runat="server"></a>
<span id="tabagent" runat="server"></span>
<a id="aextension" runat="server"></a>
<span id="tabextension" runat="server"></span>
<a id="aemployee" runat="server"></a>
<span id="tabemployee" runat="server"></span>
<a id="aqueue" runat="server"></a>
<span id="tabqueue" runat="server"></span>
<a id="atrunk" runat="server"></a>
<span id="tabtrunk" runat="server"></span>
<a id="adnis" runat="server"></a>
<span id="tabdnis" runat="server"></span>
<a id="aagentGroup" runat="server"></a>
<span id="tabagentGroup" runat="server"></span>
<a id="aextensionGroup" runat="server"></a>
<span id="tabextensionGroup" runat="server"></span>
<a id="aemployeeGroup" runat="server"></a>
<span id="tabemployeeGroup" runat="server"></span>
<a id="aqueueGroup" runat="server"></a>
<span id="tabqueueGroup" runat="server"></span>
<a id="atrunkGroup" runat="server"></a>
<span id="tabtrunkGroup" runat="server"></span>
<a id="adnisGroup" runat="server"></a>
<span id="tabdnisGroup" runat="server"></span>
<a id="amakeBusy" runat="server"></a>
<span id="tabmakeBusy" runat="server"></span>
<a id="aaccountCodes" runat="server"></a>
<span id="tabaccountCodes" runat="server"></span>
<a id="aani" runat="server"></a>
<span id="tabani" runat="server"></span>
<a id="aphoneNumber" runat="server"></a>
<span id="tabphoneNumber" runat="server"></span>
<a id="aphoneNumberGroup" runat="server"></a>
<span id="tabphoneNumberGroup" runat="server"></span>
<a id="adivision" runat="server"></a>
<span id="tabdivision" runat="server"></span>
<a id="anode" runat="server"></a>
<span id="tabnode" runat="server"></span>
<a id="asite" runat="server"></a>
<span id="tabsite" runat="server"></span>
<a id="asubscriber" runat="server"></a>
<span id="tabsubscriber" runat="server"></span>
<a id="asubscriberGroup" runat="server"></a>
<span id="tabsubscriberGroup" runat="server"></span>
<a id="asupervisor" runat="server"></a>
<span id="tabsupervisor" runat="server"></span>
<a id="aemployeeBusObj" runat="server"></a>
<span id="tabemployee_BusObject" runat="server"></span>
<a id="aextnDivision" runat="server"></a>
<span id="tabextnDivision" runat="server"></span>
<a id="aschedules" runat="server"></a>
<span id="tabschedules" runat="server"></span>
<a id="aport" runat="server"></a>
<span id="tabport" runat="server"></span>
<a id="ahuntGroup" runat="server"></a>
<span id="tabhuntGroup" runat="server"></span>
<a id="acallflow" runat="server"></a>
<span id="tabcallflow" runat="server"></span>
<a id="ateam" runat="server"></a>
<span id="tabteam" runat="server"></span>
<iframe id="iframena" runat="server"></iframe>
<div id="divna" runat="server"></div>
<span id="na" runat="server"></span>
<iframe id="iframeAgent" runat="server"></iframe>
<div id="divAgent" runat="server"></div>
<asp:GridView ID="gridAgent" runat="server" />
<span id="agent" runat="server"></span>
<iframe id="iframeExtension" runat="server"></iframe>
<div id="divExtension" runat="server"></div>
<asp:GridView ID="gridExtension" runat="server" />
<span id="extension" runat="server"></span>
<iframe id="iframeEmployee" runat="server"></iframe>
<div id="divEmployee" runat="server"></div>
<asp:GridView ID="gridEmployee" runat="server" />
<span id="employee" runat="server"></span>
<iframe id="iframeQueue" runat="server"></iframe>
<div id="divQueue" runat="server"></div>
<asp:GridView ID="gridQueue" runat="server" />
<span id="queue" runat="server"></span>
<iframe id="iframeTrunk" runat="server"></iframe>
<div id="divTrunk" runat="server"></div>
<asp:GridView ID="gridTrunk" runat="server" />
<span id="trunk" runat="server"></span>
<iframe id="iframeDNIS" runat="server"></iframe>
<div id="divDNIS" runat="server"></div>
<asp:GridView ID="gridDNIS" runat="server" />
<span id="dnis" runat="server"></span>
<iframe id="iframeAgentGroup" runat="server"></iframe>
<div id="divAgentGroup" runat="server"></div>
<asp:GridView ID="gridAgentGroup" runat="server" />
<span id="agentGroup" runat="server"></span>
<iframe id="iframeExtensionGroup" runat="server"></iframe>
<div id="divExtensionGroup" runat="server"></div>
<asp:GridView ID="gridExtensionGroup" runat="server" />
<span id="extensionGroup" runat="server"></span>
<iframe id="iframeEmployeeGroup" runat="server"></iframe>
<div id="divEmployeeGroup" runat="server"></div>
<asp:GridView ID="gridEmployeeGroup" runat="server" />
<span id="employeeGroup" runat="server"></span>
<iframe id="iframeQueueGroup" runat="server"></iframe>
<div id="divQueueGroup" runat="server"></div>
<asp:GridView ID="gridQueueGroup" runat="server" />
<span id="queueGroup" runat="server"></span>
<iframe id="iframeTrunkGroup" runat="server"></iframe>
<div id="divTrunkGroup" runat="server"></div>
<asp:GridView ID="gridTrunkGroup" runat="server" />
<span id="trunkGroup" runat="server"></span>
<iframe id="iframeDNISGroup" runat="server"></iframe>
<div id="divDNISGroup" runat="server"></div>
<asp:GridView ID="gridDNISGroup" runat="server" />
<span id="dnisGroup" runat="server"></span>
<iframe id="iframeMakeBusy" runat="server"></iframe>
<div id="divMakeBusy" runat="server"></div>
<asp:GridView ID="gridMakeBusy" runat="server" />
<span id="makeBusy" runat="server"></span>
<iframe id="iframeAccountCodes" runat="server"></iframe>
<div id="divAccountCodes" runat="server"></div>
<asp:GridView ID="gridAccountCodes" runat="server" />
<span id="accountCodes" runat="server"></span>
<iframe id="iframeANI" runat="server"></iframe>
<div id="divani" runat="server"></div>
<asp:GridView ID="gridANI" runat="server" />
<span id="ani" runat="server"></span>
<iframe id="iframephonenumber" runat="server"></iframe>
<div id="divPhoneNumber" runat="server"></div>
<asp:GridView ID="gridPhoneNumber" runat="server" />
<span id="phoneNumber" runat="server"></span>
<iframe id="iframePhoneNumberGroup" runat="server"></iframe>
<div id="divPhoneNumberGroup" runat="server"></div>
<asp:GridView ID="gridPhoneNumberGroup" runat="server" />
<span id="phoneNumberGroup" runat="server"></span>
