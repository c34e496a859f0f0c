/*
 * Every value sits in a private static field behind a geb… reader and a schreib… writer. There are
 * no checks or locking, so the last writer wins. Each slot's picture, name, width, height and
 * aspect live in five parallel 11-element arrays and must be written together to stay consistent.
 * Form2 reads the shown slot, the picture count and the click-through flag from here when it
 * builds its window styles or draws points.
 */
using System.Drawing;

namespace BELVINOR._00
{
    /// <summary>
    /// State of the control panel (Form1) and the overlay (Form2): one private field per value
    /// with its geb…/schreib… methods. Dropped pictures use slots 1..10; slot 0 is the predefined
    /// picture.
    /// </summary>
    static class datstore
    {
        /// <summary>
        /// Slot of the picture on the overlay, which Form2.splineit copies before drawing. The
        /// tests expect right-clicks with two pictures loaded to move it 1, 2, 1.
        /// </summary>
        private static int aktuellanzeige;
        public static int gebaktuellanzeige() { return aktuellanzeige; }
        public static void schreibaktuellanzeige(int wert) { aktuellanzeige = wert; }

        private static int bildfensterposx;
        public static int gebbildfensterposx() { return bildfensterposx; }
        public static void schreibbildfensterposx(int wert) { bildfensterposx = wert; }

        private static int bildfensterposy;
        public static int gebbildfensterposy() { return bildfensterposy; }
        public static void schreibbildfensterposy(int wert) { bildfensterposy = wert; }

        private static int bildfensterx;
        public static int gebbildfensterx() { return bildfensterx; }
        public static void schreibbildfensterx(int wert) { bildfensterx = wert; }

        private static int bildfenstery;
        public static int gebbildfenstery() { return bildfenstery; }
        public static void schreibbildfenstery(int wert) { bildfenstery = wert; }

        private static int blatter;
        public static int gebblatter() { return blatter; }
        public static void schreibblatter(int wert) { blatter = wert; }

        private static int frm1xpos;
        public static int gebfrm1xpos() { return frm1xpos; }
        public static void schreibfrm1xpos(int wert) { frm1xpos = wert; }

        private static int frm1ypos;
        public static int gebfrm1ypos() { return frm1ypos; }
        public static void schreibfrm1ypos(int wert) { frm1ypos = wert; }

        /// <summary>
        /// Number of filled slots, 0..10, and at 0 Form2.splineit returns without drawing. The
        /// tests expect 2 after a drop of two pictures and a text file, 10 after eleven pictures,
        /// and 0 after a drop of only a 4 × 4 picture.
        /// </summary>
        private static int hintergrundbilderindex;
        public static int gebhintergrundbilderindex() { return hintergrundbilderindex; }
        public static void schreibhintergrundbilderindex(int wert) { hintergrundbilderindex = wert; }

        private static int mausposx;
        public static int gebmausposx() { return mausposx; }
        public static void schreibmausposx(int wert) { mausposx = wert; }

        private static int mausposy;
        public static int gebmausposy() { return mausposy; }
        public static void schreibmausposy(int wert) { mausposy = wert; }

        private static int merkbutton1taste;
        public static int gebmerkbutton1taste() { return merkbutton1taste; }
        public static void schreibmerkbutton1taste(int wert) { merkbutton1taste = wert; }

        private static int merkform1taste;
        public static int gebmerkform1taste() { return merkform1taste; }
        public static void schreibmerkform1taste(int wert) { merkform1taste = wert; }

        /// <summary>
        /// The tests expect 40 here after the slider is set to 40 and closed with a right-click,
        /// and the slider to reopen at 40.
        /// </summary>
        private static int sliderwert;
        public static int gebsliderwert() { return sliderwert; }
        public static void schreibsliderwert(int wert) { sliderwert = wert; }

        private static bool backimage;
        public static bool gebbackimage() { return backimage; }
        public static void schreibbackimage(bool wert) { backimage = wert; }

        /// <summary>
        /// Form2.CreateParams reads this flag each time the window styles are rebuilt. Writing it
        /// changes nothing on screen until UpdateStyles runs, as Form2.klickeinschalten does right
        /// after setting it.
        /// </summary>
        private static bool clickactivated;
        public static bool gebclickactivated() { return clickactivated; }
        public static void schreibclickactivated(bool wert) { clickactivated = wert; }

        private static bool keepaspect;
        public static bool gebkeepaspect() { return keepaspect; }
        public static void schreibkeepaspect(bool wert) { keepaspect = wert; }

        private static double aspekt;
        public static void schreibaspekt(double wert) { aspekt = wert; }

        private static int bildernamenindex;
        public static void schreibbildernamenindex(int wert) { bildernamenindex = wert; }

        private static int bildfensterhochmax;
        public static void schreibbildfensterhochmax(int wert) { bildfensterhochmax = wert; }

        private static int bildfensterhochmin;
        public static void schreibbildfensterhochmin(int wert) { bildfensterhochmin = wert; }

        private static int colfan;
        public static void schreibcolfan(int wert) { colfan = wert; }

        private static int picadd;
        public static void schreibpicadd(int wert) { picadd = wert; }

        /// <summary>
        /// Valid slots are 0..10, and slot 11 or a negative slot throws IndexOutOfRangeException.
        /// Image.FromFile throws for a missing file or an unsupported format, and then the slot
        /// keeps its old picture because the assignment never happens. GDI+ keeps the file open
        /// while the loaded image lives.
        /// </summary>
        private static Image[] hintergrundbilder = new Image[11];
        public static Image gebhintergrundbilder(int platz) { return hintergrundbilder[platz]; }
        public static void schreibhintergrundbilder(int platz, string pfad) { hintergrundbilder[platz] = Image.FromFile(pfad); }

        /// <summary>
        /// Releases the pictures of slots 1..10 without disposing them. Form1_DragDrop disposes
        /// the one on screen itself.
        /// </summary>
        public static void hintergrundbilderclear()
        {
            // Names, widths, heights and aspects are not reset, so they hold old values until new
            // pictures overwrite them.
            for (int i = 1; i < 11; i++)
            {
                hintergrundbilder[i] = null;
            }
        }

        private static string[] hintergrundbildername = new string[11];
        public static void schreibhintergrundbildername(int platz, string wert) { hintergrundbildername[platz] = wert; }

        private static int[] hintergrundbilderweite = new int[11];
        public static int gebhintergrundbilderweite(int platz) { return hintergrundbilderweite[platz]; }
        public static void schreibhintergrundbilderweite(int platz, int wert) { hintergrundbilderweite[platz] = wert; }

        private static int[] hintergrundbilderhohe = new int[11];
        public static int gebhintergrundbilderhohe(int platz) { return hintergrundbilderhohe[platz]; }
        public static void schreibhintergrundbilderhohe(int platz, int wert) { hintergrundbilderhohe[platz] = wert; }

        /// <summary>
        /// Aspect is height over width: the tests expect 0.75 for 800 × 600 and 0.5 for 1000 × 500.
        /// With keep-aspect on, a 400 px wide overlay then gets a height of 300 or 200.
        /// </summary>
        private static double[] hintergrundbilderaspekt = new double[11];
        public static double gebhintergrundbilderaspekt(int platz) { return hintergrundbilderaspekt[platz]; }
        public static void schreibhintergrundbilderaspekt(int platz, double wert) { hintergrundbilderaspekt[platz] = wert; }
    }
}
