using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.API
{
    /// <summary>
    /// Used in ValidateTemplate API. It encapsulates attribute validation error properties.
    /// </summary>
    [DataContract(Name = "ValidationError",
        Namespace = "http://ixmebex.com/aurora/apiservice/2009/01")]
    public class ValidationError
    {
        /// <summary>
        /// Test ID of validation error attribute
        /// </summary>
        [DataMember(Name = "testId", IsRequired = true, Order = 0)]
        public string testId;

        /// <summary>
        /// Element name of Validation error  attribute
        /// </summary>
        [DataMember(Name = "elementName", IsRequired = true, Order = 1)]
        public string elementName;

        /// <summary>
        /// Attribute name of Validation error attribute
        /// </summary>
        [DataMember(Name = "attributeName", IsRequired = true, Order = 2)]
        public string attributeName;
        
        /// <summary>
        /// Type of Validation error attribute i.e. returns "Invalid" if invalid and returns "Missing" if the attribute is not found.
        /// </summary>
        [DataMember(Name = "type", IsRequired = true, Order = 3)]
        public ErrorType type;
    }
}
