using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.ProfileProvider
{
    /// <summary>
    /// A profile: one branch of a profile template (QC tests, default conditions, audio layout,
    /// file read conditions, ...), its settings in Xml. A profile that is not visible belongs to
    /// one template only.
    /// </summary>
    public class Profile
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool? bIsActive { get; set; }

        public int ProfileTypeId { get; set; }

        public string Xml { get; set; }

        public bool Visibility { get; set; }

        internal static Profile FromRow(DataRow row)
        {
            Profile profile = new Profile();
            profile.Id = (int)SqlHelper.NullableInt(row, "Id");
            profile.Name = row["Name"] as string;
            profile.bIsActive = SqlHelper.NullableBool(row, "bIsActive");
            profile.ProfileTypeId = (int)SqlHelper.NullableInt(row, "ProfileTypeId");
            profile.Xml = row["Xml"] as string;
            profile.Visibility = SqlHelper.NullableBool(row, "Visibility") ?? false;
            return profile;
        }
    }
}
