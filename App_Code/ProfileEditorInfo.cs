using System.Web;

namespace App_Code
{
    /// <summary>
    /// Holds no per-request state; each call takes the request it reads.
    /// </summary>
    public class ProfileEditorInfo
    {

        private static ProfileEditorInfo _instance;

        // this class is a singleton
        private ProfileEditorInfo() { }
        public static ProfileEditorInfo GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ProfileEditorInfo();
            }
            return _instance;
        }

        //get the profile Id from the querystring
        //returns 0 if no profile id is set
        public int GetProfileIdFromQueryString(HttpRequest request)
        {
            int parsedValue = 0;
            string ProfileId = string.Empty;
            if (request.QueryString["ProfileId"] != null)
            {
                ProfileId = request.QueryString["ProfileId"].ToString();
            }

            // TryParse writes 0 on failure, so a missing, non-numeric or out-of-range value such
            // as "abc" or "99999999999" gives 0, the same as no id.
            int.TryParse(ProfileId, out parsedValue);

            return parsedValue;
        }


        //get the template Id from the querystring
        //returns 0 if no template id is set
        public int GetTemplateIdFromQueryString(HttpRequest request)
        {
            int parsedValue = 0;
            string TemplateId = string.Empty;
            if (request.QueryString["TemplateId"] != null)
            {
                TemplateId = request.QueryString["TemplateId"].ToString();
            }

            // As with ProfileId, any TemplateId that cannot be parsed gives 0.
            int.TryParse(TemplateId, out parsedValue);

            return parsedValue;
        }
    }
}
