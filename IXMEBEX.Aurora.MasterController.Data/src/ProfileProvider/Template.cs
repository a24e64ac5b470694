/*
 * Builds a Template from one database row. FromRow reads the columns by name and fills only the
 * four profile ids, never the Profile objects, which stay null until code outside it sets them.
 */
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.ProfileProvider
{
    /// <summary>
    /// A profile template: a name and its four branch profiles (each may be missing).
    /// </summary>
    public class Template
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Xml { get; set; }

        public bool? bIsActive { get; set; }

        public bool IsCreatedFromAPI { get; set; }

        public int? ProfileAudioReportId { get; set; }

        public int? ProfileDefaultId { get; set; }

        public int? ProfileFileReadId { get; set; }

        public int? ProfileQcTestsId { get; set; }

        public Profile ProfileAudioReport { get; set; }

        public Profile ProfileDefault { get; set; }

        public Profile ProfileFileRead { get; set; }

        public Profile ProfileQcTests { get; set; }

        internal static Template FromRow(DataRow row)
        {
            Template template = new Template();
            // The cast throws when the Id column is SQL NULL, so every row passed in needs an Id.
            template.Id = (int)SqlHelper.NullableInt(row, "Id");
            // The "as string" cast turns SQL NULL (DBNull) into null, both here and for Xml.
            template.Name = row["Name"] as string;
            template.Xml = row["Xml"] as string;
            // Unlike IsCreatedFromAPI below, a NULL here stays null instead of becoming false.
            template.bIsActive = SqlHelper.NullableBool(row, "bIsActive");
            template.IsCreatedFromAPI = SqlHelper.NullableBool(row, "IsCreatedFromAPI") ?? false;
            // A NULL column gives a null id, marking that branch profile as missing.
            template.ProfileAudioReportId = SqlHelper.NullableInt(row, "ProfileAudioReportId");
            template.ProfileDefaultId = SqlHelper.NullableInt(row, "ProfileDefaultId");
            template.ProfileFileReadId = SqlHelper.NullableInt(row, "ProfileFileReadId");
            template.ProfileQcTestsId = SqlHelper.NullableInt(row, "ProfileQcTestsId");
            return template;
        }
    }
}
