<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_ServerFileSelector" %>
<asp:TextBox ID="textBox" runat="server" />
<input id="selectButton" runat="server" type="button" value="Browse" />
<asp:RequiredFieldValidator ID="PathRequiredFieldValidator" runat="server" ControlToValidate="textBox" Enabled="false" ErrorMessage="Please select a path." />
