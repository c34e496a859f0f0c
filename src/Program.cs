using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVINOR._00
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(bedienfeld());
        }

        /// <summary>
        /// The control panel, centred on the screen before it is shown, as Windows centres it when
        /// it creates the window. Mono would centre it only after Form1_Load, which has already
        /// placed the overlay left of the panel's first location.
        /// </summary>
        static Form1 bedienfeld()
        {
            Form1 f = new Form1();
            Rectangle schirm = Screen.PrimaryScreen.WorkingArea;
            f.StartPosition = FormStartPosition.Manual;
            f.Location = new Point(schirm.Left + (schirm.Width - f.Width) / 2, schirm.Top + (schirm.Height - f.Height) / 2);
            return f;
        }
    }
}
