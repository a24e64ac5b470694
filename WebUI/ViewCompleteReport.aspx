<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewCompleteReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hfJobId" runat="server" />
        <asp:HiddenField ID="hfType" runat="server" />
        <asp:Panel ID="pnlCompleteReport" runat="server" />
    </form>
</body>
</html>
