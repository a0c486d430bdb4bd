using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MdxComponents;
using Vintasoft.Barcode;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The template tab's fields, their extraction and stamp properties and their barcode types, set through
    /// TemplateControl, saved with the template and shown again when it is loaded.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class TemplateFieldsTests : IDisposable
    {
        private readonly EditorHost host = new EditorHost();

        public void Dispose()
        {
            host.Dispose();
        }

        private TemplateControl Template { get { return host.Field<TemplateControl>("templateControl1"); } }

        private T Tc<T>(string name)
        {
            return EditorHost.Get<T>(Template, name);
        }

        private T Props<T>(string props, string name)
        {
            return EditorHost.Get<T>(Tc<UserControl>(props), name);
        }

        /// <summary>Adds a field through the Add button and selects it.</summary>
        private void AddField()
        {
            Tc<Button>("buttonAddField").PerformClick();
        }

        /// <summary>Restarts the editor, which loads the saved template, and selects its field.</summary>
        private void Reload(int field)
        {
            host.Close();
            host.Start();
            Tc<ListBox>("listBoxFields").SelectedIndex = field;
        }

        /// <summary>Types a new name for the selected field: the key press comes before the text changes.</summary>
        private void TypeName(string name)
        {
            TextBox box = Tc<TextBox>("textBoxField");
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('x') });
            box.Text = name;
        }

        [Fact]
        public void FieldsAreAddedRenamedMovedMarkedAndDeletedWithTheirMarkersAndConditions()
        {
            host.NewTemplate("Fields");
            AddField();
            AddField();
            Tc<TextBox>("textBoxFolder").Text = @"out\%AREA-new field 1%";
            MdxTemplate t = Tc<MdxTemplate>("crtTemplate");
            t.Condition.AddCondition(new MdxCondition("S", "Condition", "x", "1", "new field 1", false, "", false, 2));
            Template.conditionsEditor1.SetCondition(t.Condition, null);

            TypeName("Total");
            Tc<Button>("buttonMoveFieldUp").PerformClick();
            Tc<CheckBox>("checkBoxStamp").Checked = true;
            Tc<ListBox>("listBoxFields").SelectedIndex = 1;
            Tc<CheckBox>("checkBoxMap").Checked = true;

            MdxTemplate saved = host.Saved("Fields");
            Assert.Equal(new[] { "Total", "new field" }, saved.GetFields(true, true).Select(f => f.Name));
            Assert.Equal(new[] { true, false }, saved.GetFields(true, true).Select(f => f.StampType));
            Assert.Equal(new[] { false, true }, saved.GetFields(true, true).Select(f => f.MapType));
            Assert.Equal(new[] { "new field", "Total" }, saved.DefaultLayout.Areas.Select(a => a.Name).OrderBy(n => n));
            Assert.Equal(@"out\%AREA-Total%", saved.OutputFolder);
            Assert.Equal("Total", saved.Condition.Conditions[0].Field);

            Tc<ListBox>("listBoxFields").SelectedIndex = 0;
            Tc<Button>("buttonDeleteField").PerformClick();
            saved = host.Saved("Fields");
            Assert.Equal(new[] { "new field" }, saved.GetFields(true, true).Select(f => f.Name));
            Assert.Equal(new[] { "new field" }, saved.DefaultLayout.Areas.Select(a => a.Name));
            Assert.Equal(@"out\", saved.OutputFolder);
            Assert.DoesNotContain("Total", saved.Condition.Conditions.Select(c => c.Field));

            // A stamp text ending in an unclosed marker does not stop the next field from being added.
            Tc<ListBox>("listBoxFields").SelectedIndex = 0;
            Tc<CheckBox>("checkBoxStamp").Checked = true;
            Props<TextBox>("stampProps1", "textBoxText").Text = "Total %AREA-";
            AddField();
            Assert.Equal(new[] { "new field", "new field 1" }, host.Saved("Fields").GetFields(true, true).Select(f => f.Name));

            // A name set without a key press while the name box has focus (pasted, say) renames the field's zones too.
            Tc<TextBox>("textBoxField").Focus();
            Tc<TextBox>("textBoxField").Text = "Sum";
            Assert.Equal(new[] { "new field", "Sum" }, host.Saved("Fields").DefaultLayout.Areas.Select(a => a.Name).OrderBy(n => n));
        }

        [Fact]
        public void FieldPropertiesAreSavedAndShownAgain()
        {
            host.NewTemplate("Props");
            AddField();
            Props<ComboBox>("fieldProps1", "comboBoxType").SelectedIndex = (int)MdxFieldType.datetime;
            Props<TextBox>("fieldProps1", "textBoxDefValue").Text = "none";
            Props<CheckBox>("fieldProps1", "checkBoxSliding").Checked = true;
            Props<CheckBox>("fieldProps1", "checkBoxRex").Checked = true;
            Props<TextBox>("fieldProps1", "textBoxRex").Text = @"\d+";
            Props<CheckBox>("fieldProps1", "checkBoxMatch").Checked = true;
            Props<NumericUpDown>("fieldProps1", "numericUpDownMatch").Value = 2;
            Props<CheckBox>("fieldProps1", "checkBoxSubstr").Checked = true;
            Props<NumericUpDown>("fieldProps1", "numericUpDownTo").Value = 4;
            Props<TextBox>("fieldProps1", "textBoxTrimStart").Text = "Date:";
            Props<ComboBox>("fieldProps1", "comboBoxLeft").SelectedIndex = 1;
            Props<CheckBox>("fieldProps1", "checkBoxIgnore").Checked = true;
            Props<CheckBox>("fieldProps1", "checkBoxZero").Checked = true;
            Props<CheckBox>("fieldProps1", "checkBoxSpace").Checked = true;
            Props<TextBox>("fieldProps1", "textBoxAdditional").Text = "/";
            Props<TextBox>("fieldProps1", "textBoxDateIn").Text = "dd/mm/yyyy";
            Props<TextBox>("fieldProps1", "textBoxDateOut").Text = "yyyy-mm-dd";
            DataGridView rep = Props<DataGridView>("fieldProps1", "dataGridViewRep");
            Props<Button>("fieldProps1", "buttonAddText").PerformClick();
            rep.EditingControl.Text = "Jan";
            rep.EndEdit();
            rep.EditingControl.Text = "01";
            rep.EndEdit();

            MdxField f = host.Saved("Props").GetFields(true, true)[0];
            Assert.Equal(new object[] { MdxFieldType.datetime, "none", true, @"\d+", 2, true, 4, "Date:", true, true, true, true, "/", "dd/mm/yyyy", "yyyy-mm-dd", "01" },
                new object[] { f.Type, f.DefValue, f.Sliding, f.Regex, f.Match, f.Substring, f.SubstringTo, f.TrimStart, f.BlockStart, f.IgnoreCase, f.RemoveZero, f.RemoveSpaces, f.Additional, f.DateIn, f.DateOut, f.Replace["Jan"] });

            Reload(0);
            Assert.Equal("Date", Props<ComboBox>("fieldProps1", "comboBoxType").Text);
            Assert.Equal(@"\d+", Props<TextBox>("fieldProps1", "textBoxRex").Text);
            Assert.True(Props<CheckBox>("fieldProps1", "checkBoxMatch").Checked);
            Assert.Equal(2, Props<NumericUpDown>("fieldProps1", "numericUpDownMatch").Value);
            Assert.Equal("yyyy-mm-dd", Props<TextBox>("fieldProps1", "textBoxDateOut").Text);
            Assert.Equal("01", Props<DataGridView>("fieldProps1", "dataGridViewRep").Rows[0].Cells[1].Value);
        }

        [Fact]
        public void StampPropertiesAreSavedAndShownAgainWithTheFilteredBarcodeList()
        {
            host.NewTemplate("Stamp");
            AddField();
            AddField();
            Tc<CheckBox>("checkBoxStamp").Checked = true;
            TextBox text = Props<TextBox>("stampProps1", "textBoxText");
            text.Text = "Sum ";
            text.SelectionStart = 4;
            ContextMenuStrip perc = Props<ContextMenuStrip>("stampProps1", "contextMenuStripPerc");
            perc.Show(Point.Empty);
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(perc, new object[] { new ToolStripItemClickedEventArgs(perc.Items[perc.Items.Count - 1]) });
            perc.Close();
            ComboBox font = Props<ComboBox>("stampProps1", "comboBoxStampFont");
            font.SelectedIndex = font.Items.Count - 1;
            Props<NumericUpDown>("stampProps1", "numericUpDownStampSize").Value = 20;
            Props<CheckBox>("stampProps1", "checkBoxStampBold").Checked = true;
            Props<ComboBox>("stampProps1", "colorComboBoxStampColor").SelectedItem = Color.Red;
            Props<ComboBox>("stampProps1", "comboBoxHorzAlign").SelectedIndex = 2;
            Props<NumericUpDown>("stampProps1", "numericUpDownAngle").Value = 90;
            Props<TextBox>("stampProps1", "textBoxPages").Text = "1-2";
            Props<CheckBox>("stampProps1", "checkBoxBarcode").Checked = true;
            Props<ComboBox>("stampProps1", "comboBoxFilter").SelectedIndex = 1;
            Props<ComboBox>("stampProps1", "comboBoxFilter").SelectedIndex = 2;

            MdxField f = host.Saved("Stamp").GetFields(true, true)[1];
            Assert.Equal(new object[] { "Sum %AREA-new field%", font.Text, 20f, true, Color.Red.ToArgb(), 2, 90, "1-2", "QR", 2 },
                new object[] { f.StampText, f.StampFont, f.StampFontSize, f.StampBold, f.StampForeColor.ToArgb(), f.StampAlign, f.StampAngle, f.StampPages, f.StampBarCode, f.StampBarcodeFilter });

            Reload(1);
            ComboBox codes = Props<ComboBox>("stampProps1", "comboBoxBarcodes");
            Assert.Equal("QR", codes.Text);
            Assert.Equal(VintaPlugin.VintaEngine.GetBarcodes(false, true).Select(b => b.ToString()), codes.Items.Cast<object>().Select(b => b.ToString()));
            Assert.Equal("Sum %AREA-new field%", Props<TextBox>("stampProps1", "textBoxText").Text);
        }

        [Fact]
        public void BarcodeTypesOfABarcodeFieldAreSavedAndShownAgain()
        {
            host.NewTemplate("Codes");
            AddField();
            Props<ComboBox>("fieldProps1", "comboBoxType").SelectedIndex = (int)MdxFieldType.barcode;
            ComboBox fields = Tc<ComboBox>("comboBoxBc");
            CheckedListBox types = Tc<CheckedListBox>("checkedListBoxTypes");
            Assert.Equal(new[] { "new field" }, fields.Items.Cast<object>().Select(o => o.ToString()));
            TypeName("Code");
            Assert.Equal(new[] { "Code" }, fields.Items.Cast<object>().Select(o => o.ToString()));
            ((TabControl)Tc<TabPage>("tabPage3").Parent).SelectedTab = Tc<TabPage>("tabPage3");
            Tc<Button>("buttonClear").PerformClick();
            types.SetItemChecked(types.Items.IndexOf(BarcodeType.QR), true);

            Assert.Equal(new[] { "Code39", "QR" }, host.Saved("Codes").GetBarcodeData().Barcodes["Code"].Select(b => b.ToString()).OrderBy(b => b));
            Reload(0);
            types = Tc<CheckedListBox>("checkedListBoxTypes");
            Assert.Equal(new[] { "Code39", "QR" }, types.CheckedItems.Cast<object>().Select(b => b.ToString()).OrderBy(b => b));
        }
    }
}
