<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TemplateEditorVFive" Title="Aurora - Template Editor" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        function loadAutoUserTemplate(id) { PageMethods.LoadTemplate(id); }
        function OnTemplateDropDownSelectedIndexChange(ddl) { PageMethods.LoadTemplate(parseInt(ddl.value, 10)); return false; }
    </script>
    <uc:Navigation ID="Navigation1" runat="server" />
    <input id="ddlTemplateHybrid" runat="server" type="text" />
    <asp:DropDownList ID="ddlTemplate" runat="server" />
    <asp:DropDownList ID="ddlProfileFileReadConditions" runat="server" />
    <asp:DropDownList ID="ddlProfileDefaultConditions" runat="server" />
    <asp:DropDownList ID="ddlProfileAudioLayoutReporting" runat="server" />
    <asp:DropDownList ID="ddlProfileQcTests" runat="server" />
    <uc:ServerFileSelector ID="fileSelector" runat="server" Visible="false" />
    <uc:FileSelector ID="cfileSelector" runat="server" Visible="false" />
</asp:Content>
