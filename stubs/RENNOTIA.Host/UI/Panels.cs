// Stand-in for the host ERP's entity screens (RENNOTIA.Controls.Panels): the editor panel a plug-in
// derives from, and the list screen the host shows for a list action. Both put the entity's actions
// on their tool bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Controls.UI;
using RENNOTIA.Controls.UI.Report;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.Controls.Panels
{
    public class SgTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SgToolBar : ToolStrip, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Editor of one entity: fetches and binds the entity, builds its frame, calls Init (where the
    /// derived designer runs), then raises AfterCurrentEntityIsSet.
    /// </summary>
    public class EntityBasePanel<TDataSet, TBusiness> : SgDefaultThemedBaseShellPanel
        where TDataSet : DataSet
        where TBusiness : IBaseBusiness<TDataSet>
    {
        protected Panel pnlMain;
        protected BindingSource bindingSource;
        protected SgTabControl mainTabControl;
        protected SgToolBar sgToolBar1;
        protected ToolStripButton acSave;
        protected ToolStripButton acSaveClose;
        private int _id;

        public EntityBasePanel() : this(null, false) { }

        public EntityBasePanel(int id, bool readOnly) : this(ServiceFactory.Create<TBusiness>().FetchByID(id, true), readOnly)
        {
            _id = id;
        }

        /// <summary>
        /// The entity is bound before Init, so the derived designer's binding sources find its tables.
        /// </summary>
        public EntityBasePanel(TDataSet dataset, bool readOnly)
        {
            CurrentEntity = dataset;
            bindingSource = new BindingSource { DataSource = (object)dataset ?? typeof(TDataSet) };
            pnlMain = new Panel { Dock = DockStyle.Fill };
            sgToolBar1 = new SgToolBar { Dock = DockStyle.Bottom, RightToLeft = RightToLeft.Yes };
            acSave = new ToolStripButton("ذخيره");
            acSaveClose = new ToolStripButton("ذخيره و بستن");
            acSave.Click += (s, e) => ServiceFactory.Create<TBusiness>().Save(CurrentEntity);
            acSaveClose.Click += (s, e) => { ServiceFactory.Create<TBusiness>().Save(CurrentEntity); Close(); };
            sgToolBar1.Items.Add(acSave);
            sgToolBar1.Items.Add(acSaveClose);
            var page = new TabPage();
            page.Controls.Add(pnlMain);
            page.Controls.Add(sgToolBar1);
            mainTabControl = new SgTabControl { Dock = DockStyle.Fill };
            mainTabControl.TabPages.Add(page);
            Controls.Add(mainTabControl);
            Init();
            foreach (var action in EntityActionService.GetActions(typeof(TDataSet), EntityActionLocation.ToolStripButton).Where(a => a.Kind == EntityActionType.Custom))
            {
                var a = action;
                sgToolBar1.Items.Add(new ToolStripButton(a.TitlePersian, a.Icon?.ToBitmap(), (s, e) => RunAction(a)) { Enabled = a.HasAccess });
            }
            if (dataset != null)
                AfterCurrentEntityIsSet?.Invoke(this, EventArgs.Empty);
        }

        public TDataSet CurrentEntity { get; }

        public event EventHandler AfterCurrentEntityIsSet;
        public event EventHandler<ActionExecutionArgs> AfterActionExecution;
        public event EventHandler<ReportEventArgs> BeforeReportShow;

        protected virtual void Init() { }

        /// <summary>Reads the entity again into the bound dataset.</summary>
        public void RefetchEntity(int id)
        {
            _id = id;
            var fresh = ServiceFactory.Create<TBusiness>().FetchByID(id, true);
            CurrentEntity.EnforceConstraints = false;
            CurrentEntity.Clear();
            CurrentEntity.Merge(fresh);
            CurrentEntity.EnforceConstraints = true;
            AfterCurrentEntityIsSet?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Runs a tool bar action on this entity, then tells the panel which action ran.</summary>
        public void RunAction(EntityAction action)
        {
            try
            {
                action.Invoke(true, new[] { _id });
            }
            catch (Exception ex)
            {
                RENNOTIA.Framework.SgMessageBox.Show((ex.InnerException ?? ex).Message);
                return;
            }
            AfterActionExecution?.Invoke(this, new ActionExecutionArgs(action.FullKey));
        }
    }

    /// <summary>The host's list screen: the rows of a list action's UI view, with the entity's actions.</summary>
    public class EntityListPanel : SgDefaultThemedBaseShellPanel
    {
        private readonly EntityAction _listAction;
        private readonly BaseUIView _view;
        private readonly ComboBox _views = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };

        public EntityListPanel(EntityAction listAction)
        {
            _listAction = listAction;
            _view = listAction.ViewFactory();
            Text = listAction.TitlePersian;
            RightToLeft = RightToLeft.Yes;
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RightToLeft = RightToLeft.Yes
            };
            var columns = new List<ColumnInfo>();
            _view.GetType().GetMethod("GetColumns", new[] { typeof(List<ColumnInfo>) })?.Invoke(_view, new object[] { columns });
            foreach (var c in columns.Where(c => c.Visible).OrderBy(c => c.Order))
                Grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c.PropertyName, Name = c.PropertyName, HeaderText = c.TitlePersian });
            var tools = new ToolStrip { Dock = DockStyle.Top, RightToLeft = RightToLeft.Yes };
            if (_view is IListViewProvider provider)
            {
                var keys = provider.ListViews.Keys.ToList();
                _views.Items.AddRange(provider.ListViews.Values.Cast<object>().ToArray());
                _views.SelectedIndex = keys.IndexOf(provider.DefaultViewKey);
                _views.SelectedIndexChanged += (s, e) => { provider.SetListView(keys[_views.SelectedIndex]); Reload(); };
                tools.Items.Add(new ToolStripControlHost(_views));
            }
            var edit = EntityActionService.GetEntityAction(listAction.EntityType, EntityActionType.Edit);
            foreach (var action in EntityActionService.GetActions(listAction.EntityType, EntityActionLocation.ToolStripButton))
            {
                var a = action;
                tools.Items.Add(new ToolStripButton(a.TitlePersian, a.Icon?.ToBitmap(), (s, e) => RunAction(a)) { Enabled = a.HasAccess });
            }
            tools.Items.Add(new ToolStripButton("بازخواني", null, (s, e) => Reload()));
            if (edit != null)
                Grid.CellDoubleClick += (s, e) => RunAction(edit);
            Controls.Add(Grid);
            Controls.Add(tools);
            Reload();
        }

        public DataGridView Grid { get; }
        public IList Rows { get; private set; }

        public void Reload()
        {
            Rows = (IList)_view.GetType().GetMethod("GetList", Type.EmptyTypes).Invoke(_view, null);
            Grid.DataSource = null;
            Grid.DataSource = Rows;
        }

        public int[] SelectedIds => Grid.SelectedRows.Cast<DataGridViewRow>()
            .Select(r => Convert.ToInt32(r.DataBoundItem.GetType().GetProperty("ID").GetValue(r.DataBoundItem))).ToArray();

        /// <summary>Runs an action on the selected rows, then reloads the list.</summary>
        public void RunAction(EntityAction action)
        {
            try
            {
                action.Invoke(true, SelectedIds);
            }
            catch (Exception ex)
            {
                RENNOTIA.Framework.SgMessageBox.Show((ex.InnerException ?? ex).Message);
            }
            if (!IsDisposed)
                Reload();
        }
    }
}
