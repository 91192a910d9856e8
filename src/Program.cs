using System;
using System.Windows.Forms;

namespace KittingTool
{
    internal static class Program
    {
        /// <summary>
        /// Starting point of the application
        /// Initializes the application and launches the Main Form
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Set up specific application configuration and start the MainForm
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until MainForm closes, which ends the application.
            Application.Run(new MainForm()); // Open the Main Application
        }
    }
}
