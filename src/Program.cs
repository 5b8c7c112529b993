/*
 * Starts the program by running the status-check window's message loop until it closes.
 */
using System;
using System.Windows.Forms;
namespace GetExpressStatus
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmZtoStatusCheck());
        }
    }
}
