<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.webforms_enterprisemanager_ScreenPopHelp" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
        <span id="spnHelpScreenPop" runat="server"></span>
        <span id="spnMessage1" runat="server"></span>
        <span id="spnTitleVariable" runat="server"></span>
        <span id="spnTitleIQ" runat="server"></span>
        <span id="spnTitleDescription" runat="server"></span>
        <span id="spnCell1_1" runat="server"></span>
        <span id="spnCell1_2" runat="server"></span>
        <span id="spnCell1_3" runat="server"></span>
        <span id="spnCell2_1" runat="server"></span>
        <span id="spnCell2_2" runat="server"></span>
        <span id="spnCell2_3" runat="server"></span>
        <span id="spnCell3_1" runat="server"></span>
        <span id="spnCell3_2" runat="server"></span>
        <span id="spnCell3_3" runat="server"></span>
        <span id="spnCell4_1" runat="server"></span>
        <span id="spnCell4_2" runat="server"></span>
        <span id="spnCell4_3" runat="server"></span>
        <span id="spnCell5_1" runat="server"></span>
        <span id="spnCell5_2" runat="server"></span>
        <span id="spnCell5_3" runat="server"></span>
        <span id="spnCell6_1" runat="server"></span>
        <span id="spnCell6_2" runat="server"></span>
        <span id="spnCell6_3" runat="server"></span>
        <span id="spnCell7_1" runat="server"></span>
        <span id="spnCell7_2" runat="server"></span>
        <span id="spnCell7_3" runat="server"></span>
        <span id="spnCell8_1" runat="server"></span>
        <span id="spnCell8_2" runat="server"></span>
        <span id="spnCell8_3" runat="server"></span>
        <span id="spnCell9_1" runat="server"></span>
        <span id="spnCell9_2" runat="server"></span>
        <span id="spnCell9_3" runat="server"></span>
        <span id="spnHowToType" runat="server"></span>
        <span id="spnTypeTheURL" runat="server"></span>
        <span id="spnImportanVariables" runat="server"></span>
        <span id="spnForExample" runat="server"></span>
        <span id="spnIfJohnExe" runat="server"></span>
        <span id="spnHowToTypeWeb" runat="server"></span>
        <span id="spnTypeTheURL2" runat="server"></span>
        <span id="spnForExample2" runat="server"></span>
        <span id="spnIfJohnCalls" runat="server"></span>
    </form>
</body>
</html>
