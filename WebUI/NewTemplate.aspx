<%@ Page Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="NewTemplate" Title="Aurora - Template" %>
<%-- Mono names a build method after each control ID, so a control whose ID stands twice in the page is
     spelled the second time in other case: FindControl ignores case. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <script type="text/javascript">
        // The hidden field of the same item row (or category) as the given element.
        function rowField(el, id) {
            while (el && !(el.className == 'item' || el.className == 'category')) { el = el.parentNode; }
            var inputs = el ? el.getElementsByTagName('input') : [];
            for (var i = 0; i < inputs.length; i++) {
                if (inputs[i].id.slice(-id.length) == id) { return inputs[i]; }
            }
            return null;
        }
        function addDefaultsItemSelected(btn, categoryId, itemId, useDefaults) {
            rowField(btn, 'hfTestAdded').value = 'true';
            rowField(btn, 'hfOverrideDefaults').value = useDefaults == 'true' ? 'false' : 'true';
        }
        function overrideDefaultsItem(btn, categoryId, itemId) { addDefaultsItemSelected(btn, categoryId, itemId, 'false'); }
        function cancelDefaultsItem(btn, categoryId, itemId) { rowField(btn, 'hfOverrideDefaults').value = 'false'; }
        function deleteItem(btn, itemId) { var added = rowField(btn, 'hfTestAdded'); if (added) { added.value = 'false'; } }
        function ShowHideAddOrOverrideDefaults(btn, itemId) {
            var roll = rowField(btn, 'hfOverrideDefaults').parentNode.getElementsByTagName('fieldset')[0];
            if (roll) { roll.style.display = roll.style.display == 'none' ? '' : 'none'; }
        }
        // Entries of hfSelectedTests are "buttonClientId,categoryIndex,itemId;".
        function LoadSelectedTests() {
            var entries = document.getElementById('<%= hfSelectedTests.ClientID %>').value.split(';');
            for (var i = 0; i < entries.length; i++) {
                var btn = document.getElementById(entries[i].split(',')[0]);
                if (btn) { rowField(btn, 'hfTestAdded').value = 'true'; }
            }
        }
        function CategoryMenuitemClicked(index) {
            var categories = document.getElementById('categories').children;
            for (var i = 0; i < categories.length; i++) {
                categories[i].style.display = (i == index || rowField(categories[i].getElementsByTagName('input')[0], 'hfCategoryId').value == index) ? '' : 'none';
            }
            document.getElementById('<%= hfMenuCategory.ClientID %>').value = index;
        }
        function AddTestIdValidatorErrorMsg() {
            var error = document.getElementById('<%= UnknownError.ClientID %>');
            if (error && error.value) { alert(error.value); }
        }
        function popitup(url) { window.open(url, 'print'); return false; }
        function openNewWindow(url) { window.open(url); }
    </script>
    <asp:UpdatePanel ID="pageUpdPanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:DropDownList ID="ddlTemplate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTemplate_SelectedIndexChanged" />
            New template name: <asp:TextBox ID="txtTemplateName" runat="server" />
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
            <asp:LinkButton ID="lnkBtnPrintTemplate" runat="server" Text="Print" Visible="false" />
            <asp:HiddenField ID="hfIsNewTemplate" runat="server" />
            <asp:HiddenField ID="hfSelectedTests" runat="server" />
            <asp:HiddenField ID="hfMenuCategory" runat="server" />
            <asp:HiddenField ID="hfIsPageRefreshed" runat="server" />
            <asp:HiddenField ID="hfInputFields" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:FileUpload ID="uplTheFile" runat="server" />
    <asp:Button ID="btnImportLoadXML" runat="server" Text="Import" OnClick="btnImportLoadXML_Click" />
    <asp:Label ID="lblImportMsg" runat="server" />
    <asp:Menu ID="categoryMenu" runat="server" Orientation="Horizontal" OnMenuItemClick="categoryMenuItem_Click" />
    <asp:UpdatePanel ID="mainUpdPanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:HiddenField ID="ValidationPassed" runat="server" />
            <asp:HiddenField ID="UnknownError" runat="server" />
            <ul><asp:PlaceHolder ID="phCustomError" runat="server" /></ul>
            <div id="categories">
            <asp:Repeater ID="rptItemCategory" runat="server" OnItemDataBound="rptItemCategory_ItemDataBound">
                <ItemTemplate>
                    <div class="category">
                        <asp:HiddenField ID="hfCategoryId" runat="server" Value='<%# Eval("CategoryID") %>' />
                        <h4><%# Eval("CategoryName") %></h4>
                        <asp:UpdatePanel ID="templateDefUpdPanel" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                Pre-roll:
                                <asp:TextBox ID="txtItemPreRollHRSDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPreRollMINDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPreRollSECDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPreRollMSCDefaults" runat="server" />
                                Post-roll:
                                <asp:TextBox ID="txtItemPostRollHRSDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPostRollMINDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPostRollSECDefaults" runat="server" />
                                <asp:TextBox ID="txtItemPostRollMSCDefaults" runat="server" />
                                Spot check:
                                <asp:TextBox ID="txtSpotCheckItemHRSDefaults" runat="server" />
                                <asp:TextBox ID="txtSpotCheckItemMINDefaults" runat="server" />
                                <asp:TextBox ID="txtSpotCheckItemSECDefaults" runat="server" />
                                <asp:TextBox ID="txtSpotCheckItemMSCDefaults" runat="server" />
                                Spot check mode: <asp:DropDownList ID="ddlSpotCheckDefaults" runat="server" />
                                Info until: <asp:TextBox ID="txtReportInfoDefaults" runat="server" />
                                Warning until: <asp:TextBox ID="txtReportWarningDefaults" runat="server" />
                                Error until: <asp:TextBox ID="txtReportErrorDefaults" runat="server" />
                                Abort until: <asp:TextBox ID="txtReportAbortDefaults" runat="server" />
                                Stop after: <asp:TextBox ID="txtStopReportAfterDefaults" runat="server" />
                                Black level: <asp:TextBox ID="txtBlackLevelDefaults" runat="server" />
                                White level: <asp:TextBox ID="txtWhiteLevelDefaults" runat="server" />
                                Title card: <asp:DropDownList ID="ddlTitleCardLoc" runat="server" /> <asp:TextBox ID="ddlTitleCardLocTxt" runat="server" />
                                C: <asp:TextBox ID="txtacmCch" runat="server" />
                                L: <asp:TextBox ID="txtacmLch" runat="server" />
                                R: <asp:TextBox ID="txtacmRch" runat="server" />
                                SL: <asp:TextBox ID="txtacmSLch" runat="server" />
                                SR: <asp:TextBox ID="txtacmSRch" runat="server" />
                                CH7: <asp:TextBox ID="txtacmCH7ch" runat="server" />
                                CH8: <asp:TextBox ID="txtacmCH8ch" runat="server" />
                                LFE: <asp:TextBox ID="txtacmLFEch" runat="server" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        AC3 CRC: <asp:DropDownList ID="ddlAC3CRCdefaults" runat="server" />
                        Average loudness: <asp:DropDownList ID="ddlAvgLoundnessdefaults" runat="server" />
                        <asp:Repeater ID="rptItems" runat="server" OnItemDataBound="rptItems_ItemDataBound">
                            <ItemTemplate>
                                <div class="item">
                                    <asp:HiddenField ID="hfItemId" runat="server" Value='<%# Eval("ItemID") %>' />
                                    <asp:HiddenField ID="hfHelpId" runat="server" Value='<%# Eval("HelpId") %>' />
                                    <asp:HiddenField ID="hfItemExtraName" runat="server" Value='<%# Eval("ExtraName") %>' />
                                    <asp:HiddenField ID="hfTestAdded" runat="server" Value="false" />
                                    <asp:HiddenField ID="hfOverrideDefaults" runat="server" Value="false" />
                                    <asp:Panel ID="pnlItem" runat="server" Visible="false">
                                        <b><%# Eval("ItemName") %></b>
                                        <asp:Button ID="addWithDefault" runat="server" Text="Add" />
                                        <asp:Button ID="btnRemoveTestFromTemplate" runat="server" Text="Remove" />
                                        <asp:Button ID="btn_addOrOverrideDefaults" runat="server" Text="Defaults" Visible="false" />
                                        <asp:ImageButton ID="btnHelp" runat="server" AlternateText="Help" />
                                        <asp:LinkButton ID="lnkBtnHelp" runat="server" Text="Help" Visible="false" />
                                        <asp:Panel ID="pnlItemPrePostRoll" runat="server" Visible="false">
                                            <asp:Button ID="overrideDefaults" runat="server" Text="Override defaults" />
                                            <asp:Button ID="cancelOverrideDefaults" runat="server" Text="Use defaults" />
                                        </asp:Panel>
                                        <fieldset style="display:none">
                                            Pre-roll:
                                            <asp:TextBox ID="txtItemPreRollHRS" runat="server" />
                                            <asp:TextBox ID="txtItemPreRollMIN" runat="server" />
                                            <asp:TextBox ID="txtItemPreRollSEC" runat="server" />
                                            <asp:TextBox ID="txtItemPreRollMSC" runat="server" />
                                            Post-roll:
                                            <asp:TextBox ID="txtItemPostRollHRS" runat="server" />
                                            <asp:TextBox ID="txtItemPostRollMIN" runat="server" />
                                            <asp:TextBox ID="txtItemPostRollSEC" runat="server" />
                                            <asp:TextBox ID="txtItemPostRollMSC" runat="server" />
                                            Spot check:
                                            <asp:TextBox ID="txtSpotCheckItemHRS" runat="server" />
                                            <asp:TextBox ID="txtSpotCheckItemMIN" runat="server" />
                                            <asp:TextBox ID="txtSpotCheckItemSEC" runat="server" />
                                            <asp:TextBox ID="txtSpotCheckItemMSC" runat="server" />
                                            Spot check mode: <asp:DropDownList ID="ddlSpotCheck" runat="server" />
                                            Info until: <asp:TextBox ID="txtReportInfo" runat="server" />
                                            Warning until: <asp:TextBox ID="txtReportWarning" runat="server" />
                                            Error until: <asp:TextBox ID="txtReportError" runat="server" />
                                            Abort until: <asp:TextBox ID="txtReportAbort" runat="server" />
                                            Stop after: <asp:TextBox ID="txtStopReportAfter" runat="server" />
                                            Black level: <asp:TextBox ID="txtBlackLevel" runat="server" />
                                            White level: <asp:TextBox ID="txtWhiteLevel" runat="server" />
                                        </fieldset>
                                        <asp:Repeater ID="rptItemTest" runat="server" OnItemDataBound="rptItemTest_ItemDataBound">
                                            <ItemTemplate>
                                                <asp:Panel ID="pnlChkDoSave" runat="server"><asp:CheckBox ID="chkDoSave" runat="server" /></asp:Panel>
                                                <asp:Panel ID="pnlTestName" runat="server" Visible="false"><asp:Label ID="lblTestName" runat="server" /><asp:Label ID="lblTestSeparator" runat="server" /></asp:Panel>
                                                <asp:UpdatePanel ID="pnlRelationOperator" runat="server" UpdateMode="Conditional" Visible="false">
                                                    <ContentTemplate><asp:DropDownList ID="ddlRelOperator" runat="server" /></ContentTemplate>
                                                </asp:UpdatePanel>
                                                <asp:Repeater ID="rptTestArgs" runat="server" OnItemDataBound="rptTestArgs_ItemDataBound">
                                                    <ItemTemplate>
                                                        <asp:HiddenField ID="xmltagname" runat="server" />
                                                        <asp:HiddenField ID="xmltagoptions" runat="server" />
                                                        <asp:HiddenField ID="hfSeparator" runat="server" Value='<%# Eval("Separator") %>' />
                                                        <asp:Label ID="lblName" runat="server" /><asp:Label ID="lblFunction" runat="server" />
                                                        <asp:Panel ID="pnlTestMsg" runat="server" Visible="false"><asp:Label ID="lblTestMsg" runat="server" /></asp:Panel>
                                                        <asp:Panel ID="pnlTextBox" runat="server" Visible="false">
                                                            <asp:UpdatePanel ID="defaultTxtBoxUpdPanel" runat="server" UpdateMode="Conditional">
                                                                <ContentTemplate>
                                                                    <asp:TextBox ID="defaultTxtBox" runat="server" />
                                                                    <asp:RegularExpressionValidator ID="revDefaultTxtBox" runat="server" ControlToValidate="defaultTxtBox" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                                </ContentTemplate>
                                                            </asp:UpdatePanel>
                                                        </asp:Panel>
                                                        <asp:UpdatePanel ID="pnlMultiSelectListBox" runat="server" UpdateMode="Conditional" Visible="false">
                                                            <ContentTemplate>
                                                                <asp:Label ID="multiSelectListBoxName" runat="server" />
                                                                <asp:ListBox ID="defaultMultiSelectListBox" runat="server" SelectionMode="Multiple" />
                                                                <asp:RegularExpressionValidator ID="revdefaultMultiSelectListBoxValidator" runat="server" ControlToValidate="defaultMultiSelectListBox" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                            </ContentTemplate>
                                                        </asp:UpdatePanel>
                                                        <asp:UpdatePanel ID="pnlMultiCheckBox" runat="server" UpdateMode="Conditional" Visible="false">
                                                            <ContentTemplate>
                                                                <asp:CheckBoxList ID="defaultChkList" runat="server" />
                                                                <asp:RegularExpressionValidator ID="revpnlMultiCheckBoxValidator" runat="server" ControlToValidate="xmltagname" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                            </ContentTemplate>
                                                        </asp:UpdatePanel>
                                                        <asp:Panel ID="PnlRadioButtonList" runat="server" Visible="false">
                                                            <asp:UpdatePanel ID="PnlRadioButtonListUpd" runat="server" UpdateMode="Conditional">
                                                                <ContentTemplate>
                                                                    <asp:RadioButtonList ID="defaultRdbtn" runat="server" />
                                                                    <asp:RegularExpressionValidator ID="revdefaultRdbtn" runat="server" ControlToValidate="defaultRdbtn" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                                </ContentTemplate>
                                                            </asp:UpdatePanel>
                                                        </asp:Panel>
                                                        <asp:Panel ID="pnlDropDownList" runat="server" Visible="false">
                                                            <asp:UpdatePanel ID="pnlDropDownListUpd" runat="server" UpdateMode="Conditional">
                                                                <ContentTemplate>
                                                                    <asp:DropDownList ID="dropDownList" runat="server" />
                                                                    <asp:RegularExpressionValidator ID="revdropDownListValidator" runat="server" ControlToValidate="dropDownList" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                                </ContentTemplate>
                                                            </asp:UpdatePanel>
                                                        </asp:Panel>
                                                        <asp:Panel ID="pnlSeperator" runat="server" Visible="false"><asp:Label ID="lblSeperator" runat="server" /></asp:Panel>
                                                    </ItemTemplate>
                                                </asp:Repeater>
                                                <asp:Repeater ID="rptConditions" runat="server" OnItemDataBound="rptConditions_ItemDataBound">
                                                    <ItemTemplate>
                                                        <asp:HiddenField ID="XmlTagName" runat="server" />
                                                        <asp:HiddenField ID="XmlTagOptions" runat="server" />
                                                        <asp:HiddenField ID="HfSeparator" runat="server" Value='<%# Eval("Separator") %>' />
                                                        <asp:Panel ID="pnlCondition" runat="server" Visible="false">
                                                            <asp:Label ID="lblCondName" runat="server" />
                                                            <asp:UpdatePanel ID="txtBoxCondUpdPanel" runat="server" UpdateMode="Conditional">
                                                                <ContentTemplate>
                                                                    <asp:TextBox ID="txtBoxCond" runat="server" />
                                                                    <asp:RegularExpressionValidator ID="revtxtBoxCond" runat="server" ControlToValidate="txtBoxCond" ValidationGroup="UserInput" Display="Dynamic" Enabled="false" />
                                                                </ContentTemplate>
                                                            </asp:UpdatePanel>
                                                            <asp:Label ID="lblCondMsg" runat="server" />
                                                            <asp:Label ID="lblCondSeperator" runat="server" />
                                                        </asp:Panel>
                                                    </ItemTemplate>
                                                </asp:Repeater>
                                            </ItemTemplate>
                                        </asp:Repeater>
                                    </asp:Panel>
                                </div>
                            </ItemTemplate>
                        </asp:Repeater>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
            </div>
            <h3>Preview</h3>
            Pre-roll:
            <asp:TextBox ID="txtItemPreRollHRSDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPreRollMINDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPreRollSECDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPreRollMSCDefaultsPreview" runat="server" ReadOnly="true" />
            Post-roll:
            <asp:TextBox ID="txtItemPostRollHRSDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPostRollMINDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPostRollSECDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtItemPostRollMSCDefaultsPreview" runat="server" ReadOnly="true" />
            Spot check:
            <asp:TextBox ID="txtSpotCheckItemHRSDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtSpotCheckItemMINDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtSpotCheckItemSECDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:TextBox ID="txtSpotCheckItemMSCDefaultsPreview" runat="server" ReadOnly="true" />
            Spot check mode: <asp:TextBox ID="ddlSpotCheckDefaultsPreview" runat="server" ReadOnly="true" />
            Info until: <asp:TextBox ID="txtReportInfoDefaultsPreview" runat="server" ReadOnly="true" />
            Warning until: <asp:TextBox ID="txtReportWarningDefaultsPreview" runat="server" ReadOnly="true" />
            Error until: <asp:TextBox ID="txtReportErrorDefaultsPreview" runat="server" ReadOnly="true" />
            Abort until: <asp:TextBox ID="txtReportAbortDefaultsPreview" runat="server" ReadOnly="true" />
            Stop after: <asp:TextBox ID="txtStopReportAfterDefaultsPreview" runat="server" ReadOnly="true" />
            Black level: <asp:TextBox ID="txtBlackLevelDefaultsPreview" runat="server" ReadOnly="true" />
            White level: <asp:TextBox ID="txtWhiteLevelDefaultsPreview" runat="server" ReadOnly="true" />
            AC3 CRC: <asp:TextBox ID="ddlAC3CRCDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:DropDownList ID="ddlAC3CRCDefaults" runat="server" Enabled="false">
                <asp:ListItem Text="Active" Value="0" />
                <asp:ListItem Text="Inactive" Value="1" />
            </asp:DropDownList>
            Average loudness: <asp:TextBox ID="ddlAvgLoundnessDefaultsPreview" runat="server" ReadOnly="true" />
            <asp:DropDownList ID="ddlAvgLoundnessDefaults" runat="server" Enabled="false">
                <asp:ListItem Text="ATSC A/85" Value="1" />
                <asp:ListItem Text="R128 Program" Value="2" />
                <asp:ListItem Text="ARIB TR-B32" Value="3" />
                <asp:ListItem Text="FTVA OP-59" Value="4" />
            </asp:DropDownList>
            Title card: <asp:TextBox ID="ddlTitleCardLocPreview" runat="server" ReadOnly="true" />
            C: <asp:TextBox ID="txtacmCchPreview" runat="server" ReadOnly="true" />
            L: <asp:TextBox ID="txtacmLchPreview" runat="server" ReadOnly="true" />
            R: <asp:TextBox ID="txtacmRchPreview" runat="server" ReadOnly="true" />
            SL: <asp:TextBox ID="txtacmSLchPreview" runat="server" ReadOnly="true" />
            SR: <asp:TextBox ID="txtacmSRchPreview" runat="server" ReadOnly="true" />
            CH7: <asp:TextBox ID="txtacmCH7chPreview" runat="server" ReadOnly="true" />
            CH8: <asp:TextBox ID="txtacmCH8chPreview" runat="server" ReadOnly="true" />
            LFE: <asp:TextBox ID="txtacmLFEchPreview" runat="server" ReadOnly="true" />
            <asp:Repeater ID="rptItemCategoryPreview" runat="server" OnItemDataBound="rptItemCategoryPreview_ItemDataBound">
                <ItemTemplate>
                    <asp:HiddenField ID="hfCategoryIdPreview" runat="server" Value='<%# Eval("CategoryID") %>' />
                    <asp:Repeater ID="rptItemsPreview" runat="server" OnItemDataBound="rptItemsPreview_ItemDataBound">
                        <ItemTemplate>
                            <asp:HiddenField ID="hfItemIdPreview" runat="server" Value='<%# Eval("ItemID") %>' />
                            <asp:HiddenField ID="hfHelpIdPreview" runat="server" Value='<%# Eval("HelpId") %>' />
                            <asp:HiddenField ID="hfItemExtraNamePreview" runat="server" Value='<%# Eval("ExtraName") %>' />
                            <asp:Label ID="lblItemPreRollPreview" runat="server" /><asp:Label ID="lblItemPostRollPreview" runat="server" />
                            <asp:Button ID="addWithDefaultPreview" runat="server" Text="Remove" />
                            <asp:Repeater ID="rptItemTestPreview" runat="server" OnItemDataBound="rptItemTestPreview_ItemDataBound">
                                <ItemTemplate>
                                    <asp:Panel ID="pnlChkDoSavePreview" runat="server"><asp:CheckBox ID="chkDoSavePreview" runat="server" /></asp:Panel>
                                    <asp:Panel ID="pnlTestNamePreview" runat="server" Visible="false"><asp:Label ID="lblTestNamePreview" runat="server" /><asp:Label ID="lblTestSeparatorPreview" runat="server" /></asp:Panel>
                                    <asp:Panel ID="pnlRelationOperatorPreview" runat="server" Visible="false"><asp:Label ID="ddlRelOperatorPreview" runat="server" /></asp:Panel>
                                    <asp:Repeater ID="rptTestArgsPreview" runat="server" OnItemDataBound="rptTestArgsPreview_ItemDataBound">
                                        <ItemTemplate>
                                            <asp:HiddenField ID="hfSeparatorPreview" runat="server" Value='<%# Eval("Separator") %>' />
                                            <asp:Label ID="lblNamePreview" runat="server" /><asp:Label ID="lblFunctionPreview" runat="server" />
                                            <asp:Panel ID="pnlTestMsgPreview" runat="server" Visible="false"><asp:Label ID="lblTestMsgPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="pnlTextBoxPreview" runat="server" Visible="false"><asp:Label ID="defaultTxtBoxPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="pnlMultiSelectListBoxPreview" runat="server" Visible="false"><asp:Label ID="defaultMultiSelectListBoxPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="pnlMultiCheckBoxPreview" runat="server" Visible="false"><asp:Label ID="defaultChkListPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="PnlRadioButtonListPreview" runat="server" Visible="false"><asp:Label ID="defaultRdbtnPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="pnlDropDownListPreview" runat="server" Visible="false"><asp:Label ID="dropDownListPreview" runat="server" /></asp:Panel>
                                            <asp:Panel ID="pnlSeperatorPreview" runat="server" Visible="false"><asp:Label ID="lblSeperatorPreview" runat="server" /></asp:Panel>
                                        </ItemTemplate>
                                    </asp:Repeater>
                                    <asp:Repeater ID="rptConditionsPreview" runat="server" OnItemDataBound="rptConditionsPreview_ItemDataBound">
                                        <ItemTemplate>
                                            <asp:HiddenField ID="HfSeparatorPreview" runat="server" Value='<%# Eval("Separator") %>' />
                                            <asp:Panel ID="pnlConditionPreview" runat="server" Visible="false">
                                                <asp:Label ID="lblCondNamePreview" runat="server" /><asp:Label ID="txtBoxCondPreview" runat="server" /><asp:Label ID="lblCondMsgPreview" runat="server" /><asp:Label ID="lblCondSeperatorPreview" runat="server" />
                                            </asp:Panel>
                                        </ItemTemplate>
                                    </asp:Repeater>
                                </ItemTemplate>
                            </asp:Repeater>
                        </ItemTemplate>
                    </asp:Repeater>
                </ItemTemplate>
            </asp:Repeater>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
