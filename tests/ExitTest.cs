using System.Windows.Forms;
using NUnit.Framework;
using static BELVINOR._00.Tests.Helfer;

namespace BELVINOR._00.Tests
{
    /// <summary>
    /// Exit ends every open form, so it runs in a process of its own (category Exit).
    /// </summary>
    [TestFixture, Category("Exit")]
    public class ExitTest
    {
        [Test]
        public void Exit_schliesst_beide_Fenster()
        {
            Form1 panel = Panel();
            Form2 overlay = Feld<Form2>(panel, "bildfenster");
            Feld<ToolStripMenuItem>(panel, "exitToolStripMenuItem").PerformClick();
            Application.DoEvents();
            Assert.IsTrue(overlay.IsDisposed);
            Assert.IsFalse(panel.Visible);
            Assert.AreEqual(0, Application.OpenForms.Count);
        }
    }
}
