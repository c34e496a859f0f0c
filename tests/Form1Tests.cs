/*
 * NUnit tests that drive the control panel and its overlay the way a user does: menu items are
 * clicked, mouse events and slider scrolls are raised on controls, and picture files are written
 * and dropped. Each test gets a fresh panel from SetUp and takes the overlay from the panel's
 * bildfenster field. TearDown closes the forms so no window carries over between tests. State in
 * datstore and datstore2 is read and written through Store by class and method name, and
 * Application.DoEvents follows each action so queued messages are handled before the asserts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;
using static BELVINOR._00.Tests.Helfer;

namespace BELVINOR._00.Tests
{
    /// <summary>The control panel and the overlay, driven as a user drives them.</summary>
    [TestFixture]
    public class Form1Tests
    {
        /// <summary>
        /// Replaced in every SetUp, so each value is valid only within one test.
        /// </summary>
        Form1 panel;
        Form2 overlay;

        [SetUp]
        public void Oeffnen()
        {
            panel = Panel();
            overlay = Feld<Form2>(panel, "bildfenster");
        }

        [TearDown]
        public void Schliessen()
        {
            AllesSchliessen();
        }

        /// <summary>
        /// Pumps messages after the click, so work the click queues has run before the test checks.
        /// One example is the UpdateStyles call that Form2.Opacity posts with BeginInvoke.
        /// </summary>
        void Menue(string item)
        {
            Feld<ToolStripMenuItem>(panel, item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Setting Value raises ValueChanged but not Scroll, which a TrackBar raises only for user
        /// moves. The handler named in ereignis is therefore called directly after the value is
        /// set.
        /// </summary>
        void Schieben(string ereignis, int wert)
        {
            TrackBar slider = Feld<TrackBar>(panel, "trackBar1");
            slider.Value = wert;
            Ruf(slider, ereignis, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// Store returns an object, so the count is unboxed to int here.
        /// </summary>
        int Index()
        {
            return (int)Store("datstore", "gebhintergrundbilderindex");
        }

        [Test]
        public void Start_Overlay_links_vom_Panel_undurchsichtig()
        {
            // The overlay starts at its designer size, 400 × 300, so its Left is panel.Left − 400.
            Assert.IsTrue(overlay.Visible);
            Assert.AreEqual(new Size(400, 300), overlay.Size);
            Assert.AreEqual(panel.Left, overlay.Right);
            Assert.AreEqual(panel.Top, overlay.Top);
            Assert.AreEqual(1.0, overlay.Opacity);
        }

        [Test]
        public void Ablegen_behaelt_nur_Bilder_ueber_4_Pixel()
        {
            string a = Bild("a.png", 800, 600, Rectangle.Empty);
            string b = Bild("b.png", 1000, 500, Rectangle.Empty);
            string text = Datei("c.txt");
            System.IO.File.WriteAllText(text, "kein Bild");
            // DragEnter with a file list must offer every effect, or the drop would not be
            // accepted.
            DragEventArgs rein = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ruf(panel, "OnDragEnter", rein);
            Assert.AreEqual(DragDropEffects.All, rein.Effect);

            // The text file between the two pictures takes no slot, so the count is 2. The aspects
            // are 600 / 800 = 0.75 and 500 / 1000 = 0.5, and the first dropped picture is the one
            // shown.
            Ablegen(panel, a, text, b);
            Assert.AreEqual(2, Index());
            Assert.AreEqual(800, Store("datstore", "gebhintergrundbilderweite", 1));
            Assert.AreEqual(600, Store("datstore", "gebhintergrundbilderhohe", 1));
            Assert.AreEqual(0.75, Store("datstore", "gebhintergrundbilderaspekt", 1));
            Assert.AreEqual(1000, Store("datstore", "gebhintergrundbilderweite", 2));
            Assert.AreEqual(0.5, Store("datstore", "gebhintergrundbilderaspekt", 2));
            Assert.AreSame(Store("datstore", "gebhintergrundbilder", 1), overlay.BackgroundImage);

            // A drop replaces the earlier pictures, and a 4 × 4 picture alone is rejected, leaving
            // 0.
            Ablegen(panel, Bild("klein.png", 4, 4, Rectangle.Empty));
            Assert.AreEqual(0, Index());

            string[] elf = new string[11];
            for (int i = 0; i < 11; i++)
            {
                elf[i] = Bild("p" + i + ".png", 5, 5, Rectangle.Empty);
            }
            // Eleven 5 × 5 pictures fill only the ten slots, so the eleventh is not kept.
            Ablegen(panel, elf);
            Assert.AreEqual(10, Index());
        }

        [Test]
        public void Rechtsklick_blaettert_und_Hoehe_folgt_dem_Aspekt()
        {
            Ablegen(panel, Bild("a.png", 800, 600, Rectangle.Empty), Bild("b.png", 1000, 500, Rectangle.Empty));
            Menue("optionsToolStripMenuItem");
            Point p = new Point(panel.Left + 40, panel.Top + 30);
            // With keep-aspect on, a right-click shows slot 2 and the height becomes 400 × 0.5 =
            // 200. The next right-click wraps to slot 1 with 400 × 0.75 = 300.
            Maus(panel, "OnMouseDown", MouseButtons.Right, p);
            Assert.AreEqual(2, Store("datstore", "gebaktuellanzeige"));
            Assert.AreSame(Store("datstore", "gebhintergrundbilder", 2), overlay.BackgroundImage);
            Assert.AreEqual(200, overlay.Height);
            Maus(panel, "OnMouseDown", MouseButtons.Right, p);
            Assert.AreEqual(1, Store("datstore", "gebaktuellanzeige"));
            Assert.AreEqual(300, overlay.Height);
        }

        [Test]
        public void Ziehen_am_Panel_bewegt_beide_Fenster()
        {
            Point panelVorher = panel.Location;
            Point overlayVorher = overlay.Location;
            Point p = new Point(panel.Left + 40, panel.Top + 30);
            Maus(panel, "OnMouseDown", MouseButtons.Left, p);
            // Dragging the panel by (30, 20) moves the overlay by the same amount, keeping the two
            // side by side.
            Maus(panel, "OnMouseMove", MouseButtons.Left, new Point(p.X + 30, p.Y + 20));
            Maus(panel, "OnMouseUp", MouseButtons.Left, new Point(p.X + 30, p.Y + 20));
            Assert.AreEqual(new Point(panelVorher.X + 30, panelVorher.Y + 20), panel.Location);
            Assert.AreEqual(new Point(overlayVorher.X + 30, overlayVorher.Y + 20), overlay.Location);
        }

        [Test]
        public void Ziehen_am_Knopf_aendert_die_Groesse()
        {
            Button knopf = Feld<Button>(panel, "button1");
            Point panelVorher = panel.Location;
            Point p = new Point(panel.Left + 10, panel.Top + 10);
            Maus(knopf, "OnMouseDown", MouseButtons.Left, p);
            Maus(knopf, "OnMouseMove", MouseButtons.Left, new Point(p.X + 50, p.Y + 40));
            Maus(knopf, "OnMouseUp", MouseButtons.Left, new Point(p.X + 50, p.Y + 40));
            // Dragging button1 by (50, 40) grows the overlay to 450 × 340. The panel moves right
            // by the same 50 that the width grew, and its top stays put.
            Assert.AreEqual(new Size(450, 340), overlay.Size);
            Assert.AreEqual(new Point(panelVorher.X + 50, panelVorher.Y), panel.Location);

            Ablegen(panel, Bild("a.png", 800, 600, Rectangle.Empty));
            Menue("optionsToolStripMenuItem");
            // With keep-aspect on for an 800 × 600 picture, the height follows the width only: 450
            // + 50 = 500 wide and 500 × 0.75 = 375 high, ignoring the 70 px vertical move.
            Maus(knopf, "OnMouseDown", MouseButtons.Left, p);
            Maus(knopf, "OnMouseMove", MouseButtons.Left, new Point(p.X + 50, p.Y + 70));
            Assert.AreEqual(new Size(500, 375), overlay.Size);
        }

        [Test]
        public void Transparenz_Schieber_Kippen_und_Speichern()
        {
            TrackBar slider = Feld<TrackBar>(panel, "trackBar1");
            Menue("transparencyToolStripMenuItem");
            Assert.IsTrue(slider.Visible);
            Assert.AreEqual(100, slider.Value);
            Assert.AreEqual(Orientation.Horizontal, slider.Orientation);
            // Opacity is the slider value over 100, so 40 gives 0.4.
            Schieben("OnScroll", 40);
            Assert.AreEqual(0.4, overlay.Opacity, 0.01);
            Feld<Button>(panel, "button2").PerformClick();
            Assert.AreEqual(Orientation.Vertical, slider.Orientation);
            // A right-click on the slider stores its value, hides it and brings back button1.
            // Reopening the slider starts from the stored 40, not from 100.
            Maus(slider, "OnMouseDown", MouseButtons.Right, new Point(panel.Left + 10, panel.Top + 30));
            Assert.AreEqual(40, Store("datstore", "gebsliderwert"));
            Assert.IsFalse(slider.Visible);
            Assert.IsTrue(Feld<Button>(panel, "button1").Visible);
            Menue("transparencyToolStripMenuItem");
            Assert.AreEqual(40, slider.Value);
        }

        [Test]
        public void Seitenverhaeltnis_einschalten_passt_die_Hoehe_an()
        {
            ToolStripMenuItem item = Feld<ToolStripMenuItem>(panel, "optionsToolStripMenuItem");
            Ablegen(panel, Bild("b.png", 1000, 500, Rectangle.Empty));
            // Without keep-aspect a drop leaves the height at 300. Switching it on gives 400 × 0.5
            // = 200, and a later drop of 800 × 600 gives 400 × 0.75 = 300.
            Assert.AreEqual(300, overlay.Height);
            Menue("optionsToolStripMenuItem");
            Assert.IsTrue(item.Checked);
            Assert.AreEqual(200, overlay.Height);
            Ablegen(panel, Bild("a.png", 800, 600, Rectangle.Empty));
            Assert.AreEqual(300, overlay.Height);
            Menue("optionsToolStripMenuItem");
            Assert.IsFalse(item.Checked);
        }

        [Test]
        public void Durchklicken_bis_der_Schieber_sich_bewegt()
        {
            ToolStripMenuItem item = Feld<ToolStripMenuItem>(panel, "clickTroughToolStripMenuItem");
            ContextMenuStrip menue = Feld<ContextMenuStrip>(panel, "contextMenuStrip1");
            Menue("clickTroughToolStripMenuItem");
            Ruf(menue, "OnOpening", new CancelEventArgs());
            Assert.IsTrue(item.Checked);
            // 0x20 is the WS_EX_TRANSPARENT bit that Form2.CreateParams adds while click-through
            // is on. The check mark is asserted after raising the menu's Opening event, as when
            // the user opens the menu.
            Assert.AreEqual(0x20, ((CreateParams)Ruf(overlay, "get_CreateParams")).ExStyle & 0x20);

            Menue("transparencyToolStripMenuItem");
            // Moving the slider clears click-through, so the bit is gone the next time the styles
            // are built and the item shows unchecked.
            Schieben("OnScroll", 70);
            Assert.IsFalse((bool)Store("datstore", "gebclickactivated"));
            Assert.AreEqual(0, ((CreateParams)Ruf(overlay, "get_CreateParams")).ExStyle & 0x20);
            Ruf(menue, "OnOpening", new CancelEventArgs());
            Assert.IsFalse(item.Checked);
        }

        [Test]
        public void About_oeffnet_und_schliesst_jedes_Mal()
        {
            using (Bediener nutzer = new Bediener())
            {
                for (int mal = 0; mal < 2; mal++)
                {
                    // The box is fetched again on each pass, so the loop checks that About can be
                    // shown again after OK closed it. Bediener answers with OK, and an empty
                    // Schritte list means that answer was used.
                    AboutBox1 box = Feld<AboutBox1>(panel, "meineinfo");
                    nutzer.Ok(() => box, "OK");
                    Menue("aboutToolStripMenuItem");
                    Assert.AreEqual(0, nutzer.Schritte.Count);
                    Assert.IsFalse(box.Visible);
                    Assert.AreEqual(DialogResult.OK, box.DialogResult);
                }
            }
        }

        [Test]
        public void Reset_setzt_das_Overlay_an_das_Panel()
        {
            overlay.Location = new Point(100, 50);
            // Reset moves the overlay so its right edge meets the panel's left but keeps the top
            // it was given, 50.
            Menue("resetStripMenuItem1");
            Assert.AreEqual(panel.Left, overlay.Right);
            Assert.AreEqual(50, overlay.Top);
        }

        [Test]
        public void Follow_oeffnet_die_Umrisssuche()
        {
            Menue("followToolStripMenuItem");
            Form5 suche = null;
            // Form5 is found among the open forms rather than through a field of the panel.
            foreach (Form f in Application.OpenForms)
            {
                if (f is Form5) suche = (Form5)f;
            }
            Assert.IsNotNull(suche);
            Assert.IsTrue(suche.Visible);
            Assert.AreEqual("follow the shape", suche.Text);
        }

        [Test]
        public void Splineit_zeichnet_die_Punkte_aufs_Overlay()
        {
            Menue("splineitToolStripMenuItem");
            // With no pictures loaded, splineit returns early and the overlay keeps no background.
            Assert.IsNull(overlay.BackgroundImage);

            Ablegen(panel, Bild("a.png", 600, 300, Rectangle.Empty));
            Store("datstore2", "schreibsplinefarbe", Color.Blue);
            Store("datstore2", "schreibpunktx", 1, 10);
            Store("datstore2", "schreibpunkty", 1, 20);
            Store("datstore2", "schreibpunktx", 2, 11);
            Store("datstore2", "schreibpunkty", 2, 21);
            Store("datstore2", "schreibpunktindex", 2);
            // Form2.splineit draws on a copy, so the slot picture is a different object and the
            // size stays 600 × 300. The two points turn blue, and the neighbouring (12, 22) keeps
            // the picture's white.
            Menue("splineitToolStripMenuItem");
            Bitmap bild = (Bitmap)overlay.BackgroundImage;
            Assert.AreNotSame(Store("datstore", "gebhintergrundbilder", 1), bild);
            Assert.AreEqual(new Size(600, 300), bild.Size);
            Assert.AreEqual(Color.Blue.ToArgb(), bild.GetPixel(10, 20).ToArgb());
            Assert.AreEqual(Color.Blue.ToArgb(), bild.GetPixel(11, 21).ToArgb());
            Assert.AreEqual(Color.White.ToArgb(), bild.GetPixel(12, 22).ToArgb());
        }
    }
}
