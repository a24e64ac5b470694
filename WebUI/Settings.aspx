<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="Settings" Title="Aurora - Settings" %>
<%@ Register Src="~/UserControl/Navigation.ascx" TagName="Navigation" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/ServerFileSelector.ascx" TagName="ServerFileSelector" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/FileSelector.ascx" TagName="FileSelector" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        function ConfirmMultiTenant() {
            return confirm('Change the multi-tenant mode?');
        }
        function CopyLdapAttribute(list, box) {
            document.getElementById(box).value = document.getElementById(list).value;
        }
        function DisplayLdapFirstName() {
            CopyLdapAttribute('<%= ddlLdapMapFirstName.ClientID %>', '<%= txtLdapMapFirstName.ClientID %>');
        }
        function DisplayLdapLastName() {
            CopyLdapAttribute('<%= ddlLdapMapLastName.ClientID %>', '<%= txtLdapMapLastName.ClientID %>');
        }
        function DisplayLdapEmail() {
            CopyLdapAttribute('<%= ddlLdapMapEmail.ClientID %>', '<%= txtLdapMapEmail.ClientID %>');
        }
        function DisplayLdapUserName() {
            CopyLdapAttribute('<%= ddlLdapMapName.ClientID %>', '<%= txtLdapMapName.ClientID %>');
        }
        function ForceStereoPairClick(box) {
            PageMethods.ChangeForceStereoPair(box.checked);
        }
        function ServiceItemClick(tracks, item) {
            PageMethods.SelectItem(tracks, item);
        }
        function ServiceSelectionClick(tracks, item, idx, box) {
            PageMethods.ChangeServiceSelection(tracks, item, idx, box.checked);
        }
    </script>
    <uc:Navigation ID="Navigation1" runat="server" />
    <asp:RadioButtonList ID="rblLocationSelection" runat="server" />
    <asp:ValidationSummary ID="Validationsummary1" runat="server" ValidationGroup="VU" />
    <asp:ValidationSummary ID="Validationsummary2" runat="server" ValidationGroup="VUFooter" />
    <asp:ValidationSummary ID="Validationsummary3" runat="server" ValidationGroup="VUEmpty" />

    <h3>Verification Units</h3>
    <asp:Label ID="lblVerificationMsg" runat="server" />
    <asp:UpdatePanel ID="VerificationUnitPanel" runat="server">
        <ContentTemplate>
            <asp:GridView ID="grdVerificationUnit" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" ShowFooter="true" AllowPaging="true"
                OnRowDataBound="grdVerificationUnit_RowDataBound" OnRowEditing="grdVerificationUnit_RowEditing" OnRowCommand="grdVerificationUnit_RowCommand"
                OnRowCancelingEdit="grdVerificationUnit_RowCancelingEdit" OnRowUpdating="grdVerificationUnit_RowUpdating"
                OnRowDeleting="grdVerificationUnit_RowDeleting" OnPageIndexChanging="grdVerificationUnit_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="Protocol">
                        <ItemTemplate><asp:Label ID="lblProtocol" runat="server" Text='<%# Eval("ProtocolName") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblProtocol" runat="server" Text='<%# Eval("ProtocolName") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:Label ID="lblProtocol" runat="server" Text="tcp" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Host">
                        <ItemTemplate><%# Eval("HostName") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtServer" runat="server" Text='<%# Eval("HostName") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtServer" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Port">
                        <ItemTemplate><%# Eval("PortNumber") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtPortNumber" runat="server" Text='<%# Eval("PortNumber") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtPortNumber" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Service">
                        <ItemTemplate><asp:Label ID="lblServiceName" runat="server" Text='<%# Eval("ServiceName") %>' /></ItemTemplate>
                        <EditItemTemplate><asp:Label ID="lblServiceName" runat="server" Text='<%# Eval("ServiceName") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:Label ID="lblServiceName" runat="server" Text="AuroraVerifier" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:HiddenField ID="hfVUId" runat="server" Value='<%# Eval("ID") %>' />
                            <asp:LinkButton ID="btnVUActivate" runat="server" Text="Activate" CommandName="ActivateVU" Visible='<%# !(bool)Eval("IsActive") %>' />
                            <asp:LinkButton ID="btnVUDeactivate" runat="server" Text="Deactivate" CommandName="DeactivateVU" Visible='<%# Eval("IsActive") %>' />
                            <asp:LinkButton ID="btnVUDelete" runat="server" Text="Delete" CommandName="Delete" />
                        </ItemTemplate>
                        <FooterTemplate><asp:LinkButton ID="btnVerificationAdd" runat="server" Text="Add" OnClick="btnVerificationAdd_Click" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField><ItemTemplate></ItemTemplate></asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    <asp:Label ID="lblEmptyProtocolName" runat="server" Text="tcp" />
                    <asp:TextBox ID="txtEmptyHostName" runat="server" />
                    <asp:TextBox ID="txtEmptyPortNumber" runat="server" />
                    <asp:Label ID="lblEmptyServiceName" runat="server" Text="AuroraVerifier" />
                    <asp:ImageButton ID="btnVerificationAddInner" runat="server" ImageUrl="images/add.png" AlternateText="Add" OnClick="btnVerificationAddInner_Click" />
                </EmptyDataTemplate>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>Licences</h3>
    <input type="hidden" id="floatingLicense" runat="server" />
    <asp:Label ID="floatingLicenseText" runat="server" />
    <asp:Label ID="floatingLicenseServer" runat="server" />
    <asp:GridView ID="gridVUList" runat="server" AutoGenerateColumns="false" OnRowCommand="gridVUList_RowCommand">
        <Columns>
            <asp:BoundField DataField="HostName" HeaderText="Host" />
            <asp:BoundField DataField="PortNumber" HeaderText="Port" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="lblLicenseErrorMessage" runat="server" />
    <asp:GridView ID="grdViewLicenses" runat="server" AutoGenerateColumns="false" OnRowCommand="GridViewLicenses_RowCommand">
        <Columns>
            <asp:BoundField DataField="HostName" HeaderText="Host" />
            <asp:BoundField DataField="PortNumber" HeaderText="Port" />
            <asp:BoundField DataField="LicenseStatus" HeaderText="Status" />
            <asp:TemplateField HeaderText="Licence">
                <ItemTemplate>
                    <asp:TextBox ID="txtLicense" runat="server" Text='<%# Eval("LicenseKey") %>' />
                    <asp:Button ID="btnActivate" runat="server" Text="Activate" CommandName="Activate" CommandArgument='<%# Container.DataItemIndex %>' />
                    <asp:Button ID="btnDeactivate" runat="server" Text="Deactivate" CommandName="Deactivate" CommandArgument='<%# Container.DataItemIndex %>' />
                    <asp:Button ID="btnOfflineRequest" runat="server" Text="Offline request" CommandName="OfflineRequest" CommandArgument='<%# Container.DataItemIndex %>' />
                    <asp:FileUpload ID="fileOfflineActivation" runat="server" />
                    <asp:Button ID="btnOfflineActivation" runat="server" Text="Offline activation" CommandName="OfflineActivation" CommandArgument='<%# Container.DataItemIndex %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <h3>Users</h3>
    <asp:ValidationSummary ID="Validationsummary4" runat="server" ValidationGroup="User" />
    <asp:ValidationSummary ID="Validationsummary5" runat="server" ValidationGroup="UserFooter" />
    <asp:ValidationSummary ID="Validationsummary6" runat="server" ValidationGroup="UserEmpty" />
    <asp:Label ID="lblUserMsg" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <table><tr id="showAllUsersRow" runat="server"><td>All users</td></tr></table>
            <asp:GridView ID="grdViewUser" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" ShowFooter="true" AllowPaging="true"
                OnRowCreated="grdViewUser_RowCreated" OnRowDataBound="grdViewUser_RowDataBound" OnRowEditing="grdViewUser_RowEditing"
                OnRowCancelingEdit="grdViewUser_RowCancelingEdit" OnRowUpdating="grdViewUser_RowUpdating" OnPageIndexChanging="grdViewUser_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="User name">
                        <ItemTemplate><%# Eval("UserName") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtUserName" runat="server" Text='<%# Eval("UserName") %>' /></EditItemTemplate>
                        <FooterTemplate>
                            <asp:TextBox ID="txtFooterUserName" runat="server" />
                            <asp:RequiredFieldValidator ID="reqFooterUserName" runat="server" ControlToValidate="txtFooterUserName" ErrorMessage="Enter user name" ValidationGroup="UserFooter" />
                            <asp:CustomValidator ID="cusValTxtFooterUsername" runat="server" ControlToValidate="txtFooterUserName" ErrorMessage="Invalid user name" OnServerValidate="Username_ServerValidate" ValidationGroup="UserFooter" />
                        </FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="First name">
                        <ItemTemplate><%# Eval("FirstName") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtFirstName" runat="server" Text='<%# Eval("FirstName") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtFooterFirstName" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Last name">
                        <ItemTemplate><%# Eval("LastName") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtLastName" runat="server" Text='<%# Eval("LastName") %>' /></EditItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtFooterLastName" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="E-mail">
                        <ItemTemplate><%# Eval("Email") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="txtEmail" runat="server" Text='<%# Eval("Email") %>' /></EditItemTemplate>
                        <FooterTemplate>
                            <asp:TextBox ID="txtFooterEmail" runat="server" />
                            <asp:RequiredFieldValidator ID="reqFooterEmail" runat="server" ControlToValidate="txtFooterEmail" ErrorMessage="Enter e-mail" ValidationGroup="UserFooter" />
                        </FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Password">
                        <EditItemTemplate><asp:TextBox ID="txtEditPassword" runat="server" TextMode="Password" /></EditItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtFooterPassword" runat="server" TextMode="Password" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Type">
                        <ItemTemplate><%# Eval("UserType") %></ItemTemplate>
                        <EditItemTemplate><asp:DropDownList ID="ddlUserType" runat="server" /></EditItemTemplate>
                        <FooterTemplate><asp:DropDownList ID="ddlFooterUserType" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Notification">
                        <ItemTemplate><%# Eval("NotificationType") %></ItemTemplate>
                        <EditItemTemplate><asp:DropDownList ID="ddlNotificationType" runat="server" /></EditItemTemplate>
                        <FooterTemplate><asp:DropDownList ID="ddlFooterNotificationType" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Active">
                        <ItemTemplate><%# Eval("IsActive") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:RadioButtonList ID="rblActive" runat="server"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList>
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Attach PDF">
                        <ItemTemplate><%# Eval("AttachPDF") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:RadioButtonList ID="rblAttachPDFActive" runat="server"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList>
                        </EditItemTemplate>
                        <FooterTemplate>
                            <asp:RadioButtonList ID="rblFooterAttachPDFActive" runat="server"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList>
                        </FooterTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" />
                    <asp:TemplateField>
                        <FooterTemplate><asp:LinkButton ID="btnUserAdd" runat="server" Text="Add" OnClick="btnUserAdd_Click" ValidationGroup="UserFooter" /></FooterTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    <asp:TextBox ID="txtEmptyUserName" runat="server" />
                    <asp:RequiredFieldValidator ID="reqtxtEmptyUserName" runat="server" ControlToValidate="txtEmptyUserName" ErrorMessage="Enter user name" ValidationGroup="UserEmpty" />
                    <asp:CustomValidator ID="cusValTxtUsername" runat="server" ControlToValidate="txtEmptyUserName" ErrorMessage="Invalid user name" OnServerValidate="Username_ServerValidate" ValidationGroup="UserEmpty" />
                    <asp:TextBox ID="txtEmptyFirstName" runat="server" />
                    <asp:TextBox ID="txtEmptyLastName" runat="server" />
                    <asp:TextBox ID="txtEmptyEmail" runat="server" />
                    <asp:RequiredFieldValidator ID="reqtxtEmptyEmail" runat="server" ControlToValidate="txtEmptyEmail" ErrorMessage="Enter e-mail" ValidationGroup="UserEmpty" />
                    <asp:TextBox ID="txtEmptyPassword" runat="server" TextMode="Password" />
                    <asp:DropDownList ID="ddlEmptyUserType" runat="server" />
                    <asp:DropDownList ID="ddlEmptyNotificationType" runat="server" />
                    <asp:RadioButtonList ID="rblEmptyAttachPDFActive" runat="server"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem></asp:RadioButtonList>
                    <asp:ImageButton ID="btnUserAddInner" runat="server" ImageUrl="images/add.png" AlternateText="Add" OnClick="btnUserAddInner_Click" ValidationGroup="UserEmpty" />
                </EmptyDataTemplate>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>File integrity</h3>
    <asp:CheckBox ID="ch_doFileIntegrity" runat="server" Text="Check file integrity" AutoPostBack="true" OnCheckedChanged="ch_doFileIntegrity_CheckedChanged" />
    <asp:Label ID="lbl_chIntegrityStatus" runat="server" />

    <h3>Growing files</h3>
    <asp:CheckBox ID="ch_enableGrowingFileMode" runat="server" Text="Growing file mode" AutoPostBack="true" OnCheckedChanged="ch_enableGrowingFileMode_CheckedChanged" />
    <asp:Label ID="Label11" runat="server" Text="Stabilization interval (seconds)" />
    <asp:TextBox ID="growingfileinterval" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="growingfileinterval" ValidationExpression="\d+" ErrorMessage="Enter a number" ValidationGroup="GrowingFile" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="growingfileinterval" ErrorMessage="Enter the interval" ValidationGroup="GrowingFile" />
    <asp:LinkButton ID="LinkButton2" runat="server" Text="Save" OnClick="idbtnGrowingFileSettingsSave_Click" ValidationGroup="GrowingFile" />
    <asp:Label ID="lblGrowingFileSettingsSave" runat="server" />

    <h3>Scheduled job deletion</h3>
    <asp:ValidationSummary ID="scheduledJobErrorSummary" runat="server" ValidationGroup="ScheduledJobs" />
    <asp:Label ID="ScheduledJobDeleteStatus" runat="server" />
    <asp:CheckBox ID="EnableJobDeletionCheck" runat="server" Text="Delete jobs" />
    <asp:TextBox ID="noOfDaysOlder" runat="server" />
    <asp:CustomValidator ID="schJobsNoOfDaysValidator" runat="server" OnServerValidate="ValidateScheduleJobsNoOfDays" ValidationGroup="ScheduledJobs" />
    <asp:TextBox ID="deletionTime" runat="server" />
    <asp:CustomValidator ID="schJobsDeletionTimeValidator" runat="server" OnServerValidate="ValidateScheduleJobsDeletiontime" ValidationGroup="ScheduledJobs" />
    <asp:CheckBox ID="DeleteJobReportCheck" runat="server" Text="Delete job reports" />
    <asp:CheckBox ID="BackupDeletedJobsCheck" runat="server" Text="Back up deleted jobs" />
    <uc:ServerFileSelector ID="ScheduledDeleteServerFileSelector" runat="server" FolderOnly="true" />
    <uc:FileSelector ID="ScheduledDeleteFileSelector" runat="server" FolderOnly="true" />
    <asp:CustomValidator ID="schJobsBackupPathValidator" runat="server" OnServerValidate="ValidateScheduleJobsBackupFolderPath" ValidationGroup="ScheduledJobs" />
    <asp:LinkButton ID="ScheduleJobDelSaveButton" runat="server" Text="Save" OnClick="btnScheduleJobDeleteSave_Click" ValidationGroup="ScheduledJobs" />

    <h3>E-mail</h3>
    <asp:ValidationSummary ID="emailSetupValidationSummary" runat="server" ValidationGroup="Email" />
    <asp:Label ID="lblErrorSMTPServer" runat="server" />
    <asp:Label ID="lblErrorSMTPEmail" runat="server" />
    <asp:Label ID="lblErrorSMTPPort" runat="server" />
    <asp:TextBox ID="txtSMTPServerIPAddress" runat="server" />
    <asp:TextBox ID="txtSMTPPortNumber" runat="server" />
    <asp:RegularExpressionValidator ID="regsmtpPortNumber" runat="server" ControlToValidate="txtSMTPPortNumber" ValidationExpression="\d+" ErrorMessage="Enter a valid port number" ValidationGroup="Email" />
    <asp:TextBox ID="txtEmailUser" runat="server" />
    <asp:TextBox ID="txtEmailPassword" runat="server" TextMode="Password" />
    <asp:TextBox ID="txtFromEmailId" runat="server" />
    <asp:RegularExpressionValidator ID="regEmail" runat="server" ControlToValidate="txtFromEmailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid email id" ValidationGroup="Email" />
    <asp:RadioButton ID="connectionTypeTls" runat="server" GroupName="ConnectionType" Text="TLS" />
    <asp:RadioButton ID="connectionTypeNone" runat="server" GroupName="ConnectionType" Text="None" />
    <asp:RadioButton ID="sendUsingDefaultCredentials" runat="server" GroupName="Authentication" Text="Default credentials" />
    <asp:RadioButton ID="sendAnonymously" runat="server" GroupName="Authentication" Text="Anonymous" />
    <asp:TextBox ID="emailSubjectFormatText" runat="server" />
    <asp:RegularExpressionValidator ID="emailSubjectFormatTextValidator" runat="server" ControlToValidate="emailSubjectFormatText" ValidationExpression="[^<>]*" ErrorMessage="Enter a valid subject format" ValidationGroup="Email" />
    <asp:RequiredFieldValidator ID="emailSubjectFormatEmptyTextValidator" runat="server" ControlToValidate="emailSubjectFormatText" ErrorMessage="Enter the subject format" ValidationGroup="Email" />
    <asp:LinkButton ID="btnEmailSave" runat="server" Text="Save" OnClick="btnEmailSave_Click" ValidationGroup="Email" />
    <asp:Label ID="lblEmailMsg" runat="server" />
    <asp:TextBox ID="txtToEmailId" runat="server" />
    <asp:RegularExpressionValidator ID="toEmailRegularExpressionValidator" runat="server" ControlToValidate="txtToEmailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid email id" ValidationGroup="TestEmail" />
    <asp:LinkButton ID="btnSendTestEmail" runat="server" Text="Send test e-mail" OnClick="btnSendTestEmail_Click" ValidationGroup="TestEmail" />
    <asp:Label ID="lblTestEmailMsg" runat="server" />

    <h3>EBU test code mode</h3>
    <asp:UpdatePanel ID="UpdatePanel7" runat="server">
        <ContentTemplate>
            <table><tr id="Tr7" runat="server"><td>
                <asp:Label ID="lblEBUCodeMode" runat="server" />
                <asp:Label ID="Label12" runat="server" Text="EBU test code mode" />
                <asp:CheckBox ID="chkBoxToggleEBUTetCode" runat="server" AutoPostBack="true" OnCheckedChanged="btnToggleEBUCodeMode_Click" />
            </td></tr></table>
            <asp:Timer ID="timer5" runat="server" Interval="60000" Enabled="false" OnTick="OnTick" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Timer ID="timer1" runat="server" Interval="60000" Enabled="false" OnTick="OnTick" />

    <h3>Multi-core</h3>
    <asp:UpdatePanel ID="UpdatePanelMultiCore" runat="server">
        <ContentTemplate>
            <table><tr id="Tr1" runat="server"><td>
                <asp:Label ID="lblMulticoreSupport" runat="server" />
                <asp:Label ID="Label5" runat="server" Text="Multi-core support" />
                <asp:CheckBox ID="chkBoxToggleMultiCore" runat="server" AutoPostBack="true" OnCheckedChanged="btnToggleMultiCoreSupport_Click" />
            </td></tr></table>
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>Custom report</h3>
    <asp:CheckBox ID="chkCustomReportEnabled" runat="server" Text="Custom report" />
    <uc:ServerFileSelector ID="serverFSLogoImage" runat="server" />
    <uc:FileSelector ID="clientFSLogoImage" runat="server" />
    <asp:Label ID="lblCurrentCustomReportImage" runat="server" />
    <asp:TextBox ID="txtWebsiteText" runat="server" />
    <asp:TextBox ID="txtWebsiteLink" runat="server" />
    <asp:TextBox ID="txtMailText" runat="server" />
    <asp:TextBox ID="txtMailLink" runat="server" />
    <asp:LinkButton ID="btnCustomReport" runat="server" Text="Save" OnClick="btnCustomReport_Click" />

    <h3>Custom results XSL</h3>
    <asp:ValidationSummary ID="Validationsummary10" runat="server" ValidationGroup="CustomXSL" />
    <asp:Label ID="Label10" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCustomXSL" runat="server">
        <ContentTemplate>
            <asp:GridView ID="grdCustomReportsXSL" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" ShowFooter="true" AllowPaging="true"
                OnRowCreated="grdCustomReportsXSL_RowCreated" OnRowDataBound="grdCustomReportsXSL_RowDataBound" OnRowDeleting="grdCustomReportsXSL_RowDeleting"
                OnRowUpdating="grdCustomReportsXSL_RowUpdating" OnPageIndexChanging="grdCustomReportsXSL_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="Id">
                        <ItemTemplate><asp:TextBox ID="lblCustomXSLID" runat="server" Text='<%# Eval("Id") %>' ReadOnly="true" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Name">
                        <ItemTemplate><%# Eval("Name") %></ItemTemplate>
                        <FooterTemplate><asp:TextBox ID="txtCustomXSLName" runat="server" /></FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File">
                        <FooterTemplate>
                            <uc:ServerFileSelector ID="customResutlsXSLFilePath" runat="server" />
                            <uc:FileSelector ID="c_customResutlsXSLFilePath" runat="server" />
                        </FooterTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate><asp:LinkButton ID="btnCustomXSLDelete" runat="server" Text="Delete" CommandName="Delete" /></ItemTemplate>
                        <FooterTemplate><asp:LinkButton ID="btnCustomXSLAdd" runat="server" Text="Add" OnClick="btnCustomXSLAdd_Click" /></FooterTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>Report outputs</h3>
    <asp:ValidationSummary ID="VSummaryIxtavikReportFolder" runat="server" ValidationGroup="Outputs" />
    <asp:CheckBox ID="chkAudioLoudnessCorrectionCSVLogEnabled" runat="server" Text="Loudness correction CSV log" />
    <uc:ServerFileSelector ID="sfsDolbyLoudnessPathSelector" runat="server" FolderOnly="true" />
    <asp:CheckBox ID="chkAuroraReport" runat="server" Text="Aurora XML report" />
    <uc:ServerFileSelector ID="sfsAuroraReportPathSelector" runat="server" FolderOnly="true" />
    <asp:CustomValidator ID="auroraReportPathValidator" runat="server" OnServerValidate="ValidateAuroraReportFolderPath" ErrorMessage="Enter a valid report folder" ValidationGroup="Outputs" />
    <asp:HiddenField ID="hfAuroraReportPath" runat="server" />
    <asp:CheckBox ID="chkIxtavikReport" runat="server" Text="Ixtavik report" />
    <asp:DropDownList ID="ddlIxtavikReportType" runat="server"><asp:ListItem Value="0">Type 0</asp:ListItem><asp:ListItem Value="1">Type 1</asp:ListItem></asp:DropDownList>
    <uc:ServerFileSelector ID="sfsXMLOutputFolderPathSelector" runat="server" FolderOnly="true" />
    <asp:CustomValidator ID="IxtavikReportFolderValidatior" runat="server" OnServerValidate="ValidateIxtavikFolderPath" ErrorMessage="Enter a valid Ixtavik report folder" ValidationGroup="Outputs" />
    <asp:HiddenField ID="hfCerfiyReportFolderPath" runat="server" />
    <asp:CheckBox ID="chkFIMSEBUReport" runat="server" Text="FIMS/EBU report" />
    <asp:CheckBox ID="chkPseReport" runat="server" Text="PSE report" />
    <uc:ServerFileSelector ID="pseReportPathSelector" runat="server" FolderOnly="true" />
    <asp:CustomValidator ID="PseReportFolderValidator" runat="server" OnServerValidate="ValidatePSEFolderPath" ErrorMessage="Enter a valid PSE report folder" ValidationGroup="Outputs" />
    <input type="text" id="pseFileFormat" runat="server" />
    <asp:CheckBox ID="chkAuroraPdfReport" runat="server" Text="PDF report" />
    <uc:ServerFileSelector ID="auroraPdfReportPathSelector" runat="server" FolderOnly="true" />
    <asp:CustomValidator ID="auroraPdfReportFolderValidator" runat="server" OnServerValidate="ValidateAuroraPDFFolderPath" ErrorMessage="Enter a valid PDF report folder" ValidationGroup="Outputs" />
    <asp:Label ID="pdfDescriptionLabel" runat="server" />
    <input type="text" id="pdfFormatInput" runat="server" />
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Save" OnClick="btnSaveXMLOutputFolder_Click" ValidationGroup="Outputs" />
    <asp:Label ID="ErrorLabel" runat="server" />

    <h3>Quarantine</h3>
    <asp:CheckBox ID="enableQurantineCheckBox" runat="server" Text="Quarantine" />
    <uc:ServerFileSelector ID="quarantineFolderSelector" runat="server" FolderOnly="true" />
    <uc:FileSelector ID="c_quarantineFolderSelector" runat="server" FolderOnly="true" />
    <asp:Button ID="editButton" runat="server" Text="Edit" OnClick="OnEditQuarantineLocation" />
    <asp:Button ID="saveButton" runat="server" Text="Save" OnClick="OnSaveQuarantine" />
    <asp:Button ID="deleteButton" runat="server" Text="Delete" OnClick="OnDeleteQuarantine" />

    <h3>Template compatibility</h3>
    <asp:Button ID="btnCheckTemplateCC" runat="server" Text="Check template compatibility" OnClick="btnCheckTemplateCC_Click" />

    <h3>File selector</h3>
    <asp:UpdatePanel ID="UpdatePanelFileSelector" runat="server">
        <ContentTemplate>
            <asp:Timer ID="timer2" runat="server" Interval="60000" Enabled="false" OnTick="OnTick" />
            <asp:Label ID="lblFileSelectorChangeStatus" runat="server" />
            <table>
                <tr id="Tr3" runat="server"><td>
                    <asp:Label ID="Label6" runat="server" Text="Server file selector" />
                    <asp:CheckBox ID="chkFileSelectorMode" runat="server" AutoPostBack="true" OnCheckedChanged="btnToggleFileSelector_Click" />
                    <asp:Button ID="btnCheckJavaCompatability" runat="server" Text="Check Java" OnClick="btnCheckJavaCompatability_Click" />
                </td></tr>
                <tr id="Tr4" runat="server"><td>
                    <asp:Panel ID="pnlSSBCDefaultPath" runat="server">
                        <uc:ServerFileSelector ID="ServerFileSelectorDefaultPathSelector" runat="server" FolderOnly="true" />
                        <asp:LinkButton ID="btnDefaultLocationSave" runat="server" Text="Save" OnClick="btnDefaultLocationSave_Click" />
                        <asp:Label ID="lblDefaultPathSaveMsg" runat="server" />
                    </asp:Panel>
                </td></tr>
            </table>
            <asp:Timer ID="timer3" runat="server" Interval="60000" Enabled="false" OnTick="OnTick" />
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>MD5</h3>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <table><tr id="Tr5" runat="server"><td>
                <asp:Label ID="Label4" runat="server" Text="MD5 hash creation" />
                <asp:CheckBox ID="chkBoxMD5Hash" runat="server" AutoPostBack="true" OnCheckedChanged="btnMD5HashCreation_Click" />
                <asp:Label ID="Label7" runat="server" />
            </td></tr></table>
            <asp:Timer ID="timer4" runat="server" Interval="60000" Enabled="false" OnTick="OnTick" />
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>Sequence files</h3>
    <asp:UpdatePanel ID="UpdatePanel6" runat="server">
        <ContentTemplate>
            <table>
                <tr id="Tr6" runat="server"><td>
                    <asp:Label ID="Label8" runat="server" Text="Read wait duration" />
                    <asp:TextBox ID="txtSequenceFileReadWaitDuration" runat="server" />
                </td></tr>
                <tr id="Tr11" runat="server"><td>
                    <asp:Label ID="Label9" runat="server" Text="Frame rate" />
                    <asp:DropDownList ID="ddlFrameRateSequenceWait" runat="server">
                        <asp:ListItem Value="" /><asp:ListItem>23.976</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>29.97</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>59.94</asp:ListItem><asp:ListItem>60</asp:ListItem>
                    </asp:DropDownList>
                </td></tr>
                <tr id="Tr12" runat="server"><td>
                    <asp:TextBox ID="txtSequenceFileSkipFrames" runat="server" />
                </td></tr>
            </table>
            <asp:LinkButton ID="btnSequenceFileReadWaitDuration" runat="server" Text="Save" OnClick="btnSequenceFileReadWaitDuration_Click" />
            <asp:Label ID="lblSequenceFileReadWaitDuration" runat="server" />
            <asp:CheckBox ID="CalcTimecodeBasedOnFrameNum" runat="server" Text="Time code from frame number" AutoPostBack="true" OnCheckedChanged="CalcTimecodeBasedOnFrameNum_Changed" />
        </ContentTemplate>
    </asp:UpdatePanel>

    <h3>QC event locations</h3>
    <asp:CheckBox ID="chkboxQCEventsFrameCount" runat="server" Text="Frame count" />
    <asp:CheckBox ID="chkboxQCEventsGOP" runat="server" Text="GOP" />
    <asp:CheckBox ID="chkboxQCEventsMSRuntime" runat="server" Text="Run time (ms)" />
    <asp:CheckBox ID="chkboxQCEventsFrameTimecodeRelativeFromStart" runat="server" Text="Time code from start" />
    <asp:CheckBox ID="chkboxQCEventsFrameTimecodeRelativeToStart" runat="server" Text="Time code to start" />
    <asp:LinkButton ID="btnQCEventLocationInfo" runat="server" Text="Save" OnClick="btnQCEventLocationInfo_Click" />

    <h3>Compare jobs</h3>
    <input type="radio" id="shall" name="showmode" runat="server" /> All
    <input type="radio" id="shjobs" name="showmode" runat="server" /> Jobs
    <input type="radio" id="shcmp" name="showmode" runat="server" /> Comparisons
    <input type="radio" id="shref" name="compmode" runat="server" /> Reference
    <input type="radio" id="shdwn" name="compmode" runat="server" /> Downstream
    <input type="radio" id="shboth" name="compmode" runat="server" /> Both
    <input type="text" id="tcrinacc" runat="server" />

    <h3>Audio and analytics</h3>
    <asp:CheckBox ID="AdvAudRepGen" runat="server" Text="Advanced audio report" AutoPostBack="true" OnCheckedChanged="AdvAudRepGen_changed" />
    <asp:CheckBox ID="FingerPrintCmpEnabled" runat="server" Text="Fingerprint comparison" AutoPostBack="true" OnCheckedChanged="FingerPrintCmpEnabled_changed" />
    <asp:CheckBox ID="disableAc3CrcSync" runat="server" Text="Disable AC-3 CRC check" AutoPostBack="true" OnCheckedChanged="OnAc3CrcDisabledChange" />

    <h3>Decryption keys</h3>
    <asp:RadioButton ID="decryptionSetSameFolder" runat="server" GroupName="Decryption" Text="Beside the media" AutoPostBack="true" OnCheckedChanged="DecryptedLocationSelectedChanged" />
    <asp:RadioButton ID="decryptionSetExtFolder" runat="server" GroupName="Decryption" Text="Folder" AutoPostBack="true" OnCheckedChanged="DecryptedLocationSelectedChanged" />
    <uc:ServerFileSelector ID="BrowsdecryptLocation" runat="server" FolderOnly="true" />

    <h3>Time code order</h3>
    <asp:ListBox ID="TimecodeReferencies" runat="server" SelectionMode="Multiple" />
    <button id="timecodeSave" runat="server" onserverclick="TimecodeSave_click">Save</button>
    <span id="timeCodeSaveHint" runat="server">Save the new order</span>

    <h3>Multi-tenant mode</h3>
    <asp:CheckBox ID="MultiTenantCheck" runat="server" Text="Multi-tenant mode" AutoPostBack="true" OnCheckedChanged="MultiTenantCheck_CheckedChanged" />

    <h3>LDAP</h3>
    <asp:TextBox ID="ldapServer" runat="server" />
    <asp:Label ID="ldapServerValidator" runat="server" Text="Enter the server" />
    <asp:TextBox ID="ldapPort" runat="server" />
    <asp:Label ID="ldapPortValidator" runat="server" Text="Enter a valid port" />
    <asp:CheckBox ID="ldapUseSSl" runat="server" Text="SSL" />
    <asp:Button ID="ldapSaveServer" runat="server" Text="Save" OnClick="LDAPSaveServerSettings_Click" />
    <asp:TextBox ID="ldapLoginDN" runat="server" />
    <asp:TextBox ID="ldapPassword" runat="server" TextMode="Password" />
    <asp:Button ID="ldapTestConnection" runat="server" Text="Test connection" OnClick="LDAPTestConnection_Click" />
    <asp:Label ID="ldapStatus" runat="server" />
    <asp:TextBox ID="ldapSearchStartDN" runat="server" />
    <asp:Label ID="ldapSearchStartDNValidator" runat="server" Text="Enter the search DN" />
    <asp:TextBox ID="ldapSerchTemplate" runat="server" />
    <asp:Label ID="ldapSearchTemplateValidator" runat="server" Text="Enter the search template" />
    <asp:DropDownList ID="ddlLdapMapName" runat="server"><asp:ListItem>uid</asp:ListItem><asp:ListItem>sAMAccountName</asp:ListItem><asp:ListItem>cn</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtLdapMapName" runat="server" />
    <asp:Label ID="ldapMapNameValidator" runat="server" Text="Enter the user name attribute" />
    <asp:DropDownList ID="ddlLdapMapFirstName" runat="server"><asp:ListItem>givenName</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtLdapMapFirstName" runat="server" />
    <asp:DropDownList ID="ddlLdapMapLastName" runat="server"><asp:ListItem>sn</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtLdapMapLastName" runat="server" />
    <asp:DropDownList ID="ddlLdapMapEmail" runat="server"><asp:ListItem>mail</asp:ListItem></asp:DropDownList>
    <asp:TextBox ID="txtLdapMapEmail" runat="server" />
    <asp:DropDownList ID="ddlLDAPNotificationType" runat="server" />
    <asp:DropDownList ID="ddlLDAPUserType" runat="server" />
    <asp:DropDownList ID="ddlLDAPActiveUser" runat="server"><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:DropDownList>
    <asp:DropDownList ID="ldapImportPolicy" runat="server" />
    <asp:DropDownList ID="ldapConflictPolicy" runat="server" />
    <asp:DropDownList ID="ldapUpdatePolicy" runat="server" />
    <asp:Button ID="ldapSearchTemplateSave" runat="server" Text="Save" OnClick="LDAPldapSearchTemplateSave_Click" />
    <asp:Button ID="ldapImport" runat="server" Text="Import" OnClick="LDAPImport_Click" />
    <asp:Label ID="ldapImportStatus" runat="server" />
    <asp:Table ID="ldapSearchResult" runat="server" />
    <asp:Button ID="ldapImportSave" runat="server" Text="Save import" OnClick="LDAPImportSave_Click" Visible="false" />

    <h3>Audio service map</h3>
    <asp:PlaceHolder ID="plch" runat="server" />
</asp:Content>
