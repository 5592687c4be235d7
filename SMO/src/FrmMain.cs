/*
 * A Windows Forms browser over SQL Server built on SMO. It connects with the server, user and
 * password typed into the form, lists the non-system databases in a tree, and fills a node's
 * children only when that node is double-clicked or refreshed. Each expansion also binds the grid
 * to rows built from the chosen object: either its SMO properties or a summary of its children.
 * From a selected node the form writes object scripts under OutPutPath, runs .sql files against
 * the node's database through ScriptEngine, and calls table helpers such as CorrectFKNames,
 * FixFileGroup and GenerateExceptionMapping. Long operations run on the UI thread inside a Wait,
 * which shows pnlWait and, when given pb, drives the progress bar. The last server, user and
 * script folder are kept in the current user's registry under Software\SMO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using System.Collections;
using Microsoft.SqlServer.Management.Common;
using Microsoft.Win32;
using System.IO;
using View = Microsoft.SqlServer.Management.Smo.View;

namespace SMO
{
    public partial class FrmMain : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Replaced on every Connect click; the database nodes in the tree come from the most
        /// recent one.
        /// </summary>
        Server server;

        /// <summary>
        /// Root folder handed to every GenerateScript call. Init sets it, and the generate handlers
        /// pass it on unchanged.
        /// </summary>
        public string OutPutPath { get; set; }

        public FrmMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the registry values replace the designer's default
            // server and user text.
            Init();
        }


        private void Init()
        {
            OutPutPath = @"C:\Scripts";
            // A value that was never saved reads back as null, which leaves the box empty.
            tbUser.Text = LastUser;
            tbServer.Text = LastServer;

        }

        private void btnConnet_Click(object sender, EventArgs e)
        {
            var connection = new ServerConnection(tbServer.Text, tbUser.Text, tbPassword.Text);
            using (var wait = new Wait(pnlWait, pb))
            {
                // The tree is cleared before the new server is read, so a failed connect leaves it
                // empty.
                server = new Server(connection);
                tvItems.Nodes.Clear();
                try
                {


                    // System databases are dropped. Their count sets the bar's maximum, so one
                    // Step per database fills the bar exactly.
                    var dbs = server.Databases.Cast<Database>().Where(s => !s.IsSystemObject).ToList();
                    wait.Maximum = dbs.Count;
                    foreach (Database db in dbs)
                    {
                        AddDatabase(db, wait);
                    }
                    // Server and user are saved only after every database was listed without an
                    // exception. The password is never stored.
                    LastServer = tbServer.Text;
                    LastUser = tbUser.Text;

                }
                catch (Exception ex)
                {
                    // Any failure ends the listing and is reported in a message box. Databases
                    // already added stay in the tree.
                    MessageBox.Show(ex.Message);
                }
            }
        }


        private void AddDatabase(Database db, Wait wait)
        {
            tvItems.Nodes.Add(db.AsTreeNode());
            wait.Step();
        }
        #region Tables and Views
        /// <summary>
        /// Rebuilds a schema node's four category nodes (tables, views, stored procedures,
        /// functions) and fills them from the database-wide collections, filtered by schema name.
        /// Brackets are stripped on both sides before comparing, so a schema named [sales] matches
        /// objects whose Schema is sales. With an empty name the categories are added but stay
        /// empty.
        /// </summary>
        private void populateSchemaDbObjects(TreeNode parent, Wait wait)
        {
            parent.Nodes.Clear();
            var schemaSmo = parent.As<Schema>();
            var schemaName = schemaSmo.Name.Replace("[", "").Replace("]", "");
            var tables = new CustomTreeNode(TreeNodeType.Tables);
            var views = new CustomTreeNode(TreeNodeType.Views);
            var sprocs = new CustomTreeNode(TreeNodeType.StoredProcedures);
            var functions = new CustomTreeNode(TreeNodeType.Functions);

            parent.Nodes.Add(tables);
            parent.Nodes.Add(views);
            parent.Nodes.Add(sprocs);
            parent.Nodes.Add(functions);
            if (!string.IsNullOrEmpty(schemaName))
            {
                // Each filter walks the whole database collection, so the work grows with every
                // object in the database, not only with this schema's.
                AddTablesAndViews(tables, schemaSmo.Parent.Tables.Cast<TableViewBase>().Where(o => o.Schema.Replace("[", "").Replace("]", "") == schemaName).ToArray(), wait);
                AddTablesAndViews(views, schemaSmo.Parent.Views.Cast<TableViewBase>().Where(o => o.Schema.Replace("[", "").Replace("]", "") == schemaName).ToArray(), wait);
                AddStoredProcedures(sprocs, schemaSmo.Parent.StoredProcedures.Cast<StoredProcedure>().Where(o => o.Schema.Replace("[", "").Replace("]", "") == schemaName).ToArray(), wait);
                AddFucntions(functions, schemaSmo.Parent.UserDefinedFunctions.Cast<UserDefinedFunction>().Where(o => o.Schema.Replace("[", "").Replace("]", "") == schemaName).ToArray(), wait);
            }
        }


        /// <summary>
        /// Adds the items, sorted by name, under one category node. Maximum is set to the item
        /// count, and the bar is reset afterwards so the next category counts from zero.
        /// </summary>
        private void AddTablesAndViews(TreeNode parent, TableViewBase[] items, Wait wait)
        {
            var sorted = items.OrderBy(o => o.Name).ToList();
            wait.Maximum = sorted.Count;
            foreach (var o in sorted)
            {
                AddTableAndView(parent, o, wait);
            }
            wait.Reset();
        }
        /// <summary>
        /// Same pattern as AddTablesAndViews, for stored procedures.
        /// </summary>
        private void AddStoredProcedures(TreeNode parent, StoredProcedure[] items, Wait wait)
        {
            var sorted = items.OrderBy(o => o.Name).ToList();
            wait.Maximum = sorted.Count;
            sorted.ForEach(i =>
            {
                AddStoredProcedure(parent, i, wait);

            });
            wait.Reset();
        }

        /// <summary>
        /// Same pattern as AddTablesAndViews, for user-defined functions.
        /// </summary>
        private void AddFucntions(TreeNode parent, UserDefinedFunction[] items, Wait wait)
        {
            var sorted = items.OrderBy(o => o.Name).ToList();
            wait.Maximum = sorted.Count;
            sorted.ForEach(i =>
            {
                AddFucntion(parent, i, wait);

            });
            wait.Reset();
        }

        private void AddTableAndView(TreeNode parent, TableViewBase item, Wait wait)
        {
            parent.Nodes.Add(item.AsTreeNode());
            wait.Step();
        }
        private void AddStoredProcedure(TreeNode parent, StoredProcedure item, Wait wait)
        {
            parent.Nodes.Add(item.AsTreeNode());
            wait.Step();
        }

        private void AddFucntion(TreeNode parent, UserDefinedFunction item, Wait wait)
        {
            parent.Nodes.Add(item.AsTreeNode());
            wait.Step();
        }

        /// <summary>
        /// Replaces a table or view node's children with category nodes: Columns, then Foreign Keys
        /// only for a Table, then Triggers and Indexes. Each category holds one node per SMO child.
        /// The collections are read as they are; ShowItemsInTree refreshes them first when asked
        /// to.
        /// </summary>
        private void AddTableAndViewProperties(TreeNode parent, TableViewBase item)
        {
            // Null for a view, which skips the foreign-key category.
            var table = item as Table;
            parent.Nodes.Clear();
            CustomTreeNode columnNode = new CustomTreeNode(TreeNodeType.Columns);
            parent.Nodes.Add(columnNode);
            foreach (var column in item.Columns.Cast<Column>())
            {
                columnNode.Nodes.Add(column.AsTreeNode());
            }
            if (table != null)
            {
                var fkNode = new CustomTreeNode(TreeNodeType.ForeignKeys);
                parent.Nodes.Add(fkNode);
                table.ForeignKeys.Cast<ForeignKey>().ToList().ForEach(i =>
                {
                    fkNode.Nodes.Add(i.AsTreeNode());

                });

            }
            CustomTreeNode trigNode = new CustomTreeNode(TreeNodeType.Triggers);
            parent.Nodes.Add(trigNode);
            item.Triggers.Cast<Trigger>().ToList().ForEach(i =>
            {
                trigNode.Nodes.Add(i.AsTreeNode());

            });



            CustomTreeNode indexNode = new CustomTreeNode(TreeNodeType.Indexes);
            parent.Nodes.Add(indexNode);
            item.Indexes.Cast<Index>().ToList().ForEach(i =>
            {
                indexNode.Nodes.Add(i.AsTreeNode());

            });
        }

        private void AddSchema(Schema schema, TreeNode node, Wait wait)
        {
            node.Nodes.Add(schema.AsTreeNode());
            wait.Step();
        }
        #endregion

        /// <summary>
        /// Expands the selected node from what SMO already holds, without refreshing.
        /// </summary>
        private void tvItems_DoubleClick(object sender, EventArgs e)
        {
            ShowItemsInTree(tvItems.SelectedNode, false);
        }

        /// <summary>
        /// Rebuilds the children of the given node according to the kind of SMO object it carries,
        /// then binds the grid to rows describing it. The type checks are separate ifs rather than
        /// an if-else chain, so every branch whose test passes runs. withRefresh makes the touched
        /// objects and collections re-read from the server first.
        /// </summary>
        private void ShowItemsInTree(TreeNode node, bool withRefresh)
        {
            // Built without the progress bar, so the Maximum, Step and Reset calls made below
            // leave pb untouched and only the wait panel shows.
            using (var wait = new Wait(pnlWait))
            {



                // Stays null for a node kind no branch handles, such as a trigger node, and the
                // grid is then bound to null.
                IList lst = null;
                if (node.Is<Database>())
                {

                    var db = node.As<Database>();
                    // Cleared before the schemas are re-added, so repeated double-clicks do not
                    // duplicate children.
                    node.Nodes.Clear();
                    if (withRefresh)
                    {
                        db.Refresh();
                        db.Tables.Refresh();
                        db.Views.Refresh();
                        db.Schemas.Refresh();
                        db.StoredProcedures.Refresh();
                        db.UserDefinedFunctions.Refresh();
                    }

                    // System schemas are left out, except "dbo", which SMO counts among them.
                    var schemas = db.Schemas.Cast<Schema>().Where(s => s.Name == "dbo" || !s.IsSystemObject).ToList();
                    wait.Maximum = schemas.Count;
                    foreach (var sch in schemas)
                    {

                        AddSchema(sch, node, wait);


                    }
                    // Here and in the other property branches, the rows are anonymous objects;
                    // their member names become the grid's columns after RetrieveStructure.
                    lst = db.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();
                }
                if (node.Is<Schema>())
                {
                    var schema = node.As<Schema>();
                    if (withRefresh)
                    {
                        // Tables, views, procedures and functions are refreshed on the parent
                        // database because populateSchemaDbObjects filters those database-wide
                        // collections rather than reading from the schema.
                        var db = schema.Parent;
                        db.Refresh();
                        db.Tables.Refresh();
                        db.Views.Refresh();
                        db.Schemas.Refresh();
                        db.StoredProcedures.Refresh();
                        db.UserDefinedFunctions.Refresh();
                        schema.Refresh();
                    }
                    populateSchemaDbObjects(node, wait);

                    lst = schema.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();
                }
                if (node.Is<TableViewBase>())
                {
                    // The optional refresh comes before the child nodes are rebuilt. The table and
                    // each child collection are refreshed on their own so that new objects show up.
                    var tableOrView = node.As<TableViewBase>();
                    if (withRefresh)
                    {
                        tableOrView.Refresh();
                        tableOrView.Columns.Refresh();
                        tableOrView.Triggers.Refresh();
                        tableOrView.Indexes.Refresh();
                        (tableOrView as Table)?.ForeignKeys.Refresh();
                    }
                    AddTableAndViewProperties(node, tableOrView);
                    lst = tableOrView.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();

                }
                if (node.Is<StoredProcedure>())
                {
                    node.Nodes.Clear();
                    var procedure = node.As<StoredProcedure>();
                    // Only the procedure itself is refreshed, before its parameter nodes are
                    // rebuilt.
                    if (withRefresh)
                        procedure.Refresh();
                    foreach (var par in procedure.Parameters.Cast<Parameter>())
                    {
                        node.Nodes.Add(par.AsTreeNode());
                    }
                    // Rows are read back from the parameter nodes just added, so the grid shows
                    // the same parameters as the tree.
                    lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<Parameter>()).Select(n => n.As<Parameter>()).ToList().Select(l => new { Parameter_Name = l.Name, Parameter_Type = l.DataType, Default_Value = l.DefaultValue }).ToArray();
                }

                if (node.Is<UserDefinedFunction>())
                {
                    node.Nodes.Clear();
                    var function = node.As<UserDefinedFunction>();
                    if (withRefresh)
                        function.Refresh();
                    function.Parameters.Cast<Parameter>().ToList().ForEach(p =>
                    {
                        node.Nodes.Add(p.AsTreeNode());

                    });
                    lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<Parameter>()).Select(n => n.As<Parameter>()).ToList().Select(l => new { Parameter_Name = l.Name, Parameter_Type = l.DataType, Default_Value = l.DefaultValue }).ToArray();
                }
                // Parameter nodes get no children; only their properties are listed.
                if (node.Is<Parameter>())
                {
                    var parameter = node.As<Parameter>();

                    lst = parameter.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();
                }
                if (node.Is<ForeignKey>())
                {
                    var fk = node.As<ForeignKey>();
                    // The refresh comes before the column nodes are cleared and rebuilt from
                    // fk.Columns.
                    if (withRefresh)
                        fk.Refresh();
                    node.Nodes.Clear();
                    foreach (var col in fk.Columns.Cast<ForeignKeyColumn>())
                    {
                        node.Nodes.Add(col.AsTreeNode());
                    }
                    // Each row pairs a key column with the key's referenced table, written as
                    // schema.table (for example dbo.Orders), and the column it points to.
                    lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<ForeignKeyColumn>()).Select(n => n.As<ForeignKeyColumn>()).ToList().Select(l => new { FK_Column_Name = l.Name, Referenced_Table = fk.ReferencedTableSchema + "." + fk.ReferencedTable, Referenced_Column = l.ReferencedColumn }).ToArray();
                }

                if (node.Is<ForeignKeyColumn>())
                {
                    var fkc = node.As<ForeignKeyColumn>();
                    if (withRefresh)
                        fkc.Refresh();
                    lst = fkc.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();
                }
                // Column and Index nodes get no children; only their properties are listed.
                if (node.Is<Column>())
                {
                    var column = node.As<Column>();
                    if (withRefresh)
                        column.Refresh();
                    lst = column.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();


                }

                if (node.Is<Index>())
                {
                    var index = node.As<Index>();
                    if (withRefresh)
                        index.Refresh();
                    lst = index.Properties.Cast<Property>().Select(p => new { Property_Name = p.Name, Property_Value = p.Value, Property_Type = p.Type }).ToList();


                }


                // Category nodes list their children. On refresh the owning schema or table is
                // rebuilt first through a recursive call, and the list is read from its new
                // category node.
                if (node.Is<CustomTreeNode>())
                {
                    // Tables has an empty case label, so it falls into the Views code; both list
                    // TableViewBase children by schema and name.
                    switch (node.As<CustomTreeNode>().NodeType)
                    {
                        case TreeNodeType.Tables:

                        case TreeNodeType.Views:
                            // The refresh applies only when the category sits under the expected
                            // owner kind; otherwise the existing children are listed as they are.
                            if (withRefresh)
                                if (node.Parent.Is<Schema>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<TableViewBase>()).Select(n => n.As<TableViewBase>()).ToList().Select(l => new { Schema = l.Schema, Table_Name = l.Name }).ToArray();

                            break;
                        // Columns has no refresh step; refreshing the owning table node rebuilds
                        // it instead.
                        case TreeNodeType.Columns:

                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<Column>()).Select(n => n.As<Column>()).ToList().Select(l => new { Column_Name = l.Name, Column_DataType = l.DataType, Is_Nullable = l.Nullable }).ToArray();
                            break;

                        case TreeNodeType.ForeignKeys:
                            if (withRefresh)
                                if (node.Parent.Is<Table>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<ForeignKey>()).Select(n => n.As<ForeignKey>()).ToList().Select(l => new { FK_Name = l.Name, Table_Name = l.Parent, Referenced_Schema = l.ReferencedTableSchema, Referenced_Table = l.ReferencedTable }).ToArray();

                            break;

                        case TreeNodeType.Indexes:
                            if (withRefresh)
                                if (node.Parent.Is<Table>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<Index>()).Select(n => n.As<Index>()).ToList().Select(l => new { Index_Name = l.Name, Is_Unique = l.IsUnique, Is_Clustered = l.IsClustered, Is_Diasled = l.IsDisabled, Filll_Factor = l.FillFactor }).ToArray();

                            break;

                        case TreeNodeType.Functions:
                            if (withRefresh)
                                if (node.Parent.Is<Schema>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<UserDefinedFunction>()).Select(n => n.As<UserDefinedFunction>()).ToList().Select(l => new { Function_Name = l.Name, Function_Type = l.FunctionType }).ToArray();

                            break;

                        case TreeNodeType.StoredProcedures:
                            if (withRefresh)
                                if (node.Parent.Is<Schema>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<StoredProcedure>()).Select(n => n.As<StoredProcedure>()).ToList().Select(l => new { StoredProcedure_Name = l.Name }).ToArray();

                            break;
                        case TreeNodeType.Triggers:
                            if (withRefresh)
                                if (node.Parent.Is<TableViewBase>())
                                    node = RebuildOwner(node);
                            lst = node.Nodes.Cast<TreeNode>().Where(n => n.Is<Trigger>()).Select(n => n.As<Trigger>()).ToList().Select(l => new { Trigger_Name = l.Name, IsInsteadOf = l.InsteadOf, Is_Insert = l.Insert, Is_Update = l.Update, Is_Delete = l.Delete, Is_Enabled = l.IsEnabled }).ToArray();

                            break;

                        default:
                            break;
                    }

                }


                // RetrieveStructure must follow the new DataSource so the grid's columns match
                // this list's anonymous type, which differs by node kind.
                grd.DataSource = lst;
                grd.RetrieveStructure();
            }
        }

        /// <summary>
        /// Rebuilds, with a refresh, the schema or table that owns a category node. The rebuild
        /// replaces the owner's category nodes, so the new one of the same kind is returned.
        /// </summary>
        private TreeNode RebuildOwner(TreeNode node)
        {
            var owner = node.Parent;
            ShowItemsInTree(owner, true);
            // The old category node was dropped by the owner's rebuild, so the new one is found by
            // NodeType. Every rebuild path adds all of its category kinds, so a match exists.
            return owner.Nodes.OfType<CustomTreeNode>().First(n => n.NodeType == node.As<CustomTreeNode>().NodeType);
        }
        /// <summary>
        /// Selecting a node only changes which context-menu items are enabled; nothing is loaded
        /// until a double-click or refresh.
        /// </summary>
        private void tvItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetPopupMenus(tvItems.SelectedNode);
        }


        /// <summary>
        /// Create ForeignKey is enabled for tables, schemas, columns and databases; name correction
        /// for tables and schemas; file groups and exception mapping for tables only; index
        /// creation for columns only.
        /// </summary>
        private void SetPopupMenus(TreeNode node)
        {
            mnuCreateIndex.Enabled = node.Is<Column>();
            mnuFileGroup.Enabled = node.Is<Table>();
            mnuCreateFK.Enabled = node.Is<Table>() || node.Is<Schema>() || node.Is<Column>() || node.Is<Database>();
            mnuCorrectNames.Enabled = node.Is<Table>() || node.Is<Schema>();
            mnuGenerateException.Enabled = node.Is<Table>();
        }










        #region GenerateScripts
        /// <summary>
        /// Writes scripts for a node and, depending on its kind, for nodes below it. Each call has
        /// its own try, so an error on one object goes to tbError and its siblings are still
        /// scripted. A database scripts only the schema nodes already in the tree, so a database
        /// that was never expanded writes nothing. A schema is scripted, its category nodes are
        /// rebuilt without refresh, and each category is walked child by child.
        /// </summary>
        private void GenerateScript(TreeNode node, Wait wait)
        {

            try
            {


                if (node.Is<Database>())
                {
                    // The handler reads tvItems.SelectedNode rather than the event argument, so
                    // the menus follow the current selection.
                    tvItems_AfterSelect(tvItems, new TreeViewEventArgs(node));
                    pb.Value = 0;
                    // One bar step is made per child node, whether or not it is a schema.
                    pb.Maximum = node.Nodes.Count;
                    foreach (TreeNode child in node.Nodes)
                    {
                        if (child.Is<Schema>())
                        {
                            child.As<Schema>().GenerateScript(OutPutPath);

                        }
                        pb.Value += 1;


                    }
                    pb.Value = 0;
                }
                else if (node.Is<Schema>())
                {
                    node.As<Schema>().GenerateScript(OutPutPath);
                    // Category nodes are rebuilt first so the recursion below sees the schema's
                    // objects even if the schema was never expanded.
                    this.populateSchemaDbObjects(node, wait);
                    foreach (TreeNode neodChild in node.Nodes)
                    {
                        this.GenerateScript(neodChild, wait);

                    }

                }
                else if (node.Is<CustomTreeNode>())
                {
                    // Each category resets pb to its own child count, so the bar restarts for
                    // every category walked.
                    pb.Maximum = node.Nodes.Count;
                    pb.Value = 0;
                    foreach (TreeNode child in node.Nodes)
                    {
                        GenerateScript(child, wait);
                        pb.Value += 1;
                        // DoEvents lets the bar repaint between objects, since scripting runs on
                        // the UI thread.
                        Application.DoEvents();
                    }
                    pb.Value = 0;
                }
                else if (node.Is<Table>())
                {
                    // Leaf objects are scripted with one call each. Nodes of other kinds, such as
                    // columns or indexes, match no branch and write nothing.
                    node.As<Table>().GenerateScript(OutPutPath);

                }
                else if (node.Is<View>())
                {
                    node.As<View>().GenerateScript(OutPutPath);

                }
                else if (node.Is<StoredProcedure>())
                {
                    node.As<StoredProcedure>().GenerateScript(OutPutPath);

                }
                else if (node.Is<Trigger>())
                {
                    node.As<Trigger>().GenerateScript(OutPutPath);

                }
                else if (node.Is<UserDefinedFunction>())
                {
                    node.As<UserDefinedFunction>().GenerateScript(OutPutPath);

                }

            }
            catch (Exception ex)
            {
                // Appending text makes tbError visible through tbError_TextChanged.
                tbError.Text += ex.Message + "\r\n";
            }

        }
        #endregion
        /// <summary>
        /// Clears earlier errors and scripts the selected node; nothing happens when no node is
        /// selected.
        /// </summary>
        private void btnGenerateScript_Click(object sender, EventArgs e)
        {


            var node = tvItems.SelectedNode;
            if (node != null)
            {
                using (var wait = new Wait(pnlWait))
                {
                    tbError.Clear();
                    GenerateScript(node, wait);
                }
            }

        }

        /// <summary>
        /// Same behaviour as btnGenerateScript_Click, reached from the context menu.
        /// </summary>
        private void generateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var node = tvItems.SelectedNode;
            if (node != null)
            {
                using (var wait = new Wait(pnlWait))
                {
                    tbError.Clear();
                    GenerateScript(node, wait);
                }
            }
        }

        private void tbError_TextChanged(object sender, EventArgs e)
        {
            // Keeps the error box hidden while it is empty, so clearing it also hides it.
            tbError.Visible = tbError.Text.Length > 0;
        }

        /// <summary>
        /// Runs every .sql file under a chosen folder and all of its subfolders against the
        /// selected node's database. The dialog starts in the last folder used, and that folder is
        /// saved only when the dialog is confirmed. A cancel, or a folder with no scripts, returns
        /// without running anything.
        /// </summary>
        private void btRunScript_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode != null)
            {
                var files = new List<string>();
                fdlgFiles.SelectedPath = LastPath;
                if (fdlgFiles.ShowDialog() == DialogResult.OK)
                {

                    LastPath = fdlgFiles.SelectedPath;
                    var dir = new System.IO.DirectoryInfo(fdlgFiles.SelectedPath);
                    foreach (var s in dir.GetFiles("*.sql", System.IO.SearchOption.AllDirectories))
                    {
                        files.Add(s.FullName);
                    }
                }
                if (files.Count == 0)
                    return;

                RunScripts(files);
            }
        }

        /// <summary>
        /// Executes the files through a ScriptEngine bound to the database reached from the
        /// selected node. The handlers are attached before Execute, so InitRun can size pb and each
        /// NextScriptRunning can step it. The collected exception messages are then written to
        /// tbError one per line, which shows the box.
        /// </summary>
        private void RunScripts(List<string> files)
        {
            using (new Wait(pnlWait))
            {
                tbError.Clear();
                var engine = new ScriptEngine(tvItems.SelectedNode.GetDatabase());
                engine.InitRun += new EventHandler<InitRunEventArgs>(engine_InitRun);
                engine.NextScriptRunning += new EventHandler<NextScriptRunningEventArgs>(engine_NextScriptRunning);
                engine.AddFiles(files);
                engine.Execute();
                foreach (string s in engine.ExceptionMessages)
                {
                    tbError.Text += s + "\r\n";
                }
                // This Wait has no progress bar, so its Dispose would not reset pb; the bar is
                // zeroed here instead.
                pb.Value = 0;
            }
        }

        void engine_NextScriptRunning(object sender, NextScriptRunningEventArgs e)
        {
            pb.Value += 1;

        }

        void engine_InitRun(object sender, InitRunEventArgs e)
        {
            pb.Value = 0;
            // NextScriptRunning adds one per script. More than e.Count raises would push Value
            // past Maximum, which ProgressBar rejects with an exception.
            pb.Maximum = e.Count;

        }

        /// <summary>
        /// Runs the .sql files picked in a multi-select dialog. Like btRunScript_Click, it needs a
        /// selected node and returns on cancel.
        /// </summary>
        private void btOpenFile_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode != null)
            {
                var files = new List<string>();
                if (odlgFiles.ShowDialog() == DialogResult.OK)
                {

                    files = odlgFiles.FileNames.ToList();

                }
                if (files.Count == 0)
                    return;

                RunScripts(files);
            }
        }

        /// <summary>
        /// Each access opens HKCU\Software\SMO, creating it if absent, and disposes the key
        /// afterwards. A value never written reads back as null.
        /// </summary>
        public string LastPath
        {

            get

            {

                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");

                using (rk)
                    return (string)rk.GetValue("LastPath");

            }

            set
            {


                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");

                using (rk)
                    rk.SetValue("LastPath", value);


            }
        }

        /// <summary>
        /// Same registry pattern, for the server name restored at startup.
        /// </summary>
        public string LastServer
        {

            get

            {

                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");


                using (rk)
                    return (string)rk.GetValue("LastServer");

            }

            set
            {


                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");


                using (rk)
                    rk.SetValue("LastServer", value);


            }
        }

        /// <summary>
        /// Same registry pattern, for the user name; the password has no counterpart.
        /// </summary>
        public string LastUser
        {

            get

            {

                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");

                using (rk)
                    return (string)rk.GetValue("LastUser");

            }

            set
            {


                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\SMO");

                using (rk)
                    rk.SetValue("LastUser", value);


            }
        }

        /// <summary>
        /// Shared by all three file-group items: each item's Tag names the target file group, for
        /// example SGTran_Data for Transactional Data. The text FixFileGroup returns replaces
        /// tbError's content, which also shows the box when not empty. Non-table selections are
        /// ignored.
        /// </summary>
        private void baseDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileGroup = ((ToolStripMenuItem)sender).Tag.ToString();
            if (tvItems.SelectedNode.Is<Table>())
            {
                tbError.Text = tvItems.SelectedNode.As<Table>().FixFileGroup(fileGroup);
            }
        }

        /// <summary>
        /// Acts only on a column node; any other selection does nothing.
        /// </summary>
        private void createIndexOnThisColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Column>())
            {
                tvItems.SelectedNode.As<Column>().CreateIndex();
            }
        }

        private void buttonItem1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the foreign-key dialog seeded from the selected node. A database or schema gives
        /// only the database; a table adds the table; a table column adds both table and column. A
        /// column of a view matches no branch, so all three arguments stay null.
        /// </summary>
        private void mnuCreateFK_Click(object sender, EventArgs e)
        {
            Table tbl = null;
            Column clmn = null;
            Database db = null;
            if (tvItems.SelectedNode.Is<Schema>())
            {
                db = tvItems.SelectedNode.As<Schema>().Parent;
            }
            if (tvItems.SelectedNode.Is<Database>())
            {
                db = tvItems.SelectedNode.As<Database>();
            }
            if (tvItems.SelectedNode.Is<Table>())
            {
                tbl = tvItems.SelectedNode.As<Table>();
                db = tbl.Parent;
            }
            if (tvItems.SelectedNode.Is<Column>())
            {
                if (tvItems.SelectedNode.As<Column>().Parent is Table)
                {
                    clmn = tvItems.SelectedNode.As<Column>();
                    tbl = (Table)clmn.Parent;
                    db = tbl.Parent;
                }
            }
            var frm = new FrmCreateForeignKey(db, tbl, clmn);
            frm.ShowDialog();
        }





        /// <summary>
        /// For a schema, every table from GetTables is processed while pb counts tables; for a
        /// single table the call runs directly. Other node kinds do nothing.
        /// </summary>
        private void mnuCorrectFkNames_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Schema>())
            {
                using (new Wait(pnlWait))
                {
                    var items = tvItems.SelectedNode.As<Schema>().GetTables();
                    // This Wait is built without pb, so the bar is sized and stepped by hand here.
                    pb.Maximum = items.Count;
                    pb.Value = 0;
                    foreach (var tbl in items)
                    {
                        tbl.CorrectFKNames();
                        pb.Value += 1;
                    }
                }
            }
            else
                if (tvItems.SelectedNode.Is<Table>())
            {
                tvItems.SelectedNode.As<Table>().CorrectFKNames();
            }
        }

        /// <summary>
        /// Same scheme as mnuCorrectFkNames_Click, for index names.
        /// </summary>
        private void mnuCorrectIndexNames_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Schema>())
            {
                using (new Wait(pnlWait))
                {
                    var items = tvItems.SelectedNode.As<Schema>().GetTables();
                    pb.Maximum = items.Count;
                    pb.Value = 0;
                    foreach (var tbl in items)
                    {
                        tbl.CorrectIndexNames();
                        pb.Value += 1;
                    }
                }
            }
            else
                if (tvItems.SelectedNode.Is<Table>())
            {
                tvItems.SelectedNode.As<Table>().CorrectIndexNames();
            }
        }

        /// <summary>
        /// Runs both corrections. For each table in a schema, foreign keys go first; for a single
        /// table, indexes go first.
        /// </summary>
        private void mnuFkAndIndexNames_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Schema>())
            {
                using (new Wait(pnlWait))
                {
                    var items = tvItems.SelectedNode.As<Schema>().GetTables();
                    pb.Maximum = items.Count;
                    pb.Value = 0;
                    foreach (var tbl in items)
                    {

                        tbl.CorrectFKNames();
                        tbl.CorrectIndexNames();

                        pb.Value += 1;


                    }
                }
            }
            else
                if (tvItems.SelectedNode.Is<Table>())
            {
                tvItems.SelectedNode.As<Table>().CorrectIndexNames();
                tvItems.SelectedNode.As<Table>().CorrectFKNames();

            }
        }
        private void mnuGenerateException_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the generated text to the clipboard. Clipboard.SetText throws for a null or empty
        /// string, so an empty result ends in an exception.
        /// </summary>
        private void exceptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Table>())
            {
                Clipboard.SetText(tvItems.SelectedNode.As<Table>().GenerateExceptionMapping());

            }
        }

        /// <summary>
        /// Same as exceptionsToolStripMenuItem_Click, for the message text.
        /// </summary>
        private void messagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode.Is<Table>())
            {
                Clipboard.SetText(tvItems.SelectedNode.As<Table>().GenerateExceptionMessages());

            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Refresh (F5) re-reads the selected object from the server before rebuilding its
        /// children.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            ShowItemsInTree(tvItems.SelectedNode, true);
        }


        /// <summary>
        /// Shows the wait panel for the lifetime of a using block and, optionally, drives a
        /// progress bar. Every bar operation is skipped when no bar was given, so the same calling
        /// code works with either constructor.
        /// </summary>
        class Wait : IDisposable
        {
            ProgressBar progressbar;
            DevComponents.DotNetBar.PanelEx panel;
            public Wait(DevComponents.DotNetBar.PanelEx panel, ProgressBar progressbar)
                : this(panel)
            {
                this.progressbar = progressbar;
            }
            public Wait(DevComponents.DotNetBar.PanelEx panel)
            {

                this.panel = panel;
                // DoEvents right after showing the panel lets it paint before the caller's long
                // synchronous work starts on the UI thread.
                panel.Visible = true;

                Application.DoEvents();
            }

            public int Maximum
            {
                set
                {
                    if (progressbar != null)
                        progressbar.Maximum = value;
                }
            }

            public void Step()
            {
                if (progressbar != null)
                {
                    // ProgressBar throws if Value goes past Maximum, so callers set Maximum to the
                    // number of Step calls they will make.
                    progressbar.Value += 1;
                    Application.DoEvents();
                }
            }
            public void Reset()
            {
                if (progressbar != null)
                {
                    progressbar.Value = 0;
                    Application.DoEvents();
                }

            }

            #region IDisposable Members

            public void Dispose()
            {
                // Hides the panel and zeroes the bar, also when the using block exits through an
                // exception.
                panel.Visible = false;
                if (progressbar != null)
                    progressbar.Value = 0;

            }

            #endregion
        }
    }








}
