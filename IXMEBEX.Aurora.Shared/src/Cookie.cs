using System;
using System.Web;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Writes cookies to the response of the current web request.
    /// </summary>
    public static class Cookie
    {
        /// <summary>
        /// Sets a cookie that expires after the given number of days.
        /// </summary>
        /// <param name="name">name of the cookie</param>
        /// <param name="value">value of the cookie</param>
        /// <param name="expiryDays">days until the cookie expires</param>
        public static void CreateCookie(string name, string value, int expiryDays)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Expires = DateTime.Now.AddDays(expiryDays);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// Removes the cookie from the browser by sending it again already expired.
        /// </summary>
        /// <param name="name">name of the cookie</param>
        public static void DeleteCookie(string name)
        {
            HttpCookie cookie = new HttpCookie(name);
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
    }
}
