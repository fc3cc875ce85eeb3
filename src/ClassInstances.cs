using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace addleds
{
    internal class ClassInstances
    {
        // concurrent processes
        public static string[] concurrentAppNames = { Application.ProductName, "Large System Tray Clock", "NetGraph" };

        /// <summary>Special access rights (PROCESS_QUERY_LIMITED_INFORMATION is not supported until Vista).</summary>
        /// <link>http://msdn.microsoft.com/en-us/library/ms684880.aspx</link>
        [Flags]
        public enum ProcessAccessFlags : uint
        {
            All = 0x001F0FFF,
            Terminate = 0x00000001,
            CreateThread = 0x00000002,
            VirtualMemoryOperation = 0x00000008,
            VirtualMemoryRead = 0x00000010,
            DuplicateHandle = 0x00000040,
            CreateProcess = 0x000000080,
            SetQuota = 0x00000100,
            SetInformation = 0x00000200,
            QueryInformation = 0x00000400,
            QueryLimitedInformation = 0x00001000,
            Synchronize = 0x00100000,
            PROCESS_QUERY_LIMITED_INFORMATION = 0x00001000,
        }

        /// <summary>Returns the path of a process's executable as a string.</summary>
        /// <link>http://msdn.microsoft.com/en-us/library/ms684919.aspx</link>
        [DllImport("kernel32.dll")]
        static extern bool QueryFullProcessImageName(IntPtr hprocess, int dwFlags, StringBuilder lpExeName, out int size);

        /// <summary>Retrieves a handle to a process.</summary>
        /// <link>http://msdn.microsoft.com/en-us/library/windows/desktop/ms684320.aspx</link>
        [DllImport("kernel32.dll")]
        static extern IntPtr OpenProcess(ProcessAccessFlags dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        /// <summary>Closes an open object handle.</summary>
        /// <link>http://msdn.microsoft.com/en-us/library/windows/desktop/ms724211.aspx</link>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hHandle);

        static public string getConcurrentApps()
        {
            List<string> foundProcesses = new List<string>();
            string retString = "";
            try
            {
                List<string> allActiveAppNames = getAllAppNames();
                foreach (string activeName in allActiveAppNames)
                {
                    if (concurrentAppNames.Contains(activeName))
                    {
                        foundProcesses.Add(activeName);
                    }
                }
                foundProcesses.Remove(Application.ProductName);
                if (foundProcesses.Contains(Application.ProductName))
                    retString = "Already running";
                else if (foundProcesses.Any())
                    retString = "Please close: " + foundProcesses[0];
            }
            catch { retString = ""; }
            return retString;
        }

        static private List<string> getAllAppNames()
        {
            List<string> retNames = new List<string>();
            foreach (Process processInstance in Process.GetProcesses())
            {
                try
                {
                    string applicationName = FileVersionInfo.GetVersionInfo(GetExecutablePathAboveVista(processInstance.Id)).ProductName;
                    if (!string.IsNullOrWhiteSpace(applicationName))
                        retNames.Add(applicationName);
                }
                catch { /* ignored */}
            }
            return retNames;
        }

        /// <summary>Gets the full path to the executable of a process.</summary>
        /// <param name="ProcessId">The identifier of the process for which to get the full executable path.</param>
        /// <returns>The full path of the file that started <paramref name="ProcessId"/>.</returns>
        /// <exception cref="System.ComponentModel.Win32Exception"><paramref name="ProcessId"/> is not a running process,
        /// one of the pathname folders is denied read access, or the file cannot be accessed.</exception>
        public static string GetExecutablePathAboveVista(int ProcessId)
        {
            StringBuilder buffer = new StringBuilder(1024);
            IntPtr hprocess = OpenProcess(ProcessAccessFlags.QueryLimitedInformation, false, ProcessId);
            if (hprocess != IntPtr.Zero)
            {
                try
                {
                    int size = buffer.Capacity;
                    if (QueryFullProcessImageName(hprocess, 0, buffer, out size))
                    {
                        return buffer.ToString();
                    }
                }
                finally
                {
                    CloseHandle(hprocess);
                }
            }
            throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
