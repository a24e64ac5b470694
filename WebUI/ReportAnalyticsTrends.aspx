<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="ReportAnalyticsTrends" Title="Aurora - Trends" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <h3>Trends</h3>
    <p>
        Days <asp:TextBox ID="ReportPeriodFiled" runat="server" Text="30" />
        Tests <asp:TextBox ID="TestCountField" runat="server" Text="20" />
        <asp:CheckBox ID="ShowErrorsSelect" runat="server" Text="Errors" Checked="true" />
        <asp:CheckBox ID="ShowWarningsSelect" runat="server" Text="Warnings" Checked="true" />
        <asp:CheckBox ID="ShowInfosSelect" runat="server" Text="Infos" Checked="true" />
        <asp:CheckBox ID="SortInstanceCountSelect" runat="server" Text="Sort by instance count" />
        <asp:Button ID="ViewReportButton" runat="server" Text="View Report" OnClick="ViewReportButton_Click" />
        <asp:Button ID="RecalculateDataButton" runat="server" Text="Recalculate" OnClick="RecalculateDataButton_Click" />
    </p>
    <rsweb:ReportViewer ID="ReportViewerTrendChart" runat="server" />
    <asp:Panel ID="ReportPagePanel" runat="server" Visible="false">
        <asp:Button ID="FirstPageButton" runat="server" Text="First" OnClick="FirstPageButton_Click" />
        <asp:Button ID="PrevPageButton" runat="server" Text="Previous" OnClick="PrevPageButton_Click" />
        <asp:Label ID="PageMaximumLabel" runat="server" />
        <asp:Button ID="NextPageButton" runat="server" Text="Next" OnClick="NextPageButton_Click" />
        <asp:Button ID="LastPageButton" runat="server" Text="Last" OnClick="LastPageButton_Click" />
    </asp:Panel>
    <asp:HiddenField ID="PageNumberField" runat="server" />
</asp:Content>
