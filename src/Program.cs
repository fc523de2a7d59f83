using System;
using System.Windows.Forms;

namespace VFConfigEditor
{
    static class Program
    {
        /// <summary>
        /// MainWindow reads the command line itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
