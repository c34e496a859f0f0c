/*
 * Traces the outline of a dark shape in the current background picture, starting from a pixel near
 * a point the user clicks. With the end-click option on, the trace stops inside a small box around
 * a second clicked point; with it off, it stops when it returns to its first point. The Start
 * button resets the run state, scales the picture into the preview, waits for the click or clicks,
 * and samples colours around the start to get a bright and a dark band of R·G·B products. It then
 * copies every pixel's product into datstore2 and walks the outline one neighbour at a time, using
 * four step methods, one per heading. Nearly all run state lives in datstore2 and is read back
 * between calls, so the steps must run in that order: the point list, the 3×3 neighbour flags, the
 * heading, the flags and the log lines. Other buttons export or import the point list as text,
 * draw the points onto the picture and save it as TIFF, and write the log to a file.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BELVINOR._00
{
    public partial class Form5 : Form
    {
        public Form5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the full reset once, when the form first loads, so the spin boxes have their ranges
        /// and datstore2 holds its defaults before any button is used.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            initall();
        }

        private void ladebild()
        {
            datstore2.schreiballesok(false);
            int anzbilder = datstore.gebhintergrundbilderindex();
            if (anzbilder == 0)
            {
                MessageBox.Show("Fehler! Kann kein Bild finden.");
                label1.Text = "Fehler!";
            }
            else
            {
                int aktbild = datstore.gebaktuellanzeige();
                int abx = datstore.gebhintergrundbilderweite(aktbild);
                int aby = datstore.gebhintergrundbilderhohe(aktbild);
                datstore2.schreibaktuellbldx(abx);
                datstore2.schreibaktuellbldy(aby);
                int bildOK = 0;
                if (abx < 500) { bildOK = 1; }
                if (abx > 8000) { bildOK = 1; }
                if (aby < 280) { bildOK = 1; }
                if (aby > 8000) { bildOK = 1; }
                if (bildOK == 1)
                {
                    MessageBox.Show("Fehler! Bild hat nicht die benötigten Dimensionen.");
                    label1.Text = "Fehler!";
                }
                else
                {
                    int bbs = 1;
                    decimal decabx;
                    decimal decaby;
                    decabx = Convert.ToDecimal(abx);
                    decaby = Convert.ToDecimal(aby);
                    decimal decCabx;
                    decimal decCaby;
                    decCabx = decabx / 10;
                    decCaby = decaby / 10;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 10; }
                    decCabx = decabx / 9;
                    decCaby = decaby / 9;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 9; }
                    decCabx = decabx / 8;
                    decCaby = decaby / 8;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 8; }
                    decCabx = decabx / 7;
                    decCaby = decaby / 7;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 7; }
                    decCabx = decabx / 6;
                    decCaby = decaby / 6;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 6; }
                    decCabx = decabx / 5;
                    decCaby = decaby / 5;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 5; }
                    decCabx = decabx / 4;
                    decCaby = decaby / 4;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 4; }
                    decCabx = decabx / 3;
                    decCaby = decaby / 3;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 3; }
                    decCabx = decabx / 2;
                    decCaby = decaby / 2;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 2; }
                    decCabx = decabx / 1;
                    decCaby = decaby / 1;
                    if ((decCabx < 800) && (decCaby < 800)) { bbs = 1; }
                    datstore2.schreibbildteiler(bbs);
                    decimal decnabx;
                    decimal decnaby;
                    int nabx = 0;
                    int naby = 0;
                    decnabx = decabx / bbs;
                    decnaby = decaby / bbs;
                    nabx = Convert.ToInt32(decnabx);
                    naby = Convert.ToInt32(decnaby);
                    pictureBox1.Width = nabx;
                    pictureBox1.Height = naby;

                    Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
                    if (pictureBox1.Image != null) { pictureBox1.Image.Dispose(); }
                    pictureBox1.Image = Bildhintergrund;
                    Application.DoEvents();
                    pictureBox1.Refresh();
                    label1.Text = "Klick den Spline Start Punkt!";
                    pictureBox1.Select();
                    int klickx = datstore2.gebsplinestartx();
                    int klicky = datstore2.gebsplinestarty();
                    int klickex = datstore2.gebsplineendx();
                    int klickey = datstore2.gebsplineendy();
                    int bbt = datstore2.gebbildteiler();
                    int echtstx = klickx * bbt;
                    int echtsty = klicky * bbt;
                    int echtex = klickex * bbt;
                    int echtey =  klickey * bbt;
                    datstore2.schreibechtstartx(echtstx);
                    datstore2.schreibechtstarty(echtsty);
                    datstore2.schreibechtendx(echtex);
                    datstore2.schreibechtendy(echtey);
                    Color ccol;
                    int r = 0, g = 0, b = 0, ch = 0;
                    int mtex = 0;
                    int mty = 0;
                    int rys = 0;
                    int rymin = 16581375;
                    for (int bj = 1; bj < 21; bj++)
                    {
                        mtex = echtstx - bj;
		                if (mtex < 1)
		                mtex = 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		            }
                    for (int bj = 1; bj < 21; bj++)
                    {
                        mtex = echtstx + bj;
		                if (mtex > Bildhintergrund.Width - 1)
		                mtex = Bildhintergrund.Width - 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		            }
                    for (int bj = 1; bj < 21; bj++)
                    {
                        mty = echtsty - bj;
		                if (mty < 1)
		                mty = 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		            }
                    for (int bj = 1; bj < 21; bj++)
                    {
                        mty = echtsty + bj;
		                if (mty > Bildhintergrund.Height - 1)
		                mty = Bildhintergrund.Height - 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		            }
                    if (rys == rymin)
                    {
                        MessageBox.Show("Kann den Umriss nicht finden. Bitte nochmal probieren!");
                        label1.Text = "";
                    }
                    else
                    {
                        decimal reide;
                        int ereide;
                        reide = numericUpDown1.Value;
                        ereide = Convert.ToInt32(reide);
                        datstore2.schreibhellRmin(rys);
                        datstore2.schreibhellRmax(rys);
                        datstore2.schreibdunkelRmin(rymin);
                        datstore2.schreibdunkelRmax(rymin);
                        int vrysziwert = 0, rrysziwert = 0, temprysmax = 0, temprysmin = 0;
                        if (ereide == 1)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                vrysziwert = rys / 10;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 10;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(50000);
                            }
                        }
                        if (ereide == 2)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                vrysziwert = rys / 5;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 5;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(100000);
                            }
                        }
                        datstore2.schreiballesok(true);
                    }
                }
            }
        }

        /// <summary>
        /// Resets every setting to its default, both the per-run state and the user's choices: the
        /// spin box ranges and values, the spline colour (red), the end-click flag and the mouse
        /// speed. teilinit repeats only the per-run part and keeps what the user has chosen since.
        /// </summary>
        public void initall()
        {
            label1.Text = "";
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            label8.Text = "Log Datei";
            datstore2.schreibklickgemacht(false);
            // Tolerance selector for the colour bands built after the start click. 0 keeps the
            // exact sampled values, 1 widens each band by a tenth of its value, and 2 widens it by
            // a fifth. The default is 2.
            numericUpDown1.Minimum = 0;
            numericUpDown1.Maximum = 2;
            numericUpDown1.Value = 2;
            datstore2.schreiballesok(false);
            datstore2.schreibpunktindex(0);
            datstore2.schreibgefunden(false);
            datstore2.schreiblastRL(1);
            datstore2.schreiblastHR(1);
            datstore2.schreibendpunktgefunden(false);
            // The end box reaches this many pixels to each side of the dark pixel found near the
            // end click. With 1 it covers 3×3 pixels, so the trace must pass within one pixel of
            // that hit to stop there.
            datstore2.schreibendpunktrange(1);
            // Point limit for the trace. 0 never equals the loop counter, which starts at 1, so 0
            // leaves only the tracing loop's own ceiling of 15000 iterations.
            numericUpDown2.Minimum = 0;
            numericUpDown2.Maximum = 15000;
            numericUpDown2.Value = 0;
            Color splinecolor;
            splinecolor = Color.Red;
            // The spline colour is stored in datstore2, where button5 reads it back to draw the
            // points, and it is shown in the swatch pictureBox2.
            datstore2.schreibsplinefarbe(splinecolor);
            pictureBox2.BackColor = splinecolor;
            // Log line count. Lines are stored from index 1 upward, so 0 means the log is empty,
            // and button6 then returns without showing a dialog.
            datstore2.schreibprotokolldateiindex(0);
            datstore2.schreibamende(false);
            datstore2.schreibendeklick(false);
            // The designer creates the box unchecked, so this assignment changes nothing and
            // raises no CheckedChanged. The stored end-click flag, cleared just above, therefore
            // stays false.
            checkBox1.Checked = false;
            // Mouse speed is limited to 1..20 with default 2. It reaches datstore2 as an int,
            // through the ValueChanged handler and through the direct write below.
            numericUpDown3.Minimum = 1;
            numericUpDown3.Maximum = 20;
            numericUpDown3.Value = 2;
            datstore2.schreibmausspeed(2);
        }

        /// <summary>
        /// Clears only the per-run state before each Start: labels, click flag, point index, start
        /// and end found flags, end box reach, log count and end flag. Tolerance, point limit,
        /// colour, speed and end-click mode keep the user's values.
        /// </summary>
        public void teilinit()
        {
            label1.Text = "";
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            label8.Text = "Log Datei";
            datstore2.schreibklickgemacht(false);
            datstore2.schreiballesok(false);
            datstore2.schreibpunktindex(0);
            datstore2.schreibgefunden(false);
            datstore2.schreiblastRL(1);
            datstore2.schreiblastHR(1);
            datstore2.schreibendpunktgefunden(false);
            datstore2.schreibendpunktrange(1);
            datstore2.schreibprotokolldateiindex(0);
            datstore2.schreibamende(false);
       
            // Brings the box back in line with the stored end-click flag. When both already agree,
            // Checked does not change and no CheckedChanged fires, so the flag is not toggled by
            // this line.
            checkBox1.Checked = datstore2.gebendeklick();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Records where the preview was clicked, in preview pixels, and raises klickgemacht. The
        /// wait loops in ladebildonlystart and ladebildboth poll that flag and then read these
        /// coordinates as the start or end click.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            int mpx = 0, mpy = 0;
            // Uses the cursor's screen position rather than the event's own coordinates, so the
            // result is turned into preview coordinates through the form's screen location below.
            mpx = Control.MousePosition.X;
            mpy = Control.MousePosition.Y;
            int formX = 0,formY=0;
            formX = this.Location.X;
            formY = this.Location.Y;
            int rmpx = 0, rmpy = 0;
            // Subtracts the form's screen position plus fixed offsets of 19 and 42 pixels.
            // Example: cursor at (519, 342) on a form at (100, 100) gives (519−119, 342−142) =
            // (400, 200).
            rmpx = mpx - (19 + formX);
            rmpy = mpy - (42 + formY);
            datstore2.schreibpicboxklickx(rmpx);
            datstore2.schreibpicboxklicky(rmpy);
            // The flag is written after the coordinates, so a wait loop that sees it set already
            // finds the new click stored.
            datstore2.schreibklickgemacht(true);
        }

        /// <summary>
        /// Runs one full trace. It resets the run state, loads the picture and waits for the click
        /// or clicks, calibrates the colour bands, then reads the pixels and traces. The second
        /// stage runs only when calibration set allesok; the loaders clear that flag first, so a
        /// rejected picture, a closed form or a flat colour sample ends the run there.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            teilinit();
            datstore2.schreibprotokolldateiindex(0);
            bool endeklickgem = false;
            // The end-click flag picks the mode. Off means only a start click, and the trace ends
            // when it returns to its first point. On means start and end clicks, and the trace
            // ends inside the box around the end. The flag is read once into a local, so toggling
            // the box while a loader waits for a click does not switch the second stage to the
            // other mode.
            endeklickgem = datstore2.gebendeklick();
            if (endeklickgem == false)
            {
                ladebildonlystart();
            }
            if (endeklickgem == true)
            {
                ladebildboth();
            }
            if ((endeklickgem == false)&&(datstore2.geballesok()))
            {
                neunfachcursorfindshapeonlystart();
            }
            if ((endeklickgem == true) && (datstore2.geballesok()))
            {
                neunfachcursorfindeshapeboth();
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void neunfachcursorfindshape()
        {
            int aktbild = datstore.gebaktuellanzeige();
            Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
            int bildw = Bildhintergrund.Width;
	        int bildh = Bildhintergrund.Height;
            label2.Text = "Lese die Bilddaten ein.";
            label3.Text = "Das kann dauern...";
            Application.DoEvents();
            Color ccol;
            int r,g,b,ch;
		    for (int bnj = 1; bnj < bildh;bnj++)
		    {
                for (int bnk = 1; bnk < bildw; bnk++)
                {
                    Application.DoEvents();
                    ccol = Bildhintergrund.GetPixel(bnk,bnj);
                    r = ccol.R;
                    g = ccol.G;
                    b = ccol.B;
                    ch = r * g * b;
                     datstore2.schreibbild(bnk,bnj,ch );
                 }
            }
            Bildhintergrund.Dispose();
	          MessageBox.Show("Fertig mit dem Einlesen der Bilddaten!");

              MessageBox.Show(datstore2.gebgefunden().ToString());
              // hier ist der Start of Calc
              // 1 rechts 2 hoch 3 runter 4 links
              if (datstore2.gebgefunden() == false)
              {
                  startsucheRechts();
              }
              if (datstore2.gebgefunden() == false)
              {
                  startsucheHoch();
              }
              if (datstore2.gebgefunden() == false)
              {
                  startsucheRunter();
              }
              if (datstore2.gebgefunden() == false)
              {
                  startsucheLinks();
              }
              if (datstore2.gebgefunden() == false)
              {
                  MessageBox.Show("Ich kann den Start Punkt nicht finden. Bitte nochmals probieren!");
              }
              // Ende des Starts
              if (datstore2.gebendpunktgefunden() == false)
              {
                  endsucheRechts();
              }
              if (datstore2.gebendpunktgefunden() == false)
              {
                  endsucheHoch();
              }
              if (datstore2.gebendpunktgefunden() == false)
              {
                  endsucheRunter();
              }
              if (datstore2.gebendpunktgefunden() == false)
              {
                  endsucheLinks();
              }
              if (datstore2.gebendpunktgefunden() == false)
              {
                  MessageBox.Show("Ich kann den Endpunkt nicht finden. Bitte nochmal probieren!");
                  label1.Text = "Fehler!.";
              }
              // Hier bekomme ich jetzt den ersten Punkt
              if ((datstore2.gebgefunden() == true) && (datstore2.gebendpunktgefunden() == true))
              {
                  tracesplinepath();
              }

        }



        private void tracesplinepath()
        {
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            int runact = 0;
            bool notfoundn = false;
            decimal laenge;
            int ilaenge;
            laenge = numericUpDown2.Value;
            ilaenge = Convert.ToInt32(laenge);
           // check if too close
            bool toocloseresult = checkiftooclose();
            if (toocloseresult == false)
            {
		        datstore2.schreibcurstate(0);
                for (int bj = 1; bj < 15001; bj++)
                {
                    datstore2.schreibpunktindex(bj);
                    checkobamende();
                    if (datstore2.gebamende() == true)
                    {
                        MessageBox.Show("Habe das Ende erreicht. Fertig mit der Suche nach den Punkten.");
                        label1.Text = "Fertig.";
                        break;
                    }
                    datstore2.schreibnextfound(false);
                    int hkl = 0;
                    notfoundn = false;
                    while (datstore2.gebnextfound() == false)
                    {
                        hkl = hkl + 1;
                        if (hkl > 5)
                        {
                            datstore2.schreibnextfound(true);
                            notfoundn = true;
                        }
                        runact = datstore2.gebcurstate();
	                    if (runact == 0) {
		                    nullgrad();
	                    }
	                    if (runact == -1) {
		                    runact = 3;
		                    datstore2.schreibcurstate(3);
	                    }


	                    if (runact == 1) {
		                    neunzigrechts();
	                    }

	                    if (runact == 2) {
		                    hundertachtzigrechts();
	                    }

	                    if (runact == 3) {
		                    zweihundertsiebzigrechts();
	                    }

                    }
                    if (notfoundn == true)
                    {
                        datstore2.schreibnextfound(false);
                        MessageBox.Show("Ich habe derzeit " + (bj-1).ToString() + " Punkte gefunden. Aber ich kann den nächsten Punkt nicht finden!");
                        label1.Text = "Fehler!";
                        break;
                    }

                    if (bj == ilaenge)
                    {
                        MessageBox.Show("Ich habe " + bj.ToString() + " Punkte gefunden!");
                        datstore2.schreibamende(true);
                        label1.Text = "Fertig.";
                        break;
                    }
                } // ende for bj schleife

                bool obamende = false;
                obamende = datstore2.gebamende();
                if (obamende == true)
                {
                    return;
                }

                int punktindx = datstore2.gebpunktindex();
                if (punktindx > 14998)
                {
                    MessageBox.Show("Ich habe die maximale Anzahl Punkte erreicht. Wahrscheinlich ist was schief gelaufen. Bitte überprüfen!");
                }
            }

        }


        /// <summary>
        /// Step for heading 0 (up). It marks each of the 3×3 cells around the current point whose
        /// stored R·G·B product lies in the dark band. Cells 1–3 are the row ahead, 4–6 the middle
        /// row with the point itself as 5, which is always marked, and 7–9 the row behind. Only
        /// cells 1–3 decide below whether the trace turns, moves, or does neither.
        /// </summary>
        private void nullgrad()
        {
            int k;
            // All nine flags are cleared first, because the code below only ever sets them to 1.
            // Without this, flags left from the previous step or heading would count as dark.
            for (k = 1; k < 10; k++)
            {
                datstore2.schreibcurd(k, 0);
            }
	        int punkt;
	        int curmin;
	        int curmax;
	        int pn;
	        int px;
	        int py;
	        punkt = 0;
	        // Only the dark band is read here. The bright band that calibration stores is not used
	        // by any step method.
	        curmin = datstore2.gebdunkelRmin();
            curmax = datstore2.gebdunkelRmax();
            // The current point is the one at punktindex, which the tracing loop sets to bj before
            // each round of steps. A step writes the next point to index pn+1.
            pn = datstore2.gebpunktindex();
            px = datstore2.gebpunktx(pn);
            py = datstore2.gebpunkty(pn);
            datstore2.schreibcurx(5,px);
	        datstore2.schreibcury(5,py);
	        datstore2.schreibcurd( 5, 1);
	        // Layout for heading 0: 1 = up-left, 2 = up, 3 = up-right, 4 = left, 6 = right, 7 =
	        // down-left, 8 = down, 9 = down-right, each one pixel from (px, py).
	        datstore2.schreibcurx(1,(px-1));
	        datstore2.schreibcury(1,(py-1));
	        punkt = datstore2.gebbild((px-1),(py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 1, 1);}
	        datstore2.schreibcurx(2,px);
	        datstore2.schreibcury(2,(py-1));
	        punkt = datstore2.gebbild(px,(py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 2, 1);}
	        datstore2.schreibcurx(3,(px+1));
	        datstore2.schreibcury(3,(py-1));
	        punkt = datstore2.gebbild((px+1),(py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 3, 1);}
	        datstore2.schreibcurx(4,(px-1));
	        datstore2.schreibcury(4,py);
	        punkt = datstore2.gebbild((px-1),py);
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 4, 1);}
	        datstore2.schreibcurx(6,(px+1));
	        datstore2.schreibcury(6,py);
	        punkt = datstore2.gebbild((px+1),py);
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 6, 1);}
	        datstore2.schreibcurx(7,(px-1));
	        datstore2.schreibcury(7,(py+1));
	        punkt = datstore2.gebbild((px-1),(py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 7, 1);}
	        datstore2.schreibcurx(8,px);
	        datstore2.schreibcury(8,(py+1));
	        punkt = datstore2.gebbild(px,(py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 8, 1);}
	        datstore2.schreibcurx(9,(px+1));
	        datstore2.schreibcury(9,(py+1));
	        punkt = datstore2.gebbild((px+1),(py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 9, 1);}
            // psin is the heading before this step: 0 up, 1 right, 2 down, 3 left, the values that
            // select the rotated step methods.
            int psin = datstore2.gebcurstate();
            int newpsi = 0;

	        // Nothing dark in the row ahead: turn a quarter clockwise without moving, 0→1→2→3→0.
	        // Example: heading 3 with an empty row ahead becomes 0.
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 0)) {
		        newpsi = psin + 1;
		        if (newpsi == 4) {
			        newpsi = 0;
		        }
		        datstore2.schreibcurstate(newpsi);
	        }
	        // All three cells ahead dark: turn a quarter counter-clockwise without moving. From
	        // heading 0 this gives −1, which the tracing loop rewrites to 3. The −2 message would
	        // need a step to run with heading −1, and that rewrite happens before any step is
	        // called.
	        if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
		        newpsi = psin - 1;
		        if (newpsi == -2) {
			        MessageBox.Show("Unerwarteter Fehler. Verstädigen Sie den Programmierer! Oder versuchen Sie es nochmal.");
		        }
		        datstore2.schreibcurstate(newpsi);
	        }
	        // Cells 1-2-3 as 0-1-1 or 0-1-0: step straight ahead onto cell 2, (px, py−1), and mark
	        // the step as found so the pass loop ends.
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx( (pn + 1),px);
		        datstore2.schreibpunkty((pn + 1), py-1);
		        datstore2.schreibnextfound(true);
	        }

	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 0)) {
		        datstore2.schreibpunktx((pn + 1), px);
		        datstore2.schreibpunkty((pn + 1), py-1);
		        datstore2.schreibnextfound(true);
	        }

	        // Patterns 0-0-1 and 1-0-1: step diagonally ahead and to the right onto cell 3, (px+1,
	        // py−1). Patterns 1-0-0 and 1-1-0 match no rule; point and heading stay as they are
	        // and the next pass repeats the same test.
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx((pn + 1), px+1);
		        datstore2.schreibpunkty((pn + 1), py-1);
		        datstore2.schreibnextfound(true);
	        }
            if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx((pn + 1), px+1);
		        datstore2.schreibpunkty((pn + 1), py-1);
		        datstore2.schreibnextfound(true);
	        }
            // After a step, appends a log line with the old and new point. The tag 000R names this
            // heading. The index is advanced only after the write, so stored lines always occupy
            // 1..index, which is the range button6 writes out.
            if (datstore2.gebnextfound() == true)
            {
                int pindex;
                int newpindex;
                string logzeile = "000R: Xalt:" + datstore2.gebpunktx(pn).ToString() + " Yalt:" + datstore2.gebpunkty(pn).ToString() +
                               " Xneu:" + datstore2.gebpunktx(pn+1).ToString() + " Yneu:" + datstore2.gebpunkty(pn+1).ToString();
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }

            // A pass without a step is logged too, whether it turned or matched nothing, so one
            // traced point can produce several log lines.
            if (datstore2.gebnextfound() == false) {
                int pindex;
                int newpindex;
                string logzeile = "000R: next point not found.";
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }
        }


        private void neunziglinks()
        {

        }

        /// <summary>
        /// Step for heading 1 (right). It uses the same rules as nullgrad with the neighbourhood
        /// turned a quarter clockwise, so cells 1, 2, 3 are the column to the right, top to bottom.
        /// Straight ahead is (px+1, py) and ahead-right is (px+1, py+1).
        /// </summary>
        private void neunzigrechts()
        {
            int k;
            for (k = 1; k < 10; k++)
            {
                datstore2.schreibcurd(k, 0);
            }
	        int punkt;
	        int curmin;
	        int curmax;
	        int pn;
	        int px;
	        int py;
	        punkt = 0;
	        curmin = datstore2.gebdunkelRmin();
            curmax = datstore2.gebdunkelRmax();
            pn = datstore2.gebpunktindex();
            px = datstore2.gebpunktx(pn);
            py = datstore2.gebpunkty(pn);
            datstore2.schreibcurx( 5, px);
	        datstore2.schreibcury( 5, py);
	        datstore2.schreibcurd( 5, 1);
	        // Layout for heading 1: top row 7, 4, 1; middle row 8, 5, 2; bottom row 9, 6, 3. The
	        // shared rule checks on cells 1–3 therefore test the right-hand column as the row
	        // ahead.
	        datstore2.schreibcurx( 7, (px-1));
	        datstore2.schreibcury( 7, (py-1));
	        punkt = datstore2.gebbild( (px-1), (py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 7, 1);}
	        datstore2.schreibcurx( 4, px);
	        datstore2.schreibcury( 4, (py-1));
	        punkt = datstore2.gebbild( px, (py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 4, 1);}
	        datstore2.schreibcurx( 1, (px+1));
	        datstore2.schreibcury( 1, (py-1));
	        punkt = datstore2.gebbild( (px+1), (py-1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 1, 1);}
	        datstore2.schreibcurx( 8, (px-1));
	        datstore2.schreibcury( 8, py);
	        punkt = datstore2.gebbild( (px-1), py);
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 8, 1);}
	        datstore2.schreibcurx( 2, (px+1));
	        datstore2.schreibcury( 2, py);
	        punkt = datstore2.gebbild( (px+1), py);
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 2, 1);}
	        datstore2.schreibcurx( 9, (px-1));
	        datstore2.schreibcury( 9, (py+1));
	        punkt = datstore2.gebbild( (px-1), (py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 9, 1);}
	        datstore2.schreibcurx( 6, px);
	        datstore2.schreibcury( 6, (py+1));
	        punkt = datstore2.gebbild( px, (py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 6, 1);}
	        datstore2.schreibcurx( 3, (px+1));
	        datstore2.schreibcury( 3, (py+1));
	        punkt = datstore2.gebbild( (px+1), (py+1));
	        if ((punkt >= curmin)&&(punkt <= curmax)) { datstore2.schreibcurd( 3, 1);}
            int psin = datstore2.gebcurstate();
            int newpsi = 0;

	        // An empty column ahead turns to heading 2 (down); a full one turns back to heading 0
	        // (up).
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 0)) {
		        newpsi = psin + 1;
		        if (newpsi == 4) {
			        newpsi = 0;
		        }
		        datstore2.schreibcurstate(newpsi);
	        }
	        if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
		        newpsi = psin - 1;
		        if (newpsi == -2) {
			        MessageBox.Show("Unerwarteter Fehler. Verstädigen Sie den Programmierer! Oder versuchen Sie es nochmal.");
		        }
		        datstore2.schreibcurstate(newpsi);
	        }
	        // Straight ahead for heading 1 is one pixel to the right.
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx( (pn + 1),(px+1));
		        datstore2.schreibpunkty((pn + 1), py);
		        datstore2.schreibnextfound(true);
	        }
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 0)) {
		        datstore2.schreibpunktx( (pn + 1),(px+1));
		        datstore2.schreibpunkty((pn + 1), py);
		        datstore2.schreibnextfound(true);
	        }
	        // Ahead-right for heading 1 is down-right, (px+1, py+1).
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx( (pn + 1),(px+1));
		        datstore2.schreibpunkty((pn + 1), (py+1));
		        datstore2.schreibnextfound(true);
	        }
            if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
		        datstore2.schreibpunktx( (pn + 1),(px+1));
		        datstore2.schreibpunkty((pn + 1), (py+1));
		        datstore2.schreibnextfound(true);
	        }
            if (datstore2.gebnextfound() == true)
            {
                int pindex;
                int newpindex;
                // Lines from this heading carry the tag 090R, so the log shows which step method
                // made each move.
                string logzeile = "090R: Xalt:" + datstore2.gebpunktx(pn).ToString() + " Yalt:" + datstore2.gebpunkty(pn).ToString() +
                               " Xneu:" + datstore2.gebpunktx(pn+1).ToString() + " Yneu:" + datstore2.gebpunkty(pn+1).ToString();
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }

            if (datstore2.gebnextfound() == false) {
                int pindex;
                int newpindex;
                string logzeile = "090R: next point not found.";
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }
        }
        

        /// <summary>
        /// Step for heading 2 (down). The neighbourhood is turned half a turn, so cells 1, 2, 3 are
        /// the bottom row from right to left. Straight ahead is (px, py+1) and ahead-right is
        /// (px−1, py+1).
        /// </summary>
        private void hundertachtzigrechts()
        {
            int k;
            for (k = 1; k < 10; k++)
            {
                datstore2.schreibcurd(k, 0);
            }
            int punkt;
            int curmin;
            int curmax;
            int pn;
            int px;
            int py;
            punkt = 0;
            curmin = datstore2.gebdunkelRmin();
            curmax = datstore2.gebdunkelRmax();
            pn = datstore2.gebpunktindex();
            px = datstore2.gebpunktx(pn);
            py = datstore2.gebpunkty(pn);
            datstore2.schreibcurx(5,px);
            datstore2.schreibcury(5,py);
            datstore2.schreibcurd(5,1);
            // Layout for heading 2: top row 9, 8, 7; middle row 6, 5, 4; bottom row 3, 2, 1. This
            // is the nullgrad layout turned upside down.
            datstore2.schreibcurx(9, (px - 1));
            datstore2.schreibcury(9, (py - 1));
            punkt = datstore2.gebbild((px - 1), (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(9, 1); }
            datstore2.schreibcurx(8, px);
            datstore2.schreibcury(8, (py - 1));
            punkt = datstore2.gebbild(px, (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(8, 1); }
            datstore2.schreibcurx(7, (px + 1));
            datstore2.schreibcury(7, (py - 1));
            punkt = datstore2.gebbild((px + 1), (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(7, 1); }
            datstore2.schreibcurx(6, (px - 1));
            datstore2.schreibcury(6, py);
            punkt = datstore2.gebbild((px - 1), py);
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(6, 1); }
            datstore2.schreibcurx(4, (px + 1));
            datstore2.schreibcury(4, py);
            punkt = datstore2.gebbild((px + 1), py);
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(4, 1); }
            datstore2.schreibcurx(3, (px - 1));
            datstore2.schreibcury(3, (py + 1));
            punkt = datstore2.gebbild((px - 1), (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(3, 1); }
            datstore2.schreibcurx(2, px);
            datstore2.schreibcury(2, (py + 1));
            punkt = datstore2.gebbild(px, (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(2, 1); }
            datstore2.schreibcurx(1, (px + 1));
            datstore2.schreibcury(1, (py + 1));
            punkt = datstore2.gebbild((px + 1), (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(1, 1); }
            int psin = datstore2.gebcurstate();
            int newpsi = 0;

	        // An empty row ahead turns to heading 3 (left); a full one turns back to heading 1
	        // (right).
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 0)) {
		        newpsi = psin + 1;
		        if (newpsi == 4) {
			        newpsi = 0;
		        }
		        datstore2.schreibcurstate(newpsi);
            }
            if ((datstore2.gebcurd(1) == 1) && (datstore2.gebcurd(2) == 1) && (datstore2.gebcurd(3) == 1))
            {
                newpsi = psin - 1;
                if (newpsi == -2)
                {
                    MessageBox.Show("Unerwarteter Fehler. Verstädigen Sie den Programmierer! Oder versuchen Sie es nochmal.");
                }
                datstore2.schreibcurstate(newpsi);
            }
            // Straight ahead for heading 2 is one pixel down.
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), px);
                datstore2.schreibpunkty((pn + 1), (py + 1));
		        datstore2.schreibnextfound(true);
            }
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 0)) {
                datstore2.schreibpunktx((pn + 1), px);
                datstore2.schreibpunkty((pn + 1), (py + 1));
		        datstore2.schreibnextfound(true);
	        }
            // Ahead-right for heading 2 is down-left, (px−1, py+1).
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), (py + 1));
		        datstore2.schreibnextfound(true);
	        }
            if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), (py + 1));
		        datstore2.schreibnextfound(true);
	        }
            if (datstore2.gebnextfound() == true)
            {
                int pindex;
                int newpindex;
                // Lines from this heading carry the tag 180R.
                string logzeile = "180R: Xalt:" + datstore2.gebpunktx(pn).ToString() + " Yalt:" + datstore2.gebpunkty(pn).ToString() +
                               " Xneu:" + datstore2.gebpunktx(pn+1).ToString() + " Yneu:" + datstore2.gebpunkty(pn+1).ToString();
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }

            if (datstore2.gebnextfound() == false) {
                int pindex;
                int newpindex;
                string logzeile = "180R: next point not found.";
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex =  pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }
        }

        /// <summary>
        /// Step for heading 3 (left). The neighbourhood is turned three quarters, so cells 1, 2, 3
        /// are the left column from bottom to top. Straight ahead is (px−1, py) and ahead-right is
        /// (px−1, py−1).
        /// </summary>
        private void zweihundertsiebzigrechts()
        {
            int k;
            for (k = 1; k < 10; k++)
            {
                datstore2.schreibcurd(k,0);
            }
            int punkt;
            int curmin;
            int curmax;
            int pn;
            int px;
            int py;
            punkt = 0;
            curmin = datstore2.gebdunkelRmin();
            curmax = datstore2.gebdunkelRmax();
            pn = datstore2.gebpunktindex();
            px = datstore2.gebpunktx(pn);
            py = datstore2.gebpunkty(pn);
            datstore2.schreibcurx(5,px);
            datstore2.schreibcury(5,py);
            datstore2.schreibcurd(5,1);
            // Layout for heading 3: top row 3, 6, 9; middle row 2, 5, 8; bottom row 1, 4, 7.
            datstore2.schreibcurx(3, (px - 1));
            datstore2.schreibcury(3, (py - 1));
            punkt = datstore2.gebbild((px - 1), (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(3, 1); }
            datstore2.schreibcurx(6, px);
            datstore2.schreibcury(6, (py - 1));
            punkt = datstore2.gebbild(px, (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(6, 1); }
            datstore2.schreibcurx(9, (px + 1));
            datstore2.schreibcury(9, (py - 1));
            punkt = datstore2.gebbild((px + 1), (py - 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(9, 1); }
            datstore2.schreibcurx(2, (px - 1));
            datstore2.schreibcury(2, py);
            punkt = datstore2.gebbild((px - 1), py);
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(2, 1); }
            datstore2.schreibcurx(8, (px + 1));
            datstore2.schreibcury(8, py);
            punkt = datstore2.gebbild((px + 1), py);
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(8, 1); }
            datstore2.schreibcurx(1, (px - 1));
            datstore2.schreibcury(1, (py + 1));
            punkt = datstore2.gebbild((px - 1), (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(1, 1); }
            datstore2.schreibcurx(4, px);
            datstore2.schreibcury(4, (py + 1));
            punkt = datstore2.gebbild(px, (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(4, 1); }
            datstore2.schreibcurx(7, (px + 1));
            datstore2.schreibcury(7, (py + 1));
            punkt = datstore2.gebbild((px + 1), (py + 1));
            if ((punkt >= curmin) && (punkt <= curmax)) { datstore2.schreibcurd(7, 1); }
            int psin = datstore2.gebcurstate();
            int newpsi = 0;

	        // An empty column ahead turns from 3 to 4, which wraps to 0 (up); a full one turns to
	        // heading 2 (down).
	        if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 0)) {
		        newpsi = psin + 1;
		        if (newpsi == 4) {
			        newpsi = 0;
		        }
		        datstore2.schreibcurstate(newpsi);
            }
            if ((datstore2.gebcurd(1) == 1) && (datstore2.gebcurd(2) == 1) && (datstore2.gebcurd(3) == 1))
            {
                newpsi = psin - 1;
                if (newpsi == -2)
                {
                    MessageBox.Show("Unerwarteter Fehler. Verstädigen Sie den Programmierer! Oder versuchen Sie es nochmal.");
                }
                datstore2.schreibcurstate(newpsi);
            }
            // Straight ahead for heading 3 is one pixel left.
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), py);
		        datstore2.schreibnextfound(true);
            }
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 1)&&(datstore2.gebcurd(3) == 0)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), py);
		        datstore2.schreibnextfound(true);
	        }
            // Ahead-right for heading 3 is up-left, (px−1, py−1).
            if ((datstore2.gebcurd(1) == 0)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), (py - 1));
		        datstore2.schreibnextfound(true);
	        }
            if ((datstore2.gebcurd(1) == 1)&&(datstore2.gebcurd(2) == 0)&&(datstore2.gebcurd(3) == 1)) {
                datstore2.schreibpunktx((pn + 1), (px - 1));
                datstore2.schreibpunkty((pn + 1), (py - 1));
		        datstore2.schreibnextfound(true);
	        }
            if (datstore2.gebnextfound() == true)
            {
                int pindex;
                int newpindex;
                // Lines from this heading carry the tag 270R.
                string logzeile = "270R: Xalt:" + datstore2.gebpunktx(pn).ToString() + " Yalt:" + datstore2.gebpunkty(pn).ToString() +
                               " Xneu:" + datstore2.gebpunktx(pn+1).ToString() + " Yneu:" + datstore2.gebpunkty(pn+1).ToString();
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex,logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }

            if (datstore2.gebnextfound() == false) {
                int pindex;
                int newpindex;
                string logzeile = "270R: next point not found.";
                // Log geben
                pindex = datstore2.gebprotokolldateiindex();
                newpindex = pindex + 1;
                datstore2.schreibprotokolldatei(newpindex, logzeile);
                datstore2.schreibprotokolldateiindex(newpindex);
            }
        }

        private void tracehochrechts()
        {
        }

        /// <summary>
        /// Sets amende when the current point lies inside the end box written by the end searches,
        /// with all four bounds inclusive. Example: box x 506..508, y 299..301 and point (508, 300)
        /// → end. It only ever sets the flag; teilinit clears it before the next run.
        /// </summary>
        private void checkobamende()
        {
            bool ende = false;
            int sepkindex = datstore2.gebpunktindex();
            int sepktmpx = datstore2.gebpunktx(sepkindex);
            int sepktmpy = datstore2.gebpunkty(sepkindex);
            int endrangeminx = datstore2.gebendpunktxmin();
            int endrangemaxx = datstore2.gebendpunktxmax();
            int endrangeminy = datstore2.gebendpunktymin();
            int endrangemaxy = datstore2.gebendpunktymax();
            if ((sepktmpx >= endrangeminx) && (sepktmpx <= endrangemaxx) && (sepktmpy >= endrangeminy) && (sepktmpy <= endrangemaxy))
            {
                ende = true;
                datstore2.schreibamende(ende);
                MessageBox.Show("Endpunkt gefunden.");
            }
        }

        /// <summary>
        /// Returns true, after a warning, when point 1 already lies inside the end box. The end
        /// test would otherwise stop the trace before it moves. The start search has just written
        /// exactly one point, so the index is expected to be 1.
        /// </summary>
        private bool checkiftooclose()
        {
            int idx;
            int tidx;
            tidx = 1;
            // prüfen ob Index auch 1 ist
            idx = datstore2.gebpunktindex();
            // Any other index shows a message and closes the form.
            if (idx != tidx)
            {
                MessageBox.Show("Etwas klappt hier nicht so wie es soll. Ich kann nicht weitermachen!");
                Close();
            }
            int fpx;
            int fpy;
            fpx = datstore2.gebpunktx(1);
            fpy = datstore2.gebpunkty(1);
            int xrminend;
            int xrmaxend;
            int yrminend;
            int yrmaxend;
            xrminend = datstore2.gebendpunktxmin();
            xrmaxend = datstore2.gebendpunktxmax();
            yrminend = datstore2.gebendpunktymin();
            yrmaxend = datstore2.gebendpunktymax();
            // Inclusive box test, the same as in checkobamende, so a point that passes here is not
            // caught by that method's first check either.
            if ((fpx >= xrminend) && (fpx <= xrmaxend) && (fpy >= yrminend) && (fpy <= yrmaxend))
            {
                MessageBox.Show("Der Endpunkt ist zu nah am Start Punkt. Bitte korrigieren.");
                label1.Text = "Fehler!";
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scans left from the end click in picture pixels, 1 to schrittweite−1 steps, for the
        /// first dark-band value. Around that hit it writes the end box, endpunktrange to each
        /// side. Example: end at (500, 300), hit at i = 7, reach 1 → x 492..494, y 299..301.
        /// Without a hit the found flag stays false, and the caller tries the next direction.
        /// </summary>
        private void endsucheLinks()
        {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtendx();
            cy = datstore2.gebechtendy();
            int i;
            int l;
            int areaxmin;
            int areaxmax;
            int areaymin;
            int areaymax;
            int arearange;
            arearange = datstore2.gebendpunktrange();
            // schrittweite is the reach set by the loader from the preview divisor; with 40 the
            // loop tests 39 pixels.
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx - i, cy);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibendpunktgefunden(true);
                    areaxmin = cx - i - arearange;
                    areaxmax = cx - i + arearange;
                    areaymin = cy - arearange;
                    areaymax = cy + arearange;
                    datstore2.schreibendpunktxmin(areaxmin);
                    datstore2.schreibendpunktxmax(areaxmax);
                    datstore2.schreibendpunktymin(areaymin);
                    datstore2.schreibendpunktymax(areaymax);
                    return;
                }
             }
         }

         /// <summary>
         /// The same scan as endsucheLinks, going down (y increasing). Example: end at (500, 300),
         /// hit at i = 5 → box x 499..501, y 304..306.
         /// </summary>
         private void endsucheRunter()
        {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtendx();
            cy = datstore2.gebechtendy();
            int i;
            int l;
            int areaxmin;
            int areaxmax;
            int areaymin;
            int areaymax;
            int arearange;
            arearange = datstore2.gebendpunktrange();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx,cy + i);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibendpunktgefunden(true);
                    areaxmin = cx - arearange;
                    areaxmax = cx +  arearange;
                    areaymin = cy + i - arearange;
                    areaymax = cy + i + arearange;
                    datstore2.schreibendpunktxmin(areaxmin);
                    datstore2.schreibendpunktxmax(areaxmax);
                    datstore2.schreibendpunktymin(areaymin);
                    datstore2.schreibendpunktymax(areaymax);
                    return;
                }
             }
         }

         /// <summary>
         /// The same scan going up (y decreasing). Example: end at (500, 300), hit at i = 3 → box x
         /// 499..501, y 296..298.
         /// </summary>
         private void endsucheHoch()
         {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtendx();
            cy = datstore2.gebechtendy();
            int i;
            int l;
            int areaxmin;
            int areaxmax;
            int areaymin;
            int areaymax;
            int arearange;
            arearange = datstore2.gebendpunktrange();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx, cy - i);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibendpunktgefunden(true);
                    areaxmin = cx - arearange;
                    areaxmax = cx + arearange;
                    areaymin = cy - i - arearange;
                    areaymax = cy - i + arearange;
                    datstore2.schreibendpunktxmin(areaxmin);
                    datstore2.schreibendpunktxmax(areaxmax);
                    datstore2.schreibendpunktymin(areaymin);
                    datstore2.schreibendpunktymax(areaymax);
                    return;
                }
             }
         }

         /// <summary>
         /// The same scan going right. Example: end at (500, 300), hit at i = 7 → box x 506..508, y
         /// 299..301.
         /// </summary>
         private void endsucheRechts()
         {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtendx();
            cy = datstore2.gebechtendy();
            int i;
            int l;
            int areaxmin;
            int areaxmax;
            int areaymin;
            int areaymax;
            int arearange;
            arearange = datstore2.gebendpunktrange();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx + i, cy);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibendpunktgefunden(true);
                    areaxmin = cx + i - arearange;
                    areaxmax = cx + i + arearange;
                    areaymin = cy - arearange;
                    areaymax = cy + arearange;
                    datstore2.schreibendpunktxmin(areaxmin);
                    datstore2.schreibendpunktxmax(areaxmax);
                    datstore2.schreibendpunktymin(areaymin);
                    datstore2.schreibendpunktymax(areaymax);
                    return;
                }
             }
         }


        /// <summary>
        /// Scans left from the start click for the first dark-band pixel. It stores that pixel as
        /// the next point, normally index 1 because teilinit reset the index to 0, and sets
        /// gefunden so the remaining directions are skipped. Tracing then begins from this pixel
        /// with heading 0.
        /// </summary>
        private void startsucheLinks()
        {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtstartx();
            cy = datstore2.gebechtstarty();
            int i;
            int l;
            int pin;
            pin = datstore2.gebpunktindex();
            // The reach is the same one the loader used for colour sampling, so the search stays
            // within the area the bands were taken from.
            l = datstore2.gebschrittweite();
            for (i = 1; i < l;i++)
            {
                ccol = datstore2.gebbild(cx - i,cy);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibgefunden(true);
                    pin = pin + 1;
                    datstore2.schreibpunktindex(pin);
                    datstore2.schreibpunktx(pin, cx - i);
                    datstore2.schreibpunkty(pin, cy);
                    datstore2.schreiblastRL(2);
                    datstore2.schreiblastHR(1);
                    return;
                }
             }
         }

         /// <summary>
         /// The same search going down; the hit becomes (cx, cy+i).
         /// </summary>
         private void startsucheRunter()
         {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtstartx();
            cy = datstore2.gebechtstarty();
            int i;
            int l;
            int pin;
            pin = datstore2.gebpunktindex();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx,cy + i);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibgefunden(true);
                     pin = pin + 1;
                    datstore2.schreibpunktindex(pin);
                    datstore2.schreibpunktx(pin, cx);
                    datstore2.schreibpunkty(pin, cy + i);
                    datstore2.schreiblastRL(1);
                    datstore2.schreiblastHR(2);
                    return;
                }
             }
         }
        
          /// <summary>
          /// The same search going up; the hit becomes (cx, cy−i).
          /// </summary>
          private void startsucheHoch()
         {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtstartx();
            cy = datstore2.gebechtstarty();
            int i;
            int l;
            int pin;
            pin = datstore2.gebpunktindex();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx, cy - i);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibgefunden(true);
                     pin = pin + 1;
                    datstore2.schreibpunktindex(pin);
                    datstore2.schreibpunktx(pin, cx);
                    datstore2.schreibpunkty(pin, cy - i);
                    datstore2.schreiblastRL(1);
                    datstore2.schreiblastHR(1);
                    return;
                }
             }
         }
        
        /// <summary>
        /// The same search going right; the hit becomes (cx+i, cy).
        /// </summary>
        private void startsucheRechts()
         {
            int sr;
            int br;
            int cx;
            int cy;
            int ccol;
            sr = datstore2.gebdunkelRmin();
            br = datstore2.gebdunkelRmax();
            cx = datstore2.gebechtstartx();
            cy = datstore2.gebechtstarty();
            int i;
            int l;
            int pin;
            pin = datstore2.gebpunktindex();
            l = datstore2.gebschrittweite();
            for (i = 1; i < l; i++)
            {
                ccol = datstore2.gebbild(cx + i, cy);
                if ((ccol >= sr) && (ccol <= br))
                {
                    datstore2.schreibgefunden(true);
                     pin = pin + 1;
                    datstore2.schreibpunktindex(pin);
                    datstore2.schreibpunktx(pin, cx + i);
                    datstore2.schreibpunkty(pin, cy);
                    datstore2.schreiblastRL(1);
                    datstore2.schreiblastHR(1);
                    return;
                }
             }
         }
        

        /// <summary>
        /// Exports the traced points as text. The first line is the picture's width and height;
        /// then comes one "index,x,y" line per point for 1..punktindex, for example "12,340,215".
        /// The coordinates are in full picture pixels.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
             saveFileDialog1.Filter = "txt files (*.txt | *.txt";
             // FileName is cleared before the dialog, so a cancelled dialog leaves it empty and
             // nothing is written.
             saveFileDialog1.FileName= "";
             saveFileDialog1.ShowDialog();
             string savespline = "";
             savespline = saveFileDialog1.FileName;
             if (savespline == "")
             {
             }
             else
             {
                 int maxpnts;
                 maxpnts = datstore2.gebpunktindex();
                 int pktx = 0;
                 int pkty = 0;
                 string mpktx = "";
                 string mpkty = "";
                 string mpktindex = "";
                 string exportline = "";
                 // StreamWriter(path) creates the file or overwrites an existing one of that name.
                 System.IO.StreamWriter sw = new System.IO.StreamWriter(savespline);
				// Header line with width and height; button7 reads it and discards it.
				exportline = datstore2.gebaktuellbldx().ToString() + ","+ datstore2.gebaktuellbldy().ToString();
				sw.WriteLine(exportline);
                 // Runs to punktindex inclusive. After a trace or an import that is the index of
                 // the last stored point.
                 for (int j = 1; j <= maxpnts; j++)
                 {
                     pktx = datstore2.gebpunktx(j);
                     pkty = datstore2.gebpunkty(j);
                     mpktx = Convert.ToString(pktx);
                     mpkty = Convert.ToString(pkty);
                     mpktindex = Convert.ToString(j);
                     exportline = mpktindex + "," + mpktx + "," + mpkty;
                     sw.WriteLine(exportline);
                 }
                 sw.Close();
                 MessageBox.Show("Spline Punkte Export gemacht. Datei: " + savespline);
             }
        }

        /// <summary>
        /// Takes the dialog's colour as the spline colour and shows it in the swatch; button5 draws
        /// the points in this colour.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            colorDialog1.ShowDialog();
            Color newsplinecol = colorDialog1.Color;
            datstore2.schreibsplinefarbe(newsplinecol);
            pictureBox2.BackColor = newsplinecol;
        }

        /// <summary>
        /// Draws every traced point as one pixel in the spline colour onto a fresh copy of the
        /// current background picture. It shows the copy in the preview, then offers to save it as
        /// TIFF. The points are full-resolution coordinates, so they land on the picture's own
        /// pixels, and the stretched preview shows them shrunk.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Color splinecolor;
            splinecolor = datstore2.gebsplinefarbe();
            int maxpunkt;
            maxpunkt = datstore2.gebpunktindex();
            int aktbildt = datstore.gebaktuellanzeige();
            Bitmap Bildhinter = new Bitmap(datstore.gebhintergrundbilder(aktbildt));
            int pktxx = 0;
            int pktyy = 0;
            for (int j = 1; j <= maxpunkt; j++)
            {
                pktxx = datstore2.gebpunktx(j);
                pktyy = datstore2.gebpunkty(j);
                Bildhinter.SetPixel(pktxx, pktyy, splinecolor);
            }
            // The image shown before is disposed before it is replaced. The new bitmap is both
            // what the preview shows and what gets saved below.
            if (pictureBox1.Image != null) { pictureBox1.Image.Dispose(); }
            pictureBox1.Image = Bildhinter;
            Application.DoEvents();
            pictureBox1.Refresh();
            string savetiff;
            savetiff = "";
            saveFileDialog2.Filter = "Image files (*.tif) | *.tif";
            saveFileDialog2.ShowDialog();
            savetiff = saveFileDialog2.FileName;
            if (savetiff == "")
            {
            }
            else
            {
                // The copy is saved with the points already drawn in; the stored background
                // picture itself is not changed.
                Bildhinter.Save(savetiff, System.Drawing.Imaging.ImageFormat.Tiff);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            int logfileind;
            logfileind  = datstore2.gebprotokolldateiindex();
            if (logfileind == 0)
            {
                return;
            }
            else
            {
                 saveFileDialog1.Filter = "txt files (*.txt | *.txt";
                 // Cleared before the dialog so that a cancel leaves an empty name and returns
                 // before anything is written.
                 saveFileDialog1.FileName= "";
                 saveFileDialog1.ShowDialog();
                string saveprotokoll = "";
                saveprotokoll = saveFileDialog1.FileName;
                if (saveprotokoll == "")
                {
                    return;
                }

                string logzeile = "";
		        System.IO.StreamWriter sw = new System.IO.StreamWriter(saveprotokoll);
                for (int j = 1; j <= logfileind; j++)
                {
                    logzeile = datstore2.gebprotokolldatei(j);
                    sw.WriteLine(logzeile);
                }
                sw.Close();
                MessageBox.Show("Log Datei geschrieben " + saveprotokoll);
            }
        }

        /// <summary>
        /// Reads a file in the export format back into the point list and sets the point count to
        /// the number of lines read.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "txt files (*.txt | *.txt";
            string openspline = "";
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();
            openspline = openFileDialog1.FileName;
            if (openspline == "")
            {
                MessageBox.Show("Fehler: Bitte nochmals probieren!");
            }
            else
            {
                // The first line, the width and height header, is read and discarded before the
                // loop.
                System.IO.StreamReader sr = new System.IO.StreamReader(openspline);
                string importline = "";
                int pktindex = 0;
                string mpkty = "";
                string mpktx = "";
                int pktx = 0;
                int pkty = 0;
                int komma1 = 0;
                int komma2 = 0;
                // initialen Wert holen <- nicht benötigt
                importline = sr.ReadLine();
                // Splinepunkte holen
                try
                {
		        while (sr.EndOfStream == false)
		        {
			        // Points are renumbered from 1 in file order; the file's own index column is
			        // not used.
			        pktindex = pktindex + 1;
			        // A line with fewer than two commas, or with non-numeric fields, makes
			        // Substring or Convert.ToInt32 throw; the import then ends with an error.
			        importline = sr.ReadLine();
			        // The fields are located by comma position. Example: "12,340,215" → first
			        // comma at 2, second at 6 → x = Substring(3, 3) = "340", y = Substring(7) =
			        // "215".
			        komma1 = importline.IndexOf(",");
			        komma2 = importline.IndexOf(",",komma1+1);
			        mpktx = importline.Substring(komma1+1,komma2-komma1-1);
			        mpkty = importline.Substring(komma2+1);
			        pktx = Convert.ToInt32(mpktx);
			        pkty = Convert.ToInt32(mpkty);
                    datstore2.schreibpunktx(pktindex, pktx);
                    datstore2.schreibpunkty(pktindex, pkty);
		        }
                }
                catch
                {
                    MessageBox.Show("Fehler: Bitte nochmals probieren!");
                    return;
                }
                finally
                {
                    // finally closes the reader after a full read, after a caught error, and on
                    // the return in the catch block.
                    sr.Close();
                }

		        // The count is set only after a complete read. A failed import returns before this
		        // line and keeps the old count, although the points read before the error have
		        // already overwritten the first entries.
		        datstore2.schreibpunktindex(pktindex);
                MessageBox.Show("Import gemacht!");

            }
        }

        /// <summary>
        /// Toggles the stored end-click flag on each change of the box and sets Checked to the new
        /// flag value. That value is the one the box already has after the user's click, so the
        /// assignment raises no second event.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bool endeklick;
            endeklick = false;
            endeklick = datstore2.gebendeklick();
            if (endeklick == false)
            {
                datstore2.schreibendeklick(true);
                checkBox1.Checked = true;
            }
            
            // Tested against the local copy of the old value, so only one of the two branches runs
            // per event.
            if (endeklick == true)
            {
                datstore2.schreibendeklick(false);
                checkBox1.Checked = false;
            }
        }

        /// <summary>
        /// Checks the current background picture, scales it into the preview and waits for the
        /// start click. It converts the click to full-resolution coordinates, picks the search
        /// reach, and derives the bright and dark bands from pixels around the click. allesok is
        /// cleared first and set only at the very end, so every early exit leaves the Start
        /// handler's second stage off.
        /// </summary>
        private void ladebildonlystart()
        {
            datstore2.schreiballesok(false);
            // With no stored picture it shows an error and stops.
            int anzbilder = datstore.gebhintergrundbilderindex();
            if (anzbilder == 0)
            {
                MessageBox.Show("Fehler! Kann kein Bild finden.");
                label1.Text = "Fehler!";
            }
            else
            {
                int aktbild = datstore.gebaktuellanzeige();
                int abx = datstore.gebhintergrundbilderweite(aktbild);
                int aby = datstore.gebhintergrundbilderhohe(aktbild);
                datstore2.schreibaktuellbldx(abx);
                datstore2.schreibaktuellbldy(aby);
                // Accepted sizes: width 500..8000 and height 280..8000, bounds inclusive.
                if ((abx < 500) || (abx > 8000) || (aby < 280) || (aby > 8000))
                {
                    MessageBox.Show("Fehler! Bild hat nicht die benötigten Dimensionen.");
                    label1.Text = "Fehler!";
                }
                else
                {
                    // dols is the larger side of the picture, which alone sets the preview
                    // divisor.
                    int dols = 0;
                    if (abx < aby)
                    {
                        dols = aby;
                    }
                    else
                    {
                        dols = abx;
                    }
                    // The checks run from large to small, so the last true one wins. The divisor
                    // is the smallest of 1..10 for which dols ≤ 800 × divisor, which keeps the
                    // larger preview side at most 800 pixels, the size pictureBox1 is laid out
                    // with. Example: 3000×2000 → dols 3000 → 3000 ≤ 3200 but not ≤ 2400 → divisor
                    // 4.
                    int bbs = 1;
                    if (dols <= 8000) { bbs = 10; }
                    if (dols <= 7200) { bbs = 9; }
                    if (dols <= 6400) { bbs = 8; }
                    if (dols <= 5600) { bbs = 7; }
                    if (dols <= 4800) { bbs = 6; }
                    if (dols <= 4000) { bbs = 5; }
                    if (dols <= 3200) { bbs = 4; }
                    if (dols <= 2400) { bbs = 3; }
                    if (dols <= 1600) { bbs = 2; }
                    if (dols <= 800) { bbs = 1; }
                     datstore2.schreibbildteiler(bbs);
                    int nabx = 0;
                    int naby = 0;
                    decimal decbbs;
                    decimal decabx;
                    decimal decaby;
                    decimal decnabx;
                    decimal decnaby;
                    decbbs = Convert.ToDecimal(bbs);
                    decabx = Convert.ToDecimal(abx);
                    decaby = Convert.ToDecimal(aby);
                    // Convert.ToInt32 rounds the decimal quotient to the nearest integer, with
                    // halves going to the even number. Example: 2999 / 4 = 749.75 → 750.
                    decnabx = decabx / decbbs;
                    decnaby = decaby / decbbs;
                    nabx = Convert.ToInt32(decnabx);
                    naby = Convert.ToInt32(decnaby);
                    // The box takes the scaled size and StretchImage shrinks the picture into it,
                    // so one preview pixel covers about divisor × divisor picture pixels.
                    pictureBox1.Width = nabx;
                    pictureBox1.Height = naby;

                    // A new Bitmap copied from the stored picture. It is both displayed and
                    // sampled for colours below.
                    Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
                    if (pictureBox1.Image != null) { pictureBox1.Image.Dispose(); }
                    pictureBox1.Image = Bildhintergrund;
                    Application.DoEvents();
                    pictureBox1.Refresh();
                    label1.Text = "Klick den Spline Start Punkt.";
                    // The flag is cleared before the wait, so a click made before this point does
                    // not count as the start.
                    datstore2.schreibklickgemacht(false);
                    pictureBox1.Select();
                    // Polls the flag set by pictureBox1_MouseDown. DoEvents is what lets that
                    // handler run; without it this loop would never end. The other controls stay
                    // active during the wait. Closing the form ends the wait, and allesok stays
                    // false.
                    while ((datstore2.gebklickgemacht() == false) && (IsDisposed == false))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    if (IsDisposed)
                    {
                        return;
                    }
                    // The recorded preview click becomes the spline start.
                    datstore2.schreibsplinestartx(datstore2.gebpicboxklickx());
                    datstore2.schreibsplinestarty(datstore2.gebpicboxklicky());
                    label1.Text = "Ich muss einiges berechnen...";
                    int klickx = datstore2.gebsplinestartx();
                    int klicky = datstore2.gebsplinestarty();
                    int bbt = datstore2.gebbildteiler();
                    // Preview coordinates times the divisor give picture coordinates. Example:
                    // click at (100, 50) with divisor 4 → (400, 200). The result is accurate only
                    // to the divisor, here within 4 pixels.
                    int echtstx = klickx * bbt;
                    int echtsty = klicky * bbt;
                    datstore2.schreibechtstartx(echtstx);
                    datstore2.schreibechtstarty(echtsty);
                    // Search reach in picture pixels, set by the divisor: 1–2 → 40, 3–5 → 100, 6–8
                    // → 150, 9–10 → 200. It bounds both the colour sampling below and the start
                    // and end searches.
                    int siwe = 0;
                    if ((bbt == 1) || (bbt == 2)) { siwe = 40; }
                    if ((bbt > 2) && (bbt < 6)) { siwe = 100; }
                    if ((bbt > 5) && (bbt < 9)) { siwe = 150; }
                    if ((bbt == 9) || (bbt == 10)) { siwe = 200; }
                    datstore2.schreibschrittweite(siwe);
                    // Farben lesen
                    Color ccol;
                    int r = 0, g = 0, b = 0, ch = 0;
                    int mtex = 0;
                    int mty = 0;
                    int rys = 0;
                    // rymin starts at 16581375, which is 255³ and the largest possible R·G·B
                    // product; rys starts at 0. The first sample therefore sets both.
                    int rymin = 16581375;
                    // Four arms of siwe−1 pixels each go left, right, up and down from the start.
                    // Positions past an edge are clamped to column or row 1, or to Width−1 or
                    // Height−1, so near an edge the same edge pixel is sampled repeatedly.
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mtex = echtstx - bj;
		                if (mtex < 1)
		                mtex = 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                // The R·G·B product ranges from 0 to 16581375. Example: (200, 100, 50) →
		                // 1000000. Any zero channel gives 0, so pure red and pure black both give
		                // 0.
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mtex = echtstx + bj;
		                if (mtex > Bildhintergrund.Width - 1)
		                mtex = Bildhintergrund.Width - 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mty = echtsty - bj;
		                if (mty < 1)
		                mty = 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mty = echtsty + bj;
		                if (mty > Bildhintergrund.Height - 1)
		                mty = Bildhintergrund.Height - 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    // Equal maximum and minimum means the four arms found no contrast. No band is
                    // built and allesok stays false, so no trace runs.
                    if (rys == rymin)
                    {
                        MessageBox.Show("Kann den Umriss nicht finden. Bitte nochmal probieren!");
                        label1.Text = "";
                    }
                    else
                    {
                        decimal reide;
                        int ereide;
                        // Tolerance from numericUpDown1. With 0 neither branch below runs, and the
                        // bands stay at the single sampled values written next.
                        reide = numericUpDown1.Value;
                        ereide = Convert.ToInt32(reide);
                        // Starting bands: bright rys..rys and dark rymin..rymin; the branches
                        // below may widen them.
                        datstore2.schreibhellRmin(rys);
                        datstore2.schreibhellRmax(rys);
                        datstore2.schreibdunkelRmin(rymin);
                        datstore2.schreibdunkelRmax(rymin);
                        int vrysziwert = 0, rrysziwert = 0, temprysmax = 0, temprysmin = 0;
                        // Mode 1 widens each band by a tenth of its own value, computed with
                        // integer division. The bright band is stored, but the step methods read
                        // only the dark band.
                        if (ereide == 1)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                // rys / 10 is integer division. Example: rys 123456 → 12345 →
                                // bright band 111111..135801. The top is capped at 16581375.
                                vrysziwert = rys / 10;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            // The dark band is widened only when the darkest sample is below half
                            // the brightest. Example in mode 1: rys 200000, rymin 30000 → 30000 <
                            // 100000 → rymin / 10 = 3000 → dark band 27000..33000.
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 10;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                // The lower edge of the dark band is kept at least 1.
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            // A pure black sample (0) next to a bright one above 1000000 replaces
                            // the dark band with the fixed range 0..50000; mode 2 uses 0..100000.
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(50000);
                            }
                        }
                        // Mode 2 repeats mode 1 with a fifth instead of a tenth. Example: rys
                        // 200000, rymin 8000 → bright band 160000..240000; 8000 < 100000 → 1600 →
                        // dark band 6400..9600.
                        if (ereide == 2)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                vrysziwert = rys / 5;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 5;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(100000);
                            }
                        }
                        // Reached only after a successful calibration; button2_Click checks this
                        // flag before it reads the pixels and traces.
                        datstore2.schreiballesok(true);
                    }
                }
            }
        }


        /// <summary>
        /// Does the same as ladebildonlystart, plus a second wait for the end click. Both clicks
        /// are scaled to picture coordinates and stored as the real start and real end. The colour
        /// bands still come only from pixels around the start click.
        /// </summary>
        private void ladebildboth()
        {
            datstore2.schreiballesok(false);
            int anzbilder = datstore.gebhintergrundbilderindex();
            if (anzbilder == 0)
            {
                MessageBox.Show("Fehler! Kann kein Bild finden.");
                label1.Text = "Fehler!";
            }
            else
            {
                int aktbild = datstore.gebaktuellanzeige();
                int abx = datstore.gebhintergrundbilderweite(aktbild);
                int aby = datstore.gebhintergrundbilderhohe(aktbild);
                datstore2.schreibaktuellbldx(abx);
                datstore2.schreibaktuellbldy(aby);
                if ((abx < 500) || (abx > 8000) || (aby < 280) || (aby > 8000))
                {
                    MessageBox.Show("Fehler! Bild hat nicht die benötigten Dimensionen.");
                    label1.Text = "Fehler!";
                }
                else
                {
                    int dols = 0;
                    if (abx < aby)
                    {
                        dols = aby;
                    }
                    else
                    {
                        dols = abx;
                    }
                    // The same divisor table as the start-only loader: the smallest of 1..10 that
                    // keeps the larger side at most 800 preview pixels.
                    int bbs = 1;
                    if (dols <= 8000) { bbs = 10; }
                    if (dols <= 7200) { bbs = 9; }
                    if (dols <= 6400) { bbs = 8; }
                    if (dols <= 5600) { bbs = 7; }
                    if (dols <= 4800) { bbs = 6; }
                    if (dols <= 4000) { bbs = 5; }
                    if (dols <= 3200) { bbs = 4; }
                    if (dols <= 2400) { bbs = 3; }
                    if (dols <= 1600) { bbs = 2; }
                    if (dols <= 800) { bbs = 1; }
                     datstore2.schreibbildteiler(bbs);
                    int nabx = 0;
                    int naby = 0;
                    decimal decbbs;
                    decimal decabx;
                    decimal decaby;
                    decimal decnabx;
                    decimal decnaby;
                    decbbs = Convert.ToDecimal(bbs);
                    decabx = Convert.ToDecimal(abx);
                    decaby = Convert.ToDecimal(aby);
                    decnabx = decabx / decbbs;
                    decnaby = decaby / decbbs;
                    nabx = Convert.ToInt32(decnabx);
                    naby = Convert.ToInt32(decnaby);
                    pictureBox1.Width = nabx;
                    pictureBox1.Height = naby;

                    Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
                    if (pictureBox1.Image != null) { pictureBox1.Image.Dispose(); }
                    pictureBox1.Image = Bildhintergrund;
                    Application.DoEvents();
                    pictureBox1.Refresh();
                    label1.Text = "Klick den Spline Start Punkt.";
                    // Cleared so the wait below needs a new MouseDown for the start.
                    datstore2.schreibklickgemacht(false);
                    pictureBox1.Select();
                    while ((datstore2.gebklickgemacht() == false) && (IsDisposed == false))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    if (IsDisposed)
                    {
                        return;
                    }
                    datstore2.schreibsplinestartx(datstore2.gebpicboxklickx());
                    datstore2.schreibsplinestarty(datstore2.gebpicboxklicky());
                    label1.Text = "Klick den Spline End Punkt.";
                    // Cleared again so the start click does not also count as the end; the loop
                    // below waits for a further MouseDown.
                    datstore2.schreibklickgemacht(false);
                    pictureBox1.Select();
                    while ((datstore2.gebklickgemacht() == false) && (IsDisposed == false))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    if (IsDisposed)
                    {
                        return;
                    }
                    datstore2.schreibsplineendx(datstore2.gebpicboxklickx());
                    datstore2.schreibsplineendy(datstore2.gebpicboxklicky());
                    label1.Text = "Ich muss einiges berechnen...";
                    int klickx = datstore2.gebsplinestartx();
                    int klicky = datstore2.gebsplinestarty();
                    int klickex = datstore2.gebsplineendx();
                    int klickey = datstore2.gebsplineendy();
                    int bbt = datstore2.gebbildteiler();
                    // Both points scale by the same divisor. Example: start (100, 50) and end
                    // (130, 52) with divisor 4 → (400, 200) and (520, 208).
                    int echtstx = klickx * bbt;
                    int echtsty = klicky * bbt;
                    int echtex = klickex * bbt;
                    int echtey = klickey * bbt;
                    datstore2.schreibechtstartx(echtstx);
                    datstore2.schreibechtstarty(echtsty);
                    datstore2.schreibechtendx(echtex);
                    datstore2.schreibechtendy(echtey);
                    // The same reach table as the start-only path. Here it also limits the end
                    // searches that run after the pixel read.
                    int siwe = 0;
                    if ((bbt == 1) || (bbt == 2)) { siwe = 40; }
                    if ((bbt > 2) && (bbt < 6)) { siwe = 100; }
                    if ((bbt > 5) && (bbt < 9)) { siwe = 150; }
                    if ((bbt == 9) || (bbt == 10)) { siwe = 200; }
                    datstore2.schreibschrittweite(siwe);
                    // Farben lesen
                    Color ccol;
                    int r = 0, g = 0, b = 0, ch = 0;
                    int mtex = 0;
                    int mty = 0;
                    int rys = 0;
                    int rymin = 16581375;
                    // The sampling arms run around the start point only; the end point plays no
                    // part in the bands.
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mtex = echtstx - bj;
		                if (mtex < 1)
		                mtex = 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mtex = echtstx + bj;
		                if (mtex > Bildhintergrund.Width - 1)
		                mtex = Bildhintergrund.Width - 1;
		                ccol = Bildhintergrund.GetPixel(mtex,echtsty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mty = echtsty - bj;
		                if (mty < 1)
		                mty = 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    for (int bj = 1; bj < siwe; bj++)
                    {
                        mty = echtsty + bj;
		                if (mty > Bildhintergrund.Height - 1)
		                mty = Bildhintergrund.Height - 1;
		                ccol = Bildhintergrund.GetPixel(echtstx,mty);
		                r = ccol.R;
		                g = ccol.G;
		                b = ccol.B;
		                ch = r * g * b;
		                if (ch > rys ) {rys = ch;}
		                if (ch < rymin ) {rymin = ch;}
		                 }
                    // No contrast near the start: no band is set and allesok stays false, so
                    // neither the pixel read nor the end search runs.
                    if (rys == rymin)
                    {
                        MessageBox.Show("Kann den Umriss nicht finden. Bitte nochmal probieren!");
                        label1.Text = "";
                    }
                    else
                    {
                        decimal reide;
                        int ereide;
                        reide = numericUpDown1.Value;
                        ereide = Convert.ToInt32(reide);
                        datstore2.schreibhellRmin(rys);
                        datstore2.schreibhellRmax(rys);
                        datstore2.schreibdunkelRmin(rymin);
                        datstore2.schreibdunkelRmax(rymin);
                        int vrysziwert = 0, rrysziwert = 0, temprysmax = 0, temprysmin = 0;
                        if (ereide == 1)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                vrysziwert = rys / 10;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 10;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(50000);
                            }
                        }
                        if (ereide == 2)
                        {
                            rrysziwert = temprysmin * 2;
                            if (rys > rrysziwert)
                            {
                                vrysziwert = rys / 5;
                                temprysmax = rys + vrysziwert;
                                temprysmin = rys - vrysziwert;
                                if (temprysmax > 16581375) { temprysmax = 16581375; }
                                datstore2.schreibhellRmin(temprysmin);
                                datstore2.schreibhellRmax(temprysmax);
                            }
                            vrysziwert = rys / 2;
                            if (rymin < vrysziwert)
                            {
                                vrysziwert = rymin / 5;
                                temprysmax = rymin + vrysziwert;
                                temprysmin = rymin - vrysziwert;
                                if (temprysmin < 1) { temprysmin = 1; }
                                datstore2.schreibdunkelRmin(temprysmin);
                                datstore2.schreibdunkelRmax(temprysmax);
                            }
                            if ((rymin == 0) && (rys > 1000000))
                            {
                                datstore2.schreibdunkelRmin(0);
                                datstore2.schreibdunkelRmax(100000);
                            }
                        }
                        // Only this line enables the second stage for the start-and-end mode.
                        datstore2.schreiballesok(true);
                    }
                }
            }
        }


        /// <summary>
        /// Copies every pixel's R·G·B product into datstore2's grid. It then finds the first dark
        /// pixel near the start click and traces until the path returns to that pixel, the point
        /// limit is reached, or no step can be found.
        /// </summary>
        private void neunfachcursorfindshapeonlystart()
        {
            int aktbild = datstore.gebaktuellanzeige();
            Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
            int bildw = Bildhintergrund.Width;
	        int bildh = Bildhintergrund.Height;
            label2.Text = "Lese die Bilddaten ein.";
            label3.Text = "Das kann dauern...";
            Application.DoEvents();
            Color ccol;
            int r = 0, g = 0, b = 0, ch = 0;
            // Rows and columns run from 1 to size−1, so row 0 and column 0 are never stored. The
            // colour sampling in the loaders also clamps its lower positions to 1.
            for (int bnj = 1; bnj < bildh; bnj++)
            {
                for (int bnk = 1; bnk < bildw; bnk++)
                {
                    // DoEvents on every pixel keeps the form repainting and its buttons working
                    // during the read.
                    Application.DoEvents();
                    ccol = Bildhintergrund.GetPixel(bnk, bnj);
                    r = ccol.R;
                    g = ccol.G;
                    b = ccol.B;
                    ch = r * g * b;
                    datstore2.schreibbild(bnk, bnj, ch);
                }
            }
            // Only this copy is disposed; the preview keeps its own bitmap from the loader.
            Bildhintergrund.Dispose();
            MessageBox.Show("Fertig mit dem Einlesen der Bilddaten!");
            label2.Text = "";
            label3.Text = "";

            // hier ist der Start of Calc
            // 1 rechts 2 hoch 3 runter 4 links
            if (datstore2.gebgefunden() == false)
            {
                // Directions are tried right, up, down, left, and gefunden lets the first hit win.
                // A dark pixel to the right is therefore taken even when one to the left is
                // nearer.
                startsucheRechts();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheHoch();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheRunter();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheLinks();
            }
            if (datstore2.gebgefunden() == false)
            {
                MessageBox.Show("Ich kann den Start Punkt nicht finden. Bitte nochmals probieren!");
                label1.Text = "Fehler!";
            }
            // Hier bekomme ich jetzt den ersten Punkt
            if (datstore2.gebgefunden() == true)
            {
                // Tracing begins only with a start point; point 1 is the pixel found, and the
                // heading starts at 0.
                tracesplinepathstartonly();
            }
        }

        /// <summary>
        /// The same pixel read and start search as the start-only version. After them, the end
        /// searches build the end box around the first dark pixel near the end click. Tracing runs
        /// only when both searches found a pixel.
        /// </summary>
        private void neunfachcursorfindeshapeboth()
        {
            int aktbild = datstore.gebaktuellanzeige();
            Bitmap Bildhintergrund = new Bitmap(datstore.gebhintergrundbilder(aktbild));
            int bildw = Bildhintergrund.Width;
            int bildh = Bildhintergrund.Height;
            label2.Text = "Lese die Bilddaten ein.";
            label3.Text = "Das kann dauern...";
            Application.DoEvents();
            Color ccol;
            int r = 0, g = 0, b = 0, ch = 0;
            for (int bnj = 1; bnj < bildh; bnj++)
            {
                for (int bnk = 1; bnk < bildw; bnk++)
                {
                    Application.DoEvents();
                    ccol = Bildhintergrund.GetPixel(bnk, bnj);
                    r = ccol.R;
                    g = ccol.G;
                    b = ccol.B;
                    ch = r * g * b;
                    datstore2.schreibbild(bnk, bnj, ch);
                }
            }
            Bildhintergrund.Dispose();
            MessageBox.Show("Fertig mit dem Einlesen der Bilddaten!");
            label2.Text = "";
            label3.Text = "";

            // hier ist der Start of Calc
            // 1 rechts 2 hoch 3 runter 4 links
            if (datstore2.gebgefunden() == false)
            {
                startsucheRechts();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheHoch();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheRunter();
            }
            if (datstore2.gebgefunden() == false)
            {
                startsucheLinks();
            }
            if (datstore2.gebgefunden() == false)
            {
                MessageBox.Show("Ich kann den Start Punkt nicht finden. Bitte nochmals probieren!");
            }
            // Ende des Starts
            if (datstore2.gebendpunktgefunden() == false)
            {
                // The same direction order as the start search; each end search writes the box
                // only on a hit, and the first hit wins.
                endsucheRechts();
            }
            if (datstore2.gebendpunktgefunden() == false)
            {
                endsucheHoch();
            }
            if (datstore2.gebendpunktgefunden() == false)
            {
                endsucheRunter();
            }
            if (datstore2.gebendpunktgefunden() == false)
            {
                endsucheLinks();
            }
            if (datstore2.gebendpunktgefunden() == false)
            {
                MessageBox.Show("Ich kann den Endpunkt nicht finden. Bitte nochmal probieren!");
                label1.Text = "Fehler!.";
            }
            // Hier bekomme ich jetzt den ersten Punkt
            if ((datstore2.gebgefunden() == true) && (datstore2.gebendpunktgefunden() == true))
            {
                // With both points present, tracepathboth first rejects a start that already lies
                // inside the end box.
                tracesplinepathboth();
            }

        }


        /// <summary>
        /// Walks the outline one point per iteration of bj, up to 15000 iterations. It stops when
        /// the current point is point 1 again, when the point limit is reached, or when no step is
        /// found. Each iteration sets punktindex to bj and runs step passes until a step method
        /// writes point bj+1.
        /// </summary>
        private void tracesplinepathstartonly()
        {
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            int runact = 0;
            // Every run starts with heading 0 (up), whatever direction the start search used.
            datstore2.schreibcurstate(0);
            bool notfoundn = false;
            decimal laenge;
            int ilaenge;
            laenge = numericUpDown2.Value;
            ilaenge = Convert.ToInt32(laenge);
            for (int bj = 1; bj < 15001; bj++)
            {
                datstore2.schreibpunktindex(bj);
                // The return check starts at bj 6. At bj 1 the current point is point 1 itself,
                // which would end the run at once.
                if (bj > 5)
                {
                    checkamendestartonly();
                }
                if (datstore2.gebamende() == true)
                {
                    MessageBox.Show("Habe das Ende erreicht. Fertig mit der Suche nach den Punkten.");
                    label1.Text = "Fertig.";
                    break;
                }
                // Each iteration starts with no step found. The inner loop ends when a step method
                // sets nextfound, or when the pass counter forces it.
                datstore2.schreibnextfound(false);
                int hkl = 0;
                notfoundn = false;
                while (datstore2.gebnextfound() == false)
                {
                    // Pass counter. On the sixth pass nextfound is forced true and notfoundn is
                    // set before that pass's step runs, so each point gets at most six step
                    // passes. Turns use passes, for example two right turns at an end with nothing
                    // ahead.
                    hkl = hkl + 1;
                    if (hkl > 5)
                    {
                        datstore2.schreibnextfound(true);
                        notfoundn = true;
                    }
                    // runact is read once per pass, so a step that changes the heading does not
                    // start a second step in the same pass. The exception is −1, which is
                    // rewritten to 3 before the checks that follow, so that pass goes on with the
                    // heading-3 step.
                    runact = datstore2.gebcurstate();
                    if (runact == 0)
                    {
                        nullgrad();
                    }
                    if (runact == -1)
                    {
                        runact = 3;
                        datstore2.schreibcurstate(3);
                    }

                    if (runact == 1)
                    {
                        neunzigrechts();
                    }

                    if (runact == 2)
                    {
                        hundertachtzigrechts();
                    }

                    if (runact == 3)
                    {
                        zweihundertsiebzigrechts();
                    }

                }
                // The failure message counts bj−1 points, the ones written before this iteration.
                if (notfoundn == true)
                {
                    datstore2.schreibnextfound(false);
                    MessageBox.Show("Ich habe derzeit " + (bj - 1).ToString() + " Punkte gefunden. Aber ich kann den nächsten Punkt nicht finden!");
                    label1.Text = "Fehler!";
                    break;
                }

                // Point limit from numericUpDown2. The run stops after the step made at bj equal
                // to the limit; 0 never matches because bj starts at 1.
                if (bj == ilaenge)
                {
                    MessageBox.Show("Ich habe " + bj.ToString() + " Punkte gefunden!");
                    datstore2.schreibamende(true);
                    label1.Text = "Fertig.";
                    break;
                }
            } // ende for bj schleife

            // The run neither closed nor hit the limit. An index above 14998 then means the loop
            // ran through almost all of its 15000 iterations, and that is reported.
            bool obamende = false;
            obamende = datstore2.gebamende();
            if (obamende == true)
            {
            }
            else
            {
                int punktindx = datstore2.gebpunktindex();
                if (punktindx > 14998)
                {
                    MessageBox.Show("Ich habe die maximale Anzahl Punkte erreicht. Wahrscheinlich ist was schief gelaufen. Bitte überprüfen!");
                }
            }
        }

        /// <summary>
        /// The same loop as tracesplinepathstartonly, but the run ends when the current point
        /// enters the end box. The end check runs from bj 1, because checkiftooclose has already
        /// made sure that point 1 lies outside the box.
        /// </summary>
        private void tracesplinepathboth()
        {
            label2.Text = "";
            label3.Text = "";
            label4.Text = "";
            int runact = 0;
            bool notfoundn = false;
            decimal laenge;
            int ilaenge;
            laenge = numericUpDown2.Value;
            ilaenge = Convert.ToInt32(laenge);
            // check if too close
            bool toocloseresult = checkiftooclose();
            if (toocloseresult == false)
            {
                datstore2.schreibcurstate(0);
                for (int bj = 1; bj < 15001; bj++)
                {
                    datstore2.schreibpunktindex(bj);
                    // Inclusive box test on the point at index bj; it sets amende and shows its
                    // own message before the one below.
                    checkobamende();
                    if (datstore2.gebamende() == true)
                    {
                        MessageBox.Show("Habe das Ende erreicht. Fertig mit der Suche nach den Punkten.");
                        label1.Text = "Fertig.";
                        break;
                    }
               
                    datstore2.schreibnextfound(false);
                    int hkl = 0;
                    notfoundn = false;
                    while (datstore2.gebnextfound() == false)
                    {
                        hkl = hkl + 1;
                        if (hkl > 5)
                        {
                            datstore2.schreibnextfound(true);
                            notfoundn = true;
                        }
                        // As in the start-only loop, the heading is read once per pass, and only
                        // −1 is rewritten to 3 before the step checks.
                        runact = datstore2.gebcurstate();
                        if (runact == 0)
                        {
                            nullgrad();
                        }
                        if (runact == -1)
                        {
                            runact = 3;
                            datstore2.schreibcurstate(3);
                        }

                        if (runact == 1)
                        {
                            neunzigrechts();
                        }

                        if (runact == 2)
                        {
                            hundertachtzigrechts();
                        }

                        if (runact == 3)
                        {
                            zweihundertsiebzigrechts();
                        }

                    }
                    if (notfoundn == true)
                    {
                        datstore2.schreibnextfound(false);
                        MessageBox.Show("Ich habe derzeit " + (bj - 1).ToString() + " Punkte gefunden. Aber ich kann den nächsten Punkt nicht finden!");
                        label1.Text = "Fehler!";
                        break;
                    }

                    if (bj == ilaenge)
                    {
                        MessageBox.Show("Ich habe " + bj.ToString() + " Punkte gefunden!");
                        datstore2.schreibamende(true);
                        label1.Text = "Fertig.";
                        break;
                    }
                } // ende for bj schleife

                bool obamende = false;
                obamende = datstore2.gebamende();
                if (obamende == true)
                {
                    return;
                }

                // Without a normal end, an index above 14998 means the loop used nearly all of its
                // 15000 iterations.
                int punktindx = datstore2.gebpunktindex();
                if (punktindx > 14998)
                {
                    MessageBox.Show("Ich habe die maximale Anzahl Punkte erreicht. Wahrscheinlich ist was schief gelaufen. Bitte überprüfen!");
                }
            }

        }

        /// <summary>
        /// Sets amende when the current point has exactly the coordinates of point 1. A path that
        /// passes next to the start without landing on that pixel does not end here.
        /// </summary>
        private void checkamendestartonly()
        {
            bool ende = false;
            int tstx;
            int tsty;
            int tnpx;
            int tnpy;
            int indxfp;
            indxfp = 1;
            tstx = datstore2.gebpunktx(indxfp);
            tsty = datstore2.gebpunkty(indxfp);
            int actpkt;
            actpkt = datstore2.gebpunktindex();
            tnpx = datstore2.gebpunktx(actpkt);
            tnpy = datstore2.gebpunkty(actpkt);
            if ((tstx == tnpx) && (tsty == tnpy))
            {
                ende = true;
                datstore2.schreibamende(ende);
                MessageBox.Show("Ende = Startpunkt gefunden.");
            }
        }

        /// <summary>
        /// Stores the spin box value as an int. The range 1..20 set in initall keeps the stored
        /// value within those bounds.
        /// </summary>
        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            decimal speed;
            speed = 0;
            speed = numericUpDown3.Value;
            int ispeed = 0;
            ispeed = Convert.ToInt32(speed);
            datstore2.schreibmausspeed(ispeed);
        }

    }
}
