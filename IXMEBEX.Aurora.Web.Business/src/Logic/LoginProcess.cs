/*
 * Gives the web layer one shared object for fetching user records filtered by user name, email,
 * password and active state, passing each call unchanged to the user service singleton.
 */
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Web.Data.UserProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    class LoginProcess
    {
        static LoginProcess instance = null;

        private LoginProcess()
        {

        }

        public static LoginProcess Instance
        {
            get
            {
                // Built on first use; the private constructor keeps every later caller on this
                // same object.
                if (instance == null)
                {
                    instance = new LoginProcess();
                }
                return instance;
            }
        }

        public UserContract[] GetUserByType(string UserName, string Email, string Password, bool IsActive, ref string errorMessage)
        { 
            return UserService.Instance.GetUserByType(UserName, Email, Password, IsActive, ref errorMessage);
        }

        

    }
}
