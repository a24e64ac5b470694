using System;
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;


namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenseContract
    {
        private readonly SlaveContract sc;
        public LicenseVerificationUnit vu;
        private int id;

        public LicenseContract(int id, SlaveContract sc, LicenseVerificationUnit vu)
        {
            this.id = id;
            this.sc = sc;
            this.vu = vu;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public int Id
        {
            get { return id; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string HostName
        {
            get { return sc.HostName; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public int PortNumber
        {
            get { return sc.PortNumber; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string LicenseKey
        {
            get { return vu == null ? "" : vu.LicenceKey; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string LicenseStatus
        {
            get { return vu == null ? "Not connected" : vu.LicenseStatus; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public DateTime UpdatesExpireDate
        {
            get { return vu == null ? DateTime.Now : vu.UpdatesExpireDate; }
        }
    }

    public class LicenseManagerPresenter
    {
        private static readonly List<LicenseContract> Licenses = new List<LicenseContract>();

        public void BindGrid(GridView grdview, ref string Message)
        {
            string _verificationMessage = string.Empty;
            try
            {
                Dictionary<int, SlaveContract> slaves = CommonProcess.Instance.GetSlaves(ref Message);

                Licenses.Clear();
                int i = 0;
                foreach (SlaveContract sc in slaves.Values)
                {
                    LicenseVerificationUnit vu = new LicenseVerificationUnit()
                                                     {
                                                         HostIP = sc.HostName,
                                                         PortNumber = sc.PortNumber,
                                                         Protocol = sc.ProtocolName,
                                                         ServiceName = sc.ServiceName
                                                     };
                    bool status = CommonService.Instance.GetVerificationUnitLicenceInfo(out _verificationMessage, ref vu);
                    if (status && vu != null && string.IsNullOrEmpty(vu.LicenceKey))
                    {

                        var s = string.Empty;
                        var key = string.Empty;
                        var preReq = false;
                        bool returnStatus = CommonService.Instance.GetLicenseInfo(sc.HostName, sc.PortNumber,
                            ref s, out key, out preReq);
                        if (returnStatus)
                        {
                            if (!string.IsNullOrEmpty(key)) vu.LicenceKey = key;
                        }
                    }
                    Licenses.Add(new LicenseContract(i++, sc, status ? vu : null));
                }

                if (slaves.Count < 1)
                {
                    grdview.DataSource = null;
                    grdview.DataBind();
                }
                else
                {
                    grdview.DataSource = Licenses;
                    grdview.DataBind();
                }
             
            }
            catch (Exception)
            {
                throw;
            }
        }
        public string ActivateLicense(int rowIndex, string key)
        {
            string message;
            var vu = Licenses[rowIndex].vu;
            vu.LicenceKey = key;
            CommonService.Instance.ActivateLicenceFromKeyThroughUI(ref vu, out message);


            return message;
        }
        public string DeactivateLicense(int rowIndex)
        {
            string message;
            var vu = Licenses[rowIndex].vu;

            CommonService.Instance.DeactivateLicenseFromKeyThroughUI(ref vu, out message);


            return message;
        }
        public string LicenceOfflineActivationRequest(int rowIndex, string key, out string data)
        {
            string message;
            var vu = Licenses[rowIndex].vu;
            vu.LicenceKey = key;
            data = CommonService.Instance.GetLicenceOfflineActivationRequest(ref vu, out message);

            return message;
        }

        public string LicenseOfflineActivation(int rowIndex, string fileContent)
        {
            string message;
            var vu = Licenses[rowIndex].vu;

            CommonService.Instance.ActivateLicenceFromFile(ref vu, fileContent, out message);

            return message;
        }
    }
}
