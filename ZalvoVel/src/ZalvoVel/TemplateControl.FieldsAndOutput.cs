/*
 * Keeps a template editor's field list in step with the controls that depend on field names,
 * copies every setting on the control into an MdxTemplate, and handles the control's user events.
 * UpdateFields pushes the current field names into the conditions editor, the stationery combo and
 * grid, the stamp editor and the barcode combo, and prunes entries that name fields no longer in
 * the list. ToTemplate copies every setting, including the field list in display order, into a
 * template. The handlers add, delete, reorder and rename fields, insert %AREA-name% and other
 * tokens into text boxes through two shared context menus, and toggle dependent controls. Almost
 * every edit ends in SetDirty, which raises the Dirty event for whoever hosts the control.
 */
using ZalvoVel;
using ZalvoVelCore.Logic_classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalvoVel
{
    public partial class TemplateControl : UserControl{

        /// <summary>
        /// Metoda za updejt svih komponenti koje zavise ili su zavisne od imena polja
        /// Obezbjeduje da se ne unesu 2 polja sa istim imenima i da ocr / bc / stamp podtaci
        /// uvijek budu kompatibilni sa datim poljima
        /// </summary>
        internal void UpdateFields()
        {
            //sakupi sva polja u naizmjenicne liste, zbog pretrage
            var names = new List<string>();
            // names holds every field's display text, and ocrNames holds only fields of barcode
            // type; the barcode combo is later matched against both lists.
            var ocrNames = new List<string>();
            // The list box is the source of truth here, so this method must run after the list
            // changes and before the dependent controls are read.
            foreach (MdxField fld in this.listBoxFields.Items)
            {
                names.Add(fld.ToString());
                if (fld.Type == MdxFieldType.barcode)
                {
                    ocrNames.Add(fld.ToString());
                }
            }

            //postavi polja u imanje uslova
            this.conditionsEditor1.SetFields(names.ToArray());

            //azuriraj svojsto stationery
            string crt = this.comboBoxStationeryField.Text;
            // The combo is rebuilt from scratch, and the earlier text is then matched
            // case-insensitively to restore the selection; if no item matches, no index is set
            // here.
            this.comboBoxStationeryField.Items.Clear();
            foreach (var item in this.listBoxFields.Items)
            {
                this.comboBoxStationeryField.Items.Add(item.ToString());
            }
            for (int i = 0; i < this.comboBoxStationeryField.Items.Count; i++)
            {
                if (this.comboBoxStationeryField.Items[i].ToString().ToLower() == crt.ToLower())
                {
                    this.comboBoxStationeryField.SelectedIndex = i;
                    break;
                }
            }

            // A row's condition is cleared when it names no field in the rebuilt combo. For
            // example, with fields "Nr" and "Date", a condition "nr" is kept and "Total" becomes
            // empty.
            foreach (var item in this.dataGridViewStationeries.Rows)
            {
                MultiStationery ms = (MultiStationery)((DataGridViewRow)item).Tag;
                // ok starts true and turns false on the first case-insensitive match, so here true
                // means that no field matched.
                bool ok = true;
                foreach (var field in this.comboBoxStationeryField.Items)
                {
                    if (field.ToString().ToLower() == ms.Condition.ToLower())
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok) // uslov se odnosi na polje koje ne postoji
                {
                    ms.Condition = ""; // onda ga prazni
                }
            }


            //dohvati sva tekstualna polja koja nisu stamp
            var textFieldNames = new List<string>();
            // Non-stamp fields are collected by Name for the stamp editor, while stamp fields have
            // their StampText scanned for %AREA-name% tokens.
            foreach (MdxField fld in this.listBoxFields.Items)
            {
                if (!fld.StampType)
                {
                    textFieldNames.Add(fld.Name);
                }
                else
                {
                    List<string> stampAreas = new List<string>();
                    //nadji sve area podtakove u tagu stampa koji nisu text po imenu
                    int idx = fld.StampText.IndexOf("%AREA-");
                    // "%AREA-" is six characters, so a name starts at idx + 6. For "a%AREA-x%b",
                    // idx is 1, the closing "%" is found at 8, and Substring(7, 1) gives "x".
                    while (idx >= 0)
                    {
                        //potrazi da li ima zatvarajucici % idx-6 je poziv trazenja
                        int idx2 = fld.StampText.IndexOf("%", Math.Min(idx + 7, fld.StampText.Length));
                        // The closing "%" is searched from idx + 7, so a name must have at least
                        // one character; Math.Min keeps the start index within the string length.
                        if (idx2 > idx)
                        {
                            stampAreas.Add(fld.StampText.Substring(idx + 6, idx2 - idx - 6));
                        }
                        // The next search starts past the current token's opening, so the loop
                        // ends once no further "%AREA-" follows.
                        idx = fld.StampText.IndexOf("%AREA-", Math.Min(idx + 8, fld.StampText.Length));
                    }

                    //nadji sta je trenutno i text polje
                    List<string> removeAreas = new List<string>();
                    // Only areas that name an existing stamp field are queued for removal; areas
                    // that name no field at all stay in the text.
                    foreach (var area in stampAreas)
                    {
                        foreach (MdxField field in this.listBoxFields.Items)
                        {
                            // Names are compared case-sensitively here, unlike the
                            // case-insensitive checks elsewhere in this method.
                            if (field.Name == area)
                            {
                                if (field.StampType)
                                {
                                    // add it to remove it later, can't remove it now, cause it's a collection
                                    removeAreas.Add(area);
                                }
                                break; // nema potrebe da nastavi, cim pronadje polje i juhej
                            }
                        }
                    }

                    //izbrisi sva stamp polja iz teksta
                    foreach (var area in removeAreas)
                    {
                        // Each exact "%AREA-name%" occurrence is removed, so a stamp field cannot
                        // reference another stamp field.
                        fld.StampText = fld.StampText.Replace("%AREA-" + area + "%", "");
                    }
                }
            }
            //daj ih u property
            this.stampProps1.SetAreas(textFieldNames.ToArray());

            // proveri barkod ComboBox
            // izbrisi sve barkodove koji se odnose na polja koja ne postoje
            List<BcItem> remove = new List<BcItem>();
            // A barcode entry is kept if its text matches any field name case-insensitively, or if
            // its Field value starts with "<"; all other entries are collected for removal.
            foreach (BcItem item in this.comboBoxBc.Items)
            {
                bool ok = false;
                string name = item.ToString().ToLower();
                foreach (string txt in names)
                {
                    if (txt.ToLower() == name)
                    {
                        ok = true;
                        break;
                    }
                }
                if (!ok && !item.Field.StartsWith("<"))
                {
                    remove.Add(item);
                }
            }
            // Removal happens after the scan because the combo's item collection cannot change
            // while it is being enumerated.
            foreach (BcItem item in remove)
            {
                this.comboBoxBc.Items.Remove(item);
            }
            //dodaj sve ocr zone koje nedostaju
            foreach (string txt in ocrNames)
            {
                bool ok = false;
                foreach (var item in this.comboBoxBc.Items)
                {
                    if (item.ToString().ToLower() == txt.ToLower())
                    {
                        ok = true;
                        break;
                    }
                }
                if (!ok)
                {
                    this.comboBoxBc.Items.Add(new BcItem(txt));
                }
            }
            // postavi aktuelni selected
            if (this.comboBoxBc.SelectedIndex < 0 && this.comboBoxBc.Items.Count > 0)
            {
                this.comboBoxBc.SelectedIndex = 0;
            }

            // The barcode type controls work only on a selected entry, so they are enabled only
            // while the combo has items.
            this.buttonClear.Enabled = this.buttonAll.Enabled = this.checkedListBoxTypes.Enabled = this.comboBoxBc.Items.Count > 0;

            ShowMulti(); //azuriranje multistationery
        }

        /// <summary>
        /// Prazni unos i osobine trenutnog polja
        /// </summary>
        private void ClearField()
        {
            // ocisti part
            textBoxField.Clear();
            // Both property editors are cleared together with the name box, so no values from the
            // previous field remain visible.
            this.fieldProps1.ClearFields();
            this.stampProps1.ClearFields();
        }

        /// <summary>
        /// Metoda za convert iz kontrole u template
        /// </summary>
        public void ToTemplate(MdxTemplate template)
        {
            // Barcode data is gathered into the template's barcode data object before any other
            // setting is copied.
            GetBarcodeData(template.GetBarcodeData());

            // pokupi svu UI zahtjevanu konfiguraciju i dodaj u template
            template.OutputFolder = this.textBoxFolder.Text.Trim();
            // Unchecking merge clears Split on the control's own mergeResult, which is the same
            // object that is then given to the template, so the split value is lost on both sides.
            if (!this.checkBoxMerge.Checked)
            {
                this.mergeResult.Split = "";
            }
            template.StopOnError = this.checkBoxStop.Checked;
            template.MergeResult = this.mergeResult;
            template.DataFolder = this.textBoxData.Text.Trim();
            template.DateFormat = this.textBoxDate.Text;
            template.TimeFormat = this.textBoxTime.Text;
            template.FileName = this.textBoxFile.Text;

            // ocr settings
            int res = 300;
            // The parsed resolution replaces the 300 set on the line above.
            Int32.TryParse(this.comboBoxOCRRes.Text, out res);
            template.OcrResolution = res;
            template.OcrLanguage = Tesseract.GetId(this.comboBoxOCRLanguage.Text);

            // The radio buttons are checked in this order, and "NONE" is used when none of the
            // three is checked.
            if (radioButtonIdx.Checked)
                template.OutputLink = "IDX";
            else if (radioButtonCsv.Checked)
                template.OutputLink = "CSV";
            else if (radioButtonXls.Checked)
                template.OutputLink = "XLS";
            else
                template.OutputLink = "NONE";

            template.OutputXml = this.checkBoxXml.Checked;

            template.White = this.checkBoxRemove.Checked;
            template.Perc = (float)this.numericUpDownRemove.Value;

            template.IdxSyntax = this.textBoxIdx.Text.Trim();
            template.IdxDelim = this.textBoxString.Text;
            template.IdxSep = this.textBoxSep.Text;
            template.IdxExt = this.textBoxExt.Text;
            template.IdxHeader = this.checkBoxHeader.Checked;
            template.SingleCsv = this.checkBoxSingle.Checked;
            template.CsvName = this.textBoxName.Text;

            // The counter is stored through MdxCounter under the template's name, not on the
            // template object, so it takes effect as a side effect of this call.
            MdxCounter.SetCounter(template.Name, (int)this.numericUpDownCounter.Value);

            // Clear all in the configuration itself
            // konfiguracija po pdf stranicama
            template.ClearFields();

            // Fields are cleared and then added again in list box order, so moving a field up or
            // down changes the template order only when this method runs.
            foreach (MdxField fld in this.listBoxFields.Items)
            {
                template.AddField(fld);
            }
            // SelectedIndex is stored as is, so no selection is stored as -1.
            template.OcrSettings = this.comboBoxOcr.SelectedIndex;


            //konfiguracija za tipove stranica, bitne kod merge i index stationery
            template.SkipGroup = this.checkBoxSkip.Checked;
            template.KeepInfo = this.checkBoxKeepInfo.Checked;
            template.KeepDate = this.checkBoxKeepDate.Checked;


            // pozicioniranje stationery
            template.HorzPosition = this.comboBoxHorz.SelectedIndex;
            template.VertPosition = this.comboBoxVert.SelectedIndex;
            // With tolerance unchecked, a fixed 1000 is stored in place of the numeric value.
            if (this.checkBoxToler.Checked)
            {
                template.Tolerance = (float)this.numericUpDownTolerance.Value;
            }
            else template.Tolerance = 1000;
            template.MinHeight = (float)this.numericUpDownMinHeight.Value;

            // naglasi koji overlay je potrebno da se dodaje
            template.UseUnderlay = this.checkBoxUnder.Checked;
            template.CheckText = this.checkBoxBlankText.Checked;

            template.MultiStationery = this.radioButtonMultiStationery.Checked;
            // The template's list is cleared and then filled from the grid row tags, so it ends up
            // in grid row order.
            template.MultiStationaries.Clear();
            foreach (var item in this.dataGridViewStationeries.Rows)
            {
                template.MultiStationaries.Add((MultiStationery)((DataGridViewRow)item).Tag);
            }
            template.MultiError = this.textBoxMultiError.Text;
            template.MultiIgnore = this.checkBoxIgnore.Checked;


            template.UnderlayPath = this.textBoxUnder.Text;
            template.UseOverlay = this.checkBoxOver.Checked;
            template.OverlayPath = this.textBoxOver.Text;
            // naglasi da se radi konverzija u PDF/A
            template.Pdfa = this.comboBoxConvert.SelectedIndex + 1;
            // nacin overlay-a stranica (merge po default-u, tj. 0) 
            template.StationeryMethod = this.comboBoxMethod.SelectedIndex;
            template.StationeryPages = (int)this.numericUpDownPages.Value;

            // digitalno potpisivanje
            template.SignDocument = this.checkBoxSign.Checked;
            // A missing certificate selection is stored as an empty string, not null.
            template.Certificate = this.comboBoxCert.SelectedIndex < 0 ? "" : this.comboBoxCert.SelectedItem.ToString();
            template.CertContactInfo = this.textBoxContact.Text;
            template.CertLocation = this.textBoxLocation.Text;
            template.CertReasson = this.textBoxReason.Text;
            template.CertImage = this.textBoxImg.Text;
            int X = 0, Y = 0;
            // Unparsable text gives 0, because TryParse writes 0 to its out value on failure; the
            // size fields below work the same way.
            Int32.TryParse(this.textBoxX.Text, out X);
            Int32.TryParse(this.textBoxY.Text, out Y);
            template.CertPosition = new Point(X, Y);
            template.CertAlignement = this.comboBoxFrom.SelectedIndex;
            int W = 0, H = 0;
            Int32.TryParse(this.textBoxW.Text, out W);
            Int32.TryParse(this.textBoxH.Text, out H);
            template.CertSize = new Size(W, H); ;
            template.CertVisible = this.checkBoxVisible.Checked;
            int page = 1;
            // Page is encoded as -1 for the first page, 0 for the last page, and otherwise as the
            // chosen page number.
            if (this.radioButtonFirst.Checked) page = -1; else if (this.radioButtonLast.Checked) page = 0; else page = (int)this.numericUpDownPage.Value;
            template.CertPage = page;
            template.CertMode = this.comboBoxMode.SelectedIndex;
            template.CertPerc = (int)this.numericUpDownPerc.Value;

            // metapodaci 
            template.MetaTitle = this.textBoxTitle.Text;
            template.MetaAuthor = this.textBoxAuthor.Text;
            template.MetaSubject = this.textBoxSubject.Text;
            template.MetaKeywords = this.textBoxKeywords.Text;
            // The creator is always prefixed with "ZalvoVel ", so an empty box stores "ZalvoVel " with
            // its trailing space.
            template.MetaCreator = "ZalvoVel " + this.textBoxCreator.Text;

            // separatori
            template.DecimalSeparator = this.comboBoxDecimal.SelectedIndex;
            template.ThousandsSeparator = this.comboBoxTh.SelectedIndex;

            // konfiguracija za uslove podjele dokumenata
            template.Condition.Clear();
            // The template's condition collection is emptied first and then filled by the
            // conditions editor.
            conditionsEditor1.GetCondition(template.Condition, null);
            template.SplitDocument = this.conditionsEditor1.SplitDocument;
            template.RemoveBlank = this.conditionsEditor1.RemoveBlank;
            template.RemovePages = this.conditionsEditor1.RemovePages;
            template.Pages = this.conditionsEditor1.Pages;

            template.SplitPages = this.conditionsEditor1.SplitPages;
            template.SplitOnChange = this.conditionsEditor1.SplitOnChange;
            template.SplitOnCondition = this.conditionsEditor1.SplitOnCondition;
            template.SplitCount = this.conditionsEditor1.SplitCount;
            template.SplitArea = this.conditionsEditor1.SplitArea;


            template.EmailSettings.CustomFrom = this.checkBoxFrom.Checked;
            template.EmailSettings.From = this.textBoxFrom.Text;

            // Addresses are split on ";" with empty parts dropped, so "a;;b" gives two entries;
            // parts are not trimmed, and no entries gives null rather than an empty array.
            string[] addr = this.textBoxTo.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (addr.Length > 0)
                template.EmailSettings.To = addr;
            else
                template.EmailSettings.To = null;
            addr = this.textBoxCc.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (addr.Length > 0)
                template.EmailSettings.Cc = addr;
            else
                template.EmailSettings.Cc = null;
            addr = this.textBoxBcc.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (addr.Length > 0)
                template.EmailSettings.Bcc = addr;
            else
                template.EmailSettings.Bcc = null;

            template.EmailSettings.Subject = this.textBoxEmailSubj.Text;

            // The body is stored twice, as HTML and as plain text, both taken from the same
            // editor.
            template.EmailSettings.HtmlBody = this.winFormHtmlEditorBody.DocumentHtml;
            template.EmailSettings.TextBody = this.winFormHtmlEditorBody.Content.GetBodyText();

            List<string> atts = new List<string>();
            // Attachments are stored as the list box items' display strings, in list order.
            foreach (var a in this.listBoxAtt.Items)
            {
                atts.Add(a.ToString());
            }
            template.EmailSettings.Attachments=atts.ToArray();

            template.EmailSettings.EnableEmail = this.checkBoxSendEmail.Checked;
            template.EmailSettings.EmbedAll = this.radioButtonEmbedAll.Checked;
            template.EmailSettings.ReplaceAddresses = this.checkBoxReplacement.Checked;
            template.EmailSettings.ReplacementFile = this.textBoxReplacement.Text;
            template.EmailSettings.NegativeList = this.checkBoxNegative.Checked;
            template.EmailSettings.NegativeFile = this.textBoxNegative.Text;
        }

        #region Event Handlers
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current folder only when that folder exists.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (this.textBoxFolder.Text.Length > 0)
                    try
                    {
                        if (Directory.Exists(this.textBoxFolder.Text))
                        {
                            dlg.SelectedPath = this.textBoxFolder.Text;
                        }
                    }
                    catch
                    { }

                // Cancelling the dialog leaves the text box unchanged.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxFolder.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Trimming to nine items drops the field tokens added by an earlier call before the
        /// current field names are added, so renamed or deleted fields disappear from the menu.
        /// </summary>
        private void buttonFolderPerc_Click(object sender, EventArgs e)
        {
            // folder
            while (this.contextMenuStripDest.Items.Count > 9)
            {
                this.contextMenuStripDest.Items.RemoveAt(this.contextMenuStripDest.Items.Count - 1);
            }
            foreach (var item in this.listBoxFields.Items)
            {
                this.contextMenuStripDest.Items.Add("%AREA-"
                    + item.ToString() + "%");
            }
            if (this.contextMenuStripDest.Items.Count > 0)
            {
                // pokazi context meni
                this.contextMenuStripDest.Show(this.buttonFolderPerc.PointToScreen(new System.Drawing.Point(0, this.buttonFolderPerc.Height)));
                // The shared click handler reads Tag to know which text box receives the chosen
                // token.
                this.contextMenuStripDest.Tag = this.textBoxFolder;
            }
        }

        private void buttonFilePerc_Click(object sender, EventArgs e)
        {
            // file
            this.contextMenuStripFile.Tag = this.textBoxFile;
            // The file menu keeps 15 fixed items. Items 11 to 13 are shown only for the index
            // syntax and are hidden for the file name.
            while (this.contextMenuStripFile.Items.Count > 15)
            {
                this.contextMenuStripFile.Items.RemoveAt(this.contextMenuStripFile.Items.Count - 1);
            }
            this.contextMenuStripFile.Items[11].Visible = false;
            this.contextMenuStripFile.Items[12].Visible = false;
            this.contextMenuStripFile.Items[13].Visible = false;
            foreach (var item in this.listBoxFields.Items)
            {
                this.contextMenuStripFile.Items.Add("%AREA-"
                    + item.ToString() + "%");
            }
            // A "-" entry is added between the field tokens and the counter entry.
            this.contextMenuStripFile.Items.Add("-");
            // Only the file name menu gets the counter entry. The next trim back to 15 items
            // removes it again.
            this.contextMenuStripFile.Items.Add("%COUNTER%");
            // pokazi context meni
            this.contextMenuStripFile.Show(this.buttonFilePerc.PointToScreen(new System.Drawing.Point(0, this.buttonFilePerc.Height)));
        }

        /// <summary>
        /// The data folder uses the same destination menu and trimming as the output folder; only
        /// the target text box in Tag differs.
        /// </summary>
        private void buttonDataPerc_Click(object sender, EventArgs e)
        {
            // data
            while (this.contextMenuStripDest.Items.Count > 9)
            {
                this.contextMenuStripDest.Items.RemoveAt(this.contextMenuStripDest.Items.Count - 1);
            }
            foreach (var item in this.listBoxFields.Items)
            {
                this.contextMenuStripDest.Items.Add("%AREA-"
                    + item.ToString() + "%");
            }
            if (this.contextMenuStripDest.Items.Count > 0)
            {
                // pokazi context meni
                this.contextMenuStripDest.Show(this.buttonDataPerc.PointToScreen(new System.Drawing.Point(0, this.buttonDataPerc.Height)));
                this.contextMenuStripDest.Tag = this.textBoxData;
            }
        }

        /// <summary>
        /// This works like the output folder picker but for the data folder box.
        /// </summary>
        private void buttonData_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (this.textBoxData.Text.Length > 0)
                    try
                    {
                        if (Directory.Exists(this.textBoxData.Text))
                        {
                            dlg.SelectedPath = this.textBoxData.Text;
                        }
                    }
                    catch
                    { }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxData.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The index syntax gets the three extra items shown, the field tokens, and no counter
        /// entry.
        /// </summary>
        private void buttonIdx_Click(object sender, EventArgs e)
        {
            // index
            this.contextMenuStripFile.Tag = this.textBoxIdx; // tag = control to populate after
            while (this.contextMenuStripFile.Items.Count > 15)
            {
                this.contextMenuStripFile.Items.RemoveAt(this.contextMenuStripFile.Items.Count - 1);
            }
            // These are the same items that buttonFilePerc_Click hides, so the menu looks
            // different depending on which button opened it.
            this.contextMenuStripFile.Items[11].Visible = true;
            this.contextMenuStripFile.Items[12].Visible = true;
            this.contextMenuStripFile.Items[13].Visible = true;
            foreach (var item in this.listBoxFields.Items)
            {
                this.contextMenuStripFile.Items.Add("%AREA-"
                    + item.ToString() + "%");
            }
            // pokazi context meni
            this.contextMenuStripFile.Show(this.buttonIdx.PointToScreen(new System.Drawing.Point(0, this.buttonIdx.Height)));
        }
        public delegate void DirtyDelegate();
        public event DirtyDelegate Dirty;
        /// <summary>
        /// Raises Dirty only when there is a subscriber; the template object has its own dirty
        /// flag, handled separately.
        /// </summary>
        public void SetDirty()
        {
            if (Dirty != null)
            {
                Dirty();
            }
        }

        private void contextMenuStripDest_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag is null when no button set it, so a click with no target text box does nothing.
            if (this.contextMenuStripDest.Tag == null) return;

            TextBox dest = (TextBox)this.contextMenuStripDest.Tag;
            // Tag is cleared straight away, so each opening of the menu inserts into its text box
            // at most once.
            this.contextMenuStripDest.Tag = null;

            string txt = e.ClickedItem.Text;
            // izvadi procente 
            txt = ZalvoVelHelper.TrimPerc(txt);

            // The token replaces the current selection, or is inserted at the caret when the
            // selection is empty.
            int start = dest.SelectionStart;
            int length = dest.SelectionLength;

            // A negative start is treated as the end of the text, with nothing selected.
            if (start < 0)
            {
                start = dest.Text.Length;
                length = 0;
            }

            // For example, with "abc", start 1 and length 1, inserting "X" gives "aXc", and the
            // caret moves to 2.
            dest.Text = dest.Text.Substring(0, start) + txt + dest.Text.Substring(start + length);
            dest.SelectionStart = start + txt.Length;

            dest.Focus();
            SetDirty();
        }

        private void contextMenuStripFile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Unlike the destination menu, Tag is neither checked nor cleared here, so
            // buttonFilePerc_Click or buttonIdx_Click must set it before the menu is shown.
            TextBox dest = (TextBox)this.contextMenuStripFile.Tag;
            string txt = e.ClickedItem.Text;
            // izvadi procente
            txt = ZalvoVelHelper.TrimPerc(txt);

            int start = dest.SelectionStart;
            int length = dest.SelectionLength;
            if (start < 0)
            {
                start = dest.Text.Length;
                length = 0;
            }

            // The splice is the same as in the destination handler: the selection is replaced and
            // the caret lands after the inserted text.
            dest.Text = dest.Text.Substring(0, start) + txt + dest.Text.Substring(start + length);
            dest.SelectionStart = start + txt.Length;

            dest.Focus();
            SetDirty();
        }

        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxFile_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// The control is marked dirty as soon as a key is typed in the counter, without waiting
        /// for ValueChanged.
        /// </summary>
        private void numericUpDownCounter_KeyPress(object sender, KeyPressEventArgs e)
        {
            SetDirty();
        }

        private void numericUpDownCounter_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxData_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxIdx_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// The index output radio buttons form one group, so switching to "none" unchecks one of
        /// the three and runs its handler, which refreshes the index controls.
        /// </summary>
        private void radioButtonXls_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            this.EnableIndexControls();
        }

        private void EnableIndexControls()
        {
            // Every index option is enabled unless the "none" output is chosen.
            this.checkBoxHeader.Enabled = !this.radioButtonNone.Checked;
            this.checkBoxSingle.Enabled = !this.radioButtonNone.Checked;
            this.labelExt.Enabled = !this.radioButtonNone.Checked;
            this.textBoxExt.Enabled = !this.radioButtonNone.Checked;
            this.labelSep.Enabled = !this.radioButtonNone.Checked;
            this.textBoxSep.Enabled = !this.radioButtonNone.Checked;
            this.labelString.Enabled = !this.radioButtonNone.Checked;
            this.textBoxString.Enabled = !this.radioButtonNone.Checked;
        }

        private void radioButtonIdx_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            this.EnableIndexControls();
        }

        private void radioButtonCsv_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            this.EnableIndexControls();
        }

        private void checkBoxHeader_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxSingle_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxXml_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxExt_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxSep_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxString_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void EnablePerc()
        {
            // Token buttons are useful only when at least one field exists.
            bool ok = this.listBoxFields.Items.Count > 0;
            // EnableControls turns buttonFolderPerc on unconditionally, so whichever of the two
            // methods runs last decides that button's state.
            this.buttonFolderPerc.Enabled = ok;
            this.buttonDataPerc.Enabled = ok;
            this.buttonFilePerc.Enabled = ok;
        }

        private void buttonAddField_Click(object sender, EventArgs e)
        {
            // Map mode is switched off before the new field is created.
            this.checkBoxMap.Checked = false;
            // naci ime field-a
            string fieldname = "new field";
            // A unique name is chosen: "new field" when it is free, otherwise the first free "new
            // field k". For example, with "New Field" and "new field 1" taken, the result is "new
            // field 2".
            foreach (MdxField crt in this.listBoxFields.Items)
            {
                // Names are lowercased before comparing, so names that differ only in case count
                // as taken.
                if (crt.Name.ToLower() == fieldname)
                {
                    // ima dupliranja naziva
                    // trazi prvi koji nije zauzet
                    int k = 1;

                    while (true)
                    {
                        string crtname = fieldname + " " + k.ToString();

                        // trazi da li name postoji u odgovarajucoj listi
                        bool ok = false;
                        foreach (MdxField item in this.listBoxFields.Items)
                        {
                            if (item.Name.ToLower() == crtname)
                            {
                                ok = true;
                                break;
                            }
                        }

                        if (!ok)
                        {
                            fieldname = crtname;
                            break;
                        }
                        k++;
                    }
                    // After the first clash the inner loop has already picked a free name, so the
                    // outer scan stops.
                    break;
                }
            }

            // The template creates the field and holds it as well as the list box, so both see the
            // same object.
            MdxField fld = this.crtTemplate.CreateField(fieldname);

            this.crtTemplate.AddField(fld);
            // Selecting the new item raises the list's selection event, which loads the field into
            // the property editors.
            this.listBoxFields.SelectedIndex = this.listBoxFields.Items.Add(fld);
            SetDirty();
            this.EnablePerc();

            // UpdateFields runs after the list changes, so dependent controls see the new name.
            UpdateFields();

            textBoxField.Focus();
        }

        /// <summary>
        /// Enables the controls according to whether a template is loaded and whether a field is
        /// selected.
        /// </summary>
        public void EnableControls()
        {
            // omoguci dodavanje novog parta
            this.buttonAddField.Enabled = this.crtTemplate != null;
            // labele i boxovi za dest folder info
            this.labelField.Enabled = this.listBoxFields.SelectedIndex >= 0;

            this.labelFolder.Enabled = true;
            this.textBoxFolder.Enabled = true;
            this.buttonFolder.Enabled = true;
            this.buttonFolderPerc.Enabled = true; //text var pa caimo
            // texbox i label za data folder
            this.textBoxData.Enabled = true;
            this.buttonData.Enabled = true;

            // list box za parts
            this.labelFields.Enabled = true;
            this.listBoxFields.Enabled = true;

            //labele i boxovi za part tab


            if (this.listBoxFields.SelectedIndex < 0)
            {
                this.textBoxField.Text = "";
                this.textBoxField.Enabled = false;

                this.checkBoxStamp.Enabled = false;
                this.checkBoxMap.Enabled = false;


                this.labelField.Enabled = false;

                this.buttonDeleteField.Enabled = false;
                this.buttonMoveFieldUp.Enabled = false;
                this.buttonMoveFieldDown.Enabled = false;
            }
            else
            {
                this.buttonDeleteField.Enabled = true;
                this.textBoxField.Enabled = true;
                this.checkBoxStamp.Enabled = true;
                this.checkBoxMap.Enabled = true;
                this.labelField.Enabled = true;

                // Moving up is possible below the first item, and moving down above the last item.
                this.buttonMoveFieldUp.Enabled = this.listBoxFields.SelectedIndex > 0;
                this.buttonMoveFieldDown.Enabled = this.listBoxFields.SelectedIndex < this.listBoxFields.Items.Count - 1;
            }
            this.fieldProps1.EnableControls();
        }

        private void UpdateOverlay()
        {
            // Each path box and its browse button follow their check box.
            this.textBoxUnder.Enabled = this.checkBoxUnder.Checked;
            this.buttonUnder.Enabled = this.checkBoxUnder.Checked;

            this.textBoxOver.Enabled = this.checkBoxOver.Checked;
            this.buttonOver.Enabled = this.checkBoxOver.Checked;
        }

        private void buttonDeleteField_Click(object sender, EventArgs e)
        {
            // nema selektovanog polja za brisanje
            if (this.listBoxFields.SelectedIndex < 0) return;

            // naci ime field-a
            this.checkBoxMap.Checked = false;
            // The name and its "%AREA-name%" token are taken before the item is removed, because
            // removal clears the selection.
            string txt = this.listBoxFields.SelectedItem.ToString();
            string find = "%AREA-" + txt + "%";

            // Removing the selected item leaves no selection, so EnableControls disables the field
            // controls, and EnablePerc then corrects buttonFolderPerc.
            this.listBoxFields.Items.RemoveAt(this.listBoxFields.SelectedIndex);

            EnableControls();
            SetDirty();
            EnablePerc();

            // The template deletes the field by name, after the list has already dropped it.
            this.crtTemplate.DeleteField(txt);

            // update destination folder and filename
            this.textBoxFolder.Text = this.textBoxFolder.Text.Replace(find, "");
            this.textBoxFile.Text = this.textBoxFile.Text.Replace(find, "");

            // UpdateFields prunes stationery conditions, stamp areas and barcode entries that
            // still name the deleted field.
            UpdateFields();

            // Passing an empty replacement to the conditions editor handles conditions that name
            // the removed field.
            this.conditionsEditor1.UpdateConditions(txt, "");
        }

        private void buttonMoveFieldUp_Click(object sender, EventArgs e)
        {
            if (this.listBoxFields.SelectedIndex > 0)
            {
                // The two neighbours swap places in the list only, and the selection follows the
                // moved item; the template order is updated in ToTemplate.
                MdxField aboveItem = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex - 1];
                MdxField underItem = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex];

                this.listBoxFields.Items[this.listBoxFields.SelectedIndex - 1] = underItem;
                this.listBoxFields.Items[this.listBoxFields.SelectedIndex] = aboveItem;
                this.listBoxFields.SelectedIndex--;

                SetDirty();
            }
        }

        private void buttonMoveFieldDown_Click(object sender, EventArgs e)
        {
            if (this.listBoxFields.SelectedIndex < this.listBoxFields.Items.Count - 1)
            {
                // This mirrors moving up, swapping with the next item instead of the previous one.
                MdxField belowItem = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex + 1];
                MdxField underItem = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex];

                this.listBoxFields.Items[this.listBoxFields.SelectedIndex + 1] = underItem;
                this.listBoxFields.Items[this.listBoxFields.SelectedIndex] = belowItem;
                this.listBoxFields.SelectedIndex++;

                SetDirty();
            }
        }

        private void listBoxFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // disableListEvent is set while a rename rewrites the selected item, which keeps this
            // handler from reloading the editors during that rewrite.
            if (!disableListEvent && this.listBoxFields.SelectedItem != null)
            {
                // Loading values into the editors can mark the template dirty, so its dirty state
                // is saved first and restored afterwards, and merely selecting a field leaves the
                // template's dirty state unchanged.
                bool wasDirty = this.crtTemplate.IsDirty();

                // Setting the name box raises its TextChanged handler, which returns early because
                // the name matches the selected field.
                this.textBoxField.Text = this.listBoxFields.SelectedItem.ToString();
                MdxField fld = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex];
                this.fieldProps1.SetValues(fld);

                this.stampProps1.SetValues(fld);
                this.checkBoxStamp.Checked = fld.StampType;
                this.checkBoxMap.Checked = fld.MapType;

                this.crtTemplate.ResetDirty();
                if (wasDirty) this.crtTemplate.SetDirty();

                EnableControls();
            }
        }

        /// <summary>
        /// Renames the selected field as the name box changes, keeping tokens, conditions and the
        /// template in step.
        /// </summary>
        private void textBoxField_TextChanged(object sender, EventArgs e)
        {
            string txt = this.textBoxField.Text;
            // Blank names are ignored, so the field keeps its last accepted name.
            if (txt.Trim().Length == 0) return;

            // testiraj da li postoji vec dati partname
            foreach (MdxField t in this.listBoxFields.Items)
            {
                // Comparison is trimmed and case-insensitive, and it includes the selected field
                // itself, so unchanged text or a clash with another field stops the rename here.
                if (t.Name.ToLower().Trim() == txt.ToLower().Trim())
                {
                    return;
                }
            }

            if (this.listBoxFields.SelectedIndex >= 0)
            {
                // Reassigning the list item below would otherwise raise the selection event, which
                // would reload the editors in the middle of a rename.
                this.disableListEvent = true; // prevent value transfer

                MdxField fld = (MdxField)this.listBoxFields.Items[this.listBoxFields.SelectedIndex];
                string from = fld.Name;


                string find = "%AREA-" + fld.Name + "%";

                //butaj novi ime u listu
                // dopusti promjenu imena no isto tako nemoj dozvoliti da ostane index null
                fld.Name = txt;

                // The item is assigned back to its own slot so that the list shows the new name.
                this.listBoxFields.Items[this.listBoxFields.SelectedIndex] = fld;

                // update destination folder and filename
                string replace = "%AREA-" + fld.Name + "%";
                // For example, renaming "a" to "ab" turns "%AREA-a%" into "%AREA-ab%" in the
                // folder and file name boxes.
                this.textBoxFolder.Text = this.textBoxFolder.Text.Replace(find, replace);
                this.textBoxFile.Text = this.textBoxFile.Text.Replace(find, replace);

                SetDirty();

                this.disableListEvent = false;
                // The wider rename in dependent lists, conditions and the template runs only for
                // user edits, either typed or made while the name box has focus.
                if (this.keyPressed || this.textBoxField.Focused)
                {
                    UpdateFields();

                    this.conditionsEditor1.UpdateConditions(from, fld.Name);

                    // The template finds the field by its old name, and renames its areas with it.
                    fld.Name = from;
                    this.crtTemplate.RenameField(from, txt);
                    fld.Name = txt;
                    this.keyPressed = false; //reset flag
                }
            }
        }

        private void textBoxField_KeyPress(object sender, KeyPressEventArgs e)
        {
            //uhvati samo keypress evente za naziv ili tooltip rem
            string invalidChars = @"\/:*?""|<>";
            // Backslash, slash, colon, asterisk, question mark, double quote, pipe and angle
            // brackets are swallowed and never reach the name.
            if (invalidChars.IndexOf(e.KeyChar) >= 0)
            {
                e.Handled = true; //swallow
                return;
            }

            // Other keys set keyPressed, so the next TextChanged counts as a user edit;
            // textBoxField_TextChanged resets it.
            this.keyPressed = true; //set flag
        }

        private void comboBoxDecimal_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void comboBoxTh_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void comboBoxOcr_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxUnder_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            UpdateOverlay();
        }

        private void checkBoxOver_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            UpdateOverlay();
        }

        private void textBoxUnder_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxOver_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void comboBoxMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The page count box is shown only for the third method, index 2.
            this.numericUpDownPages.Visible = this.comboBoxMethod.SelectedIndex == 2;
            SetDirty();
        }

        private void buttonUnder_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Only PDF files can be picked, with the filter label taken from a resource
                // string.
                dlg.Filter = MdxComponents.Properties.Resources.pdf + "|*.pdf";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxUnder.Text = dlg.FileName;
                }
            }
        }

        private void buttonOver_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = MdxComponents.Properties.Resources.pdf + "|*.pdf";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxOver.Text = dlg.FileName;
                }
            }
        }

        private void UpdateSign()
        {
            // Every sibling control in the sign check box's container follows the check box, so
            // any control added to that container is enabled and disabled with it.
            foreach (Control ctrl in this.checkBoxSign.Parent.Controls)
            {
                if (ctrl != this.checkBoxSign) ctrl.Enabled = this.checkBoxSign.Checked;
            }
            // Turning signing off also turns the visible signature off, and UpdateVisible then
            // disables its controls.
            if (!this.checkBoxSign.Checked)
            {
                this.checkBoxVisible.Checked = false;
            }
            // UpdateVisible runs after the blanket enabling above and narrows the
            // visible-signature controls back down.
            UpdateVisible();
        }

        private void UpdateVisible()
        {
            this.labelImage.Enabled = this.checkBoxVisible.Checked;
            this.textBoxImg.Enabled = this.checkBoxVisible.Checked;
            this.buttonImg.Enabled = this.checkBoxVisible.Checked;

            this.labelPosition.Enabled = this.checkBoxVisible.Checked;
            this.labelX.Enabled = this.checkBoxVisible.Checked;
            this.textBoxX.Enabled = this.checkBoxVisible.Checked;
            this.labelY.Enabled = this.checkBoxVisible.Checked;
            this.textBoxY.Enabled = this.checkBoxVisible.Checked;
            this.labelFrom.Enabled = this.checkBoxVisible.Checked;
            this.comboBoxFrom.Enabled = this.checkBoxVisible.Checked;

            this.labelSize.Enabled = this.checkBoxVisible.Checked;
            this.labelW.Enabled = this.checkBoxVisible.Checked;
            this.textBoxW.Enabled = this.checkBoxVisible.Checked;
            this.labelH.Enabled = this.checkBoxVisible.Checked;
            this.textBoxH.Enabled = this.checkBoxVisible.Checked;

            // The percentage box set here is overridden at once by UpdatePerc.
            this.comboBoxMode.Enabled = this.checkBoxVisible.Checked;
            this.numericUpDownPerc.Enabled = this.checkBoxVisible.Checked;

            UpdatePerc();
            UpdatePage();
        }

        private void UpdatePerc()
        {
            // The percentage applies only to mode index 4, and only while the signature is
            // visible.
            this.numericUpDownPerc.Enabled = this.comboBoxMode.SelectedIndex == 4 && this.checkBoxVisible.Checked;
        }

        private void checkBoxSign_CheckedChanged(object sender, EventArgs e)
        {
            // Controls are updated before the control is marked dirty.
            UpdateSign();
            SetDirty();
        }

        private void UpdatePage()
        {
            // A page number can be entered only when a specific page is chosen.
            this.numericUpDownPage.Enabled = this.radioButtonNr.Checked;
            if (!this.radioButtonNr.Checked)
            {
                // Resetting the value to 1 raises numericUpDownPage_ValueChanged when the value
                // changes, which also marks the control dirty.
                this.numericUpDownPage.Value = 1;
            }
        }

        private void radioButtonFirst_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            UpdatePage();
        }

        private void radioButtonLast_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            UpdatePage();
        }

        private void radioButtonNr_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            UpdatePage();
        }

        private void comboBoxCert_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxContact_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxLocation_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxReason_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void numericUpDownPage_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxVisible_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            // Toggling the visible signature refreshes the image, position, size, mode, percentage
            // and page controls.
            UpdateVisible();
        }

        private void textBoxX_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxY_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxW_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxH_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
            // Changing the mode can enable or disable the percentage box.
            UpdatePerc();
        }

        private void numericUpDownPerc_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        #endregion

    }
}
