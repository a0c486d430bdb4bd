using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalvoVelCore;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The template tab's conditions and output settings, edited in the editor (MdxControl), saved with the template
    /// and loaded back.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class TemplateOutputTests : System.IDisposable
    {
        private readonly EditorHost host = new EditorHost();

        public void Dispose()
        {
            host.Dispose();
        }

        private TemplateControl Control { get { return host.Field<TemplateControl>("templateControl1"); } }

        private T Get<T>(string name)
        {
            return EditorHost.Get<T>(Control, name);
        }

        /// <summary>Opens a placeholder menu with its button and clicks the entry of the given text.</summary>
        private void Insert(string box, string button, string menu, string text)
        {
            Get<TextBox>(box).SelectionStart = Get<TextBox>(box).Text.Length;
            Get<Button>(button).PerformClick();
            ContextMenuStrip strip = Get<ContextMenuStrip>(menu);
            ToolStripItem item = strip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
            // What a click on the item raises.
            typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(item) });
            strip.Close();
        }

        [Fact]
        public void ConditionsAreEditedAndSaved()
        {
            host.NewTemplate("Conditions");
            Get<TabControl>("tabControl1").SelectedIndex = 1;
            Application.DoEvents();
            ConditionsEditor editor = Control.conditionsEditor1;
            TreeView tree = EditorHost.Get<TreeView>(editor, "treeViewConditions");
            tree.SelectedNode = tree.Nodes[0];
            EditorHost.Get<Button>(editor, "buttonCond").PerformClick();
            Assert.Single(tree.Nodes[0].Nodes);
            EditorHost.Get<TextBox>(editor, "textBoxText").Text = "Invoice";
            EditorHost.Get<CheckBox>(editor, "checkBoxSplit").Checked = true;
            // OR on the root wraps the existing condition.
            tree.SelectedNode = tree.Nodes[0];
            EditorHost.Get<Button>(editor, "buttonOr").PerformClick();
            editor.SplitDocument = true;
            editor.SplitOnCondition = true;

            MdxTemplate saved = host.Saved("Conditions");
            MdxCondition or = saved.Condition.Conditions.Single();
            Assert.Equal("OR", or.Name);
            MdxCondition leaf = or.Conditions.Single();
            Assert.Equal("DS", leaf.Type);
            Assert.Equal("Invoice", leaf.Text);
            Assert.True(saved.SplitDocument && saved.SplitOnCondition);

            host.Close();
            host.Start();
            Assert.StartsWith("TYPE=DS;TEXT=Invoice;PAGES=1-$;", EditorHost.Get<TreeView>(Control.conditionsEditor1, "treeViewConditions").Nodes[0].Nodes[0].Nodes[0].Text);

            // A copied group is pasted whole, the second time too.
            tree = EditorHost.Get<TreeView>(Control.conditionsEditor1, "treeViewConditions");
            ContextMenuStrip menu = EditorHost.Get<ContextMenuStrip>(Control.conditionsEditor1, "contextMenuStripTree");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            menu.Items[0].PerformClick();
            menu.Items[2].PerformClick();
            menu.Items[2].PerformClick();
            Assert.Equal(new[] { 0, 1, 1 }, host.Saved("Conditions").Condition.Conditions.Single().Conditions.Select(c => c.Conditions.Length));
        }

        [Fact]
        public void LayoutRenameAndDeleteChangeOnlyTheConditionsOfThatLayout()
        {
            host.NewTemplate("Layouts");
            MdxTemplate t = new MdxTemplate();
            t.Condition.AddCondition(new MdxCondition("D", "Condition", "a", "1", "", false, "Main", true, 3));
            t.Condition.AddCondition(new MdxCondition("D", "Condition", "b", "1", "", false, "Main2", true, 1));
            t.Condition.AddCondition(new MdxCondition("D", "Condition", "c", "1", "", false, "Main22", false, 2));
            Control.conditionsEditor1.SetCondition(t.Condition, null);

            Control.RenameLayout("Main", "First");
            MdxTemplate saved = host.Saved("Layouts");
            Assert.Equal(new[] { "First", "Main2", "Main22" }, saved.Condition.Conditions.Select(c => c.Layout));
            // Fuzzy distances, 0 for not fuzzy.
            Assert.Equal(new[] { 3, 1, 0 }, saved.Condition.Conditions.Select(c => c.Toler ? c.Distance : 0));

            Control.DeleteLayout("Main2");
            Assert.Equal(new[] { "First", "Main22" }, host.Saved("Layouts").Condition.Conditions.Select(c => c.Layout));
        }

        [Fact]
        public void OutputSettingsWithPlaceholdersAreSavedAndLoadBack()
        {
            host.NewTemplate("Output");
            Get<TabControl>("tabControl1").SelectedIndex = 2;
            Get<TextBox>("textBoxFolder").Text = "/tmp/out/";
            Insert("textBoxFolder", "buttonFolderPerc", "contextMenuStripDest", "%TEMPLATE%");
            Get<TextBox>("textBoxFile").Text = "doc-";
            Insert("textBoxFile", "buttonFilePerc", "contextMenuStripFile", "%COUNTER%");
            Get<RadioButton>("radioButtonCsv").Checked = true;
            Insert("textBoxIdx", "buttonIdx", "contextMenuStripFile", "%OUTPATH%");
            Get<TextBox>("textBoxSep").Text = "|";
            Get<CheckBox>("checkBoxXml").Checked = true;
            Get<ComboBox>("comboBoxOCRLanguage").SelectedIndex = 1;
            Get<ComboBox>("comboBoxOcr").SelectedIndex = 1;
            Get<ComboBox>("comboBoxDecimal").SelectedIndex = 1;
            Get<CheckBox>("checkBoxToler").Checked = false;
            Get<NumericUpDown>("numericUpDownMinHeight").Value = 3;
            Get<CheckBox>("checkBoxRemove").Checked = true;

            MdxTemplate saved = host.Saved("Output");
            Assert.Equal("/tmp/out/%TEMPLATE%", saved.OutputFolder);
            Assert.Equal("doc-%COUNTER%", saved.FileName);
            Assert.Equal("CSV", saved.OutputLink);
            Assert.Equal("%OUTPATH%", saved.IdxSyntax);
            Assert.Equal("|", saved.IdxSep);
            Assert.True(saved.OutputXml && saved.White);
            Assert.Equal(Tesseract.GetId(Get<ComboBox>("comboBoxOCRLanguage").Items[1].ToString()), saved.OcrLanguage);
            Assert.Equal(1, saved.OcrSettings);
            Assert.Equal(1, saved.DecimalSeparator);
            Assert.Equal(1000f, saved.Tolerance);
            Assert.Equal(3f, saved.MinHeight);

            host.Close();
            host.Start();
            Assert.Equal("/tmp/out/%TEMPLATE%", Get<TextBox>("textBoxFolder").Text);
            Assert.Equal("%OUTPATH%", Get<TextBox>("textBoxIdx").Text);
            Assert.True(Get<RadioButton>("radioButtonCsv").Checked);
            Assert.Equal(1, Get<ComboBox>("comboBoxOCRLanguage").SelectedIndex);
            Assert.False(Get<CheckBox>("checkBoxToler").Checked);
        }

        [Fact]
        public void NewTemplateGetsTheModelsSettings()
        {
            host.NewTemplate("NewTemplate");
            MdxTemplate saved = host.Saved("NewTemplate");
            MdxTemplate model = new MdxTemplate();
            Assert.Equal(model.OcrSettings, saved.OcrSettings);
            Assert.Equal(model.DecimalSeparator, saved.DecimalSeparator);
            Assert.Equal(model.ThousandsSeparator, saved.ThousandsSeparator);
            Assert.Equal(model.OcrResolution, saved.OcrResolution);
        }

        [Fact]
        public void MergeAndEmailExtractionDialogsStoreWhatTheEngineReads()
        {
            MdxTemplate t = new MdxTemplate();
            t.Name = "Merge";
            t.AddField(t.CreateField("customer"));
            t.AddField(t.CreateField("number"));
            host.Open(t);

            // Checking merge opens the dialog (its button is hidden in this program).
            EditorHost.Answer<MergeDefinition>(() => Get<CheckBox>("checkBoxMerge").Checked = true, dialog =>
            {
                EditorHost.Get<ComboBox>(dialog, "comboBoxSplit").SelectedItem = "customer";
                EditorHost.Get<ListView>(dialog, "listViewFields").Items.Clear();
                EditorHost.Get<ComboBox>(dialog, "comboBoxField").SelectedItem = "number";
                EditorHost.Get<ComboBox>(dialog, "comboBoxSort").SelectedIndex = 3;
                EditorHost.Get<Button>(dialog, "buttonAdd").PerformClick();
                EditorHost.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            EditorHost.Answer<EMailExtraction>(() => typeof(TemplateControl).GetMethod("buttonDoc_Click",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Control, new object[] { null, null }), dialog =>
            {
                EditorHost.Get<CheckBox>(dialog, "checkBoxEnable").Checked = true;
                EditorHost.Get<RadioButton>(dialog, "radioButtonPages").Checked = true;
                EditorHost.Get<TextBox>(dialog, "textBoxPages").Text = "1-$";
                EditorHost.Get<TextBox>(dialog, "textBoxExcluded").Text = "a@example.org\r\nb@example.org";
                EditorHost.Get<TextBox>(dialog, "textBoxPath").Text = "/tmp/addresses.xls";
                EditorHost.Get<TextBox>(dialog, "textBoxKeyCol").Text = "Key";
                EditorHost.Get<TextBox>(dialog, "textBoxEmailCol").Text = "Mail";
                EditorHost.Get<Button>(dialog, "buttonOK").PerformClick();
            });

            MdxTemplate saved = host.Saved("Merge");
            Assert.Equal("customer", saved.MergeResult.Split);
            Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<string, int>("number", 3) }, saved.MergeResult.Fields);
            EmailSettings mail = saved.EmailSettings;
            Assert.True(mail.EmailExtraction && mail.PageMode);
            Assert.Equal("1-$", mail.PagesList);
            Assert.Equal(new[] { "a@example.org", "b@example.org" }, mail.ExcludeList);
            Assert.Equal(new[] { "/tmp/addresses.xls", "Key", "Mail" }, new[] { mail.EmailPath, mail.KeyCol, mail.EmailCol });
        }
    }
}
