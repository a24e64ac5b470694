using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.AssetProvider
{
    /// <summary>
    /// The IMF asset cache: the media file path of each track file id read from asset maps.
    /// </summary>
    public class AssetDetailsProcess
    {
        private static AssetDetailsProcess instance;

        public static AssetDetailsProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AssetDetailsProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Stores (or replaces) the path of each track file id, used at the given time. False
        /// when they cannot be stored.
        /// </summary>
        public bool AddAssetDetails(Dictionary<string, string> trackIdToPath, DateTime now)
        {
            try
            {
                foreach (KeyValuePair<string, string> asset in trackIdToPath)
                {
                    SqlHelper.ExecuteNonQuery("REPLACE INTO tbl_AssetDetails (TrackFileId, FilePath, dLastUsed) VALUES (@id, @path, @now)",
                        SqlHelper.P("@id", asset.Key), SqlHelper.P("@path", asset.Value), SqlHelper.P("@now", now));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The stored paths of the given track file ids (ids not stored are left out); the found
        /// assets are marked as used at the given time.
        /// </summary>
        public Dictionary<string, string> GetAssetDetails(ref List<string> trackFileIds, DateTime now)
        {
            Dictionary<string, string> assets = new Dictionary<string, string>();
            foreach (string id in trackFileIds)
            {
                DataRowCollection rows = SqlHelper.ExecuteRows(
                    "UPDATE tbl_AssetDetails SET dLastUsed = @now WHERE TrackFileId = @id; SELECT TrackFileId, FilePath FROM tbl_AssetDetails WHERE TrackFileId = @id",
                    SqlHelper.P("@id", id), SqlHelper.P("@now", now));
                if (rows.Count > 0 && !assets.ContainsKey(id))
                {
                    assets.Add(id, rows[0]["FilePath"].ToString());
                }
            }
            return assets;
        }
    }
}
