using System;
using System.Collections.Generic;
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
    /// the test's own, with the stationeries Main and Second. Modal dialogs (Name, message boxes, file dialogs) are
    /// answered by a timer on the UI thread. The registry values that MdxControl keeps are put back afterwards.
    /// </summary>
    class EditorHost : IDisposable
    {
        private const string StateKey = "Software\\GalviVel\\MdxControl";
        public readonly string Folder;
        private readonly string[] savedState;
        public Form Form;
        public MdxControl Mdx;

        public EditorHost()
        {
            Folder = Path.Combine(Path.GetTempPath(), "zved-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Mono's file dialogs open in the folder they showed last, else in the desktop folder, and take no file
            // name while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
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
            Directory.Delete(Folder, true);
        }

        public void Start()
        {
            Form = new Form();
            Mdx = new MdxControl();
            Mdx.Dock = DockStyle.Fill;
            Form.Controls.Add(Mdx);
            Mdx.Load += delegate { Mdx.SetNames(Folder, new[] { "Main", "Second" }); };
            Form.Show();
            Application.DoEvents();
        }

        public void Close()
        {
            if (Form != null)
                Form.Close();
            Form = null;
        }

        /// <summary>A private field of the MdxControl.</summary>
        public T Field<T>(string name)
        {
            return Get<T>(Mdx, name);
        }

        /// <summary>A private field of o, declared in its class or a base class.</summary>
        public static T Get<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public ToolStripComboBox Templates { get { return Field<ToolStripComboBox>("toolStripComboBoxTemplates"); } }

        public ToolStripComboBox Layouts { get { return Field<ToolStripComboBox>("toolStripComboBoxLayouts"); } }

        public static string[] Names(ToolStripComboBox combo)
        {
            return combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>Saves the current template as the editor does and loads its file back.</summary>
        public MdxTemplate Saved(string name)
        {
            Mdx.Save();
            MdxTemplate saved = new MdxTemplate();
            saved.Load(name, Path.Combine(Folder, name + ".pmdx"));
            return saved;
        }

        /// <summary>Saves a template made by the test into the folder and starts the editor again over it.</summary>
        public void Open(MdxTemplate t)
        {
            t.Save(Path.Combine(Folder, t.Name + ".pmdx"));
            Close();
            Start();
        }

        public string[] Files()
        {
            return Directory.GetFiles(Folder, "*.pmdx").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
        }

        /// <summary>Answers the next modal form of type T that opens while click runs.</summary>
        public static void Answer<T>(Action click, Action<T> answer) where T : Form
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

        /// <summary>Creates a template through the New button and the Name dialog.</summary>
        public void NewTemplate(string name)
        {
            Answer<Name>(Field<ToolStripButton>("toolStripButtonNewTemplate").PerformClick, dialog =>
            {
                Get<TextBox>(dialog, "textBoxName").Text = name;
                Get<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        /// <summary>Adds the layout of the given stationery through the Add layout menu.</summary>
        public void AddLayout(string stationery)
        {
            ToolStripDropDownButton add = Field<ToolStripDropDownButton>("toolStripDropDownButtonAddLayout");
            add.ShowDropDown();
            add.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == stationery).PerformClick();
            add.HideDropDown();
        }

        /// <summary>Clicks the button of the given result in the message box that click opens.</summary>
        public static void Confirm(Action click, DialogResult result)
        {
            Answer<Form>(click, box => AllControls(box).OfType<Button>().First(b => b.Text == result.ToString()).PerformClick());
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        /// <summary>Gives the file dialog that click opens the path and confirms it.</summary>
        public static void ChooseFile(Action click, string path)
        {
            Answer<Form>(click, dialogForm =>
            {
                FileDialog owner = null;
                for (Type t = dialogForm.GetType(); owner == null; t = t.BaseType)
                    owner = t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Select(f => f.GetValue(dialogForm)).OfType<FileDialog>().FirstOrDefault();
                Get<ComboBox>(owner, "fileNameComboBox").Text = path;
                Get<Button>(owner, "openSaveButton").PerformClick();
            });
        }
    }

    /// <summary>
    /// Template and layout management through MdxControl's toolbar. Template saves write the date format into the
    /// registry that other tests read, so these run apart.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class EditorTests : IDisposable
    {
        private readonly EditorHost host = new EditorHost();

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void NewTemplateIsNamedInTheDialogWhichRefusesEmptyAndTakenNames()
        {
            host.NewTemplate("Invoice");
            EditorHost.Get<TextBox>(host.Field<TemplateControl>("templateControl1"), "textBoxFolder").Text = "/tmp/invoices";
            bool[] okEnabled = null;
            EditorHost.Answer<Name>(host.Field<ToolStripButton>("toolStripButtonNewTemplate").PerformClick, dialog =>
            {
                TextBox box = EditorHost.Get<TextBox>(dialog, "textBoxName");
                Button ok = EditorHost.Get<Button>(dialog, "buttonOK");
                box.Text = "";
                bool empty = ok.Enabled;
                box.Text = "invoice";
                bool taken = ok.Enabled;
                box.Text = "Order";
                okEnabled = new[] { empty, taken, ok.Enabled };
                ok.PerformClick();
            });

            Assert.Equal(new[] { false, false, true }, okEnabled);
            Assert.Equal(new[] { "Invoice", "Order" }, host.Files());
            Assert.Equal(new[] { "Invoice", "Order" }, EditorHost.Names(host.Templates));
            Assert.Equal("Order", host.Templates.Text);
            // The Invoice edit left unsaved is saved with Invoice when Order is made, not carried into Order.
            Assert.Equal("/tmp/invoices", host.Saved("Invoice").OutputFolder);
            Assert.NotEqual("/tmp/invoices", host.Saved("Order").OutputFolder);
        }

        [Fact]
        public void TemplateIsRenamedCopiedAndDeleted()
        {
            host.NewTemplate("Invoice");
            EditorHost.Answer<Name>(host.Field<ToolStripButton>("toolStripButtonRenameTemplate").PerformClick, dialog =>
            {
                EditorHost.Get<TextBox>(dialog, "textBoxName").Text = "Bill";
                EditorHost.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal(new[] { "Bill" }, host.Files());
            Assert.Equal(new[] { "Bill" }, EditorHost.Names(host.Templates));

            EditorHost.Answer<Name>(host.Field<ToolStripButton>("toolStripButtonCopyTemplate").PerformClick, dialog =>
            {
                EditorHost.Get<TextBox>(dialog, "textBoxName").Text = "Copy";
                EditorHost.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal(new[] { "Bill", "Copy" }, host.Files());
            Assert.Equal(new[] { "Bill", "Copy" }, EditorHost.Names(host.Templates).OrderBy(n => n).ToArray());
            Assert.Equal("Copy", host.Templates.Text);

            EditorHost.Confirm(host.Field<ToolStripButton>("toolStripButtonDeleteTemplate").PerformClick, DialogResult.Yes);
            Assert.Equal(new[] { "Bill" }, host.Files());
            Assert.Equal(new[] { "Bill" }, EditorHost.Names(host.Templates));
        }

        [Fact]
        public void LayoutsAreAddedFromTheStationeriesAndDeleted()
        {
            host.NewTemplate("Invoice");
            ToolStripDropDownButton add = host.Field<ToolStripDropDownButton>("toolStripDropDownButtonAddLayout");
            add.ShowDropDown();
            Assert.Equal(new[] { "Main", "Second" }, add.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            add.DropDownItems[1].PerformClick();
            add.HideDropDown();
            Assert.Equal("Second", host.Layouts.Text);
            Assert.Equal(1, host.Field<TabControl>("tabControl1").SelectedIndex);

            EditorHost.Confirm(host.Field<ToolStripButton>("toolStripButtonDeleteLayout").PerformClick, DialogResult.Yes);
            Assert.Empty(host.Saved("Invoice").Layouts);
            Assert.Equal(new[] { "<DEFAULT>" }, EditorHost.Names(host.Layouts));
        }

        [Fact]
        public void TemplatesAreExportedAndImportedOneByOneAndAllInOneZip()
        {
            host.NewTemplate("Invoice");
            host.NewTemplate("Order");
            string exported = Path.Combine(host.Folder, "out", "Order.pmdx");
            string all = Path.Combine(host.Folder, "out", "all.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(exported));
            EditorHost.ChooseFile(host.Field<ToolStripButton>("toolStripButtonExport").PerformClick, exported);
            EditorHost.ChooseFile(host.Field<ToolStripButton>("toolStripButtonExportAll").PerformClick, all);
            Assert.True(File.Exists(exported));

            EditorHost.ChooseFile(host.Field<ToolStripButton>("toolStripButtonImport").PerformClick, exported);
            Assert.Equal(new[] { "Invoice", "Order", "Order1" }, host.Files());
            Assert.Equal("Order1", host.Templates.Text);

            EditorHost.ChooseFile(host.Field<ToolStripButton>("toolStripButtonImport").PerformClick, all);
            Assert.Equal(new[] { "Invoice", "Invoice1", "Order", "Order1", "Order2" }, host.Files());
            Assert.Equal(5, host.Templates.Items.Count);
        }

        [Fact]
        public void TheLastTemplateAndLayoutComeBackAtTheNextStart()
        {
            host.NewTemplate("Invoice");
            host.NewTemplate("Order");
            host.AddLayout("Main");
            host.Templates.SelectedIndex = 0;
            host.Templates.SelectedIndex = 1;
            host.Layouts.SelectedIndex = 1;
            host.Close();

            host.Start();
            Assert.Equal("Order", host.Templates.Text);
            Assert.Equal("Main", host.Layouts.Text);
        }

        [Fact]
        public void SavingMapsThePrototypePagesPastTheBlankPageThatTheTemplateRemoves()
        {
            MdxTemplate t = new MdxTemplate();
            t.Name = "Shifts";
            t.White = true;
            t.CheckText = true;
            MdxCondition or = new MdxCondition("", "OR", "", "", "", false, "", false, 2);
            t.Condition.AddCondition(or);
            or.AddCondition(new MdxCondition("D", "Condition", "Invoice", "1", "<PAGE>", false, "", false, 2));
            MdxLayout layout = new MdxLayout("Main");
            layout.Prototype = "proto.pdf";
            layout.PrototypeData = VintaTestPdfs.TextPages(new object[] { "Invoice 4711", 20, 30 }, new object[0], new object[] { "Total", 20, 30 });
            t.Layouts.Add(layout);
            host.Open(t);
            host.Layouts.SelectedIndex = 1;

            Assert.Equal(new[] { 0, 1, 0, 2 }, host.Saved("Shifts").Layouts.Single(l => l.Name == "Main").PageShifts);
        }
    }
}
