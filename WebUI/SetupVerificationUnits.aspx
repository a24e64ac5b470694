<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SetupVerificationUnits" Title="Aurora - Verification Units" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <h2>Verification Units</h2>
    <asp:Label ID="lblMsg" runat="server" />
    <asp:GridView ID="grdVerificationUnit" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" ShowFooter="true" AllowPaging="true"
        OnRowDataBound="grdVerificationUnit_RowDataBound" OnRowEditing="grdVerificationUnit_RowEditing"
        OnRowCancelingEdit="grdVerificationUnit_RowCancelingEdit" OnRowUpdating="grdVerificationUnit_RowUpdating"
        OnRowDeleting="grdVerificationUnit_RowDeleting" OnPageIndexChanging="grdVerificationUnit_PageIndexChanging">
        <Columns>
            <asp:TemplateField HeaderText="Protocol">
                <ItemTemplate><asp:Label ID="lblProtocol" runat="server" Text='<%# Eval("ProtocolName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblProtocol" runat="server" Text='<%# Eval("ProtocolName") %>' /></EditItemTemplate>
                <FooterTemplate><asp:Label ID="lblProtocol" runat="server" Text="tcp" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Host">
                <ItemTemplate><%# Eval("HostName") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtServer" runat="server" Text='<%# Eval("HostName") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtServer" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Port">
                <ItemTemplate><%# Eval("PortNumber") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtPortNumber" runat="server" Text='<%# Eval("PortNumber") %>' /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtPortNumber" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Service">
                <ItemTemplate><asp:Label ID="lblServiceName" runat="server" Text='<%# Eval("ServiceName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblServiceName" runat="server" Text='<%# Eval("ServiceName") %>' /></EditItemTemplate>
                <FooterTemplate><asp:Label ID="lblServiceName" runat="server" Text="AuroraVerifier" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Active">
                <ItemTemplate><asp:CheckBox ID="Ischeck" runat="server" Enabled="false" Checked='<%# Eval("IsActive") %>' /></ItemTemplate>
                <EditItemTemplate><asp:CheckBox ID="Ischeck" runat="server" Checked='<%# Eval("IsActive") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" />
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="lnkDelete" runat="server" Text="Delete" CommandName="Delete" /></ItemTemplate>
                <FooterTemplate><asp:ImageButton ID="btnAdd" runat="server" ImageUrl="images/add.png" AlternateText="Add" OnClick="btnAdd_Click" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField><ItemTemplate></ItemTemplate></asp:TemplateField>
        </Columns>
        <EmptyDataTemplate>
            <asp:Label ID="lblEmptyProtocolName" runat="server" Text="tcp" />
            <asp:TextBox ID="txtEmptyHostName" runat="server" />
            <asp:TextBox ID="txtEmptyPortNumber" runat="server" />
            <asp:Label ID="lblEmptyServiceName" runat="server" Text="AuroraVerifier" />
            <asp:ImageButton ID="btnAddInner" runat="server" ImageUrl="images/add.png" AlternateText="Add" OnClick="btnAddInner_Click" />
        </EmptyDataTemplate>
    </asp:GridView>
</asp:Content>
