<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="AllCompletedJobs" Title="Aurora - Completed Jobs" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:UpdatePanel ID="up" runat="server">
        <ContentTemplate>
            <h3>Completed Jobs</h3>
            Results per page
            <asp:DropDownList ID="ddlResultPerPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlResultPerPage_SelectedIndexChanged">
                <asp:ListItem Value="20" />
                <asp:ListItem Value="50" />
                <asp:ListItem Value="100" />
            </asp:DropDownList>
            <asp:GridView ID="gvCompleteReport" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvCompleteReport_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="JobId" HeaderText="Job" />
                    <asp:BoundField DataField="ContainerName" HeaderText="File" />
                    <asp:BoundField DataField="TemplateName" HeaderText="Template" />
                    <asp:TemplateField HeaderText="Status">
                        <ItemTemplate>
                            <asp:HiddenField ID="hfStatusId" runat="server" Value='<%# Eval("JobStatusId") %>' />
                            <asp:Label ID="lblStatus" runat="server" Text='<%# Eval("JobStatusId") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'>Report</a>
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:ImageButton ID="imgBtnFirst" runat="server" AlternateText="First" OnClick="imgBtnFirst_Click" />
            <asp:ImageButton ID="imgBtnFirstHide" runat="server" AlternateText="First" />
            <asp:ImageButton ID="imgBtnPrev" runat="server" AlternateText="Previous" OnClick="imgBtnPrev_Click" />
            <asp:ImageButton ID="imgBtnPrevhide" runat="server" AlternateText="Previous" />
            <asp:Label ID="lblPageNo" runat="server" />
            <asp:ImageButton ID="imgBtnNext" runat="server" AlternateText="Next" OnClick="imgBtnNext_Click" />
            <asp:ImageButton ID="imgBtnNexthide" runat="server" AlternateText="Next" />
            <asp:ImageButton ID="imgBtnLast" runat="server" AlternateText="Last" OnClick="imgBtnLast_Click" />
            <asp:ImageButton ID="imgBtnLasthide" runat="server" AlternateText="Last" />
            <asp:UpdateProgress ID="progress2" runat="server" AssociatedUpdatePanelID="up">
                <ProgressTemplate>Loading...</ProgressTemplate>
            </asp:UpdateProgress>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
