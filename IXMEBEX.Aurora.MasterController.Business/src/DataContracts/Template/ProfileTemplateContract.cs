/*
 * Builds the service-side view of one profile template from its data-layer row, so it can be sent
 * over WCF with DataContractSerializer. The constructor is the only path from the row into this
 * object. It copies scalar columns and maps null nullable columns to 0 or false. It turns the
 * stored Xml value into a string and wraps each loaded related profile in its own ProfileContract.
 * The properties are plain accessors over the fields, so a caller can adjust any value after
 * construction. A deserialized instance is filled through the same setters.
 */
using System.ServiceModel;
using System.Runtime;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;

using Shared = IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Template
{
    #region methods to covert DB tables into data contracts
    /// <summary>
    /// The contract name and namespace are what clients see on the wire, so changing either
    /// constant breaks clients already built against this contract.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ProfileTemplateContract)]
    public class ProfileTemplateContract
    {
        /// <summary>
        /// Backing fields for the DataMember properties. They hold C# defaults (0, false, null)
        /// until the constructor or a setter fills them.
        /// </summary>
        int id;
        string name;
        bool isActive;
        string xml;
        int profileAudioReportId;
        int profileDefaultId;
        int profileQcTestsId;
        int profileFileReadId;
        /// <summary>
        /// Nested profiles are filled separately from the matching ID fields above, so an ID can be
        /// nonzero while its profile stays null when the row has no loaded related profile.
        /// </summary>
        ProfileContract profileAudioReport;
        ProfileContract profileDefault;
        ProfileContract profileQcTests;
        ProfileContract profileFileRead;
        bool createdFromAPI;
        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, so any
        /// defaulting done here applies only to contracts built from a row.
        /// </summary>
        public ProfileTemplateContract(IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Template template)
        {
            // A null template leaves every field at its default: Id 0, IsActive false, Xml and all
            // four nested profiles null.
            if (template != null)
            {
                this.id = template.Id;
                this.name = template.Name;
                // A null bIsActive reads as inactive, so a client cannot tell a null flag from an
                // explicit false.
                this.isActive = template.bIsActive ?? false;
                // Xml ends up as an empty string rather than null whenever a template is given, so
                // callers can use it without a null check in that case.
                if (template.Xml != null)
                {
                    this.xml = template.Xml.ToString();
                }
                else
                {
                    this.xml = string.Empty;
                }
                // Each nullable profile reference collapses to 0 when absent. For example, a
                // template with ProfileQcTestsId null and ProfileDefaultId 7 gives
                // ProfileQcTestsId 0 and ProfileDefaultId 7.
                this.profileAudioReportId = template.ProfileAudioReportId ?? 0;
                this.profileDefaultId = template.ProfileDefaultId ?? 0;
                this.profileFileReadId = template.ProfileFileReadId ?? 0;
                this.profileQcTestsId = template.ProfileQcTestsId ?? 0;

                // A new ProfileContract is built only for a related profile the row actually
                // carries. A missing one leaves the field null rather than holding an empty
                // contract.
                if (template.ProfileAudioReport != null)
                {
                    this.profileAudioReport = new ProfileContract(template.ProfileAudioReport);
                }

                if (template.ProfileDefault != null)
                {
                    this.profileDefault = new ProfileContract(template.ProfileDefault);
                }

                if (template.ProfileFileRead != null)
                {
                    this.profileFileRead = new ProfileContract(template.ProfileFileRead);
                }

                if (template.ProfileQcTests != null)
                {
                    this.profileQcTests = new ProfileContract(template.ProfileQcTests);
                }
                // IsCreatedFromAPI is copied with no null fallback, unlike bIsActive.
                this.createdFromAPI = template.IsCreatedFromAPI;              

            }
        }

        /// <summary>
        /// IsRequired makes deserialization throw when an incoming message lacks this element. The
        /// serializer writes members in ascending Order, and incoming elements must follow that
        /// order.
        /// </summary>
        [DataMember(
           Name = ServiceSchema.Name,
           IsRequired = true,
           Order = 0)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember(
            Name = ServiceSchema.Id,
            IsRequired = true,
            Order = 1)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsActive,
            IsRequired = true,
            Order = 2)]
        public bool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileAudioReportId,
            IsRequired = true,
            Order = 3)]
        public int ProfileAudioReportId
        {
            get { return this.profileAudioReportId; }
            set { this.profileAudioReportId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileFileReadId,
            IsRequired = true,
            Order = 4)]
        public int ProfileFileReadId
        {
            get { return this.profileFileReadId; }
            set { this.profileFileReadId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileQcTestsId,
            IsRequired = true,
            Order = 5)]
        public int ProfileQcTestsId
        {
            get { return this.profileQcTestsId; }
            set { this.profileQcTestsId = value; }
        }

        /// <summary>
        /// The wire name here is this literal string, not a ServiceSchema constant. Clients must
        /// send and expect exactly this spelling, and editing it changes the contract.
        /// </summary>
        [DataMember(
            Name = "PofileDefaultId",
            IsRequired = true,
            Order = 6)]
        public int ProfileDefaultId
        {
            get { return this.profileDefaultId; }
            set { this.profileDefaultId = value; }
        }

        [DataMember(
           Name = ServiceSchema.Xml,
           IsRequired = true,
           Order = 7)]
        public string Xml
        {
            get { return this.xml; }
            set { this.xml = value; }
        }

        /// <summary>
        /// The four nested profile members may be null, as the constructor leaves them when no
        /// related profile was loaded. IsRequired only demands the element be present, and a null
        /// is still written as a nil element.
        /// </summary>
        [DataMember(
            Name = ServiceSchema.ProfileAudioReport,
            IsRequired = true,
            Order = 8)]
        public ProfileContract ProfileAudioReport
        {
            get { return this.profileAudioReport; }
            set { this.profileAudioReport = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileFileRead,
            IsRequired = true,
            Order = 9)]
        public ProfileContract ProfileFileRead
        {
            get { return this.profileFileRead; }
            set { this.profileFileRead = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileQcTests,
            IsRequired = true,
            Order = 10)]  
        public ProfileContract ProfileQcTests
        {
            get { return this.profileQcTests; }
            set { this.profileQcTests = value; }
        }

        [DataMember(
            Name = "PofileDefault",
            IsRequired = true,
            Order = 11)]
        public ProfileContract ProfileDefault
        {
            get { return this.profileDefault; }
            set { this.profileDefault = value; }
        }


        [DataMember(
            Name = ServiceSchema.IsCreatedFromAPI,
            IsRequired = true,
            Order = 2)]
        public bool IsCreatedFromAPI
        {
            get { return this.createdFromAPI; }
            set { this.createdFromAPI = value; }
        }
    }
    #endregion methods to covert DB tables into data contracts
}
