using IXMEBEX.Aurora.Shared.Product;

namespace IXMEBEX.Licence
{
    /// <summary>
    /// The licence of this installation: the AWS Marketplace licence on an AWS Marketplace
    /// edition (File QC Pro, Pro Plus, cloud), the TurboActivate/TurboFloat licence otherwise.
    /// </summary>
    public static class LicenseFactory
    {
        private static ILicense instance = null;

        /// <summary>
        /// Chosen once, from the edition ProductInfo detected.
        /// </summary>
        public static ILicense Instance
        {
            get
            {
                if (instance == null)
                {
                    ProductInfo product = ProductInfo.Instance;
                    if (product.IsProductTypeAuroraFileQCPro() || product.IsProductTypeAuroraFileQCProPlus() || product.IsProductTypeAuroraTelestreamCloud())
                    {
                        instance = new AWSMarketPlaceLicense();
                    }
                    else
                    {
                        instance = CommonLicence.Instance;
                    }
                }

                return instance;
            }
        }
    }
}
