/*
 * Builds the page header: it picks the header image by service name and license type, and it
 * caches product details in static fields that the protected properties return. Static fields are
 * shared by every request in the application. Each one is looked up while it is empty during a
 * non-postback load and reused after that. IsObratiaCloud is instead recomputed on every load.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.Properties;

public class UserControl_MainHeader : System.Web.UI.UserControl
{
    protected Image HeaderImg;
    protected HtmlGenericControl main_div;

    private static string _publisher = string.Empty;
    private static string _productBaseName = string.Empty;
    private static string _sku = string.Empty;
    private static string _displayVersion = string.Empty;
    protected static string CustomizeSystemInformation = string.Empty;
    protected static bool IsObratiaCloud = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        HeaderImg.ImageUrl = "../images/Aurora-Header-(Dark-Background).png";
        // ToLower makes the match case-insensitive, so a service name containing FS3140 also
        // selects the FS3140 image, Pro or standard, and clears the div background.
        if (Resource.ServiceName.ToLower().Contains("fs3140"))
        {
            HeaderImg.ImageUrl = IsPro() ? "../images/FS3140-5.0-Header-Pro-(Dark-Background).png" : "../images/FS3140-5.0-Header-(Dark-Background).png";
            main_div.Style.Value = "background: url()";
        }

        IsObratiaCloud = CommonProcess.Instance.IsDisplayIllegalSoftwareMessage();

        if (!IsPostBack)
        {
            // A fresh load drops the AuroraSysInfo session entry, while postbacks keep it.
            HttpContext.Current.Session.Remove("AuroraSysInfo");
        }

        // If the feature lookup returns an empty value, the field stays empty and the lookup
        // repeats on later loads.
        if (string.IsNullOrEmpty(CustomizeSystemInformation))
        {
            string feature = CommonProcess.Instance.GetFeature(Features.CUSTOMIZE_SYSTEM_INFORMATION);
            CustomizeSystemInformation = feature;
        }

        if (!IsPostBack)
        {
            if (_publisher.Length <= 0)
            {
                _publisher = Resource.Publisher;
            }
            if (_productBaseName.Length <= 0)
            {
                _productBaseName = Resource.Product;
            }
            if (_sku.Length <= 0)
            {
                TemplateSKUVerTestsValidator validator = new TemplateSKUVerTestsValidator();
                _sku = validator.GetLicType;
            }
            if (_displayVersion.Length <= 0)
            {
                _displayVersion = CommonProcess.Instance.GetMasterAssemblyVersion();
            }
        }
    }

    private bool IsPro()
    {
        TemplateSKUVerTestsValidator validator = new TemplateSKUVerTestsValidator();
        // OrdinalIgnoreCase means PRO or pro also count as Pro.
        return validator.GetLicType.Equals("Pro", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// These getters return the cached statics, which stay empty until a non-postback load fills
    /// them.
    /// </summary>
    protected string Publisher
    {
        get
        {
            return _publisher;
        }
    }

    protected string ProductBaseName
    {
        get
        {
            return _productBaseName;
        }
    }

    protected string SKU
    {
        get
        {
            new TemplateSKUVerTestsValidator();
            return _sku;
        }
    }

    protected string DispVersion
    {
        get
        {
            return _displayVersion;
        }
    }
}
