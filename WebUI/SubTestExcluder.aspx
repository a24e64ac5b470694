<%@ Page Language="C#" AutoEventWireup="true" Inherits="SubTestExcluder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Exclude Subtests</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:CheckBoxList ID="checkBoxExcludeList" runat="server" />
    </form>
</body>
</html>
