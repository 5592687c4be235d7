// Stand-in for the host ERP's settings pages (RENNOTIA.Framework.Configuration): a page declares its
// settings as properties marked [ApplicationLevelConfiguration]; the host's settings screen loads them,
// validates each key and stores them.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.Framework.Configuration
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ApplicationLevelConfigurationAttribute : Attribute
    {
        public ApplicationLevelConfigurationAttribute(string key, string controlName) { Key = key; ControlName = controlName; }
        public string Key { get; }
        /// <summary>The control that edits the setting; it gets the focus when the setting is refused.</summary>
        public string ControlName { get; }
        public string DefaultValue { get; set; }
    }

    public class SgConfigurationControl : UserControl
    {
        public virtual void InitializeUIAfterLoad() { }
        public virtual void DoValidate(string key) { }
        public virtual string TitlePersian => "";
        public virtual string TitleEnglish => "";
        public virtual int OrderInSetting => 0;
        public virtual bool ReadOnly => false;

        private (PropertyInfo Property, ApplicationLevelConfigurationAttribute Setting)[] Settings =>
            GetType().GetProperties()
                .Select(p => (p, p.GetCustomAttribute<ApplicationLevelConfigurationAttribute>()))
                .Where(x => x.Item2 != null).ToArray();

        /// <summary>Sets each setting from the stored value (or its default), then lets the page finish.</summary>
        public void LoadSettings()
        {
            foreach (var (p, s) in Settings)
                p.SetValue(this, ConfigurationService.GetConfigurationValue(s.Key) ?? s.DefaultValue);
            InitializeUIAfterLoad();
            if (ReadOnly)
                foreach (Control c in Controls)
                    c.Enabled = false;
        }

        /// <summary>Validates every setting, then stores them all; a refused setting is shown and nothing is stored.</summary>
        public bool SaveSettings()
        {
            foreach (var (p, s) in Settings)
            {
                try
                {
                    DoValidate(s.Key);
                }
                catch (SgException ex)
                {
                    Controls.Find(s.ControlName, true).FirstOrDefault()?.Focus();
                    RENNOTIA.Framework.SgMessageBox.Show(ex.Message);
                    return false;
                }
            }
            foreach (var (p, s) in Settings)
                ConfigurationService.SetConfigurationValue(s.Key, (string)p.GetValue(this));
            return true;
        }
    }

    /// <summary>The host's settings screen: every registered page with a Save button.</summary>
    public class ConfigurationPanel : RENNOTIA.Controls.SgDefaultThemedBaseShellPanel
    {
        public ConfigurationPanel()
        {
            Text = "تنظيمات";
            var tabs = new TabControl { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, RightToLeftLayout = true };
            foreach (var type in ConfigurationHelper.ConfigurationControls)
            {
                var page = (SgConfigurationControl)Activator.CreateInstance(type);
                page.Dock = DockStyle.Fill;
                page.LoadSettings();
                var tab = new TabPage(page.TitlePersian);
                tab.Controls.Add(page);
                tabs.TabPages.Add(tab);
            }
            var save = new Button { Text = "ذخيره", Dock = DockStyle.Bottom, Height = 32 };
            save.Click += (s, e) => SaveAll();
            Controls.Add(tabs);
            Controls.Add(save);
            Pages = tabs.TabPages.Cast<TabPage>().Select(t => (SgConfigurationControl)t.Controls[0]).ToArray();
        }

        public SgConfigurationControl[] Pages { get; }

        public bool SaveAll()
        {
            foreach (var page in Pages.OrderBy(p => p.OrderInSetting))
                if (!page.ReadOnly && !page.SaveSettings())
                    return false;
            return true;
        }
    }
}
