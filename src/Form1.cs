/*
 * Runs a small always-on-top control window that steers a second window, bildfenster, which shows
 * images dropped onto this form. Handlers keep their state through the static datstore calls,
 * writing with schreib... and reading back with geb.... A MouseDown snapshots the mouse position
 * and window geometry, and the following MouseMove computes offsets from those snapshots. Dragging
 * the form moves both windows together, dragging button1 resizes the image window, a right click
 * steps through the loaded images, and the track bar sets the opacity of bildfenster. Form1_Load
 * calls initall first, seeding the defaults that the other handlers read.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BELVINOR._00
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Win32 SetCursorPos moves the screen cursor to absolute screen coordinates and returns
        /// false on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        static extern bool SetCursorPos(int x, int y);
 
        /// <summary>
        /// Flag values for the dwFlags argument of mouse_event, combined with bitwise OR.
        /// </summary>
        public const int MOUSEEVENTF_LEFTDOWN = 0x02;
        public const int MOUSEEVENTF_LEFTUP = 0x04;
        public const int MOUSEEVENTF_MOVE = 0x0001;

        /// <summary>
        /// Win32 mouse_event synthesizes mouse input; with MOUSEEVENTF_MOVE alone, dx and dy are a
        /// relative movement.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        /// <summary>
        /// The image window this form controls; it is created together with this form and shown in
        /// Form1_Load, and nearly every handler below reads or changes it.
        /// </summary>
        Form2 bildfenster = new Form2();
        /// <summary>
        /// A single about box instance, reused for each ShowDialog call.
        /// </summary>
        AboutBox1 meineinfo = new AboutBox1();

        /// <summary>
        /// Collapsed size of this form, used while the slider is hidden and only button1 is
        /// visible.
        /// </summary>
        int frm1normalx = 78;
        int frm1normaly = 60;

        /// <summary>
        /// Layout of the horizontal slider panel: form size, track bar position and size, and the
        /// position of the flip button (button2).
        /// </summary>
        int frm1horizontalsizex = 250;
        int frm1horizontalsizey = 50;
        int trbarhorizlocationx = 20;
        int trbarhorizlocationy = 2;
        int trbarhorizsizex = 220;
        int trbarhorizsizey = 45;
        int flipbuttonhorizlocationx = 0;
        int flipbuttonhorizlocationy = 28;

        /// <summary>
        /// Vertical counterpart, with button2 placed at (28,228) near the bottom of the 250-high
        /// form.
        /// </summary>
        int frm1vertikalsizex = 50;
        int frm1vertikalsizey = 250;
        int trbarvertilocationx = 2;
        int trbarvertilocationy = 20;
        int trbarvertisizex = 220;
        int trbarvertisizey = 200;
        int flipbuttonvertilocationx = 28;
        int flipbuttonvertilocationy = 228;

        /// <summary>
        /// Selects which slider layout is current; button2 toggles it, and
        /// transparencyToolStripMenuItem_Click applies it when the slider opens.
        /// </summary>
        bool fliphorizontal = true;
        /// <summary>
        /// Serves only as a type sample: Form1_DragDrop accepts a file only if Image.FromFile
        /// returns this same runtime type (Bitmap), which rejects metafiles.
        /// </summary>
        System.Drawing.Image meintestbild = new System.Drawing.Bitmap(10, 10);

        public Form1()
        {
            InitializeComponent();
        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles keep-aspect mode together with its menu check mark. When the mode turns on and
        /// at least one image is loaded, the height is fixed at once to width times the stored
        /// height/width ratio of the image on display. A width of 400 with a ratio of 0.75 gives a
        /// height of 300.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (datstore.gebkeepaspect() == true)
            {
                datstore.schreibkeepaspect(false);
                optionsToolStripMenuItem.Checked = false;
            }
            else
            {
                datstore.schreibkeepaspect(true);
                optionsToolStripMenuItem.Checked = true;
                if (datstore.gebhintergrundbilderindex() > 0)
                {
                    var breite = bildfenster.Width;
                    var faktor = datstore.gebhintergrundbilderaspekt(datstore.gebaktuellanzeige());
                    double breit = Convert.ToDouble(breite);
                    double hoch = breit * faktor;
                    // Convert.ToInt32 rounds to nearest with ties to even, so 300.5 becomes 300.
                    int h = Convert.ToInt32(hoch);
                    bildfenster.Height = h;
                }
            }

        }

        /// <summary>
        /// This only switches click-through on; if the flag is already set nothing happens here,
        /// and trackBar1_Scroll is where the flag gets cleared.
        /// </summary>
        private void clickTroughToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (datstore.gebclickactivated() == true)
            {
            }
            else
                bildfenster.klickeinschalten();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            meineinfo.ShowDialog();
        }

        /// <summary>
        /// Closes the image window first, then ends the message loop for the whole application.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bildfenster.Close();
            Application.Exit();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the check mark from the stored flag every time the menu opens, because
        /// trackBar1_Scroll can clear that flag while the menu is closed.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (datstore.gebclickactivated() == true)
            {
                clickTroughToolStripMenuItem.Checked = true;
            }
            else
            {
                clickTroughToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Opens the opacity slider. It restores the stored slider value (0..100, with Maximum 100)
        /// and applies it as Opacity value/100. It then lays out the form, the slider and the flip
        /// button for the current orientation and swaps button1 for button2.
        /// </summary>
        private void transparencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            trackBar1.Value = datstore.gebsliderwert();
            double pr = 100;
            double w = Convert.ToDouble(datstore.gebsliderwert());
            double wer = w / pr;
            bildfenster.Opacity = wer;
            if (fliphorizontal == true)
            {
                this.Size = new System.Drawing.Size(frm1horizontalsizex, frm1horizontalsizey);
                trackBar1.Orientation = Orientation.Horizontal;
                trackBar1.Location = new System.Drawing.Point(trbarhorizlocationx, trbarhorizlocationy);
                trackBar1.Size = new System.Drawing.Size(trbarhorizsizex, trbarhorizsizey);
                button2.Location = new System.Drawing.Point(flipbuttonhorizlocationx, flipbuttonhorizlocationy);
                trackBar1.Show();
                button1.Hide();
                button2.Show();
            }
            else
            {
                this.Size = new System.Drawing.Size(frm1vertikalsizex, frm1vertikalsizey);
                trackBar1.Orientation = Orientation.Vertical;
                trackBar1.Location = new System.Drawing.Point(trbarvertilocationx, trbarvertilocationy);
                trackBar1.Size = new System.Drawing.Size(trbarvertisizex, trbarvertisizey);
                button2.Location = new System.Drawing.Point(flipbuttonvertilocationx, flipbuttonvertilocationy);
                trackBar1.Show();
                button1.Hide();
                button2.Show();
            }
        }
        /// <summary>
        /// Seeds the defaults: a 400x300 image window, keep aspect off, full opacity (slider 100),
        /// no drag in progress, ratio 0.75 for slot 0, and this form collapsed with the slider and
        /// flip button hidden.
        /// </summary>
        void initall()
        {
            datstore.schreibbildfensterx(400);
            datstore.schreibbildfenstery(300);
            datstore.schreibmerkform1taste(0);
            datstore.schreibkeepaspect(false);
            datstore.schreibcolfan(0);
            datstore.schreibpicadd(0);
            datstore.schreibsliderwert(100);
            trackBar1.Hide();
            button2.Hide();
            this.Size = new System.Drawing.Size(frm1normalx, frm1normaly);
            datstore.schreibsliderwert(100);
            datstore.schreibbildernamenindex(0);
            datstore.schreibblatter(1);
            datstore.schreibbildfensterhochmin(50);
            datstore.schreibbildfensterhochmax(3000);
            datstore.schreibaspekt(0.75);
            datstore.schreibclickactivated(false);
            datstore.schreibaktuellanzeige(0);
            datstore.schreibhintergrundbilderaspekt(0, 0.75); // per default gibt es ein predefined-bild
        }

        /// <summary>
        /// Places the image window directly left of this form: its X is this form's X minus the
        /// stored width (400 from initall), and its Y is the same. A form at 800,200 puts the image
        /// window at 400,200.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            initall();
            datstore.schreibfrm1xpos(Location.X);
            datstore.schreibfrm1ypos(Location.Y);
            bildfenster.Show();
            bildfenster.Location = new System.Drawing.Point(datstore.gebfrm1xpos() - datstore.gebbildfensterx(), datstore.gebfrm1ypos());
            double pr = 100;
            double w = Convert.ToDouble(datstore.gebsliderwert());
            double wer = w / pr;
            bildfenster.Opacity = wer;
        }

        /// <summary>
        /// A left press on button1 starts a resize by snapshotting the mouse position, this form's
        /// location and the image window's location and size. button1_MouseMove measures every step
        /// from these values, so the stored values stay fixed during the drag.
        /// </summary>
        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                datstore.schreibmerkbutton1taste(1);
                datstore.schreibmausposx(Control.MousePosition.X);
                datstore.schreibmausposy(Control.MousePosition.Y);
                datstore.schreibfrm1xpos(Location.X);
                datstore.schreibfrm1ypos(Location.Y);
                datstore.schreibbildfensterposx(bildfenster.Location.X);
                datstore.schreibbildfensterposy(bildfenster.Location.Y);
                datstore.schreibbildfensterx(bildfenster.Width);
                datstore.schreibbildfenstery(bildfenster.Height);
            }
        }

        /// <summary>
        /// While the button1 flag is set, this resizes bildfenster by the mouse offset since the
        /// press. It also moves this form right by the same horizontal offset so the form stays on
        /// the image window's right edge; the form's Y never changes.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            if (datstore.gebmerkbutton1taste() == 1)
            {

                if (datstore.gebkeepaspect() == false)
                {
                    // normaler Modus
                    int ddx = Control.MousePosition.X;
                    int ddy = Control.MousePosition.Y;
                    int dx = ddx - datstore.gebmausposx();
                    int dy = ddy - datstore.gebmausposy();
                    int fxp = datstore.gebfrm1xpos();
                    int fyp = datstore.gebfrm1ypos();
                    int bx = datstore.gebbildfensterx();
                    int by = datstore.gebbildfenstery();

                    // In normal mode both offsets apply: a start size of 400x300 and a mouse move
                    // of +50,+20 give a size of 450x320, and the form moves 50 to the right.
                    int bxneu = bx + dx;
                    int byneu = by + dy;
                    bildfenster.Width = bxneu;
                    bildfenster.Height = byneu;

                    int fxpneu = fxp + dx;
                    int fypneu = fyp;
                    Location = new System.Drawing.Point(fxpneu, fypneu);
                }
                else
                {
                    // aspekt modus
                    int ddx = Control.MousePosition.X;
                    int dx = ddx - datstore.gebmausposx();
                    int fxp = datstore.gebfrm1xpos();
                    int fyp = datstore.gebfrm1ypos();
                    int bx = datstore.gebbildfensterx();

                    // In aspect mode only the horizontal delta counts. The height follows from
                    // width * stored aspect of the shown image, and vertical mouse movement is
                    // ignored. Width 500 with aspect 0.75 gives height 375.
                    int bxneu = bx + dx;
                    double fakt = datstore.gebhintergrundbilderaspekt(datstore.gebaktuellanzeige());
                    double breit = Convert.ToDouble(bxneu);
                    double hoch = breit * fakt; 
                    int h = Convert.ToInt32(hoch);
                    bildfenster.Width = bxneu;
                    bildfenster.Height = h;

                    int fxpneu = fxp + dx;
                    int fypneu = fyp;
                    Location = new System.Drawing.Point(fxpneu, fypneu);
                }
            }
        }
        /// <summary>
        /// Ends the resize; later MouseMove events on button1 do nothing until the next left press.
        /// </summary>
        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            datstore.schreibmerkbutton1taste(0);
        }

        /// <summary>
        /// A left press snapshots the positions for a joint drag of both windows, while a right
        /// press advances to the next loaded image.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                datstore.schreibmerkform1taste(1);
                datstore.schreibmausposx(Control.MousePosition.X);
                datstore.schreibmausposy(Control.MousePosition.Y);
                datstore.schreibfrm1xpos(Location.X);
                datstore.schreibfrm1ypos(Location.Y);
                datstore.schreibbildfensterposx(bildfenster.Location.X);
                datstore.schreibbildfensterposy(bildfenster.Location.Y);
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {

                // Cycles through slots 1..count, so with 3 images slot 3 wraps to 1; with a single
                // image, a right click changes nothing.
                if (datstore.gebhintergrundbilderindex() > 1)
                {
                    int blatter = datstore.gebblatter();
                    blatter = blatter + 1;
                    if (blatter > datstore.gebhintergrundbilderindex())
                    {
                        blatter = 1;
                    }
                    datstore.schreibblatter(blatter);
                    // With keep aspect on, the height is recomputed from the new image's ratio at
                    // the current width before the new slot is recorded as the one on display.
                    if (datstore.gebkeepaspect() == true)
                    {
                        var breite = bildfenster.Width;
                        var faktor = datstore.gebhintergrundbilderaspekt(blatter);
                        double breit = Convert.ToDouble(breite);
                        double hoch = breit * faktor;
                        int h = Convert.ToInt32(hoch);
                        bildfenster.BackgroundImage = datstore.gebhintergrundbilder(blatter);
                        bildfenster.Height = h;
                        datstore.schreibaktuellanzeige(blatter);
                    }
                    else
                    {
                        bildfenster.BackgroundImage = datstore.gebhintergrundbilder(blatter);
                        datstore.schreibaktuellanzeige(blatter);
                    }
                }
            }
        }

        /// <summary>
        /// Moves both windows by the same offset from the press point, so their relative placement
        /// is kept. A move of +30,-10 shifts each of them by exactly that.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (datstore.gebmerkform1taste() == 1)
            {
                int ddx = Control.MousePosition.X;
                int ddy = Control.MousePosition.Y;
                int dx = ddx - datstore.gebmausposx();
                int dy = ddy - datstore.gebmausposy();
                int fxp = datstore.gebfrm1xpos();
                int fyp = datstore.gebfrm1ypos();
                int bxp = datstore.gebbildfensterposx();
                int byp = datstore.gebbildfensterposy();
                int fxpneu = fxp + dx;
                int fypneu = fyp + dy;
                int bxpneu = bxp + dx;
                int bypneu = byp + dy;
                Location = new System.Drawing.Point(fxpneu, fypneu);
                bildfenster.Location = new System.Drawing.Point(bxpneu, bypneu);
            }
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            datstore.schreibmerkform1taste(0);
        }

        /// <summary>
        /// Switches between the horizontal and vertical slider layouts. It does not show or hide
        /// controls, because button2 is visible only while the slider is open.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (fliphorizontal == true)
            {
                fliphorizontal = false;
                this.Size = new System.Drawing.Size(frm1vertikalsizex, frm1vertikalsizey);
                trackBar1.Orientation = Orientation.Vertical;
                trackBar1.Location = new System.Drawing.Point(trbarvertilocationx, trbarvertilocationy);
                trackBar1.Size = new System.Drawing.Size(trbarvertisizex, trbarvertisizey);
                button2.Location = new System.Drawing.Point(flipbuttonvertilocationx, flipbuttonvertilocationy);
            }
            else
            {
                fliphorizontal = true;
                this.Size = new System.Drawing.Size(frm1horizontalsizex, frm1horizontalsizey);
                trackBar1.Orientation = Orientation.Horizontal;
                trackBar1.Location = new System.Drawing.Point(trbarhorizlocationx, trbarhorizlocationy);
                trackBar1.Size = new System.Drawing.Size(trbarhorizsizex, trbarhorizsizey);
                button2.Location = new System.Drawing.Point(flipbuttonhorizlocationx, flipbuttonhorizlocationy);
            }
        }

        /// <summary>
        /// A right click on the slider stores its value and collapses the form back to the small
        /// button1 view; the stored value is restored the next time the slider opens.
        /// </summary>
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                datstore.schreibsliderwert(trackBar1.Value);
                this.Size = new System.Drawing.Size(frm1normalx, frm1normaly);
                button2.Hide();
                button1.Show();
                trackBar1.Hide();
            }
        }

        private void trackBar1_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Stores the slider value and applies it as opacity, so a value of 35 gives 0.35. It also
        /// clears the click-through flag.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            datstore.schreibsliderwert(trackBar1.Value);
            double pr = 100;
            double w = Convert.ToDouble(datstore.gebsliderwert());
            double wer = w / pr;
            bildfenster.Opacity = wer;
            datstore.schreibclickactivated(false);

        }
        /// <summary>
        /// Accepts the drag only when it carries files; for any other data the effect is None and
        /// the drop is refused.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Rebuilds the image list from the dropped files. It clears the stored list, resets the
        /// count to 0 and the right-click position to 1, then opens each path as an image to test
        /// it.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            datstore.hintergrundbilderclear();
            System.GC.Collect(1);
            String[] Pathnames = e.Data.GetData(DataFormats.FileDrop, true) as String[];
            String pp = "";
            int l = 0;
            datstore.schreibhintergrundbilderindex(l);
            datstore.schreibblatter(1);
            int k = 0;
            // GetUpperBound gives the last index, so k is the file count minus one; at most
            // indexes 0..100 are examined.
            k = Pathnames.GetUpperBound(0);
            if (k > 99)
            {
                k = 100;
            }
            Type meintyp = meintestbild.GetType();
            Type testtyp;
            for (var i = 0; i <= k; i++)
            {
                pp = Pathnames[i];
                int bre = 0;
                int hoe = 0;
                // Each image is opened only to read its type and size and is disposed right away,
                // so the file is not kept open. Unreadable or non-image files land in the catch
                // with a null type and fail the type check.
                try
                {
                    System.Drawing.Image testbild = System.Drawing.Image.FromFile(pp);
                    testtyp = testbild.GetType();
                    bre = testbild.Width;
                    hoe = testbild.Height;
                    testbild.Dispose();
                }
                catch
                {
                    testtyp = null;
                    hoe = 0;
                    bre = 0;
                }
                // Accepts only Bitmap-type images wider and taller than 4 pixels. Accepted images
                // fill slots 1, 2, 3 and so on with path, size and a height/width ratio; an
                // 800x600 image gives 0.75.
                if (meintyp == testtyp)
                {
                    if (bre > 4)
                        if (hoe > 4)
                        {
                            l = l + 1;
                            datstore.schreibhintergrundbilder(l, pp);
                            datstore.schreibhintergrundbilderweite(l, bre);
                            datstore.schreibhintergrundbilderhohe(l, hoe);
                            datstore.schreibhintergrundbildername(l, pp);
                            datstore.schreibhintergrundbilderindex(l);
                            double b1 = Convert.ToDouble(bre);
                            double h1 = Convert.ToDouble(hoe);
                            double dd = 0;

                            dd = h1 / b1;
                            datstore.schreibhintergrundbilderaspekt(l, dd);
                        }
                    // Stops once ten images are accepted, even if more files were dropped.
                    if (l > 9)
                        break;
                }
            }
            // Shows slot 1 after loading. The previous background is disposed only when the stored
            // backimage flag is set, and this method sets that flag after assigning an image. If
            // no file was accepted, the display stays as it was while the stored list is left
            // empty.
            if (datstore.gebkeepaspect() == true)
            {
                if (datstore.gebhintergrundbilderindex() > 0)
                {
                    if (datstore.gebbackimage() == true)
                    {
                        bildfenster.BackgroundImage.Dispose();
                    }
                    var breite = bildfenster.Width;
                    var faktor = datstore.gebhintergrundbilderaspekt(1);
                    double breit = Convert.ToDouble(breite);
                    double hoch = breit * faktor;
                    int h = Convert.ToInt32(hoch);
                    bildfenster.BackgroundImage = datstore.gebhintergrundbilder(1);
                    bildfenster.Height = h;
                    datstore.schreibbackimage(true);
                    datstore.schreibaktuellanzeige(1);
                }
            }
            else
            {
                if (datstore.gebhintergrundbilderindex() > 0)
                {
                    if (datstore.gebbackimage() == true)
                    {
                        bildfenster.BackgroundImage.Dispose();
                    }
                    bildfenster.BackgroundImage = datstore.gebhintergrundbilder(1);
                    datstore.schreibbackimage(true);
                    datstore.schreibaktuellanzeige(1);
                }
            }
             }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Rest");
        }

        /// <summary>
        /// Moves the image window back against this form's left edge: X becomes this form's X minus
        /// the image width, and Y stays unchanged. A form at X 900 with an image width of 450 gives
        /// X 450.
        /// </summary>
        private void resetStripMenuItem1_Click(object sender, EventArgs e)
        {
            System.Drawing.Point f = new System.Drawing.Point();
             f = Location;
            int x1 = f.X;

            int bx1 = bildfenster.Width;

            System.Drawing.Point fb = new System.Drawing.Point();
            fb = bildfenster.Location;
            int y2 = fb.Y;
            int result = 0;
            result = x1 - bx1;
            System.Drawing.Point fbn = new System.Drawing.Point();
            fbn.X = result;
            fbn.Y = y2;
            bildfenster.Location = fbn;
        }

        /// <summary>
        /// Opens a new Form5 instance on each click without keeping a reference to it.
        /// </summary>
        private void followToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form5 f1 = new Form5();
            f1.Show();
        }
        /// <summary>
        /// Copies the background of bildfenster into a new Bitmap and shows its width in a message
        /// box.
        /// </summary>
        private void findediepunkte()
        {
            System.Drawing.Bitmap b1 = new System.Drawing.Bitmap(bildfenster.BackgroundImage);
            int p = 0;
            p = b1.Width;
            System.Windows.Forms.MessageBox.Show(p.ToString());
        }

        private void splineitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bildfenster.splineit();
        }

    }
}
