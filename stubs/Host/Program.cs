// Stand-in for the host program (not in the repo): its start. Loads the plug-ins beside Host.exe and runs the main window.
using System;
using System.Windows.Forms;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            form.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory);
            Application.Run(form);
        }
    }
}
