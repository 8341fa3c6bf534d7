/*
 * Runs the installer's message loop with Screen4 as its main form, given empty settings and false.
 */
using System;
using System.Windows.Forms;

namespace SilentInstall
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Screen4(string.Empty, string.Empty, string.Empty, string.Empty, false));
        }
    }
}
