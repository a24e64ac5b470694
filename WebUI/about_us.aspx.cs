/*
 * Supplies the About page markup with publisher and product text from resources, the license type,
 * the assembly version and the client's address, each computed afresh whenever its property is
 * read.
 */
using System;
using System.Web;
using System.Net;
using System.Net.Sockets;
using IXMEBEX.Aurora.Web.Business.Logic;

public partial class AboutUs : System.Web.UI.Page
{
    #region Protected Properties

    protected string Publisher
    {

        get
        {
            return IXMEBEX.Aurora.Web.Data.Properties.Resource.Publisher;
        }
    }
    protected string ProductBaseName
    {

        get
        {
            return IXMEBEX.Aurora.Web.Data.Properties.Resource.Product;
        }
    }
    
    protected string SKU
    {

        get
        {
            // A new validator is built on every read of SKU.
            TemplateSKUVerTestsValidator skuValidator = new TemplateSKUVerTestsValidator();
            return skuValidator.GetLicType;
        }
    }

    protected string DispVersion
    {
        get
        {
            return CommonProcess.Instance.GetMasterAssemblyVersion();

        }
    }

    protected string ClienIP
    {
        get
        {
            try
            {
                // Resolves the request's host name through DNS and returns its first IPv4 address;
                // resolution errors, or no IPv4 address, fall back to the raw UserHostAddress.
                IPAddress[] addresses = Array.FindAll(System.Net.Dns.GetHostEntry(HttpContext.Current.Request.UserHostName).AddressList,
                    address => address.AddressFamily == AddressFamily.InterNetwork);
                if (addresses.Length > 0)
                {
                    return addresses[0].ToString();
                }
            }
            catch (SocketException)
            {
            }
            catch (ArgumentException)
            {
            }
            return HttpContext.Current.Request.UserHostAddress;
        }
    }


    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
    }


}
