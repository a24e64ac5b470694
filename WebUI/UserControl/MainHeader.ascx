<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_MainHeader" %>
<div id="main_div" runat="server" class="header">
    <asp:Image ID="HeaderImg" runat="server" AlternateText="Aurora" />
    <span class="product"><%= ProductBaseName %> <%= SKU %> <%= DispVersion %></span>
    <span class="publisher"><%= Publisher %></span>
    <% if (IsObratiaCloud) { %>
    <div class="alert alert-danger">This copy of <%= ProductBaseName %> is not licensed for use on this system.</div>
    <% } %>
</div>
