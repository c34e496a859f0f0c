using System;
using System.Windows.Forms;

namespace BELVINOR._00
{
    /// <summary>
    /// The About dialog: the program's name and version, closed with OK.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
