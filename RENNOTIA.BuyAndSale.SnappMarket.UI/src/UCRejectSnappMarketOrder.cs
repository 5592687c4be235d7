/*
 * Loads one order by id and lets the user reject it with a reason from a service-supplied list, a
 * free-text description and a grid of item replacement rows. The constructor loads the dataset and
 * decides from the order state whether the panel is read-only. Init then applies that state to the
 * controls, wires the selector events and fills replacement titles. All controls bind through a
 * chain of binding sources rooted at one BindingSource over DsOrder, so grid and text edits land
 * in the dataset itself. The button and custom-edit handlers call EndEditBindings to push pending
 * edits into DsOrder before reading or changing it, and send passes the whole dataset to the
 * service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Janus.Windows.GridEX;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Controls;
using RENNOTIA.Controls.General;
using RENNOTIA.Controls.List;
using RENNOTIA.Controls.Panels;
using RENNOTIA.Controls.UI;
using RENNOTIA.Framework;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    /// <summary>
    /// Panel for rejecting one order. Built from a single order id and closes itself after a
    /// successful send.
    /// </summary>
    public class UCRejectSnappMarketOrder : SgDefaultThemedBaseShellPanel, IShellDefaultButtonProvider
    {
        /// <summary>
        /// The dataset loaded in the constructor holds the header row, the order items and the
        /// replacement rows. The binding chain, the original-barcode selector and its filter all
        /// read this same instance, and it is passed whole to RejectOrder.
        /// </summary>
        private readonly DsSnappMarketOrderInvoice DsOrder;
        /// <summary>
        /// The single header row of DsOrder. Its State decides Readonly, and send writes the chosen
        /// reason text to it.
        /// </summary>
        private readonly SnappMarketOrderInvoiceRow Order;
        /// <summary>
        /// Computed once in the constructor and applied to the controls by Init. Later changes to
        /// the order state are not reflected while the panel is open.
        /// </summary>
        private readonly bool Readonly;
        /// <summary>
        /// Data source of the reason combo, set in every constructor branch so it is never null
        /// when Init runs.
        /// </summary>
        private readonly List<SnappMarketOrderDeclineReason> _declineReasons;

        /// <summary>
        /// Both selectors are created lazily by their properties and shared by every grid row.
        /// </summary>
        private SgSelector _sltOriginalBarcode;
        private SgSelector _sltReplacementBarcode;

        private IContainer components;
        private SgPanel pnlHeader;
        private SgLabel lblDeclineReason;
        private SgLabel lblDeclineDescription;
        private SgPanel pnlGrid;
        private SgGrid grdOrderItemReplacement;
        private BindingSource bindingSource;
        private BindingSource snappMarketOrderInvoiceItemReplacementBindingSource;
        private SgBindingSource DetailBindingSource;
        private SgToolStrip tlsGridButton;
        private ToolStripButton btnAdd;
        private ToolStripButton btnRemove;
        private SgPanel pnlButton;
        private SgButton btnSend;
        private SgButton btnCancel;
        private BindingSource snappMarketOrderInvoiceBindingSource;
        private SgBindingSource HeaderBindingSourse;
        private SgComboBox2 cmbDeclineReason;
        private SgTextBox txbDeclineDescription;
        private SgLabel lblNote;

        /// <summary>
        /// InitializeComponent must run first because it creates bindingSource, which is assigned a
        /// few lines later. Init must run last because it reads Readonly and _declineReasons, which
        /// are only set here. An unknown id throws SgException before any field is filled.
        /// </summary>
        public UCRejectSnappMarketOrder( int id )
        {
            this.InitializeComponent();

            this.Text = "رد سفارش";

            ISnappMarketOrderInvoiceBusiness business = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();

            this.DsOrder = business.FetchByID( id, true );

            // Exactly one header row is expected. Both an empty result and several rows are
            // treated as an unknown id.
            if ( this.DsOrder == null || this.DsOrder.SnappMarketOrderInvoice.Count != 1 )
                throw new SgException( FrameworkMessages.IDNotFound );

            // The header and detail binding sources are chained to bindingSource, so this one
            // assignment feeds both the text box and the grid.
            this.bindingSource.DataSource = this.DsOrder;

            // Index 0 is safe here because the count was checked to be exactly one.
            this.Order = DsOrder.SnappMarketOrderInvoice[0];

            // The panel is read-only unless the order is in one of these five states.
            this.Readonly = this.Order.State != SnappMarketOrderInvoiceState.Pack &&
                            this.Order.State != SnappMarketOrderInvoiceState.Picked &&
                            this.Order.State != SnappMarketOrderInvoiceState.FinalPicked &&
                            this.Order.State != SnappMarketOrderInvoiceState.AckReceived &&
                            this.Order.State != SnappMarketOrderInvoiceState.Accepted;

            if ( !this.Readonly )
            {
                // A null result from the service becomes an empty list. The combo then has no
                // value, and send returns without doing anything.
                this._declineReasons = ServiceFactory.Create<ISnappMarketOrderManagementService>().GetDeclineReasons()
                                       ?? new List<SnappMarketOrderDeclineReason>();
            }
            else
            {
                // In read-only mode only the stored reason text is shown, under id -1, so the
                // combo still displays something.
                this._declineReasons = new List<SnappMarketOrderDeclineReason>();
                // A null stored reason becomes an empty string, so the combo shows a blank item
                // rather than failing to display.
                this._declineReasons.Add( new SnappMarketOrderDeclineReason( -1, this.Order.DeclineReason ?? string.Empty ) );
            }

            Init();
        }

        /// <summary>
        /// Part of IShellDefaultButtonProvider. It exposes the send button, which Init disables in
        /// read-only mode.
        /// </summary>
        public Button AcceptButton
        {
            get { return this.btnSend; }
        }

        /// <summary>
        /// Part of IShellDefaultButtonProvider. It exposes the cancel button, which stays enabled
        /// in every mode.
        /// </summary>
        public Button CancelButton
        {
            get { return this.btnCancel; }
        }

        //Get replacement row pointed to in the detail data source
        private SnappMarketOrderInvoiceItemReplacementRow CurrentReplacementRow
        {
            get
            {
                // Returns null when the grid has no rows or no position. Every caller checks for
                // null and then does nothing.
                if ( this.DetailBindingSource.Current == null )
                    return null;

                // Assumes the detail source is a view over the replacement table, so Current is a
                // DataRowView of that table.
                return (SnappMarketOrderInvoiceItemReplacementRow) ( (System.Data.DataRowView) this.DetailBindingSource.Current ).Row;
            }
        }

        //Custom edit column for the original barcode column
        private SgSelector SltOriginalBarcode
        {
            get
            {
                // Created once and reused for every row. The filter is re-evaluated against the
                // live dataset each time.
                if ( this._sltOriginalBarcode == null )
                {
                    this._sltOriginalBarcode = new SgSelector();
                    // The view is built over this order's own dataset, so only items of this order
                    // are offered. The filter then removes items already used on a non-deleted
                    // replacement row.
                    this._sltOriginalBarcode.UIView = new SnappMarketOrderInvoiceItemUIView( this.DsOrder )
                    {
                        ClientSideFilter = this.OriginalBarcodeClientSideFilter
                    };
                    // Barcode is used both for display and for search, so the user types the
                    // original barcode itself.
                    this._sltOriginalBarcode.DisplayMember = SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName;
                    this._sltOriginalBarcode.SearchMember = SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName;
                }

                return this._sltOriginalBarcode;
            }
        }

        //Custom edit column for the replacement barcode column
        private SgSelector SltReplacementBarcode
        {
            get
            {
                if ( this._sltReplacementBarcode == null )
                {
                    this._sltReplacementBarcode = new SgSelector();
                    // Replacement candidates come from the item sync view, not from this order, so
                    // any synced item can be chosen.
                    this._sltReplacementBarcode.UIView = new SnappMarketItemSyncDefaultUIView();
                    // The user searches replacements by title, but the selection handler writes
                    // the barcode to the row.
                    this._sltReplacementBarcode.DisplayMember = SnappMarketItemSyncDataTable.TitleColumnName;
                    this._sltReplacementBarcode.SearchMember = SnappMarketItemSyncDataTable.TitleColumnName;
                }

                return this._sltReplacementBarcode;
            }
        }

        //Filters out items in the original barcode selection table which are already used on this order's replacement rows
        private bool OriginalBarcodeClientSideFilter( SnappMarketOrderInvoiceItemRow itemRow )
        {
            // Deleted rows are skipped, since reading their fields throws. This lets the barcode
            // of a removed row be chosen again.
            return !this.DsOrder.SnappMarketOrderInvoiceItemReplacement.Any( r => ( r.RowState != System.Data.DataRowState.Deleted ) && r.OriginalBarcode == itemRow.Barcode );
        }

        /// <summary>
        /// Called once from the constructor after Readonly and _declineReasons are set.
        /// </summary>
        private void Init()
        {
            this.btnSend.Enabled = !this.Readonly;
            this.txbDeclineDescription.Enabled = !this.Readonly;
            this.cmbDeclineReason.Enabled = !this.Readonly;
            // In read-only mode editing is switched off both at grid level and per cell, together
            // with the add and remove buttons.
            this.grdOrderItemReplacement.EditMode = this.Readonly ? EditMode.EditOff : EditMode.EditOn;
            this.grdOrderItemReplacement.AllowEdit = this.Readonly ? InheritableBoolean.False : InheritableBoolean.True;
            this.btnAdd.Enabled = this.btnRemove.Enabled = !this.Readonly;

            this.grdOrderItemReplacement.InitCustomEdit += grdOrderItemReplacement_InitCustomEdit;
            this.grdOrderItemReplacement.EndCustomEdit += grdOrderItemReplacement_EndCustomEdit;

            this.grdOrderItemReplacement.CopyPasteHotKeyEnabled = false;

            // These member names must match property names on SnappMarketOrderDeclineReason, or
            // binding shows and returns nothing useful.
            this.cmbDeclineReason.DataSource = this._declineReasons;
            // These override the DisplayMember of Text set by the designer.
            this.cmbDeclineReason.DisplayMember = "Reason";
            this.cmbDeclineReason.ValueMember = "SnappMarketOrderDeclineReasonID";

            //Set original barcode of the current replacement row
            this.SltOriginalBarcode.RecordSelected += SltOriginalBarcode_RecordSelected;
            //Set replacement title if given
            this.SltReplacementBarcode.RecordSelected += SltReplacementBarcode_RecordSelected;

            // The first reason is preselected so that SelectedValue is not null on an untouched
            // form.
            if ( this._declineReasons.Count > 0 )
                this.cmbDeclineReason.SelectedItem = this._declineReasons[0];

            //Fill replacement titles
            this.FillReplacementTitles();
        }

        //Fills in current replacement titles based on the current barcodes
        private void FillReplacementTitles()
        {
            // Runs once from Init, so titles reflect the barcodes as loaded. Later edits get their
            // title from the replacement selector handler instead.
            foreach ( SnappMarketOrderInvoiceItemReplacementRow replacementRow in this.DsOrder.SnappMarketOrderInvoiceItemReplacement )
            {
                if ( replacementRow.RowState == System.Data.DataRowState.Deleted )
                    continue;

                if ( string.IsNullOrWhiteSpace( replacementRow.ReplacementBarcode ) )
                {
                    // Clears any stale title, so a row without a barcode never shows the title of
                    // an earlier barcode.
                    replacementRow.ReplacementTitle = null;
                    continue; //if no barcode is given skip this row
                }

                replacementRow.ReplacementTitle = SnappMarketOrderItemHelper.TryFindItemTitleByBarcode( replacementRow.ReplacementBarcode );
                // Setting the title alone would mark a loaded row Modified, so the row is accepted
                // again. Added rows keep their Added state because only Modified is checked.
                if ( replacementRow.RowState == System.Data.DataRowState.Modified )
                    replacementRow.AcceptChanges();
            }
        }

        //Sets original barcode by selected order item
        private void SltOriginalBarcode_RecordSelected( object sender, RecordSelectionEventArgs e )
        {
            // Returns without change when the selection is not an order item row.
            SnappMarketOrderInvoiceItemRow itemRow = e.GetSelectedObject<SnappMarketOrderInvoiceItemRow>();
            if ( itemRow == null )
                return;

            SnappMarketOrderInvoiceItemReplacementRow replacementRow = this.CurrentReplacementRow;
            if ( replacementRow == null )
                return;

            // The item reference, barcode and title are set together so the row always points at
            // one order item.
            replacementRow.SnappMarketOrderInvoiceItemRef = itemRow.SnappMarketOrderInvoiceItemID;
            // Example: selecting an item with barcode B and title T sets OriginalBarcode B and
            // OriginalItemTitle T on the current replacement row.
            replacementRow.OriginalBarcode = itemRow.Barcode;
            replacementRow.OriginalItemTitle = itemRow.Title;
        }

        //Sets replacement title by selected replacement barcode
        private void SltReplacementBarcode_RecordSelected( object sender, RecordSelectionEventArgs e )
        {
            // Returns without change when the selection is not a sync row.
            SnappMarketItemSyncRow syncRow = e.GetSelectedObject<SnappMarketItemSyncRow>();
            if ( syncRow == null )
                return;

            SnappMarketOrderInvoiceItemReplacementRow replacementRow = this.CurrentReplacementRow;
            if ( replacementRow == null )
                return;

            // Only the barcode and title are written. The item reference is set only by the
            // original-barcode handler.
            replacementRow.ReplacementBarcode = syncRow.BarCode;
            // Falls back to a lookup by barcode when the sync row has no title.
            replacementRow.ReplacementTitle = syncRow.Title ?? SnappMarketOrderItemHelper.TryFindItemTitleByBarcode( syncRow.BarCode );
        }

        //Forces all boundcontrols to write their changes to data source regardless of focus
        private void EndEditBindings()
        {
            //The header bindingsource contains controls which lie outside the grid
            this.HeaderBindingSourse.EndEdit();
            // The header chain is committed first, then the detail chain, and the root
            // bindingSource last, so child edits reach the root before its own EndEdit.
            this.snappMarketOrderInvoiceBindingSource.EndEdit();
            this.DetailBindingSource.EndEdit();
            this.snappMarketOrderInvoiceItemReplacementBindingSource.EndEdit();
            this.bindingSource.EndEdit();
        }

        /// <summary>
        /// The order is: commit edits, check the reason, copy the reason text, call the service,
        /// show a message, close. A null reason returns before the order row is changed.
        /// </summary>
        private void btnSend_Click( object sender, EventArgs e )
        {
            // Commits pending grid and description edits into DsOrder before anything is read or
            // sent.
            this.EndEditBindings();

            ISnappMarketOrderManagementService service = ServiceFactory.Create<ISnappMarketOrderManagementService>();

            if ( this.cmbDeclineReason.SelectedValue == null )
                return; //disallow null reasons

            // SelectedValue comes from the SnappMarketOrderDeclineReasonID member, so a reason
            // with id 3 gives declineReasonId 3. The -1 read-only entry is never sent because send
            // is disabled in that mode.
            int declineReasonId = Convert.ToInt32( this.cmbDeclineReason.SelectedValue );
            // The displayed reason text is stored on the order row, so it travels with the dataset
            // to the service.
            this.Order.DeclineReason = this.cmbDeclineReason.Text;

            // Filled by RejectOrder. It may be null on success, which the fallback below handles.
            SgMessage message;

            // On failure the panel stays open with the user's input intact.
            if ( !service.RejectOrder( this.DsOrder, declineReasonId, out message ) )
                return;

            // Without a message from the service, the default success message is shown.
            SgMessageBox.Show( message ?? SnappMarketUIMessage.OrderRejectedSuccessfully );

            // Reached only after the service reports success.
            this.Close();
        }

        /// <summary>
        /// Adds an empty replacement row and makes it current, so the next cell edit goes to it.
        /// </summary>
        private void btnAdd_Click( object sender, EventArgs e )
        {
            // Finishes any open cell edit first, so it is not applied to the new row.
            this.EndEditBindings();

            // Makes the grid editable again before the new row is shown.
            this.grdOrderItemReplacement.EditMode = EditMode.EditOn;

            // The new row is in the Added state with no item reference until the original-barcode
            // selector fills one.
            SnappMarketOrderInvoiceItemReplacementRow replacementRow = this.DsOrder.SnappMarketOrderInvoiceItemReplacement.NewTypedRow();
            this.DsOrder.SnappMarketOrderInvoiceItemReplacement.AddRow( replacementRow );

            // Makes the new row current. The custom edit handlers and CurrentReplacementRow act on
            // the current row.
            this.snappMarketOrderInvoiceItemReplacementBindingSource.MoveLast();

            // Commits the move to the new row through the binding chain.
            this.EndEditBindings();
        }

        /// <summary>
        /// Removes the current replacement row from the dataset and redraws the grid.
        /// </summary>
        private void btnRemove_Click( object sender, EventArgs e )
        {
            // Nothing happens when the grid has no current row.
            if ( this.snappMarketOrderInvoiceItemReplacementBindingSource.Current == null )
                return;

            // Makes the grid editable again before the row is removed.
            this.grdOrderItemReplacement.EditMode = EditMode.EditOn;

            this.EndEditBindings();
            // On a data view this removes an Added row outright and marks a loaded row Deleted.
            // That is why the filter and title loop skip Deleted rows.
            this.DetailBindingSource.RemoveCurrent();
            // Commits the removal through the whole binding chain before the grid is redrawn.
            this.EndEditBindings();

            // Redraws the grid so the removed row disappears at once.
            this.grdOrderItemReplacement.Refetch();
        }

        /// <summary>
        /// Only the two barcode columns get a custom editor, and both are shared selectors primed
        /// with the current row's value.
        /// </summary>
        private void grdOrderItemReplacement_InitCustomEdit( object sender, InitCustomEditEventArgs e )
        {
            SnappMarketOrderInvoiceItemReplacementRow replacementRow = this.CurrentReplacementRow;
            // With no current row, no custom editor is assigned and the grid keeps its default
            // editor.
            if ( replacementRow == null )
                return;

            if ( e.Column.Key == SnappMarketOrderInvoiceItemReplacementDataTable.OriginalBarcodeColumnName )
            {
                // The property creates the selector on first use, so later lines in this branch
                // get the same instance.
                SgSelector sltOriginal = this.SltOriginalBarcode;

                // Starts the selector on the row's existing value, so reopening the cell shows the
                // current barcode.
                this.SltOriginalBarcode.SelectedText = replacementRow.OriginalBarcode;

                e.EditControl = sltOriginal;
            }
            else if ( e.Column.Key == SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementBarcodeColumnName )
            {
                SgSelector sltReplacement = this.SltReplacementBarcode;

                // Shows the row's current replacement barcode in the selector when the cell opens,
                // or empty for a new row.
                this.SltReplacementBarcode.SelectedText = replacementRow.ReplacementBarcode;

                e.EditControl = sltReplacement;
            }
        }

        /// <summary>
        /// Paired with the selector handlers. They write to the row, and this handler pushes those
        /// values through the binding chain.
        /// </summary>
        private void grdOrderItemReplacement_EndCustomEdit( object sender, EndCustomEditEventArgs e )
        {
            // Commits the value written by the selector handlers as soon as the cell edit ends.
            this.EndEditBindings();
        }

        /// <summary>
        /// Closes without calling the service, so nothing is sent.
        /// </summary>
        private void btnCancel_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// The container owns the five binding sources created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && this.components != null )
                this.components.Dispose();

            base.Dispose( disposing );
        }

        /// <summary>
        /// The binding chain is wired here. bindingSource is typed to DsSnappMarketOrderInvoice,
        /// and snappMarketOrderInvoiceBindingSource takes the SnappMarketOrderInvoice member for
        /// HeaderBindingSourse, which binds DeclineDescription to the text box.
        /// snappMarketOrderInvoiceItemReplacementBindingSource takes the
        /// SnappMarketOrderInvoiceItemReplacement member for DetailBindingSource, which feeds the
        /// grid. The grid layout is loaded from a resource string. The header, grid and button
        /// panels are docked top, fill and bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            GridEXLayout grdOrderItemReplacement_DesignTimeLayout = new GridEXLayout();
            ComponentResourceManager resources = new ComponentResourceManager( typeof( UCRejectSnappMarketOrder ) );
            this.pnlHeader = new SgPanel();
            this.lblNote = new SgLabel();
            this.txbDeclineDescription = new SgTextBox();
            this.HeaderBindingSourse = new SgBindingSource( this.components );
            this.snappMarketOrderInvoiceBindingSource = new BindingSource( this.components );
            this.bindingSource = new BindingSource( this.components );
            this.cmbDeclineReason = new SgComboBox2();
            this.lblDeclineReason = new SgLabel();
            this.lblDeclineDescription = new SgLabel();
            this.pnlGrid = new SgPanel();
            this.grdOrderItemReplacement = new SgGrid();
            this.DetailBindingSource = new SgBindingSource( this.components );
            this.snappMarketOrderInvoiceItemReplacementBindingSource = new BindingSource( this.components );
            this.tlsGridButton = new SgToolStrip();
            this.btnAdd = new ToolStripButton();
            this.btnRemove = new ToolStripButton();
            this.pnlButton = new SgPanel();
            this.btnSend = new SgButton();
            this.btnCancel = new SgButton();
            this.pnlHeader.SuspendLayout();
            ( (ISupportInitialize) this.HeaderBindingSourse ).BeginInit();
            ( (ISupportInitialize) this.snappMarketOrderInvoiceBindingSource ).BeginInit();
            ( (ISupportInitialize) this.bindingSource ).BeginInit();
            this.pnlGrid.SuspendLayout();
            ( (ISupportInitialize) this.grdOrderItemReplacement ).BeginInit();
            ( (ISupportInitialize) this.DetailBindingSource ).BeginInit();
            ( (ISupportInitialize) this.snappMarketOrderInvoiceItemReplacementBindingSource ).BeginInit();
            this.tlsGridButton.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor1 = Color.FromArgb( 247, 249, 255 );
            this.pnlHeader.BackColor2 = Color.FromArgb( 175, 210, 255 );
            this.pnlHeader.Controls.Add( this.lblNote );
            this.pnlHeader.Controls.Add( this.txbDeclineDescription );
            this.pnlHeader.Controls.Add( this.cmbDeclineReason );
            this.pnlHeader.Controls.Add( this.lblDeclineReason );
            this.pnlHeader.Controls.Add( this.lblDeclineDescription );
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point( 0, 0 );
            this.pnlHeader.Margin = new Padding( 3, 2, 3, 2 );
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size( 650, 110 );
            this.pnlHeader.TabIndex = 0;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblNote.AutoHeight = false;
            this.lblNote.BackColor = Color.Transparent;
            this.lblNote.BackgroundStyle.Class = "";
            this.lblNote.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblNote.Font = new Font( "IRANSansMonoSpacedNum", 8F );
            this.lblNote.FormatString = null;
            this.lblNote.Location = new Point( 10, 0 );
            this.lblNote.Margin = new Padding( 3, 2, 3, 2 );
            this.lblNote.Name = "lblNote";
            this.lblNote.PlainText = "با ارسال دليل رد سفارش، امكان لغو يا ويرايش آن وجود ندارد و ادامه پيگيري رد سفارش از طريق پشتيباني اسنپ\u200Cماركت انجام خواهد شد.";
            this.lblNote.Required = false;
            this.lblNote.Size = new Size( 629, 35 );
            this.lblNote.TabIndex = 25;
            this.lblNote.Text = "با ارسال دليل رد سفارش، امكان لغو يا ويرايش آن وجود ندارد و ادامه پيگيري رد سفارش از طريق پشتيباني اسنپ\u200Cماركت انجام خواهد شد.";
            // 
            // txbDeclineDescription
            // 
            this.txbDeclineDescription.Border.Class = "TextBoxBorder";
            this.txbDeclineDescription.Border.CornerType = eCornerType.Square;
            this.txbDeclineDescription.DataBindings.Add( new Binding( "Text", this.HeaderBindingSourse, "DeclineDescription", true ) );
            this.txbDeclineDescription.Location = new Point( 10, 70 );
            this.txbDeclineDescription.Name = "txbDeclineDescription";
            this.txbDeclineDescription.RightToLeft = RightToLeft.Yes;
            this.txbDeclineDescription.Size = new Size( 528, 31 );
            this.txbDeclineDescription.TabIndex = 24;
            this.txbDeclineDescription.TransparentReadOnly = false;
            this.txbDeclineDescription.ValidChars = null;
            // 
            // HeaderBindingSourse
            // 
            this.HeaderBindingSourse.DataSource = this.snappMarketOrderInvoiceBindingSource;
            // 
            // snappMarketOrderInvoiceBindingSource
            // 
            this.snappMarketOrderInvoiceBindingSource.DataMember = "SnappMarketOrderInvoice";
            this.snappMarketOrderInvoiceBindingSource.DataSource = this.bindingSource;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof( DsSnappMarketOrderInvoice );
            this.bindingSource.Position = 0;
            // 
            // cmbDeclineReason
            // 
            this.cmbDeclineReason.DisplayMember = "Text";
            this.cmbDeclineReason.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDeclineReason.Font = new Font( "IRANSansMonoSpacedNum", 9.75F );
            this.cmbDeclineReason.ItemHeight = 21;
            this.cmbDeclineReason.Location = new Point( 10, 35 );
            this.cmbDeclineReason.Name = "cmbDeclineReason";
            this.cmbDeclineReason.Size = new Size( 528, 29 );
            this.cmbDeclineReason.TabIndex = 9;
            // 
            // lblDeclineReason
            // 
            this.lblDeclineReason.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDeclineReason.AutoHeight = false;
            this.lblDeclineReason.BackColor = Color.Transparent;
            this.lblDeclineReason.BackgroundStyle.Class = "";
            this.lblDeclineReason.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDeclineReason.Font = new Font( "IRANSansMonoSpacedNum", 8F );
            this.lblDeclineReason.FormatString = null;
            this.lblDeclineReason.Location = new Point( 544, 35 );
            this.lblDeclineReason.Margin = new Padding( 3, 2, 3, 2 );
            this.lblDeclineReason.Name = "lblDeclineReason";
            this.lblDeclineReason.PlainText = "دليل رد سفارش:";
            this.lblDeclineReason.Required = false;
            this.lblDeclineReason.Size = new Size( 95, 29 );
            this.lblDeclineReason.TabIndex = 5;
            this.lblDeclineReason.Text = "دليل رد سفارش:";
            // 
            // lblDeclineDescription
            // 
            this.lblDeclineDescription.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDeclineDescription.AutoHeight = false;
            this.lblDeclineDescription.BackColor = Color.Transparent;
            this.lblDeclineDescription.BackgroundStyle.Class = "";
            this.lblDeclineDescription.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDeclineDescription.CausesValidation = false;
            this.lblDeclineDescription.Font = new Font( "IRANSansMonoSpacedNum", 8F );
            this.lblDeclineDescription.FormatString = null;
            this.lblDeclineDescription.Location = new Point( 544, 70 );
            this.lblDeclineDescription.Margin = new Padding( 3, 2, 3, 2 );
            this.lblDeclineDescription.Name = "lblDeclineDescription";
            this.lblDeclineDescription.PaddingBottom = 1;
            this.lblDeclineDescription.PaddingLeft = 1;
            this.lblDeclineDescription.PaddingRight = 1;
            this.lblDeclineDescription.PaddingTop = 1;
            this.lblDeclineDescription.PlainText = "توضيحات رد سفارش:";
            this.lblDeclineDescription.Required = false;
            this.lblDeclineDescription.RightToLeft = RightToLeft.Yes;
            this.lblDeclineDescription.Size = new Size( 95, 31 );
            this.lblDeclineDescription.TabIndex = 7;
            this.lblDeclineDescription.Text = "توضيحات رد سفارش:";
            // 
            // pnlGrid
            // 
            this.pnlGrid.BackColor1 = Color.FromArgb( 247, 249, 255 );
            this.pnlGrid.BackColor2 = Color.FromArgb( 175, 210, 255 );
            this.pnlGrid.Controls.Add( this.grdOrderItemReplacement );
            this.pnlGrid.Controls.Add( this.tlsGridButton );
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point( 0, 110 );
            this.pnlGrid.Margin = new Padding( 3, 2, 3, 2 );
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new Size( 650, 200 );
            this.pnlGrid.TabIndex = 9;
            // 
            // grdOrderItemReplacement
            // 
            this.grdOrderItemReplacement.AlternatingColors = true;
            this.grdOrderItemReplacement.DataSource = this.DetailBindingSource;
            grdOrderItemReplacement_DesignTimeLayout.LayoutString = resources.GetString( "grdOrderItemReplacement_DesignTimeLayout.LayoutString" );
            this.grdOrderItemReplacement.DesignTimeLayout = grdOrderItemReplacement_DesignTimeLayout;
            this.grdOrderItemReplacement.Dock = DockStyle.Fill;
            this.grdOrderItemReplacement.FilterRowFormatStyle.BackColor = Color.FromArgb( 100, 254, 216, 254 );
            this.grdOrderItemReplacement.HighlightCheckedRow = false;
            this.grdOrderItemReplacement.Location = new Point( 0, 0 );
            this.grdOrderItemReplacement.Margin = new Padding( 3, 2, 3, 2 );
            this.grdOrderItemReplacement.Name = "grdOrderItemReplacement";
            this.grdOrderItemReplacement.OwnerDrawnAreas = GridEXOwnerDrawnArea.Cells | GridEXOwnerDrawnArea.RowHeaders;
            this.grdOrderItemReplacement.PreventFormattingRow = false;
            this.grdOrderItemReplacement.RowHeaders = InheritableBoolean.True;
            this.grdOrderItemReplacement.ScrollBarWidth = 31;
            this.grdOrderItemReplacement.Size = new Size( 650, 175 );
            this.grdOrderItemReplacement.TabIndex = 0;
            this.grdOrderItemReplacement.InitCustomEdit += new InitCustomEditEventHandler( this.grdOrderItemReplacement_InitCustomEdit );
            this.grdOrderItemReplacement.EndCustomEdit += new EndCustomEditEventHandler( this.grdOrderItemReplacement_EndCustomEdit );
            // 
            // DetailBindingSource
            // 
            this.DetailBindingSource.DataSource = this.snappMarketOrderInvoiceItemReplacementBindingSource;
            // 
            // snappMarketOrderInvoiceItemReplacementBindingSource
            // 
            this.snappMarketOrderInvoiceItemReplacementBindingSource.DataMember = "SnappMarketOrderInvoiceItemReplacement";
            this.snappMarketOrderInvoiceItemReplacementBindingSource.DataSource = this.bindingSource;
            // 
            // tlsGridButton
            // 
            this.tlsGridButton.Dock = DockStyle.Bottom;
            this.tlsGridButton.Items.AddRange( new ToolStripItem[] { this.btnAdd, this.btnRemove } );
            this.tlsGridButton.Location = new Point( 0, 175 );
            this.tlsGridButton.Name = "tlsGridButton";
            this.tlsGridButton.Size = new Size( 650, 25 );
            this.tlsGridButton.TabIndex = 1;
            this.tlsGridButton.Text = "sgToolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = Resource.AddNegImage;
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size( 23, 22 );
            this.btnAdd.Text = "toolStripButton1";
            this.btnAdd.ToolTipText = "افزودن سطر";
            this.btnAdd.Click += new EventHandler( this.btnAdd_Click );
            // 
            // btnRemove
            // 
            this.btnRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRemove.Image = Resource.RemoveImage;
            this.btnRemove.ImageTransparentColor = Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size( 23, 22 );
            this.btnRemove.Text = "toolStripButton2";
            this.btnRemove.ToolTipText = "حذف سطر";
            this.btnRemove.Click += new EventHandler( this.btnRemove_Click );
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor1 = Color.FromArgb( 247, 249, 255 );
            this.pnlButton.BackColor2 = Color.FromArgb( 175, 210, 255 );
            this.pnlButton.Controls.Add( this.btnSend );
            this.pnlButton.Controls.Add( this.btnCancel );
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point( 0, 310 );
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size( 650, 40 );
            this.pnlButton.TabIndex = 2;
            // 
            // btnSend
            // 
            this.btnSend.AccessibleRole = AccessibleRole.PushButton;
            this.btnSend.Behavior = ButtonType.Ok;
            this.btnSend.Location = new Point( 89, 6 );
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size( 75, 28 );
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "ارسال";
            this.btnSend.Click += new EventHandler( this.btnSend_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.Behavior = ButtonType.Cancel;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point( 7, 6 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size( 75, 28 );
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Click += new EventHandler( this.btnCancel_Click );
            // 
            // UCRejectSnappMarketOrder
            // 
            this.AutoScaleDimensions = new SizeF( 7F, 24F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.pnlGrid );
            this.Controls.Add( this.pnlHeader );
            this.Controls.Add( this.pnlButton );
            this.DoubleBuffered = true;
            this.Margin = new Padding( 3, 2, 3, 2 );
            this.Name = "UCRejectSnappMarketOrder";
            this.Size = new Size( 650, 350 );
            this.pnlHeader.ResumeLayout( false );
            ( (ISupportInitialize) this.HeaderBindingSourse ).EndInit();
            ( (ISupportInitialize) this.snappMarketOrderInvoiceBindingSource ).EndInit();
            ( (ISupportInitialize) this.bindingSource ).EndInit();
            this.pnlGrid.ResumeLayout( false );
            this.pnlGrid.PerformLayout();
            ( (ISupportInitialize) this.grdOrderItemReplacement ).EndInit();
            ( (ISupportInitialize) this.DetailBindingSource ).EndInit();
            ( (ISupportInitialize) this.snappMarketOrderInvoiceItemReplacementBindingSource ).EndInit();
            this.tlsGridButton.ResumeLayout( false );
            this.tlsGridButton.PerformLayout();
            this.pnlButton.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
