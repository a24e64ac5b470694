/*
 * Holds a template: its id and name, a keyed set of items, active and smart flags, a start and end
 * time code, pass and fail container move locations, and an owner id. JobContract carries one as
 * JobTemplateContract. Every member is stored as given and is required when deserialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Template Contract
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class TemplateContract
    {
        private long id;
        private string name;
        /// <summary>
        /// Items are keyed by string, and Dictionary forbids duplicate keys. The serializer writes
        /// the dictionary as a sequence of key/value pairs.
        /// </summary>
        private Dictionary<string, ItemContract> templateItems;
        private bool isActive;
        /// <summary>
        /// Time codes are raw strings; no format check and no check that start precedes end is made
        /// here.
        /// </summary>
        private string startTimeCode;
        private string endTimeCode;
        private bool isSmart;
        private string passMoveContainerLocation;
        private string failMoveContainerLocation;
        /// <summary>
        /// This is an int, while JobContract.UserId is a long, so copying a job's user id into a
        /// template needs a narrowing cast.
        /// </summary>
        private int userId;

        /// <summary>
        /// Name Value.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 0)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Template Id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 1)]
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Template Items
        /// </summary>
        [DataMember(Name = "TemplateItems", IsRequired = true, Order = 2)]
        public Dictionary<string, ItemContract> TemplateItems
        {
            get { return templateItems; }
            set { templateItems = value; }
        }

        /// <summary>
        /// IsActive Value.
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = true, Order = 3)]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        /// <summary>
        /// IsSmart Value.
        /// </summary>
        [DataMember(Name = "IsSmart", IsRequired = true, Order = 6)]
        public bool IsSmart
        {
            // Declared between IsActive and StartTimeCode but given Order 6, so on the wire it
            // follows EndTimeCode. Only the Order values decide placement, not the position in the
            // source.
            get { return isSmart; }
            set { isSmart = value; }
        }

        /// <summary>
        /// StartTimeCode Value.
        /// </summary>
        [DataMember(Name = "StartTimeCode", IsRequired = true, Order = 4)]
        public string StartTimeCode
        {
            get { return startTimeCode; }
            set { startTimeCode = value; }
        }

        /// <summary>
        /// EndTimeCode Value.
        /// </summary>
        [DataMember(Name = "EndTimeCode", IsRequired = true, Order = 5)]
        public string EndTimeCode
        {
            get { return endTimeCode; }
            set { endTimeCode = value; }
        }

        /// <summary>
        /// PassMoveContainerLocation Value.
        /// </summary>
        [DataMember(Name = "PassMoveContainerLocation", IsRequired = true, Order = 7)]
        public string PassMoveContainerLocation
        {
            // The pass and fail move locations are plain strings; nothing here ties them to the
            // hot-folder paths that JobContract.ContainerPath uses.
            get { return passMoveContainerLocation; }
            set { passMoveContainerLocation = value; }
        }

        /// <summary>
        /// FailMoveContainerLocation Value.
        /// </summary>
        [DataMember(Name = "FailMoveContainerLocation", IsRequired = true, Order = 8)]
        public string FailMoveContainerLocation
        {
            get { return failMoveContainerLocation; }
            set { failMoveContainerLocation = value; }
        }

        /// <summary>
        /// UserId Value.
        /// </summary>
        [DataMember(Name = "UserId", IsRequired = true, Order = 9)]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
    }
}
