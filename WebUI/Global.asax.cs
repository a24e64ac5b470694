/*
 * Handles application-wide ASP.NET events. Unhandled errors are written to the event log, and
 * requests on a non-secure connection can be redirected to HTTPS. Application_BeginRequest calls
 * initialize while serverSSLPort is still null. initialize fills isSSLEnabled and serverSSLPort
 * from the SSLEnabled and SSLPort app settings, and the redirect step then reads those two fields.
 * Both fields are instance state, so each pooled application instance reads the settings for
 * itself.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Profile;
using System.Web.Caching;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Data.Properties;

public class Global : System.Web.HttpApplication
{
    protected DefaultProfile Profile
    {
        get
        {
            // Throws InvalidCastException if the configured profile is not a DefaultProfile.
            return (DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Starts true, but initialize resets it before the first redirect check, so the app setting
    /// decides.
    /// </summary>
    private bool isSSLEnabled = true;
    /// <summary>
    /// Null means the settings have not been read yet. If SSLPort is blank it stays null after
    /// initialize, so the settings are read again on later requests.
    /// </summary>
    private int? serverSSLPort = null;


    public Global() : base()
    {

    }

    private void Application_Start(object sender, EventArgs e)
    {
        // do nothing - this event is called only when application starts.
    }

    private void Application_End(object sender, EventArgs e)
    {
        // do nothing - this event is called only when application ends.
    }

    private void Application_Error(object sender, EventArgs e)
    {
        //Write some exceptions to event viewer

        Exception objErr = Server.GetLastError();

        if (objErr != null)
        {
            EventLogger.WriteToEventLog("Messge from Application: " + objErr.ToString(), "Web.UI",
                                        EventLogEntryType.Error, Resource.EventViewerFolder);

        }
    }

    private void Session_Start(object sender, EventArgs e)
    {
        //Begins when a new user session starts
    }

    private void Session_End(object sender, EventArgs e)
    {
        //Begins when a user session ends
    }

    // This event occurs on EVERY page request.
    void Application_BeginRequest(object sender, EventArgs e)
    {

        try
        {
            #region Initialize SSL Port.
            if (serverSSLPort == null)
            {
                initialize();
            }
            #endregion

            #region Enable SSL
            if (isSSLEnabled)
            {
                UriBuilder url;
                // Secure requests pass through untouched; only non-secure ones are rebuilt and
                // redirected.
                if (HttpContext.Current.Request.IsSecureConnection.Equals(false))
                {
                    // check if http is set. replace it with https and redirect. 
                    url = new UriBuilder(this.Context.Request.Url);
                    if ("http".Equals(url.Scheme))
                    {
                        url.Scheme = "https";
                    }
                    if (serverSSLPort != null)
                    {
                        url.Port = (int)serverSSLPort;
                    }
                    else
                    {
                        // A port of -1 makes UriBuilder leave the port out, so the scheme's
                        // default port applies.
                        url.Port = -1;
                    }

                    Response.Redirect(url.ToString());
                }
            }
            #endregion

        }
        catch
        { }
    }

    private void initialize()
    {
        // SSL stays off unless SSLEnabled equals True, ignoring case, so a value such as yes also
        // turns it off.
        isSSLEnabled = false;
        serverSSLPort = null;
        try
        {

            string ssl_value = WebConfigurationManager.AppSettings["SSLEnabled"];
            string ssl_port = WebConfigurationManager.AppSettings["SSLPort"];

            if (!(string.IsNullOrWhiteSpace(ssl_value)))
            {
                isSSLEnabled = bool.TrueString.Equals(ssl_value, StringComparison.OrdinalIgnoreCase);
            }

            if (!(string.IsNullOrWhiteSpace(ssl_port)))
            {
                int sslPort = 0;
                bool isInt = int.TryParse(ssl_port, out sslPort);
                if (isInt)
                {
                    serverSSLPort = sslPort;
                }
                //SSL enabled but the port is not a number: use 443
                else if (isSSLEnabled)
                {
                    serverSSLPort = 443;
                }

                else
                {
                    // A non-numeric port with SSL off falls back to 80.
                    serverSSLPort = 80;
                }
            }
        }
        catch (Exception)
        {
            // Any failure while reading settings leaves SSL off with port 80, and the non-null
            // port stops further initialize calls.
            isSSLEnabled = false;
            serverSSLPort = 80;

        }
    }
}
