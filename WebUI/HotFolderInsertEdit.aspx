<%@ Page Language="C#" AutoEventWireup="true" Inherits="HotFolderInsertEdit" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Aurora - Hot Folder</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <asp:HiddenField ID="hfMode" runat="server" />
        <asp:HiddenField ID="hfUseTemplateLocation" runat="server" />
        <asp:HiddenField ID="hfFileSelectorType" runat="server" />
        <asp:HiddenField ID="hfForeignKeyAppliedField" runat="server" />
        <h3><asp:Label ID="lblHotFolderTitle" runat="server" /></h3>
        <p>
            Hot folder
            <uc:ServerFileSelector ID="fileSelectorHotFolder" runat="server" FolderOnly="true" />
            <uc:FileSelector ID="c_fileSelectorHotFolder" runat="server" FolderOnly="true" />
            <asp:RequiredFieldValidator ID="reqtxtEmptyHostName" runat="server" ControlToValidate="fileSelectorHotFolder" ErrorMessage="Please select the hot folder." />
            <asp:CheckBox ID="SubfoldersEditCheck" runat="server" Text="Subfolders" />
        </p>
        <p>
            Include filter <asp:TextBox ID="IncludeFiltersText" runat="server" />
            Exclude filter <asp:TextBox ID="ExcludeFiltersText" runat="server" />
        </p>
        <p>
            Template
            <asp:DropDownList ID="ddlTemplate" runat="server" />
            <asp:RequiredFieldValidator ID="reqtxtEmptyTemplate" runat="server" ControlToValidate="ddlTemplate" ErrorMessage="Please select a template." />
        </p>
        <p>
            <asp:CheckBox ID="LeaveFilesInPlace" runat="server" Text="Leave files in place" />
            <input id="chkTemplateMoveOverride" runat="server" type="checkbox" /> Use the template's move locations
        </p>
        <p>
            Success folder
            <uc:ServerFileSelector ID="fileSelectorSuccessFolder" runat="server" FolderOnly="true" />
            <uc:FileSelector ID="c_fileSelectorSuccessFolder" runat="server" FolderOnly="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="fileSelectorSuccessFolder" ErrorMessage="Please select the success folder." />
        </p>
        <p>
            Error folder
            <uc:ServerFileSelector ID="fileSelectorErrorFolder" runat="server" FolderOnly="true" />
            <uc:FileSelector ID="c_fileSelectorErrorFolder" runat="server" FolderOnly="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="fileSelectorErrorFolder" ErrorMessage="Please select the error folder." />
        </p>
        <p>
            <asp:CheckBox ID="cbMoveReportFiles" runat="server" Text="Move report files" />
        </p>
        <table id="moveReportFilesTable" runat="server">
            <tr>
                <td><asp:RadioButton ID="rbMoveAllReportFiles" runat="server" GroupName="MoveReportFiles" Text="All report files" /></td>
                <td><asp:RadioButton ID="rbMovePDFReportFilesOnly" runat="server" GroupName="MoveReportFiles" Text="PDF report files only" /></td>
            </tr>
        </table>
        <p>
            <asp:CheckBox ID="cbMoveSidecarFiles" runat="server" Text="Move sidecar files" />
        </p>
        <p>
            Sort
            <asp:DropDownList ID="ddlSort" runat="server" />
            <asp:RequiredFieldValidator ID="reqSortServer" runat="server" ControlToValidate="ddlSort" ErrorMessage="Please select the sort order." />
            Priority
            <asp:DropDownList ID="ddlPriority" runat="server" />
            <asp:RequiredFieldValidator ID="reqPriorityServer" runat="server" ControlToValidate="ddlPriority" ErrorMessage="Please select the priority." />
        </p>
    </form>
</body>
</html>
