<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="AuroraVerifier" Title="Aurora - Dashboard" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:HiddenField ID="hidSelectedJobID" runat="server" />
    <asp:HiddenField ID="hfSearchEnabled" runat="server" OnValueChanged="SearchEnabledHiddenField_ValueChanged" />
    <asp:Label ID="lblVerificationUnits" runat="server" />
    <div id="Div1" runat="server" class="search">
        <button id="btnPrevious" runat="server" type="button">Previous</button>
        <button id="btnNext" runat="server" type="button">Next</button>
        <asp:Label ID="lblSearchStatus" runat="server" />
    </div>

    <div id="Div2" runat="server">
        <h3>In Process</h3>
        <asp:UpdatePanel ID="updInProc" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptInProc" runat="server" OnItemCommand="rptJobInProc_ItemCommand" OnItemDataBound="rptJobInProc_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <%# Eval("JobId") %> <%# Eval("ContainerName") %> <%# Eval("TemplateName") %> <%# Eval("Progress") %> <%# Eval("UserName") %>
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>

    <div id="Div9" runat="server">
        <h3>In Queue <asp:Label ID="inQCount" runat="server" /></h3>
        <asp:Image ID="Image2" runat="server" ImageUrl="images/info.png" AlternateText="" />
        <asp:LinkButton ID="btnPauseAll" runat="server" Text="Pause All" OnClick="OnPauseAll" />
        <asp:LinkButton ID="btnUnpauseAll" runat="server" Text="Unpause All" OnClick="OnUnpauseAll" />
        <asp:LinkButton ID="btnCancelAll" runat="server" Text="Cancel All" OnClick="OnCancelAll" />
        <asp:UpdatePanel ID="updInQ" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptInQ" runat="server" OnItemCommand="rptJobInQ_ItemCommand" OnItemDataBound="rptJobInQ_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <%# Eval("JobId") %> <%# Eval("ContainerName") %> <%# Eval("TemplateName") %> <%# Eval("UserName") %>
                            <asp:ImageButton ID="imgbtnHold" runat="server" ImageUrl="images/hold.png" AlternateText="Hold" CommandName="UpdateStatus" CommandArgument='<%# Eval("JobId") + ",1" %>' />
                            <asp:ImageButton ID="imgbtnUnHold" runat="server" ImageUrl="images/unhold.png" AlternateText="Release" CommandName="UpdateStatus" CommandArgument='<%# Eval("JobId") + ",0" %>' />
                            <asp:LinkButton runat="server" Text="Up" CommandName="MoveUp" CommandArgument='<%# Eval("JobId") %>' />
                            <asp:LinkButton runat="server" Text="Down" CommandName="MoveDown" CommandArgument='<%# Eval("JobId") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>

    <div id="Div5" runat="server">
        <h3 id="compJobsTitle" runat="server"><a href="OlderJobs.aspx?StatusId=<%= CompJobStatusID %>">Completed Jobs</a></h3>
        <asp:UpdatePanel ID="updatePanelCompJobs" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptCompJobs" runat="server" OnItemCommand="rptCompJobs_ItemCommand" OnItemDataBound="rptCompJobs_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'><%# Eval("JobId") %> <%# Eval("ContainerName") %></a>
                            <%# Eval("TemplateName") %> <%# Eval("Errors") %> <%# Eval("Warnings") %> <%# Eval("EndTime") %>
                            <asp:Label ID="comprole" runat="server" Text='<%# Eval("JobCode") %>' />
                            <asp:HyperLink ID="ImgCompare" runat="server" ImageUrl="images/compare.png" Text="Compare" NavigateUrl="CompareResults.aspx" Visible="<%# ResultComparisonEnabled %>" />
                            <asp:HyperLink ID="rerun" runat="server" ImageUrl="images/rerun.png" Text="Re-verify" NavigateUrl='<%# "AddJob.aspx?reProcess=yes&jobId=" + Eval("JobId") %>' />
                            <asp:ImageButton ID="imgbtnCompDelete" runat="server" ImageUrl="images/delete.png" AlternateText="Remove" />
                            <asp:HyperLink ID="playin" runat="server" ImageUrl="images/play.png" Text="Play" />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>

        <h3 id="jobsAbortTemplTitle" runat="server"><a href="OlderJobs.aspx?StatusId=<%= JobsAbortTemplStatusID %>">Aborted, Template</a></h3>
        <asp:UpdatePanel ID="updatePanelJobsAbortTempl" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptJobsAbortTempl" runat="server" OnItemCommand="rptJobsAbortTempl_ItemCommand" OnItemDataBound="rptJobsAbortTempl_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'><%# Eval("JobId") %> <%# Eval("ContainerName") %></a> <%# Eval("TemplateName") %>
                            <asp:Label ID="comprole" runat="server" Text='<%# Eval("JobCode") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>

        <h3 id="jobsAbortUserTitle" runat="server"><a href="OlderJobs.aspx?StatusId=<%= JobsAbortUserStatusID %>">Aborted, User</a></h3>
        <asp:UpdatePanel ID="updatePanelJobsAbortUser" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptJobsAbortUser" runat="server" OnItemCommand="rptJobsAbortUser_ItemCommand" OnItemDataBound="rptJobsAbortUser_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'><%# Eval("JobId") %> <%# Eval("ContainerName") %></a> <%# Eval("TemplateName") %>
                            <asp:Label ID="comprole" runat="server" Text='<%# Eval("JobCode") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>

        <h3 id="jobsAbortAppTitle" runat="server"><a href="OlderJobs.aspx?StatusId=<%= JobsAbortAppStatusID %>">Aborted, Application</a></h3>
        <asp:UpdatePanel ID="updatePanelJobsAbortApp" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Repeater ID="rptJobsAbortApp" runat="server" OnItemCommand="rptJobsAbortApp_ItemCommand" OnItemDataBound="rptJobsAbortApp_ItemDataBound">
                    <ItemTemplate>
                        <div class="job">
                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'><%# Eval("JobId") %> <%# Eval("ContainerName") %></a> <%# Eval("TemplateName") %>
                            <asp:Label ID="comprole" runat="server" Text='<%# Eval("JobCode") %>' />
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
            </ContentTemplate>
        </asp:UpdatePanel>
        <a id="linkMore" runat="server" href="OlderJobs.aspx">More...</a>
    </div>
</asp:Content>
