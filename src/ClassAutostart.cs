using Microsoft.Win32;
using System.Windows.Forms;

namespace addleds
{
    internal class ClassAutostart
    {
        // registry key of the programs started with the user session
        const string autostartRegistryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        // argument appended to the executable path on autostart
        const string autostartTag = " autostart";

        // check if this program is on autostart
        // if true, check if autostart path is OK
        // if false, remove autostart registry
        // return: is it autostarted + path is OK
        public static bool getAutostartInit()
        {
            bool result = false;
            using (RegistryKey registryKeyAutostart = Registry.CurrentUser.OpenSubKey(autostartRegistryPath, true))
            {
                object autostartValue = registryKeyAutostart.GetValue(Application.ProductName);

                if (autostartValue != null)
                {
                    string executablePath = Application.ExecutablePath;
                    bool systemIsInAutostart = ((string)autostartValue).StartsWith(executablePath);
                    if (systemIsInAutostart)
                    {
                        result = true;
                    }
                    else
                    {
                        registryKeyAutostart.DeleteValue(Application.ProductName, false);
                        result = false;
                    }
                }
            }
            return result;
        }

        public static void setAutostartRegistry(bool isAutostart)
        {
            using (RegistryKey registryKeyAutostart = Registry.CurrentUser.OpenSubKey(autostartRegistryPath, true))
            {
                if (isAutostart)
                {
                    registryKeyAutostart.SetValue(Application.ProductName, Application.ExecutablePath + autostartTag);
                }
                else
                {
                    registryKeyAutostart.DeleteValue(Application.ProductName, false);
                }
            }
        }
    }
}
