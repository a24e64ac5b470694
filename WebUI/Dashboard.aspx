<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="AuroraDashboard" Title="Aurora - Dashboard" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" OnTimerTick="Timer1_Tick" />
    <asp:HiddenField ID="hidSelectedJobID" runat="server" />
    <asp:Label ID="lblVerificationUnits" runat="server" />

    <div id="Div2" runat="server">
        <h3>In Process <asp:Label ID="inprocCount" runat="server" /></h3>
        <asp:UpdatePanel ID="updInProc" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptInProc" runat="server" OnItemCommand="rptJobInProc_ItemCommand" OnItemDataBound="rptJobInQ_ItemDataBound">
                    <ItemTemplate>
                        <div id="div5" runat="server" class="job">
                            <%# Eval("JobId") %> <%# Eval("ContainerName") %> <%# Eval("TemplateName") %> <%# Eval("Progress") %> <%# Eval("UserName") %>
                            <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="images/delete.png" AlternateText="Cancel" CommandName="RemoveRunningJob" CommandArgument='<%# Eval("JobId") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>

    <div id="Div9" runat="server">
        <h3>In Queue <asp:Label ID="inQCount" runat="server" /></h3>
        <asp:LinkButton ID="btnPauseAll" runat="server" Text="Pause All" OnClick="OnPauseAll" />
        <asp:LinkButton ID="btnUnpauseAll" runat="server" Text="Unpause All" OnClick="OnUnpauseAll" />
        <asp:LinkButton ID="btnCancelAll" runat="server" Text="Cancel All" OnClick="OnCancelAll" />
        <asp:UpdatePanel ID="updInQ" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptInQ" runat="server" OnItemCommand="rptJobInQ_ItemCommand" OnItemDataBound="rptJobInQ_ItemDataBound">
                    <ItemTemplate>
                        <div id="div12" runat="server" class="job">
                            <%# Eval("JobId") %> <%# Eval("ContainerName") %> <%# Eval("TemplateName") %> <%# Eval("UserName") %>
                            <asp:ImageButton ID="imgbtnHold" runat="server" Visible="false" ImageUrl="images/hold.png" AlternateText="Hold" CommandName="UpdateStatus" CommandArgument='<%# Eval("JobId") + ",1" %>' />
                            <asp:ImageButton ID="imgbtnUnHold" runat="server" Visible="false" ImageUrl="images/unhold.png" AlternateText="Release" CommandName="UpdateStatus" CommandArgument='<%# Eval("JobId") + ",0" %>' />
                            <asp:LinkButton runat="server" Text="Up" CommandName="MoveUp" CommandArgument='<%# Eval("JobId") %>' />
                            <asp:LinkButton runat="server" Text="Down" CommandName="MoveDown" CommandArgument='<%# Eval("JobId") %>' />
                            <asp:LinkButton runat="server" Text="Delete" CommandName="DeleteJob" CommandArgument='<%# Eval("JobId") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>

    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Repeater ID="parentRepeater" runat="server" OnItemCreated="parentRepeater_ItemCreated" OnItemDataBound="parentRepeater_ItemDataBound">
                <ItemTemplate>
                    <h3>
                        <asp:Image ID="imgCollapsible" runat="server" ImageUrl="images/collapse.gif" AlternateText="Hide"
                            onclick='<%# "__doPostBack(\"" + UpdatePanel1.ClientID + "\", \"" + Container.ItemIndex + "|false\")" %>' />
                        <%# Eval("Title") %> <asp:Label ID="OtherCount" runat="server" />
                        <asp:Label ID="lblStatusID" runat="server" Visible="false" Text='<%# Eval("StatusID") %>' />
                    </h3>
                    <div id="child" runat="server">
                        <asp:UpdatePanel ID="upChildRepeater" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <asp:Repeater ID="rptJob" runat="server" OnItemCommand="rptJobInComp_ItemCommand" OnItemDataBound="rptJobInQ_ItemDataBound">
                                    <ItemTemplate>
                                        <div id="divChildJob" runat="server" class="job">
                                            <asp:Label ID="lblJobStatusId" runat="server" Visible="false" Text='<%# Eval("JobStatusId") %>' />
                                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'><%# Eval("JobId") %> <%# Eval("ContainerName") %></a>
                                            <%# Eval("TemplateName") %> <%# Eval("Errors") %> <%# Eval("Warnings") %> <%# Eval("EndTime") %>
                                            <asp:Label ID="comprole" runat="server" Text='<%# Eval("JobCode") %>' />
                                            <asp:HyperLink ID="ImgCompare" runat="server" ImageUrl="images/compare.png" Text="Compare" NavigateUrl="CompareResults.aspx" Visible="<%# ResultComparisonEnabled %>" />
                                            <asp:HyperLink ID="rerun" runat="server" ImageUrl="images/rerun.png" Text="Re-verify" NavigateUrl='<%# "AddJob.aspx?reProcess=yes&jobId=" + Eval("JobId") %>' />
                                            <asp:ImageButton ID="imgbtnCompDelete" runat="server" ImageUrl="images/delete.png" AlternateText="Remove" CommandName="RemoveCompletedJob" CommandArgument='<%# Eval("JobId") %>' />
                                            <asp:HyperLink ID="playin" runat="server" ImageUrl="images/play.png" Text="Play" />
                                        </div>
                                    </ItemTemplate>
                                </asp:Repeater>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
        </ContentTemplate>
    </asp:UpdatePanel>
    <a id="linkMore" runat="server" href="OlderJobs.aspx">More...</a>
</asp:Content>
