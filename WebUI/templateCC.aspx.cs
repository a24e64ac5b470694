/*
 * Checks every stored template's XML for validity and lists the results in a grid. It also
 * rewrites every non-smart template to carry the current global AudioServiceMap.
 * CheckCompatability validates all templates on thread-pool threads through EachParallel and
 * collects the results under a lock. It sorts invalid templates first and binds them through
 * LoadGridView, with a link to the template editor. The web method UpdateTempaltesAddASM builds
 * one AudioServiceMap element and passes it through UpdateTemplateXML and
 * UpdateASMIndividualTemplate to FormatTemplateXMLAddASMNode, which swaps it into each template's
 * XML.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Services;

using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

using System.Threading;

namespace WebUI
{
    public partial class templateCC : System.Web.UI.Page
    {
        /// <summary>
        /// LoadGridView sets this to gvTemplateInfo after each check. Until then it holds a
        /// separate GridView that is never bound.
        /// </summary>
        public GridView _gvMain = new GridView();

        #region CustomTypes

        /// <summary>
        /// Returned by the UpdateTempaltesAddASM web method. The shown code sets only
        /// OperationStatus.
        /// </summary>
        [Serializable]
        public struct OperationResponse
        {
            public Guid Identifier { get; set; }

            public bool OperationStatus { get; set; }

            public string Heading { get; set; }

            public string Description { get; set; }

            public string ErrorDescription { get; set; }

            public List<string> ReturnVariables { get; set; }

            public List<object> ReturnObjs { get; set; }
        }

        /// <summary>
        /// Pairs a template with its XML validation result while the parallel check collects
        /// results.
        /// </summary>
        public struct templateCCHolder
        {
            public Template Template { get; set; }
            public bool isValid { get; set; }
        }

        /// <summary>
        /// One grid row. Its property names must match the DataField and DataTextField names set in
        /// LoadGridView, or binding fails.
        /// </summary>
        public struct temaplteGVFormat
        {
            public int Index { get; set; }            
            public string ID { get; set; }
            public string Name { get; set; }
            public string Valid { get; set; }
            public string FixString { get; set; }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // These keys are removed on every request, postbacks included, so editor and
            // folder-browse state from earlier pages does not carry over.
            Session.Remove("AddedTests");
            Session.Remove("ModifiedTestUIElements");
            Session.Remove("TestOverrideDefaults");
            Session.Remove("TemplateDefaults");
            Session.Remove("TransferTemplateImportID");
            Session.Remove("HeartBeat");
            Session.Remove("BrowseFolderName");
            Session.Remove("BrowseFolderMode");

            if (!IsPostBack)
            {
                // to check if template fixing
                if (Request.QueryString["mode"] != null && Request.QueryString["mode"].ToString().Equals("0"))
                {
                    // Only mode=0 on a first load runs the check automatically, while
                    // btnCheck_Click runs it on demand.
                    CheckCompatability();
                }
            }
        }
        private void CheckCompatability()
        {
            // -----------------------
            // Clear GridView ---------
            // -----------------------
            this.gvTemplateInfo.DataSource = null;
            this.gvTemplateInfo.DataBind();

            List<Template> lstTemplates = new List<Template>();
            List<templateCCHolder> liCCHolder = new List<templateCCHolder>();
            List<temaplteGVFormat> liTemaplteGVFormat = new List<temaplteGVFormat>();
            lstTemplates = new NewTemplateProcess().GetAllTemplates();

            //------------------------
            // Parallel Version
            //------------------------
            lstTemplates.EachParallel(delegate(Template templateEntity) {
                // Runs on thread-pool threads. That is why ValidateIndividualTemplate is static
                // and locks the shared list.
                templateCC.ValidateIndividualTemplate(liCCHolder, templateEntity);
            });

            //-----------------------
            // Construct Grid View 
            //-----------------------
            liCCHolder = liCCHolder.OrderBy(x => x.isValid.ToString()).ToList();
            // The holders were added in completion order. The sort above places False before True,
            // so invalid templates come first.
            liTemaplteGVFormat.Clear();
            foreach (templateCCHolder tCCHolder in liCCHolder)
            {
                // Index is read before Add, so rows are numbered from 1: the first row gets 0 + 1.
                liTemaplteGVFormat.Add(new temaplteGVFormat
                {
                    Index = liTemaplteGVFormat.Count + 1,
                    ID = tCCHolder.Template.Id,
                    Valid = tCCHolder.isValid.ToString(),
                    Name = tCCHolder.Template.Name,
                    FixString = (tCCHolder.isValid.ToString().Equals("False")) ? "<span class=\"btn btn-sm btn-danger\" >Fix? </span>" : "<span class=\" btn-sm btn-success\"> Open in Template Editor </span>"
                });
            }

            LoadGridView(liTemaplteGVFormat, out this._gvMain);
        }

        /// <summary>
        /// Function checks if is valid or not.
        /// </summary>
        /// <param name="liCCHolder"></param>
        /// <param name="t"></param>
        private static void ValidateIndividualTemplate(List<templateCCHolder> liCCHolder, Template t)
        {
            List<ValidationError> lstValidationErrors = new List<ValidationError>();

            // The template Id is converted to a 16-bit integer, so an Id above 32767 throws
            // OverflowException, which EachParallel rethrows into CheckCompatability.
            bool isValid = CommonProcess.Instance.ValidateXml(new NewTemplateProcess().GetXMLForCurrenttemplate(Convert.ToInt16(t.Id)), ref lstValidationErrors);
            // List<T> is not thread-safe, so adds from several pool threads are serialized on the
            // list itself.
            lock (liCCHolder)
            {
                liCCHolder.Add(new templateCCHolder
                {
                    isValid = isValid,
                    Template = t
                });
            }
        }

        /// <summary>
        /// Mass load GridView.
        /// </summary>
        /// <param name="liTemaplteGVFormat"></param>
        /// <param name="gv"></param>
        private void LoadGridView(List<temaplteGVFormat> liTemaplteGVFormat, out GridView gv)
        {
            // Only the five columns added below are shown, not one column per row property.
            this.gvTemplateInfo.AutoGenerateColumns = false;
            BoundField bceName = new BoundField();
            bceName.HeaderText = "Name";
            bceName.DataField = "Name";
            bceName.ReadOnly = true;

            BoundField bceTemplateId = new BoundField();
            bceTemplateId.HeaderText = "ID";
            bceTemplateId.DataField = "ID";
            bceTemplateId.ReadOnly = true;

            BoundField bceTemplateIndex = new BoundField();
            bceTemplateIndex.HeaderText = "Index";
            bceTemplateIndex.DataField = "Index";
            bceTemplateIndex.ReadOnly = true;

            BoundField bceStaus = new BoundField();
            bceStaus.HeaderText = "Valid";
            bceStaus.DataField = "Valid";
            bceStaus.ReadOnly = true;

            HyperLinkField hprlFix = new HyperLinkField();
            hprlFix.DataTextField = "FixString";
            hprlFix.HeaderText = "Fix?";
            hprlFix.DataNavigateUrlFields = new string[] { "ID" };
            // Example: a row with ID 12 links to
            // TemplateEditorV4.aspx?TemplateName=12&fixTemplate=Y. Valid and invalid rows get the
            // same link.
            hprlFix.DataNavigateUrlFormatString = "TemplateEditorV4.aspx?TemplateName={0}&fixTemplate=Y";
            
            // The columns are cleared first because each check calls this method again, which
            // would otherwise repeat the columns.
            this.gvTemplateInfo.Columns.Clear();
            this.gvTemplateInfo.Columns.Add(bceTemplateIndex);
            this.gvTemplateInfo.Columns.Add(bceTemplateId);
            this.gvTemplateInfo.Columns.Add(bceName);
            this.gvTemplateInfo.Columns.Add(bceStaus);
            this.gvTemplateInfo.Columns.Add(hprlFix);

            this.gvTemplateInfo.HeaderStyle.BackColor = System.Drawing.Color.Black;
            this.gvTemplateInfo.HeaderStyle.ForeColor = System.Drawing.Color.Gray;
            this.gvTemplateInfo.HeaderStyle.Font.Bold = true;
            this.gvTemplateInfo.CellPadding = 3;
            this.gvTemplateInfo.CellSpacing = 5;

            this.gvTemplateInfo.DataSource = liTemaplteGVFormat;
            this.gvTemplateInfo.DataBind();
            gv = this.gvTemplateInfo;
        }

        [WebMethod]
        public static templateCC.OperationResponse UpdateTempaltesAddASM(string asmNodeValue)
        {
            // Starts as success. Any exception while building the node turns OperationStatus to
            // false.
            templateCC.OperationResponse response = new OperationResponse { OperationStatus = true };
            try
            {
                string sASM = CommonProcess.Instance.GetGlobalAudioServiceMapForceStereoPair().ToString().ToLower();
                string sASMNodeValue = CommonProcess.Instance.GetGlobalAudioServiceMap();
                // Example: a force-stereo value of True and a map value M give <AudioServiceMap
                // stereopairintoasm="true">M</AudioServiceMap>. The map value is inserted as raw
                // XML text, so it must parse inside the element.
                string sASMNode = String.Format(@"<AudioServiceMap stereopairintoasm=""{0}"">{1}</AudioServiceMap>", sASM, sASMNodeValue); 
                response.OperationStatus = templateCC.UpdateTemplateXML(sASMNode);
            }
            catch
            {
                response.OperationStatus = false;
            }
            return response;
        }

        public static bool UpdateTemplateXML(string asmNodeValue)
        {
            bool status = true;
            try
            {
                List<Template> lstTemplates = new List<Template>();
                lstTemplates = new NewTemplateProcess().GetAllTemplates();

                // Templates are updated one at a time. An exception stops the loop and returns
                // false, and templates updated before it stay updated.
                foreach (Template t in lstTemplates)
                {
                    templateCC.UpdateASMIndividualTemplate(asmNodeValue, t);
                }
            }
            catch
            {
                status = false;
            }
            return status;
        }

        private static void UpdateASMIndividualTemplate(string asmNode, Template t)
        {
            // Smart templates are skipped entirely.
            if (!t.IsSmart)
            {
                bool updateRequired = false;
                string curTemplate = new NewTemplateProcess().ExportTemplateByName(t.Name);
                string formatedTemplate = FormatTemplateXMLAddASMNode(curTemplate, asmNode, out updateRequired);
                // A template without a Default element reports no update required and is not
                // written back.
                if (updateRequired)
                {
                    new NewTemplateProcess().UpdateCurrentTemplate(Convert.ToInt32(t.Id), formatedTemplate);
                }
            }
        }

        private static string FormatTemplateXMLAddASMNode(string templateXML, string asmNodeXML, out bool isUpdateRequired)
        {
            isUpdateRequired = false;
            string formatedXML = "";

            System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Parse(templateXML);
            // Every existing AudioServiceMap at any depth is removed first, so repeated runs leave
            // a single node.
            if (xDoc.Descendants("AudioServiceMap").Count() > 0)
            {
                xDoc.Descendants("AudioServiceMap").Remove();
            }
            if (xDoc.Descendants("Default").Count() > 0)
            {
                isUpdateRequired = true;
                // The node goes under the first Default element only. With no Default element, the
                // method returns an empty string.
                xDoc.Descendants("Default").First().Add(System.Xml.Linq.XElement.Parse(asmNodeXML));
                formatedXML = xDoc.ToString();
            }
            return formatedXML;
        }
        protected void btnCheck_Click(object sender, EventArgs e)
        {
            CheckCompatability();
        }
    }

    #region C# 4 & Framework 3.5sp1 compatable Array Parallel Extension

    public static class ParallelExtension
    {
        public static void EachParallel<T>(this IEnumerable<T> list, Action<T> action)
        {
            // Copied to an array once, so the sequence is enumerated a single time and can then be
            // counted and sliced.
            var arrList = list.ToArray();
            var count = arrList.Count();

            if (count == 0)
                return;

            // A single item runs on the calling thread without queuing a pool work item.
            if (count == 1)
            {
                action(arrList.First());
                return;
            }

            // Items run in slices of at most 64 because WaitHandle.WaitAll accepts at most 64
            // handles. Example: 130 items give spans 0 to 2 (129 / 64 = 2), which are slices of
            // 64, 64 and 2 items.
            for (int span = 0; span <= (count - 1) / 64; span++)
            {
                var slice = arrList.Skip(span * 64).Take(64);
                var resetEvents = new ManualResetEvent[slice.Count()];
                var index = 0;
                Exception error = null;

                // Spawn a thread for each item in this span.
                foreach (var item in slice)
                {
                    resetEvents[index] = new ManualResetEvent(false);
                    // The index and item are passed as state rather than captured. The index
                    // variable keeps changing in this loop, and each work item needs the value it
                    // was queued with.
                    ThreadPool.QueueUserWorkItem(data =>
                    {
                        var threadIndex = (int)((object[])data)[0];
                        try
                        {
                            action((T)((object[])data)[1]);
                        }
                        catch (Exception ex)
                        {
                            // Failures go into one shared variable, so if several items fail, only
                            // one exception is kept.
                            error = ex;
                        }
                        finally
                        {
                            // Set in finally so that WaitAll returns even when the action throws.
                            resetEvents[threadIndex].Set();
                        }
                    }, new object[] { index, item });
                    ++index;
                }

                // Wait for spawned threads.
                WaitHandle.WaitAll(resetEvents);
                // A failure surfaces only after its whole slice has finished, and later slices are
                // then not started.
                if (error != null)
                    throw error;
            }
        }

    }
    #endregion
}
