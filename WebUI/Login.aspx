<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="WebUI.Login" Title="Aurora - Log in" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        function HideMessage() {
            var msg = document.getElementById('<%= lblMsg.ClientID %>');
            if (msg) {
                msg.style.display = 'none';
            }
        }
    </script>
    <h2>Log in</h2>
    <p>
        User name
        <asp:TextBox ID="txtUserName" runat="server" />
    </p>
    <p>
        Password
        <asp:TextBox ID="txtPwd" runat="server" TextMode="Password" />
    </p>
    <asp:Button ID="btnLogin" runat="server" Text="Log in" OnClick="btnLogin_Click" />
    <asp:Label ID="lblMsg" runat="server" Visible="false" />
</asp:Content>
