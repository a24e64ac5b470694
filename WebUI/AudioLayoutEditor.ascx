<%@ Control Language="C#" AutoEventWireup="true" Inherits="AudioLayoutEditor" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<script type="text/javascript">
    function OnAudioLayoutDropDownChange(ddl) { location.search = '?ProfileId=' + ddl.value; return false; }
</script>
<asp:DropDownList ID="ddlAudioLayout" runat="server" />
<h3 id="TemplateNameHeader" runat="server">Audio layout: <span id="divAudioLayoutNameLarge" runat="server"></span></h3>
<asp:DropDownList ID="templateDefaults_ddlAvgLoundnessDefaults" runat="server">
    <asp:ListItem Value="0" Text="0" />
    <asp:ListItem Value="1" Text="1" />
    <asp:ListItem Value="2" Text="2" />
</asp:DropDownList>
<asp:RadioButton ID="FileInReportFolder" runat="server" GroupName="FilesLocation" Text="Report folder" />
<asp:RadioButton ID="FileInOrgLoc" runat="server" GroupName="FilesLocation" Text="Original location" />
<asp:RadioButton ID="FileInUserLoc" runat="server" GroupName="FilesLocation" Text="User defined location" />
<uc:ServerFileSelector ID="userDefinedLocation" runat="server" />
<asp:RadioButton ID="ASMMisMatchContinueProcess" runat="server" GroupName="ASMMisMatch" Text="Continue" />
<asp:RadioButton ID="ASMMisMatchRaiseAndContinue" runat="server" GroupName="ASMMisMatch" Text="Raise and continue" />
<asp:RadioButton ID="ASMMisMatchRaiseAndStop" runat="server" GroupName="ASMMisMatch" Text="Raise and stop" />
<asp:CheckBox ID="cbUseMetadataForChannelOrder" runat="server" Text="Use metadata for channel order" />
<asp:ListBox ID="listboxChannelOrder" runat="server" />
<asp:UpdatePanel ID="audioMapUpdatePanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <asp:Button ID="audioMapRefreshBtn" runat="server" Text="Refresh" OnClick="btnAudioMapRefresh_Click" />
        <asp:Button ID="audioMapCleanBtn" runat="server" Text="Clean" OnClick="btnAudioMapClean_Click" />
        <asp:TextBox ID="channelcountinput" runat="server" />
        <asp:CustomValidator ID="channelCountValidator" runat="server" ControlToValidate="channelcountinput" ValidateEmptyText="true" OnServerValidate="ChannelCount_Validate" />
        <asp:Button ID="addchannelbutton" runat="server" Text="Add" OnClick="btnAddChannel_Click" />
        <table>
            <tr id="trEmptyDataMessage" runat="server"><td>No channel map.</td></tr>
        </table>
        <asp:Repeater ID="audioMapRepeat" runat="server" OnItemCommand="audioMapRepeat_ItemCommand" OnItemDataBound="audioMapRepeat_ItemDataBound">
            <ItemTemplate>
                <div class="channelmap">
                    <%# Eval("ChannelCount") %>
                    <asp:LinkButton runat="server" Text="Delete" CommandName="DeleteChannelMap" CommandArgument='<%# Eval("ChannelMapNo") %>' />
                    <asp:DropDownList ID="itemServicesDropDown" runat="server" />
                    <asp:LinkButton runat="server" Text="Add service" CommandName="AddService" CommandArgument='<%# Eval("ChannelMapNo") %>' />
                    <asp:Repeater ID="servicesLabelRepeat" runat="server">
                        <ItemTemplate><%# Eval("ServiceName") %></ItemTemplate>
                    </asp:Repeater>
                    <asp:Repeater ID="servicesRepeat" runat="server" OnItemCommand="servicesRepeat_ItemCommand" OnItemDataBound="servicesRepeat_ItemDataBound">
                        <ItemTemplate>
                            <asp:LinkButton runat="server" Text="Delete service" CommandName="DeleteService" CommandArgument='<%# Eval("ChannelMapNoForeignKey") + "|" + Eval("ServiceNo") %>' />
                        </ItemTemplate>
                    </asp:Repeater>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="errorPanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <asp:PlaceHolder ID="validationErrorList" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
