/*
 * Starts in one of two modes: any command-line argument hands the whole argument list to the
 * command-line runner, while a missing or empty list opens the main window instead.
 */
using System;
using System.Windows.Forms;
using Torteria.MsnHistoryMerger.CommandLine;
using Torteria.MsnHistoryMerger.WinForms;

namespace Torteria.MsnHistoryMerger
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(String[] args)
        {
            if (args != null && args.Length > 0)
            {
                CommandLine.Main.ExecuteFromCommandLine(args);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until the main form closes.
                Application.Run(new frmMainForm());
            }
        }
    }
}
