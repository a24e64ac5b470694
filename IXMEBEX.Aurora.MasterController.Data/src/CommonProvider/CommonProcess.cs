using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.CommonProvider
{
    /// <summary>
    /// Master-wide settings.
    /// </summary>
    public class CommonProcess
    {
        private static CommonProcess instance;

        public static CommonProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Whether result comparison also compares the jobs' audio fingerprints (setting
        /// AnalyticsCompareFingerprintsEnabled; off when it is not stored).
        /// </summary>
        public bool GetAnalyticsCompareFingerprintsEnabled()
        {
            bool enabled;
            return bool.TryParse(SqlHelper.GetSetting("AnalyticsCompareFingerprintsEnabled"), out enabled) && enabled;
        }

        /// <summary>
        /// Stores (or replaces) data of a type measured for a media file (by name and size).
        /// </summary>
        public void SaveMediaData(string dataType, string mediaName, long mediaSize, byte[] data, byte[] indexData)
        {
            SqlHelper.ExecuteNonQuery("REPLACE INTO tbl_MediaData (DataType, MediaName, MediaSize, Data, IndexData) VALUES (@type, @name, @size, @data, @index)",
                SqlHelper.P("@type", dataType), SqlHelper.P("@name", mediaName), SqlHelper.P("@size", mediaSize), SqlHelper.P("@data", data), SqlHelper.P("@index", indexData));
        }

        /// <summary>
        /// The data (or, with index, its index) of a type stored for a media file; null when none is stored.
        /// </summary>
        public byte[] GetMediaData(string dataType, string mediaName, long mediaSize, bool index)
        {
            return SqlHelper.ExecuteScalar("SELECT " + (index ? "IndexData" : "Data") + " FROM tbl_MediaData WHERE DataType = @type AND MediaName = @name AND MediaSize = @size",
                SqlHelper.P("@type", dataType), SqlHelper.P("@name", mediaName), SqlHelper.P("@size", mediaSize)) as byte[];
        }

        /// <summary>
        /// The value of a named master setting (tbl_Settings); null when it is not stored.
        /// </summary>
        public string GetSettingValue(string name)
        {
            return SqlHelper.GetSetting(name);
        }

        /// <summary>
        /// Stores a named master setting, replacing its earlier value.
        /// </summary>
        public void SetSettingValue(string name, string value)
        {
            SqlHelper.SetSetting(name, value);
        }

        /// <summary>
        /// The custom resources of a type: ID, Name, ResourceType, FilePath, IsActive.
        /// </summary>
        public DataSet GetAllCustomResourcesByType(string resourceType)
        {
            return SqlHelper.ExecuteDataSet("SELECT ID, Name, ResourceType, FilePath, IsActive FROM tbl_CustomResourceFiles WHERE ResourceType = @type ORDER BY ID",
                SqlHelper.P("@type", resourceType));
        }

        /// <summary>
        /// Adds a custom resource; false with the error in errorMessage when it fails.
        /// </summary>
        public bool AddCustomResource(string resourceType, string name, string filePath, bool isActive, ref string errorMessage)
        {
            return SqlHelper.TryExecute("INSERT INTO tbl_CustomResourceFiles (ResourceType, Name, FilePath, IsActive) VALUES (@type, @name, @filePath, @isActive)",
                ref errorMessage, SqlHelper.P("@type", resourceType), SqlHelper.P("@name", name),
                SqlHelper.P("@filePath", filePath), SqlHelper.P("@isActive", isActive));
        }

        /// <summary>
        /// Deletes a custom resource; false with the error in errorMessage when it fails.
        /// </summary>
        public bool DeleteCustomResource(int id, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_CustomResourceFiles WHERE ID = @id", ref errorMessage, SqlHelper.P("@id", id));
        }

        /// <summary>
        /// The compressed content of the default results XSL (null when none is stored).
        /// </summary>
        public string GetCustomResourceFilesContent()
        {
            object content = SqlHelper.ExecuteScalar("SELECT Content FROM tbl_CustomResourceFiles WHERE ResourceType = 'Results.xsl' AND Name = 'Default'");
            return content == null ? null : content.ToString();
        }

        /// <summary>
        /// Stores the compressed content of the default results XSL (the Results.xsl resource
        /// named Default); false when that row is not there.
        /// </summary>
        public bool UpdateCustomResourceFilesContent(string compressedContent)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE tbl_CustomResourceFiles SET DateModified = NOW(), Content = @content WHERE ResourceType = 'Results.xsl' AND Name = 'Default'",
                SqlHelper.P("@content", compressedContent)) > 0;
        }
    }
}
