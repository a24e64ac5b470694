<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="GenerateOutputTemplate" Title="Aurora - Generate Output Template" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <h3>Generate Output Template</h3>
    <uc:ServerFileSelector ID="fileSelector" runat="server" Visible="false" />
    <uc:FileSelector ID="cfileSelector" runat="server" Visible="false" />
</asp:Content>
