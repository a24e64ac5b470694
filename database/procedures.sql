-- Stored procedures the given code calls by name, with the parameters and result columns of
-- their callers. Loaded by start.sh after schema.sql; CREATE OR REPLACE makes a reload safe.
DELIMITER //

-- CheckForUpdate, AuroraTray tray, MasterController.Business Slaves: every verification unit.
CREATE OR REPLACE PROCEDURE GetSlaves()
BEGIN
    SELECT Id, HostName, PortNumber, ProtocolName, ServiceName, Active, LicenseKey, OnlineActivation
    FROM tbl_Slave ORDER BY Id;
END //

-- MasterController.Services Form1: every legacy template.
CREATE OR REPLACE PROCEDURE GetTemplates()
BEGIN
    SELECT lTemplateId, tTemplateName, tStartTimeCode, tEndTimeCode, bIsActive, isSmart, Xml
    FROM tbl_Template ORDER BY tTemplateName;
END //

-- MasterController.Wcf NewTemplateData.SaveXmlTemplateGetNewTID: templateId 0 adds a template, otherwise that
-- template is updated; newTemplateId is the template's id.
CREATE OR REPLACE PROCEDURE SaveNewTemplate(
    IN templateId INT, IN templateName VARCHAR(256), IN startTimeCode VARCHAR(20),
    IN endTimeCode VARCHAR(20), IN IsActive BOOLEAN, IN TemplateXML LONGTEXT, IN isSmart BOOLEAN,
    IN userId INT, OUT newTemplateId INT)
BEGIN
    IF templateId = 0 THEN
        INSERT INTO tbl_Template (tTemplateName, tStartTimeCode, tEndTimeCode, bIsActive, isSmart, Xml, lUserId)
        VALUES (templateName, startTimeCode, endTimeCode, IF(IsActive, 'True', 'False'),
                IF(isSmart, 'True', 'False'), TemplateXML, userId);
        SET newTemplateId = LAST_INSERT_ID();
    ELSE
        UPDATE tbl_Template AS t SET t.tTemplateName = templateName, t.tStartTimeCode = startTimeCode,
            t.tEndTimeCode = endTimeCode, t.bIsActive = IF(IsActive, 'True', 'False'),
            t.isSmart = IF(isSmart, 'True', 'False'), t.Xml = TemplateXML
        WHERE t.lTemplateId = templateId;
        SET newTemplateId = templateId;
    END IF;
END //

-- MasterController.Wcf NewTemplateData.SaveXmlProfile: profileType is a type name of tbl_ProfileType
-- (QCTests, DefaultConditions, ...); profileId 0 adds a profile, otherwise it is updated.
CREATE OR REPLACE PROCEDURE SaveNewProfile(
    IN profileId INT, IN profileName VARCHAR(256), IN IsActive BOOLEAN, IN ProfileXML LONGTEXT,
    IN profileType VARCHAR(64), OUT newProfileId INT)
BEGIN
    IF profileId = 0 THEN
        INSERT INTO tbl_Profile (Name, bIsActive, ProfileTypeId, Xml)
        SELECT profileName, IsActive, Id, ProfileXML FROM tbl_ProfileType WHERE Name = profileType;
        SET newProfileId = IF(ROW_COUNT() > 0, LAST_INSERT_ID(), NULL);
    ELSE
        UPDATE tbl_Profile AS p SET p.Name = profileName, p.bIsActive = IsActive, p.Xml = ProfileXML
        WHERE p.Id = profileId;
        SET newProfileId = profileId;
    END IF;
END //

-- AuroraTray tray: every hot-folder item, under the column names its grid reads.
CREATE OR REPLACE PROCEDURE GetHotFolderItems()
BEGIN
    SELECT Id, HotFolderPath AS "HotFolder Path", Container, TemplateName AS "Template",
        JobId AS "Job Id", JobStatus AS "Job Status", NewLocation AS "New Location", Status
    FROM tbl_HotFolderItem ORDER BY Id;
END //

-- AuroraTray tray: containers the master has processed, with the location to move them to, oldest first.
CREATE OR REPLACE PROCEDURE GetToBeMovedConatiner()
BEGIN
    SELECT Id, HotFolderPath AS "HotFolder Path", Container, TemplateName AS "Template",
        JobId AS "Job Id", JobStatus AS "Job Status", NewLocation AS "New Location", Status
    FROM tbl_HotFolderItem
    WHERE Status = 'Processed' AND NewLocation IS NOT NULL AND NewLocation <> ''
    ORDER BY Id;
END //

-- AuroraTray tray: sets an item's status (a NULL status keeps it); the affected row count tells success.
CREATE OR REPLACE PROCEDURE UpdateHotFolderItem(
    IN hotFolderItemId INT, IN status VARCHAR(64), OUT error VARCHAR(256))
BEGIN
    SET error = IF(EXISTS (SELECT 1 FROM tbl_HotFolderItem WHERE Id = hotFolderItemId),
        NULL, 'Hot folder item not found');
    UPDATE tbl_HotFolderItem SET tbl_HotFolderItem.Status = COALESCE(status, tbl_HotFolderItem.Status)
    WHERE Id = hotFolderItemId;
END //

-- MasterController.Business JobProcess.SaveHotFolderItem: id 0 adds an item, otherwise that item is updated.
CREATE OR REPLACE PROCEDURE SaveHotFolderItem(
    IN id INT, IN hotFolderPath VARCHAR(2048), IN container VARCHAR(1024),
    IN templateName VARCHAR(256), IN jobId INT, IN jobStatus VARCHAR(64),
    IN newLocation VARCHAR(2048), IN status VARCHAR(64), IN hashCode VARCHAR(256),
    IN hotFolderId INT, OUT error VARCHAR(256))
BEGIN
    SET error = NULL;
    IF id = 0 THEN
        INSERT INTO tbl_HotFolderItem (HotFolderPath, Container, TemplateName, JobId, JobStatus,
            NewLocation, Status, HashCode, HotFolderId)
        VALUES (hotFolderPath, container, templateName, jobId, jobStatus, newLocation, status,
            hashCode, hotFolderId);
    ELSE
        UPDATE tbl_HotFolderItem AS i SET i.HotFolderPath = hotFolderPath, i.Container = container,
            i.TemplateName = templateName, i.JobId = jobId, i.JobStatus = jobStatus,
            i.NewLocation = newLocation, i.Status = status, i.HashCode = hashCode,
            i.HotFolderId = hotFolderId
        WHERE i.Id = id;
    END IF;
END //

DELIMITER ;
