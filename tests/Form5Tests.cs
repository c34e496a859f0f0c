/*
 * These tests drive the shape-tracing form Form5 through its own buttons, number boxes and picture
 * clicks, and read the results back through the static getters of datstore2. Each test queues user
 * steps (clicks, file names, dialog answers) in the Bediener before pressing a button. Those steps
 * only run while that button's handler waits inside a message loop, so queuing them afterwards
 * would be too late. Message box texts are collected on the way and checked through nutzer.Alle().
 * SetUp opens the panel on a reset store and then Form5, and TearDown stops the timer before
 * disposing every open form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using static BELVINOR._00.Tests.Helfer;

namespace BELVINOR._00.Tests
{
    /// <summary>"Follow the shape", driven through its own controls as a user drives them.</summary>
    [TestFixture]
    public class Form5Tests
    {
        // A 600 × 300 picture with a black rectangle at x 200..399, y 100..199.
        static readonly Rectangle Rechteck = new Rectangle(200, 100, 200, 100);
        Form1 panel;
        Form5 suche;
        /// <summary>
        /// A fresh Bediener per test, so queued steps and noted messages never carry over from an
        /// earlier test.
        /// </summary>
        Bediener nutzer;

        [SetUp]
        public void Oeffnen()
        {
            panel = Panel();
            suche = new Form5();
            suche.Show();
            // Lets the newly shown form handle its pending messages before the test reaches into
            // its controls.
            Application.DoEvents();
            nutzer = new Bediener();
        }

        [TearDown]
        public void Schliessen()
        {
            // The timer is stopped first, so no tick runs a step against forms that
            // AllesSchliessen is disposing.
            nutzer.Dispose();
            AllesSchliessen();
        }

        void Form()
        {
            Ablegen(panel, Bild("form.png", 600, 300, Rechteck));
        }

        /// <summary>Clicks on the picture at picture-box pixel (x, y) once label1 asks for it.</summary>
        void Klick(string wann, int x, int y)
        {
            // The step returns false, and so stays queued, until label1 asks for this click.
            nutzer.Schritte.Enqueue(() =>
            {
                if (!Feld<Label>(suche, "label1").Text.Contains(wann)) return false;
                Point bildschirm = new Point(suche.Location.X + 19 + x, suche.Location.Y + 42 + y);
                // The event arguments carry position 0, 0, so the clicked spot reaches the form
                // only through the cursor position set by Maus.
                Maus(Feld<PictureBox>(suche, "pictureBox1"), "OnMouseDown", MouseButtons.Left, bildschirm);
                return true;
            });
        }

        /// <summary>Closes the form with "done" once label1 asks for the click; the start must then return.</summary>
        void SchliessenBeim(string wann)
        {
            // Counts calls of the fallback step, which starts only after the close step has run;
            // at the 20 ms timer interval, 100 calls are about two seconds.
            int ticks = 0;
            nutzer.Schritte.Enqueue(() =>
            {
                if (!Feld<Label>(suche, "label1").Text.Contains(wann)) return false;
                Knopf("button1");
                return true;
            });
            // Should the wait go on, a click after two seconds frees it, so the test fails and does not hang.
            nutzer.Schritte.Enqueue(() =>
            {
                if (++ticks < 100) return false;
                Store("datstore2", "schreibklickgemacht", true);
                return true;
            });
            Knopf("button2");
            Assert.IsTrue(suche.IsDisposed);
            // Passes only if the button2 call returned before the fallback step fired.
            Assert.Less(ticks, 100, "wartet nach dem Schliessen weiter");
        }

        void Knopf(string name)
        {
            Feld<Button>(suche, name).PerformClick();
        }

        void Zahl(string name, int wert)
        {
            Feld<NumericUpDown>(suche, name).Value = wert;
        }

        static int Wert(string methode, params object[] args)
        {
            return (int)Store("datstore2", methode, args);
        }

        static Point Punkt(int i)
        {
            return new Point(Wert("gebpunktx", i), Wert("gebpunkty", i));
        }

        /// <summary>Traces five points from a click left of the shape, then saves with the button.</summary>
        string[] FuenfPunkteSpeichern(string knopf, string datei)
        {
            // The file name step is queued before the save button, because the dialog it answers
            // opens inside that button's handler.
            Form();
            Zahl("numericUpDown2", 5);
            Klick("Start", 180, 150);
            Knopf("button2");
            nutzer.Dateiname(Feld<SaveFileDialog>(suche, "saveFileDialog1"), datei);
            Knopf(knopf);
            return File.ReadAllLines(datei);
        }

        [Test]
        public void Start_mit_einem_Klick_umrundet_die_Form()
        {
            // The click at (180, 150) lies in the white, 20 pixels left of the rectangle on its
            // middle row.
            Form();
            Klick("Start", 180, 150);
            Knopf("button2");
            StringAssert.Contains("Ende = Startpunkt gefunden", nutzer.Alle());
            int n = Wert("gebpunktindex");
            Assert.AreEqual(new Point(200, 150), Punkt(1));
            Assert.AreEqual(Punkt(1), Punkt(n));
            HashSet<Point> rand = new HashSet<Point>();
            for (int i = 1; i < n; i++)
            {
                Point p = Punkt(i), q = Punkt(i + 1);
                // Each point lies on the rectangle's border and is a distinct 8-neighbour of the
                // next point.
                Assert.IsTrue(Rechteck.Contains(p) && (p.X == 200 || p.X == 399 || p.Y == 100 || p.Y == 199), "Punkt " + i);
                Assert.IsTrue(Math.Abs(p.X - q.X) <= 1 && Math.Abs(p.Y - q.Y) <= 1 && p != q, "Punkt " + i);
                rand.Add(p);
            }
            // Every edge pixel once, then point 1 again.
            Assert.AreEqual(2 * (200 + 100) - 4, rand.Count);
            // With 596 border pixels, n is 597, because the last point repeats point 1.
            Assert.AreEqual(rand.Count + 1, n);

            // Closes with "done" while the form waits for a new start click.
            SchliessenBeim("Start");
        }

        [Test]
        public void Start_ohne_passendes_Bild_meldet_Fehler()
        {
            // No picture has been dropped yet.
            Knopf("button2");
            StringAssert.Contains("Kann kein Bild finden", nutzer.Alle());
            // A picture of 499 × 300 is rejected, while the 600 × 300 picture is accepted
            // elsewhere.
            Ablegen(panel, Bild("klein.png", 499, 300, Rechteck));
            Knopf("button2");
            StringAssert.Contains("nicht die benötigten Dimensionen", nutzer.Alle());

            // Nothing but white within reach of the click.
            Form();
            Klick("Start", 60, 150);
            Knopf("button2");
            StringAssert.Contains("Kann den Umriss nicht finden", nutzer.Alle());
            // After the failed search, the store reports that not all went well.
            Assert.IsFalse((bool)Store("datstore2", "geballesok"));
        }

        [Test]
        public void Start_mit_zwei_Klicks_endet_im_Endfeld()
        {
            Form();
            // The check box turns on the second click that marks the end.
            Feld<CheckBox>(suche, "checkBox1").Checked = true;
            Klick("Start", 180, 150);
            Klick("End", 420, 150);
            Knopf("button2");
            StringAssert.Contains("Endpunkt gefunden", nutzer.Alle());
            // The end search finds the right edge at (399, 150): the end box is x 398..400, y 149..151.
            Point letzter = Punkt(Wert("gebpunktindex"));
            Assert.AreEqual(new Point(399, 149), letzter);
            // 299 = the start point, 50 steps up to (200, 100), 199 along the top to (399, 100)
            // and 49 down to (399, 149), the first point in the end box.
            Assert.AreEqual(1 + 50 + 199 + 49, Wert("gebpunktindex"));

            Klick("Start", 180, 150);
            // An end click on the start spot is refused.
            Klick("End", 180, 150);
            Knopf("button2");
            StringAssert.Contains("Der Endpunkt ist zu nah am Start Punkt", nutzer.Alle());

            Klick("Start", 180, 150);
            SchliessenBeim("End");
        }

        [Test]
        public void Exportieren_und_Importieren_geben_dieselben_Punkte()
        {
            string datei = Datei("punkte.txt");
            string[] zeilen = FuenfPunkteSpeichern("button3", datei);
            // The first line holds the picture size, and each further line holds the index, x and
            // y of a point; the trace runs upward from (200, 150).
            Assert.AreEqual(new[] { "600,300", "1,200,150", "2,200,149", "3,200,148", "4,200,147", "5,200,146" }, zeilen);

            // These calls change the stored count and point data, so the checks after the import
            // only pass if the file is read back in.
            Store("datstore2", "schreibpunktindex", 0);
            Store("datstore2", "schreibpunktx", 3, 0);
            nutzer.Dateiname(Feld<OpenFileDialog>(suche, "openFileDialog1"), datei);
            Knopf("button7");
            StringAssert.Contains("Import gemacht", nutzer.Alle());
            Assert.AreEqual(5, Wert("gebpunktindex"));
            Assert.AreEqual(new Point(200, 148), Punkt(3));
        }

        [Test]
        public void Farbe_wird_gespeichert_und_gezeigt()
        {
            ColorDialog dialog = Feld<ColorDialog>(suche, "colorDialog1");
            dialog.Color = Color.Blue;
            // Queued before button4, which opens the colour dialog; the step waits for the
            // dialog's form and presses its OK button.
            nutzer.Ok(() => Feld<Form>(dialog, "form"), "OK");
            Knopf("button4");
            // Compared with ToArgb because Color equality also compares names, not only channel
            // values.
            Assert.AreEqual(Color.Blue.ToArgb(), ((Color)Store("datstore2", "gebsplinefarbe")).ToArgb());
            Assert.AreEqual(Color.Blue.ToArgb(), Feld<PictureBox>(suche, "pictureBox2").BackColor.ToArgb());
        }

        [Test]
        public void Pruefe_speichert_die_Punkte_in_der_Farbe_als_TIFF()
        {
            Form();
            string punkte = Datei("drei.txt");
            // Three points: (10, 20), (11, 21) and (12, 21).
            File.WriteAllLines(punkte, new[] { "600,300", "1,10,20", "2,11,21", "3,12,21" });
            nutzer.Dateiname(Feld<OpenFileDialog>(suche, "openFileDialog1"), punkte);
            Knopf("button7");
            Store("datstore2", "schreibsplinefarbe", Color.Lime);
            string tif = Datei("bild.tif");
            nutzer.Dateiname(Feld<SaveFileDialog>(suche, "saveFileDialog2"), tif);
            // The points are drawn in the spline colour into a TIFF of the picture's size, while
            // (13, 21), which is not a point, stays white.
            Knopf("button5");
            using (Bitmap bild = new Bitmap(tif))
            {
                Assert.AreEqual(new Size(600, 300), bild.Size);
                Assert.AreEqual(Color.Lime.ToArgb(), bild.GetPixel(10, 20).ToArgb());
                Assert.AreEqual(Color.Lime.ToArgb(), bild.GetPixel(12, 21).ToArgb());
                Assert.AreEqual(Color.White.ToArgb(), bild.GetPixel(13, 21).ToArgb());
            }
        }

        [Test]
        public void Schreibe_speichert_das_Protokoll()
        {
            string[] zeilen = FuenfPunkteSpeichern("button6", Datei("protokoll.txt"));
            // The file holds exactly as many lines as the store's protocol index.
            Assert.AreEqual(Wert("gebprotokolldateiindex"), zeilen.Length);
            Assert.AreEqual("000R: Xalt:200 Yalt:150 Xneu:200 Yneu:149", zeilen[0]);
            foreach (string zeile in zeilen)
            {
                // Every line starts with one of four three-digit headings.
                StringAssert.IsMatch("^(000|090|180|270)R: ", zeile);
            }
        }

        [Test]
        public void Einstellungen_Laenge_und_Farbbereich()
        {
            Form();
            Zahl("numericUpDown1", 0);
            Zahl("numericUpDown2", 5);
            Klick("Start", 180, 150);
            Knopf("button2");
            // The count of 5 from numericUpDown2 bounds the trace and is reported.
            StringAssert.Contains("Ich habe 5 Punkte gefunden!", nutzer.Alle());
            Assert.AreEqual(5, Wert("gebpunktindex"));
            Assert.AreEqual(0, Wert("gebdunkelRmin"));
            // With a colour range of 0, both ends of the dark band are 0, the r·g·b product of
            // black.
            Assert.AreEqual(0, Wert("gebdunkelRmax"));
        }

        [Test]
        public void Farbbereich_1_weitet_das_dunkle_Band_um_ein_Zehntel()
        {
            // r·g·b of the grey is 20³ = 8000; a tenth of it is 800.
            Ablegen(panel, Bild("grau.png", 600, 300, Rechteck, new SolidBrush(Color.FromArgb(20, 20, 20))));
            Zahl("numericUpDown1", 1);
            Zahl("numericUpDown2", 3);
            Klick("Start", 180, 150);
            Knopf("button2");
            // 8000 − 800 and 8000 + 800.
            Assert.AreEqual(7200, Wert("gebdunkelRmin"));
            Assert.AreEqual(8800, Wert("gebdunkelRmax"));
            // The grey rectangle is traced like the black one: point 3 is three pixels up from the
            // start.
            Assert.AreEqual(new Point(200, 148), Punkt(3));
        }

        [Test]
        public void Done_schliesst_die_Form()
        {
            Knopf("button1");
            Assert.IsTrue(suche.IsDisposed);
        }

        [Test]
        public void Langes_Bild_mit_Teiler_6_findet_Start_und_Endpunkt()
        {
            // In this wide picture, the rectangle spans x 2000..2199 and y 100..199.
            Ablegen(panel, Bild("lang.png", 4400, 300, new Rectangle(2000, 100, 200, 100)));
            Zahl("numericUpDown2", 1);
            // Divisor 6: picture pixel 1880 is box pixel 313, 122 picture pixels left of the shape.
            Klick("Start", 313, 25);
            Knopf("button2");
            // The start again lands on the left edge, on the click's row.
            Assert.AreEqual(new Point(2000, 150), Punkt(1));

            // Two clicks: the end click, picture pixel 2280, is 81 picture pixels right of the shape.
            Zahl("numericUpDown2", 0);
            Feld<CheckBox>(suche, "checkBox1").Checked = true;
            Klick("Start", 313, 25);
            Klick("End", 380, 25);
            Knopf("button2");
            StringAssert.Contains("Endpunkt gefunden", nutzer.Alle());
            // The trace ends on the right edge, one row above the click, as it does in the small
            // picture.
            Assert.AreEqual(new Point(2199, 149), Punkt(Wert("gebpunktindex")));
        }
    }
}
