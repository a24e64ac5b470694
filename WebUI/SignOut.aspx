<%@ Page Language="C#" AutoEventWireup="true" Inherits="SignOut" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Sign out</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Login.aspx">Log in</a></p>
    </form>
</body>
</html>
