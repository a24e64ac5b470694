<%@ Control Language="C#" AutoEventWireup="true" Inherits="FileReadConditionsEditor" %>
<script type="text/javascript">
    function OnFileReadDropDownChange(ddl) { location.search = '?ProfileId=' + ddl.value; return false; }
</script>
<asp:DropDownList ID="ddlFileRead" runat="server" />
