// Stand-in for the host ERP's plug-in registration API (component initializer, sub-systems, UI links,
// entity actions, logical resources and security): it records what a plug-in registers so the shell
// can show it as menu items and run it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Controls;
using RENNOTIA.Controls.Panels;
using RENNOTIA.Framework.Security;
using RENNOTIA.Framework.Service;

namespace RENNOTIA.Framework.Association
{
    public enum AssociationType { ComponentInitializer, ReadOnly }
    public enum VersionLevelType { Key, Light }

    [AttributeUsage(AttributeTargets.Class)]
    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(AssociationType type, VersionLevelType level) { Type = type; Level = level; }
        public AssociationType Type { get; }
        public VersionLevelType Level { get; }
    }
}

namespace RENNOTIA.Framework.Security
{
    public class LogicalResource
    {
        public LogicalResource(string key, string titlePersian, string titleEnglish)
        {
        }
    }

    public class SecurityKey
    {
        private SecurityKey(string path) { Path = path; }
        public string Path { get; }
        public static SecurityKey Of(string path) => new SecurityKey(path);
    }

    /// <summary>The signed-in user of the stand-in is the administrator: every key is granted.</summary>
    public static class SecurityService
    {
        public static bool HasAccess(string key) => true;
    }
}

namespace RENNOTIA.Framework.UI
{
    public delegate object ParameterlessEntityAction(IIterator iterator);
    public delegate object ParameterizedEntityAction(IIterator iterator, int[] ids);

    /// <summary>Walks the records of the screen an action runs from.</summary>
    public interface IIterator { }

    [Flags]
    public enum EntityActionLocation { None = 0, ToolStripButton = 1, ManuMenu = 2, ContextMenu = 4, SubScreen = 8 }

    public enum EntityActionType { List, Edit, Custom }

    public class ComponentInfo
    {
        public ComponentInfo(string titlePersian, string titleEnglish) { TitlePersian = titlePersian; TitleEnglish = titleEnglish; }
        public string TitlePersian { get; }
        public string TitleEnglish { get; }
    }

    /// <summary>
    /// The hooks a plug-in overrides; Initialize runs them in the host's order and records the
    /// component's path ("BuyAndSale.SnappMarket" for RENNOTIA.BuyAndSale.SnappMarket.UI).
    /// </summary>
    public abstract class ComponentInitializerBase
    {
        public ComponentInfo Info { get; private set; }

        public void Initialize()
        {
            var ns = GetType().Namespace.Split('.');
            SubSystem.CurrentComponent = string.Join(".", ns.Skip(1).Take(ns.Length - 2));
            Info = GetComponentInfo();
            AddLogicalResources();
            AddUILinks();
            AddReportsMetaData();
            GetEntityActions(EntityActionService.Actions);
        }

        protected abstract ComponentInfo GetComponentInfo();
        protected abstract void AddUILinks();
        protected virtual void AddLogicalResources() { }
        protected virtual void AddReportsMetaData() { }
        protected abstract void GetEntityActions(EntityActionCollection actions);
    }

    public class UILinkNode
    {
        public UILinkNode(string titlePersian, string titleEnglish) { TitlePersian = titlePersian; TitleEnglish = titleEnglish; }
        public string TitlePersian { get; }
        public string TitleEnglish { get; }
    }

    public static class UILinkHierarchy
    {
        public static class BuyAndSale
        {
            public static UILinkNode OnlineOrder { get; } = new UILinkNode("سفارش آنلاين", "Online Order");
        }
    }

    /// <summary>A menu entry: it runs the entity action of its entity type and key.</summary>
    public class UILink
    {
        public UILinkNode Parent { get; set; }
        public int Order { get; set; }
        public Type EntityType { get; set; }
        public string ActionKey { get; set; }
        public string TitlePersian { get; set; }
        public Icon Icon { get; set; }
        public EntityAction Action => ActionKey == null
            ? EntityActionService.GetEntityAction(EntityType, EntityActionType.List)
            : EntityActionService.Actions.FirstOrDefault(a => a.Key == ActionKey && (EntityType == null || a.EntityType == EntityType));
    }

    public class SubSystem
    {
        private SubSystem()
        {
            UIOperations = new UILinkList();
            UILists = UIOperations;
        }

        public static SubSystem BuyAndSale { get; } = new SubSystem();
        /// <summary>Path of the component whose initializer is running.</summary>
        public static string CurrentComponent { get; set; }
        public static List<UILink> UILinks { get; } = new List<UILink>();

        public UILinkList UIOperations { get; }
        public UILinkList UILists { get; }
        public LogicalResourceList LogicalResources { get; } = new LogicalResourceList();
        public ReportMetaDataList ReportsMetaData { get; } = new ReportMetaDataList();

        public class UILinkList
        {
            public void AddCustomUILink(string actionKey, int order, UILinkNode parent)
                => UILinks.Add(new UILink { ActionKey = actionKey, Order = order, Parent = parent });

            public void AddListUILink(Type entityType, string titlePersian, string titleEnglish, Icon icon, int order, UILinkNode parent)
                => UILinks.Add(new UILink { EntityType = entityType, TitlePersian = titlePersian, Icon = icon, Order = order, Parent = parent });

            public void AddCustomUILink(Type entityType, string actionKey, string titlePersian, string titleEnglish, Icon icon, int order, UILinkNode parent)
                => UILinks.Add(new UILink { EntityType = entityType, ActionKey = actionKey, TitlePersian = titlePersian, Icon = icon, Order = order, Parent = parent });
        }

        /// <summary>The user is the administrator (SecurityService), so the resources need no record.</summary>
        public class LogicalResourceList
        {
            public void Add(LogicalResource resource, params LogicalResource[] children)
            {
            }
        }
    }

    /// <summary>The stand-in has no report designer, so the reports need no record.</summary>
    public class ReportMetaDataList
    {
        public void Add(string id, string title, string name, Type dataSetType, byte[] layoutData, byte[] layoutXml, bool isDefault)
        {
        }
    }

    /// <summary>
    /// An action on an entity type: its list, its editor, a control to open or a method to run.
    /// FullKey ("Component.EntityTypeName.Key") is what AfterActionExecution reports.
    /// </summary>
    public class EntityAction
    {
        public string Key { get; set; }
        public string FullKey { get; set; }
        public Type EntityType { get; set; }
        public EntityActionType Kind { get; set; }
        public string TitlePersian { get; set; }
        public string TitleEnglish { get; set; }
        public Icon Icon { get; set; }
        public SecurityKey SecurityKey { get; set; }
        public EntityActionLocation Location { get; set; }
        public Func<BaseUIView> ViewFactory { get; set; }
        public Type ControlType { get; set; }
        public ParameterlessEntityAction Parameterless { get; set; }
        public ParameterizedEntityAction Parameterized { get; set; }

        public bool HasAccess => SecurityKey == null || SecurityService.HasAccess(SecurityKey.Path);

        /// <summary>Runs the action; with checkAccess, a user without its security key is told so instead.</summary>
        public object Invoke(bool checkAccess, int[] ids = null)
        {
            if (checkAccess && !HasAccess)
            {
                RENNOTIA.Framework.SgMessageBox.Show("شما به اين عمليات دسترسي نداريد.\n" + SecurityKey.Path);
                return null;
            }
            var shell = ServiceManager.ShellService;
            switch (Kind)
            {
                case EntityActionType.List:
                    shell.ShowControlInMainArea(new EntityListPanel(this));
                    return null;
                case EntityActionType.Edit:
                    shell.ShowControlInMainArea((Control)Activator.CreateInstance(ControlType, ids[0], false));
                    return null;
            }
            if (ControlType != null)
            {
                var control = (Control)Activator.CreateInstance(ControlType);
                (control as SgDefaultThemedBaseShellPanel)?.OnBeforeShow();
                shell.ShowControlInMainArea(control);
                return null;
            }
            return Parameterized != null ? Parameterized(null, ids) : Parameterless(null);
        }
    }

    public class EntityActionCollection : List<EntityAction>
    {
        private EntityAction Add(string key, Type entityType, EntityActionType kind, string fa, string en, Icon icon, SecurityKey securityKey, EntityActionLocation location)
        {
            var action = new EntityAction
            {
                Key = key, EntityType = entityType, Kind = kind, TitlePersian = fa, TitleEnglish = en, Icon = icon,
                SecurityKey = securityKey, Location = location,
                FullKey = SubSystem.CurrentComponent + "." + (entityType == null ? "" : entityType.Name + ".") + key
            };
            Add(action);
            return action;
        }

        public void AddListEntityAction(string key, Type entityType, string fa, string en, Icon icon, Func<BaseUIView> viewFactory, SecurityKey securityKey, EntityActionLocation location)
            => Add(key, entityType, EntityActionType.List, fa, en, icon, securityKey, location).ViewFactory = viewFactory;

        public void AddEditEntityAction(Type entityType, Type editorControlType, SecurityKey securityKey)
            => Add("Edit", entityType, EntityActionType.Edit, "باز كردن", "Open", null, securityKey, EntityActionLocation.ToolStripButton).ControlType = editorControlType;

        public void AddCustomEntityAction(string key, string fa, string en, Icon icon, ParameterlessEntityAction action, SecurityKey securityKey)
            => Add(key, null, EntityActionType.Custom, fa, en, icon, securityKey, EntityActionLocation.None).Parameterless = action;

        public void AddCustomEntityAction(string key, Type entityType, string fa, string en, Icon icon, ParameterizedEntityAction action, SecurityKey securityKey, EntityActionLocation location)
            => Add(key, entityType, EntityActionType.Custom, fa, en, icon, securityKey, location).Parameterized = action;

        public void AddCustomEntityAction(string key, Type entityType, string fa, string en, Icon icon, Type controlType, SecurityKey securityKey, EntityActionLocation location)
            => Add(key, entityType, EntityActionType.Custom, fa, en, icon, securityKey, location).ControlType = controlType;
    }

    public static class EntityActionService
    {
        public static EntityActionCollection Actions { get; } = new EntityActionCollection();

        public static EntityAction GetEntityAction(Type entityType, EntityActionType kind)
            => Actions.FirstOrDefault(a => a.EntityType == entityType && a.Kind == kind);

        /// <summary>The custom actions of an entity type shown at the given location.</summary>
        public static IEnumerable<EntityAction> GetActions(Type entityType, EntityActionLocation location)
            => Actions.Where(a => a.EntityType == entityType && a.Kind != EntityActionType.List && (a.Location & location) != 0);
    }

    /// <summary>Ties a configuration page to the resource that guards its editing.</summary>
    public static class ConfigurationHelper
    {
        public static List<Type> ConfigurationControls { get; } = new List<Type>();

        public static void AddConfigurationLogicalResource(LogicalResource resource, Type configControlType)
            => ConfigurationControls.Add(configControlType);
    }
}
