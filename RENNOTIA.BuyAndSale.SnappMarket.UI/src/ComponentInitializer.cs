/*
 * Registers an online-order sales component with the host framework. The constructor binds the
 * notification presenter singleton to the notification service obtained from the service factory.
 * The overrides declare UI links, the component title, security logical resources, one printable
 * report and the entity actions for the order invoice and item-sync datasets. The pick, accept,
 * reject and issue-invoice actions are private handlers that receive an iterator and the selected
 * ids. Each handler does nothing and returns null unless exactly one id is selected.
 */
using RENNOTIA.Controls;
using RENNOTIA.Controls.DefaultResources;
using RENNOTIA.Controls.Helper;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Association;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Security;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Utility;
using RENNOTIA.Framework.Vouchers;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    [Association(AssociationType.ComponentInitializer, VersionLevelType.Key)]
    public class ComponentInitializer : ComponentInitializerBase
    {
        public ComponentInitializer()
        {
            // NotificationPresenter.Initialize returns the existing instance once one exists, so
            // constructing this initializer again keeps the presenter bound to the first service
            // it received.
            NotificationPresenter.Initialize(ServiceFactory
                    .Create<INotificationServiceProxy>()
                    .NotificationService);
        }
        protected override void AddUILinks()
        {
            // The custom link key "OnlineOrderReceiversStatus" matches the custom entity action of
            // the same name registered in GetEntityActions. All three links go under the same
            // online-order hierarchy node.
            SubSystem.BuyAndSale.UIOperations.AddCustomUILink("OnlineOrderReceiversStatus", 10, UILinkHierarchy.BuyAndSale.OnlineOrder);
            SubSystem.BuyAndSale.UILists.AddListUILink(typeof(DsSnappMarketOrderInvoice), "سفارشات", "Snapp Market Order Invoice", Resource.OnlineOrders, 20, UILinkHierarchy.BuyAndSale.OnlineOrder);
            // The key "SnappMarketItemSync" matches both the custom entity action and the logical
            // resource registered under that name below.
            SubSystem.BuyAndSale.UILists.AddCustomUILink(typeof(DsSnappMarketItemSync), "SnappMarketItemSync", "همگام سازي كالا", "Snapp Market Item Sync", Resource.ItemSyncIcon, 30, UILinkHierarchy.BuyAndSale.OnlineOrder);
        }
        protected override ComponentInfo GetComponentInfo()
        {
            return new ComponentInfo("فروش آنلاين اسنپ", "Snapp Online Market");
        }
        protected override void AddLogicalResources()
        {
            base.AddLogicalResources();
            // The names List, Pick, Accept and Reject reappear as the last segments of the
            // security keys used by the list, pick, accept and reject entity actions.
            SubSystem.BuyAndSale.LogicalResources.Add(new RENNOTIA.Framework.Security.LogicalResource("SnappMarketOrderInvoice", "سفارشات آنلاين", "Online Orders"),
                new RENNOTIA.Framework.Security.LogicalResource("List", "مشاهده فهرست", "View List"),
                new RENNOTIA.Framework.Security.LogicalResource("Pick", "شروع پيگيري سفارش", "Start Tracking Order"),
                new RENNOTIA.Framework.Security.LogicalResource("Accept", "تاييد سفارش", "Confirm Order"),
                new RENNOTIA.Framework.Security.LogicalResource("Reject", "رد سفارش", "Reject Order"));
            // The dotted key here is the same string as the SecurityKey on the
            // OnlineOrderReceiversStatus action, so the two must be changed together.
            SubSystem.BuyAndSale.LogicalResources.Add(new RENNOTIA.Framework.Security.LogicalResource("BuyAndSale.SnappMarket.OnlineOrderReceiversStatus",
             SnappMarketUIMessage.OnlienOrderService.TitlePersian,
             SnappMarketUIMessage.OnlienOrderService.TitleEnglish));
            SubSystem.BuyAndSale.LogicalResources.Add(
         new LogicalResource(
             "SnappMarketItemSync",
             "همگام سازي كالاها با سامانه سفارش آنلاين",
             "Sync Products With Online Order System"));
            // Ties the online-order configuration edit permission to the configuration control
            // type, rather than to a list or entity action.
            ConfigurationHelper.AddConfigurationLogicalResource(
               new LogicalResource("Configuration.Configurations.OnlineOrderEdit", "ويرايش تنظيمات سفارش آنلاين", "Edit Online Order Settings"),
               typeof(UCOnlineGroceryConfiguration));
        }
        protected override void AddReportsMetaData()
        {
            base.AddReportsMetaData();
            // Adds one report definition bound to the order invoice dataset, with a fixed
            // identifier and its data and layout resources.
            SubSystem.BuyAndSale.ReportsMetaData.Add("6078a91e-f9b8-44b5-95a7-a7a6310a69c6", "سفارش آنلاين اسنپ\u200Cماركت ۸ سانتي\u200Cمتر",
                "SnappOrder8cm", typeof(DsSnappMarketOrderInvoice),
                Resource.snappOrder8cm6_data, Resource.snappOrder8cm6_xml, false);

        }

        protected override void GetEntityActions(EntityActionCollection actions)
        {
            // The factory lambda builds a new list view every time the action runs. The action is
            // offered in the toolbar, main menu, context menu and sub-screen locations.
            actions.AddListEntityAction("List", typeof(DsSnappMarketOrderInvoice)
            , "فهرست سفارش اسنپ", "Snapp Market Order List", Resource.OnlineOrders,
            () => new SnappMarketOrderInvoiceListUIView(),
            SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketOrderInvoice.List"),
            EntityActionLocation.ToolStripButton | EntityActionLocation.ManuMenu | EntityActionLocation.ContextMenu | EntityActionLocation.SubScreen);

            // The edit action is guarded by the same List security key as the list action, not by
            // a separate edit key.
            actions.AddEditEntityAction(typeof(DsSnappMarketOrderInvoice),
           typeof(UCSanppMarketOrderInvoice),
           SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketOrderInvoice.List"));
            // A parameterless action that ignores its argument, shows the receiver-status control
            // in the main area as momentary, and returns null.
            actions.AddCustomEntityAction("OnlineOrderReceiversStatus"
            , SnappMarketUIMessage.OnlienOrderService.TitlePersian,
             SnappMarketUIMessage.OnlienOrderService.TitleEnglish,
                Resource.StartTakingOrders,
                        new ParameterlessEntityAction(_ =>
                        {
                            ServiceManager.ShellService.ShowControlInMainArea(new UCOnlineOrderReceiversStatus(), momentary: true);
                            return null;
                        }),
                        SecurityKey.Of("BuyAndSale.SnappMarket.OnlineOrderReceiversStatus"));

            // Pick, Accept and Reject are offered only in the toolbar and context menu, each under
            // its own security key.
            actions.AddCustomEntityAction("Pick",
                  typeof(DsSnappMarketOrderInvoice),
              "شروع پيگيري سفارش",
              "Pick",
              Resource.PickOrder,
              new ParameterizedEntityAction(PickSnappMarketOrder),
              SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketOrderInvoice.Pick"),
              EntityActionLocation.ToolStripButton | EntityActionLocation.ContextMenu);

            actions.AddCustomEntityAction("Accept",
                  typeof(DsSnappMarketOrderInvoice),
                  "تاييد سفارش",
                  "Accept",
                  DefaultResources.OkNeg,
                  new ParameterizedEntityAction(AcceptSnappMarketOrder),
                  SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketOrderInvoice.Accept"),
                  EntityActionLocation.ToolStripButton | EntityActionLocation.ContextMenu);

            actions.AddCustomEntityAction("Reject",
                   typeof(DsSnappMarketOrderInvoice),
                  "رد سفارش",
                  "Reject",
                  DefaultResources.RevokeIcon,
                  new ParameterizedEntityAction(RejectSnappMarketOrder),
                  SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketOrderInvoice.Reject"),
                  EntityActionLocation.ToolStripButton | EntityActionLocation.ContextMenu);

            // Guarded by the sale-invoice New key from invoice management, so permission to create
            // sale invoices controls this action rather than a key from this module.
            actions.AddCustomEntityAction("IssueSalesInvoice",
            typeof(DsSnappMarketOrderInvoice),
            "صدور فاكتور فروش",
            "Issue Sales Invoice",
            DefaultResources.IssueInvoice,
            new ParameterizedEntityAction(IssueSalesInvoice),
            SecurityKey.Of("BuyAndSale.InvoiceManagement.SaleInvoice.New"),
            EntityActionLocation.ToolStripButton | EntityActionLocation.ContextMenu);

            // This action opens a control type instead of calling a handler. With
            // EntityActionLocation.None it is placed in none of the toolbar or menu locations.
            actions.AddCustomEntityAction("SnappMarketItemSync",
                typeof(DsSnappMarketItemSync),
                "همگام سازي كالا",
                "Snapp Market Item Sync",
                DefaultResources.ItemPrices,
                typeof(UCSnappMarketItemSync),
                SecurityKey.Of("BuyAndSale.SnappMarket.SnappMarketItemSync"),EntityActionLocation.None);

        }
        /// <summary>
        /// Returns null when the selection is not exactly one id. Otherwise it returns the boxed
        /// bool from PickOrder and shows the success message only when that bool is true.
        /// </summary>
        private object PickSnappMarketOrder(IIterator iterator, int[] ids)
        {
            if (ids == null || ids.Length != 1)
            {
                return null;
            }
            var pickOrderResult = ServiceFactory.Create<ISnappMarketOrderManagementService>().PickOrder(ids[0]);
            if (pickOrderResult)
                SgMessageBox.Show(SnappMarketUIMessage.OrderPickedSuccessfully);
            return pickOrderResult;
        }
        /// <summary>
        /// Loads the selected order and requires exactly one invoice row, otherwise it throws
        /// IDNotFound. It then validates the move to Accepted before any control is created, so the
        /// accept control opens only after Validate returns.
        /// </summary>
        private object AcceptSnappMarketOrder(IIterator iterator, int[] ids)
        {
            if (ids == null || ids.Length != 1)
            {
                return null;
            }
            ISnappMarketOrderInvoiceBusiness business = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();
            DsSnappMarketOrderInvoice ds = business.FetchByID(ids[0]);

            if (ds == null || ds.SnappMarketOrderInvoice.Count != 1)
            {
                throw new SgException(FrameworkMessages.IDNotFound);
            }

            // Validate takes the target state and checks that the order may move to it.
            business.Validate(ds, SnappMarketOrderInvoiceState.Accepted);

            // The using block disposes the accept control as soon as ShowControlInMainArea
            // returns.
            using (var frm = new UCAcceptSnappMarketOrderInvoice(ids[0]))
            {
                ServiceManager.ShellService.ShowControlInMainArea(frm, momentary: true, supportSayab: true);
            }
            return null;
        }

        /// <summary>
        /// Follows the same steps as AcceptSnappMarketOrder: it requires one row, validates the
        /// move to Rejected, and then shows the reject control.
        /// </summary>
        private object RejectSnappMarketOrder(IIterator iterator, int[] ids)
        {
            if (ids == null || ids.Length != 1)
            {
                return null;
            }
            ISnappMarketOrderInvoiceBusiness business = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();
            DsSnappMarketOrderInvoice ds = business.FetchByID(ids[0]);

            if (ds == null || ds.SnappMarketOrderInvoice.Count != 1)
            {
                throw new SgException(FrameworkMessages.IDNotFound);
            }

            // Validate takes the target state and checks that the order may move to it.
            business.Validate(ds, SnappMarketOrderInvoiceState.Rejected);
            // The reject control is disposed as soon as ShowControlInMainArea returns.
            using (var frm = new UCRejectSnappMarketOrder(ids[0]))
            {
                ServiceManager.ShellService.ShowControlInMainArea(frm, momentary: true, supportSayab: true);
            }
            return null;
        }

        /// <summary>
        /// Builds a sale invoice from the selected order and opens it in the voucher editor.
        /// </summary>
        private object IssueSalesInvoice(IIterator iterator, int[] ids)
        {
            if (ids == null || ids.Length != 1)
            {
                return null;
            }
            var snappInvoiceBiz = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();

            var snappInvoice = snappInvoiceBiz.FetchByID(ids[0], true);

            // This check rejects only an empty invoice table.
            if (snappInvoice.SnappMarketOrderInvoice.Count == 0)
            {
                throw new SgException(FrameworkMessages.IDNotFound);
            }
            // notFoundItems collects order entries that could not be matched. They are listed one
            // per line in a message box, but the invoice is still created and opened.
            DsSaleInvoice saleInvoice = snappInvoiceBiz.CreateSaleInvoiceFromSnappOrder(snappInvoice, out List<string> notFoundItems);
            if (notFoundItems != null && notFoundItems.Count > 0)
            {
                SgMessageBox.Show(SnappMarketUIMessage.SnappOrderItemsNotFoundByBarcode
                    , string.Join(Environment.NewLine, notFoundItems));
            }
            // The invoice is opened for editing first, and only then are all main-area controls
            // closed.
            ServiceManager.NewVoucherUIService.EditInvoice(VoucherType.SaleInvoice, saleInvoice);
            ServiceManager.ShellService.CloseAllMainAreaControls();
            return null;
        }
    }
}
