<%@ Page Language="C#" AutoEventWireup="true" Inherits="TransferProfile" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Transfer Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="fileUpload" runat="server" />
        <asp:Button ID="btnImport" runat="server" Text="Import" OnClick="btnImport_Click" />
        <asp:Label ID="lblConfirmation" runat="server" />
        <asp:TextBox ID="errorTextBox" runat="server" TextMode="MultiLine" ReadOnly="true" />
    </form>
</body>
</html>
