<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="System.Web.UI.Page" Title="Aurora - File read conditions" %>
<%@ Register Src="~/FileReadConditions.ascx" TagName="FileReadConditions" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:FileReadConditions ID="editor" runat="server" />
</asp:Content>
