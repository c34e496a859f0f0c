/*
 * Keeps the state of the shape search and the points it found in private static fields behind
 * geb…/schreib… pairs with no range checks, so an index outside an array throws
 * IndexOutOfRangeException. Form2.splineit and the tests use the point arrays, the point count and
 * the spline colour. Points 1..punktindex are drawn, so the count must not exceed the points
 * written. The static arrays are allocated together before any member is first used; the pixel
 * grid alone is 8002 × 8002 ints, 64,032,004 × 4 bytes, about 256 MB.
 */
using System.Drawing;

namespace BELVINOR._00
{
    /// <summary>
    /// Search state of "follow the shape" (Form5): points, bands, flags and the log. Points and
    /// log entries count from 1.
    /// </summary>
    static class datstore2
    {
        private static int aktuellbldx;
        public static int gebaktuellbldx() { return aktuellbldx; }
        public static void schreibaktuellbldx(int wert) { aktuellbldx = wert; }

        private static int aktuellbldy;
        public static int gebaktuellbldy() { return aktuellbldy; }
        public static void schreibaktuellbldy(int wert) { aktuellbldy = wert; }

        private static int bildteiler;
        public static int gebbildteiler() { return bildteiler; }
        public static void schreibbildteiler(int wert) { bildteiler = wert; }

        private static int curstate;
        public static int gebcurstate() { return curstate; }
        public static void schreibcurstate(int wert) { curstate = wert; }

        private static int dunkelRmax;
        public static int gebdunkelRmax() { return dunkelRmax; }
        public static void schreibdunkelRmax(int wert) { dunkelRmax = wert; }

        private static int dunkelRmin;
        public static int gebdunkelRmin() { return dunkelRmin; }
        public static void schreibdunkelRmin(int wert) { dunkelRmin = wert; }

        private static int echtendx;
        public static int gebechtendx() { return echtendx; }
        public static void schreibechtendx(int wert) { echtendx = wert; }

        private static int echtendy;
        public static int gebechtendy() { return echtendy; }
        public static void schreibechtendy(int wert) { echtendy = wert; }

        private static int echtstartx;
        public static int gebechtstartx() { return echtstartx; }
        public static void schreibechtstartx(int wert) { echtstartx = wert; }

        private static int echtstarty;
        public static int gebechtstarty() { return echtstarty; }
        public static void schreibechtstarty(int wert) { echtstarty = wert; }

        private static int endpunktrange;
        public static int gebendpunktrange() { return endpunktrange; }
        public static void schreibendpunktrange(int wert) { endpunktrange = wert; }

        private static int endpunktxmax;
        public static int gebendpunktxmax() { return endpunktxmax; }
        public static void schreibendpunktxmax(int wert) { endpunktxmax = wert; }

        private static int endpunktxmin;
        public static int gebendpunktxmin() { return endpunktxmin; }
        public static void schreibendpunktxmin(int wert) { endpunktxmin = wert; }

        private static int endpunktymax;
        public static int gebendpunktymax() { return endpunktymax; }
        public static void schreibendpunktymax(int wert) { endpunktymax = wert; }

        private static int endpunktymin;
        public static int gebendpunktymin() { return endpunktymin; }
        public static void schreibendpunktymin(int wert) { endpunktymin = wert; }

        private static int hellRmax;
        public static int gebhellRmax() { return hellRmax; }
        public static void schreibhellRmax(int wert) { hellRmax = wert; }

        private static int hellRmin;
        public static int gebhellRmin() { return hellRmin; }
        public static void schreibhellRmin(int wert) { hellRmin = wert; }

        private static int picboxklickx;
        public static int gebpicboxklickx() { return picboxklickx; }
        public static void schreibpicboxklickx(int wert) { picboxklickx = wert; }

        private static int picboxklicky;
        public static int gebpicboxklicky() { return picboxklicky; }
        public static void schreibpicboxklicky(int wert) { picboxklicky = wert; }

        private static int protokolldateiindex;
        public static int gebprotokolldateiindex() { return protokolldateiindex; }
        public static void schreibprotokolldateiindex(int wert) { protokolldateiindex = wert; }

        /// <summary>
        /// Count of valid points. Form2.splineit draws indices 1 to this value, so index 0 is never
        /// drawn and a count of 0 draws nothing. A value above 15001 makes gebpunktx throw.
        /// </summary>
        private static int punktindex;
        public static int gebpunktindex() { return punktindex; }
        public static void schreibpunktindex(int wert) { punktindex = wert; }

        private static int schrittweite;
        public static int gebschrittweite() { return schrittweite; }
        public static void schreibschrittweite(int wert) { schrittweite = wert; }

        private static int splineendx;
        public static int gebsplineendx() { return splineendx; }
        public static void schreibsplineendx(int wert) { splineendx = wert; }

        private static int splineendy;
        public static int gebsplineendy() { return splineendy; }
        public static void schreibsplineendy(int wert) { splineendy = wert; }

        private static int splinestartx;
        public static int gebsplinestartx() { return splinestartx; }
        public static void schreibsplinestartx(int wert) { splinestartx = wert; }

        private static int splinestarty;
        public static int gebsplinestarty() { return splinestarty; }
        public static void schreibsplinestarty(int wert) { splinestarty = wert; }

        private static bool allesok;
        public static bool geballesok() { return allesok; }
        public static void schreiballesok(bool wert) { allesok = wert; }

        private static bool amende;
        public static bool gebamende() { return amende; }
        public static void schreibamende(bool wert) { amende = wert; }

        private static bool endeklick;
        public static bool gebendeklick() { return endeklick; }
        public static void schreibendeklick(bool wert) { endeklick = wert; }

        private static bool endpunktgefunden;
        public static bool gebendpunktgefunden() { return endpunktgefunden; }
        public static void schreibendpunktgefunden(bool wert) { endpunktgefunden = wert; }

        private static bool gefunden;
        public static bool gebgefunden() { return gefunden; }
        public static void schreibgefunden(bool wert) { gefunden = wert; }

        private static bool klickgemacht;
        public static bool gebklickgemacht() { return klickgemacht; }
        public static void schreibklickgemacht(bool wert) { klickgemacht = wert; }

        private static bool nextfound;
        public static bool gebnextfound() { return nextfound; }
        public static void schreibnextfound(bool wert) { nextfound = wert; }

        /// <summary>
        /// Until written this is default(Color), whose ARGB value is 0, so points would be drawn
        /// fully transparent.
        /// </summary>
        private static Color splinefarbe;
        public static Color gebsplinefarbe() { return splinefarbe; }
        public static void schreibsplinefarbe(Color wert) { splinefarbe = wert; }

        private static int lastHR;
        public static void schreiblastHR(int wert) { lastHR = wert; }

        private static int lastRL;
        public static void schreiblastRL(int wert) { lastRL = wert; }

        private static int mausspeed;
        public static void schreibmausspeed(int wert) { mausspeed = wert; }

        // r·g·b per pixel. Pictures are up to 8000 × 8000 and the tracer reads one pixel beyond.
        private static int[,] bild = new int[8002, 8002];
        /// <summary>
        /// Both indices run 0..8001, x first. The largest product, 255 × 255 × 255 = 16,581,375,
        /// fits in an int. If the grid cannot be allocated, every later use of datstore2 throws
        /// TypeInitializationException.
        /// </summary>
        public static int gebbild(int x, int y) { return bild[x, y]; }
        public static void schreibbild(int x, int y, int wert) { bild[x, y] = wert; }

        // The 3 × 3 cells around the current point, 1..9.
        private static int[] curd = new int[10];
        /// <summary>
        /// Index 0 exists but lies outside the 1..9 cells; index 10 throws.
        /// </summary>
        public static int gebcurd(int k) { return curd[k]; }
        public static void schreibcurd(int k, int wert) { curd[k] = wert; }

        /// <summary>
        /// Coordinates of the nine cells, indexed like curd.
        /// </summary>
        private static int[] curx = new int[10];
        public static void schreibcurx(int k, int wert) { curx[k] = wert; }

        private static int[] cury = new int[10];
        public static void schreibcury(int k, int wert) { cury[k] = wert; }

        // Points 1..15001: the trace loop writes up to point 15000 + 1.
        private static int[] punktx = new int[15002];
        /// <summary>
        /// Paired with punkty by index. Form2.splineit passes each pair to Bitmap.SetPixel, which
        /// throws ArgumentOutOfRangeException for a point outside the picture. The test draws (10,
        /// 20) and (11, 21) on a 600 × 300 picture.
        /// </summary>
        public static int gebpunktx(int i) { return punktx[i]; }
        public static void schreibpunktx(int i, int wert) { punktx[i] = wert; }

        private static int[] punkty = new int[15002];
        public static int gebpunkty(int i) { return punkty[i]; }
        public static void schreibpunkty(int i, int wert) { punkty[i] = wert; }

        // At most six entries per point for 15000 points.
        private static string[] protokolldatei = new string[90001];
        /// <summary>
        /// Indices run 0..90000, and 6 × 15000 = 90000, so entries counted from 1 reach exactly the
        /// last element.
        /// </summary>
        public static string gebprotokolldatei(int i) { return protokolldatei[i]; }
        public static void schreibprotokolldatei(int i, string wert) { protokolldatei[i] = wert; }
    }
}
