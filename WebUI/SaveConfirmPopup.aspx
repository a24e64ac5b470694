<%@ Page Language="C#" AutoEventWireup="true" Inherits="SaveConfirmPopup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Save</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="templatePage" runat="server" />
        <asp:HiddenField ID="pageUrl" runat="server" />
        <asp:ImageButton ID="btnSaveAs" runat="server" AlternateText="Save As" OnClick="btnSaveAs_Click" />
        <div id="divSaveAs" runat="server" visible="false">
            <asp:TextBox ID="txtTemplateName" runat="server" />
        </div>
    </form>
</body>
</html>
