<%@ Page Language="C#" AutoEventWireup="true" Inherits="Developer" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Developer</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ServerFileSelector ID="sfsXslFilePathSelector" runat="server" />
        <asp:Button ID="btnUpdateData" runat="server" Text="Update" OnClick="btnUpdateXsl_Click" />
        <asp:Button ID="btnClearData" runat="server" Text="Clear" OnClick="btnClearText_Click" />
        <asp:TextBox ID="tbXslDetail" runat="server" TextMode="MultiLine" />
    </form>
</body>
</html>
