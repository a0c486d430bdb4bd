/*
 * Loads a saved template's settings into this editor control, whose designer-created controls span
 * output, fields, OCR, stationery, signing, metadata, barcodes, conditions and e-mail. The
 * constructor runs first: it builds the controls, fills the OCR-language, certificate and
 * barcode-type lists, and records how many designer-defined items the percent context menu has.
 * FromTemplate then copies every template value into those controls, maps codes and out-of-range
 * values to concrete selections, and ends by refreshing control enablement. FromTemplate also
 * returns the template's layouts to the caller. The fields crtTemplate, mergeResult and
 * disableCheckEvent are the state shared between loading and the rest of the class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

using ZalvoVelCore;
using CertificateExplorer;
using SpiceLogic.WinHTMLEditor.WinForm;
using Vintasoft.Barcode;
using VintaPlugin;
using Vintasoft.Imaging.Ocr;
using Vintasoft.Imaging.Pdf;

namespace ZalvoVel
{
    /// <summary>
    /// Represents the control forthe editing of the templates.
    /// </summary>
    public partial class TemplateControl : UserControl
    {
        public MdxLayout[] FromTemplate(MdxTemplate template)
        {            
            // The template being loaded is kept so the rest of the class can refer to the template
            // currently being edited.
            crtTemplate = template;

            // The flag is raised only while the folder, merge and stop-on-error values are
            // assigned, and is lowered right after them. All later assignments run with it down.
            disableCheckEvent = true;

            textBoxFolder.Text = template.OutputFolder;

            // The merge settings object is held in a field rather than in a control, because no
            // control on this page shows its contents directly.
            mergeResult = template.MergeResult;
            // The merge box is ticked only when the merge settings contain at least one split
            // entry. An empty Split array leaves merging off.
            checkBoxMerge.Checked = (mergeResult.Split.Length > 0);

            checkBoxStop.Checked = template.StopOnError;

            disableCheckEvent = false;

            textBoxData.Text = template.DataFolder;
            textBoxDate.Text = template.DateFormat;
            textBoxTime.Text = template.TimeFormat;
            
            textBoxFile.Text = template.FileName;
            textBoxIdx.Text = template.IdxSyntax;
            textBoxExt.Text = template.IdxExt;
            textBoxSep.Text = template.IdxSep;
            textBoxString.Text = template.IdxDelim;
            checkBoxHeader.Checked = template.IdxHeader;

            // The output-link code picks exactly one of the four radio buttons. "IDX", "CSV" and
            // "XLS" each select their own button. Any other value, including an empty string,
            // selects None.
            if (template.OutputLink == "IDX")
            {
                radioButtonCsv.Checked = false;
                radioButtonIdx.Checked = true;
                radioButtonXls.Checked = false;
                radioButtonNone.Checked = false;
            }
            else if (template.OutputLink == "CSV")
            {
                radioButtonCsv.Checked = true;
                radioButtonIdx.Checked = false;
                radioButtonXls.Checked = false;
                radioButtonNone.Checked = false;
            }
            else if (template.OutputLink == "XLS")
            {
                radioButtonCsv.Checked = false;
                radioButtonIdx.Checked = false;                
                radioButtonXls.Checked = true;
                radioButtonNone.Checked = false;
            }
            else
            {
                radioButtonCsv.Checked = false;
                radioButtonIdx.Checked = false;
                radioButtonXls.Checked = false;
                radioButtonNone.Checked = true;
            }

            checkBoxXml.Checked = template.OutputXml;

            checkBoxRemove.Checked = template.White;
            float per = template.Perc;
            // Out-of-range percentages fall back to 0.5 before being given to the numeric box. For
            // example, 0 or 12 becomes 0.5, while 3 stays 3.
            if (per < 0.1 || per > 10.0f) { per = 0.5f; }
            numericUpDownRemove.Value = (decimal)per;

            checkBoxSingle.Checked = template.SingleCsv;
            textBoxName.Text = template.CsvName;
            // When the template has no CSV name, or only whitespace, the template's own name is
            // shown instead.
            if (textBoxName.Text.Trim().Length == 0)
            {
                textBoxName.Text = template.Name;
            }

            // isEng holds the index of the list entry for the default OCR language (ocrLanguage),
            // so it can be used as a fallback when the template's language is not in the list.
            int isEng = -1;
            comboBoxOCRRes.Text = "" + template.OcrResolution;
            // Each list entry is converted to a language id and compared by its string form. The
            // first entry equal to the template's language is selected and the loop stops. Until
            // then, every entry matching the default language updates isEng, so the last such
            // entry seen wins.
            for (int i = 0; i < comboBoxOCRLanguage.Items.Count; i++)
            {
                Vintasoft.Imaging.Ocr.OcrLanguage lang = Tesseract.GetId(comboBoxOCRLanguage.Items[i].ToString());
                if (lang.ToString() == template.OcrLanguage.ToString())
                {
                    comboBoxOCRLanguage.SelectedIndex = i;
                    break;
                }
                lang = Tesseract.GetId(comboBoxOCRLanguage.Items[i].ToString());
                if (lang.ToString() == ocrLanguage) { isEng = i; }
            }
            // Fallback order when nothing matched: the default-language entry, then the first
            // entry. If the list is empty, nothing is selected.
            if (comboBoxOCRLanguage.SelectedIndex < 0)
            {
                if (isEng >= 0)
                {
                    comboBoxOCRLanguage.SelectedIndex = isEng;
                }
                else
                {
                    if (comboBoxOCRLanguage.Items.Count > 0)
                    {
                        comboBoxOCRLanguage.SelectedIndex = 0;
                    }
                }
            }

            checkBoxSkip.Checked = template.SkipGroup;

            checkBoxKeepInfo.Checked = template.KeepInfo;
            checkBoxKeepDate.Checked = template.KeepDate;
            comboBoxHorz.SelectedIndex = template.HorzPosition;
            comboBoxVert.SelectedIndex = template.VertPosition;
            // A tolerance above 999 means tolerance checking is off. In that case only the check
            // box is cleared, and the numeric box keeps whatever value it already had.
            if (template.Tolerance > 999.0)
            {
                checkBoxToler.Checked = false;
            }
            else
            {
                this.numericUpDownTolerance.Value = (decimal)template.Tolerance;
                checkBoxToler.Checked = true;
            }
            checkBoxBlankText.Checked = template.CheckText;
            this.numericUpDownMinHeight.Value = (decimal)template.MinHeight;

            checkBoxUnder.Checked = template.UseUnderlay;
            textBoxUnder.Text = template.UnderlayPath;
            checkBoxOver.Checked = template.UseOverlay;
            textBoxOver.Text = template.OverlayPath;
            comboBoxMethod.SelectedIndex = template.StationeryMethod;
            this.numericUpDownPages.Value = (decimal)template.StationeryPages;

            checkBoxSign.Checked = template.SignDocument;
            // A PDF/A value of 0 or less leaves conversion unticked. The combo index is the value
            // minus one, so 0 gives index -1 (no selection) and 2 gives index 1.
            checkBoxConvert.Checked = (template.Pdfa > 0);
            comboBoxConvert.SelectedIndex = template.Pdfa - 1;
            textBoxContact.Text = template.CertContactInfo;
            textBoxLocation.Text = template.CertLocation;
            textBoxReason.Text = template.CertReasson;
            textBoxImg.Text = template.CertImage;
            textBoxX.Text = "" + template.CertPosition.X;
            textBoxY.Text = "" + template.CertPosition.Y;
            comboBoxFrom.SelectedIndex = template.CertAlignement;
            textBoxW.Text = "" + template.CertSize.Width;
            textBoxH.Text = "" + template.CertSize.Height;
            checkBoxVisible.Checked = template.CertVisible;
            // CertPage is a code: -1 selects the first page and 0 selects the last page. Any other
            // value selects a numbered page and is also written to the page box.
            if (template.CertPage == -1)
            {
                radioButtonFirst.Checked = true;
            }
            else if (template.CertPage == 0)
            {
                radioButtonLast.Checked = true;
            }
            else
            {
                radioButtonNr.Checked = true;
                numericUpDownPage.Value = (decimal)template.CertPage;
            }
            comboBoxMode.SelectedIndex = template.CertMode;
            numericUpDownPerc.Value = (decimal)template.CertPerc;

            textBoxTitle.Text = template.MetaTitle;
            textBoxAuthor.Text = template.MetaAuthor;
            textBoxSubject.Text = template.MetaSubject;

            string cText = template.MetaCreator;
            // A leading "ZalvoVel" is removed from the creator text. For example, "ZalvoVel Scan"
            // shows as " Scan". Creators shorter than six characters are shown unchanged.
            if (cText.Length >= 6 && cText.Substring(0, 6) == "ZalvoVel")
            {
                cText = cText.Substring(6);
            }
            textBoxCreator.Text = cText;

            textBoxKeywords.Text = template.MetaKeywords;

            // Certificates are matched by subject text, ignoring case. If nothing matches and the
            // list is not empty, the first certificate is selected.
            foreach (Object o in comboBoxCert.Items)
            {
                if (o.ToString().ToLower() == template.Certificate.ToLower())
                {
                    comboBoxCert.SelectedItem = o;
                    break;
                }
            }
            if (comboBoxCert.SelectedIndex < 0 && comboBoxCert.Items.Count > 0)
            {
                comboBoxCert.SelectedIndex = 0;
            }

            // The counter is looked up by template name. A stored value above the box's maximum is
            // reset to 1. For example, a maximum of 9999 and a stored 10000 gives 1.
            decimal val = (decimal)(MdxCounter.GetCounter(template.Name));
            if (val > numericUpDownCounter.Maximum)
            {
                val = 1;
            }
            numericUpDownCounter.Value = val;

            // The fields list and the extra percent-menu entries are rebuilt together.
            // ClearMenuFields first trims the menu back to its designer items, so entries from a
            // previously loaded template do not pile up.
            listBoxFields.Items.Clear();            
            ClearMenuFields();
            foreach (MdxField field in template.GetFields(true, true))
            {
                listBoxFields.Items.Add(field);
                // Only non-stamp fields get a menu placeholder. For example, a field named Total
                // adds "%AREA-Total%".
                if (!field.StampType)
                {
                    contextMenuStripPerc.Items.Add("%AREA-" + field.Name + "%");
                }
            }
            
            // Selecting the first field fills the field editors from it. With no fields,
            // ClearField empties those editors instead.
            if (listBoxFields.Items.Count > 0)
            {
                listBoxFields.SelectedIndex = 0;
            }
            else
            {
                ClearField();
            }

            comboBoxOcr.SelectedIndex = template.OcrSettings;
            comboBoxDecimal.SelectedIndex = template.DecimalSeparator;
            comboBoxTh.SelectedIndex = template.ThousandsSeparator;

            if (template.MultiStationery)
            {
                radioButtonMultiStationery.Checked = true;
            }
            else
            {
                radioButtonSingleStationery.Checked = true;
            }
            // Each stationery row shows the file path in its first cell and keeps the
            // MultiStationery object itself in the row's Tag.
            dataGridViewStationeries.Rows.Clear();
            foreach (MultiStationery sta in template.MultiStationaries)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataGridViewStationeries);
                row.Cells[0].Value = sta.FilePath;
                row.Tag = sta;
                dataGridViewStationeries.Rows.Add(row);
            }
            textBoxMultiError.Text = template.MultiError;
            checkBoxIgnore.Checked = template.MultiIgnore;

            // These run after the field list is filled, so they see this template's fields.
            UpdateFields();
            SetBarcodeData(template.GetBarcodeData());

            // The condition editor receives the condition and all split and page-removal settings
            // directly. This control does not keep its own copy of them.
            conditionsEditor1.SetCondition(template.Condition, null);
            conditionsEditor1.SplitDocument = template.SplitDocument;
            conditionsEditor1.RemoveBlank = template.RemoveBlank;
            conditionsEditor1.RemovePages = template.RemovePages;
            conditionsEditor1.Pages = template.Pages;
            conditionsEditor1.SplitPages = template.SplitPages;
            conditionsEditor1.SplitOnChange = template.SplitOnChange;
            conditionsEditor1.SplitOnCondition = template.SplitOnCondition;
            conditionsEditor1.SplitCount = template.SplitCount;
            conditionsEditor1.SplitArea = template.SplitArea;

            EnableFrom();
            checkBoxFrom.Checked = template.EmailSettings.CustomFrom;
            textBoxFrom.Text = template.EmailSettings.From;
            // Each address is followed by a semicolon, including the last one. For example, To =
            // ["a@x", "b@x"] shows "a@x;b@x;". A null list shows an empty box.
            if (template.EmailSettings.To != null)
            {
                string addr = "";
                foreach (string ad in template.EmailSettings.To)
                {
                    addr += ad + ";";
                }
                textBoxTo.Text = addr;
            }
            else
            {
                textBoxTo.Text = "";
            }
            if (template.EmailSettings.Cc != null)
            {
                string addr = "";
                foreach (string ad in template.EmailSettings.Cc)
                {
                    addr += ad + ";";
                }
                textBoxCc.Text = addr;
            }
            else
            {
                textBoxCc.Text = "";
            }
            if (template.EmailSettings.Bcc != null)
            {
                string addr = "";
                foreach (string ad in template.EmailSettings.Bcc)
                {
                    addr += ad + ";";
                }
                textBoxBcc.Text = addr;
            }
            else
            {
                textBoxBcc.Text = "";
            }
            textBoxEmailSubj.Text = template.EmailSettings.Subject;
            this.winFormHtmlEditorBody.DocumentHtml = template.EmailSettings.HtmlBody;
            listBoxAtt.Items.Clear();
            // A null attachment list leaves the attachment box empty after the Clear above.
            if (template.EmailSettings.Attachments != null)
            {
                foreach (string att in template.EmailSettings.Attachments)
                {
                    listBoxAtt.Items.Add(att);
                }
            }
            checkBoxSendEmail.Checked = template.EmailSettings.EnableEmail;
            // Exactly one of the two embed radio buttons is selected, based on EmbedAll.
            if (template.EmailSettings.EmbedAll)
            {
                radioButtonEmbedAll.Checked = true;
            }
            else
            {
                radioButtonEmbedLocal.Checked = true;
            }
            checkBoxReplacement.Checked = template.EmailSettings.ReplaceAddresses;
            textBoxReplacement.Text = template.EmailSettings.ReplacementFile;
            checkBoxNegative.Checked = template.EmailSettings.NegativeList;
            textBoxNegative.Text = template.EmailSettings.NegativeFile;
            // EnableControls runs last so enablement reflects all the values just loaded. The
            // layouts are returned as a new array, so the caller gets the list's current contents.
            EnableControls();
            return template.Layouts.ToArray();
        }

        /// <summary>
        /// Initialized here so it is never null before a template is loaded. FromTemplate replaces
        /// it with the template's own merge settings.
        /// </summary>
        private MergeSettings mergeResult = new MergeSettings();
        
        /// <summary>
        /// Removes items from the end of the percent menu until only the designer-created items
        /// remain. menuItemsCount is recorded in the constructor. If the menu already has that many
        /// items or fewer, nothing happens.
        /// </summary>
        private void ClearMenuFields()
        {
            while (contextMenuStripPerc.Items.Count > menuItemsCount)
            {
                contextMenuStripPerc.Items.RemoveAt(contextMenuStripPerc.Items.Count - 1);
            }
        }

        /// <summary>
        /// Initializes a TemplateControl.
        /// </summary>
        public TemplateControl()
        {
            // Must run first: every control used below is created here.
            this.InitializeComponent();

            // Any exception from unlocking the HTML editor is swallowed, so construction continues
            // either way.
            try
            {
                this.winFormHtmlEditorBody.Unlock(true, "YOUR-HTML-EDITOR-LICENSE-KEY");
            }
            catch
            {
            }

            // Both property panels are given this control as their parent before any template is
            // loaded.
            this.fieldProps1.SetParent(this);
            this.stampProps1.SetParent(this);

            ///get OCR language with current tread
            if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
            {
                ocrLanguage = "deu";
            }
            // The OCR language list is filled from the names the OCR library reports. FromTemplate
            // later matches against these entries.
            foreach (string name in Tesseract.GetLanguages())
            {
                comboBoxOCRLanguage.Items.Add(name);
            }
            
            // Certificate subjects are listed as plain strings. FromTemplate matches a template's
            // certificate against them, ignoring case.
            foreach (string subject in CertificateExplorer.CertificateExplorer.GetCertificates())
            {
                comboBoxCert.Items.Add(subject);
            }

            ///count original menuitems in context menu
            menuItemsCount = contextMenuStripPerc.Items.Count;
            // panel3 keeps its width but takes panelSize's height.
            this.panel3.Size = new Size(panel3.Size.Width, panelSize.Size.Height);

            // Defaults for a freshly created control: single stationery, and the first stationery
            // mode.
            this.radioButtonSingleStationery.Checked = true;
            this.comboBoxStationeryMode.SelectedIndex = 0;

            // Every barcode type the engine reports is listed except None.
            foreach (BarcodeType type in VintaEngine.GetBarcodes(true, true))
            {
                if (type != BarcodeType.None)
                {
                    checkedListBoxTypes.Items.Add(type);
                }
            }
            // Sets initial enablement from the default values above. FromTemplate calls it again
            // after loading.
            EnableControls();           
        }

        /// <summary>
        /// Renames a layout in the condition editor.
        /// </summary>
        /// <param name="oldName">The old layout name.</param>
        /// <param name="newName">The new layout name.</param>
        public void RenameLayout(string oldName, string newName)
        {
            conditionsEditor1.RenameLayout(oldName, newName);
        }

        /// <summary>
        /// Deletes a layout from the condition editor.
        /// </summary>
        /// <param name="name">The layout name.</param>
        public void DeleteLayout(string name)
        {
            conditionsEditor1.DeleteLayout(name);
        }

        /// <summary>
        /// Adds a layout into the condition editor.
        /// </summary>
        /// <param name="name">The layout name.</param>
        public void AddLayout(string name)
        {
            conditionsEditor1.AddLayout(name);
        }

        /// <summary>
        /// Default OCR language code used as the fallback in FromTemplate. The constructor changes
        /// it to "deu" when the current thread's culture name starts with "de", for example
        /// "de-AT".
        /// </summary>
        private string ocrLanguage = "eng";
        /// <summary>
        /// Set only by FromTemplate. It stays null until the first template is loaded.
        /// </summary>
        private MdxTemplate crtTemplate;
        private bool allowMultiUpdate = true;
        private bool disableListEvent;
        /// <summary>
        /// The number of items contextMenuStripPerc has from the designer, captured in the
        /// constructor. ClearMenuFields trims the menu back to this count.
        /// </summary>
        private int menuItemsCount;
        /// <summary>
        /// Set to true by FromTemplate only while it assigns the folder, merge and stop-on-error
        /// controls.
        /// </summary>
        private bool disableCheckEvent;
        private bool keyPressed;
        private bool skipCheckEvent;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TextBox textBoxName;
        private Label labelName;
        private CheckBox checkBoxSingle;
        private RadioButton radioButtonXls;
        private RadioButton radioButtonCsv;
        private RadioButton radioButtonIdx;
        private CheckBox checkBoxXml;
        private Label labelOutput;
        private Label labelFolder;
        private TextBox textBoxFolder;
        private CheckBox checkBoxHeader;
        private Button buttonFolder;
        private TextBox textBoxSep;
        private Button buttonFolderPerc;
        private Label labelSep;
        private Label labelIdx;
        private TextBox textBoxString;
        private TextBox textBoxFile;
        private Label labelString;
        private Button buttonFilePerc;
        private TextBox textBoxExt;
        private TextBox textBoxData;
        private Label labelExt;
        private Button buttonData;
        private Button buttonDataPerc;
        private Label labelFile;
        private TextBox textBoxIdx;
        private Button buttonIdx;
        private Label labelCounter;
        private NumericUpDown numericUpDownCounter;
        private TabPage tabPage2;
        private Label labelFields;
        private ListBox listBoxFields;
        private TextBox textBoxField;
        private Label labelField;
        private ComboBox comboBoxOCRRes;
        /// <summary>
        /// Entries are OCR language names. The selected index, not the text, carries the template's
        /// language.
        /// </summary>
        private ComboBox comboBoxOCRLanguage;
        private Label labelOcrLang;
        private Label labelOcrRes;
        private ToolTip toolTip1;
        private Button buttonMoveFieldDown;
        private Button buttonMoveFieldUp;
        private Button buttonDeleteField;
        private Button buttonAddField;
        private ContextMenuStrip contextMenuStripDest;
        private ToolStripMenuItem dATEToolStripMenuItem;
        private ToolStripMenuItem tIMEToolStripMenuItem;
        private ToolStripMenuItem wSNAMEToolStripMenuItem;
        private ToolStripMenuItem uSERNAMEToolStripMenuItem;
        private ToolStripMenuItem pROFILECATEGORYToolStripMenuItem;
        private ToolStripMenuItem tEMPLATEToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ContextMenuStrip contextMenuStripFile;
        private ToolStripMenuItem dATEToolStripMenuItem1;
        private ToolStripMenuItem tIMEToolStripMenuItem1;
        private ToolStripMenuItem wSNAMEToolStripMenuItem1;
        private ToolStripMenuItem uSERNAMEToolStripMenuItem1;
        private ToolStripMenuItem fILENAMEToolStripMenuItem;
        private ToolStripMenuItem fILEFOLDERToolStripMenuItem;
        private ToolStripMenuItem fULLPATHToolStripMenuItem;
        private ToolStripMenuItem pROFILECATEGORYToolStripMenuItem1;
        private ToolStripMenuItem tEMPLATEToolStripMenuItem1;
        private ToolStripMenuItem oUTFILENAMEToolStripMenuItem;
        private ToolStripMenuItem oUTFOLDERToolStripMenuItem;
        private ToolStripMenuItem oUTPATHToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private Label label2;
        private Label labelDec;
        private ComboBox comboBoxDecimal;
        private Label labelTh;
        private ComboBox comboBoxTh;
        private ComboBox comboBoxOcr;
        private Label label1;
        private Label labelRef;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TextBox textBoxUnder;
        private CheckBox checkBoxUnder;
        private Button buttonUnder;
        private ComboBox comboBoxMethod;
        private CheckBox checkBoxOver;
        private Label labelMethod;
        private TextBox textBoxOver;
        private Button buttonOver;
        private TabPage tabPage6;
        public NumericUpDown numericUpDownPerc;
        private Label labelPosition;
        private ComboBox comboBoxMode;
        private TextBox textBoxContact;
        private NumericUpDown numericUpDownPage;
        private Label label11;
        private RadioButton radioButtonNr;
        private Label label12;
        private RadioButton radioButtonLast;
        /// <summary>
        /// Entries are certificate subject strings from the certificate store.
        /// </summary>
        private ComboBox comboBoxCert;
        private RadioButton radioButtonFirst;
        private TextBox textBoxLocation;
        private Label label22;
        private Label label8;
        private CheckBox checkBoxVisible;
        private CheckBox checkBoxSign;
        private Label labelH;
        private Label label13;
        private TextBox textBoxH;
        private TextBox textBoxReason;
        private Label labelW;
        private Label labelImage;
        private TextBox textBoxW;
        private TextBox textBoxImg;
        private Label labelSize;
        private Button buttonImg;
        private ComboBox comboBoxFrom;
        private TextBox textBoxX;
        private Label labelFrom;
        private Label labelX;
        private Label labelY;
        private TextBox textBoxY;
        private TabPage tabPage7;
        private Panel panel1;
        private TextBox textBoxCreator;
        private Label label6;
        private Button buttonTitle;
        private TextBox textBoxTitle;
        private Label label17;
        private Button buttonSubject;
        private Label label16;
        private Button buttonKeywords;
        private TextBox textBoxKeywords;
        private Label label14;
        private Button buttonCreator;
        private Label label10;
        private Button buttonAuthor;
        private TextBox textBoxAuthor;
        private Label label7;
        /// <summary>
        /// Holds the designer items first, followed by one "%AREA-name%" entry for each non-stamp
        /// field of the loaded template.
        /// </summary>
        private ContextMenuStrip contextMenuStripPerc;
        private ToolStripMenuItem sOURCEMETADATAToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator2;
        private Label label9;
        private NumericUpDown numericUpDownTolerance;
        private Label label5;
        private Label labelToler;
        private NumericUpDown numericUpDownMinHeight;
        private ComboBox comboBoxVert;
        private Label label20;
        private ComboBox comboBoxHorz;
        private Label label21;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem oUTPUTPATHToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem14;
        private Button buttonRem;
        private ContextMenuStrip contextMenuStripArea;
        private CheckBox checkBoxSend;
        private Button buttonAdd;
        private Label label23;
        private ToolStripMenuItem toolStripMenuItem15;
        private TabPage tabPage9;
        private TextBox textBoxFrom;
        private CheckBox checkBoxFrom;
        private Button buttonDoc;
        private Button buttonSubj;
        private Button buttonBcc;
        private Button buttonCc;
        private Button buttonTo;
        private Label label24;
        private TextBox textBoxBcc;
        private Label label25;
        private TextBox textBoxCc;
        private Label label26;
        private TextBox textBoxTo;
        private Label label27;
        private TextBox textBoxEmailSubj;
        private CheckBox checkBoxSendEmail;
        private ListBox listBoxAtt;
        private Label label28;
        private Button buttonAttDel;
        private Button buttonAttAdd;
        private Button buttonBody;
        private Panel panel2;
        private Label label29;
        private CheckBox checkBoxSkip;
        private TextBox textBoxSubject;
        private CheckBox checkBoxToler;
        private Label label19;
        private Label label4;
        private Button buttonMerge;
        private CheckBox checkBoxMerge;
        private Panel panel3;
        private CheckBox checkBoxStop;
        private Panel panel4;
        private Panel panelSize;
        private ComboBox comboBoxStationeryMode;
        private Label label36;
        private TextBox textBoxStationeryValue;
        private Label label35;
        private ComboBox comboBoxStationeryField;
        private Label label34;
        private Label label33;
        private Button buttonMultiPerc;
        private Label label32;
        private TextBox textBoxMultiPath;
        private Button buttonMultiSta;
        private Button buttonDeleteStationery;
        private Button buttonAddStationery;
        /// <summary>
        /// Each row's Tag is the MultiStationery it was built from, and its first cell shows that
        /// object's file path.
        /// </summary>
        private DataGridView dataGridViewStationeries;
        private Label label31;
        private RadioButton radioButtonMultiStationery;
        private RadioButton radioButtonSingleStationery;
        private Panel panelMulti;
        private RadioButton radioButtonTypeOverlay;
        private RadioButton radioButtonTypeUnderlay;
        private DataGridViewTextBoxColumn ColumnFile;
        private Label label37;
        private Panel panelSingle;
        private Panel panelRow;
        private ContextMenuStrip contextMenuStripSta;
        private Button buttonMultiError;
        private TextBox textBoxMultiError;
        private Label label38;
        private NumericUpDown numericUpDownPages;
        /// <summary>
        /// Given this control as parent in the constructor, as is stampProps1.
        /// </summary>
        private MdxComponents.FieldProps fieldProps1;
        private Panel panel5;
        private CheckBox checkBoxStamp;
        private MdxComponents.StampProps stampProps1;
        private TabPage tabPage3;
        private Label label3;
        private Button buttonClear;
        private Button buttonAll;
        /// <summary>
        /// Filled in the constructor with every engine barcode type except None.
        /// </summary>
        private CheckedListBox checkedListBoxTypes;
        public ConditionsEditor conditionsEditor1;
        private TextBox textBoxTime;
        private Label label18;
        private TextBox textBoxDate;
        private Label label15;
        private CheckBox checkBoxKeepDate;
        private CheckBox checkBoxKeepInfo;
        private CheckBox checkBoxMap;
        private RadioButton radioButtonNone;
        private ComboBox comboBoxBc;
        private Label labelBc;
        private Button buttonNegative;
        private TextBox textBoxNegative;
        private Label labelNegative;
        private CheckBox checkBoxNegative;
        private Button buttonReplacement;
        private TextBox textBoxReplacement;
        private Label labelReplacement;
        private CheckBox checkBoxReplacement;
        private CheckBox checkBoxRemove;
        private NumericUpDown numericUpDownRemove;
        private CheckBox checkBoxBlankText;
        private ToolStripMenuItem creationDateCREATIONDATEToolStripMenuItem;
        private ToolStripMenuItem creationTimeCREATIONTIMEToolStripMenuItem;
        private ToolStripMenuItem creationDateCREATIONDATEToolStripMenuItem1;
        private ToolStripMenuItem creationTimeCREATIONTIMEToolStripMenuItem1;
        private ToolStripMenuItem creationDateCREATIONDATEToolStripMenuItem2;
        private ToolStripMenuItem creationTimeCREATIONTIMEToolStripMenuItem2;
        private CheckBox checkBoxIgnore;
        private ComboBox comboBoxConvert;
        private CheckBox checkBoxConvert;
        private Label label39;
        /// <summary>
        /// Unlocked in the constructor. FromTemplate loads the template's e-mail HTML body into it.
        /// </summary>
        private WinFormHtmlEditor winFormHtmlEditorBody;
        private RadioButton radioButtonEmbedAll;
        private RadioButton radioButtonEmbedLocal;
    }
}
