<%@ Control Language="C#" AutoEventWireup="true" Inherits="DefaultConditionsEditor" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<script type="text/javascript">
    function OnDefaultConDropDownChange(ddl) { location.search = '?ProfileId=' + ddl.value; return false; }
</script>
<asp:DropDownList ID="ddlDefault" runat="server" />
<uc:ServerFileSelector ID="templateTestsPassedMoveLocation" runat="server" />
<uc:ServerFileSelector ID="templateTestsFailedMoveLocation" runat="server" />
