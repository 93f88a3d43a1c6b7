/*
 * Runs the editor form and returns the controller's ExitCode, read after the form closes.
 */
using System;
using System.Windows.Forms;

namespace ConfigEditor
{
    static class Program
    {
        [STAThread]
        static int Main()
        {
            Application.EnableVisualStyles();
            MainController controller = new MainController();
            Application.Run(new MainForm(controller));
            return controller.ExitCode;
        }
    }
}
