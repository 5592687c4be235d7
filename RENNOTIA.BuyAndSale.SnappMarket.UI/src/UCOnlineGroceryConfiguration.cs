/*
 * A settings page edits the SnappMarket connection: the order-receiver host name, vendor code,
 * client secret, sale party, stock, sales type and the delivery and packing service items. Each
 * property carries an ApplicationLevelConfiguration attribute naming a configuration key and the
 * control it maps to, and converts between the stored string and that control. The constructor
 * builds the controls and their data sources. InitializeUIAfterLoad then snapshots the stored
 * credentials, which DoValidate compares against. Credential edits are allowed only when the host
 * box names this machine and the receiver service is not running.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Association;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Security;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.Framework.Exceptions;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    [Association(AssociationType.ReadOnly, VersionLevelType.Light)]
    public partial class UCOnlineGroceryConfiguration : SgConfigurationControl
    {
        #region readonly fields
        /// <summary>
        /// Created once in the constructor. Its IsRunning is read fresh by every editability check
        /// and every credential validation.
        /// </summary>
        private readonly ISnappMarketOrderReceiverService _snappMarketOrderReceiverService;
        #endregion

        #region members
        /// <summary>
        /// Credential values as read from configuration in InitializeUIAfterLoad.
        /// SnappCredentialsChanged treats them as "" until then.
        /// </summary>
        private String _savedVendorCode;
        private String _savedClientSecret;
        #endregion

        #region constructor
        public UCOnlineGroceryConfiguration()
        {
            // Must come first, because InitControl sets data sources on the controls this creates.
            InitializeComponent();

            _snappMarketOrderReceiverService = ServiceFactory.Create<ISnappMarketOrderReceiverService>();

            InitControl();
        }
        #endregion

        #region presentation logic
        
        void InitControl()
        {
            pnlSnappMarket.Enabled = true;

            // Sale types are sorted by Number and bound with Title shown and Number as the value.
            // SelectedValue is therefore the Number, which the SnappMarketSalesType getter turns
            // into text.
            var saleTypes = ServiceFactory.Create<IItemSalePriceBusiness>()
                            .GetSaleTypes();

            cmbSnapMarketSalesType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSnapMarketSalesType.DisplayMember = "Title";
            cmbSnapMarketSalesType.ValueMember = "Number";
            cmbSnapMarketSalesType.DataSource = saleTypes.OrderBy(i => i.Number).ToList();
            // Clears the first item that binding selects by itself, so nothing is chosen until the
            // setter assigns a stored value.
            cmbSnapMarketSalesType.SelectedIndex = -1;

            // Inactive parties are listed too, but the client-side filter drops every row whose ID
            // is zero or below.
            sltSnappParty.UIView = new Party.PartyListUIView( onlyActive: false)
            {
                ClientSideFilter = p => p.ID > 0
            };
            sltSnappParty.DisplayMember = Party.PartyDataTable.FullNameColumnName;
            sltSnappParty.SearchMember = Party.PartyDataTable.CodeColumnName;

            sltSnappMarketStock.UIView = new StockDefaultUIView();
            sltSnappMarketStock.SearchMember = StockDataTable.CodeColumnName;
            sltSnappMarketStock.DisplayMember = StockDataTable.TitleColumnName;

            // Both service selectors list only active items of service type. The sales ItemType is
            // cast to the voucher ItemType so the two enums can be compared.
            sltDeliveryService.UIView = new ItemUIView()
            {
                ClientSideFilter = i => i.Type == (RENNOTIA.Framework.Vouchers.ItemType)ItemType.Service
                                     && i.IsActive
            };
            sltDeliveryService.SearchMember = ItemDataTable<ItemRow>.CodeColumnName;
            sltDeliveryService.DisplayMember = ItemDataTable<ItemRow>.TitleColumnName;

            sltPackingService.UIView = new ItemUIView()
            {
                ClientSideFilter = i => i.Type == (RENNOTIA.Framework.Vouchers.ItemType)ItemType.Service
                                     && i.IsActive
            };
            sltPackingService.SearchMember = ItemDataTable<ItemRow>.CodeColumnName;
            sltPackingService.DisplayMember = ItemDataTable<ItemRow>.TitleColumnName;
        }

        public override void InitializeUIAfterLoad()
        {
            base.InitializeUIAfterLoad();

            // Taken from configuration rather than from the text boxes. A null value becomes "",
            // so an empty box counts as unchanged.
            _savedVendorCode = ConfigurationService.GetConfigurationValue( "SnappMarketVendorCode" ) ?? "";
            _savedClientSecret = ConfigurationService.GetConfigurationValue( "SnappMarketClientSecret" ) ?? "";

            // Editability depends on the host text box, so it is worked out from whatever that box
            // holds at this point.
            UpdateSnappCredentialsEditability();
        }

        public override void DoValidate(string key)
        {
            base.DoValidate(key);

            // Only the two credential keys get the extra host and receiver check. All other keys
            // get base validation alone.
            if (key == "SnappMarketVendorCode" ||
                key == "SnappMarketClientSecret")
            {
                ValidateSnappCredentialsChange();
            }
        }
        #endregion

        #region properties
        public override string TitlePersian
        {
            get { return "سفارش آنلاين"; }
        }

        public override string TitleEnglish
        {
            get { return "Order Online"; }
        }

        public override int OrderInSetting
        {
            get { return 10; }
        }

        public override bool ReadOnly
        {
            // Re-evaluated against the access right on every read. It is also the early exit in
            // UpdateSnappCredentialsEditability.
            get { return !SecurityService.HasAccess("Configuration.Configurations.OnlineOrderEdit"); }
        }

        /// <summary>
        /// The key "SnappMarketOrderReceiverHost" holds the raw text of the box. That box is
        /// disabled in the designer and is filled by the "this computer" button.
        /// </summary>
        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketOrderReceiverHost", "txtSnappMarketOrderReceiverHost", DefaultValue = "")]
        public string SnappMarketOrderReceiverHost
        {
            get { return txtSnappMarketOrderReceiverHost.Text; }
            set { txtSnappMarketOrderReceiverHost.Text = value; }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketVendorCode", "txbSnappMarketVendorCode", DefaultValue = "")]
        public string SnappMarketVendorCode
        {
            get { return txbSnappMarketVendorCode.Text; }
            set { txbSnappMarketVendorCode.Text = value; }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketClientSecret", "txbSnappMarketClientSecret", DefaultValue = "")]
        public string SnappMarketClientSecret
        {
            get { return txbSnappMarketClientSecret.Text; }
            set { txbSnappMarketClientSecret.Text = value; }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketParty", "sltSnappParty", DefaultValue = "")]
        public string SnappMarketParty
        {
            get 
            {
                // Nothing selected stores ""; otherwise the ID is stored as decimal text, so ID 42
                // becomes "42".
                if (sltSnappParty.SelectedID == null)
                    return "";

                return sltSnappParty.SelectedID.ToString(); 
            }
            set
            {
                // The stored text is parsed with AsInt. ShowSelectedID then refreshes what the
                // selector displays for the new ID.
                sltSnappParty.SelectedID = value.AsInt();
                sltSnappParty.ShowSelectedID();
            }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketStock", "sltSnappMarketStock", DefaultValue = "")]
        public string SnappMarketStock
        {
            get
            {
                if (sltSnappMarketStock.SelectedID == null)
                    return "";

                return sltSnappMarketStock.SelectedID.ToString();
            }
            set
            {
                sltSnappMarketStock.SelectedID = value.AsInt();
                sltSnappMarketStock.ShowSelectedID();
            }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketSalesType", "cmbSnapMarketSalesType", DefaultValue = "")]
        public string SnappMarketSalesType
        {
            get
            {
                if (cmbSnapMarketSalesType.SelectedValue == null)
                    return "";

                // SelectedValue holds the chosen type's Number, unboxed as int. Number 3 is stored
                // as "3".
                return ((int)cmbSnapMarketSalesType.SelectedValue).ToString();
            }
            set
            {
                // Text that AsInt cannot turn into a number clears the combo rather than keeping
                // the previous choice.
                int? intValue = value.AsInt();

                if (intValue != null)
                    cmbSnapMarketSalesType.SelectedValue = intValue.Value;
                else
                    cmbSnapMarketSalesType.SelectedIndex = -1;
            }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketDeliveryService", "sltDeliveryService", DefaultValue = "")]
        public string SnappMarketDeliveryService
        {
            get
            {
                if (sltDeliveryService.SelectedID == null)
                    return "";

                return sltDeliveryService.SelectedID.ToString();
            }
            set
            {
                sltDeliveryService.SelectedID = value.AsInt();
                sltDeliveryService.ShowSelectedID();
            }
        }

        [RENNOTIA.Framework.Configuration.ApplicationLevelConfiguration("SnappMarketPackingService", "sltPackingService", DefaultValue = "")]
        public string SnappMarketPackingService
        {
            get
            {
                if (sltPackingService.SelectedID == null)
                    return "";

                return sltPackingService.SelectedID.ToString();
            }
            set
            {
                sltPackingService.SelectedID = value.AsInt();
                sltPackingService.ShowSelectedID();
            }
        }
        #endregion

        #region boundary check
        private bool IsOrderReceiverHostOnThisMachine()
        {
            // Trims the box and ignores case, so " pos-01 " matches a machine named "POS-01".
            return string.Equals( txtSnappMarketOrderReceiverHost.Text.Trim(), Environment.MachineName, StringComparison.OrdinalIgnoreCase );
        }

        private bool CanEditSnappCredentials()
        {
            // Both must hold: a different host, or a running receiver on this host, locks the
            // credentials.
            return IsOrderReceiverHostOnThisMachine() &&
                   !_snappMarketOrderReceiverService.IsRunning;
        }

        private bool SnappCredentialsChanged()
        {
            // Compared case-sensitively and ordinally, so a change only in letter case still
            // counts as a change.
            return !string.Equals( txbSnappMarketVendorCode.Text, _savedVendorCode ?? "", StringComparison.Ordinal ) ||
                   !string.Equals( txbSnappMarketClientSecret.Text, _savedClientSecret ?? "", StringComparison.Ordinal );
        }

        private void UpdateSnappCredentialsEditability()
        {
            // Without the edit right the method returns early and leaves these controls untouched.
            if (ReadOnly)
                return;

            bool isEditable = CanEditSnappCredentials();

            // The boxes become read-only, so they still show their values. The test button is
            // disabled along with them.
            txbSnappMarketVendorCode.ReadOnly = !isEditable;
            txbSnappMarketClientSecret.ReadOnly = !isEditable;
            btnTestSnappMarketConnection.Enabled = isEditable;
        }

        private void ValidateSnappCredentialsChange()
        {
            // Unchanged credentials pass at once, so other settings can be saved from any machine
            // while the receiver runs.
            if (!SnappCredentialsChanged())
                return;

            // Checked before the host, so when both conditions fail the running-receiver message
            // is the one shown.
            if (_snappMarketOrderReceiverService.IsRunning)
                throw new SgException(SnappMarketUIMessage.SnappMarketCredentialsCannotBeEditedWhileReceiverIsRunning);

            if (!IsOrderReceiverHostOnThisMachine())
                throw new SgException(SnappMarketUIMessage.SnappMarketCredentialsCanOnlyBeEditedOnOrderReceiverHost);
        }
        #endregion

        #region event handlers
        private void btnTestSnappMarketConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The test uses the values currently typed, which may differ from the saved
                // snapshot.
                var vendorCode = txbSnappMarketVendorCode.Text;
                var clientSecret = txbSnappMarketClientSecret.Text;

                if (String.IsNullOrWhiteSpace(vendorCode) || String.IsNullOrWhiteSpace(clientSecret))
                {
                    SgMessageBox.Show(SnappMarketUIMessage.PleaseEnterTheSellerCodeAndSecretKey);
                    return;
                }

                // A false result and a 401 or 400 API error both lead to the same
                // invalid-credentials message.
                var isConnected = ServiceFactory.Create<ISnappMarketAuthService>().TestConection(vendorCode, clientSecret);

                if (isConnected)
                    SgMessageBox.Show(SnappMarketUIMessage.ConnectedToTheSnappMarketServerSuccessfully);
                else
                    SgMessageBox.Show(SnappMarketUIMessage.VendorCodeOrSecretKeyIsInvalid);
            }
            // The token service refuses wrong credentials with 401 or 400; any other failure
            // goes on to the host with its own message.
            catch (SnappMarketApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.Unauthorized || ex.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                SgMessageBox.Show(SnappMarketUIMessage.VendorCodeOrSecretKeyIsInvalid);
            }
        }

        private void btnInsertComputerNameButton_Click(object sender, EventArgs e)
        {
            // Writes this machine's name into the host box, then recomputes editability. The host
            // now matches, so the credentials unlock unless the receiver is running or the user
            // lacks the edit right.
            txtSnappMarketOrderReceiverHost.Text = System.Environment.MachineName;

            UpdateSnappCredentialsEditability();
        }
        #endregion
    }
}
