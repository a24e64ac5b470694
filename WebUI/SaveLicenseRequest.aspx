<%@ Page Language="C#" AutoEventWireup="true" Inherits="SaveLicenseRequest" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Licence request</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
