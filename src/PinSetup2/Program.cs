using System;
using System.Windows.Forms;

namespace PinSetup2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.  "-internaltest" starts it in internal test mode.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(Array.IndexOf(args, "-internaltest") != -1));
        }
    }
}
