-- Rows a first start needs. Every row has a fixed key and INSERT IGNORE leaves an existing row as
-- it is, so loading this again adds nothing.

-- User types as the code names them (MasterController.Business LDAPSearchResult: 2 = General; MasterController.Business JobLogic: superuser).
INSERT IGNORE INTO tbl_UserType (UserTypeId, tUserType) VALUES
    (1, 'Admin'), (2, 'General'), (3, 'SuperUser');

INSERT IGNORE INTO tbl_NotificationType (id, NotificationType) VALUES
    (1, 'None'), (2, 'Email');

-- The administrator (MasterController.Wcf CustomizeStartup resets the password of the user named admin).
INSERT IGNORE INTO tbl_User (lUserId, tUserName, tPassword, tFirstName, tLastName, tEmail,
    UserTypeId, NotificationTypeId, AttachPDF, bIsActive) VALUES
    (1, 'admin', 'admin', 'Admin', '', '', 1, 1, 1, 1);

-- Profile types: ids of AuroraTemplateUpgrader's Updater, names of MasterController.Wcf's XmlValidation.
INSERT IGNORE INTO tbl_ProfileType (Id, Name) VALUES
    (1, 'QCTests'), (2, 'AutoFixCorrection'), (3, 'DefaultConditions'),
    (4, 'AudioLayoutAndReporting'), (5, 'FileReadConditions');

-- Default settings, in the formats their readers parse (MasterController.Business LDAPServerSettings,
-- LDAPSearchSettings; JobLogic universal time codes).
INSERT IGNORE INTO tbl_Settings (Name, Value) VALUES
    ('StartTimeCode', '00:00:00:00'),
    ('EndTimeCode', '00:00:00:00'),
    ('LDAPServer', 'Server='''';Port=''389'';UseSSL=''False'';'),
    ('LDAPSearchSettings', ''),
    ('UILanguageOption', 'en'),
    ('CustomCSSName', ''),
    ('AnalyticsCompareFingerprintsEnabled', 'False');

-- The default results XSL, which the site's template view and print preview (WebUI TemplateViewV1,
-- Web.Business TemplatePresenter) cut at its text() rule and its "Template Specific Templates" mark and
-- apply to each branch of a template: one table row a default condition or a QC test's setup.
-- Its content is stored as Developer.aspx stores it, GZip-compressed and Base64-encoded; the text:
-- <?xml version="1.0" encoding="utf-8"?>
-- <xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
--     <xsl:output method="html"/>
--     <xsl:template match="text()"/>
--     <!-- Template Specific Templates -->
--     <xsl:template match="Default/*">
--         <tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/><xsl:for-each select="@*"><xsl:text> </xsl:text><xsl:value-of select="name()"/>=<xsl:value-of select="."/></xsl:for-each></td></tr>
--     </xsl:template>
--     <xsl:template match="Setup">
--         <tr><td>Test <xsl:value-of select="@id"/></td><td><xsl:for-each select="@*[name() != &quot;id&quot;]"><xsl:value-of select="name()"/>=<xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
--     </xsl:template>
-- </xsl:stylesheet>
INSERT IGNORE INTO tbl_CustomResourceFiles (ID, Name, ResourceType, IsActive, Content) VALUES
    (1, 'Default', 'Results.xsl', 1, CONCAT(
        'H4sIAAAAAAACA6VSy07DMBC89ytcHxAgOabiQkLs9sCRW3tAQhysZNNEsuMQr5vw9+RRQgWhCOGLHzuzszNyvG6NJgeoXWFLQVfB',
        'DSVQJjYtyr2gHjN2R9dyEbdORw7fNLgcAL8QuhalizqIoDliFXHeNE3Q3Aa23vNVGIb8afvId7UqXWZrQ+WCdGvoaT1WHokBzG3a',
        '042m/KSOYCqtEIhRmOSCIrR4eTVBloyR3QdkW0FSZEUyvTjC2JleD5Apr5FfHwcagFjLGFM5EA5Ke2A2Iw40JChoqQwM6jHvMT/i',
        'gh7SVzq7DFSST5VNJ3YcpkVJYj6df1EUZ5T4qdRxNt4ZGa3zU+9n4tgC+momih04JPPqmyL9FsaM5efRBVkKcvHqLd4X6bi/0P/Y',
        'no/xT2GM98+PLd8BLsILdRADAAA='));

INSERT IGNORE INTO tbl_Languages (id, tLanguageCode, tLanguageName) VALUES
    (1, 'en', 'English');

-- Legacy template item types and units.
INSERT IGNORE INTO tbl_ItemType (lItemTypeId, tItemType, bIsActive, bIsDefaultSelected) VALUES
    (1, 'Video', 1, 1), (2, 'Audio', 1, 0), (3, 'Container', 1, 0);

INSERT IGNORE INTO tbl_ItemUnit (lItemUnitId, tItemUnit, tText) VALUES
    (1, 'SEC', 'Seconds'), (2, 'MSC', 'Milliseconds'), (3, 'MIN', 'Minutes'), (4, 'HRS', 'Hours');

-- QC-test catalogue of the template editors: categories, items (HelpFileName is the help id the
-- legacy editor NewTemplate writes as the item's setup id), their tests (DataFunction is the
-- setup id a QC-tests profile writes, e.g. <Setup id="3009">), operators, arguments and conditions
-- (XmlName an attribute of that Setup). The editors know a test by its item's HelpFileName,
-- followed by '.' and the name of the item's inactive test when it has one (Web.Business
-- QcTestsProcess.GetItems: 6003 and 005 make 6003.005).
INSERT IGNORE INTO tbl_ItemCategory (Id, Name, IsActive, DisplayOrder) VALUES
    (1, 'Video', 1, 1), (2, 'Audio', 1, 2);

INSERT IGNORE INTO tbl_Item (Id, Name, CategoryId, HelpFileName, IsPrePostRoll, IsActive,
    DisplayOrder, DefaultPreRoll, DefaultPostRoll, EBUTestCodes) VALUES
    (1, 'Video Bit Rate', 1, '3009', 0, 1, 1, '', '', ''),
    (2, 'Luminance', 1, '4026', 0, 1, 2, '', '', ''),
    (3, 'Audio Bit Rate', 2, '5006', 0, 1, 1, '', '', ''),
    (4, 'Audio Silence', 2, '6002', 0, 1, 2, '', '', ''),
    (5, 'Audio Mute', 2, '6017', 0, 1, 3, '', '', ''),
    (6, 'Loudness', 2, '6003', 0, 1, 4, '', '', '');

INSERT IGNORE INTO tbl_ItemTest (Id, ItemId, Name, DataFunction, HelpText, ArgumentFieldSeparator,
    "Separator", DefaultPreRoll, DefaultPostRoll, HideName, HideRelationalOperator, IsActive,
    IsEnabled, IsPrePostRoll, DisplayOrder) VALUES
    (1, 1, 'Video bit rate', '3009', '', ',', ';', '', '', 0, 0, 1, 1, 0, 1),
    (2, 2, 'Luminance transient', '4026', '', ',', ';', '', '', 0, 1, 1, 1, 0, 1),
    (3, 3, 'Audio bit rate', '5006', '', ',', ';', '', '', 0, 0, 1, 1, 0, 1),
    (4, 4, 'Audio silence', '6002', '', ',', ';', '', '', 0, 1, 1, 1, 0, 1),
    (5, 5, 'Audio mute', '6017', '', ',', ';', '', '', 0, 1, 1, 1, 0, 1),
    (6, 6, 'Loudness', '6003.005', '', ',', ';', '', '', 0, 1, 1, 1, 0, 1),
    (7, 6, '005', '6003.005', '', ',', ';', '', '', 0, 1, 0, 1, 0, 2);

INSERT IGNORE INTO tbl_RelationalOperator (Id, Name, code) VALUES
    (1, 'Equal to', 'eq'), (2, 'Not equal to', 'ne'), (3, 'Greater than', 'gt'),
    (4, 'Less than', 'lt');

INSERT IGNORE INTO tbl_ItemTestRelationalOperator (Id, ItemTestId, RelationaloperatorId) VALUES
    (1, 1, 1), (2, 1, 3), (3, 1, 4), (4, 3, 1), (5, 3, 3), (6, 3, 4);

INSERT IGNORE INTO tbl_OptionList (Id, Name) VALUES
    (1, 'Channels');

INSERT IGNORE INTO tbl_OptionListMember (Id, OptionListId, Name, Value, Label) VALUES
    (1, 1, 'Any', 'Any', 'Any channel'), (2, 1, 'All', 'All', 'All channels');

-- UITypeId as Shared's UIType numbers them (1 = text box).
INSERT IGNORE INTO tbl_ItemTestArgument (Id, ItemTestId, OptionListId, UITypeId, ValueType, Value,
    DefaultValue, Label, Format, "Separator", ValidExpression, ErrorMessage, XmlName, XmlNameOptions) VALUES
    (1, 1, NULL, 1, 0, '', '0', 'Tolerance (bps)', '', '', '^[0-9]+$', 'Enter a whole number', 'tolerance_bps', ''),
    (2, 3, NULL, 1, 0, '', '0', 'Tolerance (bps)', '', '', '^[0-9]+$', 'Enter a whole number', 'tolerance_aud_bps', ''),
    (3, 4, 1, 1, 0, '', 'Any', 'Channels', '', '', '', '', 'useOnlyChannels', ''),
    (4, 5, 1, 1, 0, '', 'Any', 'Channels', '', '', '', '', 'muteOnSpecificChannels', '');

INSERT IGNORE INTO tbl_ItemTestCondition (Id, ItemTestId, RelationalOperatorId, CondNameHidden, Name,
    DefaultValue, CondLabel, "Separator", ValidExpression, ErrorMessage, XmlName, XmlNameOptions) VALUES
    (1, 1, 1, 0, 'Negative tolerance', '0', 'Negative tolerance (bps)', '', '^[0-9]+$', 'Enter a whole number', 'tolerance_negative_bps', ''),
    (2, 3, 1, 0, 'Negative tolerance', '0', 'Negative tolerance (bps)', '', '^[0-9]+$', 'Enter a whole number', 'tolerance_aud_negative_bps', '');

-- Messages of the CeriTalk (Ixtavik) API by code, with the placeholders its callers fill in
-- (MasterController.Wcf Ceritalk/CeritalkQualified/CeriTalkUtil).
INSERT INTO tbl_ErrorMessage (ErrorCode, ErrorMessage) VALUES
    (60002, 'The media set {0} does not exist.'),
    (60003, 'Error in {0}: {1}'),
    (60004, 'The required parameter {0} is missing.'),
    (60005, 'The URL {0} is not accessible.'),
    (60006, 'The file {0} could not be added to the media set.'),
    (60007, 'The database operation failed.'),
    (60008, 'The job for the media file {0} could not be created.'),
    (60009, 'The media set {0} is used by a job and cannot be {1}.'),
    (60010, 'The job {0} does not exist.'),
    (60011, 'The action {0} on job {1} failed with status {2}.'),
    (60012, 'The time range from {0} to {1} is not valid.'),
    (60013, 'The media set {0} has reached its limit of one media file.')
    ON DUPLICATE KEY UPDATE ErrorMessage = VALUES(ErrorMessage);

-- Default profiles, one of each branch the template editors compose, and the template made of
-- them, in the XML the editors save (WebUI AuroraProfile.*; MasterController.Wcf validates them by its XSDs).
INSERT IGNORE INTO tbl_Profile (Id, Name, bIsActive, ProfileTypeId, Xml, Visibility) VALUES
    (1, 'Default QC Tests', 1, 1, '<Template name="Default QC Tests"><Test type="QC"><Setup id="3009" tolerance_bps="0" minMaxEqual="Maximum"><TestPreRoll>UseProfileDefaults</TestPreRoll><TestPostRoll>UseProfileDefaults</TestPostRoll><TestSpotCheck>UseProfileDefaults</TestSpotCheck><TestThresholdType>UseDefault</TestThresholdType><TestInfoUntilOccurences>UseDefault</TestInfoUntilOccurences><TestWarningUntilOccurences>UseDefault</TestWarningUntilOccurences><TestErrorUntilOccurences>UseDefault</TestErrorUntilOccurences><TestLimitReachedAction>UseDefault</TestLimitReachedAction><TestBlackLevel>UseDefault</TestBlackLevel><TestWhiteLevel>UseDefault</TestWhiteLevel><IgnoreSpecificErrors IgnorableErrorIDs="" SuppressErrorsCompletely="No" /></Setup></Test></Template>', 1),
    (2, 'Default Conditions', 1, 3, '<Template name="Default Conditions"><Default><TemplateThresholdType>ErrorUntil</TemplateThresholdType><TemplateInfoUntilOccurences>0</TemplateInfoUntilOccurences><TemplateWarningUntilOccurences>0</TemplateWarningUntilOccurences><TemplateErrorUntilOccurences>-1</TemplateErrorUntilOccurences><TemplateLimitReachedAction>0</TemplateLimitReachedAction><TemplateBlackLevel>16</TemplateBlackLevel><TemplateWhiteLevel>235</TemplateWhiteLevel><TemplateTitleCardLocationType>First</TemplateTitleCardLocationType><TemplateTitleCardLocationValue /><TemplateFrameInfoEnabled>False</TemplateFrameInfoEnabled><TemplateApplyFilterToLuminance>No</TemplateApplyFilterToLuminance><TemplateEnableScriptExecution>False</TemplateEnableScriptExecution><TemplateTestsPassedMoveLocation /><TemplateTestsFailedMoveLocation /><EmailOptions><EmailOption emailEvent="2" emailTo="qc@localhost" attachments="1" /></EmailOptions></Default></Template>', 1),
    (3, 'Default Audio Layout', 1, 4, '<Template name="Default Audio Layout"><Default><TemplateAC3CRCMode>False</TemplateAC3CRCMode><TemplateAvgAudioLoudnessMode>1</TemplateAvgAudioLoudnessMode><AudioServiceMap stereopairintoasm="false">T2=Stereo;</AudioServiceMap><CorrectedAudioFilesLocationMode>2</CorrectedAudioFilesLocationMode><AudioChannelOrder>L R C LFE Ls Rs</AudioChannelOrder><UseMetadataForChannelOrder>True</UseMetadataForChannelOrder><ASMMismatchAlertType>1</ASMMismatchAlertType></Default></Template>', 1),
    (4, 'Default File Read', 1, 5, '<Template name="Default File Read"><Default><TemplatePreRoll SEC="0" MSC="0" MIN="0" HRS="0">00</TemplatePreRoll><TemplatePostRoll SEC="0" MSC="0" MIN="0" HRS="0">00</TemplatePostRoll><TemplateSpotCheck SEC="0" MSC="0" MODE="NoSpotCheck" MIN="0" HRS="0">00</TemplateSpotCheck></Default></Template>', 1);

INSERT IGNORE INTO tbl_ProfileTemplate (Id, Name, bIsActive, Xml, ProfileDefaultId, ProfileAudioReportId,
    ProfileFileReadId, ProfileQcTestsId) VALUES
    (1, 'Default', 1, '<Template name="Default"><Branches><FileReadConditions file="Default File Read.xml" /><DefaultConditions file="Default Conditions.xml" /><AudioLayoutAndReporting file="Default Audio Layout.xml" /><QCTests file="Default QC Tests.xml" /></Branches></Template>', 2, 3, 4, 1);
