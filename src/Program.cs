using System;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// The start of the program: runs the main window with the command line arguments.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the main window.
        /// </summary>
        [STAThread]
        public static void Main(string[] aArgs)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(aArgs));
        }
    }
}
