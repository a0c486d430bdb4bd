/*
 * Edits the stamp settings of one template field through a WinForms panel. SetParent links the
 * panel to a TemplateControl, and SetValues copies a field into the controls. After that, each
 * change handler writes its own property back to whatever field GetMdxField returns and calls
 * SetDirty. Two shared switches, enableEvents and a temporarily nulled parent, stop programmatic
 * loads from echoing back into the field, and maskAngle adds a third switch for the angle alone.
 * LoadBarcodes rebuilds the barcode type list whenever the filter changes, and the placeholder
 * menu inserts tokens, including area names from SetAreas, into the stamp text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Vintasoft.Barcode;
using VintaPlugin;

namespace MdxComponents
{
    /// <summary>
    /// Property panel for one stamp field. Every edit is written straight to the field returned by
    /// parent.GetMdxField() and marks the template dirty. Nothing is written while parent is null
    /// or the handlers are muted.
    /// </summary>
    public class StampProps : UserControl
    {
        /// <summary>
        /// Supplies the field being edited and receives the SetDirty calls. While it is null,
        /// handlers still do their UI work, such as enabling controls or rebuilding the barcode
        /// list, but store nothing.
        /// </summary>
        private ZalvoVel.TemplateControl parent;
        /// <summary>
        /// May be null, in which case the placeholder menu shows only its fixed entries.
        /// </summary>
        private string[] areas;
        /// <summary>
        /// Keeps the array reference as given. The area names are read again each time the
        /// placeholder menu opens, so later changes to the array show up there.
        /// </summary>
        public void SetAreas(string[] areas)
        {
            this.areas = areas;
        }

        public StampProps()
        {
            // Set before InitializeComponent so that the values the designer assigns go through
            // the handlers. Parent is still null at that point, so those handlers write nothing to
            // any field.
            enableEvents = true;
            InitializeComponent();

            // Each installed family name joins the designer's own entries in the sorted font list.
            // A name given later through Text is matched against these items.
            foreach (FontFamily f in FontFamily.Families)
            {
                comboBoxStampFont.Items.Add(f.Name);
            }
            foreach (Vintasoft.Barcode.BarcodeType b in
                                VintaPlugin.VintaEngine.GetBarcodes(true, true))
            {
            }

            colorComboBoxStampColor.InitColors();
            colorComboBoxStampColor.SelectedItem = Color.Black;
            // Resets the controls to their defaults. Parent is null during construction, so no
            // field is touched.
            ClearFields();
        }

        /// <summary>
        /// Every change handler checks this switch first. Only SetValues turns it off, and
        /// SetValues sets it back to true once it returns normally.
        /// </summary>
        bool enableEvents;
        #region accessors

        /// <summary>
        /// Only stores the reference and leaves the controls showing whatever they already hold.
        /// Call SetValues afterwards to display the new field's values.
        /// </summary>
        public void SetParent(ZalvoVel.TemplateControl parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Puts every control back to its default. Parent is detached for the duration so that the
        /// change handlers fire but cannot overwrite the selected field with defaults. enableEvents
        /// stays true here, so the filter handler still reloads the barcode list.
        /// </summary>
        public void ClearFields()
        {
            ZalvoVel.TemplateControl p = this.parent;
            this.parent = null;

            textBoxText.Text = "";
            comboBoxStampFont.Text = "Arial";
            checkBoxStampBold.Checked = false;
            checkBoxStampItalic.Checked = false;
            checkBoxStampOutl.Checked = false;
            checkBoxStampUnderline.Checked = false;
            checkBoxStampStrikeout.Checked = false;
            colorComboBoxStampColor.SelectedItem = Color.Black;
            numericUpDownStampSize.Value = 10;
            comboBoxHorzAlign.SelectedIndex = 0;
            comboBoxVertAlign.SelectedIndex = 0;
            // The box is cleared before the filter is reset below. Any LoadBarcodes call made by
            // the filter handler therefore sees barcode mode off and picks no fallback type.
            checkBoxBarcode.Checked = false;
            // -1 clears the selection, so LoadBarcodes has no previous type to restore.
            comboBoxBarcodes.SelectedIndex = -1;
            comboBoxFilter.SelectedIndex = 0;
            textBoxPages.Text = "1";
            numericUpDownAngle.Value = 0;

            // Restores the caller's parent even though every handler above saw null.
            this.parent = p;
        }
        /// <summary>
        /// Loads a field into the controls. Both guards are raised: enableEvents stops every
        /// handler, and a null parent is a second barrier. Neither one may be dropped on its own,
        /// or loading a field would write its values back one at a time and mark the template
        /// dirty.
        /// </summary>
        public void SetValues(ZalvoVel.MdxField mdx)
        {
            enableEvents = false;

            ZalvoVel.TemplateControl p = this.parent;
            this.parent = null;
            textBoxText.Text = mdx.StampText;
            comboBoxStampFont.Text = mdx.StampFont;
            checkBoxStampBold.Checked = mdx.StampBold;
            checkBoxStampItalic.Checked = mdx.StampItalic;
            checkBoxStampOutl.Checked = mdx.StampOutline;
            checkBoxStampUnderline.Checked = mdx.StampUnderline;
            checkBoxStampStrikeout.Checked = mdx.StampStrikeout;
            colorComboBoxStampColor.SelectedItem = mdx.StampForeColor;
            // The field stores a float but the control needs a decimal. A value outside the
            // control's range, such as below the minimum of 1, makes the assignment throw.
            numericUpDownStampSize.Value = Convert.ToDecimal(mdx.StampFontSize);
            // Alignment values go straight into the three-item combos, so a stored value outside
            // -1 to 2 makes the setter throw.
            comboBoxHorzAlign.SelectedIndex = mdx.StampAlign;
            comboBoxVertAlign.SelectedIndex = mdx.StampVertAlign;


            // An empty StampBarCode means the stamp is plain text. Any non-empty value turns on
            // barcode mode.
            checkBoxBarcode.Checked = mdx.StampBarCode.Length > 0;
            // The checkbox handler is muted here, so the enabled states it would normally set are
            // applied by hand.
            labelFilter.Enabled = checkBoxBarcode.Checked;
            comboBoxBarcodes.Enabled = checkBoxBarcode.Checked;
            comboBoxFilter.Enabled = checkBoxBarcode.Checked;
            // The index must be 0, 1 or 2, the filter combo's three items, or the assignment
            // throws.
            comboBoxFilter.SelectedIndex = mdx.StampBarcodeFilter;
            // The list offers the types of the field's filter, as its handler would load them.
            LoadBarcodes();
            // maskAngle is a further guard on the angle handler alone. The angle must lie between
            // 0 and 359, or the assignment throws.
            maskAngle = true;
            numericUpDownAngle.Value = mdx.StampAngle;
            maskAngle = false;

            // The barcode is stored as text, and that text is what the combo displays for the
            // type, so the entry is found by its ToString(). If no entry matches, the previous
            // selection stays in place.
            foreach (Vintasoft.Barcode.BarcodeType b in comboBoxBarcodes.Items)
            {
                // The match is exact and case-sensitive, unlike the lower-case default search in
                // LoadBarcodes. If LoadBarcodes already picked a default in barcode mode and
                // nothing matches, that pick stays on screen. The field's own StampBarCode is not
                // changed, because every handler is muted.
                if (b.ToString() == mdx.StampBarCode)
                {
                    comboBoxBarcodes.SelectedItem = b;
                    break;
                }
            }
            textBoxPages.Text = mdx.StampPages;

            this.parent = p;
            // Reopened last, after parent is back, so the next handler to fire sees both guards
            // open together.
            enableEvents = true;
        }
        #endregion

        /// <summary>
        /// Rebuilds the barcode list for the current filter. Index 0 shows both groups, 1 only the
        /// first group and 2 only the second. Example: index 2 calls GetBarcodes(false, true).
        /// </summary>
        private void LoadBarcodes()
        {
            // 0 stands for no earlier selection. Assigning a value that is not in the list leaves
            // nothing selected.
            Vintasoft.Barcode.BarcodeType oldCode = 0;
            // SelectedItem holds a BarcodeType, because only those values are ever added to this
            // list.
            if (comboBoxBarcodes.SelectedItem != null)
            {
                oldCode = (Vintasoft.Barcode.BarcodeType)comboBoxBarcodes.SelectedItem;
            }
            comboBoxBarcodes.Items.Clear();
            // An index of -1 gives the same flags as 0, so both groups are offered. The combo is
            // Sorted, so items sit in text order whatever order GetBarcodes returns them in.
            foreach (Vintasoft.Barcode.BarcodeType b in
                 VintaEngine.GetBarcodes(comboBoxFilter.SelectedIndex < 2,
                                             comboBoxFilter.SelectedIndex != 1))
            {
                // None is no type to stamp, and stays free to mean no earlier selection.
                if (b != Vintasoft.Barcode.BarcodeType.None)
                    comboBoxBarcodes.Items.Add(b);
            }
            // Keeps the user's type if the new filter still offers it, which avoids a needless
            // change to the field.
            comboBoxBarcodes.SelectedItem = oldCode;
            // A fallback is applied only in barcode mode, and only when the old type is gone and
            // the list is not empty. Names are matched in lower case, and if the default name is
            // absent nothing is selected.
            if (checkBoxBarcode.Checked && comboBoxBarcodes.SelectedIndex < 0 && comboBoxBarcodes.Items.Count > 0)
            {
                // The index i is a position in the sorted list. Example: with filter 1 and an old
                // type that the new list lacks, the selection ends on the entry named code39 if
                // one exists, and otherwise stays empty.
                if (comboBoxFilter.SelectedIndex != 2)
                {
                    for (int i = 0; i < comboBoxBarcodes.Items.Count; i++)
                        if (comboBoxBarcodes.Items[i].ToString().ToLower() == "code39")
                        {
                            // Setting the index fires comboBoxBarcodes_SelectedIndexChanged, which
                            // writes the new type to the field.
                            comboBoxBarcodes.SelectedIndex = i;
                            return;
                        }
                }
                else
                {
                    for (int i = 0; i < comboBoxBarcodes.Items.Count; i++)
                        if (comboBoxBarcodes.Items[i].ToString().ToLower() == "qr")
                        {
                            comboBoxBarcodes.SelectedIndex = i;
                            return;
                        }
                }
            }
        }

        private void comboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadBarcodes runs before the filter index is written to the field, so the field's
            // StampBarCode may already have been updated by the fallback selection.
            if (!enableEvents)
                return;
            // Runs before the parent check, so the list matches the new filter even when no field
            // is attached.
            LoadBarcodes();
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // The raw index is stored, and SetValues later feeds it straight back into
                    // SelectedIndex.
                    mark.StampBarcodeFilter = comboBoxFilter.SelectedIndex;
                    parent.SetDirty();
                }
            }

        }

        private void checkBoxBarcode_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            // These enabled states follow the box even with no parent attached, since they are set
            // before the parent check.
            comboBoxBarcodes.Enabled = checkBoxBarcode.Checked;
            labelFilter.Enabled = checkBoxBarcode.Checked;
            comboBoxFilter.Enabled = checkBoxBarcode.Checked;
            if (parent != null)
            {
                // If the box is checked but no type is selected, comboBoxBarcodes.Text is empty.
                // An empty string is then stored, and the field still reads as a text stamp until
                // the selection below fires its own handler.
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // An unchecked box clears the barcode, which is how SetValues later tells text
                    // stamps from barcode stamps.
                    mark.StampBarCode = checkBoxBarcode.Checked ? (comboBoxBarcodes.Text) : "";
                    parent.SetDirty();
                }
            }
            // Runs after the write above. Picking index 0 fires the barcode handler, which then
            // replaces the text just stored.
            if (checkBoxBarcode.Checked && comboBoxBarcodes.SelectedIndex < 0 && comboBoxBarcodes.Items.Count > 0)
            {
                // Index 0 is the first entry in sorted order, not the code39 or qr default that
                // LoadBarcodes prefers.
                comboBoxBarcodes.SelectedIndex = 0;
            }
        }

        private void textBoxText_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // Runs on each keystroke and on each programmatic Text change, and every run
                    // marks the template dirty. The placeholder insert relies on this to store its
                    // result.
                    mark.StampText = textBoxText.Text;
                    parent.SetDirty();
                }
            }
        }

        private void comboBoxStampFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // For this DropDownList combo, Text is the name of the selected item.
                    mark.StampFont = comboBoxStampFont.Text;
                    parent.SetDirty();
                }
            }
        }

        private void checkBoxStampBold_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampBold = checkBoxStampBold.Checked;
                    parent.SetDirty();
                }
            }
        }

        private void checkBoxStampItalic_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampItalic = checkBoxStampItalic.Checked;
                    parent.SetDirty();
                }
            }
        }

        private void checkBoxStampOutl_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampOutline = checkBoxStampOutl.Checked;
                    parent.SetDirty();
                }
            }
        }

        private void colorComboBoxStampColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // The colour combo holds Color values. A null SelectedItem would make this
                    // unboxing throw.
                    mark.StampForeColor = (Color)colorComboBoxStampColor.SelectedItem;
                    parent.SetDirty();
                }
            }
        }

        private void numericUpDownStampSize_ValueChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // Converts the decimal to float. The control's minimum of 1 keeps the stored
                    // size positive.
                    mark.StampFontSize = (float)numericUpDownStampSize.Value;
                    parent.SetDirty();
                }
            }
        }

        private void comboBoxHorzAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // Both alignment handlers store the combo index, which SetValues writes back
                    // to SelectedIndex.
                    mark.StampAlign = comboBoxHorzAlign.SelectedIndex;
                    parent.SetDirty();
                }
            }
        }

        private void comboBoxVertAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampVertAlign = comboBoxVertAlign.SelectedIndex;
                    parent.SetDirty();
                }
            }
        }
        /// <summary>
        /// Fires for user picks and also for the indexes that LoadBarcodes and
        /// checkBoxBarcode_CheckedChanged set, so a fallback or first-entry pick reaches the field
        /// too. The exception is while SetValues has events muted.
        /// </summary>
        private void comboBoxBarcodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // Text is the display text of the selected type, or empty when nothing is
                    // selected, and SetValues reads an empty value as no barcode.
                    mark.StampBarCode = comboBoxBarcodes.Text;
                    parent.SetDirty();
                }
            }
        }

        private void textBoxPages_TextChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // Page targets are stored as the raw text typed by the user, with no parsing
                    // here.
                    mark.StampPages = textBoxPages.Text;
                    parent.SetDirty();
                }
            }
        }

        /// <summary>
        /// InitializeComponent wires this handler to checkBoxStampUnderline, and
        /// checkBoxStrikeout_CheckedChanged to checkBoxStampStrikeout.
        /// </summary>
        private void checkBoxUnderline_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampUnderline = checkBoxStampUnderline.Checked;
                    parent.SetDirty();
                }
            }
        }

        private void checkBoxStrikeout_CheckedChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            if (parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    mark.StampStrikeout = checkBoxStampStrikeout.Checked;
                    parent.SetDirty();
                }
            }
        }

        private void buttonPerc_Click(object sender, EventArgs e)
        {
            // Opens the placeholder menu just below the button's lower-left corner.
            contextMenuStripPerc.Show(buttonPerc.PointToScreen(new Point(0,
                                            buttonPerc.Height)));
        }

        /// <summary>
        /// Inserts the clicked placeholder at the caret, replacing any selected text. Example: text
        /// "ab", caret 1, placeholder "X" gives "aXb" with the caret left at 2. Any exception is
        /// swallowed, so the text stays unchanged.
        /// </summary>
        private void contextMenuStripPerc_ItemClicked(object sender,
                                                ToolStripItemClickedEventArgs e)
        {
            try
            {
                string s = e.ClickedItem.Text;
                // The menu text is passed through TrimPerc before it is inserted.
                s = ZalvoVel.ZalvoVelHelper.TrimPerc(s);
                // Describes the caret or the highlighted span that the placeholder replaces.
                int sel = textBoxText.SelectionStart;
                int sl = textBoxText.SelectionLength;
                if (sel < 0)
                {
                    sel = textBoxText.Text.Length;
                    sl = 0;
                }

                // Assigning Text fires textBoxText_TextChanged, which stores the new text in the
                // field.
                textBoxText.Text = textBoxText.Text.Substring(0, sel) + s +
                     textBoxText.Text.Substring(sel + sl);

                // Assigning Text moves the caret to the start, so the caret is placed again, just
                // after the inserted token.
                textBoxText.SelectionStart = sel + s.Length;

                // Puts focus back in the text box so that typing continues at the caret placed
                // above.
                textBoxText.Focus();
            }
            catch { }
        }

        private void contextMenuStripPerc_Opening(object sender,
                                            System.ComponentModel.CancelEventArgs e)
        {
            // The first 10 items are the fixed designer entries, ending with the separator. Area
            // items added on earlier openings are removed first so they do not pile up as
            // duplicates.
            while (contextMenuStripPerc.Items.Count > 10)
                contextMenuStripPerc.Items.RemoveAt(10);
            if (areas != null)
            {
                // Area entries go after the fixed ones and are handled by the same ItemClicked
                // handler, so they also pass through TrimPerc when clicked.
                foreach (string a in areas)
                {
                    // Each area becomes a placeholder of the form %AREA-name%.
                    contextMenuStripPerc.Items.Add("%AREA-" + a + "%");
                }
            }
        }

        /// <summary>
        /// True only while SetValues assigns the angle, and read only by the angle handler.
        /// </summary>
        bool maskAngle;
        private void numericUpDownAngle_ValueChanged(object sender, EventArgs e)
        {
            if (!enableEvents)
                return;
            // Skipped while SetValues loads the angle, so that the stored value is not written
            // back to the field.
            if (!maskAngle && parent != null)
            {
                ZalvoVel.MdxField mark = parent.GetMdxField();
                if (mark != null)
                {
                    // The control allows 0 to 359 with no decimals, so the cast loses nothing.
                    mark.StampAngle = (int)numericUpDownAngle.Value;
                    parent.SetDirty();
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns contextMenuStripPerc and toolTip1, which were created with it and
            // are not in Controls. The controls in Controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Button buttonPerc;
        private System.Windows.Forms.CheckBox checkBoxStampOutl;
        private System.Windows.Forms.Label labelStamp6;
        private System.Windows.Forms.CheckBox checkBoxStampItalic;
        private System.Windows.Forms.CheckBox checkBoxStampBold;
        private System.Windows.Forms.NumericUpDown numericUpDownStampSize;
        private System.Windows.Forms.Label labelStamp5;
        /// <summary>
        /// A sorted DropDownList that holds the designer's entries plus each installed font family
        /// name.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStampFont;
        private System.Windows.Forms.Label labelStamp4;
        /// <summary>
        /// Holds Color values, which the colour handler unboxes.
        /// </summary>
        private ColorComboBox colorComboBoxStampColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxHorzAlign;
        private System.Windows.Forms.ComboBox comboBoxVertAlign;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxBarcode;
        /// <summary>
        /// Holds BarcodeType values rather than strings, kept in sorted order. The casts in
        /// LoadBarcodes and the ToString match in SetValues depend on this.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBarcodes;
        private System.Windows.Forms.Label labelFilter;
        /// <summary>
        /// Its three items map to the group flags that LoadBarcodes passes to GetBarcodes.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPages;
        private System.Windows.Forms.CheckBox checkBoxStampUnderline;
        private System.Windows.Forms.CheckBox checkBoxStampStrikeout;
        /// <summary>
        /// Its ten designer items must stay first and stay ten in number. Otherwise the Opening
        /// handler either removes fixed entries or keeps stale area items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPerc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem currentPagePAGEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pageCountPAGESToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// The tenth fixed entry, a separator whatever its name says, after which the area items
        /// are appended.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownAngle;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StampProps));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.buttonPerc = new System.Windows.Forms.Button();
            this.checkBoxStampOutl = new System.Windows.Forms.CheckBox();
            this.labelStamp6 = new System.Windows.Forms.Label();
            this.checkBoxStampItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxStampBold = new System.Windows.Forms.CheckBox();
            this.numericUpDownStampSize = new System.Windows.Forms.NumericUpDown();
            this.labelStamp5 = new System.Windows.Forms.Label();
            this.comboBoxStampFont = new System.Windows.Forms.ComboBox();
            this.labelStamp4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxHorzAlign = new System.Windows.Forms.ComboBox();
            this.comboBoxVertAlign = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxBarcode = new System.Windows.Forms.CheckBox();
            this.comboBoxBarcodes = new System.Windows.Forms.ComboBox();
            this.labelFilter = new System.Windows.Forms.Label();
            this.comboBoxFilter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPages = new System.Windows.Forms.TextBox();
            this.checkBoxStampUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxStampStrikeout = new System.Windows.Forms.CheckBox();
            this.contextMenuStripPerc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.currentPagePAGEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageCountPAGESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownAngle = new System.Windows.Forms.NumericUpDown();
            this.colorComboBoxStampColor = new MdxComponents.ColorComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStampSize)).BeginInit();
            this.contextMenuStripPerc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textBoxText
            // 
            resources.ApplyResources(this.textBoxText, "textBoxText");
            this.textBoxText.Name = "textBoxText";
            this.toolTip1.SetToolTip(this.textBoxText, resources.GetString("textBoxText.ToolTip"));
            this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
            // 
            // buttonPerc
            // 
            resources.ApplyResources(this.buttonPerc, "buttonPerc");
            this.buttonPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonPerc.Name = "buttonPerc";
            this.toolTip1.SetToolTip(this.buttonPerc, resources.GetString("buttonPerc.ToolTip"));
            this.buttonPerc.UseVisualStyleBackColor = true;
            this.buttonPerc.Click += new System.EventHandler(this.buttonPerc_Click);
            // 
            // checkBoxStampOutl
            // 
            resources.ApplyResources(this.checkBoxStampOutl, "checkBoxStampOutl");
            this.checkBoxStampOutl.Name = "checkBoxStampOutl";
            this.toolTip1.SetToolTip(this.checkBoxStampOutl, resources.GetString("checkBoxStampOutl.ToolTip"));
            this.checkBoxStampOutl.UseVisualStyleBackColor = true;
            this.checkBoxStampOutl.CheckedChanged += new System.EventHandler(this.checkBoxStampOutl_CheckedChanged);
            // 
            // labelStamp6
            // 
            resources.ApplyResources(this.labelStamp6, "labelStamp6");
            this.labelStamp6.Name = "labelStamp6";
            this.toolTip1.SetToolTip(this.labelStamp6, resources.GetString("labelStamp6.ToolTip"));
            // 
            // checkBoxStampItalic
            // 
            resources.ApplyResources(this.checkBoxStampItalic, "checkBoxStampItalic");
            this.checkBoxStampItalic.Name = "checkBoxStampItalic";
            this.toolTip1.SetToolTip(this.checkBoxStampItalic, resources.GetString("checkBoxStampItalic.ToolTip"));
            this.checkBoxStampItalic.UseVisualStyleBackColor = true;
            this.checkBoxStampItalic.CheckedChanged += new System.EventHandler(this.checkBoxStampItalic_CheckedChanged);
            // 
            // checkBoxStampBold
            // 
            resources.ApplyResources(this.checkBoxStampBold, "checkBoxStampBold");
            this.checkBoxStampBold.Name = "checkBoxStampBold";
            this.toolTip1.SetToolTip(this.checkBoxStampBold, resources.GetString("checkBoxStampBold.ToolTip"));
            this.checkBoxStampBold.UseVisualStyleBackColor = true;
            this.checkBoxStampBold.CheckedChanged += new System.EventHandler(this.checkBoxStampBold_CheckedChanged);
            // 
            // numericUpDownStampSize
            // 
            resources.ApplyResources(this.numericUpDownStampSize, "numericUpDownStampSize");
            this.numericUpDownStampSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStampSize.Name = "numericUpDownStampSize";
            this.toolTip1.SetToolTip(this.numericUpDownStampSize, resources.GetString("numericUpDownStampSize.ToolTip"));
            this.numericUpDownStampSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownStampSize.ValueChanged += new System.EventHandler(this.numericUpDownStampSize_ValueChanged);
            // 
            // labelStamp5
            // 
            resources.ApplyResources(this.labelStamp5, "labelStamp5");
            this.labelStamp5.Name = "labelStamp5";
            this.toolTip1.SetToolTip(this.labelStamp5, resources.GetString("labelStamp5.ToolTip"));
            // 
            // comboBoxStampFont
            // 
            resources.ApplyResources(this.comboBoxStampFont, "comboBoxStampFont");
            this.comboBoxStampFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStampFont.FormattingEnabled = true;
            this.comboBoxStampFont.Items.AddRange(new object[] {
            resources.GetString("comboBoxStampFont.Items"),
            resources.GetString("comboBoxStampFont.Items1"),
            resources.GetString("comboBoxStampFont.Items2")});
            this.comboBoxStampFont.Name = "comboBoxStampFont";
            this.comboBoxStampFont.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxStampFont, resources.GetString("comboBoxStampFont.ToolTip"));
            this.comboBoxStampFont.SelectedIndexChanged += new System.EventHandler(this.comboBoxStampFont_SelectedIndexChanged);
            // 
            // labelStamp4
            // 
            resources.ApplyResources(this.labelStamp4, "labelStamp4");
            this.labelStamp4.Name = "labelStamp4";
            this.toolTip1.SetToolTip(this.labelStamp4, resources.GetString("labelStamp4.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // comboBoxHorzAlign
            // 
            resources.ApplyResources(this.comboBoxHorzAlign, "comboBoxHorzAlign");
            this.comboBoxHorzAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHorzAlign.FormattingEnabled = true;
            this.comboBoxHorzAlign.Items.AddRange(new object[] {
            resources.GetString("comboBoxHorzAlign.Items"),
            resources.GetString("comboBoxHorzAlign.Items1"),
            resources.GetString("comboBoxHorzAlign.Items2")});
            this.comboBoxHorzAlign.Name = "comboBoxHorzAlign";
            this.toolTip1.SetToolTip(this.comboBoxHorzAlign, resources.GetString("comboBoxHorzAlign.ToolTip"));
            this.comboBoxHorzAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxHorzAlign_SelectedIndexChanged);
            // 
            // comboBoxVertAlign
            // 
            resources.ApplyResources(this.comboBoxVertAlign, "comboBoxVertAlign");
            this.comboBoxVertAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVertAlign.FormattingEnabled = true;
            this.comboBoxVertAlign.Items.AddRange(new object[] {
            resources.GetString("comboBoxVertAlign.Items"),
            resources.GetString("comboBoxVertAlign.Items1"),
            resources.GetString("comboBoxVertAlign.Items2")});
            this.comboBoxVertAlign.Name = "comboBoxVertAlign";
            this.toolTip1.SetToolTip(this.comboBoxVertAlign, resources.GetString("comboBoxVertAlign.ToolTip"));
            this.comboBoxVertAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxVertAlign_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // checkBoxBarcode
            // 
            resources.ApplyResources(this.checkBoxBarcode, "checkBoxBarcode");
            this.checkBoxBarcode.Name = "checkBoxBarcode";
            this.toolTip1.SetToolTip(this.checkBoxBarcode, resources.GetString("checkBoxBarcode.ToolTip"));
            this.checkBoxBarcode.UseVisualStyleBackColor = true;
            this.checkBoxBarcode.CheckedChanged += new System.EventHandler(this.checkBoxBarcode_CheckedChanged);
            // 
            // comboBoxBarcodes
            // 
            resources.ApplyResources(this.comboBoxBarcodes, "comboBoxBarcodes");
            this.comboBoxBarcodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBarcodes.FormattingEnabled = true;
            this.comboBoxBarcodes.Name = "comboBoxBarcodes";
            this.comboBoxBarcodes.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxBarcodes, resources.GetString("comboBoxBarcodes.ToolTip"));
            this.comboBoxBarcodes.SelectedIndexChanged += new System.EventHandler(this.comboBoxBarcodes_SelectedIndexChanged);
            // 
            // labelFilter
            // 
            resources.ApplyResources(this.labelFilter, "labelFilter");
            this.labelFilter.Name = "labelFilter";
            this.toolTip1.SetToolTip(this.labelFilter, resources.GetString("labelFilter.ToolTip"));
            // 
            // comboBoxFilter
            // 
            resources.ApplyResources(this.comboBoxFilter, "comboBoxFilter");
            this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilter.FormattingEnabled = true;
            this.comboBoxFilter.Items.AddRange(new object[] {
            resources.GetString("comboBoxFilter.Items"),
            resources.GetString("comboBoxFilter.Items1"),
            resources.GetString("comboBoxFilter.Items2")});
            this.comboBoxFilter.Name = "comboBoxFilter";
            this.toolTip1.SetToolTip(this.comboBoxFilter, resources.GetString("comboBoxFilter.ToolTip"));
            this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // textBoxPages
            // 
            resources.ApplyResources(this.textBoxPages, "textBoxPages");
            this.textBoxPages.Name = "textBoxPages";
            this.toolTip1.SetToolTip(this.textBoxPages, resources.GetString("textBoxPages.ToolTip"));
            this.textBoxPages.TextChanged += new System.EventHandler(this.textBoxPages_TextChanged);
            // 
            // checkBoxStampUnderline
            // 
            resources.ApplyResources(this.checkBoxStampUnderline, "checkBoxStampUnderline");
            this.checkBoxStampUnderline.Name = "checkBoxStampUnderline";
            this.toolTip1.SetToolTip(this.checkBoxStampUnderline, resources.GetString("checkBoxStampUnderline.ToolTip"));
            this.checkBoxStampUnderline.UseVisualStyleBackColor = true;
            this.checkBoxStampUnderline.CheckedChanged += new System.EventHandler(this.checkBoxUnderline_CheckedChanged);
            // 
            // checkBoxStampStrikeout
            // 
            resources.ApplyResources(this.checkBoxStampStrikeout, "checkBoxStampStrikeout");
            this.checkBoxStampStrikeout.Name = "checkBoxStampStrikeout";
            this.toolTip1.SetToolTip(this.checkBoxStampStrikeout, resources.GetString("checkBoxStampStrikeout.ToolTip"));
            this.checkBoxStampStrikeout.UseVisualStyleBackColor = true;
            this.checkBoxStampStrikeout.CheckedChanged += new System.EventHandler(this.checkBoxStrikeout_CheckedChanged);
            // 
            // contextMenuStripPerc
            // 
            resources.ApplyResources(this.contextMenuStripPerc, "contextMenuStripPerc");
            this.contextMenuStripPerc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem7,
            this.toolStripSeparator2,
            this.currentPagePAGEToolStripMenuItem,
            this.pageCountPAGESToolStripMenuItem,
            this.toolStripMenuItem1});
            this.contextMenuStripPerc.Name = "contextMenuStripDest";
            this.toolTip1.SetToolTip(this.contextMenuStripPerc, resources.GetString("contextMenuStripPerc.ToolTip"));
            this.contextMenuStripPerc.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPerc_Opening);
            this.contextMenuStripPerc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripPerc_ItemClicked);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // currentPagePAGEToolStripMenuItem
            // 
            resources.ApplyResources(this.currentPagePAGEToolStripMenuItem, "currentPagePAGEToolStripMenuItem");
            this.currentPagePAGEToolStripMenuItem.Name = "currentPagePAGEToolStripMenuItem";
            // 
            // pageCountPAGESToolStripMenuItem
            // 
            resources.ApplyResources(this.pageCountPAGESToolStripMenuItem, "pageCountPAGESToolStripMenuItem");
            this.pageCountPAGESToolStripMenuItem.Name = "pageCountPAGESToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // numericUpDownAngle
            // 
            resources.ApplyResources(this.numericUpDownAngle, "numericUpDownAngle");
            this.numericUpDownAngle.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numericUpDownAngle.Name = "numericUpDownAngle";
            this.toolTip1.SetToolTip(this.numericUpDownAngle, resources.GetString("numericUpDownAngle.ToolTip"));
            this.numericUpDownAngle.ValueChanged += new System.EventHandler(this.numericUpDownAngle_ValueChanged);
            // 
            // colorComboBoxStampColor
            // 
            resources.ApplyResources(this.colorComboBoxStampColor, "colorComboBoxStampColor");
            this.colorComboBoxStampColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorComboBoxStampColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBoxStampColor.FormattingEnabled = true;
            this.colorComboBoxStampColor.Name = "colorComboBoxStampColor";
            this.toolTip1.SetToolTip(this.colorComboBoxStampColor, resources.GetString("colorComboBoxStampColor.ToolTip"));
            this.colorComboBoxStampColor.SelectedIndexChanged += new System.EventHandler(this.colorComboBoxStampColor_SelectedIndexChanged);
            // 
            // StampProps
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownAngle);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBoxStampStrikeout);
            this.Controls.Add(this.checkBoxStampUnderline);
            this.Controls.Add(this.textBoxPages);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxFilter);
            this.Controls.Add(this.labelFilter);
            this.Controls.Add(this.comboBoxBarcodes);
            this.Controls.Add(this.checkBoxBarcode);
            this.Controls.Add(this.comboBoxVertAlign);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxHorzAlign);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.colorComboBoxStampColor);
            this.Controls.Add(this.checkBoxStampOutl);
            this.Controls.Add(this.labelStamp6);
            this.Controls.Add(this.checkBoxStampItalic);
            this.Controls.Add(this.checkBoxStampBold);
            this.Controls.Add(this.numericUpDownStampSize);
            this.Controls.Add(this.labelStamp5);
            this.Controls.Add(this.comboBoxStampFont);
            this.Controls.Add(this.labelStamp4);
            this.Controls.Add(this.buttonPerc);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.label1);
            this.Name = "StampProps";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStampSize)).EndInit();
            this.contextMenuStripPerc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
