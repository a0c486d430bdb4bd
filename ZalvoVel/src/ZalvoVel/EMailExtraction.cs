using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// Edits how a template finds the addresses it mails to (EmailSettings, read by the e-mail step
    /// of ZalvoVelHelper.ProcessFile): either from the text of the listed pages ("$" is the last
    /// page), read by the chosen text method and less the excluded addresses; or from a field,
    /// whose value is the address or, with the table lookup, the key looked up in the key column
    /// of an .xls file, whose address column gives the address.
    /// </summary>
    public class EMailExtraction : System.Windows.Forms.Form
    {
        private CheckBox checkBoxEnable;
        private RadioButton radioButtonPages;
        private Label labelPages;
        private TextBox textBoxPages;
        private Label labelOcr;
        private ComboBox comboBoxOcr;
        private Label labelExcluded;
        private TextBox textBoxExcluded;
        private RadioButton radioButtonField;
        private Label labelField;
        private ComboBox comboBoxField;
        private CheckBox checkBoxKey;
        private Label labelPath;
        private TextBox textBoxPath;
        private Button buttonPath;
        private Label labelKeyCol;
        private TextBox textBoxKeyCol;
        private Label labelEmailCol;
        private TextBox textBoxEmailCol;
        private Button buttonOK;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;
        private string[] fields = new string[0];

        public EMailExtraction()
        {
            InitializeComponent();
            comboBoxOcr.SelectedIndex = 0;
            UpdateControls();
        }

        public bool EnableExtraction
        {
            get { return checkBoxEnable.Checked; }
            set { checkBoxEnable.Checked = value; }
        }

        public string PagesList
        {
            get { return textBoxPages.Text.Trim(); }
            set { textBoxPages.Text = value; }
        }

        /// <summary>
        /// Addresses never taken from the pages, one a line.
        /// </summary>
        public string[] Excluded
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string s in textBoxExcluded.Lines)
                {
                    if (s.Trim().Length > 0)
                        list.Add(s.Trim());
                }
                return list.ToArray();
            }
            set { textBoxExcluded.Lines = value ?? new string[0]; }
        }

        /// <summary>
        /// True: addresses from the pages' text; false: from a field.
        /// </summary>
        public bool PageMode
        {
            get { return radioButtonPages.Checked; }
            set
            {
                radioButtonPages.Checked = value;
                radioButtonField.Checked = !value;
            }
        }

        /// <summary>
        /// The field names offered for EmailField.
        /// </summary>
        public string[] Fields
        {
            get { return fields; }
            set
            {
                fields = value ?? new string[0];
                comboBoxField.Items.Clear();
                comboBoxField.Items.AddRange(fields);
            }
        }

        public string EmailField
        {
            get { return comboBoxField.SelectedItem == null ? "" : comboBoxField.SelectedItem.ToString(); }
            set
            {
                // A field that is no longer in the list is kept, so OK does not drop it.
                if (!string.IsNullOrEmpty(value) && !comboBoxField.Items.Contains(value))
                    comboBoxField.Items.Add(value);
                comboBoxField.SelectedItem = value;
            }
        }

        public bool Key
        {
            get { return checkBoxKey.Checked; }
            set { checkBoxKey.Checked = value; }
        }

        public string KeyCol
        {
            get { return textBoxKeyCol.Text.Trim(); }
            set { textBoxKeyCol.Text = value; }
        }

        public string EmailCol
        {
            get { return textBoxEmailCol.Text.Trim(); }
            set { textBoxEmailCol.Text = value; }
        }

        /// <summary>
        /// How the pages' text is read: 0 text layer, 1 OCR, 2 text layer else OCR (VintaEngine.GetText).
        /// </summary>
        public int OcrSettings
        {
            get { return comboBoxOcr.SelectedIndex; }
            set { comboBoxOcr.SelectedIndex = (value >= 0 && value < comboBoxOcr.Items.Count) ? value : 0; }
        }

        /// <summary>
        /// The .xls file looked up with Key.
        /// </summary>
        public string Path
        {
            get { return textBoxPath.Text.Trim(); }
            set { textBoxPath.Text = value; }
        }

        private void UpdateControls()
        {
            bool on = checkBoxEnable.Checked;
            bool pages = on && radioButtonPages.Checked;
            bool field = on && radioButtonField.Checked;
            bool key = field && checkBoxKey.Checked;
            radioButtonPages.Enabled = on;
            radioButtonField.Enabled = on;
            textBoxPages.Enabled = pages;
            comboBoxOcr.Enabled = pages;
            textBoxExcluded.Enabled = pages;
            comboBoxField.Enabled = field;
            checkBoxKey.Enabled = field;
            textBoxPath.Enabled = key;
            buttonPath.Enabled = key;
            textBoxKeyCol.Enabled = key;
            textBoxEmailCol.Enabled = key;
        }

        private void Option_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void buttonPath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "*.xls|*.xls|*.*|*.*";
                d.FileName = textBoxPath.Text;
                if (d.ShowDialog() == DialogResult.OK)
                    textBoxPath.Text = d.FileName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMailExtraction));
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.radioButtonPages = new System.Windows.Forms.RadioButton();
            this.labelPages = new System.Windows.Forms.Label();
            this.textBoxPages = new System.Windows.Forms.TextBox();
            this.labelOcr = new System.Windows.Forms.Label();
            this.comboBoxOcr = new System.Windows.Forms.ComboBox();
            this.labelExcluded = new System.Windows.Forms.Label();
            this.textBoxExcluded = new System.Windows.Forms.TextBox();
            this.radioButtonField = new System.Windows.Forms.RadioButton();
            this.labelField = new System.Windows.Forms.Label();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            this.checkBoxKey = new System.Windows.Forms.CheckBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonPath = new System.Windows.Forms.Button();
            this.labelKeyCol = new System.Windows.Forms.Label();
            this.textBoxKeyCol = new System.Windows.Forms.TextBox();
            this.labelEmailCol = new System.Windows.Forms.Label();
            this.textBoxEmailCol = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxEnable
            // 
            resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // radioButtonPages
            // 
            resources.ApplyResources(this.radioButtonPages, "radioButtonPages");
            this.radioButtonPages.Checked = true;
            this.radioButtonPages.Name = "radioButtonPages";
            this.radioButtonPages.UseVisualStyleBackColor = true;
            this.radioButtonPages.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // labelPages
            // 
            resources.ApplyResources(this.labelPages, "labelPages");
            this.labelPages.Name = "labelPages";
            // 
            // textBoxPages
            // 
            resources.ApplyResources(this.textBoxPages, "textBoxPages");
            this.textBoxPages.Name = "textBoxPages";
            // 
            // labelOcr
            // 
            resources.ApplyResources(this.labelOcr, "labelOcr");
            this.labelOcr.Name = "labelOcr";
            // 
            // comboBoxOcr
            // 
            resources.ApplyResources(this.comboBoxOcr, "comboBoxOcr");
            this.comboBoxOcr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOcr.FormattingEnabled = true;
            this.comboBoxOcr.Items.AddRange(new object[] {
            resources.GetString("comboBoxOcr.Items"),
            resources.GetString("comboBoxOcr.Items1"),
            resources.GetString("comboBoxOcr.Items2")});
            this.comboBoxOcr.Name = "comboBoxOcr";
            // 
            // labelExcluded
            // 
            resources.ApplyResources(this.labelExcluded, "labelExcluded");
            this.labelExcluded.Name = "labelExcluded";
            // 
            // textBoxExcluded
            // 
            this.textBoxExcluded.AcceptsReturn = true;
            this.textBoxExcluded.Multiline = true;
            resources.ApplyResources(this.textBoxExcluded, "textBoxExcluded");
            this.textBoxExcluded.Name = "textBoxExcluded";
            this.textBoxExcluded.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // radioButtonField
            // 
            resources.ApplyResources(this.radioButtonField, "radioButtonField");
            this.radioButtonField.Name = "radioButtonField";
            this.radioButtonField.UseVisualStyleBackColor = true;
            this.radioButtonField.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // labelField
            // 
            resources.ApplyResources(this.labelField, "labelField");
            this.labelField.Name = "labelField";
            // 
            // comboBoxField
            // 
            resources.ApplyResources(this.comboBoxField, "comboBoxField");
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.FormattingEnabled = true;
            this.comboBoxField.Name = "comboBoxField";
            // 
            // checkBoxKey
            // 
            resources.ApplyResources(this.checkBoxKey, "checkBoxKey");
            this.checkBoxKey.Name = "checkBoxKey";
            this.checkBoxKey.UseVisualStyleBackColor = true;
            this.checkBoxKey.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // labelPath
            // 
            resources.ApplyResources(this.labelPath, "labelPath");
            this.labelPath.Name = "labelPath";
            // 
            // textBoxPath
            // 
            resources.ApplyResources(this.textBoxPath, "textBoxPath");
            this.textBoxPath.Name = "textBoxPath";
            // 
            // buttonPath
            // 
            resources.ApplyResources(this.buttonPath, "buttonPath");
            this.buttonPath.Name = "buttonPath";
            this.buttonPath.UseVisualStyleBackColor = true;
            this.buttonPath.Click += new System.EventHandler(this.buttonPath_Click);
            // 
            // labelKeyCol
            // 
            resources.ApplyResources(this.labelKeyCol, "labelKeyCol");
            this.labelKeyCol.Name = "labelKeyCol";
            // 
            // textBoxKeyCol
            // 
            resources.ApplyResources(this.textBoxKeyCol, "textBoxKeyCol");
            this.textBoxKeyCol.Name = "textBoxKeyCol";
            // 
            // labelEmailCol
            // 
            resources.ApplyResources(this.labelEmailCol, "labelEmailCol");
            this.labelEmailCol.Name = "labelEmailCol";
            // 
            // textBoxEmailCol
            // 
            resources.ApplyResources(this.textBoxEmailCol, "textBoxEmailCol");
            this.textBoxEmailCol.Name = "textBoxEmailCol";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EMailExtraction
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.radioButtonPages);
            this.Controls.Add(this.labelPages);
            this.Controls.Add(this.textBoxPages);
            this.Controls.Add(this.labelOcr);
            this.Controls.Add(this.comboBoxOcr);
            this.Controls.Add(this.labelExcluded);
            this.Controls.Add(this.textBoxExcluded);
            this.Controls.Add(this.radioButtonField);
            this.Controls.Add(this.labelField);
            this.Controls.Add(this.comboBoxField);
            this.Controls.Add(this.checkBoxKey);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.buttonPath);
            this.Controls.Add(this.labelKeyCol);
            this.Controls.Add(this.textBoxKeyCol);
            this.Controls.Add(this.labelEmailCol);
            this.Controls.Add(this.textBoxEmailCol);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EMailExtraction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
