/*
 * Page methods called from client script for UI translations, the language choice and the custom
 * theme name; each is a static WebMethod delegating to MultiLanguageUIPresenter or
 * CustomResourcePresenter. The static presenter fields are shared by every request to the page,
 * while GetData makes its own presenter per call. SaveMUIDataToCookie fetches a page's
 * translations and either returns them as JSON or writes them to cookies named from the page name.
 * DeleteMUIDataToCookie removes the base cookie by that same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using IXMEBEX.Aurora.Web.Business.Presenter;
using System.Web.Services;
using IXMEBEX.Aurora.Shared;

public partial class MultiLanguageUIDTO : System.Web.UI.Page
{

    public static MultiLanguageUIPresenter multiLnagPresenter = new MultiLanguageUIPresenter();
    public static CustomResourcePresenter customResourcePresenter = new CustomResourcePresenter();

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    [WebMethod]
    public static Dictionary<string, string> GetData(string pageName)
    {
        MultiLanguageUIPresenter multiLnagPresenter = new MultiLanguageUIPresenter();
        return multiLnagPresenter.GetDataItems(pageName);
    }

    [WebMethod]
    public static string ConvertDataToJSon(Dictionary<string, string> data)
    {
        JavaScriptSerializer jsonWriter = new JavaScriptSerializer();
        return jsonWriter.Serialize(data);
    }

    [WebMethod]
    public static string SaveMUIDataToCookie(string pageName)
    {
        // Maximum number of translation entries put into one cookie.
        int keyLimit = 40;
        string result = "true";
        try
        {
            Dictionary<string, string> data = GetData(pageName);
            string jsonCookieValue = string.Empty;
            //Handle multiple cookies if there is a large number of translations
            //http://stackoverflow.com/questions/6197942/c-sharp-and-jquery-how-to-create-large-cookie-unable-to-add-cookie-to-collectio
            try
            {
                if (data.Count > 0)
                {
                    // A non-empty dictionary is returned here as its JSON text instead of "true";
                    // an exception in the conversion is swallowed and falls through to the cookie
                    // code below.
                    jsonCookieValue = ConvertDataToJSon(data);
                    return jsonCookieValue;
                }
            }
            catch (Exception ex)
            {
            }

            if (data.Count <= keyLimit)
            {
                jsonCookieValue = ConvertDataToJSon(data);
                Cookie.CreateCookie(pageName + "_multiLanguageUIModule", jsonCookieValue, 10);
            }
            else
            {
                // Splits the entries into cookies of keyLimit entries each: with 90 entries,
                // entries 1-40 go to pageName_multiLanguageUIModule, 41-80 to
                // pageName_1_multiLanguageUIModule and the last 10 to
                // pageName_2_multiLanguageUIModule.
                Dictionary<string, string> multipleCookieData = new Dictionary<string, string>();

                int subcount = 1;
                int totalKeyCount = 1;
                int cookieNameCNTR = 0;
                foreach (var item in data)
                {
                    multipleCookieData.Add(item.Key, item.Value);
                    if (subcount == keyLimit)
                    {
                        jsonCookieValue = ConvertDataToJSon(multipleCookieData);
                        if (cookieNameCNTR <= 0)
                        {
                            IXMEBEX.Aurora.Shared.Cookie.CreateCookie(pageName + "_multiLanguageUIModule", jsonCookieValue, 10);
                        }
                        else
                        {
                            IXMEBEX.Aurora.Shared.Cookie.CreateCookie(pageName + "_" + cookieNameCNTR + "_multiLanguageUIModule", jsonCookieValue, 10);
                        }
                        cookieNameCNTR = cookieNameCNTR + 1;
                        multipleCookieData = new Dictionary<string, string>();
                        subcount = 0;
                    }
                    // On the last entry a partial chunk is written; when the count is an exact
                    // multiple of keyLimit, the chunk was just written and reset, so no empty
                    // cookie is made.
                    if (totalKeyCount == data.Count && multipleCookieData.Count > 0)
                    {
                        jsonCookieValue = ConvertDataToJSon(multipleCookieData);
                        Cookie.CreateCookie(pageName + "_" + cookieNameCNTR + "_multiLanguageUIModule", jsonCookieValue, 10);
                    }
                    subcount = subcount + 1;
                    totalKeyCount = totalKeyCount + 1;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a null dictionary from GetData, reaches the caller as the
            // string "false" rather than as an exception.
            result = "false";
        }
        return result;
    }

    [WebMethod]
    public static string SaveCustomSettingDataCookie(string moduleName)
    {
        string result = "true";
        try
        {
            CustomResourcePresenter customSettigPresenter = new CustomResourcePresenter();
            // moduleName is not used; the result is the current custom CSS name, or "false" if the
            // lookup throws.
            string actionResult = customSettigPresenter.GetCustomCSSName();
            result = actionResult;
        }
        catch (Exception ex)
        {
            result = "false";

        }
        return result;
    }

    [WebMethod]
    public static bool DeleteSettingCookie(string pageName)
    {
        // Returns true without touching any cookie.
        return true;
    }

    [WebMethod]
    public static bool DeleteMUIDataToCookie(string pageName)
    {
        bool result = true;
        try
        {
            // Only the unnumbered cookie is deleted; chunk cookies named with a counter are left
            // in place.
            IXMEBEX.Aurora.Shared.Cookie.DeleteCookie(pageName + "_multiLanguageUIModule");
        }
        catch (Exception ex)
        {
            result = false;
        }
        return result;
    }

    [WebMethod]
    public static bool SetLanguage(string langID)
    {
        // Uses the shared static presenter, so every request goes through one instance.
        return multiLnagPresenter.SetUILanguageOptionData(langID);
    }

    [WebMethod]
    public static string GetLanguage()
    {
        return multiLnagPresenter.GetUILanguageOptionData();
    }

    [WebMethod]
    public static string SetCustomTheme(string themeID)
    {
        return customResourcePresenter.SetCustomCSSName(themeID);
    }

    [WebMethod]
    public static string GetCustomTheme()
    {
        return customResourcePresenter.GetCustomCSSName();
    }

}
