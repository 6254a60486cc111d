<%@ Page Language="C#" AutoEventWireup="true" Inherits="webforms_help_securityfreehelp" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
        <span id="spanWebHelp" runat="server"></span>
        <asp:HyperLink ID="lnkOnlineHelp" runat="server" />
        <div id="divOnlineHelp" runat="server"></div>
        <asp:HyperLink ID="lnkBusinessReporterHelp" runat="server" />
        <div id="divBusinessReporterHelp" runat="server"></div>
        <span id="spanPDFDocsTitle" runat="server"></span>
        <span id="enCCSTitle" runat="server"></span>
        <asp:HyperLink ID="lnkUserGuide" runat="server" />
        <div id="divUserGuide" runat="server"></div>
        <asp:HyperLink ID="lnkReportingGuide" runat="server" />
        <div id="divReportingGuide" runat="server"></div>
        <asp:HyperLink ID="lnkWorkroupEditionReportingGuide" runat="server" />
        <div id="divWorkroupEditionReportingGuide" runat="server"></div>
        <asp:HyperLink ID="lnkEngineeringGuide" runat="server" />
        <div id="divEngineeringGuide" runat="server"></div>
        <asp:HyperLink ID="lnkInstallGuide" runat="server" />
        <div id="divInstallGuide" runat="server"></div>
        <asp:HyperLink ID="lnk6150MCCInstallGuide" runat="server" />
        <div id="div6150MCCInstallGuide" runat="server"></div>
        <asp:HyperLink ID="lnkElderixCommunicationsPlatformDocs" runat="server" />
        <div id="divElderixCommunicationsPlatformDocs" runat="server"></div>
        <asp:HyperLink ID="lnkCCSDeploymentGuide" runat="server" />
        <div id="divCCSDeploymentGuide" runat="server"></div>
        <span id="enCATitle" runat="server"></span>
        <asp:HyperLink ID="lnkCAUserGuide" runat="server" />
        <div id="divCAUserGuide" runat="server"></div>
        <asp:HyperLink ID="lnkCAReportingGuide" runat="server" />
        <div id="divCAReportingGuide" runat="server"></div>
        <asp:HyperLink ID="lnkCAInstallGuide" runat="server" />
        <div id="divCAInstallGuide" runat="server"></div>
        <span id="enCADocs" runat="server"></span>
        <span id="foreignSectionTitle" runat="server"></span>
        <span id="languagePackSection" runat="server"></span>
        <asp:HyperLink ID="lnkfrcaCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkfrfrCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkesclCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkesesCCsuserGuide" runat="server" />
        <asp:HyperLink ID="lnkptbrCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnknlCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkititCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkdedeCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkzhcnCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkruruCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnksvseCCUserGuide" runat="server" />
        <asp:HyperLink ID="lnknbnoCCSUserGuide" runat="server" />
        <asp:HyperLink ID="lnkcygbCCSUserGuide" runat="server" />
    </form>
</body>
</html>
