<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.TemplateEditorFolderBrowse" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Folder</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:FileSelector ID="cfileSelector" runat="server" FolderOnly="true" Visible="false" />
        <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
    </form>
</body>
</html>
