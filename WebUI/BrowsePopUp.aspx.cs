/*
 * Lets a popup window browse folders on the server as a tree and send a chosen file's path back to
 * the window that opened it. On first load, load builds one root node for the path in the text
 * box, or for the default container path when the box is empty. The load button does the same for
 * a typed path, but only if the path passes IsValidPath and lies under the container folder.
 * Selecting a file node stores its path in session, writes it to the opener's text box and closes
 * the popup. Selecting a folder node rebuilds its children with BindDirs and then LoadChildNode.
 * Every node carries its full path in Value, and each handler reads the path back from there.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Shared;
using System.IO;
using System.Text.RegularExpressions;

namespace WebUI
{
    /// <summary>
    /// Class BrowsePopUp.aspx.cs - Used for getting a file/folder or path using Asp:treeview control, based on currently selected node into parent popup window 
	/// </summary>
	
    public partial class BrowsePopUp : System.Web.UI.Page
    {
        /// <summary>
        /// The tree is built only on the first request, and on postbacks it comes back from view
        /// state; any exception's message is shown in lblMsg instead of being thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    string Path = string.Empty;
                    // A box holding only whitespace counts as empty; otherwise the box value is
                    // passed on untrimmed.
                    if (string.IsNullOrEmpty(txtPath.Text.Trim()))
                    {
                        Path = CommonProcess.Instance.GetDefaultContainerPath();
                        txtPath.Text = Path;
                    }
                    else
                        Path = txtPath.Text;
                    load(Path);
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }
        protected void trvFolderExplorer_SelectedNodeChanged(object sender, EventArgs args)
        {
            // Cleared first so the session value stays null when the selected node is a folder.
            Session["SelectedPath"] = null;
            string nodeValue = trvFolderExplorer.SelectedNode.Value;
            FileInfo fi = new FileInfo(nodeValue);
            if (fi.Exists)
            {
                // Backslashes are doubled and single quotes escaped so the resolved value can sit
                // inside the single-quoted JavaScript string below, e.g. C:\a\b.txt becomes
                // C:\\a\\b.txt in the script.
                string value = this.ResolveClientUrl(trvFolderExplorer.SelectedNode.Value).Replace(@"\", @"\\").Replace("'", @"\'");

                Session["SelectedPath"] = trvFolderExplorer.SelectedNode.Value;
                // The script sets the opener's field by its client id, reloads the opener and
                // closes this popup.
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "path",
                    "<script language='javascript'>window.opener.document.getElementById('ctl00_ContentPlaceHolderMain_txtFilePath').value = '" + value + "'; window.opener.location=window.opener.location;self.close();</script>");
            }
            else
            {
                try
                {
                    // For a folder, BindDirs with bindRoot false clears the node and adds only
                    // subfolders, then LoadChildNode appends the files and expands the node, so
                    // subfolders are listed before files.
                    BindDirs(trvFolderExplorer.SelectedNode.Value, trvFolderExplorer.SelectedNode, false);
                    LoadChildNode(trvFolderExplorer.SelectedNode);
                }
                catch (UnauthorizedAccessException)
                {
                    lblMsg.Text = "Drive or directory access denied";
                }
            }
        }

        protected void trvFolderExplorer_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
        {
            // Any node whose text contains a dot is treated as a file and keeps its icon, so a
            // folder with a dot in its name is also left as it is.
            if (!e.Node.Text.Contains(".") && e.Node.ChildNodes.Count > 0)
            {
                e.Node.ImageUrl = "images/openfolder.gif";
            }
        }

        protected void trvFolderExplorer_TreeNodeCollapsed(object sender, TreeNodeEventArgs e)
        {
            if (!e.Node.Text.Contains(".") && e.Node.ChildNodes.Count > 0)
            {
                e.Node.ImageUrl = "images/folder.gif";
            }
        }
        /// <summary>
        /// Binds the Directories and Files based on the Path given
        /// </summary>
        /// <param name="path">Current node path</param>
        /// <param name="treeNode">curren treenode</param>
        /// <param name="bindRoot">Indicates whether to bind root folder or child folder</param>
        private static void BindDirs(string path, TreeNode treeNode, bool bindRoot)
        {
            // A null or empty path leaves the node and its existing children untouched.
            if (!string.IsNullOrEmpty(path))
            {
                //
                // Clear existing subfolder nodes.
                //
                treeNode.ChildNodes.Clear();
                //
                //Gets the root folder files
                //
                if (bindRoot == true)
                {
                    // Only the root call from load passes true, so files are listed directly under
                    // the root, ahead of its subfolders.
                    DirectoryInfo di = new DirectoryInfo(path);
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        TreeNode newNode = new TreeNode(fi.Name, fi.FullName);
                        newNode.ToolTip = fi.FullName;
                        // The tooltip shows the full path followed by a hint on a second line.
                        newNode.ToolTip = fi.FullName + "\n\t\t<--Click here to add this file";
                        treeNode.ChildNodes.Add(newNode);
                    }
                }
                //
                //Get sub folders
                //
                foreach (string directoryPath in Directory.GetDirectories(path))
                {
                    // A subfolder's own contents are not read until it is selected, so the tree
                    // grows one level per selection.
                    DirectoryInfo di = new DirectoryInfo(directoryPath);
                    TreeNode newNode = new TreeNode(di.Name, di.FullName);
                    newNode.ImageUrl = "images/folder.gif";
                    treeNode.ChildNodes.Add(newNode);

                }
            }
        }
        /// <summary>
        /// loading child node.
        /// </summary>
        /// <param name="node"></param>
        private static void LoadChildNode(TreeNode node)
        {
            // Files are only appended here, never cleared, so this relies on BindDirs having
            // emptied the node just before.
            DirectoryInfo di = new DirectoryInfo(node.Value);
            node.ImageUrl = "images/folder.gif";

            //
            //Get the files in the selected folder
            //
            foreach (FileInfo fi in di.GetFiles())
            {
                TreeNode newNode = new TreeNode(fi.Name, fi.FullName);
                newNode.ToolTip = fi.FullName + "\n\t\t<--Click here to add this file";

                node.ChildNodes.Add(newNode);

            }
            node.Expand();
        }
        /// <summary>
        /// Loading the Textbox value path
        /// </summary>
        /// <param name="Path"></param>
        private void load(string Path)
        {
            // Clears any earlier error so it does not carry over to this load.
            lblMsg.Text = string.Empty;
            DirectoryInfo di = new DirectoryInfo(Path);
            string filename = string.Empty;
            TreeNode treeNode;
            // Exists is false both for a path that names a file and for a path that does not
            // exist, and the branch below separates the two.
            if (!di.Exists)
            {
                //
                // This is a file path
                //
                if (System.IO.File.Exists(Path))
                {
                    filename = System.IO.Path.GetFileName(Path);
                    // A file path becomes a single childless node; selecting it returns that path
                    // to the opener.
                    treeNode = new TreeNode(filename, Path);
                    treeNode.Expanded = true;
                    trvFolderExplorer.Nodes.Clear();
                    trvFolderExplorer.Nodes.Add(treeNode);
                }
                else
                {
                    try
                    {
                        trvFolderExplorer.Nodes.Clear();
                        // Called only so that the failure raises an exception that explains the
                        // problem; e.g. a missing folder throws DirectoryNotFoundException, an
                        // IOException, which shows "Drive not ready or File not exists".
                        di.GetFiles();
                    }
                    catch (IOException)
                    {
                        lblMsg.Text = "Drive not ready or File not exists";
                    }
                    catch (UnauthorizedAccessException)
                    {
                        lblMsg.Text = "Drive or directory access denied";
                    }
                    catch (Exception ex)
                    {
                        lblMsg.Text = ex.Message;
                    }
                }
                return;
            }
            // For C:\data\reports the node text is "reports"; for C:\data\ the file name is empty,
            // so the text falls back to "C:\data".
            filename = System.IO.Path.GetFileNameWithoutExtension(Path);
            if (string.IsNullOrEmpty(filename))
            {
                filename = System.IO.Path.GetDirectoryName(Path);
            }
            treeNode = new TreeNode(filename, Path);
            treeNode.Expanded = true;
            trvFolderExplorer.Nodes.Clear();
            trvFolderExplorer.Nodes.Add(treeNode);
            treeNode.ImageUrl = "images/openfolder.gif";
            BindDirs(Path, treeNode, true);
        }

        protected void bltnLoadTree_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Only the container folder and the folders below it may be browsed.
                string root = System.IO.Path.GetFullPath(CommonProcess.Instance.GetDefaultContainerPath()).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
                // Both paths are made absolute, trailing separators are trimmed and one separator
                // is added, so C:\Container and C:\Container\sub pass but C:\ContainerX does not;
                // case is ignored.
                if (IsValidPath(txtPath.Text.Trim())
                    && (System.IO.Path.GetFullPath(txtPath.Text.Trim()).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase))
                {
                    load(txtPath.Text.Trim());
                }
                else
                {
                    // The tree is cleared so that nodes from an earlier path cannot still be
                    // selected.
                    trvFolderExplorer.Nodes.Clear();
                    lblMsg.Text = "Please provide a valid path";
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                trvFolderExplorer.Nodes.Clear();
            }
        }

        /// <summary>
        /// Checks whether the given path is Valid or Not
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>return true if path is valid, else false</returns>
        public static bool IsValidPath(string path)
        {
            // Requires a drive letter with a colon, or a leading backslash, followed by either a
            // lone backslash or segments that each begin with a backslash and a non-backslash
            // character and contain none of / : * ? < > " |; C:\ and C:\data\x.txt match, but C:
            // and data\x do not.
            Regex r = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
            return r.IsMatch(path);
        }
    }
}
