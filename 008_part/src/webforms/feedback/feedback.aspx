<%@ Page Language="C#" AutoEventWireup="true" Inherits="webforms_feedback_feedback" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="sendUsFeedback" runat="server" />
        <asp:HiddenField ID="giveFeedback" runat="server" />
        <asp:HiddenField ID="thankYouForYourFeedback" runat="server" />
        <asp:HiddenField ID="additionalDetails" runat="server" />
        <asp:HiddenField ID="yourEmailAddress" runat="server" />
        <asp:HiddenField ID="sendMessage" runat="server" />
        <asp:HiddenField ID="emailAddress" runat="server" />
        <asp:HiddenField ID="messageSent" runat="server" />
        <asp:HiddenField ID="helpUsDecideWhatToAddNext" runat="server" />
        <asp:HiddenField ID="whatShouldWeAddNext" runat="server" />
        <asp:HiddenField ID="postYourOwnIdea" runat="server" />
        <asp:HiddenField ID="postAnIdea" runat="server" />
        <asp:HiddenField ID="whenYouPostAnIdea" runat="server" />
        <asp:HiddenField ID="yourPick" runat="server" />
        <asp:HiddenField ID="pick" runat="server" />
        <asp:HiddenField ID="pickSubscribe" runat="server" />
        <asp:HiddenField ID="describeYourIdea" runat="server" />
        <span id="toHelpUsBuildTheBestContactCenterEver" runat="server"></span>
        <span id="gotAnIdea" runat="server"></span>
        <span id="rateUs" runat="server"></span>
    </form>
</body>
</html>
