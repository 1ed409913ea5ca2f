using System;
using System.Windows.Forms;

namespace ViewSign_Console
{
    static class Program
    {
        /// <summary>
        /// Shows the Peek Monitor and runs the media window, with the media files named on the
        /// command line, as the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            new Monitor().Show();
            Application.Run(new AdvSetting(args));
        }
    }
}
