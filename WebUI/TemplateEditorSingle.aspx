<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TemplateEditorSingle" Title="Aurora - Template Editor" %>
<%@ Register Src="~/AudioLayoutEditor.ascx" TagName="AudioLayoutEditor" TagPrefix="uc" %>
<%@ Register Src="~/DefaultConditionsEditor.ascx" TagName="DefaultConditionsEditor" TagPrefix="uc" %>
<%@ Register Src="~/FileReadConditions.ascx" TagName="FileReadConditions" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        function loadAutoUserTemplate(id) { PageMethods.LoadTemplate(id); }
        function OnTemplateDropDownSelectedIndexChange(ddl) { PageMethods.LoadTemplate(parseInt(ddl.value, 10)); return false; }
    </script>
    <asp:HiddenField ID="hfClientSideIsPostBack" runat="server" />
    <asp:DropDownList ID="ddlTemplate" runat="server" />
    <uc:FileReadConditions ID="fileReadEditor" runat="server" />
    <uc:DefaultConditionsEditor ID="defaultConEditor" runat="server" />
    <uc:AudioLayoutEditor ID="audioEditor" runat="server" />
    <uc:ServerFileSelector ID="fileSelector" runat="server" Visible="false" />
    <uc:FileSelector ID="cfileSelector" runat="server" Visible="false" />
</asp:Content>
