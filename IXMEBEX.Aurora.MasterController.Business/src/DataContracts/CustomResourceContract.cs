/*
 * Carries one custom resource across the custom-resource service as a WCF data contract: an
 * integer id, a name, a type string, content text and an active flag. Every member is a plain
 * pass-through property with no validation, so whatever the caller sets is what gets serialized.
 */
using System;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Data.SettingsProvider;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Every member is marked IsRequired, so DataContractSerializer rejects an incoming message
    /// that lacks any of the five elements; the Order values 0 to 4 fix their sequence on the wire.
    /// </summary>
    [DataContract(Name = "CustomResourceContract",
    Namespace = "http://zalrotor.com/aurora/customresourceservice/2015/01")]
    public class CustomResourceContract
    {       
        /// <summary>
        /// Starts at 0 until set; nothing here checks that it names an existing resource.
        /// </summary>
        private int id;
        private string name;
        private string resourceType;
        private string content;
        private bool isActive;

        /// <summary>
        /// Id
        /// </summary>        
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {

                id = value;
            }
        }
        /// <summary>
        /// Name of the Custom Resource
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 1)]
        public string Name
        {
			get 
			{
				return name;
			}
            set
            {
                name = value;
            }
        }

		/// <summary>
        /// Type of the Custom Resource
        /// </summary>
        [DataMember(Name = "ResourceType", IsRequired = true, Order = 2)]
        public string ResourceType
        {
			get 
			{
				return resourceType;
			}
            set
            {
                resourceType = value;
            }
        }

        /// <summary>
        /// Content.
        /// </summary>        
        [DataMember(Name = "Content", IsRequired = true, Order = 3)]
        public string Content
        {
            get
            {
                return content;
            }
            set
            {

                // Stored exactly as given, including null or empty text.
                content = value;
            }
        }

        /// <summary>
        /// IsActive.
        /// </summary>        
        [DataMember(Name = "IsActive", IsRequired = true, Order = 4)]
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {

                isActive = value;
            }
        }        
    }
}
