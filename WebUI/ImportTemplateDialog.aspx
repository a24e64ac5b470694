<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportTemplateDialog" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Import Templates</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="fileUpload" runat="server" multiple="multiple" />
        <asp:Button ID="btnImport" runat="server" Text="Import" OnClick="btnImport_Click" />
        <asp:Label ID="lblConfirmation" runat="server" />
        <asp:TextBox ID="errorTextBox" runat="server" TextMode="MultiLine" ReadOnly="true" />
    </form>
</body>
</html>
