namespace IXMEBEX.Aurora.Web.Data.UserProxy
{
    /// <summary>
    /// The user types by their ids in the user type table (database/seed.sql); an operator is a
    /// General user.
    /// </summary>
    public enum UserTypes
    {
        Admin = 1,
        Operator = 2,
        SuperUser = 3
    }

    /// <summary>
    /// The notification types by their ids in the notification type table.
    /// </summary>
    public enum NotificationTypes
    {
        None = 1,
        Email = 2
    }

    /// <summary>
    /// A user's active state as the settings store it (0 inactive, 1 active).
    /// </summary>
    public enum UserIsActiveType
    {
        Inactive = 0,
        Active = 1
    }
}
