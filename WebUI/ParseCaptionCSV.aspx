<%@ Page Language="C#" AutoEventWireup="true" Inherits="ParseCaptionCSV" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Captions</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblContent" runat="server" />
    </form>
</body>
</html>
