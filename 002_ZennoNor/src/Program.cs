using System;
using System.Windows.Forms;

namespace ZennoNor
{
    static class Program
    {
        /// <summary>
        /// Loads the default dictionary and runs the main window; closing it ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(new Manager()));
        }
    }
}
