using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BELVINOR._00.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers the way a user does, makes the test
    /// pictures, and answers message boxes and dialogs from a timer.
    /// </summary>
    static class Helfer
    {
        const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Feld<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, Alle) == null)
            {
                t = t.BaseType;
            }
            return (T)t.GetField(name, Alle).GetValue(o);
        }

        public static object Ruf(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Alle).Invoke(o, args);
        }

        /// <summary>Calls a static member of datstore or datstore2.</summary>
        public static object Store(string klasse, string methode, params object[] args)
        {
            return typeof(Form1).Assembly.GetType("BELVINOR._00." + klasse).GetMethod(methode).Invoke(null, args);
        }

        /// <summary>Puts the mouse on a screen point and raises a mouse event on the control.</summary>
        public static void Maus(Control c, string ereignis, MouseButtons taste, Point bildschirm)
        {
            Cursor.Position = bildschirm;
            Ruf(c, ereignis, new MouseEventArgs(taste, 1, 0, 0, 0));
        }

        public static void Ablegen(Form f, params string[] pfade)
        {
            DataObject daten = new DataObject(DataFormats.FileDrop, pfade);
            Ruf(f, "OnDragDrop", new DragEventArgs(daten, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        public static string Datei(string name)
        {
            string ordner = Path.Combine(Path.GetTempPath(), "belvinor-tests");
            Directory.CreateDirectory(ordner);
            string pfad = Path.Combine(ordner, name);
            File.Delete(pfad);
            return pfad;
        }

        /// <summary>A white PNG picture with a rectangle, black unless another brush is given.</summary>
        public static string Bild(string name, int breite, int hoehe, Rectangle form, Brush farbe = null)
        {
            string pfad = Datei(name);
            using (Bitmap b = new Bitmap(breite, hoehe))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.FillRectangle(farbe ?? Brushes.Black, form);
                b.Save(pfad, ImageFormat.Png);
            }
            return pfad;
        }

        /// <summary>Opens the control panel as Program.Main does, on a fresh store.</summary>
        public static Form1 Panel()
        {
            Store("datstore", "schreibbackimage", false);
            Store("datstore", "schreibhintergrundbilderindex", 0);
            Form1 f = (Form1)typeof(Form1).Assembly.GetType("BELVINOR._00.Program").GetMethod("bedienfeld", Alle).Invoke(null, null);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static void AllesSchliessen()
        {
            List<Form> offen = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                offen.Add(f);
            }
            foreach (Form f in offen)
            {
                f.Dispose();
            }
        }
    }

    /// <summary>
    /// Plays the user during modal loops: every tick it closes an open message box and notes its
    /// text, then tries the next queued step; a step that returns true is done.
    /// </summary>
    class Bediener : IDisposable
    {
        public List<string> Meldungen = new List<string>();
        public Queue<Func<bool>> Schritte = new Queue<Func<bool>>();
        Timer uhr = new Timer();

        public Bediener()
        {
            uhr.Interval = 20;
            uhr.Tick += Tick;
            uhr.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            uhr.Stop();
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    Meldungen.Add(Helfer.Feld<string>(f, "msgbox_text"));
                    f.Close();
                    uhr.Start();
                    return;
                }
            }
            if (Schritte.Count > 0 && Schritte.Peek()())
            {
                Schritte.Dequeue();
            }
            uhr.Start();
        }

        /// <summary>Types a file name into the open file dialog and confirms it.</summary>
        public void Dateiname(FileDialog dialog, string pfad)
        {
            Schritte.Enqueue(() =>
            {
                Form f = Helfer.Feld<Form>(dialog, "form");
                if (f == null || !f.Visible) return false;
                Helfer.Feld<ComboBox>(dialog, "fileNameComboBox").Text = pfad;
                Helfer.Feld<Button>(dialog, "openSaveButton").PerformClick();
                return true;
            });
        }

        /// <summary>Clicks the button with the given text on the form, once it is shown.</summary>
        public void Ok(Func<Form> form, string knopf)
        {
            Schritte.Enqueue(() =>
            {
                Form f = form();
                if (f == null || !f.Visible) return false;
                foreach (Control c in f.Controls)
                {
                    if (c is Button && c.Text.Replace("&", "") == knopf)
                    {
                        ((Button)c).PerformClick();
                        return true;
                    }
                }
                return false;
            });
        }

        public string Alle()
        {
            return string.Join(" | ", Meldungen.ToArray());
        }

        public void Dispose()
        {
            uhr.Stop();
            uhr.Dispose();
        }
    }
}
