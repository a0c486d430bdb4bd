using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf.UI;
using Vintasoft.Imaging.UI;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The layout tab's viewer (ZalvoVelEditor inside MdxControl) on a prototype PDF of two pages with text and a
    /// barcode: loading and saving the prototype, paging, zooming, selecting, copying and searching text.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class LayoutViewerTests : IDisposable
    {
        private readonly EditorHost host = new EditorHost();
        private readonly string pdf;

        public LayoutViewerTests()
        {
            pdf = Path.Combine(host.Folder, "proto.pdf");
            File.WriteAllBytes(pdf, VintaTestPdfs.TextPages(
                new object[] { "Invoice 4711", 20, 30, "Customer Meier", 120, 30, "Total: 99.50 EUR", 20, 60, ProcessingFixture.Code39("ZV13A"), 20, 120, 80, 20 },
                new object[] { "Second page", 20, 30, "Invoice copy", 20, 60 }));
            host.NewTemplate("Proto");
            host.AddLayout("Main");
            EditorHost.ChooseFile(Item<ToolStripButton>("toolStripButtonPdf").PerformClick, pdf);
        }

        public void Dispose()
        {
            host.Dispose();
        }

        private ZalvoVelEditor Editor { get { return host.Field<ZalvoVelEditor>("zalvoVelEditor1"); } }

        private ImageViewer Viewer { get { return EditorHost.Get<ImageViewer>(Editor, "imageViewer1"); } }

        private T Item<T>(string name) { return EditorHost.Get<T>(Editor, name); }

        private static void Protected(object o, string method, EventArgs e)
        {
            Type t = o.GetType();
            while (t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null) == null)
                t = t.BaseType;
            t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(o, new object[] { e });
        }

        /// <summary>Types text into a toolbar box and presses Enter.</summary>
        private static void Enter(ToolStripTextBox box, string text)
        {
            box.Text = text;
            Protected(box.TextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>A key as the editor's application-wide filter sees it: WM_KEYDOWN with a virtual key, or WM_CHAR.</summary>
        private void Key(int msg, int key)
        {
            Message m = Message.Create(Viewer.Handle, msg, (IntPtr)key, IntPtr.Zero);
            Editor.PreFilterMessage(ref m);
        }

        private void Click(ToolStripDropDownItem menu, string text)
        {
            menu.ShowDropDown();
            menu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
            menu.HideDropDown();
        }

        [Fact]
        public void PrototypeIsLoadedSavedOutAndComesBackAfterRestart()
        {
            Assert.Equal(2, Viewer.Images.Count);
            Assert.Equal("proto", Item<ToolStripTextBox>("toolStripTextBoxPdf").Text);
            Assert.Equal("/2", Item<ToolStripLabel>("toolStripLabelPages").Text);
            string saved = Path.Combine(host.Folder, "saved.pdf");
            EditorHost.ChooseFile(Item<ToolStripButton>("toolStripButtonSave").PerformClick, saved);
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(saved));

            host.Close();
            File.Delete(pdf);
            host.Start();
            Assert.Equal("Main", host.Layouts.Text);
            Assert.Equal(2, Viewer.Images.Count);
            Assert.Equal("proto", Item<ToolStripTextBox>("toolStripTextBoxPdf").Text);

            host.Layouts.SelectedIndex = EditorHost.Names(host.Layouts).ToList().IndexOf("<DEFAULT>");
            Assert.Equal(0, Viewer.Images.Count);
            Assert.Equal("/0", Item<ToolStripLabel>("toolStripLabelPages").Text);
        }

        [Fact]
        public void PagesAreTurnedByButtonsPageBoxAndKeys()
        {
            ToolStripButton prev = Item<ToolStripButton>("toolStripButtonPrev");
            Item<ToolStripButton>("toolStripButtonNext").PerformClick();
            Assert.Equal(1, Viewer.FocusedIndex);
            Assert.Equal("2", Item<ToolStripTextBox>("toolStripTextBoxPage").Text);
            prev.PerformClick();
            Assert.Equal(0, Viewer.FocusedIndex);

            Enter(Item<ToolStripTextBox>("toolStripTextBoxPage"), "2");
            Assert.Equal(1, Viewer.FocusedIndex);
            Assert.True(prev.Enabled);

            Key(0x100, 0x24); // Home
            Assert.Equal(0, Viewer.FocusedIndex);
            Key(0x100, 0x22); // Page Down
            Assert.Equal(1, Viewer.FocusedIndex);
            Key(0x100, 0x21); // Page Up
            Assert.Equal(0, Viewer.FocusedIndex);
            Key(0x100, 0x23); // End
            Assert.Equal(1, Viewer.FocusedIndex);
        }

        [Fact]
        public void ZoomIsSetByBoxButtonsSplitButtonMenuAndKeys()
        {
            Enter(Item<ToolStripTextBox>("toolStripTextBoxZoom"), "150");
            Assert.Equal(ImageSizeMode.Zoom, Viewer.SizeMode);
            Assert.Equal(150, Viewer.Zoom);
            Item<ToolStripButton>("toolStripButtonZoomIn").PerformClick();
            Assert.Equal(187, Viewer.Zoom);
            Assert.Equal("187%", Item<ToolStripTextBox>("toolStripTextBoxZoom").Text);

            ToolStripSplitButton split = Item<ToolStripSplitButton>("toolStripSplitButtonZoom");
            Click(split, "200%");
            Assert.Equal(200, Viewer.Zoom);
            Click(split, "Fit width");
            Assert.Equal(ImageSizeMode.FitToWidth, Viewer.SizeMode);
            ContextMenuStrip menu = Item<ContextMenuStrip>("contextMenuStripViewer");
            menu.Show(Viewer, 10, 10);
            Click(Item<ToolStripMenuItem>("zoomToolStripMenuItem"), "50%");
            menu.Close();
            Assert.Equal(50, Viewer.Zoom);

            Key(0x102, 'b');
            Assert.Equal(ImageSizeMode.BestFit, Viewer.SizeMode);
            Key(0x102, '+');
            Assert.Equal(ImageSizeMode.Zoom, Viewer.SizeMode);
            Key(0x102, 'a');
            Assert.Equal(100, Viewer.Zoom);
        }

        [Fact]
        public void TextIsSelectedCopiedAndSearchedDownAndUp()
        {
            PdfTextSelectionTool tool = Item<PdfTextSelectionTool>("textSelectionTool");
            Item<ToolStripButton>("toolStripButtonSelection").PerformClick();
            Clipboard.Clear();
            Protected(Viewer, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Protected(Viewer, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
            Protected(Viewer, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Assert.Equal("Invoice 4711 Customer Meier Total: 99.50 EUR", Clipboard.GetText());

            ToolStripTextBox search = Item<ToolStripTextBox>("toolStripTextBoxSearch");
            Assert.True(search.Width >= 90, "the empty search box keeps its width");
            search.Text = "invoice";
            ToolStripButton down = Item<ToolStripButton>("toolStripButtonSearch");
            down.PerformClick();
            Assert.Equal("Invoice", tool.SelectedRegion.TextContent);
            down.PerformClick();
            Assert.Equal(1, Viewer.FocusedIndex);
            Assert.Equal("Invoice", tool.SelectedRegion.TextContent);
            string message = null;
            EditorHost.Answer<Form>(down.PerformClick, box =>
            {
                message = EditorHost.Get<string>(box, "msgbox_text");
                EditorHost.AllControls(box).OfType<Button>().First().PerformClick();
            });
            Assert.Equal("Text not found", message);
            Assert.True(tool.SelectedRegion.IsEmpty);

            ToolStripButton up = Item<ToolStripButton>("toolStripButtonSearchUp");
            up.PerformClick();
            up.PerformClick();
            Assert.Equal(0, Viewer.FocusedIndex);
            Assert.Equal("Invoice", tool.SelectedRegion.TextContent);
            Assert.Equal("1", Item<ToolStripTextBox>("toolStripTextBoxPage").Text);
        }
    }
}
