/*
 * Starts the program in processes of its own through the repository's stubs/start script run with
 * bash, and finds its X windows by exact title with xdotool. The single test records the windows
 * already open, then starts a first copy and waits for its main window. It then starts a second
 * copy and waits for its "Close" box, and presses Return there. The second copy must exit with
 * code 0 while the first keeps running, and the first is killed at the end either way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static addleds.Tests.TestHelper;

namespace addleds.Tests
{
    /// <summary>The program as the README starts it, in processes of its own.</summary>
    public class StartTests
    {
        static Process Start()
        {
            return Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs", "start")) { UseShellExecute = false });
        }

        static string Xdotool(string arguments)
        {
            Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before waiting keeps xdotool from blocking on a full output pipe.
            string output = xdotool.StandardOutput.ReadToEnd().Trim();
            xdotool.WaitForExit();
            return output;
        }

        static string[] Windows(string title)
        {
            // ^ and $ anchor the pattern, so only exact titles match; no match gives an empty
            // array.
            return Xdotool("search --name \"^" + title + "$\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Waits for a window with this title that was not there before.</summary>
        static string WaitForNewWindow(string title, string[] before)
        {
            string window = null;
            // Polls up to 150 times every 100 ms, about 15 s, and returns null if no new window
            // appears.
            for (int i = 0; i < 150 && window == null; i++)
            {
                Thread.Sleep(100);
                window = Windows(title).Except(before).FirstOrDefault();
            }
            return window;
        }

        [Fact]
        public void SecondCopySaysAlreadyRunningAndEnds()
        {
            // Windows already open are recorded first so that windows left by other runs are not
            // taken for this run's.
            string[] mainWindows = Windows("addleds - Enable/Disable Icons");
            string[] boxes = Windows("addleds - Close");
            Process first = Start();
            try
            {
                Assert.NotNull(WaitForNewWindow("addleds - Enable/Disable Icons", mainWindows));

                Process second = Start();
                string box = WaitForNewWindow("addleds - Close", boxes);
                Assert.NotNull(box);
                // Focus goes to the box before Return is sent so the key reaches it.
                Xdotool("windowfocus " + box);
                Xdotool("key Return");

                Assert.True(second.WaitForExit(10000));
                Assert.Equal(0, second.ExitCode);
                Assert.False(first.HasExited);
            }
            finally
            {
                // Kill runs in finally so a failed assertion does not leave the first copy
                // running.
                if (!first.HasExited)
                {
                    first.Kill();
                }
            }
        }
    }
}
