using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The editor's test window (TestForm) over a template with the layout Main, whose prototype holds "Invoice 4711"
    /// in the zone of the field "number", and its coverage view.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class TestWindowTests : System.IDisposable
    {
        private readonly EditorHost host = new EditorHost();
        private readonly string other = Path.Combine(Path.GetTempPath(), "testwindow-other-" + System.Guid.NewGuid().ToString("N") + ".pdf");
        private TestForm form;

        public TestWindowTests()
        {
            MdxTemplate t = new MdxTemplate();
            t.Name = "Invoice";
            MdxLayout layout = new MdxLayout("Main");
            layout.Prototype = "proto.pdf";
            layout.PrototypeData = VintaTestPdfs.TextPdf();
            t.Layouts.Add(layout);
            t.AddField(t.CreateField("number"));
            MdxFieldLayout a = layout.GetArea("number");
            a.Page = 1;
            a.Rect = new RectangleF(20 / 25.4f, 28 / 25.4f, 60 / 25.4f, 8 / 25.4f);
            a.PageSize = new SizeF(210f, 297f);
            File.WriteAllBytes(other, VintaTestPdfs.TextPages(new object[] { "Invoice 4712", 20, 30 }));
            host.Open(t);
            host.Layouts.SelectedIndex = 1;
            OpenTestWindow();
        }

        private void OpenTestWindow()
        {
            ZalvoVelEditor editor = host.Field<ZalvoVelEditor>("zalvoVelEditor1");
            EditorHost.Get<ToolStripButton>(editor, "toolStripButtonTest").PerformClick();
            form = EditorHost.Get<TestForm>(editor, "testForm");
        }

        public void Dispose()
        {
            form.Close();
            host.Dispose();
            File.Delete(other);
        }

        private TestResult Run(string layout)
        {
            EditorHost.Get<CheckBox>(form, "checkBoxLayout").Checked = layout != null;
            if (layout != null)
                EditorHost.Get<ComboBox>(form, "comboBoxLayout").Text = layout;
            EditorHost.Get<Button>(form, "buttonTest").PerformClick();
            return EditorHost.Get<TestResult>(form, "testResult");
        }

        private static string Number(TestResult result)
        {
            return result.GetPage(1).GetTriades().Single(tr => tr.TestField == "number").TestValue;
        }

        [Fact]
        public void TestRunsOnThePrototypeAndOnAnotherPdfForALayoutAndForAll()
        {
            TestResult result = Run(null);
            Assert.True(result.Match);
            Assert.Equal("Invoice 4711", Number(result));

            EditorHost.ChooseFile(EditorHost.Get<Button>(form, "buttonPdf").PerformClick, other);
            result = Run("Main");
            Assert.True(result.Match);
            Assert.Equal("Invoice 4712", Number(result));

            result = Run(EditorHost.Get<ComboBox>(form, "comboBoxLayout").Items[0].ToString());
            Assert.True(result.Match);
            Assert.Equal("Main", result.Layout);
            Assert.Equal("Invoice 4712", Number(result));
        }

        [Fact]
        public void TheAllEntryTestsATemplateWithoutLayouts()
        {
            MdxTemplate t = new MdxTemplate();
            t.Name = "NoLayouts";
            form.Close();
            host.Open(t);
            host.Templates.SelectedIndex = System.Array.IndexOf(EditorHost.Names(host.Templates), "NoLayouts");
            OpenTestWindow();

            // Without real layouts the all entry is the only one.
            Assert.Single(EditorHost.Get<ComboBox>(form, "comboBoxLayout").Items);
            EditorHost.ChooseFile(EditorHost.Get<Button>(form, "buttonPdf").PerformClick, other);
            TestResult result = Run(EditorHost.Get<ComboBox>(form, "comboBoxLayout").Items[0].ToString());
            Assert.True(result.Match);
        }

        [Fact]
        public void CoverageListsThePagesOfThePdf()
        {
            string[][] rows = null;
            EditorHost.Answer<MdxComponents.Coverage>(EditorHost.Get<Button>(form, "buttonCoverage").PerformClick, dialog =>
            {
                rows = EditorHost.Get<ListView>(dialog, "listViewPages").Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                dialog.Close();
            });
            VintaPlugin.VintaEngine engine = new VintaPlugin.VintaEngine();
            engine.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            VintaPlugin.PageCoverage pc = engine.GetCoverage(2, new MdxTemplate().Perc);
            engine.Close();
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "2", pc.coverage.ToString("0.00") + " %", "yes", pc.detected ? "yes" : "no" }, rows[1]);
        }
    }
}
