<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControl_Navigation" %>
<ul class="nav">
    <li id="TabAuroraVerifier" runat="server"><a href="AuroraVerifier.aspx">Dashboard</a></li>
    <li id="TabAddJob" runat="server"><a href="AddJob.aspx">Add Job</a></li>
    <% if (IsUserTypeAdmin) { %>
    <li id="TabTemplateEditor" runat="server"><a href="TemplateEditorSingle.aspx">Template Editor</a></li>
    <li id="TabTemplateManager" runat="server"><a href="MasterDataManager.aspx">Template Manager</a></li>
    <li id="TabSmartTemplates" runat="server"><a href="SmartTemplates.aspx">Smart Templates</a></li>
    <li id="TabTemplateCompatibilityCheck" runat="server"><a href="TemplateCompatibiltyCheck.aspx">Template Compatibility Check</a></li>
    <% if (EnableTemplateLegacyImport) { %>
    <li id="TabLegacyAuroraTemplateImport" runat="server"><a href="TemplateLegacyImport.aspx">Legacy Template Import</a></li>
    <% } %>
    <% } else { %>
    <li id="TabTemplateEditorNonAdmin" runat="server">Template Editor</li>
    <li id="TabTemplateManagerNonAdmin" runat="server">Template Manager</li>
    <li id="TabSmartTemplatesNonAdmin" runat="server">Smart Templates</li>
    <li id="TabTemplateCompatibilityCheckNonAdmin" runat="server">Template Compatibility Check</li>
    <% if (EnableTemplateLegacyImport) { %>
    <li id="TabLegacyAuroraTemplateImportNonAdmin" runat="server">Legacy Template Import</li>
    <% } %>
    <% } %>
    <li id="TabResultsAnalytics" runat="server"><a href="ReportAnalyticsAdvancedSearch.aspx">Results Analytics</a></li>
    <li id="TabTrends" runat="server"><a href="ReportAnalyticsTrends.aspx">Trends</a></li>
    <% if (ResultComparisonEnabled) { %>
    <li><a href="CompareResults.aspx">Compare Results</a></li>
    <% } %>
    <li id="TabReportAnalyticsPlugIn" runat="server"><a href="#">Report Analytics Plug-in</a></li>
    <% if (IsUserTypeAdmin) { %>
    <li id="TabSettings" runat="server"><a href="Settings.aspx">Settings</a></li>
    <% } else { %>
    <li id="TabSettingsNonAdmin" runat="server">Settings</li>
    <% } %>
    <li id="TabDocumentation" runat="server"><a href="#">Documentation</a></li>
    <li id="TabAbout" runat="server"><a href="about_us.aspx">About</a></li>
    <li id="TabSignOut" runat="server"><a href="SignOut.aspx">Sign Out</a></li>
    <li id="TabV" runat="server">
        <asp:UpdatePanel ID="upVerificationUnit" runat="server">
            <ContentTemplate>
                Verification units: <asp:Label ID="lblVerificationUnits" runat="server" />
                <asp:Timer ID="Timer1" runat="server" OnTick="Timer1_Tick" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </li>
    <li id="TabSignOut1" runat="server"><asp:Label ID="lblName" runat="server" /> <a href="SignOut.aspx">Sign Out</a></li>
</ul>
