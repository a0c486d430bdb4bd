using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MdxComponents;
using Vintasoft.Imaging.Pdf.UI.Annotations;
using Vintasoft.Imaging.UI;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// Zones on the layout tab: a template with the fields "new field" (text), "new field 1" and "new field 2" on
    /// the layout Main over an A4 prototype with "Invoice 4711" at (20 mm, 30 mm) and a Code 39 "ABC123" at
    /// (20 mm, 100 mm, 80 x 20 mm).
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class LayoutZoneTests : IDisposable
    {
        private readonly EditorHost host = new EditorHost();
        private readonly string pdf;

        public LayoutZoneTests()
        {
            using (Bitmap code = ProcessingFixture.Code39("ABC123"))
                pdf = VintaTestPdfs.ToFile(VintaTestPdfs.TextPages(new object[] { "Invoice 4711", 20, 30, code, 20, 100, 80, 20 }));
            Restart(false);
            host.NewTemplate("Zones");
            TemplateControl tc = host.Field<TemplateControl>("templateControl1");
            for (int i = 0; i < 3; i++)
                EditorHost.Get<Button>(tc, "buttonAddField").PerformClick();
            EditorHost.Get<ComboBox>(tc, "comboBoxOcr").SelectedIndex = 0;
            host.AddLayout("Main");
            EditorHost.ChooseFile(Get<ToolStripButton>("toolStripButtonPdf").PerformClick, pdf);
        }

        public void Dispose()
        {
            host.Dispose();
            File.Delete(pdf);
        }

        /// <summary>Restarts the editor (if asked) on a form big enough to show the page.</summary>
        void Restart(bool restart)
        {
            if (restart)
            {
                host.Close();
                host.Start();
            }
            host.Form.ClientSize = new Size(1300, 950);
            Application.DoEvents();
        }

        ZalvoVelEditor Editor { get { return host.Field<ZalvoVelEditor>("zalvoVelEditor1"); } }
        AreasControl Areas { get { return Get<AreasControl>("areasControl1"); } }
        ImageViewer Viewer { get { return Get<ImageViewer>("imageViewer1"); } }
        PdfAnnotationTool Tool { get { return Get<PdfAnnotationTool>("annotationTool"); } }
        MdxLayout Layout { get { return Get<MdxLayout>("layout"); } }

        T Get<T>(string name)
        {
            return EditorHost.Get<T>(Editor, name);
        }

        static object Call(object o, string method, params object[] args)
        {
            Type[] types = args.Select(a => a is MouseEventArgs ? typeof(MouseEventArgs) : a is KeyEventArgs ? typeof(KeyEventArgs) : a is EventArgs ? a.GetType() : a is MdxLabel || a is ToolStripMenuItem ? typeof(object) : a.GetType()).ToArray();
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(o, args);
        }

        MdxLabel Label(string field)
        {
            return EditorHost.AllControls(Areas).OfType<MdxLabel>().First(l => l.Text == field);
        }

        /// <summary>The viewer's client point of a page point given in mm from the top left.</summary>
        Point Client(float xMm, float yMm)
        {
            float dpi = Tool.FocusedPage.DefaultResolution.Horizontal;
            PointF p = (PointF)Call(Viewer, "ImageToClient", new PointF(xMm / 25.4f * dpi, yMm / 25.4f * dpi));
            return Point.Round(p);
        }

        static MouseEventArgs Left(Point p)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
        }

        /// <summary>Drags the field's label from the list onto the page, centred at (x, y) mm.</summary>
        void Drop(string field, float xMm, float yMm)
        {
            MdxLabel label = Label(field);
            Cursor.Position = label.PointToScreen(new Point(5, 5));
            Call(Areas, "l_MouseDown", label, Left(new Point(5, 5)));
            Cursor.Position = Viewer.PointToScreen(Client(xMm, yMm));
            Call(Areas, "l_MouseMove", label, Left(new Point(5, 5)));
            Call(Areas, "l_MouseUp", label, Left(new Point(5, 5)));
            Application.DoEvents();
        }

        void Key(Keys key)
        {
            Call(Viewer, "OnKeyDown", new KeyEventArgs(key));
            Call(Viewer, "OnKeyUp", new KeyEventArgs(key));
        }

        void Mouse(Point from, Point to)
        {
            Call(Viewer, "OnMouseDown", Left(from));
            Call(Viewer, "OnMouseMove", Left(to));
            Cursor.Position = Viewer.PointToScreen(to);
            Call(Viewer, "OnMouseUp", Left(to));
        }

        [Fact]
        public void DroppingALabelOnThePageCreatesTheZoneWithItsTextAndRectangle()
        {
            Drop("new field", 32, 32);

            Assert.Equal("new field", Tool.FocusedAnnotationView.Annotation.Name);
            Assert.Contains("Invoice 4711", Get<TextBox>("textBoxRes").Text);
            Assert.Contains("=", Get<TextBox>("textBoxCoords").Text);
            MdxFieldLayout fl = host.Saved("Zones").Layouts[0].GetArea("new field");
            Assert.Equal(1, fl.Page);
            Assert.Equal(32 / 25.4f - 50 / 72f, fl.Rect.X, 1);
            Assert.Equal(100 / 72f, fl.Rect.Width, 2);
            Assert.Equal(210, fl.PageSize.Width, 0);
        }

        [Fact]
        public void ABarcodeZoneShowsTheBarcodeRead()
        {
            FieldProps props = EditorHost.AllControls(host.Field<TemplateControl>("templateControl1")).OfType<FieldProps>().First();
            host.Field<TabControl>("tabControl1").SelectedIndex = 0;
            ListBox fields = EditorHost.Get<ListBox>(host.Field<TemplateControl>("templateControl1"), "listBoxFields");
            fields.SelectedIndex = 1;
            EditorHost.Get<ComboBox>(props, "comboBoxType").SelectedIndex = (int)MdxFieldType.barcode;
            Restart(true);
            Drop("new field 1", 40, 110);
            Mouse(Client(57.6f, 110), Client(105, 110));
            Mouse(Client(22.4f, 110), Client(15, 110));
            Mouse(Client(60, 106.5f), Client(60, 98));
            Mouse(Client(60, 113.5f), Client(60, 122));

            Assert.Equal("ABC123(Code39)", Get<TextBox>("textBoxRes").Text);
        }

        [Fact]
        public void AZoneIsMovedWithTheMouseAndTheArrowKeys()
        {
            Drop("new field", 50, 50);
            RectangleF r = Layout.GetArea("new field").Rect;
            Mouse(Client(50, 50), Client(60, 70));
            RectangleF moved = Layout.GetArea("new field").Rect;
            Key(Keys.Right);
            Key(Keys.Down);
            RectangleF keyed = Layout.GetArea("new field").Rect;

            Assert.Equal(r.X + 10 / 25.4f, moved.X, 1);
            Assert.Equal(r.Y + 20 / 25.4f, moved.Y, 1);
            Assert.Equal(r.Width, moved.Width, 3);
            Assert.Equal(moved.X + 1 / 72f, keyed.X, 3);
            Assert.Equal(moved.Y + 1 / 72f, keyed.Y, 3);
        }

        [Fact]
        public void AZoneIsRemovedByTheDeleteKeyAndByDraggingItBackOntoTheList()
        {
            Drop("new field", 50, 50);
            Drop("new field 1", 50, 150);
            Key(Keys.Delete);
            Assert.Equal(0, Layout.GetArea("new field 1").Page);
            Assert.Equal("0", Label("new field 1").Tag);

            Call(Viewer, "OnMouseDown", Left(Client(50, 50)));
            Cursor.Position = Areas.PointToScreen(new Point(20, 20));
            Call(Viewer, "OnMouseUp", Left(Client(50, 50)));
            Assert.Equal(0, Layout.GetArea("new field").Page);
            Assert.Empty(Tool.FocusedPage.Annotations.Cast<Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotation>());
            Assert.Equal(0, host.Saved("Zones").Layouts[0].GetArea("new field").Page);
        }

        [Fact]
        public void PageAndSearchAnchorsAndAnAnchoredFieldAreStoredAndComeBackAfterARestart()
        {
            Call(Areas, "l_MouseDown", Label("new field 2"), Left(new Point(5, 5)));
            EditorHost.Get<TextBox>(Areas, "textBoxDefault").Text = "none";
            Drop("new field", 32, 32);
            Drop("new field 1", 60, 110);
            Drop("new field 2", 120, 150);
            Call(Areas, "l_MouseDown", Label("new field"), Left(new Point(5, 5)));
            EditorHost.Get<CheckBox>(Areas, "checkBoxPage").Checked = true;
            EditorHost.Get<TextBox>(Areas, "textBoxText").Text = "Invoice*";
            EditorHost.Get<CheckBox>(Areas, "checkBoxWild").Checked = true;
            Call(Areas, "l_MouseDown", Label("new field 1"), Left(new Point(5, 5)));
            EditorHost.Get<CheckBox>(Areas, "checkBoxSearch").Checked = true;
            EditorHost.Get<TextBox>(Areas, "textBoxPages").Text = "1-2";
            EditorHost.Get<CheckBox>(Areas, "checkBoxInst").Checked = true;
            EditorHost.Get<NumericUpDown>(Areas, "numericUpDownInst").Value = 2;
            EditorHost.Get<CheckBox>(Areas, "checkBoxToler").Checked = true;
            Call(Areas, "l_MouseDown", Label("new field 2"), Left(new Point(5, 5)));
            Call(Areas, "l_MouseDown", Label("new field 2"), new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ToolStripMenuItem anchorTo = EditorHost.Get<ToolStripMenuItem>(Areas, "anchorToToolStripMenuItem");
            EditorHost.Get<ContextMenuStrip>(Areas, "contextMenuStripArea").Close();
            Call(Areas, "anchorToToolStripMenuItem_DropDownItemClicked", anchorTo, new ToolStripItemClickedEventArgs(anchorTo.DropDownItems[0]));
            Restart(true);

            MdxTemplate t = host.Saved("Zones");
            MdxFieldLayout page = t.Layouts[0].GetArea("new field"), search = t.Layouts[0].GetArea("new field 1");
            Assert.True(page.PageAnchor);
            Assert.Equal("Invoice*", page.AnchorText);
            Assert.True(page.AnchorWild);
            Assert.True(search.SearchAnchor);
            Assert.Equal("1-2", search.Pages);
            Assert.True(search.AnchorToler);
            Assert.Equal(0, search.AnchorInst);
            Assert.Equal("none", t.Layouts[0].GetArea("new field 2").Value);
            Assert.Equal("new field 1", t.Layouts[0].GetArea("new field 2").Anchor);
            Assert.Equal(1, t.Layouts[0].GetArea("new field 2").Page);
            Assert.Equal(new[] { "new field", "new field 1", "new field 2" }, Tool.FocusedPage.Annotations.Cast<Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotation>().Select(a => a.Name).ToArray());
        }

        [Fact]
        public void TheRedMarkersSetTheSlidingBounds()
        {
            host.Field<TabControl>("tabControl1").SelectedIndex = 0;
            EditorHost.Get<ListBox>(host.Field<TemplateControl>("templateControl1"), "listBoxFields").SelectedIndex = 0;
            FieldProps props = EditorHost.AllControls(host.Field<TemplateControl>("templateControl1")).OfType<FieldProps>().First();
            EditorHost.Get<CheckBox>(props, "checkBoxSliding").Checked = true;
            host.Field<TabControl>("tabControl1").SelectedIndex = 1;
            Mouse(Client(100, 23.5f), Client(100, 43.5f));
            Mouse(Client(100, 125.5f), Client(100, 115.5f));

            MdxLayout saved = host.Saved("Zones").Layouts[0];
            Assert.Equal(1 + 20 / 25.4f, saved.SlidingTop, 1);
            Assert.Equal(5 - 10 / 25.4f, saved.SlidingBottom, 1);
        }

        [Fact]
        public void AddEmptyAddsADeleteConditionWithTheZoneText()
        {
            Drop("new field", 32, 32);
            Call(Viewer, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Get<ToolStripMenuItem>("toolStripMenuItem4").PerformClick();
            Get<ContextMenuStrip>("contextMenuStripArea").Close();

            MdxCondition c = host.Saved("Zones").Condition.Conditions[0];
            Assert.Equal(new[] { "D", "new field", "Main" }, new[] { c.Type, c.Field, c.Layout });
            Assert.Contains("Invoice 4711", c.Text);
        }

        [Fact]
        public void TheAreaSettingsDialogShowsTheZoneAndSetsTheDefaultValue()
        {
            Drop("new field", 32, 32);
            string[] shown = null;
            EditorHost.Answer<AreaSettings>(Get<ToolStripButton>("toolStripButtonAreaSettings").PerformClick, dialog =>
            {
                shown = new[] { dialog.Page, dialog.Extracted };
                dialog.DefaultText = "n/a";
                dialog.DialogResult = DialogResult.OK;
            });

            Assert.Equal("1", shown[0]);
            Assert.Contains("Invoice 4711", shown[1]);
            Assert.Equal("n/a", host.Saved("Zones").GetFields(true, true)[0].DefValue);
        }
    }
}
