/*
 * Connects ASP.NET Web Forms controls on the add-job page to the job, template and common process
 * singletons. The template drop-down is filled from two sources. A file's container streams are
 * loaded into a GridView through an in-memory DataTable. That same grid is later read back row by
 * row into StreamContract objects when the job is saved, so the grid must still hold the bound
 * streams when SaveJob runs. Most other members pass straight through to JobProcess or
 * CommonProcess, while GetUNCPath rewrites mapped-drive paths itself.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;

using System.Data;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;


namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    /// <summary>
    /// Holds no per-instance state; each call works only on the controls and values passed in and
    /// on process objects.
    /// </summary>
    public class AddJobPresenter
    {
        /// <summary>
        /// Codec text that addStreamInDataTable compares against to bind a stream as unchecked in
        /// the grid.
        /// </summary>
        private const string UnknownCodecSourceMissing = "UNKNOWN - Source Missing";

        /// <summary>
        /// Builds the drop-down list in a fixed order: a "Select" placeholder with Id "0", then
        /// smart templates, then profile templates. The same list is returned so the caller can map
        /// a selected value back to its Template and IsSmart flag.
        /// </summary>
        public List<Aurora.Shared.Template> FillTemplateList(DropDownList ddlTemplate)
        {
            ddlTemplate.Items.Clear();
            List<Aurora.Shared.Template> templateList = new List<Aurora.Shared.Template>();
            templateList.Add(new Aurora.Shared.Template { Id = "0", Name = "Select", IsSmart = false });
            NewTemplateProcess newTemplate = new NewTemplateProcess();
            List<Aurora.Shared.Template> templates = newTemplate.GetAllSmartTemplates();
            foreach (Aurora.Shared.Template template in templates)
            {
                // A smart template with Id "12" becomes "-12", so smart and profile templates can
                // share one value field and a leading minus identifies a smart one.
                template.Id = "-" + template.Id;  //As prefix '-' and add it to the template list
                templateList.Add(template);
            }

            List<ProfileTemplateContract> wfList=TemplateProcess.Instance.GetTemplates();
            foreach (ProfileTemplateContract templateContract in wfList)
            {
                // Profile templates keep their numeric Id as text and are always marked as not
                // smart.
                templateList.Add(new Aurora.Shared.Template { Id = templateContract.Id.ToString(), Name = templateContract.Name, IsSmart = false });
            }

            ddlTemplate.DataSource = templateList;
            // Name is shown to the user, and Id becomes each item's value.
            ddlTemplate.DataTextField = "Name";
            ddlTemplate.DataValueField = "Id";
            ddlTemplate.DataBind();
            return templateList;
        }

        /// <summary>
        /// To process the smart template validation
        /// </summary>
        /// <param name="smartTemplateId">template id</param>
        /// <param name="filePath">file path of the asset</param>
        /// <returns></returns>
        public string ProcessSmartTemplate(int smartTemplateId, string filePath)
        {
            // A new NewTemplateProcess is created for every call, and its result string is
            // returned unchanged.
            NewTemplateProcess newTemplate = new NewTemplateProcess();
            return newTemplate.ProcessSmartTemplate(smartTemplateId, filePath);
        }

        /// <summary>
        /// Fill the stream in the Grid
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="gvStreams"></param>
        /// <param name="IsAllStreamsChecked"></param>
        public void FillContainerStrems(string filePath, GridView gvStreams, bool IsAllStreamsChecked, ref string isTruncatedStream, ref string is4KVideoInStream)
        {
            try
            {
                // Passing null means no IMF database file is used for the stream lookup. Both
                // flags start as "No" and are then taken only from the first stream, so they
                // describe the file as a whole. If the lookup returns null or no streams, the grid
                // is not rebound and keeps its earlier contents.
                var streamCollection = JobProcess.Instance.GetContainerStreams(filePath,null);
                isTruncatedStream = "No";
                is4KVideoInStream = "No";
                if (streamCollection != null && streamCollection.Length > 0)
                {
                    isTruncatedStream = streamCollection[0].IsTruncated;
                    is4KVideoInStream = streamCollection[0].Is4KVideoInStream;
                    BindGrid(gvStreams, streamCollection);
                }
            }
            catch (System.Exception ex)
            {
                // Callers see only a plain System.Exception that carries the original message.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same as the overload above, except the IMF database XML path is forwarded to
        /// GetContainerStreams.
        /// </summary>
        public void FillContainerStrems(string filePath, GridView gvStreams, bool IsAllStreamsChecked, ref string isTruncatedStream, ref string is4KVideo,string imfDatabaseXmlFilePath)
        {
            try
            {
                var streamCollection = JobProcess.Instance.GetContainerStreams(filePath, imfDatabaseXmlFilePath);
                isTruncatedStream = "No";
                is4KVideo = "No";
                if (streamCollection != null && streamCollection.Length > 0 )
                {
                    isTruncatedStream = streamCollection[0].IsTruncated;
                    is4KVideo = streamCollection[0].Is4KVideoInStream;
                    BindGrid(gvStreams, streamCollection);
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }


        /// <summary>
        /// To the list of files and path for select only file
        /// </summary>
        /// <param name="path"></param>
        /// <param name="files">Return list of files and path</param>
        /// <param name="error">return by reference the path is invalid or not </param>
        /// <returns>return true if processe without any exceptions</returns>
        public static bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error)
        {
            // Both ref arguments are filled by JobProcess, and the returned flag comes from it
            // unchanged.
            return JobProcess.Instance.GetFiles(path, ref files, ref error);
        }

        public static List<BrowseFileContract> GetFileList(string path, ref string error)
        {
            // Returns JobProcess's list for the path, and any message is passed back through
            // error.
            return JobProcess.Instance.GetFileList(path, ref error);
        }

        /// <summary>
        /// TO save the job to DB
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="templateId">Template ID</param>
        /// <param name="jobPath">Job path</param>
        /// <param name="jobFullName">Job file name full path</param>
        /// <param name="reportFolderPath">Report folder Path</param>
        /// <param name="grdStreams">Grid Streams for the job</param>
        /// <param name="LabelError">Lable error to dispaly error</param>
        /// <returns>if save process is successfull return true </returns>
        public bool SaveJob(string userId, string templateId, string jobPath, string jobFullName, string reportFolderPath, GridView grdStreams, System.Web.UI.WebControls.Label LabelError)
        {
            // Shorthand for a save without template generation, with no truncation or 4K values.
            return SaveJob(userId, templateId, jobPath, jobFullName, reportFolderPath, grdStreams, LabelError, false, null, null);
        }

        public bool SaveJob(string userId, string templateId, string jobPath, string jobFullName, string reportFolderPath, GridView grdStreams, System.Web.UI.WebControls.Label LabelError, bool IsGenerateTemplate, string IsTruncatedFile, string Is4KVideoInStream)
        {
            // Forwards with a null reference job id.
            return SaveJob(userId, templateId, jobPath, jobFullName, reportFolderPath, grdStreams, LabelError, IsGenerateTemplate, null, IsTruncatedFile, Is4KVideoInStream);
        }


        /// <summary>
        /// TO save the job to DB
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="templateId">Template ID</param>
        /// <param name="jobPath">Job path</param>
        /// <param name="jobFullName">Job file name full path</param>
        /// <param name="reportFolderPath">Report folder Path</param>
        /// <param name="grdStreams">Grid Streams for the job</param>
        /// <param name="LabelError">Lable error to dispaly error</param>
        /// <returns>if save process is successfull return true </returns>
        public bool SaveJob(string userId, string templateId, string jobPath, string jobFullName, string reportFolderPath, GridView grdStreams, System.Web.UI.WebControls.Label LabelError, bool IsGenerateTemplate, int? referenceJobId, string IsTruncatedFile, string Is4KVideoInStream)
        {
            try
            {
                // lngJobId and result are filled by JobProcess.SaveJob but are not returned; this
                // method reports success only by returning true when nothing throws.
                long lngJobId = 0;
                var result = "No Error";
                var intCounter = 0;

                // With an empty grid nothing is saved, and the method still returns true.
                if (grdStreams.Rows.Count > 0)
                {
                    // The array has one slot per grid row, and intCounter fills it in row order.
                    StreamContract[] streamCollection = new StreamContract[grdStreams.Rows.Count];
                    StreamContract truncStream = null;
                    foreach (GridViewRow gRow in grdStreams.Rows)
                    {
                        // Template-field controls are read first. If a control is missing or of
                        // another type, the cast or Text access throws, and the catch rebuilds the
                        // stream from plain cell text instead, overwriting any fields already set.
                        try
                        {
                            truncStream = new StreamContract();
                            // StreamCode and StreamName both take the same label text.
                            truncStream.StreamCode = truncStream.StreamName = ((System.Web.UI.WebControls.Label)gRow.FindControl("lblStream")).Text;
                            truncStream.Codec = ((System.Web.UI.WebControls.Label)gRow.FindControl("lblCodec")).Text;
                            truncStream.StreamPID = ((System.Web.UI.WebControls.Label)gRow.FindControl("lblStreamPID")).Text;
                            truncStream.IsSelected = ((System.Web.UI.WebControls.CheckBox)gRow.FindControl("chkStream")).Checked;
                            truncStream.IsTruncated = IsTruncatedFile;
                            truncStream.Is4KVideoInStream = Is4KVideoInStream;
                            truncStream.StreamType = ((System.Web.UI.WebControls.Label) gRow.FindControl("lblStreamType")).Text;
                        }
                        catch
                        {
                            // Cells 1 to 5 are read as stream, codec, PID, runtime and type. Every
                            // such row counts as selected, and Runtime is filled only on this
                            // path.
                            truncStream.StreamCode = truncStream.StreamName = gRow.Cells[1].Text;
                            truncStream.Codec = gRow.Cells[2].Text;
                            truncStream.StreamPID = gRow.Cells[3].Text;
                            truncStream.Runtime = gRow.Cells[4].Text;
                            truncStream.IsSelected = true;
                            truncStream.IsTruncated = IsTruncatedFile;
                            truncStream.Is4KVideoInStream = Is4KVideoInStream;
                            truncStream.StreamType = gRow.Cells[5].Text;
                        }
                        // Every row is stored whichever path filled it, so the array has no null
                        // slots.
                        streamCollection[intCounter] = truncStream;
                        intCounter = intCounter + 1;
                    }

                    // userId must parse as a number for this check and for the save; non-numeric
                    // text throws. The save runs only when CheckMutiTenantUserJobAdd allows it,
                    // and otherwise the exception below is raised.
                    if (CommonProcess.Instance.CheckMutiTenantUserJobAdd(Convert.ToInt32(userId)))
                        JobProcess.Instance.SaveJob(Convert.ToInt64(userId), templateId, jobPath, jobFullName, reportFolderPath, 0, streamCollection, ref lngJobId, ref result, IsGenerateTemplate, referenceJobId);
                    else
                        throw new Exception("Job cannot be added in the multi-tenant mode while exists any other job in progress.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Binds the grid to a DataTable populated with the values of streamCollection
        /// </summary>
        /// <param name="gvStreams"></param>
        /// <param name="streamCollection"></param>
        public void BindGrid(GridView gvStreams, StreamContract[] streamCollection)
        {
            try
            {
                DataTable myDataTable = new DataTable();
                myDataTable = CreateDataTable();
                // Each stream becomes one row, with StreamCode going into the "Stream" column and
                // StreamId stored as text.
                for (int i = 0; i < streamCollection.Length; i++)
                {
                    addStreamInDataTable(streamCollection[i].StreamId.ToString(), streamCollection[i].StreamCode, streamCollection[i].StreamName, streamCollection[i].Codec, streamCollection[i].StreamPID, streamCollection[i].Runtime, streamCollection[i].StreamType, myDataTable);
                }
                // Rebinding replaces whatever rows the grid showed before.
                gvStreams.DataSource = myDataTable;
                gvStreams.DataBind();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// create data table
        /// </summary>
        /// <returns></returns>
        private DataTable CreateDataTable()
        {
            // Column names and order must match what the grid binds to. StreamSelected is the only
            // boolean column, and the rest are strings. Any failure here is swallowed, and the
            // table built so far is returned.
            DataTable myDataTable = new DataTable();
            myDataTable.Clear();
            try
            {
                DataColumn myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Boolean");
                myDataColumn.ColumnName = "StreamSelected";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "StreamID";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Stream";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Codec";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "StreamPID";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Runtime";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "StreamType";
                myDataTable.Columns.Add(myDataColumn);
            }
            catch { }
            return myDataTable;
        }

        /// <summary>
        /// add a stream in datatable
        /// </summary>
        /// <param name="StreamID"></param>
        /// <param name="Stream"></param>
        /// <param name="StreamName"></param>
        /// <param name="Codec"></param>
        /// <param name="StreamPID"></param>
        /// <param name="Runtime"></param>
        /// <param name="myDataTable"></param>
        private void addStreamInDataTable(string StreamID, string Stream, string StreamName, string Codec, string StreamPID, string Runtime, string StreamType, DataTable myDataTable)
        {
            try
            {
                DataRow myDataRow = myDataTable.NewRow();

                // A null codec or the source-missing text binds the row as unchecked. Any other
                // codec, such as "H.264", binds it as checked.
                if (Codec == null || Codec.Equals(UnknownCodecSourceMissing))
                {
                    myDataRow["StreamSelected"] = false;
                }
                else
                {
                    myDataRow["StreamSelected"] = true;
                }

                myDataRow["StreamID"] = StreamID;
                myDataRow["Stream"] = Stream;
                myDataRow["Codec"] = Codec;
                myDataRow["StreamPID"] = StreamPID;
                myDataRow["Runtime"] = Runtime;
                myDataRow["StreamType"] = StreamType;
                // Errors are swallowed, so a stream whose row fails here is silently left out of
                // the grid.
                myDataTable.Rows.Add(myDataRow);
            }
            catch { }
        }

        public void LoadTree(System.Web.UI.WebControls.TreeView folderExplorer, System.Web.UI.WebControls.Label lblErrorMsg)
        {
        }

        /// <summary>
        /// To get the network drive network path from the mapped drive
        /// </summary>
        /// <param name="filePath">file Path</param>
        /// <returns></returns>
        public static string GetUNCPath(string filePath)
        {
            // Example: "Z:\media\clip.mxf\" has its trailing slash trimmed. The text before the
            // first colon, upper-cased, is "Z" and the rest is "\media\clip.mxf". If
            // GetNetworkDrives maps "Z" to value V, the result is V + "\media\clip.mxf". With no
            // mapping, the trimmed path comes back. On any exception the method returns strUNCPath
            // as it stood, so a null input returns null.
            string strUNCPath = filePath;
            try
            {
                string filepath1 = filePath.TrimEnd(new char[] { '/', '\\' });
                // Every doubled backslash is collapsed, which also collapses the leading pair of a
                // UNC path.
                string path1 = filepath1.Replace("\\\\", "\\");
                strUNCPath = path1;

                // The prefix check uses the text before collapsing. For "\\host\share", path1 is
                // "\host\share", and one added backslash restores "\\host\share".
                if (filepath1.StartsWith("\\\\"))
                {
                    strUNCPath = "\\" + path1;
                }
                // The colon test uses the original input, but the split works on the normalized
                // path.
                if (filePath.Contains(":"))
                {
                    string[] str = strUNCPath.Split(new char[] { ':' });
                    string drive = str[0].ToUpper();
                    // The remainder starts just after the first colon and keeps its leading
                    // backslash, so it can be appended straight to the mapped share.
                    string url = strUNCPath.Substring(strUNCPath.IndexOf(":") + 1, strUNCPath.Length - (strUNCPath.IndexOf(":") + 1));
                    Dictionary<string, string> drives = CommonProcess.Instance.GetNetworkDrives();

                    if (drives.ContainsKey(drive))
                    {
                        strUNCPath = drives[drive] + url;
                    }

                }
            }
            catch { }
            return strUNCPath;
        }

        /// <summary>
        /// TO list of full path 
        /// </summary>
        /// <param name="path">file path which has to search</param>
        /// <returns>Return the list of files</returns>
        public List<int> GetIDsByPath(string path)
        {
            // Returns JobProcess's matches for the path unchanged.
            return JobProcess.Instance.GetIDsByPath(path);
        }

        /// <summary>
        /// It will get the latest jobs in the server
        /// </summary>
        /// <param name="count">Number of jobs which has to display </param>
        /// <returns>Return the dictionary of jobs with jobid and autostreams</returns>
        public Dictionary<int, string> GetLatestJobs(int count)
        {
            // Returns a dictionary keyed by job id, with count passed through to JobProcess.
            return JobProcess.Instance.GetLatestJobs(count);
        }

        /// <summary>
        /// Process to get the job information based on id 
        /// </summary>
        /// <param name="jobId">job id</param>
        /// <returns>Return the job contract information</returns>
        public JobContract GetJobInfo(int jobId)
        {
            // Returns JobProcess's contract for the job id unchanged.
            return JobProcess.Instance.GetJobInfo(jobId);
        }

        public int CheckAndAddTrackDetails(string fileNamePath, out string trackDetailsFilePath)
        {
            // The out path and return code both come straight from CommonProcess.
            int retVal = CommonProcess.Instance.CheckAndAddTrackDetails(fileNamePath, out trackDetailsFilePath);
            return retVal;
        }
    }
}
