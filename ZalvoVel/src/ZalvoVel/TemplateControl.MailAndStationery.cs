/*
 * Handles the template editor's controls for the title, author, subject, keywords and creator
 * boxes, e-mail fields, merge, stationery rows, barcode types and per-field options. Each handler
 * copies values into crtTemplate, mergeResult, the stationery grid rows or the barcode combo's
 * BcItem entries, and almost every change ends in SetDirty. Placeholder menus built from the
 * current fields insert "%AREA-name%" tokens into text boxes, the HTML body editor or the
 * stationery path. Two flags keep programmatic updates from counting as edits: allowMultiUpdate
 * blocks write-back to the selected MultiStationery while ShowMulti or ClearMulti fill the row
 * editor, and skipCheckEvent mutes the barcode ItemCheck handler while ShowBarcodes replays an
 * item's codes. GetBarcodeData and SetBarcodeData move barcode choices between BarcodeData and the
 * BcItem entries, while HideControls and HideOcr hide or move parts of the UI.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using ZalvoVelCore;
using MdxComponents.Properties;
using Vintasoft.Barcode;
using CertificateExplorer;

namespace ZalvoVel
{
    /// <summary>
    /// Template editor control
    /// </summary>
    public partial class TemplateControl : UserControl
    {
        #region Template

        /// <summary>
        /// Offers .jpg and .bmp files. Only OK copies the path, and that assignment also raises
        /// textBoxImg_TextChanged, so SetDirty runs twice.
        /// </summary>
        void buttonImg_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = Resources.image + " (bmp,jpg)|*.jpg;*.bmp";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    textBoxImg.Text = d.FileName;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Each text-change handler in this group only marks the template changed. The value stays
        /// in its text box.
        /// </summary>
        void textBoxImg_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxTitle_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxAuthor_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxSubject_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxKeywords_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxCreator_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Opens the placeholder menu under button b for text box t. t is stored in the menu's Tag
        /// so contextMenuStripPerc_ItemClicked knows where to insert. Items 0 to 8 are kept, and
        /// anything past index 8 is left from an earlier call and is removed first. Item 8 is
        /// hidden, then shown again as soon as one field is found. One "%AREA-name%" entry is
        /// appended for each field that crtTemplate.GetFields(true, false) returns. Example: fields
        /// A and B give items 0 to 8 plus "%AREA-A%" and "%AREA-B%".
        /// </summary>
        void ShowPerc(Button b, TextBox t)
        {
            contextMenuStripPerc.Tag = t;
            while (contextMenuStripPerc.Items.Count > 9)
            {
                contextMenuStripPerc.Items.RemoveAt(contextMenuStripPerc.Items.Count - 1);
            }
            if (contextMenuStripPerc.Items.Count > 8)
            {
                contextMenuStripPerc.Items[8].Visible = false;
            }

            foreach (MdxField f in crtTemplate.GetFields(true, false))
            {
                contextMenuStripPerc.Items[8].Visible = true;
                contextMenuStripPerc.Items.Add("%AREA-" + f.Name + "%");
            }

            // The menu opens at the button's bottom-left corner, converted to screen coordinates.
            contextMenuStripPerc.Show(b.PointToScreen(new Point(0, b.Height)));
        }

        void buttonTitle_Click(object sender, EventArgs e)
        {
            ShowPerc(buttonTitle, textBoxTitle);
        }

        void buttonAuthor_Click(object sender, EventArgs e)
        {
            ShowPerc(buttonAuthor, textBoxAuthor);
        }

        void buttonSubject_Click(object sender, EventArgs e)
        {
            ShowPerc(buttonSubject, textBoxSubject);
        }

        void buttonKeywords_Click(object sender, EventArgs e)
        {
            ShowPerc(buttonKeywords, textBoxKeywords);
        }

        void buttonCreator_Click(object sender, EventArgs e)
        {
            ShowPerc(buttonCreator, textBoxCreator);
        }

        void comboBoxHorz_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void comboBoxVert_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void numericUpDownTolerance_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void numericUpDownMinHeight_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// textBoxFrom is editable only while checkBoxFrom is checked. Its text is kept when it is
        /// disabled.
        /// </summary>
        void EnableFrom()
        {
            textBoxFrom.Enabled = checkBoxFrom.Checked;
        }

        void checkBoxFrom_CheckedChanged(object sender, EventArgs e)
        {
            EnableFrom();
            SetDirty();
        }

        void textBoxFrom_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxTo_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void buttonDoc_Click(object sender, EventArgs e)
        {
            // The dialog gets a copy of every e-mail extraction setting and writes them all back
            // only on OK. Cancel leaves crtTemplate untouched; OK also sets the dirty flag.
            using (EMailExtraction f = new EMailExtraction())
            {
                f.EnableExtraction = crtTemplate.EmailSettings.EmailExtraction;
                f.PagesList = crtTemplate.EmailSettings.PagesList;
                f.Excluded = crtTemplate.EmailSettings.ExcludeList;
                f.PageMode = crtTemplate.EmailSettings.PageMode;
                // Field names come from listBoxFields in list order, so the dialog offers the
                // fields as the editor shows them.
                List<string> lf = new List<string>();
                foreach (MdxField mf in listBoxFields.Items)
                {
                    lf.Add(mf.Name);
                }
                f.Fields = lf.ToArray();
                f.EmailField = crtTemplate.EmailSettings.Field;
                f.Key = crtTemplate.EmailSettings.Key;
                f.KeyCol = crtTemplate.EmailSettings.KeyCol;
                f.EmailCol = crtTemplate.EmailSettings.EmailCol;
                f.OcrSettings = crtTemplate.EmailSettings.OcrSettings;
                f.Path = crtTemplate.EmailSettings.EmailPath;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    crtTemplate.EmailSettings.EmailExtraction = f.EnableExtraction;
                    crtTemplate.EmailSettings.PagesList = f.PagesList;
                    crtTemplate.EmailSettings.ExcludeList = f.Excluded;
                    crtTemplate.EmailSettings.PageMode = f.PageMode;
                    crtTemplate.EmailSettings.Field = f.EmailField;
                    crtTemplate.EmailSettings.Key = f.Key;
                    crtTemplate.EmailSettings.KeyCol = f.KeyCol;
                    crtTemplate.EmailSettings.EmailCol = f.EmailCol;
                    crtTemplate.EmailSettings.OcrSettings = f.OcrSettings;
                    crtTemplate.EmailSettings.EmailPath = f.Path;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Fills the shared contextMenuStripArea with one "%AREA-name%" entry per field in
        /// listBoxFields. The menu opens under the To button.
        /// </summary>
        void buttonTo_Click(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            foreach (MdxField mf in listBoxFields.Items)
            {
                fields.Add(mf.Name);
            }


            // Tag names the target for contextMenuStripArea_ItemClicked: 1 To, 2 Cc, 3 Bcc, 4
            // subject, 5 body. The numbers here and in that handler must stay in step.
            contextMenuStripArea.Tag = 1;
            contextMenuStripArea.Items.Clear();
            if (fields != null)
            {
                foreach (string s in fields)
                {
                    contextMenuStripArea.Items.Add("%AREA-" + s + "%");
                }
            }

            contextMenuStripArea.Show(buttonTo.PointToScreen(new Point(0, buttonTo.Height)));
        }

        /// <summary>
        /// Same as buttonTo_Click, with Tag 2 so the token goes to textBoxCc.
        /// </summary>
        void buttonCc_Click(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            foreach (MdxField mf in listBoxFields.Items)
            {
                fields.Add(mf.Name);
            }

            contextMenuStripArea.Tag = 2;
            contextMenuStripArea.Items.Clear();
            if (fields != null)
            {
                foreach (string s in fields)
                {
                    contextMenuStripArea.Items.Add("%AREA-" + s + "%");
                }
            }

            contextMenuStripArea.Show(buttonCc.PointToScreen(new Point(0, buttonCc.Height)));
        }

        /// <summary>
        /// Same as buttonTo_Click, with Tag 3 so the token goes to textBoxBcc.
        /// </summary>
        void buttonBcc_Click(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            foreach (MdxField mf in listBoxFields.Items)
            {
                fields.Add(mf.Name);
            }


            contextMenuStripArea.Tag = 3;
            contextMenuStripArea.Items.Clear();
            if (fields != null)
            {
                foreach (string s in fields)
                {
                    contextMenuStripArea.Items.Add("%AREA-" + s + "%");
                }
            }

            contextMenuStripArea.Show(buttonBcc.PointToScreen(new Point(0, buttonBcc.Height)));
        }

        /// <summary>
        /// Same as buttonTo_Click, with Tag 4 so the token is appended to the e-mail subject.
        /// </summary>
        void buttonSubj_Click(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            foreach (MdxField mf in listBoxFields.Items)
            {
                fields.Add(mf.Name);
            }


            contextMenuStripArea.Tag = 4;
            contextMenuStripArea.Items.Clear();
            if (fields != null)
            {
                foreach (string s in fields)
                {
                    contextMenuStripArea.Items.Add("%AREA-" + s + "%");
                }
            }

            contextMenuStripArea.Show(buttonSubj.PointToScreen(new Point(0, buttonSubj.Height)));
        }

        /// <summary>
        /// Same as buttonTo_Click, with Tag 5 so the token is inserted into the HTML body editor.
        /// </summary>
        void buttonBody_Click(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            foreach (MdxField mf in listBoxFields.Items)
            {
                fields.Add(mf.Name);
            }


            contextMenuStripArea.Tag = 5;
            contextMenuStripArea.Items.Clear();
            if (fields != null)
            {
                foreach (string s in fields)
                {
                    contextMenuStripArea.Items.Add("%AREA-" + s + "%");
                }
            }
            contextMenuStripArea.Show(buttonBody.PointToScreen(new Point(0, buttonBody.Height)));
        }

        /// <summary>
        /// Enables delete on any selection change, even one to no selection. buttonAttDel_Click
        /// checks the index again before removing.
        /// </summary>
        void listBoxAtt_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonAttDel.Enabled = true;
        }

        void buttonAttAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // Adding or removing an attachment calls SetDirty, like the other
                    // edits on this panel.
                    listBoxAtt.Items.Add(d.FileName);
                    SetDirty();
                }
            }
        }

        void buttonAttDel_Click(object sender, EventArgs e)
        {
            if (listBoxAtt.SelectedIndex >= 0)
            {
                listBoxAtt.Items.RemoveAt(listBoxAtt.SelectedIndex);
                // After a removal the button stays disabled until the user selects another
                // attachment.
                buttonAttDel.Enabled = false;
                SetDirty();
            }
        }

        void textBoxCc_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxBcc_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxEmailSubj_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void htmlEditorBody_HtmlChanged(object sender, SpiceLogic.WinHTMLEditor.HtmlChangedEventArgs e)
        {
            SetDirty();
        }

        void contextMenuStripArea_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag is unboxed as int, and each button that opens this menu sets it before showing
            // it.
            if ((int)contextMenuStripArea.Tag == 1)
            {
                string pat = textBoxTo.Text;
                pat = pat.Trim();
                pat = pat.Trim(';');
                pat = pat + ";" + e.ClickedItem.Text + ";";
                textBoxTo.Text = pat;
                textBoxTo.Focus();
                // Placing the caret at the end after focusing lets the user keep typing after the
                // inserted token.
                if (textBoxTo.Text.Length > 0)
                {
                    textBoxTo.Select(textBoxTo.Text.Length, 0);
                }
            }
            if ((int)contextMenuStripArea.Tag == 2)
            {
                string pat = textBoxCc.Text;
                pat = pat.Trim();
                pat = pat.Trim(';');
                pat = pat + ";" + e.ClickedItem.Text + ";";
                textBoxCc.Text = pat;
                textBoxCc.Focus();
                if (textBoxCc.Text.Length > 0)
                {
                    textBoxCc.Select(textBoxCc.Text.Length, 0);
                }
            }
            if ((int)contextMenuStripArea.Tag == 3)
            {
                string pat = textBoxBcc.Text;
                pat = pat.Trim();
                pat = pat.Trim(';');
                pat = pat + ";" + e.ClickedItem.Text + ";";
                textBoxBcc.Text = pat;
                textBoxBcc.Focus();
                if (textBoxBcc.Text.Length > 0)
                {
                    textBoxBcc.Select(textBoxBcc.Text.Length, 0);
                }
            }
            if ((int)contextMenuStripArea.Tag == 4)
            {
                string pat = textBoxEmailSubj.Text;
                pat = pat + e.ClickedItem.Text;
                textBoxEmailSubj.Text = pat;
                textBoxEmailSubj.Focus();
                if (textBoxEmailSubj.Text.Length > 0)
                {
                    textBoxEmailSubj.Select(textBoxEmailSubj.Text.Length, 0);
                }
            }
            if ((int)contextMenuStripArea.Tag == 5)
            {
                winFormHtmlEditorBody.Content.InsertText(e.ClickedItem.Text);
                winFormHtmlEditorBody.Focus();
            }
        }

        /// <summary>
        /// Returns the field selected in listBoxFields, or null when none is selected. The cast
        /// expects every list entry to be an MdxField.
        /// </summary>
        public MdxField GetMdxField()
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                return (MdxField)listBoxFields.Items[listBoxFields.SelectedIndex];
            }
            return null;
        }

        #endregion //Template

        /// <summary>
        /// Field changed
        /// </summary>
        private void conditionsEditor1_Dirty()
        {
            SetDirty();
        }

        /// <summary>
        /// Field skip checkbox
        /// </summary>
        void checkBoxSkip_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Tolerance
        /// </summary>
        void checkBoxToler_CheckedChanged(object sender, EventArgs e)
        {
            // Only the controls are greyed. The tolerance value itself stays in the numeric box.
            labelToler.Enabled = checkBoxToler.Checked;
            numericUpDownTolerance.Enabled = checkBoxToler.Checked;
            SetDirty();
        }

        /// <summary>
        /// On check box merge changed
        /// </summary>
        void checkBoxMerge_CheckedChanged(object sender, EventArgs e)
        {
            // The button follows the check box even while disableCheckEvent is set, so
            // programmatic changes still update its look.
            buttonMerge.Enabled = checkBoxMerge.Checked;
            buttonMerge.FlatAppearance.BorderColor = checkBoxMerge.Checked ? Color.Black : Color.Silver;
            // While disableCheckEvent is set, the change is not treated as an edit: no dialog
            // opens, mergeResult is left alone and SetDirty is skipped.
            if (disableCheckEvent)
            {
                return;
            }
            // Checking opens the merge editor at once, and unchecking empties mergeResult.Split.
            // SetDirty runs afterwards even when the dialog was cancelled.
            if (checkBoxMerge.Checked)
            {
                EditMerge();
            }
            else
            {
                mergeResult.Split = "";
            }
            SetDirty();
        }

        /// <summary>
        /// Edit merge options
        /// </summary>
        void EditMerge()
        {
            // The dialog's choices are each list item's display text plus the %PAGENUMBER% token.
            // They are sorted together, so the token is not necessarily last.
            List<string> items = new List<string>();
            foreach (object o in listBoxFields.Items)
            {
                items.Add(o.ToString());
            }
            items.Add("%PAGENUMBER%");
            items.Sort();
            using (MergeDefinition m = new MergeDefinition(items.ToArray()))
            {
                // The dialog starts from the current mergeResult. mergeResult is replaced only on
                // OK, so Cancel keeps the earlier settings.
                m.MergeSettings = mergeResult;
                if (m.ShowDialog() == DialogResult.OK)
                {
                    // update result
                    mergeResult = m.MergeSettings;
                    SetDirty();
                }
            }
        }

        void buttonMerge_Click(object sender, EventArgs e)
        {
            EditMerge();
        }

        void checkBoxStop_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Add a new stationery
        /// </summary>
        void buttonAddStationery_Click(object sender, EventArgs e)
        {
            // Each grid row carries its MultiStationery in Tag, and the cells only show the path.
            // UpdateMulti keeps cell 0 and the object in step. The new row starts with a default
            // MultiStationery and is selected so the row editor works on it.
            DataGridViewRow r = new DataGridViewRow();
            r.CreateCells(dataGridViewStationeries);
            r.Tag = new MultiStationery();
            int i = dataGridViewStationeries.Rows.Add(r);
            dataGridViewStationeries.Rows[i].Selected = true;
            SetDirty();
        }

        void radioButtonSingleStationery_CheckedChanged(object sender, EventArgs e)
        {
            EnablePanels();
            SetDirty();
        }

        /// <summary>
        /// Each panel follows its own radio button. Both radio handlers call this so either switch
        /// updates both panels.
        /// </summary>
        void EnablePanels()
        {
            panelSingle.Enabled = radioButtonSingleStationery.Checked;
            panelMulti.Enabled = radioButtonMultiStationery.Checked;
        }

        void radioButtonMultiStationery_CheckedChanged(object sender, EventArgs e)
        {
            EnablePanels();
            SetDirty();
        }

        /// <summary>
        /// Loads the selected row's MultiStationery into the row editor. allowMultiUpdate is false
        /// while the controls are filled, so their change handlers neither call UpdateMulti nor
        /// mark the template changed. Without this, the first control set would write half-loaded
        /// values back into the object. With no row selected the editor is cleared instead.
        /// </summary>
        private void ShowMulti()
        {
            if (dataGridViewStationeries.SelectedRows.Count > 0)
            {
                allowMultiUpdate = false;
                MultiStationery ms = (MultiStationery)dataGridViewStationeries.SelectedRows[0].Tag;
                textBoxMultiPath.Text = ms.FilePath;
                // The condition is matched against each combo item's text. If none matches, the
                // combo keeps whatever it showed before, and a later edit on this row writes that
                // item into Condition.
                for (int i = 0; i < comboBoxStationeryField.Items.Count; i++)
                {
                    if (comboBoxStationeryField.Items[i].ToString() == ms.Condition)
                    {
                        comboBoxStationeryField.SelectedIndex = i;
                        break;
                    }
                }
                textBoxStationeryValue.Text = ms.Value;
                // The mode combo's item order must follow modeEnum, since index and enum value are
                // cast into each other here and in UpdateMulti.
                comboBoxStationeryMode.SelectedIndex = (int)ms.Mode;
                // Any Overlay value other than underlay is shown as overlay.
                if (ms.Overlay == MultiStationery.typeEnum.underlay)
                {
                    radioButtonTypeUnderlay.Checked = true;
                }
                else
                {
                    radioButtonTypeOverlay.Checked = true;
                }
                allowMultiUpdate = true;
            }
            else
            {
                ClearMulti();
            }
        }

        void dataGridViewStationaries_SelectionChanged(object sender, EventArgs e)
        {
            // The row editor and the delete button are usable only while a row is selected.
            panelRow.Enabled = buttonDeleteStationery.Enabled =
                (dataGridViewStationeries.SelectedRows.Count > 0);

            ShowMulti();
            textBoxMultiPath.Focus();
        }

        /// <summary>
        /// Resets path, value, mode (to the first entry) and type (to underlay) under the same
        /// allowMultiUpdate guard, so no row is written. comboBoxStationeryField keeps its
        /// selection.
        /// </summary>
        private void ClearMulti()
        {
            allowMultiUpdate = false;
            textBoxMultiPath.Text = "";
            textBoxStationeryValue.Text = "";
            comboBoxStationeryMode.SelectedIndex = 0;
            radioButtonTypeUnderlay.Checked = true;
            allowMultiUpdate = true;
        }

        void buttonDeleteStationery_Click(object sender, EventArgs e)
        {
            if (dataGridViewStationeries.SelectedRows.Count > 0)
            {
                // The row's MultiStationery is held in its Tag, so removing the row drops that
                // stationery from the grid.
                dataGridViewStationeries.Rows.Remove(dataGridViewStationeries.SelectedRows[0]);
                SetDirty();
            }
        }

        /// <summary>
        /// Rebuilds contextMenuStripSta on every click, with one token per item in listBoxFields,
        /// using each item's display text.
        /// </summary>
        void buttonMultiPerc_Click(object sender, EventArgs e)
        {
            contextMenuStripSta.Items.Clear();

            foreach (object o in listBoxFields.Items)
            {
                contextMenuStripSta.Items.Add("%AREA-" + o.ToString() + "%");
            }

            contextMenuStripSta.Show(buttonMultiPerc.PointToScreen(new Point(0, buttonIdx.Height)));
        }

        /// <summary>
        /// Replaces the current selection in textBoxMultiPath with the token, or inserts it at the
        /// caret when nothing is selected, then puts the caret after it. Example: "ab" with the
        /// caret at 1 gives "a%AREA-Inv%b" and caret 11. Setting Text raises
        /// textBoxMultiPath_TextChanged, which writes the path into the selected row when
        /// allowMultiUpdate is set.
        /// </summary>
        void contextMenuStripSta_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int p = textBoxMultiPath.SelectionStart;
            int l = textBoxMultiPath.SelectionLength;
            // A negative start is treated as the end of the text with nothing selected.
            if (p < 0)
            {
                p = textBoxMultiPath.Text.Length;
                l = 0;
            }

            textBoxMultiPath.Text =
                textBoxMultiPath.Text.Substring(0, p) +
                e.ClickedItem.Text +
                textBoxMultiPath.Text.Substring(p + l);
            textBoxMultiPath.SelectionStart = p + e.ClickedItem.Text.Length;
            textBoxMultiPath.Focus();
            SetDirty();
        }

        void textBoxMultiPath_TextChanged(object sender, EventArgs e)
        {
            // Edits reach the row only while allowMultiUpdate is set. ShowMulti and ClearMulti
            // clear it while they fill the controls.
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        /// <summary>
        /// Copies every row-editor control into the selected row's MultiStationery at once,
        /// whichever control changed, and mirrors the path into the grid's first cell. With no row
        /// selected nothing is written. When no field is chosen, Condition becomes an empty string.
        /// </summary>
        private void UpdateMulti()
        {
            if (dataGridViewStationeries.SelectedRows.Count > 0)
            {
                dataGridViewStationeries.SelectedRows[0].Cells[0].Value = textBoxMultiPath.Text;
                MultiStationery ms =
                    (MultiStationery)dataGridViewStationeries.SelectedRows[0].Tag;
                ms.FilePath = textBoxMultiPath.Text;
                if (comboBoxStationeryField.SelectedIndex >= 0)
                {
                    ms.Condition = comboBoxStationeryField.SelectedItem.ToString();
                }
                else
                {
                    ms.Condition = "";
                }
                ms.Value = textBoxStationeryValue.Text;
                ms.Mode = (MultiStationery.modeEnum)comboBoxStationeryMode.SelectedIndex;
                ms.Overlay = radioButtonTypeUnderlay.Checked ?
                    MultiStationery.typeEnum.underlay : MultiStationery.typeEnum.overlay;
            }
        }

        void textBoxMultiPath_EnabledChanged(object sender, EventArgs e)
        {
            // When the path box becomes disabled the editor is emptied without touching any row.
            if (!textBoxMultiPath.Enabled)
            {
                ClearMulti();
            }
        }

        void dataGridViewStationaries_EnabledChanged(object sender, EventArgs e)
        {
            if (!dataGridViewStationeries.Enabled)
            {
                // Clearing the selection raises SelectionChanged when a row was selected. That
                // handler then disables the row panel and clears the editor through ShowMulti.
                dataGridViewStationeries.ClearSelection();
            }
        }

        /// <summary>
        /// This and the row-editor handlers below share one pattern: a user change rewrites the
        /// selected row through UpdateMulti and marks the template changed.
        /// </summary>
        void comboBoxStationeryField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        void comboBoxStationeryMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        /// <summary>
        /// Switching type raises CheckedChanged on both radio buttons. UpdateMulti reads only
        /// radioButtonTypeUnderlay, so either call stores the same value.
        /// </summary>
        void radioButtonTypeUnderlay_CheckedChanged(object sender, EventArgs e)
        {
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        void radioButtonTypeOverlay_CheckedChanged(object sender, EventArgs e)
        {
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        /// <summary>
        /// Offers only .pdf files. Setting the path raises textBoxMultiPath_TextChanged, which
        /// stores it in the selected row and marks the template changed.
        /// </summary>
        void buttonMultiSta_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = Resources.pdf + "|*.pdf";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    textBoxMultiPath.Text = d.FileName;
                }
            }
        }

        /// <summary>
        /// Starts the folder dialog at the current error folder when it exists. Any exception from
        /// that check is ignored and the dialog opens at its default place.
        /// </summary>
        void buttonMultiError_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog d = new FolderBrowserDialog())
            {
                if (textBoxMultiError.Text.Length > 0)
                {
                    try
                    {
                        if (Directory.Exists(textBoxMultiError.Text))
                        {
                            d.SelectedPath = textBoxMultiError.Text;
                        }
                    }
                    catch
                    {
                    }
                }
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // Only OK replaces the text, and that raises textBoxMultiError_TextChanged.
                    textBoxMultiError.Text = d.SelectedPath;
                }
            }
        }

        void textBoxStationeryValue_TextChanged(object sender, EventArgs e)
        {
            if (allowMultiUpdate)
            {
                UpdateMulti();
                SetDirty();
            }
        }

        void textBoxMultiError_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Inserts the chosen placeholder into the text box that ShowPerc stored in Tag. It
        /// replaces any selection and leaves the caret after the insert, as
        /// contextMenuStripSta_ItemClicked does. Exceptions, such as t being null when Tag holds no
        /// TextBox, are caught and ignored.
        /// </summary>
        void contextMenuStripPerc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                TextBox t = contextMenuStripPerc.Tag as TextBox;
                string s = e.ClickedItem.Text;
                // The chosen text is passed through ZalvoVelHelper.TrimPerc before it is inserted,
                // so what goes into the box can differ from the menu label.
                s = ZalvoVelHelper.TrimPerc(s);
                int p = t.SelectionStart;
                int l = t.SelectionLength;
                if (p < 0)
                {
                    p = t.Text.Length;
                    l = 0;
                }
                // Example: with "ab" in the box, the caret at 1 and s equal to "XY", the text
                // becomes "aXYb" with the caret at 3. The box's own TextChanged handler marks the
                // template changed.
                t.Text = t.Text.Substring(0, p) + s + t.Text.Substring(p + l);
                t.SelectionStart = p + s.Length;
                t.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Correct controls, so there won't be a gap between control and label header
        /// </summary>
        internal void HideControls()
        {
            // Controls on tabPage1 whose Top lies below label19's bottom and at or above
            // labelRef's top are hidden. Every other control, above or below that band, moves up
            // 250 pixels. Example: with label19.Bottom 100 and labelRef.Top 300, a control at 200
            // is hidden and one at 400 moves to 150. Each call shifts the remaining controls
            // again.
            foreach (Control c in tabPage1.Controls)
            {
                if (c.Top <= labelRef.Top && c.Top > label19.Bottom)
                {
                    c.Visible = false;
                }
                else
                {
                    c.Top -= 250;
                }
            }
            // Remove detaches the pages from the tab control, and this code does not dispose them.
            tabControl1.TabPages.Remove(tabPage5);
            tabControl1.TabPages.Remove(tabPage6);
            tabControl1.TabPages.Remove(tabPage7);
            tabControl1.TabPages.Remove(tabPage9);
            // The fourth tab keeps only the text after " / ", so "A / B" becomes "B". A title that
            // lacks the separator, or starts with it, is left unchanged.
            int ip = tabPage4.Text.IndexOf(" / ");
            if (ip > 0)
            {
                tabPage4.Text = tabPage4.Text.Substring(ip + 3);
            }
            checkBoxMerge.Visible = false;
            buttonMerge.Visible = false;
            checkBoxStop.Visible = false;
            conditionsEditor1.HideControls();
        }

        /// <summary>
        /// Hide OCR controls
        /// </summary>
        internal void HideOcr(bool hide)
        {
            // Hiding forces the OCR choice back to the first entry before disabling it. Showing
            // again re-enables the combo without restoring an earlier choice.
            if (hide)
            {
                comboBoxOcr.SelectedIndex = 0;
            }
            comboBoxOcr.Enabled = !hide;
            labelOcrRes.Visible = !hide;
            comboBoxOCRRes.Visible = !hide;
            labelOcrLang.Visible = !hide;
            comboBoxOCRLanguage.Visible = !hide;
        }

        /// <summary>
        /// Setup layouts in conditioneditor
        /// </summary>
        /// <param name="layouts"></param>
        public void SetLayouts(string[] layouts)
        {
            conditionsEditor1.SetLayouts(layouts);
        }

        private void numericUpDownPages_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Stores the stamp flag on the selected field and shows stampProps1 or fieldProps1 to
        /// match. UpdateFields runs under a wait cursor. SetDirty is called even when no field is
        /// selected.
        /// </summary>
        void checkBoxStamp_CheckedChanged(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                this.Cursor = Cursors.WaitCursor;
                ((MdxField)listBoxFields.Items[listBoxFields.SelectedIndex]).StampType = checkBoxStamp.Checked;
                stampProps1.Visible = checkBoxStamp.Checked;
                fieldProps1.Visible = !checkBoxStamp.Checked;
                UpdateFields();
                this.Cursor = Cursors.Default;
            }
            SetDirty();
        }

        void buttonAll_Click(object sender, EventArgs e)
        {
            // Each SetItemChecked raises ItemCheck, so the selected BcItem's codes are rebuilt
            // once per item unless skipCheckEvent is set.
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
            {
                checkedListBoxTypes.SetItemChecked(i, true);
            }
            SetDirty();
        }

        void buttonClear_Click(object sender, EventArgs e)
        {
            ClearBarcodes();
        }

        /// <summary>
        /// Leaves checked only the entries whose text is "code39", compared without case. As in
        /// buttonAll_Click, each change goes through checkedListBoxTypes_ItemCheck unless
        /// skipCheckEvent is set.
        /// </summary>
        private void ClearBarcodes()
        {
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
            {
                checkedListBoxTypes.SetItemChecked(i, checkedListBoxTypes.Items[i].ToString().ToLower() == "code39");
            }
            SetDirty();
        }

        /// <summary>
        /// Rebuilds bc.Barcodes from the BcItem entries in comboBoxBc, keyed by each item's
        /// ToString text, with that item's codes in order. Keys for items no longer in the combo
        /// are gone because the dictionary is cleared first. Two items with the same text share one
        /// key, and the later item's codes replace the earlier ones.
        /// </summary>
        public void GetBarcodeData(BarcodeData bc)
        {
            bc.Barcodes.Clear();
            foreach (BcItem b in comboBoxBc.Items)
            {
                if (!bc.Barcodes.ContainsKey(b.ToString()))
                {
                    bc.Barcodes[b.ToString()] = new List<BarcodeType>();
                }
                bc.Barcodes[b.ToString()].Clear();
                foreach (BarcodeType bt in b.Codes)
                {
                    bc.Barcodes[b.ToString()].Add(bt);
                }
            }
        }

        /// <summary>
        /// Loads codes back into each BcItem by its text. An item with no key in bc is reset to
        /// Code39 alone, and keys with no matching item are ignored. ShowBarcodes then refreshes
        /// the check boxes for the selected item.
        /// </summary>
        public void SetBarcodeData(BarcodeData bc)
        {
            foreach (BcItem b in comboBoxBc.Items)
            {
                if (bc.Barcodes.ContainsKey(b.ToString()))
                {
                    b.Codes.Clear();
                    b.Codes.AddRange(bc.Barcodes[b.ToString()]);
                }
                else
                {
                    b.Codes.Clear();
                    b.Codes.Add(BarcodeType.Code39);
                }
            }

            ShowBarcodes();
        }

        /// <summary>
        /// ItemCheck is raised before the state changes, so the toggled item's new state comes from
        /// e.NewValue while every other item's current state is read. bi.Codes is rebuilt in list
        /// order each time. Example: items A, B, C with only A checked; checking C gives Codes [A,
        /// C].
        /// </summary>
        void checkedListBoxTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (skipCheckEvent)
            {
                return;
            }
            // With no BcItem selected, a click only changes the list box and nothing is stored.
            if (comboBoxBc.SelectedIndex >= 0)
            {
                BcItem bi = comboBoxBc.SelectedItem as BcItem;
                bi.Codes.Clear();
                for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                {
                    if (e.Index == i)
                    {
                        if (e.NewValue == CheckState.Checked)
                        {
                            bi.Codes.Add((BarcodeType)checkedListBoxTypes.Items[i]);
                        }
                    }
                    else if (checkedListBoxTypes.GetItemCheckState(i) == CheckState.Checked)
                    {
                        bi.Codes.Add((BarcodeType)checkedListBoxTypes.Items[i]);
                    }
                }
                SetDirty();
            }
        }

        /// <summary>
        /// Stores the map flag on the selected field. SetDirty runs even when no field is selected.
        /// </summary>
        void checkBoxMap_CheckedChanged(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                this.Cursor = Cursors.WaitCursor;
                ((MdxField)listBoxFields.Items[listBoxFields.SelectedIndex]).MapType = checkBoxMap.Checked;
                this.Cursor = Cursors.Default;
            }
            SetDirty();
        }

        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            EnableIndexControls();
        }

        /// <summary>
        /// Show barcodes in view
        /// </summary>
        private void ShowBarcodes()
        {
            // With no zone selected (none left, or the selected one being removed) the list is
            // reset to Code39 only. ClearBarcodes also calls SetDirty, so this marks the template
            // changed.
            skipCheckEvent = true;
            if (comboBoxBc.SelectedItem == null)
            {
                ClearBarcodes();
            }
            else
            {
                // skipCheckEvent, set above, matters here: without it, the first SetItemChecked
                // would rebuild bi.Codes from the half-updated list and drop codes not yet
                // replayed.
                BcItem bi = (BcItem)comboBoxBc.SelectedItem;
                // An entry is checked when its lowercase text equals the lowercase name of one of
                // the item's codes. All other entries are unchecked.
                for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                {
                    string s = checkedListBoxTypes.Items[i].ToString().ToLower();
                    bool b = false;
                    foreach (BarcodeType bt in bi.Codes)
                    {
                        if (bt.ToString().ToLower() == s)
                        {
                            b = true;
                            break;
                        }
                    }
                    checkedListBoxTypes.SetItemChecked(i, b);
                }
            }
            skipCheckEvent = false;
        }

        private void comboBoxBc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowBarcodes();
        }

        /// <summary>
        /// Only OK copies the chosen file into textBoxReplacement, whose TextChanged handler marks
        /// the template changed.
        /// </summary>
        void buttonReplacement_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "*.txt|*txt|*.*|*.*";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    textBoxReplacement.Text = d.FileName;
                }
            }
        }

        void checkBoxReplacement_CheckedChanged(object sender, EventArgs e)
        {
            // The check box only enables the replacement controls. The path text is kept when it
            // is unchecked.
            textBoxReplacement.Enabled = buttonReplacement.Enabled = labelReplacement.Enabled
                = checkBoxReplacement.Checked;
            SetDirty();
        }

        void checkBoxNegative_CheckedChanged(object sender, EventArgs e)
        {
            textBoxNegative.Enabled = buttonNegative.Enabled = labelNegative.Enabled
                = checkBoxNegative.Checked;
            SetDirty();
        }

        /// <summary>
        /// Only OK copies the chosen file into textBoxNegative, whose TextChanged handler marks the
        /// template changed.
        /// </summary>
        void buttonNegative_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "*.txt|*txt|*.*|*.*";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    textBoxNegative.Text = d.FileName;
                }
            }
        }

        void textBoxReplacement_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void textBoxNegative_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void checkBoxRemove_CheckedChanged(object sender, EventArgs e)
        {
            // The numeric value is kept while its box is disabled.
            numericUpDownRemove.Enabled = checkBoxRemove.Checked;
            SetDirty();
        }

        void numericUpDownRemove_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void checkBoxBlankText_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void checkBoxIgnore_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        void checkBoxConvert_CheckedChanged(object sender, EventArgs e)
        {
            // Checking selects the first conversion. Unchecking sets SelectedIndex to -1, leaving
            // no conversion chosen.
            if (checkBoxConvert.Checked)
            {
                comboBoxConvert.SelectedIndex = 0;
            }
            else
            {
                comboBoxConvert.SelectedIndex = -1;
            }
            comboBoxConvert.Enabled = checkBoxConvert.Checked;
            SetDirty();
        }

        /// <summary>
        /// Disposes the designer's component container only when called with disposing true, then
        /// lets the base class dispose the control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
