<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_MianFooter" %>
<div class="footer">
    <asp:Label ID="GuiCopyRight" runat="server" />
</div>
