using System;
using System.Windows.Forms;
using System.Diagnostics;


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
                proc.StartInfo.Arguments = String.Join(" ", Args);
                proc.EnableRaisingEvents = true;
                proc.Start();
                // Throws when no new process started or it has no message loop; the catch then
                // returns zero.
                proc.WaitForInputIdle();
                while (proc.MainWindowHandle == IntPtr.Zero)
                {
                    Application.DoEvents();
                    // MainWindowHandle is cached after the first read; without Refresh the loop
                    // would never see the window appear.
                    proc.Refresh();
                }
                return proc.Id;
            }
            catch
            {
                return 0;
            }
        }
    }

}
