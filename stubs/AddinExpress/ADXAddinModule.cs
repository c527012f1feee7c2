// Stand-in for Add-in Express (AddinExpress.MSO), which no registry serves: the add-in module with
// what PeldaVex uses. A host drives it as Office drives a COM add-in: OnConnection hands in the
// application, OnStartupComplete raises AddinStartupComplete.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXOfficeHostApp
    {
        ohaWord = 1,
        ohaExcel = 2
    }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public class ADXAddinModule : Component
    {
        public static ADXAddinModule CurrentInstance { get; private set; }

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public object HostApplication { get; private set; }
        public string AddinName { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinStartupComplete;

        public virtual IContainer GetContainer()
        {
            return Container;
        }

        /// <summary>
        /// Does nothing in this stub; in Add-in Express it removes the add-in's command bar
        /// controls.
        /// </summary>
        public virtual void UninstallControls()
        {
        }

        public void OnConnection(object application)
        {
            HostApplication = application;
        }

        public void OnStartupComplete()
        {
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The Addins key of each supported application, under HKLM for all users, else HKCU.</summary>
        public static void ADXRegister(Type t)
        {
            ForEachAddinKey(t, (root, path, module) =>
            {
                using (RegistryKey key = root.CreateSubKey(path))
                {
                    key.SetValue("LoadBehavior", 3);
                    key.SetValue("FriendlyName", module.AddinName);
                    key.SetValue("CodeBase", t.Assembly.Location);
                    key.SetValue("Class", t.FullName);
                }
            });
        }

        public static void ADXUnregister(Type t)
        {
            ForEachAddinKey(t, (root, path, module) =>
            {
                module.UninstallControls();
                root.DeleteSubKeyTree(path, false);
            });
        }

        private static void ForEachAddinKey(Type t, Action<RegistryKey, string, ADXAddinModule> action)
        {
            var progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            using (var module = (ADXAddinModule)Activator.CreateInstance(t))
            {
                RegistryKey root = module.RegisterForAllUsers ? Registry.LocalMachine : Registry.CurrentUser;
                foreach (ADXOfficeHostApp app in new[] { ADXOfficeHostApp.ohaWord, ADXOfficeHostApp.ohaExcel })
                {
                    if ((module.SupportedApps & app) != 0)
                    {
                        action(root, @"Software\Microsoft\Office\" + app.ToString().Substring(3) + @"\Addins\"
                                     + (progId != null ? progId.Value : t.FullName), module);
                    }
                }
            }
        }
    }
}
