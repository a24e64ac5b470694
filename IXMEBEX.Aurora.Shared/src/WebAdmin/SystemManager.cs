using System.Configuration;
using System.Diagnostics;
using System.IO;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.Shared.WebAdmin
{
    /// <summary>
    /// Stand-in for the Windows IIS and SMB share administration. This host has neither IIS nor
    /// Windows shares: the web site's folder comes from the WebApplicationPath appSettings key,
    /// sharing a folder only makes sure it exists, and no virtual directory is created.
    /// </summary>
    public static class SystemManager
    {
        /// <summary>
        /// Returns the folder of the web site (the one holding its Web.config), or an empty string
        /// when the WebApplicationPath appSettings key is not set.
        /// </summary>
        public static string GetWebApplicationPath()
        {
            return ConfigurationManager.AppSettings["WebApplicationPath"] ?? string.Empty;
        }

        /// <summary>
        /// Makes the folder available to the verification units. Without Windows shares this
        /// creates the folder if it is missing; the share name is not used.
        /// </summary>
        /// <param name="path">folder to share</param>
        /// <param name="shareName">name the share would have</param>
        public static void ShareDirectory(string path, string shareName)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Would map the report folder as the Report virtual directory of the product's web
        /// application in IIS. Without IIS it only records that no mapping was made.
        /// </summary>
        /// <param name="product">name of the web application</param>
        /// <param name="path">report folder</param>
        public static void CreateIISReportVdir(string product, string path)
        {
            EventLogger.WriteToEventLog("No IIS on this host: the Report virtual directory of " + product + " was not mapped to " + path,
                "Web Admin", EventLogEntryType.Information, Properties.Resource.EventViewerFolder);
        }
    }
}
