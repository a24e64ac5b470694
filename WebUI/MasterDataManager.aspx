<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TemplateManager" Title="Aurora - Template Manager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Repeater ID="templateTable" runat="server" OnItemCommand="templateTable_ItemCommand" OnItemDataBound="templateTable_ItemDataBound" />
</asp:Content>
