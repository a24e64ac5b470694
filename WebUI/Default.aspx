<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Aurora</h2>
        <p><a href="Login.aspx">Log in</a></p>
    </form>
</body>
</html>
