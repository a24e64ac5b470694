<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="System.Web.UI.Page" Title="Aurora - Audio layout" %>
<%@ Register Src="~/AudioLayoutEditor.ascx" TagName="AudioLayoutEditor" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:AudioLayoutEditor ID="audioEditor" runat="server" />
</asp:Content>
