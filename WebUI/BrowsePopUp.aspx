<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.BrowsePopUp" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Aurora - Browse</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="script1" runat="server" />
        <asp:TextBox ID="txtPath" runat="server" />
        <asp:ImageButton ID="bltnLoadTree" runat="server" ImageUrl="images/openfolder.gif" AlternateText="Load" OnClick="bltnLoadTree_Click" />
        <asp:Label ID="lblMsg" runat="server" />
        <asp:TreeView ID="trvFolderExplorer" runat="server" OnSelectedNodeChanged="trvFolderExplorer_SelectedNodeChanged" OnTreeNodeExpanded="trvFolderExplorer_TreeNodeExpanded" OnTreeNodeCollapsed="trvFolderExplorer_TreeNodeCollapsed" />
    </form>
</body>
</html>
