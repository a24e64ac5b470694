<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="System.Web.UI.Page" Title="Aurora - Default conditions" %>
<%@ Register Src="~/DefaultConditionsEditor.ascx" TagName="DefaultConditionsEditor" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:DefaultConditionsEditor ID="editor" runat="server" />
</asp:Content>
