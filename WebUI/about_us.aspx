<%@ Page Language="C#" AutoEventWireup="true" Inherits="AboutUs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>About <%= ProductBaseName %></title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%= ProductBaseName %> <%= SKU %></h2>
        <table>
            <tr><td>Publisher</td><td><%= Publisher %></td></tr>
            <tr><td>Version</td><td><%= DispVersion %></td></tr>
            <tr><td>Your IP address</td><td><%= ClienIP %></td></tr>
        </table>
    </form>
</body>
</html>
