<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TemplateCompatibiltyCheck" Title="Aurora - Template Compatibility Check" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:Button ID="btnCheck" runat="server" Text="Check" OnClick="btnCheck_Click" />
    <asp:GridView ID="gvTemplates" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnRowDataBound="OnRowDataBound">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="Template" />
            <asp:BoundField DataField="Valid" HeaderText="Valid" />
            <asp:BoundField DataField="FixString" HeaderText="" HtmlEncode="false" />
            <asp:TemplateField HeaderText="Branches">
                <ItemTemplate>
                    <asp:GridView ID="gvProfiles" runat="server" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="Type" HeaderText="Branch" />
                            <asp:BoundField DataField="Name" HeaderText="Name" />
                            <asp:BoundField DataField="Valid" HeaderText="Valid" />
                            <asp:BoundField DataField="FixString" HeaderText="" HtmlEncode="false" />
                        </Columns>
                    </asp:GridView>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
