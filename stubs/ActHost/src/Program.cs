// Stand-in for the host CRM program: the start. Opens the JSON database given as the first
// argument (the sample database beside the program by default) and shows the host's window.
using System;
using System.IO;
using System.Windows.Forms;

namespace ActHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string database = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample", "Sample.json");
            Application.EnableVisualStyles();
            Application.Run(new HostForm(database));
        }
    }
}
