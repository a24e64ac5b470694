<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_JobReport" %>
<asp:UpdatePanel ID="UpdatePanelReport" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <div id="divBriefReport" runat="server" visible="false">
            Job <asp:Label ID="lblJobID" runat="server" />
            <asp:Label ID="lblContainer" runat="server" />
            <asp:Label ID="lblPath" runat="server" />
            <asp:Label ID="lblTemplate" runat="server" />
        </div>
        <asp:Panel ID="pnlCompleteReport" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
