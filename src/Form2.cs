using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVINOR._00
{
    /// <summary>
    /// The overlay: a borderless, always-on-top window that shows the current picture stretched.
    /// Form1 moves and sizes it and sets its picture and opacity.
    /// </summary>
    public partial class Form2 : Form
    {
        const int WS_EX_LAYERED = 0x80000;
        const int WS_EX_TRANSPARENT = 0x20;

        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// While click-through is on, the window is layered and transparent for the mouse, so
        /// clicks pass to the windows under it.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (datstore.gebclickactivated() == true)
                {
                    cp.ExStyle = cp.ExStyle | WS_EX_LAYERED | WS_EX_TRANSPARENT;
                }
                return cp;
            }
        }

        /// <summary>
        /// Setting the opacity re-applies the styles. Form1's slider clears click-through right
        /// after it sets the opacity, so the styles are applied once that handler has returned.
        /// </summary>
        public new double Opacity
        {
            get { return base.Opacity; }
            set
            {
                base.Opacity = value;
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(UpdateStyles));
                }
            }
        }

        public void klickeinschalten()
        {
            datstore.schreibclickactivated(true);
            UpdateStyles();
        }

        /// <summary>
        /// Draws points 1..punktindex in the spline colour on a copy of the shown picture and
        /// shows that copy, as Form5's "Prüfe" does.
        /// </summary>
        public void splineit()
        {
            if (datstore.gebhintergrundbilderindex() == 0)
            {
                return;
            }
            Bitmap bild = new Bitmap(datstore.gebhintergrundbilder(datstore.gebaktuellanzeige()));
            Color farbe = datstore2.gebsplinefarbe();
            for (int j = 1; j <= datstore2.gebpunktindex(); j++)
            {
                bild.SetPixel(datstore2.gebpunktx(j), datstore2.gebpunkty(j), farbe);
            }
            BackgroundImage = bild;
        }
    }
}
