-- Aurora database schema for MariaDB, loaded by start.sh into the database `dbo` (so that the given
-- SQL's dbo.tbl_X names resolve) with sql_mode=MSSQL. Every statement can run again.
-- Types: ids INT; yes/no columns BOOLEAN (read back as bool), except those the given SQL compares
-- with 'true'/'False', which are ENUM('False','True'); XML documents LONGTEXT.

-- Users (MasterController.Business UserProvider; MasterController.Business JobLogic.SearchAndStreams search joins dbo.tbl_User AS [User]).
CREATE TABLE IF NOT EXISTS tbl_UserType (
    UserTypeId INT PRIMARY KEY,
    tUserType VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_NotificationType (
    id INT PRIMARY KEY,
    NotificationType VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_User (
    lUserId INT AUTO_INCREMENT PRIMARY KEY,
    tUserName VARCHAR(256) NOT NULL UNIQUE,
    tPassword VARCHAR(256),
    tFirstName VARCHAR(256),
    tLastName VARCHAR(256),
    tEmail VARCHAR(256),
    UserTypeId INT NOT NULL DEFAULT 2,
    NotificationTypeId INT NOT NULL DEFAULT 1,
    AttachPDF BOOLEAN,
    bIsActive BOOLEAN NOT NULL DEFAULT 1,
    DistinguishedName VARCHAR(1024) NOT NULL DEFAULT '',
    dCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Verification units (GetSlaves; MasterController.Business Slaves) and this master (MasterController.Business Master).
CREATE TABLE IF NOT EXISTS tbl_Slave (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ProtocolName VARCHAR(20) NOT NULL DEFAULT 'tcp',
    HostName VARCHAR(256) NOT NULL,
    PortNumber INT NOT NULL,
    ServiceName VARCHAR(256) NOT NULL,
    Active BOOLEAN NOT NULL DEFAULT 1,
    LicenseKey VARCHAR(256),
    OnlineActivation BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tbl_MasterController (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    tMacId VARCHAR(64) NOT NULL,
    tIpAddress VARCHAR(64) NOT NULL
);

-- Name/value settings (universal time codes, LDAP, UI language option, custom CSS, ...).
CREATE TABLE IF NOT EXISTS tbl_Settings (
    Name VARCHAR(128) PRIMARY KEY,
    Value LONGTEXT
);

CREATE TABLE IF NOT EXISTS tbl_SMTPInfo (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ServerIPAddress VARCHAR(256),
    FromEmailId VARCHAR(256),
    PortNumber VARCHAR(10),
    AuthenticationType TINYINT UNSIGNED NOT NULL DEFAULT 0,
    EmailUser VARCHAR(256),
    EmailPassword VARCHAR(1024),
    ConnectionType TINYINT UNSIGNED NOT NULL DEFAULT 0,
    EmailSubjectFormat VARCHAR(1024)
);

-- Legacy "item" templates (MasterController.Business TemplateProcess; MasterController.Wcf NewTemplateData reads tbl_Template).
CREATE TABLE IF NOT EXISTS tbl_Template (
    lTemplateId INT AUTO_INCREMENT PRIMARY KEY,
    tTemplateName VARCHAR(256) NOT NULL,
    tStartTimeCode VARCHAR(20),
    tEndTimeCode VARCHAR(20),
    bIsActive ENUM('False','True') NOT NULL DEFAULT 'True',
    isSmart ENUM('False','True') NOT NULL DEFAULT 'False',
    Xml LONGTEXT,
    lUserId INT,
    dCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tbl_ItemType (
    lItemTypeId INT PRIMARY KEY,
    tItemType VARCHAR(128) NOT NULL,
    bIsActive BOOLEAN NOT NULL DEFAULT 1,
    bIsDefaultSelected BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tbl_ItemUnit (
    lItemUnitId INT PRIMARY KEY,
    tItemUnit VARCHAR(64) NOT NULL,
    tText VARCHAR(128)
);

CREATE TABLE IF NOT EXISTS tbl_TemplateItemDefinition (
    lItemId INT PRIMARY KEY,
    lItemTypeId INT NOT NULL,
    tItem VARCHAR(256) NOT NULL,
    tText VARCHAR(256),
    tItemUnits VARCHAR(256),
    tCheckType VARCHAR(64),
    Help VARCHAR(1024),
    TestName VARCHAR(256),
    ConditionTestName VARCHAR(256),
    ConditionTestDefaultValue VARCHAR(256),
    ConditionTestFunction VARCHAR(256),
    ConditionTestUnit VARCHAR(64),
    HideFunction BOOLEAN NOT NULL DEFAULT 0,
    tDefaultValue VARCHAR(256),
    tHoverText VARCHAR(1024),
    NumberOfTests INT NOT NULL DEFAULT 1,
    NumberOfControls INT NOT NULL DEFAULT 1,
    "Separator" VARCHAR(10),
    tAvgFunctions VARCHAR(256),
    ItemKey INT NOT NULL DEFAULT 0,
    IsEnable BOOLEAN NOT NULL DEFAULT 1,
    IsTimeCode BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tbl_TemplateItem (
    lTemplateItemId INT AUTO_INCREMENT PRIMARY KEY,
    lTemplateId INT NOT NULL,
    lItemId INT NOT NULL,
    lItemUnitId INT,
    tExpression VARCHAR(1024),
    isTemplateItemActive BOOLEAN NOT NULL DEFAULT 1,
    ConditionTestValue VARCHAR(256),
    tStartTimeCode VARCHAR(20),
    tEndTimeCode VARCHAR(20)
);

-- Profiles and profile templates (AuroraTemplateUpgrader; MasterController.Business ProfileProvider; MasterController.Business JobLogic.SearchAndStreams search).
-- Profile types as AuroraTemplateUpgrader's Updater numbers them; names as MasterController.Wcf XmlValidation names them.
CREATE TABLE IF NOT EXISTS tbl_ProfileType (
    Id INT PRIMARY KEY,
    Name VARCHAR(64) NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS tbl_Profile (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL,
    bIsActive BOOLEAN NOT NULL DEFAULT 1,
    ProfileTypeId INT NOT NULL,
    Xml LONGTEXT,
    Visibility BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tbl_ProfileTemplate (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL,
    bIsActive BOOLEAN NOT NULL DEFAULT 1,
    Xml LONGTEXT,
    ProfileDefaultId INT,
    ProfileAudioReportId INT,
    ProfileFileReadId INT,
    ProfileQcTestsId INT,
    IsCreatedFromAPI BOOLEAN NOT NULL DEFAULT 0
);

-- QC-test catalogue the template editors read (MasterController.Wcf NewTemplateData, MasterController.Business QcTestsProcess).
CREATE TABLE IF NOT EXISTS tbl_ItemCategory (
    Id INT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL,
    IsActive BOOLEAN NOT NULL DEFAULT 1,
    DisplayOrder INT NOT NULL DEFAULT 0
);

-- The web copies every column of tbl_Item by position.
CREATE TABLE IF NOT EXISTS tbl_Item (
    Id INT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL,
    CategoryId INT,
    HelpFileName VARCHAR(256),
    IsPrePostRoll BOOLEAN,
    IsActive BOOLEAN,
    DisplayOrder INT,
    DefaultPreRoll VARCHAR(20),
    DefaultPostRoll VARCHAR(20),
    EBUTestCodes VARCHAR(256)
);

CREATE TABLE IF NOT EXISTS tbl_ItemTest (
    Id INT PRIMARY KEY,
    ItemId INT,
    Name VARCHAR(256) NOT NULL,
    DataFunction VARCHAR(256),
    HelpText VARCHAR(2048),
    ArgumentFieldSeparator VARCHAR(10),
    "Separator" VARCHAR(10),
    DefaultPreRoll VARCHAR(20),
    DefaultPostRoll VARCHAR(20),
    HideName BOOLEAN,
    HideRelationalOperator BOOLEAN,
    IsActive BOOLEAN,
    IsEnabled BOOLEAN,
    IsPrePostRoll BOOLEAN,
    DisplayOrder INT
);

CREATE TABLE IF NOT EXISTS tbl_RelationalOperator (
    Id INT PRIMARY KEY,
    Name VARCHAR(64) NOT NULL,
    code VARCHAR(10) NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_ItemTestRelationalOperator (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemTestId INT NOT NULL,
    RelationaloperatorId INT NOT NULL,
    UNIQUE (ItemTestId, RelationaloperatorId)
);

CREATE TABLE IF NOT EXISTS tbl_OptionList (
    Id INT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_OptionListMember (
    Id INT PRIMARY KEY,
    OptionListId INT,
    Name VARCHAR(256) NOT NULL,
    Value VARCHAR(256),
    Label VARCHAR(256)
);

CREATE TABLE IF NOT EXISTS tbl_ItemTestArgument (
    Id INT PRIMARY KEY,
    ItemTestId INT NOT NULL,
    OptionListId INT,
    UITypeId INT,
    ValueType INT NOT NULL DEFAULT 0,
    Value VARCHAR(256),
    DefaultValue VARCHAR(256),
    Label VARCHAR(256),
    Format VARCHAR(64),
    "Separator" VARCHAR(10),
    ValidExpression VARCHAR(512),
    ErrorMessage VARCHAR(512),
    XmlName VARCHAR(128),
    XmlNameOptions VARCHAR(512)
);

CREATE TABLE IF NOT EXISTS tbl_ItemTestCondition (
    Id INT PRIMARY KEY,
    ItemTestId INT,
    RelationalOperatorId INT,
    CondNameHidden BOOLEAN,
    Name VARCHAR(256),
    DefaultValue VARCHAR(256),
    CondLabel VARCHAR(256),
    "Separator" VARCHAR(10),
    ValidExpression VARCHAR(512),
    ErrorMessage VARCHAR(512),
    XmlName VARCHAR(128),
    XmlNameOptions VARCHAR(512)
);

-- Values a QC-tests profile or a template sets for the catalogue.
CREATE TABLE IF NOT EXISTS tbl_ProfileItemValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemId INT NOT NULL,
    ProfileId INT NOT NULL,
    PreRoll VARCHAR(20),
    PostRoll VARCHAR(20)
);

CREATE TABLE IF NOT EXISTS tbl_ProfileItemTestValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemTestId INT NOT NULL,
    ProfileId INT NOT NULL,
    ItemTestRelOperCode VARCHAR(10),
    PreRoll VARCHAR(20),
    PostRoll VARCHAR(20)
);

CREATE TABLE IF NOT EXISTS tbl_ProfileTestArgValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemTestArgId INT NOT NULL,
    ProfileId INT NOT NULL,
    Value VARCHAR(1024)
);

CREATE TABLE IF NOT EXISTS tbl_ProfileTestConditionValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ConditionId INT NOT NULL,
    ProfileId INT NOT NULL,
    Value VARCHAR(1024)
);

CREATE TABLE IF NOT EXISTS tbl_TemplateItemValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemId INT NOT NULL,
    TemplateId INT NOT NULL,
    PreRoll VARCHAR(20),
    PostRoll VARCHAR(20)
);

CREATE TABLE IF NOT EXISTS tbl_TemplateItemTestValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemTestId INT NOT NULL,
    TemplateId INT NOT NULL,
    ItemTestRelOperCode VARCHAR(10),
    PreRoll VARCHAR(20),
    PostRoll VARCHAR(20)
);

CREATE TABLE IF NOT EXISTS tbl_TemplateTestArgValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ItemTestArgId INT NOT NULL,
    TemplateId INT NOT NULL,
    Value VARCHAR(1024)
);

CREATE TABLE IF NOT EXISTS tbl_TemplateTestConditionValue (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    ConditionId INT NOT NULL,
    TemplateId INT NOT NULL,
    Value VARCHAR(1024)
);

-- Jobs and their streams (MasterController.Business JobProcess; MasterController.Business JobLogic.SearchAndStreams search reads dbo.tbl_JobInfo).
CREATE TABLE IF NOT EXISTS tbl_JobInfo (
    lJobId INT AUTO_INCREMENT PRIMARY KEY,
    tJobCode VARCHAR(256),
    lTemplateId INT,
    ProfileTemplateId INT,
    lFileReadProfileId INT,
    lUserId INT NOT NULL,
    tContainerPath VARCHAR(2048),
    tContainerName VARCHAR(1024),
    tReportFolder VARCHAR(2048),
    lSortOrder INT NOT NULL DEFAULT 0,
    dJobAdded DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    dLastModified DATETIME,
    dProcessStart DATETIME,
    dProcessEnd DATETIME,
    lJobStatusId INT NOT NULL DEFAULT 1,
    bIsOnHold BOOLEAN NOT NULL DEFAULT 0,
    lErrorCount INT NOT NULL DEFAULT 0,
    lWarningCount INT NOT NULL DEFAULT 0,
    lMaxTryCount INT NOT NULL DEFAULT 0,
    IsGenerateTemplate BOOLEAN NOT NULL DEFAULT 0,
    bIsxjcf BOOLEAN NOT NULL DEFAULT 0,
    IsMD5HashProcessed BOOLEAN NOT NULL DEFAULT 0,
    JobPriority INT NOT NULL DEFAULT 0,
    ContainerMoveDestination VARCHAR(2048),
    ContainerMoveReason VARCHAR(1024),
    ProcessingVU VARCHAR(256),
    FingerprintFilePath VARCHAR(2048)
);

CREATE TABLE IF NOT EXISTS tbl_JobStream (
    StreamId INT AUTO_INCREMENT PRIMARY KEY,
    lJobId INT NOT NULL,
    StreamCode VARCHAR(64),
    StreamName VARCHAR(256),
    Codec VARCHAR(128),
    IsSelected BOOLEAN NOT NULL DEFAULT 1,
    StreamPID VARCHAR(64),
    Runtime VARCHAR(64),
    IsTruncated BOOLEAN NOT NULL DEFAULT 0,
    StreamType VARCHAR(64),
    Is4KVideoInStream BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tbl_ToBeDeletedJobFolder (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    JobFolderPath VARCHAR(2048) NOT NULL
);

-- Hot folders and the containers they picked up (MasterController.Business; AuroraTray GetHotFolderItems and friends).
CREATE TABLE IF NOT EXISTS tbl_HotFolder (
    id INT AUTO_INCREMENT PRIMARY KEY,
    hotFolderName VARCHAR(2048) NOT NULL,
    TemplateId INT,
    SmartTemplateId INT,
    lUserId INT,
    SuccessPath VARCHAR(2048),
    ErrorPath VARCHAR(2048),
    cascaded INT NOT NULL DEFAULT 0,
    subfolders BOOLEAN NOT NULL DEFAULT 0,
    sortMode INT NOT NULL DEFAULT 0,
    priority INT NOT NULL DEFAULT 0,
    useTemplateLocation BOOLEAN NOT NULL DEFAULT 0,
    LeaveFilesInPlace BOOLEAN NOT NULL DEFAULT 0,
    ForeignKeyApplied BOOLEAN NOT NULL DEFAULT 0,
    IncludeFilters VARCHAR(2048),
    ExcludeFilters VARCHAR(2048),
    MoveSidecarFiles BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tbl_HotFolderItem (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    HotFolderId INT,
    HotFolderPath VARCHAR(2048) NOT NULL,
    Container VARCHAR(1024) NOT NULL,
    TemplateName VARCHAR(256),
    JobId INT NOT NULL DEFAULT 0,
    JobStatus VARCHAR(64),
    NewLocation VARCHAR(2048),
    Status VARCHAR(64),
    HashCode VARCHAR(256),
    dCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- DXW index files.
CREATE TABLE IF NOT EXISTS tbl_DXWConfiguration (
    id INT AUTO_INCREMENT PRIMARY KEY,
    FolderPath VARCHAR(2048) NOT NULL,
    RegExForAudioFiles VARCHAR(1024),
    RegExForVideoFiles VARCHAR(1024),
    LocationPreference TINYINT UNSIGNED NOT NULL DEFAULT 0,
    UserDefinedFolderPath VARCHAR(2048)
);

CREATE TABLE IF NOT EXISTS tbl_DXWFile (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    FilePath VARCHAR(2048) NOT NULL,
    HashCode VARCHAR(256),
    DXWConfigId INT NOT NULL
);

-- Credentials of FTP, S3 and CIFS locations (MasterController.Business SettingsProvider).
CREATE TABLE IF NOT EXISTS tbl_FilePathCredential (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256),
    Path VARCHAR(2048) NOT NULL,
    UserName VARCHAR(256),
    Password VARCHAR(256)
);

CREATE TABLE IF NOT EXISTS tbl_S3FilePathCredential (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    EndpointUrl VARCHAR(1024),
    AccessKey VARCHAR(256),
    SecretKey VARCHAR(256),
    BucketName VARCHAR(256) NOT NULL,
    SignatureVersion VARCHAR(10),
    SessionTokens VARCHAR(4096)
);

CREATE TABLE IF NOT EXISTS tbl_CifsFilePathCredential (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256),
    Path VARCHAR(2048) NOT NULL,
    UserName VARCHAR(256),
    Password VARCHAR(256)
);

-- CeriTalk / Ixtavik API: media sets, their files and the API jobs over them.
CREATE TABLE IF NOT EXISTS tbl_MediaSet (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL UNIQUE,
    dCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tbl_MediaFile (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    MediaSetId INT NOT NULL,
    FileURL VARCHAR(2048) NOT NULL,
    AuroraJobId INT,
    FileSize BIGINT
);

CREATE TABLE IF NOT EXISTS tbl_IxtavikJob (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL UNIQUE,
    MediaSetId INT NOT NULL,
    MediaSetName VARCHAR(256),
    ProfileName VARCHAR(256),
    dCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tbl_ErrorMessage (
    ErrorCode INT PRIMARY KEY,
    ErrorMessage VARCHAR(1024) NOT NULL
);

-- Reports, result comparison, languages, UI texts, IMF assets, custom resources.
CREATE TABLE IF NOT EXISTS tbl_ReportTrendChart (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    TestId VARCHAR(64) NOT NULL,
    ReportDate DATE NOT NULL,
    Errors BIGINT NOT NULL DEFAULT 0,
    Warnings BIGINT NOT NULL DEFAULT 0,
    Infos BIGINT NOT NULL DEFAULT 0,
    UNIQUE (TestId, ReportDate)
);

CREATE TABLE IF NOT EXISTS tbl_ComparisonJob (
    refId INT NOT NULL,
    dwnsId INT NOT NULL,
    usedCnt INT NOT NULL,
    status INT NOT NULL DEFAULT 0,
    percentageComplete INT NOT NULL DEFAULT 0,
    completeDate DATETIME,
    PRIMARY KEY (refId, dwnsId, usedCnt)
);

CREATE TABLE IF NOT EXISTS tbl_Languages (
    id INT PRIMARY KEY,
    tLanguageCode VARCHAR(16) NOT NULL,
    tLanguageName VARCHAR(64) NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_MultiLanguageUI (
    id INT AUTO_INCREMENT PRIMARY KEY,
    ModuleName VARCHAR(128) NOT NULL,
    Name VARCHAR(256) NOT NULL,
    Value VARCHAR(2048)
);

CREATE TABLE IF NOT EXISTS tbl_AssetDetails (
    TrackFileId VARCHAR(64) PRIMARY KEY,
    FilePath VARCHAR(2048) NOT NULL,
    dLastUsed DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS tbl_CustomResourceFiles (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(256) NOT NULL,
    ResourceType VARCHAR(64) NOT NULL,
    FilePath VARCHAR(2048),
    IsActive BOOLEAN NOT NULL DEFAULT 1,
    Content LONGTEXT,
    DateModified DATETIME
);

-- Audio fingerprint file of each stream (MID in the report) of a job (MasterController.Business/ResultComparison result comparison).
CREATE TABLE IF NOT EXISTS tbl_JobFingerprint (
    lJobId INT NOT NULL,
    StreamMID INT NOT NULL,
    FilePath VARCHAR(2048) NOT NULL,
    PRIMARY KEY (lJobId, StreamMID)
);

-- IBI and quality error data a unit measured for a media file, by file name and size (MasterController.Business
-- CommonLogic.SaveIBIData/SaveQualityErrorData; the API hands them out).
CREATE TABLE IF NOT EXISTS tbl_MediaData (
    DataType VARCHAR(32) NOT NULL,
    MediaName VARCHAR(1024) NOT NULL,
    MediaSize BIGINT NOT NULL,
    Data LONGBLOB,
    IndexData LONGBLOB,
    PRIMARY KEY (DataType, MediaName(255), MediaSize)
);
