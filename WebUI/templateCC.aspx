<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="WebUI.templateCC" Title="Aurora - Template Compatibility" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:GridView ID="gvTemplateInfo" runat="server" />
    <asp:Button ID="btnCheck" runat="server" Text="Check" OnClick="btnCheck_Click" />
</asp:Content>
