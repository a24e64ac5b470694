<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_FileSelector" %>
<asp:TextBox ID="tbPath" runat="server" />
<asp:RequiredFieldValidator ID="PathRequiredFieldValidator" runat="server" ControlToValidate="tbPath" Enabled="false" ErrorMessage="Please select a path." />
