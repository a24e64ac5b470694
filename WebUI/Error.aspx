<%@ Page Language="C#" AutoEventWireup="true" Inherits="Error" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>An error has occurred.</h2>
        <p>The request could not be completed. <a href="Login.aspx">Back to the log-in page</a></p>
    </form>
</body>
</html>
