/*
 * Prepares Windows Forms, passes the command-line arguments to the main window, and runs it until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace Notepad_X
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Must run before Main is created, since Windows Forms rejects this call once a window
            // exists.
            Application.SetCompatibleTextRenderingDefault(false);
            Main main = new Main();
            main.Args = args;
            Application.Run(main);
        }
    }
}
