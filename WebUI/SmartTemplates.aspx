<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="SmartTemplates" Title="Aurora - Smart Templates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="upMain" runat="server">
        <ContentTemplate>
            <div id="confMsg"><asp:Label ID="lblMsg" runat="server" Visible="false" /></div>
            <asp:Label ID="lblLoad" runat="server" Text="Load" Visible="false" />
            <asp:DropDownList ID="ddlSmartTemplateList" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlSmartTemplateList_SelectedIndexChanged" />
            <asp:Button ID="btnCreateNew" runat="server" Text="New" OnClick="btnCreateNew_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
            <table>
                <asp:PlaceHolder ID="phRow" runat="server" />
            </table>
            <asp:Panel ID="panleNewTest" runat="server" Visible="false" />
            <asp:PlaceHolder ID="phValidation" runat="server" />
            <asp:Panel ID="pnlSaveBox" runat="server" Visible="false">
                <asp:TextBox ID="txtSmartTemplateName" runat="server" />
            </asp:Panel>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnSaveAs" runat="server" Text="Save As" OnClick="btnSaveAs_Click" />
            <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
