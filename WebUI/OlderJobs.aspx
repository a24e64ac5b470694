<%@ Page Language="C#" AutoEventWireup="true" Inherits="OlderJobs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Older Jobs</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lblMessage" runat="server" /></h3>
        <asp:GridView ID="grdOlderJobs" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="grdOlderJobs_Sorting" OnRowDataBound="grdOlderJobs_RowDataBound" OnRowCommand="grdOlderJobs_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <span id="notincomp" runat="server"></span>
                        <span id="comprole" runat="server">Comparison</span>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="JobId" HeaderText="Job" SortExpression="JobId" />
                <asp:BoundField DataField="JobCode" HeaderText="Code" SortExpression="JobCode" />
                <asp:BoundField DataField="ContainerName" HeaderText="File" SortExpression="ContainerName" />
                <asp:BoundField DataField="TemplateName" HeaderText="Template" SortExpression="TemplateName" />
                <asp:BoundField DataField="ProcessStart" HeaderText="Started" SortExpression="ProcessStart" />
                <asp:BoundField DataField="ProcessEnd" HeaderText="Ended" SortExpression="ProcessEnd" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <a href='ViewCompleteReport.aspx?jobId=<%# Eval("JobId") %>'>Report</a>
                        <img id="ImgCompare" runat="server" src="images/compare.png" alt="Compare" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:ImageButton ID="btnRemove" runat="server" ImageUrl="images/delete.png" AlternateText="Remove" CommandName="RemoveCompletedJob" CommandArgument='<%# Eval("JobId") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="lbPrev" runat="server" Text="Previous" OnClick="lbPrev_Click" />
        <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
    </form>
</body>
</html>
