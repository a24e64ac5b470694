<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="CompareResults" Title="Aurora - Compare Results" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:UpdatePanel ID="CompJobUpd" runat="server">
        <ContentTemplate>
            <input id="jobstatus" runat="server" type="hidden" />
            <h3>Reference job</h3>
            <input id="RefIdCombo" runat="server" type="text" />
            <input id="RefFileName" runat="server" type="text" />
            <asp:Label ID="RefFilePath" runat="server" />
            <h3>Downstream job</h3>
            <input id="DwnIdCombo" runat="server" type="text" />
            <input id="DwnFileName" runat="server" type="text" />
            <asp:Label ID="DwnFilePath" runat="server" />
            <p>
                <asp:LinkButton ID="Start" runat="server" Text="Start" OnClick="StartJobClick" />
                <asp:LinkButton ID="StartAndNew" runat="server" Text="Start and New" OnClick="StartJobClickAndEmpty" />
            </p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
