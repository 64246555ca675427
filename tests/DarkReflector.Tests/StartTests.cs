/*
 * Checks that the shared main window opens with its themed controls, resources and tabs, and that
 * cancelling the load dialog leaves it open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DarkReflector.Tests
{
    public class StartTests
    {
        [Fact]
        public void DépartOpensTheWindowWithItsControlsAndResources()
        {
            Form1 Form = My.MyProject.Forms.Départ;
            Form.Show();

            Assert.True(Form.Visible);
            // The property must hand back the same window each time.
            Assert.Same(Form, My.MyProject.Forms.Départ);
            Assert.Equal("DarkReflector IL By CyvaVia", Form.ReactorTheme1.Text);
            Assert.Same(Form.ReactorTheme1, Form.ReactorButton2.Parent);
            Assert.Equal("Load Assembly", Form.ReactorButton2.Text);
            Assert.Same(Form.ReactorGroupBox1, Form.TreeView1.Parent);
            Assert.Equal(new[] { "Code IL", "Code" }, Form.ReactorTabControl1.TabPages.Cast<TabPage>().Select(P => P.Text));
            Assert.Equal(16, Form.Icon.Width);
            Assert.Equal(16, Form.PictureBox1.Image.Width);
        }

        [Fact]
        public void CancellingTheLoadDialogKeepsTheWindowOpen()
        {
            Form1 Form = My.MyProject.Forms.Départ;
            Form.Show();
            // A WinForms timer ticks through the message loop, so it still fires while a modal
            // dialog runs its own loop.
            Timer Closer = new Timer { Interval = 500 };
            Closer.Tick += (Sender, Args) =>
            {
                Closer.Stop();
                // Copied with ToArray because closing a form changes Application.OpenForms.
                foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(F => F != Form).ToArray())
                    Dialog.Close();
            };
            Closer.Start();

            // OnClick is protected, so reflection raises the button's click; if a dialog opens,
            // the timer closes it after 500 ms.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form.ReactorButton2, new object[] { EventArgs.Empty });

            Assert.True(Form.Visible);
            Assert.False(Form.IsDisposed);
        }
    }
}
