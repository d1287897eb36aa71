/*
 * Starts the program named in the first argument through the shell, minimized, and passes it the
 * other arguments requoted. It waits until that program shows a main window and returns its
 * process id as the exit code, or 0 if no argument was given or the start fails.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;


namespace Launcher
{
    static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args == null || args.Length < 1)
                return 0;

            string FileName = args[0];
            string[] Args = new String[args.Length-1];
            Array.Copy(args, 1, Args, 0, args.Length-1);

            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = FileName;
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                proc.StartInfo.Arguments = String.Join(" ", Array.ConvertAll(Args, Quote));
                proc.EnableRaisingEvents = true;
                proc.Start();
                proc.WaitForInputIdle();
                // MainWindowHandle stays zero until the window exists, so this loop pumps messages
                // and refreshes the cached process state on each pass.
                while (proc.MainWindowHandle == IntPtr.Zero)
                {
                    Application.DoEvents();
                    proc.Refresh();
                }
                return proc.Id;
            }
            catch
            {
                return 0;
            }
        }

        // Quotes an argument as Windows programs split a command line, so FILE gets it whole.
        private static string Quote(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0)
                return arg;
            // Each run of backslashes before a quote is doubled and the quote is escaped, so a"b
            // becomes a\"b.
            arg = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so the closing quote stays a quote, for example my
            // dir\ becomes "my dir\\".
            return "\"" + Regex.Replace(arg, @"(\\+)$", "$1$1") + "\"";
        }
    }

}
