using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MdxComponents;
using Microsoft.Win32;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The editor (002): an MdxControl docked on a shown form, as ZalvoVel.exe starts it, over a templates folder of
    /// the test's own. Modal dialogs (Name, message boxes, file dialogs) are answered by a timer on the UI thread.
    /// Template saves write the date format into the registry that other tests read, so these run apart.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class EditorTests : IDisposable
    {
        private const string StateKey = "Software\\GalviVel\\MdxControl";
        private readonly string folder;
        private readonly string[] savedState;
        private Form form;
        private MdxControl mdx;

        public EditorTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "zved-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StateKey))
                savedState = new[] { (string)key.GetValue("template", ""), (string)key.GetValue("layout", "") };
            Start();
        }

        public void Dispose()
        {
            Close();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StateKey))
            {
                key.SetValue("template", savedState[0]);
                key.SetValue("layout", savedState[1]);
                key.SetValue("selection", 0);
            }
            Directory.Delete(folder, true);
        }

        private void Start()
        {
            form = new Form();
            mdx = new MdxControl();
            mdx.Dock = DockStyle.Fill;
            form.Controls.Add(mdx);
            mdx.Load += delegate { mdx.SetNames(folder, new[] { "Main", "Second" }); };
            form.Show();
            Application.DoEvents();
        }

        private void Close()
        {
            if (form != null)
                form.Close();
            form = null;
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MdxControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mdx);
        }

        private ToolStripComboBox Templates { get { return Field<ToolStripComboBox>("toolStripComboBoxTemplates"); } }

        private ToolStripComboBox Layouts { get { return Field<ToolStripComboBox>("toolStripComboBoxLayouts"); } }

        private string[] Names(ToolStripComboBox combo)
        {
            return combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        private string[] Files()
        {
            return Directory.GetFiles(folder, "*.pmdx").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
        }

        /// <summary>Answers the next modal form of type T that opens while click runs.</summary>
        private static void Answer<T>(Action click, Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            click();
            timer.Dispose();
        }

        private static T Control<T>(Form dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        /// <summary>Creates a template through the New button and the Name dialog.</summary>
        private void NewTemplate(string name)
        {
            Answer<Name>(Field<ToolStripButton>("toolStripButtonNewTemplate").PerformClick, dialog =>
            {
                Control<TextBox>(dialog, "textBoxName").Text = name;
                Control<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        /// <summary>Clicks the button of the given result in the message box that click opens.</summary>
        private static void Confirm(Action click, DialogResult result)
        {
            Answer<Form>(click, box =>
            {
                foreach (Button b in AllControls(box).OfType<Button>())
                    if (b.Text == result.ToString())
                    {
                        b.PerformClick();
                        return;
                    }
                throw new InvalidOperationException("no button for " + result + " in " + box.GetType() + string.Join(",", AllControls(box).Select(c => c.GetType().Name + ":" + c.Text + ":" + ((c as Button) != null ? ((Button)c).DialogResult.ToString() : ""))));
            });
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        /// <summary>Gives the file dialog that click opens the path and confirms it.</summary>
        private static void ChooseFile(Action click, string path)
        {
            Answer<Form>(click, dialogForm =>
            {
                FileDialog owner = null;
                for (Type t = dialogForm.GetType(); owner == null; t = t.BaseType)
                    owner = t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Select(f => f.GetValue(dialogForm)).OfType<FileDialog>().FirstOrDefault();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
            });
        }

        [Fact]
        public void NewTemplateIsNamedInTheDialogWhichRefusesEmptyAndTakenNames()
        {
            NewTemplate("Invoice");
            bool[] okEnabled = null;
            Answer<Name>(Field<ToolStripButton>("toolStripButtonNewTemplate").PerformClick, dialog =>
            {
                TextBox box = Control<TextBox>(dialog, "textBoxName");
                Button ok = Control<Button>(dialog, "buttonOK");
                box.Text = "";
                bool empty = ok.Enabled;
                box.Text = "invoice";
                bool taken = ok.Enabled;
                box.Text = "Order";
                okEnabled = new[] { empty, taken, ok.Enabled };
                ok.PerformClick();
            });

            Assert.Equal(new[] { false, false, true }, okEnabled);
            Assert.Equal(new[] { "Invoice", "Order" }, Files());
            Assert.Equal(new[] { "Invoice", "Order" }, Names(Templates));
            Assert.Equal("Order", Templates.Text);
        }

        [Fact]
        public void TemplateIsRenamedCopiedAndDeleted()
        {
            NewTemplate("Invoice");
            Answer<Name>(Field<ToolStripButton>("toolStripButtonRenameTemplate").PerformClick, dialog =>
            {
                Control<TextBox>(dialog, "textBoxName").Text = "Bill";
                Control<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal(new[] { "Bill" }, Files());
            Assert.Equal(new[] { "Bill" }, Names(Templates));

            Answer<Name>(Field<ToolStripButton>("toolStripButtonCopyTemplate").PerformClick, dialog =>
            {
                Control<TextBox>(dialog, "textBoxName").Text = "Copy";
                Control<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal(new[] { "Bill", "Copy" }, Files());
            Assert.Equal(new[] { "Bill", "Copy" }, Names(Templates).OrderBy(n => n).ToArray());
            Assert.Equal("Copy", Templates.Text);

            Confirm(Field<ToolStripButton>("toolStripButtonDeleteTemplate").PerformClick, DialogResult.Yes);
            Assert.Equal(new[] { "Bill" }, Files());
            Assert.Equal(new[] { "Bill" }, Names(Templates));
        }

        [Fact]
        public void LayoutsAreAddedFromTheStationeriesAndDeleted()
        {
            NewTemplate("Invoice");
            ToolStripDropDownButton add = Field<ToolStripDropDownButton>("toolStripDropDownButtonAddLayout");
            add.ShowDropDown();
            Assert.Equal(new[] { "Main", "Second" }, add.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            add.DropDownItems[1].PerformClick();
            add.HideDropDown();
            Assert.Equal("Second", Layouts.Text);
            Assert.Equal(1, Field<TabControl>("tabControl1").SelectedIndex);

            Confirm(Field<ToolStripButton>("toolStripButtonDeleteLayout").PerformClick, DialogResult.Yes);
            mdx.Save();
            MdxTemplate saved = new MdxTemplate();
            saved.Load("Invoice", Path.Combine(folder, "Invoice.pmdx"));
            Assert.Empty(saved.Layouts);
            Assert.Equal(new[] { "<DEFAULT>" }, Names(Layouts));
        }

        [Fact]
        public void TemplatesAreExportedAndImportedOneByOneAndAllInOneZip()
        {
            NewTemplate("Invoice");
            NewTemplate("Order");
            string exported = Path.Combine(folder, "out", "Order.pmdx");
            string all = Path.Combine(folder, "out", "all.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(exported));
            ChooseFile(Field<ToolStripButton>("toolStripButtonExport").PerformClick, exported);
            ChooseFile(Field<ToolStripButton>("toolStripButtonExportAll").PerformClick, all);
            Assert.True(File.Exists(exported));

            ChooseFile(Field<ToolStripButton>("toolStripButtonImport").PerformClick, exported);
            Assert.Equal(new[] { "Invoice", "Order", "Order1" }, Files());
            Assert.Equal("Order1", Templates.Text);

            ChooseFile(Field<ToolStripButton>("toolStripButtonImport").PerformClick, all);
            Assert.Equal(new[] { "Invoice", "Invoice1", "Order", "Order1", "Order2" }, Files());
            Assert.Equal(5, Templates.Items.Count);
        }

        [Fact]
        public void TheLastTemplateAndLayoutComeBackAtTheNextStart()
        {
            NewTemplate("Invoice");
            NewTemplate("Order");
            ToolStripDropDownButton add = Field<ToolStripDropDownButton>("toolStripDropDownButtonAddLayout");
            add.ShowDropDown();
            add.DropDownItems[0].PerformClick();
            add.HideDropDown();
            Templates.SelectedIndex = 0;
            Templates.SelectedIndex = 1;
            Layouts.SelectedIndex = 1;
            Close();

            Start();
            Assert.Equal("Order", Templates.Text);
            Assert.Equal("Main", Layouts.Text);
        }
    }
}
