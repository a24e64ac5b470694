/*
 * Checks user handling through UserLogic: password log-in of the seeded administrator, creating,
 * updating and deleting a user, and importing users from an LDAP directory. GetUserByType serves
 * as the log-in check. It returns the users matching a name and password, or an empty list when
 * the password is wrong. The LDAP test runs against TestDirectory on a loopback port. It stores
 * the server and search settings, binds through LDAPConnection and passes the search results to
 * UpdateUsers. Find looks a user up by name in GetAllUsers and returns null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// MasterController.Business users: log-in, user records and the LDAP import, as MasterController.Wcf's UserService calls them.
    /// </summary>
    public class BusinessUserTests
    {
        public BusinessUserTests()
        {
            TestDatabase.Use();
        }

        [Fact]
        public void SeededAdministratorLogsInAndAWrongPasswordDoesNot()
        {
            string error = string.Empty;
            List<UserContract> users = UserLogic.Instance.GetUserByType("admin", "", "admin", true, ref error);
            // Assert.Single proves the seeded credentials match exactly one user.
            Assert.Single(users);
            Assert.Equal("Admin", users[0].UserType);
            Assert.Empty(UserLogic.Instance.GetUserByType("admin", "", "wrong", true, ref error));
        }

        [Fact]
        public void UserIsCreatedGivenRightsAndDeleted()
        {
            string error = string.Empty;
            long id;
            // Id 0 creates a new user, and the new id comes back through out. The user type is
            // passed as the string "2" and reads back as UserTypeId 2.
            Assert.True(UserLogic.Instance.SaveUpdateUser(0, "bus.user", "pw", "Bus", "User", "bus@aurora.test", true, "2", "1", true, ref error, out id));
            Assert.Equal(2, Find("bus.user").UserTypeId);

            long same;
            // Passing the existing id updates that user. Type "1" makes it Admin, and the new
            // password pw2 is the one that logs in afterwards.
            Assert.True(UserLogic.Instance.SaveUpdateUser(id, "bus.user", "pw2", "Bus", "User", "bus@aurora.test", true, "1", "1", true, ref error, out same));
            UserContract user = Find("bus.user");
            Assert.Equal("Admin", user.UserType);
            // GetUserId must find the same id from the user name and the type name.
            Assert.Equal(id, UserLogic.Instance.GetUserId("bus.user", "Admin"));
            Assert.Single(UserLogic.Instance.GetUserByType("bus.user", "", "pw2", true, ref error));

            Assert.True(UserLogic.Instance.DeleteUser(id, ref error));
            Assert.Null(Find("bus.user"));
        }

        [Fact]
        public void LdapUserIsImportedFromTheDirectory()
        {
            using (var directory = new TestDirectory())
            {
                UserLogic.Instance.SetLDAPServer(new LDAPServerSettings { Server = "127.0.0.1", Port = directory.Port, UseSSL = false });
                var search = new LDAPSearchSettings
                {
                    SearchDN = TestDirectory.People, SearchTemplate = "objectClass=inetOrgPerson", UserName = "uid",
                    FirstName = "givenName", LastName = "sn", Email = "mail", ImportPolicy = LDAPImportType.All
                };
                UserLogic.Instance.SetLDAPSearchSettings(search);
                Assert.Equal(directory.Port, UserLogic.Instance.GetLDAPServer().Port);

                // UserService.LDAPImport: bind as the directory's administrator, search, store the new users.
                var ldap = new LDAPConnection(UserLogic.Instance.GetLDAPServer());
                // A wrong password must make Connect return false before the correct bind is
                // tried.
                Assert.False(ldap.Connect(TestDirectory.AdminDN, "wrong"));
                Assert.True(ldap.Connect(TestDirectory.AdminDN, TestDirectory.AdminPassword), ldap.GetError());
                // The search uses the settings read back from UserLogic, so it also checks that
                // SetLDAPSearchSettings stored them.
                List<UserContract> found = ldap.Search(UserLogic.Instance.GetLDAPSearchSettings()).GetResults();
                UserContract ldapUser = Assert.Single(found);
                Assert.Equal("jdoe", ldapUser.UserName);
                // The distinguished name joins the uid attribute with the People base, and
                // LDAPLogin below binds with it.
                Assert.Equal("uid=jdoe," + TestDirectory.People, ldapUser.DistinguishedName);

                string error = string.Empty;
                try
                {
                    Assert.True(UserLogic.Instance.UpdateUsers(found, ref error), error);
                    UserContract stored = Find("jdoe");
                    Assert.Equal("John", stored.FirstName);
                    Assert.Equal("jdoe@aurora.test", stored.Email);
                    // LDAPLogin takes the stored distinguished name and a password; the wrong
                    // password on the next line must fail.
                    Assert.True(UserLogic.Instance.LDAPLogin(stored.DistinguishedName, "jdoe-secret"));
                    Assert.False(UserLogic.Instance.LDAPLogin(stored.DistinguishedName, "wrong"));
                }
                finally
                {
                    // Cleanup looks the user up again, because the import may have failed before
                    // the earlier lookup ran.
                    UserContract stored = Find("jdoe");
                    if (stored != null)
                    {
                        UserLogic.Instance.DeleteUser(stored.Id, ref error);
                    }
                }
            }
        }

        private static UserContract Find(string userName)
        {
            string error = string.Empty;
            return UserLogic.Instance.GetAllUsers(ref error).FirstOrDefault(u => u.UserName == userName);
        }
    }
}
