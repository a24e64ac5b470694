/*
 * Carries a user account: id, first and last name, email, user type, active flag, login name and
 * password, notification settings, whether to attach PDFs, a distinguished name and a creation
 * date. The class is marked both Serializable and DataContract. The data contract serializer uses
 * only the DataMember members, while Serializable permits field-based serialization that covers
 * every field. Each member is a plain stored value.
 */
using System;
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// User Contract
    /// </summary>
    [Serializable, DataContract(Namespace = "http://zalrotor.com/aurora/userservice/2015/01")]
    public class UserContract
    {
        /// <summary>
        /// User type and notification type each appear twice, as an id and as text; nothing here
        /// keeps each pair consistent.
        /// </summary>
        private int id;
        private string firstName;
        private string lastName;
        private string email;
        private int userTypeId;
        private bool isActive;
        private string username;
        private string usertype;
        private string password;
        private int notificationTypeId;
        private string notificationType;
        /// <summary>
        /// Defaults to true, so a user built with new attaches PDFs unless this is set to false.
        /// </summary>
        private bool attachPDF = true;
        private string distinguishedName;
        /// <summary>
        /// The creation date is kept as text and starts empty for users built with new; its format
        /// is whatever the producer writes.
        /// </summary>
        private string dCreated = string.Empty;

        /// <summary>
        /// User Id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// User FirstName.
        /// </summary>
        [DataMember(Name = "FirstName", IsRequired = true, Order = 1)]
        public string FirstName 
        {
            get { return firstName; }
            set { firstName = value;}
        }

        /// <summary>
        /// User LastName.
        /// </summary>
        [DataMember(Name = "LastName", IsRequired = true, Order = 2)]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// User Email.
        /// </summary>
        [DataMember(Name = "Email", IsRequired = true, Order = 3)]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// User UserTypeId.
        /// </summary>
        [DataMember(Name = "UserTypeId", IsRequired = true, Order = 4)]
        public int UserTypeId
        {
            get { return userTypeId; }
            set { userTypeId = value; }
        }

        /// <summary>
        /// User IsActive.
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = true, Order = 5)]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// User UserName.
        /// </summary>
        [DataMember(Name = "UserName", IsRequired = true, Order = 6)]
        public string UserName
        {
            // The wire name UserName maps to the username field, the login name, which is separate
            // from FirstName and LastName.
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// User UserType.
        /// </summary>
        [DataMember(Name = "UserType", IsRequired = true, Order = 7)]
        public string UserType
        {
            get { return usertype; }
            set { usertype = value; }
        }

        /// <summary>
        /// User Password.
        /// </summary>
        [DataMember(Name = "Password", IsRequired = true, Order = 8)]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// User NotificationTypeId.
        /// </summary>
        [DataMember(Name = "NotificationTypeId", IsRequired = true, Order = 9)]
        public int NotificationTypeId
        {
            get { return notificationTypeId; }
            set { notificationTypeId = value; }
        }

        /// <summary>
        /// User NotificationType.
        /// </summary>
        [DataMember(Name = "NotificationType", IsRequired = true, Order = 10)]
        public string NotificationType
        {
            get { return notificationType; }
            set { notificationType = value; }
        }

        /// <summary>
        /// User AttachPDF.
        /// </summary>
        [DataMember(Name = "AttachPDF", IsRequired = true, Order = 11)]
        public bool AttachPDF
        {
            get { return attachPDF; }
            set { attachPDF = value; }
        }

        /// <summary>
        /// User Distinguishd Name
        /// </summary>
        [DataMember(Name = "DistinguishedName", IsRequired = true, Order = 13)]
        public string DistinguishedName
        {
            // Order goes from 11 to 13 with no 12. Gaps are allowed; only the relative order of
            // the values matters on the wire.
            get { return distinguishedName; }
            set { distinguishedName = value; }
        }

        /// <summary>
        /// User Created Date
        /// </summary>
        [DataMember(Name = "CreatedDate", IsRequired = true, Order = 14)]
        public string CreatedDate
        {
            get { return dCreated; }
            set { dCreated = value; }
        }
    }
}
