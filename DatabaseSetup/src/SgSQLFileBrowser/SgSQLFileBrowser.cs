using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SgSQLFileBrowser
{
    /// <summary>
    /// What the browser lets the user pick. Folder and OpenFolder both pick a folder.
    /// </summary>
    public enum BrowseMode
    {
        Folder,
        OpenFile,
        OpenFolder = Folder
    }

    /// <summary>
    /// A dialog that browses the drives, folders and files of the SQL Server machine through the
    /// server's own xp_fixeddrives and xp_dirtree, so the chosen path is one the server can read
    /// and write.
    /// </summary>
    public class SgSQLFileBrowser : Component
    {
        SqlConnection connection;
        TreeView tree;

        public string Server { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public BrowseMode BrowseMode { get; set; }

        /// <summary>
        /// The chosen folder (Folder modes) or file (OpenFile) on the server.
        /// </summary>
        public string FileName { get; private set; }

        public DialogResult ShowDialog()
        {
            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = Server ?? "";
            builder.InitialCatalog = "master";
            builder.UserID = UserName ?? "";
            builder.Password = Password ?? "";
            using (connection = new SqlConnection(builder.ConnectionString))
            using (var form = new Form())
            {
                connection.Open();
                tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
                tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
                using (var command = new SqlCommand("exec master..xp_fixeddrives", connection))
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        AddNode(tree.Nodes, reader.GetString(0) + @":\", false);

                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);
                form.Text = BrowseMode == BrowseMode.OpenFile ? "Open file on server" : "Choose folder on server";
                form.Size = new System.Drawing.Size(400, 450);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(tree);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // OK needs a folder, or a file in OpenFile mode.
                tree.AfterSelect += (s, e) => ok.Enabled = e.Node != null && (bool)e.Node.Tag == (BrowseMode == BrowseMode.OpenFile);
                ok.Enabled = false;

                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                    FileName = tree.SelectedNode.Name;
                return result;
            }
        }

        /// <summary>
        /// A node's Name is its full server path and its Tag tells whether it is a file. A folder
        /// gets a dummy child so that it can be expanded, and is filled when it is.
        /// </summary>
        void AddNode(TreeNodeCollection nodes, string path, bool isFile)
        {
            var text = isFile || nodes != tree.Nodes ? path.Substring(path.TrimEnd('\\').LastIndexOf('\\') + 1) : path;
            var node = nodes.Add(path, text);
            node.Tag = isFile;
            if (!isFile)
                node.Nodes.Add("");
        }

        void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Name != "")
                return;
            node.Nodes.Clear();
            using (var command = new SqlCommand("exec master..xp_dirtree @path, 1, 1", connection))
            {
                command.Parameters.AddWithValue("@path", node.Name);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        bool isFile = System.Convert.ToInt32(reader["file"]) == 1;
                        if (!isFile || BrowseMode == BrowseMode.OpenFile)
                            AddNode(node.Nodes, node.Name.TrimEnd('\\') + @"\" + reader.GetString(0), isFile);
                    }
            }
        }
    }
}
