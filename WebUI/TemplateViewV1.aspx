<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TemplateViewV1" Title="Aurora - Template" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <h3><%= profileTemplateName %> <%= TemplateIdLink %> <%= SmartTemplateNameLink %></h3>
    <table>
        <tr><td>File read conditions</td><td><%= fileReadProfileID %></td><td><%= fileReadProfileName %></td></tr>
        <tr><td>Default conditions</td><td><%= defaultCondProfileID %></td><td><%= defaultCondProfileName %></td></tr>
        <tr><td>Audio layout and reporting</td><td><%= audioReportProfileID %></td><td><%= audioReportProfileName %></td></tr>
        <tr><td>QC tests</td><td><%= qcTestsProfileID %></td><td><%= qcTestsProfileName %></td></tr>
    </table>
    <div id="templateData"><%= templateData %></div>
</asp:Content>
