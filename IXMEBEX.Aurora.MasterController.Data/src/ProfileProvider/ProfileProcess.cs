using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.ProfileProvider
{
    /// <summary>
    /// Profiles (tbl_Profile) and the profile templates (tbl_ProfileTemplate) built from them.
    /// </summary>
    public class ProfileProcess
    {
        private static ProfileProcess instance;

        private const string ProfileColumns = "SELECT Id, Name, bIsActive, ProfileTypeId, Xml, Visibility FROM tbl_Profile ";

        private const string TemplateColumns =
            "SELECT Id, Name, bIsActive, Xml, ProfileDefaultId, ProfileAudioReportId, ProfileFileReadId, ProfileQcTestsId, IsCreatedFromAPI FROM tbl_ProfileTemplate ";

        public static ProfileProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProfileProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every profile.
        /// </summary>
        public List<Profile> GetProfiles()
        {
            return GetProfiles("ORDER BY Name");
        }

        /// <summary>
        /// The profiles of a type (1 = QC tests, see tbl_ProfileType).
        /// </summary>
        public List<Profile> GetProfilesByType(int typeId)
        {
            return GetProfiles("WHERE ProfileTypeId = @typeId ORDER BY Name", SqlHelper.P("@typeId", typeId));
        }

        /// <summary>
        /// The profiles of a type that are (or are not) visible.
        /// </summary>
        public List<Profile> GetProfilesByTypeAndVisibility(int typeId, bool visibility)
        {
            return GetProfiles("WHERE ProfileTypeId = @typeId AND Visibility = @visibility ORDER BY Name",
                SqlHelper.P("@typeId", typeId), SqlHelper.P("@visibility", visibility));
        }

        /// <summary>
        /// The profile with that id, or null.
        /// </summary>
        public Profile GetProfileById(int profileId)
        {
            return FirstOrNull(GetProfiles("WHERE Id = @id", SqlHelper.P("@id", profileId)));
        }

        /// <summary>
        /// The profile of that name, or null.
        /// </summary>
        public Profile GetProfileByName(string profileName)
        {
            return FirstOrNull(GetProfiles("WHERE Name = @name ORDER BY Id", SqlHelper.P("@name", profileName)));
        }

        /// <summary>
        /// The profile of that type and name, or null.
        /// </summary>
        public Profile GetProfileByTypeAndName(int typeId, string profileName)
        {
            return FirstOrNull(GetProfiles("WHERE ProfileTypeId = @typeId AND Name = @name ORDER BY Id",
                SqlHelper.P("@typeId", typeId), SqlHelper.P("@name", profileName)));
        }

        /// <summary>
        /// Whether a profile of that name exists.
        /// </summary>
        public bool CheckProfileNameExists(string profileName)
        {
            return SqlHelper.ExecuteScalar("SELECT 1 FROM tbl_Profile WHERE Name = @name LIMIT 1", SqlHelper.P("@name", profileName)) != null;
        }

        /// <summary>
        /// Replaces the profile's XML and visibility; false when there is no such profile.
        /// </summary>
        public bool UpdateProfileXml(int profileId, string profileXml, bool visibility)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE tbl_Profile SET Xml = @xml, Visibility = @visibility WHERE Id = @id",
                SqlHelper.P("@xml", profileXml), SqlHelper.P("@visibility", visibility), SqlHelper.P("@id", profileId)) > 0;
        }

        /// <summary>
        /// Adds a profile when profileId is 0, otherwise updates that one; newProfileId is its id.
        /// </summary>
        public bool SaveProfile(int profileId, string name, bool isActive, int profileTypeId, string xml, bool visibility, ref int newProfileId, ref string errorMessage)
        {
            try
            {
                object id = SqlHelper.ExecuteScalar(profileId == 0
                    ? "INSERT INTO tbl_Profile (Name, bIsActive, ProfileTypeId, Xml, Visibility) VALUES (@name, @isActive, @typeId, @xml, @visibility); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_Profile SET Name = @name, bIsActive = @isActive, ProfileTypeId = @typeId, Xml = @xml, Visibility = @visibility WHERE Id = @id; " +
                      "SELECT Id FROM tbl_Profile WHERE Id = @id",
                    SqlHelper.P("@name", name), SqlHelper.P("@isActive", isActive), SqlHelper.P("@typeId", profileTypeId), SqlHelper.P("@xml", xml),
                    SqlHelper.P("@visibility", visibility), SqlHelper.P("@id", profileId));
                if (id == null)
                {
                    errorMessage = "Profile not found";
                    return false;
                }
                newProfileId = Convert.ToInt32(id);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// SaveProfile for a visible profile.
        /// </summary>
        public bool SaveProfile(int profileId, string name, bool isActive, int profileTypeId, string xml, ref int newProfileId, ref string errorMessage)
        {
            return SaveProfile(profileId, name, isActive, profileTypeId, xml, true, ref newProfileId, ref errorMessage);
        }

        /// <summary>
        /// Renames the profile template.
        /// </summary>
        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            try
            {
                if (SqlHelper.ExecuteNonQuery("UPDATE tbl_ProfileTemplate SET Name = @name WHERE Id = @id",
                    SqlHelper.P("@name", templateName), SqlHelper.P("@id", templateId)) > 0)
                {
                    return true;
                }
                error = "Template not found";
                return false;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies the profile template under a new name. Its visible branches are shared with the
        /// copy; the others belong to one template only, so the copy gets copies of them.
        /// </summary>
        public bool CopyTemplate(int templateId, string newTemplateName)
        {
            Template template = GetTemplate(templateId);
            if (template == null)
            {
                return false;
            }
            return SqlHelper.ExecuteNonQuery(
                "INSERT INTO tbl_ProfileTemplate (Name, bIsActive, Xml, ProfileDefaultId, ProfileAudioReportId, ProfileFileReadId, ProfileQcTestsId, IsCreatedFromAPI) " +
                "VALUES (@name, @isActive, @xml, @defaultId, @audioId, @fileReadId, @qcTestsId, @api)",
                SqlHelper.P("@name", newTemplateName), SqlHelper.P("@isActive", template.bIsActive), SqlHelper.P("@xml", template.Xml),
                SqlHelper.P("@defaultId", CopyBranch(template.ProfileDefault)), SqlHelper.P("@audioId", CopyBranch(template.ProfileAudioReport)),
                SqlHelper.P("@fileReadId", CopyBranch(template.ProfileFileRead)), SqlHelper.P("@qcTestsId", CopyBranch(template.ProfileQcTests)),
                SqlHelper.P("@api", template.IsCreatedFromAPI)) > 0;
        }

        /// <summary>
        /// The names of the visible branch profiles that the given profile templates use and no
        /// other template does (the branches left unused once those templates are deleted).
        /// </summary>
        public List<string> GetUnUsedBranchesList(List<int> templateIdList)
        {
            List<string> names = new List<string>();
            if (templateIdList == null || templateIdList.Count == 0)
            {
                return names;
            }
            string ids;
            MySqlParameter[] parameters = SqlHelper.InList("t", templateIdList, out ids);
            foreach (DataRow row in SqlHelper.ExecuteRows(
                "SELECT DISTINCT p.Name FROM tbl_Profile p JOIN tbl_ProfileTemplate t " +
                "ON p.Id IN (t.ProfileDefaultId, t.ProfileAudioReportId, t.ProfileFileReadId, t.ProfileQcTestsId) " +
                "WHERE t.Id IN (" + ids + ") AND p.Visibility = 1 AND NOT EXISTS (SELECT 1 FROM tbl_ProfileTemplate o WHERE o.Id NOT IN (" + ids + ") " +
                "AND p.Id IN (o.ProfileDefaultId, o.ProfileAudioReportId, o.ProfileFileReadId, o.ProfileQcTestsId)) ORDER BY p.Name", parameters))
            {
                names.Add(row["Name"].ToString());
            }
            return names;
        }

        /// <summary>
        /// Whether a profile template of that name exists.
        /// </summary>
        public bool CheckTemplateNameExists(string templateName)
        {
            return SqlHelper.ExecuteScalar("SELECT 1 FROM tbl_ProfileTemplate WHERE Name = @name LIMIT 1", SqlHelper.P("@name", templateName)) != null;
        }

        /// <summary>
        /// Removes the profile.
        /// </summary>
        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_Profile WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", profileId));
        }

        /// <summary>
        /// Whether no template but the given one uses the file read conditions branch.
        /// </summary>
        public bool IsFileReadBranchUnused(int templateId, int branchProfileId)
        {
            return IsBranchUnused("ProfileFileReadId", templateId, branchProfileId);
        }

        /// <summary>
        /// Whether no template but the given one uses the default conditions branch.
        /// </summary>
        public bool IsDefaultCondBranchUnused(int templateId, int branchProfileId)
        {
            return IsBranchUnused("ProfileDefaultId", templateId, branchProfileId);
        }

        /// <summary>
        /// Whether no template but the given one uses the audio layout branch.
        /// </summary>
        public bool IsAudioLayoutBranchUnused(int templateId, int branchProfileId)
        {
            return IsBranchUnused("ProfileAudioReportId", templateId, branchProfileId);
        }

        /// <summary>
        /// Whether no template but the given one uses the QC tests branch.
        /// </summary>
        public bool IsQCTestsBranchUnused(int templateId, int branchProfileId)
        {
            return IsBranchUnused("ProfileQcTestsId", templateId, branchProfileId);
        }

        /// <summary>
        /// Every profile template with its branch profiles, by name.
        /// </summary>
        public List<Template> GetTemplates()
        {
            List<Template> templates = new List<Template>();
            foreach (DataRow row in SqlHelper.ExecuteRows("SELECT Id FROM tbl_ProfileTemplate ORDER BY Name"))
            {
                templates.Add(GetTemplate(Convert.ToInt32(row["Id"])));
            }
            return templates;
        }

        /// <summary>
        /// The profile template of that name with its branch profiles, or null.
        /// </summary>
        public Template GetTemplateByName(string templateName)
        {
            object id = SqlHelper.ExecuteScalar("SELECT Id FROM tbl_ProfileTemplate WHERE Name = @name LIMIT 1", SqlHelper.P("@name", templateName));
            return id == null ? null : GetTemplate(Convert.ToInt32(id));
        }

        /// <summary>
        /// Adds a profile template when templateId is 0, otherwise updates that one; a branch id
        /// of 0 is stored as none. newTemplateId is its id.
        /// </summary>
        public bool SaveTemplate(int templateId, string name, bool isActive, string xml, int defaultId, int audioReportId, int fileReadId, int qcTestsId,
            bool isCreatedFromAPI, ref int newTemplateId, ref string errorMessage)
        {
            try
            {
                object id = SqlHelper.ExecuteScalar(templateId == 0
                    ? "INSERT INTO tbl_ProfileTemplate (Name, bIsActive, Xml, ProfileDefaultId, ProfileAudioReportId, ProfileFileReadId, ProfileQcTestsId, IsCreatedFromAPI) " +
                      "VALUES (@name, @isActive, @xml, @defaultId, @audioId, @fileReadId, @qcTestsId, @api); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_ProfileTemplate SET Name = @name, bIsActive = @isActive, Xml = @xml, ProfileDefaultId = @defaultId, ProfileAudioReportId = @audioId, " +
                      "ProfileFileReadId = @fileReadId, ProfileQcTestsId = @qcTestsId, IsCreatedFromAPI = @api WHERE Id = @id; SELECT Id FROM tbl_ProfileTemplate WHERE Id = @id",
                    SqlHelper.P("@name", name), SqlHelper.P("@isActive", isActive), SqlHelper.P("@xml", xml), SqlHelper.P("@defaultId", BranchId(defaultId)),
                    SqlHelper.P("@audioId", BranchId(audioReportId)), SqlHelper.P("@fileReadId", BranchId(fileReadId)),
                    SqlHelper.P("@qcTestsId", BranchId(qcTestsId)), SqlHelper.P("@api", isCreatedFromAPI), SqlHelper.P("@id", templateId));
                if (id == null)
                {
                    errorMessage = "Template not found";
                    return false;
                }
                newTemplateId = Convert.ToInt32(id);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores the profile template's XML and branch ids.
        /// </summary>
        public bool UpdateTemplateXml(int templateId, string xml, int audioReportId, int defaultId, int qcTestsId, int fileReadId)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE tbl_ProfileTemplate SET Xml = @xml, ProfileAudioReportId = @audioId, ProfileDefaultId = @defaultId, " +
                "ProfileQcTestsId = @qcTestsId, ProfileFileReadId = @fileReadId WHERE Id = @id",
                SqlHelper.P("@xml", xml), SqlHelper.P("@audioId", BranchId(audioReportId)), SqlHelper.P("@defaultId", BranchId(defaultId)),
                SqlHelper.P("@qcTestsId", BranchId(qcTestsId)), SqlHelper.P("@fileReadId", BranchId(fileReadId)), SqlHelper.P("@id", templateId)) > 0;
        }

        /// <summary>
        /// Removes the profile template (its branch profiles stay).
        /// </summary>
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_ProfileTemplate WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", templateId));
        }

        /// <summary>
        /// The profile template with its branch profiles, or null.
        /// </summary>
        internal Template GetTemplate(int templateId)
        {
            DataRowCollection rows = SqlHelper.ExecuteRows(TemplateColumns + "WHERE Id = @id", SqlHelper.P("@id", templateId));
            if (rows.Count == 0)
            {
                return null;
            }
            Template template = Template.FromRow(rows[0]);
            template.ProfileDefault = template.ProfileDefaultId.HasValue ? GetProfileById(template.ProfileDefaultId.Value) : null;
            template.ProfileAudioReport = template.ProfileAudioReportId.HasValue ? GetProfileById(template.ProfileAudioReportId.Value) : null;
            template.ProfileFileRead = template.ProfileFileReadId.HasValue ? GetProfileById(template.ProfileFileReadId.Value) : null;
            template.ProfileQcTests = template.ProfileQcTestsId.HasValue ? GetProfileById(template.ProfileQcTestsId.Value) : null;
            return template;
        }

        private bool IsBranchUnused(string column, int templateId, int branchProfileId)
        {
            return SqlHelper.ExecuteScalar("SELECT 1 FROM tbl_ProfileTemplate WHERE " + column + " = @branchId AND Id <> @templateId LIMIT 1",
                SqlHelper.P("@branchId", branchProfileId), SqlHelper.P("@templateId", templateId)) == null;
        }

        private static int? BranchId(int id)
        {
            return id > 0 ? (int?)id : null;
        }

        private int? CopyBranch(Profile branch)
        {
            if (branch == null)
            {
                return null;
            }
            if (branch.Visibility)
            {
                return branch.Id;
            }
            return Convert.ToInt32(SqlHelper.ExecuteScalar(
                "INSERT INTO tbl_Profile (Name, bIsActive, ProfileTypeId, Xml, Visibility) SELECT Name, bIsActive, ProfileTypeId, Xml, Visibility FROM tbl_Profile WHERE Id = @id; " +
                "SELECT LAST_INSERT_ID()", SqlHelper.P("@id", branch.Id)));
        }

        private static List<Profile> GetProfiles(string condition, params MySqlParameter[] parameters)
        {
            List<Profile> profiles = new List<Profile>();
            foreach (DataRow row in SqlHelper.ExecuteRows(ProfileColumns + condition, parameters))
            {
                profiles.Add(Profile.FromRow(row));
            }
            return profiles;
        }

        private static Profile FirstOrNull(List<Profile> profiles)
        {
            return profiles.Count > 0 ? profiles[0] : null;
        }
    }
}
