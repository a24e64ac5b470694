<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="AddJob" Title="Aurora - Add Job" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:UpdatePanel ID="updMessage" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="upSelect" runat="server">
        <ContentTemplate>
            <h3>Template</h3>
            <asp:DropDownList ID="ddlSelect" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSelect_SelectedIndexChanged" />
            <asp:ImageButton ID="btnEdit" runat="server" ImageUrl="images/info.png" AlternateText="Edit" OnClick="btnEdit_Click" />
            <div id="TemplateContent" runat="server"></div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <h3>File</h3>
    <uc:ServerFileSelector ID="fileSelector" runat="server" Visible="false" />
    <uc:FileSelector ID="cfileSelector" runat="server" Visible="false" />
    <input id="combobox" runat="server" type="text" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:LinkButton ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
            <asp:Label ID="lblSelectedFile" runat="server" Text="Selected file:" Visible="false" />
            <asp:Label ID="txtFilePath" runat="server" />
            <asp:Label ID="lblFileMessage" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="updGrid" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="pnlStep3" runat="server" Visible="false">
                <asp:HiddenField ID="IsTruncatedHiddenField" runat="server" />
                <asp:HiddenField ID="Is4KVideoInFile" runat="server" />
                <asp:GridView ID="grdStreams" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:CheckBox ID="chkStream" runat="server" Checked='<%# Eval("StreamSelected") %>' />
                                <asp:Label ID="lblStream" runat="server" Text='<%# Eval("Stream") %>' />
                                <asp:Label ID="lblCodec" runat="server" Text='<%# Eval("Codec") %>' />
                                <asp:Label ID="lblStreamPID" runat="server" Text='<%# Eval("StreamPID") %>' />
                                <asp:Label ID="lblStreamType" runat="server" Text='<%# Eval("StreamType") %>' />
                                <%# Eval("Runtime") %>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:LinkButton ID="btnAdd" runat="server" Text="Add Job" OnClick="btnAdd_Click" />
                <asp:LinkButton ID="btnAddSelected" runat="server" Text="Add Job and Select Another" OnClick="btnAddSelected_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
