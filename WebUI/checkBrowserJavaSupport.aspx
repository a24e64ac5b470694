<%@ Page Language="C#" AutoEventWireup="true" Inherits="checkBrowserJavaSupport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Java support of this browser</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Java support of this browser</h2>
        <object type="application/x-java-applet" width="300" height="40">
            <param name="code" value="java.applet.Applet" />
            <p>Java is not available in this browser.</p>
        </object>
    </form>
</body>
</html>
