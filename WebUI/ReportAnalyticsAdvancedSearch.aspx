<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="ReportAnalyticsAdvancedSearch" Title="Aurora - Results Analytics" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <h3>Results Analytics</h3>
</asp:Content>
