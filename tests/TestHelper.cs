using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace addleds.Tests
{
    /// <summary>
    /// Starts the program's forms in the test host as Program and Windows would: the Run key exists,
    /// the settings are the defaults and IconClass's shared state is that of a new process.
    /// </summary>
    static class TestHelper
    {
        public const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

        public static void FreshSettings()
        {
            Registry.CurrentUser.CreateSubKey(RunKey).Close();
            // As on a new user's first run: no user.config (Mono keeps it in a folder named after
            // the test assembly), so every setting is at its default.
            string settingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(settingsFolder);
            foreach (string folder in Directory.GetDirectories(settingsFolder, "addleds.Tests_*", SearchOption.AllDirectories))
            {
                File.Delete(Path.Combine(folder, "user.config"));
            }
            Properties.Settings.Default.Reload();
        }

        /// <summary>Shows a Form1 as a new process would; its timer is stopped so a test ticks it.</summary>
        public static Form1 StartForm1()
        {
            IconClass.showHideList.Clear();
            IconClass.iconProfileList.Clear();
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            Field<Timer>(form, "timer1").Stop();
            return form;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        public static ToolStripMenuItem Item(Form1 form, string name)
        {
            return Field<ToolStripMenuItem>(form, name);
        }

        public static void Tick(Form1 form)
        {
            Call(form, "timer1_Tick", null, EventArgs.Empty);
        }

        public static List<IconClass> Icons(Form1 form)
        {
            return Field<List<IconClass>>(form, "icList");
        }

        /// <summary>The image the tray shows for an icon.</summary>
        public static Icon Shown(IconClass icon)
        {
            return Field<NotifyIcon>(icon, "nfIcon").Icon;
        }

        /// <summary>Hands the next modal box (a MessageBox or a dialog) that opens to answer, from its own loop.</summary>
        public static void WhenBoxOpens(Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box != null)
                {
                    timer.Stop();
                    answer(box);
                }
            };
            timer.Start();
        }

        public static void AnswerNextBox(DialogResult answer, Action<Form> look = null)
        {
            WhenBoxOpens(box =>
            {
                look?.Invoke(box);
                box.DialogResult = answer;
            });
        }

        /// <summary>Types a file name into the next file dialog and presses its Save or Open button.</summary>
        public static void AnswerNextFileDialog(string fileName)
        {
            WhenBoxOpens(box =>
            {
                All<ComboBox>(box).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                All<Button>(box).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")]
        static extern bool XQueryPointer(IntPtr display, IntPtr window, out IntPtr root, out IntPtr child, out int rootX, out int rootY, out int x, out int y, out uint mask);
        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);

        /// <summary>Caps Lock as the X server holds it (LockMask in the core modifier state).</summary>
        public static bool XCapsLock()
        {
            IntPtr display = XOpenDisplay(null);
            XQueryPointer(display, XDefaultRootWindow(display), out _, out _, out _, out _, out _, out _, out uint mask);
            XCloseDisplay(display);
            return (mask & 2) != 0;
        }
    }
}
