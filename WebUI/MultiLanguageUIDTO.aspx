<%@ Page Language="C#" AutoEventWireup="true" Inherits="MultiLanguageUIDTO" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
