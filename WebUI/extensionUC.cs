using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

    /// <summary>
    /// Summary description for extensionUC
    /// </summary>
    public static class extensionUC
    {
        /// <summary>
        /// Returns the value of the user control's Path property,
        /// or an empty string when the control has no such property.
        /// </summary>
        internal static string Path(this UserControl uc)
        {
            Type ArtifactsTreeType = uc.GetType();
            // GetProperty(string) finds a public property named exactly "Path". If that property's
            // value is null, ToString throws.
            if (ArtifactsTreeType.GetProperty("Path") != null)
            {
                return ArtifactsTreeType.GetProperty("Path").GetValue(uc, null).ToString();
            }
            return string.Empty;
        }

    }
